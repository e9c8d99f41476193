using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace VoiceAnnunciationUtilities
{
    /// <summary>
    /// Static helpers for file handling, checksums and name shortening. The only shared state is
    /// the static tempPath, so CreateTempPath and CleanupTempDirectory act on one folder at a time
    /// for the whole process.
    /// </summary>
    public class CommonUtils
    {
        /// <summary>
        /// Size of the fixed header WriteConfigStreamData writes before the checksum: two 4-byte
        /// IDs plus 8 zero bytes.
        /// </summary>
        private const int FILE_HEADER_SIZE = 16;
        /// <summary>
        /// Names longer than this are cut to this many characters by both TruncateAudioFileNames
        /// overloads.
        /// </summary>
        private const int FILE_NAME_LENGTH = 16;
        /// <summary>
        /// Highest numeric suffix tried when a shortened name is already taken.
        /// </summary>
        private const int FILE_NUMBERS_ALLOWED = 999;

        public CommonUtils()
        {
        }

        /// <summary>
        /// Determines whether the file has the voice annunciation configuration extension.
        /// </summary>
        /// <param name="f">The file name.</param>
        /// <returns></returns>
        public static bool IsValidExtFile(string f)
        {
            // Ordinal and case-sensitive, so "x.vac" is rejected; null returns false.
            return f != null && f.EndsWith(".VAC", StringComparison.Ordinal);
        }

        /// <summary>
        /// Copies the files to directory.
        /// </summary>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="destinationPath">The destination path.</param>
        /// <param name="fileName">Name of the file.</param>
        public static void CopyFilesTo(string sourcePath, string destinationPath, string fileName)
        {
            // Only FileLoadException and FileNotFoundException are swallowed here; other I/O and
            // access errors reach the caller.
            try
            {
                if (!Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath + "\\");
                }

                CopyFilesToOverwrite(sourcePath, destinationPath, fileName);
            }
            catch (FileLoadException)
            {
            }
            catch (FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Copies the files to overwrite.
        /// </summary>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="destinationPath">The destination path.</param>
        /// <param name="fileName">Name of the file.</param>
        public static void CopyFilesToOverwrite(string sourcePath, string destinationPath, string fileName)
        {
            string strFilePath = null;

            try
            {
                // fileName is joined right after this backslash to form the target path.
                destinationPath = destinationPath + "\\";

                if (!Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                strFilePath = destinationPath + fileName;

                // Plain string comparison: the copy is skipped only when the source is spelled
                // exactly like the target. Without this check the delete below would remove the
                // source before it is copied.
                if (sourcePath != strFilePath)
                {
                    if (File.Exists(strFilePath))
                    {
                        // File.Delete throws UnauthorizedAccessException on a read-only file, so
                        // the attribute is cleared first.
                        if (new FileInfo(strFilePath).IsReadOnly)
                        {
                            File.SetAttributes(strFilePath, FileAttributes.Normal);
                        }

                        File.Delete(strFilePath);
                    }

                    File.Copy(sourcePath, strFilePath, true);
                }
            }
            catch (FileLoadException)
            {
            }
            catch (FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="fileName">Name of the file.</param>
        public static void DeleteFile(string sourcePath, string fileName)
        {
            try
            {
                // Every failure is swallowed, so a file that cannot be deleted stays without any
                // signal to the caller. Attributes are reset first because File.Delete refuses
                // read-only files.
                if (File.Exists(sourcePath + "\\" + fileName))
                {
                    File.SetAttributes(sourcePath + "\\" + fileName, FileAttributes.Normal);
                    File.Delete(sourcePath + "\\" + fileName);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the binary data.
        /// </summary>
        /// <param name="strName">Name of the string.</param>
        /// <param name="strData">The string data.</param>
        public static void ReadBinaryData(string strName, string strData)
        {
        }

        /// <summary>
        /// Removes the extension.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns></returns>
        private static string RemoveExtension(string filePath)
        {
            // Null or empty returns an empty string.
            if (string.IsNullOrEmpty(filePath))
            {
                return string.Empty;
            }

            // A name without a dot makes Substring throw ArgumentOutOfRangeException. Example:
            // "clip.wav.ilbc" gives "clip.wav".
            return filePath.Substring(0, filePath.LastIndexOf('.'));
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        private static bool DeleteFile(string path)
        {
            // Returns true only when the file existed and was deleted; null gives false. Unlike
            // the public overload the read-only flag is not cleared, so such a file also gives
            // false.
            bool blnReturn = false;

            try
            {
                if (path != null)
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                        blnReturn = true;
                    }
                }
            }
            catch
            {
                blnReturn = false;
            }

            return blnReturn;
        }

        /// <summary>
        /// Cleanups the temp directory.
        /// </summary>
        public static void CleanupTempDirectory()
        {
            // delete temporary folder and all
            // its content if it was used
            if (!string.IsNullOrEmpty(tempPath))
            {
                // Recursive delete. A failure is ignored but tempPath is still reset, so a folder
                // that could not be removed is not tried again. When the folder is already gone,
                // tempPath keeps its value.
                if (Directory.Exists(tempPath))
                {
                    try
                    {
                        Directory.Delete(tempPath, true);
                    }
                    catch
                    {
                    }

                    tempPath = null;
                }
            }
        }

        /// <summary>
        /// Set by CreateTempPath with a trailing separator and reset to null by
        /// CleanupTempDirectory.
        /// </summary>
        public static string tempPath;

        /// <summary>
        /// Creates the temporary path.
        /// </summary>
        /// <returns></returns>
        public static DirectoryInfo CreateTempPath()
        {
            // cleanup previously used temporary directory, in case there are any left
            CleanupTempDirectory();

            try
            {
                // GetTempFileName creates an empty file with a unique name, and deleting it frees
                // that name for the folder. The delete must come first, because CreateDirectory
                // fails where a file of the same name exists.
                tempPath = Path.GetTempFileName();
                File.Delete(tempPath);
                tempPath = tempPath + Path.DirectorySeparatorChar;
            }
            catch (Exception)
            {
            }

            // Errors above are swallowed, so this call can run on a stale or null tempPath and
            // throw.
            return Directory.CreateDirectory(tempPath);
        }

        /// <summary>
        /// Creates the temp folder.
        /// </summary>
        /// <returns></returns>
        public static string CreateTempFolder()
        {
            // GetRandomFileName only returns a random name and creates nothing; the loop draws
            // again while a folder of that name exists.
            string path = Path.GetTempPath() + Path.GetRandomFileName();

            try
            {
                while (Directory.Exists(path))
                {
                    path = Path.GetTempPath() + Path.GetRandomFileName();
                }

                // Removes a plain file of the same name, which would block CreateDirectory.
                // File.Delete does nothing when no such file exists. Failures are swallowed and
                // the path is returned even when the folder was not created.
                File.Delete(path);
                Directory.CreateDirectory(path);
            }
            catch (Exception)
            {
            }

            return path;
        }

        /// <summary>
        /// Deletes the folder with files.
        /// </summary>
        /// <param name="DirPath">The dir path.</param>
        public static void DeleteFolderWithFiles(string DirPath)
        {
            // Files go first, then subfolders recursively, then the emptied folder itself, because
            // the final non-recursive Directory.Delete throws on a folder with content. Any
            // failure, such as a read-only file, stops the sequence and is swallowed, leaving
            // partial content.
            DirectoryInfo dirInfo = new DirectoryInfo(DirPath);

            try
            {
                foreach (FileInfo file in dirInfo.GetFiles())
                {
                    file.Delete();
                }

                foreach (DirectoryInfo subDirectory in dirInfo.GetDirectories())
                {
                    subDirectory.Delete(true);
                }

                Directory.Delete(DirPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Generates the audio file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="binData">The bin data.</param>
        public static void GenerateILBC(string fileName, string binData)
        {
            try
            {
                // Invalid base64 raises FormatException, which is swallowed, and nothing is
                // written. An existing file at fileName is overwritten.
                byte[] bytes = Convert.FromBase64String(binData);

                System.IO.File.WriteAllBytes(fileName, bytes);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Validates the input.
        /// </summary>
        /// <param name="strinput">The strinput.</param>
        /// <returns></returns>
        public static bool ValidateInput(string strinput)
        {
            // Returns true when the input contains any listed character, so true means rejected.
            // Null input makes Contains throw, which is caught and gives false.
            try
            {
                char[] charPair = { ' ', '#', '/', '?', ':', '"', '|', '<', '>', '\\', '*' };

                for (int count = 0; count < charPair.Length; count++)
                {
                    if (strinput.Contains(charPair[count]))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Writes the config stream data.
        /// </summary>
        /// <param name="FileName">Name of the file.</param>
        /// <param name="strCRC">The string CRC.</param>
        /// <param name="strpayload">The strpayload.</param>
        public static void WriteConfigStreamData(string FileName, string strCRC, string strpayload)
        {
            // File layout: a 16-byte header (messageID 1 and headerID 0 as 4-byte values in
            // machine byte order, then 8 zero bytes), then the checksum bytes decoded from hex,
            // then the payload as ASCII. Example: strCRC "0a1b2c3d" adds bytes 0A 1B 2C 3D after
            // the header.
            try
            {
                // Create empties an existing file, so no old bytes remain past the newly written
                // end.
                using (FileStream fs = new FileStream(FileName, FileMode.Create))
                {
                    UInt32 messageID = 1;
                    UInt32 headerID = 0;

                    byte[] localData = new byte[FILE_HEADER_SIZE];

                    byte[] messageIdBytes = BitConverter.GetBytes(messageID);
                    byte[] headerIdBytes = BitConverter.GetBytes(headerID);

                    byte[] headerData = new byte[messageIdBytes.Length + headerIdBytes.Length];

                    Buffer.BlockCopy(messageIdBytes, 0, headerData, 0, messageIdBytes.Length);
                    Buffer.BlockCopy(headerIdBytes, 0, headerData, messageIdBytes.Length, headerIdBytes.Length);

                    // 16 minus the 8 ID bytes leaves 8 zero bytes of padding.
                    int size = FILE_HEADER_SIZE - headerData.Length;

                    byte[] headerFinalData = new byte[headerData.Length + size];
                    byte[] pad = new byte[size];

                    Buffer.BlockCopy(headerData, 0, headerFinalData, 0, headerData.Length);
                    Buffer.BlockCopy(pad, 0, headerFinalData, headerData.Length, pad.Length);

                    fs.Write(headerFinalData, 0, FILE_HEADER_SIZE);

                    byte[] CRC = ConvertToByteArray(strCRC);
                    // Characters outside ASCII are written as '?'.
                    byte[] payload = new ASCIIEncoding().GetBytes(strpayload);

                    byte[] finalData = new byte[CRC.Length + payload.Length];

                    Buffer.BlockCopy(CRC, 0, finalData, 0, CRC.Length);
                    Buffer.BlockCopy(payload, 0, finalData, CRC.Length, payload.Length);

                    localData = finalData;

                    fs.Write(localData, 0, localData.Length);

                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static readonly byte[] Empty = new byte[0];

        /// <summary>
        /// Converts to byte array.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static byte[] ConvertToByteArray(string value)
        {
            // Null or empty returns the shared empty array. With an odd digit count the first
            // digit forms a byte on its own, as if it had a leading zero. Example: "0xABC" gives {
            // 0x0A, 0xBC }.
            byte[] toReturn = null;

            if (string.IsNullOrEmpty(value))
            {
                toReturn = Empty;
            }
            else
            {
                int textLength = value.Length;

                // If present remove "0x" prefix.
                int index = value.StartsWith("0x", StringComparison.Ordinal) ? 2 : 0;

                int length = textLength - index;

                bool isOdd = false;

                // Rounded up so the lone leading digit gets its own byte; "0x" alone gives an
                // empty array.
                if (length % 2 != 0)
                {
                    isOdd = true;
                    length++;
                }

                toReturn = new byte[length / 2];

                int toReturnIndex = 0;

                if (isOdd)
                {
                    // Shift 0 keeps the lone digit in the low nibble.
                    toReturn[toReturnIndex++] = FromCharacterToByte(
                        value[index], index, 0);
                    index++;
                }

                for (int i = index; i < value.Length; i += 2)
                {
                    // Joining of two character i.e. AB should be converted to 0xAB.
                    byte first = FromCharacterToByte(value[i], i, 4);
                    // first arrives already shifted by 4, so OR places the two digits in separate
                    // nibbles.
                    byte second = FromCharacterToByte(value[i + 1], i + 1);

                    toReturn[toReturnIndex++] = (byte)(first | second);
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Froms the character to byte.
        /// </summary>
        /// <param name="character">The character.</param>
        /// <param name="index">The index.</param>
        /// <param name="shift">The shift.</param>
        /// <returns></returns>
        private static byte FromCharacterToByte(char character, int index,
                                                int shift = 0)
        {
            // The cast keeps only the low 8 bits of the char. Letters A-F and a-f map to 10-15 and
            // digits to their value, then the result is shifted left by shift and cut to a byte.
            // Example: 'c' with shift 4 gives 12 << 4 = 0xC0.
            byte value = (byte)character;

            if (((0x40 < value) && (0x47 > value)) || ((0x60 < value) && (0x67 > value)))
            {
                if ((0x40 == (0x40 & value)))
                {
                    // Bit 0x20 separates lowercase from uppercase letters in this range.
                    if ((0x20 == (0x20 & value)))
                    {
                        value = (byte)(((value + 10 - 0x61) << shift));
                    }
                    else
                    {
                        value = (byte)(((value + 10 - 0x41) << shift));
                    }
                }
            }
            else if ((0x29 < value) && (0x40 > value))
            {
                value = (byte)((value - 0x30) << shift);
            }
            else
            {
                // Other characters throw; index is the position in the whole string, prefix
                // included.
                throw new InvalidOperationException(
                    string.Format(
                        "Character '{0}' at index '{1}' is not valid alphanumeric character.",
                        character, index));
            }

            return value;
        }

        /// <summary>
        /// Generates the CRC.
        /// </summary>
        /// <param name="strData">The string data.</param>
        /// <returns></returns>
        public static string GenerateCRC(string strData)
        {
            // Each hash byte becomes two lowercase hex digits, e.g. 0x0A gives "0a".
            // ValidateCRCValueFromAudioConfig builds its value the same way, so both formats must
            // stay in step. Null input throws from GetBytes.
            string strCRC = string.Empty;
            Crc32 oCrc32 = new Crc32();
            byte[] inputByteArray = System.Text.Encoding.ASCII.GetBytes(strData);
            byte[] byteHash = oCrc32.ComputeHash(inputByteArray);

            foreach (byte b in byteHash)
            {
                strCRC += (b.ToString("x").ToLower().Length == 1 ? "0" + b.ToString("x").ToLower() : b.ToString("x").ToLower());
            }

            return strCRC;
        }

        /// <summary>
        /// Bytes the array to hex.
        /// </summary>
        /// <param name="barray">The barray.</param>
        /// <returns></returns>
        public static string ByteArrayToHex(byte[] barray)
        {
            // Uppercase hex, since 0x37 + 10 is 'A'. Example: { 0x1F, 0xA0 } gives "1FA0". Null
            // input throws.
            char[] c = new char[barray.Length * 2];
            byte b;

            for (int i = 0; i < barray.Length; ++i)
            {
                b = ((byte)(barray[i] >> 4));
                c[i * 2] = (char)(b > 9 ? b + 0x37 : b + 0x30);
                b = ((byte)(barray[i] & 0xF));
                c[i * 2 + 1] = (char)(b > 9 ? b + 0x37 : b + 0x30);
            }

            return new string(c);
        }

        /// <summary>
        /// Creates the audio file if not exists.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="strAudioDataDirPath">The string audio data dir path.</param>
        /// <param name="ListVoiceData">The list voice data.</param>
        /// <param name="WindowName">Name of the window.</param>
        public static void CreateAudioFileIfNotExists(string fileName, string strAudioDataDirPath, List<VoiceDataProgramInfo>
            ListVoiceData, string WindowName)
        {
            // For each voice entry, the first config line that starts with its name supplies the
            // base64 data between the markers. Missing files are always written; existing ones are
            // overwritten only when the confirmation logic below allows it.
            ReplaceAudioFilesConfirmDialog objconfirmDlg = null;

            try
            {
                objconfirmDlg = new ReplaceAudioFilesConfirmDialog(WindowName, strAudioDataDirPath);
                string[] arrayData = File.ReadAllLines(fileName);
                DialogResult dlgResult = DialogResult.Yes;

                foreach (VoiceDataProgramInfo vData in ListVoiceData)
                {
                    foreach (string str in arrayData)
                    {
                        if (str.StartsWith(vData.Name))
                        {
                            // 12 is the length of "[ILBC_START]", so the data begins just after
                            // that marker. Example: the marker at index 10 and "[ILBC_END]" at 30
                            // give 8 characters from index 22. A missing marker gives a bad start
                            // or length, Substring throws, and the outer catch ends processing of
                            // all remaining entries.
                            int resultLength = str.IndexOf("[ILBC_END]") - (str.IndexOf("[ILBC_START]") + 12);

                            // convert from binary file
                            int newParameterIndex = str.IndexOf("[ILBC_START]") + 12;

                            string binData = str.Substring(newParameterIndex, resultLength);

                            // check whether the file already exists in the folder
                            if (File.Exists(strAudioDataDirPath + "\\" + vData.Name))
                            {
                                // The dialog is shown again only while the previous answer was Yes
                                // or No. Any other answer is kept and applies to every later
                                // existing file without asking.
                                if (dlgResult == DialogResult.Yes || dlgResult == DialogResult.No)
                                {
                                    dlgResult = objconfirmDlg.showMessage(vData.Name, Path.GetFileName(fileName));
                                }
                            }

                            if (File.Exists(strAudioDataDirPath + "\\" + vData.Name))
                            {
                                // Only Yes or OK allows overwriting; otherwise this entry is
                                // skipped and the next voice entry is processed.
                                if (dlgResult != DialogResult.Yes && dlgResult != DialogResult.OK)
                                {
                                    break;
                                }
                            }

                            GenerateILBC(strAudioDataDirPath + "\\" + vData.Name, binData);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The dialog is disposed on every path, including when reading the config file
                // fails.
                if (objconfirmDlg != null)
                {
                    objconfirmDlg.Dispose();
                }
            }
        }

        /// <summary>
        /// Raises the file overwrite message.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="message">The message.</param>
        /// <param name="path">The path.</param>
        /// <param name="askOverwrite">The ask overwrite.</param>
        /// <param name="WindowName">Name of the window.</param>
        /// <returns></returns>
        public static string RaiseFileOverwriteMessage(string fileName, string message, string path, string askOverwrite,
            string WindowName)
        {
            ReplaceAudioFilesConfirmDialog dlg = new ReplaceAudioFilesConfirmDialog(WindowName, string.Empty);
            string result = dlg.FileOverwriteMessage(fileName, message, path, askOverwrite);
            dlg.Dispose();

            return result;
        }

        /// <summary>
        /// Creates the audio file from configuration file.
        /// </summary>
        /// <param name="AudioConfigfileName">Name of the audio configfile.</param>
        /// <param name="strTempAudioFilePath">The string temporary audio file path.</param>
        /// <param name="ListVoiceData">The list voice data.</param>
        public static void CreateAudioFileFromConfigFile(string AudioConfigfileName, string strTempAudioFilePath,
            List<VoiceDataProgramInfo> ListVoiceData)
        {
            // Unlike CreateAudioFileIfNotExists, this never asks and never replaces an existing
            // file. Every line starting with the name is visited, so the first one that produces a
            // file wins. Any exception ends processing of all remaining entries.
            try
            {
                string[] arrayData = File.ReadAllLines(AudioConfigfileName);

                foreach (VoiceDataProgramInfo vData in ListVoiceData)
                {
                    foreach (string str in arrayData)
                    {
                        if (str.StartsWith(vData.Name))
                        {
                            int resultLength = str.IndexOf("[ILBC_END]") - (str.IndexOf("[ILBC_START]") + 12);

                            // convert from binary file
                            int newParameterIndex = str.IndexOf("[ILBC_START]") + 12;

                            string binData = str.Substring(newParameterIndex, resultLength);

                            if (!File.Exists(strTempAudioFilePath + "\\" + vData.Name))
                            {
                                GenerateILBC(strTempAudioFilePath + "\\" + vData.Name, binData);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Validates the CRC value from audio configuration.
        /// </summary>
        /// <param name="strConfigFile">The string configuration file.</param>
        /// <returns></returns>
        public static bool ValidateCRCValueFromAudioConfig(string strConfigFile)
        {
            // Recomputes the checksum over the audio section and compares it with the stored one.
            // Any exception, including a parse failure, returns false.
            bool sucessFlag = false;

            try
            {
                string dirpath = Path.GetDirectoryName(strConfigFile);
                FileParser fp = new FileParser(strConfigFile);

                string strValueTopay = "";
                string StrCRCData = "";
                string strFinalCompCRC = "";

                foreach (KeyValuePair<string, Dictionary<string, string>> section in fp.Sections)
                {
                    // Section names are matched by substring, ignoring case. If such sections hold
                    // several entries, the last value read is taken as the stored checksum.
                    if (section.Key.ToUpper().Contains(("CRC_START").ToUpper()))
                    {
                        foreach (KeyValuePair<string, string> k in section.Value)
                        {
                            StrCRCData = k.Value.ToString();
                        }
                    }

                    if (section.Key.ToUpper().Contains(("AUDIOFILES_START").ToUpper()))
                    {
                        foreach (KeyValuePair<string, string> k in section.Value)
                        {
                            // Entries are joined as key#value; in the order the parser yields
                            // them. Example: a=1 and b=2 give "a#1;b#2;". Any change in order or
                            // format changes the checksum.
                            strValueTopay += k.Key.ToString() + "#" + k.Value.ToString() + ";";
                        }
                    }
                }

                Crc32 crc1 = new Crc32();

                byte[] inputByteArray = System.Text.Encoding.ASCII.GetBytes(strValueTopay);

                byte[] hash1 = crc1.ComputeHash(inputByteArray);

                foreach (byte b in hash1)
                {
                    // Same lowercase two-digit format as GenerateCRC; the comparison below ignores
                    // case.
                    strFinalCompCRC += (b.ToString("x").ToLower().Length == 1 ? "0" + b.ToString("x").ToLower() : b.ToString("x").ToLower());
                }

                if (StrCRCData.ToUpper() == strFinalCompCRC.ToUpper())
                {
                    sucessFlag = true;
                }

                return sucessFlag;
            }
            catch (Exception)
            {
                sucessFlag = false;
            }

            return sucessFlag;
        }

        /// <summary>
        /// Validates the audio file extention.
        /// </summary>
        /// <param name="strConfigFile">The string configuration file.</param>
        /// <returns></returns>
        public static bool ValidateAudioFIleExtention(string strConfigFile)
        {
            bool sucessFlag = false;
            // Null input throws from ToString. The check ignores case, so ".wav" and ".Ilbc" pass.
            string strExention = Path.GetExtension(strConfigFile.ToString());
            if (strExention.ToUpper() == (".WAV") || strExention.ToUpper() == (".ILBC"))
            {
                sucessFlag = true;
            }

            return sucessFlag;
        }

        /// <summary>
        /// Truncates the name of the audio file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="audioFileNames">The audio file names.</param>
        /// <returns></returns>
        public static string TruncateAudioFileNames(string filename, string[] audioFileNames)
        {
            // filename must have at least 16 characters, or Substring throws. If the cut name is
            // already in audioFileNames, suffixes _1 to _999 are tried with the stem shortened so
            // the result stays 16 long. Example: i = 42 gives the first 13 characters plus "_42".
            string newaudioFileName = filename.Substring(0, FILE_NAME_LENGTH);

            if (checkForAudioFileInGrid(newaudioFileName, audioFileNames))
            {
                for (int i = 1; i <= FILE_NUMBERS_ALLOWED; i++)
                {
                    newaudioFileName = filename.Substring(0, 15 - i.ToString().Length) + "_" + i;

                    checkForAudioFileInGrid(newaudioFileName, audioFileNames);

                    // If every suffix is taken, the "_999" name is returned although it is in the
                    // list.
                    if (!checkForAudioFileInGrid(newaudioFileName, audioFileNames))
                    {
                        break;
                    }
                }
            }

            return newaudioFileName;
        }

        /// <summary>
        /// Checks for audio file in grid.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="audioFileNames">The audio file names.</param>
        /// <returns></returns>
        public static bool checkForAudioFileInGrid(string filename, string[] audioFileNames)
        {
            bool exist = false;

            // Exact, case-sensitive comparison; a null array throws.
            foreach (string audioFile in audioFileNames)
            {
                if (filename == audioFile)
                {
                    exist = true;
                    break;
                }
            }

            return exist;
        }

        /// <summary>
        /// Truncates the name of the audio configuration.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="pathVariable">The path variable.</param>
        /// <param name="windowName">Name of the window.</param>
        /// <returns></returns>
        public static DialogResult TruncateAudioConfigName(string filename, string pathVariable, string windowName)
        {
            // filename must have at least 12 characters. Nothing is renamed here; the message only
            // warns when a ".VAC" file with the cut name already exists in pathVariable.
            string newaudioFileName = filename.Substring(0, 12);
            string messageStr = "";

            if (File.Exists(pathVariable + "\\" + newaudioFileName + ".VAC"))
            {
                messageStr = filename + " exceeds maximum name length." + " Truncating will overwrite an existing file with the name " + newaudioFileName +
                             ".\nDo you want to continue?";
            }
            else
            {
                messageStr = filename + " exceeds maximum name length." + " Name will be truncated to 12 characters.\nDo you want to continue?";
            }

            DialogResult result = MessageBox.Show(messageStr, windowName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

            return result;
        }

        /// <summary>
        /// Truncates the name of the audio configuration.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="pathVariable">The path variable.</param>
        /// <param name="windowName">Name of the window.</param>
        /// <returns></returns>
        public static bool TruncateAudioConfigNameHelper(string filename, string pathVariable, string windowName)
        {
            bool result = false;

            // Any answer other than Yes gives false.
            if (TruncateAudioConfigName(filename, pathVariable, windowName) == DialogResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Moves the file, removing an existing destination file first when overwrite is set.
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="destinationFile"></param>
        /// <param name="overwrite"></param>
        public static void MoveFile(string sourceFile, string destinationFile, bool overwrite)
        {
            try
            {
                // When overwrite is false and the destination exists, File.Move throws
                // IOException, which is swallowed, and the source stays in place.
                if (overwrite == true)
                {
                    if (File.Exists(destinationFile))
                    {
                        File.Delete(destinationFile);
                    }
                }

                File.Move(sourceFile, destinationFile);
                File.Delete(sourceFile);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Truncates the name of the audio file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="pathVariable">The path variable.</param>
        /// <returns></returns>
        public static string TruncateAudioFileNames(string filename, string pathVariable)
        {
            // Same naming scheme as the overload above, but a name counts as taken when
            // "<name>.ILBC" exists in pathVariable. filename must have at least 16 characters.
            string newaudioFileName = filename.Substring(0, FILE_NAME_LENGTH);

            if (File.Exists(pathVariable + "\\" + newaudioFileName + ".ILBC"))
            {
                for (int i = 1; i <= FILE_NUMBERS_ALLOWED; i++)
                {
                    newaudioFileName = filename.Substring(0, 15 - i.ToString().Length) + "_" + i;

                    if (!File.Exists(pathVariable + "\\" + newaudioFileName + ".ILBC"))
                    {
                        break;
                    }
                }
            }

            return newaudioFileName;
        }
    }
}
