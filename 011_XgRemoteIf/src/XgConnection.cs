using System;
using System.Threading;
using System.Timers;

using XgDriverIf;

/// <summary>
/// General USB interface for control and reprogram of the Xg
/// </summary>
namespace XgRemoteIf
{
    public class XgConnection
    {
        protected XgPortDriver port;

        // Variables
        protected bool blockingCmd;
        protected WaitHandle[] blockWait;

        protected System.Timers.Timer timer;

        protected XgTransfer xfer;
        protected XgResponse resp;

        protected Thread sendThread;
        protected ParameterizedThreadStart threadExec;
        protected bool stopSending;
        protected WaitHandle[] sendWait;

        public event XgTransferCompleteHandler CommandComplete;
        public event XgTransferStatusHandler CommandStatus;

        public event XgAsciiOutputEventHandler AsciiOutput;
        public event XgSaMessageEventHandler SaMessageStatus;

        public event XgInfoHandler InfoOutput;

        //---------------------------------------------------------------------
        // Method: XgConnection - CONSTRUCTOR
        //
        // Purpose:
        //     Constructor for the XgConnection object.
        //
        // Calling Arguments:
        //     <port> - Reference to the driver port object that provides
        //                communications to the port
        //  
        // Return Value:
        //     None.
        //---------------------------------------------------------------------
        public XgConnection(XgPortDriver portDriver)
        {
            blockingCmd = false;
            xfer = null;
            // Set true here and cleared again just before the send thread starts.
            stopSending = true;

            port = portDriver;
            if (port != null)
            {
                // Receive and status handlers are attached only if the port is already open. A
                // driver that opens later never gets its data routed here.
                if (port.IsOpen == true)
                {
                    port.NewRxDataEvent += new XgDeviceRxData(NewRxData);
                    port.DeviceStatusEvent += new XgDeviceStatusEvent(DeviceStatus);
                }
            }

            blockWait = new WaitHandle[1];
            // Auto-reset: each Set releases exactly one waiter. This one releases a caller blocked
            // in SendCommand.
            blockWait[0] = new AutoResetEvent(false);

            sendWait = new WaitHandle[1];
            // Wakes the send thread for one pass. Several Sets made before the thread waits count
            // as a single wake.
            sendWait[0] = new AutoResetEvent(false);

            threadExec = new ParameterizedThreadStart(this.SendThread);
            sendThread = new Thread(threadExec);
            sendThread.Name = "XgConnection Send Thread";

            stopSending = false;
            // The thread checks port.IsOpen only once, at startup. If the port is closed at that
            // point, the thread exits and no command is ever transmitted.
            sendThread.Start(this);

            timer = new System.Timers.Timer();
            timer.Elapsed += new ElapsedEventHandler(TimerExpired);

            resp = new XgResponse();
        }
        //---------------------------------------------------------------------
        // Property: ActivePort - PUBLIC
        //
        // Purpose:
        //     Report the active port.
        //
        // Calling Arguments:
        //     none
        //  
        // Return Value:
        //     <XgPort> - The port used by the connection's port driver.
        //---------------------------------------------------------------------
        public XgPort ActivePort
        {
            get
            {
                // Throws after Close, because Close sets port to null.
                return port.ActivePort;
            }
        }

        //---------------------------------------------------------------------
        // Method: Close - PUBLIC
        //
        // Purpose:
        //     Closes the active port.
        //
        // Calling Arguments:
        //     none
        //  
        // Return Value:
        //     none
        //---------------------------------------------------------------------
        public void Close()
        {
            // Close all comms opened.
            if (port != null)
            {
                // Order matters here. The stop flag has to be set before the thread is woken,
                // so that it leaves its loop instead of sending again. Join then waits for it
                // to finish, before the port is closed underneath it.
                stopSending = true;
                ((AutoResetEvent)sendWait[0]).Set();
                sendThread.Join();

                ((AutoResetEvent)blockWait[0]).Set();
                port.NewRxDataEvent -= new XgDeviceRxData(NewRxData);
                port.DeviceStatusEvent -= new XgDeviceStatusEvent(DeviceStatus);
                if (port.IsOpen == true)
                {
                    port.Close();
                }
                // Once port is null, SendCommand reports NoConnection and ToString and
                // ActivePort throw. A connection can't be reopened.
                port = null;
            }
        }


