/*
 * Each test starts a FakeRadio, a TCP listener on loopback that sends a session greeting, parses
 * each frame the client sends and writes back the frames a reply function chooses. StartSession
 * then connects a RadioClient to it. Results reported through the client's handlers are collected
 * in BlockingCollections and awaited with TryTake timeouts, so a missing report fails the test
 * instead of blocking, and Bounded caps each whole test at 30 seconds. Frame builds reply frames
 * in the same layout FakeRadio parses.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using libNetRadioDiscovery;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace NetRadio.Tests
{
    /// <summary>RadioClient against a radio played by a TCP listener on 127.0.0.1.</summary>
    [TestClass]
    public class RadioClientTests
    {
        /// <summary>Opens the session on connect, then answers each XGREM request with reply(type, payload);
        /// a null reply closes the connection.</summary>
        sealed class FakeRadio
        {
            /// <summary>
            /// Port 0 lets the system choose a free port, and StartSession reads the chosen one
            /// back from LocalEndpoint, so several fakes can listen at once.
            /// </summary>
            public readonly TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);

            public FakeRadio(Func<ushort, byte[], IEnumerable<byte[]>> reply)
            {
                // Listening starts in the constructor so the port is ready before the client
                // connects; only one connection is accepted, and the listener stops when it ends.
                Listener.Start();
                Task.Run(() =>
                {
                    using (TcpClient c = Listener.AcceptTcpClient())
                    {
                        NetworkStream s = c.GetStream();
                        // The 10 s read timeout makes Read return null if the client goes quiet,
                        // which ends the loop and stops the listener.
                        s.ReadTimeout = 10000;
                        // The six-byte greeting goes out before any request is read, and
                        // StartSession asserts that the session has started after it.
                        s.Write(new byte[] { 0, 1, 0, 0, 0, 1 }, 0, 6);
                        byte[] h, body;
                        // Each frame is a 5-byte header, whose bytes 1 and 2 hold the
                        // little-endian body length, followed by the body; the loop ends as soon
                        // as either read returns null.
                        while ((h = Read(s, 5)) != null && (body = Read(s, h[1] | h[2] << 8)) != null)
                        {
                            // Only frames whose first header byte is 1 reach reply; any other
                            // frame is skipped after its body has been read, which keeps the
                            // stream aligned.
                            if (h[0] != 1) continue;
                            // In the body, bytes 2–3 hold the request type and bytes 6–7 the
                            // payload length, both little-endian, and the payload starts at offset
                            // 12; Take drops any padding and checksum after it.
                            byte[] payload = body.Skip(12).Take(body[6] | body[7] << 8).ToArray();
                            IEnumerable<byte[]> frames = reply((ushort)(body[2] | body[3] << 8), payload);
                            // A null from reply leaves the using block, which closes the
                            // connection; this is how the lost-connection test makes the radio
                            // hang up. An empty sequence sends nothing and the loop keeps waiting.
                            if (frames == null) break;
                            foreach (byte[] f in frames)
                                s.Write(f, 0, f.Length);
                        }
                    }
                    Listener.Stop();
                });
            }

            static byte[] Read(NetworkStream s, int n)
            {
                byte[] b = new byte[n];
                try
                {
                    // The loop is needed because NetworkStream.Read may return fewer bytes than
                    // asked. A return of 0 means the client closed, and an exception such as the
                    // read timeout is also turned into null.
                    for (int got = 0, r; got < n; got += r)
                        if ((r = s.Read(b, got, n - got)) == 0) return null;
                }
                catch (Exception) { return null; }
                return b;
            }
        }

        /// <summary>An application frame as RadioClient reads it; it does not check the checksum.</summary>
        static byte[] Frame(ushort type, params byte[] payload)
        {
            // The body holds 12 header bytes, the payload padded to an even length, and two
            // checksum bytes when there is a payload. A 7-byte payload gives 12 + 7 + 1 + 2 = 22,
            // so 27 bytes in all; an empty payload gives 12 and 17.
            int len = payload.Length, size = 12 + len + len % 2 + (len > 0 ? 2 : 0);
            byte[] f = new byte[5 + size];
            f[0] = 1; f[1] = (byte)size; f[2] = (byte)(size >> 8);
            // These offsets are FakeRadio's body offsets plus the 5-byte header: the type at 7–8
            // (body 2–3), the payload length at 11–12 (body 6–7), and the payload from 17 (body
            // 12). Padding and checksum stay zero.
            f[7] = (byte)type; f[8] = (byte)(type >> 8); f[11] = (byte)len; f[12] = (byte)(len >> 8);
            payload.CopyTo(f, 17);
            return f;
        }

        static void Bounded(Action body)
        {
            // The body runs on a task that must end within 30 s, so a client that never answers
            // fails the test instead of hanging the run; a failed assertion inside the body
            // surfaces through Wait.
            Assert.IsTrue(Task.Run(body).Wait(30000), "timed out");
        }

        static RadioClient StartSession(FakeRadio radio)
        {
            RadioClient c = new RadioClient(null) { Name = "R1", ipaddr = IPAddress.Loopback,
                Port = ((IPEndPoint)radio.Listener.LocalEndpoint).Port };
            // A no-op session handler is set before the start, and tests that watch session states
            // replace it afterwards, as the lost-connection test does.
            RadioClient.SessionHandler sh = (id, s) => { };
            c.SetSessionHandler(ref sh);
            c.StartRadioClientSession();
            // The assertion expects StartRadioClientSession to have completed the session with the
            // fake's greeting by the time it returns.
            Assert.IsTrue(c.isSessionStarted());
            return c;
        }

        [TestMethod]
        public void GetRadioInfo_InSession_DeliversTheRadiosInfo()
        {
            byte[] info = { 0, 5, (byte)'A', (byte)'=', (byte)'1', (byte)'2', (byte)'3' };
            Bounded(() =>
            {
                // The fake answers only request type 0x01, with one frame of type 0xFFFE carrying
                // info; other requests get no frames.
                RadioClient c = StartSession(new FakeRadio((t, p) =>
                    t == 0x01 ? new[] { Frame(0xFFFE, info) } : new byte[0][]));
                BlockingCollection<byte[]> got = new BlockingCollection<byte[]>();
                // The session start's empty payload can still reach a handler set just after the start.
                RadioClient.GetRadioInfoResponseHandler h = (id, type, payload, rc) => { if (payload.Length > 0) got.Add(payload); };
                c.SetGetRadioInfoHandler(ref h);
                // True only means the request was sent; the info itself arrives through the
                // handler, which the test waits on for up to 10 s.
                Assert.IsTrue(c.GetRadioInfo());
                Assert.IsTrue(got.TryTake(out byte[] p, 10000));
                CollectionAssert.AreEqual(info, p);
                c.StopRadioClientSession();
            });
        }

        [TestMethod]
        public void RadioClosesTheConnection_LostConnectionIsReportedOnce()
        {
            Bounded(() =>
            {
                // The reply function returns null for the first request, so the fake closes the
                // connection as soon as GetRadioInfo's request arrives.
                RadioClient c = StartSession(new FakeRadio((t, p) => null));
                BlockingCollection<RadioClient.eSESSION> got = new BlockingCollection<RadioClient.eSESSION>();
                // This replaces the no-op handler from StartSession so that session states reach
                // the queue.
                RadioClient.SessionHandler sh = (id, s) => got.Add(s);
                c.SetSessionHandler(ref sh);
                Assert.IsTrue(c.GetRadioInfo());
                Assert.IsTrue(got.TryTake(out RadioClient.eSESSION e, 10000));
                Assert.AreEqual(RadioClient.eSESSION.SESSION_ERROR_LOST_CONN, e);
                Assert.IsFalse(got.TryTake(out e, 500), "no receive is posted again on the closed stream");
                c.StopRadioClientSession();
            });
        }

        static BlockingCollection<string> AsciiOutput(RadioClient c)
        {
            BlockingCollection<string> got = new BlockingCollection<string>();
            // Each report becomes "type:text". The echo test expects the empty-payload
            // acknowledgement to arrive with null data, which is written as "ack".
            RadioClient.AsciiOutputResponseHandler h = (id, type, data) =>
                got.Add(type + ":" + (data == null ? "ack" : Encoding.ASCII.GetString(data)));
            c.SetAsciiOutputHandler(ref h);
            return got;
        }

        [TestMethod]
        public void SendAsciiCommand_RadioEchoesIt_AckAndOutputArrive()
        {
            Bounded(() =>
            {
                // The radio acknowledges and sends the command back as its output.
                RadioClient c = StartSession(new FakeRadio((t, p) =>
                    t == 0xF1 ? new[] { Frame(0xFF0E), Frame(0xA001, p) } : new byte[0][]));
                // The fake answers type 0xF1 with an empty 0xFF0E frame followed by a 0xA001 frame
                // that carries the request payload back.
                BlockingCollection<string> got = AsciiOutput(c);
                string cmd = "ver";
                Assert.IsTrue(c.SendAsciiCommand(ref cmd));
                Assert.IsTrue(got.TryTake(out string a, 10000));
                Assert.IsTrue(got.TryTake(out string b, 10000));
                // The two reports may arrive in either order, so they are compared with
                // AreEquivalent; both carry type 0.
                CollectionAssert.AreEquivalent(new[] { "0:ack", "0:ver" }, new[] { a, b });
                c.StopRadioClientSession();
            });
        }

        [TestMethod]
        public void InstallFile_UploadFails_ErrorAndNoInstallCommand()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[100]);
            Bounded(() =>
            {
                // No FTP server answers on the radio's address, so the upload fails.
                BlockingCollection<ushort> requests = new BlockingCollection<ushort>();
                // Every request type the client sends is recorded, and none is answered.
                RadioClient c = StartSession(new FakeRadio((t, p) => { requests.Add(t); return new byte[0][]; }));
                BlockingCollection<RadioClient.eSENDFILESTATUS> got = new BlockingCollection<RadioClient.eSENDFILESTATUS>();
                RadioClient.SendFileResponseHandler h = (id, s, percent, data) => got.Add(s);
                c.SetSendFileHandler(ref h);
                // True only reports that the install was begun; its outcome arrives through the
                // send-file handler.
                Assert.IsTrue(c.InstallFile(file));
                RadioClient.eSENDFILESTATUS e;
                // STARTED and PERCENT reports are skipped, each awaited for up to 20 s, and the
                // first status of any other kind must be ERROR.
                do Assert.IsTrue(got.TryTake(out e, 20000));
                while (e == RadioClient.eSENDFILESTATUS.SENDFILE_STARTED || e == RadioClient.eSENDFILESTATUS.SENDFILE_PERCENT);
                Assert.AreEqual(RadioClient.eSENDFILESTATUS.SENDFILE_ERROR, e);
                // The queue holds every request sent since the session started, so it must stay
                // empty: no request of any type reaches the radio in this test.
                Assert.IsFalse(requests.TryTake(out ushort t, 500), "no install command goes to the radio");
                c.StopRadioClientSession();
            });
            File.Delete(file);
        }

        /// <summary>The frame without its checksum, then, after a pause, the checksum with the frames that follow.</summary>
        static IEnumerable<byte[]> ChecksumLater(byte[] frame, params byte[][] next)
        {
            // The first write holds the frame without its last two bytes, which are the checksum.
            yield return frame.Take(frame.Length - 2).ToArray();
            // The 300 ms pause lets the client receive the first part on its own before the rest
            // is written.
            Thread.Sleep(300);
            // For example, Frame(0xA001, "ver") is 23 bytes, so 21 go first; the second write is
            // its 2 checksum bytes plus the 17-byte Frame(0xFF0E), 19 bytes in all.
            yield return frame.Skip(frame.Length - 2).Concat(next.SelectMany(f => f)).ToArray();
        }

        [TestMethod]
        public void SendAsciiCommand_ChecksumInALaterSegment_LaterFramesStillArrive()
        {
            Bounded(() =>
            {
                // The output frame's checksum comes in the same segment as the acknowledgement.
                RadioClient c = StartSession(new FakeRadio((t, p) =>
                    t == 0xF1 ? ChecksumLater(Frame(0xA001, p), Frame(0xFF0E)) : new byte[0][]));
                BlockingCollection<string> got = AsciiOutput(c);
                string cmd = "ver";
                Assert.IsTrue(c.SendAsciiCommand(ref cmd));
                Assert.IsTrue(got.TryTake(out string a, 10000));
                Assert.IsTrue(got.TryTake(out string b, 10000), "the acknowledgement after the split frame arrives");
                CollectionAssert.AreEquivalent(new[] { "0:ack", "0:ver" }, new[] { a, b });
                c.StopRadioClientSession();
            });
        }

        /// <summary>A radio's get-file replies, each after delayMs: the first gives the name and size,
        /// the next ones the data, two bytes each.</summary>
        static Func<ushort, byte[], IEnumerable<byte[]>> FileReplies(byte[] data, int delayMs)
        {
            // n counts the calls to one reply function, so each FakeRadio built from its own
            // FileReplies call keeps its own count.
            int n = 0;
            return (t, p) =>
            {
                // Only type 0xF4 requests get a reply; the delay applies to every one of them.
                if (t != 0xF4) return new byte[0][];
                Thread.Sleep(delayMs);
                // The request holds the name length, the name and a spare byte; status 0 goes first.
                byte[] first = new byte[] { 0 }.Concat(p).Concat(BitConverter.GetBytes(data.Length)).ToArray();
                // n++ increments before the other branch reads n, so the second call (n = 2) sends
                // bytes 0–1 and the third (n = 3) sends bytes 2–3; "B's file" goes out as "B'", "s
                // ", "fi", "le". The first reply carries the size in BitConverter's byte order,
                // and calls after the data has run out send empty payloads.
                return new[] { Frame(0xFF0B, n++ == 0 ? first : data.Skip(2 * (n - 2)).Take(2).ToArray()) };
            };
        }

        [TestMethod]
        public void GetFile_TwoRadiosAtOnce_EachFileHoldsItsRadiosData()
        {
            // The trailing "/" is needed because the test reads each file back as dir + name.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName + "/";
            byte[] a = Encoding.ASCII.GetBytes("radio A's file"), b = Encoding.ASCII.GetBytes("B's file");
            Bounded(() =>
            {
                RadioClient ca = StartSession(new FakeRadio(FileReplies(a, 0)));
                // B's radio waits 300 ms before every reply and its download starts 100 ms before
                // A's, so the two transfers overlap.
                RadioClient cb = StartSession(new FakeRadio(FileReplies(b, 300)));
                BlockingCollection<string> done = new BlockingCollection<string>();
                // One handler serves both clients and queues only completions, under the id each
                // client passes.
                RadioClient.GetFileResponseHandler h = (id, s, percent, data) =>
                    { if (s == RadioClient.eGETFILESTATUS.GETFILE_COMPLETED) done.Add(id); };
                ca.SetGetFileHandler(ref h);
                cb.SetGetFileHandler(ref h);
                Assert.IsTrue(cb.GetFile("b.bin", dir));
                Thread.Sleep(100);
                Assert.IsTrue(ca.GetFile("a.bin", dir));
                // Both completions must arrive, each within 10 s; which one comes first is not
                // checked.
                Assert.IsTrue(done.TryTake(out _, 10000) && done.TryTake(out _, 10000), "both downloads end");
                // Each file must hold exactly its own radio's bytes, which fails if data from one
                // session lands in the other's file.
                CollectionAssert.AreEqual(a, File.ReadAllBytes(dir + "a.bin"));
                CollectionAssert.AreEqual(b, File.ReadAllBytes(dir + "b.bin"));
                ca.StopRadioClientSession();
                cb.StopRadioClientSession();
            });
            Directory.Delete(dir, true);
        }

        [TestMethod]
        public void GetFile_NoGetFileHandler_FileHoldsTheData()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName + "/";
            byte[] a = Encoding.ASCII.GetBytes("radio A's file");
            // The file is read afresh on each call, and an IOException, which covers a file not
            // yet created or still held open, counts as not yet written.
            Func<bool> written = () => { try { return File.ReadAllBytes(dir + "a.bin").SequenceEqual(a); } catch (IOException) { return false; } };
            Bounded(() =>
            {
                RadioClient c = StartSession(new FakeRadio(FileReplies(a, 0)));
                Assert.IsTrue(c.GetFile("a.bin", dir));
                // Without a handler nothing reports the end, so the file is read until it holds the data.
                for (int i = 0; i < 50 && !written(); i++) Thread.Sleep(100);
                Assert.IsTrue(written());
                c.StopRadioClientSession();
            });
            Directory.Delete(dir, true);
        }

        [TestMethod]
        public void GetFile_RadioRepliesError_EndsAsErrorNotCompleted()
        {
            string dir = Path.GetTempPath();
            Bounded(() =>
            {
                // Every 0xF4 request gets a 0xFE0B frame with payload {1}, which is 12 + 1 + 1 + 2
                // = 16 body bytes.
                RadioClient c = StartSession(new FakeRadio((t, p) => t != 0xF4 ? new byte[0][] : new[] { Frame(0xFE0B, 1) }));
                BlockingCollection<RadioClient.eGETFILESTATUS> got = new BlockingCollection<RadioClient.eGETFILESTATUS>();
                RadioClient.GetFileResponseHandler h = (id, s, percent, data) => got.Add(s);
                c.SetGetFileHandler(ref h);
                Assert.IsTrue(c.GetFile("missing.bin", dir));
                Assert.IsTrue(got.TryTake(out RadioClient.eGETFILESTATUS first, 10000));
                Assert.AreEqual(RadioClient.eGETFILESTATUS.GETFILE_ERROR, first);
                Assert.IsFalse(got.TryTake(out _, 1000), "no completion after the error");
                c.StopRadioClientSession();
            });
        }

        [TestMethod]
        public void SendFile_RadioRepliesErrorOrFileIsMissing_EndsAsErrorNotCompleted()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[100]);
            Bounded(() =>
            {
                // Every 0xF3 request gets a 0xFE0C frame with payload {0, 1}.
                RadioClient c = StartSession(new FakeRadio((t, p) => t != 0xF3 ? new byte[0][] : new[] { Frame(0xFE0C, 0, 1) }));
                BlockingCollection<RadioClient.eSENDFILESTATUS> got = new BlockingCollection<RadioClient.eSENDFILESTATUS>();
                RadioClient.SendFileResponseHandler h = (id, s, percent, data) => got.Add(s);
                c.SetSendFileHandler(ref h);
                // The same client and handler run both cases: an existing file answered with that
                // frame, then a path that does not exist. Each case must report ERROR first and
                // nothing within a further second, so nothing is left queued for the next case.
                foreach (string f in new[] { file, file + ".missing" })
                {
                    Assert.IsTrue(c.SendFile(f));
                    Assert.IsTrue(got.TryTake(out RadioClient.eSENDFILESTATUS first, 10000));
                    Assert.AreEqual(RadioClient.eSENDFILESTATUS.SENDFILE_ERROR, first);
                    Assert.IsFalse(got.TryTake(out _, 1000), "no completion after the error");
                }
                c.StopRadioClientSession();
            });
            File.Delete(file);
        }

        [TestMethod]
        public void GetFileList_MalformedReply_EntriesPastItsEndAreRejected()
        {
            // Claims 3 files, holds one whole entry and the start of a second.
            byte[] list = { 3, 10, (byte)'a', (byte)'.', (byte)'t', (byte)'x', (byte)'t', 0, 0x34, 0x12, 0, 0,
                10, (byte)'b', (byte)'.' };
            // After the count byte, the whole entry is a byte 10, "a.txt", a zero byte and the
            // size 0x1234 as four little-endian bytes; the second entry stops after "b.". The
            // reply frame's body is 12 + 15 + 1 + 2 = 30 bytes.
            Bounded(() =>
            {
                // The fake answers only type 0xF2, with one 0xFF0D frame carrying list.
                RadioClient c = StartSession(new FakeRadio((t, p) =>
                    t == 0xF2 ? new[] { Frame(0xFF0D, list) } : new byte[0][]));
                BlockingCollection<RadioClient.GetFileListItem[]> got = new BlockingCollection<RadioClient.GetFileListItem[]>();
                RadioClient.GetFileListResponseHandler h = (id, type, files) => got.Add(files);
                c.SetGetFileListHandler(ref h);
                Assert.IsTrue(c.GetFileList());
                Assert.IsTrue(got.TryTake(out RadioClient.GetFileListItem[] files, 10000));
                // Only the complete entry is returned; the claimed count of 3 yields no partial or
                // empty entries.
                Assert.AreEqual(1, files.Length);
                Assert.AreEqual("a.txt", files[0].fileName);
                Assert.AreEqual(0x1234u, files[0].fileSize);
                c.StopRadioClientSession();
            });
        }
    }
}
