/*
 * Drives the feature-data screen. It reads feature data from the selected radios into ".fss" files
 * in a folder the user picks, and writes each radio's assigned feature-data file back to it. A
 * RadioCollectionViewModel child holds the radios. Messages it raises through the shared event
 * aggregator arrive in Handle, which either revalidates the Read/Write buttons or trims the
 * progress counters. ConnectionManager progress events come in through UpdateProgress on any
 * thread and are marshalled to the UI thread. There, UpdateProgressBar counts finished radios
 * against the total set by InitalizeProgressBar and clears the USB or Wi-Fi in-progress flag when
 * the count is reached.
 */
using Caliburn.Micro;
using RPM2_RadioOperations;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Conducts a single RadioCollectionViewModel and reacts to its aggregator messages; Dispose
    /// must be called to detach from both the aggregator and the ConnectionManager progress event.
    /// </summary>
    public class FeatureDataViewModel : Conductor<object>, IHandle<RadioCollectionEventAggregator>, IDisposable
    {
        /// <summary>
        /// The same aggregator is handed to the child collection in the constructor, so the child's
        /// messages reach Handle here.
        /// </summary>
        public IRPMEventAggregator _eventAggregator;

        /// <summary>
        /// Created once in the constructor and never replaced; every selection query, busy check
        /// and per-radio status update goes through this object.
        /// </summary>
        private RadioCollectionViewModel radioCollectionObject;
        #region Private Method

        /// <summary>
        /// Builds and activates the child collection, subscribes to the aggregator and progress
        /// events, sets initial button state and starts in USB mode with an empty progress bar; any
        /// exception is logged and rethrown.
        /// </summary>
        public FeatureDataViewModel(IRPMEventAggregator _eventAggregator)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "FeatureDataViewModel(IRPMEventAggregator^ eventAggregator)");
                DisplayName = Translator.Translate.Translate("FeatureData").ToString();
                // Must be created before Validate and the USB assignment below, since both
                // dereference this object.
                radioCollectionObject = new RadioCollectionViewModel();
                radioCollectionObject.Type = RadioOperationType.FeatureData;
                this._eventAggregator = _eventAggregator;
                radioCollectionObject._eventAggregator = _eventAggregator;
                // Makes the collection the conductor's active item so its view is shown inside
                // this screen.
                ActivateItem(radioCollectionObject);
                _eventAggregator.Subscribe(this);
                Validate();
                // The USB setter also pushes IsUSB into the collection; WIFI stays false, so
                // RadType starts out as USB.
                USB = true;
                // Backing fields are set directly, so no change notification is raised for this
                // initial state.
                _isUsbOpInProgress = false;
                _isWifiOpInProgress = false;
                // Paired with UnSubscribeEvents in Dispose; without that call the
                // ConnectionManager keeps a reference to this instance through the handler.
                SubscribeEvents();
                ClearProgressBar();
                Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "FeatureDataViewModel(IRPMEventAggregator^ eventAggregator)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.FeatureData, "FeatureDataViewModel", "FeatureDataViewModel()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path does any work; with disposing false the method returns without
        /// unsubscribing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "~FeatureDataViewModel()");
                // Detaches from the aggregator first so no further Handle calls arrive while the
                // progress handler is being removed.
                _eventAggregator.Unsubscribe(this);
                UnSubscribeEvents();
                Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "~FeatureDataViewModel()");
            }
        }
        #region Subscribe and Unsubscribe

        public void SubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "SubscribeEvents()");
            // UpdateProgress marshals each call onto the UI dispatcher, so the event may be raised
            // from any thread.
            RPM2_RadioOperations.ConnectionManager.GetConnectionManager().FeatureDataProgressEvent += new RPM2_RadioOperations.ProgressDelegate(UpdateProgress);
            Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "SubscribeEvents()");
        }

        public void UnSubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "UnSubscribeEvents()");
            // A freshly created delegate removes the earlier one because delegate equality
            // compares target and method; one removal cancels one subscription.
            RPM2_RadioOperations.ConnectionManager.GetConnectionManager().FeatureDataProgressEvent -= new RPM2_RadioOperations.ProgressDelegate(UpdateProgress);
            Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "UnSubscribeEvents()");

        }
        #endregion
        #region Manage Connections

        /// <summary>
        /// A selection change only adjusts the progress counters through ProgressBarChanged; every
        /// other kind of collection change reruns Validate to refresh the Read/Write buttons and
        /// hint messages.
        /// </summary>
        public virtual void Handle(RadioCollectionEventAggregator message)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "Handle(RadioCollectionEventAggregator^ message)");
                if (message.Changes == RadioCollectionEventAggregator.RadioCollectionChanges.CollectionSelectedItemsChanged)
                {
                    ProgressBarChanged();
                }
                else
                {
                    this.Validate();
                }
                Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "Handle(RadioCollectionEventAggregator^ message)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.FeatureData, "FeatureDataViewModel", "Handle()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Read depends on the selection, while Write depends on whether any radio in the whole
        /// list has a feature-data path. Example: three listed radios, none selected, one with a
        /// path gives Read disabled with the selection hint and Write enabled.
        /// </summary>
        public void Validate()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "Validate()");
                if (radioCollectionObject.SelectedConnectionCount == 0)
                {
                    ReadInformationVisible = true;
                    ReadInformationMessage = Translator.Translate.Translate("OneRadioSelectionMust").ToString();
                    ReadEnable = false;
                }
                else
                {
                    ReadInformationVisible = false;
                    ReadInformationMessage = String.Empty;
                    ReadEnable = true;
                }

                bool containsPath = false;
                // Scans the full ConnectionList, not just the selection, to match
                // WriteFeatureData; it stops at the first non-empty path.
                foreach (RadioConnection connection in radioCollectionObject.ConnectionList)
                {
                    if (connection.FeatureDataPath != null && connection.FeatureDataPath.Length > 0)
                    {
                        containsPath = true;
                        break;
                    }
                }
                if (containsPath == false)
                {
                    WriteInformationVisible = true;
                    WriteInformationMessage = Translator.Translate.Translate("OneFeaturePathSelectionMust").ToString();
                    WriteEnable = false;
                }
                else
                {
                    WriteInformationVisible = false;
                    WriteInformationMessage = String.Empty;
                    WriteEnable = true;
                }
                Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "Validate()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.FeatureData, "FeatureDataViewModel", "Validate()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion
        #region Read Write FeatureData
        /// <summary>
        /// Keeps the expected count reachable when the selection shrinks mid-operation. For
        /// example, if 4 reads were started and the selection drops to 2, _operationCount becomes
        /// 2, so two completion events finish the bar. With no selection or no radios, the bar is
        /// reset instead.
        /// </summary>
        public void ProgressBarChanged()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "ProgressBarChanged()");
            if (radioCollectionObject.SelectedConnectionCount != 0 && radioCollectionObject.ConnectionCount != 0)
            {
                if (_operationCount > radioCollectionObject.SelectedConnectionCount)
                {
                    _operationCount = radioCollectionObject.SelectedConnectionCount;
                }
            }
            else
            {
                ClearProgressBar();
            }
        }
        /// <summary>
        /// Asks for a folder and checks that it exists and is writable. It then sorts the selected,
        /// non-busy radios into those whose target file is new and those whose file already exists.
        /// Each existing file gets a Yes/No overwrite prompt. The progress bar is sized to the
        /// confirmed list, and one read is started per radio.
        /// </summary>
        public void ReadFeatureData()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "ReadFeatureData()");
                // Progress and per-radio status are reset before the folder dialog, so even a
                // cancelled attempt leaves a clean display.
                ClearProgressBar();
                radioCollectionObject.ClearConnectioStatus();
                String path = String.Empty;
                path = CommonFunctionalities.OpenFolder();
                // An empty path ends the method before any in-progress flag or progress state is
                // set.
                if (path.Length == 0) return;
                DirectoryInfo pathDir = new DirectoryInfo(path);
                if (!pathDir.Exists)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("FeatureDataPathNotExist").ToString(), MessageBoxButton.OK);
                    return;
                }
                if (!CommonFunctionalities.HasWritePermissionOnDir(path))
                {
                    RPMMessageBox.Show(String.Format(Translator.Translate.Translate("FeatureDataFolderPath").ToString(), path), MessageBoxButton.OK);
                    return;
                }
                List<RadioConnection> connectionList = new List<RadioConnection>();
                List<RadioConnection> overwriteConnectionList = new List<RadioConnection>();
                List<String> filePaths = new List<String>();

                // The flag is set before busy checks and prompts. It is cleared below only when no
                // radio is started; otherwise UpdateProgressBar clears it when the last completion
                // arrives.
                if (this.USB)
                {
                    this.IsUsbOpInProgress = true;
                }
                else if (this.WIFI)
                {
                    this.IsWifiOpInProgress = true;
                }

                foreach (RadioConnection connection in radioCollectionObject.SelectedConnections)
                {
                    // Busy radios are skipped entirely; they are neither read nor counted in the
                    // progress total.
                    if (radioCollectionObject.IsRadioBusy(connection, RadType, Translator.Translate.Translate("RadioInUseReadFeatureData").ToString()))
                    {
                        continue;
                    }
                    String filePath, radioName;
                    if (connection.FriendlyName.Length > 0) { radioName = "_" + connection.FriendlyName; }
                    else { radioName = String.Empty; }

                    // Example: ESN "123" with friendly name "Unit" gives folder\123_Unit.fss; an
                    // empty friendly name gives folder\123.fss. This path is only used to test for
                    // an existing file.
                    filePath = path + "\\" + connection.ESN + radioName + ".fss";

                    if (File.Exists(filePath))
                    {
                        overwriteConnectionList.Add(connection);
                    }
                    else
                    {
                        connectionList.Add(connection);
                    }
                }
                MessageBoxResult result = MessageBoxResult.None;
                String errorConns = String.Empty;
                // One prompt per radio whose file exists; Yes appends it after the new-file
                // radios, and No drops it without any status change.
                foreach (RadioConnection connection in overwriteConnectionList)
                {
                    String radioName;
                    if (connection.FriendlyName.Length > 0) { radioName = "_" + connection.FriendlyName; }
                    else { radioName = String.Empty; }
                    String radioMsg = String.Format(Translator.Translate.Translate("ReadFeatureOverwriteMsg").ToString(), path, connection.ESN + radioName);
                    result = RPMMessageBox.Show(radioMsg, "Radio Personality Manager 2", MessageBoxButton.YesNo);
                    if (result == MessageBoxResult.Yes) connectionList.Add(connection);
                }

                // The folder goes to the shared ConnectionManager before any read starts; each
                // ReadFeatureData call receives only the connection.
                RPM2_RadioOperations.ConnectionManager.GetConnectionManager().FeatureDataPath = path;
                // Sized from the final list, so the completion count in UpdateProgressBar matches
                // the number of reads actually started.
                InitalizeProgressBar(connectionList.Count);
                RPM2_RadioOperations.WiFiRadioOperation.FeatureDataHelper.Clear();
                List<RPM2_RadioOperations.Connection> def;
                def = new List<RPM2_RadioOperations.Connection>();
                // Each radio gets its own ReadFeatureData call with a one-element array; def is
                // reused and emptied after every call.
                foreach (RadioConnection connection in connectionList)
                {
                    def.Add(connection.con);
                    RPM2_RadioOperations.ConnectionManager.GetConnectionManager().ReadFeatureData(this.RadType, def.ToArray());
                    def.Clear();
                }

                // When nothing was started, no progress event will arrive to reset the bar or the
                // in-progress flag, so both are reset here.
                if (connectionList.Count <= 0)
                {
                    ClearProgressBar();
                    if (this.USB) { this.IsUsbOpInProgress = false; }
                    else if (this.WIFI) { this.IsWifiOpInProgress = false; }
                }
                Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "ReadFeatureData()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.FeatureData, "FeatureDataViewModel", "ReadFeatureData()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Writes each listed radio's assigned feature-data file. Radios without a path or busy
        /// radios are skipped. Radios whose file cannot be opened exclusively are marked Failed at
        /// once. The rest each get their own FeatureData call, and the progress total covers only
        /// those.
        /// </summary>
        public void WriteFeatureData()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "WriteFeatureData()");
                List<String> filePaths = new List<String>();
                List<RPM2_RadioOperations.Connection> def;
                def = new List<RPM2_RadioOperations.Connection>();
                List<RadioConnection> connectionList = new List<RadioConnection>();

                if (this.USB)
                {
                    this.IsUsbOpInProgress = true;
                }
                else if (this.WIFI)
                {
                    this.IsWifiOpInProgress = true;
                }
                radioCollectionObject.ClearConnectioStatus();
                // Walks the whole ConnectionList rather than the selection, the same set Validate
                // uses to enable Write.
                for (int i = 0; i < radioCollectionObject.ConnectionList.Count; i++)
                {
                    RadioConnection connection = radioCollectionObject.ConnectionList[i];
                    if (connection.FeatureDataPath != null && connection.FeatureDataPath.Length > 0)
                    {
                        if (radioCollectionObject.IsRadioBusy(connection, RadType, Translator.Translate.Translate("RadioInUseFeatureData").ToString()))
                        {
                            continue;
                        }
                        // FileInUse reports true on any IOException, so a locked, missing or
                        // unreachable file all take the Failed branch.
                        if (!FileInUse(connection.FeatureDataPath))
                        {
                            connectionList.Add(connection);
                        }
                        else
                        {
                            // These radios are not added to connectionList, so they do not count
                            // toward the progress total.
                            connection.FeatureDataErrorMessage = Translator.Translate.Translate("UnableToWriteFeatureData").ToString();
                            connection.Status = (RadioTaskProgress.ProgressStatusEnum.Failed).ToString();
                        }
                    }
                }
                // The total excludes busy and locked radios, because no completion event is
                // expected for them.
                InitalizeProgressBar(connectionList.Count);
                RPM2_RadioOperations.WiFiRadioOperation.FeatureDataHelper.Clear();

                foreach (RadioConnection connection in connectionList)
                {
                    def.Add(connection.con);
                    filePaths.Add(connection.FeatureDataPath);
                    // The connection and file-path arrays are built in parallel with one entry
                    // each, so index 0 of both refers to the same radio.
                    RPM2_RadioOperations.ConnectionManager.GetConnectionManager().FeatureData(this.RadType, def.ToArray(), filePaths.ToArray());
                    def.Clear();
                    filePaths.Clear();
                }
                if (connectionList.Count <= 0)
                {
                    ClearProgressBar();
                    if (this.USB) { this.IsUsbOpInProgress = false; }
                    else if (this.WIFI) { this.IsWifiOpInProgress = false; }
                }
                Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "WriteFeatureData()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.FeatureData, "FeatureDataViewModel", "WriteFeatureData()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the thread raising the event waits until the
        /// UI-thread update has finished.
        /// </summary>
        public void UpdateProgress(RPM2_RadioOperations.Connection sender, RPM2_RadioOperations.RadioTaskAsyncExProgress radioTaskAsyncExProgress)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "UpdateProgress(RPM2_RadioOperations::Connection^ con, RPM2_RadioOperations::RadioTaskAsyncExProgress^ radioTaskAsyncExProgress)");
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<RPM2_RadioOperations.Connection, RPM2_RadioOperations.RadioTaskAsyncExProgress>(DelegateMethod), sender, radioTaskAsyncExProgress);
            Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "UpdateProgress(RPM2_RadioOperations::Connection^ con, RPM2_RadioOperations::RadioTaskAsyncExProgress^ radioTaskAsyncExProgress)");
        }
        /// <summary>
        /// Runs on the UI thread and forwards only the progress object; the connection argument is
        /// not passed on.
        /// </summary>
        public void DelegateMethod(RPM2_RadioOperations.Connection con, RPM2_RadioOperations.RadioTaskAsyncExProgress radioTaskAsyncExProgress)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "DelegateMethod(RPM2_RadioOperations::Connection^ con, RPM2_RadioOperations::RadioTaskAsyncExProgress^ radioTaskAsyncExProgress)");
            UpdateProgressBar(radioTaskAsyncExProgress);
            Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "DelegateMethod(RPM2_RadioOperations::Connection^ con, RPM2_RadioOperations::RadioTaskAsyncExProgress^ radioTaskAsyncExProgress)");
        }

        #endregion
        #region ProgressBar
        /// <summary>
        /// Shows the bar and zeroes every counter, with operationCount as the number of completions
        /// expected. Callers clear the bar themselves when the count is 0.
        /// </summary>
        public void InitalizeProgressBar(int operationCount)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "InitalizeProgressBar()");
            IsProgressBarVisible = true;
            ProgressPercentage = "0";
            _operationCount = operationCount;
            _operationProgressCount = 0;
            _operationCompleteCount = 0;
            Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "InitalizeProgressBar()");
        }
        /// <summary>
        /// Setting _operationCount to 0 makes UpdateProgressBar ignore later events until the next
        /// InitalizeProgressBar.
        /// </summary>
        public void ClearProgressBar()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "ClearProgressBar()");
            IsProgressBarVisible = false;
            ProgressPercentage = "0";
            _operationCount = 0;
            _operationProgressCount = 0;
            _operationCompleteCount = 0;
            Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "ClearProgressBar()");
        }

        /// <summary>
        /// InProgress events only bump _operationProgressCount. A final status is recorded on the
        /// radio whose ConnectionName matches the event's serial number, but only if that radio's
        /// status is still InProgress or blank. This means a repeated final event for a radio is
        /// not counted twice. Once completions reach the expected count, the bar is finished and
        /// hidden.
        /// </summary>
        public void UpdateProgressBar(RPM2_RadioOperations.RadioTaskAsyncExProgress radioTaskAsyncExProgress)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "ClearProgressBar()");
            if (_operationCount != 0)
            {
                if (radioTaskAsyncExProgress.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.InProgress)
                {
                    _operationProgressCount = _operationProgressCount + 1;
                }
                else
                {
                    foreach (RadioConnection connection in radioCollectionObject.ConnectionList)
                    {
                        // Matching is by the event's RadioSerialNumber against the listed
                        // ConnectionName; an event for a radio not in the current list changes
                        // nothing here.
                        if (radioTaskAsyncExProgress.currentCon.RadioSerialNumber == connection.ConnectionName)
                        {
                            if (connection.Status == RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.InProgress.ToString() || String.IsNullOrWhiteSpace(connection.Status))
                            {
                                connection.Status = radioTaskAsyncExProgress.ProgressStatus.ToString();
                                connection.FeatureDataErrorMessage = radioTaskAsyncExProgress.ErrorString;
                                // Example with 3 reads: after two radios report Successful or
                                // Failed, 2 < 3 and the event's percentage is shown; the third
                                // makes 3 <= 3 and completes the bar.
                                _operationCompleteCount = _operationCompleteCount + 1;
                                continue;
                            }
                        }
                        // Reached when the list holds radios of a different connection type from
                        // the reporting one, as after ConnectionChange reloads it.
                        // ClearProgressBar sets _operationCount to 0, so the check after the loop
                        // then sees 0 <= completed count and takes the finishing branch.
                        if (radioTaskAsyncExProgress.CurrentRadioType != connection.ConnectionType)
                        {
                            if (radioTaskAsyncExProgress.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Successful || radioTaskAsyncExProgress.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Failed)
                            {
                                ClearProgressBar();
                            }
                        }
                    }
                }

                if (_operationCount <= _operationCompleteCount)
                {
                    // This runs on the UI thread, so the 100 ms sleep blocks it. The bar shows 99,
                    // then 100, and ClearProgressBar then hides it and resets the value to "0".
                    ProgressPercentage = "99";
                    System.Threading.Thread.Sleep(100);
                    ProgressPercentage = "100";
                    ClearProgressBar();
                    // Only one flag is cleared per completion, with USB checked first.
                    if (IsUsbOpInProgress)
                    {
                        IsUsbOpInProgress = false;
                    }
                    else if (IsWifiOpInProgress)
                    {
                        IsWifiOpInProgress = false;
                    }
                }
                else
                {
                    ProgressPercentage = radioTaskAsyncExProgress.ProgressPercentage.ToString();
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "ClearProgressBar()");
        }
        #endregion

        #region File
        /// <summary>
        /// Opening for read with FileShare.None fails with an IOException if another handle holds
        /// the file. FileNotFoundException and DirectoryNotFoundException derive from IOException,
        /// so a missing file also reports true, while other exception types propagate to the
        /// caller.
        /// </summary>
        public bool FileInUse(String path)
        {
            bool inUse = false;
            try
            {
                FileInfo fi = new FileInfo(path);
                fi.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None).Close();
            }
            catch (System.IO.IOException)
            {
                inUse = true;
            }
            return inUse;
        }
        #endregion

        #endregion
        #region Public Method

        /// <summary>
        /// Sets USB and WIFI as opposites, reloads the list for that type and revalidates. It then
        /// replays each radio's Currentprogress through UpdateProgressBar, so progress reaching the
        /// reloaded list is counted again. The value parameter is not read.
        /// </summary>
        public void ConnectionChange(RadioConnType type, bool value)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "ConnectionChange(RPM2_Utilities::RadioType,bool value)");
                // The USB setter runs before the WIFI setter, and the WIFI setter writes the
                // collection's IsUSB last, so the collection ends up agreeing with WIFI.
                this.USB = (type == RadioConnType.USB) ? true : false;
                // Switching to WIFI can show a modal message from the setter when Wi-Fi is
                // disabled.
                this.WIFI = (type == RadioConnType.WIFI) ? true : false;
                radioCollectionObject.ReadConnections(type, false);
                Validate();
                foreach (RadioConnection radio in radioCollectionObject.ConnectionList)
                {
                    UpdateProgressBar(radio.con.Currentprogress);
                }
                Logger.TraceExitMethod(Logger.ScreenType.MainWindow, "FeatureDataViewModel", "ConnectionChange(RPM2_Utilities::RadioType,bool value)");
            }
            catch (Exception)
            {
                // Logs the requested type with the error and rethrows, so the caller still sees
                // the failure.
                Logger.Log(RPMLogType.Error,
                    GetType().FullName +
                    ". Parameters-> RPM2_Utilities::RadioType: " +
                    type.ToString(),
                    "Error in FeatureDataViewModel::ConnectionChange(RPM2_Utilities::RadioType type,bool value) method");
                throw;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// These binding properties each raise a change notification by name so the bound controls
        /// refresh.
        /// </summary>
        public string ReadInformationMessage
        {
            get { return _readInformationMessage; }
            set
            {
                _readInformationMessage = value;
                NotifyOfPropertyChange("ReadInformationMessage");
            }
        }

        public bool ReadInformationVisible
        {
            get { return _readInformationVisible; }
            set
            {
                _readInformationVisible = value;
                NotifyOfPropertyChange("ReadInformationVisible");
            }
        }

        public bool ReadEnable
        {
            get { return _readEnable; }
            set
            {
                _readEnable = value;
                NotifyOfPropertyChange("ReadEnable");
            }
        }

        public string WriteInformationMessage
        {
            get { return _writeInformationMessage; }
            set
            {
                _writeInformationMessage = value;
                NotifyOfPropertyChange("WriteInformationMessage");
            }
        }

        public bool WriteInformationVisible
        {
            get { return _writeInformationVisible; }
            set
            {
                _writeInformationVisible = value;
                NotifyOfPropertyChange("WriteInformationVisible");
            }
        }

        public bool WriteEnable
        {
            get { return _writeEnable; }
            set
            {
                _writeEnable = value;
                NotifyOfPropertyChange("WriteEnable");
            }
        }

        public string ProgressPercentage
        {
            get { return _progressPercentage; }
            set
            {
                _progressPercentage = value;
                NotifyOfPropertyChange("ProgressPercentage");
            }
        }

        public bool IsProgressBarVisible
        {
            get { return _isProgressBarVisible; }
            set
            {
                _isProgressBarVisible = value;
                NotifyOfPropertyChange("IsProgressBarVisible");
            }
        }

        /// <summary>
        /// Raises no change notification; it only mirrors the value into the collection, whose
        /// IsUSB the WIFI setter may overwrite afterwards.
        /// </summary>
        public bool USB
        {
            get
            {
                return _usb;
            }
            set
            {
                _usb = value;
                radioCollectionObject.IsUSB = value;
            }
        }
        /// <summary>
        /// Turning WIFI on pushes the stored IsWiFiEnabled value into the ConnectionManager. If
        /// Wi-Fi is disabled there, the user is told; otherwise the first switch marks Wi-Fi radios
        /// as retrieved. The collection's IsUSB is always set to the opposite of WIFI.
        /// </summary>
        public bool WIFI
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
                    RPM2_RadioOperations.ConnectionManager.GetConnectionManager().IsWifiEnabled = _isWiFiEnabled;
                    if (!RPM2_RadioOperations.ConnectionManager.GetConnectionManager().IsWifiEnabled)
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate("MsgToEnableWiFi").ToString(), Translator.Translate.Translate("RPM2Header").ToString(), MessageBoxButton.OK);
                    }
                    else if (!RPM2_RadioOperations.ConnectionManager.GetConnectionManager().IsWIFIRadiosRetrieved)
                    {
                        RPM2_RadioOperations.ConnectionManager.GetConnectionManager().IsWIFIRadiosRetrieved = true;
                    }
                }
                radioCollectionObject.IsUSB = (_wifi != true);
            }
        }
        /// <summary>
        /// The value reaches the ConnectionManager immediately only in WIFI mode; otherwise it is
        /// stored and pushed the next time WIFI is set true.
        /// </summary>
        public bool IsWiFiEnabled
        {
            get
            {
                return _isWiFiEnabled;
            }
            set
            {
                _isWiFiEnabled = value;
                if (WIFI)
                {
                    RPM2_RadioOperations.ConnectionManager.GetConnectionManager().IsWifiEnabled = _isWiFiEnabled;
                }
            }
        }
        /// <summary>
        /// Derived from USB alone, so any state with USB false reports WIFI even if WIFI is also
        /// false.
        /// </summary>
        public RadioConnType RadType
        {
            get {
                return !this.USB ? RadioConnType.WIFI : RadioConnType.USB;
            }
        }
        /// <summary>
        /// Set by ReadFeatureData or WriteFeatureData, and cleared either when nothing was started
        /// or when UpdateProgressBar completes the batch.
        /// </summary>
        public bool IsUsbOpInProgress
        {
            get { return this._isUsbOpInProgress; }
            set
            {
                _isUsbOpInProgress = value;
                NotifyOfPropertyChange("IsUsbOpInProgress");
            }
        }

        public bool IsWifiOpInProgress
        {
            get { return this._isWifiOpInProgress; }
            set
            {
                _isWifiOpInProgress = value;
                NotifyOfPropertyChange("IsWifiOpInProgress");
            }
        }
        #endregion
        #region variables

        private string _readInformationMessage;
        private bool _readInformationVisible;
        private bool _readEnable;
        private string _writeInformationMessage;
        private bool _writeInformationVisible;
        private bool _writeEnable;
        private string _progressPercentage;
        private bool _isProgressBarVisible;

        /// <summary>
        /// Number of final-status events needed to finish the bar; 0 means no tracked operation,
        /// and UpdateProgressBar then ignores events.
        /// </summary>
        private int _operationCount;
        /// <summary>
        /// Counts InProgress events; it is reset with the other counters but not used to compute
        /// the percentage.
        /// </summary>
        private int _operationProgressCount;
        /// <summary>
        /// Counts radios whose final status has been recorded; compared with _operationCount to
        /// detect completion.
        /// </summary>
        private int _operationCompleteCount;

        /// <summary>
        /// Mode flags kept opposite by ConnectionChange; the constructor sets only USB.
        /// </summary>
        private bool _wifi;
        private bool _isWiFiEnabled;
        private bool _usb;

        private bool _isUsbOpInProgress;
        private bool _isWifiOpInProgress;
        #endregion
    }
}
