/*
 * Connects XG framing to PC serial ports. The factory lists the machine's serial ports and opens
 * drivers on them. The driver opens the port at a fixed baud rate, writes frames, and passes
 * incoming bytes to NewRxData. The aux driver overrides NewRxData: it gathers incoming bytes into
 * complete requests and raises each valid one through ReadyToSend. Each port's Open flag is set
 * when a driver opens it and cleared through the factory, or directly when the driver has no
 * factory.
 */
using System;
using System.Collections;
using System.IO.Ports;
using XgRemoteIf;

namespace XgDriverIf
{
    /// <summary>
    /// A PC serial port (COMn, /dev/ttyXn), identified by its name.
    /// </summary>
    public class XgSerialPort : XgPort
    {
        private readonly string name;

        public XgSerialPort(string portName) : base(XgPortType.XGPORT_SERIAL)
        {
            name = portName;
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// Lists the machine's serial ports; entries already listed are kept, so their open state stays.
    /// </summary>
    public class XgSerialPortFactory : XgPortFactory
    {
        public XgSerialPortFactory() : base(XgPortType.XGPORT_SERIAL)
        {
        }

        /// <summary>
        /// Rebuilds the list from the current port names. When portList already holds an equal
        /// entry, that existing object is kept, so an open port keeps its Open flag. Ports that are
        /// no longer reported drop out of the list.
        /// </summary>
        protected override XgDriverError SubclassQueryPorts()
        {
            ArrayList list = new ArrayList();

            foreach (string name in SerialPort.GetPortNames())
            {
                XgPort port = new XgSerialPort(name);
                int i = portList.IndexOf(port);
                list.Add(i >= 0 ? portList[i] : port);
            }
            portList = list;
            return XgDriverError.XGDEV_SUCCESS;
        }

        protected override XgDriverError SubclassOpen(XgPort port, ref XgPortDriver portDriver)
        {
            if (port.PortType != XgPortType.XGPORT_SERIAL)
                return XgDriverError.XGDEV_WRONG_TYPE;

            portDriver = new XgSerialPortDriver(this);
            XgDriverError err = portDriver.Open(port);
            if (err == XgDriverError.XGDEV_SUCCESS)
                port.Open = true;
            return err;
        }

        /// <summary>
        /// The flag is cleared only when the driver still reports itself open.
        /// </summary>
        protected override XgDriverError SubclassPortClosed(XgPortDriver port)
        {
            if (port.IsOpen)
                port.ActivePort.Open = false;
            return XgDriverError.XGDEV_SUCCESS;
        }
    }

    /// <summary>
    /// XG frames over a serial port (115200 baud, 8N1); received bytes are passed on as they come.
    /// </summary>
    public class XgSerialPortDriver : XgPortDriver
    {
        public const int BAUD_RATE = 115200;
        protected SerialPort serial;

        public XgSerialPortDriver(XgPortFactory fact) : base(XgPortType.XGPORT_SERIAL, fact)
        {
        }

        public override XgDriverError Open(XgPort port)
        {
            if (port == null || port.PortType != XgPortType.XGPORT_SERIAL)
                return XgDriverError.XGDEV_WRONG_TYPE;

            // Only the baud rate is given; the other line settings are the SerialPort defaults.
            // The handler is attached before Open so that no early data is missed.
            serial = new SerialPort(port.ToString(), BAUD_RATE);
            serial.DataReceived += SerialDataReceived;
            try
            {
                serial.Open();
            }
            catch (Exception e)
            {
                Console.WriteLine("XgSerialPortDriver::Open failed");
                Console.WriteLine("ERR: " + e.Message);
                return XgDriverError.XGDEV_OPEN_FAIL;
            }
            ActivePort = port;
            ActivePort.Open = true;
            return XgDriverError.XGDEV_SUCCESS;
        }

        /// <summary>
        /// A driver made with a null factory, such as the aux driver, clears its port's flag
        /// itself. ActivePort is cleared before the serial port is closed.
        /// </summary>
        public override void Close()
        {
            if (PortFactory != null)
                PortFactory.PortClosed(this);
            else if (ActivePort != null)
                ActivePort.Open = false;
            ActivePort = null;
            if (serial != null)
                serial.Close();
        }

        public override XgDriverError SendData(byte[] data)
        {
            if (!IsOpen)
                return XgDriverError.XGDEV_NOT_OPEN;
            try
            {
                serial.Write(data, 0, data.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine("XgSerialPortDriver::SendData failed: " + e.Message);
                return XgDriverError.SendFailed;
            }
            return XgDriverError.XGDEV_SUCCESS;
        }

        /// <summary>
        /// Drops bytes that are queued but not yet written; bytes already on the wire are
        /// unaffected.
        /// </summary>
        public override void CancelSend()
        {
            if (serial != null && serial.IsOpen)
                serial.DiscardOutBuffer();
        }

        /// <summary>
        /// SerialPort raises this event on a worker thread. Only the bytes buffered at that moment
        /// are read, and whatever arrives later triggers another event.
        /// </summary>
        private void SerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            byte[] buf = new byte[serial.BytesToRead];
            int len = serial.Read(buf, 0, buf.Length);
            if (len > 0)
                NewRxData(buf, len);
        }
    }

    /// <summary>
    /// The aux serial port: another program sends XG requests on it. Each complete request is
    /// raised through ReadyToSend as a transfer, for XgAuxSerialConnectionFactory to forward to
    /// the radio connection.
    /// </summary>
    public class XgAuxSerialPortDriver : XgSerialPortDriver
    {
        public event XgReadyToSendCommandHandler ReadyToSend;
        private XgResponse request = new XgResponse();

        public XgAuxSerialPortDriver() : base(null)
        {
        }

        /// <summary>
        /// AppendData returns how many bytes it used, and the loop feeds the rest to a fresh
        /// request. For example, if 10 bytes arrive and the first request completes after 6, the
        /// remaining 4 start a new request. A Short result means the request is incomplete, so it
        /// is kept across calls. Any other result ends it: it is forwarded only if valid, and
        /// dropped otherwise.
        /// </summary>
        protected override XgDriverError NewRxData(byte[] data, int bufSize)
        {
            int used = 0;

            while (used < bufSize)
            {
                byte[] rest = new byte[bufSize - used];
                Array.Copy(data, used, rest, 0, rest.Length);
                used += request.AppendData(rest, rest.Length);

                if (request.Valid != XgRemoteError.Short)
                {
                    if (request.Valid == XgRemoteError.None && ReadyToSend != null)
                        ReadyToSend(new XgTransfer((XgRemoteMsgType)request.Type, request.Payload));
                    request = new XgResponse();
                }
            }
            return XgDriverError.XGDEV_SUCCESS;
        }
    }
}

namespace XgRemoteIf
{
    public delegate void XgReadyToSendCommandHandler(XgTransfer transfer);
}
