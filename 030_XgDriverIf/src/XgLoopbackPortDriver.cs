/*
 * Simulates a remote port inside the process. SendData parses each outgoing request with an
 * XgLoopbackCmd, builds the reply itself and queues it. A background receive thread then passes
 * each queued reply to NewRxData. SendData and that thread share rxQueue, guarded by the one-slot
 * semaphore rxSem, and rxEvent wakes the thread after each enqueue. Open must run before SendData
 * so the thread is running, and Close stops and joins it.
 */
using System.Collections;
using System.Threading;
using XgRemoteIf;

namespace XgDriverIf
{
    /// <summary>
    /// Loopback Port class (demo and maintenance only)
    /// </summary>
    public class XgLoopbackPort : XgPort
    {
        public XgLoopbackPort() : base (XgPortType.XGPORT_LOOPBACK)
        {
            
        }

        public override string ToString()
        {
            return "LOOPBACK";
        }
   }

    /// <summary>
    /// Loopback Port Driver class (demo and maintenance only).
    /// </summary>
    public class XgLoopbackPortDriver : XgPortDriver
    {
        /// <summary>
        /// Parses the current request and builds its reply; one instance is reused for every
        /// SendData call.
        /// </summary>
        private XgLoopbackCmd       lbCmd;
        private ParameterizedThreadStart    threadExec;
        private Thread              rxThread;
        private bool                threadRunning;
        /// <summary>
        /// Auto-reset event set by SendData and by Close. One wake can deliver several replies,
        /// because ProcessRxData drains the whole queue.
        /// </summary>
        private AutoResetEvent      rxEvent;
        private Queue               rxQueue;
        /// <summary>
        /// Initial and maximum count of 1, so it acts as a lock around rxQueue and around the
        /// threadRunning change in Close.
        /// </summary>
        private Semaphore           rxSem;
        /// <summary>
        /// 0 or 1; set to 1 by a successful ACQUIRE and reset by RELEASE or Close.
        /// </summary>
        uint acquired = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fact">Port factory object.</param>
        public XgLoopbackPortDriver(XgPortFactory fact) : base (XgPortType.XGPORT_LOOPBACK, fact)
        {
            lbCmd = new XgLoopbackCmd();
            acquired = 0;
            rxEvent = new AutoResetEvent(false);
            threadRunning = false;
            threadExec = new ParameterizedThreadStart(RxDataThread);
            rxThread = new Thread(threadExec);
            rxSem = new Semaphore(1, 1);
            rxQueue = new Queue();
        }
        
        /// <summary>
        /// Opens the loopback port and starts the receive thread.
        /// </summary>
        /// <param name="port"></param>
        /// <returns>Returns XgDriverError.XGDEV_SUCCESS if successful. Returns XgDriverError.XGDEV_WRONG_TYPE if
        /// the port is not a loopback port.</returns>
        public override XgDriverError Open(XgPort port)
        {   
            XgDriverError       error = XgDriverError.XGDEV_NOT_OPEN;           

            // Reopening first closes the current port, which stops the receive thread.
            if(this.IsOpen)
            {
                this.Close();
            }

            if(port != null)
            {
                if(port.PortType != XgPortType.XGPORT_LOOPBACK)
                {
                    error = XgDriverError.XGDEV_WRONG_TYPE;
                }
                else
                {
                    rxQueue.Clear();
                    threadRunning = true;

                    // The driver passes itself as the thread argument, and RxDataThread casts it
                    // back.
                    rxThread.Start(this);

                    ActivePort = port;
                    ActivePort.Open = true;

                    error = XgDriverError.XGDEV_SUCCESS;
                }
            }

            return(error);
        }

