using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Text.RegularExpressions;

namespace CodeLoaderDll
{
    /// <summary>
    /// Polling port wrapper. Each call reads the port directly and, by default, closes it when
    /// done. Methods throw if no port was created.
    /// </summary>
    public class SerialPortHandler
    {
        // Buffer handling stuff.
        private SerialPort m_serPort;

        // Number of no-data returns to wait before declaring the
        // data stream complete.
        private const int DefaultNumQuietWaits = 3;

        // Time to wait before timing out.
        private const int DefaultTimeoutPeriod = 5;

        // Baud Rates
        private const int DefaultBaudRate = 19200;
        private const int FastBaudRate = 115200;

        public SerialPortHandler()
        {
            m_serPort = null;
        }
        public SerialPortHandler(string portName)
        {
            InitSerialPort(portName);
        }
        ~SerialPortHandler()
        {
        }

        /// <summary>
        /// Method used to create the serial port if it doesn't exist yet.
        /// </summary>
        /// <param name="portName"></param>
        /// <returns> true if port is creates/existing </returns>
        public bool InitSerialPort(string portName)
        {
            // Instantiate the communications port.
            if (m_serPort != null)
            {
                return true;
            }
            else
            {
                // An empty name leaves m_serPort null, and the send methods then throw.
                if (portName == String.Empty)
                    return false;
                m_serPort = new SerialPort(portName, DefaultBaudRate, Parity.None, 8, StopBits.One);

                // Set these to true to make the radio generate
                // break events instead of framing errors.
                m_serPort.DtrEnable = true;
                m_serPort.RtsEnable = true;

                return true;
            }
        }

