/*
 * Holds the radio-operation screen's view-model state: which link type (USB, Wi-Fi, serial COM) is
 * active, the radios selected on it, and the settings that are pushed through to the shared
 * ConnectionManager singleton. Switching the link type saves the current selection under the old
 * type, restores the selection last used for the new type, and runs radio discovery for that type
 * once. Assigning SelectedConnections then rebinds personalities, audio or user-profile data
 * depending on RadioOperation, and raises RadioOperationChanged. Small helpers check export names
 * for clashes in their first 16 characters and split a band string into low and high frequencies.
 */
#undef _CY_FULL_BUILD

using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using RPM2_Model;
using RPM2_RadioOperations;
using VoiceAnnunciationUtilities;
using Microsoft.Win32;


namespace RPM2_ViewModel
{
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        #region private member var and global members

        private int _exitprogrammodenumber = 0;

        /// <summary>
        /// Mirrors ConnectionManager.SaveBinaryFile; the two stay in step only when the value is
        /// changed through the SaveBinaryFile property.
        /// </summary>
        private bool _savebinaryfile;

        private bool _isConnectionChanged = false;

        private bool _enableCOMDiscovery = false;

        /// <summary>
        /// These are public fields, so code that assigns them directly skips the property setters
        /// and raises no change notification and no ConnectionManager update.
        /// </summary>
        public bool _isWiFiEnabled = false;
        public bool _isRefreshEnabled = false;
        public bool _isRefreshClickedonSerialPort = false;
        public bool _isCOMRadioLoadedAutomatically = false;

        public string _SSID;

        public object threadObject = new object();

        public ObservableCollection<ReadRadioPersonalityInfo> _persList;
        public Dictionary<string, ObservableCollection<ReadRadioPersonalityInfo>> _radioVsPersColl
                                = new Dictionary<string, ObservableCollection<ReadRadioPersonalityInfo>>();
        public ObservableCollection<LoadCodeInfo> _loadCodeList;
        private bool _playSound = false;
        private bool _loadCodePlaySound = false;

        #region COM members

        /// <summary>
        /// Only the USB, WIFI and COM setters write these flags; SelectedConnections infers the
        /// link type by testing USB first, then COM, and treats any other case as Wi-Fi.
        /// </summary>
        private bool _usb = false;
        private bool _wifi = false;
        private bool _com = false;

        /// <summary>
        /// Started and stopped by IsRadioOperationFocused, so it must be assigned before that
        /// property is set.
        /// </summary>
        private System.Timers.Timer refreshtimer = null;

        private bool _refreshWifi = false;
        private System.Timers.Timer refreshWifiTimer = null;

        #endregion

        #endregion

        #region private member var and global members

        private string _operationName;

        private ObservableCollection<RadioConnection> _connectionList;
        private ObservableCollection<RadioConnection> _filteredConnectionList;
        private ObservableCollection<RadioConnection> _selectedConnections;

        /// <summary>
        /// Selections kept per link type: a type setter first saves the outgoing selection, then
        /// assigns the saved one for the incoming type to SelectedConnections.
        /// </summary>
        private ObservableCollection<RadioConnection> _previousSelectedConnections;
        private ObservableCollection<RadioConnection> _connectionsNotForWrite;

        private ObservableCollection<RadioConnection> _previouslySelectedUSBConnections;
        private ObservableCollection<RadioConnection> _previouslySelectedWIFIConnections;
        private ObservableCollection<RadioConnection> _previouslySelectedCOMConnections;

        #region  Freq Error Items

        private List<string> _freqErrorList;
        #endregion
        private RadioOperationType _radioOperation;
        private bool _isRadioOperationFocused;
        private IDockAwareWindowManagers _windowManagersForFriendlyNamePopUp;

        private int _wifiRadiosCount;
        private int _usbRadiosCount;

        private object _freq;

        private bool _isPollPortAll;

        private bool _isAutomaticConnectionUpdate = false;

        private bool _isReadOperationInProgress = false;
        private RadioConnType _selectedRadioType = RadioConnType.NONE;

        /// <summary>
        /// Each link-type setter copies the outgoing SelectedRadioType here before replacing it.
        /// </summary>
        private RadioConnType _previousSelectedRadioType = RadioConnType.NONE;
        private RPM2_RadioOperations.RadioOperation _currentRadioOperation = RPM2_RadioOperations.RadioOperation.None;

