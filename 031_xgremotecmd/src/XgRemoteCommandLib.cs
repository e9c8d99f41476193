/*
 * Sends XG remote commands to one radio port from the command line. ProcessArguments must run
 * first, because it creates the connection factory and finds the port that Run then opens. Run
 * acquires the radio, sends each command argument as one ASCII transfer, releases the radio and
 * closes the connection, printing every failure and, unless FromRpm2CommandLine is set, every
 * transfer sent.
 */
using System;
using XgDriverIf;
using XgRemoteIf;

namespace xgremotecmd
{
    /// <summary>
    /// Sends XG remote ASCII commands to one port: acquire, one transfer per command, release,
    /// printing what the connection reports.
    /// </summary>
    public class XgRemoteCommandLib
    {
        public const string Usage =
            "Usage: xgremotecmd <port> <command> [<command> ...]\n" +
            "  port     LOOPBACK, a serial port name (COM1, /dev/ttyS0) or a USB radio serial number\n" +
            "  command  ASCII command sent to the radio, e.g. 8D850441";

        private XgConnectionFactory factory;
        private XgPort port;

        /// <summary>
        /// When set (RPM2_CLI /ascii), only the radio's output and errors are printed, without a
        /// status line per command.
        /// </summary>
        public bool FromRpm2CommandLine { get; set; }

        public bool ProcessArguments(string[] args)
        {
            // Null args, fewer than two arguments or an unknown port all print the usage text and
            // return false, and Run must not be called after that, because port is still null.
            if (args != null && args.Length >= 2)
            {
                factory = new XgConnectionFactory();
                port = FindPort(args[0]);
                if (port != null)
                    return true;
                Console.WriteLine("Port not found: " + args[0]);
            }
            Console.WriteLine(Usage);
            return false;
        }

        public void Run(string[] args)
        {
            XgConnection conn = null;
            XgRemoteError err = factory.Open(port, ref conn);

            if (err != XgRemoteError.None)
            {
                Console.WriteLine("Open " + port + ": " + XgRemoteInfo.XlateXgRemoteErr(err));
                return;
            }
            conn.AsciiOutput += output => Console.WriteLine(output.ToString());
            conn.InfoOutput += text => Console.WriteLine(text);

            Send(conn, new XgTransfer(XgRemoteMsgType.ACQUIRE));
            // The loop starts at 1 because args[0] is the port name. A failed send is reported and
            // the loop goes on, so later commands and the release are still sent.
            for (int i = 1; i < args.Length; i++)
                Send(conn, new XgTransfer(XgRemoteMsgType.ASCII, args[i]));
            Send(conn, new XgTransfer(XgRemoteMsgType.RELEASE));
            conn.Close();
        }

        private void Send(XgConnection conn, XgTransfer transfer)
        {
            XgRemoteError err = conn.SendCommand(transfer);

            if (err != XgRemoteError.None)
                Console.WriteLine(transfer + " not sent: " + XgRemoteInfo.XlateXgRemoteErr(err));
            else if (!FromRpm2CommandLine)
                Console.WriteLine(transfer.ToString());
        }

        private XgPort FindPort(string name)
        {
            // Loopback ports are searched before serial and USB ports, so a name that matches
            // ports of two types resolves to the earlier type.
            foreach (XgPortType type in new[] { XgPortType.XGPORT_LOOPBACK, XgPortType.XGPORT_SERIAL, XgPortType.XGPORT_USB })
            {
                foreach (XgPort p in factory.GetPorts(type))
                {
                    // Display names are compared without regard to case, while a USB serial number
                    // must match exactly, case included.
                    if (string.Equals(p.ToString(), name, StringComparison.OrdinalIgnoreCase) ||
                        (p is XgUsbPort && ((XgUsbPort)p).Serial == name))
                        return p;
                }
            }
            return null;
        }
    }
}