        /// <summary>
        /// Special private access method,  if the thread doesn't have an abort
        /// request,  deal with it gracefully.  sometimes the thread gets aborted,
        /// but it's actually already closed by that point,  so ignore the exception
        /// that's thrown.
        /// </summary>
        private void CloseSerialPort()
        {
            // Skips Close while the thread is being aborted, because the port is often already
            // closed by then. Other close errors are ignored.
            if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) == ThreadState.AbortRequested)
            {
                return;
            }
            if (m_serPort != null)
            {
                try
                {
                    m_serPort.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Change the baud rate according to whether it's fast or not.
        /// </summary>
        /// <param name="fast"></param>
        public bool SetSerialPortBaudRate(bool fast)
        {
            try
            {
                // Unlike EvtSerialPortHandler, input is not discarded before the rate changes.
                // Only IOException is caught.
                m_serPort.BaudRate = fast ? FastBaudRate : DefaultBaudRate;
            }
            catch (System.IO.IOException e)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Send a command to the instrument.  Wait for a single line response,   then return.
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public string SendCommandString(string cmd)
        {
            return SendCommandString(cmd, true);
        }
        public string SendCommandString(string cmd, bool closePort)
        {
            if (m_serPort == null)
            {
                throw new Exception("Serial Port Uninitialized!");
            }

            string responseStr = null;
            string rcvdString = null;
            try
            {
                bool waiting = true;
                if (!m_serPort.IsOpen)
                {
                    // Open the port.
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                // Send write the command out to the module.
                m_serPort.Write(cmd + "\r");

                // Handshake,  wait for an answer.
                Thread.Sleep(500);

                DateTime tCmd = DateTime.Now;
                // The loop body runs only once. It drains whatever is buffered, pausing 100 ms
                // after each chunk so a slow reply can keep arriving. If nothing arrived, the
                // result is an empty string.
                while (waiting)
                {
                    // Check for overall timeout.
                    TimeSpan elapsed = DateTime.Now - tCmd;
                    if (elapsed.TotalSeconds >= DefaultTimeoutPeriod)
                    {
                        waiting = false;
                        throw new TimeoutException(String.Format("Timeout - {0,2:F} sec.", elapsed.TotalSeconds));
                    }
                    StringBuilder sb = new StringBuilder();
                    while (m_serPort.BytesToRead != 0)
                    {
                        sb.Append(m_serPort.ReadExisting());

                        // Give the module the time to respond.
                        Thread.Sleep(100);
                    }
                    waiting = false;
                    rcvdString = sb.ToString();
                }
                // CR and LF are stripped, so a multi-line reply comes back as one line.
                responseStr = Regex.Replace(rcvdString, "\r|\n", "");
            }
            finally
            {
                // With closePort the port closes even after an exception, so the next call reopens
                // it and flushes input.
                if (closePort)
                {
                    CloseSerialPort();
                }
            }
            return responseStr;
        }

        /// <summary>
        /// Sends a command and waits for *all* of the returning data to be gathered.
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public string SendCommandAwaitFullResponse(string cmd)
        {
            return SendCommandAwaitFullResponse(cmd, DefaultNumQuietWaits, true);
        }
        public string SendCommandAwaitFullResponse(string cmd, bool closePort)
        {
            return SendCommandAwaitFullResponse(cmd, DefaultNumQuietWaits, closePort);
        }
        /// <summary>
        /// The timeout applies only before the first data: 10 + numQuietWaits seconds, e.g. 13 s
        /// for the default 3. Once data starts, the call ends after numQuietWaits + 1 consecutive
        /// empty 850 ms polls, about 3.4 s for 3.
        /// </summary>
        public string SendCommandAwaitFullResponse(string cmd, int numQuietWaits, bool closePort)
        {
            if (m_serPort == null)
            {
                throw new Exception("Serial Port Uninitialized!");
            }

            StringBuilder strBuilder = new StringBuilder();
            try
            {
                bool waiting = false;
                bool waitingForResponse = false;
                int quietWaits = 0;
                if (!m_serPort.IsOpen)
                {
                    // Open the port.
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }
                // Input is discarded even when the port was already open, so leftovers from an
                // earlier command do not prefix this reply.
                m_serPort.DiscardInBuffer();

                DateTime tCmd = DateTime.Now;
                // Send write the command out to the module.
                m_serPort.Write(cmd + "\r");

                // Handshake,  wait for an answer.
                Thread.Sleep(500);
                
                while (waitingForResponse == false)
                {
                    // Check for overall timeout.
                    TimeSpan elapsed = DateTime.Now - tCmd;
                    if (waiting == false && elapsed.TotalSeconds >= 10 + numQuietWaits)
                    {
                        waitingForResponse = true;
                        // The port is closed here and again in finally. CloseSerialPort tolerates
                        // the repeat.
                        if (closePort)
                        {
                            CloseSerialPort();
                        }
                        throw new TimeoutException(String.Format("Timeout - {0,2:F} sec.", elapsed.TotalSeconds));
                    }
                    if (m_serPort.BytesToRead != 0)
                    {
                        waiting = true;
                        string rcvdData = m_serPort.ReadExisting();

                        strBuilder.Append(rcvdData);

                        // Clear quiet waits counter since we got data.
                        quietWaits = 0;

                        // Give the module the time to send some more data.
                        Thread.Sleep(850);
                    }
                    else
                    {
                        if (waiting)
                        {
                            // May be done, check for time with no data coming in.
                            if (quietWaits++ >= numQuietWaits)
                            {
                                waitingForResponse = true;
                            }
                        }

                        // Give the module the time to send some more data.
                        Thread.Sleep(850);
                    }
                }
            }
            finally
            {
                if (closePort)
                {
                    CloseSerialPort();
                }
            }

            // Convert from cr/lf to blank.
            return Regex.Replace(strBuilder.ToString(), "\r|\n", "");
        }

        /// <summary>
        /// Special command intended for MCU codeload.
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public string SendCommandOneChar(string cmd)
        {
            return SendCommandOneChar(cmd, true);
        }
        /// <summary>
        /// Characters are sent 15 ms apart, then a CR, then a 1.5 s pause. The 5 s timeout counts
        /// from before the first character and applies only until data arrives. On timeout the port
        /// closes even if closePort is false. The quiet count is never reset, so the call ends on
        /// the fifth empty poll after data first arrives.
        /// </summary>
        public string SendCommandOneChar(string cmd, bool closePort)
        {
            if (m_serPort == null)
            {
                throw new Exception("Serial Port Uninitialized!");
            }

            StringBuilder strBuilder = new StringBuilder();
            try
            {
                bool waiting = false;
                bool waitingForResponse = false;
                if (!m_serPort.IsOpen)
                {
                    // Open the port.
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }
                // Flushed even when the port is already open, so earlier replies are not read as
                // this one's.
                m_serPort.DiscardInBuffer();

                DateTime tCmd = DateTime.Now;
                // Send write the command out to the module.

                // Write the data as individual letters
                CharEnumerator ce = cmd.GetEnumerator();
                ce.Reset();
                for (int i = 0; i < cmd.Length; i++)
                {
                    if (ce.MoveNext())
                    {
                        char c = ce.Current;
                        m_serPort.Write(c.ToString());
                        Thread.Sleep(15);
                    }
                }

                // CR, terminate the command,  still don't want to deal with \r on rec end.
                m_serPort.Write("\r");
                ce.Dispose();

                // Handshake,  wait for an answer.
                Thread.Sleep(1500);
                int quietWaits = 0;
                while (waitingForResponse == false)
                {
                    // Check for overall timeout.
                    TimeSpan elapsed = DateTime.Now - tCmd;
                    if (waiting == false && elapsed.TotalSeconds >= DefaultTimeoutPeriod)
                    {
                        waitingForResponse = true;
                        CloseSerialPort();
                        throw new TimeoutException(String.Format("Timeout - {0,2:F} sec.", elapsed.TotalSeconds));
                    }
                    if (m_serPort.BytesToRead != 0)
                    {
                        waiting = true;
                        string rcvdData = m_serPort.ReadExisting();

                        strBuilder.Append(rcvdData);

                        // Give the module the time to send some more data.
                        Thread.Sleep(850);
                    }
                    else
                    {
                        if (waiting)
                        {
                            // May be done, check for time with no data coming in.
                            if (quietWaits++ > DefaultNumQuietWaits)
                            {
                                waitingForResponse = true;
                            }
                        }

                        // Give the module the time to send some more data.
                        Thread.Sleep(850);
                    }
                }
            }
            finally
            {
                if (closePort)
                {
                    CloseSerialPort();
                }
            }

            // Convert from cr/lf to blank.
            return Regex.Replace(strBuilder.ToString(), "\r|\n", "");
        }
        /// <summary>
        /// Polls once a second until rtnStr appears or maxWaitTime seconds pass. ReadExisting
        /// chunks are kept between polls and searched together. The port is always
        /// closed, and any exception returns false.
        /// </summary>
        public bool WaitForReturnString(string rtnStr, int maxWaitTime)
        {
            if (m_serPort == null)
            {
                throw new Exception("Serial Port Uninitialized!");
            }

            bool success = false;
            try
            {
                bool waiting = true;
                if (!m_serPort.IsOpen)
                {
                    // Open the port.
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                StringBuilder received = new StringBuilder();
                DateTime tStart = DateTime.Now;
                while (waiting)
                {
                    // Check for overall timeout.
                    if ((DateTime.Now - tStart).TotalSeconds >= maxWaitTime)
                    {
                        waiting = false;
                    }
                    if (m_serPort.BytesToRead != 0)
                    {
                        received.Append(m_serPort.ReadExisting());
                        if (received.ToString().Contains(rtnStr))
                        {
                            waiting = false;
                            success = true;
                        }
                    }

                    // Give the module the time to process data.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception e)
            {
                success = false;
            }
            finally
            {
                CloseSerialPort();
            }
            return success;
        }
        public void WriteByte(byte b)
        {
            WriteByte(b, true);
        }
        /// <summary>
        /// Closes the port after the single byte by default.
        /// </summary>
        public void WriteByte(byte b, bool closePort)
        {
            byte[] bytes = { b };
            WriteBuffer(bytes, closePort);
        }
        public void WriteBuffer(byte[] buffer)
        {
            WriteBuffer(buffer, true);
        }
        /// <summary>
        /// Nothing is caught here, unlike EvtSerialPortHandler.WriteBuffer, so an uncreated port or
        /// a write failure reaches the caller.
        /// </summary>
        public void WriteBuffer(byte[] buffer, bool closePort)
        {
            if (!m_serPort.IsOpen)
            {
                // Open the port.
                m_serPort.Open();
                m_serPort.DiscardInBuffer();
            }

            m_serPort.Write(buffer, 0, buffer.Length);

            if (closePort)
            {
                m_serPort.Close();
            }
        }
    }
}
