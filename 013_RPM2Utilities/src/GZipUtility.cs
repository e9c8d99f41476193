using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;

namespace RPM2_Utilities
{
  /// <summary>
  /// Provides convenient methods for dealing with compressed memory streams.
  /// </summary>
  public class GZipUtility
  {
    /// <summary>
    /// Removes the initial 10 bytes of a gzip memory stream in order to make it compatible for 7-zip.
    /// </summary>
    /// <param name="memStream">Memory stream.</param>
    /// <returns>Copy of the memory stream minus the header.</returns>
    public MemoryStream RemoveGZipHeader(MemoryStream memStream)
    {
      // Replaces memStream through ref, so the caller gets a new stream, and the stream passed in
      // has been disposed. A stream shorter than 10 bytes is returned unchanged.
      DeleteFromMemoryStream(ref memStream, 10);
      return memStream;
    }

    /// <summary>
    /// Compresses a byte array and returns the compressed data as a memory stream.
    /// </summary>
    /// <param name="raw">Raw decompressed byte array to compress.</param>
    /// <returns>Memory stream holding the compressed data.</returns>
    public MemoryStream CompressBytesToGzip(byte[] raw)
    {
      // leaveOpen is true so that disposing the GZipStream flushes the gzip footer without closing
      // memory.
      MemoryStream memory = new MemoryStream();
      {
        using (GZipStream gzip = new GZipStream(memory, CompressionMode.Compress, true))
        {
          gzip.Write(raw, 0, raw.Length);
        }
        // The returned stream is left open and rewound to the start, so the caller can read, seek
        // or copy from it and is responsible for disposing it.
        memory.Position = 0;
        return memory;
      }
    }

    /// <summary>
    /// Decompresses and returns a byte array from a stripped gzip compatibility byte array.
    /// </summary>
    /// <param name="gzip">Gzip raw byte array with header stripped.</param>
    /// <returns>Raw decompressed byte array.</returns>
    public byte[] DecompressBytesToBytesOfGzip(MemoryStream gzip)
    {
      // Add this header to the beginning of the memory stream
      byte[] header = new byte[] { 31, 139, 8, 0, 0, 0, 0, 0, 4, 0 };
      // Puts the fixed 10-byte gzip header back in front of stripped data so that GZipStream
      // accepts it. The trailing CRC and length come from the input.
      List<byte> tmp = new List<byte>(gzip.ToArray().Length + header.Length);
      tmp.AddRange(header);
      tmp.AddRange(gzip.ToArray());

      using (GZipStream gzipStream = new GZipStream(new MemoryStream(tmp.ToArray()), CompressionMode.Decompress))
      {
        using (MemoryStream finalStream = new MemoryStream())
        {
          gzipStream.CopyTo(finalStream);
          return finalStream.ToArray();
        }
      }
    }

    /// <summary>
    /// Deletes 'length' in bytes from the memory stream.
    /// </summary>
    /// <param name="ms">Memory stream.</param>
    /// <param name="position">Position in bytes from start of memory stream to begin delete.</param>
    /// <param name="length">Length in bytes to delete.</param>
    public void DeleteFromMemoryStream(ref MemoryStream ms, int position, int length)
    {
      int start_len = position;
      // Worked example: with a length of 20, position 2 and length 10, 8 bytes are kept: bytes 0–1
      // and 12–19.
      int last_len = (int)(ms.Length - (position + length));
      byte[] all_bytes = new byte[start_len + last_len];
      ms.Seek(0, SeekOrigin.Begin);
      ms.Read(all_bytes, 0, start_len);
      // The seek is relative and depends on the first Read leaving the position at start_len.
      ms.Seek(length, SeekOrigin.Current);
      ms.Read(all_bytes, start_len, last_len);
      ms.Close();
      ms.Dispose();
      // The new stream is reached only through ref. The caller's old reference points to a
      // disposed stream.
      ms = new MemoryStream(all_bytes);
    }

    /// <summary>
    /// Deletes, by skipping, 'n' bytes from the byte stream and replaces the memory stream object with a new copy.
    /// </summary>
    /// <param name="ms">Memory Stream.</param>
    /// <param name="noBytestoSkipFromStart">No Bytesto Skip From Start.</param>
    public void DeleteFromMemoryStream(ref MemoryStream ms, int noBytestoSkipFromStart)
    {
      // If the stream is shorter than the skip count, nothing changes and the original stream is
      // kept.
      if (ms.ToArray().Length < noBytestoSkipFromStart)
      {
        return;
      }

      var afterSkip = ms.ToArray().Skip(noBytestoSkipFromStart).ToArray();

      ms.Dispose();

      ms = new MemoryStream(afterSkip);
    }
  }
}
