/*
 * Runs the radio operations screen's view model: its constructor, bindable state flags, the
 * callbacks that connection discovery raises, and the refresh and initialisation paths. The
 * constructor sets a USB and Write default and allocates the shared collections. Init later picks
 * the per-operation setup and then calls SubscribeEvents, which ReleaseResources undoes.
 * Discovery, removal, poll-port, audio and user-profile callbacks update the shared
 * _connectionList or call into the UI through Application.Current.Dispatcher.Invoke, which is
 * synchronous. RefreshConnections is the manual refresh path: it clears PersonalityList, starts
 * the WiFi refresh timer and hands off to the refresh method for the selected connection type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using RPM2_Model;
using RPM2_RadioOperations;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using VoiceAnnunciation;
using MessageBox = System.Windows.MessageBox;
using Timer = System.Timers.Timer;

namespace RPM2_ViewModel
{
  /// <summary>
  /// View Model for the Radio Operations Screen
  /// </summary>
  public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        #region Public Properties
        /// <summary>
        /// Write-only switch for the mimic radio setting. GetConnectionManager is called before the
        /// static ConnectionManager.IsUsingMimicRadio flag is assigned. The connection list is
        /// refreshed at once only when neither the WIFI nor the USB mode flag is set.
        /// </summary>
        public int IsUsingMimicRadio
        {
            set
            {
                ConnectionManager.GetConnectionManager();
                ConnectionManager.IsUsingMimicRadio = value;
                if (!WIFI && !USB)
                {
                    RefreshConnections();
                }
            }
        }

        /// <summary>
        /// Raises a change notification for IsXMZExportVisible because that getter is computed from
        /// this value; the setter raises no notification for its own name.
        /// </summary>
        public RadioConnType SelectedRadioType
        {
            get { return _selectedRadioType; }
            set
            {
                _selectedRadioType = value;
                //To check for IsXMZExport button visibility
                NotifyOfPropertyChange("IsXMZExportVisible");
            }
        }

        /// <summary>
        /// Stored without a change notification, so bindings are not told when it changes.
        /// </summary>
        public bool IsRadioScreenFirstTimeLoaded
        {
            get { return _isRadioScreenFirstTimeLoaded; }
            set { _isRadioScreenFirstTimeLoaded = value; }
        }
        public RadioOperation CurrentRadioOperation
        {
            get { return _currentRadioOperation; }
            set
            {
                _currentRadioOperation = value;
                NotifyOfPropertyChange("CurrentRadioOperation");
            }
        }

        /// <summary>
        /// Derived on every read and never stored. Example: a Write over USB gives false, while a
        /// Write over COM, or any Read or vsexport, gives true.
        /// </summary>
        public bool IsRadioSingleSelect
        {
            get
            {
                return (RadioOperation == RadioOperationType.Read || RadioOperation == RadioOperationType.vsexport ||
                        SelectedRadioType == RadioConnType.COM);
            }
        }

        /// <summary>
        /// Backed by _isRadioOperationInProgress and raises its own change notification so bound
        /// controls update.
        /// </summary>
        public bool IsRadioOperationInProgress
        {
            get
            {
                return _isRadioOperationInProgress;
            }
            set
            {
                _isRadioOperationInProgress = value;
                NotifyOfPropertyChange("IsRadioOperationInProgress");
            }
        }

        /// <summary>
        /// Plain flag without a change notification.
        /// </summary>
        public bool IsUSBRadiosRetrieved
        {
            get { return _isUSBRadiosRetrieved; }
            set { _isUSBRadiosRetrieved = value; }
        }

        /// <summary>
        /// Based on valid key or without valid key whether the screen need to show or hide
        /// </summary>
        public bool AACValidation
        {
            // The license is checked again on every read of this property; the result is not
            // cached.
            get
            {
               return AACUtility.Instance.CheckForLicense();
            }
        }

        /// <summary>
        /// IsWriteVisible Property used to identify the Write Button is Visible or Not
        /// </summary>
        public bool IsWriteVisible
        {
            // Backing field plus change notification; the Write button binding reacts through
            // NotifyOfPropertyChange.
            get { return _isWriteVisible; }
            set
            {
                _isWriteVisible = value;
                NotifyOfPropertyChange("IsWriteVisible");
            }
        }

        /// <summary>
        /// IsLoadCodeVisible Property used to identify the Load Code Button is Visible or Not
        /// </summary>
        public bool IsLoadCodeVisible
        {
            // Same pattern as IsWriteVisible, for the Load Code button.
            get { return _isLoadCodeVisible; }
            set
            {
                _isLoadCodeVisible = value;
                NotifyOfPropertyChange("IsLoadCodeVisible");
            }
        }

        /// <summary>
        /// IsVAVisible Property used to identify the VA Button is Visible or Not
        /// </summary>
        public bool IsVAVisible
        {
            // Same pattern, for the VA button.
            get { return _isVAVisible; }
            set
            {
                _isVAVisible = value;
                NotifyOfPropertyChange("IsVAVisible");
            }
        }

        /// <summary>
        /// IsXMZExportVisible Gets whether XMZ Export Button is visible or not
        /// </summary>
        public bool IsXMZExportVisible
        {
            get
            {
                // True only for the USB and WIFI connection types; COM, or any other value of
                // SelectedRadioType, gives false.
                return (SelectedRadioType == RadioConnType.USB || SelectedRadioType == RadioConnType.WIFI);
            }
        }

        /// <summary>
        /// Set to true in the constructor, so COM discovery starts out enabled until something
        /// clears it.
        /// </summary>
        public bool EnableCOMDiscovery
        {
            get { return _enableCOMDiscovery; }
            set
            {
                _enableCOMDiscovery = value; 
                NotifyOfPropertyChange("EnableCOMDiscovery");
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public RadioOperationViewModel()
        {
            // Each step below runs inside one try block; any exception is logged and rethrown, so
            // construction fails rather than leaving a half-built view model.
            Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RadioOperationViewModel()");
            try
            {
                // A System.Timers.Timer with a 5000 ms interval; it is only created here, with no
                // Elapsed handler attached and no start.
                refreshtimer = new Timer(5000);
                _freqErrorList = new List<string>();
                DisplayName = Translate.Translate("RadioOperation").ToString();
                _isWiFiEnabled = false;
                _windowManager = PersonalityDistributor._windowManager;
                // Selected connections and connections excluded from writing start as empty
                // observable collections.
                _selectedConnections = new ObservableCollection<RadioConnection>();
                _connectionsNotForWrite = new ObservableCollection<RadioConnection>();
                // USB and Write are the default mode and operation until Init is called with the
                // operation the user picked.
                USB = true;
                RadioOperation = RadioOperationType.Write;
                _radioVsPersColl = new Dictionary<string, ObservableCollection<ReadRadioPersonalityInfo>>();
                _loadCodeList = new ObservableCollection<LoadCodeInfo>();
                _selectedPerstowrite = new ObservableCollection<object>();
                _conListAvailToWrite = new List<string>();
                // Load code types are requested for USB, matching the USB default set above; the
                // collections this method may use are allocated before this call.
                GetLoadCodeTypes(RadioConnType.USB);
                _programmableFiles = new List<string>();
                _defaultAudioConfigPath = CommonFunctionalities.DefaultVACPath;
                _radioAudioInfoList = new ObservableCollection<RadioAudioInfomation>();
                _isExistAudioList = new Dictionary<string, ObservableCollection<string>>();
                IsAllProgramAudioChecked = false;
                IsAllManageUPChecked = false;
                // A 7000 ms timer wired to WifiTimerElapsed; RefreshConnections starts it.
                // System.Timers.Timer raises Elapsed on a thread-pool thread, not on the UI
                // thread.
                refreshWifiTimer = new Timer(7000);
                refreshWifiTimer.Elapsed += WifiTimerElapsed;
                // Lock object created alongside the timer for the code that synchronises on it.
                threadObject = new object();
                _isRefreshClickedonSerialPort = false;
                _isPollPortAll = false;
                _isWriteSelected = false;
                _isWriteUPBtnEnable = false;
                _waitForUpgrade = true;
                _selectedUserProfiles = new List<UserProfileViewModel>();
                _radioUserProfileList = new ObservableCollection<RadioUserProfileInformation>();
                _filteredConnectionList = new ObservableCollection<RadioConnection>();
                // Maps of radios currently in use, keyed by string, for both connection-type
                // tracking and USB operation status.
                _radiosInUse = new Dictionary<string, RadioConnType>();
                _usbRadioInUseStatus = new Dictionary<string, RadioOperation>();
                _radioInRead = "";
                IsRefreshEnabled = true;
                _isConnectionChanged = false;
                _enableCOMDiscovery = true;
                _ccmCodeLoadConn = string.Empty;
                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RadioOperationViewModel()");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, String.Empty);
                Logger.Error(Logger.ScreenType.BackEnd, "RadioOperationViewModel", "RadioOperationViewModel(void)", "throw Exception");
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
        #endregion

        #region Destructor


        /// <summary>
        /// Unsubscribes the events when the view model is disposed (called by Dispose)
        /// </summary>
        private void ReleaseResources()
        {
            // Logged under the destructor name. UnSubscribeEvents reverses the SubscribeEvents
            // call made at the end of Init; a failure is logged and rethrown.
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "~RadioOperationViewModel()");
                UnSubscribeEvents();
                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "~RadioOperationViewModel()");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, String.Empty);
                Logger.Error(Logger.ScreenType.BackEnd, "RadioOperationViewModel", "RadioOperationViewModel()", "throw Exception");
                throw;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Refresh the Connection List. This callback is called by Connections when they are discovered.
        /// </summary>
        public void RefreshConnectionList(object sender, object radioType)
        {
            // lock(this) serialises concurrent discovery callbacks. Because Dispatcher.Invoke
            // waits for its delegate, the lock stays held until DelegateMethod and InitConnections
            // have finished on the UI thread.
            try
            {
                lock (this)
                {
                    Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RefreshConnectionList(Object^ sender, Object^ radioType)");
                    // A null connection type defaults to USB. For example, a callback raised with
                    // no type refreshes the list as a USB discovery.
                    if (radioType == null)
                    {
                        radioType = RadioConnType.USB;
                    }
                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                        new Action<Object>(DelegateMethod), radioType);
                    Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RefreshConnectionList(Object^ sender, Object^ radioType)");
                }
            }
            catch (Exception ex)
            {
                // The sender and connection type are written into the log text before the
                // exception is rethrown.
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> sender: " + sender + " RadioConnType: " + radioType, ex, String.Empty);
                throw;
            }
        }

        /// <summary>
        /// Called when a COM poll is requested. The sender must be a COMConnection, because its
        /// COMDevicePath is what PollPort receives; radioType is only used in the log text.
        /// </summary>
        public void TriggerCOMPollPort(object sender, object radioType)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "TriggerCOMPollPort(Object^ sender, Object^ radioType)");
                // A null sender skips the poll entirely.
                if (sender != null)
                {
                System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                   new Action<string>(PollPort), ((COMConnection)sender).COMDevicePath);
                }
                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "TriggerCOMPollPort(Object^ sender, Object^ radioType)");
            }
            catch (Exception ex)
            {
                // Unlike the other callbacks here, an exception is only logged and not rethrown,
                // so the caller carries on.
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> sender: " + sender + " RadioConnType: " + radioType, ex, String.Empty);
            }
        }


        /// <summary>
        /// ClickFreqError Method used for handling FrequencyError Button click event
        /// </summary>
        public void ClickFreqError()
        {
            // The dialog view model is kept in _freq as well as passed as the sender of the
            // FreqErrorClicked event; the list it shows is the shared _freqErrorList.
            FrequencyErrorViewModel frequencyError = new FrequencyErrorViewModel(_freqErrorList);
            _freq = frequencyError;
            raise_FreqErrorClicked(frequencyError, null);
        }

        /// <summary>
        /// ClickVersionRead Method used for handling Version Read Button click event
        /// </summary>
        public void ClickVersionRead(DataTable firmwareVersionsRead)
        {
            // Wraps the supplied firmware-version table in a view model and raises
            // VersionReadClicked with it as the sender.
            FirmwareVersionsReadViewModel freqError = new FirmwareVersionsReadViewModel(firmwareVersionsRead);
            raise_VersionReadClicked(freqError, null);
        }

        /// <summary>
        /// Refresh the Connection List.
        /// When Radio is removed, connections will be updated before next radiopresent event, so it is important to call refresh connection
        /// list to maintain consistency between connections in connectionslist and connections in radioscreen
        /// </summary>
        public void RefreshConnectionListRadioRemoved(object sender, object radioType)
        {
            // radioType must be a boxed RadioConnType. A null or other type makes the unboxing
            // cast throw, which is logged and rethrown.
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RefreshConnectionList(Object^ sender, Object^ radioType)");
               
                RadioConnType connType = (RadioConnType)radioType;

                // Refreshes only when the removed radio's type matches the active mode flag.
                // Example: removing a COM radio while the USB flag is set changes nothing here,
                // while removing a USB radio in the same state rebuilds the list.
                if ((connType == RadioConnType.USB && USB) ||
                            (connType == RadioConnType.WIFI && WIFI) ||
                            (connType == RadioConnType.COM && COM))
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                        new Action<Object>(DelegateMethod), radioType);
                }
                

                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RefreshConnectionList(Object^ sender, Object^ radioType)");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> sender: " + sender + " RadioConnType: " + radioType, ex, String.Empty);
                throw;
            }
        }

        /// <summary>
        /// Refresh the Connection List. This callback is called by Connections when they are discovered serial port.
        /// </summary>
        public void SelectedRadioPollPort(object sender, object radioType)
        {
            // Logged under the name RefreshConnectionListRadioPollPort; the poll-port refresh runs
            // only when the reported type equals SelectedRadioType.
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RefreshConnectionListRadioPollPort(Object^ sender, Object^ radioType)");
                // The unboxing cast throws on a null or non-RadioConnType argument, and the
                // exception is rethrown after logging.
                if (SelectedRadioType == (RadioConnType)radioType)
                {
                        System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                        new Action<Object>(DelegateMethodPollPort), radioType);
                }

                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RefreshConnectionListRadioPollPort(Object^ sender, Object^ radioType)");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> sender: " + sender + " RadioConnType: " + radioType, ex, String.Empty);
                throw;
            }
        }
        /// <summary>
        /// Check based the IsVAandLCEnabled value, Write button visiblity had changed from view.
        /// This callback is called when user clicks RR file import and IsVAandLCEnabled value updated for RR file it should be false
        /// like while importing VC to VA/LC personality.
        /// </summary>
        public void CheckWriteButtonVisiblity(object sender, object radioType)
        {
            // The second event argument carries a boxed bool here rather than a connection type;
            // anything else makes the cast throw.
            ChkWriteBtnVisibilility = (bool) radioType;
        }

        /// <summary>
        /// Delegate method
        /// </summary>
        public void DelegateMethod(object sender)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "DelegateMethod(Object^ sender)");
                // Runs InitConnections on the UI thread with the same argument. Through
                // RefreshConnectionList and RefreshConnectionListRadioRemoved, this argument is
                // the connection type.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                    new Action<object>(InitConnections), sender);
                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "DelegateMethod(Object^ sender)");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> sender: " + sender, ex, String.Empty);
                throw;
            }
        }


        /// <summary>
        /// DelegateMethodPollPort method
        /// </summary>
        public void DelegateMethodPollPort(object sender)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "DelegateMethodPollPort(Object^ sender)");
                // Poll-port counterpart of DelegateMethod: it hands the argument on to
                // PollPortConnections on the UI thread.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                    new Action<object>(PollPortConnections), sender);
                
                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "DelegateMethodPollPort(Object^ sender)");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> sender: " + sender, ex, String.Empty);
                throw;
            }
        }

        /// <summary>
        /// BindAudioListDelegate Method
        /// </summary>
        /// <param name="sender"> sender value</param>
        public void BindAudioListDelegate(object sender)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "BindAudioListDelegate(Object^ sender)");
                // The sender is not used apart from the log text; it simply rebuilds the audio
                // information list.
                BindAudioInfoList();
                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "BindAudioListDelegate(Object^ sender)");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> sender: " + sender, ex, String.Empty);
                throw;
            }
        }

        /// <summary>
        /// To refresh the radioaudiofiles in connection json object when onaudiofilesdiscovered event is called
        /// Event raised follow the read config completion
        /// </summary>
        public void RefreshRadioAudioFiles(Object sender, object radioType)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RefreshRadioAudioFiles(Object^ sender, Object^ radioType)");
                // A null sender makes the whole method a no-op.
                if (sender != null)
                {
                    string serialNumber = string.Empty, audiofileName = string.Empty;
                    string[] audiofilelist = null;
                    RadioConnType connectionType = (RadioConnType)radioType;

                    VAProgrammingEngine usbVAEngine = null;
                    COMProgrammingEngine comVAEngine = null;

                    // The sender's type depends on the connection type. For USB it is cast to
                    // VAProgrammingEngine and keyed by the radio serial number; for COM it is cast
                    // to COMProgrammingEngine and keyed by the device path. A mismatched sender
                    // throws an invalid cast.
                    switch (connectionType)
                    {
                        case RadioConnType.USB:

                            usbVAEngine = (VAProgrammingEngine)sender;
                            serialNumber = usbVAEngine.XGConnection.RadioSerialNumber;
                            audiofileName = usbVAEngine.AudioConfigFileNameInRadio;
                            audiofilelist = usbVAEngine.AudioFilesList;
                            break;

                        case RadioConnType.COM:

                            comVAEngine = (COMProgrammingEngine)sender;
                            serialNumber = comVAEngine.connection.COMDevicePath;
                            audiofileName = comVAEngine.AudioConfigFileNameInRadio;
                            audiofilelist = comVAEngine.AudioFilesList;
                            break;
                    }

                    // Every connection whose key matches gets the radio's audio file list and the
                    // name of the audio config file. USB connections compare ESN and all other
                    // types compare COMDevicePath, so the key from the switch is matched against
                    // the same kind of field.
                    foreach (RadioConnection connection in _connectionList)
                    {
                        string curESN;
                        if (connectionType == RadioConnType.USB)
                        {
                            curESN = connection.ESN;   
                        }
                        else
                        {
                            curESN = connection.COMDevicePath;
                        }

                        if (curESN == serialNumber)
                        {
                            connection.AudioFiles = audiofilelist;
                            connection.AudioConfigFileNameInRadio = audiofileName;
                        }
                    }
                    // The audio list is rebound only when the updated radio is the first selected
                    // connection. Example: a USB radio with ESN X updates the view only if
                    // SelectedConnections[0].ESN is X; an empty or null selection skips the
                    // rebind.
                    switch (connectionType)
                    {
                        case RadioConnType.USB when SelectedConnections != null && SelectedConnections.Count > 0 &&
                                                    serialNumber == SelectedConnections[0].ESN:
                            {
                                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                                    new Action<Object>(BindAudioListDelegate), radioType);
                                break;
                            }
                        case RadioConnType.COM when SelectedConnections != null && SelectedConnections.Count > 0 &&
                                                     serialNumber == SelectedConnections[0].COMDevicePath:
                            {
                                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                                   new Action<Object>(BindAudioListDelegate), radioType);
                                break;
                            }
                    }
                    Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RefreshRadioAudioFiles(Object^ sender, Object^ radioType)");
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> sender: " + sender + " RadioConnType: " + radioType, ex, String.Empty);
                throw;
            }
        }
        /// <summary>
        /// Discovered user profiles are populated to connnection object.
        /// </summary>
        /// <param name="sender"> sender value</param>
        public void UserProfileDiscovered(Object sender, object radioType)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "UserProfileDiscovered(Object^ sender, Object^ radioType)");
                if (sender != null)
                {
                    // The radioType argument is ignored. The connection type is taken from the USB
                    // mode flag instead: USB when set, otherwise WIFI, so a COM mode is treated as
                    // WIFI here.
                    Connection connection = (Connection)sender;
                    RadioConnType connectionType;
                    connectionType = RadioConnType.USB;
                    if (USB)
                    {
                        connectionType = RadioConnType.USB;
                    }
                    else 
                    {
                        connectionType = RadioConnType.WIFI;
                    }
                    // Copies the discovered profile list and active profile name onto every
                    // connection of that type whose ESN matches the radio serial number.
                    foreach (RadioConnection radioConnection in _connectionList)
                    {
                        if (radioConnection.ConnectionType == connectionType && radioConnection.ESN == connection.RadioSerialNumber)
                        {
                            radioConnection.UserProfiles = connection.UserProfileList;
                            radioConnection.ActiveUPName = connection.ActiveUserProfile;
                        }
                    }
                    // BindUserProfileList runs on the UI thread even when no connection matched;
                    // exceptions in this method are logged and not rethrown.
                    Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(BindUserProfileList));
                    Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "UserProfileDiscovered(Object^ sender, Object^ radioType)");
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> sender: " + sender + " RadioConnType: " + radioType, ex, String.Empty);
            }
        }
        
        /// <summary>
        /// Initialise the differnt functionlities based on Operation selected by the user
        /// <param name="operationType">Operation Type</param>
        /// <param name="isGetVAInfoReqired">Whether the VA information has to be retrieved</param>
        /// </summary>
        public void Init(RadioOperationType operationType, bool isGetVAInfoReqired = false)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "Init(RadioOperationType operationType)");

                // The selection is cleared before the new operation is set, so nothing selected
                // under the previous operation carries over.
                SelectedConnections = null;

                //Re assigning the selected operation to the model
                RadioOperation = operationType;

                // Switches the view back to the connection step before the per-operation setup
                // runs.
                UpdateView(RadioViewEnum.eConnection);
                switch (RadioOperation)
                {
                    case RadioOperationType.Read:
                       {
                           InitRead();
                           break;
                       }
                    case RadioOperationType.Write:
                       {
                           // When the Radio02 export was clicked, that radio is added to the
                           // connection manager before InitWrite, so the write setup can see it.
                           if (IsRadio02ExportClicked)
                           {
                               ConnectionManager.GetConnectionManager().AddRadio02();
                           }
                           InitWrite();
                           break;
                       }
                    // fileExport, lceexport and directLoadCode have no setup of their own; they
                    // only go through the common steps after the switch.
                    case RadioOperationType.fileExport:
                       {
                           break;
                       }
                    case RadioOperationType.vsexport:
                       {
                           InitVA(isGetVAInfoReqired);
                           break;
                       }
                    case RadioOperationType.lceexport:
                       {
                           break;
                       }
                    case RadioOperationType.directLoadCode:
                       {
                           break;
                       }
                    case RadioOperationType.LoadCode:
                       {
                           InitLoadCode();
                           // A pending load code file path selects the code type by substring
                           // test, in order, and the first match wins. Example: a path containing
                           // both .hpk and .clm is labelled as radio firmware. A path with none of
                           // the listed extensions leaves _selectedRadioCode as it was.
                           if (!string.IsNullOrEmpty(CommonFunctionalities.LoadCodeFilePath))
                           {
                               if (CommonFunctionalities.LoadCodeFilePath.Contains(".hpk") || CommonFunctionalities.LoadCodeFilePath.Contains(".lpk"))
                               {
                                   _selectedRadioCode = Translate.Translate("LoadCodeRdFirmware").ToString();
                               }
                               else if (CommonFunctionalities.LoadCodeFilePath.Contains(".clm"))
                               {
                                   _selectedRadioCode = Translate.Translate("LoadCodeEncryption").ToString();
                               }
                               else if (CommonFunctionalities.LoadCodeFilePath.Contains(".paf"))
                               {
                                   _selectedRadioCode = Translate.Translate("LoadCodeLTEPEMSoftware").ToString();
                               }
                               else if (CommonFunctionalities.LoadCodeFilePath.Contains(".ccm") || CommonFunctionalities.LoadCodeFilePath.Contains(".mcm"))
                               {
                                   _selectedRadioCode = Translate.Translate("LoadCodeLTECCMSoftware").ToString();
                               }
                               else if (CommonFunctionalities.LoadCodeFilePath.Contains(".hbf"))
                               {
                                   _selectedRadioCode = Translate.Translate("LoadCodeLTECCMApplication").ToString();
                               }
                               // The path is moved into _loadCodePathName and cleared from the
                               // shared CommonFunctionalities value, so a later Init does not load
                               // the same file again. It is then added to the list and the
                               // connections are refreshed.
                               _loadCodePathName = CommonFunctionalities.LoadCodeFilePath;
                               CommonFunctionalities.LoadCodeFilePath = string.Empty;
                               AddLoadCode();
                               RefreshConnections();
                           }
                           break;
                       }
                    case RadioOperationType.UserProfile:
                       {
                           InitUserProfile();
                           break;
                       }
                    case RadioOperationType.ExtractEvtLog:
                       {
                           InitRadioLogExtract();
                           break;
                       }
                }

                // Runs for every operation: it raises ConnectionsChanged, notifies the labels that
                // depend on the operation, and then subscribes to events, which ReleaseResources
                // later undoes.
                raise_ConnectionsChanged(null, null);
                NotifyOfPropertyChange("OperationName");
                NotifyOfPropertyChange("CountLabel");
                NotifyOfPropertyChange("SelectedRadio");
                SubscribeEvents();

                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "Init(RadioOperationType operationType)");
            }
            catch (Exception ex)
            {
                // The operation type is added to the log text, and the exception is rethrown.
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> RadioOperationType: " + operationType.ToString(), ex, String.Empty);
                throw;
            }
        }

        /// <summary>
        /// Initializes the differnt functionlities on Poll Port refresh
        /// <param name="sender">Sender for Poll Port</param>
        /// </summary>
        public void PollPortConnections(object sender)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "PollPortConnections()");
                // The personality list is emptied and announced first, so the view shows no stale
                // personalities while the polled port is read.
                if (PersonalityList != null)
                {
                    PersonalityList.Clear();
                    NotifyOfPropertyChange("PersonalityList");
                }
               
                // The order matters: connections are read from the polled port and shown, then
                // personality information is read from the radio and bound, and finally the in-use
                // radio map is updated from the result.
                ReadConnections(sender);
                ShowConnections();
                ReadPersonalityInfoFromRadio();
                BindPersonalities();
                                
                UpdateRadiosInUse();
                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "PollPortConnections()");
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failed poll leaves whatever state the
                // steps before it had reached.
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> sender: " + sender, ex, String.Empty);
            }
        }  


        /// <summary>
        /// This method is called when the Refresh button is clicked. It refreshes the
        /// connections (USB, COM or WiFi) so that changes like switching a radio remain in sync.
        /// </summary>
        public void RefreshConnections()
        {
            // Refresh is disabled and the update is marked manual rather than automatic. The 7000
            // ms WiFi timer is started whatever the selected type is; it fires WifiTimerElapsed on
            // a thread-pool thread.
            IsRefreshEnabled = false;
            _isAutomaticConnectionUpdate = false;
            refreshWifiTimer.Start();

            // Personalities are cleared only when a selection exists; with a null
            // SelectedConnections the list is left as it is.
            if ((SelectedConnections != null) && (PersonalityList != null))
            {
                PersonalityList.Clear();
                NotifyOfPropertyChange("PersonalityList");
            }

            // Each connection type has its own refresh method; an unlisted type does nothing
            // beyond the steps above.
            switch (SelectedRadioType)
            {
                case RadioConnType.USB:

                    RefreshUSBConnections();
                    break;

                case RadioConnType.COM:
                    
                    RefreshCOMConnections();
                    break;

                case RadioConnType.WIFI:

                    RefreshWIFIConnections();
                    break;

                default:
                    break;
            }
           
        }


        /// <summary>
        /// Refreshes the USB radio information and clears the audio information of the radio.
        /// </summary>
        public void RefreshUSBConnections()
        {
            // Set before the try block, so the Format Flash button stays disabled even if the
            // refresh below fails.
            IsFormatFlashButtonEnabled = false;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RefreshUSBConnections()");
                // The connection manager re-reads the USB radios. The name of the audio config
                // file in the radio and the audio list are cleared, so no audio data from the
                // previous radio remains.
                ConnectionManager.GetConnectionManager().RefreshUSBRadioInfo();
                VACFileinRadio = string.Empty;
                RadioAudioInfoList.Clear();

                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "RefreshConnections()");

            }
            catch (Exception ex)
            {
                // Failures are logged only, so the caller of RefreshConnections carries on.
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, String.Empty);
            }
        }

        #endregion
    }
}
