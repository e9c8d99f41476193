/*
 * Describes one communication port by its transport type and a text identity, and tracks whether
 * it is open. Identity comes from ToString, which returns a placeholder here, so ordering,
 * equality and hashing all depend on what a subclass returns. Equals needs both the same port type
 * and the same string. GetHashCode sums the type value and the string's characters, so equal ports
 * hash alike.
 */
using System;

namespace XgDriverIf
{
    public enum XgPortType
    {
        XGPORT_BLUETOOTH = 0,
        XGPORT_SERIAL,
        XGPORT_USB,
        XGPORT_ALL,
        XGPORT_LOOPBACK,
        XGPORT_INVALID,
        /// <summary>
        /// These aliases share the numeric values of the XGPORT_ names, so a switch on an alias
        /// reaches the same case.
        /// </summary>
        LOOPBACK = XGPORT_LOOPBACK,
        XG_PT_USB = XGPORT_USB,
        UsbPort = XGPORT_USB,
        PcUart = XGPORT_SERIAL,
        BluetoothDev = XGPORT_BLUETOOTH,
        CompositeUsb = XGPORT_ALL,
        Loopback = XGPORT_LOOPBACK
    }

    public class XgPort : IComparable
    {
        private bool open = false;
        private XgPortType portType = XgPortType.XGPORT_INVALID;

        /// <summary>
        /// Only subclasses can create ports, and they fix the type here; nothing changes it later.
        /// </summary>
        protected XgPort(XgPortType type)
        {
            portType = type;
        }

        public XgPortType PortType
        {
            get { return portType; }
        }

        public string PortTypeDesc
        {
            get { return XlatePortType(portType); }
        }

        public bool Open
        {
            set { open = value; }
            get { return open; }
        }

        public bool InUse
        {
            get { return CheckInUse(); }
        }

        protected virtual bool CheckInUse()
        {
            return Open;
        }

        /// <summary>
        /// Orders ports by String.Compare on their ToString values and ignores port type, unlike
        /// Equals. Any object that is not an XgPort, null included, throws ArgumentException.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            if (obj is XgPort)
            {
                return String.Compare(ToString(), obj.ToString());
            }
            else
                throw new ArgumentException("Object is not a XgPort");
        }

        public override string ToString()
        {
            return "<UNKNOWN>";
        }

        public override bool Equals(object a)
        {
            XgPort port = null;
            bool retVal = false;

            if (a is XgPort)
            {
                port = (XgPort)a;
                if ((port.PortType == this.PortType) &&
                    (port.ToString() == this.ToString()))
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        public override int GetHashCode()
        {
            // Example: type XGPORT_USB (2) with the string "A" gives 2 + 65 = 67.
            int retVal = (int)PortType;
            string devPath = ToString();

            for (int i = 0; i < devPath.Length; i++)
                retVal += devPath[i];

            return retVal;
        }

        /// <summary>
        /// Aliases map to the same label as the value they share. XGPORT_INVALID, or any number
        /// outside the enum, gives "&lt;UNKNOWN&gt;".
        /// </summary>
        public static string XlatePortType(XgPortType type)
        {
            switch (type)
            {
                case XgPortType.XGPORT_BLUETOOTH:
                    return "BLUETOOTH";

                case XgPortType.XGPORT_SERIAL:
                    return "SERIAL";

                case XgPortType.XGPORT_USB:
                    return "USB";

                case XgPortType.XGPORT_ALL:
                    return "ALL";

                case XgPortType.XGPORT_LOOPBACK:
                    return "LOOPBACK";

                default:
                    return "<UNKNOWN>";
            }

        }
    }
}
