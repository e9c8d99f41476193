/*
 * Writes audit events to a Windows event log by one of two routes. The native route builds an
 * EventSource and an EventLogRegistry for the log's key, and before each event Create makes sure
 * the log key exists and the source is listed in its Sources; the event is then handed to
 * EventSource.ReportEvent. The (logName, source) constructor instead registers the source through
 * System.Diagnostics.EventLog and writes with WriteEntry. Both routes take their message text from
 * LoggerData.PrepareRPMFormat. Open and Clear work on a separate native log handle, which Dispose
 * closes along with the registry key and the source.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing;
using System.ComponentModel; // Win32Exception
using System.Runtime.InteropServices; // Marshal
using Jalvelin.RPM.EventLog;
using Jalvelin.RPM.AuditLogger;

namespace Jalvelin.RPM.EventLog
{
    /// <remarks>
    /// name      i.e. Application, System, EvtLogProj
    /// registry  i.e. HKLM\System\CurrentControlSet\Services\EventLog\Application
    /// 
    /// relative paths (relative to registry path)
    ///   DisplayName    ?
    ///   DisplayNameIDl ?
    ///   Sources        read/write
    ///   CustomSource   read/write
    ///   
    /// fully qualified paths (relative to root)
    ///   File           read/write
    ///   MaxSize        read/write
    ///   PrimaryModule  read
    ///   Retention      read/write
    ///   
    /// File (combine with HLKM\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\SystemRoot to get full path)
    ///   %SystemRoot%\\System32\\Config\\AppEvent.Evt
    ///   
    /// PrimaryModule
    ///   i.e. "WinEvtFwd.exe"
    ///   which is defined by registry value HKLM\System\CurrentControlSet\Services\EventLog\Application\EvtLogProj, EventMessageFile
    ///   
    /// to add a new log file
    /// 
    /// can set any source name that is not already in use by another event log.
    /// 
    /// </remarks>
    public class EventViewerLog : IDisposable, IRegistryPathProvider
    {
        /// <summary>
        /// Log name, e.g. 'Application'; it names the registry key and the .Evt file built by
        /// Create.
        /// </summary>
        private string name_;
        /// <summary>
        /// Handle from OpenEventLog, zero until Open succeeds; Clear requires it and Dispose closes
        /// it.
        /// </summary>
        private IntPtr handle_;
        /// <summary>
        /// Source for the native write path; its Machine decides which machine's registry holds the
        /// log key.
        /// </summary>
        private EventSource source_;
        private System.Threading.ManualResetEvent event_;
        private System.Threading.Thread thread_;
        private EventLogRegistry registry_;
        private bool disposed_;
        /// <summary>
        /// Set only by the (logName, source) constructor; WriteRPM2DataToEventLog writes through
        /// it.
        /// </summary>
        private System.Diagnostics.EventLog rpm2EventLog;

        // constants used when building event log registry
        private const bool DEFAULT_RESTRICT = true;
        /// <summary>
        /// Defaults written by Create and returned by the MaxSize and Retention getters when the
        /// value is absent.
        /// </summary>
        private const int DEFAULT_MAXSIZE = 65536;
        private const int DEFAULT_RETENTION = 604800;

        private IRPMLogData _loggerData;
        /// <summary>
        /// Used to Audit Radio Programming Messages
        /// </summary>
        public IRPMLogData LoggerData { get { return _loggerData; } set { _loggerData = value; } }

        public EntryWrittenEventHandler EntryWritten;

        /// <summary>
        /// Chains through the one-argument constructor to the Application log on the local machine,
        /// with createIfNeeded false.
        /// </summary>
        public EventViewerLog() : this("BrilaLia RPM") { }

        public EventViewerLog(string source)
            : this("Application", ".", source, false)
        {
            // After the chained constructor, registry_ is still null, because with createIfNeeded
            // false nothing reads the registry, so the log key is opened here at once.
            if (registry_ == null)
            {
                if (source_ == null)
                {
                    throw (new ApplicationException("Event source has not been set"));
                }

                registry_ = new EventLogRegistry(this, source_.Machine);
            }
        }

        /// <summary>
        /// SourceExists looks through every log, so a source already registered under another log
        /// stays there and is not moved to logName.
        /// </summary>
        public EventViewerLog(string logName, string source)
        {
            if (!System.Diagnostics.EventLog.SourceExists(source))
            {
                System.Diagnostics.EventLog.CreateEventSource(source, logName);
            }

            // Unlike in the four-argument constructor, an exception while building RPMLogData
            // passes out of this one.
            _loggerData = new RPMLogData();

            rpm2EventLog = new System.Diagnostics.EventLog();
            // Only Source is set, so WriteEntry writes to whichever log the source is registered
            // under.
            rpm2EventLog.Source = source;
        }

        public EventViewerLog(string logName, string machineName, string source)
            : this(logName, machineName, source, false)
        {
        }

        public EventViewerLog(string logName, string machineName, string source, bool createIfNeeded)
        {
            name_ = logName;
            handle_ = IntPtr.Zero;
            // Errors from the SID lookup or source registration come out of here as
            // ApplicationException and end construction.
            source_ = new EventSource(source, machineName, logName);


            try
            {
                // If building RPMLogData fails, the exception is dropped and LoggerData stays null
                // until a caller sets it.
                _loggerData = new RPMLogData();
            }
            catch (Exception e)
            {
            }


            // isExists reads the registry through the Registry property, which opens registry_
            // before Create needs it.
            if (createIfNeeded && !(this.isExists))
                this.Create();
        }
        /// <summary>
        /// Destructor
        /// </summary>
        ~EventViewerLog()
        {
            Dispose(false);
        }

        /// <summary>
        /// Opened on first use on the source's machine; the key is the EventLog root plus the log
        /// name.
        /// </summary>
        private EventLogRegistry Registry
        {
            get
            {
                if (registry_ == null)
                {
                    if (source_ == null)
                    {
                        throw (new ApplicationException("Event source has not been set"));
                    }

                    registry_ = new EventLogRegistry(this, source_.Machine);
                }

                return registry_;
            }
        }

        /// <summary>
        /// source_.Close deregisters the source handle and frees its SID buffer. The log handle is
        /// closed on both the Dispose and the finalizer paths, and disposed_ is set in finally so a
        /// second call does nothing.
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

                        if (registry_ != null)
                        {
                            registry_.Close();
                        }

                        if (source_ != null)
                        {
                            source_.Close();
                        }

                        if (thread_ != null)
                        {
                            try
                            {
                                // Thread.Abort throws on runtimes without it, e.g.
                                // PlatformNotSupportedException on .NET Core; the thread reference
                                // is then dropped.
                                thread_.Abort();
                            }
                            catch
                            {
                                thread_ = null;
                            }
                        }

                        if (event_ != null)
                        {
                            event_.Close();
                        }
                    }

                    if (IntPtr.Zero != handle_)
                    {
                        PInvoke.CloseEventLog(handle_);
                        handle_ = IntPtr.Zero;
                    }
                }
                finally
                {
                    disposed_ = true;
                }
            }
        }

        private bool IsStandardLog
        {
            get
            {
                // Comparisons ignore case, so 'application' or 'SYSTEM' also count as standard
                // logs.
                if ((0 != String.Compare(Name, "Application", true))
                 && (0 != String.Compare(Name, "Security", true))
                 && (0 != String.Compare(Name, "System", true)))
                {
                    return false;
                }

                return true;
            }
        }

        string IRegistryPathProvider.RegistryPath
        {
            get { return Name; }
        }

        private void ValidateHandle()
        {
            if (IntPtr.Zero == handle_)
            {
                throw new ApplicationException("Event log has not been opened");
            }
        }

        #region public properties
        public string Name
        {
            get { return name_; }
        }

        public EventSource Source
        {
            get { return source_; }
        }
        /// <summary>
        /// returns true if event log is existing or else false
        /// </summary>
        public bool isExists
        {
            get
            {
                // A log counts as existing when its File value is present; a registry error here
                // propagates, unlike in EventSource.isExists.
                if (this.FileName != null)
                    return true;
                else
                    return false;
            }
        }

        public int DisplayNameId
        {
            get { return (int)Registry.Read("DisplayNameID", 0); }
            set { Registry.Write("DisplayNameID", value); }
        }

        public string DisplayNameFile
        {
            // Falls back to the log name when no value is stored.
            get { return (string)Registry.Read("DisplayNameFile", Name); }
            set { Registry.Write("DisplayNameFile", value); }
        }

        public string FileName
        {
            get { return (string)Registry.Read("File", null); }
            set
            {
                // Writes for Application, Security and System are skipped without error.
                if (!IsStandardLog)
                {
                    Registry.Write("File", value);
                }
            }
        }

        public string PrimaryModule
        {
            get { return (string)Registry.Read("PrimaryModule", null); }
        }

        public int MaxSize
        {
            get { return (int)Registry.Read("MaxSize", DEFAULT_MAXSIZE); }
            set { Registry.Write("MaxSize", value); }
        }

        public int Retention
        {
            get { return (int)Registry.Read("Retention", DEFAULT_RETENTION); }
            set { Registry.Write("Retention", value); }
        }

        public bool Restricted
        {
            get { return (bool)Registry.Read("RestrictGuestAccess", DEFAULT_RESTRICT); }
            set { Registry.Write("RestrictGuestAccess", value); }
        }

        public string[] Sources
        {
            // Multi-string value returned as string[]; null when absent.
            get { return (string[])Registry.Read("Sources", null); }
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

        /// <summary>
        /// Called before every native write. When no File value exists it first writes a complete
        /// log key, then it makes sure the source name is listed in Sources, appending it when
        /// missing.
        /// </summary>
        public void Create()
        {
            if (!isExists)
            {
                // SystemRoot is read from the registry, so for a log named EvtLogProj the file
                // becomes the Windows folder plus '\system32\config\EvtLogProj.Evt'; if SystemRoot
                // is absent, the path starts with the literal '%SystemRoot%'.
                string eventCacheFile = registry_.SystemRoot + "\\system32\\config\\" + Name + ".Evt";
                
                // registry_ is non-null here because the isExists check above went through the
                // Registry property.
                registry_.Write("Sources", new string[] { Name });
                registry_.Write("PrimaryModule", Name);
                registry_.Write("File", eventCacheFile);
                registry_.Write("MaxSize", DEFAULT_MAXSIZE);
                registry_.Write("Retention", DEFAULT_RETENTION);
                registry_.Write("RestrictGuestAccess", DEFAULT_RESTRICT);
            }

            // Source names are compared without case. With Sources ['Application', 'Other'] and
            // source 'BrilaLia RPM', the result is a three-element list with the new name last; an
            // entry 'brilalia rpm' already present leaves the list unchanged.
            string[] fullSourceList = (string[])Registry.Read("Sources", null);

            bool nameExists = false;
            if (fullSourceList != null)
            {
                foreach (string ee in fullSourceList)
                {
                    if (0 == String.Compare(ee, Source.Name, true))
                    {
                        nameExists = true;
                        break;
                    }
                }
            }

            if (!nameExists)
            {
                // A missing Sources value starts a one-element list.
                int idxNext = (fullSourceList != null) ? fullSourceList.Length : 0;
                string[] newSourceList = new string[idxNext + 1];

                if (fullSourceList != null)
                {
                    fullSourceList.CopyTo(newSourceList, 0);
                }

                newSourceList[idxNext] = Source.Name;
                registry_.Write("Sources", newSourceList);
            }
        }

        public void Open()
        {
            Open(false);
        }

        /// <summary>
        /// Opens only while handle_ is zero, so repeat calls keep the first handle and clear only
        /// on the first success; both the machine and the name passed come from source_.
        /// </summary>
        public void Open(bool clearOnSuccess)
        {
            if (source_ == null)
            {
                throw (new ApplicationException("Source must be set before Open"));
            }

            if (IntPtr.Zero == handle_)
            {
                handle_ = PInvoke.OpenEventLog(source_.Machine, source_.Name);
                ExceptionCheck.ApiCall.CheckFailed((IntPtr.Zero == handle_) ? 0 : 1);
				
                if (clearOnSuccess)
                {
                    Clear();
                }
            }
        }

        public void Clear()
        {
            Clear(null);
        }

        /// <summary>
        /// The demand checks the thread's current principal for the BUILTIN\Administrators role and
        /// throws SecurityException before the body runs.
        /// </summary>
        [System.Security.Permissions.PrincipalPermission(System.Security.Permissions.SecurityAction.Demand, Role = @"BUILTIN\Administrators")]
        public void Clear(string backupName)
        {
            // Open must have succeeded first; a null backupName clears the log without saving a
            // backup.
            ValidateHandle();
            ExceptionCheck.ApiCall.CheckFailed(PInvoke.ClearEventLog(handle_, backupName));
        }

        /// <summary>
        /// write message into the event viewer
        /// </summary>
        public void WriteToEventLog(EventLogEntryType eleType, TestMessages.Category wCategory, TestMessages.EventMessageIds dwEventID)
        {
            this.WriteToEventLog(eleType, wCategory, dwEventID, null, null);
        }

        public void WriteToEventLog(EventLogEntryType eleType, TestMessages.Category wCategory, TestMessages.EventMessageIds dwEventID, string[] replacementStrings)
        {
            this.WriteToEventLog(eleType, wCategory, dwEventID, replacementStrings, null);
        }

        public void WriteToEventLog(EventLogEntryType eleType, TestMessages.Category wCategory, TestMessages.EventMessageIds dwEventID, string[] replacementStrings, Byte[] rawData)
        {
            // Registration runs before each event, and any exception from it or from ReportEvent
            // is caught here, so the caller gets nothing back from a failed write.
            try
            {
                Create();
                source_.ReportEvent(eleType, (uint)wCategory, (uint)dwEventID, replacementStrings, rawData);
            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// The whole formatted record goes as a single replacement string. PrepareRPMFormat removes
        /// 'N/A' entries from LoggerData's parameters but does not reset the record; ClearFields
        /// does that.
        /// </summary>
        public void WriteRPMDataToEventLog(EventLogEntryType eleType = EventLogEntryType.Information, TestMessages.Category wCategory = TestMessages.Category.UI_CATEGORY, TestMessages.EventMessageIds dwEventID = TestMessages.EventMessageIds.INFORMATION)
        {
            try
            {
                string radiorLog = LoggerData.PrepareRPMFormat();

                Create();
                source_.ReportEvent(eleType, (uint)wCategory, (uint)dwEventID, new string[] { radiorLog }, null);
            }
            catch (Exception)
            {
            }
        }


        public void WriteRPM2DataToEventLog(EventLogEntryType eleType = EventLogEntryType.Information)
        {
            try
            {
                // Same text as the native route, written through System.Diagnostics.EventLog;
                // rpm2EventLog is null unless the (logName, source) constructor built this object,
                // and the catch below takes any resulting exception.
                string radiorLog = LoggerData.PrepareRPMFormat();

                rpm2EventLog.WriteEntry(radiorLog, eleType);
            }
            catch (Exception)
            {
            }
        }
        #region private members
        /// <summary>
        /// SetLastError lets ApiCall read the failure code after OpenEventLog or ClearEventLog
        /// returns zero.
        /// </summary>
        internal class PInvoke
        {
            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern IntPtr OpenEventLog(
                [In] String machineName,
                [In] String sourceName);

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int ClearEventLog(
                [In] IntPtr handle,
                [In] String backupName);

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int CloseEventLog(
                [In] IntPtr handle);

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int NotifyChangeEventLog(
                [In] IntPtr handle,
                [In] IntPtr eventHandle);

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern IntPtr OpenBackupEventLog(
                [In] String machineName,
                [In] String backupName);

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int BackupEventLog(
                [In] IntPtr handle,
                [In] String backupName);
        }
        #endregion
    }
}