        //---------------------------------------------------------------------
        // Method: SendCommand - PUBLIC
        //
        // Purpose:
        //     Blocking API to send a command.  
        //
        // Calling Arguments:
        //     cmd - reference to the transfer to send.
        //  
        // Return Value:
        //     XgRemoteError - enum indicating success or failure of send command.
        //---------------------------------------------------------------------
        public XgRemoteError SendCommand(XgTransfer cmd)
        {
            return SendCommand(cmd, true);

        }//end method: SendCommand


        //---------------------------------------------------------------------
        // Method: SendCommandAsync - PUBLIC
        //
        // Purpose:
        //     Non-Blocking API to send a command.  
        //
        // Calling Arguments:
        //     cmd - reference to the transfer to send.
        //  
        // Return Value:
        //     XgRemoteError - enum indicating success or failure of send command.
        //---------------------------------------------------------------------
        public XgRemoteError SendCommandAsync(XgTransfer cmd)
        {
            return SendCommand(cmd, false);
        }

        
        //---------------------------------------------------------------------
        // Method: AbortCommand - PUBLIC
        //
        // Purpose:
        //     XgConnection API to abort a command.  
        //
        // Calling Arguments:
        //     none
        //  
        // Return Value:
        //     XgRemoteError - enum indicating whether the connection is open.
        //---------------------------------------------------------------------
        public XgRemoteError AbortCommand()
        {
            // Only reports whether the connection is open. No transfer is cancelled.
            if (port == null || port.IsOpen != true)
                return XgRemoteError.NoConnection;

            return XgRemoteError.None;
        }

        //---------------------------------------------------------------------
        // Method: SendCommand - PROTECTED
        //
        // Purpose:
        //     Performs the API operation.
        //
        // Calling Arguments:
        //     cmd - reference to the transfer to send.
        //     blocking - flag indicating if API waits until command is complete.
        //  
        // Return Value:
        //     XgRemoteError - enum indicating success or failure of command.
        //---------------------------------------------------------------------
        protected XgRemoteError SendCommand(XgTransfer cmd, bool blocking)
        {
            // The lock guards the busy check, so only one transfer is in flight at a time.
            XgRemoteError err = XgRemoteError.None;

            bool blockCommand = false;

            lock (this)
            {
                // A null cmd throws on the Valid check, unless the connection is closed, in which
                // case NoConnection is returned first.
                if (port == null || port.IsOpen != true)
                {
                    err = XgRemoteError.NoConnection;
                }
                else if (cmd.Valid != XgRemoteError.None)
                {
                    err = cmd.Valid;
                }
                else
                {
                    // Check for busy
                    if (xfer != cmd)
                    {
                        // Passing the transfer that's already in flight skips the busy check and
                        // just signals another send. NewRxData relies on this to send the next
                        // message after an ack.
                        if (xfer != null)
                            err = XgRemoteError.Busy;
                        else if (!blocking && (CommandComplete == null))
                            err = XgRemoteError.NoHandler;              // Error - operation would not complete properly
                        else
                        {
                            xfer = cmd;
                            blockingCmd = blocking;

                            if (blocking == true)
                                blockCommand = true;
                        }
                    }

                    // Start processing
                    ((AutoResetEvent)sendWait[0]).Set();
                }
            }

            if ((err == XgRemoteError.None) && (blockCommand))
            {
                // The wait happens outside the lock, so the receive path can finish the transfer
                // and signal blockWait. Close also signals it, which releases a waiter even though
                // no response arrived.
                WaitHandle.WaitAll(blockWait);

                // Cleared under the lock after the blocked caller resumes, and only when no
                // newer transfer has taken over the flag.
                lock (this)
                {
                    if (xfer == null)
                        blockingCmd = false;
                }
            }

            return err;

        }//end method: SendCommand


