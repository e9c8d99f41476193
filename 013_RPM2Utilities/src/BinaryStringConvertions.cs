using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RPM2_Utilities
{
  public class BinaryStringConvertions
  {
    /// <summary>
    /// Copies raw UTF-16 code units in machine byte order. On little-endian hardware "A" gives
    /// {0x41, 0x00}.
    /// </summary>
    public byte[] StringToBinary(string str)
    {
        // Each character becomes 2 bytes, so pre-allocate the return array accordingly.
        byte[] result = new byte[str.Length * 2];


        // BlockCopy needs a source array, collect string into chars (verbatim)
        char[] tempChar = str.ToCharArray();

        // ... and do an efficient raw memory copy
        Buffer.BlockCopy(tempChar, 0, result, 0, result.Length);


        // Yummy, done!  Return to sender ;-)
        return result;
    }

    public string BinaryToString(string data)
    {
        List<byte> byteList = new List<byte>();

        // The length must be a multiple of 8, or the last Substring throws.
        for(int i = 0 ; i < data.Length; i += 8) {
   
          byteList.Add(Convert.ToByte(data.Substring(i, 8), 2));
        }

        // Bytes above 127 decode as '?'. For example, "0100000101000010" gives "AB".
        return Encoding.ASCII.GetString(byteList.ToArray());
    }

  }
}