        private bool _isRadioScreenFirstTimeLoaded = false;
        private bool _isRadioOperationInProgress = false;
        private bool _isUSBRadiosRetrieved = false;

        private bool _isWriteVisible;
        private bool _isLoadCodeVisible;
        private bool _isVAVisible;
        #region Interop fix 22-12-2009
        private Dictionary<string, RadioConnType> _radiosInUse
                                 = new Dictionary<string, RadioConnType>();

        private Dictionary<string, RPM2_RadioOperations.RadioOperation> _usbRadioInUseStatus =
            new Dictionary<string, RPM2_RadioOperations.RadioOperation>();
        #endregion

        #region  Specify Override items

        private string esnLockedToWansInfo = string.Empty;
        private bool _allPersonalities = false;

        private ObservableCollection<object> _selectedPerstowrite;

        private OverrideViewModel _specifyViewModel;

        private bool _isOverrideOpen = false;

        /// <summary>
        /// Created empty at construction, so code reading it never sees null unless it is
        /// reassigned.
        /// </summary>
        private List<string> _conListAvailToWrite = new List<string>();
        #endregion

        private bool _isWriteSelected = false;

        private string _radioInRead = string.Empty;
        private bool _isRadio02ExportClicked;
        private VACFileInfo _selectedVACFile;

        private ObservableCollection<VoiceDataProgramInfo> _audioFiles;
        private string _programAudioFilePath;

        private bool? _isAllProgramAudioChecked = false;
        private bool _isAllManageAudioEnabled = false;
        private bool _isAllProgramAudioEnabled = false;
        private bool _isTempFlagAudioAll = false;
        private int _selectedIndex;
        private bool _isExtractAndSaveEnabled = false;
        private readonly IDockAwareWindowManagers _windowManager;
        private bool _isProgramButtonEnabled;
        private bool _isFormatFlashButtonEnabled = false;

        private bool _chkWriteBtnVisibilility = false;
        private bool _isWriteUPBtnEnable;

        private bool _isAddLoadCodeEnabled;
        private bool _isDeleteButtonEnabled;
        private bool _isUPDeleteButtonEnabled;

        private bool _isTempFlagUPAll = false;

        private Dictionary<string, ObservableCollection<string>> _isExistAudioList;

        private string _vacFileinRadio;

        private ObservableCollection<RadioAudioInfomation> _radioAudioInfoList;
        #endregion

        private ObservableCollection<RadioUserProfileInformation> _radioUserProfileList;

        #region User Profile Variables
        private bool? _isAllManageAudioChecked = false;
        private bool? _isAllManageUPChecked = false;

        private bool _isAllManageUPEnabled = false;

        #endregion

        private List<string> _programmableFiles;
        private uint _availbleFlashSizeToProgram = 0;

        #region LoadCode Items
        private string _tempFolder = string.Empty;
        private string _defaultAudioConfigPath = string.Empty;
        private string _audioConfigFileNameInRadio;
        private string _audioConfigFileNameInRadioPath;

        private string _title = string.Empty;

        private string _strDownloadedConfigFileCRC = null;

        private bool _isActiveWin = false;

        private string _audioConfigPathName = string.Empty;
        #endregion

        private List<UserProfileViewModel> _selectedUserProfiles;
        private bool _isWriteVisibleforUP;
        private bool _isReadVisibleforUP;
        private bool _isExportUPBtnEnabled;
        private bool _allLoadCodes;
        private List<string> _radioCodes;
        private string _selectedRadioCode;
        private string _loadCodePathName;
        private bool _waitForUpgrade;
        private string _ccmCodeLoadConn;

        #region Properties
        public int ExitProgramModeNumber
        {
            get
            {
                return _exitprogrammodenumber;
            }
            set
            {
                 _exitprogrammodenumber= value;
            }
        }

        /// <summary>
        /// The getter returns the local copy while the setter also writes the value into the
        /// ConnectionManager singleton.
        /// </summary>
        public bool SaveBinaryFile
        {
            get
            {
                return _savebinaryfile;
            }
            set
            {
                _savebinaryfile = value;
                ConnectionManager.GetConnectionManager().SaveBinaryFile = value;
            }
        }

