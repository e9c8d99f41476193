/*
 * Holds the settings of one EDACS IP trunked system in a radio personality. These are numeric
 * options kept as text, links to group, call and trunk-frequency sets, a conventional priority
 * system and channel, a failsoft channel, a scan priority system and a keystore entry. Each linked
 * object is paired with an integer RefID. The object setters write that ID, and the ID setters, or
 * AssignReferenceOnID, look the object up again in the personality's SetList or SystemsList,
 * because the objects themselves are excluded from YAML. Most edits run the field's own check and
 * then ValidateEdacsIPScanPrioritySystem. All validation is skipped while CurrentPersonalityModel
 * is null, and RunBusinessRule reruns all of it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_Model
{
    /// <summary>
    /// Represents EDACSIP SystemModel.inherits TrunkSystemModel
    /// </summary>
    public class EDACSIPSystemModel : TrunkSystemModel
    {
        #region variables

        #region Constants

        /// <summary>
        /// Inclusive bounds for the range checks below. constSiteHigh also bounds the registration
        /// timer and each IP address part. constUDPHigh also bounds the AES ICall/phone key number.
        /// constLIDHigh also bounds the Radio Text Link host LID.
        /// </summary>
        private const int constLowOne = 1;
        private const int constLIDHigh = 1048575;
        private const int constLowZero = 0;
        private const int constUDPHigh = 65535;
        private const int constEDGDataHigh = 64;
        private const int constSiteHigh = 255;
        private const int constEdacsSiteHigh = 31;
        private const int constEdacsLIDHigh = 16382;

        #endregion Constants

        #region Private Variables

        /// <summary>
        /// Persisted integer RefIDs of the linked elements below; 0 means no link. Each one is
        /// written by an AssignRefIdOn... method when its object changes. It is read by the
        /// matching Assign...OnRefID method to find the object again in the current personality.
        /// </summary>
        private int _groupSetRef;
        private int _phoneCallSetRef;
        private int _trunkSetRef;
        private int _iCallSetRef;
        private int _convSystemRef;
        private int _convChannelRef;
        private int _trunkChannelRef;
        private int _edacsIPScanPrioritySystemsRef;
        /// <summary>
        /// Linked objects resolved from the RefIDs above. When linked, each one is handed to
        /// RegisterEvent together with its validator. When a validator finds the object gone from
        /// the personality, it is handed over again as the previous element with null as the new
        /// one.
        /// </summary>
        private TrunkSetModel _trunkSet;
        private EdacsIpGroupSetModel _groupSet;
        private PhoneCallSetModel _phoneCallSet;
        private IndividualCallSetModel _iCallSet;
        private ConvSystemModel _convSystem;
        private ConvChannelModel _convChannel;
        private TrunkChannelModel _trunkChannel;
        private TrunkSystemModel _edacsIPScanPrioritySystems;
        /// <summary>
        /// Keystore entry matching _keystoreIndex. ValidateKeystore uses it to re-derive the index
        /// from the entry's own Index when the keystore list has changed.
        /// </summary>
        private KeystoreEntryModel _keystoreEntry;
        /// <summary>
        /// Numeric options are held as the text that was entered and only parsed inside the
        /// validators. Any text can therefore be stored, and the validators decide whether to flag
        /// it.
        /// </summary>
        private string _site;
        private string _lid;
        private string _edacsSite;
        private string _edacsLid;
        private string _selectedPower;
        private string _selectedProScan;
        private string _eDGDataLID;
        private string _radioTxtLinkUDPPort;
        private string _radioTextlinkHost_LID;
        private bool _emergencyDisplay;
        private bool _emergencyAudio;
        private bool _enableMandown;
        private string _proVoiceEncType;
        private string _iCALLVoiceMode;
        private string _iCALLPhoneKeyID;
        private string _keyBank;
        private int _keystoreIndex;
        private string _selectedConvPriorityTXName;
        private string _radioTxtLinkIPAddr0;
        private string _radioTxtLinkIPAddr1;
        private string _radioTxtLinkIPAddr2;
        private string _radioTxtLinkIPAddr3;
        private string _vocoderType;
        private string _autoRegTimer;

        #endregion Private Variables

        #endregion variables

        #region Constructor

        /// <summary>
        /// Sets the display name and system type, then loads the defaults straight into the backing
        /// fields. No setter, ref update or validation runs during construction.
        /// </summary>
        public EDACSIPSystemModel()
        {
            ElementName = "EDACSIP System";
            Type = ModelSystemType.EASYS;
            SetDefaultValues();
        }

        #endregion Constructor

        #region Properties

        #region Options

        /// <summary>
        /// Like the other validated text options below, the setter does nothing when the text is
        /// unchanged. Otherwise it stores the raw text, runs the field's own check, and then
        /// recomputes the scan priority system error, which passes this system's HasError on to the
        /// other EDACS systems.
        /// </summary>
        [CompareProperty("Registration Timer", 50, false)]
        [Field(FieldName = "AutoRegTimer", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("0")]
        public string AutoRegTimer
        {
            get { return _autoRegTimer; }
            set
            {
                if (_autoRegTimer != value)
                {
                    _autoRegTimer = value;
                    ValidateAutoRegTimer();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Checked against 1 to 255 by ValidateSite; empty text is reported as well.
        /// </summary>
        [CompareProperty("Site", 29, false)]
        [Field(FieldName = "Site", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("0")]
        public string Site
        {
            get { return _site; }
            set
            {
                if (_site != value)
                {
                    _site = value;
                    ValidateSite();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Checked against 1 to 1048575 by the shared ValidateLID overload; empty text is reported.
        /// </summary>
        [CompareProperty("LID", 30, false)]
        [Field(FieldName = "LID", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("0")]
        public string LID
        {
            get { return _lid; }
            set
            {
                if (_lid != value)
                {
                    _lid = value;
                    ValidateLID();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Checked against 0 to 31 through the shared ValidateSite overload, so empty text is an
        /// error here too.
        /// </summary>
        [CompareProperty("EDACS Site", 39, false)]
        [Field(FieldName = "EDACS Site", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("1")]
        public string EDACSSite
        {
            get { return _edacsSite; }
            set
            {
                if (_edacsSite != value)
                {
                    _edacsSite = value;
                    ValidateEdacsSite();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Checked against 0 to 16382 through the shared ValidateLID overload.
        /// </summary>
        [CompareProperty("EDACS LID", 40, false)]
        [Field(FieldName = "EDACS LID", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("0")]
        public string EDACSLID
        {
            get { return _edacsLid; }
            set
            {
                if (_edacsLid != value)
                {
                    _edacsLid = value;
                    ValidateEdacsLID();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Plain option: the setter stores the value with no change check and no validation, and
        /// only the attributes tie it to the comparer.
        /// </summary>
        [CompareProperty("Power", 31, false)]
        [DefaultValue("High")]
        public string SelectedPower
        {
            get { return _selectedPower; }
            set { _selectedPower = value; }
        }

        /// <summary>
        /// Plain option with no validation, defaulted to "Fixed" by SetDefaultValues.
        /// </summary>
        [CompareProperty("ProScan", 32, false)]
        [DefaultValue("Fixed")]
        public string SelectedProScan
        {
            get { return _selectedProScan; }
            set { _selectedProScan = value; }
        }

        /// <summary>
        /// Checked against 1 to 64; empty text is reported with the same range message.
        /// </summary>
        [CompareProperty("EDG Data LID", 33, false)]
        [Field(FieldName = "EDG Data LID", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("1")]
        public string EDGDataLID
        {
            get { return _eDGDataLID; }
            set
            {
                if (_eDGDataLID != value)
                {
                    _eDGDataLID = value;
                    ValidateEDGDataLID();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Checked against 0 to 65535; empty text is reported.
        /// </summary>
        [CompareProperty("Radio UDP Port #", 45, false)]
        [Field(FieldName = "UDP Port#", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("1027")]
        public string RadioTxtLinkUDPPort
        {
            get { return _radioTxtLinkUDPPort; }
            set
            {
                if (_radioTxtLinkUDPPort != value)
                {
                    _radioTxtLinkUDPPort = value;
                    ValidateRadioTxtLinkUDPPort();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Checked against 0 to 1048575; empty or non-numeric text is not reported.
        /// </summary>
        [CompareProperty("Radio Text Link LID", 46, false)]
        [Field(FieldName = "Radio TextLink Host LID", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("0")]
        public string RadioTextLinkHostLID
        {
            get { return _radioTextlinkHost_LID; }
            set
            {
                if (_radioTextlinkHost_LID != value)
                {
                    _radioTextlinkHost_LID = value;
                    ValidateRadioTextlinkHostLID();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// The three emergency and mandown flags have no validation and default to true in
        /// SetDefaultValues.
        /// </summary>
        [CompareProperty("Emergency Display", 47, false)]
        [DefaultValue(true)]
        public bool EmergencyDisplay
        {
            get { return _emergencyDisplay; }
            set { _emergencyDisplay = value; }
        }

        [CompareProperty("Emergency Audio", 48, false)]
        [DefaultValue(true)]
        public bool EmergencyAudio
        {
            get { return _emergencyAudio; }
            set { _emergencyAudio = value; }
        }

        [CompareProperty("Mandown", 49, false)]
        [DefaultValue(true)]
        public bool EnableMandown
        {
            get { return _enableMandown; }
            set { _enableMandown = value; }
        }

        /// <summary>
        /// Changing the encryption type reruns the key bank check, which only applies to DES with
        /// the ProVoice vocoder. This value also feeds KeystoreActive. The keystore check that
        /// depends on it runs from the KeystoreIndex setter and from RunBusinessRule.
        /// </summary>
        [CompareProperty("System Encryption", 35, false)]
        [Field(FieldName = "Encryption Type", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("Unencrypted")]
        public string ProVoiceEncType
        {
            get { return _proVoiceEncType; }
            set
            {
                if (_proVoiceEncType != value)
                {
                    _proVoiceEncType = value;
                    ValidateKeyBank();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Stored without a change check or validation. ValidateICALLPhoneKeyID reads it to decide
        /// whether the AES or DES key number range applies. That check runs when the key ID changes
        /// or from RunBusinessRule.
        /// </summary>
        [CompareProperty("ICall/Phone Voice Mode", 36, false)]
        [DefaultValue("Analog")]
        public string ICALLVoiceMode
        {
            get { return _iCALLVoiceMode; }
            set
            {
                _iCALLVoiceMode = value;
            }
        }

        /// <summary>
        /// The accepted range depends on encryption type, vocoder and voice mode together; see
        /// ValidateICALLPhoneKeyID.
        /// </summary>
        [CompareProperty("ICall/Phone Key ID", 37, false)]
        [Field(FieldName = "ICall/Phone Key Number", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("1")]
        public string ICALLPhoneKeyID
        {
            get { return _iCALLPhoneKeyID; }
            set
            {
                if (_iCALLPhoneKeyID != value)
                {
                    _iCALLPhoneKeyID = value;
                    ValidateICALLPhoneKeyID();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Compared against the DigitalVoiceOptions maximum, but only for DES with the ProVoice
        /// vocoder.
        /// </summary>
        [CompareProperty("Key Bank", 38, false)]
        [Field(FieldName = "KeyBank", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("1")]
        public string KeyBank
        {
            get { return _keyBank; }
            set
            {
                if (_keyBank != value)
                {
                    _keyBank = value;
                    ValidateKeyBank();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// The getter can rewrite the stored index, and the setter relinks the keystore entry
        /// before validating.
        /// </summary>
        [CompareProperty("Keystore Index", 52, false)]
        [Field(FieldName = "KeystoreIndex", SupportedRadios = PropertySupportedConstants.AllXLAndProVoiceRadios)]
        [DefaultValue(255)]
        public int KeystoreIndex
        {
            get
            {
                // A stored index above the P25 OTAR maximum is replaced: with 15 when the keystore
                // is not active, or with 0 when it is.
                if(_keystoreIndex > P25OTAROptionsModel.MaximumKeystoreIndex)
                {
                    if (!KeystoreActive())
                        _keystoreIndex = 15;
                    else
                        _keystoreIndex = 0;
                }

                // While the keystore is inactive the getter reports 15 whatever is stored. For
                // example, stored 3 with VocoderType "None" returns 15, and the stored 3 is kept
                // for when the keystore becomes active.
                if (!KeystoreActive())
                    return 15;
                else
                    return _keystoreIndex;
            }
            set
            {
                // The raw value is stored first, even when out of range. Only an index inside the
                // personality's keystore list relinks the entry. For -1 or an index past the end,
                // the previous entry stays linked, and ValidateKeystore then overwrites
                // _keystoreIndex with that entry's Index.
                _keystoreIndex = value;
                if (((CurrentPersonalityModel != null) && (CurrentPersonalityModel.Keystore != null)) && (CurrentPersonalityModel.Keystore.KeystoreList.Count > value) && (value >= 0))
                {
                    var item = (KeystoreEntryModel)CurrentPersonalityModel.Keystore.KeystoreList[value];
                    RegisterEvent(item, _keystoreEntry, ValidateKeystore);
                    _keystoreEntry = item;
                }

                ValidateKeystore();
            }
        }

        /// <summary>
        /// Plain option with no validation, defaulted to "Current System".
        /// </summary>
        [CompareProperty("Conventional Priority TX", 27, false)]
        [DefaultValue("Current System")]
        public string SelectedConvPriorityTXName
        {
            get { return _selectedConvPriorityTXName; }
            set { _selectedConvPriorityTXName = value; }
        }

        /// <summary>
        /// Each of the four address parts is checked separately against 0 to 255 by
        /// ValidateIPAddress. The compare labels number them 1 to 4, while the field names and
        /// backing fields number them 0 to 3.
        /// </summary>
        [CompareProperty("Radio Text Link IP Address1", 41, false)]
        [Field(FieldName = "RadioTxtLink IP Address 0", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr0
        {
            get { return _radioTxtLinkIPAddr0; }
            set
            {
                if (_radioTxtLinkIPAddr0 != value)
                {
                    _radioTxtLinkIPAddr0 = value;
                    ValidateRadioTxtLinkIPAddr0();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Second address part; same change check, range and error handling as the first.
        /// </summary>
        [CompareProperty("Radio Text Link IP Address2", 42, false)]
        [Field(FieldName = "RadioTxtLink IP Address 1", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr1
        {
            get { return _radioTxtLinkIPAddr1; }
            set
            {
                if (_radioTxtLinkIPAddr1 != value)
                {
                    _radioTxtLinkIPAddr1 = value;
                    ValidateRadioTxtLinkIPAddr1();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Third address part; same rules as the others.
        /// </summary>
        [CompareProperty("Radio Text Link IP Address3", 43, false)]
        [Field(FieldName = "RadioTxtLink IP Address 2", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr2
        {
            get { return _radioTxtLinkIPAddr2; }
            set
            {
                if (_radioTxtLinkIPAddr2 != value)
                {
                    _radioTxtLinkIPAddr2 = value;
                    ValidateRadioTxtLinkIPAddr2();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Fourth address part; same rules as the others.
        /// </summary>
        [CompareProperty("Radio Text Link IP Address4", 44, false)]
        [Field(FieldName = "RadioTxtLink IP Address 3", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr3
        {
            get { return _radioTxtLinkIPAddr3; }
            set
            {
                if (_radioTxtLinkIPAddr3 != value)
                {
                    _radioTxtLinkIPAddr3 = value;
                    ValidateRadioTxtLinkIPAddr3();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Switching to or from "ProVoice" changes whether the key bank check applies, so that
        /// check is rerun. "None" also makes KeystoreActive false.
        /// </summary>
        [CompareProperty("None Vocoder/ProVoice Vocoder", 34, false)]
        [DefaultValue("None")]
        public string VocoderType
        {
            get { return _vocoderType; }
            set
            {
                if (_vocoderType != value)
                {
                    _vocoderType = value;
                    ValidateKeyBank();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        #endregion Options


        #region System Components

        /// <summary>
        /// The linked objects below are excluded from YAML by the attribute. The paired ...Ref
        /// integers carry each link and are resolved back by AssignReferenceOnID.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "EDACSIP Group Set", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [CompareProperty("EDACS IP Group Set", 22, true, "Name")]
        public EdacsIpGroupSetModel GroupSet
        {
            get { return _groupSet; }

            set
            {
                // Assigning the same set again is ignored. The ref ID is updated before
                // validation. ValidateEDACSIPSet may set _groupSet back to null when the new set
                // is not in the personality's SetList.
                if (!ReferenceEquals(_groupSet, value))
                {
                    RegisterEvent(value, _groupSet, ValidateEDACSIPSet);
                    _groupSet = value;
                    AssignRefIdOnEdacsSet();
                    ValidateEDACSIPSet();
                    ValidateEdacsIPScanPrioritySystem();
                    // A group set change also reruns the personality's zone and custom scan
                    // channel list checks, but only once this system belongs to a personality.
                    if (CurrentPersonalityModel != null)
                    {
                        CurrentPersonalityModel.ValidateZones();
                        CurrentPersonalityModel.ValidateCustomScanChannelList();
                    }
                }
            }
        }

        /// <summary>
        /// Setting the ID resolves the set at once. With no CurrentPersonalityModel, the ID is kept
        /// and the object is left as it was, so AssignReferenceOnID must resolve it later.
        /// </summary>
        public int EDACSIPSetRef
        {
            get { return _groupSetRef; }
            set
            {
                _groupSetRef = value;
                AssignEDACSSetOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Individual Call Set", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [CompareProperty("Individual Call Set", 24, true, "Name")]
        public IndividualCallSetModel ICallSet
        {
            get { return _iCallSet; }

            set
            {
                if (!ReferenceEquals(_iCallSet, value))
                {
                    RegisterEvent(value, _iCallSet, ValidateICallSet);
                    _iCallSet = value;
                    AssignRefIdOnICallSet();
                    ValidateICallSet();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Same ID-first pattern as EDACSIPSetRef: the ID is stored and then looked up in SetList.
        /// </summary>
        public int ICallSetRef
        {
            get { return _iCallSetRef; }
            set
            {
                _iCallSetRef = value;
                AssignICallSetOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Phone Call Set", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [CompareProperty("Phone Call Set", 23, true, "Name")]
        public PhoneCallSetModel PCallSet
        {
            get { return _phoneCallSet; }

            set
            {
                if (!ReferenceEquals(_phoneCallSet, value))
                {
                    RegisterEvent(value, _phoneCallSet, ValidatePhoneCallSet);
                    _phoneCallSet = value;
                    AssignRefIdOnPhoneCallSet();
                    ValidatePhoneCallSet();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Same ID-first pattern: stored, then resolved against SetList when a personality is
        /// present.
        /// </summary>
        public int PhoneCallSetRef
        {
            get { return _phoneCallSetRef; }
            set
            {
                _phoneCallSetRef = value;
                AssignPhoneCallSetOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Trunked Frequency Set", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [CompareProperty("Trunked Frequency Set", 21, true, "Name")]
        public TrunkSetModel TrunkSet
        {
            get { return _trunkSet; }

            set
            {
                if (!ReferenceEquals(_trunkSet, value))
                {
                    RegisterEvent(value, _trunkSet, ValidateTrunkSet);
                    // Resetting ScanList channel Combo, since TrunkSet has been changed
                    SelectedFailsoftChnListChannel = null;
                    // The set is stored only after the failsoft channel is cleared. That channel
                    // is resolved from _trunkSet's channel list in AssignTrunkChannelOnRefID, so
                    // at that point it came from the old set.
                    _trunkSet = value;
                    AssignRefIdOnTrunkSet();
                    ValidateTrunkSet();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Resolving the trunk set from this ID does not re-resolve the failsoft channel;
        /// AssignReferenceOnID does both in order.
        /// </summary>
        public int TrunkSetRef
        {
            get { return _trunkSetRef; }
            set
            {
                _trunkSetRef = value;
                AssignTrunkSetOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Conventional Priority System", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [CompareProperty("Conventional Priority System", 25, true, "Name")]
        public ConvSystemModel SelectedConvPrioritySystem
        {
            get { return _convSystem; }

            // Unlike most component setters, this one has no sameness check. Reassigning the
            // current system still clears the priority channel and reruns every step. Clearing
            // goes through the channel setter, which resets ConvChannelRef to 0.
            set
            {
                RegisterEvent(value, _convSystem, ValidateConvSystem);
                // Resetting ScanList channel Combo, since ConvPrioritySystem has been changed
                SelectedConvPriorityChannel = null;
                _convSystem = value;
                AssignRefIdOnConvSystem();
                ValidateConvSystem();
                ValidateEdacsIPScanPrioritySystem();
            }
        }

        /// <summary>
        /// Resolves against SystemsList and validates right away, unlike the set ID setters.
        /// </summary>
        public int ConvSystemRef
        {
            get { return _convSystemRef; }
            set
            {
                _convSystemRef = value;
                AssignConvSystemOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Conventional Priority Channel", SupportedRadios = PropertySupportedConstants.AllRadios)]
        public ConvChannelModel SelectedConvPriorityChannel
        {
            get { return _convChannel; }

            // No sameness check here either. ValidateConvChannel flags the channel when ProScan is
            // the scan type and another system is scanned or a priority system is chosen.
            set
            {
                RegisterEvent(value, _convChannel, ValidateConvChannel);
                _convChannel = value;
                AssignRefIdOnConvChannel();
                ValidateConvChannel();
                ValidateEdacsIPScanPrioritySystem();
            }
        }

        /// <summary>
        /// The lookup searches the linked conventional system's ConvSet, so it finds nothing until
        /// ConvSystemRef has been resolved.
        /// </summary>
        public int ConvChannelRef
        {
            get { return _convChannelRef; }
            set
            {
                _convChannelRef = value;
                AssignConvChannelOnRefID();
            }
        }

        /// <summary>
        /// Read-only text for the comparer: the channel's Order and Name joined by a space. For
        /// example, Order 3 and Name Dispatch give "3 Dispatch". It is empty when no channel is
        /// linked.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Conventional Priority Channel", 26, true)]
        public string SelectedConvPriorityChannelName
        {
            get
            {
                return (_convChannel != null) ? (_convChannel.Order + " " + _convChannel.Name) : string.Empty;
            }
        }

        /// <summary>
        /// Chosen from the trunk set's channels. ValidateTrunkChannel only clears this property's
        /// error, so no rule is checked for the channel itself.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Failsoft Channel", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [CompareProperty("Fail soft Channel", 28, true, "Order")]
        public TrunkChannelModel SelectedFailsoftChnListChannel
        {
            get { return _trunkChannel; }

            set
            {
                if (!ReferenceEquals(_trunkChannel, value))
                {
                    RegisterEvent(value, _trunkChannel, ValidateTrunkChannel);
                    _trunkChannel = value;
                    AssignRefIdOnTrunkChannel();
                    ValidateTrunkChannel();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Lookup searches _trunkSet's list, so TrunkSetRef must be resolved first for this ID to
        /// find its channel.
        /// </summary>
        public int TrunkChannelRef
        {
            get { return _trunkChannelRef; }
            set
            {
                _trunkChannelRef = value;
                AssignTrunkChannelOnRefID();
            }
        }

        /// <summary>
        /// The group set serves as this system's SystemsSet for the base class.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public override SetModel SystemsSet
        {
            get { return GroupSet; }
        }

        /// <summary>
        /// May point at any trunked system, including this one. Unlike the other links, the setter
        /// does not call RegisterEvent for it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Edacs Scan Priority System", SupportedRadios = PropertySupportedConstants.AllRadios)]
        [CompareProperty("Priority System", 51, true, "Name")]
        public TrunkSystemModel SelectedEdacsIPScanPrioritySystem
        {
            get { return _edacsIPScanPrioritySystems; }

            set
            {
                if (!ReferenceEquals(_edacsIPScanPrioritySystems, value))
                {
                    _edacsIPScanPrioritySystems = value;
                    AssignRefIdOnEdacsIPScanPrioritySystem();
                    ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Resolved against SystemsList and validated at once. A matching element that is not a
        /// TrunkSystemModel leaves the link null.
        /// </summary>
        public int EdacsIPScanPrioritySystemsRef
        {
            get { return _edacsIPScanPrioritySystemsRef; }
            set
            {
                _edacsIPScanPrioritySystemsRef = value;
                AssignEdacsIPScanPrioritySystemOnRefID();
            }
        }
        #endregion System Components

        #endregion Properties

        #region Methods

        #region Validation methods

        /// <summary>
        /// Accepts 0 to 255 and trims the stored text in place. Empty and non-numeric text raise no
        /// error here. For example, " 300" becomes "300" and is flagged.
        /// </summary>
        public void ValidateAutoRegTimer()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AutoRegTimer");
                if (!string.IsNullOrEmpty(_autoRegTimer))
                {
                    _autoRegTimer = _autoRegTimer.Trim();
                    if (BRule.ValidateOnlyNumerics(_autoRegTimer))
                    {
                        var regTime = Convert.ToInt32(_autoRegTimer.ConvertvaluetolocalCulture());
                        if (regTime < constLowZero || regTime > constSiteHigh)
                        {
                            SetDataError("AutoRegTimer", Translate.Translate("AddressValidRange").ToString(), "txtRegTimer");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the priority scan error on this system. With isFromThisSystem true, it also
        /// passes this system's HasError to UpdateAllEDACSSystems and UpdateAllEDACSIPSystems. With
        /// false, it sets the error only when the caller passes hasError, so a known state can be
        /// applied without those update calls running again.
        /// </summary>
        public void ValidateEdacsIPScanPrioritySystem(bool isFromThisSystem = true, bool hasError = false)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedEdacsIPScanPrioritySystem");
                if (isFromThisSystem)
                {
                    // When this system is its own priority system, the error is set before
                    // HasError is read for the update calls, so any effect of that error reaches
                    // them. Otherwise the updates run first, and the selected system's HasError is
                    // read afterwards.
                    if (ReferenceEquals(SelectedEdacsIPScanPrioritySystem, this))
                    {
                        if (SelectedEdacsIPScanPrioritySystem != null && SelectedEdacsIPScanPrioritySystem.HasError)
                        {
                            SetDataError("SelectedEdacsIPScanPrioritySystem", Translate.Translate("PriorityScanErrorMsg").ToString(), "SelectedEdacsIPScanPrioritySystem");
                        }
                        UpdateAllEDACSSystems(HasError);
                        UpdateAllEDACSIPSystems(HasError);
                    }
                    else
                    {
                        UpdateAllEDACSSystems(HasError);
                        UpdateAllEDACSIPSystems(HasError);
                        if (SelectedEdacsIPScanPrioritySystem != null && SelectedEdacsIPScanPrioritySystem.HasError)
                        {
                            SetDataError("SelectedEdacsIPScanPrioritySystem", Translate.Translate("PriorityScanErrorMsg").ToString(), "SelectedEdacsIPScanPrioritySystem");
                        }
                    }
                }
                else
                {
                    // The caller's flag alone decides here; the selected system is not inspected.
                    if (hasError)
                    {
                        SetDataError("SelectedEdacsIPScanPrioritySystem", Translate.Translate("PriorityScanErrorMsg").ToString(), "SelectedEdacsIPScanPrioritySystem");
                    }
                }
            }
        }

        public void AssignRefIdOnEdacsIPScanPrioritySystem()
        {
            // 0 marks no priority system, matching the field's initial value.
            _edacsIPScanPrioritySystemsRef = _edacsIPScanPrioritySystems == null ? 0 : _edacsIPScanPrioritySystems.RefID;
        }

        public void AssignEdacsIPScanPrioritySystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // Takes the first system with the matching RefID. If none matches, or the match is
                // not a TrunkSystemModel, the link becomes null.
                var systemList = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _edacsIPScanPrioritySystemsRef).ToList();

                _edacsIPScanPrioritySystems = systemList.Count > 0 ? systemList[0] as TrunkSystemModel : null;
                ValidateEdacsIPScanPrioritySystem();
            }
        }

        /// <summary>
        /// Only clears the failsoft channel error; no condition sets it here.
        /// </summary>
        public void ValidateTrunkChannel()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedFailsoftChnListChannel");
            }
        }

        public void AssignRefIdOnTrunkChannel()
        {
            // 0 marks no failsoft channel.
            _trunkChannelRef = _trunkChannel == null ? 0 : _trunkChannel.RefID;
        }

        /// <summary>
        /// Needs _trunkSet resolved first, since the channel is searched in that set's list. With
        /// no trunk set, the channel field is left unchanged and only the error is cleared.
        /// </summary>
        public void AssignTrunkChannelOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                if (_trunkSet != null)
                {
                    var channelList = _trunkSet.ListOfChannelOrGroup.Where(a => (a.RefID == _trunkChannelRef)).ToList();
                    _trunkChannel = channelList.Count > 0 ? channelList[0] as TrunkChannelModel : null;
                    // Null is passed as the previous element because this is a fresh resolution,
                    // not a swap.
                    RegisterEvent(_trunkChannel, null, ValidateTrunkChannel);
                }
                ValidateTrunkChannel();
            }
        }

        public void ValidateConvChannel()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedConvPriorityChannel");
                var scanOption = CurrentPersonalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.SystemScanOptions);
                // The conflict applies only with scan type "ProScan" and a linked channel. The
                // English help pointer below is appended to the translated message as is.
                if (scanOption != null && (scanOption.ScanType != null && scanOption.ScanType == "ProScan") && _convChannel != null)
                {
                    // Either other scanned systems or a chosen scan priority system is enough to
                    // flag the channel.
                    if (SystemsScanned.Count > 0 || _edacsIPScanPrioritySystems != null)
                    {
                        SetDataError("SelectedConvPriorityChannel", Translate.Translate("ConvPriorityChannelErrMess")
                            + " See 'Edacs Conv Priority Scan with ProScan and 3 Site Scan' under Helpful Tips in the Online help", "SelectedConvPriorityChannel");
                    }
                }
            }
        }

        public void AssignRefIdOnConvChannel()
        {
            // 0 marks no conventional priority channel.
            _convChannelRef = _convChannel == null ? 0 : _convChannel.RefID;
        }

        /// <summary>
        /// Requires both the linked conventional system and its ConvSet. Otherwise the channel link
        /// is left as it was and only revalidated.
        /// </summary>
        public void AssignConvChannelOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                if ((_convSystem != null) && (_convSystem.ConvSet != null))
                {
                    var channelList = _convSystem.ConvSet.ListOfChannelOrGroup.Where(a => (a.RefID == _convChannelRef)).ToList();
                    _convChannel = channelList.Count > 0 ? channelList[0] as ConvChannelModel : null;
                    RegisterEvent(_convChannel, null, ValidateConvChannel);
                }
                ValidateConvChannel();
            }
        }

        public void ValidateConvSystem()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedConvPrioritySystem");
                // Drops the link when the system is not in the personality's SystemsList, handing
                // the old system to RegisterEvent as the previous element.
                if (!CurrentPersonalityModel.SystemsList.Contains(_convSystem))
                {
                    RegisterEvent(null, _convSystem, ValidateConvSystem);
                    _convSystem = null;
                }
                // The ProScan conflict is checked only when a system with this Name is listed,
                // using the same conditions as ValidateConvChannel.
                if (CurrentPersonalityModel.SystemsList.Where(a => a.Name == Name).Any())
                {
                    var scanOption = CurrentPersonalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.SystemScanOptions);
                    if (scanOption != null && (scanOption.ScanType != null && scanOption.ScanType == "ProScan") && _convSystem != null)
                    {
                        if (SystemsScanned.Count > 0 || _edacsIPScanPrioritySystems != null)
                        {
                            SetDataError("SelectedConvPrioritySystem", Translate.Translate("ConvPrioritySystemErrMess")
                                + " See 'Edacs Conv Priority Scan with ProScan and 3 Site Scan' under Helpful Tips in the Online help", "SelectedConvPrioritySystem");
                        }
                    }
                }
            }
        }

        public void AssignRefIdOnConvSystem()
        {
            // 0 marks no conventional priority system.
            _convSystemRef = _convSystem == null ? 0 : _convSystem.RefID;
        }

        public void AssignConvSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // The first system with the RefID wins. A match of another system type gives null
                // through the as cast.
                var systemList = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _convSystemRef).ToList();
                _convSystem = systemList.Count > 0 ? systemList[0] as ConvSystemModel : null;
                RegisterEvent(_convSystem, null, ValidateConvSystem);
                ValidateConvSystem();
            }
        }

        public void ValidateEDACSIPSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("GroupSet");
                // A set missing from the personality's SetList is unlinked before the required
                // check below.
                if (!CurrentPersonalityModel.SetList.Contains(_groupSet))
                {
                    RegisterEvent(null, _groupSet, ValidateEDACSIPSet);
                    _groupSet = null;
                }

                // The set is required only when a system with this Name is in SystemsList, so a
                // system not yet added is not flagged.
                if ((CurrentPersonalityModel.SystemsList.Where(a => a.Name == Name).Any()) && (_groupSet == null))
                {
                    SetDataError("GroupSet", Translate.Translate("EDACSIPGrpSetSysErr").ToString(), "GroupSet");
                }
            }
        }

        public void AssignRefIdOnEdacsSet()
        {
            // 0 marks no group set.
            _groupSetRef = _groupSet == null ? 0 : _groupSet.RefID;
        }

        /// <summary>
        /// Unlike the priority system and conventional lookups, the set lookups do not validate
        /// afterwards. Their checks run later, from RunBusinessRule.
        /// </summary>
        public void AssignEDACSSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var setList = CurrentPersonalityModel.SetList.Where(a => a.RefID == _groupSetRef).ToList();
                _groupSet = setList.Count > 0 ? setList[0] as EdacsIpGroupSetModel : null;
                RegisterEvent(_groupSet, null, ValidateEDACSIPSet);
            }
        }

        /// <summary>
        /// Only unlinks a set missing from SetList; an empty link is allowed and raises no error.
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

        public void AssignRefIdOnICallSet()
        {
            // 0 marks no individual call set.
            _iCallSetRef = _iCallSet == null ? 0 : _iCallSet.RefID;
        }

        public void AssignICallSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var setList = CurrentPersonalityModel.SetList.Where(a => a.RefID == _iCallSetRef).ToList();
                _iCallSet = setList.Count > 0 ? setList[0] as IndividualCallSetModel : null;
                RegisterEvent(_iCallSet, null, ValidateICallSet);
            }
        }

        /// <summary>
        /// Same rule as ValidateICallSet: a missing set is unlinked, and an empty link is allowed.
        /// </summary>
        public void ValidatePhoneCallSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("PCallSet");
                if (!CurrentPersonalityModel.SetList.Contains(_phoneCallSet))
                {
                    RegisterEvent(null, _phoneCallSet, ValidatePhoneCallSet);
                    _phoneCallSet = null;
                }
            }
        }

        public void AssignRefIdOnPhoneCallSet()
        {
            // 0 marks no phone call set.
            _phoneCallSetRef = _phoneCallSet == null ? 0 : _phoneCallSet.RefID;
        }

        public void AssignPhoneCallSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var setList = CurrentPersonalityModel.SetList.Where(a => (a.RefID == _phoneCallSetRef)).ToList();
                _phoneCallSet = setList.Count > 0 ? setList[0] as PhoneCallSetModel : null;
                RegisterEvent(_phoneCallSet, null, ValidatePhoneCallSet);
            }
        }

        /// <summary>
        /// Unlinks a set missing from SetList and requires one when this system is listed by Name.
        /// It checks channel frequencies on some band splits and then pokes the scan lock-out
        /// options.
        /// </summary>
        public void ValidateTrunkSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("TrunkSet");
                if (!CurrentPersonalityModel.SetList.Contains(_trunkSet))
                {
                    RegisterEvent(null, _trunkSet, ValidateTrunkSet);
                    _trunkSet = null;
                }
                if (CurrentPersonalityModel.SystemsList.Where(a => a.Name == Name).Any())
                {
                    if (_trunkSet == null)
                    {
                        SetDataError("TrunkSet", Translate.Translate("TrnkFreqSetSysErr").ToString(), "TrunkSet");
                    }
                    else if ((_trunkSet.CurrentPersonalityModel.PersonalitySynopsisModel != null) &&
                        (_trunkSet.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null) &&
                            (_trunkSet.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null) &&
                                (_trunkSet.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl > 700))
                    {
                        // Reached only when the effective band split's TxLowDbl, read through the
                        // trunk set's own personality, is above 700. Each channel must then pass
                        // IsFreqIn806To870Bandsplit for both Tx and Rx.
                        if (_trunkSet.ListOfChannelOrGroup.Count > 0)
                        {
                            // The foreach casts every list entry to TrunkChannelModel. The first
                            // channel that fails sets the error and ends the loop, so only one
                            // error is reported.
                            foreach (TrunkChannelModel channel in _trunkSet.ListOfChannelOrGroup)
                            {
                                if (!BRule.IsFreqIn806To870Bandsplit(BRule.ConvertToDouble(channel.TxFreq)) ||
                                    !BRule.IsFreqIn806To870Bandsplit(BRule.ConvertToDouble(channel.RxFreq)))
                                {
                                    SetDataError("TrunkSet", Translate.Translate("EdacsUnsupportedFreqErr").ToString(), "TrunkSet");
                                    break;
                                }
                            }
                        }
                    }
                }
                // Runs whether or not this system is listed, so RxDataLockOutSec and
                // TxDataLockOutSec on the scan options are invoked on every trunk set check.
                var scanOption = CurrentPersonalityModel.GetOption<ScanModel>(ViewModelEnum.ScanOptions);
                if (scanOption != null)
                {
                    scanOption.RxDataLockOutSec();
                    scanOption.TxDataLockOutSec();
                }
            }
        }

        public void AssignRefIdOnTrunkSet()
        {
            // 0 marks no trunk set.
            _trunkSetRef = _trunkSet == null ? 0 : _trunkSet.RefID;
        }

        public void AssignTrunkSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // First set with the RefID; a set of another type gives null.
                var setList = CurrentPersonalityModel.SetList.Where(a => a.RefID == _trunkSetRef).ToList();
                _trunkSet = setList.Count > 0 ? setList[0] as TrunkSetModel : null;
                RegisterEvent(_trunkSet, null, ValidateTrunkSet);
            }
        }

        /// <summary>
        /// Site must be 1 to 255.
        /// </summary>
        public void ValidateSite()
        {
            ValidateSite(constLowOne
                , constSiteHigh, _site
                , "Site", Translate.Translate("EDACSIPSysSiteValidRange").ToString(), "txtSite");
        }

        /// <summary>
        /// EDACS Site must be 0 to 31.
        /// </summary>
        public void ValidateEdacsSite()
        {
            ValidateSite(constLowZero
                , constEdacsSiteHigh, _edacsSite
                , "EDACSSite", Translate.Translate("EDACSIpSysESiteValidRangeErr").ToString(), "txtEDACSSite");
        }

        /// <summary>
        /// Shared by Site and EDACS Site. Empty text is an error, trimmed digits are range-checked,
        /// and non-numeric text passes. For example, with 0 to 31 the text " 32 " becomes 32 and is
        /// flagged. Trimming applies to the local copy only, so the stored field keeps its spaces.
        /// </summary>
        public void ValidateSite(int constLow, int constHigh, string value, string property, string errorString, string control)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(property);
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                    if (BRule.ValidateOnlyNumerics(value))
                    {
                        int site = Convert.ToInt32(value.ConvertvaluetolocalCulture());
                        if (site < constLow || site > constHigh)
                        {
                            SetDataError(property, errorString, control);
                        }
                    }
                }
                else
                {
                    SetDataError(property, errorString, control);
                }
            }
        }

        public void ValidateLID()
        {
            // LID must be 1 to 1048575, so "0" is flagged.
            ValidateLID(constLowOne, constLIDHigh, _lid, "LID", Translate.Translate("EDACSIPSysLIDValidRange").ToString(), "txtLID");
        }

        public void ValidateEdacsLID()
        {
            // EDACS LID must be 0 to 16382.
            ValidateLID(constLowZero, constEdacsLIDHigh, _edacsLid, "EDACSLID", Translate.Translate("EDACSSysLIDValidRangeErr").ToString(), "txtEDACSLID");
        }

        /// <summary>
        /// Same logic as the ValidateSite overload: empty text is an error, trimmed digits are
        /// range-checked, and non-numeric text passes. The trim does not touch the stored field.
        /// </summary>
        public void ValidateLID(int constLow, int constHigh, string value, string property, string errorString, string control)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(property);
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                    if (BRule.ValidateOnlyNumerics(value))
                    {
                        int lid = Convert.ToInt32(value.ConvertvaluetolocalCulture());
                        if (lid < constLow || lid > constHigh)
                        {
                            SetDataError(property, errorString, control);
                        }
                    }
                }
                else
                {
                    SetDataError(property, errorString, control);
                }
            }
        }

        /// <summary>
        /// Trims the stored text in place, then requires 1 to 64. Empty text is an error and
        /// non-numeric text passes. For example, "65" is flagged with a message built from both
        /// bounds.
        /// </summary>
        public void ValidateEDGDataLID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("EDGDataLID");
                if (!string.IsNullOrEmpty(_eDGDataLID))
                {
                    _eDGDataLID = _eDGDataLID.Trim();
                    if (BRule.ValidateOnlyNumerics(_eDGDataLID))
                    {
                        int eDGDataLID = Convert.ToInt32(_eDGDataLID.ConvertvaluetolocalCulture());
                        if (eDGDataLID < constLowOne || eDGDataLID > constEDGDataHigh)
                        {
                            SetDataError("EDGDataLID", string.Format(Translate.Translate("ValidRangeFromTo").ToString(), constLowOne, constEDGDataHigh), "txtEDGDataLID");
                        }
                    }
                }
                else
                {
                    SetDataError("EDGDataLID", string.Format(Translate.Translate("ValidRangeFromTo").ToString(), constLowOne, constEDGDataHigh), "txtEDGDataLID");
                }
            }
        }

        /// <summary>
        /// Trims the stored text in place and requires 0 to 65535; empty text is an error. The
        /// error is shown against control txtKMFUDPPort.
        /// </summary>
        public void ValidateRadioTxtLinkUDPPort()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("RadioTxtLinkUDPPort");
                if (!string.IsNullOrEmpty(_radioTxtLinkUDPPort))
                {
                    _radioTxtLinkUDPPort = _radioTxtLinkUDPPort.Trim();
                    if (BRule.ValidateOnlyNumerics(_radioTxtLinkUDPPort))
                    {
                        int kmfListenPort = Convert.ToInt32(_radioTxtLinkUDPPort.ConvertvaluetolocalCulture());
                        if (kmfListenPort < constLowZero || kmfListenPort > constUDPHigh)
                        {
                            SetDataError("RadioTxtLinkUDPPort", string.Format(Translate.Translate("ValidRangeFromTo").ToString(), constLowZero, constUDPHigh), "txtKMFUDPPort");
                        }
                    }
                }
                else
                {
                    SetDataError("RadioTxtLinkUDPPort", string.Format(Translate.Translate("ValidRangeFromTo").ToString(), constLowZero, constUDPHigh), "txtKMFUDPPort");
                }
            }
        }

        /// <summary>
        /// The text is not trimmed first, so whether spaced text counts as numeric is left to
        /// BRule.ValidateOnlyNumerics. Empty text is accepted.
        /// </summary>
        public void ValidateRadioTextlinkHostLID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("RadioTextLinkHostLID");
                if (!string.IsNullOrEmpty(_radioTextlinkHost_LID) && BRule.ValidateOnlyNumerics(_radioTextlinkHost_LID))
                {
                    var radiotxtlinkLID = Convert.ToInt32(_radioTextlinkHost_LID.ConvertvaluetolocalCulture());
                    if (radiotxtlinkLID < constLowZero || radiotxtlinkLID > constLIDHigh)
                    {
                        SetDataError("RadioTextLinkHostLID", string.Format(Translate.Translate("ValidRangeFromTo").ToString(), constLowZero, constLIDHigh), "txtRadioTextLinkLID");
                    }
                }
            }
        }

        /// <summary>
        /// The key number is range-checked only for the ProVoice vocoder with an encrypted voice
        /// mode, and the range comes from the encryption type. All three strings are compared with
        /// the translated labels except the literal "ProVoice".
        /// </summary>
        public void ValidateICALLPhoneKeyID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ICALLPhoneKeyID");
                if (!string.IsNullOrEmpty(_iCALLPhoneKeyID) && BRule.ValidateOnlyNumerics(_iCALLPhoneKeyID))
                {
                    var iCALLPhoneKeyID = Convert.ToInt32(_iCALLPhoneKeyID.ConvertvaluetolocalCulture());
                    // AES range is 0 to 65535. For example, key 70000 with AES, ProVoice and
                    // encrypted voice mode is flagged.
                    if (_proVoiceEncType == Translate.Translate("PrivateVoiceOptsAES").ToString() && _vocoderType == "ProVoice" && _iCALLVoiceMode == Translate.Translate("Encrp").ToString())
                    {
                        if (iCALLPhoneKeyID < constLowZero || iCALLPhoneKeyID > constUDPHigh)
                        {
                            SetDataError("ICALLPhoneKeyID", string.Format(Translate.Translate("IcallKeyNUMAESRange").ToString()), "txtCallPhoneKeyNumber");
                        }
                    }
                    // DES range is 1 to 7, so keys 0 and 8 are flagged.
                    if (_proVoiceEncType == Translate.Translate("PrivateVoiceOptsDES").ToString() && _vocoderType == "ProVoice" && _iCALLVoiceMode == Translate.Translate("Encrp").ToString())
                    {
                        if (iCALLPhoneKeyID < constLowOne || iCALLPhoneKeyID > 7)
                        {
                            SetDataError("ICALLPhoneKeyID", string.Format(Translate.Translate("IcallKeyNumDESRange").ToString()), "txtCallPhoneKeyNumber");
                        }
                    }
                }
                // An empty key ID is an error under DES with ProVoice whatever the voice mode. A
                // null key ID does not equal "" and is not flagged.
                if (_proVoiceEncType == Translate.Translate("PrivateVoiceOptsDES").ToString() && _vocoderType == "ProVoice" && _iCALLPhoneKeyID == "")
                {
                    SetDataError("ICALLPhoneKeyID", string.Format(Translate.Translate("IcallKeyNumDESRange").ToString()), "txtCallPhoneKeyNumber");
                }
            }
        }

        public void ValidateKeyBank()
        {
            if (CurrentPersonalityModel != null)
            {
                // No key bank rule applies unless the encryption is DES and the vocoder is
                // ProVoice.
                RemoveError("KeyBank");
                if (_proVoiceEncType == Translate.Translate("PrivateVoiceOptsDES").ToString() && _vocoderType == "ProVoice")
                {
                    var keyBankNumberRange = CurrentPersonalityModel.GetOption<DigitalVoiceOptionsModel>(ViewModelEnum.DigitalVoiceOptions);
                    // Without DigitalVoiceOptions the maximum is 0, so any key bank above 0 is
                    // flagged. For example, MaxKeyBank "4" with key bank "5" is flagged. int.Parse
                    // throws FormatException if either text is not a whole number.
                    var maxKeybank = keyBankNumberRange == null ? constLowZero : int.Parse(keyBankNumberRange.MaxKeyBank);
                    if (int.Parse(_keyBank) > maxKeybank)
                    {
                        SetDataError("KeyBank", Translate.Translate("KeyBankErrorString").ToString(), "cmbKeyBank");
                    }
                }
            }
        }

        /// <summary>
        /// The four wrappers only bind each address part to its property name and control name.
        /// </summary>
        private void ValidateRadioTxtLinkIPAddr0()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_radioTxtLinkIPAddr0, "RadioTxtLinkIPAddr0", "txtKMFIP0");
            }
        }

        private void ValidateRadioTxtLinkIPAddr1()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_radioTxtLinkIPAddr1, "RadioTxtLinkIPAddr1", "txtKMFIP1");
            }
        }

        private void ValidateRadioTxtLinkIPAddr2()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_radioTxtLinkIPAddr2, "RadioTxtLinkIPAddr2", "txtKMFIP2");
            }
        }

        private void ValidateRadioTxtLinkIPAddr3()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_radioTxtLinkIPAddr3, "RadioTxtLinkIPAddr3", "txtKMFIP3");
            }
        }

        /// <summary>
        /// Parses as a double and compares against 0 to 255. Empty or non-numeric text passes.
        /// </summary>
        private void ValidateIPAddress(string value, string property, string contrlName)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(property);
                if (!string.IsNullOrEmpty(value) && BRule.ValidateOnlyNumerics(value))
                {
                    double ipValue = Convert.ToDouble(value.ConvertvaluetolocalCulture());
                    if (ipValue < constLowZero || ipValue > constSiteHigh)
                    {
                        SetDataError(property, Translate.Translate("AddressValidRange").ToString(), contrlName);
                    }
                }
            }
        }

        /// <summary>
        /// Determine if the current personality is an XL radio with encryption and a vocoder selected
        /// </summary>
        private bool KeystoreActive()
        {
            // Both strings are compared with ordinal String.Equals. The personality null check
            // precedes the radio type lookup, so short-circuiting avoids dereferencing a missing
            // personality.
            string encType_unEncrypted = Translate.Translate("PrivateVoiceOptsUnencrypted").ToString();
            string vocoderType_none = "None";

            return !String.Equals(_proVoiceEncType, encType_unEncrypted) &&
                        !String.Equals(VocoderType, vocoderType_none) &&
                        CurrentPersonalityModel != null &&
                        CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
        }

        /// <summary>
        /// Keeps _keystoreEntry and _keystoreIndex consistent with the personality's keystore list,
        /// then flags an unusable index while the keystore is active.
        /// </summary>
        private void ValidateKeystore()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeystoreIndex");
                if (_keystoreEntry == null)
                {
                    // With no linked entry, it links the entry at the current index. KeystoreIndex
                    // reports 15 while the keystore is inactive, so that is the position looked up
                    // then.
                    if (CurrentPersonalityModel.Keystore.KeystoreList.Count > KeystoreIndex
                        && KeystoreIndex >= 0)
                    {
                        _keystoreEntry = (KeystoreEntryModel)CurrentPersonalityModel.Keystore.KeystoreList[KeystoreIndex];
                        RegisterEvent(_keystoreEntry, null, ValidateKeystore);
                    }
                }
                else if (!CurrentPersonalityModel.Keystore.KeystoreList.Contains(_keystoreEntry))
                {
                    // An entry removed from the keystore drops the link and sets the index to -1.
                    // The check below reports that when the keystore is active.
                    _keystoreIndex = -1;
                    RegisterEvent(null, _keystoreEntry, ValidateKeystore);
                    _keystoreEntry = null;
                }
                if (_keystoreEntry != null) // re-map the index when keystore filled up between last session and this session
                {
                    _keystoreIndex = _keystoreEntry.Index;
                }

                // For example, with a keystore of 10 entries, an active keystore and index 12, the
                // index is flagged. With the keystore inactive, the getter returns 15 but no error
                // is set, because KeystoreActive is false.
                if (KeystoreActive() &&
                    (KeystoreIndex < 0 ||
                     CurrentPersonalityModel.Keystore.KeystoreList.Count <= KeystoreIndex))
                {
                    SetDataError("KeystoreIndex", "Invalid Keystore Index", "SelectedKeystore");
                }
            }
        }
        #endregion Validation methods

        #region AssignRef methods
        public override void AssignReferenceOnID()
        {
            // When duplicating, SystemsScanned is rebuilt so the property holds a new collection
            // object with the same items in the same order.
            if (SystemsScanned.Any() && IsDuplicating)
            {
                var systems = new ObservableCollection<string>(SystemsScanned);
                SystemsScanned = new ObservableCollection<string>();
                foreach (var system in systems)
                {
                    SystemsScanned.Add(system);
                }
            }
            // Base references resolve first, then the links in dependency order. The trunk set
            // comes before the failsoft channel and the conventional system before its channel,
            // because each channel lookup searches its parent's list. The priority system comes
            // last.
            base.AssignReferenceOnID();
            AssignEDACSSetOnRefID();
            AssignPhoneCallSetOnRefID();
            AssignTrunkSetOnRefID();
            AssignICallSetOnRefID();
            AssignConvSystemOnRefID();
            AssignConvChannelOnRefID();
            AssignTrunkChannelOnRefID();
            AssignEdacsIPScanPrioritySystemOnRefID();
        }
        #endregion AssignRef methods
        public override void SetDefaultValues()
        {
            // Base defaults first, then the fields are set directly, so no validation, ref update
            // or event registration happens. The values match the DefaultValue attributes above.
            base.SetDefaultValues();
            _trunkSet = null;
            _iCallSet = null;
            _groupSet = null;
            _keystoreEntry = null;
            _site = "0";
            _lid = "0";
            _edacsLid = "0";
            _edacsSite = "1";
            _eDGDataLID = "1";
            _vocoderType = "None";
            _radioTextlinkHost_LID = "0";
            _selectedPower = "High";
            _selectedProScan = "Fixed";
            _radioTxtLinkUDPPort = "1027";
            _enableMandown = true;
            _emergencyAudio = true;
            _emergencyDisplay = true;
            _proVoiceEncType = "Unencrypted";
            _iCALLVoiceMode = "Analog";
            _iCALLPhoneKeyID = "1";
            _keyBank = "1";
            _selectedConvPriorityTXName = "Current System";
            _radioTxtLinkIPAddr0 = "0";
            _radioTxtLinkIPAddr1 = "0";
            _radioTxtLinkIPAddr2 = "0";
            _radioTxtLinkIPAddr3 = "0";
            _autoRegTimer = "0";
        }

        public override void RunBusinessRule()
        {
            // Reruns every check of this class after the base rules. Parents are checked before
            // children: trunk set before failsoft channel, conventional system before channel. The
            // priority scan error comes near the end, after most field errors have been set or
            // cleared.
            base.RunBusinessRule();
            ValidateEDACSIPSet();
            ValidateEDGDataLID();
            ValidateICallSet();
            ValidateLID();
            ValidateEdacsLID();
            ValidatePhoneCallSet();
            ValidateRadioTextlinkHostLID();
            ValidateRadioTxtLinkUDPPort();
            ValidateSite();
            ValidateEdacsSite();
            ValidateTrunkSet();
            ValidateKeyBank();
            ValidateConvSystem();
            ValidateConvChannel();
            ValidateTrunkChannel();
            ValidateRadioTxtLinkIPAddr0();
            ValidateRadioTxtLinkIPAddr1();
            ValidateRadioTxtLinkIPAddr2();
            ValidateRadioTxtLinkIPAddr3();
            ValidateRadioTxtLinkUDPPort();
            ValidateICALLPhoneKeyID();
            ValidateEdacsIPScanPrioritySystem();
            ValidateAutoRegTimer();
            ValidateKeystore();
        }

        internal override void UnRegisterEvent(DataElementModel model, System.Action method)
        {
            // Forwards to the base unchanged.
            base.UnRegisterEvent(model, method);
        }

        internal override void ValidateAdditionalString()
        {
            // Asks the personality to refresh its error details for this system; it has no checks
            // of its own.
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        public override void ActionOnRadioChange()
        {
            // The trunk set's frequency check reads the radio's effective band split, so it is
            // rerun after the base handles the radio change.
            base.ActionOnRadioChange();
            ValidateTrunkSet();
        }

        internal override void ValidateSystemReference()
        {
            base.ValidateSystemReference();
            if (CurrentPersonalityModel != null)
            {
                // Revalidates every plain EDACS system whose scan priority system has this
                // system's Name. Matching is by Name, so another system with the same name also
                // triggers it.
                CurrentPersonalityModel.GetSystems<EDACSSystemModel>().ToList().Where(a => a.SelectedEdacsScanPrioritySystem != null
                    && a.SelectedEdacsScanPrioritySystem.Name == Name).ToList().ForEach(b => b.ValidateEdacsScanPrioritySystem());
            }
        }

        #endregion Methods
    }
}
