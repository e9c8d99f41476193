/*
 * Runs the fill loader engine end to end against an in-memory radio: Host records what the
 * ProgrammingSession reports, TestTransport records each write and may answer it, and each test
 * builds a FillScript of numbered requests, then waits on Host's events. Start waits for
 * ProgSessionReady before calling StartMultiSession_A, and every wait is limited to ten seconds so
 * a hung session fails the test instead of blocking it. The last test parses a USB configuration
 * descriptor directly, with no session.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using TorteMex.FillLoaderEngine;

namespace TorteMex.Tests
{
    /// <summary>
    /// The driving application: records what the programming session reports.
    /// </summary>
    class Host : IProgSessionStatus, IStatusDisplay
    {
        /// <summary>
        /// The events mark what tests wait for: Ready after initialization, Done once the result is
        /// stored, Down after shutdown; being manual-reset, a signal set before WaitOne is not
        /// lost.
        /// </summary>
        public readonly ManualResetEvent Ready = new ManualResetEvent(false), Done = new ManualResetEvent(false), Down = new ManualResetEvent(false);
        public ProgSessionCompleteResult Result;
        public List<string> Notes = new List<string>();

        public void ProgSessionReady() { Ready.Set(); }
        /// <summary>
        /// Each _A method forwards to its plain counterpart, so both call paths are recorded the
        /// same way.
        /// </summary>
        public void ProgSessionReady_A() { ProgSessionReady(); }
        /// <summary>
        /// Result is stored before Done is set, so a test that has waited on Done reads the final
        /// value.
        /// </summary>
        public void ProgSessionComplete(ProgSessionCompleteResult result, string info) { Result = result; Done.Set(); }
        public void ProgSessionComplete_A(ProgSessionCompleteResult result, string info) { ProgSessionComplete(result, info); }
        public void ShutdownComplete() { Down.Set(); }
        public void ShutdownComplete_A() { ShutdownComplete(); }
        public void SessionInitializeFailure(EngineInitFailure reason) { }
        public void SessionInitializeFailure_A(EngineInitFailure reason) { }
        /// <summary>
        /// Fatal errors and notifications go to Notes; the other status and display calls are
        /// ignored.
        /// </summary>
        public void FatalError(string infoText) { Notes.Add("FATAL " + infoText); }
        public void FatalError_A(string infoText) { FatalError(infoText); }
        public void StartWaitCursor() { }
        public void KillWaitCursor() { }
        public void EnableAbortButton(bool enable) { }
        public void OverallProgress(string status, long overallValue, long overallMax) { }
        public void AtomicProgress(string status, long value, long max) { }
        public void AdvanceOverall() { }
        public void AdvanceAtomic() { }
        public void AppFatalError(string error) { }
        public void AddNotification(string note) { Notes.Add(note); }
        public void ClearNotifications() { }
        public void RemoveNotification(string toRemove) { }
    }

    /// <summary>
    /// A link to a radio: every write is recorded and handed to Answer, whose reply (if any)
    /// comes back as received data.
    /// </summary>
    class TestTransport : IFillTransport
    {
        /// <summary>
        /// The default gives no reply, so a write is recorded and left unanswered unless a test
        /// installs its own Answer.
        /// </summary>
        public Func<byte[], byte[]> Answer = data => null;
        public readonly List<byte[]> Written = new List<byte[]>();
        public readonly AutoResetEvent WriteSeen = new AutoResetEvent(false);

        public ITransportStatus StatusClient { get; set; }
        public void Write(byte[] dataOut, int dataLength)
        {
            // The copy keeps the recorded bytes apart from the caller's buffer and cut to
            // dataLength.
            byte[] data = new byte[dataLength];
            Array.Copy(dataOut, data, dataLength);
            lock (Written) Written.Add(data);
            byte[] reply = Answer(data);
            // The reply is delivered inside Write, before WriteSeen is set, so a test that saw the
            // write knows any answer has already gone to StatusClient.
            if (reply != null) StatusClient.ReceivedData_A(reply, reply.Length);
            WriteSeen.Set();
        }
        /// <summary>
        /// Open and Close report ready and shutdown at once, so the session never waits on a real
        /// link.
        /// </summary>
        public void Open() { StatusClient.TransportReady_A("test radio"); }
        public void Open_A() { Open(); }
        public void Close() { StatusClient.ShutdownComplete_A(); }
        public void Close_A() { Close(); }
        public void ChangeCommParam(TransportParams paramEnum, object newValue) { }
        /// <summary>
        /// Timeouts are returned unadjusted, so the receive timeouts in the scripts apply as
        /// written.
        /// </summary>
        public long GetAdjustedTimeout(int initialTimeout) { return initialTimeout; }
        public void Dispose() { }
    }

    [TestClass]
    public class FillLoaderEngineTests
    {
        /// <summary>
        /// Every request here gets the same fixed second constructor argument, 2000, and the given
        /// receive timeout, then each expected response is attached.
        /// </summary>
        static Request Req(int id, string command, int receiveTimeout, params RequestResponse[] responses)
        {
            Request r = new Request(id, 2000, receiveTimeout, command);
            foreach (RequestResponse rr in responses) r.AddResponse(rr);
            return r;
        }

        static ProgrammingSession Start(Host host, IFillProtocol protocol, FillScript script)
        {
            // The test blocks on Ready before starting the script, so StartMultiSession_A runs
            // only on a session that reported ready.
            ProgrammingSession session = new ProgrammingSession(host, new FillEngine(protocol), script);
            session.Initialize_A(host);
            Assert.IsTrue(host.Ready.WaitOne(10000), "session ready");
            session.StartMultiSession_A(script);
            return session;
        }

        static string Text(byte[] data) { return Encoding.ASCII.GetString(data); }

        [TestMethod]
        public void AbortEndsSessionWhileRadioIsSilent()
        {
            TestTransport radio = new TestTransport();
            FillScript script = new FillScript();
            // With a 30-second receive timeout and a radio that never answers, only the abort can
            // end the session within the ten-second wait.
            script.AddRequest(Req(1, "INSTALL", 30000, new RequestResponse(Request.EndID, "DONE", ResponseType.Success, "")));

            Host host = new Host();
            ProgrammingSession session = Start(host, new RawProtocol(radio), script);
            // Waiting for the first write makes the abort land while a request is in flight.
            Assert.IsTrue(radio.WriteSeen.WaitOne(10000), "command sent");
            session.Abort_A();
            Assert.IsTrue(host.Done.WaitOne(10000), "session complete");
            Assert.AreEqual(ProgSessionCompleteResult.Aborted, host.Result);
            session.Dispose();
        }

        [TestMethod]
        public void TransportLossEndsSessionWithCommsLost()
        {
            TestTransport radio = new TestTransport();
            // The first write is answered with a transport-lost report instead of data; returning
            // null means no bytes are received.
            radio.Answer = data =>
            {
                radio.StatusClient.TransportNotReady_A(EngineInitFailure.GeneralFailure, "unplugged");
                return null;
            };
            FillScript script = new FillScript();
            script.AddRequest(Req(1, "VER", 30000, new RequestResponse(Request.EndID, "SW_VERSION", ResponseType.Success, "")));

            Host host = new Host();
            ProgrammingSession session = Start(host, new RawProtocol(radio), script);
            Assert.IsTrue(host.Done.WaitOne(10000), "session complete");
            Assert.AreEqual(ProgSessionCompleteResult.CommsLost, host.Result);
            session.Dispose();
        }

        [TestMethod]
        public void TimeoutIsRetriedThenFailedPreconditionTakesItsFailureRequest()
        {
            // The first VER goes unanswered; the retry is answered with a version the
            // precondition of request 2 rejects, so the script goes to request 3.
            TestTransport radio = new TestTransport();
            int sends = 0;
            // Commands other than VER get OK; the first VER gets no reply (sends becomes 1) and
            // times out after 300 ms, and the single retry gets SW_VERSION=OLD.
            radio.Answer = data => !Text(data).StartsWith("VER") ? Encoding.ASCII.GetBytes("OK")
                : ++sends == 1 ? null : Encoding.ASCII.GetBytes("SW_VERSION=OLD");
            Request ver = Req(1, "VER", 300, new RequestResponse(2, "SW_VERSION=", ResponseType.Success, ""));
            ver.Retries = 1;
            Request update = Req(2, "UPDATE", 5000, new RequestResponse(Request.EndID, "OK", ResponseType.Success, ""));
            // Request 2 requires request 1's reply to hold SW_VERSION=NEW; OLD fails it, so the
            // script jumps to request 3 with this warning text and UPDATE is never sent.
            update.AddPrecondition(new RequestPrecondition(1, "SW_VERSION=NEW", 3, "Radio software is too old"));
            FillScript script = new FillScript();
            script.AddRequest(ver);
            script.AddRequest(update);
            script.AddRequest(Req(3, "REPORT", 5000, new RequestResponse(Request.EndID, "OK", ResponseType.Success, "")));

            Host host = new Host();
            ProgrammingSession session = Start(host, new RawProtocol(radio), script);
            Assert.IsTrue(host.Done.WaitOne(10000), "session complete");
            // Reaching the end through the failed precondition yields the warnings result.
            Assert.AreEqual(ProgSessionCompleteResult.AllReqsProcessedSomeWarnings, host.Result);
            // Written holds two VER sends and then REPORT, each command followed by CR LF.
            CollectionAssert.AreEqual(new[] { "VER\r\n", "VER\r\n", "REPORT\r\n" }, radio.Written.ConvertAll(Text));
            session.Dispose();
        }

        [TestMethod]
        public void ConfigDescriptor_FindsLaterInterface_AndTruncatedOneIsEmpty()
        {
            byte[] config =
            {
                9, 2, 48, 0, 2, 1, 0, 0x80, 50,
                9, 4, 0, 0, 1, 2, 2, 1, 0,
                7, 5, 0x81, 3, 8, 0, 10,
                9, 4, 1, 0, 2, 0xFF, 0xFF, 0xFF, 0,
                7, 5, 0x02, 2, 64, 0, 0,
                7, 5, 0x82, 2, 64, 0, 0,
            };
            // GetInterface(1) has to find interface 1 even though interface 0 comes first in the
            // bytes.
            USBInterfaceDescriptor xg = new USBConfigDescriptor(config, config.Length).GetInterface(1);
            Assert.AreEqual(1, xg.InterfaceNumber);
            Assert.AreEqual(0xFF, xg.Class);
            // Endpoints are indexed from 0 in the order they follow their interface.
            Assert.AreEqual(0x02, xg.GetEndpoint(0).Address);
            Assert.AreEqual(0x82, xg.GetEndpoint(1).Address);

            // Cut inside the second interface descriptor: no interface, no exception.
            byte[] cut = new byte[30];
            Array.Copy(config, cut, cut.Length);
            // A missing interface comes back as an empty result whose Length is 0, not as an
            // exception.
            Assert.AreEqual(0, new USBConfigDescriptor(cut, cut.Length).GetInterface(1).Length);
        }
    }
}
