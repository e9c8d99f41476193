/*
 * Wraps a serial port, opened by default at 115200 bps, 8 data bits, no parity and one stop bit,
 * as a fill transport. Open and Close can run directly or be queued on an AsyncCaller through
 * their _A variants, and results reach the status client. Writes go out synchronously in chunks.
 * The DataReceived handler drains incoming bytes into a MemoryStream. An idle timer, whose period
 * grows as the baud rate drops, hands each accumulated burst to the status client in one call.
 * m_serialPortLockObject guards the port and idle-timer state and m_receiveBufferLockObject guards
 * the buffer; when both are held, the port lock is taken first.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Timers;
using TorteMex.Utility.Threading;
using System.Threading;

namespace TorteMex.FillLoaderEngine
{
    public class BluetoothTransport : IFillTransport, IDisposable
    {
        /// <summary>
        /// Receives the timer state, which is null because Open creates the connection timer with a
        /// null state.
        /// </summary>
        public delegate void ConnectionTimeoutHandler(object state);

        private bool disposed = false;

        /// <summary>
        /// Guards calls on m_serialPort, m_incomingIdleTimer and m_incomingTimerRunning, and is
        /// held while the timeout factors are recomputed.
        /// </summary>
        private object m_serialPortLockObject = new Object();

        private SerialPort m_serialPort;

        /// <summary>
        /// Guards m_receiveBuffer; in OnSerialPortDataReceived it is taken inside the port lock, so
        /// any new code holding both should keep that order.
        /// </summary>
        object m_receiveBufferLockObject = new Object();

        /// <summary>
        /// Collects bytes between idle-timer deliveries and is replaced by a fresh stream after
        /// each delivery.
        /// </summary>
        MemoryStream m_receiveBuffer = new MemoryStream();

        private ITransportStatus m_statusClient;

        private AsyncCaller m_asyncCaller;

        /// <summary>
        /// Set to sqrt(115200 / baud), so it is 1.0 at the default rate and larger at slower rates;
        /// GetAdjustedTimeout reads it.
        /// </summary>
        private double m_timeoutScaleFactor = 1.0D;

        /// <summary>
        /// Created stopped in Open, restarted after each read burst, and disposed in Close; null
        /// while the port is closed.
        /// </summary>
        private System.Threading.Timer m_incomingIdleTimer;

        /// <summary>
        /// Idle period in milliseconds, 460800 / baud truncated to an int, for example 4 ms at
        /// 115200 and 48 ms at 9600.
        /// </summary>
        private int m_incomingTimerDuration;

        /// <summary>
        /// True while the idle timer has a pending due time, so CalculateTimeoutFactors knows
        /// whether to reschedule it.
        /// </summary>
        private bool m_incomingTimerRunning = false;

        /// <summary>
        /// default parameters
        /// </summary>
        public const int DEFAULT_BAUD_RATE = 115200;

        public const Parity DEFAULT_PARITY = Parity.None;

        public const StopBits DEFAULT_STOP_BITS = StopBits.One;

        public const int DEFAULT_DATA_BITS = 8;

        public const Handshake DEFAULT_HANDSHAKE = Handshake.None;

        /// <summary>
        /// Also used by Open as the connection timeout, in milliseconds.
        /// </summary>
        public const int DEFAULT_WRITETIMEOUT = 5000;

        /// <summary>
        /// Connection Timeout timer
        /// </summary>
        private System.Threading.Timer m_connectionTimer;

        /// <summary>
        /// Connection Timeout Event
        /// </summary>
        protected ConnectionTimeoutHandler connTimeoutHandler;

        /// <summary>
        /// publicly available connection timeout Event interface
        /// </summary>
        public ConnectionTimeoutHandler ConnectionTimeout
        {
            // The handler is invoked last in InternalConnectionTimeout.
            get { return connTimeoutHandler; }
            set { connTimeoutHandler = value; }
        }

        public BluetoothTransport(string portName)
        {
            // Registers an async caller named "BluetoothTransport" whose fatal errors are routed
            // to ReportFatalError; Dispose removes it again by that name.
            m_asyncCaller = AsyncCallerManager.GetAsyncCaller("BluetoothTransport", new AsyncCaller.FatalityDel(ReportFatalError));
            m_serialPort = new SerialPort(portName, DEFAULT_BAUD_RATE, DEFAULT_PARITY, DEFAULT_DATA_BITS, DEFAULT_STOP_BITS);
            m_serialPort.Handshake = DEFAULT_HANDSHAKE;
            // A 250 ms read timeout; the port itself is not opened until Open runs.
            m_serialPort.ReadTimeout = 250;
            m_serialPort.WriteTimeout = DEFAULT_WRITETIMEOUT;
            m_serialPort.WriteBufferSize = 4096;
            CalculateTimeoutFactors();
        }

        public virtual void Open()
        {
            // Fires once after 5000 ms unless the first DataReceived disposes it; it is started
            // before the open attempt, so it also fires when opening fails.
            m_connectionTimer = new System.Threading.Timer(new TimerCallback(InternalConnectionTimeout), null, DEFAULT_WRITETIMEOUT, Timeout.Infinite);
            lock (m_serialPortLockObject)
            {
                //open the port if needed

                if (!m_serialPort.IsOpen)
                {
                    try
                    {
                        // A failure is reported to the status client and not rethrown; IsOpen then
                        // stays false and the setup below is skipped.
                        m_serialPort.Open();
                    }
                    catch (Exception exception)
                    {
                        if (m_statusClient != null)
                        {
                            m_statusClient.TransportNotReady_A(EngineInitFailure.ComPortOpenFailure, exception.Message);
                        }
                    }
                }

                //if the port was open or the port was just opened
                if (m_serialPort.IsOpen)
                {
                    // Drops stale bytes on both sides so nothing left over from before this open
                    // is delivered.
                    m_serialPort.DiscardInBuffer();
                    m_serialPort.DiscardOutBuffer();
                    // A due time of Infinite keeps the idle timer stopped until data first
                    // arrives.
                    m_incomingIdleTimer = new System.Threading.Timer(OnIncomingIdleTimerElapsed, null, Timeout.Infinite, m_incomingTimerDuration);
                    m_incomingTimerRunning = false;
                    // Attached on each successful open and detached in Close.
                    m_serialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);
                    if (m_statusClient != null)
                    {
                        m_statusClient.TransportReady_A(m_serialPort.PortName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns at once; Open runs later on the async caller's thread and reports through the
        /// status client.
        /// </summary>
        public void Open_A()
        {
            AsyncCaller.AsyncDel invocation = new AsyncCaller.AsyncDel(Open);
            m_asyncCaller.AddInvocation(invocation, new AsyncInput());
        }

        private void Open(AsyncInput ai)
        {
            Open();
        }

        public virtual void Close()
        {
            lock (m_serialPortLockObject)
            {
                // The idle timer is disposed and the handler detached before closing.
                // ShutdownComplete_A is sent even if the port was already closed. Bytes still in
                // m_receiveBuffer are not delivered.
                if (m_serialPort.IsOpen)
                {
                    m_incomingIdleTimer.Dispose();
                    m_incomingIdleTimer = null;
                    m_incomingTimerRunning = false;
                    m_serialPort.DataReceived -= new SerialDataReceivedEventHandler(SerialPort_DataReceived);
                    try
                    {
                        m_serialPort.Close();
                    }
                    catch (UnauthorizedAccessException)
                    {
                        //looked like in .Net 2.0 involving BlueSoleil and a quick open/close. Since it was closed don't worry about it
                        //this catch clause is primarily to handle eating the exception
                    }
                    catch (IOException)
                    {
                        //ignore
                    }
                }
            }
            if (m_statusClient != null)
            {
                m_statusClient.ShutdownComplete_A();
            }
        }

        public void Close_A()
        {
            AsyncCaller.AsyncDel invocation = new AsyncCaller.AsyncDel(Close);
            m_asyncCaller.AddInvocation(invocation, new AsyncInput());
        }

        private void Close(AsyncInput ai)
        {
            Close();
        }

        public virtual void Write(byte[] buffer, int count)
        {
            int amtBytesWritten = 0;
            // Read once and only shrunk for the last chunk; for count 10000 and a 4096-byte buffer
            // the writes are 4096, 4096 and 1808 bytes.
            int writeBufferSize = m_serialPort.WriteBufferSize;
            // If the port is closed, nothing is written. An IOException or TimeoutException ends
            // the loop silently, leaving the remaining bytes unsent.
            if (m_serialPort.IsOpen)
            {
                lock (m_serialPortLockObject)
                {
                    try
                    {
                        while (amtBytesWritten < count)
                        {
                            if (writeBufferSize > count - amtBytesWritten)
                            {
                                writeBufferSize = count - amtBytesWritten;
                            }
                            m_serialPort.Write(buffer, amtBytesWritten, writeBufferSize);
                            amtBytesWritten += writeBufferSize;
                        }
                    }
                    catch (IOException)
                    {
                        //ignore it
                    }
                    catch (TimeoutException)
                    {
                        //ignore it
                    }
                }
            }
        }

        public ITransportStatus StatusClient
        {
            get
            {
                return m_statusClient;
            }
            set
            {
                m_statusClient = value;
            }
        }

        public virtual void ChangeCommParam(TransportParams paramater, object value)
        {
            lock (m_serialPortLockObject)
            {
                // value must be a boxed value of the matching type, or the cast throws. Only a
                // bit-rate change recomputes the timeouts, and unlisted parameters are ignored.
                switch (paramater)
                {
                    case TransportParams.BitRate:
                        m_serialPort.BaudRate = (int)value;
                        CalculateTimeoutFactors();
                        break;
                    case TransportParams.Parity:
                        m_serialPort.Parity = (Parity)value;
                        break;
                    case TransportParams.StopBits:
                        m_serialPort.StopBits = (StopBits)value;
                        break;
                    case TransportParams.DataBits:
                        m_serialPort.DataBits = (int)value;
                        break;
                    case TransportParams.Handshake:
                        m_serialPort.Handshake = (Handshake)value;
                        break;
                    default:
                        break;
                }
            }
        }

        //Adjust the command timeout at slower baud rates
        public virtual long GetAdjustedTimeout(int initialTimeout)
        {
            long adjustedTimeout = initialTimeout;

            // Below 30000 ms the whole timeout is scaled: 1000 ms at 9600 bps becomes about 3464
            // ms. From 30000 ms up, only a scaled 3000 ms is added: 30000 becomes 33000 at 115200
            // bps and about 40392 at 9600 bps.
            if (initialTimeout < 30000)
                adjustedTimeout = Convert.ToInt64((Double)(m_timeoutScaleFactor * initialTimeout));
            else
            {
                adjustedTimeout = initialTimeout + Convert.ToInt64((Double)(m_timeoutScaleFactor * 3000));
            }

            return (adjustedTimeout);
        }

        /// <summary>
        /// Raised by SerialPort on its own event thread.
        /// </summary>
        void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            OnSerialPortDataReceived();
        }

        protected virtual void OnSerialPortDataReceived()
        {
            // The first received data cancels the connection timeout. This field is read and
            // cleared outside any lock.
            if (m_connectionTimer != null)
            {
                m_connectionTimer.Dispose();
                m_connectionTimer = null;
            }

            lock (m_serialPortLockObject)
            {
                // Pausing the idle timer during the read stops it firing in the middle of a burst,
                // so the idle period is measured from the end of the read.
                if (m_incomingIdleTimer != null)
                    m_incomingIdleTimer.Change(Timeout.Infinite, m_incomingTimerDuration);
                m_incomingTimerRunning = false;
            }

            lock (m_serialPortLockObject)
            {
                lock (m_receiveBufferLockObject)
                {
                    try
                    {
                        int bytesToRead = 0;
                        // Loops until BytesToRead is zero, sleeping 1 ms between passes to catch
                        // trailing bytes; any exception ends the loop and keeps the bytes already
                        // buffered.
                        while ((bytesToRead = m_serialPort.BytesToRead) > 0)
                        {
                            //read all available bytes into a buffer
                            byte[] buffer = new byte[bytesToRead];
                            int amtBytesRead = m_serialPort.Read(buffer, 0, buffer.Length);
                            m_receiveBuffer.Write(buffer, 0, amtBytesRead);

                            //need to wait a moment so that next iteration of the loop will possibly discover more byte to bread
                            Thread.Sleep(1);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            lock (m_serialPortLockObject)
            {
                if (m_incomingIdleTimer != null)
                {
                    // Fires m_incomingTimerDuration ms after this read and repeats at that period;
                    // later firings find an empty buffer and do nothing.
                    m_incomingIdleTimer.Change(m_incomingTimerDuration, m_incomingTimerDuration);
                    m_incomingTimerRunning = true;
                }
            }
        }

        protected virtual void OnIncomingIdleTimerElapsed(object state)
        {
            lock (m_receiveBufferLockObject)
            {
                // The whole buffer is passed on as one block, a new stream takes its place, and
                // ReceivedData_A is called while the buffer lock is still held.
                if (m_receiveBuffer.Length > 0)
                {
                    byte[] data = m_receiveBuffer.ToArray();
                    m_receiveBuffer.Close();
                    m_receiveBuffer = new MemoryStream();
                    if (m_statusClient != null)
                    {
                        m_statusClient.ReceivedData_A(data, data.Length);
                    }
                }
            }
        }


        protected virtual void CalculateTimeoutFactors()
        {
            lock (m_serialPortLockObject)
            {
                // receive timeout used 115200 bps as the base line.
                // scale the timeout value based on how close the baud rate is to 115200
                // lower baud rates will result in a longer timeout
                int baudRate = m_serialPort.BaudRate;
                // Integer truncation applies, so rates above 460800 bps give a 0 ms period.
                m_incomingTimerDuration = (int)(460800.0D / baudRate);
                if (m_incomingIdleTimer != null && m_incomingTimerRunning)
                {
                    // A running timer is rescheduled at once so a rate change takes effect on the
                    // current burst.
                    m_incomingIdleTimer.Change(m_incomingTimerDuration, m_incomingTimerDuration);
                }

                // For example, 9600 bps gives sqrt(12), about 3.46.
                m_timeoutScaleFactor = Math.Sqrt(115200.0D / baudRate);
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called
            if (disposed == false)
            {
                // Set disposed
                disposed = true;

                // If disposing is true Dispose all managed and unmanaged resources
                // Dispose only managed resources if disposing is false or it was called by finalizer
                if (disposing)
                {
                    // Dispose managed resources
                    if (m_asyncCaller != null)
                    {
                        AsyncCallerManager.RemoveAsyncCaller(m_asyncCaller.Name);
                        m_asyncCaller = null;
                    }

                    if (m_incomingIdleTimer != null)
                        m_incomingIdleTimer.Dispose();

                    if (m_serialPort != null)
                        m_serialPort.Dispose();

                    if (m_receiveBuffer != null)
                        m_receiveBuffer.Dispose();

                    if (m_connectionTimer != null)
                        m_connectionTimer.Dispose();
                }
            }

        }

        /// <summary>
        /// forwards a fatal error message to the statusClient receiver
        /// </summary>    
        private void ReportFatalError(string message, string stack)
        {
            // Called by the async caller as its fatality delegate, and by
            // InternalConnectionTimeout.
            if (m_statusClient != null)
                m_statusClient.FatalError_A(message);
        }

        private void InternalConnectionTimeout(object state)
        {
            // Runs on a timer thread.
            string msg = "BluetoothTransport Connection Timeout occured -- unable to connect to device at " + m_serialPort.PortName;

            m_connectionTimer.Dispose();

            // The order matters: the fatality delegate reaches the status client through
            // FatalError_A, the caller is aborted, and Close then runs directly instead of being
            // queued. Close also sends ShutdownComplete_A before the synchronous FatalError and
            // the public handler run.
            if (m_asyncCaller.FatalityDelegate != null)
                m_asyncCaller.FatalityDelegate(msg, null);

            m_asyncCaller.Abort();

            Close();

            if (m_statusClient != null)
                m_statusClient.FatalError(msg);

            // call a public facing delegate (if exists)
            if (connTimeoutHandler != null)
                connTimeoutHandler(state);
        }
    }
}
