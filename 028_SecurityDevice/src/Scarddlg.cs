using System;
using System.Runtime.InteropServices;

namespace SecurityDevice
{

	/// <summary>
	/// Exposes the Legacy Pinvoke interface to the scarddlg.dll designed for managing
	/// interfaces with SmartCards.  This interface is used to present generic dialogs,
	/// process the results, and handle transactional information.
	/// </summary>
	internal sealed class Scarddlg
	{

		#region DLL Pinvoke interfaces

		/// <summary>
		/// The structure is passed in and out as a Unicode struct, so the dialog writes the
		/// selected reader and card names back into the same instance.
		/// </summary>
		[DllImport("scarddlg.dll", CharSet=CharSet.Unicode) ]
		internal static extern int GetOpenCardName([In, Out, 
							MarshalAs(UnmanagedType.LPStruct) ]
						OPENCARDNAME dlgStruc);
		#endregion
		private Scarddlg() {}

		/// <summary>
		///  Fields required by GetOpenCardName. Many contain const values that are 
		///  freezes against changes in the SDK.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public class OPENCARDNAME {
			#region Type Safe Bitmask operation Helpers
			/// <summary>
			/// True only when every bit of mask is set in value; a zero mask always returns true.
			/// </summary>
			public static bool IsMaskSet(uint mask, uint value) {
				bool ret = false;
				if ((value & mask) == mask)
					ret = true;
				return (ret);
			}
			public static uint SetMask(uint mask, uint value) {
				return (value | mask);
			}
			public static uint ClearMask(uint mask, uint value) {
				return (value & ~mask);
			}
			public static uint ToggleMask(uint mask, uint value) {
				return (value ^ mask);
			}
		
			#endregion

			/// <summary>
			/// The fixed 92 is the 32-bit structure size; dwStructSize is taken from the marshalled
			/// layout of the fields below.
			/// </summary>
			public const uint OPENCARDNAME_SIZE = 92;
			public const int  SCARD_BUFFER_LENGTH = 1024;
			public const uint SC_DLG_MINIMAL_UI = 0x00000001;
			public const uint SC_DLG_NO_UI = 0x00000002;
			public const uint SCARD_SHARE_EXCLUSIVE = 0x00000001;
			public const uint SCARD_PROTOCOL_T0 = 0x00000001;
			
			/// <summary>
			/// Field order and types define the native layout; reordering or resizing
			/// any field, private placeholders included, shifts every later offset.
			/// </summary>
			public uint   dwStructSize    = (uint)Marshal.SizeOf(typeof(OPENCARDNAME));						//size of this structure
			/// <summary>
			/// The private placeholder fields are always zero.
			/// </summary>
			private IntPtr hwndOwner = System.IntPtr.Zero;	//handle to owner window
			public IntPtr hSCardContext   = System.IntPtr.Zero;			//handle to smart card resource manager
			private IntPtr lpstrGroupNames = System.IntPtr.Zero;		//names of interface groups
			private uint  nMaxGroupNames = (uint)((System.IntPtr.Size == 4)? 0 : 0);			//size of name buffer
			/// <summary>
			/// A single NUL character gives an empty card-name list.
			/// </summary>
			public string lpstrCardNames  = '\0'.ToString();				//names of card
			public uint   nMaxCardNames   = 0;						//size of card buffer
			private IntPtr rgguidInterfaces= System.IntPtr.Zero;		//GUID for interface names
			private uint  cguidInterfaces = (uint)((System.IntPtr.Size == 4)? 0 : 0);		//GUIDs for interface names
			/// <summary>
			/// The reader and card strings are preallocated as 1024 NUL characters so the native
			/// side has room to write the returned names.
			/// </summary>
			public string lpstrRdr  = new string('\0', SCARD_BUFFER_LENGTH);	//card reader name
			public uint   nMaxRdr    = System.Convert.ToUInt32(SCARD_BUFFER_LENGTH+1);		//size of card reader buffer
			public string lpstrCard = new string('\0', SCARD_BUFFER_LENGTH);	//card name returned
			public uint   nMaxCard   = System.Convert.ToUInt32(SCARD_BUFFER_LENGTH+1);		//size of card buffer
			private IntPtr lpstrTitle   = System.IntPtr.Zero;			//dialog box title
			public uint   dwFlags      = 0;						//flags to be set
			private IntPtr pvUserData   = System.IntPtr.Zero;			//not used must be zero
			/// <summary>
			/// Exclusive share mode is requested, and the preferred protocol value 1 equals
			/// SCARD_PROTOCOL_T0.
			/// </summary>
			public uint   dwShareMode  = SCARD_SHARE_EXCLUSIVE;					//smart card share mode
			public uint   dwPreferredProtocols = 1;		//smart card protocols
			public uint   dwActiveProtocol = 0;				//active smart card protocol
			private IntPtr lpfnConnect = System.IntPtr.Zero;			//connection callback routine
			private IntPtr lpfnCheck = System.IntPtr.Zero;			//card still present callback routine
			private IntPtr lpfnDisconnect = System.IntPtr.Zero;		//disconnect callback routine
			public IntPtr hCardHandle     = System.IntPtr.Zero;			//card handle if connected through SCardConnect
			public OPENCARDNAME() {
			}
		}
	}
}
