/*
 * Declares the abstract driver that holds one active port and passes received bytes and status
 * changes to subscribers through two events. Subclasses implement Open, Close, SendData and
 * CancelSend and assign ActivePort. Their I/O code then calls NewRxData and ReportDeviceEvent. The
 * driver counts as open only while ActivePort is non-null.
 */
namespace XgDriverIf
{
    public enum XgDeviceStatus
    {
        XGDEV_STATUS_OPENED = 0,
        XGDEV_STATUS_CLOSED,
        XGDEV_STATUS_REMOVED,
        XGDEV_STATUS_WRITE_FAILED,
        XGDEV_STATUS_READ_FAILED
    }

    public delegate void XgDeviceRxData(byte[] data, int bufSize);

    public delegate void XgDeviceStatusEvent(XgDeviceStatus ev);

    public abstract class XgPortDriver
    {
        public event XgDeviceRxData NewRxDataEvent;
        public event XgDeviceStatusEvent DeviceStatusEvent;

        private XgPortFactory portFactory;
        private XgPort activePort;
        private XgPortType portType = XgPortType.XGPORT_INVALID;

        protected XgPortDriver(XgPortType type, XgPortFactory fact)
        {
            portFactory = fact;
            activePort = null;
            portType = type;
        }

        public XgPortType PortType
        {
            get { return portType; }
        }

        public XgPort ActivePort
        {
            get { return activePort; }
            // Only subclasses can assign this. Setting it to null makes IsOpen false, and
            // NewRxData then refuses data.
            protected set { activePort = value; }
        }

        public bool IsOpen
        {
            get
            {
                return (activePort != null);
            }
        }

        protected XgPortFactory PortFactory
        {
            get { return portFactory; }
        }

        public abstract XgDriverError Open(XgPort port);
        public abstract void Close();
        public abstract XgDriverError SendData(byte[] data);
        public abstract void CancelSend();
        /// <summary>
        /// Returns XGDEV_NOT_OPEN when no port is active and XGDEV_NO_CALLBACK when no handler is
        /// subscribed. Otherwise it runs the handlers on the caller's thread and returns
        /// XGDEV_SUCCESS. An exception from a handler propagates to the caller.
        /// </summary>
        protected virtual XgDriverError NewRxData(byte[] data, int bufSize)
        {
            XgDriverError retVal = XgDriverError.XGDEV_NO_CALLBACK;

            if (IsOpen == false)
                retVal = XgDriverError.XGDEV_NOT_OPEN;
            else if (NewRxDataEvent != null)
            {
                NewRxDataEvent(data, bufSize);
                retVal = XgDriverError.XGDEV_SUCCESS;
            }

            return retVal;
        }

        /// <summary>
        /// The event is dropped when nobody is subscribed. Unlike NewRxData, it fires whether or
        /// not a port is active.
        /// </summary>
        protected void ReportDeviceEvent(XgDeviceStatus ev)
        {
            if (DeviceStatusEvent != null)
                DeviceStatusEvent(ev);
        }
    }
}
