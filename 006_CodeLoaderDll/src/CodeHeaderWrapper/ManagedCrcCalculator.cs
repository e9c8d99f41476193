using System;
using System.Runtime.InteropServices;

namespace CodeHeaderWrapper
{
    /// <summary>
    /// CRC-32 (IEEE 802.3: reflected polynomial 0xEDB88320, initial value and final XOR
    /// 0xFFFFFFFF) over numBytes bytes at a native pointer.
    /// </summary>
    public class ManagedCrcCalculator
    {
        public UInt32 GetCRC32(IntPtr data, int numBytes)
        {
            UInt32 crc = 0xFFFFFFFF;
            for (int i = 0; i < numBytes; i++)
            {
                crc ^= Marshal.ReadByte(data, i);
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }
}
