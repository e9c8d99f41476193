/*
 * Exercises the radio-operation layer: the static ConnectionManager status reporting and radio
 * list, and XGProgrammingEngine jobs run against TestRadio. TestRadio is an in-memory
 * IFillTransport that parses each frame the engine writes and answers at once through its
 * StatusClient. Each engine test builds an engine on a TestRadio and starts a job. It then blocks
 * on ManualResetEvents set by the radio's release or by the engine's ActionCompleted. Finally it
 * compares the ASCII commands the radio recorded and the results logged. The console-mode test
 * undoes its static flag and event subscription in a finally block, so later tests see the
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_RadioOperations;
using RPM2_Utilities;
using TorteMex.FillLoaderEngine;
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;

namespace RadioOperations.Tests
{
    /// <summary>
    /// A radio on the other end of an XG link: answers the acquire (or refuses it), takes each
    /// file chunk sent to it and answers each ASCII command with the text Answer gives for it.
    /// </summary>
    class TestRadio : IFillTransport
    {
        /// <summary>
        /// Answers null for every command by default, so an ASCII command gets no reply unless a
        /// test replaces this.
        /// </summary>
        public Func<string, string> Answer = cmd => null;
        /// <summary>
        /// When set, an acquire is answered with ERR_ACQUIRE instead of RSP_ACQUIRE, which the
        /// get-info test expects to end the job as a failure before any command is sent.
        /// </summary>
        public bool RefuseAcquire;
        /// <summary>
        /// Holds the trimmed text of each ASCII command in the order written; tests compare the
        /// list whole, so an extra or reordered command fails them.
        /// </summary>
        public readonly List<string> Commands = new List<string>();
        /// <summary>
        /// Set when a release frame arrives; no reply is sent for a release.
        /// </summary>
        public readonly ManualResetEvent Released = new ManualResetEvent(false);
        /// <summary>
        /// Must be assigned before Write, Open or Close is called, since each calls into it without
        /// a null check.
        /// </summary>
        public ITransportStatus StatusClient { get; set; }

        /// <summary>
        /// Replies are delivered synchronously from inside Write through
        /// StatusClient.ReceivedData_A, so the engine sees each answer before its write call
        /// returns.
        /// </summary>
        public void Write(byte[] frame, int length)
        {
            // The message type is the little-endian 16-bit value in bytes 2 and 3 of the frame.
            int type = frame[2] | (frame[3] << 8);
            // Only acquire, send-file and answered ASCII frames produce a reply; for send-file,
            // the 16-bit little-endian value from bytes 8 and 9 is passed back as BuildFrame's
            // second argument.
            byte[] reply = null;
            if (type == XGProtocol.MSG_ACQUIRE)
                reply = XGProtocol.BuildFrame(RefuseAcquire ? XGProtocol.ERR_ACQUIRE : XGProtocol.RSP_ACQUIRE, 0, null);
            else if (type == XGProtocol.MSG_RELEASE)
                Released.Set();
            else if (type == XGProtocol.MSG_SENDFILE)
                reply = XGProtocol.BuildFrame(XGProtocol.RSP_SENDFILE, (ushort)(frame[8] | (frame[9] << 8)), null);
            else if (type == XGProtocol.MSG_ASCII)
            {
                // Byte 13 holds the command length and the text starts at byte 14; trimming
                // removes surrounding whitespace so Commands can be compared with plain strings
                // such as "VER".
                string cmd = Encoding.ASCII.GetString(frame, 14, frame[13]).Trim();
                Commands.Add(cmd);
                string text = Answer(cmd);
                if (text != null)
                {
                    byte[] output = Encoding.ASCII.GetBytes(text);
                    // The reply payload is a byte of 1, a length byte, then the ASCII text; "VER"
                    // answered with "SERIAL_NUMBER=12345;SW_BUILD=R07.01" (35 chars) gives a
                    // 37-byte payload.
                    byte[] payload = new byte[output.Length + 2];
                    payload[0] = 1;
                    payload[1] = (byte)output.Length;
                    output.CopyTo(payload, 2);
                    reply = XGProtocol.BuildFrame(XGProtocol.ASCII_OUTPUT, 0, payload);
                }
            }
            if (reply != null) StatusClient.ReceivedData_A(reply, reply.Length);
        }
        /// <summary>
        /// Opening reports the transport ready at once and closing reports shutdown complete; the
        /// asynchronous forms do the same synchronously.
        /// </summary>
        public void Open() { StatusClient.TransportReady_A("test radio"); }
        public void Open_A() { Open(); }
        public void Close() { StatusClient.ShutdownComplete_A(); }
        public void Close_A() { Close(); }
        /// <summary>
        /// Parameter changes are ignored and timeouts are returned unchanged, so engine waits use
        /// the requested values.
        /// </summary>
        public void ChangeCommParam(TransportParams paramEnum, object newValue) { }
        public long GetAdjustedTimeout(int initialTimeout) { return initialTimeout; }
        public void Dispose() { }
    }

    [TestClass]
    public class RadioOperationsTests
    {
        [TestMethod]
        public void FailedTaskInConsoleModeEndsTheConsoleWait()
        {
            // The CLI waits on StatusEnded; a task that fails must end that wait with its error.
            var args = new RadioTaskAsyncExProgress { ProgressStatus = RadioTaskProgress.ProgressStatusEnum.InProgress };
            var ended = new List<string>();
            // Each StatusEnded call is recorded as "state: message", so the single expected call
            // gives "Error: Radio did not answer.".
            StatusEndDelegate onEnded = (a, p, state, type, esn, message) => ended.Add(state + ": " + message);
            // IsConsole and the StatusEnded handler are static; the finally block restores both so
            // other tests are unaffected.
            ConnectionManager.IsConsole = true;
            ConnectionManager.StatusEnded += onEnded;
            try
            {
                ConnectionManager.FailedStatusUpdate("Radio did not answer.", args, new Progress<RadioTaskAsyncExProgress>());
                // A repeated failure report changes nothing.
                ConnectionManager.FailedStatusUpdate("again", args, new Progress<RadioTaskAsyncExProgress>());
            }
            finally
            {
                ConnectionManager.StatusEnded -= onEnded;
                ConnectionManager.IsConsole = false;
            }
            CollectionAssert.AreEqual(new[] { "Error: Radio did not answer." }, ended);
        }

        /// <summary>
        /// LoadCodeStatusEnd with Failed must change only the item still in progress: the
        /// successful first item keeps its status and the second becomes Failed.
        /// </summary>
        [TestMethod]
        public void LoadCodeOfSeveralItemsEndingInErrorMarksItsOwnItems()
        {
            string inProgress = RadioTaskProgress.ProgressStatusEnum.InProgress.ToString();
            var args = new RadioTaskAsyncExProgress { CurrentRadioType = RadioConnType.USB };
            args.currentCon = new USBConnection { RadioSerialNumber = "USB-7" };
            args.ProcessCollections = new List<RadioTaskProgress.ProcessCollection>
            {
                new RadioTaskProgress.ProcessCollection("first.bin", RadioTaskProgress.ProgressStatusEnum.Successful.ToString(), "LoadCode"),
                new RadioTaskProgress.ProcessCollection("second.bin", inProgress, "LoadCode"),
            };
            ConnectionManager.LoadCodeStatusEnd(args, new Progress<RadioTaskAsyncExProgress>(), RadioTaskProgress.ProgressStatusEnum.Failed, "Load failed", "USB-7");
            CollectionAssert.AreEqual(
                new[] { RadioTaskProgress.ProgressStatusEnum.Successful.ToString(), RadioTaskProgress.ProgressStatusEnum.Failed.ToString() },
                args.ProcessCollections.Select(p => p.processstatus).ToArray());
        }

        /// <summary>
        /// IsUsingMimicRadio = 2 with AddMimicRadio gives two numbered virtual radios. The export
        /// flag adds a third, "Virtual Radio", named Radio02XL, whose programmer's engine points
        /// back at that same connection.
        /// </summary>
        [TestMethod]
        public void VirtualRadiosAreListedWithTheirOwnEngine()
        {
            ConnectionManager manager = ConnectionManager.GetConnectionManager();
            CommonFunctionalities.VirtualRadioType = Radios.ID_XG100P_Radio;
            ConnectionManager.IsUsingMimicRadio = 2;
            manager.AddMimicRadio();
            CommonFunctionalities.IsRadio02Export = true;
            List<Connection> radios = manager.GetRadioCollection(RadioConnType.USB);
            CommonFunctionalities.IsRadio02Export = false;
            CollectionAssert.AreEquivalent(new[] { "Virtual Radio 1", "Virtual Radio 2", "Virtual Radio" }, radios.Select(r => r.RadioSerialNumber).ToArray());
            USBConnection radio02 = (USBConnection)radios.Single(r => r.RadioSerialNumber == "Virtual Radio");
            Assert.AreEqual(Radios.Radio02XL, radio02.RadioName);
            Assert.AreSame(radio02, radio02.Programmer.ProgEngine.XGConnection);
            // Without the export flag the list drops the export radio again.
            Assert.IsFalse(manager.GetRadioCollection(RadioConnType.USB).Any(r => r.RadioSerialNumber == "Virtual Radio"));
        }

        /// <summary>
        /// Builds an engine bound to a fixed USB connection and the test radio. Each
        /// ActionCompleted appends its result to log and sets done, so a log shared by several
        /// engines collects their results in completion order.
        /// </summary>
        static XGProgrammingEngine Engine(TestRadio radio, List<string> log, ManualResetEvent done)
        {
            XGProgrammingEngine engine = new XGProgrammingEngine();
            engine.XGConnection = new USBConnection { RadioSerialNumber = "USB-1" };
            engine.SetFillTransportToActOn(radio);
            engine.ActionCompleted += (s, action, result) => { log.Add(result.ToString()); done.Set(); };
            return engine;
        }

        [TestMethod]
        public void UsbGetInfoScriptRunsToCompletionAndToFailure()
        {
            // The radio answers the three requests of the get-info script; the session then
            // releases it and the job ends as a success.
            TestRadio radio = new TestRadio();
            // Multi-line answers separate entries with a carriage return and close with
            // END-OF-LIST.
            radio.Answer = cmd => cmd == "VER" ? "SERIAL_NUMBER=12345;SW_BUILD=R07.01"
                : cmd == "MISS" ? "MISSION_FILL LIST 2020-01-01 N/A FIELD.XMZ\rEND-OF-LIST"
                : cmd == "MISSION_FILL INFO ACTIVE" ? "ACTIVE MISSION FILL FIELD.XMZ" : null;
            List<string> log = new List<string>();
            ManualResetEvent done = new ManualResetEvent(false);
            Engine(radio, log, done).GetRadioInfo();
            // Both waits are bounded at 20 seconds, so a stalled script fails the test instead of
            // hanging it.
            Assert.IsTrue(radio.Released.WaitOne(20000), "script completes and the radio is released");
            CollectionAssert.AreEqual(new[] { "VER", "MISS", "MISSION_FILL INFO ACTIVE" }, radio.Commands);
            Assert.IsTrue(done.WaitOne(20000), "get info ends");

            // A radio that refuses the session ends the job as a failure.
            radio = new TestRadio { RefuseAcquire = true };
            // The same log and event are reused, so after the refused run the log holds the first
            // run's Success followed by Failure.
            done.Reset();
            Engine(radio, log, done).GetRadioInfo();
            Assert.IsTrue(done.WaitOne(20000), "get info fails");
            CollectionAssert.AreEqual(new[] { ActionResult.Success.ToString(), ActionResult.Failure.ToString() }, log);
            // A refused acquire must stop the script before any ASCII command is sent.
            Assert.AreEqual(0, radio.Commands.Count);
        }

        [TestMethod]
        public void UsbSendOfTwoPlansSendsAndInstallsEach()
        {
            // Portable and mobile alike: each plan is sent, installed and the list read, then the
            // next plan follows; the radio's plan list comes from the last list read. The second
            // plan's name holds a space and a dot, which the install reply gives back as they are.
            Translator.Translate = new ResxTranslationProvider();
            // The xmz run passes false as the second SendFiles argument and the xml run passes
            // true; the expected command names carry the matching extension.
            foreach (string kind in new[] { "xmz", "xml" })
            {
                TestRadio radio = new TestRadio();
                // The install answer gives back the plan name cut from the command: Substring(8,
                // Length - 17) skips "Install " (8 chars) and ".xmz.sha1" or ".xml.sha1" (9
                // chars). For example, "Install BRAVO 2.1.xml.sha1" is 26 chars, so 9 chars from
                // index 8 give "BRAVO 2.1".
                radio.Answer = cmd => cmd.StartsWith("Install ") ? "* INSTALLSTATUS: FILL INSTALL COMPLETE: " + cmd.Substring(8, cmd.Length - 17)
                    : cmd == "MISS" ? "MISSION_FILL LIST 01/01/2020 10:00:00 A.M. ALPHA.XMZ\r\n\r\r\nEND-OF-LIST" : null;
                List<string> log = new List<string>();
                ManualResetEvent done = new ManualResetEvent(false);
                MissionPlanProgramInfo[] plans = { new MissionPlanProgramInfo(new System.Xml.XmlDocument { InnerXml = "<Plan/>" }, "ALPHA", false),
                    new MissionPlanProgramInfo(new System.Xml.XmlDocument { InnerXml = "<Plan/>" }, "BRAVO 2.1", false) };
                XGProgrammingEngine engine = Engine(radio, log, done);
                // With no programmer the engine claims no USB port and acts on the test radio; its
                // own serial keeps its temp folder apart from the other runs' cleanup.
                engine.XGConnection = new USBConnection { RadioSerialNumber = "USB-" + kind, Programmer = null, MissionPlanList = new List<string>() };
                engine.SendFiles(plans, kind == "xml");
                Assert.IsTrue(done.WaitOne(20000), kind + " send ends");
                CollectionAssert.AreEqual(new[] { "Install ALPHA." + kind + ".sha1", "MISS", "Install BRAVO 2.1." + kind + ".sha1", "MISS" }, radio.Commands, kind + ": " + string.Join(", ", radio.Commands));
                // The list answer names only ALPHA.XMZ among blank lines, so the final plan list
                // is just "ALPHA" even though BRAVO 2.1 was installed.
                CollectionAssert.AreEqual(new[] { "ALPHA" }, engine.XGConnection.MissionPlanList, kind + " plan list");
            }
        }

        [TestMethod]
        public void UsbRemoveFromPortableWithNoActivePlanRemovesAndReadsTheList()
        {
            TestRadio radio = new TestRadio();
            // Removal goes out as an Install command naming the plan with its .xmz extension; the
            // list read afterwards reports only BRAVO.
            radio.Answer = cmd => cmd.StartsWith("Install mission_fill remove ") ? "REMOVE COMPLETE: ALPHA"
                : cmd == "MISS" ? "MISSION_FILL LIST 2020-01-01 N/A BRAVO.XMZ\rEND-OF-LIST" : null;
            List<string> log = new List<string>();
            ManualResetEvent done = new ManualResetEvent(false);
            XGProgrammingEngine engine = Engine(radio, log, done);
            engine.XGConnection = new USBConnection { RadioSerialNumber = "USB-remove", Programmer = null, MissionPlanList = new List<string>() };
            engine.RemoveFiles(new[] { "ALPHA" }, false);
            Assert.IsTrue(done.WaitOne(20000), "remove ends");
            CollectionAssert.AreEqual(new[] { "Install mission_fill remove ALPHA.xmz", "MISS" }, radio.Commands, string.Join(", ", radio.Commands));
            // A single Success in the log shows the remove ends the job exactly once.
            CollectionAssert.AreEqual(new[] { ActionResult.Success.ToString() }, log);
        }
    }
}
