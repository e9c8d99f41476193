/*
 * Tests for the voice annunciation utilities: the wave validator, the CRC over a config file's
 * audio list, the config stream writer and the section parser. Each test writes its input files
 * into the temp folder through Temp, which records their paths so that the cleanup deletes them
 * after every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using VoiceAnnunciationUtilities;

namespace VoiceAnnunciation.Tests
{
    [TestClass]
    public class VoiceAnnunciationTests
    {
        private readonly List<string> made = new List<string>();

        private string Temp(string name)
        {
            // The GUID prefix keeps names unique between tests, and the name argument only
            // supplies the extension.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + name);
            made.Add(path);
            return path;
        }

        [TestCleanup]
        public void RemoveMadeFiles() { made.ForEach(File.Delete); }

        private string Wav(short channels, int rate, short bits)
        {
            string path = Temp(".wav");
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // Writes a PCM header with no samples: 36 is the RIFF size after its first 8
                // bytes, and for 8000 Hz mono 16-bit the byte rate is 8000*1*16/8 = 16000 with a
                // block align of 2.
                w.Write("RIFF".ToCharArray()); w.Write(36); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write(channels); w.Write(rate);
                w.Write(rate * channels * bits / 8); w.Write((short)(channels * bits / 8)); w.Write(bits);
                w.Write("data".ToCharArray()); w.Write(0);
            }
            return path;
        }

        [TestMethod]
        public void WaveValidatorAcceptsOnly8kHzMono16Bit()
        {
            WaveFileValidator validator = new WaveFileValidator();
            Assert.IsTrue(validator.ValidateWave(Wav(1, 8000, 16)));
            // The stereo file differs from the accepted one only in its channel count.
            Assert.IsFalse(validator.ValidateWave(Wav(2, 8000, 16)));
        }

        [TestMethod]
        public void WrittenConfigPassesCrcCheckUntilChanged()
        {
            // The standard CRC-32 check value for "123456789", in lowercase hex.
            Assert.AreEqual("cbf43926", CommonUtils.GenerateCRC("123456789"));

            FileParser config = new FileParser();
            // The stored CRC covers the same two entries that the AUDIOFILES section holds,
            // written as number#name; so the fresh file passes.
            config.Sections.Add("CRC_START", new Dictionary<string, string> { { "CRC", CommonUtils.GenerateCRC("1#HELLO.ILBC;2#BYE.ILBC;") } });
            config.Sections.Add("CRC_END", new Dictionary<string, string>());
            config.Sections.Add("AUDIOFILES_START", new Dictionary<string, string> { { "1", "HELLO.ILBC" }, { "2", "BYE.ILBC" } });
            config.Sections.Add("AUDIOFILES_END", new Dictionary<string, string>());
            string path = Temp(".VAC");
            config.Save(path);
            Assert.IsTrue(CommonUtils.ValidateCRCValueFromAudioConfig(path));

            // Renaming one file leaves the stored CRC unchanged while the list it covers changes.
            File.WriteAllText(path, File.ReadAllText(path).Replace("BYE.ILBC", "BYF.ILBC"));
            Assert.IsFalse(CommonUtils.ValidateCRCValueFromAudioConfig(path));
        }

        [TestMethod]
        public void RewrittenConfigStreamKeepsNoBytesOfTheLongerOldOne()
        {
            string path = Temp(".bin");
            CommonUtils.WriteConfigStreamData(path, "0a1b2c3d", "1#HELLO.ILBC;2#BYE.ILBC;");
            CommonUtils.WriteConfigStreamData(path, "0a1b2c3d", "1#HI.ILBC;");
            // 16 + 4 + 10 = 30 bytes, the size the second write gives on its own; bytes left over
            // from the longer first list would make the file larger.
            Assert.AreEqual(16 + 4 + "1#HI.ILBC;".Length, new FileInfo(path).Length);
        }

        [TestMethod]
        public void ParserReadsSectionsAndValuesContainingEquals()
        {
            string path = Temp(".VAC");
            // Keys and values are joined by '#', and the second value holds brackets and '=',
            // which must come back whole.
            File.WriteAllText(path, "[HEADER_START]\r\nMajorVersion#1\r\n[AUDIOFILESDATA_START]\r\nA.ILBC#[ILBC_START]AAE=[ILBC_END]\r\n");
            FileParser parser = new FileParser(path);
            Assert.AreEqual("1", parser.Sections["HEADER_START"]["MajorVersion"]);
            Assert.AreEqual("[ILBC_START]AAE=[ILBC_END]", parser.Sections["AUDIOFILESDATA_START"]["A.ILBC"]);
        }
    }
}
