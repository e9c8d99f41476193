/*
 * Drives a screen that installs a splash-screen image onto radios over USB or Wi-Fi. A child
 * RadioCollectionViewModel, activated as the conductor's item, holds the connection list, and the
 * shared event aggregator tells this class when that list changes so it can revalidate.
 * InstallSplashScreen keeps only connections with a usable, unlocked image file and starts one
 * install call per radio. Progress events from the connection manager then flow through
 * UpdateProgress, DelegateMethod and UpdateProgressBar, which count completions against the total
 * that InitalizeProgressBar stored. The object returned by
 * ConnectionManager.GetConnectionManager() holds a handler on this instance until Dispose runs
 * ReleaseSubscriptions.
 */
using Caliburn.Micro;
using RPM2_RadioOperations;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Represents the screen for Install Splash Screen filter
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class InstallSplashScreenViewModel :Conductor<object>, IHandle<RadioCollectionEventAggregator>, IDisposable
    {
        /// <summary>
        /// Source name passed to every Logger call in this class.
        /// </summary>
        private const string INSTALLSPLASHSCREENVIEWMODEL = "InstallSplashScreenViewModel";

        /// <summary>
        /// The same aggregator is handed to the child collection view model and used to subscribe
        /// and unsubscribe this instance.
        /// </summary>
        public IRPMEventAggregator _eventAggregator;

        /// <summary>
        /// Child view model that owns the radio connections, their selection, busy checks and
        /// connection type; typed as SplashScreen in the constructor.
        /// </summary>
        private RadioCollectionViewModel radioCollectionObject;

        private string _readInformationMessage;

        private bool _readInformationVisible = false;

        private bool _readEnable = false;

        /// <summary>
        /// The three Write* fields are set together by Validate and decide whether the install
        /// action is allowed and which hint is shown.
        /// </summary>
        private string _writeInformationMessage;

        private bool _writeInformationVisible = false;

        private bool _writeEnable = false;

        /// <summary>
        /// Kept as a string for binding; it is "0" after init or clear, the event's percentage
        /// while running, and "99" then "100" at completion.
        /// </summary>
        private string _progressPercentage;

        private bool _isProgressBarVisible = false;

        /// <summary>
        /// Number of installs queued by the last InstallSplashScreen call; while it is zero,
        /// UpdateProgressBar ignores every progress event.
        /// </summary>
        private int _operationCount = 0;

        /// <summary>
        /// Counts progress events with STARTED status; reset to zero by InitalizeProgressBar and
        /// ClearProgressBar.
        /// </summary>
        private int _operationProgressCount;

        /// <summary>
        /// Counts connections that moved from STARTED or blank to a final status; reaching
        /// _operationCount ends the operation.
        /// </summary>
        private int _operationCompleteCount;

        /// <summary>
        /// Written only through the USB property, which also copies the value into
        /// radioCollectionObject.IsUSB.
        /// </summary>
        private bool _usb;

        private bool _wifi = false;

        /// <summary>
        /// Pushed to the connection manager whenever Wi-Fi mode is on, either when WIFI is set true
        /// or when this value changes while WIFI is true.
        /// </summary>
        private bool _isWiFiEnabled = false;

        private List<Object> executingConnection;

        /// <summary>
        /// Set when an install starts in USB mode and cleared when all installs complete or nothing
        /// was queued.
        /// </summary>
        private bool _isUsbOpInProgress = false;

        /// <summary>
        /// Wi-Fi counterpart of _isUsbOpInProgress; it is only set when _usb is false and _wifi is
        /// true.
        /// </summary>
        private bool _isWifiOpInProgress = false;

        public InstallSplashScreenViewModel(IRPMEventAggregator _eventAggregator)
        {
            const String methodName = "InstallSplashScreenViewModel(IRPMEventAggregator^ eventAggregator)";
            Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            try
            {
                base.DisplayName = Translator.Translate.Translate("SplashScreen").ToString();
                // The child must exist before Validate and before USB is set, because both read or
                // write radioCollectionObject.
                radioCollectionObject = new RadioCollectionViewModel();
                radioCollectionObject.Type = RadioOperationType.SplashScreen;
                this._eventAggregator = _eventAggregator;
                //Set Eventaggregator
                this.radioCollectionObject._eventAggregator = _eventAggregator;

                //add the viewmodel
                this.ActivateItem(radioCollectionObject);

                //Subscribe the eventaggregator
                this._eventAggregator.Subscribe(this);

                // Validation runs before USB mode is set, so it sees whatever connection list the
                // new child already holds.
                Validate();
                // Goes through the property so radioCollectionObject.IsUSB also becomes true; USB
                // is the starting connection mode.
                USB = true;
                executingConnection = new List<object>();
                //Subscribing to Events
                SubscribeEvents();
                // Hides the bar and zeroes all counters so no stray progress event is counted
                // before the first install.
                ClearProgressBar();
                _isUsbOpInProgress = false;
                _isWifiOpInProgress = false;
                Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unsubscribes from the event aggregator and the connection events
        /// </summary>
        private void ReleaseSubscriptions()
        {
            // Only Dispose(true) calls this, releasing both the aggregator subscription and the
            // connection manager handler.
            const string methodName = "~InstallSplashScreenViewModel()";
            Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            this._eventAggregator.Unsubscribe(this);
            UnSubscribeEvents();
            Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
        }

        /// <summary>
        /// Subscribe Events
        /// </summary>
        public void SubscribeEvents()
        {
            const string methodName = "SubscribeEvents()";
            Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            // The constructor calls this once; each further call adds another handler, so every
            // progress event would then be processed once more.
            ConnectionManager.GetConnectionManager().InstallSplashScreensProgressEvent += new ProgressDelegate(UpdateProgress);
            Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            Logger.Log(RPMLogType.Debug, INSTALLSPLASHSCREENVIEWMODEL, "SubscribeEvents Event");
        }

        /// <summary>
        /// UnSubscribe Events
        /// </summary>
        public void UnSubscribeEvents()
        {
            const string methodName = "UnSubscribeEvents()";
            Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            // Removing a newly built delegate works because delegate equality compares target and
            // method, so it matches the handler added in SubscribeEvents.
            ConnectionManager.GetConnectionManager().InstallSplashScreensProgressEvent -= new ProgressDelegate(UpdateProgress);
            Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
        }

        #region Handler Routines for Event

        /// <summary>
        /// A PROGRESSBARCHANGED message only adjusts the progress counters; any other change type
        /// re-runs Validate.
        /// </summary>
        public virtual void Handle(RadioCollectionEventAggregator message)
        {
            try
            {
                const string methodName = "Handle(RadioCollectionEventAggregator^ message)";
                Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
                if (message.Changes == RadioCollectionEventType.PROGRESSBARCHANGED)
                {
                    ProgressBarChanged();
                }
                else
                {
                    Validate();
                }
                Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Validates the Radio selection
        /// </summary>
        public void Validate()
        {
            const string methodName = "Validate()";
            Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            try
            {
                // The selection check is done first, but the path check below assigns the same
                // three properties in both branches, so its result replaces this one. Example:
                // zero radios selected but one connection with a path gives WriteEnable true and
                // an empty message.
                if (radioCollectionObject.SelectedConnectionCount == 0)
                {
                    WriteInformationVisible = true;
                    WriteInformationMessage = Translator.Translate.Translate("OneRadioSelectionMust").ToString();
                    WriteEnable = false;
                }
                else
                {
                    WriteInformationVisible = false;
                    WriteInformationMessage = string.Empty;
                    WriteEnable = true;
                }
                Boolean isPathfound = false;
                // Scans the whole ConnectionList, selected or not, and stops at the first
                // non-empty FeatureDataPath.
                foreach (RadioConnection connection in radioCollectionObject.ConnectionList)
                {
                    if (connection.FeatureDataPath != null && connection.FeatureDataPath.Length != 0)
                    {
                        //set isPathFound to true
                        isPathfound = true;
                        break;

                    }
                }
                if (!isPathfound)
                {
                    WriteInformationVisible = true;
                    WriteInformationMessage = Translator.Translate.Translate("OneSplashScreenPathSelectionMust").ToString();
                    WriteEnable = false;
                }
                else
                {
                    WriteInformationVisible = false;
                    WriteInformationMessage = string.Empty;
                    WriteEnable = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
        }

        /// <summary>
        /// Progress Bar Change 
        /// </summary>
        public void ProgressBarChanged()
        {
            const string methodName = "ProgressBarChanged()";
            Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            try
            {
                // With no selection or no connections at all, the bar is reset and any running
                // count is dropped.
                if (radioCollectionObject.SelectedConnectionCount == 0 || radioCollectionObject.ConnectionCount == 0)
                {
                    ClearProgressBar();
                }
                else
                {
                    // Caps the expected total at the current selection size; example: 3 installs
                    // queued and the selection drops to 2, so completion fires after 2 connections
                    // finish.
                    if (_operationCount > radioCollectionObject.SelectedConnectionCount)
                    {
                        _operationCount = radioCollectionObject.SelectedConnectionCount;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Round Trip Functions

        /// <summary>
        /// Install Splash Screen
        /// </summary>
        public void InstallSplashScreen()
        {
            const string methodName = "InstallSplashScreen()";
            string errorMsg = null;
            RadioConnType connType = RadioConnType.PORT;
            Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            try
            {
                List<string> splashScreenPath = new List<string>();
                List<Connection> con = new List<Connection>();
                List<RadioConnection> selectedRadiosCollection = new List<RadioConnection>();
                bool validFilesLeftOver = false;
                // The USB flag is checked first, so only one of the two in-progress flags is ever
                // set by a call.
                if (_usb)
                {
                    IsUsbOpInProgress = true;
                }
                else if (_wifi)
                {
                    IsWifiOpInProgress = true;
                }

                // Statuses are cleared before the loop so the Failed values set below belong to
                // this run only.
                radioCollectionObject.ClearConnectioStatus();
                foreach (RadioConnection radioConnection in radioCollectionObject.ConnectionList)
                {
                    if (radioConnection.FeatureDataPath != null && radioConnection.FeatureDataPath.Length != 0)
                    {
                        // only executing on the files that meet the correct conditions

                        if (radioCollectionObject.IsRadioBusy(radioConnection, (radioCollectionObject.IsUSB == true ? RadioConnType.PORT : RadioConnType.IP), Translator.Translate.Translate("RadioInUseSplashScreen").ToString()))
                            continue;
                        if (File.Exists(radioConnection.FeatureDataPath))
                        {
                            // The message chosen for an invalid image depends on two checks,
                            // mobile radio type and IsPixelIss, giving four possible messages.
                            if (CommonFunctionalities.CheckIsValidBMPForSplashScreen(radioConnection.FeatureDataPath, radioConnection.RadioType))
                            {
                                validFilesLeftOver = true;
                            }
                            else
                            {
                              if (CommonFunctionalities.IsXLMobile(radioConnection.RadioType))
                                {
                                    if (CommonFunctionalities.IsPixelIss)
                                    {
                                        errorMsg = (Translator.Translate.Translate("SplashScreenPixelValidationMobile")).ToString();
                                    }
                                    else
                                    {
                                        errorMsg = (Translator.Translate.Translate("SplashScreenFileValidationMobile")).ToString();
                                    }
                                }
                                else if (CommonFunctionalities.IsPixelIss)
                                {
                                    errorMsg = (Translator.Translate.Translate("SplashScreenPixelValidation")).ToString();
                                }
                                else
                                {
                                    errorMsg = (Translator.Translate.Translate("SplashScreenFileValidation")).ToString();
                                }
                                // One blocking message box is shown for each invalid image before
                                // the loop continues.
                                RPMMessageBox.Show(errorMsg, Translator.Translate.Translate("SplashScreenFileValidationHeader").ToString(), System.Windows.MessageBoxButton.OK);
                                radioConnection.FeatureDataErrorMessage = errorMsg;
                                radioConnection.Status = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                // Each branch sets the flag for the current connection, so a valid
                                // file on an earlier radio never makes this one queued.
                                validFilesLeftOver = false;
                            }
                               
                        }
                        else
                        {
                            radioConnection.FeatureDataErrorMessage = Translator.Translate.Translate("SplashScreenFileNotExist").ToString();
                            radioConnection.Status = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                            validFilesLeftOver = false;
                        }

                        //add only if the files chosen are after successful validation

                        if (validFilesLeftOver)
                        {
                            // FileInUse opens the image exclusively; a locked file marks the radio
                            // Failed instead of queueing it.
                            if (!FileInUse(radioConnection.FeatureDataPath))
                            {
                                selectedRadiosCollection.Add(radioConnection);
                            }
                            else
                            {
                                radioConnection.FeatureDataErrorMessage = Translator.Translate.Translate("SplashScreenFileCannotWrite").ToString();
                                radioConnection.Status = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                            }
                        }  


                    }
                }
                // The total equals the radios that passed every check; example: three paths, one
                // missing and one locked, gives a total of 1.
                InitalizeProgressBar(selectedRadiosCollection.Count);
                WiFiRadioOperation.SplashScreenHelper.Clear();
                // One InstallSplashScreen call is made per radio, each with single-element arrays;
                // both lists are cleared after each call so they never hold more than one item.
                foreach (RadioConnection radConnection in selectedRadiosCollection)
                {
                    con.Add(radConnection.con);
                    splashScreenPath.Add(radConnection.FeatureDataPath);
                    // The connection type is taken from the USB property, so PORT is used in USB
                    // mode and IP otherwise.
                    connType = (USB == true ? RadioConnType.PORT : RadioConnType.IP);
                    ConnectionManager.GetConnectionManager().InstallSplashScreen(connType, con.ToArray(), splashScreenPath.ToArray());
                    con.Clear();
                    splashScreenPath.Clear();
                }
                // With nothing queued no progress event will arrive, so the bar and the
                // in-progress flag are reset here instead of in UpdateProgressBar.
                if (selectedRadiosCollection.Count <= 0)
                {
                    ClearProgressBar();
                    if (_usb)
                    {
                        IsUsbOpInProgress = false;
                    }
                    else if (_wifi)
                    {
                        IsWifiOpInProgress = false;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and shown to the user rather than thrown further; the
                // bar and flags keep whatever state they had.
                object[] logInputs = new object[2];
                logInputs[0] = methodName;
                logInputs[1] = "throw Exception";
                Logger.Error(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, logInputs);
                Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
                RPMMessageBox.Show(e.Message);
            }
            Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
        }

        /// <summary>
        /// Update progress called from connection class
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="radioTaskAsyncExProgress"></param>
        public void UpdateProgress(Connection sender, RadioTaskAsyncExProgress radioTaskAsyncExProgress)
        {
            try
            {
                // Progress events can come from several connections; the monitor on this instance
                // makes the counter updates in UpdateProgressBar run one at a time, including its
                // 100 ms sleep.
                Monitor.Enter(this);
                try
                {
                    // The radioTaskAsyncExProgress argument is not passed on; progress is read
                    // again from sender.Currentprogress.
                    DelegateMethod(sender);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and shown here so they do not propagate back into the
                // connection manager that raised the event.
                object[] logInputs = new object[2];
                logInputs[0] = "UpdateProgress(RPM2_RadioOperations::Connection^ sender, RPM2_RadioOperations::RadioTaskAsyncExProgress^ radioTaskAsyncExProgress)";
                logInputs[1] = "throw Exception";
                Logger.Error(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, logInputs);
                Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, "UpdateProgress(RPM2_RadioOperations::Connection^ sender, RPM2_RadioOperations::RadioTaskAsyncExProgress^ radioTaskAsyncExProgress)");
                RPMMessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Delegate Method call from connection
        /// </summary>
        /// <param name="con"></param>
        public void DelegateMethod(Connection con)
        {
            const string methodName = "DelegateMethod(RPM2_RadioOperations::Connection^ con, RPM2_RadioOperations::RadioTaskAsyncExProgress^ radioTaskAsyncExProgress)";
            Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            try
            {
                // The connection's own current progress object is the single input to the bar
                // update.
                UpdateProgressBar(con.Currentprogress);
                Logger.Log(RPMLogType.Debug, INSTALLSPLASHSCREENVIEWMODEL, "DelegateMethod Event");
            }
            catch (Exception)
            {
                throw;
            }
            Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
        }

        /// <summary>
        /// Initalize Progress Bar
        /// </summary>
        /// <param name="operationCount"></param>
        public void InitalizeProgressBar(int operationCount)
        {
            const string methodName = "InitalizeProgressBar()";
            Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            // Must run before installs start, since UpdateProgressBar drops every event while
            // _operationCount is zero.
            IsProgressBarVisible = true;
            ProgressPercentage = "0";
            _operationCount = operationCount;
            _operationProgressCount = 0;
            _operationCompleteCount = 0;
            Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
        }

        /// <summary>
        /// Hide Progress Bar
        /// </summary>
        public void ClearProgressBar()
        {
            const string methodName = "ClearProgressBar()";
            Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            IsProgressBarVisible = false;
            ProgressPercentage = "0";
            // A zero total makes UpdateProgressBar ignore later events until the next
            // InitalizeProgressBar.
            _operationCount = 0;
            _operationProgressCount = 0;
            _operationCompleteCount = 0;
            Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
        }

        /// <summary>
        /// Update  Progress Bar
        /// </summary>
        /// <param name="radioTaskAsyncExProgress"></param>
        public void UpdateProgressBar(RadioTaskAsyncExProgress radioTaskAsyncExProgress)
        {
            const string methodName = "UpdateProgressBar()";
            Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            try
            {
                // Events that arrive with no tracked operation only produce the debug log below.
                if (_operationCount != 0)
                {
                    // STARTED events increment only the progress counter; completion is counted in
                    // the else branch.
                    if (radioTaskAsyncExProgress.ProgressStatus.Equals(RadioTaskProgress.ProgressStatusEnum.STARTED))
                    {
                        _operationProgressCount += 1;
                    }
                    else
                    {
                        foreach (RadioConnection con in radioCollectionObject.ConnectionList)
                        {
                            // A connection counts as complete only if its name matches the event's
                            // serial number and its status is still STARTED or blank, so a radio
                            // already holding a final status is not counted twice.
                            if (radioTaskAsyncExProgress.currentCon.RadioSerialNumber == con.ConnectionName && (con.Status == RadioTaskProgress.ProgressStatusEnum.STARTED.ToString() || String.IsNullOrWhiteSpace(con.Status)))
                            {
                                con.Status = radioTaskAsyncExProgress.ProgressStatus.ToString();
                                con.FeatureDataErrorMessage = radioTaskAsyncExProgress.ErrorString;
                                _operationCompleteCount += 1;
                            }
                            else if (radioTaskAsyncExProgress.CurrentRadioType != con.ConnectionType)
                            {
                                // A final event whose radio type differs from a listed
                                // connection's type clears the bar; this zeroes both counters, so
                                // the equality check below then holds and the completion branch
                                // runs.
                                if (radioTaskAsyncExProgress.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Failed || radioTaskAsyncExProgress.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Successful)
                                {
                                    ClearProgressBar();
                                }
                            }
                        }
                    }
                    // Example: 2 queued, and the second final event makes the complete count 2, so
                    // the bar shows 99, waits 100 ms on the calling thread, shows 100 and is
                    // hidden.
                    if (_operationCount == _operationCompleteCount)
                    {
                        ProgressPercentage = "99";
                        Thread.Sleep(100);
                        ProgressPercentage = "100";
                        ClearProgressBar();
                        // Only one in-progress flag is cleared, with USB checked first.
                        if (IsUsbOpInProgress)
                        {
                            IsUsbOpInProgress = false;
                        }
                        else if (IsWifiOpInProgress)
                        {
                            IsWifiOpInProgress = false;
                        }
                    }
                    else if (!(radioTaskAsyncExProgress is null))
                            ProgressPercentage = radioTaskAsyncExProgress.ProgressPercentage.ToString();
                }
                Logger.Log(RPMLogType.Debug, INSTALLSPLASHSCREENVIEWMODEL, "UpdateProgressBar Method");
            }
            catch (Exception e)
            {
                // The stack trace is logged and the exception rethrown, so UpdateProgress catches
                // it and shows the message.
                object[] logInputs = new object[1];
                logInputs[0] = e.StackTrace;
                Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, "Exception in InstallSplashScreenViewModel::UpdateProgressBar Method: ", logInputs);
                throw;
            }
            Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);

        }

        /// <summary>
        /// Get The FileInfo of the Image Selected and Check for the occupancy
        /// </summary>
        /// <param name="path">Path</param>
        /// <returns>result</returns>
        public Boolean FileInUse(String path)
        {
            bool result = false;
            try
            {
                //Just opening the file as open/create
                new FileInfo(path).Open(FileMode.Open, FileAccess.Read, FileShare.None).Close();
            }
            catch (IOException)
            {
                result = true;
            }
            //file is not locked
            return result;
        }

        /// <summary>
        /// Connection Change
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void ConnectionChange(RadioConnType type, Boolean value)
        {
            try
            {
                const string methodName = "ConnectionChange(RPM2_Utilities::RadioType,bool value)";
                Logger.TraceEnterMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
                // Sets USB and then WIFI; the WIFI setter writes radioCollectionObject.IsUSB again
                // as the inverse of Wi-Fi, which agrees with USB for both types.
                USB = type == RadioConnType.PORT ? true : false;
                WIFI = type == RadioConnType.IP ? true : false;
                // Reloads the connection list for the new type before revalidating against it.
                radioCollectionObject.ReadConnections(type, false);
                Validate();
                // Replays each connection's current progress so a bar already running keeps
                // counting after the switch; the value parameter is not read.
                foreach (RadioConnection con in radioCollectionObject.ConnectionList)
                {
                    UpdateProgressBar(con.con.Currentprogress);
                }
                Logger.TraceExitMethod(Logger.ScreenType.InstallSplashScreenViewModel, INSTALLSPLASHSCREENVIEWMODEL, methodName);
            }
            catch (Exception)
            {
                // Errors are logged with the requested type and not rethrown.
                Logger.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> RPM2_Utilities::RadioType: " + type.ToString(), "Error in InstallSplashScreenViewModel::ConnectionChange(RPM2_Utilities::RadioType type,bool value) method");
            }
        }

        #endregion
        #region Validation Properties

        /// <summary>
        /// Read Information Message
        /// </summary>
        public String ReadInformationMessage
        {
            get
            {
                return _readInformationMessage;
            }
            set
            {
                _readInformationMessage = value;
                // Every bound property raises a change notification by its literal name; a renamed
                // property needs the string changed too.
                NotifyOfPropertyChange("ReadInformationMessage");
            }
        }

        /// <summary>
        /// Read Information Visible
        /// </summary>
        public Boolean ReadInformationVisible
        {
            get
            {
                return _readInformationVisible;
            }
            set
            {
                _readInformationVisible = value;
                NotifyOfPropertyChange("ReadInformationVisible");
            }
        }

        /// <summary>
        /// Read Enable
        /// </summary>
        public Boolean ReadEnable
        {
            get
            {
                return _readEnable;
            }
            set
            {
                _readEnable = value;
                NotifyOfPropertyChange("ReadEnable");
            }
        }

        /// <summary>
        /// Write Information Message
        /// </summary>
        public String WriteInformationMessage
        {
            get
            {
                return _writeInformationMessage;
            }
            set
            {
                _writeInformationMessage = value;
                NotifyOfPropertyChange("WriteInformationMessage");
            }
        }

        /// <summary>
        /// Write Information Visible
        /// </summary>
        public Boolean WriteInformationVisible
        {
            get
            {
                return _writeInformationVisible;
            }
            set
            {
                _writeInformationVisible = value;
                NotifyOfPropertyChange("WriteInformationVisible");
            }
        }

        /// <summary>
        /// Write Enable
        /// </summary>
        public Boolean WriteEnable
        {
            get
            {
                return _writeEnable;
            }
            set
            {
                _writeEnable = value;
                NotifyOfPropertyChange("WriteEnable");
            }
        }

        /// <summary>
        /// Progress Percentage
        /// </summary>
        public String ProgressPercentage
        {
            get
            {
                return _progressPercentage;
            }
            set
            {
                _progressPercentage = value;
                NotifyOfPropertyChange("ProgressPercentage");
            }
        }

        /// <summary>
        /// Could be Usefull when connection process is going on
        /// </summary>
        public Boolean IsProgressBarVisible
        {
            get
            {
                return _isProgressBarVisible;
            }
            set
            {
                _isProgressBarVisible = value;
                NotifyOfPropertyChange("IsProgressBarVisible");
            }
        }

        /// <summary>
        /// USB
        /// </summary>
        public Boolean USB
        {
            get
            {
                return _usb;
            }
            set
            {
                // Unlike most properties here, no change notification is raised; the child's IsUSB
                // gets the same value.
                _usb = value;
                radioCollectionObject.IsUSB = value == true ?
                    true :
                    false;
            }
        }

        /// <summary>
        /// WIFI
        /// </summary>
        public Boolean WIFI
        {
            get
            {
                return _wifi;
            }
            set
            {
                _wifi = value;
                if (value)
                {
                    // Turning Wi-Fi mode on first pushes the local enabled flag to the connection
                    // manager and then reads it back from there.
                    ConnectionManager.GetConnectionManager().IsWifiEnabled = _isWiFiEnabled;
                    if (!ConnectionManager.GetConnectionManager().IsWifiEnabled)
                    {
                        // If Wi-Fi is disabled, the user is only told where to enable it; the mode
                        // stays set to Wi-Fi.
                        RPMMessageBox.Show("Enable Wi-Fi under Preferences-> General -> Enable Wi-Fi to turn on Wi-Fi Programming", "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    else if (!ConnectionManager.GetConnectionManager().IsWIFIRadiosRetrieved)
                    {
                        ConnectionManager.GetConnectionManager().IsWIFIRadiosRetrieved = true;
                    }
                }
                // Runs whether the new value is true or false, so setting WIFI false makes the
                // child use USB.
                radioCollectionObject.IsUSB = _wifi == true ?
                                false :
                                true;
            }
        }

        /// <summary>
        /// Is WiFi Enabled
        /// </summary>
        public Boolean IsWiFiEnabled
        {
            get
            {
                return _isWiFiEnabled;
            }
            set
            {
                _isWiFiEnabled = value;
                // The manager only receives the new value while Wi-Fi mode is on; otherwise the
                // WIFI setter passes it along the next time Wi-Fi is selected.
                if (WIFI)
                {
                    ConnectionManager.GetConnectionManager().IsWifiEnabled = _isWiFiEnabled;
                }
            }
        }

        /// <summary>
        /// Is Usb OpInProgress
        /// </summary>
        public Boolean IsUsbOpInProgress
        {
            get
            {
                return _isUsbOpInProgress;
            }
            set
            {
                _isUsbOpInProgress = value;
                NotifyOfPropertyChange("IsUsbOpInProgress");
            }
        }

        /// <summary>
        /// Is Wifi OpInProgress
        /// </summary>
        public Boolean IsWifiOpInProgress
        {
            get
            {
                return _isWifiOpInProgress;
            }
            set
            {
                _isWifiOpInProgress = value;
                NotifyOfPropertyChange("IsWifiOpInProgress");
            }
        }

        #endregion

        #region IDisposable Support
        /// <summary>
        /// Dispose
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            // Only an explicit Dispose releases subscriptions; without it the connection manager's
            // event keeps this instance reachable.
            if (disposing)
            {
                this.ReleaseSubscriptions();
            }
        }
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
