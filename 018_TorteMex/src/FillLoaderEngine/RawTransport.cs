/*
 * Acts as a transport with no real link. Open reports ready, with the stored remote address,
 * through the status client's TransportReady_A, and Close reports ShutdownComplete_A.
 * GetAdjustedTimeout scales timeouts by m_timeoutScaleFactor. Fatal failures from its AsyncCaller
 * reach the client once at most, guarded by a lock and a flag.
 */
using System;
using TorteMex.Utility.Threading;

namespace TorteMex.FillLoaderEngine
{
	public class RawTransport : IFillTransport, IDisposable
	{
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
			if (!disposed)
			{
				disposed = true;
				
				// release managed resources
				if (disposing)
				{
					if ( m_asyncCaller != null )
					{
						AsyncCallerManager.RemoveAsyncCaller(m_asyncCaller.Name);
						m_asyncCaller = null;
					}
				}
				// no unmanaged resources to release in this class
			}
		}

		#endregion

		protected AsyncCaller			m_asyncCaller;
		protected ITransportStatus		m_statusClient;
		protected double				m_timeoutScaleFactor = 1.0;
		/// <summary>
		/// Set under m_fatalErrorLockObject the first time a fatality is reported, so any later
		/// fatalities are not forwarded.
		/// </summary>
		protected bool					m_fatalErrorReported = false;
		protected object				m_fatalErrorLockObject = new Object();
        /// <summary>
        /// Stays empty unless the string constructor is used. Open hands this value to
        /// TransportReady_A.
        /// </summary>
        protected string				m_remoteAddress = String.Empty;

		public RawTransport()
		{
			m_asyncCaller = AsyncCallerManager.GetAsyncCaller("RawTransport", new TorteMex.Utility.Threading.AsyncCaller.FatalityDel(ReportFatality));
		}

		public RawTransport(string remoteAddress) : this()
		{
			m_remoteAddress = remoteAddress;
		}

		#region IFillTransport Members

		public ITransportStatus StatusClient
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

		public void Write(byte[] dataOut,int dataLength)
		{
		}

		public void Open()
		{
			// StatusClient must be set before Open runs, because it is used here without a null
			// check.
			m_statusClient.TransportReady_A(m_remoteAddress);
		}

		public void Open_A()
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(Open);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput());
		}

		private void Open(AsyncInput ai)
		{
			Open();
		}

		public virtual void Close()
		{
			m_statusClient.ShutdownComplete_A();
		}

		public virtual void Close_A()
		{
			// After Dispose, m_asyncCaller is null, so this call queues nothing.
			if ( m_asyncCaller != null )
			{
				AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(Close);
				m_asyncCaller.AddInvocation(asyncDel, new AsyncInput());
			}
		}

		virtual protected void Close(AsyncInput ai)
		{
			Close();
		}

		public void ChangeCommParam(TransportParams paramEnum,object newValue)
		{
		}

		public long GetAdjustedTimeout(int initialTimeout)
		{
			long ret = initialTimeout;
			// Short timeouts are scaled as a whole; from 30000 up, only a fixed 3000 margin is
			// scaled and added. For example, with a factor of 2.0, 10000 gives 20000 and 40000
			// gives 46000.
			if (initialTimeout < 30000)
			{
				ret = Convert.ToInt64(m_timeoutScaleFactor * initialTimeout);
			}
			else
			{
				ret = initialTimeout + Convert.ToInt64(m_timeoutScaleFactor * 3000);
			}

			return ret;
		}

		public void ReportFatality(string msg, string stack)
		{
			if (m_statusClient != null)
			{
				// The lock makes the check and the set happen as one step, so two threads cannot
				// both forward an error.
				lock (m_fatalErrorLockObject)
				{
					if (!m_fatalErrorReported)
					{
						m_fatalErrorReported = true;
						m_statusClient.FatalError_A(msg);
					}
				}
			}
		}

		#endregion
	}
}
