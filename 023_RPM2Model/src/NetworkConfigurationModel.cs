/*
 * Holds a personality's network configuration option. This covers LTE, SIM and Wi-Fi switches,
 * service and domain names, port numbers kept as strings, and two child collections: Wi-Fi entries
 * and APN entries. Each port setter stores the text and re-validates it through validatePort. That
 * method checks numeric values against the 0–65535 range and keeps the VCH discovery port outside
 * the control-head min–max range. AssignReferenceOnID gives every child the current personality
 * and this parent, then runs the child's rules; SetDefaultValues rebuilds both collections before
 * calling it. On XL-mobile radios AdvancedWifi and CCMEnabled always read true, and setting
 * AdvancedWifi re-runs the rules of every Wi-Fi entry, because their EAP-TLS check reads it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using static RPM2_Utilities.CommonFunctionalities;

namespace RPM2_Model
{
    /// <summary>
    /// Model for Network Configuration View
    /// </summary>
    public class NetworkConfigurationModel : OptionsBase
    {
        #region Private Properties
        private bool _lteEnabled;
        private bool _lteAlwaysOn;
        private string _lteOperator;
        private string _SimSelectOperator;
        private bool _wifiMode;
        private bool _advancedWifi;
        private bool _wifiSuppressMode;
        private string _serviceName;
        private string _discoveryPort;
        private string _protocolPort;
        private string _domain;
        private string _netsacfgPort;
        private string _vchDiscoveryConfigPort;
        private string _controlHeadMinPort;
        private string _controlHeadMaxPort;
        /// <summary>
        /// 0 to 65535 is the full range of TCP/UDP port numbers; validatePort compares parsed port
        /// values against these bounds.
        /// </summary>
        private const int PORT_MIN = 0;
        private const int PORT_MAX = 65535;
        /// <summary>
        /// Children in both collections receive their personality and parent from
        /// AssignReferenceOnID. Wpaitem entries are also cast to NetworkConfigModel in the
        /// AdvancedWifi setter.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _wpaitem;
        private ObservableCollection<ChildDataElementModel> _apnOptionsCollection;
        private bool _isAPNConfigDefaultAdded;
        private bool _ccmEnabled;

        #endregion

        #region Public Properties
        /// <summary>
        /// Public constructor for Network Configuration model
        /// </summary>
        public NetworkConfigurationModel()
        {
            ElementName = "Network Configuration";
            // This is the same enum value that NetworkConfigModel.ValidateProtocol passes to
            // GetOption when it looks this model up.
            OptionType = ViewModelEnum.NetworkConfiguration;
            // SetDefaultValues also creates both collections, which AssignReferenceOnID iterates.
            SetDefaultValues();
        }

        /// <summary>
        /// Service name.
        /// </summary>
        [CompareProperty("Service Name", 5)]
        [DefaultValue("harrisradio")]
        public string ServiceName
        {
            get
            {
                return _serviceName;
            }

            set
            {
                _serviceName = value;

            }
        }

        /// <summary>
        /// Discovery port.
        /// </summary>
        [Field(FieldName = "DiscoveryPort", SupportedRadios = ErrorHandlingForRadios.XLZ)]
        [CompareProperty("Discovery Port", 6)]
        [DefaultValue("4951")]

        public string DiscoveryPort
        {
            get
            {
                return _discoveryPort;
            }

            set
            {
                // The raw text is kept as typed, even when non-numeric; validatePort raises no
                // error for non-numeric text.
                _discoveryPort = value;
                ValidateDiscoveryPort();
            }
        }

        /// <summary>
        /// Network SACFG port.
        /// </summary>
        [Field(FieldName = "NetsaconfigPort", SupportedRadios = ErrorHandlingForRadios.XLZ)]
        [CompareProperty("Network Port", 9)]
        [DefaultValue("18088")]
        public string NetsaconfigPort
        {
            get
            {
                return _netsacfgPort;
            }

            set
            {
                _netsacfgPort = value;
                ValidateNetsaconfigPort();
            }
        }

        /// <summary>
        /// Protocol port.
        /// </summary>
        [Field(FieldName = "ProtocolPort", SupportedRadios = ErrorHandlingForRadios.XLZ)]
        [CompareProperty("Remote Port", 7)]
        [DefaultValue("4951")]
        public string ProtocolPort
        {
            get
            {
                return _protocolPort;
            }

            set
            {
                _protocolPort = value;
                ValidateProtocolPort();
            }
        }

        /// <summary>
        /// VCH discovery config port.
        /// </summary>
        [Field(FieldName = "VchDiscoveryConfigPort", SupportedRadios = ErrorHandlingForRadios.XL)]
        [CompareProperty("Vch Discovery Config Port", 11)]
        [DefaultValue("61010")]

        public string VchDiscoveryConfigPort
        {
            get
            {
                return _vchDiscoveryConfigPort;
            }

            set
            {
                // Validated against the current control-head range as well as the general port
                // range.
                _vchDiscoveryConfigPort = value;
                ValidateVchDiscoveryConfigPort();
            }
        }

        /// <summary>
        /// Control head minimum port.
        /// </summary>
        [Field(FieldName = "ControlHeadMinPort", SupportedRadios = ErrorHandlingForRadios.XL)]
        [CompareProperty("Control Head Min Port", 12)]
        [DefaultValue("61001")]
        public string ControlHeadMinPort
        {
            get
            {
                return _controlHeadMinPort;
            }

            set
            {
                _controlHeadMinPort = value;
                ValidateControlHeadMinPort();
            }
        }
        /// <summary>
        /// Control head maximum port.
        /// </summary>
        [Field(FieldName = "ControlHeadMaxPort", SupportedRadios = ErrorHandlingForRadios.XL)]
        [CompareProperty("Control Head Max Port", 13)]
        [DefaultValue("61006")]
        public string ControlHeadMaxPort
        {
            get
            {
                return _controlHeadMaxPort;
            }

            set
            {
                _controlHeadMaxPort = value;
                ValidateControlHeadMaxPort();
                // The VCH discovery port is re-validated too, because its check reads the
                // control-head maximum. For example, raising the maximum from 61006 to 61020 puts
                // the default VCH port 61010 inside the range, which reports an error.
                ValidateVchDiscoveryConfigPort();
            }
        }

        /// <summary>
        /// Domain.
        /// </summary>
        [CompareProperty("Domain", 8)]
        [DefaultValue("harrisradiodomain")]
        public string Domain
        {
            get
            {
                return _domain;
            }

            set
            {
                _domain = value;

            }
        }
        /// <summary>
        /// LTE Operator.
        /// </summary>
        [CompareProperty("LTE Opertor", 2)]
        [DefaultValue("Commercial Carrier")]
        public string LteOperator
        {
            get
            {
                return _lteOperator;
            }

            set
            {
                _lteOperator = value;

            }
        }

        /// <summary>
        /// Sim Select Operator.
        /// </summary>
        [CompareProperty("SIM Select", 14)]
        public string SimSelectOperator
        {
            get
            {
                return _SimSelectOperator;
            }

            set
            {
                _SimSelectOperator = value;

            }
        }
        /// <summary>
        /// Lte Enabled.
        /// </summary>
        [CompareProperty("Enabled", 1)]
        [DefaultValue(true)]
        public bool LteEnabled
        {
            get
            {
                return _lteEnabled;
            }

            set
            {
                _lteEnabled = value;

            }
        }
        /// <summary>
        /// Always on.
        /// </summary>
        [CompareProperty("Always On", 17)]
        [DefaultValue(false)]
        public bool LteAlwaysOn
        {
            get
            {
                return _lteAlwaysOn;
            }

            set
            {
                _lteAlwaysOn = value;

            }
        }
        /// <summary>
        /// Wifi mode.
        /// </summary>
        [CompareProperty("Wi-Fi Enabled", 3)]
        [DefaultValue(true)]
        public bool WifiMode
        {
            get
            {
                return _wifiMode;
            }

            set
            {
                _wifiMode = value;

            }
        }
        /// <summary>
        /// Wifi suppress mode.
        /// </summary>
        [DefaultValue(true)]
        public bool WifiSuppressMode
        {
            get
            {
                return _wifiSuppressMode;
            }

            set
            {
                _wifiSuppressMode = value;

            }
        }

        /// <summary>
        /// Network configuration options.
        /// </summary>
        [CompareProperty("Wi-Fi Configuration", 4, false, "", "Protocol")]
        public ObservableCollection<ChildDataElementModel> Wpaitem
        {
            get
            {
                // The getter never returns null: a null backing field, for example after the
                // setter is given null, is replaced by an empty collection.
                if (_wpaitem == null)
                {
                    _wpaitem = new ObservableCollection<ChildDataElementModel>();
                }
                return _wpaitem;
            }

            set
            {
                _wpaitem = value;
            }
        }

        /// <summary>
        /// APN configuration options.
        /// </summary>
        [CompareProperty("APN Configuration", 10, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> APNOptionsCollection
        {
            get
            {
                if (_apnOptionsCollection == null)
                {
                    _apnOptionsCollection = new ObservableCollection<ChildDataElementModel>();
                }
                return _apnOptionsCollection;
            }

            set
            {
                _apnOptionsCollection = value;
            }
        }

        /// <summary>
        /// Plain flag with no logic here; SetDefaultValues does not reset it.
        /// </summary>
        [DefaultValue(false)]
        public bool IsAPNConfigDefaultAdded
        {
            get
            {
                return _isAPNConfigDefaultAdded;
            }
            set
            {
                _isAPNConfigDefaultAdded = value;
            }
        }

        /// <summary>
        /// Lte Max power
        /// </summary>
        [CompareProperty("LTE Max Power", 15)]
        [DefaultValue("Default (24.5 dBm)")]
        public string LTEMaxPower { get; set; }


        /// <summary>
        /// Advanced Wi-Fi.
        /// </summary>
        [CompareProperty("Advanced Wi-Fi", 16)]
        [DefaultValue(false)]
        public bool AdvancedWifi
        {
            get
            {
                // On an XL-mobile radio this always reads true, whatever was stored. Otherwise,
                // including when no personality is attached, the stored value is returned.
                if ((CurrentPersonalityModel != null) && IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return true;
                }
                else
                {
                    return _advancedWifi;
                }
            }

            set
            {
                _advancedWifi = value;
                // Each Wi-Fi entry re-runs its rules because NetworkConfigModel.ValidateProtocol
                // reads AdvancedWifi. The cast requires every Wpaitem entry to be a
                // NetworkConfigModel; any other type throws InvalidCastException.
                foreach (ChildDataElementModel childDataElementModel in Wpaitem)
                {
                    NetworkConfigModel networkConfigModel = (NetworkConfigModel)childDataElementModel;
                    networkConfigModel.RunBusinessRule();
                }
            }
        }

        /// <summary>
        /// CCM Enabled.
        /// </summary>
        [CompareProperty("Always Power On CCM", 18)]
        [DefaultValue(false)]
        public bool CCMEnabled
        {
            get
            {
                // Same rule as AdvancedWifi: XL-mobile radios force true. The setter still stores
                // the value, which is returned on other radios.
                if ((CurrentPersonalityModel != null) && IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return true;
                }
                else
                {
                    return _ccmEnabled;
                }
            }

            set
            {
                _ccmEnabled = value;

            }
        }

        #endregion

        #region Validate Methods

        /// <summary>
        /// Validate Discovery Port
        /// </summary>
        public void ValidateDiscoveryPort()
        {
            // The third argument is handed on to SetDataError as the control name for any error on
            // this property.
            validatePort("DiscoveryPort", _discoveryPort, "txtDiscoveryPort");
        }

        /// <summary>
        /// Validate Netsaconfig Port
        /// </summary>
        public void ValidateNetsaconfigPort()
        {
            validatePort("NetsaconfigPort", _netsacfgPort, "txtNetsaconfigPort");
        }

        /// <summary>
        /// Validate Netsa protocol Port
        /// </summary>
        public void ValidateProtocolPort()
        {
            validatePort("ProtocolPort", _protocolPort, "txtXgPort");
        }
        /// <summary>
        /// Validate VchDiscoveryConfigPort
        /// </summary>
        public void ValidateVchDiscoveryConfigPort()
        {

            validatePort("VchDiscoveryConfigPort", _vchDiscoveryConfigPort, "txtVCHDiscoveryconfigPort");
           
        }
        /// <summary>
        /// Validate ControlHeadMinPort
        /// </summary>
        public void ValidateControlHeadMinPort()
        {
            validatePort("ControlHeadMinPort", _controlHeadMinPort, "txtControlHeadPortconfigMinPort");
        }
        /// <summary>
        /// Validate ControlHeadMaxPort
        /// </summary>
        public void ValidateControlHeadMaxPort()
        {
            validatePort("ControlHeadMaxPort", _controlHeadMaxPort, "txtControlHeadPortconfigMaxPort");
        }
        /// <summary>
        /// Validate port
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <param name="controlName"></param>
        public void validatePort(string propertyName, string propertyValue, string controlName)
        {
            // Nothing is checked without a personality; otherwise the previous error for this
            // property is cleared before the new checks.
            if (CurrentPersonalityModel != null)
            {
                RemoveError(propertyName);
                // The whole check is skipped for empty or non-numeric text and for non-XL radios,
                // so those cases end with no error.
                if (!string.IsNullOrEmpty(propertyValue) && BRule.ValidateOnlyNumerics(propertyValue) && IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    double Port = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(propertyValue));
                    // A missing or non-numeric control-head bound becomes NaN. Any comparison with
                    // NaN is false, so the VCH overlap check below is then skipped and only the
                    // 0–65535 range applies.
                    double controlMinPort = (!string.IsNullOrEmpty(_controlHeadMinPort) && BRule.ValidateOnlyNumerics(_controlHeadMinPort)) ? Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_controlHeadMinPort)) : double.NaN;
                    double controlMaxPort = (!string.IsNullOrEmpty(_controlHeadMaxPort) && BRule.ValidateOnlyNumerics(_controlHeadMaxPort)) ? Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_controlHeadMaxPort)) : double.NaN;

                    // Only the VCH discovery port is tested against the inclusive control-head
                    // range. With the defaults 61001–61006, a value of 61003 or 61006 is an error,
                    // while the default 61010 passes. An overlap error takes the place of the
                    // range check rather than adding to it.
                    if ((Port >= controlMinPort) && (Port <= controlMaxPort) && (propertyName == "VchDiscoveryConfigPort"))
                    {
                        SetDataError(propertyName, string.Format(Translate.Translate("InValidVCHdiscoveryConfigValue").ToString()), controlName);
                    }
                    else
                    {
                        // Range errors use MinPortRange for the two control-head ports and
                        // PortRange for the others. For example, 70000 fails and 65535 passes.
                        if (Port < PORT_MIN || Port > PORT_MAX)
                        {
                            if (propertyName== "ControlHeadMinPort" || propertyName == "ControlHeadMaxPort")
                            {
                                SetDataError(propertyName, string.Format(Translate.Translate("MinPortRange").ToString()), controlName);
                            }
                            else
                            {
                                SetDataError(propertyName, string.Format(Translate.Translate("PortRange").ToString()), controlName);
                            }                              
                        }
                            

                    }

                }
            }

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Assign Reference
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // Iterates the backing fields directly, so both collections must be non-null;
            // SetDefaultValues creates them before calling this.
            foreach (ChildDataElementModel item in _wpaitem)
            {
                // The personality and parent are assigned before the child's own
                // AssignReferenceOnID and RunBusinessRule. Child validators return early without a
                // personality, and NetworkConfigModel looks this option up through it.
                item.CurrentPersonalityModel = CurrentPersonalityModel;
                item.ParentModel = this;
                item.AssignReferenceOnID();
                item.RunBusinessRule();
            }

            foreach (ChildDataElementModel item in _apnOptionsCollection)
            {
                item.CurrentPersonalityModel = CurrentPersonalityModel;
                item.ParentModel = this;
                item.AssignReferenceOnID();
                item.RunBusinessRule();
            }
        }
        /// <summary>
        /// Set default Values
        /// </summary>

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Both collections are replaced with new empty ones, so any existing Wi-Fi and APN
            // entries are dropped.
            _wpaitem = new ObservableCollection<ChildDataElementModel>();
            _apnOptionsCollection = new ObservableCollection<ChildDataElementModel>();
            _domain = "harrisradiodomain";
            _serviceName = "harrisradio";
            _protocolPort = "4951";
            _discoveryPort = "4951";
            _netsacfgPort = "18088";
            _wifiMode = true;
            _wifiSuppressMode = true;
            _lteEnabled = true;
            _lteOperator = "Commercial Carrier";
            _vchDiscoveryConfigPort = "61010";
            _controlHeadMinPort = "61001";
            _controlHeadMaxPort = "61006";
            _advancedWifi = false;
            _ccmEnabled = false;
            LTEMaxPower = "Default (24.5 dBm)";
            _SimSelectOperator = "Removable Preferred";
            // The SIM default depends on the radio. XL-mobile radios get "SIM 1 (Top)"; every
            // other radio keeps "Removable Preferred", as does the case with no attached
            // personality or synopsis.
            if ((CurrentPersonalityModel != null) && (CurrentPersonalityModel.PersonalitySynopsisModel != null) && IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
            {
                _SimSelectOperator = "SIM 1 (Top)";
            }
            // The child loops do nothing here, since both collections were just emptied.
            AssignReferenceOnID();
        }

        /// <summary>
        /// Run the business rules for the fields in this window
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // Each call reads the raw fields and handles only its own error key, so the order of
            // these calls does not change the result.
            ValidateDiscoveryPort();
            ValidateNetsaconfigPort();
            ValidateProtocolPort();
            ValidateControlHeadMinPort();
            ValidateControlHeadMaxPort();
            ValidateVchDiscoveryConfigPort();
        }

        #endregion

        #region Override Methods

        public override void ActionOnRadioChange()
        {
            // A radio change re-validates the control-head ports and the VCH port for the new
            // radio type; the discovery, network and protocol ports are not re-checked here.
            base.ActionOnRadioChange();            
            ValidateControlHeadMinPort();
            ValidateControlHeadMaxPort();
            ValidateVchDiscoveryConfigPort();
        }
        #endregion

    }
}
