/*
 * Plays a radio for the code loader's tests over a Unix pseudo-terminal. The constructor opens the
 * master through libc, attaches the handler's own SerialPort to the slave by reflection, and then
 * starts a background thread. On each pass that thread calls the handler's HandleDataReceived when
 * bytes wait on the port, reads what the loader wrote from the master, appends it to Received, and
 * writes back the reply of each trigger found in it. Triggers can be added with On while the
 * thread runs, and Dispose stops the thread before it closes the master.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using CodeLoaderDll;

namespace CodeLoader.Tests
{
    // The radio on the far side of a pseudo-terminal pair: the loader's port handler talks to the
    // slave, this class reads the master and answers each trigger text with its reply.
    internal sealed class PtyPeer : IDisposable
    {
        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buf, IntPtr n);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buf, IntPtr n);
        [DllImport("libc")] private static extern int poll(long[] fds, uint n, int timeoutMs);

        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private readonly int fd;
        private SerialPort port;
        private readonly Thread thread;
        private volatile bool running = true;
        private readonly List<KeyValuePair<string, string>> replies = new List<KeyValuePair<string, string>>();
        private readonly StringBuilder pending = new StringBuilder();
        public readonly StringBuilder Received = new StringBuilder();

        public PtyPeer(EvtSerialPortHandler handler)
        {
            fd = posix_openpt(0x102); // O_RDWR | O_NOCTTY
            // grantpt and unlockpt must succeed before the slave named by ptsname can be opened,
            // and a failure at any step throws.
            if (fd < 0 || grantpt(fd) != 0 || unlockpt(fd) != 0) throw new InvalidOperationException("no pseudo-terminal");
            // The port is attached before the thread starts because Run reads it on its first
            // pass.
            OpenPort(handler, Marshal.PtrToStringAnsi(ptsname(fd)));
            thread = new Thread(() => Run(handler)) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Returns this so triggers can be chained. The list is locked because Run walks it on its
        /// own thread, trying triggers in the order they were added.
        /// </summary>
        public PtyPeer On(string trigger, string reply) { lock (replies) replies.Add(new KeyValuePair<string, string>(trigger, reply)); return this; }

        public string Text { get { lock (Received) return Received.ToString(); } }

        // Mono's SerialPort.Open sets DTR by an ioctl a pseudo-terminal refuses, so the port is
        // opened on the slave the way Open would, without that call: its own open and raw
        // attributes, then its stream marked open.
        private void OpenPort(EvtSerialPortHandler handler, string slave)
        {
            const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Instance, S = BindingFlags.NonPublic | BindingFlags.Static;
            // The handler's private SerialPort is used so that the handler's own reads and writes
            // go to the slave opened here.
            port = (SerialPort)typeof(EvtSerialPortHandler).GetField("m_serPort", F).GetValue(handler);
            Type st = typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialPortStream");
            int sfd = (int)st.GetMethod("open_serial", S).Invoke(null, new object[] { slave });
            st.GetMethod("set_attributes", S).Invoke(null, new object[] { sfd, port.BaudRate, port.Parity, port.DataBits, port.StopBits, port.Handshake });
            // The stream is created without running a constructor, so only the fields set below
            // are filled; the infinite timeouts keep reads and writes from timing out while the
            // peer is quiet.
            object stream = FormatterServices.GetUninitializedObject(st);
            st.GetField("fd", F).SetValue(stream, sfd);
            st.GetField("read_timeout", F).SetValue(stream, SerialPort.InfiniteTimeout);
            st.GetField("write_timeout", F).SetValue(stream, SerialPort.InfiniteTimeout);
            typeof(SerialPort).GetField("stream", F).SetValue(port, stream);
            // Setting stream and is_open lets IsOpen, BytesToRead and the handler's I/O work on
            // the slave.
            typeof(SerialPort).GetField("is_open", F).SetValue(port, true);
        }

        private void Run(EvtSerialPortHandler handler)
        {
            byte[] buf = new byte[4096];
            while (running)
            {
                // Mono raises no DataReceived: the handler is called when bytes wait, as the event would be.
                try { if (port.IsOpen && port.BytesToRead > 0) handler.HandleDataReceived(this, null); } catch (Exception) { }
                // The packing is little-endian: fd sits in the low 32 bits, events = POLLIN (1) in
                // bits 32–47, and revents in bits 48–63.
                long[] pfd = { (uint)fd | (1L << 32) }; // struct pollfd { fd; events = POLLIN; revents }
                // poll waits up to 20 ms; without POLLIN in revents the loop sleeps 10 ms and goes
                // round again, which also rechecks running.
                if (poll(pfd, 1, 20) <= 0 || ((pfd[0] >> 48) & 1) == 0) { Thread.Sleep(10); continue; }
                int n = (int)read(fd, buf, (IntPtr)buf.Length);
                if (n <= 0) continue;
                // Latin-1 maps every byte to one char and back, so binary bytes pass through the
                // strings unchanged.
                string s = Latin1.GetString(buf, 0, n);
                lock (Received) Received.Append(s);
                pending.Append(s);
                lock (replies)
                    foreach (var r in replies)
                    {
                        int at = pending.ToString().IndexOf(r.Key, StringComparison.Ordinal);
                        if (at < 0) continue;
                        // On a match, pending is cut through the end of the trigger so the same
                        // text never answers twice; for example, pending "xxATyy" with trigger
                        // "AT" leaves "yy". Triggers later in the same pass see only the text that
                        // remains.
                        pending.Remove(0, at + r.Key.Length);
                        byte[] b = Latin1.GetBytes(r.Value);
                        write(fd, b, (IntPtr)b.Length);
                    }
            }
        }

        /// <summary>
        /// Join waits for the loop to finish its current pass before the master is closed, so Run
        /// never reads a closed descriptor.
        /// </summary>
        public void Dispose() { running = false; thread.Join(); close(fd); }
    }
}
