/*
 * Tests for the XG remote layer: the command runner on a loopback port, a connection used before
 * acquiring its port, a loopback driver closed from its own receive callback, the auxiliary serial
 * factory's send path, response frames reassembled from split input with checksum checking, and
 * USB configuration descriptor parsing. The tests build their own factories, drivers or parsers
 * and check results through return codes, recorded data or the parsed objects.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using XgDriverIf;
using XgRemoteIf;
using xgremotecmd;

namespace XgRemote.Tests
{
    [TestClass]
    public class XgRemoteTests
    {
        [TestMethod]
        public void RunCommands_OnLoopback_AcquiresSendsReleasesAndCaptures()
        {
            string[] results;

            // On success the results hold the acquire outcome, the echoed command, the ASCII
            // command's outcome and the release outcome, in that order.
            Assert.IsTrue(RemoteCommandRunner.RunCommands(new[] { "LOOPBACK", "8D850441" }, false, out results));
            CollectionAssert.AreEqual(new[] { "ACQUIRE: Success", "8D850441", "ASCII 8D850441: Success", "RELEASE: Success" }, results);

            // An unknown port is a bad argument: usage only, nothing run.
            Assert.IsFalse(RemoteCommandRunner.RunCommands(new[] { "NOPORT", "8D850441" }, false, out results));
            // A rejected argument gives null results, not a partial list.
            Assert.IsNull(results);
        }

        [TestMethod]
        public void Command_BeforeAcquire_IsAnsweredNotAcquired()
        {
            var factory = new XgConnectionFactory();
            XgConnection conn = null;
            // Open fills the connection through the ref argument on the first loopback port.
            Assert.AreEqual(XgRemoteError.None, factory.Open((XgPort)factory.GetPorts(XgPortType.XGPORT_LOOPBACK)[0], ref conn));

            var cmd = new XgTransfer(XgRemoteMsgType.ASCII, "8D850441");
            // SendCommand itself reports None even though the port was never acquired; the refusal
            // is stored on the command and read after Close.
            Assert.AreEqual(XgRemoteError.None, conn.SendCommand(cmd));
            conn.Close();

            Assert.AreEqual(XgRemoteError.PORT_NOT_ACQUIRED, cmd.Result);
            StringAssert.EndsWith(cmd.ToString(), "Port not acquired");
        }

        [TestMethod]
        public void LoopbackListener_ClosingFromItsCallback_DoesNotHang()
        {
            var factory = new XgLoopbackPortFactory();
            XgPortDriver driver = null;
            Assert.AreEqual(XgDriverError.XGDEV_SUCCESS, factory.Open((XgPort)factory.Ports[0], ref driver));
            var closed = new System.Threading.ManualResetEvent(false);
            // The handler closes the driver on the thread that raised the event; if Close waited
            // on that thread, WaitOne would give up after five seconds and fail the test instead
            // of hanging.
            driver.NewRxDataEvent += (data, size) => { driver.Close(); closed.Set(); };

            driver.SendData(new XgTransfer(XgRemoteMsgType.ASCII, "8D850441").ToArray());
            Assert.IsTrue(closed.WaitOne(5000));
        }

        class RecordingAuxDriver : XgAuxSerialPortDriver
        {
            public readonly System.Collections.Generic.List<byte[]> Sent = new System.Collections.Generic.List<byte[]>();
            public override XgDriverError SendData(byte[] data) { Sent.Add(data); return XgDriverError.XGDEV_SUCCESS; }
        }

        class AuxFactory : XgAuxSerialConnectionFactory
        {
            /// <summary>
            /// Setting the factory's serialPort field routes Send into the recording driver instead
            /// of a real serial port.
            /// </summary>
            public AuxFactory(XgAuxSerialPortDriver driver) { serialPort = driver; }
        }

        [TestMethod]
        public void AuxSend_PassesEachInfoToTheDriverOnce()
        {
            var driver = new RecordingAuxDriver();
            var factory = new AuxFactory(driver);
            byte[] one = { 0x42 }, three = { 1, 2, 3 };
            factory.Send(one);
            factory.Send(three);
            // Byte arrays compare by reference here, so this checks that each Send handed over its
            // own array instance, once and in order.
            CollectionAssert.AreEqual(new[] { one, three }, driver.Sent);
        }

        [TestMethod]
        public void Response_ArrivingInPieces_IsReassembled_AndBadChecksumRejected()
        {
            var lb = new XgLoopbackCmd();
            byte[] req = new XgTransfer(XgRemoteMsgType.ASCII, "ABC").ToArray();
            Assert.AreEqual(XgRemoteError.None, lb.SetRequest(req, req.Length));
            byte[] frames = lb.GetResponse(); // ASCII output frame, then the success reply

            var resp = new XgResponse();
            // All five bytes are taken, but the frame is incomplete, so the response stays Short.
            Assert.AreEqual(5, resp.AppendData(frames, 5));
            Assert.AreEqual(XgRemoteError.Short, resp.Valid);
            byte[] rest = new byte[frames.Length - 5];
            Array.Copy(frames, 5, rest, 0, rest.Length);
            // The second append consumes only up to the end of the first frame and returns that
            // count.
            int used = resp.AppendData(rest, rest.Length);

            Assert.AreEqual(XgRemoteError.None, resp.Valid);
            Assert.AreEqual(XgMessageType.Ascii, resp.MsgType);
            Assert.AreEqual("ABC", new XgAsciiOutput(resp).ToString());
            // The leftover is exactly one header, so the success reply here is a header-only
            // frame.
            Assert.AreEqual(XgFrame.HEADER_SIZE, rest.Length - used); // the reply frame is left over

            // Flipping one bit in the first frame's payload makes a complete frame fail validation
            // as GeneralError rather than Short.
            frames[XgFrame.HEADER_SIZE + 2] ^= 0x01; // corrupt the text: checksum no longer matches
            var bad = new XgResponse();
            bad.AppendData(frames, frames.Length);
            Assert.AreEqual(XgRemoteError.GeneralError, bad.Valid);
        }

        /// <summary>A configuration with a CDC interface first, then the XG interface (two endpoints).</summary>
        static readonly byte[] TwoInterfaceConfig =
        {
            9, 2, 48, 0, 2, 1, 0, 0x80, 50,
            9, 4, 0, 0, 1, 2, 2, 1, 0,
            7, 5, 0x81, 3, 8, 0, 10,
            9, 4, 1, 0, 2, 0xFF, 0xFF, 0xFF, 0,
            7, 5, 0x02, 2, 64, 0, 0,
            7, 5, 0x82, 2, 64, 0, 0,
        };

        [TestMethod]
        public void ConfigDescriptor_FindsLaterInterface_AndTruncatedOneIsEmpty()
        {
            // Interface 1 is found only by walking past interface 0 and its endpoint.
            var cfg = new UsbDescriptors.UsbConfigDescriptor(TwoInterfaceConfig, TwoInterfaceConfig.Length);
            var xg = cfg.GetInterface(1);
            Assert.AreEqual(1, xg.InterfaceNumber);
            Assert.AreEqual(0xFF, xg.Class);
            Assert.AreEqual(0x02, xg.GetEndpoint(0).Address);
            Assert.AreEqual(0x82, xg.GetEndpoint(1).Address);

            // Cut inside the second interface descriptor: no interface, no exception.
            byte[] cut = new byte[30];
            Array.Copy(TwoInterfaceConfig, cut, cut.Length);
            // A truncated descriptor yields an empty interface object, with Length zero, rather
            // than null or an exception.
            Assert.AreEqual(0, new UsbDescriptors.UsbConfigDescriptor(cut, cut.Length).GetInterface(1).Length);
        }
    }
}
