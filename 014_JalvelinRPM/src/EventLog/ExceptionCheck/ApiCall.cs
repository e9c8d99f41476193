using System.Runtime.InteropServices;
using System.ComponentModel;
namespace Jalvelin.RPM.EventLog.ExceptionCheck
{
    /// <summary>
    /// Checks Win32 results where 0 means failure and the reason is in the last error.
    /// </summary>
    internal class ApiCall
    {
        public enum ErrorCodes
        {
            ERROR_SUCCESS = 0,
            ERROR_INSUFFICIENT_BUFFER = 122,
            ERROR_IO_PENDING = 997,
        }

        public static void CheckFailed(int nRC)
        {
            ApiCall.CheckFailedNot(nRC, null);
        }

        public static void CheckFailedNot(int nRC, ErrorCodes expectedError)
        {
            ApiCall.CheckFailedNot(nRC, new ErrorCodes[] { expectedError });
        }

        /// <summary>
        /// A nonzero nRC never throws. On 0, the last error is thrown as Win32Exception unless it
        /// is listed in expectedErrors. A null list lets every failure throw. Call this straight
        /// after the P/Invoke, before anything can overwrite the last error.
        /// </summary>
        public static void CheckFailedNot(int nRC, ErrorCodes[] expectedErrors)
        {
            // only check for exceptions if the return code signals that the method failed
            if (0 == nRC)
            {
                // get the associated error code
                ErrorCodes actualError = (ErrorCodes)Marshal.GetLastWin32Error();

                // check if this was one of the error codes we are expecting from the call
                bool isException = true;
                if (null != expectedErrors)
                {
                    foreach (ErrorCodes eError in expectedErrors)
                    {
                        if (eError == actualError)
                        {
                            isException = false;
                            break;
                        }
                    }
                }

                // not an expected error, so pass it back out
                if (isException)
                {
                    throw (new Win32Exception((int)actualError));
                }
            }
        }
    }
}
