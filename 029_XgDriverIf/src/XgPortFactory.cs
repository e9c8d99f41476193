/*
 * Declares the abstract factory that lists the ports of one type, opens drivers for them and is
 * told when drivers close. Each operation locks the factory instance and calls a Subclass hook.
 * Any exception becomes a console message and a default error code. Reading Ports runs the query
 * again on every access and returns the shared list itself. Subclasses report ports that appear or
 * disappear through ChangeEvent.
 */
using System;
using System.Collections;

namespace XgDriverIf
{
	public enum XgDriverError
	{
		XGDEV_SUCCESS = 0,
		XGDEV_QUERY_FAIL,
		XGDEV_DEVICE_OPEN,
		XGDEV_NO_DEVICE,
		XGDEV_NO_SUCH_DEVICE,
		XGDEV_WRONG_TYPE,
		XGDEV_BAD_DEVICE,
		XGDEV_OPEN_FAIL,
		XGDEV_NOT_OPEN,
		XGDEV_NO_CALLBACK,
		XGDEV_WRITE_FAIL,
		XGDEV_READ_FAIL,
        XGDEV_DEMO_EXPIRED,
        // Errors 011 reports that have no XGDEV code; XgConnection.XlateDriverError maps them.
        GeneralError = XGDEV_DEMO_EXPIRED + 1,
        SendFailed,
        BytesTxError
	}

	/// <summary>
	/// The port is passed by ref, so a handler can replace the reference. The raise methods pass
	/// their own parameter, so a replacement never reaches the factory.
	/// </summary>
	public delegate void XgPortListChanged( ref XgPort device, XgPortEventAction action );

    public enum XgPortEventAction
	{
		XG_PORT_EVENT_ADDED = 0,
		XG_PORT_EVENT_REMOVED,
	}

	public abstract class XgPortFactory
	{
		public event XgPortListChanged	ChangeEvent;

		/// <summary>
		/// SubclassQueryPorts fills this list. Open matches against it with Contains, which calls
		/// XgPort.Equals, so ports match by type and string rather than by reference.
		/// </summary>
		protected ArrayList	portList;
		protected XgPortType portType = XgPortType.XGPORT_INVALID;

		protected XgPortFactory( XgPortType type )
		{
			portList = new ArrayList();
			portType = type;
		}

		public XgPortType PortType
		{
			get { return portType; }
		}

		/// <summary>
		/// The error code returned by the query is discarded, so a failed query still returns the
		/// list as it last stood.
		/// </summary>
		public ArrayList Ports
		{
			get
			{
				QueryPorts();
				return portList;
			}
		}

		/// <summary>
		/// Returns XGDEV_DEVICE_OPEN if the port is flagged open. It returns XGDEV_NO_DEVICE if the
		/// list is empty, the port is not listed, or the hook throws. In all other cases it returns
		/// what SubclassOpen returns. A null port throws before any check.
		/// </summary>
		public XgDriverError Open( XgPort port, ref XgPortDriver portDriver )
		{
			XgDriverError 	err = XgDriverError.XGDEV_NO_DEVICE;

			if( port.Open == true )
				err = XgDriverError.XGDEV_DEVICE_OPEN;
			else
			{
				lock( this )
				{
					try
					{
						if( portList != null && portList.Count > 0 && portList.Contains( port ) == true )
							err = SubclassOpen( port, ref portDriver );
					}
					catch( Exception e )
					{
						Console.WriteLine( "XgPortFactory::Open failed" );
						Console.WriteLine( "ERR: " + e.Message );
					}
				}

				// On any failure, a driver left in portDriver is closed outside the lock, even one
				// the caller passed in.
				if( err != XgDriverError.XGDEV_SUCCESS && portDriver != null )
						portDriver.Close();
			}

			return err;
		}

		protected XgDriverError QueryPorts()
		{
			XgDriverError	err = XgDriverError.XGDEV_NO_DEVICE;

			lock( this )
			{
				try
				{
					err = SubclassQueryPorts();
				}
				catch( Exception e )
				{
					Console.WriteLine( "XgPortFactory::QueryPorts failed" );
					Console.WriteLine( "ERR: " + e.Message );
				}
			}

			return err;
		}

		/// <summary>
		/// Hands a driver to the subclass hook under the same lock as Open and QueryPorts. It
		/// returns XGDEV_NO_DEVICE if the hook throws.
		/// </summary>
		public XgDriverError PortClosed( XgPortDriver port )
		{
			XgDriverError	err = XgDriverError.XGDEV_NO_DEVICE;

			lock( this )
			{
				try
				{
					err = SubclassPortClosed( port );
				}
                catch (Exception e)
                {
                    Console.WriteLine("XgPortFactory::PortClosed failed");
                    Console.WriteLine("ERR: " + e.Message);
                }
			}

			return err;
		}

		protected void RaiseDeviceAddedEvent( XgPort device )
		{
			if( ChangeEvent != null )
                ChangeEvent(ref device, XgPortEventAction.XG_PORT_EVENT_ADDED);
		}

		protected void RaiseDeviceRemovedEvent( XgPort device )
		{
			if( ChangeEvent != null )
                ChangeEvent( ref device, XgPortEventAction.XG_PORT_EVENT_REMOVED );
		}

		protected abstract XgDriverError SubclassOpen( XgPort port, ref XgPortDriver portDriver );
        protected abstract XgDriverError SubclassQueryPorts();
        protected abstract XgDriverError SubclassPortClosed(XgPortDriver port);
    }
}
