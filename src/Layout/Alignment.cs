/*
 * Defines an internal alignment enumeration whose only value is Left.
 */
namespace Layout
{
	enum Alignment
	{
		/// <summary>
		/// Left is the first member, so it equals zero and is the default value.
		/// </summary>
		Left,
	}
}
