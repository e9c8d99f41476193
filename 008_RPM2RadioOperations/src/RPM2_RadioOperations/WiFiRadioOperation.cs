/*
 * Coordinates Wi-Fi radio work: it restarts discovery, starts per-radio operations such as
 * extraction, programming, code loading, friendly names, splash screens and feature data, and
 * relays the results through its own events. Each operation method first checks that at least one
 * Wi-Fi radio is registered. It then builds one Progress reporter and one engine entry per target
 * connection, attaches a matching ProgressChanged handler and hands the parallel lists to
 * RadioAsyncTaskExecution. The handlers filter and forward each report through RadioEventProgress
 * or a more specific event, and UnRegisterProgressChangedEvent detaches the handler that matches a
 * report's action. Events from this instance's programming engine are re-raised through this
 * class's events. Static dictionaries, timers and counters are shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using libNetRadioDiscovery;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using ActionType = RPM2_Utilities.ActionType;
using Logger = RPM2_Utilities.Logger;
#pragma warning disable CS4014


namespace RPM2_RadioOperations
{
    /// <summary>
    /// Provides an interface for all busincess logic for Radio operations. Ex:  Extraction/Programming
    /// </summary>
    public class WiFiRadioOperation
    {
        public static Dictionary<string, RadioClient> discoveredRadiosList = new Dictionary<string, RadioClient>();
        public static List<RadioClient> SelectedRadiosList = new List<RadioClient>();
        private const int RPM2RadioCount = 32; // Number of RPM2 Radios Connected
        /// <summary>
        /// Connection registry passed to the constructor. Its WIFI indexer gives the registered
        /// radio names used as the guard in every operation method, and the progress handlers check
        /// its GetRadioCollection count. MultipleRadioGetInfo and ExtractRadio go through
        /// ConnectionManager.GetConnectionManager() instead.
        /// </summary>
        ConnectionManager _operations;
        /// <summary>
        /// Event to display the progress status of the Splash Screen Installation.
        /// </summary>
        public event ProgressDelegate InstallSplashScreenProgress;

        /// <summary>
        /// Event to display the progress status of the Feature Data Installation.
        /// </summary>
        public event ProgressDelegate FeatureDataProgress;

        /// <summary>
        /// Keyed by radio serial number. The value is false while a splash screen install is still
        /// reporting on that radio and true once it reported Successful or ALREADY_EXIST. From then
        /// on InstallSplashScreenProgressChanged forwards nothing more for that serial. Because the
        /// dictionary is static, a flag outlives the operation that set it.
        /// </summary>
        public static Dictionary<string, bool> SplashScreenHelper = new Dictionary<string, bool>();
        /// <summary>
        /// Same per-serial bookkeeping for feature data. Both WriteFeatureData and ReadFeatureData
        /// report through FeatureDataProgressChanged, so a radio marked true by a write also
        /// suppresses forwarding for a later read, and the other way round.
        /// </summary>
        public static Dictionary<string, bool> FeatureDataHelper = new Dictionary<string, bool>();

        /// <summary>
        /// Event raised when the user profile information of a radio has to be refreshed.
        /// </summary>
        public event RadioDataChangedDelegate UserProfileDiscovered;

        /// <summary>
        /// Raised with the sender and profile name that the engine reported for a cancelled user
        /// profile override.
        /// </summary>
        public event RadioCancelWriteUPDelegate UserProfileOverrideCancel;

        /// <summary>
        /// Event raised when the user profile status of a radio is updated.
        /// </summary>
        public event RadioDataChangedDelegate UpdateUserProfileStatus;

        /// <summary>
        /// MultipleRadioGetInfo starts this timer after restarting discovery. After the 5000 ms
        /// interval set in the constructor, its Elapsed handler stops both the timer and the
        /// discovery progress bar. The timer is static, so each constructed instance adds one more
        /// Elapsed handler to it.
        /// </summary>
        public static Timer radiodisctimer = new Timer();

        public static Timer radiorefreshtimer = new Timer();

        /// <summary>
        /// Event to provide the progress status of any radio operations or load code.
        /// </summary>
        public event ProgressDelegate RadioEventProgress;

        /// <summary>
        /// Event raised when ever Radio Connection is avaiable.
        /// </summary>
        public event EventHandler ConnectionAdded;

        /// <summary>
        /// Event raised when there is a change in the mission plan list due to some internal programming fail. eg: when "Remove User Profile Fail" status is received in logout response, then update the mission  list.
        /// </summary>
        public event EventHandler MissionPlanListChanged;

        /// <summary>
        /// Every time the status is include with  multi read radio status, this is event is call
        /// </summary>
        public event WIFIRadioStateChangedDelegate RadioStateChanged;

        /// <summary>
        /// Event raised when ever there is change in Radio Connection.
        /// </summary>
        public event RadioConnectionDelegate WIFIConnectionChanged;

        /// <summary>
        /// stores the load code sound status, which is updated via setting table
        /// </summary>
        public bool loadCodeSuccessSound = false;

        #region operation objects

        /// <summary>
        /// Engine used by every operation this instance starts except LoadCode, which uses each
        /// connection's own ProgEngine. The constructor subscribes to its events so they can be
        /// re-raised from this class.
        /// </summary>
        public WiFiRadioProgrammingEngine eng = new WiFiRadioProgrammingEngine();

        // This is a limitation with dns.dll that it can only flush the cache in local host
        [System.Runtime.InteropServices.DllImport("dnsapi.dll", EntryPoint = "DnsFlushResolverCache")]
        private static extern uint DnsFlushResolverCache();

        #endregion

        /// <summary>
        /// Wires the engine events to the relay handlers below and prepares the discovery timer.
        /// </summary>
        public WiFiRadioOperation(ConnectionManager operations)
        {
            _operations = operations;
            // RadioFoundEvent is static on the engine type, so every instance built adds its own
            // handler, and each found radio is queried once per instance.
            WiFiRadioProgrammingEngine.RadioFoundEvent += WiFiRadioProgrammingEngine_RadioFoundEvent;
            eng.ConnectionRecived += eng_ConnectionRecived;
            eng.ConnectionChanged += eng_ConnectionChanged;
            eng.MissionPlanListChanged += eng_MissionPlanListChanged;
            eng.RadioStatusUpdated += eng_RadioStatusUpdated;
            radiodisctimer.Interval = 5000;
            // The lambda passes the shared timer itself, so refreshData can stop it on its first
            // tick.
            radiodisctimer.Elapsed += (senders, es) => { refreshData(radiodisctimer); };
            eng.UserProfileDiscovered += eng_UserProfileDiscovered;
            eng.UpdateUserProfileStatus += eng_UpdateUserProfileStatus;
            eng.UserProfileOverrideCancel += eng_UserProfileOverrideCancel;
        }

        /// <summary>
        /// Passes the cancelled profile name through unchanged. With no listener attached, nothing
        /// happens.
        /// </summary>
        private void eng_UserProfileOverrideCancel(object sender, string upName)
        {
            if(UserProfileOverrideCancel != null)
            {
                UserProfileOverrideCancel(sender, upName);
            }
        }

        /// <summary>
        /// A status update from the engine raises UpdateUserProfileStatus and then
        /// UserProfileDiscovered, both with the same sender and a null second argument. The
        /// engine's radioType value is not passed on.
        /// </summary>
        private void eng_UpdateUserProfileStatus(object sender, object radioType)
        {
            if (UpdateUserProfileStatus != null)
            {
                UpdateUserProfileStatus(sender, null);
            }
            if (UserProfileDiscovered != null)
            {
                UserProfileDiscovered(sender, null);
            }
        }

        /// <summary>
        /// Relays only the sender; the second argument is replaced with null.
        /// </summary>
        private void eng_UserProfileDiscovered(object sender, object radioType)
        {
            if (UserProfileDiscovered != null)
            {
                UserProfileDiscovered(sender, null);
            }
        }

        /// <summary>
        /// Forwards the serial number of the radio whose status changed.
        /// </summary>
        private void eng_RadioStatusUpdated(string radioSerialNumber)
        {

            if (RadioStateChanged != null)
            {

                RadioStateChanged(radioSerialNumber);
            }
        }

        private void eng_MissionPlanListChanged(object sender, EventArgs e)
        {
            if(MissionPlanListChanged != null)
            {
                MissionPlanListChanged(sender, null);
            }
        }

        /// <summary>
        /// ConnectionAdded is raised with a null sender and null args, so listeners learn only that
        /// some connection arrived, not which one.
        /// </summary>
        private void eng_ConnectionRecived(object sender, EventArgs e)
        {
            if (ConnectionAdded != null)
            {
                ConnectionAdded(null, null);
            }
        }

        /// <summary>
        /// Re-raises the engine's connection change with the same operation, type and name, and
        /// passes false as the last argument.
        /// </summary>
        private void eng_ConnectionChanged(RadioConnectionOperation connectionOperation, RadioConnType radioType, string radioName, bool automaticConnection)
        {
            if (WIFIConnectionChanged != null) { WIFIConnectionChanged(connectionOperation, radioType, radioName, false); }
        }

        /// <summary>
        /// When called this flushes the DNS record cache of the currently connected network
        /// Used to flush out the cached MDNS address of a radio when its IP changes but the DNS is the same.
        /// </summary>
        public static void FlushRadioCache()
        {
            // Calls the native Windows resolver API. The returned status code is discarded, so the
            // caller gets no indication of whether the flush worked.
            DnsFlushResolverCache();
        }

        /// <summary>
        /// This method invokes the Radio Discover API and discovers Radios,fetches information like status of the radio,
        /// update history,loaded code etc., and returns the selected radio's latest status
        /// </summary>
        public void MultipleRadioGetInfo(bool isVA = false, bool triggerEvent = true)
        {
            // Nothing happens unless Wi-Fi is enabled and isVA is false.
            if (ConnectionManager.GetConnectionManager().IsWifiEnabled)
            {
                if (!isVA)
                {
                    // Each name is looked up and cast to WIFIConnection. This loop has to run
                    // before ClearRadioList, which removes the entries it looks up.
                    foreach (string rad in ConnectionManager.GetConnectionManager()[RadioConnType.WIFI])
                    {

                        // Radios listed in RadiosInProgress keep their unresponsive timer running;
                        // every other radio has its timer stopped.
                        if (!ConnectionManager.GetConnectionManager().RadiosInProgress.ContainsKey(rad))
                        {
                            ((WIFIConnection)ConnectionManager.GetConnectionManager()[rad, RadioConnType.WIFI]).UnresponsiveTimer.Stop();
                        }
                    }
                    // Empties the Wi-Fi list, then raises Refreshed with an empty radio name so
                    // listeners see the list as empty. Radios return as discovery reports them.
                    ConnectionManager.GetConnectionManager().ClearRadioList(RadioConnType.WIFI);
                    if (WIFIConnectionChanged != null) { WIFIConnectionChanged(RadioConnectionOperation.Refreshed, RadioConnType.WIFI, string.Empty, false); }
                    Task.Delay(500);
                    // Discovery is stopped and started again. Radios it reports reach
                    // WiFiRadioProgrammingEngine_RadioFoundEvent through the static
                    // RadioFoundEvent that the constructor subscribed to.
                    WiFiRadioProgrammingEngine.StopRadioDiscovery();
                    Task.Delay(500);
                    WiFiRadioProgrammingEngine.StartRadioDiscovery();
                    // The progress bar stays up until radiodisctimer fires, about 5 seconds after
                    // Start, when refreshData stops both.
                    ProgressBar.ShowProgressBar("Discovering Wi-Fi Radios");
                    radiodisctimer.Start();
                }
            }
        }

        /// <summary>
        /// The sender carries the discovered RadioClient, and a null sender is ignored. Since the
        /// handler is async void, an exception from GetRadioInfoAsync is not seen by the code that
        /// raised the event.
        /// </summary>
        private async void WiFiRadioProgrammingEngine_RadioFoundEvent(object sender, EventArgs e)
        {
            if (sender != null)
            {
                await eng.GetRadioInfoAsync((RadioClient)sender, false);
            }
        }

        /// <summary>
        /// getting the miss date for logout
        /// </summary>
        public async void GetMissData(RadioClient radio)
        {
            // Awaits the engine's info query with an empty second argument and false as the flag.
            // UPSingleRadioGetInfo makes the same call with true.
            await eng.GetinfoTask(radio, "", false);
        }



        /// <summary>
        /// Elapsed handler for radiodisctimer. A System.Timers.Timer keeps firing at every
        /// interval, so stopping it first turns each Start into a single tick.
        /// </summary>
        private void refreshData(Timer tim)
        {
            tim.Stop();
            ProgressBar.StopProgressbar();
        }

        /// <summary>
        /// Gets the radio info.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private Task GetinfoTask(RadioClient sender)
        {
            // StartNew wraps the async call. The returned task therefore completes once
            // GetRadioInfoAsync has been started and has handed back its own task, not when that
            // inner task finishes.
            return Task.Factory.StartNew(() => eng.GetRadioInfoAsync(sender, false));
        }

        /// <summary>
        /// Gets the radio per list.
        /// </summary>
        public async void GetRadioPerList()
        {
            // For each registered Wi-Fi radio, asks the engine for miss data using that radio's
            // WifiClient and an empty argument string.
            foreach (var selectedRadio in _operations[RadioConnType.WIFI])
            {
                var args = "";
                eng.GetMissData(((WIFIConnection)(_operations[selectedRadio, RadioConnType.WIFI])).WifiClient, args);
            }
        }

        #region Async Radio Operations (using C# async and await)

        //Normal await operation, will wait for all the radio operation to complete. used for reading, programming etc features.
        public async void ExtractRadio(string[] index, string[] selectedRadio, int readCount, bool isMoreFileToRead, bool isVA = false, bool isUP = false)
        {
            // Returns without doing anything unless a Wi-Fi radio is registered and both index and
            // selectedRadio are non-empty. The entries of index are the keys used to look up
            // connections.
            if (_operations[RadioConnType.WIFI].Count > 0 && index != null && index.Length > 0 && selectedRadio != null && selectedRadio.Length > 0)
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "ExtractRadio(string[] index, string[] selectedRadio, bool isVA = false)");

                // One reporter per entry in index. Progress<T> posts ProgressChanged to the
                // synchronization context captured at construction, so when called on a UI thread
                // the handlers run there.
                IProgress<RadioTaskAsyncExProgress>[] progress = new System.Progress<RadioTaskAsyncExProgress>[index.Length];
                List<Connection> lstSelRadio = new List<Connection>();
                List<IBaseEngine> radioEngine = new List<IBaseEngine>();

                try
                {
                    for (int i = 0; i < index.Length; i++)
                    {
                        System.Progress<RadioTaskAsyncExProgress> progress_report = new System.Progress<RadioTaskAsyncExProgress>();
                        // Each pass adds the connection for index[i], so lstSelRadio holds one
                        // radio for each progress reporter.
                        lstSelRadio.Add(ConnectionManager.GetConnectionManager()[index[i], RadioConnType.WIFI]);
                        // When readCount is 0, the connection manager records the first radio in
                        // lstSelRadio as having an operation under way.
                        if (readCount == 0 && lstSelRadio.Count > 0)
                        {
                            ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, lstSelRadio[0].RadioSerialNumber, RadioConnType.WIFI);
                        }
                        // The same engine is added once per radio, so radioEngine, lstSelRadio and
                        // progress line up by position.
                        radioEngine.Add(eng);
                        progress[i] = progress_report;
                        progress_report.ProgressChanged += new EventHandler<RadioTaskAsyncExProgress>(ExtractRadioProgressChanged);
                    }
                }
                catch (Exception ex)
                {
                    // A failure while building the lists is shown to the user. The run below still
                    // starts with whatever entries were built up to that point.
                    ConnectionManager.DisplayExceptionMessage("exception occured in wifi radio extract radio initialization", ex);
                }
                // Runs the extraction with the three position-aligned lists, passing readCount,
                // isMoreFileToRead, isVA and isUP through unchanged.
                RadioAsyncTaskExecution.ExtractRadio(progress, radioEngine, lstSelRadio, selectedRadio, RadioConnType.WIFI, isVA, readCount, isMoreFileToRead, isUP);
                Logger.TraceExitMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "ExtractRadio(string[] index, string[] selectedRadio, bool isVA = false)");
            }
        }

        /// <summary>
        /// This method invokes the Radio Discover API and discovers Radios,fetches information like status of the radio,
        /// update history,loaded code etc., and returns the selected radio's latest status
        /// </summary>
        public async void UPSingleRadioGetInfo(RadioClient radio)
        {
            var task = eng.GetinfoTask(radio, "", true);
            await task;
        }

        public async void ActivateOrRemoveFiles(Connection[] conlist, string[] selectedFiles, bool isActivate, bool isUP = false)
        {
            // Only the connection list is checked here; selectedFiles goes to the runner as given.
            // isActivate chooses between activating and removing the files.
            if (_operations[RadioConnType.WIFI].Count > 0 && conlist != null && conlist.Length > 0)
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "ActivateOrRemoveFiles(Connection[] conlist, string[] selectedPers, bool isActivate,bool isUP)");
                // One reporter and one engine entry per connection, in the same order as conlist.
                IProgress<RadioTaskAsyncExProgress>[] progress = new System.Progress<RadioTaskAsyncExProgress>[conlist.Length];
                List<IBaseEngine> nonEng = new List<IBaseEngine>();
                try
                {
                    for (int i = 0; i < conlist.Length; i++)
                    {
                        System.Progress<RadioTaskAsyncExProgress> progress_report = new System.Progress<RadioTaskAsyncExProgress>();
                        nonEng.Add(eng);
                        progress[i] = progress_report;
                        progress_report.ProgressChanged += new EventHandler<RadioTaskAsyncExProgress>(ActivateOrRemoveProgressChanged);
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Translate.Translate("ActivateOrRemoveFileWiFiException").ToString(), ex);
                }

                RadioAsyncTaskExecution.ActivateOrRemoveFiles(progress, nonEng, conlist.ToList(), selectedFiles, RadioConnType.WIFI, isActivate, 0, isUP);

                Logger.TraceExitMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "ActivateOrRemoveFiles(Connection[] conlist, string[] selectedPers, bool isActivate,bool isUP)");
            }
        }

        public async void Deactivate(Connection radioConnection)
        {
            if (_operations[RadioConnType.WIFI].Count > 0 && radioConnection != null)
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "Deactivate(Connection radioConnection)");
                // Deactivate targets a single connection, so exactly one reporter and one engine
                // entry are built.
                IProgress<RadioTaskAsyncExProgress>[] progress = new System.Progress<RadioTaskAsyncExProgress>[1];
                List<IBaseEngine> nonEng = new List<IBaseEngine>();
                try
                {
                    System.Progress<RadioTaskAsyncExProgress> progress_report = new System.Progress<RadioTaskAsyncExProgress>();
                    nonEng.Add(eng);
                    progress[0] = progress_report;
                    // DeactivateProgressChanged forwards each report and raises a user profile
                    // refresh once deactivation succeeds.
                    progress_report.ProgressChanged += new EventHandler<RadioTaskAsyncExProgress>(DeactivateProgressChanged);
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Translate.Translate("DeactivateUserProfileFailed").ToString(), ex);
                }

                RadioAsyncTaskExecution.Deactivate(progress, nonEng, radioConnection, RadioConnType.WIFI);

                Logger.TraceExitMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "Deactivate(Connection radioConnection)");
            }
        }

        /// <summary>
        /// Programs a single radio connection.
        /// </summary>
        /// <param name="con">single radio connection object</param>
        public async void ProgramRadio(Connection[] con, string[] selectedPers, ObservableCollection<Object> selectedperslist, bool isUP = false)
        {
            // Requires a registered Wi-Fi radio and a non-empty selectedperslist. The number of
            // reporters follows the length of con.
            if (_operations[RadioConnType.WIFI].Count > 0 && selectedperslist != null && selectedperslist.Count > 0)
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "ProgramRadio(Connection[] con, string[] selectedPers, System.Collections.ObjectModel.ObservableCollection<object> selectedperslist, bool isUP = false)");
                IProgress<RadioTaskAsyncExProgress>[] progress = new System.Progress<RadioTaskAsyncExProgress>[con.Length];
                List<IBaseEngine> radioEng = new List<IBaseEngine>();
                try
                {
                    for (int i = 0; i < con.Length; i++)
                    {
                        System.Progress<RadioTaskAsyncExProgress> progress_report = new System.Progress<RadioTaskAsyncExProgress>();
                        radioEng.Add(eng);
                        progress[i] = progress_report;
                        progress_report.ProgressChanged
                            += new EventHandler<RadioTaskAsyncExProgress>(ProgramRadioProgressChanged);
                    }
                }
                catch (Exception e)
                {
                    ConnectionManager.DisplayExceptionMessage("exception occured in wifi program radio initialization", e);
                }
                // The static writeRadioCount is set to the number of target radios before the
                // write starts. InstallSplashScreen, WriteFeatureData, ReadFeatureData and
                // ProgramRadioName set it the same way.
                WiFiRadioProgrammingEngine.writeRadioCount = con.Length;
                // isUP selects the user profile programming path; otherwise the plain path runs
                // with false for its extra flag.
                if (isUP)
                {
                    RadioAsyncTaskExecution.ProgramUPRadio(progress, radioEng, con.ToList(), selectedPers, selectedperslist, RadioConnType.WIFI);
                }
                else
                {
                    RadioAsyncTaskExecution.ProgramRadio(progress, radioEng, con.ToList(), selectedPers, selectedperslist, false, RadioConnType.WIFI);
                }
                Logger.TraceExitMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "ProgramRadio(Connection[] con, string[] selectedPers, System.Collections.ObjectModel.ObservableCollection<object> selectedperslist, bool isUP = false)");
            }
        }

        public async void InstallSplashScreen(Connection[] con, string[] fileNames)
        {
            // Guarded on the file names. Each radio gets a reporter wired to
            // InstallSplashScreenProgressChanged, whose bookkeeping is keyed by serial number.
            if (_operations[RadioConnType.WIFI].Count > 0 && fileNames != null && fileNames.Length > 0)
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "InstallSplashScreen(Connection[] con, string[] fileNames)");
                IProgress<RadioTaskAsyncExProgress>[] progress = new System.Progress<RadioTaskAsyncExProgress>[con.Length];
                List<IBaseEngine> radioEngine = new List<IBaseEngine>();
                try
                {
                    for (int i = 0; i < con.Length; i++)
                    {
                        System.Progress<RadioTaskAsyncExProgress> progress_report = new System.Progress<RadioTaskAsyncExProgress>();
                        radioEngine.Add(eng);
                        progress[i] = progress_report;
                        progress_report.ProgressChanged
                            += new EventHandler<RadioTaskAsyncExProgress>(InstallSplashScreenProgressChanged);
                    }
                }
                catch (Exception e) { ConnectionManager.DisplayExceptionMessage("exception occured in wifi program radio initialization", e); }
                WiFiRadioProgrammingEngine.writeRadioCount = con.Length;

                RadioAsyncTaskExecution.InstallSplashScreen(progress, 0, radioEngine, con.ToList(), fileNames, RadioConnType.WIFI);

                Logger.TraceExitMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "InstallSplashScreen(Connection[] con, string[] fileNames)");
            }

        }

        public async void WriteFeatureData(Connection[] con, string[] fileNames)
        {
            if (_operations[RadioConnType.WIFI].Count > 0 && fileNames != null && fileNames.Length > 0)
            {
                // Traces under the GSM screen type, as ReadFeatureData does, while the other
                // operations in this class use RADIO.
                Logger.TraceEnterMethod(Logger.ScreenType.GSM, "WiFiRadioOperation", "WriteFeatureData(Connection[] con, string[] fileNames)");
                IProgress<RadioTaskAsyncExProgress>[] progress = new System.Progress<RadioTaskAsyncExProgress>[con.Length];
                List<IBaseEngine> radioEngine = new List<IBaseEngine>();
                try
                {
                    for (int i = 0; i < con.Length; i++)
                    {
                        System.Progress<RadioTaskAsyncExProgress> progress_report = new System.Progress<RadioTaskAsyncExProgress>();
                        radioEngine.Add(eng);
                        progress[i] = progress_report;
                        // Write and read of feature data share FeatureDataProgressChanged, and
                        // therefore share the FeatureDataHelper flags.
                        progress_report.ProgressChanged
                            += new EventHandler<RadioTaskAsyncExProgress>(FeatureDataProgressChanged);
                    }
                }
                catch (Exception e)
                {
                    ConnectionManager.DisplayExceptionMessage(Translate.Translate("WriteFeatureDataRadioException").ToString(), e);
                }
                WiFiRadioProgrammingEngine.writeRadioCount = con.Length;

                RadioAsyncTaskExecution.FeatureData(progress, 0, radioEngine, con.ToList(), fileNames, RadioConnType.WIFI);

                Logger.TraceExitMethod(Logger.ScreenType.GSM, "WiFiRadioOperation", "WriteFeatureData(Connection[] con, string[] fileNames)");
            }
        }

        public async void ReadFeatureData(Connection[] radioCon)
        {
            if (_operations[RadioConnType.WIFI].Count > 0 && radioCon != null && radioCon.Length > 0)
            {
                Logger.TraceEnterMethod(Logger.ScreenType.GSM, "WiFiRadioOperation", "ReadFeatureData(Connection[] radioCon)");
                IProgress<RadioTaskAsyncExProgress>[] progress = new System.Progress<RadioTaskAsyncExProgress>[radioCon.Length];
                List<IBaseEngine> radioEngine = new List<IBaseEngine>();
                try
                {
                    for (int i = 0; i < radioCon.Length; i++)
                    {
                        System.Progress<RadioTaskAsyncExProgress> progress_report = new System.Progress<RadioTaskAsyncExProgress>();
                        radioEngine.Add(eng);
                        progress[i] = progress_report;
                        progress_report.ProgressChanged
                            += new EventHandler<RadioTaskAsyncExProgress>(FeatureDataProgressChanged);
                    }
                }
                catch (Exception e)
                {
                    ConnectionManager.DisplayExceptionMessage(Translate.Translate("ExtractFeatureData").ToString(), e);
                }
                // Sets the shared writeRadioCount to the number of radios being read.
                WiFiRadioProgrammingEngine.writeRadioCount = radioCon.Length;

                RadioAsyncTaskExecution.ExtractFeatureData(progress, radioEngine, radioCon.ToList(), RadioConnType.WIFI);

                Logger.TraceExitMethod(Logger.ScreenType.GSM, "WiFiRadioOperation", "ReadFeatureData(Connection[] radioCon)");
            }
        }

        public async void ProgramRadioName(List<Connection> con, string[] Friendlynames)
        {
            // Guarded on the name list. The connections and Friendlynames go together to
            // WriteFriendlyName, and the reporter count follows con.Count.
            if (_operations[RadioConnType.WIFI].Count > 0 && Friendlynames != null && Friendlynames.Length > 0)
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "ProgramRadioName(List<Connection> con, string[] Friendlynames)");
                IProgress<RadioTaskAsyncExProgress>[] progress = new System.Progress<RadioTaskAsyncExProgress>[con.Count];
                List<IBaseEngine> radioEng = new List<IBaseEngine>();
                try
                {
                    for (int i = 0; i < con.Count; i++)
                    {
                        System.Progress<RadioTaskAsyncExProgress> progress_report = new System.Progress<RadioTaskAsyncExProgress>();
                        radioEng.Add(eng);
                        progress[i] = progress_report;
                        progress_report.ProgressChanged
                            += new EventHandler<RadioTaskAsyncExProgress>(ProgramRadioNameProgressChanged);
                    }
                }
                catch (Exception e)
                {
                    ConnectionManager.DisplayExceptionMessage("exception occured in wifi program radio initialization", e);
                }
                WiFiRadioProgrammingEngine.writeRadioCount = con.Count;
                RadioAsyncTaskExecution.WriteFriendlyName(progress, radioEng, con, Friendlynames, RadioConnType.WIFI);
                Logger.TraceExitMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "ProgramRadioName(List<Connection> con, string[] Friendlynames)");
            }
        }

        public async void LoadCode(Connection[] con, string[] selectedCode)
        {
            if (_operations[RadioConnType.WIFI].Count > 0 && selectedCode != null && selectedCode.Length > 0)
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "LoadCode(Connection[] con, string[] selectedCode)");
                IProgress<RadioTaskAsyncExProgress>[] progress = new System.Progress<RadioTaskAsyncExProgress>[con.Length];
                List<IBaseEngine> radioEngine = new List<IBaseEngine>();
                try
                {
                    for (int i = 0; i < con.Length; i++)
                    {
                        System.Progress<RadioTaskAsyncExProgress> progress_report = new System.Progress<RadioTaskAsyncExProgress>();
                        // Unlike the other operations, each radio's own ProgEngine is used instead
                        // of the shared eng. LoadCodeProgressChanged reads the code path list from
                        // whichever engine sent the report.
                        radioEngine.Add(con[i].ProgEngine);
                        progress[i] = progress_report;
                        progress_report.ProgressChanged
                            += new EventHandler<RadioTaskAsyncExProgress>(LoadCodeProgressChanged);
                    }
                }
                catch (Exception e)
                {
                    ConnectionManager.DisplayExceptionMessage("exception occured in wifi radio code load  radio initialization", e);
                }

                RadioAsyncTaskExecution.LoadCode(progress, 0, radioEngine, con.ToList(), selectedCode, RadioConnType.WIFI, null, true);
                Logger.TraceExitMethod(Logger.ScreenType.RADIO, "WiFiRadioOperation", "LoadCode(Connection[] con, string[] selectedCode)");
            }
        }
        #endregion

        public void StopRadioDiscovery()
        {
            // Clears the Wi-Fi radio list before stopping discovery, then has the engine raise its
            // connection notification so listeners see the emptied list.
            ConnectionManager.GetConnectionManager().ClearRadioList(RadioConnType.WIFI);
            WiFiRadioProgrammingEngine.StopRadioDiscovery();
            eng.RaiseConnectionChangedEvent();
        }

        public void UpdateUSB_WIFIRadioStatus(string radioName)
        {
            // Passes the radio name to the engine's static status update; no state in this
            // instance is changed.
            WiFiRadioProgrammingEngine.UpdateUSB_WIFIRadioStatus(radioName);
        }

        #region Event Handlers for Extension Activities

        /// <summary>
        /// Triggers an event to update the GUI for Deactivate radio progress changed.Updates the progress bar and status message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeactivateProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            // Reports are dropped once no Wi-Fi radio remains registered. On success, a profile
            // refresh is raised for the same connection.
            if (_operations.GetRadioCollection(RadioConnType.WIFI).Count > 0)
            {
                e.Remove = false;
                if (RadioEventProgress != null) { RadioEventProgress((WIFIConnection)e.currentCon, e); }
                // get user profile after success
                if (e.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Successful)
                {
                    if (UserProfileDiscovered != null)
                    {
                        UserProfileDiscovered((WIFIConnection)e.currentCon, null);
                    }
                }
            }
        }

        /// <summary>
        /// Triggers an event to update the GUI for extract Radio progress changed.Updates the progress bar and status message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtractRadioProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            // Forwards only when a listener exists and the report names a connection. Unlike the
            // other handlers, the registered radio count is not checked here.
            if (RadioEventProgress != null && e.currentCon != null) { RadioEventProgress(e.currentCon, e); }
        }

        /// <summary>
        /// Triggers an event to update the GUI's load mission  Remove/Acticvate operation progress changed.Updates the
        /// progress bar and status message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActivateOrRemoveProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            // Forwarding and the profile refresh are checked separately. A successful
            // RemoveUPFiles or ActivateUPFile still raises UserProfileDiscovered even when the
            // forwarding conditions fail.
            if (RadioEventProgress != null && e.currentCon != null && _operations.GetRadioCollection(RadioConnType.WIFI).Count > 0)
            {
                RadioEventProgress(e.currentCon, e);
            }

            if ((e.CurrentAction == ActionType.RemoveUPFiles || e.CurrentAction == ActionType.ActivateUPFile))
            {
                // get user profile after success
                if (e.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Successful)
                {
                    if (UserProfileDiscovered != null)
                    {
                        UserProfileDiscovered((WIFIConnection)e.currentCon, null);
                    }
                }
            }
        }

        /// <summary>
        /// Triggers an event to update the GUI's Program radio operation progress changed.Updates the progress bar and
        /// status message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgramRadioProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            // Nothing is forwarded without a listener or a registered Wi-Fi radio. A successful
            // SendUPFiles report also raises a profile refresh, while SendFiles does not.
            if (RadioEventProgress != null && _operations.GetRadioCollection(RadioConnType.WIFI).Count > 0)
            {
                e.Remove = false;
                RadioEventProgress((WIFIConnection)e.currentCon, e);

                //update the UP status 
                if (e.CurrentAction == ActionType.SendUPFiles && e.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Successful)
                {
                    if (UserProfileDiscovered != null)
                    {
                        UserProfileDiscovered((WIFIConnection)e.currentCon, null);
                    }
                }
            }

        }

        /// <summary>
        /// to update the friendly name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgramRadioNameProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            // Only forwards the report; a friendly name change raises no profile refresh.
            if (RadioEventProgress != null && _operations.GetRadioCollection(RadioConnType.WIFI).Count > 0)
            {
                e.Remove = false;
                RadioEventProgress((WIFIConnection)e.currentCon, e);

            }
        }

        /// <summary>
        /// For each serial, forwards splash screen progress until the first Successful or
        /// ALREADY_EXIST report, then ignores the rest. Example: for a new serial S, an in-progress
        /// report adds S=false and raises the event once. A later Successful report raises it twice
        /// and sets S=true, and any report after that raises nothing.
        /// </summary>
        private void InstallSplashScreenProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            // Reports whose connection is not a WIFIConnection, including a null connection, are
            // ignored.
            if (e.currentCon is WIFIConnection)
            {
                if (!SplashScreenHelper.ContainsKey(((WIFIConnection)e.currentCon)
                    .RadioSerialNumber))
                {
                    SplashScreenHelper.Add(((WIFIConnection)e.currentCon)
                        .RadioSerialNumber, false);
                }
                if (InstallSplashScreenProgress != null && e.progeng != null && _operations.GetRadioCollection(RadioConnType.WIFI).Count > 0)
                {
                    // The ContainsKey test is always true here because a missing entry was added
                    // just above, so the stored flag alone decides.
                    if (!SplashScreenHelper.ContainsKey(((WIFIConnection)e.currentCon)
                    .RadioSerialNumber) || !SplashScreenHelper[((WIFIConnection)e.currentCon)
                    .RadioSerialNumber])
                    {
                        e.Remove = false;
                        // Listeners receive only the connection, with null in place of the report,
                        // unlike FeatureDataProgress, which receives the report.
                        InstallSplashScreenProgress((WIFIConnection)e.currentCon, null);
                        if (e.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Successful
                            || e.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.ALREADY_EXIST)
                        {
                            // The second raise signals completion; setting the flag afterwards
                            // stops all later reports for this serial.
                            InstallSplashScreenProgress((WIFIConnection)e.currentCon, null);
                            SplashScreenHelper[((WIFIConnection)e.currentCon)
                            .RadioSerialNumber] = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same per-serial suppression as the splash screen handler, keyed in FeatureDataHelper,
        /// but the report itself is passed to listeners.
        /// </summary>
        private void FeatureDataProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            if (e.currentCon is WIFIConnection)
            {
                // An exception from the bookkeeping or from a listener is caught and shown with
                // the feature data extraction message, whether the operation was a read or a
                // write.
                try
                {
                    if (!FeatureDataHelper.ContainsKey(((WIFIConnection)e.currentCon)
                        .RadioSerialNumber))
                    {
                        FeatureDataHelper.Add(((WIFIConnection)e.currentCon)
                            .RadioSerialNumber, false);
                    }
                    if (FeatureDataProgress != null && e.progeng != null && _operations.GetRadioCollection(RadioConnType.WIFI).Count > 0)
                    {
                        if (!FeatureDataHelper.ContainsKey(((WIFIConnection)e.currentCon)
                        .RadioSerialNumber) || !FeatureDataHelper[((WIFIConnection)e.currentCon)
                        .RadioSerialNumber])
                        {
                            e.Remove = false;
                            FeatureDataProgress((WIFIConnection)e.currentCon, e);
                            if (e.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Successful
                                || e.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.ALREADY_EXIST)
                            {
                                FeatureDataProgress((WIFIConnection)e.currentCon, e);
                                FeatureDataHelper[((WIFIConnection)e.currentCon)
                                .RadioSerialNumber] = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Translate.Translate("ExtractFeatureData").ToString(), ex);
                }
            }
        }

        private void LoadCodeProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            // Forwards code load progress only when a listener exists, the report carries an
            // engine, a Wi-Fi radio is registered and the connection is a WIFIConnection.
            if (RadioEventProgress != null && e.progeng != null && _operations.GetRadioCollection(RadioConnType.WIFI).Count > 0)
            {
                var wifiCon = (e.currentCon as WIFIConnection);
                if (wifiCon != null)
                {

                    e.Remove = false;
                    RadioEventProgress(wifiCon, e);
                    if (e.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Successful)
                    {                        
                        // loadCodeSuccessSound is set by the caller, and the sound plays once for
                        // each Successful report.
                        if (this.loadCodeSuccessSound)
                        {
                            RPM2_Utilities.CommonFunctionalities.StatusPlaySound();
                        }
                        // This local eng is the engine that sent the report, a connection's
                        // ProgEngine as set up in LoadCode, not the instance field. When it is a
                        // WiFiRadioProgrammingEngine, its LoadCodePathList is recorded against the
                        // radio name.
                        var eng = e.progeng as WiFiRadioProgrammingEngine;
                        if (eng != null)
                        {
                            ConnectionManager.SetLoadCode(eng.LoadCodePathList, true, wifiCon.RadioName);
                        }
                    }
                }
            }
        }
        #endregion
        #region unregister progress changed

        /// <summary>
        /// Detaches the handler that the operation methods attached for the report's action.
        /// Removing a newly built delegate works because delegates are equal when their target and
        /// method match. A null progress, or an action with no case below, leaves the handlers as
        /// they were.
        /// </summary>
        public void UnRegisterProgressChangedEvent(System.Progress<RadioTaskAsyncExProgress> progress, RadioTaskAsyncExProgress e)
        {
            if (progress != null)
            {
                switch (e.CurrentAction)
                {
                    // Both extraction actions map to ExtractRadioProgressChanged.
                    case ActionType.EXTRACT_MISSIONPLAN:
                    case ActionType.ExtractFiles:
                        {
                            progress.ProgressChanged -= new EventHandler<RadioTaskAsyncExProgress>(ExtractRadioProgressChanged);
                            break;
                        }
                    // Activating and removing plain files and user profile files share
                    // ActivateOrRemoveProgressChanged.
                    case ActionType.RemoveFiles:
                    case ActionType.ActivateFile:
                    case ActionType.RemoveUPFiles:
                    case ActionType.ActivateUPFile:
                        {
                            progress.ProgressChanged -= new EventHandler<RadioTaskAsyncExProgress>(ActivateOrRemoveProgressChanged);
                            break;
                        }
                    case ActionType.DeactivateUPFile:
                        {
                            progress.ProgressChanged -= new EventHandler<RadioTaskAsyncExProgress>(DeactivateProgressChanged);
                            break;
                        }
                    case ActionType.LoadRadioCode:
                        {
                            progress.ProgressChanged -= new EventHandler<RadioTaskAsyncExProgress>(LoadCodeProgressChanged);
                            break;
                        }
                    case ActionType.InstallSplashScreen:
                        {
                            progress.ProgressChanged -= new EventHandler<RadioTaskAsyncExProgress>(InstallSplashScreenProgressChanged);
                            break;
                        }
                    case ActionType.WriteFriendlyName:
                        {
                            progress.ProgressChanged -= new EventHandler<RadioTaskAsyncExProgress>(ProgramRadioNameProgressChanged);
                            break;
                        }
                    // User profile programming and plain programming share
                    // ProgramRadioProgressChanged.
                    case ActionType.SendUPFiles:
                    case ActionType.SendFiles:
                        {
                            progress.ProgressChanged -= new EventHandler<RadioTaskAsyncExProgress>(ProgramRadioProgressChanged);
                            break;
                        }
                    // Both feature data directions attach FeatureDataProgressChanged, so either
                    // action detaches that same handler.
                    case ActionType.SendFeatureData:
                        {
                            progress.ProgressChanged -= new EventHandler<RadioTaskAsyncExProgress>(FeatureDataProgressChanged);
                            break;
                        }
                    case ActionType.ExtractFeatureData:
                        {
                            progress.ProgressChanged -= new EventHandler<RadioTaskAsyncExProgress>(FeatureDataProgressChanged);
                            break;
                        }

                }

            }
        }

        #endregion
    }
}