        //---------------------------------------------------------------------
        // Method: SendThread - PROTECTED
        //
        // Purpose:
        //     Sends the current transfer to the port each time sending is
        //     signalled, until the connection is closed.
        //
        // Calling Arguments:
        //    obj - the XgConnection whose transfers are sent.
        //  
        // Return Value:
        //     none
        //---------------------------------------------------------------------
        protected void SendThread(object obj)
        {
            XgConnection conn;
            XgDriverError err = XgDriverError.XGDEV_SUCCESS;

            // An exact type match is required, so a derived connection type makes the thread exit
            // at once.
            if ((obj != null) && (obj.GetType() == typeof(XgConnection)))
            {
                conn = (XgConnection)obj;

                if ((conn.port != null) && (conn.port.IsOpen))
                {
                    while (!conn.stopSending)
                    {
                        // Wait to until there is something to send a command.
                        WaitHandle.WaitAll(sendWait);

                        if (!conn.stopSending)
                        {
                            // A wake-up with no current transfer sends nothing.
                            if (conn.xfer != null)
                            {
                                err = conn.port.SendData(conn.xfer.ToArray());
                            }
                        }

                        // A failed send ends the current transfer, and err is reset once the
                        // failure has been handled.
                        if (err != XgDriverError.XGDEV_SUCCESS)
                        {
                            if (conn.xfer != null)
                            {
                                Console.WriteLine("SendThread: SendData Failed: " + conn.xfer.ToString());

                                XgTransfer failedXfer;
                                lock (conn)
                                {
                                    failedXfer = conn.xfer;
                                    conn.xfer = null;
                                }
                                if (failedXfer != null)
                                {
                                    if (conn.blockingCmd)
                                        ((AutoResetEvent)conn.blockWait[0]).Set();
                                    else if (conn.CommandComplete != null)
                                        conn.CommandComplete(failedXfer);
                                }
                            }
                            err = XgDriverError.XGDEV_SUCCESS;
                        }
                    }
                }
                else
                {
                    Console.WriteLine("SendThread: XgConnection Port is not open");
                }
            }
            else
            {
                Console.WriteLine("SendThread: obj is invalid");
            }

            return;

        }//end method: SendThread

        protected void TimerExpired(object source, ElapsedEventArgs e)
        {
            return;
        }

        //---------------------------------------------------------------------
        // Method: NewRxData - PROTECTED
        //
        // Purpose:
        //     Handler for responses from port driver.
        //
        // Calling Arguments:
        //     <data> - The received data.
        //     <bufSize> - The number of bytes received.
        //  
        // Return Value:
        //     None.
        //---------------------------------------------------------------------
        protected void NewRxData(byte[] data, int bufSize)
        {
            int consumed;
            XgTransfer oldXfer;

            // AllTxtRcvd means that no current transfer claimed the response, so it goes on to
            // HandleAsyncResponse.
            XgRemoteError respState = XgRemoteError.AllTxtRcvd;

            byte[] buf = data;
            int ii = 0;

            while (ii < bufSize)
            {
                respState = XgRemoteError.AllTxtRcvd;
                // Check for response
                consumed = resp.AppendData(buf, bufSize - ii);
                ii += consumed;

                // Short means the response is still incomplete. Its partial contents are kept for
                // the next call.
                if (resp.Valid != XgRemoteError.Short)
                {
                     // The entire response has been received
                    if (xfer != null)
                    {
                        respState = xfer.ProcessResponse(resp);
                        if (respState == XgRemoteError.AckReceived)
                        {
                            // Inform of status
                            if (CommandStatus != null)
                                CommandStatus(xfer);

                            // Send next message
                            respState = SendCommand(xfer, false);

                        }
                        else if (respState != XgRemoteError.AllTxtRcvd)
                        {
                            // None means a normal finish. Any other value is an error, and the
                            // driver's send is cancelled.
                            if (respState != XgRemoteError.None)
                            {
                                Console.WriteLine("Error During Receive: " + XgRemoteInfo.XlateXgRemoteErr(respState));
                                port.CancelSend();
                            }

                            // Operation Complete
                            oldXfer = xfer;
                            // xfer is cleared before completion is reported, so a handler that
                            // starts a new command isn't refused as Busy.
                            xfer = null;

                            // Blocking callers are woken through blockWait. Async callers are told
                            // through CommandComplete.
                            if (blockingCmd == false)
                            {
                                if (CommandComplete != null)
                                    CommandComplete(oldXfer);
                                else
                                    OutputTxt("No handler for command completion " + oldXfer.ToString());
                            }
                            else
                            {
                                ((AutoResetEvent)blockWait[0]).Set();
                            }
                        }
                    }
                    if (respState == XgRemoteError.AllTxtRcvd)
                    {
                        // Handle Async Notification or Invalid response
                        HandleAsyncResponse(resp);
                    }

                }// end IF (resp valid)


                // Store unconsumed data
                if(ii < bufSize)
                {
                    buf = new byte[bufSize - ii];
                    // Only the unconsumed tail is copied. If AppendData consumes nothing, ii
                    // doesn't move and this loop never ends.
                    Array.Copy(data, ii, buf, 0, bufSize - ii);
                }


                // Don't clear out the contents of resp if valid ==short.;
                if (resp.Valid != XgRemoteError.Short)
                {
                    // Every finished response gets a fresh object, so the next bytes start a new
                    // message.
                    resp = new XgResponse();
                }
            }

        }//end method: NewRxData


