#region Developer Notes
/**
 *  Xg Usb Port Driver Class
 *  
 *  Manages the connection to the USB port.  Extends the
 *  XgPortDriver which is a general interface that allows a 
 *  device to be used with any type of port.
 */
#endregion
#region Namespaces
using System;
using System.Threading;
using USBIOCOMLib;
using UsbDescriptors;
#endregion
namespace XgDriverIf
{
    /// <summary>
    /// Runs an open device through two handles on the same index. usbPipeOut configures the device,
    /// carries writes and removal events; usbPipeIn carries reads. SendData queues chunks and waits
    /// on writeRsrc, which WriteComplete releases, while WriteStatusAvailable records progress. A
    /// background ReadThread waits on readRsrc, released by ReadComplete, and passes each block to
    /// NewRxData.
    /// </summary>
    public class XgUsbPortDriver : XgPortDriver
    {
        /// <summary>
        /// Transfer size passed to AddInterface when the interface is registered.
        /// </summary>
        public const int DEFAULT_TRANSFER_SIZE = 0x10000;
        /// <summary>
        /// An interface is chosen only when its class, subclass and protocol all equal 255.
        /// </summary>
        public const int XG_USB_CLASS = 255;
        public const int XG_USB_SUBCLASS = 255;
        public const int XG_USB_PROTOCOL = 255;
        /// <summary>
        /// Caps each write chunk and each read, and sizes the queue buffers in both directions.
        /// </summary>
        public const int XFER_BUFFER_SIZE = 4096;
        public const int XFER_BUFFER_NUM = 8;
        public const int XFER_MAX_ERRORS = 3;
        public const int XFER_WRITE_STATUS = 1;
        /// <summary>
        /// Maximum count for both semaphores. Close releases up to this many at once to wake any
        /// waiter.
        /// </summary>
        public const int SEM_MAX_COUNT = 10;

        protected USBIOInterface3Class usbPipeIn;
        protected USBIOInterface3Class usbPipeOut;
        protected Thread readThread;
        protected ParameterizedThreadStart threadExec;
        /// <summary>
        /// True means not running: Open clears it before starting the thread and Close sets it.
        /// ReadThread and the wait loops in SendData check it.
        /// </summary>
        protected bool stopReading = true;
        protected Semaphore readRsrc;
        // Write variables
        protected int writeErr;
        /// <summary>
        /// Last completed transfer number, set with writeErr by WriteStatusAvailable. SendData
        /// waits until it reaches the number of the last chunk it queued.
        /// </summary>
        protected int xferId;
        protected Semaphore writeRsrc;
        /// <summary>
        /// Set by CancelSend and cleared at the start of each SendData, so a cancel affects only
        /// the send in progress.
        /// </summary>
        protected bool cancelInProgress = false;

        /*
         * 
         *  PUBLIC METHODS
         * 
         */
        public XgUsbPortDriver(XgPortFactory fact) : base(XgPortType.XGPORT_USB, fact)
        {
            usbPipeIn = null;
            usbPipeOut = null;
            // Both semaphores start at 0, so the first WaitOne blocks until a callback or Close
            // releases it.
            writeRsrc = new Semaphore(0, SEM_MAX_COUNT);
            cancelInProgress = false;

            readThread = null;
            threadExec = new ParameterizedThreadStart(ReadThread);
            stopReading = true;
            readRsrc = new Semaphore(0, SEM_MAX_COUNT);
        }