        public bool IsWiFiEnabled
        {
            get
            {
                return _isWiFiEnabled;
            }
            set
            {
                _isWiFiEnabled = value;
                // Update the IsWifiEnabled property of the connection manager
                // only if the wifi is selected as the connection else 
                // we shall set the IsWiFi according to whether user selected this option.
                if(_wifi)
                {
                    ConnectionManager.GetConnectionManager().IsWifiEnabled = value;
                }

                // Raised whether or not the manager was updated, so the view always reflects the
                // stored value.
                NotifyOfPropertyChange(() => IsWiFiEnabled);
            }
        }

        public bool IsRefreshEnabled
        {
            get
            {
                return _isRefreshEnabled;
            }
            set
            {
                _isRefreshEnabled = value;

                NotifyOfPropertyChange(() => IsRefreshEnabled);
            }
        }

        public bool WaitForUpgrade
        {
            get
            {
                return _waitForUpgrade;
            }
            set
            {
                _waitForUpgrade = value;
            }
        }

        public bool loadCodePlaysound
        {
            get
            {
                return _loadCodePlaySound;
            }
            // The value is stored locally and also passed to ConnectionManager.SetLoadCodeSound.
            set
            {
                  _loadCodePlaySound = value;
                 ConnectionManager.GetConnectionManager().SetLoadCodeSound(value);
            }
        }

        /// <summary>
        /// Returns the RadioType of the first selected connection, or an empty string when the
        /// selection is null or empty.
        /// </summary>
        public string SelectedRadio
        {
            get
            {
                if (SelectedConnections != null && SelectedConnections.Count > 0)
                    return SelectedConnections[0].RadioType;

                return string.Empty;
            }
        }

        public bool IsRefreshClickedonSerialPort
        {
            get
            {
                return _isRefreshClickedonSerialPort;
            }
            set
            {
                _isRefreshClickedonSerialPort = value;

                NotifyOfPropertyChange(() => IsRefreshClickedonSerialPort);
            }
        }

        public string SSID
        {
            get
            {
                return _SSID;
            }
            // The manager gets the new SSID before the local field is set and the change is
            // announced.
            set
            {
                // Update the SSID
                ConnectionManager.GetConnectionManager().SSID = value;

                _SSID = value;

                NotifyOfPropertyChange(() => SSID);
            }
        }

        public bool USB
        {
            get
            {
                return _usb;
            }
            // Setting false only stores the flag and notifies; the link-type switch below runs
            // only when true.
            set
            {
                _usb = value;

                if (value)
                {
                    _previousSelectedRadioType = SelectedRadioType;
                    // Must run before SelectedRadioType changes, because it saves the current
                    // selection under the type that is still active.
                    PreserveSelectedConnections(SelectedRadioType);
                    SelectedRadioType = RadioConnType.UsbNew;

                    // Until the screen has loaded once, only the flag and type change; discovery
                    // and restoring the selection wait.
                    if (IsRadioScreenFirstTimeLoaded)
                    {
                        // Setting the guard before the call means the USB search runs at most
                        // once, even if it fails.
                        if(!IsUSBRadiosRetrieved)
                        {
                            IsUSBRadiosRetrieved = true;

                            // Search for USB Radios
                            ConnectionManager.GetConnectionManager().GetRadioInfo(RadioConnType.UsbNew);
                        }

                        SelectedConnections = PreviouslySelectedUSBConnections;
                        FixRadiosInUse();
                        // Do UI changes to show or hide some buttons.
                        ConnectionChange(RadioConnType.UsbNew, true);
                    }
                }

                NotifyOfPropertyChange(() => USB);
            }
        }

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
                    _previousSelectedRadioType = SelectedRadioType;
                    PreserveSelectedConnections(SelectedRadioType);
                    SelectedRadioType = RadioConnType.WIFI;

                    // The enabled flag is pushed to the manager only while the screen has focus;
                    // otherwise the manager keeps its own setting.
                    if (_isWiFiEnabled && IsRadioOperationFocused)
                    {
                        ConnectionManager.GetConnectionManager().IsWifiEnabled = _isWiFiEnabled;
                    }

