using System;
using System.IO;
using System.Threading;
using TorteMex.Utility.Threading;
using USBIOCOMLib;

namespace TorteMex.FillLoaderEngine
{
	/// <summary>
	/// Fill transport over the USBIO driver for the USB radio with the given enumeration index.
	/// Construction reads its identity (device path, product name, serial number); Configure
	/// claims it (configuration, endpoints, reader thread) and Unconfigure gives it back. Open
	/// reports ready only for a configured device.
	/// </summary>
	public class USBTransport : IFillTransport, IDisposable
	{
		public const int XG_USB_CLASS = 255;
		public const int XFER_BUFFER_SIZE = 4096;
		public const int XFER_BUFFER_NUM = 8;
		public const int XFER_MAX_ERRORS = 3;
		public const int ERR_ALREADY_CONFIGURED = (int)USBIOCOM_ERR_CODES.USBIO_ERR_ALREADY_CONFIGURED;

		public string m_productName = "";
		public string m_serialNumber = "";

		protected int m_deviceIndex;
		protected string m_deviceId = "";
		protected ITransportStatus m_statusClient;
		protected AsyncCaller m_asyncCaller;
		protected USBIOInterface3Class m_pipeIn;
		protected USBIOInterface3Class m_pipeOut;
		protected Thread m_readThread;
		protected volatile bool m_stopReading = true;
		protected Semaphore m_readRsrc = new Semaphore(0, int.MaxValue);
		protected AutoResetEvent m_writeStatus = new AutoResetEvent(false);
		protected object m_writeLock = new object();
		protected int m_writeId;
		protected int m_writeErr;
		protected int m_xferCount;

		public USBTransport(int deviceIndex)
		{
			m_deviceIndex = deviceIndex;
			m_asyncCaller = AsyncCallerManager.GetAsyncCaller("USBTransport", new AsyncCaller.FatalityDel(ReportFatality));

			int err;
			USBIOInterface3Class usbIo = new USBIOInterface3Class();
			usbIo.OpenDevice(deviceIndex, out err);
			if (err == 0)
			{
				m_deviceId = usbIo.DevicePathName;
				Array desc = new byte[255];
				int descLen = desc.Length;
				usbIo.GetDeviceDescriptor(ref desc, ref descLen, ref err);
				if (err == 0)
				{
					USBDeviceDescriptor devDesc = new USBDeviceDescriptor((byte[])desc, descLen);
					m_productName = ReadString(usbIo, devDesc.ProductStringIndex);
					m_serialNumber = ReadString(usbIo, devDesc.SerialStringIndex);
				}
				usbIo.CloseDevice();
			}
		}

		/// <summary>
		/// The device path, which stays the same for a radio across enumerations.
		/// </summary>
		public string DeviceId
		{
			get { return m_deviceId; }
		}

		public bool IsConfigured
		{
			get { return !m_stopReading; }
		}

		private static string ReadString(USBIOInterface3Class usbIo, byte index)
		{
			int err = 0;
			Array desc = new byte[255];
			int descLen = desc.Length;
			usbIo.GetStringDescriptor(ref desc, ref descLen, index, USBStringDescriptor.LANGUAGE_ENGLISH, ref err);
			return (err == 0) ? new USBStringDescriptor((byte[])desc, descLen).ToString() : "";
		}

