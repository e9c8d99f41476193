/*
 * Holds the settings of one P25 conventional radio system inside a personality and checks them as
 * they change. Most setters store the value and then call a Validate method; the validators clear
 * that property's error and, only when CurrentPersonalityModel is set, record a translated error
 * through SetDataError when the value breaks its rule. Linked objects (conventional set,
 * individual call set, encrypted data config, wide-area network, keystore entry) are held both as
 * an object and as a RefID or index. The Assign methods rebuild one side from the other, and the
 * validators drop links to objects no longer in the personality's lists. RunBusinessRule re-runs
 * the property checks in one pass, and ActionOnRadioChange repeats the radio-dependent ones.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Globalization;

namespace RPM2_Model
{
    /// <summary>
    /// The Model class corresponding to the P25Conventional system
    /// </summary>
    public class P25ConvSystemModel : SystemModel
    {
        #region Private-Variables-
        /// <summary>
        /// RefIDs that mirror _p25ConvSet, _iCallSet and _eDataConfig. 0 stands for no link, as
        /// written by the AssignRefIdOn methods, and the Assign...OnRefID methods turn these IDs
        /// back into objects.
        /// </summary>
        private int _P25ConvSetRef, _iCallSetRef, _edataRef;
        private P25ConvSetModel _p25ConvSet;
        private IndividualCallSetModel _iCallSet;
        private string _unitID;
        private EDataConfigurationGridModel _eDataConfig;
        /// <summary>
        /// Entry tracked from the personality's keystore list. While it stays in the list,
        /// ValidateKeystore copies its Index into _keystoreIndex, so the entry rather than the
        /// stored number decides the index.
        /// </summary>
        private KeystoreEntryModel _keystoreEntry;
        private string _selectedEmerBehaviour;
        private string _talkArndInd;
        private string _selectedManufactureID, _selectedLCDDisplay;
        private string _formatedMDCID, _formatedFNELID;
        private bool _dTMF, _cgSel, _emergencyDisplay, _emergencyAudio, _confirmedTX;
        private bool _xLPClientVRMode, _dataInhibit;
        /// <summary>
        /// Stored as text: the setters keep whatever is typed, and the validators flag out-of-range
        /// values instead of rejecting them.
        /// </summary>
        private string _rttRetries, _erttRetries;
        private string _radioTxtLinkIPAddr0;
        private string _radioTxtLinkIPAddr1;
        private string _radioTxtLinkIPAddr2;
        private string _radioTxtLinkIPAddr3;
        private string _radioTxtLinkUDPPort;
        private string _selectedEncryption;
        private string _systemDefaultKey;
        /// <summary>
        /// Position in the keystore list. The KeystoreIndex getter rewrites it to 15 or 0 once it
        /// exceeds P25OTAROptionsModel.MaximumKeystoreIndex, and ValidateKeystore sets -1 when the
        /// tracked entry has left the list.
        /// </summary>
        private int _keystoreIndex;
        private bool _unitRegistration;
        private string _timer;
        private P25NetworkModel _p25Wan;
        /// <summary>
        /// _useKey decides which of UseSystemKey and UseSecurityKey reads true; the two always read
        /// opposite values.
        /// </summary>
        private bool _allowmsgsend, _allowStdP25MsgRcv, _allowAthuMsgRcv, _useKey;
        /// <summary>
        /// RefID mirroring _p25Wan, 0 when no network is linked.
        /// </summary>
        private int _p25WanRef;
        #endregion

        #region Constructor
        public P25ConvSystemModel()
        {
            ElementName = "P25 Conventional System";
            Type = ModelSystemType.P25CONVSYS;
            // The defaults written here go straight to the backing fields and bypass the setters
            // and their validators.
            SetDefaultValues();
        }
        #endregion

        #region BRule

        /// <summary>
        /// Writes backing fields directly, so no validator, RegisterEvent call or RefID update
        /// runs. The ref IDs and fields not named here keep what they held, which on a new instance
        /// is 0, false or null. These include DTMF, ConfirmedTX, UnitRegistration, the WAN and the
        /// encrypted data config.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _formatedMDCID = "1";
            // The FNE LID is kept as hex text: "FFFFFC" parses to 16777212, just inside the
            // 16777214 limit checked in ValidateFNELID.
            _formatedFNELID = "FFFFFC";
            _p25ConvSet = null;
            _iCallSet = null;
            _keystoreEntry = null;
            _unitID = "1";
            _selectedEmerBehaviour = "Emergency Call";
            _talkArndInd = "Disabled";
            _systemDefaultKey = "0";
            _selectedEncryption = "Unencrypted";
            // 255 is not checked here; the KeystoreIndex getter compares it against the keystore
            // maximum when it is read.
            _keystoreIndex = 255;
            _emergencyDisplay = true;
            _emergencyAudio = true;
            _useKey = true;
            _allowStdP25MsgRcv = false;
            _allowAthuMsgRcv = false;
            _allowmsgsend = false;
            _timer = "0";
            // These two defaults are stored as translated text, so their value depends on the UI
            // language in effect when defaults are set.
            _selectedManufactureID = Translate.Translate("Standard").ToString();
            _selectedLCDDisplay = Translate.Translate("ChannelHeader").ToString();
            // Each IP field holds one octet as text; the octets and the port are read as numbers
            // only when validated.
            _radioTxtLinkUDPPort = "1027";
            _radioTxtLinkIPAddr0 = "0";
            _radioTxtLinkIPAddr1 = "0";
            _radioTxtLinkIPAddr2 = "0";
            _radioTxtLinkIPAddr3 = "0";
            _rttRetries = "4";
            _erttRetries = "4";
        }
        #endregion

        #region Properties

        [Field(FieldName = "P25 Conventional Set", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("P25 Conventional Frequency set ", 21, true)]
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public P25ConvSetModel P25ConvSet
        {
            get { return _p25ConvSet; }
            set
            {
                // RegisterEvent gets the incoming set, the outgoing set and the validator, and it
                // is called before the field is overwritten, so it still sees the old set.
                RegisterEvent(value, _p25ConvSet, ValidateP25ConvSet);
                _p25ConvSet = value;
                // The RefID is updated before validation. If ValidateP25ConvSet then drops a set
                // that is not in SetList, the field becomes null, but _P25ConvSetRef keeps that
                // set's RefID until a set is assigned again.
                AssignRefIdOnP25ConvSet();
                ValidateP25ConvSet();
                // After this change every P25 trunk system of the personality re-runs its own
                // business rules, and the zones and custom scan channel list are revalidated.
                ValidateSystemsForVoteScan();

                if (CurrentPersonalityModel != null)
                {
                    CurrentPersonalityModel.ValidateZones();
                    CurrentPersonalityModel.ValidateCustomScanChannelList();
                }
            }
        }

        /// <summary>
        /// Setting the ID resolves the object by RefID in SetList. With no personality attached,
        /// only the ID is stored and the object is left as it was.
        /// </summary>
        public int P25ConvSetRef
        {
            get { return _P25ConvSetRef; }
            set { _P25ConvSetRef = value; AssignP25ConvSetOnRefID(); }
        }

        [Field(FieldName = "Individual Call Set", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("Individual Call Set", 22, true)]
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public IndividualCallSetModel ICallSet
        {
            get { return _iCallSet; }
            set
            {
                RegisterEvent(value, _iCallSet, ValidateICallSet);
                _iCallSet = value;
                // Same sequence as P25ConvSet without the trunk, zone and scan revalidation:
                // register, update ICallSetRef, then drop the set if SetList lacks it.
                AssignRefIdOnICallSet();
                ValidateICallSet();
            }
        }

        public int ICallSetRef
        {
            get { return _iCallSetRef; }
            // Resolves the call set by RefID in SetList; nothing is resolved while no personality
            // is attached.
            set { _iCallSetRef = value; AssignICallSetOnRefID(); }
        }

        [Field(FieldName = "Unit ID", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("Unit ID", 23)]
        [DefaultValue("1")]
        public string UnitID
        {
            get { return _unitID; }
            // Validated as a number from 1 to 9999999 once a personality is attached.
            set { _unitID = value; ValidateUnitID(); }
        }

        [Field(FieldName = "FNE LID", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("Fixed Network Equipment LID HEX", 25)]
        [DefaultValue("FFFFFC")]
        public string FormatedFNELID
        {
            get { return _formatedFNELID; }
            // Re-checked as hex text on each assignment; see ValidateFNELID for the accepted
            // range.
            set { _formatedFNELID = value; ValidateFNELID(); }
        }

        [CompareProperty("Emergency Behaviour", 26)]
        [DefaultValue("Emergency Call")]
        public string SelectedEmerBehaviour
        {
            get { return _selectedEmerBehaviour; }
            set { _selectedEmerBehaviour = value; }
        }

        [Field(FieldName = "Encrypted Data Configuration", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("Encrypted Data Configuration", 29, true)]
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public EDataConfigurationGridModel EDataConfig
        {
            get { return _eDataConfig; }
            // Same register, ref-update and validate order as the other linked objects; the link
            // is dropped if the personality's encrypted data config list lacks it.
            set { RegisterEvent(value, _eDataConfig, ValidateEdataConfig); _eDataConfig = value; AssignRefIdOnEdata(); ValidateEdataConfig(); }
        }

        public int EdataRef
        {
            get { return _edataRef; }
            // Resolves the config by RefID among the EdataConfig option's entries; without that
            // option both object and ID are cleared.
            set { _edataRef = value; AssignEdataOnRefID(); }
        }

        [CompareProperty("Talk-Around Indication", 27)]
        [DefaultValue("Disabled")]
        public string TalkArndInd
        {
            get { return _talkArndInd; }
            set { _talkArndInd = value; }
        }

        [Field(FieldName = "MDC ID", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("MDC ID", 28)]
        [DefaultValue("1")]
        public string FormatedMDCID
        {
            get { return _formatedMDCID; }
            // Re-checked as hex text on each assignment; see ValidateMDCID for the accepted range.
            set { _formatedMDCID = value; ValidateMDCID(); }
        }

        [CompareProperty("Manufacture ID", 30)]
        [DefaultValue("Standard")]
        public string SelectedManufactureID
        {
            get { return _selectedManufactureID; }
            set { _selectedManufactureID = value; }
        }

        [CompareProperty("LCD Display", 31)]
        [DefaultValue("Channel")]
        public string SelectedLCDDisplay
        {
            get { return _selectedLCDDisplay; }
            set { _selectedLCDDisplay = value; }
        }

        [CompareProperty("DTMF", 34)]
        [DefaultValue(false)]
        public bool DTMF
        {
            get { return _dTMF; }
            set { _dTMF = value; }
        }

        [CompareProperty("Channel Gaurd Selection", 33)]
        [DefaultValue(false)]
        public bool CGSel
        {
            get { return _cgSel; }
            set { _cgSel = value; }
        }

        [CompareProperty("Emergency Display", 31)]
        [DefaultValue(true)]
        public bool EmergencyDisplay
        {
            get { return _emergencyDisplay; }
            set { _emergencyDisplay = value; }
        }

        [CompareProperty("Emergency Audio", 32)]
        [DefaultValue(true)]
        public bool EmergencyAudio
        {
            get { return _emergencyAudio; }
            set { _emergencyAudio = value; }
        }

        [CompareProperty("Confirmed TX", 35)]
        [DefaultValue(false)]
        public bool ConfirmedTX
        {
            get { return _confirmedTX; }
            set { _confirmedTX = value; }
        }

        [CompareProperty("XLP Client VR Mode", 53)]
        [DefaultValue(false)]
        public bool XLPClientVRMode
        {
            get { return _xLPClientVRMode; }
            set { _xLPClientVRMode = value; }
        }

        [CompareProperty("Data Inhibit", 54)]
        [DefaultValue(false)]
        public bool DataInhibit
        {
            get { return _dataInhibit; }
            set { _dataInhibit = value; }
        }

        [Field(FieldName = "RTT Retries", SupportedRadios = ErrorHandlingForRadios.All_BaseXLInx)]
        [CompareProperty("RTT Retries", 55)]
        [DefaultValue("4")]
        public string RTTRetries
        {
            get { return _rttRetries; }
            // Both retry counts share ValidateRTTorERTT, keyed by property name, so each keeps its
            // own error entry and control.
            set { _rttRetries = value; ValidateRTTorERTT("RTTRetries", _rttRetries, "rttTextBox"); }
        }

        [Field(FieldName = "ERTT Retries", SupportedRadios = ErrorHandlingForRadios.All_BaseXLInx)]
        [CompareProperty("ERTT Retries", 56)]
        [DefaultValue("4")]
        public string ERTTRetries
        {
            get { return _erttRetries; }
            set { _erttRetries = value; ValidateRTTorERTT("ERTTRetries", _erttRetries, "erttTextBox"); }
        }

        [Field(FieldName = "RadioTxtLink IP Address 0", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("IP Address 1", 36)]
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr0
        {
            get { return _radioTxtLinkIPAddr0; }
            set { _radioTxtLinkIPAddr0 = value; ValidateRadioTxtLinkIPAddr0(); }
        }

        [Field(FieldName = "RadioTxtLink IP Address 1", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("IP Address 2", 37)]
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr1
        {
            get { return _radioTxtLinkIPAddr1; }
            set { _radioTxtLinkIPAddr1 = value; ValidateRadioTxtLinkIPAddr1(); }
        }

        [Field(FieldName = "RadioTxtLink IP Address 2", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("IP Address 3", 38)]
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr2
        {
            get { return _radioTxtLinkIPAddr2; }
            set { _radioTxtLinkIPAddr2 = value; ValidateRadioTxtLinkIPAddr2(); }
        }

        [Field(FieldName = "RadioTxtLink IP Address 3", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("IP Address 4", 39)]
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr3
        {
            get { return _radioTxtLinkIPAddr3; }
            set { _radioTxtLinkIPAddr3 = value; ValidateRadioTxtLinkIPAddr3(); }
        }

        [Field(FieldName = "UDP Port", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("UDP Port#", 40)]
        [DefaultValue("1027")]
        public string RadioTxtLinkUDPPort
        {
            get { return _radioTxtLinkUDPPort; }
            // Unlike the IP octets, an empty port is reported as an error by its validator.
            set { _radioTxtLinkUDPPort = value; ValidateRadioTxtLinkUDPPort(); }
        }

        [CompareProperty("Encrypted Type", 38)]
        [DefaultValue("Unencrypted")]
        public string SelectedEncryption
        {
            get { return _selectedEncryption; }
            set
            {
                // Only the encrypted data config is revalidated here. ValidateSystemDefaultKey and
                // ValidateKeystore also read the encryption, and they run from RunBusinessRule.
                _selectedEncryption = value;
                ValidateEdataConfig();
            }
        }

        [Field(FieldName = "System Default Key", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("System Default Key", 43)]
        [DefaultValue("0")]
        public string SystemDefaultKey
        {
            get { return _systemDefaultKey; }
            set { _systemDefaultKey = value; ValidateSystemDefaultKey(); }
        }

        [Field(FieldName = "KeystoreIndex", SupportedRadios = ErrorHandlingForRadios.All_BaseXLInx)]
        [CompareProperty("Keystore Index", 52)]
        [DefaultValue(255)]
        public int KeystoreIndex
        {
            get
            {
                // A stored index above the keystore maximum is rewritten in place: to 15 when the
                // keystore is not active, to 0 when it is. For example, if the default 255 exceeds
                // the maximum, it becomes 0 for an encrypted XL radio and 15 otherwise.
                if (_keystoreIndex > P25OTAROptionsModel.MaximumKeystoreIndex)
                {
                    if (!KeystoreActive())
                    {
                        _keystoreIndex = 15;
                    }
                    else
                    {
                        _keystoreIndex = 0;
                    }
                }
                // An inactive keystore always reports 15, whatever is stored, while _keystoreIndex
                // keeps its value for when the keystore becomes active again.
                if (!KeystoreActive())
                {
                    return 15;
                }
                return _keystoreIndex;
            }
            set
            {
                // The raw value is stored first, and only an index inside the keystore list
                // replaces the tracked entry. An out-of-range or negative value leaves the
                // previous entry tracked, and ValidateKeystore then writes that entry's Index
                // back. For example, setting 9 on a three-entry list whose tracked entry has Index
                // 1 ends at 1.
                _keystoreIndex = value;
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.Keystore != null
                    && value >= 0 && CurrentPersonalityModel.Keystore.KeystoreList.Count > value)
                {
                    KeystoreEntryModel model = CurrentPersonalityModel.Keystore.KeystoreList[value] as KeystoreEntryModel;
                    RegisterEvent(model, _keystoreEntry, ValidateKeystore);
                    _keystoreEntry = model;
                }
                ValidateKeystore();
            }
        }

        [CompareProperty("Unit Registration", 44)]
        [DefaultValue(false)]
        public bool UnitRegistration
        {
            get { return _unitRegistration; }
            set { _unitRegistration = value; }
        }

        [CompareProperty("Timer (min)", 45)]
        [Field(FieldName = "Timer", SupportedRadio = Radios.All_XL)]
        [DefaultValue("0")]
        public string Timer
        {
            get { return _timer; }
            // Checked against 0 to 255 only while UnitRegistration is on.
            set { _timer = value; ValidateTimer(); }
        }

        [CompareProperty("Wide Area Network", 46, true)]
        [Field(FieldName = "WA Network", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public P25NetworkModel P25Wan
        {
            get { return _p25Wan; }
            // Same register, ref-update and validate order as the conventional set; ValidateP25Wan
            // may drop the link straight after assignment.
            set { RegisterEvent(value, _p25Wan, ValidateP25Wan); _p25Wan = value; AssignRefIdOnP25Wan(); ValidateP25Wan(); }
        }

        public int P25WanRef
        {
            get { return _p25WanRef; }
            // Resolves the network by RefID among GetNetworks; without a P25WAN list both object
            // and ID are cleared.
            set { _p25WanRef = value; AssignP25WanOnRefID(); }
        }

        [CompareProperty("Allow Message Send", 47)]
        [DefaultValue(false)]
        public bool Allowmsgsend
        {
            get { return _allowmsgsend; }
            set { _allowmsgsend = value; }
        }

        [CompareProperty("Allow Authenticated Message Received", 49)]
        [DefaultValue(false)]
        public bool AllowAthuMsgRcv
        {
            get { return _allowAthuMsgRcv; }
            set { _allowAthuMsgRcv = value; }
        }

        [CompareProperty("Allow Strandard P25 Message Received", 48)]
        [DefaultValue(false)]
        public bool AllowStdP25MsgRcv
        {
            get { return _allowStdP25MsgRcv; }
            set { _allowStdP25MsgRcv = value; }
        }

        /// <summary>
        /// Carries no CompareProperty, unlike the two flags derived from it below.
        /// </summary>
        [DefaultValue(true)]
        public bool UseKey
        {
            get { return _useKey; }
            set { _useKey = value; }
        }

        [CompareProperty("Use System Key", 50)]
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool UseSystemKey
        {
            // Has no setter of its own; UseSecurityKey returns the opposite, so exactly one of the
            // pair reads true.
            get
            {
                if (_useKey == false)
                {
                    return false;
                }
                return true;
            }
        }

        [CompareProperty("Use Security Key", 51)]
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool UseSecurityKey
        {
            get
            {
                if (_useKey == true)
                {
                    return false;
                }
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ObservableCollection<ChildDataElementModel> P25WanList
        {
            get
            {
                // Builds a new collection from GetNetworks on every read, empty when there is no
                // personality or no networks. Adding or removing items here leaves the
                // personality's networks unchanged, though the items are the same objects.
                var wanList = new ObservableCollection<ChildDataElementModel>();
                if (CurrentPersonalityModel != null)
                {
                    var temp = CurrentPersonalityModel.GetNetworks();
                    if (temp != null)
                    {
                        foreach (var item in temp)
                        {
                            wanList.Add(item);
                        }
                    }
                }
                return wanList;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public override SetModel SystemsSet
        {
            // Exposes the P25 conventional set as this system's generic set.
            get { return P25ConvSet; }
        }

        #endregion Properties

        #region BusinessRule

        /// <summary>
        /// Parses the ID as hex and accepts 1 to 61439. "1" gives 1 and passes, "F000" gives 61440
        /// and fails, and non-hex text fails the parse. With no personality attached nothing is
        /// checked and any earlier error stays.
        /// </summary>
        public void ValidateMDCID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("FormatedMDCID");
                uint result = 0;
                if (!uint.TryParse(_formatedMDCID, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out result) || result > 61439 || result < 1)
                {
                    SetDataError("FormatedMDCID", Translate.Translate("MDCIDmustBe").ToString(), "MDCID");
                }
            }
        }

        /// <summary>
        /// Hex like the MDC ID, accepting values up to 16777214: "FFFFFE" is 16777214 and passes,
        /// while "FFFFFF" is 16777215 and fails.
        /// </summary>
        public void ValidateFNELID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("FormatedFNELID");
                uint result = 0;
                if (!uint.TryParse(_formatedFNELID, NumberStyles.HexNumber,CultureInfo.CurrentUICulture, out result) || result > 16777214 || result < 0)
                {
                    SetDataError("FormatedFNELID", Translate.Translate("FNELIDHexValidRangeErr").ToString(), "FNELID");
                }
            }
        }

        /// <summary>
        /// A set no longer in SetList is dropped. The missing-set error is raised only when a
        /// system with this Name is in the personality's SystemsList, so a system not listed there
        /// carries no error.
        /// </summary>
        public void ValidateP25ConvSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("P25ConvSet");
                if (!CurrentPersonalityModel.SetList.Contains(_p25ConvSet))
                {
                    RegisterEvent(null, _p25ConvSet, ValidateP25ConvSet);
                    _p25ConvSet = null;
                }
                if (CurrentPersonalityModel.SystemsList.Where(a => a.Name == this.Name).Any() && _p25ConvSet == null)
                {
                    SetDataError("P25ConvSet", Translate.Translate("P25ConvSetSysErr").ToString(), "P25ConvSet");
                }
            }
        }

        public void AssignP25ConvSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // The first set with a matching RefID wins. No match, or a match of another type
                // cast through as, leaves the field null.
                List<DataElementModel> oSetListItem = CurrentPersonalityModel.SetList.Where(a => a.RefID == _P25ConvSetRef).ToList();
                _p25ConvSet = oSetListItem.Count() > 0 ? oSetListItem[0] as P25ConvSetModel : null;
                RegisterEvent(_p25ConvSet, null, ValidateP25ConvSet);
            }
        }

        public void AssignRefIdOnP25ConvSet()
        {
            _P25ConvSetRef = _p25ConvSet == null ? 0 : _p25ConvSet.RefID;
        }

        /// <summary>
        /// Unlike the conventional set, a missing individual call set is never an error; a set not
        /// found in SetList is only dropped.
        /// </summary>
        public void ValidateICallSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ICallSet");
                if (!CurrentPersonalityModel.SetList.Contains(_iCallSet))
                {
                    RegisterEvent(null, _iCallSet, ValidateICallSet);
                    _iCallSet = null;
                }
            }
        }

        public void AssignICallSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                List<DataElementModel> oSetListItem = CurrentPersonalityModel.SetList.Where(a => a.RefID == _iCallSetRef).ToList();
                _iCallSet = oSetListItem.Count() > 0 ? oSetListItem[0] as IndividualCallSetModel : null;
                RegisterEvent(_iCallSet, null, ValidateICallSet);
            }
        }

        public void AssignRefIdOnICallSet()
        {
            _iCallSetRef = _iCallSet == null ? 0 : _iCallSet.RefID;
        }

        /// <summary>
        /// Looks the ID up in the EDataConfigs of the personality's EdataConfig option entry. With
        /// no such entry, or an empty list, both object and ID are cleared. With a list but no
        /// matching RefID, only the object becomes null and the ID is kept. ValidateEdataConfig
        /// runs whenever the option entry exists.
        /// </summary>
        public void AssignEdataOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                if (!CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.EdataConfig))
                {
                    _eDataConfig = null;
                    _edataRef = 0;
                }
                else
                {
                    EDataConfigurationModel eDataConfig = CurrentPersonalityModel.OptionsList[ViewModelEnum.EdataConfig] as EDataConfigurationModel;
                    if (eDataConfig.EDataConfigs != null && eDataConfig.EDataConfigs.Count > 0)
                    {
                        List<ChildDataElementModel> oSetListItem = eDataConfig.EDataConfigs.Where(a => a.RefID == _edataRef).ToList();
                        _eDataConfig = oSetListItem.Count() > 0 ? oSetListItem[0] as EDataConfigurationGridModel : null;
                    }
                    else
                    {
                        _eDataConfig = null;
                        _edataRef = 0;
                    }
                    
                    RegisterEvent(_eDataConfig, null, ValidateEdataConfig);
                    ValidateEdataConfig();
                }
            }
        }

        public void AssignRefIdOnEdata()
        {
            _edataRef = _eDataConfig == null ? 0 : _eDataConfig.RefID;
        }

        /// <summary>
        /// Method to validate  the UnitID value
        /// </summary>
        private void ValidateUnitID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("UnitID");
                // BRule.ConvertToDouble turns the text into a number; valid IDs run from 1 to
                // 9999999, so "0" or "10000000" fails.
                double val = BRule.ConvertToDouble(_unitID);
                if (val < 1 || val > 9999999)
                {
                    SetDataError("UnitID", Translate.Translate("UnitIdValidRange").ToString(), "txtUnitId");
                }
            }
        }

        /// <summary>
        /// Method to validate  the Encrypted Data Config that is currently selected
        /// </summary>
        private void ValidateEdataConfig()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("EDataConfig");
                EDataConfigurationModel eConfigModel = null;
                if (CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.EdataConfig))
                {
                    if (CurrentPersonalityModel.OptionsList[ViewModelEnum.EdataConfig] as EDataConfigurationModel != null)
                    {
                        eConfigModel = CurrentPersonalityModel.OptionsList[ViewModelEnum.EdataConfig] as EDataConfigurationModel;
                    }
                }
                // Only drops a config missing from the option's list. When the personality has no
                // EdataConfig option the current config is kept, and this method only removes the
                // error, never sets it.
                if (eConfigModel != null && !eConfigModel.EDataConfigs.Contains(_eDataConfig))
                {
                    RegisterEvent(null, _eDataConfig, ValidateEdataConfig);
                    _eDataConfig = null;
                }
            }
        }

        /// <summary>
        /// Method to validate  the SystemDefaultKey value
        /// </summary>
        private void ValidateSystemDefaultKey()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SystemDefaultKey");
                // Checked only for encrypted systems, where 1 to 4095 passes. A null key is exempt
                // from the error; for other text the outcome follows the number ConvertToDouble
                // yields.
                double val = BRule.ConvertToDouble(_systemDefaultKey);
                if (SelectedEncryption != "Unencrypted")
                {
                    if (val < 1 || val > 4095)
                    {
                        if (_systemDefaultKey != null)
                        {
                            SetDataError("SystemDefaultKey", Translate.Translate("DESCFBKeyErr").ToString(), "SystemDefaultKey");
                        }
                    }
                }
            }
        }

        private void ValidateTimer()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Timer");
                var val = 0;
                // Text that fails to parse leaves val at 0, which is inside 0 to 255, so
                // non-numeric text raises no error.
                int.TryParse(_timer, out val);
                if (UnitRegistration == true)
                {
                    if (val < 0 || val > 255)
                    {
                        if (_timer != null)
                        {
                            SetDataError("Timer", Translate.Translate("AddressValidRange").ToString(), "txtTimer");
                        }
                    }
                }
            }
        }

        private void ValidateRTTorERTT(string propertyName, string propertyValue, string cntrlName)
        {
            // Unlike the other validators, this one clears the error even without a personality.
            // It then requires non-empty text that BRule.ValidateRange accepts with bounds 4 and
            // 255, and the default "4" sits at the lower bound.
            RemoveError(propertyName);
            if (CurrentPersonalityModel != null)
            {
                if (string.IsNullOrEmpty(propertyValue) || BRule.ValidateRange(propertyValue, 4, 255) == false)
                {
                    SetDataError(propertyName, Translate.Translate("RTTorERTTErrMsg").ToString(), cntrlName);
                }
            }
        }

        private void ValidateRadioTxtLinkIPAddr0()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateRadioTxtLinkIPAddr(_radioTxtLinkIPAddr0, "RadioTxtLinkIPAddr0", "txtRadioTxtLinkIP0");
            }
        }

        private void ValidateRadioTxtLinkIPAddr1()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateRadioTxtLinkIPAddr(_radioTxtLinkIPAddr1, "RadioTxtLinkIPAddr1", "txtRadioTxtLinkIP1");
            }
        }

        private void ValidateRadioTxtLinkIPAddr2()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateRadioTxtLinkIPAddr(_radioTxtLinkIPAddr2, "RadioTxtLinkIPAddr2", "txtRadioTxtLinkIP2");
            }
        }

        private void ValidateRadioTxtLinkIPAddr3()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateRadioTxtLinkIPAddr(_radioTxtLinkIPAddr3, "RadioTxtLinkIPAddr3", "txtRadioTxtLinkIP3");
            }
        }

        /// <summary>
        /// Shared octet check for the four IP fields. Empty text and text rejected by
        /// ValidateOnlyNumerics raise no error here. Numeric text is converted through
        /// ConvertvaluetolocalCulture and must be 0 to 255, so "256" fails.
        /// </summary>
        private void ValidateRadioTxtLinkIPAddr(string value, string property, string contrlName)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(property);
                if (!string.IsNullOrEmpty(value))
                {
                    if (BRule.ValidateOnlyNumerics(value))
                    {
                        double ipAddPart = System.Convert.ToDouble(Translate.ConvertvaluetolocalCulture(value));
                        if (ipAddPart < 0 || ipAddPart > 255)
                        {
                            SetDataError(property, Translate.Translate("AddressValidRange").ToString(), contrlName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty port is an error, and it is tied to a different control name than the range
        /// error. Numeric text must be 0 to 65535, so the default "1027" passes and "70000" fails.
        /// </summary>
        private void ValidateRadioTxtLinkUDPPort()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("RadioTxtLinkUDPPort");
                if (!string.IsNullOrEmpty(_radioTxtLinkUDPPort))
                {
                    if (BRule.ValidateOnlyNumerics(_radioTxtLinkUDPPort))
                    {
                        double val = System.Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_radioTxtLinkUDPPort));
                        if (val < 0 || val > 65535)
                        {
                            SetDataError("RadioTxtLinkUDPPort", Translate.Translate("RadioTextUDP").ToString(), "txtRadioTxtLinkUDPPort");
                        }
                    }
                }
                else
                {
                    SetDataError("RadioTxtLinkUDPPort", Translate.Translate("RadioTextUDP").ToString(), "RadioTxtLinkUDPPort");
                }
            }
        }

        public void AssignRefIdOnP25Wan()
        {
            _p25WanRef = _p25Wan == null ? 0 : _p25Wan.RefID;
        }

        /// <summary>
        /// Follows the AssignEdataOnRefID pattern, but the presence test uses the P25WAN entry in
        /// ListList while the lookup runs on GetNetworks. An absent entry or empty network list
        /// clears both object and ID; an unmatched ID clears only the object.
        /// </summary>
        public void AssignP25WanOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                if (!CurrentPersonalityModel.ListList.ContainsKey(ModelListType.P25WAN))
                {
                    _p25Wan = null;
                    _p25WanRef = 0;
                }
                else
                {
                    ObservableCollection<ChildDataElementModel> temp = CurrentPersonalityModel.GetNetworks();
                    if (temp != null && temp.Count > 0)
                    {
                        List<ChildDataElementModel> oSetListItem = temp.Where(a => a.RefID == _p25WanRef).ToList();
                        _p25Wan = oSetListItem.Count() > 0 ? oSetListItem[0] as P25NetworkModel : null;
                    }
                    else
                    {
                        _p25Wan = null;
                        _p25WanRef = 0;
                    }
                    RegisterEvent(_p25Wan, null, ValidateP25Wan);
                    ValidateP25Wan();
                }
            }
        }

        /// <summary>
        /// A WAN is dropped only when the network list is non-empty and lacks it; with no networks
        /// at all the current link is kept. The error needs UnitRegistration on, a linked WAN, this
        /// system listed by Name in SystemsList, and HasError set on the WAN itself.
        /// </summary>
        private void ValidateP25Wan()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("P25Wan");
                ObservableCollection<ChildDataElementModel> temp = CurrentPersonalityModel.GetNetworks();
                if (temp != null && temp.Count > 0)
                {
                    if (!temp.Contains(_p25Wan))
                    {
                        RegisterEvent(null, _p25Wan, ValidateP25Wan);
                        _p25Wan = null;
                    }
                }

                if (this.UnitRegistration == true)
                {
                    if (_p25Wan != null)
                    {
                        if(CurrentPersonalityModel.SystemsList.Where(a => a.Name == this.Name).Any())
                        {
                            if (_p25Wan.HasError == true)
                            {
                                SetDataError("P25Wan", Translate.Translate("P25WANSysdataErr").ToString(), "CmbWANW");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The keystore counts as active only when encryption is not "Unencrypted", a personality
        /// is attached, and its active radio is an XL type per CommonFunctionalities.IsXLType. The
        /// string comparison is ordinal and case-sensitive.
        /// </summary>
        private bool KeystoreActive()
        {
            if (!string.Equals(_selectedEncryption, "Unencrypted") && CurrentPersonalityModel != null
                && RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Brings _keystoreEntry and _keystoreIndex into line. With no tracked entry, it picks the
        /// one at KeystoreIndex. A tracked entry removed from the list sets the index to -1 and is
        /// dropped, and a surviving entry writes its own Index back. The range error is raised only
        /// while the keystore is active.
        /// </summary>
        private void ValidateKeystore()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeystoreIndex");
                if (_keystoreEntry == null)
                {
                    // KeystoreIndex is read through the getter, so an inactive keystore looks up
                    // position 15, which needs at least 16 entries.
                    if (CurrentPersonalityModel.Keystore.KeystoreList.Count > KeystoreIndex && KeystoreIndex >= 0)
                    {
                        _keystoreEntry = CurrentPersonalityModel.Keystore.KeystoreList[KeystoreIndex] as KeystoreEntryModel;
                        RegisterEvent(_keystoreEntry, null, ValidateKeystore);
                    }
                }
                else
                {
                    if (!CurrentPersonalityModel.Keystore.KeystoreList.Contains(_keystoreEntry))
                    {
                        // -1 marks that the tracked entry left the list. With an active keystore
                        // the getter returns -1, and the bounds check below turns it into an
                        // error.
                        _keystoreIndex = -1;
                        RegisterEvent(null, _keystoreEntry, ValidateKeystore);
                        _keystoreEntry = null;
                    }
                }
                if (_keystoreEntry != null)
                {
                    // The entry's own Index takes precedence over the stored number.
                    _keystoreIndex = _keystoreEntry.Index;
                }
                if (KeystoreActive())
                {
                    if (KeystoreIndex < 0 || CurrentPersonalityModel.Keystore.KeystoreList.Count <= KeystoreIndex)
                    {
                        SetDataError("KeystoreIndex", "Invalid Keystore Index", "SelectedKeystore");
                    }
                }
            }
        }

        /// <summary>
        /// Only these three checks are repeated on a radio change. The keystore check, which also
        /// reads the radio type through KeystoreActive, runs from RunBusinessRule.
        /// </summary>
        public override void ActionOnRadioChange()
        {
            base.ActionOnRadioChange();
            ValidateSystemDefaultKey();
            ValidateRTTorERTT("RTTRetries", _rttRetries, "rttTextBox");
            ValidateRTTorERTT("ERTTRetries", _erttRetries, "erttTextBox");
        }

        /// <summary>
        /// Runs the base rules and then this class's validators in sequence.
        /// ValidateSystemsForVoteScan is not included, so trunk systems are re-checked only from
        /// the P25ConvSet setter.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            //Validation methoods
            ValidateMDCID();
            ValidateP25ConvSet();
            ValidateFNELID();
            ValidateICallSet();
            ValidateUnitID();
            ValidateEdataConfig();
            ValidateSystemDefaultKey();
            ValidateTimer();
            ValidateRadioTxtLinkIPAddr0();
            ValidateRadioTxtLinkIPAddr1();
            ValidateRadioTxtLinkIPAddr2();
            ValidateRadioTxtLinkIPAddr3();
            ValidateRadioTxtLinkUDPPort();
            ValidateP25Wan();
            ValidateKeystore();
            ValidateRTTorERTT("RTTRetries", _rttRetries, "rttTextBox");
            ValidateRTTorERTT("ERTTRetries", _erttRetries, "erttTextBox");
        }

        /// <summary>
        /// Resolves each stored RefID to its object after the base class. Each resolver returns
        /// early without a personality, so the links appear only when this runs with
        /// CurrentPersonalityModel set.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            AssignP25ConvSetOnRefID();
            AssignICallSetOnRefID();
            AssignP25WanOnRefID();
            AssignEdataOnRefID();
        }

        #endregion

        #region Sample Event Handler - View Binders
        internal override void UnRegisterEvent(DataElementModel model, Action method)
        {
            base.UnRegisterEvent(model, method);
        }

        /// <summary>
        /// Reports this system to the personality through RaiseUpdateErrorDetails with a null
        /// second argument; nothing happens without a personality.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        /// <summary>
        /// To revalidate the P25 trunk systems of the personality
        /// </summary>
        private void ValidateSystemsForVoteScan()
        {
            if (CurrentPersonalityModel != null)
            {
                // Takes every P25 trunk system the personality returns from GetSystems and runs
                // its full business rules, not a single check.
                List<P25TrunkSystemModel> trunkSystemsEnbaledForScanOncai =
                    CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>();

                foreach (P25TrunkSystemModel currentSystem in trunkSystemsEnbaledForScanOncai)
                {
                    currentSystem.RunBusinessRule();
                }
            }
        }
        #endregion
    }
}