        //-----------------------------------------------------------------------
        // Method: HandleAsyncResponse
        //
        // Purpose:
        //    Determines the message type and sends the event notification. In the
        //    case of a Status event that's all there is to do.  An InfoEvent either
        //    produces text output or an event indicating that a message is awaiting.
        //
        // Calling Arguments:
        //    asyncResp - the asynchronous response
        //
        // Return Value:
        //     none
        //-----------------------------------------------------------------------
        public void HandleAsyncResponse(XgResponse asyncResp)
        {
            if (asyncResp.Valid == XgRemoteError.None)
            {
                if (asyncResp.MsgType == XgMessageType.Ascii)
                {
                    if (AsciiOutput != null)
                    {
                        AsciiOutput(new XgAsciiOutput(asyncResp));
                    }
                }
                else if (asyncResp.MsgType == XgMessageType.SaMessage)
                {
                    if ( SaMessageStatus != null )
                    {
                        // Passes null instead of a transfer, so handlers must not dereference the
                        // argument.
                        SaMessageStatus(null);
                    }
                }
                else
                {
                    OutputTxt("Unhandled message received: " + asyncResp.ToString());
                }
            }
            else
            {
                OutputTxt("Invalid Response Received: " + asyncResp.ToString());
            }

        }//end method: HandleAsyncResponse


        //-----------------------------------------------------------------------
        // Method: DeviceStatus
        //
        // Purpose:
        //    Reports a device status event from the port driver.
        //
        // Calling Arguments:
        //    ev - Reference to XgDeviceStatus for event details.
        //
        // Return Value:
        //     none
        //-----------------------------------------------------------------------
        public void DeviceStatus(XgDriverIf.XgDeviceStatus ev)
        {
            OutputTxt("Device Status");
        }

        //-----------------------------------------------------------------------
        // Method: OutputTxt - PUBLIC
        //
        // Purpose:
        //     Prints text using handler if installed otherwise to the console.
        //
        // Calling Arguments:
        //     text - string buffer
        //  
        // Return Value:
        //     none
        //-----------------------------------------------------------------------
        public void OutputTxt(string text)
        {
            // Falls back to the console when nobody listens, so messages aren't lost.
            if (InfoOutput != null)
                InfoOutput(text);
            else
                Console.WriteLine(text);

        }//end method: OutputTxt

        //-----------------------------------------------------------------------
        // Method: ToString - PUBLIC
        //
        // Purpose:
        //     Describes the connection by its active port.
        //
        // Calling Arguments:
        //     none
        //  
        // Return Value:
        //     The text of the active port.
        //-----------------------------------------------------------------------
        public override string ToString()
        {
            // Throws after Close, because port is null by then.
            return port.ActivePort.ToString();
        }


        //-----------------------------------------------------------------------
        // Method: XlateDriverError - PUBLIC static
        //
        // Purpose:
        //     Maps an XgDriver error to local conn error.
        //
        // Calling Arguments:
        //     (IN) err - driver error enumeration with which to map
        //
        // Return Value:
        //     returns the connection error enumeration
        //-----------------------------------------------------------------------
        public static XgRemoteError XlateDriverError(XgDriverError err)
        {
            switch (err)
            {
                case XgDriverError.XGDEV_SUCCESS:
                    return XgRemoteError.None;

                case XgDriverError.XGDEV_DEVICE_OPEN:
                    return XgRemoteError.PortAlreadyOpen;

                case XgDriverError.XGDEV_NOT_OPEN:
                    return XgRemoteError.NoConnection;

                case XgDriverError.XGDEV_NO_CALLBACK:
                    return XgRemoteError.NoHandler;

                // Both general and send failures map to PortError.
                case XgDriverError.GeneralError:
                case XgDriverError.SendFailed:
                    return XgRemoteError.PortError;

                case XgDriverError.XGDEV_OPEN_FAIL:
                    return XgRemoteError.PortOpenFailed;

                case XgDriverError.BytesTxError:
                    return XgRemoteError.TxBytesInvalid;

                case XgDriverError.XGDEV_READ_FAIL:
                    return XgRemoteError.PortInternalReadError;

                case XgDriverError.XGDEV_WRITE_FAIL:
                    return XgRemoteError.PortInternalWriteError;

                case XgDriverError.XGDEV_BAD_DEVICE:
                    return XgRemoteError.PortFail;

                default:
                    break;
            }

            // Any driver error not listed above comes out as GeneralError.
            return XgRemoteError.GeneralError;

        }//end method: XlateDriverError
    }
}
