/*
 * Exports selected user profiles through a file-target connection, pulls event logs from selected
 * USB radios, and connects this view model to the ConnectionManager singleton and its USB, WiFi
 * and COM operation objects. Voice annunciation callbacks raised by those objects write shared
 * fields such as _audioConfigFileNameInRadio, _radioAudioInfoList, _title and the entries of
 * _connectionList, and clean up _tempFolder. SubscribeEvents always calls UnSubscribeEvents first,
 * so running it again replaces the handlers it manages instead of adding them a second time. Voice
 * annunciation handlers are attached only when RadioOperation is VA. The confirmation helpers show
 * a message box or a DeleteConfirmWindowViewModel dialog through _windowManager and hand the
 * user's answer back.
 */
using static TorteMex.TALMENEX.RPM.XG100P.RadioComms.XGProgrammingEngine;
using RPM2_RadioOperations;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using VoiceAnnunciation;


namespace RPM2_ViewModel
{
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        #region Public Functions


        ///<summary>
        /// Export UserProfile To Radio operation will be done here
        ///</summary>
        public void ExportUP()
        {
            List<string> selectedProfiles = null;
            ObservableCollection<object> radioUPList = null;
            object userProfObject = null;
            List<Connection> selectedRadios = null;
            USBConnection Connect = null;
            // Profile names and profile data are collected into two lists that are filled in step,
            // so the name at index i belongs with the data at index i.
            string cvtProfilename = string.Empty;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "WriteToRadio()" });
                cvtProfilename = string.Empty;
                radioUPList = new ObservableCollection<object>();
                StringBuilder _Selectedprofiles = new StringBuilder();
                // With no selected profiles nothing is built or written, and the method only
                // writes the exit trace.
                if (SelectedUserProfiles.Count > 0)
                {
                    selectedProfiles = new List<string>();
                    selectedRadios = new List<Connection>();
                    foreach (var item in SelectedUserProfiles)
                    {
                        userProfObject = item;
                        // The comparison upper-cases both sides, so it ignores case. A Covert or
                        // None profile anywhere in the selection cancels the whole export. This
                        // happens before any connection exists, and the early return skips the
                        // exit trace.
                        if (item.Name.ToUpper() == CommonFunctionalities.Covert.ToUpper() || item.Name.ToUpper() == CommonFunctionalities.None.ToUpper())
                        {
                            RPMMessageBox.Show(Translate.Translate("CovertWriteValidation").ToString(), Translate.Translate("RPM2Header").ToString(), MessageBoxButton.OK);
                            return;
                        }
                        selectedProfiles.Add(item.Name);
                        radioUPList.Add(item.UserprofileData);
                    }
                    // The USBConnection is set up as a file target: serial text "File Writer",
                    // RadioName Radios.File, and a new XGProgrammingEngine.
                    Connect = new USBConnection();
                    Connect.Programmer.ProgEngine = new TorteMex.TALMENEX.RPM.XG100P.RadioComms.XGProgrammingEngine();
                    // The connection and its Programmer hold the same engine instance, so later
                    // assignments made through either path reach that one object.
                    Connect.ProgEngine = Connect.Programmer.ProgEngine;
                    RadioInformation mRadioInfo = new RadioInformation();
                    // Casting to ValueType boxes the RadioInformation value. The box is then cast
                    // to IBaseRadioInfo, and the connection keeps the boxed copy, not mRadioInfo.
                    var VType = (ValueType)mRadioInfo;
                    Connect.RadioInfo = (IBaseRadioInfo)VType;
                    Connect.RadioSerialNumber = "File Writer";
                    Connect.RadioName = RPM2_Utilities.Radios.File;
                    // Points the engine back at the connection that owns it, completing the
                    // two-way link the engine uses to reach its connection.
                    Connect.ProgEngine.XGConnection = Connect;
                    Connect.Programmer.ProgEngine.XGConnection = Connect.ProgEngine.XGConnection;
                    // The radio array passed on holds exactly this one file connection.
                    selectedRadios.Add(Connect);
                    // RadioConnType.File tells WriteUPRadio that the target is this file
                    // connection and not a USB or COM radio.
                    var org = RadioConnType.File;
                    // The in-progress flag and the change notification are raised before the write
                    // starts. UnSubscribeEvents checks IsRadioOperationInProgress, so it keeps
                    // VA_WriteCompleted attached while this flag is set.
                    IsRadioOperationInProgress = true;
                    raise_RadioOperationChanged(CurrentRadioOperation, true);
                    // NotifyExportSuccess is reached through the ConnectionManager type, not the
                    // singleton, so it is a static event. ReportExportSuccess is attached to it on
                    // each export that reaches this line.
                    ConnectionManager.NotifyExportSuccess += new Action<string>(ReportExportSuccess);
                    // SaveBinaryFile must be given to the singleton before WriteUPRadio runs,
                    // because the write is started on the next line.
                    ConnectionManager.GetConnectionManager().SaveBinaryFile = SaveBinaryFile;
                    ConnectionManager.GetConnectionManager().WriteUPRadio(org, selectedRadios.ToArray(), selectedProfiles.ToArray(), radioUPList);
                }
                Logger.TraceExitMethod(Logger.ScreenType.WriteToRadio, "RadioOperationViewModel", new Object[] { "WriteToRadio()" });
            }
            catch (Exception)
            {
                // The failure is logged and rethrown unchanged, so the caller still sees it.
                // IsRadioOperationInProgress keeps whatever value it held when the exception
                // occurred.
                Logger.Error(Logger.ScreenType.WriteToRadioException, "RadioOperationViewModel", new Object[] { "WriteUPToRadio()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.WriteToRadioException, "RadioOperationViewModel", new Object[] { "WriteUPToRadio()" });
                throw;
            }
        }

        /// <summary>
        /// Initialize Radio Event Log
        /// </summary>
        public void InitRadioLogExtract()
        {
            // Only sets the operation title from the translated resource; no radio work starts
            // here.
            OperationName = Translate.Translate("RadioEventLog").ToString();

        }


        /// <summary>
        /// HP- T021 Called when Extraction Radio Event Log File from the Radio. 
        /// This is a menubar controll and also called from Right Click option of Radio Connection
        /// </summary>
        /// <param name="saveDir"></param>
        public void ExtractRadioLogFile(string saveDir)
        {
            List<Connection> temp = null;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "ExtractRadioLogFile()" });
                // When SelectedConnections is null nothing is read, and the exit trace is skipped
                // as well.
                if (this.SelectedConnections != null)
                {
                    temp = new List<Connection>();
                    foreach (var item in this.SelectedConnections)
                    {
                        // Keeps only USB connections whose name does not contain "Virtual Radio".
                        // Contains is case-sensitive. The wrapped Connection in item.con is
                        // collected, not the list item.
                        if (!item.ConnectionName.Contains("Virtual Radio") && item.ConnectionType == RadioConnType.USB)
                            temp.Add(item.con);
                    }
                    // ReadRadioEventLog is called even when the filter left temp empty, and
                    // saveDir is passed on unchanged.
                    ConnectionManager.GetConnectionManager().ReadRadioEventLog(temp, saveDir);
                    Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "ExtractRadioLogFile()" });
                }
            }
            catch (Exception ex)
            {
                // The error is logged through the shell and then rethrown to the caller.
                RPMShellViewModel.Log(RPMLogType.App, this.GetType().FullName, ex, string.Empty);
                throw;
            }
        }

        #endregion

        #region Private Functions
        /// <summary>
        /// Timer elapsed event for wifi refresh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WifiTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Clears the pending wifi refresh and stops the timer, so it fires once per start,
            // then enables the refresh control again.
            _refreshWifi = false;
            refreshWifiTimer.Stop();
            IsRefreshEnabled = true;
        }

        /// <summary>
        /// Asks the user to confirm removing the personality.
        /// For a mobile device only a notice is shown and false is returned.
        /// </summary>
        /// <param name="personalityName">string - personality name (displayname in interface)</param>
        /// <param name="bIsMobile">true if the device is a mobile</param>
        /// <returns>
        /// true if the user confirmed and the connection list is available, otherwise false.
        /// </returns>
        private bool CheckRemoveConditions(string personalityName, bool bIsMobile)
        {
            // A mobile device never gets the Yes/No prompt. It gets an OK notice and a false
            // result, and this return comes before the enter trace is written.
            if (bIsMobile)
            {
                RPMMessageBox.Show(string.Format(Translate.Translate("ReadPersonalityRemoveConfirm_CH100").ToString(), personalityName), MessageBoxButton.OK);
                return false;
            }
            Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "CheckRemoveConditions(String^ personalityName)" });
            MessageBoxResult result =  RPMMessageBox.Show(string.Format(Translate.Translate("ReadPersonalityRemoveConfirm").ToString(), personalityName), MessageBoxButton.YesNo);
            // Both conditions must hold. A Yes answer still returns false while
            // _filteredConnectionList is null, and No returns false whatever the list holds.
            if (_filteredConnectionList != null && result == MessageBoxResult.Yes)// Delete all selected (Partial or Full)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Asks the user to confirm removing the personality.
        /// </summary>
        /// <param name="personalityName">string - personality name (displayname in interface)</param>
        /// <returns>
        /// true if the user confirmed and the connection list is available, otherwise false.
        /// </returns>
        private bool CheckRemoveConditions(string personalityName)
        {
            // Same prompt and rules as the non-mobile path of the overload above, without the
            // mobile check.
            Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "CheckRemoveConditions(String^ personalityName)" });
            MessageBoxResult result = RPMMessageBox.Show(string.Format(Translate.Translate("ReadPersonalityRemoveConfirm").ToString(), personalityName), MessageBoxButton.YesNo);
            if (_filteredConnectionList != null && result == MessageBoxResult.Yes)// Delete all selected (Partial or Full)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Subscribes all the required events
        /// </summary>
        private void SubscribeEvents()
        {
            USBAndBluetoothRadioOperations USB = null;
            COMRadioOperations COM = null;

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "SubscribeEvents()" });
                // Removing first keeps handlers from stacking when SubscribeEvents runs more than
                // once. Removal works on new delegate instances because delegates compare equal
                // when target and method match.
                UnSubscribeEvents();

                AACUtility.Instance.LicensesChanged += AAC_LicensesChanged;

                ConnectionManager.GetConnectionManager().RadioAdded += new RadioActionDelegate(RefreshConnectionList);
                ConnectionManager.GetConnectionManager().RadioRemoved += new RadioActionDelegate(RefreshConnectionListRadioRemoved);
                ConnectionManager.GetConnectionManager().RadioPollPort += new RadioActionDelegate(SelectedRadioPollPort);
                ConnectionManager.GetConnectionManager().MissionPlanListChanged += new RadioActionDelegate(MissionPlanListChanged);
                ConnectionManager.GetConnectionManager().CheckWriteEnable += new RadioDelegate(CheckWriteButtonVisiblity);
                ConnectionManager.GetConnectionManager().RadioStateChanged += new WIFIRadioStateChangedDelegate(RadioStateChanged);
                ConnectionManager.GetConnectionManager().RadioConnectionChanged += new RadioConnectionDelegate(RadioConnectionChanged);
                ConnectionManager.GetConnectionManager().RadioOperationCompleted += new RadioOperationDelegate(RadioOperationCompleted);

                // The USB and COM operation objects are taken from the singleton once and reused
                // for every subscription below.
                USB = ConnectionManager.GetConnectionManager().UsbRadio;
                COM = ConnectionManager.GetConnectionManager().ComRadio;

                // USB and WiFi profile discovery both feed the same UserProfileDiscovered handler.
                USB.UserProfileDiscovered += new RadioDataChangedDelegate(UserProfileDiscovered);
                WiFiRadioOperation wifi = ConnectionManager.GetConnectionManager().WiFiRadio;
                wifi.UserProfileDiscovered += new RadioDataChangedDelegate(UserProfileDiscovered);

                // The COM poll-port request is attached whatever the operation type, unlike the
                // voice annunciation handlers below.
                COM.COMPollPortRequested += new RadioDataChangedDelegate(TriggerCOMPollPort);

                // Voice annunciation callbacks are attached only in VA mode. USB gets six handlers
                // and COM gets four, plus the static FormatFlashWarning event.
                if (RadioOperation == RadioOperationType.VA)
                {
                    USB.RadioDataModified += new RadioDataChangedDelegate(RefreshRadioAudioFiles);
                    USB.RemoveConfigFile += new RadioDataChangedDelegate(VAM_RemoveOldConfigFile);
                    USB.RadioConfigFileExtracted += new RadioDataChangedDelegate(VAM_ExtractedConfigFileRadio);
                    USB.RadioConfigFileExtractedSaved += new RadioDataChangedDelegate(VAM_ExtractSaveConfigFileRadio);
                    USB.RadioProgramCompleted += new RadioDataChangedDelegate(VAM_ProgramCompleted);
                    USB.RadioOperationFailed += new RadioDataChangedDelegate(VAM_RadioActionFailed);

                    COM.RadioDataModified += new RadioDataChangedDelegate(RefreshRadioAudioFiles);
                    COM.RadioConfigFileExtracted += new RadioDataChangedDelegate(VAM_ExtractedConfigFileRadio);
                    COM.RadioConfigFileExtractedSaved += new RadioDataChangedDelegate(VAM_ExtractSaveConfigFileRadio);
                    COM.VAProgramCompleted += new RadioDataChangedDelegate(VA_WriteCompleted);
                    // FormatFlashWarning is reached through the COMProgrammingEngine type, so the
                    // subscription is on a static event and not on one engine.
                    COMProgrammingEngine.FormatFlashWarning += new FormatFlashWarningDelegate(FormatFlashMessage);

                }
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "SubscribeEvents()" });
            }
            catch (Exception ex)
            {
                // Subscription failures are logged and rethrown, so a view model with a partial
                // subscription is not left unnoticed.
                RPMShellViewModel.Log(RPMLogType.App, this.GetType().FullName, ex, string.Empty);
                throw;
            }
        }

        /// <summary>
        /// Unsubscribe all the events
        /// </summary>
        private void UnSubscribeEvents()
        {
            USBAndBluetoothRadioOperations USB = null;
            WiFiRadioOperation wifi = null;
            COMRadioOperations COM = null;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "UnSubscribeEvents()" });
                // Each removal uses a new delegate that matches the attached one by target and
                // method. Removing a handler that was never attached does nothing, so every
                // removal here is harmless.
                ConnectionManager.GetConnectionManager().RadioAdded -= new RadioActionDelegate(RefreshConnectionList);
                ConnectionManager.GetConnectionManager().RadioRemoved -= new RadioActionDelegate(RefreshConnectionListRadioRemoved);
                ConnectionManager.GetConnectionManager().RadioPollPort -= new RadioActionDelegate(SelectedRadioPollPort);
                ConnectionManager.GetConnectionManager().MissionPlanListChanged -= new RadioActionDelegate(MissionPlanListChanged);
                ConnectionManager.GetConnectionManager().RadioConnectionChanged -= new RadioConnectionDelegate(RadioConnectionChanged);
                ConnectionManager.GetConnectionManager().RadioOperationCompleted -= new RadioOperationDelegate(RadioOperationCompleted);
                ConnectionManager.GetConnectionManager().RadioStateChanged -= new WIFIRadioStateChangedDelegate(RadioStateChanged);
                USB = ConnectionManager.GetConnectionManager().UsbRadio;
                // Voice annunciation handlers are removed whatever RadioOperation is, which covers
                // a mode change since the last subscription.
                USB.RadioDataModified -= new RadioDataChangedDelegate(RefreshRadioAudioFiles);
                USB.RemoveConfigFile -= new RadioDataChangedDelegate(VAM_RemoveOldConfigFile);
                USB.RadioConfigFileExtracted -= new RadioDataChangedDelegate(VAM_ExtractedConfigFileRadio);
                USB.UserProfileDiscovered -= new RadioDataChangedDelegate(UserProfileDiscovered);
                USB.RadioConfigFileExtractedSaved -= new RadioDataChangedDelegate(VAM_ExtractSaveConfigFileRadio);
                USB.RadioProgramCompleted -= new RadioDataChangedDelegate(VAM_ProgramCompleted);
                USB.RadioOperationFailed -= new RadioDataChangedDelegate(VAM_RadioActionFailed);

                // Unsubscribe events for wifi
                wifi = ConnectionManager.GetConnectionManager().WiFiRadio;
                wifi.UserProfileDiscovered -= new RadioDataChangedDelegate(UserProfileDiscovered);

                COM = ConnectionManager.GetConnectionManager().ComRadio;
                COM.RadioDataModified -= new RadioDataChangedDelegate(RefreshRadioAudioFiles);
                COM.RadioConfigFileExtracted -= new RadioDataChangedDelegate(VAM_ExtractedConfigFileRadio);
                COM.RadioConfigFileExtractedSaved -= new RadioDataChangedDelegate(VAM_ExtractSaveConfigFileRadio);
                // While an operation is in progress, VA_WriteCompleted stays attached so that a
                // COM voice annunciation write already running can still report completion.
                if (!IsRadioOperationInProgress)
                    COM.VAProgramCompleted -= new RadioDataChangedDelegate(VA_WriteCompleted);
                COM.COMPollPortRequested -= new RadioDataChangedDelegate(TriggerCOMPollPort);
                // Detaches from the static COMProgrammingEngine event added in SubscribeEvents.
                COMProgrammingEngine.FormatFlashWarning -= new FormatFlashWarningDelegate(FormatFlashMessage);
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "UnSubscribeEvents()" });
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown. SubscribeEvents calls this method first, so a
                // failure here also stops the new subscription.
                RPMShellViewModel.Log(RPMLogType.App, this.GetType().FullName, ex, string.Empty);
                throw;
            }
        }

        /// <summary>
        /// Callback method when remove old config file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="radioType"></param>
        private void VAM_RemoveOldConfigFile(object sender, object radioType)
        {
            List<string> files = null;
            List<Connection> selectedRadios = null;
            int[] indexs = null;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "VAM_RemoveOldConfigFile(Object^ sender, Object^ radioType)" });
                // If the file chosen for writing is the one already in the radio, nothing is
                // deleted from the radio. The temp folder is cleared and the view is reset
                // instead.
                var tempFileinfo = this._selectedVACFile;
                if (tempFileinfo != null && tempFileinfo.FileName == _vacFileinRadio)
                {
                    if (!string.IsNullOrEmpty(_tempFolder))
                    {
                        VoiceAnnunciationUtilities.CommonUtils.DeleteFolderWithFiles(_tempFolder);
                    }
                    // Dispatcher.Invoke runs InitVA(true) on the UI thread and blocks this
                    // callback until it returns, and only then does the handler exit.
                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<Boolean>(InitVA), true);
                    return;
                }
                selectedRadios = new List<Connection>();
                // Every selected connection is included, with no filter on connection type.
                foreach (var item in SelectedConnections)
                {
                    selectedRadios.Add(item.con);
                }
                // With no file recorded in the radio there is nothing to remove, so only the temp
                // folder is cleared.
                if (string.IsNullOrEmpty(_vacFileinRadio))
                {
                    if (!string.IsNullOrEmpty(_tempFolder))
                    {
                        VoiceAnnunciationUtilities.CommonUtils.DeleteFolderWithFiles(_tempFolder);
                    }
                    return;
                }
                else
                    indexs = new[] { _selectedIndex };

                files = new List<string>();
                files.Add(_vacFileinRadio);
                // The class-level USB flag chooses USB; in every other case Bluetooth is assumed.
                var org = USB ? RadioConnType.USB : RadioConnType.BlueTooth;
                // Deletes exactly one file, _vacFileinRadio, from every selected radio.
                ConnectionManager.GetConnectionManager().DeleteVA(org, selectedRadios.ToArray(), files.ToArray());
                // The temp folder is cleared on every path through this method that does not
                // throw.
                if (!string.IsNullOrEmpty(_tempFolder))
                {
                    VoiceAnnunciationUtilities.CommonUtils.DeleteFolderWithFiles(_tempFolder);
                }
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "VAM_RemoveOldConfigFile(Object^ sender, Object^ radioType)" });
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the operation that raised this callback
                // is not interrupted.
                RPMShellViewModel.Log(RPMLogType.App, this.GetType().FullName + ". Parameters-> Sender: " + sender.ToString() + " RadioConnType: " + radioType.ToString(), ex, string.Empty);
            }
        }

        /// <summary>
        /// Callback method when completing the extraction from radio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="radioType"></param>
        private void VAM_ExtractedConfigFileRadio(System.Object sender, System.Object radioType)
        {
            COMProgrammingEngine cpe;
            VAProgrammingEngine ePE = null;

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "VAM_ExtractedConfigFileRadio(Object^ sender, Object^ radioType)" });
                // A null sender is ignored, and so is a radioType other than USB or COM, which
                // leaves the stored file names unchanged.
                if (sender != null)
                {
                    // radioType is unboxed to RadioConnType and decides the engine type sender is
                    // cast to: VAProgrammingEngine for USB and COMProgrammingEngine for COM.
                    switch ((RadioConnType)radioType)
                    {
                        case RadioConnType.USB:
                            ePE = (VAProgrammingEngine)sender;
                            _audioConfigFileNameInRadio = ePE.AudioConfigFileNameInRadio;
                            _audioConfigFileNameInRadioPath = ePE.AudioConfigFileNameInRadioPath;
                            // The list is passed by ref together with the radio's serial number,
                            // so CheckExistsinConfigFile may replace _radioAudioInfoList and not
                            // just change its entries.
                            CheckExistsinConfigFile(ref _radioAudioInfoList, ePE.XGConnection.RadioSerialNumber);
                            break;
                        case RadioConnType.COM:
                            cpe = (COMProgrammingEngine)sender;
                            _audioConfigFileNameInRadio = cpe.AudioConfigFileNameInRadio;
                            _audioConfigFileNameInRadioPath = cpe.AudioConfigFileNameInRadioPath;
                            CheckExistsinConfigFile(ref _radioAudioInfoList, cpe.XGConnection.RadioSerialNumber);
                            break;
                        default:
                            break;
                    }
                    Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "VAM_ExtractedConfigFileRadio(Object^ sender, Object^ radioType)" });
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the sender and type text and then swallowed, like
                // the other voice annunciation callbacks.
                RPMShellViewModel.Log(RPMLogType.App, this.GetType().FullName + ". Parameters-> sender: " + sender.ToString() + " RadioConnType: " + radioType.ToString(), ex, string.Empty);
            }
        }

        /// <summary>
        /// Callback method when completing the extraction from radio and save the config file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="radioType"></param>
        private void VAM_ExtractSaveConfigFileRadio(object sender, object radioType)
        {
            string audioPath = null;
            Dictionary<string, string> fileList;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "VAM_ExtractSaveConfigFileRadio(Object^ sender, Object^ radioType)" });
                COMProgrammingEngine cpe;
                VAProgrammingEngine ePE = null;
                if (sender != null)
                {
                    // Starts empty, so a connection type other than USB or COM leaves the config
                    // path as _vacFileinRadio alone.
                    audioPath = string.Empty;
                    switch ((RadioConnType)radioType)
                    {
                        case RadioConnType.USB:
                            ePE = (VAProgrammingEngine)sender;
                            audioPath = ePE.AudioConfigPath;
                            break;
                        case RadioConnType.COM:
                            cpe = (COMProgrammingEngine)sender;
                            audioPath = cpe.AudioConfigPath;
                            break;
                        default:
                            break;
                    }
                    // _title is read later by ShowDeleteConfirmDialog and
                    // DisplayDeleteConfirmDialog as the dialog caption.
                    _title = Translate.Translate("RadioOperSavedVA").ToString();
                    var showMsg = string.Format(Translate.Translate("RadioOperAudFilesExtractedVA").ToString(), audioPath);
                    // The path is built by plain concatenation, so audioPath must already end with
                    // a directory separator for the config file to be found.
                    fileList = PrepareAudioFileListFromConfig(audioPath + _vacFileinRadio);
                    // The config file is rewritten only when at least one audio entry was read
                    // from it.
                    if (fileList.Count > 0)
                    {
                        PrepareAudioConfigFile(audioPath + _vacFileinRadio, fileList);
                    }
                    Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "VAM_ExtractSaveConfigFileRadio(Object^ sender, Object^ radioType)" });
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.App, this.GetType().FullName + ". Parameters-> sender: " + sender.ToString() + " RadioConnType: " + radioType.ToString(), ex, string.Empty);
            }
        }

        /// <summary>
        /// Callback method when completing the program
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="radioType"></param>
        private void VAM_ProgramCompleted(object sender, object radioType)
        {
            VAProgrammingEngine ePE = null;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "VAM_ProgramCompleted(Object^ sender, Object^ radioType)" });
                // sender is always cast to VAProgrammingEngine here; radioType is not checked.
                if (sender != null)
                {
                    ePE = (VAProgrammingEngine)sender;
                    // Every _connectionList entry whose ESN matches the radio serial is updated,
                    // so duplicate entries all get the same audio file list and config name.
                    foreach (var item in _connectionList)
                    {
                        if (item.ESN == ePE.XGConnection.RadioSerialNumber)
                        {
                            item.AudioFiles = ePE.AudioFilesList;
                            item.AudioConfigFileNameInRadio = ePE.AudioConfigFileNameInRadio;
                        }
                    }
                    Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "VAM_ProgramCompleted(Object^ sender, Object^ radioType)" });
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.App, this.GetType().FullName + ". Parameters-> sender: " + sender.ToString() + " RadioConnType: " + radioType.ToString(), ex, string.Empty);
            }
        }

        /// <summary>
        /// Callback method when completing write-va method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="radioType"></param>
        private void VA_WriteCompleted(object sender, object radioType)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "VA_WriteCompleted(Object^ sender, Object^ radioType)" });
                // InitVA is called with the sender on the thread that raised the event. Unlike
                // VAM_RemoveOldConfigFile, it is not sent through the dispatcher.
                InitVA(sender, true);
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "VA_WriteCompleted(Object^ sender, Object^ radioType)" });
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.App, this.GetType().FullName + ". Parameters-> sender: " + sender.ToString() + " RadioConnType: " + radioType.ToString(), ex, string.Empty);
            }
        }
        /// <summary>
        /// Delete button in each connection is clicked
        /// </summary>
        /// <param name="showMsg"></param>
        /// <param name="bShowYesNo"></param>
        /// <returns></returns>
        private MessageBoxResult ShowDeleteConfirmDialog(string showMsg, bool bShowYesNo)
        {
            DeleteConfirmWindowViewModel confirmWindow = null;
            Dictionary<string, object> settings = null;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "ShowDeleteConfirmDialog(String^ showMsg,bool bShowYesNo)" });
                // bShowYesNo goes to the constructor and also controls whether the delete checkbox
                // is shown.
                confirmWindow = new DeleteConfirmWindowViewModel(bShowYesNo);
                confirmWindow.ShowMessage = showMsg;
                confirmWindow.DisplayName = _title;

                if (!bShowYesNo)
                    confirmWindow.DeleteCheckboxVisibility = Visibility.Collapsed;
                else
                    confirmWindow.DeleteCheckboxVisibility = Visibility.Visible;

                settings = new Dictionary<string, object>();
                // Keeps the dialog out of the taskbar. The key is a literal here but a translated
                // string in DisplayDeleteConfirmDialog.
                settings.Add("ShowInTaskbar", false);
                // The bool? from ShowDialog is not used; the answer comes from
                // confirmWindow.Result after the dialog closes.
                bool? result = _windowManager.ShowDialog(confirmWindow, null, settings);
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "ShowDeleteConfirmDialog(String^ showMsg,bool bShowYesNo)" });
                return confirmWindow.Result;
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.App, this.GetType().FullName, ex, string.Empty);
            }
            // Reached only when an exception was logged, so any failure to show the dialog counts
            // as Cancel.
            return MessageBoxResult.Cancel;
        }

        /// <summary>
        /// Shows a modal delete confirmation with the checkbox always visible and _title as its
        /// caption. It returns the dialog view model so the caller can read what the user chose
        /// once the dialog closes. There is no try/catch, so errors go to the caller.
        /// </summary>
        private DeleteConfirmWindowViewModel DisplayDeleteConfirmDialog(string showMsg)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "DisplayDeleteConfirmDialog(String^ showMsg)" });
            DeleteConfirmWindowViewModel confirmWindow = new DeleteConfirmWindowViewModel();
            confirmWindow.ShowMessage = showMsg;
            confirmWindow.DisplayName = _title;

            confirmWindow.DeleteCheckboxVisibility = Visibility.Visible;

            Dictionary<string, object> settings = new Dictionary<string, object>();
            // The taskbar setting key is looked up through Translate, not given as a literal.
            settings.Add(Translate.Translate("ShowInTaskbar").ToString(), false);
            _windowManager.ShowDialog(confirmWindow, null, settings);

            Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", new Object[] { "DisplayDeleteConfirmDialog(String^ showMsg)" });
            return confirmWindow;

        }
        #endregion
    }
}
