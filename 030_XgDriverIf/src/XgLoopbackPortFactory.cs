using System.Collections;





namespace XgDriverIf
{
	/// <summary>
	/// Port factory for the loopback port.
	/// </summary>
	public class XgLoopbackPortFactory : XgPortFactory
    {
        public XgLoopbackPortFactory() : base(XgPortType.XGPORT_LOOPBACK)
        {

        }
   
        /// <summary>
        /// Build a list of all available driver ports.  
        /// This function should be called after the Factory constructor has been called.
        /// </summary>
        /// <returns>XgDriverError.XGDEV_SUCCESS if successful.</returns>
        protected override XgDriverError SubclassQueryPorts()
        {
            XgDriverError   devError = XgDriverError.XGDEV_SUCCESS;
            // The list is rebuilt on each query and always holds exactly one loopback port.
            portList = new ArrayList(0);

            portList.Add(new XgLoopbackPort());

            return (devError);
        }

        /// <summary>
        /// Open the driver port.  This function should be called after QueryPorts() function is called
        /// and the port of interest is selected.  
        /// </summary>
        /// <param name="port">Port to open.</param> 
        protected override XgDriverError SubclassOpen(XgPort port, ref XgPortDriver portDriver)
        {
            XgDriverError err = XgDriverError.XGDEV_SUCCESS;
  
            // Rejects ports of another type and ports already open, so a port gets at most one
            // driver at a time.
            if (port.PortType != XgPortType.XGPORT_LOOPBACK)
            {
                err = XgDriverError.XGDEV_WRONG_TYPE;
            }
            else if (port.Open)
            {
                err = XgDriverError.XGDEV_DEVICE_OPEN;
            }
            else
            {
                // A new driver is created for each open, since a driver's receive thread can only
                // be started once.
                portDriver = new XgLoopbackPortDriver(this);

                err = portDriver.Open(port);
                
                if (err == XgDriverError.XGDEV_SUCCESS)
                {
                    // Marks the matching list entry by reference; port and the entry are normally
                    // the same object, so port.Open below repeats the same flag.
                    for (int i = 0; i < portList.Count; i++)
                    {
                        if (port == portList[i] as XgLoopbackPort)
                        {
                            (portList[i] as XgLoopbackPort).Open = true;
                            break;
                        }
                    }

                    port.Open = true;
                }
            }

            return(err);
        }

       
        protected override XgDriverError SubclassPortClosed(XgPortDriver port)
        {
            // Only an open driver has an ActivePort to mark closed; for a driver that is not open,
            // nothing changes.
            if (port.IsOpen)
            {
                for (int i = 0; i < portList.Count; i++)
                {
                    if (port.ActivePort == portList[i] as XgLoopbackPort)
                    {
                        (portList[i] as XgLoopbackPort).Open = false;
                        break;
                    }
                }

                port.ActivePort.Open = false;
            }

            return(XgDriverError.XGDEV_SUCCESS);
        }
	}
}
