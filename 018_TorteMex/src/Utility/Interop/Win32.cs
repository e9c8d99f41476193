/*
 * Exposes kernel32 CreateFile, ClearCommError and CloseHandle through P/Invoke, with the constants
 * needed to open an existing device for overlapped read and write.
 */
using System;
using System.Runtime.InteropServices;

namespace TorteMex.Utility.Interop
{
	public static class Win32
	{
		public const uint GenericRead     = 0x80000000;
		public const uint GenericWrite    = 0x40000000;
		public const uint OpenExisting    = 3;
		/// <summary>
		/// This has the same bits as GenericWrite but belongs in dwFlagsAndAttributes; passed as
		/// dwDesiredAccess, it would request write access.
		/// </summary>
		public const uint FileFlagOverlapped = 0x40000000;
		public const int  InvalidHandleValue  = -1;

		[DllImport( "kernel32.dll" )]
		public static extern IntPtr CreateFile( String lpFileName, uint dwDesiredAccess, uint dwShareMode, 
			IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile );

		[DllImport( "kernel32.dll" )]
		public static extern int ClearCommError( IntPtr hFile, out uint lpErrors, IntPtr lpStat ); 

		[DllImport( "kernel32.dll" )]
		public static extern bool CloseHandle( IntPtr hObject );
	}
}
