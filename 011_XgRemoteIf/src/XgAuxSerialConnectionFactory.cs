using System;

using XgDriverIf;

namespace XgRemoteIf
{
    public class XgAuxSerialConnectionFactory
    {
        protected XgDriverIf.XgAuxSerialPortDriver serialPort;
        protected XgConnection xgConnStore;

        //-----------------------------------------------------------------------
        // Method: XgAuxSerialConnectionFactory - CONSTRUCTOR
        //
        // Purpose:
        //     Create the XgAuxSerialConnectionFactory instance by creating the
        //     the port driver interface.
        //
        // Calling Arguments:
        //     none
        //  
        // Return Value:
        //     none
        //-----------------------------------------------------------------------
        public XgAuxSerialConnectionFactory()
        {
            try
            {
                serialPort = new XgAuxSerialPortDriver();
            }
            catch (Exception e)
            {
                Console.WriteLine("XG Aux Serial Connection Factory: Unable to initialize the Aux Serial Port Driver");
                Console.WriteLine(" ERR: " + e.Message);

                throw new Exception("Unable to initialize the Aux Serial Port Driver");
            }
        }


        //-----------------------------------------------------------------------
        // Method: Open
        //
        // Purpose:
        //     Opens the aux serial port and forwards the commands it reports
        //     ready to send to the given connection.
        //
        // Calling Arguments:
        //     port - The port to open.
        //     xgConn - The connection used to send the forwarded commands.
        //
        // Return Value:
        //     The driver error enumeration indicating the operation results.
        //-----------------------------------------------------------------------
        public XgDriverIf.XgDriverError Open(XgDriverIf.XgPort port, XgConnection xgConn)
        {
            // Stays GeneralError only when xgConn is null; every other path takes the driver's
            // result.
            XgDriverIf.XgDriverError err = XgDriverError.GeneralError;
            
            if (xgConn != null)
            {
                xgConnStore = xgConn;

                // An already open port is reported as PortAlreadyOpen and is not reopened.
                if (port.Open == true)
                    err = XgDriverError.XGDEV_DEVICE_OPEN;
                else
                    err = serialPort.Open(port);
                // The handler is removed before it is attached, so it stays subscribed only once.
                serialPort.ReadyToSend -= new XgReadyToSendCommandHandler(CmdCallback);
                serialPort.ReadyToSend += new XgReadyToSendCommandHandler(CmdCallback);
            }

            return err;
        }



        //-----------------------------------------------------------------------
        // Method: CmdCallback
        //
        // Purpose:
        //     Sends a command reported by the port driver over the stored
        //     connection without blocking.
        //
        // Calling Arguments:
        //     transfer - The command to send.
        //
        // Return Value:
        //     none
        //-----------------------------------------------------------------------
        public void CmdCallback(XgTransfer transfer)
        {
            // A null transfer is dropped quietly. Anything else needs Open to have run first,
            // since xgConnStore stays null until then.
            if (transfer != null)
            {
                xgConnStore.SendCommandAsync(transfer);
            }

            return;
        }

        //-----------------------------------------------------------------------
        // Method: Send
        //
        // Purpose:
        //    Sends the remote interface info to the port driver if the info has 
        //    been request from the port driver.
        //
        // Calling Arguments:
        //    interface info
        //
        // Return Value:
        //     none
        //-----------------------------------------------------------------------
        public void Send(byte[] info)
        {
            // The driver gets the whole array once, when it holds at least one byte. An empty
            // array sends nothing, and a null array throws.
            for (int i = 0; i < info.Length; i++)
            {
                if (i == 0)
                {
                    serialPort.SendData(info);
                }
            }

            return;

        }//end method: Send  

    }//end class: XgAuxSerialConnectionFactory

}
