using System;

namespace ManagedRadioConn
{
	public class ManagedRadioConn : MarshalByRefObject, IManagedRadioCon, IDisposable
	{
		/// <summary>
		/// The same size goes to both allocation and delete, so the two must stay equal.
		/// </summary>
		private const uint RadioConnWrapperSize = 56u;

		private int _exitprogrammodenumber;

		private IntPtr _personalityObject;

		public unsafe RadioConnWrapper* connwrapper;

		public string RadioSerialNumber;

		public string RadioType;

		public string FirmwareVersion;

		public string PersVer;

		public string PersName;

		public string RPMVersion;

		public string AudioList;

		public string Flashsize;

		public double dTxMax;

		public double dTxMin;

		public double dRxMax;

		public double dRxMin;

		public int ExitProgramModeNumber
		{
			get { return _exitprogrammodenumber; }
			set { _exitprogrammodenumber = value; }
		}

		public IntPtr CPersonalityObject
		{
			get { return _personalityObject; }
			set { _personalityObject = value; }
		}

		public event EventHandler<int> ReportProgress;

		public unsafe ManagedRadioConn()
		{
			RadioConnWrapper* memory = (RadioConnWrapper*)Module1.@new(RadioConnWrapperSize);
			bool constructed = false;
			RadioConnWrapper* wrapper;
			try
			{
				// A null allocation skips construction and leaves connwrapper null.
				wrapper = memory != null ? Module1.ConstructRadioConnWrapper(memory) : null;
				constructed = true;
			}
			finally
			{
				// Frees the block only when construction threw, so a failed native constructor
				// does not leave the allocation behind.
				if (!constructed)
				{
					Module1.delete(memory, RadioConnWrapperSize);
				}
			}
			connwrapper = wrapper;
		}

		private void ReleaseResources()
		{
		}

		public unsafe bool CloseConnection()
		{
			return Module1.CloseRadioConnection(connwrapper) != 0;
		}

		public virtual void ReportProgressRadioWrite(int progress)
		{
			// Handlers receive a null sender, so they must not rely on it.
			ReportProgress?.Invoke(null, progress);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
