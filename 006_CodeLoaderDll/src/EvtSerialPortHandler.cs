using System;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace CodeLoaderDll
{
    /// <summary>
    /// Event-driven port wrapper. HandleDataReceived appends incoming text to receivedData on the
    /// port's worker thread, and the send and wait methods poll that buffer. ClosePort clears
    /// m_waiting, which ends any wait loop in progress.
    /// </summary>
    public class EvtSerialPortHandler
    {
        // Buffer handling stuff.
        private SerialPort m_serPort;

        // Number of no-data returns to wait before declaring the
        // data stream complete.
        private const int NumQuietWaitsForFullData = 3;

        // Time to wait before timing out.
        private const int TimeToWaitForResponseInSec = 15;

        // Absolute maximum time to wait for the firmware response to arrive.
        private const int MaxTimeToWaitForAllDataInSec = 75;

        // Baud Rates
        private const int DefaultBaudRate = 19200;
        private const int FastBaudRate = 115200;

        // data handling
        private StringBuilder receivedData;
        private volatile bool dataReceivedFlag;
        private volatile bool m_waiting = true;
        private readonly object m_dataLock = new object();

        public EvtSerialPortHandler(string portName)
        {
            InitSerialPort(portName);
            receivedData = new StringBuilder();
        }

        /// <summary>
        /// Closes the port on finalization. Any exception, including one from a port that was never
        /// created, is ignored.
        /// </summary>
        ~EvtSerialPortHandler()
        {
            try
            {
                m_serPort.Close();
            }
            catch (Exception e)
            {
                return;
            }
        }

        /// <summary>
        /// Method used to create the serial port if it doesn't exist yet.
        /// </summary>
        /// <param name="portName"></param>
        /// <returns> true if port is creates/existing </returns>
        public bool InitSerialPort(string portName)
        {
            try
            {
                // Instantiate the communications port.
                if (m_serPort != null)
                {
                    // Once a port exists, later calls keep it and ignore portName.
                    return true;
                }
                else
                {
                    // An empty name returns false and creates no port, yet every other method
                    // assumes m_serPort is set.
                    if (portName == String.Empty)
                        return false;
                    m_serPort = new SerialPort(portName, DefaultBaudRate, Parity.None, 8, StopBits.One);
                    // A 131070-byte write buffer lets large blocks passed to WriteBuffer be queued
                    // in one Write.
                    m_serPort.WriteBufferSize = 131070;
                    // The handler is registered once, here, and reads only while the port is open.
                    m_serPort.DataReceived += new SerialDataReceivedEventHandler(HandleDataReceived);
                    return true;
                }
            }
            catch (Exception e)
            {
                return false;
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
                // Input is discarded before the rate changes, so bytes received at the old rate
                // are not mixed into the next reply. Only IOException is caught, so an uncreated
                // port throws.
                if (m_serPort.IsOpen)
                    m_serPort.DiscardInBuffer();
                m_serPort.BaudRate = fast ? FastBaudRate : DefaultBaudRate;
            }
            catch (System.IO.IOException e)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Change the baud rate to whatever the caller wants
        /// </summary>
        /// <param name="baudRate"></param>
        public bool SetSerialPortBaudRate(int baudRate)
        {
            try
            {
                // Same order as the bool overload: flush input first, then switch the rate.
                if (m_serPort.IsOpen)
                    m_serPort.DiscardInBuffer();
                m_serPort.BaudRate = baudRate;
            }
            catch (System.IO.IOException e)
            {
                return false;
            }
            return true;
        }

        public void SendCommand(string cmd)
        {
            SendCommand(cmd, false);
        }
        /// <summary>
        /// Every send opens the port on demand and flushes stale input on that first open. Write
        /// errors are swallowed, so callers see a failure only as a missing reply.
        /// </summary>
        public void SendCommand(string cmd, bool haveOwnCrLf)
        {
            try
            {
                if (!m_serPort.IsOpen)
                {
                    // Open the port.
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                //send the command.
                if (haveOwnCrLf)
                    m_serPort.Write(cmd);
                else
                    m_serPort.Write(cmd + "\r");
                // Give the module the time to respond.
                Thread.Sleep(TimeToWaitForResponseInSec);
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Writes the whole command when the caller supplied the terminator, otherwise 12 bytes
        /// ending in CR.
        /// </summary>
        public void SendCommand(byte[] cmd, bool haveOwnCrLf)
        {
            try
            {
                if (!m_serPort.IsOpen)
                {
                    // Open the port.
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                //send the command.
                if (haveOwnCrLf)
                    m_serPort.Write(cmd, 0, cmd.Length);
                else
                {
                    cmd[11] = 13;
                    m_serPort.Write(cmd, 0, 12);
                }

                // Give the module the time to respond.
                Thread.Sleep(TimeToWaitForResponseInSec);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Special command intended only for the one character command
        /// used to exit the download code and resume boot operation.
        /// </summary>
        /// <param name="cmd"></param>
        public void SendCommandOneChar(string cmd)
        {
            try
            {
                if (!m_serPort.IsOpen)
                {
                    // Open the port.
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                //send the command.
                CharEnumerator ce = cmd.GetEnumerator();
                ce.Reset();
                // Characters go out one at a time with a pause after each, followed by a lone CR.
                // Unlike the other senders, this one rethrows exceptions to the caller.
                while (ce.MoveNext())
                {
                    char c = ce.Current;
                    m_serPort.Write(c.ToString());

                    // Give the module the time to respond.
                    Thread.Sleep(TimeToWaitForResponseInSec);
                }
                m_serPort.Write("\r");

                ce.Dispose();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Sends a byte command and returns true only if the second received character is 0x06.
        /// Waits at most about 2 s. Any error returns false.
        /// </summary>
        public bool SendCommandToExitProg(byte[] cmd, bool awaitFullResponse, bool haveOwnCrLf)
        {
            try
            {
                if (!m_serPort.IsOpen)
                {
                    // Open the port.
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                // The receive buffer is reset before sending, so the check sees only this
                // command's reply.
                ClearPortVars();

                DateTime tCmd = DateTime.Now;
                SendCommand(cmd, haveOwnCrLf);

                bool timeout = false;
                int quietWaits = 0;
                while (!timeout && m_waiting)
                {
                    // Give the module the time to respond.
                    Thread.Sleep(110);

                    // Check for overall timeout.
                    if ((DateTime.Now - tCmd).TotalSeconds > 2)
                    {
                        timeout = true;
                    }
                    if (dataReceivedFlag)
                    {
                        if (!awaitFullResponse)
                        {
                            break;
                        }
                        // With awaitFullResponse the loop ends on the fourth poll after data
                        // appears: counts 0, 1 and 2 pass and 3 ends it, about 440 ms. New data
                        // does not reset the count.
                        if (quietWaits++ > 2)
                        {
                            break;
                        }
                    }
                }

                // If fewer than two characters arrived, Substring throws and the catch returns
                // false.
                string resp;
                lock (m_dataLock)
                {
                    resp = receivedData.ToString();
                }
                byte[] respBytes = System.Text.Encoding.ASCII.GetBytes(resp.Substring(0, 2));

                return (respBytes[1] == 0x06);
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public string SendCommandRtnResponse(string cmd)
        {
            return SendCommandRtnResponse(cmd, false);
        }
        public string SendCommandRtnResponse(string cmd, bool awaitFullResponse)
        {
            return SendCommandRtnResponse(cmd, awaitFullResponse, false);
        }
        /// <summary>
        /// Returns whatever text has accumulated when the loop ends. This may be partial, or empty
        /// after the 15 s timeout. An exception returns String.Empty.
        /// </summary>
        public string SendCommandRtnResponse(string cmd, bool awaitFullResponse, bool haveOwnCrLf)
        {
            try
            {
                if (!m_serPort.IsOpen)
                {
                    // Open the port.
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                ClearPortVars();

                DateTime tCmd = DateTime.Now;
                SendCommand(cmd, haveOwnCrLf);

                bool timeout = false;
                int quietWaits = 0;
                // "ati3" polls every 500 ms instead of 110 ms, so the quiet-wait count below
                // covers a longer time for that command.
                while (!timeout && m_waiting)
                {
                    // Give the module the time to respond.
                    if (cmd.Equals("ati3"))
                        Thread.Sleep(500);
                    else
                        Thread.Sleep(110);

                    // Check for overall timeout.
                    if ((DateTime.Now - tCmd).TotalSeconds > TimeToWaitForResponseInSec)
                    {
                        timeout = true;
                    }
                    if (dataReceivedFlag)
                    {
                        if (!awaitFullResponse)
                        {
                            break;
                        }
                        // New data does not reset the count. After the first data the loop ends on
                        // the fifth poll: counts 0 to 3 pass and 4 ends it. That is about 550 ms,
                        // or 2.5 s for "ati3".
                        if (quietWaits++ > NumQuietWaitsForFullData)
                        {
                            break;
                        }
                    }
                }

                lock (m_dataLock)
                {
                    return receivedData.ToString();
                }
            }
            catch (Exception e)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// SendCommand appends CR. Then waits up to 75 s for expectedResp to appear anywhere in the
        /// reply.
        /// </summary>
        public bool SendCommandWaitForSpecificResponse(string cmd, string expectedResp)
        {
            CheckRadioStatus();
            ClearPortVars();
            SendCommand(cmd);
            return WaitForKnownReturnString(expectedResp, MaxTimeToWaitForAllDataInSec, null);
        }

        /// <summary>
        /// The buffer and m_waiting are reset only when the port is open. dataReceivedFlag is
        /// always cleared.
        /// </summary>
        private void ClearPortVars()
        {
            try
            {
                if (!m_serPort.IsOpen)
                {
                    return;
                }
                lock (m_dataLock)
                {
                    receivedData = new StringBuilder();
                }
                m_waiting = true;
                m_serPort.DiscardInBuffer();
            }
            catch { }
            dataReceivedFlag = false;
        }
        /// <summary>
        /// Polls every 100 ms until expectedResp appears, maxWaitTime seconds pass, or ClosePort
        /// clears m_waiting. On a match, text up to and including the match is removed, so the next
        /// wait starts after it.
        /// </summary>
        public bool WaitForKnownReturnString(string expectedResp, int maxWaitTime, StatusForm statusFrm = null)
        {
            bool timeout = false;
            m_waiting = true;
            DateTime tStart = DateTime.Now;
            StringBuilder isBuilder = new StringBuilder();
            string curData;
            int progressValue = 4;
            int counter = 5;

            while (!timeout && m_waiting)
            {
                // Give it some time to accumulate data.
                Thread.Sleep(100);

                lock (m_dataLock)
                {
                    curData = receivedData.ToString();
                }
                isBuilder.Append(curData);

                // Compare what we got to what we expected to get.
                if (isBuilder.ToString().Contains(expectedResp))
                {
                    // Clear off the end of the received data now that we don't need it.
                    // Should be ok because everything up to the expected string is meaningless.
                    lock (m_dataLock)
                    {
                        int expectedResponseIndex = receivedData.ToString().IndexOf(expectedResp);
                        receivedData.Remove(0, expectedResponseIndex + expectedResp.Length);
                    }

                    return true;
                }

                // Continually check for overall timeout.
                TimeSpan elapsed = DateTime.Now - tStart;
                counter = (int)elapsed.TotalSeconds;
                if (elapsed.TotalSeconds > maxWaitTime)
                {
                    timeout = true;
                }

                if (statusFrm != null)
                {
                    // The bar steps up by one, starting at 4, on passes where the remaining
                    // seconds modulo 10 equal the elapsed whole seconds.
                    if((maxWaitTime-((int)elapsed.TotalSeconds))%10 == counter)//updates the progress bar to not be so binary.
                    {
                        statusFrm.UpdateProgressBar(progressValue++);
                        counter--;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Works like WaitForKnownReturnString for two candidates, without progress updates.
        /// expectedResp1 is tested first. The result is true for either match, so the caller cannot
        /// tell which one arrived.
        /// </summary>
        public bool WaitForAnyOfKnownReturnString(string expectedResp1, string expectedResp2, int maxWaitTime)
        {
            bool timeout = false;
            m_waiting = true;
            DateTime tStart = DateTime.Now;
            StringBuilder isBuilder = new StringBuilder();

            while (!timeout && m_waiting)
            {
                // Give it some time to accumulate data.
                Thread.Sleep(100);

                string curData;
                lock (m_dataLock)
                {
                    curData = receivedData.ToString();
                }
                isBuilder.Append(curData);

                // Compare what we got to what we expected to get.
                if (isBuilder.ToString().Contains(expectedResp1))
                {
                    // Clear off the end of the received data now that we don't need it.
                    // Should be ok because everything up to the expected string is meaningless.
                    lock (m_dataLock)
                    {
                        int expectedResponseIndex = receivedData.ToString().IndexOf(expectedResp1);
                        receivedData.Remove(0, expectedResponseIndex + expectedResp1.Length);
                    }

                    return true;
                }
                if (isBuilder.ToString().Contains(expectedResp2))
                {
                    // Clear off the end of the received data now that we don't need it.
                    // Should be ok because everything up to the expected string is meaningless.
                    lock (m_dataLock)
                    {
                        int expectedResponseIndex = receivedData.ToString().IndexOf(expectedResp2);
                        receivedData.Remove(0, expectedResponseIndex + expectedResp2.Length);
                    }

                    return true;
                }
                // Continually check for overall timeout.
                TimeSpan elapsed = DateTime.Now - tStart;
                if (elapsed.TotalSeconds > maxWaitTime)
                {
                    timeout = true;
                }
            }

            return false;
        }
        public void WriteByte(byte b)
        {
            WriteByte(b, true);
        }
        /// <summary>
        /// A single byte goes through WriteBuffer, which closes the port afterwards unless told
        /// otherwise.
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
        /// Opens the port on demand. With closePort the port closes after the write, so the next
        /// send reopens it and flushes input. Errors are swallowed.
        /// </summary>
        public void WriteBuffer(byte[] buffer, bool closePort)
        {
            try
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
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Runs on the SerialPort event thread, not the caller's. Wait loops see the text only
        /// through receivedData and dataReceivedFlag.
        /// </summary>
        public void HandleDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (m_serPort.IsOpen)
            {
                string strIn = m_serPort.ReadExisting();
                lock (m_dataLock)
                {
                    receivedData.Append(strIn);
                    dataReceivedFlag = true;
                }
            }
        }

        /// <summary>
        /// This function is only used by the main radio program code loader
        /// on programming exit to see if the port should be reenabled.
        /// </summary>
        /// <returns></returns>
        public string GetReceivedResponse()
        {
            // Reads straight from the port, bypassing receivedData. Bytes already taken by
            // HandleDataReceived are not returned here.
            return m_serPort.ReadExisting();
        }
        public void ClosePort()
        {
            try
            {
                if (m_serPort.IsOpen)
                    m_serPort.Close();
                // Clearing m_waiting stops any wait loop on another thread at its next poll.
                m_waiting = false;
            }
            catch (Exception e) { }
        }
        /// <summary>
        /// Makes sure port is open before going into program mode
        /// </summary>
        /// <returns> true if port is open and or was opened </returns>
        public bool CheckRadioStatus()
        {
            // Opening here also flushes stale input. Any failure to open returns false.
            try
            {
                if (!m_serPort.IsOpen)
                {
                    // Open the port.
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }
    }
}
