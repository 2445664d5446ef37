/*
 * Holds one string message as a command argument derived from CommandArgs; the constructor stores
 * it through the private setter, and Message() returns it unchanged.
 */
using AppEventLog;

namespace Wxcn6mS4TMuPLOWDldO
{
	class WSPushDataCommandArguments: CommandArgs
	{
		private string message;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public string Message()
		{
			return message;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetMessage(string value)
		{
			message = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WSPushDataCommandArguments(string message)
		{
			SetMessage(message);
		}
	}
}
