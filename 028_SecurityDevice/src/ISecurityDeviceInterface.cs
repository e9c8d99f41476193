namespace SecurityDevice
{
	/// <summary>
	/// The managed surface of a security device that its clients (the admin view models) call.
	/// </summary>
	public interface ISecurityDeviceInterface
	{
		void InitializeDevice(string passWord, bool showGui);
		void AuthenticateUser(string application, string fileName, string password, bool admin);
		void get_ValueCount(out short count);
		void get_SSKDescription(short index, out string description);
		void get_SSKValue(short index, out long eskValue);
		void Close();
	}

	/// <summary>
	/// Result codes of the managed security object layer, carried in SecurityObjectException.Error.
	/// </summary>
	public enum SecurityObjectResultCodes : uint
	{
		SD_ERROR_INVALIDACCOUNT = 1,
		SD_ERROR_INVALIDSESSION,
		SD_ERROR_INVALIDFILEFORMAT,
		SD_ERROR_INVALIDNAME,
		SD_ERROR_INVALIDPATH,
		SD_ERROR_INVALIDINDEX,
		SD_ERROR_INVALIDLENGTH,
		SD_ERROR_INVALIDSIZE,
		SD_ERROR_INVALIDOPERAND,
		SD_ERROR_INTERNALERROR,
		SD_ERROR_DATAINTEGRITYERROR
	}

	/// <summary>
	/// Names the SecurityObjectException messages give to its error values.
	/// </summary>
	public enum ErrorCode
	{
		SD_UNK_ERROR = 0,
		SD_ERROR_INVALIDACCOUNT,
		SD_ERROR_INVALIDSESSION,
		SD_ERROR_INVALIDFILEFORMAT,
		SD_ERROR_INVALIDNAME,
		SD_ERROR_INVALIDPATH,
		SD_ERROR_INVALIDINDEX,
		SD_ERROR_INVALIDLENGTH,
		SD_ERROR_INVALIDSIZE,
		SD_ERROR_INVALIDOPERAND,
		SD_ERROR_INTERNALERROR,
		SD_ERROR_DATAINTEGRITYERROR
	}

	/// <summary>
	/// Exception for failures reported by the smart card API (scwapi/winscard result in Error).
	/// </summary>
	[System.Serializable]
	public class SmartCardException : SecurityDeviceException
	{
		[System.CLSCompliant(false)]
		public SmartCardException(string message, System.Exception inner, uint errorVal) : base(message, inner, errorVal) { }
		protected SmartCardException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Return codes of winscard.dll; SCARD_S_SUCCESS is the only success.
	/// </summary>
	internal static class WinscardReturnCodes
	{
		public const int SCARD_S_SUCCESS = 0;
		public static bool IsSuccessfulReturnCode(int returnCode) { return returnCode == SCARD_S_SUCCESS; }
	}
}