        /// <summary>
        /// Reads the device descriptor on the OUT handle, then tries each configuration index in
        /// turn until one holds an interface whose class, subclass and protocol all match. It
        /// returns that index with ifcDesc set, or 255 when nothing matches or a request fails.
        /// </summary>
        public byte ExtractConfig(ref UsbInterfaceDescriptor ifcDesc)
        {
            int err = 0;
            Array cfgDescBytes = null;
            UsbDeviceDescriptor devDesc = null;
            UsbConfigDescriptor cfgDesc = null;
            int cfgDescLen;
            byte cfgIndex = 0;
            ifcDesc = null;

            // One 1024-byte buffer is reused for the device descriptor and each configuration
            // descriptor. Its length is reset before every call because each call writes back the
            // length returned.
            cfgDescBytes = new byte[1024];
            cfgDescLen = cfgDescBytes.Length;
            usbPipeOut.GetDeviceDescriptor(ref cfgDescBytes, ref cfgDescLen, ref err);
            if (err == 0)
            {
                devDesc = new UsbDeviceDescriptor((Byte[])cfgDescBytes, cfgDescLen);

                // Stops at the first configuration with a matching interface, since cfgDesc then
                // stays non-null, or on a request error.
                while ((cfgIndex < devDesc.NumConfigurations) && (cfgDesc == null) && (err == 0))
                {
                    ifcDesc = null;
                    cfgDescLen = cfgDescBytes.Length;
                    usbPipeOut.GetConfigurationDescriptor(ref cfgDescBytes, ref cfgDescLen, cfgIndex, ref err);
                    if (err == 0)
                    {
                        cfgDesc = new UsbConfigDescriptor((Byte[])cfgDescBytes, cfgDescLen);
                        byte ifcIndex = 0;
                        // Tries interface indexes 0 up to NumberOfInterfaces-1. GetInterface
                        // returns an empty descriptor for an index it cannot find; its fields read
                        // 0 and do not match 255.
                        do
                        {
                            ifcDesc = cfgDesc.GetInterface(ifcIndex++);
                            // An interface is dropped when any of class, subclass or protocol
                            // differs, so all three fields must match to keep it.
                            if ((ifcDesc != null) && ((ifcDesc.Class != XG_USB_CLASS) || (ifcDesc.Subclass != XG_USB_SUBCLASS) || (ifcDesc.Protocol != XG_USB_PROTOCOL)))
                            {
                                ifcDesc = null;
                            }
                        } while ((ifcDesc == null) && (ifcIndex < cfgDesc.NumberOfInterfaces));
                    }
                    // No match in this configuration: drop it and move on to the next index.
                    if (ifcDesc == null)
                    {
                        cfgDesc = null;
                        cfgIndex++;
                    }
                }
            }

            if ((cfgDesc == null) || (ifcDesc == null) || (err != 0))
            {
                cfgIndex = 255; // Bad Reference
            }

            return cfgIndex;
        }

        /// <summary>
        /// Opens the unit twice (OUT and IN handles), configures the XG interface, binds its
        /// endpoints by direction, hooks the driver events and starts the receive thread.
        /// </summary>
        public override XgDriverError Open(XgPort port)
        {
            int err = 0;
            UsbInterfaceDescriptor ifcDesc = null;
            XgUsbPort usbPort = port as XgUsbPort;

            if (usbPort == null)
            {
                return XgDriverError.XGDEV_WRONG_TYPE;
            }
            usbPipeOut = new USBIOInterface3Class();
            usbPipeIn = new USBIOInterface3Class();
            usbPipeOut.OpenDevice(usbPort.Index, out err);
            if (err == 0)
            {
                usbPipeIn.OpenDevice(usbPort.Index, out err);
            }
            // Descriptors are read only after both handles open. A failed open takes the same 255
            // path as a missing interface.
            byte cfgIndex = (err == 0) ? ExtractConfig(ref ifcDesc) : (byte)255;
            if (cfgIndex == 255)
            {
                return XgDriverError.XGDEV_NO_DEVICE;
            }
            // The steps run in order while err is 0: register the interface, select the
            // configuration, then bind each endpoint.
            usbPipeOut.AddInterface(ifcDesc.InterfaceNumber, ifcDesc.AlternateSetting, DEFAULT_TRANSFER_SIZE, out err);
            if (err == 0)
            {
                usbPipeOut.SetConfiguration(cfgIndex, out err);
            }
            // Example: endpoint addresses 0x81 and 0x02 bind to usbPipeIn and usbPipeOut
            // respectively.
            for (int i = 0; (err == 0) && (i < ifcDesc.NumberOfEndpoints); i++)
            {
                byte address = ifcDesc.GetEndpoint(i).Address;
                if ((address & UsbEndpointDescriptor.ADDR_IN_MSK) != 0)
                {
                    usbPipeIn.Bind(address, out err);
                }
                else
                {
                    usbPipeOut.Bind(address, out err);
                }
            }
            if (err == 0)
            {
                // Starts the write queue with 8 buffers of 4096 bytes, up to 3 errors, and status
                // reporting value 1.
                usbPipeOut.StartWriting(XFER_BUFFER_SIZE, XFER_BUFFER_NUM, XFER_MAX_ERRORS, XFER_WRITE_STATUS, out err);
            }
            if (err != 0)
            {
                Console.WriteLine("XgUsbPortDriver::Open failed: " + usbPipeOut.ErrorText(err));
                return XgDriverError.XGDEV_NO_DEVICE;
            }
            // Event handlers are attached only after every setup step succeeded. An early return
            // leaves them unattached.
            usbPipeOut.WriteComplete += new _IUSBIOInterfaceEvents3_WriteCompleteEventHandler(WriteComplete);
            usbPipeOut.WriteStatusAvailable += new _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler(WriteStatusAvailable);
            usbPipeIn.ReadComplete += new _IUSBIOInterfaceEvents3_ReadCompleteEventHandler(ReadComplete);
            usbPipeOut.PnPRemoveNotification += new _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler(PnpRemove);

            // stopReading must be false before the thread starts, or ReadThread's loop would exit
            // at once.
            stopReading = false;
            readThread = new Thread(threadExec);
            readThread.Start(this);
            // ActivePort is set only on success.
            ActivePort = port;
            return XgDriverError.XGDEV_SUCCESS;
        }

