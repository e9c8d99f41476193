/*
 * Holds the wireless LAN settings of a personality and checks them as they change. Most setters
 * store the value and then call a matching Validate method, which clears that property's error
 * and, when a rule is broken, sets it again through SetDataError with a translated message and a
 * control name. Every Validate method does nothing until CurrentPersonalityModel is set. Changing
 * SecurityType first rewrites dependent fields with type defaults and then re-validates them, and
 * changing AccessMode refills the editable WMM items from their default counterparts.
 * RunBusinessRule re-runs the validators as a batch, and AssignReferenceOnID wires and checks the
 * WMM child items.
 */
using System;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_Model
{
    public class WLANConfigModel : OptionsBase
    {
        #region Fields

        /// <summary>
        /// Setters write these fields and then validate, while SetDefaultValues and
        /// UpdateDefaultValuesForSecurityType write them directly, so no validator runs for those
        /// writes.
        /// </summary>
        private bool _wLanEnabled;
        private bool _wLanPowerUpState;
        private string _securityType;
        private string _securityMode;
        private string _radiusIpAddr0;
        private string _radiusIpAddr1;
        private string _radiusIpAddr2;
        private string _radiusIpAddr3;
        private string _radiusPort;
        private string _secretPassPhrase;
        private string _encryptionMode;
        private string _accessMode;
        private string _channelType;
        private int _channelNumber;
        private string _sSID;
        private int _noOfStations;
        private bool _shortGI;
        private bool _greenfield;
        private bool _preamble;
        private bool _hiddenSSID;
        private WlanCountryCode _selectedCountrycode;
        private bool _wmmEnabled;
        private bool _wmmPowerSaveEnabled;
        private string _accessPointConfig;
        /// <summary>
        /// Holds both editable WMM items and default template items, told apart by
        /// IsDefaultWMMOptions; UpdateWMMBasedOnMode reads both kinds from this one collection.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _wmmOptionItems;
        /// <summary>
        /// Kept apart from _wmmOptionItems; the WMM refresh in this class takes its templates from
        /// _wmmOptionItems, not from here.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _defaultWmmOptionItems;
        private ChildDataElementModel _wmmOptionItemA;
        private ChildDataElementModel _wmmOptionItemB;
        private ChildDataElementModel _wmmOptionItemC;
        private ChildDataElementModel _wmmOptionItemD;
        #endregion

        #region Constructor

        public WLANConfigModel()
        {
            // SetDefaultValues fills the backing fields directly rather than through the setters,
            // so no validator runs from here.
            ElementName = "Wireless LAN Configuration";
            SetDefaultValues();
        }

        #endregion

        #region Properties

        [CompareProperty("Enabled", 1)]
        [DefaultValue(false)]
        public bool WLanEnabled
        {
            get
            {
                return _wLanEnabled;
            }
            set
            {
                _wLanEnabled = value;
            }
        }

        [CompareProperty("Power Up State Saved", 25)]
        [DefaultValue(false)]
        public bool WLanPowerUpState
        {
            get
            {
                return _wLanPowerUpState;
            }
            set
            {
                _wLanPowerUpState = value;
            }
        }

        [CompareProperty("Security Type", 2)]
        [DefaultValue("Personal")]
        public string SecurityType
        {
            get { return _securityType; }
            set
            {
                _securityType = value;                
                // Defaults are rewritten before validating so the checks below see the values that
                // belong to the new type; switching to Enterprise fills the four RADIUS octets and
                // the port before ValidateRadiusPort and the address checks run.
                UpdateDefaultValuesForSecurityType();                
                // Each field whose rule depends on the security type is re-checked here, because a
                // type change can raise or clear its error without that field being set.
                ValidateRadiusPort();
                ValidateSecretPassphrase();
                ValidateSecurityMode();
                ValidateRadiusIpAddr0();
                ValidateRadiusIpAddr1();
                ValidateRadiusIpAddr2();
                ValidateRadiusIpAddr3();
            }
        }

        [CompareProperty("Security Mode", 3)]
        [DefaultValue("WPA2")]
        [Field(FieldName = "Security Mode", SupportedRadios = ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200W | ErrorHandlingForRadios.XL200M | ErrorHandlingForRadios.XL200 | ErrorHandlingForRadios.XG100M_XG100P)]
        public string SecurityMode
        {
            get { return _securityMode; }
            set
            {
                _securityMode = value;                
                ValidateSecurityMode();
            }
        }

        /// <summary>
        /// Each of the four RADIUS properties holds one octet of the server address as text,
        /// checked on its own by ValidateIpAddress.
        /// </summary>
        [CompareProperty("Radius Ip Address 0", 4)]
        [DefaultValue("")]
        [Field(FieldName = "Radius Ip Address 0", SupportedRadios = ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200W | ErrorHandlingForRadios.XL200M | ErrorHandlingForRadios.XL200 | ErrorHandlingForRadios.XG100M_XG100P)]
        public string RadiusIpAddr0
        {
            get { return _radiusIpAddr0; }
            set
            {
                _radiusIpAddr0 = value;                
                ValidateRadiusIpAddr0();
            }
        }

        [CompareProperty("Radius Ip Address 1", 5)]
        [DefaultValue("")]
        [Field(FieldName = "Radius Ip Address 1", SupportedRadios = ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200W | ErrorHandlingForRadios.XL200M | ErrorHandlingForRadios.XL200 | ErrorHandlingForRadios.XG100M_XG100P)]
        public string RadiusIpAddr1
        {
            get { return _radiusIpAddr1; }
            set
            {
                _radiusIpAddr1 = value;                
                ValidateRadiusIpAddr1();
            }
        }

        [CompareProperty("Radius Ip Address 2", 6)]
        [DefaultValue("")]
        [Field(FieldName = "Radius Ip Address 2", SupportedRadios = ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200W | ErrorHandlingForRadios.XL200M | ErrorHandlingForRadios.XL200 | ErrorHandlingForRadios.XG100M_XG100P)]
        public string RadiusIpAddr2
        {
            get { return _radiusIpAddr2; }
            set
            {
                _radiusIpAddr2 = value;                
                ValidateRadiusIpAddr2();
            }
        }

        [CompareProperty("Radius Ip Address 3", 7)]
        [DefaultValue("")]
        [Field(FieldName = "Radius Ip Address 3", SupportedRadios = ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200W | ErrorHandlingForRadios.XL200M | ErrorHandlingForRadios.XL200 | ErrorHandlingForRadios.XG100M_XG100P)]
        public string RadiusIpAddr3
        {
            get { return _radiusIpAddr3; }
            set
            {
                _radiusIpAddr3 = value;                
                ValidateRadiusIpAddr3();
            }
        }

        /// <summary>
        /// Held as text; its range is checked in ValidateRadiusPort, and only under the Enterprise
        /// type.
        /// </summary>
        [CompareProperty("Radius Port Number", 8)]
        [DefaultValue("")]
        [Field(FieldName = "Radius Port", SupportedRadios = ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200W | ErrorHandlingForRadios.XL200M | ErrorHandlingForRadios.XL200 | ErrorHandlingForRadios.XG100M_XG100P)]
        public string RadiusPort
        {
            get { return _radiusPort; }
            set
            {
                _radiusPort = value;                
                ValidateRadiusPort();
            }
        }

        [CompareProperty("Secret Passphrase", 9)]
        [DefaultValue("Jalvelin Radio XL200")]
        [Field(FieldName = "Secret Passphrase", SupportedRadios = ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200W | ErrorHandlingForRadios.XL200M | ErrorHandlingForRadios.XL200 | ErrorHandlingForRadios.XG100M_XG100P)]
        public string SecretPassPhrase
        {
            get { return _secretPassPhrase; }
            set
            {
                _secretPassPhrase = value;                
                ValidateSecretPassphrase();
            }
        }

        /// <summary>
        /// Has no validator; besides this setter it changes only through
        /// UpdateDefaultValuesForSecurityType when SecurityType is set.
        /// </summary>
        [CompareProperty("Encryption Mode", 10)]
        [DefaultValue("CCMP")]
        public string EncryptionMode
        {
            get
            {
                return _encryptionMode;
            }

            set
            {
                _encryptionMode = value;
            }
        }

        [CompareProperty("Mode", 11)]
        [DefaultValue("N")]
        public string AccessMode
        {
            get { return _accessMode; }
            set
            {
                _accessMode = value;
                // Refreshes the WMM items for the new mode before the channel check, which depends
                // on the mode as well.
                ValidateAccessMode();
                ValidateAllowedChannel();
            }
        }
                 
        [CompareProperty("Channel Type", 13)]
        [DefaultValue( "Auto")]
        [Field(FieldName = "Channel Type", SupportedRadios = ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200W | ErrorHandlingForRadios.XL200M | ErrorHandlingForRadios.XL200 | ErrorHandlingForRadios.XG100P | ErrorHandlingForRadios.XG100M)]
        public string ChannelType
        {
            get { return _channelType; }
            set
            {
                _channelType = value;
                // Channel type and number are validated together, so changing either clears and
                // re-checks both errors.
                ValidateAllowedChannel();
            }
        }

        [CompareProperty("Channel Number", 14)]
        [DefaultValue(0)]
        [Field(FieldName = "Channel Number", SupportedRadios = ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200W | ErrorHandlingForRadios.XL200M | ErrorHandlingForRadios.XL200 | ErrorHandlingForRadios.XG100P | ErrorHandlingForRadios.XG100M)]
        public int ChannelNumber
        {
            get { return _channelNumber; }
            set
            {
                _channelNumber = value;
                ValidateAllowedChannel();
            }
        }

        [CompareProperty("SSID", 15)]
        [DefaultValue("JalvelinWifiRouter")]
        [Field(FieldName = "SSID", SupportedRadios = ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200W | ErrorHandlingForRadios.XL200M | ErrorHandlingForRadios.XL200 | ErrorHandlingForRadios.XG100M_XG100P)]
        public string SSID
        {
            get { return _sSID; }
            set
            {
                _sSID = value;
                ValidateSSID();
            }
        }

        [CompareProperty("Number Of Stations", 16)]
        [DefaultValue(5)]
        public int NoOfStations
        {
            get { return _noOfStations; }
            set { _noOfStations = value; }
        }

        [CompareProperty("Short Guard Interval", 17)]
        [DefaultValue(true)]
        public bool ShortGI
        {
            get
            {
                return _shortGI;
            }

            set
            {
                _shortGI = value;
            }
        }

        [CompareProperty("Greenfield", 18)]
        [DefaultValue(true)]
        public bool Greenfield
        {
            get
            {
                return _greenfield;
            }

            set
            {
                _greenfield = value;
            }
        }

        [CompareProperty("Preamble", 19)]
        [DefaultValue(false)]
        public bool Preamble
        {
            get
            {
                return _preamble;
            }

            set
            {
                _preamble = value;
            }
        }

        [CompareProperty("Hidden SSID", 20)]
        [DefaultValue(false)]
        public bool HiddenSSID
        {
            get { return _hiddenSSID; }
            set
            {
                _hiddenSSID = value;
            }
        }

        [CompareProperty("Country Name", 21)]
        [DefaultValue(WlanCountryCode.USA)]
        public WlanCountryCode SelectedCountrycode
        {
            get
            {
                return _selectedCountrycode;
            }

            set
            {
                _selectedCountrycode = value;
            }
        }
        
        [CompareProperty("WMM Enabled", 22)]
        [DefaultValue(true)]
        public bool WmmEnabled
        {
            get
            {
                return _wmmEnabled;
            }

            set
            {
                _wmmEnabled = value;
            }
        }
                
        [CompareProperty("WMM Power Save", 23)]
        [DefaultValue(false)]
        public bool WmmPowerSaveEnabled
        {
            get
            {
                return _wmmPowerSaveEnabled;
            }

            set
            {
                _wmmPowerSaveEnabled = value;
            }
        }
        
        [DefaultValue("Access Point Configuration 1")]
        public string AccessPointConfig
        {
            get
            {
                return _accessPointConfig;
            }

            set
            {
                _accessPointConfig = value;
            }
        }
                      
        /// <summary>
        /// Replacing the collection runs no refresh or wiring; AssignReferenceOnID and
        /// UpdateWMMBasedOnMode work on whatever collection is set when they are called.
        /// </summary>
        [CompareProperty("WMM Settings", 24, false, "", "AcOption")]
        public ObservableCollection<ChildDataElementModel> WmmOptionItems
        {
            get
            {
                return _wmmOptionItems;
            }

            set
            {
                _wmmOptionItems = value;
            }
        }

        public ObservableCollection<ChildDataElementModel> DefaultWmmOptionItems
        {
            get
            {
                return _defaultWmmOptionItems;
            }

            set
            {
                _defaultWmmOptionItems = value;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Passes the property name used as the error key and the control name the error is
        /// attached to; the other three octet validators follow the same pattern.
        /// </summary>
        public void ValidateRadiusIpAddr0()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIpAddress(_radiusIpAddr0, "RadiusIpAddr0", "txtRadiusIpAddr0");
            }
        }
        
        public void ValidateRadiusIpAddr1()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIpAddress(_radiusIpAddr1, "RadiusIpAddr1", "txtRadiusIpAddr1");
            }
        }
        
        public void ValidateRadiusIpAddr2()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIpAddress(_radiusIpAddr2, "RadiusIpAddr2", "txtRadiusIpAddr2");
            }
        }
        
        public void ValidateRadiusIpAddr3()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIpAddress(_radiusIpAddr3, "RadiusIpAddr3", "txtRadiusIpAddr3");
            }
        }
       
        /// <summary>
        /// Checks one RADIUS octet only when the security type is "Enterprise"; under any other
        /// type the old error is removed and none is set. An empty or non-numeric value fails at
        /// once and returns, so the number conversion below only sees text that passed the numeric
        /// check.
        /// </summary>
        private void ValidateIpAddress(string value, string property, string contrlName)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(property);
                if (_securityType == "Enterprise")
                {
                    if (string.IsNullOrEmpty(value) || !BRule.ValidateOnlyNumerics(value))
                    {
                        SetDataError(property, Translate.Translate("AddressValidRange").ToString(), contrlName);
                        return;
                    }

                    var addr = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(value));

                    if ((addr < 0 || addr > 255) && _securityType == "Enterprise")
                    {
                        SetDataError(property, Translate.Translate("AddressValidRange").ToString(), contrlName);
                    }
                }
            }
        }

        /// <summary>
        /// Requires a port only under "Enterprise"; for other types this just removes the old
        /// RadiusPort error.
        /// </summary>
        public void ValidateRadiusPort()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("RadiusPort");
                if (_securityType == "Enterprise")
                {
                    if (_radiusPort == null || _radiusPort == string.Empty)
                    {
                        // An empty port returns early with the same message as an out-of-range
                        // port.
                        SetDataError("RadiusPort", Translate.Translate("PortRange").ToString(), "txtRadiusPort");
                        return;
                    }

                    if (_radiusPort != null && _radiusPort != string.Empty)
                    {
                        // Range checking is left to BRule.ValidateRange with bounds 0 and 65535;
                        // "1812" passes, "70000" is reported.
                        if (!BRule.ValidateRange(_radiusPort, 0, 65535))
                        {
                            SetDataError("RadiusPort", Translate.Translate("PortRange").ToString(), "txtRadiusPort");
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Skipped entirely when the security type is "None"; otherwise a language failure is
        /// reported first and returns, so the length error never overwrites it.
        /// </summary>
        public void ValidateSecretPassphrase()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SecretPassPhrase");
                if (!CommonFunctionalities.IsInSupportedLanguage(_secretPassPhrase) && _securityType != "None")
                {
                    SetDataError("SecretPassPhrase", Translate.Translate("ToCheckLanguage").ToString(), "txtSecretPassphrase");
                    return;
                }

                // Length must lie from 8 to 64 characters: a 7-character passphrase is reported,
                // an 8-character one passes, and so does one of exactly 64.
                if (string.IsNullOrEmpty(_secretPassPhrase) || _secretPassPhrase.Length > 64 || _secretPassPhrase.Length < 8)
                {
                    if (_securityType != "None" && _securityType != "None")
                    {
                        SetDataError("SecretPassPhrase", string.Format(Translate.Translate("WlanSecretPassPhraseErr").ToString()), "txtSecretPassphrase");
                    }
                }
            }
        }
        
        /// <summary>
        /// Applies whatever the security type, unlike the RADIUS and passphrase checks; at most one
        /// error is set, checked in order language, blank, then ampersand.
        /// </summary>
        public void ValidateSSID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SSID");

                if (!CommonFunctionalities.IsInSupportedLanguage(_sSID))
                {
                    SetDataError("SSID", Translate.Translate("ToCheckLanguage").ToString(), "txtSSID");
                    return;
                }

                // Whitespace-only text counts as blank because of the Trim, so "   " is reported.
                if (string.IsNullOrEmpty(_sSID) || _sSID.Trim().Length < 1)
                {
                    SetDataError("SSID", string.Format(Translate.Translate("WlanSSIDErr").ToString()), "txtSSID");
                    return;
                }

                // An SSID such as "a&b" is reported even though it passed the language and blank
                // checks.
                if (_sSID.Contains("&"))
                {
                    SetDataError("SSID", string.Format(Translate.Translate("WlanSSIDCharErr").ToString()), "txtSSID");
                }
            }
        }
        
        public void ValidateSecurityMode()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SecurityMode");

                // "WPA" is reported under every security type; an empty mode is reported unless
                // the type is "None", so Personal with an empty mode is an error.
                if (_securityMode =="WPA" || (string.IsNullOrEmpty(_securityMode) && _securityType != "None"))
                {
                    SetDataError("SecurityMode", string.Format(Translate.Translate("ValidSecurityMode").ToString()), "cmbSecurityMode");
                }
            }
        }

        /// <summary>
        /// The three branches stack rather than exclude each other. "None" clears the security and
        /// encryption modes, the RADIUS octets and the port. "Personal" clears the RADIUS fields,
        /// then sets mode "WPA2", encryption "CCMP" and a default passphrase only if the current
        /// one is empty. "Enterprise" gets the same mode, encryption and passphrase fill, then
        /// RADIUS octets, port and passphrase below. Any other type string leaves all fields as
        /// they were.
        /// </summary>
        public void UpdateDefaultValuesForSecurityType()
        {
            if (CurrentPersonalityModel != null)
            {
                if (_securityType == "None" || _securityType == "Personal")
                {
                    _securityMode = string.Empty;
                    _radiusIpAddr0 = string.Empty;
                    _radiusIpAddr1 = string.Empty;
                    _radiusIpAddr2 = string.Empty;
                    _radiusIpAddr3 = string.Empty;
                    _radiusPort = string.Empty;
                }
                // Runs after the clearing step, so for "Personal" the security mode cleared above
                // ends as "WPA2".
                if (_securityType == "Personal" || _securityType == "Enterprise")
                {
                    _securityMode = "WPA2";
                    if (string.IsNullOrEmpty(_secretPassPhrase))
                    {
                        _secretPassPhrase = "Jalvelin Radio XL200";
                    }
                    _encryptionMode = "CCMP";
                }
                if (_securityType == "None")
                {
                    _securityMode = string.Empty;
                    _encryptionMode = string.Empty;
                }
                else if (_securityType == "Enterprise")
                {
                    _radiusIpAddr0 = "127";
                    _radiusIpAddr1 = "0";
                    _radiusIpAddr2 = "0";
                    _radiusIpAddr3 = "1";
                    _radiusPort = "1812";
                    _secretPassPhrase = "Jalvelin Radio XL200";
                }
            }
        }

        /// <summary>
        /// The WMM refresh is tied to the personality model being attached, like the other
        /// validators.
        /// </summary>
        public void ValidateAccessMode()
        {
            if (CurrentPersonalityModel != null)
            {
                UpdateWMMBasedOnMode();
            }
        }
        
        /// <summary>
        /// Applies only when the access mode is not "N"; under "N" both channel errors are removed
        /// and nothing is set.
        /// </summary>
        public void ValidateAllowedChannel()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ChannelNumber");
                RemoveError("ChannelType");

                if (!_accessMode.Equals("N"))
                {
                    // With mode "G", type "Manual" and channel 36, the number error is set and the
                    // type check is skipped; channel 14 or lower passes.
                    if (_channelType.Equals("Manual") && _channelNumber > 14)
                    {
                        SetDataError("ChannelNumber", string.Format(Translate.Translate("WlanChanNumErr").ToString()), "cmbChannelNumber");
                        return;
                    }

                    // Reached only when the number check did not return, so a mode other than "N"
                    // with "Auto-5GHz" reports the type.
                    if (_channelType.Equals("Auto-5GHz"))
                    {
                        SetDataError("ChannelType", string.Format(Translate.Translate("WlanChanTypeErr").ToString()), "cmbChannelType");
                    }
                }
            }
        }

        /// <summary>
        /// Values match the DefaultValue attributes on the properties; base defaults are applied
        /// first so these field values are the last written.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            _wLanEnabled = false;
            _wLanPowerUpState = false;
            _securityType = "Personal";
            _securityMode = "WPA2";
            _radiusIpAddr0 = string.Empty;
            _radiusIpAddr1 = string.Empty;
            _radiusIpAddr2 = string.Empty;
            _radiusIpAddr3 = string.Empty;
            _radiusPort = string.Empty;
            _secretPassPhrase = "Jalvelin Radio XL200";
            _encryptionMode = "CCMP";
            _accessMode = "N";
            _channelType = "Auto";
            _channelNumber = 0;
            _sSID = "JalvelinWifiRouter";
            _noOfStations = 5;
            _shortGI = true;
            _greenfield = true;
            _preamble = false;
            _hiddenSSID = false;
            _selectedCountrycode = WlanCountryCode.USA;
            _wmmEnabled = true;
            _wmmPowerSaveEnabled = false;
            _accessPointConfig = "Access Point Configuration 1";
           // All four item fields end up referring to one shared WMMOptionsModel instance.
           _wmmOptionItemC = _wmmOptionItemD = new WMMOptionsModel();
           _wmmOptionItemA = _wmmOptionItemB = _wmmOptionItemC;
            // Both collections start empty, so UpdateWMMBasedOnMode does nothing until items are
            // added.
            _wmmOptionItems = new ObservableCollection<ChildDataElementModel>();
            _defaultWmmOptionItems = new ObservableCollection<ChildDataElementModel>();
        }

        /// <summary>
        /// Runs every field validator after the base rules; the WMM refresh is not part of this
        /// batch and runs only through ValidateAccessMode.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateRadiusIpAddr0();
            ValidateRadiusIpAddr1();
            ValidateRadiusIpAddr2();
            ValidateRadiusIpAddr3();
            ValidateRadiusPort();
            ValidateSecretPassphrase();
            ValidateSSID();
            ValidateSecurityMode();
            ValidateAllowedChannel();
        }

        /// <summary>
        /// For each editable WMM item, finds the default template with the same AcOption and copies
        /// its five values, replacing any template value equal to "Default" with a fallback that
        /// depends on the access mode and category. Nothing changes unless the collection holds at
        /// least one editable and one default item, or when the mode is not "G", "N" or "B". Every
        /// item is cast to WMMOptionsModel, so the collection is expected to hold only that type.
        /// </summary>
        public void UpdateWMMBasedOnMode()
        {
            if ( _wmmOptionItems.Count != 0)
            {
                // Editable items are those with IsDefaultWMMOptions false; the next line collects
                // the templates.
                var wmmItems = _wmmOptionItems.Where(a=> ((WMMOptionsModel)a).IsDefaultWMMOptions == false).ToList();
                var defaultWmmItems = _wmmOptionItems.Where(a => ((WMMOptionsModel)a).IsDefaultWMMOptions == true).ToList();

                if (wmmItems != null && wmmItems.Count != 0 && defaultWmmItems != null && defaultWmmItems.Count != 0)
                {
                    foreach (WMMOptionsModel wmmItem in wmmItems)
                    {
                        // First throws when no template shares the category, so each editable
                        // category needs a default counterpart in the collection.
                        var wmmInList = (WMMOptionsModel)defaultWmmItems.Where(a => ((WMMOptionsModel)a).AcOption == wmmItem.AcOption).First();

                        if (wmmInList != null)
                        {
                            // Modes "G" and "N" share one fallback table.
                            if (_accessMode.Equals("G") || _accessMode.Equals("N"))
                            {
                                if (wmmItem.AcOption == "AC_BK")
                                {
                                    wmmItem.AcOption = "AC_BK";
                                    // If the AC_BK template's CwMax is "Default" the item gets
                                    // "4"; any other template value, such as "6", is copied as it
                                    // is.
                                    wmmItem.CwMax = wmmInList.CwMax != "Default" ? wmmInList.CwMax : "4";
                                    wmmItem.CwMin = wmmInList.CwMin != "Default" ? wmmInList.CwMin : "4";
                                    wmmItem.Aifsn = wmmInList.Aifsn != "Default" ? wmmInList.Aifsn : "7";
                                    wmmItem.Acm = wmmInList.Acm != "Default" ? wmmInList.Acm : "0";
                                    wmmItem.TxOpLimit = wmmInList.TxOpLimit != "Default" ? wmmInList.TxOpLimit : "0";
                                }
                                else if (wmmItem.AcOption == "AC_BE")
                                {
                                    wmmItem.AcOption = "AC_BE";
                                    wmmItem.CwMax = wmmInList.CwMax != "Default" ? wmmInList.CwMax : "10";
                                    wmmItem.CwMin = wmmInList.CwMin != "Default" ? wmmInList.CwMin : "4";
                                    wmmItem.Aifsn = wmmInList.Aifsn != "Default" ? wmmInList.Aifsn : "3";
                                    wmmItem.Acm = wmmInList.Acm != "Default" ? wmmInList.Acm : "0";
                                    wmmItem.TxOpLimit = wmmInList.TxOpLimit != "Default" ? wmmInList.TxOpLimit : "0";
                                }
                                else if (wmmItem.AcOption == "AC_VI")
                                {
                                    wmmItem.AcOption = "AC_VI";
                                    wmmItem.CwMax = wmmInList.CwMax != "Default" ? wmmInList.CwMax : "4";
                                    wmmItem.CwMin = wmmInList.CwMin != "Default" ? wmmInList.CwMin : "3";
                                    wmmItem.Aifsn = wmmInList.Aifsn != "Default" ? wmmInList.Aifsn : "2";
                                    wmmItem.Acm = wmmInList.Acm != "Default" ? wmmInList.Acm : "0";
                                    wmmItem.TxOpLimit = wmmInList.TxOpLimit != "Default" ? wmmInList.TxOpLimit : "94";
                                }
                                else if (wmmItem.AcOption == "AC_VO")
                                {
                                    wmmItem.AcOption = "AC_VO";
                                    wmmItem.CwMax = wmmInList.CwMax != "Default" ? wmmInList.CwMax : "3";
                                    wmmItem.CwMin = wmmInList.CwMin != "Default" ? wmmInList.CwMin : "2";
                                    wmmItem.Aifsn = wmmInList.Aifsn != "Default" ? wmmInList.Aifsn : "2";
                                    wmmItem.Acm = wmmInList.Acm != "Default" ? wmmInList.Acm : "0";
                                    wmmItem.TxOpLimit = wmmInList.TxOpLimit != "Default" ? wmmInList.TxOpLimit : "47";
                                }
                            }
                            else if (_accessMode.Equals("B"))
                            {
                                // Mode "B" has its own fallbacks; AC_VI with a template CwMax of
                                // "Default" gets "5" here versus "4" under "G" or "N".
                                if (wmmItem.AcOption == "AC_BK")
                                {
                                    wmmItem.AcOption = "AC_BK";
                                    wmmItem.CwMax = wmmInList.CwMax != "Default" ? wmmInList.CwMax : "10";
                                    wmmItem.CwMin = wmmInList.CwMin != "Default" ? wmmInList.CwMin : "5";
                                    wmmItem.Aifsn = wmmInList.Aifsn != "Default" ? wmmInList.Aifsn : "7";
                                    wmmItem.Acm = wmmInList.Acm != "Default" ? wmmInList.Acm : "0";
                                    wmmItem.TxOpLimit = wmmInList.TxOpLimit != "Default" ? wmmInList.TxOpLimit : "0";
                                }
                                else if (wmmItem.AcOption == "AC_BE")
                                {
                                    wmmItem.AcOption = "AC_BE";
                                    wmmItem.CwMax = wmmInList.CwMax != "Default" ? wmmInList.CwMax : "7";
                                    wmmItem.CwMin = wmmInList.CwMin != "Default" ? wmmInList.CwMin : "5";
                                    wmmItem.Aifsn = wmmInList.Aifsn != "Default" ? wmmInList.Aifsn : "3";
                                    wmmItem.Acm = wmmInList.Acm != "Default" ? wmmInList.Acm : "0";
                                    wmmItem.TxOpLimit = wmmInList.TxOpLimit != "Default" ? wmmInList.TxOpLimit : "0";
                                }
                                else if (wmmItem.AcOption == "AC_VI")
                                {
                                    wmmItem.AcOption = "AC_VI";
                                    wmmItem.CwMax = wmmInList.CwMax != "Default" ? wmmInList.CwMax : "5";
                                    wmmItem.CwMin = wmmInList.CwMin != "Default" ? wmmInList.CwMin : "4";
                                    wmmItem.Aifsn = wmmInList.Aifsn != "Default" ? wmmInList.Aifsn : "2";
                                    wmmItem.Acm = wmmInList.Acm != "Default" ? wmmInList.Acm : "0";
                                    wmmItem.TxOpLimit = wmmInList.TxOpLimit != "Default" ? wmmInList.TxOpLimit : "188";
                                }
                                else if (wmmItem.AcOption == "AC_VO")
                                {
                                    wmmItem.AcOption = "AC_VO";
                                    wmmItem.CwMax = wmmInList.CwMax != "Default" ? wmmInList.CwMax : "4";
                                    wmmItem.CwMin = wmmInList.CwMin != "Default" ? wmmInList.CwMin : "3";
                                    wmmItem.Aifsn = wmmInList.Aifsn != "Default" ? wmmInList.Aifsn : "2";
                                    wmmItem.Acm = wmmInList.Acm != "Default" ? wmmInList.Acm : "0";
                                    wmmItem.TxOpLimit = wmmInList.TxOpLimit != "Default" ? wmmInList.TxOpLimit : "102";
                                }
                            }
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Wires each WMM item to this model and its personality before recursing into it and
        /// running its rules, so each child's rules run only after its references are set.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            foreach (ChildDataElementModel defaultItem in WmmOptionItems)
            {
                defaultItem.CurrentPersonalityModel = CurrentPersonalityModel;
                defaultItem.ParentModel = this;
                defaultItem.AssignReferenceOnID();
                defaultItem.RunBusinessRule();
            }
        }
        #endregion
    }
}
