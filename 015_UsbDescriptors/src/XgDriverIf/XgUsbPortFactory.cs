#region Developer Notes
/**
 *  Xg Port Factory
 *  
 *  Implements a "port" management element that detects and configures port object.
 */
#endregion
#region Namespaces
using System;
using System.Collections;
using USBIOCOMLib;
#endregion
namespace XgDriverIf
{
    /// <summary>
    /// Keeps portList in line with the attached devices for the XG GUID. On each plug notification
    /// it builds a fresh list and compares it with portList by Equals, which goes by device path,
    /// to raise added and removed events. Open state is tracked separately by matching ToString
    /// text.
    /// </summary>
    public class XgUsbPortFactory : XgPortFactory
    {
        /// <summary>
        /// A single handle used for enumeration and plug notifications; it is not opened as a
        /// device.
        /// </summary>
        protected USBIOInterface3Class usbEnum;

        /// <summary>
        /// Hooks plug and unplug notifications for the XG interface GUID and fills the list from a
        /// first enumeration.
        /// </summary>
        public XgUsbPortFactory() : base(XgPortType.XGPORT_USB)
        {
            int err = 0;

            usbEnum = new USBIOInterface3Class();
            usbEnum.PnPAddNotification += new _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler(PnPAddNotification);
            usbEnum.PnPRemoveNotification += new _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler(PnPRemoveNotification);
            usbEnum.EnablePnPNotification(XgUsbPort.XG_USB_GUID, out err);
            // The first list is built after the notification handlers are attached.
            portList = QueryUsbPorts();
        }

        /*
         * 
         *  PROTECTED METHODS
         * 
         */

        protected override XgDriverError SubclassQueryPorts()
        {
            // no additional processing required
            return XgDriverError.XGDEV_SUCCESS;
        }

        /// <summary>
        /// EnumerateDevices puts the device count in index. Each position from 0 to count-1 becomes
        /// a new XgUsbPort, whose constructor opens that device to read its descriptors. An
        /// exception is logged and the ports built so far are returned.
        /// </summary>
        protected ArrayList QueryUsbPorts()
        {
            int index = 0;
            ArrayList newPortList = new ArrayList(0);

            try
            {
                usbEnum.EnumerateDevices(XgUsbPort.XG_USB_GUID, out index);
                if (index >= 0)
                {
                    for (int i = 0; i < index; i++)
                    {
                        newPortList.Add(new XgUsbPort(i));
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("XgUSBPortFactory->QueryPorts failed");
                Console.WriteLine("ERR: " + e.Message);
            }
            return newPortList;
        }

        protected override XgDriverError SubclassOpen(XgPort port, ref XgPortDriver portDriver)
        {
            XgDriverError retVal = XgDriverError.XGDEV_SUCCESS;
            if (port.PortType != XgPortType.XGPORT_USB)
            {
                retVal = XgDriverError.XGDEV_WRONG_TYPE;
            }
            else
            {
                // Refuses a port already marked open or in use, without creating a driver.
                if (port.Open || ((XgUsbPort)port).InUse)
                {
                    retVal = XgDriverError.XGDEV_DEVICE_OPEN;
                }
                else
                {
                    portDriver = new XgUsbPortDriver(this);
                    retVal = portDriver.Open(port);
                    if (retVal == XgDriverError.XGDEV_SUCCESS)
                    {
                        int matchIndex;
                        // Matched by ToString, the product and serial text, so the listed entry is
                        // flagged even when port is a different object for the same device.
                        for(matchIndex = 0; matchIndex < portList.Count; matchIndex++)
                        {
                            if(port.ToString() == ((XgPort)portList[matchIndex]).ToString())
                            {
                                ((XgPort)portList[matchIndex]).Open = true;
                                break;
                            }
                        }
                        port.Open = true;
                    }
                }
            }

            return retVal;
        }

        protected override XgDriverError SubclassPortClosed(XgPortDriver port)
        {
            // Only a driver that still reports open clears the flags; otherwise the call just
            // returns success.
            if (port.IsOpen)
            {
                int matchIndex;
                for (matchIndex = 0; matchIndex < portList.Count; matchIndex++)
                {
                    if (port.ActivePort.ToString() == ((XgPort)portList[matchIndex]).ToString())
                    {
                        ((XgPort)portList[matchIndex]).Open = false;
                        break;
                    }
                }
                port.ActivePort.Open = false;
            }
            return XgDriverError.XGDEV_SUCCESS;
        }

        /// <summary>
        /// Rebuilds the list, drops every entry already in portList, appends the rest and raises an
        /// added event for each one.
        /// </summary>
        protected void PnPAddNotification(Object usbio)
        {
            ArrayList newList = QueryUsbPorts();
            int i = 0;

            while (i < newList.Count)
            {
                if (newList[i] != null)
                {
                    // Removing at i without advancing leaves i pointing at the element that moved
                    // into that slot.
                    if (portList.Contains(newList[i]))
                    {
                        // Just remove the match
                        newList.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            if (newList.Count > 0)
            {
                portList.AddRange(newList);
                for (i = 0; i < newList.Count; i++)
                {
                    RaiseDeviceAddedEvent((XgPort)newList[i]);
                }
            }
        }

        /// <summary>
        /// Works on a copy of portList and drops every entry still present in a fresh enumeration.
        /// What is left was unplugged: each is removed from portList and reported.
        /// </summary>
        protected void PnPRemoveNotification(Object usbio)
        {
            ArrayList newList = QueryUsbPorts();
            ArrayList oldList = new ArrayList(portList);
            int i = 0;

            while (i < oldList.Count)
            {
                if (oldList[i] != null)
                {
                    if (newList.Contains(oldList[i]))
                    {
                        // Just remove the match
                        oldList.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            if (oldList.Count > 0)
            {
                for (i = 0; i < oldList.Count; i++)
                {
                    // ArrayList.Remove uses Equals, so it removes the first entry with the same
                    // path.
                    portList.Remove(oldList[i]);
                    RaiseDeviceRemovedEvent((XgPort)oldList[i]);
                }
            }
        }
    }
}