        /// <summary>
        /// First stops the reader: it sets the flag, stops reading, wakes any blocked waiter and
        /// joins the thread. Then, for each handle still open, it aborts the pipe, unbinds and
        /// closes it; the OUT side also cancels sends, stops writing and unconfigures the device.
        /// Finally it notifies the factory.
        /// </summary>
        public override void Close()
        {
            int err;

            if (readThread != null)
            {
                stopReading = true;
                usbPipeIn.StopReading();
                // WaitOne(0) takes a pending count if one exists. Only when none is pending is the
                // semaphore filled to SEM_MAX_COUNT, so a thread blocked in WaitOne wakes and then
                // sees stopReading.
                if (!readRsrc.WaitOne(0))
                {
                    readRsrc.Release(SEM_MAX_COUNT);
                }
                if (!writeRsrc.WaitOne(0))
                {
                    writeRsrc.Release(SEM_MAX_COUNT);
                }
                try
                {
                    // Returns once ReadThread wakes from its WaitOne, sees stopReading, and leaves
                    // its loop.
                    readThread.Join();
                    readThread = null;
                }
                catch (Exception e)
                {
                    Console.WriteLine("XgUsbPortDriver::Close - Terminate Thread failed");
                    Console.WriteLine("ERR: " + e.Message);
                }
            }
            if (usbPipeIn != null)
            {
                // OpenCount above 0 skips teardown for a handle that was never opened or is
                // already closed.
                if (usbPipeIn.OpenCount > 0)
                {
                    usbPipeIn.AbortPipe(out err);
                    if (err != 0)
                    {
                        Console.WriteLine("XgUsbPortDriver::Close - Abort IN Endpoint failed: " + usbPipeOut.ErrorText(err));
                    }
                    usbPipeIn.StopReading();
                    usbPipeIn.Unbind(out err);
                    if (err != 0)
                    {
                        Console.WriteLine("XgUsbPortDriver::Close - Unbind IN Endpoint failed: " + usbPipeOut.ErrorText(err));
                    }
                    usbPipeIn.CloseDevice();
                }
            }
            if (usbPipeOut != null)
            {
                if (usbPipeOut.OpenCount > 0)
                {
                    usbPipeOut.AbortPipe(out err);
                    if (err != 0)
                    {
                        Console.WriteLine("XgUsbPortDriver::Close - Abort OUT Endpoint failed: " + usbPipeOut.ErrorText(err));
                    }
                    // Sets cancelInProgress so any SendData retry or wait loop stops.
                    CancelSend();
                    usbPipeOut.StopWriting();
                    usbPipeOut.Unbind(out err);
                    if (err != 0)
                    {
                        Console.WriteLine("XgUsbPortDriver::Close - Unbind OUT Endpoint failed: " + usbPipeOut.ErrorText(err));
                    }
                    usbPipeOut.UnconfigureDevice(out err);
                    if (err != 0)
                    {
                        Console.WriteLine("XgUsbPortDriver::Close - Reset Device failed: " + usbPipeOut.ErrorText(err));
                    }
                    usbPipeOut.CloseDevice();
                }
            }

            // Report that port is now closed
            PortFactory.PortClosed(this);
            // Cleared only after PortClosed returns, so ActivePort is still set during that call.
            // XgUsbPortFactory.SubclassPortClosed reads port.ActivePort.
            ActivePort = null;
        }

