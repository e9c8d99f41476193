using System;
using System.Collections;

using XgDriverIf;

/// <summary>
/// General USB interface for control and reprogram of the Xg
/// </summary>
namespace XgRemoteIf
{
    /// <summary>
    /// The device is passed by ref, so a handler can replace the XgPort the driver sees.
    /// </summary>
    public delegate void XgPortListChanged(ref XgDriverIf.XgPort device, XgPortEventAction action);

    public class XgConnectionFactory
    {

        public event XgPortListChanged ChangeEvent;

        protected XgDriverIf.XgSerialPortFactory serialPorts;
        protected XgDriverIf.XgUsbPortFactory usbPorts;
        protected XgDriverIf.XgLoopbackPortFactory lbPorts;

        //-----------------------------------------------------------------------
        // Method: XgConnectionFactory - PUBLIC CONSTRUCTOR
        //
        // Purpose:
        //     Constructor for XgConnectionFactory - create the port drivers 
        //      and indicate the objects used to access the USB interface.
        //
        // Calling Arguments:
        //     None
        //  
        // Return Value:
        //     None
        //-----------------------------------------------------------------------
        public XgConnectionFactory()
        {
            Initialize();

            // Handle changes to the ports available
            serialPorts.ChangeEvent += new XgDriverIf.XgPortListChanged(PortListChanged);
            if (usbPorts != null)
                usbPorts.ChangeEvent += new XgDriverIf.XgPortListChanged(PortListChanged);
        }


        //-----------------------------------------------------------------------
        // Method: Initialize - PROTECTED virtual
        //
        // Purpose:
        //     Virtual function to create the port drivers - intended to be 
        //      overridden by a derived class.
        //
        // Calling Arguments:
        //     None
        //  
        // Return Value:
        //     None
        //-----------------------------------------------------------------------
        protected virtual void Initialize()
        {
            
            // Each serial or loopback failure is logged and rethrown as a plain Exception that
            // carries only a message. The inner exception is dropped, and the factories after the
            // failing one are never created. A USB failure is logged and leaves USB disabled.
            try
            {
                serialPorts = new XgSerialPortFactory();
            }
            catch (Exception e)
            {
                Console.WriteLine("XG Connection factory: Unable to initialize the Serial Port Factory");
                Console.WriteLine(" ERR: " + e.Message);

                throw new Exception("Unable to initialize the Serial Port Factory");
            }
            try
            {
                // A USB factory failure leaves usbPorts null, disabling USB only.
                usbPorts = new XgUsbPortFactory();
            }
            catch (Exception e)
            {
                Console.WriteLine("XG Connection factory: Unable to initialize the USB Port Factory");
                Console.WriteLine(" ERR: " + e.Message);

                Console.WriteLine("USB driver not installed - USB Comms disabled");
            }

            try
            {
                lbPorts = new XgLoopbackPortFactory();
            }
            catch (Exception e)
            {
                Console.WriteLine("XG Connection factory: Unable to initialize the Loopback Port Factory");
                Console.WriteLine(" ERR: " + e.Message);

                throw new Exception("Unable to initialize the Loopback Port Factory");
            }
        }//end method: Initialize


        //-----------------------------------------------------------------------
        // Method: GetPorts - PUBLIC virtual
        //
        // Purpose:
        //      Returns the list of port ids matching the XgPortType
        //
        // Calling Arguments:
        //     type - port type for which to return port ids
        //  
        // Return Value:
        //     A list of all ports
        //-----------------------------------------------------------------------
        public virtual ArrayList GetPorts(XgPortType type)
        {
            ArrayList list = new ArrayList(0);

            lock (this)
            {
                // CompositeUsb collects USB ports plus serial ports, and logs the Bluetooth
                // notice. Loopback ports are returned only when asked for directly.
                if ((type == XgPortType.XGPORT_USB) || (type == XgPortType.CompositeUsb))
                {
                    if (usbPorts != null)
                    {
                        list.AddRange(usbPorts.Ports);
                    }
                }

                // Not supported - added log in case XgRemote is ever updated to support
                // adding Bluetooth or Composite port types.
                if ((type == XgPortType.XGPORT_BLUETOOTH) || (type == XgPortType.CompositeUsb))
                {
                    Console.WriteLine("NOT SUPPORTED: Bluetooth ports");
                }

                if ((type == XgPortType.XGPORT_SERIAL) || (type == XgPortType.CompositeUsb))
                {
                    if (serialPorts != null)
                    {
                        list.AddRange(serialPorts.Ports);
                    }
                }

                if (type == XgPortType.XGPORT_LOOPBACK)
                {
                    if (lbPorts != null)
                    {
                        list.AddRange(lbPorts.Ports);
                    }

                }
            }//end lock

            return list;

        }//end method: GetPorts


        //-----------------------------------------------------------------------
        // Method: Open - PUBLIC virtual
        //
        // Purpose:
        //     Opens a port driver and returns the resulting XgConnection object
        //       for the port.
        //
        // Calling Arguments:
        //     port - XgPort object for the port to open
        //     conn - receives the XgConnection for the opened port
        //  
        // Return Value:
        //     XgRemoteError - The error enumeration indicating the operation
        //      results.  An XgConnection object is returned by reference.
        //-----------------------------------------------------------------------
        public virtual XgRemoteError Open(XgPort port, ref XgConnection conn)
        {
            // Stays GeneralError for a null port, an unlisted port type, or an exception during
            // the driver open.
            XgRemoteError err = XgRemoteError.GeneralError;
            XgPortDriver driver = null;

            lock (this)
            {
                if (port != null)
                {
                    try
                    {
                        // Unlisted types, Bluetooth and CompositeUsb included, fall to default and
                        // report GeneralError.
                        switch (port.PortType)
                        {
                            // Serial Port
                            case XgPortType.XGPORT_SERIAL:
                                if (serialPorts != null)
                                    err = XgConnection.XlateDriverError(serialPorts.Open(port, ref driver));
                                else
                                    err = XgRemoteError.PortOpenFailed;
                                break;

                            // USB
                            case XgPortType.XGPORT_USB:
                                if (usbPorts != null)
                                    err = XgConnection.XlateDriverError(usbPorts.Open(port, ref driver));
                                else
                                    err = XgRemoteError.PortOpenFailed;
                                break;


                            case XgPortType.XGPORT_LOOPBACK:
                                if (lbPorts != null)
                                    err = XgConnection.XlateDriverError(lbPorts.Open(port, ref driver));
                                else
                                    err = XgRemoteError.PortOpenFailed;
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is swallowed. err keeps its last value, so the caller sees
                        // GeneralError unless the driver's result was already stored.
                        Console.WriteLine("XgConnectionFactory->Open failed");
                        Console.WriteLine("ERR: " + e.Message);
                    }
                }

                // Create a new connection and store the info
                if (err == XgRemoteError.None)
                    conn = new XgConnection(driver);

            }//end lock

            return err;

        }//endd method: Open


        //-----------------------------------------------------------------------
        // Method: PortListChanged - PRIVATE
        //
        // Purpose:
        //     Propagates the port list changed event.
        //
        // Calling Arguments:
        //     device - XgPort for the change event
        //     action - XgPortEventAction indicating add/delete
        //  
        // Return Value:
        //     None
        //-----------------------------------------------------------------------
        private void PortListChanged(ref XgPort device, XgPortEventAction action)
        {
            // Dropped if no listener is attached.
            if (ChangeEvent != null)
                ChangeEvent(ref device, action);

        }//end method: PortListChanged

        
    }//end class: XgConnectionFactory
}