		/// <summary>
		/// Claims the radio: opens an OUT and an IN handle, selects the configuration holding the
		/// XG interface, binds its endpoints and starts writing and reading. Returns the USBIO
		/// status: 0, or ERR_ALREADY_CONFIGURED when the configuration was already set, mean
		/// success.
		/// </summary>
		public int Configure()
		{
			int err, cfgErr;
			m_pipeOut = new USBIOInterface3Class();
			m_pipeOut.OpenDevice(m_deviceIndex, out err);
			if (err != 0) return err;
			m_pipeIn = new USBIOInterface3Class();
			m_pipeIn.OpenDevice(m_deviceIndex, out err);
			if (err != 0) return err;

			USBInterfaceDescriptor ifcDesc;
			byte cfgIndex = ExtractConfig(out ifcDesc, out err);
			if (err != 0) return err;
			m_pipeOut.AddInterface(ifcDesc.InterfaceNumber, ifcDesc.AlternateSetting, XFER_BUFFER_SIZE, out err);
			if (err != 0) return err;
			m_pipeOut.SetConfiguration(cfgIndex, out cfgErr);
			if (cfgErr != 0 && cfgErr != ERR_ALREADY_CONFIGURED) return cfgErr;

			for (int i = 0; i < ifcDesc.NumberOfEndpoints; i++)
			{
				USBEndpointDescriptor ep = ifcDesc.GetEndpoint(i);
				bool isIn = (ep.Address & USBEndpointDescriptor.ADDR_IN_MSK) != 0;
				(isIn ? m_pipeIn : m_pipeOut).Bind(ep.Address, out err);
				if (err != 0) return err;
			}

			m_pipeOut.WriteStatusAvailable += new _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler(WriteStatusAvailable);
			m_pipeIn.ReadComplete += new _IUSBIOInterfaceEvents3_ReadCompleteEventHandler(ReadComplete);
			m_pipeOut.StartWriting(XFER_BUFFER_SIZE, XFER_BUFFER_NUM, XFER_MAX_ERRORS, 1, out err);
			if (err != 0) return err;

			m_writeErr = m_writeId = m_xferCount = 0;
			m_stopReading = false;
			m_readThread = new Thread(ReadThread);
			m_readThread.IsBackground = true;
			m_readThread.Start();
			return cfgErr;
		}

		/// <summary>
		/// Index of the first configuration with an interface of the XG class, and that interface.
		/// </summary>
		protected byte ExtractConfig(out USBInterfaceDescriptor ifcDesc, out int err)
		{
			err = 0;
			ifcDesc = null;
			Array desc = new byte[USBConfigDescriptor.TOTAL_LEN_MAX];
			int descLen = desc.Length;
			m_pipeOut.GetDeviceDescriptor(ref desc, ref descLen, ref err);
			int numConfigs = (err == 0) ? new USBDeviceDescriptor((byte[])desc, descLen).NumConfigurations : 0;
			for (byte cfg = 0; (cfg < numConfigs) && (err == 0); cfg++)
			{
				descLen = desc.Length;
				m_pipeOut.GetConfigurationDescriptor(ref desc, ref descLen, cfg, ref err);
				USBConfigDescriptor cfgDesc = new USBConfigDescriptor((byte[])desc, descLen);
				for (int i = 0; (err == 0) && (i < cfgDesc.NumberOfInterfaces); i++)
				{
					ifcDesc = cfgDesc.GetInterface(i);
					if ((ifcDesc != null) && (ifcDesc.Class == XG_USB_CLASS))
					{
						return cfg;
					}
				}
			}
			if (err == 0)
			{
				err = (int)USBIOCOM_ERR_CODES.USBIO_ERR_INTERFACE_NOT_FOUND;
			}
			return 255;
		}

		/// <summary>
		/// Gives the radio back: stops the reader, unbinds both endpoints, unconfigures and closes.
		/// </summary>
		public void Unconfigure()
		{
			int err;
			bool wasReading = !m_stopReading;
			m_stopReading = true;
			if (m_pipeIn != null)
			{
				m_pipeIn.StopReading();
				m_readRsrc.Release();
				if (m_readThread != null && wasReading)
				{
					m_readThread.Join(1000);
				}
				m_readThread = null;
				m_pipeIn.Unbind(out err);
				m_pipeIn.CloseDevice();
				m_pipeIn = null;
			}
			if (m_pipeOut != null)
			{
				m_pipeOut.AbortPipe(out err);
				m_pipeOut.StopWriting();
				m_pipeOut.Unbind(out err);
				m_pipeOut.UnconfigureDevice(out err);
				m_pipeOut.CloseDevice();
				m_pipeOut = null;
			}
		}

		protected void ReadComplete(object obj)
		{
			m_readRsrc.Release();
		}

		protected void WriteStatusAvailable(object obj)
		{
			m_pipeOut.GetWriteStatus(ref m_writeId, ref m_writeErr);
			m_writeStatus.Set();
		}