        /// <summary>
        /// Close the driver port.
        /// </summary>
        public override void Close()
        {
            PortFactory.PortClosed(this);
            ActivePort = null;
            acquired = 0;
        
            if (threadRunning || rxThread.IsAlive)      // just in case the user calls Close without calling driver stop first
            {
                // Clearing the queue and dropping threadRunning under rxSem makes ProcessRxData's
                // loop stop before delivering any reply still pending.
                rxSem.WaitOne();
                rxQueue.Clear();
                threadRunning = false;
                rxSem.Release();

                // Wakes the thread if it is blocked in WaitOne, so it can recheck threadRunning
                // and leave its loop.
                rxEvent.Set();

                // Close may run on the receive thread itself, for example from a NewRxData
                // handler. Joining there would wait on itself forever.
                if (Thread.CurrentThread != rxThread)
                {
                    rxThread.Join();
                }
            }
        }

        /// <summary>
        /// Send data on Port.
        /// </summary>
        /// <returns>Returns XgDriverError.XGDEV_SUCCESS.</returns>
        public override XgDriverError SendData(byte[] data)
        {
            byte[]                  responseData = null;
            XgDriverError           driverErr = XgDriverError.XGDEV_SUCCESS;
            XgRemoteError rxErr = lbCmd.SetRequest(data, data.Length);

            // Example sequence: HELLO gets a normal reply. DATA before ACQUIRE gets a
            // PORT_NOT_ACQUIRED error. ACQUIRE replies and sets acquired to 1, and a second
            // ACQUIRE gets PORT_ALREADY_ACQUIRED. RELEASE replies and sets acquired back to 0.
            if (rxErr == XgRemoteError.None)
            {
                if (lbCmd.MsgType == XgRemoteMsgType.HELLO)
                {
                    responseData = lbCmd.GetResponse();
                }
                else if (lbCmd.MsgType == XgRemoteMsgType.ACQUIRE)
                {
                    if (acquired == 0)
                    {
                        acquired = 1;
                        responseData = lbCmd.GetResponse();
                    }
                    else
                    {
                        responseData = lbCmd.GetErrorResponse(XgRemoteError.PORT_ALREADY_ACQUIRED);
                    }
                }
                else if (acquired == 0)
                {
                    responseData = lbCmd.GetErrorResponse(XgRemoteError.PORT_NOT_ACQUIRED);
                }
                else
                {
                    if (lbCmd.MsgType == XgRemoteMsgType.RELEASE)
                    {
                        acquired = 0;
                    }

                    responseData = lbCmd.GetResponse();
                }       
            }
            else
            {
                responseData = lbCmd.GetErrorResponse(rxErr);
            }

            // Protocol errors reach the caller as reply bytes, so the return value stays
            // XGDEV_SUCCESS. Empty replies are not queued and raise no event.
            if (responseData != null && responseData.Length > 0)
            {
                rxSem.WaitOne();
                rxQueue.Enqueue(responseData);
                rxSem.Release();

                rxEvent.Set();
            }

            return (driverErr);
        }


        public override void CancelSend()
        {

        }

        protected void ProcessRxData()
        {
            rxSem.WaitOne();

            // Delivery stops as soon as Close clears threadRunning, even with items left in the
            // queue.
            while (rxQueue.Count > 0 && threadRunning)
            {
                byte[] bytes = (byte[])rxQueue.Dequeue();
                // The lock is released while the handler runs, so a handler that calls SendData
                // can enqueue without blocking on the non-reentrant semaphore.
                rxSem.Release();

                if (bytes != null && bytes.Length > 0)
                {
                    NewRxData(bytes, bytes.Length);
                }

                rxSem.WaitOne();

            }
            
            rxSem.Release();
        }


        private void RxDataThread(object obj)
        {
            if (obj != null)
            {
                XgLoopbackPortDriver driver = (XgLoopbackPortDriver)obj;

                while (driver.threadRunning)
                {
                    // Blocks until SendData queues a reply or Close signals shutdown.
                    driver.rxEvent.WaitOne();
                    driver.ProcessRxData();
                }
            }

        }

    }
}
