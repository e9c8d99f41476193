/*
 * Checks that a WAV file is mono, 8000 Hz and 16-bit by reading fixed offsets of the canonical
 * RIFF header.
 */
using System;

using System.IO;

namespace VoiceAnnunciationUtilities
{
    public class WaveFileValidator
    {
        private const short CHNL = 1;
        private const int SMPL_RATE = 8000;
        private const short BIT_PER_SMPL = 16;

        public bool ValidateWave(string spath)
        {
            // Starts true and is only cleared, so all three fields are still read after one fails.
            bool result = true;

            try
            {
                if ((spath == null) || (spath == ""))
                {
                    return false;
                }

                using (FileStream fs = new FileStream(spath, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader reader = new BinaryReader(fs))
                    {
                        // Offset 22 holds the channel count, 24 the sample rate and 34 the bits
                        // per sample.
                        fs.Position = 22;

                        if (reader.ReadInt16() != CHNL)
                        {
                            result = false;
                        }

                        fs.Position = 24;

                        if (reader.ReadInt32() != SMPL_RATE)
                        {
                            result = false;
                        }

                        fs.Position = 34;

                        if (reader.ReadInt16() != BIT_PER_SMPL)
                        {
                            result = false;
                        }

                        reader.Close();
                    }

                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // Any error, including end of stream on a file shorter than 36 bytes, is rethrown
                // with the path. Callers get an exception here, not false.
                result = false;
                throw new ArgumentException(String.Format("Error : Unable to open file \"{0}\" for reading.", spath), ex);
            }

            return result;
        }
    }
}