		/// <summary>
		/// Hands every block read to the status client; a read error other than "no data yet"
		/// while configured means the radio is gone.
		/// </summary>
		protected void ReadThread()
		{
			int err = 0;
			Array rxData = new byte[XFER_BUFFER_SIZE];
			m_pipeIn.StartReading(XFER_BUFFER_SIZE, XFER_BUFFER_NUM, XFER_MAX_ERRORS, ref err);
			while (!m_stopReading && (err == 0))
			{
				m_readRsrc.WaitOne();
				if (!m_stopReading)
				{
					int rxLen = XFER_BUFFER_SIZE;
					m_pipeIn.ReadData(ref rxData, ref rxLen, ref err);
					if (err == (int)USBIOCOM_ERR_CODES.USBIO_ERR_NO_DATA)
					{
						err = 0;
					}
					else if (err == 0 && rxLen > 0 && m_statusClient != null)
					{
						m_statusClient.ReceivedData_A((byte[])rxData, rxLen);
					}
				}
			}
			if (!m_stopReading && m_statusClient != null)
			{
				m_statusClient.TransportNotReady_A(EngineInitFailure.GeneralFailure, m_pipeIn.ErrorText(err));
			}
		}

		#region IFillTransport Members

		public ITransportStatus StatusClient
		{
			get { return m_statusClient; }
			set { m_statusClient = value; }
		}

		/// <summary>
		/// Writes in blocks of at most 4096 bytes (an XG frame's 12-byte header first, on its own)
		/// and waits until the driver reports the last block written. A failure throws
		/// IOException with the driver's text.
		/// </summary>
		public void Write(byte[] dataOut, int dataLength)
		{
			if (!IsConfigured)
			{
				throw new IOException("USB radio is not configured");
			}
			lock (m_writeLock)
			{
				int err = 0;
				int sent = 0;
				while ((sent < dataLength) && (err == 0) && (m_writeErr == 0))
				{
					int size = Math.Min(dataLength - sent, XFER_BUFFER_SIZE);
					if ((sent == 0) && (dataLength >= 12) && (dataOut[0] == 'X') && (dataOut[1] == 'G'))
					{
						size = 12;
					}
					Array block = new byte[size];
					Array.Copy(dataOut, sent, block, 0, size);
					m_pipeOut.WriteData(ref block, ++m_xferCount, out err);
					sent += size;
				}
				while ((err == 0) && (m_writeErr == 0) && (m_writeId < m_xferCount) && IsConfigured)
				{
					if (!m_writeStatus.WaitOne(5000))
					{
						err = (int)USBIOCOM_ERR_CODES.USBIO_ERR_TIMEOUT;
					}
				}
				if (err == 0)
				{
					err = m_writeErr;
				}
				if (err != 0)
				{
					throw new IOException(m_pipeOut.ErrorText(err));
				}
			}
		}

		public void Open()
		{
			if (IsConfigured)
			{
				m_statusClient.TransportReady_A(m_deviceId);
			}
			else
			{
				m_statusClient.TransportNotReady_A(EngineInitFailure.GeneralFailure, "USB radio is not configured");
			}
		}

		public void Open_A()
		{
			m_asyncCaller.AddInvocation(new AsyncCaller.AsyncDel(Open), new AsyncInput());
		}

		private void Open(AsyncInput ai)
		{
			Open();
		}

		/// <summary>
		/// The radio stays configured (Unconfigure gives it back); only the close is reported.
		/// </summary>
		public void Close()
		{
			if (m_statusClient != null)
			{
				m_statusClient.ShutdownComplete_A();
			}
		}

		public void Close_A()
		{
			if (m_asyncCaller != null)
			{
				m_asyncCaller.AddInvocation(new AsyncCaller.AsyncDel(Close), new AsyncInput());
			}
		}

		private void Close(AsyncInput ai)
		{
			Close();
		}

		public void ChangeCommParam(TransportParams paramEnum, object newValue)
		{
		}

		public long GetAdjustedTimeout(int initialTimeout)
		{
			return initialTimeout;
		}

		#endregion

		public void ReportFatality(string msg, string stack)
		{
			if (m_statusClient != null)
			{
				m_statusClient.FatalError_A(msg);
			}
		}

		#region IDisposable Members

		private bool disposed = false;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				disposed = true;
				if (disposing)
				{
					Unconfigure();
					if (m_asyncCaller != null)
					{
						AsyncCallerManager.RemoveAsyncCaller(m_asyncCaller.Name);
						m_asyncCaller = null;
					}
				}
			}
		}

		#endregion
	}
}
