/*
 * Presents one wireless LAN configuration as bindable properties over a WLANConfigModel that the
 * constructor creates through CurrentPersonalityModel.CreateOption and never replaces. Most
 * getters reload their private field from that model, and most setters write both the field and
 * the model and then raise change notifications for themselves and for dependent properties, so
 * the model holds the values and the fields act as caches. Security type decides which security
 * modes, encryption mode and RADIUS fields apply, and access mode decides the channel lists and
 * the WMM access-category defaults. PrepareDefaultWMMOptions must fill the four default WMM
 * entries before InitDefaultValues runs, because UpdateWMMBasedOnMode indexes them by position.
 * Dispose and ViewModelDeactivate release the event-aggregator subscriptions.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Yaml.Serialization;
using RPM2_Model;
using RPM2_Utilities;
using System.Collections.Generic;

namespace RPM2_ViewModel
{
    /// <summary>
    /// View model for the wireless LAN options screen, with ErrorModelBase providing change
    /// notification, the error panel fields, the event aggregator and disposal.
    /// </summary>
    [DefaultMember("Item")]
    public class WLANConfigOptionsViewModel : ErrorModelBase
    {
        #region Variable and Constructor Declaration
        private bool _wLanEnabled;
        private bool _wLanPowerUpState;
        private string _securityType;
        private string _securityMode;
        private bool _securityModePassEnabled;
        private string _radiusIP0;
        private string _radiusIP1;
        private string _radiusIP2;
        private string _radiusIP3;
        private string _radiusPort;
        private bool _radiusIpPortEnabled;
        private string _secretPassPhrase;
        private string _encryptionMode;
        private string _accessMode;
        private string _channelType;
        private int _channelNumber;
        private List<string> _channelNumberList;
        private string _ssid;
        private int _noOfStations;
        private bool _shortGI;
        private bool _greenfield;
        private bool _preamble;
        private bool _hiddenSSID;
        private ObservableCollection<WlanCountryCode> _countryCodeList;
        private WlanCountryCode _selectedCountrycode;
        private bool _wmmEnabled;
        private bool _wmmPowerSaveEnabled;
        private ObservableCollection<WMMOptions> _wmmOptionItems;
        /// <summary>
        /// Four WMMOptions objects created once in the constructor and reused by each
        /// UpdateWMMBasedOnMode call, which overwrites their values and adds them back to
        /// _wmmOptionItems in the order A, B, C, D.
        /// </summary>
        private WMMOptions _wmmOptionItemA;
        private WMMOptions _wmmOptionItemB;
        private WMMOptions _wmmOptionItemC;
        private WMMOptions _wmmOptionItemD;
        private string _accessPointConfig;

        /// <summary>
        /// Default entries for the access categories in the order AC_BK, AC_BE, AC_VI, AC_VO, as
        /// built by PrepareDefaultWMMOptions. UpdateWMMBasedOnMode reads them by index 0 to 3, so
        /// the order matters.
        /// </summary>
        private ObservableCollection<WMMOptions> _defaultWmmOptionItems;

        /// <summary>
        /// The model behind every bound property, assigned only in the constructor and exposed
        /// read-only through CurrentWLANConfigModel.
        /// </summary>
        private WLANConfigModel _currentWLANConfigModel;
        public WLANConfigOptionsViewModel()
        {
            try
            {                
                // The logger calls read PersonalityDistributor._currentPersViewModel.Name, so a
                // current personality view model must exist before this view model is built.
                Logger.TraceEnterMethod(Logger.ScreenType.RadioConfig, "WLANConfigOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "WLANConfigOptionsViewModel()");
                _currentWLANConfigModel = CurrentPersonalityModel.CreateOption<WLANConfigModel>(ViewModelEnum.WLANConfigModel);
                // The new option's CurrentPersonalityModel link is cleared right after creation.
                // The same object is then registered as CurrentElement, which makes it the element
                // this view model edits.
                _currentWLANConfigModel.CurrentPersonalityModel = null;
                CurrentElement = _currentWLANConfigModel;
                Logger.Info(Logger.ScreenType.RadioConfig, "WLANConfigOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "Subscribed WLANConfigOptionsViewModel()");                

                // Only the empty WMM collection and its four reusable items are created here.
                // Defaults are filled later by PrepareDefaultWMMOptions and InitDefaultValues.
                _wmmOptionItems = new ObservableCollection<WMMOptions>();
                _wmmOptionItemA = new WMMOptions();
                _wmmOptionItemB = new WMMOptions();
                _wmmOptionItemC = new WMMOptions();
                _wmmOptionItemD = new WMMOptions();

                Logger.Info(Logger.ScreenType.RadioConfig, "WLANConfigOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "WLANConfigOptionsViewModel is created with Initial Default Values");
                Logger.TraceExitMethod(Logger.ScreenType.RadioConfig, "WLANConfigOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "WLANConfigOptionsViewModel()");
            }
            catch
            {

                // If any step fails, the partly built object runs the base disposal before the
                // exception is rethrown to the caller.
                base.Dispose(true);
                throw;
            }

        }

        /// <summary>
        /// Removes this instance from the event aggregator when one was set. When the aggregator is
        /// null, nothing happens.
        /// </summary>
        private void ReleaseSubscriptions()
        {
            if (_eventAggregator != null)
            {
                _eventAggregator.Unsubscribe(this);
            }
        }

        #endregion

        #region ViewModel Methods

        /// <summary>
        /// Writes only the backing fields, not CurrentWLANConfigModel. Getters that reload from the
        /// model will replace these values on their next read. The fields read directly, such as
        /// _accessMode by ChannelTypeList, ChannelNumberList and UpdateWMMBasedOnMode, keep them.
        /// </summary>
        public void InitDefaultValues()
        {
            _wLanEnabled = false;
            _wLanPowerUpState = false;
            _securityType = "Personal";
            _securityMode = "WPA2";
            _securityModePassEnabled = true; 
            _radiusIP0 = "";
            _radiusIP1 = "";
            _radiusIP2 = "";
            _radiusIP3 = "";
            _radiusPort = "";
            _radiusIpPortEnabled = false; 
            _secretPassPhrase = "<default-passphrase>"; 
            _encryptionMode = "CCMP";
            _accessMode = "N";
            _channelType = "Auto";
            _channelNumber = 0;
            _ssid = "JalvelinWifiRouter"; 
            _noOfStations = 5;
            _shortGI = true;
            _greenfield = true;
            _preamble = false; 
            _hiddenSSID = false;
            _selectedCountrycode = WlanCountryCode.US;
            _wmmEnabled = true;
            _wmmPowerSaveEnabled = false;
            _accessPointConfig = "Access Point Configuration 1";

            // Must follow the assignment of _accessMode above, because the WMM defaults are chosen
            // from it. With "N" the G/N value set is used.
            UpdateWMMBasedOnMode();

        }
       
        /// <summary>
        /// Fills the base error-panel record so that errors are reported against this view model
        /// itself, with an empty child GUID and no child object.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Wireless LAN Configuration";
            _errorPanelFields.Name = "Wireless LAN Configuration";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        /// <summary>
        /// Increments only while the model's count is below 11, so 11 is the highest value this
        /// method produces. For example, 10 becomes 11, and the next call does nothing.
        /// </summary>
        public void NoOfStationsUp()
        {
            if (CurrentWLANConfigModel.NoOfStations < 11)
            {
                CurrentWLANConfigModel.NoOfStations = CurrentWLANConfigModel.NoOfStations + 1;
              
                RaisePropertyChanged("NoOfStations");
            }
        }
        /// <summary>
        /// Decrements only while the count is at least 5. A count of 5 becomes 4, and from 4 the
        /// method does nothing, so 4 is the lowest value it produces from counts of 5 or more.
        /// </summary>
        public void NoOfStationsDown()
        {
            if (CurrentWLANConfigModel.NoOfStations >= 5)
            {
                CurrentWLANConfigModel.NoOfStations = CurrentWLANConfigModel.NoOfStations - 1;
                RaisePropertyChanged("NoOfStations");
            }
        }

        /// <summary>
        /// Linear search of DefaultWmmOptionItems that returns the first entry whose AcOption
        /// matches exactly, or null when none matches. It fails if PrepareDefaultWMMOptions has not
        /// built the list yet.
        /// </summary>
        public WMMOptions GetWMMOptionsValue(string acOption)
        {
            foreach (WMMOptions item in this.DefaultWmmOptionItems)
            {
                if (item.AcOption == acOption)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the default list with four fresh entries. The order AC_BK, AC_BE, AC_VI, AC_VO
        /// is the order UpdateWMMBasedOnMode relies on.
        /// </summary>
        public void PrepareDefaultWMMOptions()
        {
           _defaultWmmOptionItems = new ObservableCollection<WMMOptions>();
                _defaultWmmOptionItems.Add(GetDefaultWMMOptions("AC_BK"));                  
                _defaultWmmOptionItems.Add(GetDefaultWMMOptions("AC_BE"));                  
                _defaultWmmOptionItems.Add(GetDefaultWMMOptions("AC_VI"));                  
                _defaultWmmOptionItems.Add(GetDefaultWMMOptions("AC_VO"));                
            
        }

        /// <summary>
        /// Builds a WMMOptions marked as a default entry for one access category. The two property
        /// assignments happen while _validationFlag is true, and the flag is set back to false
        /// before the object is returned.
        /// </summary>
        public WMMOptions GetDefaultWMMOptions(string acOption)
        {
            WMMOptions wmmOption = new WMMOptions();
            wmmOption._validationFlag = true;
            wmmOption.IsDefaultWMMOptions = true;
            wmmOption.AcOption = acOption;
            wmmOption._validationFlag = false;
            return wmmOption;
        }
        #endregion

        #region ViewModel Properties

       
        public bool WLANEnabled
        {
            get
            {
                _wLanEnabled = (CurrentWLANConfigModel.WLanEnabled ? true : false);
                return _wLanEnabled;
            }
            set
            {
                _wLanEnabled = value;
                CurrentWLANConfigModel.WLanEnabled = value;
                RaisePropertyChanged("WLANEnabled");
            }
        }

        public bool WLANPowerUpState
        {
            get
            {
                _wLanPowerUpState = (CurrentWLANConfigModel.WLanPowerUpState ? true : false);
                return _wLanPowerUpState;
            }
            set
            {
                _wLanPowerUpState = value;
                CurrentWLANConfigModel.WLanPowerUpState = value;
                RaisePropertyChanged("WLANPowerUpState");
            }
        }

        /// <summary>
        /// Derives the two enable flags from the security type. None gives RADIUS off and pass
        /// phrase off, Personal gives RADIUS off and pass phrase on, and Enterprise turns both on.
        /// Any other value leaves both flags unchanged.
        /// </summary>
        public string SecurityType
        {
            get
            {
                // The getter recomputes the flags on every read and raises notifications for them,
                // so the bound controls follow the model's type even when the type was changed
                // without going through the setter.
                _securityType = CurrentWLANConfigModel.SecurityType;
                if (_securityType.Equals("None"))
                {
                    _radiusIpPortEnabled = false;
                }
                else if (_securityType.Equals("Personal"))
                {
                    _radiusIpPortEnabled = false;
                }

                if (_securityType.Equals("Personal"))
                {
                    _securityModePassEnabled = true;
                }else if (_securityType.Equals("Enterprise"))
                {
                    _securityModePassEnabled = true;
                }
           
              

                if (_securityType.Equals("None"))
                {
                    _securityModePassEnabled = false;
                }else if (_securityType.Equals("Enterprise"))
                {
                    _radiusIpPortEnabled = true;
                }

                NotifyOfPropertyChange("RadiusIpPortEnabled");
                NotifyOfPropertyChange("SecurityModePassEnabled");
                return _securityType;
            }
            // The value must not be null, because Equals is called on it. The flag logic matches
            // the getter, and the setter also notifies every property whose list, value or
            // enablement depends on the type.
            set
            {
                _securityType = value;
                CurrentWLANConfigModel.SecurityType = value;
                if (_securityType.Equals("None"))
                {
                    // SecurityModeList is read here for None and Personal, and the result is
                    // discarded.
                    var temp = SecurityModeList;
                    _radiusIpPortEnabled = false;
                }
                else if (_securityType.Equals("Personal"))
                {
                    var temp = SecurityModeList;
                    _radiusIpPortEnabled = false;
                }

                if (_securityType.Equals("Personal"))
                {
                    _securityModePassEnabled = true;
                }
                else if (_securityType.Equals("Enterprise"))
                {
                    _securityModePassEnabled = true;
                }
                if (_securityType.Equals("None"))
                {
                    _securityModePassEnabled = false;
                }
                else if (_securityType.Equals("Enterprise"))
                {
                    _radiusIpPortEnabled = true;
                }
               
                NotifyOfPropertyChange("SecurityMode");
                NotifyOfPropertyChange("SecurityModeList");
                NotifyOfPropertyChange("SecretPassPhrase");               
                NotifyOfPropertyChange("RadiusPort");
                NotifyOfPropertyChange("RadiusIpAddr0");
                NotifyOfPropertyChange("RadiusIpAddr1");
                NotifyOfPropertyChange("RadiusIpAddr2");
                NotifyOfPropertyChange("RadiusIpAddr3");
                NotifyOfPropertyChange("EncryptionMode");
                RaisePropertyChanged("SecurityType");
                NotifyOfPropertyChange("RadiusIpPortEnabled");
                NotifyOfPropertyChange("RadiusIpPortEnabledInfo");                               
                NotifyOfPropertyChange("SecurityModePassEnabled");
                NotifyOfPropertyChange("SecurityModePassEnabledInfo");
                // RadiusIPAddrHasErrors depends on _radiusIpPortEnabled, so its notification comes
                // after the flag has been updated above.
                NotifyOfPropertyChange("RadiusIPAddrHasErrors");
               
            }
        }

        /// <summary>
        /// Setting the mode also picks the encryption mode from the cached _securityType. For
        /// example, Personal with "mixed" gives CCMP and Enterprise with "WPA" gives TKIP. A pair
        /// that matches no branch leaves the encryption mode as it was.
        /// </summary>
        public string SecurityMode
        {
            get
            {
                _securityMode = CurrentWLANConfigModel.SecurityMode;
                return _securityMode;
            }
            set
            {
                _securityMode = value;
                CurrentWLANConfigModel.SecurityMode = value;
                // A null mode is stored in the model but skips the encryption mapping. Until
                // _securityType has been loaded, this mapping cannot run.
                if (_securityMode != null)
                {
                    if(_securityType.Equals("Personal") && _securityMode.Equals("WPA"))
                    {
                        CurrentWLANConfigModel.EncryptionMode = "TKIP";
                    }else if(_securityType.Equals("Personal") && (_securityMode.Equals("WPA2") || _securityMode.Equals("mixed")))
                    {
                        CurrentWLANConfigModel.EncryptionMode = "CCMP"; 
                    }
                    else if (_securityType.Equals("Enterprise") && _securityMode.Equals("WPA"))
                    {
                        CurrentWLANConfigModel.EncryptionMode = "TKIP";
                    }else if (_securityType.Equals("Enterprise") && _securityMode.Equals("WPA2"))
                    {
                        CurrentWLANConfigModel.EncryptionMode = "CCMP";
                    }
                    NotifyOfPropertyChange("EncryptionMode");
                }
                RaisePropertyChanged("SecurityMode");
              
            }
        }

        /// <summary>
        /// Not stored in the model. The SecurityType getter and setter recalculate it, and the Info
        /// property mirrors it for a second binding.
        /// </summary>
        public bool SecurityModePassEnabled
        {
            get
            {
                return _securityModePassEnabled;
            }
            set
            {
                _securityModePassEnabled = value;
                RaisePropertyChanged("SecurityModePassEnabled");
                RaisePropertyChanged("SecurityModePassEnabledInfo");
            }
        }

        public bool SecurityModePassEnabledInfo
        {
            get
            {               
                return _securityModePassEnabled;
            }
           
        }

        public string EncryptionMode
        {
            get
            {
                _encryptionMode = CurrentWLANConfigModel.EncryptionMode;
                return _encryptionMode;
            }
            set
            {
                _encryptionMode = value;
                CurrentWLANConfigModel.EncryptionMode = value;
                RaisePropertyChanged("EncryptionMode");
            }
        }
        
        /// <summary>
        /// Each of the four RADIUS address parts is kept as its own string. Every change also
        /// re-raises RadiusIPAddrHasErrors, so the error state is re-evaluated one part at a time.
        /// </summary>
        public string RadiusIpAddr0
        {
            get
            {
                _radiusIP0 = CurrentWLANConfigModel.RadiusIpAddr0;
                return _radiusIP0;
            }
            set
            {
                _radiusIP0 = value;
                CurrentWLANConfigModel.RadiusIpAddr0 = value;
                RaisePropertyChanged("RadiusIpAddr0");
                NotifyOfPropertyChange("RadiusIPAddrHasErrors");
                
            }
        }

        public string RadiusIpAddr1
        {
            get
            {
                _radiusIP1 = CurrentWLANConfigModel.RadiusIpAddr1;
                return _radiusIP1;
            }
            set
            {
                _radiusIP1 = value;
                CurrentWLANConfigModel.RadiusIpAddr1 = value;
                RaisePropertyChanged("RadiusIpAddr1");
                NotifyOfPropertyChange("RadiusIPAddrHasErrors");
            }
        }

        public string RadiusIpAddr2
        {
            get
            {
                _radiusIP2 = CurrentWLANConfigModel.RadiusIpAddr2;
                return _radiusIP2;
            }
            set
            {
                _radiusIP2 = value;
                CurrentWLANConfigModel.RadiusIpAddr2 = value;
                RaisePropertyChanged("RadiusIpAddr2");
                NotifyOfPropertyChange("RadiusIPAddrHasErrors");
            }
        }
        
        public string RadiusIpAddr3
        {
            get
            {
                _radiusIP3 = CurrentWLANConfigModel.RadiusIpAddr3;
                return _radiusIP3;
            }
            set
            {
                _radiusIP3 = value;
                CurrentWLANConfigModel.RadiusIpAddr3 = value;
                RaisePropertyChanged("RadiusIpAddr3");
                NotifyOfPropertyChange("RadiusIPAddrHasErrors");
            }
        }

        public string RadiusPort
        {
            get
            {
                _radiusPort = CurrentWLANConfigModel.RadiusPort;
                return _radiusPort;
            }
            set
            {
                _radiusPort = value;
                CurrentWLANConfigModel.RadiusPort = value;
                RaisePropertyChanged("RadiusPort");
            }
        }        

        /// <summary>
        /// Like SecurityModePassEnabled, this flag exists only in this view model and is set from
        /// the security type.
        /// </summary>
        public bool RadiusIpPortEnabled
        {
            get
            {
                return  _radiusIpPortEnabled;
            }
            set
            {       
                _radiusIpPortEnabled = value;
                RaisePropertyChanged("RadiusIpPortEnabled");
                RaisePropertyChanged("RadiusIpPortEnabledInfo");               
            }
        }

        public bool RadiusIpPortEnabledInfo
        {
            get
            {
                return _radiusIpPortEnabled;
            }

        }

        /// <summary>
        /// The pass phrase is trimmed before it is stored, so " abc " is saved as "abc". A null
        /// value throws. InComplete is also raised so that completeness is checked again.
        /// </summary>
        public string SecretPassPhrase
        {
            get
            {
                _secretPassPhrase = CurrentWLANConfigModel.SecretPassPhrase;
                return _secretPassPhrase;
            }
            set
            {
                _secretPassPhrase = value.Trim();
                CurrentWLANConfigModel.SecretPassPhrase = _secretPassPhrase;
                RaisePropertyChanged("SecretPassPhrase");
                RaisePropertyChanged("InComplete");
            }
        }

        /// <summary>
        /// The value is upper-cased before it is stored, so "n" becomes "N" and matches the "N"
        /// tests in ChannelTypeList and ChannelNumberList. Those lists and the channel number are
        /// then notified so they rebuild for the new mode.
        /// </summary>
        public string AccessMode
        {
            get
            {
                _accessMode = CurrentWLANConfigModel.AccessMode;
                return _accessMode;
            }
            set
            {
                _accessMode = value.ToUpper();
                CurrentWLANConfigModel.AccessMode = _accessMode;
                NotifyOfPropertyChange("AccessPointConfigList");
                NotifyOfPropertyChange("SecurityModeList");
                NotifyOfPropertyChange("ChannelTypeList");
                NotifyOfPropertyChange("ChannelNumberList");
                NotifyOfPropertyChange("ChannelNumber");

                // The bound WMM list is replaced rather than cleared. It receives a new WMMOptions
                // wrapper for each non-default entry in the model, so the four items that
                // UpdateWMMBasedOnMode added are no longer in WmmOptionItems after this runs.
                _wmmOptionItems = new ObservableCollection<WMMOptions>();
                if (_currentWLANConfigModel.WmmOptionItems.Count > 0)
                {
                    foreach (WMMOptionsModel item in _currentWLANConfigModel.WmmOptionItems)
                    {
                        if (!item.IsDefaultWMMOptions)
                        {
                            _wmmOptionItems.Add(new WMMOptions(item));
                        }
                    }
                }
                NotifyOfPropertyChange("WmmOptionItems");
                RaisePropertyChanged("AccessMode");
            }
        }

        public string ChannelType
        {
            get
            {
                _channelType = CurrentWLANConfigModel.ChannelType;
                return _channelType;
            }
            set
            {
                // Capitalises only the first character and keeps the rest, so "manual" becomes
                // "Manual" and "auto-5GHz" becomes "Auto-5GHz". An empty string throws because
                // Substring(0, 1) has no character to take.
                _channelType = value.Substring(0, 1).ToUpper() + value.Substring(1);
                CurrentWLANConfigModel.ChannelType = _channelType;
                RaisePropertyChanged("ChannelType");
            }
        }

        /// <summary>
        /// Exposed as a string so it can bind to ChannelNumberList. The model stores it as an int.
        /// </summary>
        public string ChannelNumber
        {
            get
            {
                _channelNumber = CurrentWLANConfigModel.ChannelNumber;
                return _channelNumber.ToString();
            }
            set
            {
                if (value != null)
                {
                    // Values outside the list for the current access mode are ignored. For
                    // example, "40" is accepted in mode N but not in mode B. The change is still
                    // raised, so the control re-reads the unchanged model value.
                    if (ChannelNumberList.Contains(value))
                    {
                        
                        _channelNumber = Convert.ToInt32(value);
                        CurrentWLANConfigModel.ChannelNumber = _channelNumber;
                    }
                }
                RaisePropertyChanged("ChannelNumber");
            }
        }
        
        /// <summary>
        /// Trimmed like the pass phrase, and it raises InComplete for the same reason. A null value
        /// throws.
        /// </summary>
        public string SSID
        {
            get
            {
                _ssid = CurrentWLANConfigModel.SSID;
                return _ssid;
            }
            set
            {
                _ssid = value.Trim();
                CurrentWLANConfigModel.SSID = _ssid;
                RaisePropertyChanged("SSID");
                RaisePropertyChanged("InComplete");
            }
        }

        public int NoOfStations
        {
            get
            {
                _noOfStations = CurrentWLANConfigModel.NoOfStations;
                return _noOfStations;
            }
            set
            {
                _noOfStations = value;
                CurrentWLANConfigModel.NoOfStations = value;
                RaisePropertyChanged("NoOfStations");
            }
        }

        public bool ShortGI
        {
            get
            {
                _shortGI = (CurrentWLANConfigModel.ShortGI ? true : false);
                return _shortGI;
            }
            set
            {
                _shortGI = value;
                CurrentWLANConfigModel.ShortGI =  value;
                RaisePropertyChanged("ShortGI");
            }
        }

        public bool Greenfield
        {
            get
            {
                _greenfield = (CurrentWLANConfigModel.Greenfield ? true : false);
                return _greenfield;
            }
            set
            {
                _greenfield = value;
                CurrentWLANConfigModel.Greenfield = value;
                RaisePropertyChanged("Greenfield");
            }
        }

        public bool Preamble
        {
            get
            {
                _preamble = (CurrentWLANConfigModel.Preamble ? true : false);
                return _preamble;
            }
            set
            {
                _preamble = value;
                CurrentWLANConfigModel.Preamble = value;
                RaisePropertyChanged("Preamble");
            }
        }

        public bool HiddenSSID
        {
            get
            {
                _hiddenSSID = (CurrentWLANConfigModel.HiddenSSID ? true : false);
                return _hiddenSSID;
            }
            set
            {
                _hiddenSSID = value;
                CurrentWLANConfigModel.HiddenSSID = value;
                RaisePropertyChanged("HiddenSSID");
            }
        }
        
        /// <summary>
        /// Fixed choices, rebuilt on each read. YamlSerialize Never keeps this and the other
        /// computed lists out of the YAML output.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> SecurityTypeList
        {
            get
            {
                List<string> _securityTypeList = new List<string>();
                _securityTypeList.Add("Enterprise");
                _securityTypeList.Add("Personal");
                _securityTypeList.Add("None");
                return _securityTypeList;
            }
        }
        /// <summary>
        /// Built from the model's security type on each read. Personal offers WPA2 and mixed,
        /// Enterprise offers only WPA2, and any other type, such as None, gives an empty list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> SecurityModeList
        {
            get
            {
                List<string> _securityModeList = new List<string>();
                if (CurrentWLANConfigModel.SecurityType.Equals("Personal"))
                {
                    _securityModeList.Add("WPA2");
                    _securityModeList.Add("mixed");
                }
                else if (CurrentWLANConfigModel.SecurityType.Equals("Enterprise"))
                {
                    _securityModeList.Add("WPA2");
                }
                return _securityModeList;
            }
        }

        public WlanCountryCode SelectedCountryCode
        {
            get
            {
                _selectedCountrycode = CurrentWLANConfigModel.SelectedCountrycode;
                return _selectedCountrycode;
            }
            set
            {
                _selectedCountrycode = value;
                CurrentWLANConfigModel.SelectedCountrycode = value;
                RaisePropertyChanged("SelectedCountryCode");
            }
        }
        /// <summary>
        /// A new collection of all WlanCountryCode values is created on every read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<WlanCountryCode> CountryCodeList
        {
            get
            {
                _countryCodeList = new ObservableCollection<WlanCountryCode>(ToneEncodeOption.EnumToList<WlanCountryCode>());
                return _countryCodeList;
            }
        }
        /// <summary>
        /// Reports a RADIUS address error only while the RADIUS fields are enabled. Each of the
        /// four parts must be non-null, non-empty and parse as an int from 0 to 255. For example,
        /// parts 192, 168, 1, 300 give true because the last part is above 255, and an empty second
        /// part also gives true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool RadiusIPAddrHasErrors
        {
            get
            {
                bool result = false;
                if (_radiusIpPortEnabled!=true)
                {                                       
                    return false;
                }
                

                if (!(CurrentWLANConfigModel.RadiusIpAddr0==String.Empty) && CurrentWLANConfigModel.RadiusIpAddr0 !=null)
                {
                    int oct;
                    // int.TryParse with its default style accepts surrounding white space and a
                    // leading sign, so " 10" and "+5" count as valid parts.
                    if (!int.TryParse(CurrentWLANConfigModel.RadiusIpAddr0, out oct) || oct < 0 || oct > 255)
                    {
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }
                
                if (!(CurrentWLANConfigModel.RadiusIpAddr1==String.Empty) && CurrentWLANConfigModel.RadiusIpAddr1 !=null)
                {
                    int oct1;
                    if (!int.TryParse(CurrentWLANConfigModel.RadiusIpAddr1, out oct1) || oct1 < 0 || oct1 > 255)
                    {
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }
                
                if (!(CurrentWLANConfigModel.RadiusIpAddr2==String.Empty) && CurrentWLANConfigModel.RadiusIpAddr2 !=null)
                {
                    int oct2;
                    if (!int.TryParse(CurrentWLANConfigModel.RadiusIpAddr2, out oct2) || oct2 < 0 || oct2 > 255)
                    {
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }

                if (!(CurrentWLANConfigModel.RadiusIpAddr3==String.Empty) && CurrentWLANConfigModel.RadiusIpAddr3 !=null)
                {
                    int oct3;
                    if (!int.TryParse(CurrentWLANConfigModel.RadiusIpAddr3, out oct3) || oct3 < 0 || oct3 > 255)
                    {
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }
                return result;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> AccessModeList
        {
            get
            {
                List<string> _accessModeList = new List<string>();
                _accessModeList.Add("B");
                _accessModeList.Add("G");
                _accessModeList.Add("N");
                return _accessModeList;
            }
        }

        /// <summary>
        /// Reads the cached _accessMode rather than the model. Auto-5GHz appears between Auto and
        /// Manual only for mode N.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ChannelTypeList
        {
            get
            {
                List<string> _channelTypeList = new List<string>();
                _channelTypeList.Add("Auto");
                if (_accessMode.Equals("N"))
                {
                    _channelTypeList.Add("Auto-5GHz");
                }               
                _channelTypeList.Add("Manual");
                return _channelTypeList;
            }
        }

        /// <summary>
        /// Channels 0 to 14 are always present, which is 15 entries. Mode N adds 15 to 35, the even
        /// numbers 36 to 50, the odd numbers 149 to 161, and 165, for 52 entries in total. The list
        /// is rebuilt into _channelNumberList on every read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ChannelNumberList
        {
            get
            {
                _channelNumberList = new List<string>();
                for (int i = 0; i <= 14; i++)
                {
                    _channelNumberList.Add((i).ToString());
                }
                if (_accessMode.Equals("N"))
                {
                    for (int i = 15; i <= 35; i++)
                    {
                        _channelNumberList.Add((i).ToString());
                    }
                    for (int i = 36; i <= 50; i = i + 2)
                    {
                        _channelNumberList.Add((i).ToString());
                    }                    
                    for (int i = 149; i <= 161; i = i + 2)
                    {
                        _channelNumberList.Add((i).ToString());
                    }
                    _channelNumberList.Add("165");

                }
                return _channelNumberList;
            }
        }

        public bool WmmEnabled
        {
            get
            {
                _wmmEnabled = (CurrentWLANConfigModel.WmmEnabled ? true : false);
                return _wmmEnabled;
            }
            set
            {
                _wmmEnabled = value;
                CurrentWLANConfigModel.WmmEnabled = value;
                RaisePropertyChanged("WmmEnabled");
            }
        }

        public bool WmmPowerSaveEnabled
        {
            get
            {
                _wmmPowerSaveEnabled = (CurrentWLANConfigModel.WmmPowerSaveEnabled ? true : false);
                return _wmmPowerSaveEnabled;
            }
            set
            {
                _wmmPowerSaveEnabled = value;
                CurrentWLANConfigModel.WmmPowerSaveEnabled = value;
                RaisePropertyChanged("WmmPowerSaveEnabled");
                
            }
        }

        /// <summary>
        /// Returns the collection the view binds to. UpdateWMMBasedOnMode refills it in place,
        /// while the AccessMode setter swaps it for a new collection.
        /// </summary>
        public ObservableCollection<WMMOptions> WmmOptionItems
        {
            get { return _wmmOptionItems; }
            set
            {
                _wmmOptionItems = value;
                RaisePropertyChanged("WmmOptionItems");
            }
        }

        /// <summary>
        /// Setting this does not raise a change notification.
        /// </summary>
        public ObservableCollection<WMMOptions> DefaultWmmOptionItems
        {
            get { return _defaultWmmOptionItems; }
            set
            {
                _defaultWmmOptionItems = value;
               
            }
        }
        public WLANConfigModel CurrentWLANConfigModel
        {
            get
            {
                return _currentWLANConfigModel;
            }
        }

        /// <summary>
        /// After the base deactivation, each bound WMM item is deactivated. The bulk unsubscribe
        /// for "WMMOptions" runs only if the list held at least one item, so an empty list skips
        /// it.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            bool activeVMPresent = false;
            foreach (WMMOptions vmOption in WmmOptionItems)
            {                
                vmOption.ViewModelDeactivate(true);
                activeVMPresent = true;
            }
            if (activeVMPresent)
                _eventAggregator.BulkUnSubscribe("WMMOptions");
        }


        /// <summary>
        /// This function will populate Default WMM Option items based on access mode selected
        /// </summary>
        private void UpdateWMMBasedOnMode()
        {

            try
            {
                // Removes items from the end until the collection is empty, so the same collection
                // instance stays bound while its contents are rebuilt.
                while (_wmmOptionItems.Count != 0)
                {
                    _wmmOptionItems.RemoveAt(_wmmOptionItems.Count - 1);
                }


                // G and N share one set of default values and B has its own. For any other mode,
                // no defaults are applied, but the four items are still added below with whatever
                // values they already hold.
                if (_accessMode.Equals("G")  || _accessMode.Equals("N"))
                {
                    string acm = "0";
                    // Arguments follow the SetDefaultWMMOptionValues parameter order: category,
                    // cWMax, cWMin, aIFSN, aCM, txOpLimit, then the item to fill and the stored
                    // default that can override these values.
                    SetDefaultWMMOptionValues("AC_BK", "4", "4", "7", acm, acm, _wmmOptionItemA, _defaultWmmOptionItems[0]);
                    acm = "0";

                    SetDefaultWMMOptionValues("AC_BE", "10", "4", "3", acm, acm, _wmmOptionItemB, _defaultWmmOptionItems[1]);

                    SetDefaultWMMOptionValues("AC_VI", "4", "3", "2", "0", "94", _wmmOptionItemC, _defaultWmmOptionItems[2]);

                    string temp = "2";
                    SetDefaultWMMOptionValues("AC_VO", "3", temp, temp, "0", "47", _wmmOptionItemD, _defaultWmmOptionItems[3]);

                }
                else if (_accessMode.Equals("B"))
                {
                    
                    string acm = "0";
                    SetDefaultWMMOptionValues("AC_BK", "10", "5", "7", acm, acm, _wmmOptionItemA, _defaultWmmOptionItems[0]);

                    acm = "0";
                    SetDefaultWMMOptionValues("AC_BE", "7", "5", "3", acm, acm, _wmmOptionItemB, _defaultWmmOptionItems[1]);
                   
                    SetDefaultWMMOptionValues("AC_VI", "5", "4", "2", "0", "188", _wmmOptionItemC, _defaultWmmOptionItems[2]);

                    SetDefaultWMMOptionValues("AC_VO", "4", "3", "2", "0", "102", _wmmOptionItemD, _defaultWmmOptionItems[3]);

                }
                // The same four objects are added back on every call, in the order BK, BE, VI, VO.
                _wmmOptionItems.Add(_wmmOptionItemA);
                _wmmOptionItems.Add(_wmmOptionItemB);
                _wmmOptionItems.Add(_wmmOptionItemC);
                _wmmOptionItems.Add(_wmmOptionItemD);

                NotifyOfPropertyChange("WmmOptionItems");
                

            }
            catch (Exception ex)
            {
                // The failure is logged with its stack trace and rethrown, so callers such as
                // InitDefaultValues still see it. A missing default entry or a null _accessMode
                // ends up here.
                Logger.Error(Logger.ScreenType.ApplicationLogs, "WLANConfigOptionsViewModel", "UpdateWMMBasedOnMode()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// This function will Set Default WMM Options
        /// </summary>
        private void SetDefaultWMMOptionValues(string acOption, string cWMax, string cWMin, string aIFSN, string aCM, string txOpLimit, WMMOptions wmmOptions, WMMOptions defaultWMM)
        {
            // For each field, a non-empty value in the stored default entry overrides the built-in
            // one. For example, if defaultWMM.CwMax is "" then the passed "4" is used, but if it
            // is "6" then "6" is used. Only the empty string counts as unset.
            txOpLimit = ((defaultWMM.TxOpLimit == "") ? txOpLimit : defaultWMM.TxOpLimit);
            aCM = ((defaultWMM.Acm == "") ? aCM : defaultWMM.Acm);
            aIFSN = ((defaultWMM.Aifsn == "") ? aIFSN : defaultWMM.Aifsn);
            cWMin = ((defaultWMM.CwMin == "") ? cWMin : defaultWMM.CwMin);
            cWMax = ((defaultWMM.CwMax == "") ? cWMax : defaultWMM.CwMax);
            acOption = ((defaultWMM.AcOption == "") ? acOption : defaultWMM.AcOption);
            wmmOptions.SetDefaultValuesForWMMOptions(acOption,cWMax, cWMin, aIFSN, aCM, txOpLimit);
        }

        /// <summary>
        /// On explicit disposal, subscriptions are released first. The finally block makes sure the
        /// base disposal still runs if unsubscribing throws. The finaliser path only calls the base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseSubscriptions();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
      
        #endregion
    }
}
