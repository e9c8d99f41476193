/*
 * Gives the program a fixed set of numeric result codes and turns them into readable text. Private
 * constants hold the numbers, and read-only public properties hand the same values to callers. One
 * method prints a listing of every code with its number, and the other looks up the text for a
 * single code. Adding a code means updating the constant, its property, the listing and the
 * switch, since nothing ties the four together.
 */
using System.Text;

namespace RPM2_CLI
{
	public static class CliErrorCodes
	{
		/// <summary>
		/// These are const so the switch in GetErrorCodeStringForValue can use them as case labels,
		/// which the properties cannot be.
		/// </summary>
		private const int ERROR_SUCCESS = 0;
		private const int ERROR_FILE_NOT_FOUND = 2;
		private const int ERROR_PATH_NOT_FOUND = 3;
		private const int ERROR_SYSTEM_CANNOT_OPEN_FILE = 4;
		private const int ERROR_FILE_ACCESS_IS_DENIED = 5;
		private const int ERROR_INVALID_DATA = 13;
		private const int ERROR_INVALID_INPUT_DEVICE = 20;
		private const int ERROR_DEVICE_NOT_READY = 21;
		private const int ERROR_SPECIFIED_ESN_INVALID = 1200;
		private const int ERROR_CLIENT_NOT_LICENSED = 7055;
		private const int ERROR_INVALID_ARGUMENT = 10022;
		private const int ERROR_UNKNOWN_ERROR_OCCURRED = 13816;

		/// <summary>
		/// Each property only returns its matching constant, so callers can read a code but cannot
		/// change it.
		/// </summary>
		public static int SUCCESS { get { return ERROR_SUCCESS; } }
		public static int FILE_NOT_FOUND { get { return ERROR_FILE_NOT_FOUND; } }
		public static int PATH_NOT_FOUND { get { return ERROR_PATH_NOT_FOUND; } }
		public static int SYSTEM_CANNOT_OPEN_FILE { get { return ERROR_SYSTEM_CANNOT_OPEN_FILE; } }
		public static int FILE_ACCESS_IS_DENIED { get { return ERROR_FILE_ACCESS_IS_DENIED; } }
		public static int INVALID_DATA { get { return ERROR_INVALID_DATA; } }
		public static int INVALID_INPUT_DEVICE { get { return ERROR_INVALID_INPUT_DEVICE; } }
		public static int DEVICE_NOT_READY { get { return ERROR_DEVICE_NOT_READY; } }
		public static int SPECIFIED_ESN_INVALID { get { return ERROR_SPECIFIED_ESN_INVALID; } }
		public static int CLIENT_NOT_LICENSED { get { return ERROR_CLIENT_NOT_LICENSED; } }
		public static int INVALID_ARGUMENT { get { return ERROR_INVALID_ARGUMENT; } }
		public static int UNKNOWN_ERROR_OCCURRED { get { return ERROR_UNKNOWN_ERROR_OCCURRED; } }

		/// <summary>
		/// Builds a header line and then one "- Name = value" line per code, in the same order as
		/// the constants, each ended by AppendLine's newline; for example the third entry reads "-
		/// Path Not Found = 3".
		/// </summary>
		public static string GetAllErrorCodeStrings()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.AppendLine($"Error Codes:");
			sb.AppendLine($@"- Success = {ERROR_SUCCESS}");
			sb.AppendLine($@"- File Not Found = {ERROR_FILE_NOT_FOUND}");
			sb.AppendLine($@"- Path Not Found = {ERROR_PATH_NOT_FOUND}");
			sb.AppendLine($@"- System Cannot Open File = {ERROR_SYSTEM_CANNOT_OPEN_FILE}");
			sb.AppendLine($@"- File Access Denied = {ERROR_FILE_ACCESS_IS_DENIED}");
			sb.AppendLine($@"- Invalid Data = {ERROR_INVALID_DATA}");
			sb.AppendLine($@"- Invalid Input Device = {ERROR_INVALID_INPUT_DEVICE}");
			sb.AppendLine($@"- Device Not Ready = {ERROR_DEVICE_NOT_READY}");
			sb.AppendLine($@"- Specified ESN is Invalid = {ERROR_SPECIFIED_ESN_INVALID}");
			sb.AppendLine($@"- Client Not Licensed = {ERROR_CLIENT_NOT_LICENSED}");
			sb.AppendLine($@"- Invalid Argument = {ERROR_INVALID_ARGUMENT}");
			sb.AppendLine($@"- Unknown Error Occurred = {ERROR_UNKNOWN_ERROR_OCCURRED}");

			return sb.ToString();
		}

		/// <summary>
		/// Every branch assigns result, so the string.Empty start value is never returned.
		/// </summary>
		public static string GetErrorCodeStringForValue(int errorCode)
		{
			string result = string.Empty;
			switch (errorCode)
			{
				case ERROR_SUCCESS:
					result = "Success";
					break;
				case ERROR_FILE_NOT_FOUND:
					result = "File Not Found";
					break;
				case ERROR_PATH_NOT_FOUND:
					result = "Path Not Found";
					break;
				case ERROR_SYSTEM_CANNOT_OPEN_FILE:
					result = "System Cannot Open File";
					break;
				case ERROR_FILE_ACCESS_IS_DENIED:
					result = "File Access Denied";
					break;
				case ERROR_INVALID_DATA:
					result = "Invalid Data";
					break;
				case ERROR_INVALID_INPUT_DEVICE:
					result = "Invalid Input Device";
					break;
				case ERROR_DEVICE_NOT_READY:
					result = "Device Not Ready";
					break;
				case ERROR_SPECIFIED_ESN_INVALID:
					result = "Specified ESN is Invalid";
					break;
				case ERROR_CLIENT_NOT_LICENSED:
					result = "Client Not Licensed";
					break;
				case ERROR_INVALID_ARGUMENT:
					result = "Invalid Argument";
					break;
				case ERROR_UNKNOWN_ERROR_OCCURRED:
					result = "Unknown Error Occurred";
					break;
				// Any code with no case of its own, such as 1 or -5, lands here and gets the same
				// text as ERROR_UNKNOWN_ERROR_OCCURRED, so the returned string cannot tell those
				// inputs apart.
				default:
					result = "Unknown Error Occurred";
					break;
			}

			return result;
		}
	}
}
