/*
 * Models one EDACS trunked system inside a radio personality, keeping its numeric settings as text
 * that is range-checked whenever it changes. Each linked object (group, phone call, individual
 * call and trunk frequency sets, conventional priority system and channel, failsoft channel, scan
 * priority system) is held both as a reference and as an integer RefID. Setting an object property
 * records its RefID, while setting a Ref property looks the object up again in
 * CurrentPersonalityModel's SetList, SystemsList or the owning set, which AssignReferenceOnID does
 * for all links at once. The validators and RefID lookups do nothing while CurrentPersonalityModel
 * is null, and errors are recorded and cleared per property name through SetDataError and
 * RemoveError. Setters of validated fields and linked objects end with
 * ValidateEdacsScanPrioritySystem, which passes this system's error state to the other EDACS and
 * EDACS IP systems.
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
    public class EDACSSystemModel : TrunkSystemModel
    {
        #region constants

        /// <summary>
        /// Range limits for the validators: Site is 1 to 31, LID is 1 to 16382, the host LID is 0
        /// to 16382, the EDG data LID is 0 to 64 and the UDP port is 0 to 65535.
        /// </summary>
        private const int constLowOne = 1;
        private const int constLIDHigh = 16382;
        private const int constLowZero = 0;
        private const int constUDPHigh = 65535;
        private const int constEDGDataHigh = 64;
        private const int constSiteHigh = 31;

        #endregion

        #region Private Members

        /// <summary>
        /// Each Ref field holds the RefID of the object in the matching field below, or 0 when that
        /// object is null, and is the key used to find the object again after loading.
        /// </summary>
        private int _groupSetRef;
        private int _phoneCallSetRef;
        private int _trunkSetRef;
        private int _iCallSetRef;
        private int _convSystemRef;
        private int _convChannelRef;
        private int _trunkChannelRef;
        private int _edacsScanPrioritySystemsRef;

        private TrunkSetModel _trunkSet;
        private EdacsGroupSetModel _groupSet;
        private PhoneCallSetModel _phoneCallSet;
        private IndividualCallSetModel _iCallSet;
        private ConvSystemModel _convSystem;
        private ConvChannelModel _convChannel;
        private TrunkChannelModel _trunkChannel;
        private TrunkSystemModel _edacsScanPrioritySystems;
        private KeystoreEntryModel _keystoreEntry;

        /// <summary>
        /// Numeric settings are kept as strings so that typed text can be stored as it is and
        /// flagged by the validators instead of being rejected on assignment.
        /// </summary>
        private string _site;
        private string _lid;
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
        /// <summary>
        /// Read through the KeystoreIndex getter, which can rewrite this field, and synced to the
        /// selected keystore entry's Index by ValidateKeystore.
        /// </summary>
        private Int32 _keystoreIndex;
        private string _selectedConvPriorityTXName;
        private string _radioTxtLinkIPAddr0;
        private string _radioTxtLinkIPAddr1;
        private string _radioTxtLinkIPAddr2;
        private string _radioTxtLinkIPAddr3;
        private string _vocoderType;
        #endregion

        #region Constructors
        /// <summary>
        /// The defaults are written straight into the backing fields, so no validation or
        /// cross-system update runs while the object is being built.
        /// </summary>
        public EDACSSystemModel()
        {
            ElementName = "EDACS System";
            Type = ModelSystemType.TRUNKED;
            SetDefaultValues();
        }

        #endregion

        #region Public Properties

        [CompareProperty("Site", 30, false)]
        [Field(FieldName = "Site", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("1")]
        public string Site
        {
            get
            {
                return _site;
            }
            set
            {
                // The guard means assigning the same text again does not rerun the range check or
                // the scan priority update; the same pattern applies to the other guarded setters
                // below.
                if (_site != value)
                {
                    _site = value;
                    ValidateSite();
                    ValidateEdacsScanPrioritySystem();
                }

            }
        }

        [CompareProperty("LID", 31, false)]
        [Field(FieldName = "LID", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("0")]
        public string LID
        {
            get
            {
                return _lid;
            }
            set
            {
                if (_lid != value)
                {
                    _lid = value;
                    ValidateLID();
                    ValidateEdacsScanPrioritySystem();
                }

            }
        }

        [CompareProperty("Power", 32, false)]
        [System.ComponentModel.DefaultValue("High")]
        public string SelectedPower
        {
            get { return _selectedPower; }
            set { _selectedPower = value; }
        }

        [CompareProperty("ProScan", 33, false)]
        [System.ComponentModel.DefaultValue("Fixed")]
        public string SelectedProScan
        {
            get { return _selectedProScan; }
            set { _selectedProScan = value; }
        }

        [CompareProperty("EDG Data LID", 34, false)]
        [Field(FieldName = "EDG Data LID", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("1")]
        public string EDGDataLID
        {
            get
            {
                return _eDGDataLID;
            }
            // Revalidates on change; the accepted range is 0 to 64, checked in ValidateEDGDataLID.
            set
            {
                if (_eDGDataLID != value)
                {
                    _eDGDataLID = value;
                    ValidateEDGDataLID();
                    ValidateEdacsScanPrioritySystem();
                }

            }
        }

        [CompareProperty("UDP Port#", 49, false)]
        [Field(FieldName = "UDP Port#", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("1027")]
        public string RadioTxtLinkUDPPort
        {
            get
            {
                return _radioTxtLinkUDPPort;
            }
            set
            {
                if (_radioTxtLinkUDPPort != value)
                {
                    _radioTxtLinkUDPPort = value;
                    ValidateRadioTxtLinkUDPPort();
                    ValidateEdacsScanPrioritySystem();
                }

            }
        }

        [CompareProperty("Radio Textlink Host LID", 44, false)]
        [Field(FieldName = "Radio TextLink Host LID", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("0")]
        public string RadioTextlinkHost_LID
        {
            get
            {
                return _radioTextlinkHost_LID;
            }
            set
            {
                if (_radioTextlinkHost_LID != value)
                {
                    _radioTextlinkHost_LID = value;
                    ValidateRadioTextlinkHostLID();
                    ValidateEdacsScanPrioritySystem();
                }

            }
        }

        [CompareProperty("Emergency Display", 46, false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool EmergencyDisplay
        {
            get { return _emergencyDisplay; }
            set { _emergencyDisplay = value; }
        }

        [CompareProperty("Emergency Audio", 47, false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool EmergencyAudio
        {
            get { return _emergencyAudio; }
            set { _emergencyAudio = value; }
        }

        [CompareProperty("Mandown", 48, false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool EnableMandown
        {
            get { return _enableMandown; }
            set { _enableMandown = value; }
        }
        
        [CompareProperty("System Encryption", 36, false)]
        [Field(FieldName = "Encryption Type", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("Unencrypted")]
        public string ProVoiceEncType
        {
            get
            {
                return _proVoiceEncType;
            }
            // The key number and key bank checks both read the encryption type, so they are rerun
            // whenever it changes.
            set
            {
                if (_proVoiceEncType != value)
                {
                    _proVoiceEncType = value;
                    ValidateICALLPhoneKeyID();
                    ValidateKeyBank();
                    ValidateEdacsScanPrioritySystem();
                }
            }
        }

        [CompareProperty("ICall/Phone Voice Mode", 37, false)]
        [System.ComponentModel.DefaultValue("Analog")]
        public string ICALLVoiceMode
        {
            get
            {
                return _iCALLVoiceMode;
            }
            // This setter has no equality guard and only reruns the key number check, which reads
            // the voice mode; the scan priority update is not triggered from here.
            set
            {
                _iCALLVoiceMode = value;
                ValidateICALLPhoneKeyID();
            }
        }

        [CompareProperty("ICall/Phone Key Number", 38, false)]
        [Field(FieldName = "ICall/Phone Key Number", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("1")]
        public string ICALLPhoneKeyID
        {
            get
            {
                return _iCALLPhoneKeyID;
            }
            set
            {
                if (_iCALLPhoneKeyID != value)
                {
                    _iCALLPhoneKeyID = value;
                    ValidateICALLPhoneKeyID();
                    ValidateEdacsScanPrioritySystem();
                }
            }
        }

        [CompareProperty("Key Bank", 39, false)]
        [Field(FieldName = "KeyBank", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("1")]
        public string KeyBank
        {
            get
            {
                return _keyBank;
            }
            set
            {
                if (_keyBank != value)
                {
                    _keyBank = value;
                    ValidateKeyBank();
                    ValidateEdacsScanPrioritySystem();
                }
            }
        }

        [CompareProperty("Keystore Index", 50, false)]
        [Field(FieldName = "KeystoreIndex", SupportedRadios = ErrorHandlingForRadios.TrunkingSupport)]
        [System.ComponentModel.DefaultValue(255)]
        public Int32 KeystoreIndex
        {
            get
            {
                // When the stored index is above P25OTAROptionsModel.MaximumKeystoreIndex, it is
                // pulled back to 15 if the keystore is inactive or to 0 if it is active, so an
                // out-of-range default does not survive the first read.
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

                // While the keystore is inactive, callers always see 15 whatever is stored.
                return KeystoreActive() ? _keystoreIndex : 15;
            }
            set
            {
                // The raw value is stored before the bounds check, so an out-of-range value is
                // kept until ValidateKeystore replaces it with the held entry's Index, if an entry
                // is held.
                _keystoreIndex = value;

                // A new entry is only taken when the index falls inside the keystore list; for
                // example, with three entries, values 0 to 2 select an entry, while 3 or -1 leave
                // the previous entry in place.
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.Keystore != null && value >= 0 && CurrentPersonalityModel.Keystore.KeystoreList.Count > value)
                {
                    var newKeystoreEntry = (KeystoreEntryModel)CurrentPersonalityModel.Keystore.KeystoreList[value];
                    RegisterEvent(newKeystoreEntry, _keystoreEntry, ValidateKeystore);
                    _keystoreEntry = newKeystoreEntry;
                }

                ValidateKeystore();
            }
        }

        [CompareProperty("Conventional Priority TX", 27, false)]
        [System.ComponentModel.DefaultValue("Current System")]
        public string SelectedConvPriorityTXName
        {
            get { return _selectedConvPriorityTXName; }
            set { _selectedConvPriorityTXName = value; }
        }
        [CompareProperty("IP Address - Part1", 40, false)]
        [Field(FieldName = "RadioTxtLink IP Address 0", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("0")]
        public string RadioTxtLinkIPAddr0
        {
            get
            {
                return _radioTxtLinkIPAddr0;
            }
            set
            {
                if (_radioTxtLinkIPAddr0 != value)
                {
                    _radioTxtLinkIPAddr0 = value;
                    ValidateRadioTxtLinkIPAddr0();
                    ValidateEdacsScanPrioritySystem();
                }
            }
        }

        [CompareProperty("IP Address - Part2", 41, false)]
        [Field(FieldName = "RadioTxtLink IP Address 1", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("0")]
        public string RadioTxtLinkIPAddr1
        {
            get
            {
                return _radioTxtLinkIPAddr1;
            }
            set
            {
                if (_radioTxtLinkIPAddr1 != value)
                {
                    _radioTxtLinkIPAddr1 = value;
                    ValidateRadioTxtLinkIPAddr1();
                    ValidateEdacsScanPrioritySystem();
                }

            }
        }

        [CompareProperty("IP Address - Part3", 42, false)]
        [Field(FieldName = "RadioTxtLink IP Address 2", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("0")]
        public string RadioTxtLinkIPAddr2
        {
            get
            {
                return _radioTxtLinkIPAddr2;
            }
            set
            {
                if (_radioTxtLinkIPAddr2 != value)
                {
                    _radioTxtLinkIPAddr2 = value;
                    ValidateRadioTxtLinkIPAddr2();
                    ValidateEdacsScanPrioritySystem();
                }

            }
        }

        [CompareProperty("IP Address - Part4", 43, false)]
        [Field(FieldName = "RadioTxtLink IP Address 3", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [System.ComponentModel.DefaultValue("0")]
        public string RadioTxtLinkIPAddr3
        {
            get
            {
                return _radioTxtLinkIPAddr3;
            }
            set
            {
                if (_radioTxtLinkIPAddr3 != value)
                {
                    _radioTxtLinkIPAddr3 = value;
                    ValidateRadioTxtLinkIPAddr3();
                    ValidateEdacsScanPrioritySystem();
                }

            }
        }

        [CompareProperty("None Vocoder/ProVoice Vocoder", 35, false)]
        [System.ComponentModel.DefaultValue("None")]
        public string VocoderType
        {
            get
            {
                return _vocoderType;
            }
            set
            {
                if (_vocoderType != value)
                {
                    _vocoderType = value;
                    ValidateICALLPhoneKeyID();
                    ValidateKeyBank();
                    ValidateEdacsScanPrioritySystem();
                }

            }
        }

        [YamlSerialize]
        [Field(FieldName = "EDACS Group Set", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [CompareProperty("Group Set", 22, true, "Name")]
        public EdacsGroupSetModel GroupSet
        {
            get
            {
                return _groupSet;
            }
            // Changing the group set also records its RefID, checks that it still belongs to the
            // personality, and asks the personality to revalidate zones and the custom scan
            // channel list, which depend on the group set chosen.
            set
            {
                if (_groupSet != value)
                {
                    RegisterEvent(value, _groupSet, ValidateEDACSSet);
                    _groupSet = value;
                    AssignRefIdOnEdacsSet();
                    ValidateEDACSSet();
                    ValidateEdacsScanPrioritySystem();

                    if (CurrentPersonalityModel != null)
                    {
                        CurrentPersonalityModel.ValidateZones();
                        CurrentPersonalityModel.ValidateCustomScanChannelList();
                    }
                }

            }
        }

        /// <summary>
        /// Assigning the Ref resolves the object from SetList without running ValidateEDACSSet, so
        /// a missing set is only reported by a later validation pass.
        /// </summary>
        public int EDACSSetRef
        {
            get
            {
                return _groupSetRef;
            }
            set
            {
                _groupSetRef = value;
                AssignEDACSSetOnRefID();
            }
        }

        [YamlSerialize]
        [Field(FieldName = "Individual Call Set", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [CompareProperty("Individual Call Set", 24, true, "Name")]
        public IndividualCallSetModel ICallSet
        {
            get
            {
                return _iCallSet;
            }
            set
            {
                if (_iCallSet != value)
                {
                    RegisterEvent(value, _iCallSet, ValidateICallSet);
                    _iCallSet = value;
                    AssignRefIdOnICallSet();
                    ValidateICallSet();
                    ValidateEdacsScanPrioritySystem();
                }

            }
        }

        public int ICallSetRef
        {
            get
            {
                return _iCallSetRef;
            }
            set
            {
                _iCallSetRef = value;
                AssignICallSetOnRefID();
            }
        }

        [YamlSerialize]
        [Field(FieldName = "Phone Call Set", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [CompareProperty("Phone Call Set", 23, true, "Name")]
        public PhoneCallSetModel PCallSet
        {
            get
            {
                return _phoneCallSet;
            }
            set
            {
                if (_phoneCallSet != value)
                {
                    RegisterEvent(value, _phoneCallSet, ValidatePhoneCallSet);
                    _phoneCallSet = value;
                    AssignRefIdOnPhoneCallSet();
                    ValidatePhoneCallSet();
                    ValidateEdacsScanPrioritySystem();
                }

            }
        }

        public int PhoneCallSetRef
        {
            get
            {
                return _phoneCallSetRef;
            }
            set
            {
                _phoneCallSetRef = value;
                AssignPhoneCallSetOnRefID();
            }
        }

        [YamlSerialize]
        [Field(FieldName = "Trunked Frequency Set", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [CompareProperty("Trunk Frequency Set", 21, true, "Name")]
        public TrunkSetModel TrunkSet
        {
            get
            {
                return _trunkSet;
            }
            set
            {
                // Unlike the other set setters, registration and revalidation run even when the
                // same set is assigned again.
                RegisterEvent(value, _trunkSet, ValidateTrunkSet);

                // The failsoft channel must belong to the trunk set, since
                // AssignTrunkChannelOnRefID looks it up in that set's channel list, so a new set
                // clears it.
                if (_trunkSet != value)
                {
                    SelectedFailsoftChnListChannel = null;
                }

                _trunkSet = value;
                AssignRefIdOnTrunkSet();
                ValidateTrunkSet();
                ValidateEdacsScanPrioritySystem();
            }
        }

        public int TrunkSetRef
        {
            get
            {
                return _trunkSetRef;
            }
            set
            {
                _trunkSetRef = value;
                AssignTrunkSetOnRefID();
            }
        }

        [YamlSerialize]
        [Field(FieldName = "Conventional Priority System", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [CompareProperty("Conventional Priority System ", 25, true, "Name")]
        public ConvSystemModel SelectedConvPrioritySystem
        {
            get { return _convSystem; }
            set
            {
                RegisterEvent(value, _convSystem, ValidateConvSystem);

                // The priority channel is looked up in the conventional system's ConvSet, so
                // changing the system clears the channel first.
                if (_convSystem != value)
                {
                    SelectedConvPriorityChannel = null;
                }

                _convSystem = value;
                AssignRefIdOnConvSystem();
                ValidateConvSystem();
                ValidateEdacsScanPrioritySystem();
            }
        }

        public int ConvSystemRef
        {
            get
            {
                return _convSystemRef;
            }
            set
            {
                _convSystemRef = value;
                AssignConvSystemOnRefID();
            }
        }

        [YamlSerialize]
        [Field(FieldName = "Conventional Priority Channel", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        public ConvChannelModel SelectedConvPriorityChannel
        {
            get { return _convChannel; }
            // No equality guard here, so the clearing done by the conventional system setter
            // always reaches this path and refreshes the channel RefID to 0.
            set
            {
                RegisterEvent(value, _convChannel, ValidateConvChannel);
                _convChannel = value;
                AssignRefIdOnConvChannel();
                ValidateConvChannel();
                ValidateEdacsScanPrioritySystem();
            }
        }

        public int ConvChannelRef
        {
            get { return _convChannelRef; }
            set
            {
                _convChannelRef = value;
                AssignConvChannelOnRefID();
            }
        }

        [YamlSerialize]
        [CompareProperty("Conventional Priority Channel", 26, true)]
        public string SelectedConvPriorityChannelName
        {
            get
            {
                // Displays order and name joined by a space; for example, order 3 and name "Fire"
                // give "3 Fire", and no channel gives an empty string.
                return _convChannel != null ? _convChannel.Order + " " + _convChannel.Name : string.Empty;
            }
        }

        [YamlSerialize]
        [Field(FieldName = "Failsoft Channel", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [CompareProperty("Failsoft Channel", 28, true, "Order")]
        public TrunkChannelModel SelectedFailsoftChnListChannel
        {
            get { return _trunkChannel; }
            set
            {
                // Only a different channel triggers registration, the RefID update and
                // revalidation; assigning null when one is set clears its RefID to 0.
                if (_trunkChannel != value)
                {
                    RegisterEvent(value, _trunkChannel, ValidateTrunkChannel);
                    _trunkChannel = value;
                    AssignRefIdOnTrunkChannel();
                    ValidateTrunkChannel();
                    ValidateEdacsScanPrioritySystem();
                }
            }
        }

        public int TrunkChannelRef
        {
            get { return _trunkChannelRef; }
            set
            {
                _trunkChannelRef = value;
                AssignTrunkChannelOnRefID();
            }
        }

        [YamlSerialize]
        public override SetModel SystemsSet
        {
            // This system's shared set slot is its EDACS group set.
            get { return GroupSet; }
        }

        [YamlSerialize]
        [Field(FieldName = "Edacs Scan Priority System", SupportedRadios = ErrorHandlingForRadios.XG75XL75Secp)]
        [CompareProperty("Priority System", 45, true, "Name")]
        public TrunkSystemModel SelectedEdacsScanPrioritySystem
        {
            get { return _edacsScanPrioritySystems; }
            set
            {
                // The conventional priority checks depend on whether a scan priority system is
                // chosen, so they are rerun together with the priority check itself.
                if (_edacsScanPrioritySystems != value)
                {
                    _edacsScanPrioritySystems = value;
                    AssignRefIdOnEdacsScanPrioritySystem();
                    ValidateConvSystem();
                    ValidateConvChannel();
                    ValidateEdacsScanPrioritySystem();
                }
            }
        }

        public int EdacsScanPrioritySystemsRef
        {
            get { return _edacsScanPrioritySystemsRef; }
            set
            {
                _edacsScanPrioritySystemsRef = value;
                AssignEdacsScanPrioritySystemOnRefID();
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Clears the priority error first, then decides it again. When called with
        /// isFromThisSystem true, it also pushes this system's HasError to every EDACS and EDACS IP
        /// system. With isFromThisSystem false, only the supplied hasError flag decides, and no
        /// other systems are updated, so a call made from those updates cannot start another round
        /// of them.
        /// </summary>
        public void ValidateEdacsScanPrioritySystem(bool isFromThisSystem = true, bool hasError = false)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedEdacsScanPrioritySystem");

                if (isFromThisSystem)
                {
                    // When this system is its own scan priority system, the error depends on its
                    // own HasError; here the error is recorded before the other systems are
                    // updated, and the method returns early so the second error check below is
                    // skipped.
                    if (SelectedEdacsScanPrioritySystem == this)
                    {
                        if (SelectedEdacsScanPrioritySystem != null && SelectedEdacsScanPrioritySystem.HasError)
                        {
                            SetDataError("SelectedEdacsScanPrioritySystem", Translate.Translate("PriorityScanErrorMsg").ToString(), "SelectedEdacsScanPrioritySystem");
                        }
                        UpdateAllEDACSSystems(HasError);
                        UpdateAllEDACSIPSystems(HasError);
                        return;
                    }

                    // For a different priority system the others are updated first, and the error
                    // is then raised only if the chosen system reports an error.
                    UpdateAllEDACSSystems(HasError);
                    UpdateAllEDACSIPSystems(HasError);
                    if (SelectedEdacsScanPrioritySystem != null && SelectedEdacsScanPrioritySystem.HasError)
                    {
                        SetDataError("SelectedEdacsScanPrioritySystem", Translate.Translate("PriorityScanErrorMsg").ToString(), "SelectedEdacsScanPrioritySystem");
                    }
                }
                else if (hasError)
                {
                    SetDataError("SelectedEdacsScanPrioritySystem", Translate.Translate("PriorityScanErrorMsg").ToString(), "SelectedEdacsScanPrioritySystem");
                }
            }
        }

        public void AssignRefIdOnEdacsScanPrioritySystem()
        {
            // Null maps to RefID 0, which the lookup side treats as no match unless an object in
            // the list actually carries RefID 0.
            _edacsScanPrioritySystemsRef = _edacsScanPrioritySystems == null ? 0 : _edacsScanPrioritySystems.RefID;
        }

        public void AssignEdacsScanPrioritySystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // Lookup is by RefID in the personality's systems list; the first match is kept,
                // and a match that is not a TrunkSystemModel becomes null through the as cast.
                var edacsScanPrioritySystem = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _edacsScanPrioritySystemsRef).ToList();
                _edacsScanPrioritySystems = edacsScanPrioritySystem.Count() > 0 ? edacsScanPrioritySystem[0] as TrunkSystemModel : null;
                ValidateEdacsScanPrioritySystem();
            }
        }

        /// <summary>
        /// Only clears the failsoft channel error; no condition in this class ever raises it.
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
            _trunkChannelRef = _trunkChannel == null ? 0 : _trunkChannel.RefID;
        }

        public void AssignTrunkChannelOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                if (_trunkSet != null)
                {
                    // The channel is searched only inside the current trunk set, so
                    // AssignTrunkSetOnRefID must run first; AssignReferenceOnID keeps that order.
                    var trunkChannelList = _trunkSet.ListOfChannelOrGroup.Where(a => a.RefID == _trunkChannelRef).ToList();
                    _trunkChannel = trunkChannelList.Count() > 0 ? trunkChannelList[0] as TrunkChannelModel : null;
                    // Called with null as the previous object, since at resolve time no earlier
                    // channel is being replaced.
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
                // The rule below only applies when the EDACS scan options exist and the scan type
                // is exactly "ProScan".
                var scanOption = CurrentPersonalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.Perso_Sys_Edacs);
                if (scanOption != null)
                {
                    if (scanOption.ScanType != null && scanOption.ScanType == "ProScan")
                    {
                        if (_convChannel != null)
                        {
                            // A conventional priority channel conflicts with ProScan once any
                            // system is scanned or a scan priority system is chosen; for example,
                            // ProScan with one scanned system and a priority channel set raises
                            // the error.
                            if (SystemsScanned.Count > 0 || _edacsScanPrioritySystems != null)
                            {
                                SetDataError("SelectedConvPriorityChannel", Translate.Translate("ConvPriorityChannelErrMess").ToString() + " See 'Edacs Conv Priority Scan with ProScan and 3 Site Scan' under Helpful Tips in the Online help", "SelectedConvPriorityChannel");
                            }
                        }
                    }
                }
            }
        }

        public void AssignRefIdOnConvChannel()
        {
            _convChannelRef = _convChannel == null ? 0 : _convChannel.RefID;
        }

        public void AssignConvChannelOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                if (_convSystem != null)
                {
                    if (_convSystem.ConvSet != null)
                    {
                        // Requires both a conventional system and its ConvSet, so
                        // AssignConvSystemOnRefID must have run first; if either is missing, the
                        // previous channel is left as it is and only revalidated.
                        var convChannelList = _convSystem.ConvSet.ListOfChannelOrGroup.Where(a => a.RefID == _convChannelRef).ToList();
                        _convChannel = convChannelList.Count() > 0 ? convChannelList[0] as ConvChannelModel : null;
                        RegisterEvent(_convChannel, null, ValidateConvChannel);
                    }
                }

                ValidateConvChannel();
            }
        }

        public void ValidateConvSystem()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedConvPrioritySystem");
                // A conventional system removed from the personality is dropped here, which also
                // leaves its RefID field holding the old value until the setter runs again.
                if (!CurrentPersonalityModel.SystemsList.Contains(_convSystem))
                {
                    RegisterEvent(null, _convSystem, ValidateConvSystem);
                    _convSystem = null;
                }

                // The rule applies only when a system with this Name is in the personality's list,
                // matched by Name rather than by reference.
                if (CurrentPersonalityModel.SystemsList.Where(a => a.Name == Name).Any())
                {
                    var scanOption = CurrentPersonalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.Perso_Sys_Edacs);
                    if (scanOption != null)
                    {
                        if (scanOption.ScanType != null && scanOption.ScanType == "ProScan")
                        {
                            if (_convSystem != null)
                            {
                                // Same ProScan conflict as the channel check: a conventional
                                // priority system plus any scanned system or a chosen scan
                                // priority system raises the error.
                                if (SystemsScanned.Count > 0 || _edacsScanPrioritySystems != null)
                                {
                                    SetDataError("SelectedConvPrioritySystem", Translate.Translate("ConvPrioritySystemErrMess").ToString() + " See 'Edacs Conv Priority Scan with ProScan and 3 Site Scan' under Helpful Tips in the Online help", "SelectedConvPrioritySystem");
                                }
                            }
                        }
                    }
                }
            }
        }

        public void AssignRefIdOnConvSystem()
        {
            _convSystemRef = _convSystem == null ? 0 : _convSystem.RefID;
        }

        public void AssignConvSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var convSystemList = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _convSystemRef).ToList();
                _convSystem = convSystemList.Count() > 0 ? convSystemList[0] as ConvSystemModel : null;
                RegisterEvent(_convSystem, null, ValidateConvSystem);
                ValidateConvSystem();
            }
        }

        public void ValidateEDACSSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("GroupSet");
                // A group set no longer present in SetList is dropped, which then counts as
                // missing in the check below.
                if (!CurrentPersonalityModel.SetList.Contains(_groupSet))
                {
                    RegisterEvent(null, _groupSet, ValidateEDACSSet);
                    _groupSet = null;
                }

                // A listed system must have a group set, so a set deleted from the personality
                // turns into a GroupSet error on every system that used it.
                if (CurrentPersonalityModel.SystemsList.Where(a => a.Name == Name).Any())
                {
                    if (_groupSet == null)
                    {
                        SetDataError("GroupSet", Translate.Translate("EDACSGrpSetSysErr").ToString(), "GroupSet");
                    }
                }
            }
        }

        public void AssignRefIdOnEdacsSet()
        {
            _groupSetRef = _groupSet == null ? 0 : _groupSet.RefID;
        }

        public void AssignEDACSSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var edacsSets = CurrentPersonalityModel.SetList.Where(a => a.RefID == _groupSetRef).ToList();
                _groupSet = edacsSets.Count() > 0 ? edacsSets[0] as EdacsGroupSetModel : null;
                RegisterEvent(_groupSet, null, ValidateEDACSSet);
            }
        }

        public void ValidateICallSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ICallSet");
                // The individual call set is optional: a removed set is cleared, but no error is
                // raised when it is null.
                if (!CurrentPersonalityModel.SetList.Contains(_iCallSet))
                {
                    RegisterEvent(null, _iCallSet, ValidateICallSet);
                    _iCallSet = null;
                }
            }
        }

        public void AssignRefIdOnICallSet()
        {
            _iCallSetRef = _iCallSet == null ? 0 : _iCallSet.RefID;
        }

        public void AssignICallSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var phoneCallSets = CurrentPersonalityModel.SetList.Where(a => a.RefID == _iCallSetRef).ToList();
                _iCallSet = phoneCallSets.Count() > 0 ? phoneCallSets[0] as IndividualCallSetModel : null;
                RegisterEvent(_iCallSet, null, ValidateICallSet);
            }
        }

        public void ValidatePhoneCallSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("PCallSet");
                // Same rule as the individual call set: a removed phone call set is dropped
                // without raising an error.
                if (!CurrentPersonalityModel.SetList.Contains(_phoneCallSet))
                {
                    RegisterEvent(null, _phoneCallSet, ValidatePhoneCallSet);
                    _phoneCallSet = null;
                }
            }
        }

        public void AssignRefIdOnPhoneCallSet()
        {
            _phoneCallSetRef = _phoneCallSet == null ? 0 : _phoneCallSet.RefID;
        }

        public void AssignPhoneCallSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var phoneCallSets = CurrentPersonalityModel.SetList.Where(a => a.RefID == _phoneCallSetRef).ToList();
                _phoneCallSet = phoneCallSets.Count() > 0 ? phoneCallSets[0] as PhoneCallSetModel : null;
                RegisterEvent(_phoneCallSet, null, ValidatePhoneCallSet);
            }
        }

        public void ValidateTrunkSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("TrunkSet");
                // A removed trunk set is dropped, and a listed system then reports the missing set
                // below.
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
                    else
                    {
                        // The per-channel frequency check only runs when the radio's effective
                        // band split starts above 700 and the set has channels; every link in the
                        // synopsis chain is null-checked first.
                        if (_trunkSet.CurrentPersonalityModel.PersonalitySynopsisModel != null &&
                            _trunkSet.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null &&
                            _trunkSet.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null &&
                            _trunkSet.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl > 700.0D &&
                            _trunkSet.ListOfChannelOrGroup.Count > 0)
                        {
                            // Each channel's transmit and receive frequency must lie in the 806 to
                            // 870 band; the first channel outside it raises one error and the loop
                            // stops.
                            foreach (TrunkChannelModel trunkChannel in _trunkSet.ListOfChannelOrGroup)
                            {
                                if (!BRule.IsFreqIn806To870Bandsplit(BRule.ConvertToDouble(trunkChannel.TxFreq)) ||
                                    !BRule.IsFreqIn806To870Bandsplit(BRule.ConvertToDouble(trunkChannel.RxFreq)))
                                {
                                    SetDataError("TrunkSet", Translate.Translate("EdacsUnsupportedFreqErr").ToString(), "TrunkSet");
                                    break;
                                }
                            }
                        }
                    }
                }

                // After any trunk set check, the scan option's receive and transmit data lockout
                // values are recomputed, even when this system is not listed.
                ScanModel scanModel = CurrentPersonalityModel.GetOption<ScanModel>(ViewModelEnum.Perso_OSDScAn);
                if (scanModel != null)
                {
                    scanModel.RxDataLockOutSec();
                    scanModel.TxDataLockOutSec();
                }
            }
        }

        public void AssignRefIdOnTrunkSet()
        {
            _trunkSetRef = _trunkSet == null ? 0 : _trunkSet.RefID;
        }

        public void AssignTrunkSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var trunkSets = CurrentPersonalityModel.SetList.Where(a => a.RefID == _trunkSetRef).ToList();
                _trunkSet = trunkSets.Count() > 0 ? trunkSets[0] as TrunkSetModel : null;
                RegisterEvent(_trunkSet, null, ValidateTrunkSet);
            }
        }

        /// <summary>
        /// For example, "  7 " is trimmed to "7" in the field itself and passes, "32" raises the
        /// range error, and an empty or null site raises it too; text that ValidateOnlyNumerics
        /// rejects gets no range error here.
        /// </summary>
        public void ValidateSite()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Site");
                if (!string.IsNullOrEmpty(_site))
                {
                    _site = _site.Trim();
                    if (BRule.ValidateOnlyNumerics(_site))
                    {
                        // The site is read as a double so that very long numeric text still
                        // reaches the range check. Valid sites are 1 to 31.
                        double temp = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_site));
                        if (temp < constLowOne || temp > constSiteHigh)
                        {
                            SetDataError("Site", Translate.Translate("EDACSSysSiteValidRangeErr").ToString(), "txtSite");
                        }
                    }
                }

                else
                {
                    SetDataError("Site", Translate.Translate("EDACSSysSiteValidRangeErr").ToString(), "txtSite");
                }
            }
        }

        public void ValidateLID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("LID");
                if (!string.IsNullOrEmpty(_lid))
                {
                    _lid = _lid.Trim();
                    if (BRule.ValidateOnlyNumerics(_lid))
                    {
                        int temp = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_lid));
                        // For example, 0 and 16383 both raise the error, while 1 and 16382 pass.
                        if (temp < constLowOne || temp > constLIDHigh)
                        {
                            SetDataError("LID", Translate.Translate("edacsminimumvalidrange").ToString(), "txtLID");
                        }
                    }
                }

                else
                {
                    SetDataError("LID", Translate.Translate("edacsminimumvalidrange").ToString(), "txtLID");
                }
            }
        }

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
                        int temp = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_eDGDataLID));
                        // The accepted range starts at 0 here, so "0" passes while "65" raises the
                        // error.
                        if (temp < constLowZero || temp > constEDGDataHigh)
                        {
                            SetDataError("EDGDataLID", string.Format(Translate.Translate("EDACSSysEDGLIDValidRangeErr").ToString(), constLowOne, constEDGDataHigh), "txtEDGDataLID");
                        }
                    }
                }

                else
                {
                    SetDataError("EDGDataLID", string.Format(Translate.Translate("EDACSSysEDGLIDValidRangeErr").ToString(), constLowOne, constEDGDataHigh), "txtEDGDataLID");
                }
            }
        }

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
                        int temp = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_radioTxtLinkUDPPort));
                        // For example, the default 1027 passes and 70000 raises the error; the
                        // error is attached to the control named txtKMFUDPPort.
                        if (temp < constLowZero || temp > constUDPHigh)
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

        public void ValidateRadioTextlinkHostLID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("RadioTextlinkHost_LID");
                // Unlike the other numeric fields, an empty host LID raises no error and the text
                // is not trimmed before the check.
                if (!string.IsNullOrEmpty(_radioTextlinkHost_LID))
                {
                    if (BRule.ValidateOnlyNumerics(_radioTextlinkHost_LID))
                    {
                        int temp = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_radioTextlinkHost_LID));
                        if (temp < constLowZero || temp > constLIDHigh)
                        {
                            SetDataError("RadioTextlinkHost_LID", string.Format(Translate.Translate("ValidRangeFromTo").ToString(), constLowZero, constLIDHigh), "txtRadioTextlinkHost_LID");
                        }
                    }
                }
            }
        }

        public void ValidateICALLPhoneKeyID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ICALLPhoneKeyID");
                if (!string.IsNullOrEmpty(_iCALLPhoneKeyID))
                {
                    if (BRule.ValidateOnlyNumerics(_iCALLPhoneKeyID))
                    {
                        int temp = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_iCALLPhoneKeyID));
                        // With AES encryption, the ProVoice vocoder and encrypted voice mode, the
                        // key number must be 0 to 65535. The settings are compared against
                        // translated strings, so they only match values stored in the current
                        // language.
                        if (_proVoiceEncType == Translate.Translate("PrivateVoiceOptsAES").ToString() && _vocoderType == "ProVoice" && _iCALLVoiceMode == Translate.Translate("Encrp").ToString())
                        {
                            if (temp < constLowZero || temp > constUDPHigh)
                            {
                                SetDataError("ICALLPhoneKeyID", string.Format(Translate.Translate("IcallKeyNUMAESRange").ToString()), "txtCallPhoneKeyNumber");
                            }
                        }

                        // With DES under the same conditions the key number must be 1 to 7; for
                        // example, "8" or "0" raises the error and "7" passes.
                        if (_proVoiceEncType == Translate.Translate("PrivateVoiceOptsDES").ToString() && _vocoderType == "ProVoice" && _iCALLVoiceMode == Translate.Translate("Encrp").ToString())
                        {
                            if (temp < constLowOne || temp > 7)
                            {
                                SetDataError("ICALLPhoneKeyID", string.Format(Translate.Translate("IcallKeyNumDESRange").ToString()), "txtCallPhoneKeyNumber");
                            }
                        }
                    }
                }

                // Under DES with ProVoice, an empty key number is an error whatever the voice
                // mode; a null value does not equal string.Empty and is not caught here.
                if (_proVoiceEncType == Translate.Translate("PrivateVoiceOptsDES").ToString() && _vocoderType == "ProVoice" && _iCALLPhoneKeyID == string.Empty)
                {
                    SetDataError("ICALLPhoneKeyID", string.Format(Translate.Translate("IcallKeyNumDESRange").ToString()), "txtCallPhoneKeyNumber");
                }
            }
        }

        public void ValidateKeyBank()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeyBank");
                if (_proVoiceEncType == Translate.Translate("PrivateVoiceOptsDES").ToString() && _vocoderType == "ProVoice")
                {
                    var dvocOption = CurrentPersonalityModel.GetOption<DigitalVoiceOptionsModel>(ViewModelEnum.Perso_OptDig);
                    // With no digital voice options the maximum is taken as 0, so any key bank
                    // above 0 is then flagged; for example, a MaxKeyBank of "2" with key bank "3"
                    // raises the error.
                    var maxKeybank = dvocOption == null ? 0 : int.Parse(dvocOption.MaxKeyBank);
                    var keybankValue = int.Parse(_keyBank);
                    if (keybankValue > maxKeybank)
                    {
                        SetDataError("KeyBank", Translate.Translate("KeyBankErrorString").ToString(), "cmbKeyBank");
                    }
                }
            }
        }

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
        /// Shared by the four address parts: each part must be 0 to 255, so "256" raises the error,
        /// while an empty part is accepted without one.
        /// </summary>
        private void ValidateIPAddress(string value, string property, string contrlName)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(property);
                if (!string.IsNullOrEmpty(value))
                {
                    // Parsed as a double, like Site, so long numeric text still reaches the range
                    // check.
                    if (BRule.ValidateOnlyNumerics(value))
                    {
                        double temp = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(value));
                        if (temp < 0D || temp > 255D)
                        {
                            SetDataError(property, Translate.Translate("AddressValidRange").ToString(), contrlName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The keystore is in use only when encryption is not the translated Unencrypted value, the
        /// vocoder is not "None", a personality is attached and its active radio is an XL type.
        /// </summary>
        private bool KeystoreActive()
        {
            var unencrypted = Translate.Translate("PrivateVoiceOptsUnencrypted").ToString();
            var noneVocoder = "None";

            if (!Equals(_proVoiceEncType, unencrypted) &&
                !Equals(VocoderType, noneVocoder) &&
                CurrentPersonalityModel != null &&
                   CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXLType())
            {
                return true;
            }

            return false;
        }

        private void ValidateKeystore()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeystoreIndex");

                // With no entry held yet, one is taken from the list at the current index. The
                // getter read here can itself rewrite _keystoreIndex, so the index used may differ
                // from the raw field.
                if (_keystoreEntry == null)
                {
                    if (CurrentPersonalityModel.Keystore.KeystoreList.Count > KeystoreIndex && KeystoreIndex >= 0)
                    {
                        _keystoreEntry = (KeystoreEntryModel)CurrentPersonalityModel.Keystore.KeystoreList[KeystoreIndex];
                        RegisterEvent(_keystoreEntry, null, ValidateKeystore);
                    }
                }

                // An entry removed from the keystore is released and the index becomes -1, which
                // the final check reports while the keystore is active.
                if (!CurrentPersonalityModel.Keystore.KeystoreList.Contains(_keystoreEntry) && _keystoreEntry != null)
                {
                    _keystoreIndex = -1;
                    RegisterEvent(null, _keystoreEntry, ValidateKeystore);
                    _keystoreEntry = null;
                }

                // The held entry's Index takes priority over whatever was assigned, so the stored
                // index follows the entry.
                if (_keystoreEntry != null)
                {
                    _keystoreIndex = _keystoreEntry.Index;
                }

                // The error only applies while the keystore is active; for example, an index of
                // -1, or 4 with four entries, raises it.
                if (KeystoreActive() && (KeystoreIndex < 0 || CurrentPersonalityModel.Keystore.KeystoreList.Count <= KeystoreIndex))
                {
                    SetDataError("KeystoreIndex", "Invalid Keystore Index", "SelectedKeystore");
                }
            }
        }

        public override void AssignReferenceOnID()
        {
            // When duplicating, scanned systems are copied into a new collection, so later changes
            // to this system's list do not reach the object it was copied from through a shared
            // instance.
            if (SystemsScanned.Any() && IsDuplicating)
            {
                var copiedCollection = new ObservableCollection<string>(SystemsScanned.Cast<string>());
                SystemsScanned = new ObservableCollection<string>();
                foreach (var item in copiedCollection)
                {
                    SystemsScanned.Add(item);
                }
            }

            // Sets are resolved before the conventional and trunk channels because each channel
            // lookup searches inside its resolved owner: the conventional system's ConvSet or the
            // trunk set.
            base.AssignReferenceOnID();
            AssignEDACSSetOnRefID();
            AssignPhoneCallSetOnRefID();
            AssignTrunkSetOnRefID();
            AssignICallSetOnRefID();
            // The conventional system must be resolved before its channel, and the scan priority
            // system last, so the validation it triggers sees every other link already in place.
            AssignConvSystemOnRefID();
            AssignConvChannelOnRefID();
            AssignTrunkChannelOnRefID();
            AssignEdacsScanPrioritySystemOnRefID();
        }

        /// <summary>
        /// Set Default For Private Properties 
        /// </summary>
        public override void SetDefaultValues()
        {
            // Values match the DefaultValue attributes of their properties; the keystore index is
            // not set here.
            base.SetDefaultValues();
            _trunkSet = null;
            _iCallSet = null;
            _groupSet = null;
            _keystoreEntry = null;
            _site = "1";
            _lid = "0";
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
        }

        /// <summary>
        /// Invoke BRules 
        /// </summary>
        public override void RunBusinessRule()
        {
            // Reruns every field and link check so that a loaded or changed personality gets a
            // full error picture.
            base.RunBusinessRule();
            ValidateEDACSSet();
            ValidateEDGDataLID();
            ValidateICallSet();
            ValidateLID();
            ValidatePhoneCallSet();
            ValidateRadioTextlinkHostLID();
            ValidateRadioTxtLinkUDPPort();
            ValidateSite();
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
            // The priority check comes after the field and link checks, so the HasError value it
            // passes to UpdateAllEDACSSystems is read once this system's own checks have run.
            ValidateEdacsScanPrioritySystem();
            ValidateKeystore();
        }

        internal override void UnRegisterEvent(DataElementModel model, Action method)
        {
            base.UnRegisterEvent(model, method);
        }

        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                // Only asks the personality to refresh its error details for this system.
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        public override void ActionOnRadioChange()
        {
            base.ActionOnRadioChange();
            // The trunk set frequency rule depends on the radio's band split, so it must be
            // checked again when the radio changes.
            ValidateTrunkSet();
        }

        internal override void ValidateSystemReference()
        {
            base.ValidateSystemReference();
            if (CurrentPersonalityModel != null)
            {
                // Every EDACS IP system whose scan priority system has this Name revalidates its
                // priority setting, since this system's state feeds that check.
                CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().ToList().Where(a => a.SelectedEdacsIPScanPrioritySystem != null && a.SelectedEdacsIPScanPrioritySystem.Name == Name).ToList().ForEach(b => b.ValidateEdacsIPScanPrioritySystem());
            }
        }
        #endregion
    }
}
