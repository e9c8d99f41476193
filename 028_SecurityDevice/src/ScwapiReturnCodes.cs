namespace SecurityDevice
{
	/// <summary>
	/// The complete list of return codes for the legacy PInvoke scwapi.dll and other
	/// interfaces.  This should _NEVER_ be exposed to the managed clients, but
	/// used in the marshalling code to yield error conditions.
	/// </summary>
	internal sealed class ScwapiReturnCodes
	{
		/// <summary>
		/// These values are compared against the uint results of the Scwapi calls; zero is the only
		/// success value.
		/// </summary>
		public const uint SCW_S_OK                    = 0;			//Success

		/// <summary>
		/// Every error code has the high bit set and is told apart by its low byte, from 0x80
		/// upward; values such as 0x89 and 0xA2 have no constant here.
		/// </summary>
		public const uint SCW_E_NOTIMPLEMENTED        = 0x80000080;	//Windows 95, OSR2 limitation
		public const uint SCW_E_OUTOFRANGE            = 0x80000081;	//Attempt to read past end
		public const uint SCW_E_READFAILURE           = 0x80000082;	//Unspecified read failure
		public const uint SCW_E_WRITEFAILURE          = 0x80000083;	//Unspecified write failure
		public const uint SCW_E_PARTITIONFULL         = 0x80000084;	//Not enough memory free
		public const uint SCW_E_INVALIDPARAM          = 0x80000085;	//Malformed request
		public const uint SCW_E_DIRNOTFOUND           = 0x80000086;	//Can't find directory in path
		public const uint SCW_E_FILENOTFOUND          = 0x80000087;	//Can't find file in path
		public const uint SCW_E_BADDIR                = 0x80000088;	//Corrupt directory
		public const uint SCW_E_MEMORYFAILURE         = 0x8000008A;	//Flash memory failure
		public const uint SCW_E_ACCESSDENIED          = 0x8000008B;	//Insufficient rights
		public const uint SCW_E_ALREADYEXISTS         = 0x8000008C;	//Object already exists
		public const uint SCW_E_BUFFERTOOSMALL        = 0x8000008D;	//Buffer insufficient
		public const uint SCW_E_DIRNOTEMPTY           = 0x8000008E;	//Can't delete non-empty dir
		public const uint SCW_E_NOTAUTHORIZED         = 0x8000008F;	//Operation not allowed
		public const uint SCW_E_TOOMANYACLS           = 0x80000090;	//Too many ACL files open
		public const uint SCW_E_NOTAUTHENTICATED      = 0x80000091;	//Principal not authenticated
		public const uint SCW_E_UNAVAILABLECRYPTOGRAPHY = 0x80000092; //Cryptography not available
		public const uint SCW_E_INCORRECTPADDING      = 0x80000093;	//Bad padding
		public const uint SCW_E_TOOMANYOPENFILES      = 0x80000094;	//Too many open files
		public const uint SCW_E_ACCESSVIOLATION       = 0x80000095;	//Surprise
		public const uint SCW_E_BADFILETYPE           = 0x80000096;	//Not an AC file
		public const uint SCW_E_NOMOREFILES           = 0x80000097;	//No files left in dir
		public const uint SCW_E_NAMETOOLONG           = 0x80000098;	//Name too long
		public const uint SCW_E_BADACLFILE            = 0x80000099;	//Corrupt ACL file
		public const uint SCW_E_BADKPFILE             = 0x8000009A;	//Corrupt key params file
		public const uint SCW_E_FILEOPENED            = 0x8000009B;	//File already open
		public const uint SCW_E_BACKUPFAILURE         = 0x8000009C;	//Error creating backup
		public const uint SCW_E_TOOMANYREFERENCES     = 0x8000009D;	//ACL file refcount maxed
		public const uint SCW_E_CANTMARSHAL           = 0x8000009E;	//Memory OK; bad config
		public const uint SCW_E_KPLOCKED              = 0x8000009F;	//Can't delete a locked key
		public const uint SCW_E_TOOMUCHDATAIN         = 0x800000A0;	//Input data too big
		public const uint SCW_E_UNKNOWNPRINCIPAL      = 0x800000A1;	//Can't find that alias
		public const uint SCW_E_FORMATERROR           = 0x800000A3;	//Configuration error
		public const uint SCW_E_CANTUNMARSHAL         = 0x800000A4;	//Card configured bad
		public const uint SCW_E_BLOCKTOOBIG			  = 0x800000A5;	//Block too big for SCW_WriteFile
		/// <summary>
		/// Codes from 0xE0 upward form a separate group for the card's virtual machine, by the
		/// comments on each.
		/// </summary>
		public const uint SCW_E_VMSTKOVRFLOW          = 0x800000E0;	//Stack overflow
		public const uint SCW_E_VMSTKUNDRFLOW         = 0x800000E1;	//Stack underflow
		public const uint SCW_E_VMBADINSTRUCTION      = 0x800000E2;	//Bad VM instruction
		public const uint SCW_E_VMMATHSTKOVRFLOW      = 0x800000E5;	//Registry overflow
		public const uint SCW_E_VMMATHSTKUNDRFLOW     = 0x800000E6;	//Registry underflow
		public const uint SCW_E_VMMATHOVRFLOW         = 0x800000E7;	//Math stack data value overflow
		public const uint SCW_E_VMNOMEMORY            = 0x800000E8;	//Stack or math stack overflow
		public const uint SCW_E_VMWRONGVERSION        = 0x800000E9;	//OS mismatch
		/// <summary>
		/// Determines if a return code is wanted based upon the error code
		/// </summary>
		public static bool IsSuccessfulReturnCode(uint returnCode) { 
			// Any nonzero value counts as failure, including codes not listed in this class.
			bool ret = false;
			if (returnCode == ScwapiReturnCodes.SCW_S_OK)
				ret = true;
			return (ret);			
		}
		/// <summary>
		/// The private constructor keeps this class a holder of constants only.
		/// </summary>
		private ScwapiReturnCodes() {}
	}
}
