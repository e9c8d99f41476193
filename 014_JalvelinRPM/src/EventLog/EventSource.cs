/*
 * Registers a named event source with the Windows Event Log through Advapi32 and reports events
 * under the current user's SID. The constructor looks up that SID with two LookupAccountName
 * calls, one for sizes and one to fill an unmanaged buffer, then gets a source handle from
 * RegisterEventSource; Dispose or the finalizer releases both. Before each event, ReportEvent
 * rewrites the source's registry values (category count, supported types and message-file paths)
 * through lazily opened EventLogRegistry objects for the target machine and, when that machine is
 * remote, a local mirror.
 */
using System;
using System.ComponentModel; // Win32Exception
using System.Runtime.InteropServices; // Marshal
using System.Diagnostics; // EventLogEntryType
using System.Text;
using System.IO;
using Jalvelin.RPM.AuditLogger;

namespace Jalvelin.RPM.EventLog
{
    public class EventSource : IDisposable, IRegistryPathProvider
    {
        private string name_;
        private IntPtr handle_;
        private string logName_;
        /// <summary>
        /// Unmanaged buffer holding the current user's SID; it is passed with every ReportEvent and
        /// freed in Dispose.
        /// </summary>
        private IntPtr userSid_;        // security ID
        private string machineName_;
        private EventLogRegistry registry_;
        private bool disposed_;
        /// <summary>
        /// Created only when the target machine is not '.', so registry values also land on this
        /// machine: WriteProperty writes to both, and the message-file properties use it in place
        /// of the remote key.
        /// </summary>
        private EventLogRegistry localRegistry_;
        private IRPMLogData _loggerData;


        internal EventSource(string source, string machineName, string logName)
        {
            name_ = source;
            logName_ = logName;
            handle_ = IntPtr.Zero;
            userSid_ = IntPtr.Zero;
            machineName_ = machineName;
            try
            {
                // Sizes start at zero so the first LookupAccountName call, given no buffers, fails
                // and reports the sizes it needs. CheckFailedNot accepts that failure only when
                // the last error is ERROR_INSUFFICIENT_BUFFER and throws a Win32Exception for any
                // other error.
                int cbSid = 0;
                int cbDomainName = 0;
                int iDima = 0;
                StringBuilder domainName = null;
                string userName = Environment.UserName;

                // calculate necessary buffer sizes
                ExceptionCheck.ApiCall.CheckFailedNot(
                    PInvoke.LookupAccountName(null, userName, IntPtr.Zero, ref cbSid, null, ref cbDomainName, ref iDima),
                    ExceptionCheck.ApiCall.ErrorCodes.ERROR_INSUFFICIENT_BUFFER);

                // allocate buffers
                userSid_ = Marshal.AllocHGlobal(++cbSid);
                // The SID buffer gets one spare byte and the domain builder two spare characters,
                // and the enlarged counts are what the second call receives; e.g. reported sizes
                // 28 and 8 become 29 and 10.
                domainName = new StringBuilder(cbDomainName += 2);

                // retrieve user's sid (unique id)
                ExceptionCheck.ApiCall.CheckFailed(
                    PInvoke.LookupAccountName(null, userName, userSid_, ref cbSid, domainName, ref cbDomainName, ref iDima));
            }
            catch (Win32Exception w32e)
            {
                // A Win32 failure from either lookup is rethrown wrapped, with the Win32Exception
                // kept as the inner exception.
                throw new ApplicationException("Unable to obtain user SID", w32e);
            }
            catch (DllNotFoundException e)
            {
                // No Windows Event Log on this host (Advapi32 is absent): the source stays
                // unregistered, and ReportEvent fails each event with "Event source failed to open".
                Trace.TraceWarning("Event source \"" + source + "\" not registered: " + e.Message);
                return;
            }

            catch (Exception e)
            {
                // Any other failure reports the thread's last Win32 error in decimal and as eight
                // hex digits, e.g. 1332 gives '1332 (00000534)'.
                int w32err = Marshal.GetLastWin32Error();
                string errmsg = w32err.ToString() + " (" + w32err.ToString("X8") + ")";
                throw new ApplicationException("Unable to obtain user SID: " + errmsg, e);
            }

            // The local mirror is made only for a remote target; a '.' target uses Registry alone.
            if (0 != machineName.CompareTo("."))
            {
                localRegistry_ = new EventLogRegistry(this, ".");
            }

            // associate this process with a specific event source name
            try
            {
                // A zero handle is turned into a zero return for CheckFailed, which throws a
                // Win32Exception from the last error; that exception is then wrapped in an
                // ApplicationException.
                handle_ = PInvoke.RegisterEventSource(machineName_, name_);
                ExceptionCheck.ApiCall.CheckFailed((IntPtr.Zero == handle_) ? 0 : 1);
            }

            catch (Exception e)
            {
                throw new ApplicationException("Unable to register event source", e);
            }
        }

