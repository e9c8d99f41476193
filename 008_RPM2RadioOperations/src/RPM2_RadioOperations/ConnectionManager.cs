/*
 * Keeps one shared manager that registers radio connections by connection type and key (serial
 * number, or COM device path) and hands each requested radio operation to the USB/Bluetooth, COM
 * or WiFi operations object built in the constructor, re-raising their events as its own. Static
 * fields track running work: a Taskcollection entry marks a radio key busy, and StatusStart and
 * StatusEnd pick the routines that fill a RadioTaskAsyncExProgress, run its timers and clear that
 * entry. In multi-file sequences readCount, updateProgressSequence and the isMore flags carry
 * state from a start call to its end call. The end routine launches the next file through
 * CallNonStaticeRadioOperation, so calls must come in start, progress, end order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Jalvelin.AAC;
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;
using Jalvelin.RPM.EventLog;
using ManagedRadioConn;
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    /// <summary>
    /// Outside subclasses, instances come from GetConnectionManager, because the constructor is
    /// protected and that method caches a single static instance. Most progress fields further down
    /// are static, so every connection and every transport share one readCount, one
    /// updateProgressSequence flag and one currentArgsList, and two sequences running side by side
    /// read and write the same values.
    /// </summary>
    public class ConnectionManager
    {
        #region Variable Declarations
        /// <summary>
        /// Plain wrapper over m_LastWriteAudioConfigFileName; it starts as an empty string and no
        /// member of this class assigns it, so it holds whatever callers set.
        /// </summary>
        public string LastWriteAudioConfigFileName { get { return m_LastWriteAudioConfigFileName; } set { m_LastWriteAudioConfigFileName = value; } }
        private string m_LastWriteAudioConfigFileName = string.Empty;

        /// <summary>
        /// Dictionary containing all the registered radios of the application
        /// </summary>
        Dictionary<RadioConnType, Dictionary<string, Connection>> radios;

        /// <summary>
        /// Busy markers for radios with an operation running, keyed by serial number, or by COM
        /// device path for COM work. Each value holds a CancellationTokenSource and the connection
        /// type. Operations test ContainsKey before starting and return, or skip that radio, when a
        /// key is present; RadioOperationsEnd, ReadStatusEnd and WriteStatusEnd cancel the token
        /// and remove the key when a terminal status arrives. Being static, the entries outlive any
        /// single call and are shared by every caller.
        /// </summary>
        public static Dictionary<string, TaskCurrentCollection> Taskcollection = new Dictionary<string, TaskCurrentCollection>();

        /// <summary>
        /// Getter and setter for StatusPanelProgressList list.
        /// </summary>
        public ObservableCollection<RPM2_Utilities.RadioTaskProgress> StatusPanelProgressList { get { return _statusPanelProgressList; } set { _statusPanelProgressList = value; } }

        /// <summary>
        /// Signalled by wifiRadio_MissionPlanListChanged once _conListInMissProc becomes empty. The
        /// WiFi branches of WriteRadio and WriteUPRadio wait on it for up to 10 seconds while
        /// mission plan requests are pending, then Reset it so the next wait blocks again. It is
        /// created unsignalled, so a wait with no later reply lasts the full timeout.
        /// </summary>
        ManualResetEvent CompleteMissCommandMRE = new ManualResetEvent(false);
        /// <summary>
        /// Serial numbers of WiFi radios whose mission plan request GetMissData has sent and whose
        /// reply has not yet arrived. wifiRadio_MissionPlanListChanged removes an entry by the
        /// sender's ToString value, and a WiFi GetRadioInfo empties the list before rediscovery.
        /// </summary>
        List<string> _conListInMissProc = new List<string>();

        /// <summary>
        /// Network name used for WiFi discovery; the SSID setter reruns discovery when a different
        /// name is assigned while WiFi is enabled.
        /// </summary>
        private string _SSID = "harrisradio";

        /// <summary>
        /// Radio key shared by the voice audio and flash drive methods. GetVASingleRadioInfo,
        /// FormatFlashDrive and ProgramVAFiles store a key here; ExtractVA and DeleteVA take it as
        /// left by the most recent of those calls for their COM busy check, so they rely on one of
        /// them having run first for the same radio.
        /// </summary>
        private string radioKey = string.Empty;
        /// <summary>
        /// Get and set the USB connection.
        /// </summary>
        public USBAndBluetoothRadioOperations UsbRadio { get { return usbRadio; } set { usbRadio = value; } }
        public WiFiRadioOperation WiFiRadio { get { return wifiRadio; } set { wifiRadio = value; } }
        public COMRadioOperations ComRadio { get { return comRadio; } set { comRadio = value; } }

        /// <summary>
        /// Pushes the read-success sound flag to all three transports and to the static
        /// SuccessSoundRequired. The USB and COM objects are created in the constructor and set
        /// directly; the WiFi engine is set only when wifiRadio.eng is not null, so a flag set
        /// before that engine exists does not reach it.
        /// </summary>
        public void SetReadSound(bool setSoundStatus)
        {
            usbRadio.readSuccessSound = setSoundStatus;
            if (wifiRadio.eng != null)
                wifiRadio.eng.readSuccessSound = setSoundStatus;
            comRadio.COMPlaySound = setSoundStatus;
            ConnectionManager.SuccessSoundRequired = setSoundStatus;

        }
        /// <summary>
        /// Same pattern for the load-code success sound: USB and COM are set directly, while the
        /// WiFi flag is set on the operations object and only when its engine is not null.
        /// SuccessSoundRequired is left unchanged here.
        /// </summary>
        public void SetLoadCodeSound(bool setLCSoundStatus)
        {
            usbRadio.loadCodeSuccessSound = setLCSoundStatus;
            comRadio.loadCodeCOMSuccessSound = setLCSoundStatus;
            if (wifiRadio.eng != null)
                wifiRadio.loadCodeSuccessSound = setLCSoundStatus;
        }


        private USBAndBluetoothRadioOperations usbRadio;
        private COMRadioOperations comRadio;
        private WiFiRadioOperation wifiRadio;
        /// <summary>
        /// Backing list for the status panel. StatusStart adds each started task through
        /// Dispatcher.Invoke so the change happens on the UI thread, GetStatusTasks filters it, and
        /// RemoveStatusTasks or RemoveSelectedStatusTasks take entries out.
        /// </summary>
        private ObservableCollection<RPM2_Utilities.RadioTaskProgress> _statusPanelProgressList = new ObservableCollection<RPM2_Utilities.RadioTaskProgress>();
        /// <summary>
        /// Taken and released by the name-and-type indexer only; the other members read and change
        /// the radios dictionary without it. A Mutex is owned by the thread that waits on it, so
        /// each WaitOne must be paired with ReleaseMutex on that same thread.
        /// </summary>
        private Mutex RadiosMutex = new Mutex();

        /// <summary>
        /// Create a private static instance of the connection manager 
        /// </summary>
        private static ConnectionManager _instance = null;

        /// <summary>
        /// Code files loaded with success in this session. SetLoadCode adds a path once and only
        /// when success is true; failed loads leave the list unchanged.
        /// </summary>
        public static List<string> CurrrentSessionLoadCodePath = new List<string>();

        private string _audioConfigPath;
        private string _upConfigPath;
        private string _featureDataPath;

        /// <summary>
        /// Number of virtual USB radios AddMimicRadio creates. With 3 it adds the keys "Virtual
        /// Radio 1" to "Virtual Radio 3"; with 0 its loop does not run.
        /// </summary>
        public static int IsUsingMimicRadio = 0;

        public static bool? MessageResult = null;

        public static Object threadObj = 0;

        /// <summary>
        /// When true, StatusStart adds nothing to the status panel, and StatusEnd and
        /// FailedStatusUpdate raise StatusEnded so the console side receives the outcome of each
        /// task.
        /// </summary>
        public static bool IsConsole = false;//RMT MDC tool support - changed to true when -rmtcmd argument is passed from CMD console args.
        /// <summary>
        /// Set by SetReadSound together with the per-transport flags; it holds the last value
        /// passed there.
        /// </summary>
        public static bool SuccessSoundRequired = false;

        /// <summary>
        /// AddSelectedPersReadCountData stores a count only when the key is absent. ReadStatusEnd
        /// lowers it by one per successful file and removes the key at the last file or on any
        /// failure, cancel or COM error; FailedStatusUpdate also removes it.
        /// </summary>
        public static Dictionary<string, short> SelectedPersReadCountData = new Dictionary<string, short>();//Save selected pers count per radio serial no.

        /// <summary>
        /// When not null, USB discovery in GetRadioInfo and RefreshUSBRadioInfo passes these names
        /// to MultipleRadioGetInfo instead of querying every radio.
        /// </summary>
        public static string[] RadioNamesFromConsole;

        public bool IsRefreshClickedonSerialPort;

        /// <summary>
        /// Copied into comRadio.ExitProgramModeNumber right before each COM personality read.
        /// </summary>
        private int _exitprogrammodenumber;
        private bool _savebinaryfile;

        /// <summary>
        /// Backing field for IsWifiEnabled; assign through the property so StopWIFIDiscovery runs
        /// on each change.
        /// </summary>
        private bool isWifiEnabled;
        /// <summary>
        /// True while a personality read has more files after the current one. ReadRadioInSequence
        /// sets it, the transports receive it, and ReadStatusEnd's finally block checks it for USB
        /// to launch the next file.
        /// </summary>
        private static bool isMoreFileToRead = false;
        /// <summary>
        /// Checked by ReadStatusEnd's finally block and by EndStatusBar; the single-file branch of
        /// ActivateorRemoveFiles sets it to false.
        /// </summary>
        private static bool isMoreFileToRemove = false;
        /// <summary>
        /// Position in the current multi-file sequence. Start methods add one after each file is
        /// handed to a transport; ReadStatusStart can use it as the 1-based CurrentIndex,
        /// ReadStatusEnd marks process item readCount - 1, and EndStatusBar compares it with the
        /// item count. RadioOperationsEnd, WriteStatusEnd, FailedStatusUpdate, EndStatusBar and a
        /// finished COM extract set it back to 0.
        /// </summary>
        private static int readCount = 0;
        /// <summary>
        /// Sequence mode switch. While true, StatusStart sends non-COM work to ReadStatusStart,
        /// StatusEnd sends it to ReadStatusEnd or WriteStatusEnd, and StatusInprogress stores its
        /// arguments instead of reporting, leaving percentages to AsyncTimer_Elapsed.
        /// WriteStatusEnd and EndStatusBar clear it.
        /// </summary>
        private static bool updateProgressSequence = false;
        /// <summary>
        /// Set by the USB branch of LoadCode; while true, ReadStatusStart picks the percentage tick
        /// interval by action, 3500 ms for LoadRadioCode.
        /// </summary>
        private static bool isLoadCode = false;
        /// <summary>
        /// Counts USB LoadCode calls.
        /// </summary>
        private static int loadCodeCount = 0;
        /// <summary>
        /// Checked by EndStatusBar; ReadStatusEnd clears it when a USB user profile write fails.
        /// </summary>
        private static bool isMoreUPFileToWrite = false;
        /// <summary>
        /// True while more user profile files remain to read. ExtractUP sets it, it makes
        /// CallNonStaticeRadioOperation continue with ExtractUP instead of a personality read, and
        /// ReadStatusEnd clears it when a USB profile extract fails.
        /// </summary>
        private static bool isMoreUPFileToRead = false;
        /// <summary>
        /// Set by StopWIFIDiscovery when it starts discovery with WiFi enabled.
        /// </summary>
        private bool isWIFIRadiosRetrieved = false;

        public string AudioConfigPath
        {
            get { return _audioConfigPath; }
            // Adds a trailing backslash when missing, so callers can append file names directly:
            // C:\Cfg becomes C:\Cfg\ while C:\Cfg\ is kept. A null value fails at EndsWith with
            // NullReferenceException. The constructor assigns the field directly, so until this
            // setter runs the path is an empty string with no backslash.
            set
            {
                _audioConfigPath = value;
                _audioConfigPath = _audioConfigPath.EndsWith("\\") ? _audioConfigPath : _audioConfigPath + "\\";
            }
        }

        public string UPConfigPath
        {
            get { return _upConfigPath; }
            // Same trailing-backslash rule as AudioConfigPath: D:\UP becomes D:\UP\, and a null
            // value throws at EndsWith.
            set { _upConfigPath = value.EndsWith("\\") ? value : value + "\\"; }
        }

        public string FeatureDataPath
        {
            get { return _featureDataPath; }
            set { _featureDataPath = value; }
        }

        public bool IsWIFIRadiosRetrieved
        {
            get { return isWIFIRadiosRetrieved; }
            set { isWIFIRadiosRetrieved = value; }
        }

        public bool IsWifiEnabled
        {
            get { return isWifiEnabled; }
            // Every assignment, even of the current value, calls StopWIFIDiscovery. Disabling
            // stops discovery and clears the WiFi list when no WiFi task is in Taskcollection;
            // enabling starts a multi-radio info request when the engine reports discovery not yet
            // started.
            set
            {
                isWifiEnabled = value;
                StopWIFIDiscovery();
            }
        }

        public string SSID
        {
            get { return _SSID; }
            // Discovery reruns only when the new name differs from the old one and WiFi is
            // enabled; assigning the same name, or any name while WiFi is off, just stores it.
            set
            {
                string oldSsid = _SSID;
                _SSID = value;
                if (oldSsid != _SSID && IsWifiEnabled)
                    wifiRadio.MultipleRadioGetInfo(false, true);
            }
        }

        public int ExitProgramModeNumber
        {
            get { return _exitprogrammodenumber; }
            set { _exitprogrammodenumber = value; }
        }

        public bool SaveBinaryFile
        {
            get { return _savebinaryfile; }
            set { _savebinaryfile = value; }
        }

        /// <summary>
        /// Handles progress report events
        /// </summary>
        /// <param name="sender">Object invoking this progress report</param>
        /// <param name="radioTaskAsyncExProgress">Object containing all progress data</param>
        public event ProgressDelegate FeatureDataProgressEvent;
        /// <summary>
        /// Raised for splash screen progress from both the USB and the WiFi operations objects
        /// through Radio_InstallSplashScreenProgress.
        /// </summary>
        public event ProgressDelegate InstallSplashScreensProgressEvent;

        /// <summary>
        /// Radio removed event
        /// </summary>
        /// <param name="radio">Radio Name</param>
        /// <param name="radioType">Radio Type</param>
        /// <param name="IsSuccess">Success or Failure</param>
        public event RadioActionDelegate RadioRemoved;

        /// <summary>
        /// Radio poll port event of Com Radio
        /// </summary>       
        /// <param name="radioType">Radio Type</param>       
        public event RadioActionDelegate RadioPollPort;

        /// <summary>
        /// Radio added event
        /// </summary>
        /// <param name="radio">Radio Name</param>
        /// <param name="radioType">Radio Type</param> 
        /// <param name="IsSuccess">Success or Failure</param>
        public event RadioActionDelegate RadioAdded;
        /// <summary>
        /// Raised with the sender passed by the WiFi layer when a mission plan reply arrives, or
        /// with a serial number string when GetMissData skips a radio that is neither available nor
        /// busy.
        /// </summary>
        public event RadioActionDelegate MissionPlanListChanged;
        public event WIFIRadioStateChangedDelegate RadioStateChanged;
        public event RadioDelegate CheckWriteEnable;
        public event RadioOperationDelegate RadioOperationCompleted;
        public event RadioConnectionDelegate RadioConnectionChanged;
        /// <summary>
        /// Static; raised only in console mode, by StatusEnd and FailedStatusUpdate, carrying the
        /// final state of a task.
        /// </summary>
        public static event StatusEndDelegate StatusEnded;
        /// <summary>
        /// Raised once per verification, after the connection for that serial number is in the USB
        /// map.
        /// </summary>
        public event Action<string> ConnectionToSpecificEsnVerified; // For BtVerifySingleConnectionForEsn
        /// <summary>
        /// Raised by StatusEnd with a summary text after a file export ends.
        /// </summary>
        public static event Action<string> NotifyExportSuccess;
        public static event Action<string, bool> RadioLogExtractCompleted; // For serial number and success status
        /// <summary>
        /// Raised by UpdateImportStatus.
        /// </summary>
        public event Action XMZImportCompleted;
        #endregion

        #region Constructor

        /// <summary>
        /// Wires the three operations objects to this manager: each receives this instance, and the
        /// handlers subscribed here re-raise their events. USB and WiFi feature data progress both
        /// go to usbRadio_FeatureDataProgress. The radios map starts with WIFI and USB entries
        /// only; the COM entry is added on demand by GetRadioInfo(COM), AddCOMPorts and
        /// DiscoverAndPollPort, and until then code that indexes radios[RadioConnType.COM] without
        /// a ContainsKey test throws KeyNotFoundException.
        /// </summary>
        protected ConnectionManager()
        {
            //Initialize radio objects
            usbRadio = new USBAndBluetoothRadioOperations(this);
            wifiRadio = new WiFiRadioOperation(this);
            comRadio = new COMRadioOperations(this);

            comRadio.ConnectionUpdate += new EventHandler(comRadio_ConnectionUpdate);
            comRadio.PollportUpdate += new EventHandler(comRadio_PollportUpdate);
            wifiRadio.MissionPlanListChanged += new EventHandler(wifiRadio_MissionPlanListChanged);
            wifiRadio.UpdateUserProfileStatus += new RadioDataChangedDelegate(wifiRadio_UpdateUserProfileStatus);
            wifiRadio.UserProfileOverrideCancel += new RadioCancelWriteUPDelegate(wifiRadio_UserProfileOverrideCancel);

            //Register for the progress events raised by usb and wifi radio operation class
            usbRadio.FeatureDataProgress += new ProgressDelegate(usbRadio_FeatureDataProgress);
            wifiRadio.FeatureDataProgress += new ProgressDelegate(usbRadio_FeatureDataProgress);
            usbRadio.InstallSplashScreenProgress += new ProgressDelegate(Radio_InstallSplashScreenProgress);
            wifiRadio.InstallSplashScreenProgress += new ProgressDelegate(Radio_InstallSplashScreenProgress);

            //Register for the radio state changed event raised by wifi radio operation class
            wifiRadio.RadioStateChanged += new WIFIRadioStateChangedDelegate(wifiRadio_RadioStateChanged);

            //Register for radio connection changed event of usb and wifi radio operation class
            wifiRadio.WIFIConnectionChanged += new RadioConnectionDelegate(RadioConnectionChangedHandler);
            usbRadio.USBConnectionChanged += new RadioConnectionDelegate(RadioConnectionChangedHandler);

            //Register for radio operation completed event of usb radio operation class
            usbRadio.USBRadioOperationCompleted += new RadioOperationDelegate(usbRadio_USBRadioOperationCompleted);
            comRadio.RadioExtractCompleted += new RadioExtractCompletedDelegate(comRadio_RadioExtractCompleted);

            // The setter of the name-and-type indexer and this[RadioConnType] index radios[type]
            // without a check, so they need these entries to exist first.
            radios = new Dictionary<RadioConnType, Dictionary<string, Connection>>();
            if (!radios.ContainsKey(RadioConnType.WIFI))
                radios.Add(RadioConnType.WIFI, new Dictionary<string, Connection>());
            if (!radios.ContainsKey(RadioConnType.USB))
                radios.Add(RadioConnType.USB, new Dictionary<string, Connection>());

            // Keys of radios with an operation running, kept by UpdateRadioOperationStatus.
            // ClearRadioList keeps WiFi and COM connections listed here.
            RadiosInProgress = new Dictionary<string, RadioConnType>();

            // Assigned to the field, not the property, so no backslash is added to the empty
            // default.
            _audioConfigPath = "";
            IsRefreshClickedonSerialPort = false;
        }



        #endregion



        #region Private events
        /// <summary>
        /// Private event for handling wifi server cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="upName"></param>
        void wifiRadio_UserProfileOverrideCancel(object sender, string upName)
        {
            // Marks one user profile of a WiFi task as a COM error after its override was
            // cancelled. A sender that is not a Connection returns at once. The active progress
            // for it is looked up in the static currentArgsList, which the status start routines
            // create, so this handler depends on a status start having run for that connection.
            Connection currentConn = sender as Connection;
            if (currentConn == null)
                return;
            RadioTaskAsyncExProgress progressAsyncArgs = currentArgsList.Where(ca => ca.CurrentRadioType == RadioConnType.WIFI && ca.currentCon == currentConn).FirstOrDefault();
            if (progressAsyncArgs == null)
                return;
            // Profile names are compared after ToUpper, so Ab and AB match.
            RadioTaskProgress.ProcessCollection processItem = progressAsyncArgs.ProcessCollections.Where(pro => pro.sprocess.ToUpper() == upName.ToUpper()).FirstOrDefault();
            if (processItem != null)
            {
                processItem.processstatus = RadioTaskProgress.ProgressStatusEnum.COMError.ToString();
                // Removing and re-adding the item moves it to the end of ProcessCollections with
                // its new status, behind all other items of the task.
                progressAsyncArgs.ProcessCollections.Remove(processItem);
                progressAsyncArgs.ProcessCollections.Add(processItem);
            }
        }

        /// <summary>
        /// A finished COM extract resets the shared readCount to 0, so the next read sequence
        /// counts from the start.
        /// </summary>
        private void comRadio_RadioExtractCompleted(StringBuilder stringval)
        {
            readCount = 0;
        }

        /// <summary>
        /// Bridge method for delegate from wifiRadio
        /// </summary>
        /// <param name="sender"></param>
        void wifiRadio_UpdateUserProfileStatus(object sender, object radioType)
        {
            // Advances a WiFi user profile sequence to its next file. It finds the active progress
            // for this connection in currentArgsList and acts only while CurrentIndex is below
            // Index, so the last file is closed by the end routine and not here.
            Connection currentConn = sender as Connection;
            if (currentConn == null)
                return;
            RadioTaskAsyncExProgress progressAsyncArgs = currentArgsList.Where(ca => ca.CurrentRadioType == RadioConnType.WIFI && ca.currentCon == currentConn).FirstOrDefault();
            if (progressAsyncArgs == null)
                return;

            //Update called Prog Timer and GUI progress
            if (progressAsyncArgs.CurrentIndex < progressAsyncArgs.Index)
            {
                // CurrentIndex is 1-based, so the item just finished sits at CurrentIndex - 1,
                // clamped to 0. With Index 3 and CurrentIndex 1, item 0 turns Successful if still
                // in progress, CurrentIndex becomes 2 and the percentage restarts at 0 for the
                // second profile.
                int index = progressAsyncArgs.CurrentIndex > 0 ? progressAsyncArgs.CurrentIndex - 1 : 0;
                if (progressAsyncArgs.ProcessCollections[index].processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                    progressAsyncArgs.ProcessCollections[index].processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                // The 99 value is held for 100 ms before the index moves on; only the state after
                // the increment, with the percentage back at 0, is passed to Report here.
                progressAsyncArgs.ProgressPercentage = 99;
                System.Threading.Thread.Sleep(100);
                progressAsyncArgs.CurrentIndex++;
                progressAsyncArgs.ProgressPercentage = 00;
                currentConn.Report.Report(progressAsyncArgs);
                System.Threading.Thread.Sleep(100);
               
                
            }

        }

        /// <summary>
        /// Fires on connection update of COMConnections
        /// </summary>
        private void comRadio_ConnectionUpdate(object sender, EventArgs e)
        {
            // COM connection updates are re-raised as RadioRemoved with a null radio name and COM
            // as the type.
            RadioRemoved?.Invoke(null, RadioConnType.COM);

        }

        private void comRadio_PollportUpdate(object sender, EventArgs e)
        {
            RadioPollPort?.Invoke(null, RadioConnType.COM);
        }

        private void usbRadio_FeatureDataProgress(Connection sender, RadioTaskAsyncExProgress radioTaskAsyncExProgress)
        {
            // USB and WiFi feature data progress both arrive here and are passed on unchanged with
            // the reporting connection.
            FeatureDataProgressEvent?.Invoke(sender, radioTaskAsyncExProgress);
        }
        private void Radio_InstallSplashScreenProgress(Connection sender, RadioTaskAsyncExProgress radioTaskAsyncExProgress)
        {
            // Passes splash screen progress from either transport to
            // InstallSplashScreensProgressEvent and writes an info line to the log for each
            // report.
            InstallSplashScreensProgressEvent?.Invoke(sender, radioTaskAsyncExProgress);
            Logger.Log(RPMLogType.Info, "ConnectionManager", "Radio_InstallSplashScreenProgress Event");
        }



        private void wifiRadio_RadioStateChanged(string radioSerialNumber)
        {
            RadioStateChanged?.Invoke(radioSerialNumber);

        }

        private void wifiRadio_MissionPlanListChanged(object sender, EventArgs e)
        {

            // The sender's ToString value is the key; it must equal the serial number GetMissData
            // stored for the radio, or nothing is removed. The event is raised in both cases.
            if (_conListInMissProc.Contains(sender.ToString()))
                _conListInMissProc.Remove(sender.ToString());
            MissionPlanListChanged?.Invoke(sender, RadioConnType.WIFI);

            // Once no mission plan request is pending, the event is set, so a WiFi write waiting
            // in WriteRadio or WriteUPRadio goes on without the full 10 second timeout.
            if (_conListInMissProc.Count == 0)
                CompleteMissCommandMRE.Set();
        }

        private void RadioConnectionChangedHandler(RadioConnectionOperation operation,
                               RadioConnType radioType,
                               string radioConnectionName,
                               bool automaticConnection)
        {
            // USB and WiFi connection changes both funnel into this single event with their
            // arguments unchanged.
            RadioConnectionChanged?.Invoke(operation, radioType, radioConnectionName, automaticConnection);
        }

        void usbRadio_USBRadioOperationCompleted(RadioOperation operation,
                               RadioConnType radioType,
                               string radioConnectionName)
        {
            RadioOperationCompleted?.Invoke(operation, radioType, radioConnectionName);
        }


        #endregion


        #region Radio Collection Functions

        /// <summary>
        /// Indexer for the radios Dictionary
        /// </summary>
        /// <param name="radioName">Radio name which acts like a key value</param>
        public Connection this[string radioName, RadioConnType radioType]
        {
            get
            {
                // Returns null instead of throwing when the type has no entry or the name is not
                // registered, so callers test for null; GetRadioNameFromRadioName,
                // GetVASingleRadioInfo and WriteFriendlyName rely on this.
                RadiosMutex.WaitOne();
                Connection val;
                if (radios.ContainsKey(radioType) && radios[radioType].ContainsKey(radioName))
                {
                    val = radios[radioType][radioName];
                }
                else
                {
                    val = null; //force undefined operation because no item matching that has been defined
                }
                RadiosMutex.ReleaseMutex();
                return val;
            }
            set
            {
                RadiosMutex.WaitOne();
                // The type entry must already exist, since radios[radioType] is read without a
                // check. An existing name is overwritten and a new name is added.
                if (radios[radioType].ContainsKey(radioName))
                    radios[radioType][radioName] = value;
                else
                    radios[radioType].Add(radioName, value);
                RadiosMutex.ReleaseMutex();
            }
        }

        public List<string> this[RadioConnType radioType]
        {
            // Returns a copy of the registered keys; the type entry must exist or
            // KeyNotFoundException is thrown. AddTaskCollection uses it to test whether a name is
            // a WiFi radio.
            get { return this.radios[radioType].Keys.ToList(); }
        }

        public Connection this[RadioConnType radioType, int index]
        {
            // Position follows the dictionary's enumeration order, the same order
            // GetRadioCollection returns; an index outside the list throws
            // ArgumentOutOfRangeException.
            get { return this.radios[radioType].Values.ToList()[index]; }
        }


        //Single Removal Handler - if this radio is the offender remove it
        public void RemoveSpecificRadioFromRadioList(RadioConnType type, string Radioname)
        {
            // Drops the entry without disposing the connection; a missing type or name leaves the
            // map unchanged.
            if (radios.ContainsKey(type) && (radios[type].ContainsKey(Radioname)))
            {
                radios[type].Remove(Radioname);
            }

        }
        //For radio log extract - do not dispose radio object when invoked for radio list refresh
        public void RemoveandDisposeSpecificRadio(RadioConnType type, string Radioname)
        {
            // Acts only on USB entries whose stored connection is not null and removes the entry
            // from the map; the connection object itself is not disposed here. Other types,
            // missing names and null entries are left as they are.
            if (radios.ContainsKey(type) && (radios[type].ContainsKey(Radioname) && type == RadioConnType.USB) && radios[type][Radioname] != null)
            {
                radios[type].Remove(Radioname);
            }
        }
        /// <summary>/// Retreive all radios for perticular radio type  from Connection Manager/// </summary>
        /// <param name="type">Radio type</param>
        public List<Connection> GetRadioCollection(RadioConnType type)
        {
            // Besides returning the list, this adds or removes the "Virtual Radio" USB entry
            // according to IsRadio02Export, whichever type is requested, so calling it changes the
            // USB map. An unregistered type yields a new empty list; otherwise the result is a
            // copy of the values in dictionary order.
            if (radios.ContainsKey(type))
            {
                if (CommonFunctionalities.IsRadio02Export)
                {
                    AddRadio02();
                }
                else if (!CommonFunctionalities.IsRadio02Export)
                {
                    RemoveRadio02();
                }

                return radios[type].Values.ToList();
            }
            return new List<Connection>();

        }


        /// <summary>
        /// Clear the selected radio type in Connection Manager
        /// </summary>
        /// <param name="radioType">Radio type</param>
        public void ClearRadioList(RadioConnType radioType)
        {
            // Clear get info task if running and then radios

            // Cancel task of GetInfo for all USB and COM connections
            if (RadioAsyncTaskExecution.GetinfoTasks != null && RadioAsyncTaskExecution.GetinfoTasks.Count > 0)
            {
                // Every pending GetInfo token source, for all connection types, is cancelled and
                // disposed, then the list is emptied so no disposed source stays in it. This runs
                // before the type test, so clearing one type also cancels GetInfo work for the
                // others.
                foreach (var tokenSource in RadioAsyncTaskExecution.GetinfoTasks)
                {
                    tokenSource.Cancel();
                    tokenSource.Dispose();
                }
                RadioAsyncTaskExecution.GetinfoTasks.Clear();
            }
            
            // USB connections whose serial number has a Taskcollection entry are kept, so a radio
            // still busy, for example during log extraction, is not disposed. The others are
            // disposed with Dispose(true) and then removed by key.
            if (radioType == RadioConnType.USB && (radios != null) && (radios[RadioConnType.USB] != null) && (radios[RadioConnType.USB].Values!=null))
            {
                List<string> ListToDeleteConn = new List<string>();
                // Enumerating a ToList copy and removing keys only after the loop keeps the
                // dictionary unchanged while it is enumerated; removing inside the loop would
                // throw InvalidOperationException.
                foreach (Connection con in radios[RadioConnType.USB].Values.ToList())
                {   //only dispose radio object when radio log extract is not in progress
                    if (con != null && !Taskcollection.ContainsKey(con.RadioSerialNumber))
                    {
                        ListToDeleteConn.Add(con.RadioSerialNumber);
                        con.Dispose(true);
                    }
                }
                foreach (string skey in ListToDeleteConn)
                {
                    radios[RadioConnType.USB].Remove(skey);
                }
            }
            else if (radioType == RadioConnType.WIFI && (radios != null) && (radios[RadioConnType.WIFI] != null) && (radios[RadioConnType.WIFI].Values!=null))
            {
                // WiFi connections are disposed unless their serial number is in RadiosInProgress.
                // With no radio in progress the whole WiFi map is cleared; otherwise only the keys
                // of radios not in progress are removed, so in-progress WiFi radios stay
                // registered.
                foreach (Connection con in radios[RadioConnType.WIFI].Values.ToList())
                {
                    if(con!=null && !this.RadiosInProgress.ContainsKey(con.RadioSerialNumber))
                        con.Dispose();
                }
                if (this.RadiosInProgress.Count > 0)
                {
                    List<string> ListToDeleteConn = new List<string>();
                    foreach (Connection con in radios[RadioConnType.WIFI].Values)
                        if (!this.RadiosInProgress.ContainsKey(con.RadioSerialNumber))
                            ListToDeleteConn.Add(con.RadioSerialNumber);
                    if (ListToDeleteConn.Count > 0)
                        foreach (string skey in ListToDeleteConn)
                            this.radios[RadioConnType.WIFI].Remove(skey);
                }
                else
                    radios[RadioConnType.WIFI].Clear();
            }
            else if (radioType == RadioConnType.COM && (radios != null) && (radios[RadioConnType.COM] != null) && (radios[RadioConnType.COM].Values!=null))//skipping modem
            {
                // COM connections are keyed by device path, so the progress test uses
                // COMDevicePath, and each element must be a COMConnection. This branch needs the
                // COM entry in radios, which exists only after COM discovery. In-progress ports
                // stay; with nothing in progress the whole COM map is cleared.
                List<string> ListToDeleteConn = new List<string>();
                foreach (Connection con in radios[RadioConnType.COM].Values)
                {
                    string val = ((COMConnection)con).COMDevicePath;
                    if (con != null && !RadiosInProgress.ContainsKey(val))
                    {
                        con.Dispose();
                        ListToDeleteConn.Add(((COMConnection)con).COMDevicePath);
                    }
                }
                if (RadiosInProgress.Count > 0)
                {
                    if (ListToDeleteConn.Count > 0)
                        foreach (string skey in ListToDeleteConn)
                            this.radios[RadioConnType.COM].Remove(skey);
                }
                else
                    radios[RadioConnType.COM].Clear();
            }
        }

        public void UpdateRadiosKey(RadioConnType type, string oldKey, string newKey, Connection connection)
        {
            // Re-keys a connection. With the map holding tmp and newKey 123, the map ends with the
            // connection under 123 and tmp gone; if 123 is already registered nothing changes and
            // tmp stays. If oldKey is absent the connection is still added under newKey.
            if (!this.radios[type].ContainsKey(newKey))
            {
                this.radios[type].Remove(oldKey);
                this.radios[type].Add(newKey, connection);
            }
        }
        public void AddMimicRadio()
        {

            try
            {
                // Creates IsUsingMimicRadio virtual USB radios of the configured VirtualRadioType,
                // skipping keys already present so repeated calls add nothing twice; with
                // VirtualRadioType NONE nothing is created. Any exception is caught and kept only
                // in a local variable.
                if (CommonFunctionalities.VirtualRadioType != RPM2_Utilities.Radios.NONE)
                {
                    for (int i = 1; i <= IsUsingMimicRadio; i++)
                    {

                        if (!radios[RadioConnType.USB].ContainsKey("Virtual Radio " + i))
                        {

                            USBConnection con = new USBConnection();
                            
                            // Each virtual radio gets its own XGProgrammingEngine, and the
                            // engine's XGConnection points back at the connection, so the
                            // connection, its Programmer and the engine all refer to one another
                            // and engine calls resolve to this connection.
                            con.Programmer.ProgEngine = new XGProgrammingEngine();
                            con.ProgEngine = con.Programmer.ProgEngine;
                            con.RadioInfo = default(XGProgrammingEngine.RadioInformation);
                            con.RadioSerialNumber = "Virtual Radio " + i;
                            con.RadioName = CommonFunctionalities.VirtualRadioType;
                            con.ProgEngine.XGConnection = con;
                            con.Programmer.ProgEngine.XGConnection = con.ProgEngine.XGConnection;
                            this.radios[RadioConnType.USB].Add("Virtual Radio " + i, con);
                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// XL mobile OP (when XLFixedType is not defined)  - OP not updated when radio is inserted into the port.
        /// Radio02.XL is added by default to emulate XL support. Since we added Radio02 exclusively for XL support in client, we need to ensure its not removed when radio refresh is performed (Radio info and COM port retrievals).
        /// When radio refresh is performed, we will add this radio if XL radio type is set, we remove it if XL radio type is not set.
        /// </summary>
        public void AddRadio02()
        {
            try
            {
                // The fixed key "Virtual Radio" has no number, so it does not clash with the
                // numbered keys from AddMimicRadio; when it exists nothing is added. Exceptions
                // are written to the error log.
                if (!radios[RadioConnType.USB].ContainsKey("Virtual Radio"))
                {
                    USBConnection con = new USBConnection();

                    con.Programmer.ProgEngine = new XGProgrammingEngine();
                    con.ProgEngine = con.Programmer.ProgEngine;
                    con.RadioInfo = default(XGProgrammingEngine.RadioInformation);

                    con.RadioSerialNumber = "Virtual Radio";
                    con.RadioName = Radios.Radio02XL;
                    con.ProgEngine.XGConnection = con;
                    con.Programmer.ProgEngine.XGConnection = con.ProgEngine.XGConnection;
                    this.radios[RadioConnType.USB].Add("Virtual Radio", con);

                }
            }
            catch (Exception ex)
            {
                string s = "Exception occured in Connection Manager AddRadio02 \n" + ex.Message + "\nInner Exception :\n" + ex.InnerException +
                                                                "\nStack Trace : \n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, "Radio Operations", s);
            }
        }

        public void RemoveRadio02()
        {
            try
            {
                // Removes only the unnumbered "Virtual Radio" key; numbered mimic radios stay.
                if (radios[RadioConnType.USB].ContainsKey("Virtual Radio"))
                {
                    this.radios[RadioConnType.USB].Remove("Virtual Radio");
                }
            }
            catch (Exception ex)
            {
                string s = "Exception occured in Connection Manager RemoveRadio02 \n" + ex.Message + "\nInner Exception :\n" + ex.InnerException +
                                                              "\nStack Trace : \n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, "Radio Operations", s);
            }
        }
        /// <summary>
        /// Get connnection type with collection
        /// </summary>
        /// <param name="radType">radio type</param>
        /// <returns>Collection of radios</returns>
        public ObservableCollection<Connection> GetRadioBindedCollection(RadioConnType radType)
        {
            // Builds a fresh ObservableCollection from GetRadioCollection, including that method's
            // Radio02 side effect; later changes to the radios map do not show up in a collection
            // already returned.
            List<Connection> radList = GetRadioCollection(radType);
            ObservableCollection<Connection> radOC = new ObservableCollection<Connection>();
            foreach (Connection con in radList)
            {
                radOC.Add(con);
            }
            return radOC;
        }
        /// <summary>
        /// Set CancellationToken. It updates the static dictionary of CancellationTokenSource
        /// </summary>
        /// <param name="radionames">array of radios</param>
        /// <param name="type">Connection type</param>
        /// <returns>Sucess or failure</returns>
        private string[] AddTaskCollection(string[] radionames, RadioConnType type)
        {

            // Registers busy markers for the given names and returns only those newly registered.
            // A name already in Taskcollection is skipped, and so is a WiFi radio that is busy
            // while WiFi is enabled. Example: for A, B and C, where A already has a marker and B
            // is a busy WiFi radio, only C gets a marker and the result holds C alone.
            List<string> fileList = new List<string>();
            foreach (string fileName in radionames)
            {
                if (!Taskcollection.ContainsKey(fileName))//Adding becauese only one wifi allowed but the progress should be done for all the other radios
                {
                    // The && chain stops early, so the WiFi list is consulted only when WiFi is
                    // enabled, and the indexer is read only for a name that list contains, where
                    // it cannot return null.
                    if (!(IsWifiEnabled && (this[RadioConnType.WIFI].Contains(fileName)) && this[fileName, RadioConnType.WIFI].IsBusy))//exclude busy radio to allow parallel operations
                    {
                        CancellationTokenSource cancelToken = new CancellationTokenSource();

                        Taskcollection.Add(fileName, new TaskCurrentCollection(cancelToken, type));
                        fileList.Add(fileName);
                    }
                }
            }
            return fileList.ToArray();
        }

        /// <summary>
        /// Set CancellationToken. It updates the static dictionary of CancellationTokenSource
        /// </summary>
        /// <param name="radionames">array of radios</param>
        /// <param name="type">Connection type</param>
        /// <returns>Sucess or failure</returns>
        private Connection[] AddTaskCollection(Connection[] radionames, RadioConnType type)
        {

            // Same filtering for connections, keyed by COMDevicePath for COM and by serial number
            // otherwise; for COM the elements must be COMConnection and for USB USBConnection, or
            // the casts throw. USB markers also carry the connection's TransportID in radID.
            List<Connection> fileList = new List<Connection>();
            string name = string.Empty;
            foreach (Connection con in radionames)
            {
                if (type == RadioConnType.COM)
                {
                    name = ((COMConnection)con).COMDevicePath;
                }
                else
                {
                    name = con.RadioSerialNumber;
                }

                if (!Taskcollection.ContainsKey(name))//Adding becauese only one wifi allowed but the progress should be done for all the other radios
                {
                    if (!(IsWifiEnabled && (this[RadioConnType.WIFI].Contains(name)) && this[name, RadioConnType.WIFI].IsBusy))//exclude busy radio to allow parallel operations
                    {
                        TaskCurrentCollection taskCurrentCollectionnew = new TaskCurrentCollection(new CancellationTokenSource(), type);

                        if (type == RadioConnType.USB)
                        {
                            taskCurrentCollectionnew.radID = ((USBConnection)con).TransportID;
                        }


                        Taskcollection.Add(name, taskCurrentCollectionnew);
                        fileList.Add(con);
                    }
                }
            }
            return fileList.ToArray();
        }
        private bool AddTaskCollection(Connection radio, RadioConnType type)
        {
            // Single-radio form keyed by serial number, without the WiFi busy test: returns true
            // when it added the marker and false when the radio already had one, which Deactivate
            // and GetVASingleRadioInfo use to decide whether to go on.
            bool needToAdd = false;

            if (!Taskcollection.ContainsKey(radio.RadioSerialNumber))//Adding becauese only one wifi allowed but the progress should be done for all the other radios
            {
                CancellationTokenSource cancelToken = new CancellationTokenSource();

                Taskcollection.Add(radio.RadioSerialNumber, new TaskCurrentCollection(cancelToken, type));
                needToAdd = true;
            }
            return needToAdd;
        }
        /// <summary>
        /// Return radio name from radiolist
        /// </summary>
        /// <param name="radios">array of radios</param>
        /// <param name="type">Radio Type</param>
        /// <returns>radioname</returns>
        private Connection[] GetRadioNameFromRadioName(string[] radios, RadioConnType type)
        {
            // Maps keys to connections through the null-returning indexer, so the result has one
            // element per key, in the same order, with null for any key not registered.
            List<Connection> consList = new List<Connection>();
            foreach (string radio in radios)
            {
                consList.Add(this[radio, type]);
            }
            return consList.ToArray();
        }
        /// <summary>
        /// Return radioname
        /// </summary>
        /// <param name="radios">array of radios</param>
        /// <param name="type">Connection type</param>
        /// <returns>Array of radio names</returns>
        private string[] GetRadioNameFromRadioIndex(int[] radios, RadioConnType type)
        {
            // Turns UI list positions into keys: COMDevicePath for COM, serial number otherwise.
            // Each index is checked against a fresh GetRadioCollection call, which also applies
            // the Radio02 step, and positions at or past the count are skipped. With two USB
            // radios, indexes 0 and 3 yield only the first radio's serial number; a negative index
            // passes the test and throws ArgumentOutOfRangeException.
            List<string> consList = new List<string>();
            foreach (int radio in radios)
            {
                if (radio < GetRadioCollection(type).Count)
                {
                    if (type == RadioConnType.COM)
                    {
                        consList.Add(((COMConnection)(GetRadioCollection(type))[radio]).COMDevicePath);
                    }
                    else
                    {
                        consList.Add(GetRadioCollection(type)[radio].RadioSerialNumber);
                    }
                }
            }
            return consList.ToArray();
        }
        public static ConnectionManager GetConnectionManager()
        {
            // The first call creates the instance and writes a timestamped line to the console;
            // later calls return the cached one.
            if (_instance == null)
            {
                Console.WriteLine(DateTime.Now.ToString() + " - Creating a new instance of the ConnectionManager.");
                _instance = new ConnectionManager();
            }
            return _instance;
        }

        public static void SetLoadCode(string path, bool success, RPM2_Utilities.Radios radio)
        {
            // A path is recorded once and only after a success; LoadCodeSucessfull is raised on
            // every call with the success flag and the radio.
            if (!CurrrentSessionLoadCodePath.Contains(path))
            {
                if (success)
                    CurrrentSessionLoadCodePath.Add(path);
            }
            LoadCodeSucessfull?.Invoke(success, radio);
        }

        public static void SetLoadCode(List<string> allPath, bool success, RPM2_Utilities.Radios radio)
        {
            // List form: records each new path on success, then raises LoadCodeSucessfull once for
            // the whole list.
            foreach (string path in allPath)
            {
                if (!CurrrentSessionLoadCodePath.Contains(path))
                {
                    if (success)
                        CurrrentSessionLoadCodePath.Add(path);
                }
            }
            LoadCodeSucessfull?.Invoke(success, radio);
        }

        public static MessageBoxResult ShowMessageBox(string msg, string title, MessageBoxButton btns)
        {
            // Runs the ShowMsg handler on the UI dispatcher and waits for its result, so it can be
            // called from worker threads. With no subscriber it shows nothing and returns Cancel,
            // which callers receive as if the user had cancelled.
            if (ShowMsg != null)
            {
                object[] parameters = new object[] { msg, title, btns };
                return (MessageBoxResult)Application.Current.Dispatcher.Invoke(ShowMsg, parameters);
            }
            return MessageBoxResult.Cancel;
        }



        #endregion

        #region public functions

        /// <summary>
        /// Store the selected files for read
        /// </summary>
        /// <param name="deviceName">device</param>
        /// <param name="persReadCount">count</param>
        private void AddSelectedPersReadCountData(string deviceName, Int16 persReadCount)
        {
            // The first count stored for a device stays until ReadStatusEnd or FailedStatusUpdate
            // removes it: storing 3 for a radio and then calling again with 5 keeps 3.
            Int16 oldVal = 0;
            if (!ConnectionManager.SelectedPersReadCountData.TryGetValue(deviceName, out oldVal))
            {
                ConnectionManager.SelectedPersReadCountData.Add(deviceName, persReadCount);
            }
        }

               
        #endregion

        #region Radio Operations
        /// <summary>
        /// This function will display the exception message
        /// </summary>
        /// <param name="message">Message to be displayed</param>
        /// <param name="e">Exception</param>
        public static void DisplayExceptionMessage(string message, Exception e)
        {
            // Writes the message, exception text, inner exception and stack trace to the error
            // log; no dialog is shown.
            string s = "Error in " + message + "\n" + e.Message + "\nInner Exception :\n" + e.InnerException + "\nStack Trace : \n" + e.StackTrace;
            Logger.Log(RPMLogType.Error, "Radiooperations", s);

        }

        /// <summary>
        /// This function will display the exception message
        /// </summary>
        /// <param name="message">Message to be displayed</param>
        /// <param name="e">Exception</param>
        public static void DisplayExceptionMessage(string message, Exception e, string displayErrorMessage)
        {
            // Logs the same text as the two-argument form.
            string s = "Error in " + message + "\n" + e.Message + "\nInner Exception :\n" + e.InnerException + "\nStack Trace : \n" + e.StackTrace;
            Logger.Log(RPMLogType.Error, "Radiooperations", s);
        }

        /// <summary>
        /// Remove the item from the taskcollection
        /// </summary>
        /// <param name="ESN"></param>
        public void RemoveTaskfromCollection(string ESN)
        {
            // Removes only the busy marker; the end routines cancel its token before calling this.
            // A missing key is ignored.
            if (Taskcollection.ContainsKey(ESN))
            {
                Taskcollection.Remove(ESN);
            }
        }


        public void StopWIFIDiscovery()
        {
            // With WiFi disabled, discovery is stopped and the WiFi list cleared only when no
            // Taskcollection entry is of WiFi type, so a running WiFi task keeps its connection.
            // With WiFi enabled, a new multi-radio info request starts if the engine reports
            // discovery not yet started, and IsWIFIRadiosRetrieved is set.
            if (!IsWifiEnabled)//added below lines to fix the discovery error on cancel
            {
                //sometimes it gets stuck, it should not stop the discovery until when its true
                bool isradType = true;
                foreach (var val in Taskcollection.Values)
                {
                    if (val.radtype == RadioConnType.WIFI)
                    {
                        isradType = false;
                        break;
                    }
                }
                if (isradType)
                {
                    wifiRadio.StopRadioDiscovery();
                    this.ClearRadioList(RadioConnType.WIFI);
                }

            }
            else
            {
                if (!WiFiRadioProgrammingEngine.discoveryStarted)
                {
                    if (!IsWIFIRadiosRetrieved)
                    {
                        IsWIFIRadiosRetrieved = true;
                    }
                    wifiRadio.MultipleRadioGetInfo(false, true);
                }
            }

        }
        /// <summary>
        /// Its fire the event to refresh the list of import tab after import process finish
        /// </summary>
        public void UpdateImportStatus()
        {
            // Raises XMZImportCompleted when it has subscribers.
            if (XMZImportCompleted != null)
            {
                XMZImportCompleted();
            }
        }

        public string GetEsn(COMConnection con)
        {
            string esn = string.Empty;
            // Reads the serial number of the COM radio through the COM operations object.
            return comRadio.GetCOMRadioEsn(con);

        }
        /// <summary>
        /// Get status of WIFI radio for mission plan command in case of any command pending invoke radio state changed event
        /// </summary>
        /// <param name="radioType"></param>
        /// <param name="inputCons"></param>
        public void GetMissData(RadioConnType radioType, Connection[] inputCons)
        {
            // Sends a mission plan request to each WiFi connection that is available for it or
            // busy, unless one is already pending for its serial number. A connection found in the
            // pending list is taken out of it instead of being asked again, and one that is
            // neither available nor busy gets MissionPlanListChanged at once. Every element must
            // be a WIFIConnection, or the foreach cast throws and the exception is logged.
            try
            {
                if (radioType == RadioConnType.WIFI)
                {
                    foreach (WIFIConnection con in inputCons)
                    {
                        // Without braces, the first else pairs with the inner pending-list test
                        // and the second else with this availability test.
                        if (con.AvailableForMISSCmd || con.IsBusy)
                        if (!this._conListInMissProc.Contains(con.RadioSerialNumber))
                        {
                            if (!this._conListInMissProc.Contains(con.RadioSerialNumber))
                                _conListInMissProc.Add(con.RadioSerialNumber);
                            // The connection stays unavailable for a new request until its timer
                            // fires.
                            con.AvailableForMISSCmd = false;
                            //start timer to enable cmd every time
                            con.GetMissWait.Stop();
                            con.GetMissWait.Start();
                            con.GetMissWait.Interval = 30000; //fire after 30 seconds
                            wifiRadio.GetMissData(con.WifiClient);
                            con.GetMissWait.Elapsed += (sender, e) => ElapsedMissDataTimer(con.GetMissWait, con);

                        }
                        else
                            _conListInMissProc.Remove(con.RadioSerialNumber);
                        else
                            MissionPlanListChanged?.Invoke(con.RadioSerialNumber, RadioConnType.WIFI);
                    }
                }
            }
            catch (Exception e)
            {

                DisplayExceptionMessage("GetMissData: ", e);
            }
        }
        private void ElapsedMissDataTimer(System.Timers.Timer timer, WIFIConnection con)
        {
            // Runs 30 seconds after the last request: stops the timer and sets the connection
            // available again, so a later GetMissData call sends a new request.
            timer.Stop(); //enable if no response after 30 seconds
            con.AvailableForMISSCmd = true;
        }

        /// <summary>
        /// Keys of the radios in the current read, set by ReadRadio, ReadUSBandWifi and ExtractUP.
        /// Its first element receives the selected-file count, and for COM ReadPersonalityFromRadio
        /// shrinks it to the ports that were not busy.
        /// </summary>
        private string[] radioserialsForReadOperation;

        public void ReadRadio(RadioConnType radioType, int[] radios, string[] selectedPers)
        {
            try
            {

                // Indexes refer to GetRadioCollection order and unknown indexes drop out here. Any
                // exception while converting or starting is reported as a completed operation
                // through UpdateRadioOperationStatus(false).
                radioserialsForReadOperation = GetRadioNameFromRadioIndex(radios, radioType);

                ReadRadioInSequence(radioType, selectedPers);
            }
            catch
            {
                UpdateRadioOperationStatus(false);
            }
        }

        public void ReadRadioInSequence(RadioConnType radioType, string[] selectedPers, bool refreshReadCount = true)
        {
            // Only the first call of a sequence resets readCount; continuation calls from
            // CallNonStaticeRadioOperation pass false so the count keeps running.
            if (refreshReadCount)
            {
                readCount = 0;
            }

            if (radioType == RadioConnType.USB || radioType == RadioConnType.WIFI)
            {
                // USB and WiFi reads run in sequence mode, so their status goes through
                // ReadStatusStart and ReadStatusEnd; COM reads keep the plain routines.
                updateProgressSequence = true;
            }

            // A null or empty selection starts nothing. Null and empty names are dropped after
            // this test, so a selection holding only such names leaves no element 0 and throws.
            if (selectedPers != null && selectedPers.Count() > 0)
            {
                selectedPers = selectedPers.Where(x => x != null && !String.IsNullOrEmpty(x)).ToArray();
                // The whole filtered list is kept for ReadStatusStart, which creates one progress
                // item per file so the panel lists every selected personality.
                selectedFilesForRead = selectedPers.ToList();
                // The count is stored under the first radio key only; radioserialsForReadOperation
                // must hold at least one key.
                AddSelectedPersReadCountData(radioserialsForReadOperation[0], Convert.ToInt16(selectedPers.ToList().Count));
                // Only the first file is read now. Example: selection A, B, C reads A with
                // isMoreFileToRead true, keeps B and C in selectedFilesTotal, and readCount
                // becomes 1; when A ends on USB, ReadStatusEnd starts B through
                // CallNonStaticeRadioOperation, which calls back here with refreshReadCount false.
                if (selectedPers.Count() > 1)
                {
                    isMoreFileToRead = true;
                    string[] selectedPersTemp = { selectedPers[0] };

                    ReadPersonalityFromRadio(radioType, selectedPersTemp);
                    radioTypeInProcess = radioType;

                    // Where with the index drops element 0, leaving the files still to read.
                    selectedFilesTotal = selectedPers.Where((val, idx) => idx != 0).ToArray();
                }
                else
                {
                    // A single file requests no continuation.
                    isMoreFileToRead = false;
                    string[] selectedPersTemp = { selectedPers[0] };

                    ReadPersonalityFromRadio(radioType, selectedPersTemp);
                }
                // Incremented after the start call returns, counting one more file of the sequence
                // as handed to a transport.
                readCount++;
            }
        }

        public void CallNonStaticeRadioOperation(RadioConnType radioType)
        {
            // Lets the static end routines continue a sequence through the shared instance. A
            // pending user profile read resumes ExtractUP with the saved connections, remaining
            // profile names and radio keys; otherwise the personality read continues with
            // selectedFilesTotal without resetting readCount.
            if (isMoreUPFileToRead)
            {
                ExtractUP(radioType, radioConnectionsInProcess, selectedUPFilesTotal, radioserialsForReadOperation);
            }
            else
            {
                ReadRadioInSequence(radioType, selectedFilesTotal, false);
            }
        }

        public static event RadioActionDelegate LoadCodeSucessfull;
        public static event ShowMessageDelegate ShowMsg;

        /// <summary>
        /// This will read the Personality from the radios
        /// </summary>
        /// <param name="radioType">Radio Type</param>
        /// <param name="selectedPers">Selected Personality from the tree list</param>
        public void ReadPersonalityFromRadio(RadioConnType radioType, string[] selectedPers)
        {
            // Null and empty names are removed again here as well, so direct callers get the same
            // filtering.
            selectedPers = selectedPers.Where(x => x != null && !String.IsNullOrEmpty(x)).ToArray();
            if (radioType == RadioConnType.COM)
            {
                // COM reads register busy markers first and keep only the ports that were free, so
                // a port already busy is not read twice; USB and WiFi add no marker here.
                radioserialsForReadOperation = AddTaskCollection(radioserialsForReadOperation, radioType);
            }

            // An empty key list, for example when every COM port is busy, starts nothing.
            if (radioserialsForReadOperation.Length != 0)
            {
                try
                {

                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            // USB gets connections resolved from the keys, plus readCount and
                            // isMoreFileToRead; WiFi gets the keys themselves. COM receives the
                            // exit program mode number just before its read.
                            usbRadio.ExtractRadio(GetRadioNameFromRadioName(radioserialsForReadOperation, radioType), selectedPers, readCount, false, isMoreFileToRead);
                            break;
                        case RadioConnType.COM:
                            comRadio.ExitProgramModeNumber = ExitProgramModeNumber;
                            comRadio.ReadPersonality(GetRadioNameFromRadioName(radioserialsForReadOperation, radioType), selectedPers, false);
                            break;
                        case RadioConnType.WIFI:
                            wifiRadio.ExtractRadio(radioserialsForReadOperation, selectedPers, readCount, isMoreFileToRead, false, false);
                            break;
                    }
                }
                catch (Exception e)
                {
                    DisplayExceptionMessage("ReadRadio: ", e);
                }
            }
        }

        public void ReadRadio(string comDevicePath, string[] selectedPers)
        {
            // Single COM port read: the busy marker is added here, keyed by device path, and the
            // call returns without doing anything when the port already has one. selectedPers must
            // not be null, and an unregistered path resolves to a null connection.
            try
            {
                //Not to override the complete task collection items, just add the new item containing COMConnection
                if (!Taskcollection.ContainsKey(comDevicePath))
                {
                    CancellationTokenSource cancelToken = new CancellationTokenSource();
                    Taskcollection.Add(comDevicePath, new TaskCurrentCollection(cancelToken, RadioConnType.COM));
                }
                else
                {
                    //No need to add again if its already read in progress..
                    return;
                }
                // The selected count is stored under the device path, the same key ReadStatusEnd
                // lowers as files finish.
                AddSelectedPersReadCountData(comDevicePath, Convert.ToInt16(selectedPers.ToList().Count));
                List<Connection> selectedRadios = new List<Connection>();
                selectedRadios.Add(this[comDevicePath, RadioConnType.COM]);
                comRadio.ExitProgramModeNumber = ExitProgramModeNumber;
                comRadio.ReadPersonality(selectedRadios.ToArray(), selectedPers, false);
            }
            catch (Exception e)
            {
                DisplayExceptionMessage(RPM2_Utilities.Translator.Translate.Translate("ErrorReadPers").ToString(), e);
            }
        }

        public void ReadFeatureData(RadioConnType radioType, Connection[] inputCons)
        {
            // Empty input starts nothing. WiFi radios are marked in progress before the request
            // and marked done again if it throws; USB radios are not tracked in RadiosInProgress
            // here.
            if (inputCons.Length != 0)
            {
                try
                {
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            usbRadio.ExtractFeatureData(inputCons);
                            break;
                        case RadioConnType.WIFI:
                            UpdateMultipleRadioOperationStatus(true, inputCons, radioType);
                            wifiRadio.ReadFeatureData(inputCons);
                            break;
                    }
                }
                catch (Exception e)
                {
                    UpdateMultipleRadioOperationStatus(false, inputCons, radioType);
                    DisplayExceptionMessage("ReadFeatureData: ", e);
                }
            }
        }

        string radioEventLogExtractDir;

        public void ReadRadioEventLog(List<Connection> conns, string saveDir)
        {
            // The chosen folder is kept for the completion handler, which copies each radio's log
            // into it.
            radioEventLogExtractDir = saveDir;
            try
            {
                radiosForLogExtraction = new List<string>();
                // The handler is attached on each call and detached by
                // UsbRadio_RadioLogExtractCompleted once radiosForLogExtraction is empty.
                usbRadio.RadioLogExtractCompleted += UsbRadio_RadioLogExtractCompleted;
                foreach (Connection con in conns)
                {
                    radiosForLogExtraction.Add(con.RadioSerialNumber);
                    switch (con.RadioType)
                    {
                        case RadioConnType.USB:
                            // XL mobile radio types only get a message and are not extracted;
                            // other USB radios are. Nothing is started for WiFi connections.
                            if (CommonFunctionalities.IsXLMobile(con.RadioInfo.RadioType)) //Mobile handling.
                                ConnectionManager.ShowMessageBox("Mobile radios do not support event logging.", "Radio Event Logs", MessageBoxButton.OK);
                            else
                                usbRadio.ExtractRadioEventLog(con);
                            break;
                        case RadioConnType.WIFI:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                DisplayExceptionMessage("ReadRadioEventLog: ", e);
            }
        }

        private void UsbRadio_RadioLogExtractCompleted(string esn, bool success)
        {
            // Runs once per USB radio. On success the radio's extracted log is copied, replacing
            // any existing file, into the chosen folder or the default export folder. Example:
            // serial 123 and folder D:\Logs give D:\Logs\RadioEventLog-123.txt, copied from
            // GetAccessiblePath() followed by 123-Read\Event_logs.txt. A copy failure is not
            // caught here.
            radiosForLogExtraction.Remove(esn);

            if (success)
            {
                string eventLogExtractLocation = String.IsNullOrEmpty(radioEventLogExtractDir) ? CommonFunctionalities.DefaultExportDir : radioEventLogExtractDir;
                if (!eventLogExtractLocation.EndsWith("\\"))
                    eventLogExtractLocation += "\\";
                eventLogExtractLocation += RADIO_LOGFILE_NAME + "-" + esn + ".txt";

                FileInfo eventLogExtractedFile = new FileInfo(CommonFunctionalities.GetAccessiblePath() + esn + "-Read" + Path.DirectorySeparatorChar + "Event_logs.txt");
                eventLogExtractedFile.CopyTo(eventLogExtractLocation, true);
            }

            // The subscription ends with the last radio of the batch; each radio is then reported
            // as no longer in progress on USB.
            if (radiosForLogExtraction.Count == 0)
                usbRadio.RadioLogExtractCompleted -= UsbRadio_RadioLogExtractCompleted;
            this.UpdateRadioOperationStatus(false, esn, RadioConnType.USB);
            return;
        }

        public void GetRadioInfo(RadioConnType radioType)
        {
            // Discovers all radios of the type, without a specific serial number.
            GetRadioInfo(radioType, null);
        }

        public async void GetRadioInfo(RadioConnType radioType, string specificESN)
        {
            // Marked async but awaits nothing, so it runs to completion on the caller's thread and
            // its own try-catch handles errors. radioTypeInProcess is set first;
            // UpdateRadioOperationStatus reports that type in its events.
            try
            {
                ConnectionManager.radioTypeInProcess = radioType;
                switch (radioType)
                {
                    case RadioConnType.USB:
                        if (usbRadio == null)
                            usbRadio = new USBAndBluetoothRadioOperations(this);
                        //When refreshing radio list initiate radio log extraction
                        if (!this.radios.ContainsKey(RadioConnType.USB))
                            this.radios.Add(RadioConnType.USB, new Dictionary<string, Connection>());

                        // Three USB paths: verifying one serial number attaches a handler that
                        // detaches itself after the answer; console runs pass the names from the
                        // command line; otherwise all USB radios are queried.
                        if (!String.IsNullOrEmpty(specificESN)) // For BtVerifySingleConnectionForEsn
                        {
                            this.usbRadio.ConnectionToSpecificEsnVerified += UsbRadio_ConnectionToSpecificEsnVerified;
                            this.usbRadio.GetRadioInfo(new string[] { specificESN });
                        }
                        else if (ConnectionManager.RadioNamesFromConsole != null) //For console
                        {
                            usbRadio.MultipleRadioGetInfo(false, ConnectionManager.RadioNamesFromConsole);
                        }
                        else
                        {
                            usbRadio.MultipleRadioGetInfo(false);
                        }
                        // The Radio02 entry is added or removed after the request starts, so the
                        // USB map matches the current IsRadio02Export setting.
                        if (CommonFunctionalities.IsRadio02Export)
                            AddRadio02();
                        else if (!CommonFunctionalities.IsRadio02Export)
                            RemoveRadio02();
                        break;
                    case RadioConnType.COM:
                        if (comRadio == null)
                            comRadio = new COMRadioOperations(this);
                        // The COM map entry is created here when missing; RetrieveCOMPorts gets
                        // false, while DiscoverAndPollPort passes true.
                        if (!this.radios.ContainsKey(RadioConnType.COM))
                            this.radios.Add(RadioConnType.COM, new Dictionary<string, Connection>());
                        comRadio.RetrieveCOMPorts(false);
                        break;
                    case RadioConnType.WIFI:
                        // Pending mission plan requests are forgotten before rediscovery, so stale
                        // serial numbers cannot hold back the wait in the WiFi writes.
                        _conListInMissProc.Clear();
                        if (!this.radios.ContainsKey(RadioConnType.WIFI))
                            this.radios.Add(RadioConnType.WIFI, new Dictionary<string, Connection>());
                        wifiRadio.MultipleRadioGetInfo(false, true);
                        break;
                }
            }
            catch
            {
                UpdateRadioOperationStatus(false);
            }
        }

        private void UsbRadio_ConnectionToSpecificEsnVerified(string esn, Connection conn)
        {
            // Detaches itself first, so each verification produces one answer. The connection is
            // stored under the serial number unless that key exists, then the result is passed on.
            this.usbRadio.ConnectionToSpecificEsnVerified -= UsbRadio_ConnectionToSpecificEsnVerified;
            if (!this.radios[RadioConnType.USB].ContainsKey(esn))//esn is the key of the dictionary
            {
                this.radios[RadioConnType.USB].Add(esn, conn);
            }
            this.ConnectionToSpecificEsnVerified?.Invoke(esn);
        }

        public void GetWIFIConnection(WIFIConnection con)
        {
            // Wraps one WiFi connection so GetMissData sends it a mission plan request; null does
            // nothing.
            if (con != null)
            {
                Connection[] connections = new Connection[1];
                connections[0] = con;

                this.GetMissData(RadioConnType.WIFI, connections);
            }
        }

        public void AddCOMPorts()
        {
            // Creates the COM operations object and the COM map entry when missing before
            // searching ports, since the constructor creates neither the map entry nor a
            // replacement object.
            if (comRadio == null)
                comRadio = new COMRadioOperations(this);
            if (!this.radios.ContainsKey(RadioConnType.COM))
                this.radios.Add(RadioConnType.COM, new Dictionary<string, Connection>());
            comRadio.FindCOMPorts();
        }

        public void DiscoverAndPollPort()
        {
            // Same setup as AddCOMPorts, then RetrieveCOMPorts with true.
            if (comRadio == null)
                comRadio = new COMRadioOperations(this);
            if (!this.radios.ContainsKey(RadioConnType.COM))
                this.radios.Add(RadioConnType.COM, new Dictionary<string, Connection>());
            comRadio.RetrieveCOMPorts(true);
        }

        public void PollCOMPort(Connection[] comConnections)
        {
            // A port is skipped when Taskcollection has an entry under its device path or its
            // serial number; each other port gets a marker keyed by device path. Example: of two
            // ports where the first is busy, only the second is polled. Every element must be a
            // COMConnection.
            List<Connection> selectedCons = new List<Connection>();
            foreach (Connection con in comConnections)
            {
                if (!Taskcollection.ContainsKey(((COMConnection)con).COMDevicePath) && !Taskcollection.ContainsKey(((COMConnection)con).RadioSerialNumber))
                {
                    TaskCurrentCollection taskCurrentCollectionnew = new TaskCurrentCollection(new CancellationTokenSource(), RadioConnType.COM);
                    Taskcollection.Add(((COMConnection)con).COMDevicePath, taskCurrentCollectionnew);
                    selectedCons.Add(con);
                }
            }
            comConnections = selectedCons.ToArray();
            if (comConnections.Length != 0)
            {
                try
                {
                    if (comRadio == null)
                        comRadio = new COMRadioOperations(this);

                    comRadio.PollCOMPort(comConnections);
                }
                catch (Exception e)
                {
                    // On failure the operation is reported completed and the translated error is
                    // logged.
                    UpdateRadioOperationStatus(false);
                    DisplayExceptionMessage(RPM2_Utilities.Translator.Translate.Translate("ReadVersionInfoFailed").ToString(), e);
                }
            }
        }

        public void ClearCom(Connection[] comConnections)
        {
            // comRadio is used as it is; an empty array does nothing.
            if (comConnections.Length != 0)
            {
                comRadio.ClearCom(comConnections);
            }
        }
        #endregion

        #region VA and Watch centric APIs

        public void GetVARadioInfo(RadioConnType radioType)
        {
            // Only USB starts a voice audio info request; COM and WiFi are accepted and do
            // nothing.
            try
            {
                switch (radioType)
                {
                    case RadioConnType.USB:
                        if (usbRadio == null)
                            usbRadio = new USBAndBluetoothRadioOperations(this);
                        usbRadio.MultipleRadioGetInfo(false);//VA info retrieval
                        break;
                    case RadioConnType.COM:
                        break;
                    case RadioConnType.WIFI:
                        break;
                }
            }
            catch
            {
                UpdateRadioOperationStatus(false);
            }
        }

        public bool GetVASingleRadioInfo(RadioConnType radioType, Connection radioConnection, Connection[] inputCons)
        {
            // Stores the radio's key in the shared radioKey, device path for COM, serial number
            // otherwise, and returns false when that key is not registered. Otherwise the return
            // value tells whether the request was registered or started.
            radioKey = radioType == RadioConnType.COM ? ((COMConnection)radioConnection).COMDevicePath : radioConnection.RadioSerialNumber;
            if (this[radioKey, radioType] == null)
            {
                return false;
            }
            bool needToAdd = false;
            if (radioType == RadioConnType.COM)
            {
                // For COM the key becomes the first input connection's device path, and a port
                // already in Taskcollection ends the call with false.
                if (inputCons.Any())
                    radioKey = ((COMConnection)inputCons[0]).COMDevicePath;
                if (!Taskcollection.ContainsKey(radioKey))
                {
                    CancellationTokenSource cancelToken = new CancellationTokenSource();
                    Taskcollection.Add(radioKey, new TaskCurrentCollection(cancelToken, RadioConnType.COM));
                    needToAdd = true;
                }
                else
                {
                    return false;
                }
            }
            else if (radioType == RadioConnType.WIFI)
            {
                // WiFi only registers a busy marker; the switch below has no WiFi action, so true
                // here means the marker was added.
                needToAdd = AddTaskCollection(radioConnection, radioType);
            }
            else if (radioType == RadioConnType.USB)
            {
                // USB adds no busy marker and always proceeds to the request.
                needToAdd = true;
            }
            if (needToAdd)
            {
                try
                {
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            if (usbRadio == null)
                                usbRadio = new USBAndBluetoothRadioOperations(this);

                            usbRadio.VASingleRadioGetInfo(radioType, radioConnection);//VA info retrieval

                            break;
                        case RadioConnType.COM:
                            if (comRadio == null)
                                comRadio = new COMRadioOperations(this);
                            comRadio.VASingleRadioGetInfo(radioType, radioConnection, inputCons);
                            break;
                        case RadioConnType.WIFI:
                            break;
                    }
                }
                catch
                {
                    UpdateRadioOperationStatus(false);
                }
            }
            return needToAdd;
        }

        public void GetUserProfileSingleRadioInfo(RadioConnType radioType, Connection radioConnection)
        {
            // USB passes the connection and WiFi passes its WifiClient, so a WiFi call needs a
            // WIFIConnection; other types do nothing.
            switch (radioType)
            {
                case RadioConnType.USB:
                    if (usbRadio == null)
                        usbRadio = new USBAndBluetoothRadioOperations(this);

                    usbRadio.UPSingleRadioGetInfo(radioType, radioConnection);//VA info retrieval

                    break;
                case RadioConnType.WIFI:
                    wifiRadio.UPSingleRadioGetInfo(((WIFIConnection)radioConnection).WifiClient);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This will read the Personality from the radios
        /// </summary>
        /// <param name="radioType">Radio Type</param>
        /// <param name="selectedPers">Selected Personality from the tree list</param>
        public void ExtractVA(RadioConnType radioType, Connection[] inputCons, string[] files)
        {
            // For COM the busy test uses radioKey as left by the last GetVASingleRadioInfo,
            // FormatFlashDrive or ProgramVAFiles call. GetVASingleRadioInfo registers that same
            // key, so this returns early while that earlier task's marker is still in place.
            if (radioType == RadioConnType.COM)
            {
                if (!Taskcollection.ContainsKey(radioKey))
                {
                    CancellationTokenSource cancelToken = new CancellationTokenSource();
                    Taskcollection.Add(radioKey, new TaskCurrentCollection(cancelToken, RadioConnType.COM));
                }
                else
                {
                    return;
                }
            }
            // USB and COM delegate and WiFi does nothing. Exceptions report the operation
            // completed and are logged with a translated message.
            if (inputCons.Length != 0)
            {
                try
                {
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            usbRadio.ExtractVAFiles(inputCons, files);
                            break;
                        case RadioConnType.COM:
                            comRadio.ExtractVAFiles(inputCons, files);
                            break;
                        case RadioConnType.WIFI:
                            break;
                    }
                }
                catch (Exception e)
                {
                    UpdateRadioOperationStatus(false);
                    DisplayExceptionMessage(RPM2_Utilities.Translator.Translate.Translate("VAExtractError").ToString(), e);
                }
            }
        }
        public void FormatFlashDrive(RadioConnType radioType, Connection[] inputCons)
        {
            // COM only: the key comes from the first connection and is stored in radioKey; with an
            // empty array the previous radioKey is tested. A busy port returns at once; otherwise
            // the marker is added before formatting starts.
            if (inputCons.Any())
                radioKey = ((COMConnection)inputCons[0]).COMDevicePath;
            if (!Taskcollection.ContainsKey(radioKey))
            {
                CancellationTokenSource cancelToken = new CancellationTokenSource();
                Taskcollection.Add(radioKey, new TaskCurrentCollection(cancelToken, RadioConnType.COM));
            }
            else
            {
                return;
            }
            if (inputCons.Length != 0)
            {
                try
                {
                    comRadio.FormatFlashDrive(inputCons);
                }
                catch (Exception e)
                {
                    UpdateRadioOperationStatus(false);
                    DisplayExceptionMessage("FormatFlashDrive: ", e);
                }
            }
        }


        /// <summary>
        /// This will Remove file to the radios
        /// </summary>
        /// <param name="radioType">Radio Type</param>
        /// <param name="fileNames">files to remove</param>
        public void DeleteVA(RadioConnType radioType, Connection[] inputCons, string[] files)
        {
            // Same busy test as ExtractVA, using the stored radioKey.
            if (radioType == RadioConnType.COM)
            {

                if (!Taskcollection.ContainsKey(radioKey))
                {
                    CancellationTokenSource cancelToken = new CancellationTokenSource();
                    Taskcollection.Add(radioKey, new TaskCurrentCollection(cancelToken, RadioConnType.COM));
                }
                else
                {
                    return;
                }
            }
            if (inputCons.Length != 0)
            {
                try
                {
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            usbRadio.RemoveVAFiles(inputCons, files);
                            break;
                        case RadioConnType.COM:
                            comRadio.RemoveVAFiles(inputCons, files);
                            break;
                        case RadioConnType.WIFI:
                            break;
                    }
                }
                catch (Exception e)
                {
                    UpdateRadioOperationStatus(false);
                    DisplayExceptionMessage("DeleteVA: ", e);
                }
            }
        }

        /// <summary>
        /// This will Program Files to the radios
        /// </summary>
        /// <param name="radioType">Radio Type</param>
        /// <param name="fileNames">Files to Program</param>
        public void ProgramVAFiles(RadioConnType radioType, Connection[] inputCons, string[] files)
        {
            // For COM the first connection's device path becomes radioKey before the busy test, so
            // later ExtractVA or DeleteVA calls use this port.
            if (radioType == RadioConnType.COM)
            {
                if (inputCons.Any())
                    radioKey = ((COMConnection)inputCons[0]).COMDevicePath;
                if (!Taskcollection.ContainsKey(radioKey))
                {
                    CancellationTokenSource cancelToken = new CancellationTokenSource();
                    Taskcollection.Add(radioKey, new TaskCurrentCollection(cancelToken, RadioConnType.COM));
                }
                else
                {
                    return;
                }
            }
            if (inputCons.Length != 0)
            {
                try
                {
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            usbRadio.ProgramVA(inputCons, files);
                            break;
                        case RadioConnType.COM:
                            comRadio.ProgramVA(inputCons, files);
                            break;
                        case RadioConnType.WIFI:
                            break;
                    }
                }
                catch (Exception e)
                {
                    UpdateRadioOperationStatus(false);
                    DisplayExceptionMessage("ProgramVAFiles: ", e);
                }
            }
        }

        public void WriteRadio(RadioConnType radioType, Connection[] inputCons, string[] Selectedradio, string[] SelectedPers, ObservableCollection<object> selectedperslist)
        {
            // COM writes are keyed by the first connection's device path and return at once when
            // that port is busy; inputCons needs at least one element here.
            if (radioType == RadioConnType.COM)
            {
                if (!Taskcollection.ContainsKey(((COMConnection)inputCons[0]).COMDevicePath))
                {
                    CancellationTokenSource cancelToken = new CancellationTokenSource();
                    Taskcollection.Add(((COMConnection)inputCons[0]).COMDevicePath, new TaskCurrentCollection(cancelToken, RadioConnType.COM));
                }
                else
                {
                    return;
                }
            }
            if (inputCons.Length != 0)
            {
                try
                {
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            {
                                // USB personality writes use sequence mode: ReadStatusStart lists
                                // every selected personality as a progress item, and StatusEnd
                                // sends USB SendFiles to WriteStatusEnd. readCount is advanced
                                // after the call.
                                updateProgressSequence = true;
                                selectedFilesForRead = SelectedPers.ToList();
                                usbRadio.ProgramRadio(inputCons, Selectedradio, SelectedPers, selectedperslist);
                                readCount++;
                            }
                            break;
                        case RadioConnType.COM:
                            comRadio.WritePersonality(inputCons, Selectedradio, SelectedPers, selectedperslist);
                            break;
                        case RadioConnType.WIFI:
                            // WaitOne returns when all pending mission plan replies are in or
                            // after 10 seconds, and the write goes ahead either way; Reset makes
                            // the next wait block again.
                            if (_conListInMissProc.Count > 0)
                            {
                                CompleteMissCommandMRE.WaitOne(10000);
                                CompleteMissCommandMRE.Reset();
                            }
                            wifiRadio.ProgramRadio(inputCons, SelectedPers, selectedperslist, false);
                            break;
                        case RadioConnType.File:
                            {
                                // File export uses the USB operations object in sequence mode;
                                // StatusEnd routes File tasks to WriteStatusEnd, which announces
                                // the export when the connection type text contains File Writer.
                                updateProgressSequence = true;
                                selectedFilesForRead = SelectedPers.ToList();
                                usbRadio.WriteFile(inputCons, SelectedPers, selectedperslist, false);
                                readCount++;
                            }
                            break;
                    }
                }
                catch (Exception e)
                {
                    UpdateRadioOperationStatus(false);
                    DisplayExceptionMessage("WriteRadio: ", e);
                }
            }

        }

        public void Deactivate(RadioConnType radioType, Connection radio)
        {
            // Non-USB types need a new busy marker keyed by serial number; if the radio already
            // has one nothing happens. USB skips the marker. Only USB and WiFi have an action.
            bool isValid = true;
            if (radioType != RadioConnType.USB)
            {
                isValid = AddTaskCollection(radio, radioType);
            }
            if (isValid)
            {
                try
                {
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            usbRadio.Deactivate(radio);
                            break;
                        case RadioConnType.WIFI:
                            WiFiRadio.Deactivate(radio);
                            break;
                    }
                }
                catch (Exception e)
                {
                    UpdateRadioOperationStatus(false);
                    DisplayExceptionMessage(RPM2_Utilities.Translator.Translate.Translate("DeactivateUserProfileFailed").ToString(), e);
                }
            }
        }

        public void ActivateorRemoveFiles(RadioConnType radioType, Connection[] radios, string[] selectedfiles, bool bActivate, bool isUP = false)
        {
            if (radios.Length != 0)
            {
                try
                {
                    switch (radioType)
                    {
                        // USB with several files passes every name in one call, with sequence mode
                        // equal to isUP, and saves the type, connections, remaining names and
                        // activate flag for continuation. A single file turns sequence mode on and
                        // clears isMoreFileToRemove. readCount rises by one in both cases.
                        case RadioConnType.USB:
                            selectedFilesForRead = selectedfiles.ToList();
                            if (selectedfiles.Count() > 1)
                            {
                                string[] selectedfilesTemp = { selectedfiles[0] };
                                updateProgressSequence = isUP;
                                usbRadio.ActivateOrRemoveFiles(radios, selectedfiles, bActivate, 0, isUP);
                                radioTypeInProcess = radioType;
                                radioConnectionsInProcess = radios;
                                selectedFilesTotal = selectedfiles.Where((val, idx) => idx != 0).ToArray();
                                ConnectionManager.bRadioActivate = bActivate;
                                readCount++;
                            }
                            else
                            {
                                updateProgressSequence = true;
                                isMoreFileToRemove = false;
                                usbRadio.ActivateOrRemoveFiles(radios, selectedfiles, bActivate, 0, isUP);
                                readCount++;
                            }
                            break;
                        case RadioConnType.WIFI:
                            // WiFi radios are marked in progress before the request is sent.
                            UpdateMultipleRadioOperationStatus(true, radios, radioType);
                            WiFiRadio.ActivateOrRemoveFiles(radios, selectedfiles, bActivate, isUP);
                            break;
                    }
                }
                catch (Exception e)
                {
                    UpdateRadioOperationStatus(false);
                    DisplayExceptionMessage("ActivateorRemovePers: ", e);
                }
            }
        }


        public void WriteFriendlyName(RadioConnType radioType, Dictionary<string, string> friendlynames)
        {
            // Dictionary keys are radio keys and values the new names; Keys and Values of one
            // unchanged Dictionary enumerate in matching order, so the nth name goes to the nth
            // radio.
            Connection[] conns = GetRadioNameFromRadioName(friendlynames.Keys.ToArray(), radioType);

            if (conns == null)
            {
                MessageBox.Show("Selected Radio(s) connection got refreshed or changed, Please re-select and proceed");
                return;
            }

            // A key that no longer resolves, or a connection with no serial number, stops the
            // whole write with a message asking to select again.
            bool conerror = false;
            foreach (var v in conns)
            {
                if (v == null)
                    conerror = true;
                if (v != null && v.RadioSerialNumber == null)
                    conerror = true;
            }

            if (conerror == true)
            {
                MessageBox.Show("Selected Radio(s) connection got refreshed or changed, Please re-select and proceed");
                return;
            }

            if (conns.Length != 0)
            {
                try
                {
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            // Only USB writes names. Clearing selectedFilesForRead makes
                            // ReadStatusStart build progress items from the transport's own list,
                            // and the translated WriteRadName task description keeps CurrentIndex
                            // at 1.
                            updateProgressSequence = true;
                            if (selectedFilesForRead != null)
                                selectedFilesForRead.Clear();
                            usbRadio.WriteFriendlyName(conns.ToList(), friendlynames.Values.ToArray());
                            readCount++;
                            break;
                        case RadioConnType.COM:
                            break;
                        case RadioConnType.WIFI:
                            break;
                    }
                }
                catch (Exception e)
                {
                    DisplayExceptionMessage("WriteFriendlyName: ", e);
                }
            }
        }

        public void LoadCode(RadioConnType radioType, Connection[] inputCons, string[] SelectedCode, string[] CodeType = null, bool waitForUpgrade = true)
        {
            try
            {
                // COM keeps only ports that were not busy, each registered by device path. USB
                // sets isLoadCode so ReadStatusStart ticks every 3500 ms for LoadRadioCode, clears
                // selectedFilesForRead so items come from the transport's list, and counts the
                // call. CodeType and waitForUpgrade reach only the COM path. Errors report the
                // operation completed and are logged.
                if (radioType == RadioConnType.COM)
                {
                    inputCons = AddTaskCollection(inputCons, radioType);
                }
                if (inputCons.Length != 0)
                {
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            selectedFilesForRead = null;
                            ConnectionManager.isLoadCode = true;
                            updateProgressSequence = true;
                            usbRadio.LoadCode(inputCons, SelectedCode);
                            loadCodeCount++;
                            break;
                        case RadioConnType.COM:
                            comRadio.LoadCode(inputCons, SelectedCode, CodeType, waitForUpgrade);
                            break;
                        case RadioConnType.WIFI:
                            wifiRadio.LoadCode(inputCons, SelectedCode);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                UpdateRadioOperationStatus(false);
                string s = "Exception occured in Connection Manager Load Code \n" + e.Message + "\nInner Exception :\n" + e.InnerException +
                                                                "\nStack Trace : \n" + e.StackTrace;
                Logger.Log(RPMLogType.Error, "Radio Operations", s);
            }
        }

        public void InstallSplashScreen(RadioConnType radioType, Connection[] inputCons, string[] fileNames)
        {
            // An empty array shows a message box and starts nothing. WiFi radios are marked in
            // progress first; COM and NONE do nothing.
            if (inputCons.Length != 0)
            {
                switch (radioType)
                {
                    case RadioConnType.USB:
                        usbRadio.InstallSplashScreen(inputCons, fileNames);
                        break;
                    case RadioConnType.WIFI:
                        UpdateMultipleRadioOperationStatus(true, inputCons, radioType);
                        wifiRadio.InstallSplashScreen(inputCons, fileNames);
                        break;
                    case RadioConnType.COM:
                        break;
                    case RadioConnType.NONE:
                        break;
                }
            }
            else
            {
                ShowMessageBox("Either Radio is Busy or Radio unavailable", "Splash Screen Installation", MessageBoxButton.OK);
            }
        }




        public void FeatureData(RadioConnType radioType, Connection[] inputCons, string[] fileNames)
        {
            try
            {
                // USB and WiFi only; WiFi radios are marked in progress before the write. Any
                // exception reports completion and logs a translated message.
                if (inputCons.Length != 0)
                {
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            usbRadio.FeatureData(inputCons, fileNames);
                            break;
                        case RadioConnType.WIFI:
                            UpdateMultipleRadioOperationStatus(true, inputCons, radioType);
                            wifiRadio.WriteFeatureData(inputCons, fileNames);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                UpdateRadioOperationStatus(false);
                DisplayExceptionMessage(RPM2_Utilities.Translator.Translate.Translate("WriteFeatureDataRadioException").ToString(), e);
            }
        }

        public string GetLoadCodeDependencyInfo(string fileName)
        {
            // Opens the code file with CodeLoader and lists each header dependency as a mode line
            // plus a version line. The version is R for a release or P otherwise, major as two
            // digits, rev as is, minor as two digits, then .bld when bld is above 0: rel true, maj
            // 3, min 5 and bld 2 give R03, rev, 05.2, followed by " or later". Any error returns
            // an empty string; the loader is disposed in every case.
            string s = "";
            CodeLoaderDll.CodeLoader codeObj = null;
            try
            {
                codeObj = new CodeLoaderDll.CodeLoader();
                codeObj.CodePath = fileName;
                if (codeObj.codeHandler.GetNumHeaderDependencies() > 0)
                {
                    CodeLoaderDll.detailedDepInfo[] details = codeObj.codeHandler.GetHeaderDependencyInfo();
                    foreach (CodeLoaderDll.detailedDepInfo detail in details)
                    {
                        s += string.Format("Code Dependency: {0}\r\n", codeObj.GetHumanFriendlyModeString((CodeLoaderDll.CodeMode)detail.type));
                        StringBuilder version = new StringBuilder();
                        version.Append(detail.rel ? 'R' : 'P');
                        version.Append(detail.maj.ToString("D2"));
                        version.Append(detail.rev);
                        version.Append(detail.min.ToString("D2"));

                        if (detail.bld > 0)
                        {
                            version.Append(".");
                            version.Append(detail.bld);
                        }

                        s += version.ToString() + " or later";
                        s += "\r\n\r\n";
                    }
                }
                return s;
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                if (codeObj != null)
                    codeObj.Dispose();
            }
        }

        public void RefreshUSBRadioInfo()
        {
            try
            {
                // Unconfigures the known USB radios before querying again, using the console names
                // when given.
                if (usbRadio == null)
                    usbRadio = new USBAndBluetoothRadioOperations(this);

                if (!this.radios.ContainsKey(RadioConnType.USB))
                    this.radios.Add(RadioConnType.USB, new Dictionary<string, Connection>());

                usbRadio.UnConfigureUSBRadios();


                if (RadioNamesFromConsole != null)
                    usbRadio.MultipleRadioGetInfo(false, RadioNamesFromConsole);
                else
                usbRadio.MultipleRadioGetInfo(false);
            }
            catch
            {
                UpdateRadioOperationStatus(false);
            }
        }
        #endregion

        #region Utility Function

        //Previous variable holds read operation instance
        private static RadioTaskAsyncExProgress currentArgs;
        /// <summary>
        /// Together with currentArgs, the last arguments and progress stored by StatusInprogress in
        /// sequence mode; FailedStatusUpdate falls back to both when called without them.
        /// </summary>
        private static IProgress<RadioTaskAsyncExProgress> iProgress;


        //Holds instance from determination
        public static bool isOverride = false;//for user profile in progress tab

        /// <summary>
        /// Active progress objects. Both start routines add to it, the end routines remove an entry
        /// when its last item is done, and the WiFi profile handlers search it by connection. It is
        /// created on the first start.
        /// </summary>
        private static List<RadioTaskAsyncExProgress> currentArgsList = null; //Object to hold the read, program, remove etc progress

        /// <summary>
        /// Names still to process after the current one. ReadRadioInSequence and
        /// ActivateorRemoveFiles set it from the selection without element 0, and ReadStatusEnd
        /// rebuilds it from the progress items past CurrentIndex.
        /// </summary>
        private static string[] selectedFilesTotal = null;//To remove or program the file successively

        /// <summary>
        /// ReadStatusStart creates one progress item per name; null makes it use the transport's
        /// subprocess list instead.
        /// </summary>
        private static List<string> selectedFilesForRead = null; //Holds the selected file names for read, except the first one.

        /// <summary>
        /// Also reported by UpdateRadioOperationStatus as the type in every completion event.
        /// </summary>
        private static RadioConnType radioTypeInProcess;//Radio type that is being processed

        /// <summary>
        /// Set by ActivateorRemoveFiles and ExtractUP; CallNonStaticeRadioOperation passes it back
        /// to ExtractUP.
        /// </summary>
        private static Connection[] radioConnectionsInProcess;//If read more than one file from radio, radios handle should be preserved to start the next read operation

        /// <summary>
        /// Keys of radios with an operation running, mapped to their type; maintained by
        /// UpdateRadioOperationStatus.
        /// </summary>
        public Dictionary<string, RadioConnType> RadiosInProgress;



        //Holds progress status bar max percetage
        private const int MaxProgressPercentage = 95;


        //Determines if progress needs to be updated radio to radio for activate and remove operation
        private static bool bRadioActivate = false;

        /// <summary>
        /// Confirm wheather this is already displayed
        /// </summary>
        public static bool IsConnectionVisible = true;


        /// <summary>
        /// User profile names after the current one; each continuation passes them to ExtractUP as
        /// its whole list, so the list shortens by one per pass: U1, U2, U3 reads U1 and keeps U2,
        /// U3, then reads U2 and keeps U3, then reads U3 alone with no continuation.
        /// </summary>
        private static string[] selectedUPFilesTotal = null;

        /// <summary>
        /// The profile list most recently given to ExtractUP, also copied to selectedFilesForRead.
        /// </summary>
        private static List<string> selectedFilesForUPRead = null;
        /// <summary>
        /// Remaining profile names as objects, set together with selectedUPFilesTotal.
        /// </summary>
        private static ObservableCollection<object> selectedUPFilelist = null;


        /// <summary>
        /// Serial numbers still waiting for a log extract; the completion handler detaches once it
        /// is empty.
        /// </summary>
        private List<string> radiosForLogExtraction;
        /// <summary>
        /// Prefix of the copied log file names, as in RadioEventLog-123.txt.
        /// </summary>
        private const string RADIO_LOGFILE_NAME = "RadioEventLog";

        /// <summary>
        /// Start a task which initiates a timer
        /// </summary>
        /// <param name="args">Event argument containing progress data</param>
        /// <param name="progress">Object from the UI to report all progress data</param>
        /// <param name="taskDescription">Can contain the error strings</param>
        /// <param name="progEngine">Radio object through with radio operations are performed</param>
        /// <param name="conn">Connection object</param>
        /// <param name="subprocesslist">Will contain all the read files name to be displayed in the status panel</param>
        /// <param name="subprocessdescription">Will contain all the current states of the read operation to be displayed in the status panel</param>
        /// <param name="timerinterval">Interval for the timer to trigger an event</param>
        /// <returns>Timer object</returns>
        public static System.Timers.Timer StatusStart(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress, string taskDescription,
                     IBaseEngine progEngine, Connection conn, List<string> subprocesslist, string subprocessdescription, int timerinterval)
        {
            // Adds the task to the status panel on the UI thread, except in console mode and for
            // splash screen, COM status and flash format actions. args must not be null, because
            // the routing below reads it without a test.
            if (args != null && !IsConsole && args.CurrentAction != ActionType.InstallSplashScreen && args.CurrentAction != ActionType.COMStatus  && args.CurrentAction != ActionType.FormatFlashDrive)//update list of ongoing events
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ConnectionManager.GetConnectionManager().StatusPanelProgressList.Add(args);

                });
            }
            // COM always uses the plain routine; other types use ReadStatusStart in sequence mode
            // and the plain routine otherwise. The returned timer is the connection's fresh
            // CurrentTimer.
            if (args.CurrentRadioType == RadioConnType.COM)
            {
                return RadioOperationsStatusStart(args, progress, taskDescription, progEngine, conn, subprocesslist, subprocessdescription, timerinterval);
            }
            else if (updateProgressSequence)
            {
                return ReadStatusStart(args, progress, taskDescription, progEngine, conn, subprocesslist, subprocessdescription, timerinterval);
            }
            else
            {
                return RadioOperationsStatusStart(args, progress, taskDescription, progEngine, conn, subprocesslist, subprocessdescription, timerinterval);
            }
        }

        /// <summary>
        /// Plain start routine: builds the progress items, replaces the connection's CurrentTimer
        /// with one running at timerinterval, starts the RadioTaskAsyncTimer that raises the
        /// percentage, registers the task in currentArgsList and reports the first state. conn and
        /// its CurrentTimer must not be null.
        /// </summary>
        public static System.Timers.Timer RadioOperationsStatusStart(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress, string taskDescription,
                             IBaseEngine progEngine, Connection conn, List<string> subprocesslist, string subprocessdescription, int timerinterval)
        {
            // The fix for getting data status info on USB. Leave this call in this method even tho it's associated with USB
            if (args.CurrentRadioType == RadioConnType.USB && (args.currentCon != null && ((USBConnection)args.currentCon).ProgEngine != null))
            {
                ((XGProgrammingEngine)((USBConnection)args.currentCon).ProgEngine).currentactionresult = ActionResult.ActionInProgress;
            }

            if (args.ProcessCollections == null)
                args.ProcessCollections = new List<RPM2_Utilities.RadioTaskProgress.ProcessCollection>();
            args.ProgressStatus = RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress;
            args.progeng = progEngine;
            args.currentCon = conn;
            args.CurrentIndex = 0;
            // Event log reads get no items; otherwise there is one InProgress item per subprocess,
            // and Index holds their count.
            if (subprocesslist != null && args.CurrentAction != ActionType.GetRadioEventLog)
            {
                foreach (string subprocess in subprocesslist)
                {
                    args.ProcessCollections.Add(new RPM2_Utilities.RadioTaskProgress.ProcessCollection(subprocess, args.ProgressStatus.ToString(), subprocessdescription));
                }
                if (subprocesslist.Count > 0)
                    args.Index = subprocesslist.Count;
            }
            // The old timer is stopped and disposed and a new one started for this task; the
            // caller receives it.
            conn.CurrentTimer.Stop();
            conn.CurrentTimer.Dispose();
            conn.CurrentTimer = new System.Timers.Timer();
            System.Timers.Timer CurrentTimers = conn.CurrentTimer;
            CurrentTimers.Interval = timerinterval;
            CurrentTimers.Start();
            args.AsyncTimer = new RadioTaskAsyncTimer();
            args.AsyncTimer.AsyncArgs = args;
            args.AsyncTimer.AsyncProgress = progress;
            // Tick interval of the percentage timer by type: WiFi 50 ms, USB 100 ms for writes and
            // the generic mode request and 150 ms otherwise, COM 250 ms.
            switch (args.CurrentRadioType)
            {
                case RadioConnType.WIFI:
                    args.AsyncTimer.Interval = 50;
                    break;
                case RadioConnType.USB:
                    if (args.CurrentAction == ActionType.WriteToRadio || args.CurrentAction == ActionType.Windows_OperationModeGeneric_Request) //Added condition for activate operation.
                        args.AsyncTimer.Interval = 100;
                    else
                        args.AsyncTimer.Interval = 150;
                    break;
                case RadioConnType.COM:
                    args.AsyncTimer.Interval = 250;
                    break;
            }
            args.AsyncTimer.Elapsed += AsyncTimer_Elapsed;
            args.AsyncTimer.Start();

            // CurrentIndex is 1-based and points at the first item when the first report goes out.
            args.CurrentIndex = 1;
            if (currentArgsList == null)
            {
                currentArgsList = new List<RadioTaskAsyncExProgress>();
            }
            currentArgsList.Add(args);
            args.ProgressType = taskDescription;
            // The connection keeps the progress sink and arguments, so the WiFi profile handlers
            // and FailedStatusUpdate can reach them later.
            conn.Report = progress;
            conn.Currentprogress = args;
            progress.Report(args);
            if (args.CurrentAction == ActionType.InstallSplashScreen)
            {
                Logger.Log(RPMLogType.Info, "RadioOperationsStatusStart", "Status Starts for Install Splash Screen");
            }
            return CurrentTimers;

        }

        /// <summary>
        /// Sequence start routine. Items come from selectedFilesForRead when set, so every selected
        /// file appears; otherwise from subprocesslist. Index is the item count. conn and its
        /// CurrentTimer must not be null.
        /// </summary>
        public static System.Timers.Timer ReadStatusStart(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress, string taskDescription,
                     IBaseEngine progEngine, Connection conn, List<string> subprocesslist, string subprocessdescription, int timerinterval)
        {
            // The fix for getting data status info on USB. Leave this call in this method even tho it's associated with USB
            if (args.CurrentRadioType == RadioConnType.USB && (args.currentCon != null && ((USBConnection)args.currentCon).ProgEngine != null))
            {
                ((XGProgrammingEngine)((USBConnection)args.currentCon).ProgEngine).currentactionresult = ActionResult.ActionInProgress;
            }

            if (args.ProcessCollections == null)
                args.ProcessCollections = new List<RPM2_Utilities.RadioTaskProgress.ProcessCollection>();
            args.ProgressStatus = RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress;
            args.progeng = progEngine;
            args.currentCon = conn;
            if (selectedFilesForRead != null)
            {
                foreach (string file in selectedFilesForRead)
                {
                    args.ProcessCollections.Add(new RPM2_Utilities.RadioTaskProgress.ProcessCollection(file, args.ProgressStatus.ToString(), subprocessdescription));
                }
                if (selectedFilesForRead.Count > 0)
                    args.Index = selectedFilesForRead.Count;
            }
            else if (subprocesslist != null)
            {
                foreach (string subprocess in subprocesslist)
                {
                    args.ProcessCollections.Add(new RPM2_Utilities.RadioTaskProgress.ProcessCollection(subprocess, args.ProgressStatus.ToString(), subprocessdescription));
                }
                if (subprocesslist.Count > 0)
                    args.Index = subprocesslist.Count;
            }
            // For actions other than load code, friendly name writes and ExtractFiles, a positive
            // readCount becomes CurrentIndex; otherwise it is 1. Example: readCount 2 in an
            // activate sequence gives CurrentIndex 2, pointing at the second item.
            if (readCount > 0 && string.Compare(taskDescription, "Load Code", true) != 0 && string.Compare(taskDescription, RPM2_Utilities.Translator.Translate.Translate("WriteRadName").ToString()) != 0 && args.CurrentAction != ActionType.ExtractFiles)
            {
                args.CurrentIndex = readCount;
            }
            else
            {
                args.CurrentIndex = 1;
            }
            conn.CurrentTimer.Stop();
            conn.CurrentTimer.Dispose();
            conn.CurrentTimer = new System.Timers.Timer();
            System.Timers.Timer CurrentTimers = conn.CurrentTimer;
            CurrentTimers.Interval = timerinterval;
            CurrentTimers.Start();
            // The percentage timer is created only in sequence mode: 50 ms for WiFi and 200 ms
            // otherwise. After a USB LoadCode, LoadRadioCode ticks every 3500 ms, WriteToRadio
            // every 100 ms and any other action every 200 ms, WiFi included.
            if (updateProgressSequence)
            {
                args.AsyncTimer = new RadioTaskAsyncTimer();
                args.AsyncTimer.AsyncArgs = args;
                args.AsyncTimer.AsyncProgress = progress;
                if (args.CurrentRadioType == RadioConnType.WIFI)
                {
                    args.AsyncTimer.Interval = 50;
                }
                else
                {
                    args.AsyncTimer.Interval = 200;
                }

                if (isLoadCode)
                {
                    if (args.CurrentAction == ActionType.LoadRadioCode)
                    {
                        args.AsyncTimer.Interval = 3500;
                    }
                    else if (args.CurrentAction == ActionType.WriteToRadio)
                    {
                        args.AsyncTimer.Interval = 100;
                    }
                    else
                    {
                        args.AsyncTimer.Interval = 200;
                    }
                }

                args.AsyncTimer.Elapsed += AsyncTimer_Elapsed;

                args.AsyncTimer.Start();
            }

            if (currentArgsList == null)
            {
                currentArgsList = new List<RadioTaskAsyncExProgress>();
            }
            currentArgsList.Add(args);
            args.ProgressType = taskDescription;
            conn.Report = progress;
            conn.Currentprogress = args;
            progress.Report(args);
            return CurrentTimers;
        }

        public void ReadUSBandWifi(RadioConnType radioType, string radioSerialNumber, string[] selectedPers)
        {
            // Reads from one radio given by serial number, starting a new sequence.
            radioserialsForReadOperation = new string[] { radioSerialNumber };
            ReadRadioInSequence(radioType, selectedPers);
        }

        /// <summary>
        /// This to handle the radio operation status like stopping the timer, completing or error indication on progress panel
        /// </summary>
        /// <param name="args">Event argument containing progress data</param>
        /// <param name="progress">Object from the UI to report all progress data</param>
        /// <param name="procState">Determines the current radio operations. Pending, Error or Complete</param>
        /// <param name="taskDescription">Can contain the error strings</param>
        public static void StatusEnd(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress,
                                            RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum procState, string taskDescription, string radioESN, bool clearCollection = true)
        {
            // In console mode StatusEnded is raised before the normal ending. COM goes to
            // RadioOperationsEnd; other types need a connection. Load code ends in
            // LoadCodeStatusEnd; in sequence mode USB SendFiles and File tasks end in
            // WriteStatusEnd and the rest in ReadStatusEnd; outside sequence mode
            // RadioOperationsEnd is used.
            if (args != null)
            {
                if (IsConsole) //rmtcmd consle routing
                {
                    StatusEnded?.Invoke(args, progress, procState, args.CurrentRadioType, radioESN, taskDescription); //Update RMT Console logs for Mdc tool
                }

                if (args.CurrentRadioType == RadioConnType.COM)
                {
                    RadioOperationsEnd(args, progress, procState, taskDescription, radioESN, clearCollection);
                }
                else if (args != null && args.currentCon != null)
                {
                    if (args.CurrentAction == ActionType.LoadRadioCode)
                    {
                        LoadCodeStatusEnd(args, progress, procState, taskDescription, radioESN);
                    }
                    else if (updateProgressSequence)
                    {
                        if (((args != null && args.currentCon != null && args.CurrentRadioType == RadioConnType.USB && args.CurrentAction == ActionType.SendFiles) || (args.CurrentRadioType == RadioConnType.File)))
                        {
                            WriteStatusEnd(args, progress, procState, taskDescription, radioESN, clearCollection);
                            // File exports raise NotifyExportSuccess with the item names joined by
                            // commas. Example: SendFiles items P1 and P2 give Personalities - P1,
                            // P2 - successfully exported to the default export folder; a single
                            // item keeps the singular Personality. SendUPFiles uses the User
                            // Profile labels instead.
                            if (args.Contype.Contains("File Writer"))
                            {
                                if (NotifyExportSuccess != null)
                                {
                                    int i = 0;

                                    var sb = new StringBuilder();
                                    string msg = args.CurrentAction == ActionType.SendUPFiles ? "User Profile - " : "Personality - ";
                                    foreach (RPM2_Utilities.RadioTaskProgress.ProcessCollection process in args.ProcessCollections)
                                    {
                                        sb.Append(process.sprocess);
                                        // The plural label is chosen as soon as another item
                                        // follows.
                                        if (++i < args.ProcessCollections.Count)
                                        {
                                            sb.Append(", ");
                                            msg = args.CurrentAction == ActionType.SendUPFiles ? "User Profiles - " : "Personalities - ";
                                        }
                                    }

                                    NotifyExportSuccess($"{msg}{sb.ToString()} - successfully exported to {CommonFunctionalities.DefaultExportDir}");
                                }
                            }
                        }
                        else
                        {
                            ReadStatusEnd(args, progress, procState, taskDescription, radioESN, clearCollection);
                        }
                    }
                    else
                    {
                        RadioOperationsEnd(args, progress, procState, taskDescription, radioESN, clearCollection);
                    }
                }
            }
        }
        /// <summary>
        /// This to end the status bar on completion of writing operation
        /// </summary>
        /// <param name="args">Event argument containing progress data</param>
        /// <param name="progress">Object from the UI to report all progress data</param>
        /// <param name="procState">Determines the current radio operations. Pending, Error or Complete</param>
        /// <param name="taskDescription">Can contain the error strings</param>
        public static void RadioOperationsEnd(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress,
                                          RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum procState, string taskDescription, string radioESN, bool clearCollection = true)
        {
            try
            {
                // The connection timer stops and the description is stored as ErrorString, which
                // carries the error text on failure.
                args.currentCon.CurrentTimer.Stop();
                args.ErrorString = taskDescription;
                int procCount = 0;
                // One item takes procState directly. With several, each InProgress item takes
                // procState; when clearCollection is false the loop stops at the first such item.
                // procCount counts the items visited.
                if (args.ProcessCollections.Count == 1)
                {
                    args.ProcessCollections[0].processstatus = procState.ToString();
                    args.CurrentIndex = args.ProcessCollections.Count;
                    procCount++;
                }
                else
                {
                    foreach (RPM2_Utilities.RadioTaskProgress.ProcessCollection collection in args.ProcessCollections)
                    {
                        procCount++;
                        args.CurrentIndex = args.ProcessCollections.Count;
                        if (collection.processstatus == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                        {
                            collection.processstatus = procState.ToString();
                            if (!clearCollection)
                                break;
                        }
                    }
                }
                // The translated no-write-permission message turns the state into COMError
                // whatever was passed.
                if (taskDescription == string.Format(RPM2_Utilities.Translator.Translate.Translate("NoWritePermission").ToString(), RPM2_Utilities.Translator.Translate.Translate("String").ToString()))
                {
                    procState = RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.COMError;
                }
                // 99 percent and the final state are set only when every item was visited and the
                // state is Successful. Example: three items with clearCollection false stop at the
                // first InProgress item, procCount is 1, so a Successful call leaves the overall
                // status unchanged.
                if (procCount == args.ProcessCollections.Count && procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful)
                {
                    args.ProgressPercentage = 99;
                    args.ProgressStatus = procState;
                }
                else if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Canceled ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.COMError)
                {
                    args.ProgressStatus = procState;
                }
                // Reports, then blocks the calling thread for 500 ms before the percentage timer
                // stops and the task leaves currentArgsList.
                progress.Report(args);
                Thread.Sleep(500);
                if (args.AsyncTimer != null)
                {
                    args.AsyncTimer.Stop();
                }
                if (currentArgsList != null)
                {
                    currentArgsList.Remove(args);
                }
                // With WiFi switched off, a successful or failed WiFi task ends discovery through
                // StopWIFIDiscovery.
                if (args.CurrentRadioType == RadioConnType.WIFI && !ConnectionManager.GetConnectionManager().IsWifiEnabled)
                {
                    //We should stop discovery only for error and complete states of operations
                    if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful || procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed)
                    {
                        ConnectionManager.GetConnectionManager().StopWIFIDiscovery();
                    }
                }
                // A terminal state cancels the radio's token and removes its busy marker; other
                // states leave the marker.
                if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Canceled ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.COMError)
                {
                    if (Taskcollection.ContainsKey(radioESN))
                    {
                        Taskcollection[radioESN].Taskcancel.Cancel();
                        ConnectionManager.GetConnectionManager().RemoveTaskfromCollection(radioESN);
                    }
                }
                //Cancel in Progress tab leaves the operation in a bad state
                readCount = 0;
                return;
            }
            catch (Exception e)
            {
                string s = "Error in Radio operation status end \n" + e.Message + "\nInner Exception :\n" + e.InnerException +
                                                                "\nStack Trace : \n" + e.StackTrace;
                Logger.Log(RPMLogType.Error, "Radio Operations", s);
            }
            finally
            {
                // Runs after both return and error: the USB engine's result goes back to
                // ActionInProgress and the progress handler is unregistered from the WiFi or USB
                // operations object.
                if (args.CurrentRadioType == RadioConnType.USB && (args.currentCon != null && ((USBConnection)args.currentCon).ProgEngine != null))
                {
                    ((XGProgrammingEngine)((USBConnection)args.currentCon).ProgEngine).currentactionresult = ActionResult.ActionInProgress;
                }

                if (args.CurrentAction == ActionType.InstallSplashScreen)
                {
                    Logger.Log(RPMLogType.Info, "RadioOperationsEnd", "Status Ends for Install Splash Screen");
                }

                if (args.CurrentRadioType == RadioConnType.WIFI)
                    GetConnectionManager().wifiRadio.UnRegisterProgressChangedEvent(progress as Progress<RadioTaskAsyncExProgress>, args);
                else
                    GetConnectionManager().usbRadio.UnRegisterProgressChangedEvent(progress as Progress<RadioTaskAsyncExProgress>, args);
            }
        }



        public static void FailedStatusUpdate(string errorMsg, RadioTaskAsyncExProgress radioTaskAsyncArgs = null, IProgress<RadioTaskAsyncExProgress> radioTaskAsyncProgress = null)
        {
            // Uses the given arguments and progress, or the last pair stored by StatusInprogress.
            // Only a task still InProgress is changed, so later calls for an ended task do
            // nothing.
            RadioTaskAsyncExProgress progressArgs = radioTaskAsyncArgs != null ? radioTaskAsyncArgs : currentArgs;
            IProgress<RadioTaskAsyncExProgress> progress = radioTaskAsyncProgress != null ? radioTaskAsyncProgress : iProgress;

            if (progress != null && progressArgs != null && progressArgs.ProgressStatus == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress)
            {
                // The task and each InProgress item become Failed, the percentage timer stops, the
                // radio's stored file count is dropped and the sequence counters reset before the
                // report.
                progressArgs.ErrorString = errorMsg;
                progressArgs.ProgressStatus = RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed;
                if (progressArgs.AsyncTimer != null)
                {
                    progressArgs.AsyncTimer.Stop();
                }
                if (progressArgs.ProcessCollections != null && progressArgs.ProcessCollections.Any())
                {
                    foreach (RPM2_Utilities.RadioTaskProgress.ProcessCollection collection in progressArgs.ProcessCollections)
                    {
                        if (collection.processstatus == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                        {
                            collection.processstatus = RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                        }
                    }
                }
                if (progressArgs.currentCon != null)
                {
                    ConnectionManager.SelectedPersReadCountData.Remove(progressArgs.currentCon.RadioSerialNumber);
                }
                //ReadPers Print screen freeze issue
                readCount = 0;
                selectedFilesForRead = null;
                progress.Report(progressArgs);
                // In console mode the failure ends the wait on StatusEnded, as StatusEnd does for a finished task.
                if (IsConsole)
                    StatusEnded?.Invoke(progressArgs, progress, progressArgs.ProgressStatus, progressArgs.CurrentRadioType, progressArgs.currentCon?.RadioSerialNumber, errorMsg);
                // Clearing Currentprogress detaches the ended task from its connection.
                if (progressArgs.currentCon != null)
                {
                    progressArgs.currentCon.Currentprogress = null;//For retaining connection Tab
                }
            }
        }

        /// <summary>
        /// This to end the status bar on completion of read operation
        /// </summary>
        /// <param name="args">Event argument containing progress data</param>
        /// <param name="progress">Object from the UI to report all progress data</param>
        /// <param name="procState">Determines the current radio operations. Pending, Error or Complete</param>
        /// <param name="taskDescription">Can contain the error strings</param>
        public static void ReadStatusEnd(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress,
                                          RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum procState, string taskDescription, string radioESN, bool clearCollection = true)
        {
            try
            {
                // Sequence end routine, run once per file. The connection timer stops when there
                // is a connection, and the description is kept as ErrorString.
                if (args.currentCon != null)
                {
                    args.currentCon.CurrentTimer.Stop();
                }
                args.ErrorString = taskDescription;
                int procCount = 0;

                // One item takes procState. With several, a failure marks each InProgress item
                // Failed; otherwise only item readCount - 1 is updated. Example: three files with
                // readCount 2 mark the second file Successful. readCount 0 leaves the items as
                // they are.
                if (args.ProcessCollections.Count == 1)
                {
                    args.ProcessCollections[0].processstatus = procState.ToString();
                    args.CurrentIndex = args.ProcessCollections.Count;
                    procCount++;
                }
                else
                {
                    if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed)
                    {
                        foreach (RPM2_Utilities.RadioTaskProgress.ProcessCollection collection in args.ProcessCollections)
                        {
                            if (collection.processstatus == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                            {
                                collection.processstatus = RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                            }
                        }
                    }
                    else
                    {
                        RPM2_Utilities.RadioTaskProgress.ProcessCollection collection = args.ProcessCollections.Count > 0 && readCount > 0 ? args.ProcessCollections[readCount - 1] : null;//Normally it is the 1st process. Important for folder extract
                        if (collection != null)
                        {
                            procCount++;
                            if (collection.processstatus == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                            {
                                collection.processstatus = procState.ToString();
                            }
                        }
                    }
                }
                if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful)
                {
                    args.ProgressPercentage = 99;
                    progress.Report(args);
                }
                // The task leaves currentArgsList only when CurrentIndex equals Index, the last
                // item. readCount becomes Index on failure, so EndStatusBar sees the sequence as
                // finished, and CurrentIndex otherwise.
                if (currentArgsList != null && currentArgsList.Count > 0)
                {
                    if (args.CurrentIndex == args.Index)//It will remove from task list only when complete read info is done
                        currentArgsList.Remove(args);
                    readCount = procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed
                        ? args.Index : args.CurrentIndex;
                }
                bool unregisterEvent = false;
                // EndStatusBar returns true at the last file. The per-radio file count drops by
                // one per success and is removed at 1: a stored 3 becomes 2, then 1, then the key
                // goes.
                if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful)
                {
                    unregisterEvent = EndStatusBar(args, procState);
                    Int16 selectedFilesCount = 0;
                    if (ConnectionManager.SelectedPersReadCountData.TryGetValue(radioESN, out selectedFilesCount))
                    {
                        if (selectedFilesCount > 1)
                        {
                            ConnectionManager.SelectedPersReadCountData[radioESN] = --selectedFilesCount;
                        }
                        else
                        {
                            ConnectionManager.SelectedPersReadCountData.Remove(radioESN);
                        }
                    }
                }
                else if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Canceled ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.COMError)
                {
                    // A failure, cancel or COM error drops the per-radio count and ends the status
                    // bar.
                    args.ProgressStatus = procState;
                    ConnectionManager.SelectedPersReadCountData.Remove(radioESN);
                    unregisterEvent = EndStatusBar(args, procState);
                }
                // The progress handler is unregistered only when EndStatusBar finished the
                // sequence, so the next file keeps reporting through the same handler.
                progress.Report(args);
                Task.Delay(500).Wait();
                args.AsyncTimer.Stop();
                if (unregisterEvent)
                {
                    if (args.CurrentRadioType == RadioConnType.WIFI)
                        GetConnectionManager().wifiRadio.UnRegisterProgressChangedEvent(progress as Progress<RadioTaskAsyncExProgress>, args);
                    else
                        GetConnectionManager().usbRadio.UnRegisterProgressChangedEvent(progress as Progress<RadioTaskAsyncExProgress>, args);
                }

                if (args.CurrentRadioType == RadioConnType.WIFI && !ConnectionManager.GetConnectionManager().IsWifiEnabled)
                {
                    //We should stop discovery only for error and complete states of operations
                    if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful || procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed)
                    {
                        ConnectionManager.GetConnectionManager().StopWIFIDiscovery();
                    }
                }
                // Each terminal file state cancels and removes the radio's busy marker.
                if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Canceled ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.COMError)
                {
                    if (Taskcollection.ContainsKey(radioESN))
                    {
                        Taskcollection[radioESN].Taskcancel.Cancel();
                        ConnectionManager.GetConnectionManager().RemoveTaskfromCollection(radioESN);
                    }
                }
                return;
            }
            catch (Exception e)
            {
                string s = "Error in status end \n" + e.Message + "\nInner Exception :\n" + e.InnerException +
                                                                "\nStack Trace : \n" + e.StackTrace;
                Logger.Log(RPMLogType.Error, "Radio Operations", s);
            }
            finally
            {
                // A failed USB profile write or extract clears its continuation flag. When no
                // further personality or profile read is pending, the USB engine's action resets
                // to none and its result to in progress.
                if (args.currentCon != null && args.currentCon.ProgEngine != null)
                {
                    if (args.CurrentRadioType == RadioConnType.USB)
                    {
                        if (((XGProgrammingEngine)((USBConnection)args.currentCon).ProgEngine).m_actionType == ActionType.SendUPFiles && procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed && procState != RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Canceled)
                        {
                            ConnectionManager.isMoreUPFileToWrite = false;
                        }
                        else if (((XGProgrammingEngine)((USBConnection)args.currentCon).ProgEngine).m_actionType == ActionType.ExtractUPFiles && procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed && procState != RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Canceled)
                        {
                            ConnectionManager.isMoreUPFileToRead = false;
                        }

                        if (isMoreFileToRead == true || isMoreUPFileToRead == true)
                        {
                        }
                        else
                        {
                            ((XGProgrammingEngine)((USBConnection)args.currentCon).ProgEngine).currentactionresult = ActionResult.ActionInProgress;
                            ((XGProgrammingEngine)((USBConnection)args.currentCon).ProgEngine).m_actionType = ActionType.NoAction;
                        }
                    }

                    // USB personality reads, removals and profile reads continue here. Remaining
                    // names are the items after CurrentIndex: items A, B, C with CurrentIndex 1
                    // leave B and C. If any remain, progress restarts at 0 on item readCount + 1
                    // with a 200 ms tick, and a successful file starts the next one through
                    // CallNonStaticeRadioOperation; a failed or cancelled one starts nothing.
                    if ((isMoreFileToRead == true && args.CurrentRadioType == RadioConnType.USB) || isMoreFileToRemove == true || isMoreUPFileToRead == true)//USB (Other that WIFI and COM) ways handles only one file at a time
                    {
                        // Remove the first selected and find additional files
                        selectedFilesTotal = args.ProcessCollections.Select((pc, idx) => new { idx, pc }).Where(pc => pc.idx > args.CurrentIndex - 1).Select(pst => pst.pc.sprocess).ToArray();

                        if (selectedFilesTotal.Count() > 0)
                        {
                            args.ProgressPercentage = 0;
                            args.CurrentIndex = readCount + 1;//Set to the current executing index
                            progress.Report(args);
                            args.AsyncTimer.Interval = 200;
                            args.AsyncTimer.Start();
                            if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Canceled || procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed)
                            {
                            }
                            else
                            {
                                ConnectionManager.GetConnectionManager().CallNonStaticeRadioOperation(args.CurrentRadioType);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This to end the status bar on completion of writing operation
        /// </summary>
        /// <param name="args">Event argument containing progress data</param>
        /// <param name="progress">Object from the UI to report all progress data</param>
        /// <param name="procState">Determines the current radio operations. Pending, Error or Complete</param>
        /// <param name="taskDescription">Can contain the error strings</param>
        public static void WriteStatusEnd(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress,
                                          RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum procState, string taskDescription, string radioESN, bool clearCollection = true)
        {
            try
            {
                // Write end routine: a single item takes procState, success shows 99 percent, the
                // overall state is set and reported, and after 500 ms the percentage timer stops.
                args.currentCon.CurrentTimer.Stop();
                args.ErrorString = taskDescription;
                int procCount = 0;
                if (args.ProcessCollections.Count == 1)
                {
                    args.ProcessCollections[0].processstatus = procState.ToString();
                    args.CurrentIndex = args.ProcessCollections.Count;
                    procCount++;
                }
                if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful)
                {
                    args.ProgressPercentage = 99;
                }
                args.ProgressStatus = procState;
                progress.Report(args);
                Thread.Sleep(500);
                args.AsyncTimer.Stop();
                // Ends sequence mode: readCount returns to 0, the progress handler is unregistered
                // and updateProgressSequence is cleared, so the next task uses the plain routines
                // unless its start method sets the flag again.
                readCount = 0;

                //Unregister events
                if (args.CurrentRadioType == RadioConnType.WIFI)
                    GetConnectionManager().wifiRadio.UnRegisterProgressChangedEvent(progress as Progress<RadioTaskAsyncExProgress>, args);
                else
                    GetConnectionManager().usbRadio.UnRegisterProgressChangedEvent(progress as Progress<RadioTaskAsyncExProgress>, args);

                updateProgressSequence = false;

                if (args.CurrentRadioType == RadioConnType.WIFI && !ConnectionManager.GetConnectionManager().IsWifiEnabled)
                {
                    //We should stop discovery only for error and complete states of operations
                    if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful || procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed)
                    {
                        ConnectionManager.GetConnectionManager().StopWIFIDiscovery();
                    }
                }
                // Successful, Failed and Canceled clear the busy marker; COMError leaves it. Any
                // exception ends the method with nothing logged.
                if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed ||
                    procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Canceled)
                {
                    if (Taskcollection.ContainsKey(radioESN))
                    {
                        Taskcollection[radioESN].Taskcancel.Cancel();
                        ConnectionManager.GetConnectionManager().RemoveTaskfromCollection(radioESN);
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// This to end the status bar of radio on completion of load code operation
        /// </summary>
        /// <param name="args">Event argument containing progress data</param>
        /// <param name="progress">Object from the UI to report all progress data</param>
        /// <param name="procState">Determines the current radio operations. Pending, Error or Complete</param>
        /// <param name="taskDescription">Can contain the error strings</param>
        public static void LoadCodeStatusEnd(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress,
                                          RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum procState, string taskDescription, string radioESN)
        {
            try
            {
                // Load code end routine. With several items, a failure marks each InProgress item
                // Failed; otherwise the item at Index - 1, the last one, is updated.
                args.currentCon.CurrentTimer.Stop();
                args.ErrorString = taskDescription;
                int procCount = 0;
                if (args.ProcessCollections.Count == 1)
                {
                    args.ProcessCollections[0].processstatus = procState.ToString();
                    args.CurrentIndex = args.ProcessCollections.Count;
                    procCount++;
                }
                else
                {
                    if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed)
                    {
                        foreach (RPM2_Utilities.RadioTaskProgress.ProcessCollection collection in args.ProcessCollections)
                        {
                            if (collection.processstatus == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                            {
                                collection.processstatus = RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                            }
                        }
                    }
                    else
                    {
                        RPM2_Utilities.RadioTaskProgress.ProcessCollection collection = args.ProcessCollections.Count > 0 ? args.ProcessCollections[args.Index - 1] : null;
                        if (collection != null)
                        {
                            procCount++;
                            if (collection.processstatus == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                            {
                                collection.processstatus = procState.ToString();
                            }
                        }
                    }
                }
                // Success shows 99 percent and waits another second before the final report; the
                // task leaves currentArgsList only when CurrentIndex reached Index.
                if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful)
                {
                    args.ProgressPercentage = 99;
                    progress.Report(args);
                }
                if (currentArgsList != null && currentArgsList.Count > 0)
                {
                    if (args.CurrentIndex == args.Index)//It will remove from task list only when complete read info is done
                        currentArgsList.Remove(args);
                }
                args.ProgressStatus = procState;
                if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful)
                {
                    Thread.Sleep(1000);
                }
                progress.Report(args);
                Task.Delay(500).Wait();
                args.AsyncTimer.Stop();
                // The progress handler is unregistered in both branches; WiFi also ends discovery
                // when WiFi is off and the state is Successful or Failed.
                if (args.CurrentRadioType == RadioConnType.WIFI)
                {
                    ConnectionManager.GetConnectionManager().wifiRadio.UnRegisterProgressChangedEvent(progress as Progress<RadioTaskAsyncExProgress>, args);
                    if (!ConnectionManager.GetConnectionManager().IsWifiEnabled)
                    {
                        //We should stop discovery only for error and complete states of operations
                        if (procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful || procState == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed)
                        {
                            ConnectionManager.GetConnectionManager().StopWIFIDiscovery();
                        }
                    }
                }
                else
                {
                    ConnectionManager.GetConnectionManager().usbRadio.UnRegisterProgressChangedEvent(progress as Progress<RadioTaskAsyncExProgress>, args);
                }

            }
            catch (Exception e)
            {
                string s = "Error in status end \n" + e.Message + "\nInner Exception :\n" + e.InnerException +
                                                                "\nStack Trace : \n" + e.StackTrace;
                Logger.Log(RPMLogType.Error, "Radio Operations", s);
            }
        }

        /// <summary>
        /// Ends the status progress bar
        /// </summary>
        /// <param name="args"> Progress report</param>
        /// <param name="procState"> status</param>
        private static bool EndStatusBar(RadioTaskAsyncExProgress args, RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum procState)
        {
            // Returns true when readCount equals the item count, meaning the last file is done,
            // and the inner test passes unless all four continuation flags are set at once. It
            // then resets readCount, waits one second, sets the final state and leaves sequence
            // mode.
            bool isMoreFileProcessed = false;
            if (readCount == args.ProcessCollections.Count)
            {
                if (!isMoreFileToRead || !isMoreFileToRemove || !isMoreUPFileToWrite || !isMoreUPFileToRead)
                {
                    readCount = 0;
                    Thread.Sleep(1000);
                    args.ProgressStatus = procState;
                    ConnectionManager.updateProgressSequence = false;
                    isOverride = false;//for user profile in progress tab
                    isMoreFileProcessed = true;
                }
            }
            return isMoreFileProcessed;
        }

        /// <summary>
        /// This will invoke the progress updation
        /// </summary>
        /// <param name="increment">number to increment the progress status bar</param>
        /// <param name="args">Event argument containing progress data</param>
        /// <param name="progress">Object from the UI to report all progress data</param>
        public static void StatusInprogress(int increment, RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress)
        {
            // COM and plain tasks add the increment and report it: 40 plus 15 reports 55. In
            // sequence mode nothing is reported; the arguments are stored for FailedStatusUpdate,
            // and AsyncTimer_Elapsed moves the percentage.
            if (args.CurrentRadioType == RadioConnType.COM || !updateProgressSequence)
            {
                args.ProgressPercentage = args.ProgressPercentage + increment;
                progress.Report(args);
            }
            else
            {
                currentArgs = args;
                iProgress = progress;
            }
        }
        /// <summary>
        /// This will invoke the timer track the radio operations and update percentage until it reaches the activation counts time
        /// </summary>
        /// <param name="sender">Timer</param>
        /// <param name="e">event</param>
        private static void AsyncTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Each tick adds IncrementalValue while the task has not failed and the percentage is
            // below both RadioResponseSequencePercentage and 95. The test comes before the
            // addition, so the last step can pass 95: with increment 10 and a sequence limit of
            // 100, 80 goes to 90 and then 100, after which ticks change nothing.
            RadioTaskAsyncTimer timer = sender as RadioTaskAsyncTimer;
            if (timer != null)
            {
                RadioTaskAsyncExProgress progressArgs = timer.AsyncArgs;
                if (progressArgs != null && progressArgs.ProgressStatus != RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed && progressArgs.ProgressPercentage < progressArgs.RadioResponseSequencePercentage
                    && progressArgs.ProgressPercentage < MaxProgressPercentage)
                {
                    progressArgs.ProgressPercentage = progressArgs.ProgressPercentage + progressArgs.IncrementalValue;
                    timer.AsyncProgress.Report(progressArgs);
                }
            }
        }
        /// <summary>
        /// Start the next read operation with recently processed data
        /// </summary>
        /// <param name="progressAsyncArgs">Event argument containing progress data</param>
        /// <param name="progressAsyncProgress">Object from the UI to report all progress data</param>
        public static void StartNextReadOperationInWIFI(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress)
        {
            // Moves a WiFi sequence to the next file: stops the tick, sets the percentage to 0 and
            // CurrentIndex to readCount + 1, reports and restarts at 200 ms. It then sends a
            // mission plan request for the connection, waits one second and continues through
            // CallNonStaticeRadioOperation. currentCon must be a WIFIConnection.
            if (args != null)
            {
                args.AsyncTimer.Stop();
                args.ProgressPercentage = 0;
                args.CurrentIndex = readCount + 1;//Set to the current executing index
                progress.Report(args);
                args.AsyncTimer.Interval = 200;
                args.AsyncTimer.Start();
                ConnectionManager.GetConnectionManager().GetWIFIConnection((WIFIConnection)args.currentCon);
                Thread.Sleep(1000);
                ConnectionManager.GetConnectionManager().CallNonStaticeRadioOperation(args.CurrentRadioType);
            }
        }

        /// <summary>
        /// Write into User Profile
        /// </summary>
        /// <param name="radioType">Radio Type</param>
        /// <param name="inputCons">Connection radios selected</param>
        /// <param name="SelectedUP">Selected UP files</param>
        /// <param name="selectedUPlist">Setected UP from ds43 treeview items</param>
        public void WriteUPRadio(RadioConnType radioType, Connection[] inputCons, string[] SelectedUP, ObservableCollection<object> selectedUPlist)
        {
            // Empty input starts nothing. USB creates its operations object when missing; WiFi
            // waits up to 10 seconds for pending mission plan replies and marks the radios in
            // progress; File writes profiles to file in sequence mode with every name listed as an
            // item.
            if (inputCons.Length != 0)
            {
                try
                {
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            if (usbRadio == null)
                                usbRadio = new USBAndBluetoothRadioOperations(this);
                            usbRadio.ProgramUPRadio(inputCons, SelectedUP, selectedUPlist);
                            break;
                        case RadioConnType.WIFI:
                            if (_conListInMissProc.Count > 0)
                            {
                                CompleteMissCommandMRE.WaitOne(10000);
                                CompleteMissCommandMRE.Reset();
                            }
                            UpdateMultipleRadioOperationStatus(true, inputCons, radioType);
                            wifiRadio.ProgramRadio(inputCons, SelectedUP, selectedUPlist, true);

                            break;
                        case RadioConnType.File:
                            {
                                updateProgressSequence = true;
                                selectedFilesForRead = SelectedUP.ToList();
                                usbRadio.WriteFile(inputCons, SelectedUP, selectedUPlist, true);
                                readCount++;
                            }
                            break;
                    }
                }
                catch (Exception e)
                {
                    UpdateRadioOperationStatus(false);
                    DisplayExceptionMessage(RPM2_Utilities.Translator.Translate.Translate("ProgramUPRadioFailedException").ToString(), e);
                }
            }
        }

        /// <summary>
        /// Check for user profile selected
        /// </summary>
        /// <param name="radioType">Radio Type</param>
        /// <param name="inputCons">Connection radios selected</param>
        /// <param name="UPName">Selected UP files</param>
        public void ExtractUP(RadioConnType radioType, Connection[] inputCons, string[] files, string[] radios)
        {
            // Reads user profiles one file per call in sequence mode, with every given name listed
            // as a progress item. With more than one name only the first is read, and the type,
            // connections, keys and remaining names are kept for CallNonStaticeRadioOperation,
            // which passes the remaining names back here.
            if (inputCons.Length != 0)
            {
                try
                {
                    updateProgressSequence = true;
                    selectedFilesForUPRead = files.ToList();
                    selectedFilesForRead = selectedFilesForUPRead;
                    switch (radioType)
                    {
                        case RadioConnType.USB:
                            // This will read only the first UP file from collection
                            if (files.Count() > 1)
                            {
                                isMoreUPFileToRead = true;
                                string[] tempFile = { files[0] };
                                usbRadio.ExtractUPFiles(inputCons, tempFile, readCount, isMoreUPFileToRead);
                                radioTypeInProcess = radioType;
                                radioConnectionsInProcess = inputCons;
                                radioserialsForReadOperation = radios;
                                selectedUPFilesTotal = files.Where((val, idx) => idx != 0).ToArray();
                                selectedUPFilelist = new ObservableCollection<object>(files.Where((val, idx) => idx != 0).ToList());
                            }
                            else
                            {
                                isMoreUPFileToRead = false;
                                usbRadio.ExtractUPFiles(inputCons, files, readCount, isMoreUPFileToRead);
                            }
                            // readCount rises after the request and is also passed to the
                            // transport with the next one.
                            readCount++;
                            break;
                        case RadioConnType.WIFI:
                            if (files.Count() > 1)
                            {
                                isMoreUPFileToRead = true;
                                string[] tempFile = { files[0] };
                                this.radioserialsForReadOperation = radios;
                                // WiFi receives the radio keys, which are stored first for later
                                // continuation.
                                wifiRadio.ExtractRadio(radioserialsForReadOperation, tempFile, readCount, false, false, true);
                                radioTypeInProcess = radioType;
                                radioConnectionsInProcess = inputCons;
                                selectedUPFilesTotal = files.Where((val, idx) => idx != 0).ToArray();
                                selectedUPFilelist = new ObservableCollection<object>(files.Where((val, idx) => idx != 0).ToList());
                            }
                            else
                            {
                                isMoreUPFileToRead = false;
                                radioserialsForReadOperation = radios;
                                wifiRadio.ExtractRadio(radioserialsForReadOperation, files, readCount, false, false, true);
                            }
                            readCount++;
                            break;
                    }
                }
                catch (Exception e)
                {
                    DisplayExceptionMessage(RPM2_Utilities.Translator.Translate.Translate("UPExtractError").ToString(), e);
                }
            }
        }

        /// <summary>
        /// The updateOperationStatus method is used to change the radio operation status.
        /// </summary>
        /// <param name="isRadioOperationInProgress">True, when radio operations are in progress.</param>
        public void UpdateRadioOperationStatus(bool isRadioOperationInProgress, string radioSerialName = null, RadioConnType radioType = RadioConnType.NONE)
        {
            // With a name, RadiosInProgress gains it on start, with type NONE replaced by
            // radioTypeInProcess, and loses it on completion; repeated starts and unknown names
            // are ignored. RadioOperationCompleted is raised in every case, carrying
            // radioTypeInProcess rather than the passed type. A USB completion also tells the WiFi
            // layer about that serial number.
            if (!String.IsNullOrEmpty(radioSerialName))
            {
                if (isRadioOperationInProgress && !RadiosInProgress.ContainsKey(radioSerialName))
                    RadiosInProgress.Add(radioSerialName, radioType == RadioConnType.NONE ? ConnectionManager.radioTypeInProcess : radioType);
                else if (!isRadioOperationInProgress && RadiosInProgress.Count > 0 && RadiosInProgress.ContainsKey(radioSerialName))
                    RadiosInProgress.Remove(radioSerialName);
            }
            RadioOperationCompleted?.Invoke(isRadioOperationInProgress ? RadioOperation.Started : RadioOperation.Completed, ConnectionManager.radioTypeInProcess, radioSerialName);
            
            if(radioType == RadioConnType.USB && !isRadioOperationInProgress  && wifiRadio != null)
            {
                wifiRadio.UpdateUSB_WIFIRadioStatus(radioSerialName);
            }
        }

        public void UpdateMultipleRadioOperationStatus(bool isRadioOperationInProgress, Connection[] radios, RadioConnType radioType)
        {
            // Applies the status to each connection by serial number; null or empty arrays do
            // nothing.
            if (radios != null && radios.Any())
            {
                for (int count = 0; count < radios.Length; count++)
                {
                    UpdateRadioOperationStatus(isRadioOperationInProgress, radios[count].RadioSerialNumber, radioType);
                }

            }
        }

        public void EventLogForRadioOperations(string source, string ESN, string radio, string radioConnection, string action, string actionParams, string activatePersonality, string overridesFile, string result, EventLogEntryType EventLogEntryTypeTemp)
        {
            // Builds one entry for the system event log and writes it at the given level. A radio
            // of none is shown as Unavailable. A USB connection counts as failed only for
            // RadioRemoved, a COM connection when the radio is none, and anything else as success.
            EventViewerLog eventLog = null;
            try
            {
                eventLog = new EventViewerLog("BrilaLia RPM2 EventLog", "BrilaLia RPM2");
                eventLog.LoggerData.ClearFields();
                eventLog.LoggerData.Title = source;
                eventLog.LoggerData.RadioESN = ESN;
                eventLog.LoggerData.RadioType = radio.ToLower() == "none" ? "Unavailable" : radio;
                eventLog.LoggerData.RadioConnection = radioConnection;

                if (radioConnection.ToUpper().Contains("USB"))
                {
                    eventLog.LoggerData.RadioConnectionStatus = action == "RadioRemoved" ? "Failed" : "Success";
                }
                else if (radioConnection.ToUpper().Contains("COM"))
                {
                    eventLog.LoggerData.RadioConnectionStatus = radio.ToLower() == "none" ? "Failed" : "Success";
                }
                else
                {
                    eventLog.LoggerData.RadioConnectionStatus = "Success";
                }

                // Parameters get a suffix by action: info, audio and firmware actions keep the
                // name, profile actions add .UPC and all others .prsx, so ActivateUP with Field
                // records Field.UPC.
                if (!String.IsNullOrEmpty(actionParams))
                {
                    if (action == "GetInfo" || action == "ProgramVA" || action == "RemoveAudio"
                        || action == "DiscoverAudio" || action == "ExtractAudio" || action == "FirmwareInstall")
                    {
                        eventLog.LoggerData.ActionParameters.Add(actionParams);
                    }
                    else if (action == "ReadUP" || action == "DeactivateUP" || action == "WriteUP" || action == "ActivateUP" || action == "RemoveUP")
                    {
                        eventLog.LoggerData.ActionParameters.Add(actionParams + ".UPC");
                    }
                    else
                    {
                        eventLog.LoggerData.ActionParameters.Add(actionParams + ".prsx");
                    }
                }

                // The action is translated when known; AAC license type and validation are added
                // only when licenses are present. Any exception, including a null radio or
                // connection string, ends the method without an entry, and the log object is
                // disposed either way.
                eventLog.LoggerData.Action = GetActionStringFromResource(action);
                //AAC license information, if available
                AacClientComponent advancedAudioObj = AacClientComponent.Instance;
                if (advancedAudioObj.IsLicensesAvailable())
                {
                    eventLog.LoggerData.AACLicenseType = advancedAudioObj.GetLicensesNameandType();
                    eventLog.LoggerData.AACValidation = "Success";
                }
                eventLog.LoggerData.ActivatePersonality = !String.IsNullOrEmpty(activatePersonality) ? activatePersonality : "N/A";
                eventLog.LoggerData.Result = result;
                eventLog.WriteRPM2DataToEventLog(EventLogEntryTypeTemp);
                return;
            }
            catch
            {
                //We don't want to kill application due to event log exception.
                return;
            }
            finally
            {
                if (eventLog != null)
                    eventLog.Dispose();
            }
        }

        /// <summary>
        /// Set resource name as per requirment passed in the argument value
        /// </summary>
        /// <param name="action">Name</param>
        /// <returns>String requested for the respective resource passed</returns>
        private static string GetActionStringFromResource(string action)
        {
            // Maps internal action keys to translated display text, mostly under the same key;
            // SendFiles, RemoveFiles, ActivateFile and ExtractFiles use the Personality texts.
            // Unknown keys come back unchanged.
            if (action == "ReadRadioInfo")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("ReadRadioInfo").ToString();
            }
            else if (action == "SendFiles")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("WritePersonality").ToString();
            }
            else if (action == "RemoveFiles")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("RemovePersonality").ToString();
            }
            else if (action == "ActivateFile")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("ActivatePersonality").ToString();
            }
            else if (action == "ExtractFiles")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("ReadPersonality").ToString();
            }
            else if (action == "GetVAInfo")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("GetVAInfo").ToString();
            }
            else if (action == "ProgramVA")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("ProgramVA").ToString();
            }
            else if (action == "RemoveAudio")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("RemoveAudio").ToString();
            }
            else if (action == "DiscoverAudio")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("DiscoverAudio").ToString();
            }
            else if (action == "ExtractAudio")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("ExtractAudio").ToString();
            }
            else if (action == "FirmwareInstall")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("FirmwareInstall").ToString();
            }
            else if (action == "ReadUP")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("ReadUP").ToString();
            }
            else if (action == "DeactivateUP")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("DeactivateUP").ToString();
            }
            else if (action == "WriteUP")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("WriteUP").ToString();
            }
            else if (action == "ActivateUP")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("ActivateUP").ToString();
            }
            else if (action == "RemoveUP")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("RemoveUP").ToString();
            }
            else if (action == "GetUP")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("GetUP").ToString();
            }
            else if (action == "SendFeatureData")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("SendFeatureData").ToString();
            }
            else if (action == "ExtractFeatureData")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("ExtractFeatureData").ToString();
            }
            else if (action == "WriteFriendlyName")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("WriteFriendlyName").ToString();
            }
            else if (action == "InstallSplashScreen")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("InstallSplashScreen").ToString();
            }
            else if (action == "RadioRemoved")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("RadioRemoved").ToString();
            }
            else if (action == "FormatFlashDrive")
            {
                action = RPM2_Utilities.Translator.Translate.Translate("FormatFlashDrive").ToString();
            }
            return action;
        }
        #endregion


        public ObservableCollection<RPM2_Utilities.RadioTaskProgress> GetStatusTasks(bool isInProgress)
        {
            IEnumerable<RPM2_Utilities.RadioTaskProgress> radioTaskAsyncExProgresses;
            // Returns a new snapshot, newest first: running tasks, or finished ones excluding
            // cancelled tasks.
            if (isInProgress)
            {
                radioTaskAsyncExProgresses = StatusPanelProgressList.Where(tk => tk.ProgressStatus == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress);
            }
            else
            {
                radioTaskAsyncExProgresses = StatusPanelProgressList.Where(tk => tk.ProgressStatus != RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress && tk.ProgressStatus != RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Canceled);
            }
            return ExtensionClass.ToObservableCollection<RPM2_Utilities.RadioTaskProgress>(radioTaskAsyncExProgresses.Reverse());
        }

        public void RemoveStatusTasks(RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum val)
        {
            List<RPM2_Utilities.RadioTaskProgress> radioTaskAsyncExProgresses = null;
            // Failed and Successful remove tasks in that state; All removes every task not
            // running, cancelled and COM errors included; any other value removes nothing. Matches
            // are copied to a list first, so the panel collection is not changed while it is being
            // filtered.
            switch (val)
            {
                case RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed:
                    radioTaskAsyncExProgresses = StatusPanelProgressList.Where(r => r.ProgressStatus == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed).ToList();
                    break;
                case RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful:
                    radioTaskAsyncExProgresses = StatusPanelProgressList.Where(r => r.ProgressStatus == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful).ToList();
                    break;
                case RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.All:
                    radioTaskAsyncExProgresses = StatusPanelProgressList.Where(r => r.ProgressStatus != RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress).ToList();
                    break;

            }
            if (radioTaskAsyncExProgresses != null)
                foreach (RPM2_Utilities.RadioTaskProgress item in radioTaskAsyncExProgresses)
                {
                    StatusPanelProgressList.Remove(item);
                }
        }
        public void RemoveSelectedStatusTasks(RPM2_Utilities.RadioTaskProgress task)
        {
                    // Removes the given task; a task not in the list leaves it unchanged.
                    StatusPanelProgressList.Remove(task);
        }

    }
}
