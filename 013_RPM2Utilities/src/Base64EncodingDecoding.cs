/*
 * Converts text to and from Base64 through its UTF-8 bytes, so Base64Decode reverses Base64Encode.
 */
using System;
using System.Text;

namespace RPM2_Utilities
{
  public sealed class Base64EncodingDecoding
  {
    /// <summary>
    /// The private constructor prevents instances; callers use the static methods directly.
    /// </summary>
    private Base64EncodingDecoding()
    {

    }

    public static string Base64Encode(string binaryData)
    {
      return Convert.ToBase64String(Encoding.UTF8.GetBytes(binaryData));
    }

    public static string Base64Decode(string base64EncodedData)
    {
      // Input that is not valid Base64 makes FromBase64String throw a FormatException.
      byte[] encodedDataBytes = Convert.FromBase64String(base64EncodedData);
      return Encoding.UTF8.GetString(encodedDataBytes);
    }
  }
}