        ~EventSource()
        {
            Dispose(false);
        }

        /// <summary>
        /// Managed cleanup of the names and the target registry runs only from Dispose(); the SID
        /// buffer and source handle are released on both paths. disposed_ is set in finally, so a
        /// later call does nothing even if cleanup threw.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                try
                {
                    if (disposing)
                    {
                        name_ = null;
                        machineName_ = null;

                        if (registry_ != null)
                        {
                            registry_.Close();
                        }
                    }

                    if (IntPtr.Zero != userSid_)
                    {
                        Marshal.FreeHGlobal(userSid_);
                        userSid_ = IntPtr.Zero;
                    }

                    if (IntPtr.Zero != handle_)
                    {
                        PInvoke.DeregisterEventSource(handle_);
                        handle_ = IntPtr.Zero;
                    }
                }
                finally
                {
                    disposed_ = true;
                }
            }
        }

        /// <summary>
        /// Key path relative to the EventLog root, e.g. log 'Application' and source 'BrilaLia RPM'
        /// give 'Application\BrilaLia RPM'.
        /// </summary>
        string IRegistryPathProvider.RegistryPath
        {
            get { return LogName + "\\" + Name; }
        }

        /// <summary>
        /// Built on first use for machineName_; it needs the log name, since RegistryPath includes
        /// it.
        /// </summary>
        private EventLogRegistry Registry
        {
            get
            {
                if (registry_ == null)
                {
                    if (logName_ == null)
                    {
                        throw (new ApplicationException("The owning log has not been set"));
                    }

                    registry_ = new EventLogRegistry(this, machineName_);
                }

                return registry_;
            }
        }

        private void UpdateRegEntries()
        {
            // TypesSupported 7 is the bitwise OR of the EventLogEntryType values Error (1),
            // Warning (2) and Information (4). Both values go through WriteProperty, so the target
            // key and any local mirror get them.
            CategoryCount = 1;
            TypesSupported = 7;

            // CodeBase is a file URI, so the directory is cut from the URI text and Uri.LocalPath
            // turns the joined result back into a file path for EventLogMessage.dll beside this
            // assembly.
            string path = new Uri(Path.GetDirectoryName(typeof(EventSource).Assembly.GetName().CodeBase) +
                @"\EventLogMessage.dll").LocalPath;

            // All three message-file values name the same DLL and are written through
            // LocalRegistry, and each write flushes the hive.
            LocalEventMessageFile = path;
            LocalCategoryMessageFile = path;
            LocalParameterMessageFile = path;
            
        }
        #region public properties
        /// <summary>
        /// This Value will be passed to LogEvent
        /// </summary>
        public IRPMLogData LoggerData { get { return _loggerData; } set { _loggerData = value; } }

        public string Name
        {
            get { return name_; }
        }

        public string Machine
        {
            get { return machineName_; }
        }

        public string LogName
        {
            get { return logName_; }
        }

        /// <summary>
        /// returns true if event source is existing or else false
        /// </summary>
        public bool isExists
        {
            get
            {
                bool exists = false;
                try
                {
                    // A readable TypesSupported value means the source is registered; any
                    // exception, such as a null log name or denied access, reads as false.
                    exists = (Registry.Read("TypesSupported", null) != null) ? true : false;
                }
                catch
                {
                }
                return exists;
            }
        }

        public int CategoryCount
        {
            // An absent value reads as 0.
            get { return (int)Registry.Read("CategoryCount", 0); }
            set { WriteProperty("CategoryCount", value); }
        }

        public int TypesSupported
        {
            get { return (int)Registry.Read("TypesSupported", 0); }
            set { WriteProperty("TypesSupported", value); }
        }

        public string LocalEventMessageFile
        {
            // Read through LocalRegistry, which falls back to the target key when no local mirror
            // exists.
            get { return (string)LocalRegistry.Read("EventMessageFile", string.Empty); }
            set { LocalRegistry.Write("EventMessageFile", value); }
        }

        public string LocalCategoryMessageFile
        {
            get { return (string)LocalRegistry.Read("CategoryMessageFile", string.Empty); }
            set { LocalRegistry.Write("CategoryMessageFile", value); }
        }

        public string LocalParameterMessageFile
        {
            get { return (string)LocalRegistry.Read("ParameterMessageFile", string.Empty); }
            set { LocalRegistry.Write("ParameterMessageFile", value); }
        }
        #endregion

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Delete()
        {
            Registry.Delete();
        }

        protected void WriteProperty(string keyName, object keyValue)
        {
            Registry.Write(keyName, keyValue);

            if (localRegistry_ != null)
            {
                localRegistry_.Write(keyName, keyValue);
            }
        }

        /// <summary>
        /// Returns the local mirror when one was created, otherwise the target key.
        /// </summary>
        private EventLogRegistry LocalRegistry
        {
            get
            {
                if (localRegistry_ == null)
                {
                    return Registry;
                }

                return localRegistry_;
            }
        }

        /// <summary>
        /// Registry values are rewritten before every event. Every exception from the handle check
        /// through to the native call ends in the catch below, so callers receive no error.
        /// </summary>
        internal void ReportEvent(EventLogEntryType eleType, uint wCategory, uint dwEventID, string[] replacementStrings, byte[] rawData)
        {
            try
            {
                if (IntPtr.Zero == handle_)
                {
                    throw (new ApplicationException("Event source failed to open"));
                }

                UpdateRegEntries();

                // Counts come from the arrays, so missing strings or missing raw data give 0.
                uint dataSize = (uint)((null != rawData) ? rawData.Length : 0);
                ushort wNumStrings = (ushort)((replacementStrings != null) ? replacementStrings.Length : 0);

                // The BitConverter round trip returns the event ID unchanged. The category keeps
                // only its low 16 bits when narrowed to ushort, e.g. 3 stays 3 and 65537 becomes
                // 1. The entry type is cast directly, so Information sends 4.
                uint b_dwEventID = System.BitConverter.ToUInt32(System.BitConverter.GetBytes(dwEventID), 0);
                ushort s_eventType = (ushort)eleType;
                ushort s_wCategory = (ushort)System.BitConverter.ToUInt32(System.BitConverter.GetBytes(wCategory), 0);

                ExceptionCheck.ApiCall.CheckFailed(PInvoke.ReportEvent(handle_, s_eventType, s_wCategory, b_dwEventID, userSid_, wNumStrings, dataSize, replacementStrings, rawData));
            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// With no CharSet given, strings marshal as ANSI. SetLastError lets ApiCall read the error
        /// code after a failed call.
        /// </summary>
        internal class PInvoke
        {
            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern IntPtr RegisterEventSource(
                [In] string machineName,
                [In] string sourceName);

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int ReportEvent(
                [In] IntPtr hHandle,
                [In] UInt16 wType,
                [In] UInt16 wCategory,
                [In] UInt32 dwEventID,
                [In] IntPtr sid,
                [In] UInt16 wNumStrings,
                [In] UInt32 dwDataSize,
                [In] string[] lpStrings,
                [In] byte[] lpRawData);

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int DeregisterEventSource(
                [In] IntPtr handle);

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int LookupAccountName(
                [In] string systemName,
                [In] string accountName,
                [In] IntPtr sid,
                ref int sidSize,
                StringBuilder domainName,
                ref int domainSize,
                ref int nameUse);
        }
    }
}