        /// <summary>
        /// Splits data into chunks of at most XFER_BUFFER_SIZE and queues each with WriteData,
        /// numbered from 1. A queue-full error makes it wait on writeRsrc and retry. Afterwards it
        /// waits until xferId reaches the last chunk number. It returns NO_DEVICE if the driver was
        /// closed, WRITE_FAIL on an error, and SUCCESS otherwise.
        /// </summary>
        public override XgDriverError SendData(Byte[] data)
        {
            XgDriverError retVal = XgDriverError.XGDEV_NO_DEVICE;
            int dataSize = data.Length;
            int txSize = 0;
            int xferCount = 0;
            int err = 0;
            cancelInProgress = false;

            if (IsOpen && (usbPipeOut != null))
            {
                while ((dataSize > 0) && (writeErr == 0) && (!cancelInProgress))
                {
                    xferCount++;
                    int txBuf = dataSize;
                    // When the data is at least 12 bytes and its first two bytes, read
                    // little-endian, equal this value, the first chunk is exactly 12 bytes.
                    // Example: 5000 such bytes go out as 12, 4096 and 892.
                    if ((txSize == 0) && (dataSize >= 12) && ((data[0] | (data[1] << 8)) == 0x4758))
                    {
                        txBuf = 12;
                    }
                    if (txBuf > XFER_BUFFER_SIZE)
                    {
                        txBuf = XFER_BUFFER_SIZE;
                    }
                    Array txData = new Byte[txBuf];
                    Array.Copy(data, txSize, txData, 0, txBuf);
                    usbPipeOut.WriteData(ref txData, xferCount, out err);
                    // This WriteData error is retried after each writeRsrc release from
                    // WriteComplete, until the write is accepted, the driver closes, the send is
                    // cancelled or writeErr is set.
                    while (!stopReading && !cancelInProgress && (err == unchecked((int)0xE000A009)) && (writeErr == 0))
                    {
                        writeRsrc.WaitOne();
                        if (!cancelInProgress)
                        {
                            usbPipeOut.WriteData(ref txData, xferCount, out err);
                        }
                    }
                    // The position advances only when the chunk was queued and no write error has
                    // been reported.
                    if ((writeErr == 0) && (err == 0))
                    {
                        dataSize -= txBuf;
                        txSize += txBuf;
                    }
                } // While not done or a TX error

                // Each WriteComplete release wakes this loop so it can recheck xferId, which
                // WriteStatusAvailable keeps current.
                while (!stopReading && (xferId < xferCount) && !cancelInProgress && (writeErr == 0) && (err == 0))
                {
                    writeRsrc.WaitOne();
                }
            }
            // Checked first, so a close during sending reports NO_DEVICE even if an error was also
            // recorded.
            if (stopReading)
            {
                System.Console.WriteLine("SendData failed: 'Device Closed' ( Bytes TX: " + txSize + ")");
                retVal = XgDriverError.XGDEV_NO_DEVICE;
            }
            else if ((writeErr != 0) || (err != 0))
            {
                System.Console.WriteLine("SendData failed: '" + usbPipeOut.ErrorText(writeErr) + "' (Bytes TX: " + txSize + ")");
                retVal = XgDriverError.XGDEV_WRITE_FAIL;
            }
            else
            {
                retVal = XgDriverError.XGDEV_SUCCESS;
            }
            return retVal;
        }

        public override void CancelSend()
        {
            // AbortPipe writes its result into writeErr, so a nonzero abort result also stops
            // SendData's loops.
            cancelInProgress = true;
            usbPipeOut.AbortPipe(out writeErr);
        }

        public void WriteComplete(Object obj)
        {
            try
            {
                // Releasing past SEM_MAX_COUNT throws SemaphoreFullException. It is ignored, so
                // the count just stays at its maximum.
                writeRsrc.Release();
            }
            catch (SemaphoreFullException)
            {
            }
        }

        public void WriteStatusAvailable(Object obj)
        {
            // Fills xferId and writeErr, which SendData's loops read.
            usbPipeOut.GetWriteStatus(ref xferId, ref writeErr);
        }

        public void ReadComplete(Object obj)
        {
            // One release per completed read lets ReadThread make one ReadData call.
            readRsrc.Release();
        }
        /*
         * 
         *  PROTECTED METHODS
         * 
         */

        protected void ReadThread(Object port)
        {
            // err is shared by StartReading and every ReadData call, so any error left unhandled
            // ends the loop.
            int err = 0;
            Array rxData = new byte[XFER_BUFFER_SIZE];

            // Reading is started on this thread. If it fails, err is nonzero and the loop body
            // never runs.
            usbPipeIn.StartReading(XFER_BUFFER_SIZE, XFER_BUFFER_NUM, XFER_MAX_ERRORS, ref err);
            while (!stopReading && (err == 0))
            {
                readRsrc.WaitOne();
                if (!stopReading)
                {
                    int rxLen = XFER_BUFFER_SIZE;
                    usbPipeIn.ReadData(ref rxData, ref rxLen, ref err);
                    // This ReadData error is cleared, so the loop goes on without delivering data.
                    // Any other nonzero error ends the thread.
                    if (err == unchecked((int)0xE000A005))
                    {
                        err = 0;
                    }
                    else if (err == 0)
                    {
                        // rxLen now holds the bytes received, so only the first rxLen bytes of the
                        // buffer are new.
                        NewRxData((Byte[])rxData, rxLen);
                    }
                }
            } // End while(!stopReading)
            // Stops reading again on exit, whether the loop ended through Close or an error.
            usbPipeIn.StopReading();
        }

        protected void PnpRemove(Object usbConn)
        {
            // A removal seen on the OUT handle is only reported as a removed status; it does not
            // close the driver.
            ReportDeviceEvent(XgDeviceStatus.XGDEV_STATUS_REMOVED);
        }

    }
}
