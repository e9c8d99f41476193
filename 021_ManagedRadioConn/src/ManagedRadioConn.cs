/*
 * Wraps a natively allocated radio connection object behind managed methods that return true or
 * false plus a response message. The constructor allocates and constructs the native wrapper, and
 * every operation passes that same pointer to its native function. The string-based operations go
 * through Run, which copies their string arguments into unmanaged ANSI memory, hands the native
 * call a fixed-size message buffer and frees everything afterwards. Dispose destroys and frees the
 * wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace ManagedRadioConn
{
	public class ManagedRadioConn : MarshalByRefObject, IManagedRadioCon, IDisposable
	{
		/// <summary>
		/// Byte size of the native wrapper, used for both allocation and deletion, so the two must
		/// always match.
		/// </summary>
		private const uint RadioConnWrapperSize = 56u;

		/// <summary>
		/// Read at call time by ReadRadioPersonality and passed through to the native call.
		/// </summary>
		private int _exitprogrammodenumber;

		private IntPtr _personalityObject;

		/// <summary>
		/// Owned by this instance. It is null if allocation returned null and is set back to null
		/// once released.
		/// </summary>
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
			// Raw memory is allocated first and the wrapper is constructed into it in place.
			RadioConnWrapper* memory = (RadioConnWrapper*)Module1.@new(RadioConnWrapperSize);
			bool constructed = false;
			RadioConnWrapper* wrapper;
			try
			{
				wrapper = memory != null ? Module1.ConstructRadioConnWrapper(memory) : null;
				constructed = true;
			}
			finally
			{
				// Reached only if construction threw, so the raw block is freed and the exception
				// still propagates.
				if (!constructed)
				{
					Module1.delete(memory, RadioConnWrapperSize);
				}
			}
			connwrapper = wrapper;
		}

		/// <summary>Size of the buffer the native side writes its response text into.</summary>
		private const int MessageSize = 512;

		/// <summary>
		/// Receives the unmanaged copies of Run's strings in the same order they were passed, plus
		/// the message buffer and its size; a nonzero result means success.
		/// </summary>
		private unsafe delegate int NativeCall(IntPtr[] args, sbyte* msg, int msgSize);

		/// <summary>
		/// Passes the strings to the native call as ANSI, then returns its result and response
		/// text.
		/// </summary>
		private unsafe bool Run(ref string strMsg, NativeCall call, params string[] args)
		{
			// Slots not yet filled stay IntPtr.Zero, which FreeHGlobal ignores if an allocation
			// throws partway.
			IntPtr[] native = new IntPtr[args.Length];
			sbyte* buffer = stackalloc sbyte[MessageSize];
			// Starting with a terminator makes strMsg empty if the native call writes nothing or
			// throws.
			buffer[0] = 0;
			try
			{
				for (int i = 0; i < args.Length; i++)
				{
					native[i] = Marshal.StringToHGlobalAnsi(args[i]);
				}
				return call(native, buffer, MessageSize) != 0;
			}
			finally
			{
				// Reads up to the first zero byte. The stack buffer is still live here because
				// finally runs before the method returns.
				strMsg = new string(buffer);
				foreach (IntPtr p in native)
				{
					Marshal.FreeHGlobal(p);
				}
			}
		}

		public unsafe bool InitializeConnection(string strPort, ref string strMsg, bool bReadFlashInfo)
		{
			return Run(ref strMsg, (a, m, n) => Module1.InitializeConnection(connwrapper, (sbyte*)a[0], bReadFlashInfo ? 1 : 0, m, n), strPort);
		}

		public unsafe bool GetRadioInfo(string strPort, ref string strMsg, bool bReadAllInfo)
		{
			return Run(ref strMsg, (a, m, n) => Module1.GetRadioInfo(connwrapper, (sbyte*)a[0], bReadAllInfo ? 1 : 0, m, n), strPort);
		}

		public unsafe bool ReadRadioPersonality(string strPort, string strPersonalityPath, ref string strMsg)
		{
			// a[0] is the port and a[1] is the personality path.
			return Run(ref strMsg, (a, m, n) => Module1.ReadRadioPersonality(connwrapper, (sbyte*)a[0], (sbyte*)a[1], _exitprogrammodenumber, m, n), strPort, strPersonalityPath);
		}

		public unsafe bool WriteRadioPersonality(string strPort, string strPersonalityPath, ref string strMsg, string strPersName, string strSelectedLicense)
		{
			// Arguments arrive as port, path, name and license in that order.
			return Run(ref strMsg, (a, m, n) => Module1.WriteRadioPersonality(connwrapper, (sbyte*)a[0], (sbyte*)a[1], (sbyte*)a[2], (sbyte*)a[3], m, n), strPort, strPersonalityPath, strPersName, strSelectedLicense);
		}

		public unsafe bool LoadEncryptionModule(string strPort, string strModuleFile, ref string strMsg)
		{
			return Run(ref strMsg, (a, m, n) => Module1.LoadEncryptionModule(connwrapper, (sbyte*)a[0], (sbyte*)a[1], m, n), strPort, strModuleFile);
		}

		public unsafe bool JumpToApplicationCode(string strPort)
		{
			string strMsg = null;
			// The native call takes no message buffer, so the empty message is discarded.
			return Run(ref strMsg, (a, m, n) => Module1.JumpToApplicationCode(connwrapper, (sbyte*)a[0]), strPort);
		}

		public unsafe bool ValidateCOMPort(string strPort, ref string strMsg, bool bReadInfo, bool bFormat)
		{
			return Run(ref strMsg, (a, m, n) => Module1.ValidateCOMPort(connwrapper, (sbyte*)a[0], bReadInfo ? 1 : 0, bFormat ? 1 : 0, m, n), strPort);
		}

		public unsafe bool GetAudioInfo(string strPort, ref string strMsg)
		{
			return Run(ref strMsg, (a, m, n) => Module1.GetAudioInfo(connwrapper, (sbyte*)a[0], m, n), strPort);
		}

		public unsafe bool ExtractAudioConfigFileFromRadio(string strFilePath, bool bLastFile, string strPort, ref string strMsg)
		{
			// The file path is a[0] and the port is a[1], the reverse of the other audio calls.
			return Run(ref strMsg, (a, m, n) => Module1.ExtractAudioConfigFile(connwrapper, (sbyte*)a[0], bLastFile ? 1 : 0, (sbyte*)a[1], m, n), strFilePath, strPort);
		}

		public unsafe bool ProgramVA(string strAudioFile, string strPort, ref string strMsg)
		{
			return Run(ref strMsg, (a, m, n) => Module1.ProgramVA(connwrapper, (sbyte*)a[0], (sbyte*)a[1], m, n), strAudioFile, strPort);
		}

		public unsafe bool RemoveAudioFilesFromRadio(string strAudioFile, string strPort, ref string strMsg)
		{
			return Run(ref strMsg, (a, m, n) => Module1.RemoveAudioFile(connwrapper, (sbyte*)a[0], (sbyte*)a[1], m, n), strAudioFile, strPort);
		}

		public unsafe bool FormatFlashDrive(string strPort, ref string strMsg)
		{
			return Run(ref strMsg, (a, m, n) => Module1.FormatFlashDrive(connwrapper, (sbyte*)a[0], m, n), strPort);
		}

		/// <summary>
		/// The wrapper is destructed before its memory is deleted. Nulling the pointer makes
		/// repeated calls do nothing.
		/// </summary>
		private unsafe void ReleaseResources()
		{
			if (connwrapper != null)
			{
				Module1.DestructRadioConnWrapper(connwrapper);
				Module1.delete(connwrapper, RadioConnWrapperSize);
				connwrapper = null;
			}
		}

		public unsafe bool CloseConnection()
		{
			return Module1.CloseRadioConnection(connwrapper) != 0;
		}

		public virtual void ReportProgressRadioWrite(int progress)
		{
			// Subscribers receive a null sender and the progress value unchanged.
			ReportProgress?.Invoke(null, progress);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Native memory is released only on the explicit Dispose path.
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