                    // Also proceeds before the first load if the manager already holds Wi-Fi
                    // radios.
                    if (IsRadioScreenFirstTimeLoaded ||
                        ConnectionManager.GetConnectionManager().IsWIFIRadiosRetrieved)
                    {
                        // The message is only a warning: the switch to Wi-Fi still goes on,
                        // restoring the saved selection.
                        if (!ConnectionManager.GetConnectionManager().IsWifiEnabled)
                        {
                            RPMMessageBox.Show("Enable Wi-Fi under Preferences-> General -> Enable Wi-Fi to turn on Wi-Fi Programming", "Radio Personality Manager 2", MessageBoxButton.OK);
                        }

                        SelectedConnections = PreviouslySelectedWIFIConnections;

                        FixRadiosInUse();
                        // Do UI changes to show or hide some buttons.
                        ConnectionChange(RadioConnType.WIFI, true);
                    }
                }

                NotifyOfPropertyChange(() => WIFI);
            }
        }

        public bool COM
        {
            get
            {
                return _com;
            }
            set
            {
                _com = value;

                if (value)
                {
                    _previousSelectedRadioType = SelectedRadioType;
                    PreserveSelectedConnections(SelectedRadioType);
                    SelectedRadioType = RadioConnType.COM;
                    // COM setup is not gated by the first-load flag, so it runs the first time COM
                    // is chosen, even before the screen has loaded.
                    if (!this._isCOMRadioLoadedAutomatically)
                    {
                        this._isCOMRadioLoadedAutomatically = true;

                        // With discovery on, every serial port is searched for radios; otherwise
                        // port entries are only added, without probing.
                        if (this.EnableCOMDiscovery)
                        {
                            // Search for serial port Radios
                            ConnectionManager.GetConnectionManager().GetRadioInfo(RadioConnType.COM);
                        }
                        else
                        {
                            ConnectionManager.GetConnectionManager().AddCOMPorts();
                        }

                        GetLoadCodeTypes(RadioConnType.COM);
                    }

                    // Unlike USB and Wi-Fi, the saved COM selection is restored and the UI updated
                    // every time COM is chosen.
                    SelectedConnections = PreviouslySelectedCOMConnections;
                    FixRadiosInUse();
                    // Do UI changes to show or hide some buttons.
                    ConnectionChange(RadioConnType.COM, true);
                }
                NotifyOfPropertyChange(() => COM);
            }
        }

        #endregion
        public bool IsWriteSelected
        {
            get
            {
                return _isWriteSelected;
            }
            set
            {
                _isWriteSelected = value;
                NotifyOfPropertyChange(() => IsWriteSelected);
            }
        }
        public string OperationName
        {
            get
            {
                return _operationName;
                
            }
            set
            {
                _operationName = value;
                NotifyOfPropertyChange(() => OperationName);
            }
        }


        public bool IsPollPortAll
        {
            get
            {
                return _isPollPortAll;
            }
            set
            {
                _isPollPortAll = value;

                NotifyOfPropertyChange(() => IsPollPortAll);
            }
        }

        public ObservableCollection<RadioConnection> ConnectionList
        {
            get { return _connectionList; }
            // Unlike FilteredConnectionList, replacing this list raises no property-change
            // notification.
            set
            {
                _connectionList = value;

            }
        }
        public ObservableCollection<RadioConnection> FilteredConnectionList
        {
            get { return _filteredConnectionList; }
            set
            {
                _filteredConnectionList = value;

                NotifyOfPropertyChange(() => FilteredConnectionList);
            }
        }

        public ObservableCollection<RadioConnection> SelectedConnections
        {
            get { return _selectedConnections; }
            // Null never overwrites the stored selection; for the band-error operation it resets
            // the frequency-band flags on every connection in ConnectionList, and otherwise it
            // only re-announces the count, add-load-code and radio properties.
            set
            {
                if (value == null)
                {
                    if (RadioOperation == RadioOperationType.FreqBandError)
                    {
                        if(ConnectionList!=null)
                        {
                            foreach(RadioConnection r in ConnectionList)
                            {
                                r.IsUnSupFreq = false;
                                r._actualisUnSupFreq = false;
                                r.MsgforUnSupFrqTooltip = "";
                                r._isFreqBandChecked = false;
                            }
                        }
                    }
                    else
                    {
                        NotifyOfPropertyChange(() => SelectedConnectionCount);
                        NotifyOfPropertyChange(() => IsAddLoadCodeEnabled);
                        NotifyOfPropertyChange(() => SelectedRadio);
                    }
                    return;
                }

                _selectedConnections = value;

                // Cleared first so that data from the previous selection is not left bound while
                // the new one is processed.
                PersonalityList = null;

                // Collects the underlying Connection of each selected item, in selection order,
                // for the ConnectionManager calls below.
                Connection[] arryCon = new Connection[_selectedConnections.Count];

                int i = 0;
                foreach (RadioConnection r in _selectedConnections)
                {
                    arryCon[i] = r.con;

                    ++i;
                }

                RadioConnType radioConnType = USB ? RadioConnType.UsbNew :
                                              (COM ? RadioConnType.COM : RadioConnType.WIFI);

                if (RadioOperation == RadioOperationType.Master ||
                    RadioOperation == RadioOperationType.FreqBandError)
                {

                    // Personalities are bound only for zero or one radio; with two or more,
                    // PersonalityList stays null.
                    if (_selectedConnections.Count == 1 || _selectedConnections.Count == 0)
                    {
                        BindPersonalities();
                    }

                    if (_selectedConnections.Count == 1)
                    {
                        // Uses the first connection's RadioType, which is safe here because
                        // exactly one connection is selected.
                        ConnectionManager.GetConnectionManager().GetMissData(arryCon[0].RadioType, arryCon);
                    }

                    #region Band Error Handling

                    if (RadioOperation == RadioOperationType.FreqBandError)
                    {
                        // Each selected radio is checked on its own, so several radios can be
                        // flagged in one assignment.
                        foreach (RadioConnection rc in SelectedConnections)
                        {
                            CheckForFreqBandError(rc);
                        }
                    }

                    #endregion
                    NotifyOfPropertyChange(() => AllPersonalities);
                    NotifyOfPropertyChange(() => SelectedConnections);
                    NotifyOfPropertyChange(() => ItemCount);
                    NotifyOfPropertyChange(() => PersonalityList);
                    NotifyOfPropertyChange(() => SelectedRadio);
                }
                else if (RadioOperation == RadioOperationType.AudioInformation)
                {
                    BindAudioInfoList();
                }
                else if (RadioOperation == RadioOperationType.UserProfile)
                {
                    // Profile data is fetched from the radio only for a single Wi-Fi radio;
                    // BindUserProfileList runs in every case.
                    if (radioConnType == RadioConnType.WIFI)
                    {
                        if (SelectedConnections != null && SelectedConnections.Count == 1)
                        {
                            ConnectionManager.GetConnectionManager().GetUserProfileSingleRadioInfo(radioConnType, SelectedConnections[0].con);
                        }
                    }
                    BindUserProfileList();
                }
                // Reached for every non-null selection, whatever the operation, so counts and
                // button states always refresh.
                NotifyOfPropertyChange(() => SelectedConnectionCount);
                NotifyOfPropertyChange(() => IsAddLoadCodeEnabled);
                NotifyOfPropertyChange(() => SelectedRadio);

                // The in-progress state is checked again against the new selection before
                // listeners are told the operation may have changed.
                ValidateIsRadioOperationInProgress();
                raise_RadioOperationChanged(CurrentRadioOperation, false);
            }
        }

        public ObservableCollection<RadioConnection> PreviouslySelectedUSBConnections
        {
            get
            {
                return _previouslySelectedUSBConnections;
            }
            set
            {
                _previouslySelectedUSBConnections = value;
            }
        }

        public ObservableCollection<RadioConnection> PreviouslySelectedWIFIConnections
        {
            get
            {
                return _previouslySelectedWIFIConnections;
            }
            set
            {
                _previouslySelectedWIFIConnections = value;
            }
        }

        public ObservableCollection<RadioConnection> PreviouslySelectedCOMConnections
        {
            get
            {
                return _previouslySelectedCOMConnections;
            }
            set
            {
                _previouslySelectedCOMConnections = value;
            }
        }

        public ObservableCollection<RadioConnection> ConnectionsNotForWrite
        {
            get { return _connectionsNotForWrite; }
            set { _connectionsNotForWrite = value; }
        }

        public RadioOperationType RadioOperation
        {
            get { return _radioOperation; }
            set
            {
                _radioOperation = value;

                NotifyOfPropertyChange(() => RadioOperation);
            }
        }

        public int ConnectionCount
        {
            get { return _filteredConnectionList == null ? 0 : _filteredConnectionList.Count; }
        }
        /// <summary>
        /// This getter has a side effect: each read sets _isAddLoadCodeEnabled to whether at least
        /// one connection is selected, then returns the count, which is 0 when the selection is
        /// null.
        /// </summary>
        public int SelectedConnectionCount
        {
            get
            {
                {
                    if (_selectedConnections != null && _selectedConnections.Count > 0)
                    {
                        _isAddLoadCodeEnabled = true;
                    }
                    else
                    {
                        _isAddLoadCodeEnabled = false;
                    }
                    return _selectedConnections == null ? 0 : _selectedConnections.Count;
                }

            }
        }

        /// <summary>
        /// Picks a translated label key from the current operation; operations not listed give an
        /// empty string.
        /// </summary>
        public string CountLabel
        {
            get
            {
                if (RadioOperation == RadioOperationType.ReadOnly
                                                || RadioOperation == RadioOperationType.Master
                                                || RadioOperation == RadioOperationType.FreqBandError)
                {
                    return Translate.Translate("PersonalitiesColon").ToString();
                }
                else if (RadioOperation == RadioOperationType.LoadCode)
                {
                    return Translate.Translate("LoadCodeColon").ToString();
                }
                else if (RadioOperation == RadioOperationType.AudioInformation)
                {
                    return Translate.Translate("AudioFilesColon").ToString();
                }
                else if (RadioOperation == RadioOperationType.UserProfile)
                {
                    return Translate.Translate("ProfileFiles").ToString();
                }
                else
                {
                    return string.Empty;
                }

            }
        }

        public bool IsRadioOperationFocused
        {
            get
            {
                return _isRadioOperationFocused;
            }
            // Focus drives the refresh timer: true starts it, false stops it.
            set
            {
                _isRadioOperationFocused = value;

                if (value)
                {
                    refreshtimer.Start();
                }
                else
                {
                    refreshtimer.Stop();
                }
            }
        }

        /// <summary>
        /// False only when exactly one personality is selected and at least one of its systems is
        /// hidden; no selection or several selections give true. The single selected item must be a
        /// PersonalityModel for the cast to work.
        /// </summary>
        public bool IsSecurityKeyValidated
        {
            get
            {
                if (SelectedPersToWrite != null && SelectedPersToWrite.Count == 1)
                {
                    foreach (SystemModel system in (SelectedPersToWrite[0] as PersonalityModel).SystemsList)
                    {
                        if (system.IsHidden)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        public IDockAwareWindowManagers WindowManager
        {
            get { return _windowManagersForFriendlyNamePopUp; }
            set { _windowManagersForFriendlyNamePopUp = value; }
        }

        #region Events

        public event EventHandler PersonalityListChanged;
        /// <summary>
        /// The handler is copied to a local before the null check so that an unsubscribe between
        /// check and call cannot leave a null delegate to invoke.
        /// </summary>
        protected void raise_PersonalityListChanged(object sender, EventArgs e)
        {
            EventHandler event_ = this.PersonalityListChanged;
            if (event_ != null)
            {
                event_(sender, e);
            }
        }

        public event EventHandler FreqErrorClicked;
        protected void raise_FreqErrorClicked(object sender, EventArgs e)
        {
            EventHandler event_ = this.FreqErrorClicked;
            if (event_ != null)
            {
                event_(sender, e);
            }
        }
        public event EventHandler VersionReadClicked;
        protected void raise_VersionReadClicked(object sender, EventArgs e)
        {
            EventHandler event_ = this.VersionReadClicked;
            if (event_ != null)
            {
                event_(sender, e);
            }
        }

        public event RadioScreenUpdateDelegate RadioScreenUpdated;
        public event RadioOperationChangedDelegate RadioOperationChanged;
        /// <summary>
        /// The attribute asks for the bool to be marshaled as a single byte when the delegate
        /// crosses into unmanaged code.
        /// </summary>
        protected void raise_RadioOperationChanged(object sender, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            RadioOperationChangedDelegate event_ = this.RadioOperationChanged;
            if (event_ != null)
            {
                event_(sender, value);
            }
        }
        public event EventHandler ConnectionsChanged;
        protected void raise_ConnectionsChanged(object sender, EventArgs e)
        {
            EventHandler event_ = this.ConnectionsChanged;
            if (event_ != null)
            {
                event_(sender, e);
            }
        }

        #endregion

        #region Export Override Methods

        /// <summary>
        /// Checks if operation to add have same name or 
        /// same first 16 chars as any  name already present
        /// </summary>
        private bool IsOKToAddForExport(string nameToAdd, List<string> listForAddition)
        {
            // Names are compared on their first 16 characters, ignoring case under the current
            // culture; for example "RadioProfileNorth1" and "radioprofilenorth2" both shorten to
            // "RadioProfileNort" and count as duplicates. An empty list gives true.
            bool isOkToAdd = true;
            string trimmedNameToAdd;
            if (nameToAdd.Length > 16)
            {
                trimmedNameToAdd = nameToAdd.Substring(0, 16);
            }
            else
            {
                trimmedNameToAdd = nameToAdd;
            }


            string trimmed;

            foreach (string s in listForAddition)
            {
                if (s.Length > 16)
                {
                    trimmed = s.Substring(0, 16);
                }
                else
                {
                    trimmed = s;
                }

                if (String.Compare(trimmedNameToAdd, trimmed, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    // The message box is the left operand, so it is shown for every duplicate; the
                    // trailing "&& isOkToAdd" keeps an earlier No, so any single No makes the
                    // result false.
                    isOkToAdd = (ConnectionManager.ShowMessageBox(string.Format("Duplicate name, '{0}', detected in Export list, only one of these files will be exported. Allow overwrite?", trimmedNameToAdd),
                        Translate.Translate("RPM2Header").ToString(), MessageBoxButton.YesNo)
                        != MessageBoxResult.No) && isOkToAdd;
                }
            }

            return isOkToAdd;
        }

        private void ReportExportSuccess(string msg)
        {
            ConnectionManager.ShowMessageBox(msg, "Export Complete", MessageBoxButton.OK);
            // The handler removes itself after showing one message, so each subscription reports
            // just one export; removal works because the new delegate has the same target and
            // method.
            ConnectionManager.NotifyExportSuccess -= new Action<string>(ReportExportSuccess); 
        }
        #endregion

        #region GPS and RNI Methods
        /// <summary>
        /// Expects text of the form "label=low-high": low lies between the first '=' and the first
        /// '-', and high runs from after that '-' to the end, minus trailing characters with code
        /// 28. For "Band=136.0-174.0", '=' is at 4 and '-' at 10, giving low "136.0" and high
        /// "174.0". With no '=', low starts at index 0; with no '-', the Substring calls throw.
        /// </summary>
        private Tuple<string, string> ExtractHighAndLowFreqsForPersBand(string bandStr)
        {
            int lowerStart;
            int lowerEnd;
            int upperLen;
            char[] bandChars;

            lowerStart = bandStr.IndexOf("=");
            lowerEnd = bandStr.IndexOf("-");

            upperLen = bandStr.Length;

            bandChars = bandStr.ToCharArray();
            var i = bandChars.Length - 1;
            if (i >= 0)
            {
                // The cast keeps only the low 8 bits of each char, and each trailing match
                // shortens the length used for the high value by one.
                while ((sbyte)bandChars[i] == 28)
                {
                    upperLen--;
                    i--;

                    // Stops at the first character, so a string made only of such characters does
                    // not index below zero.
                    if (i < 0) break;
                }
            }
            
            // Both parts are trimmed, so spaces around '=' or '-' do not end up in the returned
            // values.
            string low = bandStr.Substring(lowerStart + 1, lowerEnd - lowerStart - 1).Trim();
            string high = bandStr.Substring(lowerEnd + 1, upperLen - lowerEnd - 1).Trim();

            return new Tuple<string, string>(low, high);
        }
        #endregion
    }
}
