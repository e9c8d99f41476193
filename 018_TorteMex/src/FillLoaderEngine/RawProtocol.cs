/*
 * Sits between one transport and one protocol status client and passes data through unchanged:
 * transport events go up to the client, and client commands go down to the transport. Each
 * operation has three forms: a direct method, an _A method that queues it on this object's
 * AsyncCaller, and a private AsyncInput overload that unpacks the queued argument array and calls
 * the direct method. The constructor makes this object the transport's status client. StatusClient
 * is set separately. Initialize and Shutdown only queue the transport's Open_A and Close_A, so the
 * results arrive later as TransportReady and ShutdownComplete.
 */
using System;
using TorteMex.Utility.Threading;

namespace TorteMex.FillLoaderEngine
{
	public class RawProtocol : IFillProtocol, IDisposable, ITransportStatus
	{
		protected AsyncCaller		m_asyncCaller;
		protected IFillTransport	m_fillTransport;
		protected IProtocolStatus	m_statusClient;

		public RawProtocol(IFillTransport transportToUse)
		{
			// Gets the AsyncCaller registered under "CRawProtocol". Dispose later removes it by
			// that same name, and ReportFatality receives fatal failures of queued calls.
			m_asyncCaller		= AsyncCallerManager.GetAsyncCaller("CRawProtocol", new AsyncCaller.FatalityDel(ReportFatality));
			m_fillTransport		= transportToUse;
			// Once this is set, the transport's ready, data, shutdown and error callbacks come to
			// the ITransportStatus methods below.
			m_fillTransport.StatusClient = this;
		}

		#region ITransportStatus Members

		public void TransportNotReady(EngineInitFailure reason, string infoText)
		{
			m_statusClient.ProtocolNotReady_A(reason, infoText);
		}

		public void TransportNotReady_A(EngineInitFailure reason, string infoText)
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(TransportNotReady);
            // Arguments are packed in the order reason, then infoText. The private overload casts
            // them back by index 0 and 1, so both places must keep the same order.
            m_asyncCaller.AddInvocation(asyncDel, new AsyncInput(new object[] { reason, infoText }));
		}

		private void TransportNotReady(AsyncInput ai)
		{
			TransportNotReady((EngineInitFailure)ai[0], (string)ai[1]);
		}


		public void ReceivedData(byte[] dataIn,int dataLength)
		{
			// The client gets its own array of exactly dataLength bytes, so later changes to
			// dataIn do not reach it. Array.Copy throws if dataLength is larger than dataIn.
			byte[] dataCopy = new byte[dataLength];
			Array.Copy(dataIn, dataCopy, dataLength);

			if (m_statusClient != null)
			{
				m_statusClient.ReceivedData(dataCopy, dataLength);
			}
		}

		public void ReceivedData_A(byte[] dataIn,int dataLength)
		{
			// The copy is taken before queuing because the call runs later. Without it, the queued
			// call would read whatever dataIn holds at that time.
			byte[] dataCopy = new byte[dataLength];
			Array.Copy(dataIn, dataCopy, dataLength);
			
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(ReceivedData);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput(new object[]{ dataCopy, dataLength } ));
		}

		private void ReceivedData(AsyncInput ai)
		{
			ReceivedData((byte[])ai[0], (int)ai[1]);
		}

		/// <summary>
		/// strRemoteAddr is accepted for the interface but is not passed on to the client.
		/// </summary>
		public void TransportReady(string strRemoteAddr)
		{
			if (m_statusClient != null )
			{
				m_statusClient.ProtocolReady();
			}
		}

		public void TransportReady_A(string strRemoteAddr)
		{
			AsyncCaller.AsyncDel d = new AsyncCaller.AsyncDel(TransportReady);
			m_asyncCaller.AddInvocation(d, new AsyncInput(new object[]{strRemoteAddr} ));
		}

		private void TransportReady(AsyncInput ai)
		{
			TransportReady((string)ai[0]);
		}
		
		public void ShutdownComplete()
		{
			if ( m_statusClient != null)
			{
				m_statusClient.ShutdownComplete_A();
			}
		}

		public void ShutdownComplete_A()
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(ShutdownComplete);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput());
		}

		private void ShutdownComplete(AsyncInput ai)
		{
			ShutdownComplete();
		}

		/// <summary>
		/// Reports the error to the client, then closes the transport directly rather than through
		/// Close_A.
		/// </summary>
		public void FatalError(string infoText)
		{
			if ( m_statusClient != null)
			{
				m_statusClient.FatalError_A(infoText);
			}

			if ( m_fillTransport != null )
			{
				m_fillTransport.Close();
			}
		}

		public void FatalError_A(string infoText)
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(FatalError);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput(new object[]{infoText} ));
		}

		private void FatalError(AsyncInput ai)
		{
			FatalError((string)ai[0]);
		}

		#endregion

		#region IFillProtocol Members

		public IProtocolStatus StatusClient
		{
			get
			{
				return m_statusClient;
			}
			set
			{
				m_statusClient = value;
			}
		}

		public ProtocolType Protocol
		{
			get
			{
				return ProtocolType.Raw;
			}
		}

		public IFillTransport XPort
		{
			get
			{
				return m_fillTransport;
			}
		}

		public long GetAdjustedTimeout(int initialTimeout)
		{
			return m_fillTransport.GetAdjustedTimeout(initialTimeout);
		}

		/// <summary>
		/// SendComplete is called whether or not the write succeeds. If Write throws, the result
		/// becomes FAILURE and the exception message replaces "Success".
		/// </summary>
		public void Send(byte[] dataToSend, int dataLength)
		{
			ProtocolSendResult sendResult = ProtocolSendResult.SUCCESS;
			string  strResult = "Success";
			try
			{
				m_fillTransport.Write(dataToSend, dataLength);
			}
			catch (Exception e)
			{
				sendResult = ProtocolSendResult.FAILURE;
				strResult = e.Message;
			}
			
			m_statusClient.SendComplete(sendResult, strResult);
		}

		public void Send_A(byte[] dataToSend, int dataLength)
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(Send);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput(new object[]{ dataToSend, dataLength } ));
		}

		private void Send(AsyncInput ai)
		{
			Send((byte[])ai[0], (int)ai[1]);
		}

		public void Initialize()
		{
			m_fillTransport.Open_A();
		}

		public void Initialize_A()
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(Initialize);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput());
		}

		private void Initialize(AsyncInput ai)
		{
			Initialize();
		}

		public void Shutdown()
		{
			m_fillTransport.Close_A();
		}

		public void Shutdown_A()
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(Shutdown);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput());
		}

		private void Shutdown(AsyncInput ai)
		{
			Shutdown();
		}


		#endregion

		/// <summary>
		/// The AsyncCaller calls this when a queued invocation fails fatally. Only msg reaches the
		/// client; stack is dropped.
		/// </summary>
		public void ReportFatality(string msg, string stack)
		{
			if (m_statusClient != null)
			{
				m_statusClient.FatalError_A(msg);
			}
		}

		#region IDisposable Members

		private bool disposed = false;  // true iff disposed or disposing has been called.

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
		protected virtual void Dispose(bool disposing)
		{
			// The flag makes a second Dispose call do nothing.
			if (!disposed)
			{
				disposed = true;
				
				// release managed resources
				if (disposing)
				{
					if ( m_asyncCaller != null )
					{
						// The caller is removed by name and the field is cleared, so it is
						// released only once.
						AsyncCallerManager.RemoveAsyncCaller(m_asyncCaller.Name);
						m_asyncCaller = null;
					}
				}
				// no unmanaged resources to release in this class
			}
		}

		#endregion
	}
}
