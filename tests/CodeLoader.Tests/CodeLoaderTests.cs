/*
 * Drives the code loader against a scripted serial peer. PtyPeer sits on the loader's port
 * handler, answers each written request with a canned reply, and records everything written in
 * Text, so tests assert both the outcome and the exact sequence sent. The tests cover the
 * connection check and mode switch, the programming-mode handshake, a port with no radio, and
 * licence-gated version reads. The licence test replaces a private field of the shared licence
 * manager factory by reflection, which changes static state for every later test in the process.
 */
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
            /// <summary>
            /// Exposes the protected read so the test can call it directly rather than through
            /// QueryRadioForAllVerInfo.
            /// </summary>
            public string ReadVersion(CodeMode mode) { return ReadRadioCodeVersionNew(mode); }
        }

        [TestMethod]
        public void CheckRadioConnection_ExitsProgrammingRestartsAndFindsProgrammingMode()
        {
            const string Mrlp = "\u0010\u0001\u00FF\u001E\u0000\u007F\u001A\u0010\u0017\u0087\u00D5";
            var loader = new CodeLoaderDll.CodeLoader { PortName = "COM9" };
            // With no mode requested the check fails, and no peer is attached yet.
            Assert.IsFalse(loader.CheckRadioConnection(CodeMode.CODE_MODE_NONE));

            string begun = null;
            loader.ProgrammingBegunEvent += (s, a) => begun = a.portName;
            using (var radio = new PtyPeer(loader.portHandler))
            {
                // Each On pairs a request with its canned reply; the check passes only if every
                // step, in the order asserted below, is answered.
                radio.On(Mrlp, "\u0010\u0006").On("\u001A", "\u0010\u0006").On("atz-1\r", "BS\r\n").On("+++\r", "MDLP\r\n");
                Assert.IsTrue(loader.CheckRadioConnection(CodeMode.CODE_MODE_ECP));
                // ProgrammingBegunEvent carries the loader's port name once programming mode is
                // found.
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
                // "Unknown command" counts as a programming-mode reply while "???" does not, so
                // the check depends on the reply text, not merely on an answer arriving.
                Assert.IsTrue(loader.InitRadioCommunications());
            }
            loader.PortName = "COM9";
            using (var radio = new PtyPeer(loader.portHandler))
            {
                radio.On("+++\r", "???\r\n");
                Assert.IsFalse(loader.InitRadioCommunications());
            }
        }

        [TestMethod]
        public void WithoutARadioOnThePort_TheRateIsSetAndCheckAndLoadEndInFailure()
        {
            // A port that cannot be opened: the rate is still set, the connection check reports
            // no radio, and a load ends with the done event carrying false.
            var handler = new EvtSerialPortHandler("COM97");
            Assert.IsTrue(handler.SetSerialPortBaudRate(true));
            // Both overloads report success even though the port cannot be opened.
            Assert.IsTrue(handler.SetSerialPortBaudRate(38400));

            var loader = new CodeLoaderDll.CodeLoader { PortName = "COM97" };
            Assert.IsFalse(loader.CheckRadioConnection(CodeMode.CODE_MODE_ECP));

            // Kept nullable so an unraised ProgrammingDoneEvent stays null and fails the
            // comparison with false.
            bool? done = null;
            loader.ProgrammingDoneEvent += (s, a) => done = a.successful;
            Assert.IsFalse(loader.LoadCode(CodeMode.CODE_MODE_ECP));
            Assert.AreEqual(false, done);
        }

        // The test host has no entry assembly: the shared licence manager is made as RPM2.exe makes it.
        private static void LicenceManagerAsRpm2()
        {
            // The type and the non-public field are looked up by name, so renaming either in the
            // licence assembly breaks this only at run time.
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
                // Without a licence the query returns an empty array and writes nothing to the
                // port.
                Assert.AreEqual(0, loader.QueryRadioForAllVerInfo().Length);
                Assert.AreEqual("", radio.Text);

                radio.On("+++\r", "MDLP\r\n").On("**showmodeinfo15\r", "**showmodeinfo15\r\nECP - 20/08/2013 11:39:41 -- R03A05\r\nOK\r\n");
                // The version is the token after the double dash in the mode line, which comes
                // after the echoed command and before OK.
                Assert.AreEqual("R03A05", loader.ReadVersion(CodeMode.CODE_MODE_ECP));
            }
        }
    }
}
