using System;
using System.IO;
using System.Reflection;
using System.Text;
using CodeLoaderDll;
using Jalvelin.AAC;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CodeLoader.Tests
{
    [TestClass]
    public class CodeLoaderTests
    {
        // Reaches the loader's own showmodeinfo version query, which the licensed reads call.
        private class VersionLoader : CodeLoaderDll.CodeLoader
        {
            public string ReadVersion(CodeMode mode) { return ReadRadioCodeVersionNew(mode); }
        }

        // A code file in the header layout CodeFileHandler reads: tag, CRC-32 of the rest, time,
        // version, dependencies, code.
        private static string WriteCodeFile(byte tag, byte[] code)
        {
            var body = new MemoryStream();
            var w = new BinaryWriter(body);
            w.Write((uint)(new DateTime(2013, 8, 20, 11, 39, 41, DateTimeKind.Utc) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
            w.Write(Encoding.ASCII.GetBytes("R03A05".PadRight(16, '\0')));
            w.Write((byte)2);
            w.Write(new byte[] { unchecked((byte)-1), 1, 7, (byte)'B', 2 }); w.Write((ushort)0);  // BurnApp R07B02
            w.Write(new byte[] { 15, 0, 31, (byte)'A', 4 }); w.Write((ushort)12);                   // ECP P31A04.12
            w.Write(code);
            byte[] rest = body.ToArray();
            string path = Path.GetTempFileName();
            using (var f = new BinaryWriter(File.Create(path)))
            {
                f.Write(tag);
                f.Write(new CrcChecker().Get32BitCrc(rest, rest.Length));
                f.Write(rest);
            }
            return path;
        }

        [TestMethod]
        public void CodeFileHeader_VersionTimeDependenciesRead_CorruptionRejected()
        {
            Assert.AreEqual(0xCBF43926u, new CrcChecker().Get32BitCrc(Encoding.ASCII.GetBytes("123456789"), 9));
            string path = WriteCodeFile(2, new byte[] { 0x12, 0x34, 0x56 });
            try
            {
                var loader = new CodeLoaderDll.CodeLoader { CodePath = path };
                CodeFileHandler h = loader.codeHandler;
                Assert.AreEqual("R03A05", h.GetHeaderCodeVer());
                Assert.AreEqual("20/08/2013 11:39:41", h.GetFileTimeStr());
                Assert.AreEqual(2, h.GetNumHeaderDependencies());
                detailedDepInfo[] deps = h.GetHeaderDependencyInfo();
                Assert.AreEqual("BurnApp R07B02", loader.GetHumanFriendlyModeString((CodeMode)deps[0].type) + " " + deps[0]);
                Assert.AreEqual("ECP/XGP P31A04.12", loader.GetHumanFriendlyModeString((CodeMode)deps[1].type) + " " + deps[1]);
                Assert.IsTrue(h.ValidateCode(2) && !h.ValidateCode(3));
                Assert.IsTrue(h.DoVerifyCodeHeader(path, 2));
                Assert.IsFalse(h.DoVerifyCodeHeader(path, 3));

                // The odd image is padded with 0xCD and sent byte-swapped; the checksum sums the words.
                Assert.AreEqual(0x1234 + 0x56CD, loader.PrepareCompCodeWriteBigBuffer(out byte[] swapped));
                CollectionAssert.AreEqual(new byte[] { 0x34, 0x12, 0xCD, 0x56 }, swapped);

                byte[] file = File.ReadAllBytes(path);
                file[file.Length - 1] ^= 0xFF;
                File.WriteAllBytes(path, file);
                Assert.IsFalse(h.DoVerifyCodeHeader(path, 2));
            }
            finally { File.Delete(path); }
        }

        [TestMethod]
        public void CheckRadioConnection_ExitsProgrammingRestartsAndFindsProgrammingMode()
        {
            const string Mrlp = "\u0010\u0001\u00FF\u001E\u0000\u007F\u001A\u0010\u0017\u0087\u00D5";
            var loader = new CodeLoaderDll.CodeLoader { PortName = "COM9" };
            Assert.IsFalse(loader.CheckRadioConnection(CodeMode.CODE_MODE_NONE));

            string begun = null;
            loader.ProgrammingBegunEvent += (s, a) => begun = a.portName;
            using (var radio = new PtyPeer(loader.portHandler))
            {
                radio.On(Mrlp, "\u0010\u0006").On("\u001A", "\u0010\u0006").On("atz-1\r", "BS\r\n").On("+++\r", "MDLP\r\n");
                Assert.IsTrue(loader.CheckRadioConnection(CodeMode.MODE_MODULE));
                Assert.AreEqual("COM9", begun);
                // The MRLP exit frame, then the IC exit byte, then the restart into BurnApp.
                Assert.AreEqual(Mrlp + "\u001A" + "atz-1\r+++\r", radio.Text);
            }
        }

        [TestMethod]
        public void InitRadioCommunications_NeedsAProgrammingModeReply()
        {
            var loader = new CodeLoaderDll.CodeLoader { PortName = "COM9" };
            using (var radio = new PtyPeer(loader.portHandler))
            {
                radio.On("+++\r", "Unknown command\r\n");
                Assert.IsTrue(loader.InitRadioCommunications());
            }
            loader.PortName = "COM9";
            using (var radio = new PtyPeer(loader.portHandler))
            {
                radio.On("+++\r", "???\r\n");
                Assert.IsFalse(loader.InitRadioCommunications());
            }
        }

        // The test host has no entry assembly: the shared licence manager is made as RPM2.exe makes it.
        private static void LicenceManagerAsRpm2()
        {
            Type type = typeof(AACComponent.AacLicenseManagerFactory).Assembly.GetType("AACComponent.AacLicenseManager");
            typeof(AACComponent.AacLicenseManagerFactory).GetField("aacLicenseManager", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(AacClientComponent.aacLicenseMgrFactory, Activator.CreateInstance(type, "RPM2"));
        }

        [TestMethod]
        public void VersionRead_RefusedWithoutLicence_ShowModeInfoAnsweredBehindIt()
        {
            LicenceManagerAsRpm2();
            var loader = new VersionLoader { PortName = "COM9" };
            using (var radio = new PtyPeer(loader.portHandler))
            {
                Assert.AreEqual(0, loader.QueryRadioForAllVerInfo().Length);
                Assert.AreEqual("", radio.Text);

                radio.On("+++\r", "MDLP\r\n").On("**showmodeinfo15\r", "**showmodeinfo15\r\nECP - 20/08/2013 11:39:41 -- R03A05\r\nOK\r\n");
                Assert.AreEqual("R03A05", loader.ReadVersion(CodeMode.CODE_MODE_ECP));
            }
        }
    }
}
