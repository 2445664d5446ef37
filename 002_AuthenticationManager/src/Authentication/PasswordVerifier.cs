/*
 * Checks a plain-text password by encrypting it with one shared Encrypter and comparing the result
 * to a stored encrypted string. The static constructor runs the bootstrapper, then builds that
 * Encrypter from two string-table entries.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using DSUtilities.Security;

namespace Authentication
{
	internal static class PasswordVerifier
	{
		private static readonly Encrypter encrypter;

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static bool MatchesEncrypted( string plainText, string encrypted )
		{
			// String == is ordinal and case-sensitive, so the stored value must match Encrypt's
			// output exactly.
			return encrypted == EncryptValue( plainText );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static string EncryptValue( string plainText )
		{
			return encrypter.Encrypt( plainText );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		static PasswordVerifier( )
		{
			App.Runtime.Bootstrapper.Initialize( );

			encrypter = new Encrypter( App.Resources.StringTable.Get( 438 ), App.Resources.StringTable.Get( 490 ) );
		}
	}
}
