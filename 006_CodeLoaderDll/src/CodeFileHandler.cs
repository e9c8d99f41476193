using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace CodeLoaderDll
{
    /// <summary>
    /// One dependency of a code file: the mode (type) and the lowest version of it the radio
    /// must hold, written like a firmware version: P/R, major, revision letter, minor, build.
    /// </summary>
    public class detailedDepInfo
    {
        public int type;
        public bool rel;
        public int maj;
        public char rev;
        public int min;
        public int bld;

        public override string ToString()
        {
            return (rel ? "R" : "P") + maj.ToString("D2") + rev + min.ToString("D2") + (bld > 0 ? "." + bld : "");
        }
    }

    /// <summary>
    /// Reads the header of a code file. Layout, little-endian:
    ///   byte tag (the file's tag, matched with loadapp.txt's tagId); uint32 CRC-32 of every byte
    ///   after this field; uint32 file time (seconds since 1970-01-01 UTC); 16 bytes code version
    ///   (ASCII, zero padded); byte number of dependencies, each 7 bytes: sbyte type (CodeMode),
    ///   byte rel (1 = release), byte maj, byte rev (ASCII letter), byte min, uint16 bld;
    ///   then the compressed code to the end of the file.
    /// </summary>
    public class CodeFileHandler
    {
        private const int CrcOffset = 1;
        private const int CodeVerLength = 16;

        private string codePath;
        private byte tag;
        private DateTime fileTime;
        private string codeVer = string.Empty;
        private detailedDepInfo[] deps = new detailedDepInfo[0];
        private long codeOffset;
        private long codeSize;

        public void InitCodeHeader(string path)
        {
            using (BinaryReader rd = new BinaryReader(File.OpenRead(path)))
            {
                tag = rd.ReadByte();
                rd.ReadUInt32(); // the CRC, checked by DoVerifyCodeHeader
                fileTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(rd.ReadUInt32());
                codeVer = Encoding.ASCII.GetString(rd.ReadBytes(CodeVerLength)).TrimEnd('\0');
                detailedDepInfo[] d = new detailedDepInfo[rd.ReadByte()];
                for (int i = 0; i < d.Length; i++)
                {
                    d[i] = new detailedDepInfo { type = rd.ReadSByte(), rel = rd.ReadByte() != 0, maj = rd.ReadByte(),
                        rev = (char)rd.ReadByte(), min = rd.ReadByte(), bld = rd.ReadUInt16() };
                }
                deps = d;
                codeOffset = rd.BaseStream.Position;
                codeSize = rd.BaseStream.Length - codeOffset;
            }
            codePath = path;
        }

        public int GetHeader() { return tag; }

        public string GetHeaderCodeVer() { return codeVer; }

        public string GetFileTimeStr() { return fileTime.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture); }

        public int GetNumHeaderDependencies() { return deps.Length; }

        public detailedDepInfo[] GetHeaderDependencyInfo() { return deps; }

        /// <summary>True when the header read names the expected tag.</summary>
        public bool ValidateCode(byte expectedTag)
        {
            return codePath != null && tag == expectedTag;
        }

        /// <summary>
        /// Reads the file again and checks its tag and the CRC in its header against the CRC-32
        /// of the bytes after it.
        /// </summary>
        public bool DoVerifyCodeHeader(string path, byte expectedTag)
        {
            byte[] file = File.ReadAllBytes(path);
            if (file.Length <= CrcOffset + 4 || file[0] != expectedTag)
            {
                return false;
            }
            int n = file.Length - CrcOffset - 4;
            byte[] rest = new byte[n];
            Array.Copy(file, CrcOffset + 4, rest, 0, n);
            return new CrcChecker().Get32BitCrc(rest, n) == BitConverter.ToUInt32(file, CrcOffset);
        }

        public long GetCompressedCodeSize() { return codeSize; }

        public byte[] ReadCompressedCode()
        {
            byte[] code = new byte[codeSize];
            using (FileStream fs = File.OpenRead(codePath))
            {
                fs.Seek(codeOffset, SeekOrigin.Begin);
                int got = 0;
                while (got < code.Length)
                {
                    int r = fs.Read(code, got, code.Length - got);
                    if (r <= 0) throw new EndOfStreamException();
                    got += r;
                }
            }
            return code;
        }
    }
}
