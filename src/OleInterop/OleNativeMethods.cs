/*
 * Declares Win32 OLE entry points for parsing a display name into a moniker with a bind context,
 * and for showing a property frame; each returns an HRESULT int rather than throwing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace OleInterop
{
	internal static class OleNativeMethods
	{
		/// <summary>
		/// charsEaten reports how many characters were consumed, which helps locate a parse
		/// failure.
		/// </summary>
		[DllImport("ole32.dll", EntryPoint = "MkParseDisplayName", CharSet = CharSet.Unicode)]
		internal static extern int MkParseDisplayName(IBindCtx bindContext, string displayName, ref int charsEaten, out IMoniker moniker);

		/// <summary>
		/// The bind context created here is what MkParseDisplayName takes as its first argument.
		/// </summary>
		[DllImport("ole32.dll", EntryPoint = "CreateBindCtx")]
		internal static extern int CreateBindCtx(int reserved, out IBindCtx bindContext);

		/// <summary>
		/// objects is passed by reference as the start of an array, so objectCount of 1 covers a
		/// single object; pageIds points to pageCount CLSIDs.
		/// </summary>
		[DllImport("oleaut32.dll", EntryPoint = "OleCreatePropertyFrame")]
		internal static extern int OleCreatePropertyFrame(IntPtr ownerWindow, int x, int y, [MarshalAs(UnmanagedType.LPWStr)] string caption, int objectCount, [MarshalAs(UnmanagedType.Interface)] ref object objects, int pageCount, IntPtr pageIds, int localeId, int reserved, IntPtr reservedPointer);
	}
}
