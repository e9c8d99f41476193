/*
 * Computes a 32-bit CRC over the first numBytes of a byte array by copying them into unmanaged
 * memory for the pointer-based calculator.
 */
using System;
using System.Runtime.InteropServices;
using CodeHeaderWrapper;

namespace CodeLoaderDll
{
    public class CrcChecker
    {
        private ManagedCrcCalculator _crc;

        public CrcChecker()
        {
            _crc = new ManagedCrcCalculator();
        }

        public UInt32 Get32BitCrc(byte[] dataBytes, int numBytes)
        {
            // The finally block frees this buffer even when the copy or calculation throws.
            IntPtr hFw = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(numBytes);
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(dataBytes, 0, hFw, numBytes);
                return _crc.GetCRC32(hFw, numBytes);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(hFw);
            }
        }
        
    }
}
