/*
 * Holds the settings of one P25 trunked radio system and keeps them checked as they change. Many
 * setters store a field, run the matching Validate method and then ValidateScanPrioritySystem,
 * which passes this system's error state on to other P25 trunk systems that chose it as scan
 * priority. Validate methods clear and set per-property errors only while a
 * CurrentPersonalityModel is attached. Links to sets, networks and other systems are kept twice,
 * as an object and as a numeric RefID. Object setters write the ref; ref setters and
 * AssignReferenceOnID look the object up in the personality lists; validators drop links whose
 * targets left those lists. RunBusinessRule reruns every check, while SetDefaultValues writes
 * defaults straight to fields without any validation.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// Class for P25 Trunk System model
    /// </summary>
    public class P25TrunkSystemModel : TrunkSystemModel
    {
        #region Radio masks
        // Radios the [Field] attributes below name: P25 phase 2 portables, all phase 2 radios, all portables,
        // the Unity XG-100 radios, XG-75Pe/Unity and later radios; firmware 7.1 is not part of a mask.
        private const ErrorHandlingForRadios PortableP25P2 = ErrorHandlingForRadios.ID_XG75_SCAN_Radio | ErrorHandlingForRadios.ID_XG75_SYS_Radio | ErrorHandlingForRadios.ID_XG75PE_SYS_Radio | ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio | ErrorHandlingForRadios.ID_XG15_SYS_Radio | ErrorHandlingForRadios.ID_XL200_Radio | ErrorHandlingForRadios.ID_XL185P_Radio | ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio;
        /// <summary>
        /// Adds seven more radio flags to PortableP25P2, so a field limited to this mask also
        /// applies to every radio the portable mask covers; KeystoreIndex and both retry counts use
        /// it.
        /// </summary>
        private const ErrorHandlingForRadios MainP25P2 = PortableP25P2 | ErrorHandlingForRadios.ID_XG75M_Radio | ErrorHandlingForRadios.ID_XG100M_CH721_Radio | ErrorHandlingForRadios.ID_XG100M_CH100_Radio | ErrorHandlingForRadios.ID_XL200M_Radio | ErrorHandlingForRadios.ID_XLCH200_Radio | ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio | ErrorHandlingForRadios.ID_XL200CH_NoRFDSP_Radio;
        /// <summary>
        /// PortableP25P2 plus two more flags; in this class only the encryption type field is
        /// limited by it.
        /// </summary>
        private const ErrorHandlingForRadios XPortable = PortableP25P2 | ErrorHandlingForRadios.ID_XG25_SCAN_Radio | ErrorHandlingForRadios.ID_XG25_SYS_Radio;
        /// <summary>
        /// Two flags only; the password field is limited to them, and they also open the next mask.
        /// </summary>
        private const ErrorHandlingForRadios UnityAndXG100 = ErrorHandlingForRadios.ID_XG100M_CH721_Radio | ErrorHandlingForRadios.ID_XG100M_CH100_Radio;
        /// <summary>
        /// The two flags above plus six flags that PortableP25P2 also holds; two flags of
        /// PortableP25P2 are not in it. It limits the encrypted data configuration field.
        /// </summary>
        private const ErrorHandlingForRadios PortableUnityAndXG75ProAndLater = UnityAndXG100 | ErrorHandlingForRadios.ID_XG75PE_SYS_Radio | ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio | ErrorHandlingForRadios.ID_XG15_SYS_Radio | ErrorHandlingForRadios.ID_XL200_Radio | ErrorHandlingForRadios.ID_XL185P_Radio | ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio;
        /// <summary>
        /// Equal to the all-radio value, so the control channel modulation field marked with it is
        /// not narrowed to any subset of radios.
        /// </summary>
        private const ErrorHandlingForRadios FW71AndLater = ErrorHandlingForRadios.ALL_Radio;
        #endregion

        #region Private Properties

        /// <summary>
        /// Backing fields. Most string setters run a validator after storing, but SetDefaultValues
        /// writes these fields directly, so defaults land without any validation, event
        /// registration or cascade.
        /// </summary>
        private bool                    _adaptiveFilter;
        private string                  _allCallKeyNum;
        private bool                    _autoRegSysDetermined;
        private string                  _autoRegTimer;
        private string                  _autoRegUnitReg;
        private string                  _bandHuntEndFreq;
        private string                  _bandHuntStartFreq;
        private bool                    _CCTXRequest;
        private bool                    _confirmedTX;
        private bool                    _emergencyAudio;
        private bool                    _emergencyDisplay;
        private bool                    _emergencyUserOnlyClr;
        /// <summary>
        /// Hex ID fields hold either bare hex digits or the display form
        /// "0x&lt;hex&gt;/&lt;decimal&gt;"; the hex validators reduce that form to the digits after
        /// the last 'x' of the part before '/' and store the result.
        /// </summary>
        private string                  _FNELIDHexBase;
        private string                  _homeIdUnitID;
        private string                  _ICallKeyNum;
        private bool                    _keybackOnAnn;
        private bool                    _linearSimulcast;
        private bool                    _p25conventionalFallbackEnable;
        private string                  _maximumLCWs;
        private string                  _minimumLCWs;
        private bool                    _linkLayerAuthAuthnFne;
        private bool                    _linkLayerAuthEnable;
        private string                  _rttRetries;
        private string                  _erttRetries;
        private string                  _PCallKeyNum;
        private string                  _proVoiceEncType;
        /// <summary>
        /// Raw keystore index. -1 marks a tracked entry that left the keystore list, and the
        /// KeystoreIndex getter rewrites values above P25OTAROptionsModel.MaximumKeystoreIndex
        /// before returning them.
        /// </summary>
        private int                     _keystoreIndex;
        private string                  _radioTxtLinkUDPPort;
        private bool                    _radioUnitMonitor;
        private string                  _selectedBeOnSystemName;
        private string                  _selectedConvPrioritySystemName;
        private string                  _selectedLCDDisplay;
        private string                  _selectedControlChannelModulations;
        private string                  _selectedProscan;
        private bool                    _sendEmergencyAlarm;
        private string                  _SiteIdHexBase;
        private string                  _systemDfltKey;
        private bool                    _TDMACapable;
        private bool                    _HVDTDMACapable;
        private bool                    _roamingFixedProScan;
        private bool                    _roamingEnhancedCC;
        private bool                    _roamingDynamicProScan;
        private bool                    _roamingEnhancedCCOldValue;
        private bool                    _BandSpaceTwoPointFive;
        private bool                    _BandSpaceFivePointZero;
        private bool                    _BandSpaceSixPointFive;
        private bool                    _vDOCCapable;
        private bool                    _vRActivation;
        private bool                    _refreshProScanAdjacencyList;
        private bool                    _avoidFailsoft;
        private bool                    _inBandAlias;
        private bool                    _confirmedUnmuteDelay;
        private bool                    _dataInhibit;
        private bool                    _tgDenied;
        private bool                    _systemNameToggleWithSiteName;
        private bool                    _defAllSysNever;
        private string                  _systemNACHexBase;
        private string                  _RFSSIDHexBase;
        private string                  _SelectedPower;
        private string                  _radioTxtLinkIPAddr0;
        private string                  _radioTxtLinkIPAddr1;
        private string                  _radioTxtLinkIPAddr2;
        private string                  _radioTxtLinkIPAddr3;

        // Error checking added for Band Hunt Start and End Frequency.
        public string                   _bandHuntStFreqerrMsg;
        public string                   _bandHuntEdFreqerrMsg;
        private bool                    _vidaProvisioningCapable;
        private string                  _selectedAdvancedP25UserLogin;
        private string                  _password;
        private bool                    _emergencyRegistration;
        /// <summary>
        /// Public field behind SelectedConvPrioritySystem; writing it directly skips the ref
        /// update, event registration and validation that the property setter performs.
        /// </summary>
        public SystemModel              _selectedConvPrioritySystem;
        private BeOnSystemModel         _selectedBeOnSystem;
        /// <summary>
        /// May hold this same instance: a system can name itself as scan priority, and
        /// ValidateScanPrioritySystem treats that case on its own branch.
        /// </summary>
        private P25TrunkSystemModel     _selectedScanPrioritySystem;
        private TrunkSetModel           _trunkSet;
        private TrunkSetModel           _p25ConventionalFallbackTrunkSet;
        private DefaultChannelIdenSetModel _idenSet;
        private P25GroupSetModel        _p25groupset;
        private PhoneCallSetModel       _phoneCallSet;
        private IndividualCallSetModel  _iCallSet;
        private P25NetworkModel         _homeWAN;
        private P25NetworkModel         _selectedWAN;
        private EDataConfigurationGridModel _selectedEDataConfig;
        /// <summary>
        /// Created on the first read of PreferredSysTableList, so the field can stay null until
        /// then; ValidatePreferredSystemTable reads the field, not the property, so checking does
        /// not create an empty table.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _PreferredSysTableList;
        /// <summary>
        /// The keystore entry the index last resolved to. Holding it lets ValidateKeystore notice
        /// when the entry leaves the keystore list, and lets the stored index follow the entry's
        /// own Index value.
        /// </summary>
        private KeystoreEntryModel      _keystoreEntry;
        /// <summary>
        /// Inclusive limits for the parsed hex IDs: ValidateHexBase reports an error only when the
        /// parsed number is above the max or below the min, so both bounds themselves pass.
        /// </summary>
        const int RFSSID_MIN = 0;
        const int RFSSID_MAX = 255;
        const int SiteId_MIN = 0;
        const int SiteId_MAX = 255;
        const int SYSNAC_MIN = 0;
        /// <summary>
        /// SYSNAC_MAX also bounds the key number checks for the system default, individual call,
        /// phone call and all call keys.
        /// </summary>
        const int SYSNAC_MAX = 4095;
        const int FNELID_MIN = 0;
        /// <summary>
        /// 16777214 is 0xFFFFFE; the default FNE LID "FFFFFC" parses to 16777212 and lies inside
        /// the range.
        /// </summary>
        const int FNELID_MAX = 16777214;
        const int PASSWORD_MIN = 1;
        /// <summary>
        /// ValidatePassword reads PASSWORD_MAX as the length cap of 63 characters; its lower length
        /// bound is written there as the literal 1.
        /// </summary>
        const int PASSWORD_MAX = 63;


        #endregion //Private Properities

        /// <summary>
        /// Numeric RefIDs mirroring each linked model, with 0 meaning no link. The linked object
        /// properties are marked never to be YAML serialized, so these numbers carry the links, and
        /// each ref setter resolves its object again from the personality lists.
        /// </summary>
        private int                     _convPrioritySystemRef;
        private int                     _beOnSystemRef;
        private int                     _p25groupSetRef;
        private int                     _phoneCallSetRef;
        private int                     _trunkSetRef;
        private int                     _iCallSetRef;
        private int                     _homeWANRef;
        private int                     _selectedWANRef;
        private int                     _idenSetRef;
        private int                     _eDataConfigRef;
        private int                     _scanPrioritySystemRef;
        private int                     _p25ConventionalFallbackTrunkSetRef;

        #region Construstor

        /// <summary>
        /// Sets the element name and the P25 trunk type, then applies defaults. SetDefaultValues
        /// writes fields only, so construction runs no validation, and every ref stays 0 until a
        /// ref setter or AssignReferenceOnID resolves it.
        /// </summary>
        public P25TrunkSystemModel()
        {
            ElementName = "P25 Trunked System";
            Type = ModelSystemType.P25TRKSYS;
            SetDefaultValues();
        }

        #endregion //Construstor

        #region Public Properties

        /// <summary>
        /// Property for Preferred System Table List
        /// </summary>
        [CompareProperty("Preferred System Table", 71, false, "", "Name", false)]
        public ObservableCollection<ChildDataElementModel> PreferredSysTableList
        {
            get
            {
                // Never returns null: the first read creates and stores an empty collection, so
                // callers such as AssignReferenceOnID can loop over the table without a null
                // check.
                return _PreferredSysTableList ?? (_PreferredSysTableList = new ObservableCollection<ChildDataElementModel>());
            }
            set
            {
                _PreferredSysTableList = value;
            }
        }

        /// <summary>
        /// Property for Trunked Frequency Set
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never), Field(FieldName = "Trunked Frequency Set")]
        [CompareProperty("Trunked Frequency Set", 29, true, "Name", "", false)]
        public TrunkSetModel TrunkSet
        {
            get { return _trunkSet; }
            set
            {
                // Assigning the same set again does nothing, so repeated bindings do not rerun the
                // ref update and validation cascade.
                if (_trunkSet != value)
                {
                    // RegisterEvent gets the new set first and the replaced set second, the order
                    // used across this class, where null stands for no new model or no old one.
                    RegisterEvent(value, _trunkSet, ValidateTrunkSet);
                    _trunkSet = value;
                    // Keeps TrunkSetRef in step with the object, since only the ref is written
                    // when saving.
                    AssignRefIdOnTrunkSet();
                    ValidateTrunkSet(); // Needs validation because it is fired after setting null
                    // Scan priority is re-evaluated after each linked-set change, because systems
                    // that picked this one as scan priority mirror its error state through
                    // ValidateScanPrioritySystem.
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Setting the ref, as on load, looks the set up by RefID in SetList; with no
        /// CurrentPersonalityModel the number is stored but the object is left unchanged.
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

        /// <summary>
        /// Property for Conventional Fallback Frequency Set
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never), Field(FieldName = "CFB Frequency Set", SupportedRadios = PortableP25P2)]
        [CompareProperty("CFB Frequency Set", 94, true, "Name", "", false)]
        public TrunkSetModel P25ConventionalFallbackTrunkSet
        {
            get { return _p25ConventionalFallbackTrunkSet; }
            set
            {
                // Same sequence as TrunkSet; ValidateP25ConventionalFallbackTrunkSet only demands
                // a set while P25conventionalFallbackEnable is on and this system is listed.
                if (_p25ConventionalFallbackTrunkSet != value)
                {
                    RegisterEvent(value, _p25ConventionalFallbackTrunkSet, ValidateP25ConventionalFallbackTrunkSet);
                    _p25ConventionalFallbackTrunkSet = value;
                    AssignRefIdOnP25ConventionalFallbackTrunkSet();
                    ValidateP25ConventionalFallbackTrunkSet(); // Needs validation because it is fired after setting null
                    ValidateScanPrioritySystem();
                }
            }
        }
        public int P25ConventionalFallbackTrunkSetRef
        {
            get { return _p25ConventionalFallbackTrunkSetRef; }
            set
            {
                _p25ConventionalFallbackTrunkSetRef = value;
                AssignP25ConventionalFallbackTrunkSetOnRefID();
            }
        }

        /// <summary>
        /// Property for Default Iden set
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never), Field(FieldName = "Default IDEN Set")]
        [CompareProperty("Default Channel IDEN Set", 33, true, "Name", "", false)]
        public DefaultChannelIdenSetModel IdenSet
        {
            get { return _idenSet; }
            set
            {
                // Unlike ICallSet and PCallSet, the iden set is required: ValidateIdenSet records
                // an error when a listed system has none.
                if (_idenSet != value)
                {
                    RegisterEvent(value, _idenSet, ValidateIdenSet);
                    _idenSet = value;
                    AssignRefIdOnIdenSet();
                    ValidateIdenSet(); // Needs validation because it is fired after setting null
                    ValidateScanPrioritySystem();
                }
            }
        }

        public int IdenSetRef
        {
            get { return _idenSetRef; }
            set
            {
                _idenSetRef = value;
                AssignIdenSetOnRefID();
            }
        }

        /// <summary>
        /// Property for P25 Group Set
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never), Field(FieldName = "P25 Group Set")]
        [CompareProperty("Group Set", 30, true, "Name", "", false)]
        public P25GroupSetModel GroupSet
        {
            get { return _p25groupset; }
            set
            {
                // On a change, group IDs are rechecked on both sides: in the old set only groups
                // already in error, in the new set every group, before the usual event, ref and
                // validation steps run.
                if (_p25groupset != value)
                {
                    var previousSet = _p25groupset;
                    _p25groupset = value;
                    if(previousSet != null)
                    {
                        // Cast<P25GroupModel> throws InvalidCastException if ListOfChannelOrGroup
                        // holds any other element type; ToList is needed because ForEach is a List
                        // method.
                        previousSet.ListOfChannelOrGroup.Cast<P25GroupModel>().ToList().Where(a => a.HasError).ToList().ForEach(a => a.ValidateGroupId());
                    }
                    if(_p25groupset != null)
                    {
                        _p25groupset.ListOfChannelOrGroup.Cast<P25GroupModel>().ToList().ForEach(a => a.ValidateGroupId());
                    }
                    RegisterEvent(value, _p25groupset, ValidateGroupSet);
                    _p25groupset = value;
                    AssignRefIdOnGroupSet();
                    ValidateGroupSet(); // Needs validation because it is fired after setting null
                    //Validate system Scan priority, when Group Set changed
                    ValidateScanPrioritySystem();
                    //Validate zones and custom scan channels when group set changed
                    if (CurrentPersonalityModel != null)
                    {
                        // Skipped when no personality is attached; otherwise zones are checked
                        // before the custom scan channel list.
                        CurrentPersonalityModel.ValidateZones();
                        CurrentPersonalityModel.ValidateCustomScanChannelList();
                    }
                }
            }
        }

        /// <summary>
        /// Named unlike the other ref properties. Resolving the ref through AssignGroupSetOnRefID
        /// also rechecks the group ID of every group in the found set.
        /// </summary>
        public int P25groupsRef
        {
            get { return _p25groupSetRef; }
            set
            {
                _p25groupSetRef = value;
                AssignGroupSetOnRefID();
            }
        }

        /// <summary>
        /// Avoid Failsoft
        /// </summary>
        [CompareProperty("Avoid Failsoft", 87, false, "", "", false)]
        [DefaultValue(false)]
        public bool AvoidFailsoft
        {
            get { return _avoidFailsoft; }
            set { _avoidFailsoft = value; }
        }

        /// <summary>
        /// Refresh ProScan Adjacency List
        /// </summary>
        [CompareProperty("Refresh ProScan Adjacency List", 88, false, "", "", false)]
        [DefaultValue(false)]
        public bool RefreshProScanAdjacencyList
        {
            get { return _refreshProScanAdjacencyList; }
            set { _refreshProScanAdjacencyList = value; }
        }

        /// <summary>
        /// Vehicular Repeater Activation
        /// </summary>
        [CompareProperty("Vehicular Repeater Activation", 83, false, "", "", false)]
        [DefaultValue(false)]
        public bool VRActivation
        {
            get { return _vRActivation; }
            set { _vRActivation = value; }
        }

        /// <summary>
        /// VDOCCapable
        /// </summary>
        [CompareProperty("VDOC Capable", 80, false, "", "", false)]
        [DefaultValue(false)]
        public bool VDOCCapable
        {
            get { return _vDOCCapable; }
            set { _vDOCCapable = value; }
        }

        /// <summary>
        /// Adaptive Filter
        /// </summary>
        [CompareProperty("Adaptive Filter", 89, false, "", "", false)]
        [DefaultValue(false)]
        public bool AdaptiveFilter
        {
            get { return _adaptiveFilter; }
            set { _adaptiveFilter = value; }
        }

        /// <summary>
        /// Property of Power
        /// </summary>
        [CompareProperty("Power", 36, false, "", "", false)]
        [DefaultValue("High")]
        public string SelectedPower
        {
            get { return _SelectedPower; }
            set { _SelectedPower = value; }
        }

        /// <summary>
        /// Property for RFSSID
        /// </summary>
        [CompareProperty("RF Subsite ID", 58, false, "", "", false)]
        [Field(FieldName = "RF Subsite ID")]
        [DefaultValue("0")]
        public string RFSSIDHexBase
        {
            get { return _RFSSIDHexBase; }
            set
            {
                // When a personality is attached and fixed or dynamic ProScan is on, validation
                // stores the stripped hex text, so assigning "0x1A/26" leaves "1A" in the field.
                if (_RFSSIDHexBase != value)
                {
                    _RFSSIDHexBase = value;
                    ValidateRFSSIDHexBase();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for SytemNACHexBase
        /// </summary>
        [CompareProperty("System Network Access Code", 57, false, "", "", false)]
        [Field(FieldName = "System Network Access Code")]
        [DefaultValue("0")]
        public string SystemNACHexBase
        {
            get { return _systemNACHexBase; }
            set
            {
                // The NAC is also checked in enhanced control channel mode when conventional
                // fallback is on, which Site ID and RFSS ID are not.
                if (_systemNACHexBase != value)
                {
                    _systemNACHexBase = value;
                    ValidateSystemNACHexBase();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for AllCallKeyNum
        /// </summary>
        [CompareProperty("All Call Key Number", 43, false, "", "", false)]
        [Field(FieldName = "All Call Key Number")]
        [DefaultValue("0")]
        public string AllCallKeyNum
        {
            get { return _allCallKeyNum; }
            set
            {
                // Key numbers are range checked only while AES, DES or ARC4 is the encryption
                // type; an empty value is replaced by "0" during validation.
                if (_allCallKeyNum != value)
                {
                    _allCallKeyNum = value;
                    ValidateAllCallKeyNum();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for Keystore Index
        /// </summary>
        [CompareProperty("Keystore Index", 74, false, "", "", false)]
        [Field(FieldName = "KeystoreIndex", SupportedRadios = MainP25P2)]
        [DefaultValue(255)]
        public int KeystoreIndex
        {
            get
            {
                // The getter writes the field: a stored value above
                // P25OTAROptionsModel.MaximumKeystoreIndex becomes 15 when no keystore is in use
                // and 0 when one is, so later reads see the normalised number.
                if (_keystoreIndex > P25OTAROptionsModel.MaximumKeystoreIndex)
                {
                    if (!KeystoreActive())
                        _keystoreIndex = 15;
                    else
                        _keystoreIndex = 0;
                }
                // Without an active keystore the index always reads 15, whatever is stored.
                // ValidateKeystore reads the index through this getter, so it sees 15 in that
                // state too.
                if(!KeystoreActive())
                    return 15;
                return _keystoreIndex;
            }
            set
            {
                // The raw value is stored first. If it is a position within the keystore list,
                // that entry becomes the tracked one; if not, the previous entry stays tracked,
                // and when it is still listed ValidateKeystore rewrites the index with that
                // entry's Index. Example: an entry with Index 2 tracked and 40 assigned against a
                // shorter list leaves the index at 2.
                _keystoreIndex = value;

                // Check and register to updated key for property change
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.Keystore != null && value >= 0 && CurrentPersonalityModel.Keystore.KeystoreList.Count > value)
                {
                    // Get and update keystore
                    var keystore = (KeystoreEntryModel)CurrentPersonalityModel.Keystore.KeystoreList[value];

                    // Unregister previous event and register new
                    RegisterEvent(keystore, _keystoreEntry, ValidateKeystore);
                    _keystoreEntry = keystore;
                }

                // Validate keystore
                ValidateKeystore();
            }
        }

        /// <summary>
        /// Property for Auto Registration System Determined
        /// </summary>
        [CompareProperty("System Determined", 47, false, "", "", false)]
        [DefaultValue(false)]
        public bool AutoRegSysDetermined
        {
            get { return _autoRegSysDetermined; }
            set { _autoRegSysDetermined = value; }
        }

        /// <summary>
        /// Property for Auto Registration Timer
        /// </summary>
        [CompareProperty("Timer (min)", 48, false, "", "", false)]
        [Field(FieldName = "Timer")]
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
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for Auto Registration Unit Registration
        /// </summary>
        [CompareProperty("Unit Registration", 46, false, "", "", false)]
        [DefaultValue("Site Enabled")]
        public string AutoRegUnitReg
        {
            get { return _autoRegUnitReg; }
            set
            {
                // Changing unit registration reruns the timer check, because a value equal to the
                // translated Never text turns off the timer's 0 to 255 range check.
                if (_autoRegUnitReg != value)
                {
                    _autoRegUnitReg = value;
                    ValidateAutoRegTimer();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for Band Hunt End Frequency
        /// </summary>
        [CompareProperty("Band Hunt End Frequency", 67, false, "", "", false)]
        [Field(FieldName = "Band Hunt End Frequency")]
        [DefaultValue("")]
        public string BandHuntEndFreq
        {
            get { return _bandHuntEndFreq; }
            set
            {
                // ValidateBandHuntEndFreq hands both frequency fields to the business rule by ref,
                // so setting the end frequency can rewrite either stored frequency.
                if (_bandHuntEndFreq != value)
                {
                    _bandHuntEndFreq = value;
                    ValidateBandHuntEndFreq();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for Band Hunt Start Frequency
        /// </summary>
        [CompareProperty("Band Hunt Start Frequency", 66, false, "", "", false)]
        [Field(FieldName = "Band Hunt Start Frequency")]
        [DefaultValue("")]
        public string BandHuntStartFreq
        {
            get { return _bandHuntStartFreq; }
            set
            {
                // Same as the end frequency: both stored frequencies can be rewritten by the rule
                // that checks the start.
                if (_bandHuntStartFreq != value)
                {
                    _bandHuntStartFreq = value;
                    ValidateBandHuntStartFreq();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Control Channel Tx Request
        /// </summary>
        [CompareProperty("Control Channel Tx Request", 79, false, "", "", false)]
        [DefaultValue(false)]
        public bool CCTXRequest
        {
            get { return _CCTXRequest; }
            set { _CCTXRequest = value; }
        }

        /// <summary>
        /// Confirmed TX
        /// </summary>
        [CompareProperty("Confirmed TX", 86, false, "", "", false)]
        [DefaultValue(false)]
        public bool ConfirmedTX
        {
            get { return _confirmedTX; }
            set { _confirmedTX = value; }
        }

        /// <summary>
        /// Emergency Audio
        /// </summary>
        [CompareProperty("Emergency Audio", 76, false, "", "", false)]
        [DefaultValue(true)]
        public bool EmergencyAudio
        {
            get { return _emergencyAudio; }
            set { _emergencyAudio = value; }
        }

        /// <summary>
        /// Emergency Display
        /// </summary>
        [CompareProperty("Emergency Display", 75, false, "", "", false)]
        [DefaultValue(true)]
        public bool EmergencyDisplay
        {
            get { return _emergencyDisplay; }
            set { _emergencyDisplay = value; }
        }

        /// <summary>
        /// Emergency User Only Clr
        /// </summary>
        [CompareProperty("Emergency User Only Clr", 77, false, "", "", false)]
        [DefaultValue(false)]
        public bool EmergencyUserOnlyClr
        {
            get { return _emergencyUserOnlyClr; }
            set { _emergencyUserOnlyClr = value; }
        }

        /// <summary>
        /// Property for FNELIDHexBase
        /// </summary>
        [CompareProperty("Fixed Network Equipment LID", 60, false, "", "", false)]
        [Field(FieldName = "FNE LID")]
        [DefaultValue("FFFFFC")]
        public string FNELIDHexBase
        {
            get { return _FNELIDHexBase; }
            set
            {
                // Unlike the other hex IDs, the FNE LID is range checked in every roaming mode
                // while a personality is attached.
                if (_FNELIDHexBase != value)
                {
                    _FNELIDHexBase = value;
                    ValidateFNELIDHexBase();
                    ValidateBeonsys();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for HomeIdUnitID
        /// </summary>
        [CompareProperty("Unit ID", 50, false, "", "", false)]
        [Field(FieldName = "Unit ID")]
        [DefaultValue("1")]
        public string HomeIdUnitID
        {
            get { return _homeIdUnitID; }
            set
            {
                // The allowed unit ID range can come from CurrentPersonalityModel.AACUtility for
                // the home WAN; see ValidateHomeIdUnitID. The BeOn link is rechecked as well.
                if (_homeIdUnitID != value)
                {
                    _homeIdUnitID = value;
                    ValidateHomeIdUnitID();
                    ValidateBeonsys();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for ICallKeyNum
        /// </summary>
        [CompareProperty("Individual Call Key Number", 41, false, "", "", false)]
        [Field(FieldName = "Individual Call Key Number")]
        [DefaultValue("0")]
        public string ICallKeyNum
        {
            get { return _ICallKeyNum; }
            set
            {
                if (_ICallKeyNum != value)
                {
                    _ICallKeyNum = value;
                    ValidateICallKeyNum();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Keyback On Ann
        /// </summary>
        [CompareProperty("Keyback On Ann", 84, false, "", "", false)]
        [DefaultValue(false)]
        public bool KeybackOnAnn
        {
            get { return _keybackOnAnn; }
            set { _keybackOnAnn = value; }
        }

        /// <summary>
        /// Property for linear simulcast
        /// </summary>
        [CompareProperty("Linear Simulcast", 85, false, "", "", false)]
        [DefaultValue(false)]
        public bool LinearSimulcast
        {
            get { return _linearSimulcast; }
            set { _linearSimulcast = value; }
        }

        /// <summary>
        /// Property for P25 Conventional Fallback
        /// </summary>
        [Field(FieldName = "P25 Conventional Fallback", SupportedRadios = PortableP25P2)]
        [DefaultValue(false)]
        [CompareProperty("P25 Conventional Fallback", 91, false, "", "", false)]
        public bool P25conventionalFallbackEnable
        {
            get { return _p25conventionalFallbackEnable; }
            set
            {
                // No equality check: every assignment reruns both LCW checks and the fallback set
                // check. They clear their errors first and report only while the flag is on, so
                // turning fallback off clears all three.
                _p25conventionalFallbackEnable = value;
                ValidateMaximumLCWs();
                ValidateMinimumLCWs();
                ValidateP25ConventionalFallbackTrunkSet();
                ValidateScanPrioritySystem();
            }
        }

        /// <summary>
        /// Property for Maximum Time between LCWs
        /// </summary>
        [Field(FieldName = "Maximum Time between LCWs", SupportedRadios = PortableP25P2)]
        [DefaultValue("10")]
        [CompareProperty("Maximum Time between LCWs", 92, false, "", "", false)]
        public string MaximumLCWs
        {
            get { return _maximumLCWs; }
            set
            {
                // Stored as text; ValidateMaximumLCWs accepts 1 to 10 and only while conventional
                // fallback is on.
                _maximumLCWs = value;
                ValidateMaximumLCWs();
                ValidateScanPrioritySystem();
            }
        }

        /// <summary>
        /// Property for Minimum Number Of LCWs
        /// </summary>
        [Field(FieldName = "Minimum Number Of LCWs", SupportedRadios = PortableP25P2)]
        [DefaultValue("2")]
        [CompareProperty("Minimum Number Of LCWs", 93, false, "", "", false)]
        public string MinimumLCWs
        {
            get { return _minimumLCWs; }
            set
            {
                // Stored as text; ValidateMinimumLCWs accepts 2 to 10 under the same condition, so
                // the default "2" sits at the lower bound.
                _minimumLCWs = value;
                ValidateMinimumLCWs();
                ValidateScanPrioritySystem();
            }
        }

        /// <summary>
        /// Property for P25 Link Layer Authentication Authenticate Network Equipment
        /// </summary>

        [CompareProperty("Authenticate Fixed Network Equipment", 45, false, "", "", false)]
        [DefaultValue(false)]
        public bool LinkLayerAuthAuthnFne
        {
            get { return _linkLayerAuthAuthnFne; }
            set { _linkLayerAuthAuthnFne = value; }
        }

        /// <summary>
        /// Property for P25 Link Layer Authentication Enable
        /// </summary>
        [CompareProperty("Enable", 44, false, "", "", false)]
        [DefaultValue(false)]
        public bool LinkLayerAuthEnable
        {
            get { return _linkLayerAuthEnable; }
            set { _linkLayerAuthEnable = value; }
        }

        /// <summary>
        /// Property for PCallKeyNum
        /// </summary>
        [CompareProperty("Phone Call Key Number", 42, false, "", "", false)]
        [Field(FieldName = "Phone Call Key Number")]
        [DefaultValue("0")]
        public string PCallKeyNum
        {
            get { return _PCallKeyNum; }
            set
            {
                if (_PCallKeyNum != value)
                {
                    _PCallKeyNum = value;
                    ValidatePCallKeyNum();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for ProVoiceEncType
        /// </summary>
        [CompareProperty("Encryption Type", 39, false, "", "", false)]
        [Field(FieldName = "Encryption Type", SupportedRadios = XPortable)]
        [DefaultValue("Unencrypted")]
        public string ProVoiceEncType
        {
            get { return _proVoiceEncType; }
            set
            {
                // The encrypted data configuration, the system default key and the three call key
                // numbers all depend on the encryption type, so each is rerun here before the BeOn
                // and scan priority checks.
                if (_proVoiceEncType != value)
                {
                    _proVoiceEncType = value;
                    ValidateProVoiceEncType();
                    ValidateEDataConfig();
                    ValidateSystemDfltKey();
                    ValidateICallKeyNum();
                    ValidatePCallKeyNum();
                    ValidateAllCallKeyNum();
                    ValidateBeonsys();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for RadioTxtLinkUDPPort
        /// </summary>
        [CompareProperty("UDP Port#", 55, false, "", "", false)]
        [Field(FieldName = "UDP Port")]
        [DefaultValue("1027")]
        public string RadioTxtLinkUDPPort
        {
            get { return _radioTxtLinkUDPPort; }
            set
            {
                // ValidateRadioTxtLinkUDPPort trims the stored text and writes it back, so the
                // field can differ from what was assigned.
                if (_radioTxtLinkUDPPort != value)
                {
                    _radioTxtLinkUDPPort = value;
                    ValidateRadioTxtLinkUDPPort();
                    ValidateBeonsys();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Radio Unit Monitor
        /// </summary>
        [CompareProperty("Radio Unit Monitor", 90, false, "", "", false)]
        [DefaultValue(true)]
        public bool RadioUnitMonitor
        {
            get { return _radioUnitMonitor; }
            set { _radioUnitMonitor = value; }
        }

        /// <summary>
        /// Property for SelectedBeOnSystemName
        /// </summary>
        [CompareProperty("Beon Roaming System", 65, false, "", "", false)]
        public string SelectedBeOnSystemName
        {
            get { return _selectedBeOnSystemName; }
            set
            {
                _selectedBeOnSystemName = value;
            }
        }

        /// <summary>
        /// Property for SelectedConvPrioritySystemName
        /// </summary>
        [CompareProperty("Conventional Priority System", 64, false, "", "", false)]
        [Field(FieldName = "Conventional Priority System")]
        public string SelectedConvPrioritySystemName
        {
            get { return _selectedConvPrioritySystemName; }
            set
            {
                _selectedConvPrioritySystemName = value;
            }
        }

        /// <summary>
        /// Property for SelectedLCDDisplay
        /// </summary>
        [CompareProperty("LCD Display", 38, false, "", "", false)]
        [DefaultValue("Channel")]
        public string SelectedLCDDisplay
        {
            get { return _selectedLCDDisplay; }
            set
            {
                _selectedLCDDisplay = value;
            }
        }

        /// <summary>
        /// Property for Control Channel Modulations
        /// </summary>
        [CompareProperty("Control Channel Modulations", 96, false, "", "", false)]
        [Field(FieldName = "Control Channel Modulations", SupportedRadios = FW71AndLater)]
        [DefaultValue("FDMA only")]
        public string SelectedControlChannelModulations
        {
            get { return _selectedControlChannelModulations; }
            set
            {
                _selectedControlChannelModulations = value;
            }
        }

        /// <summary>
        /// Property for SelectedProscan
        /// </summary>
        [DefaultValue("FixedProScan")]
        public string SelectedProscan
        {
            get { return _selectedProscan; }
            set
            {
                _selectedProscan = value;
            }
        }

        /// <summary>
        /// Property for Emergency Alarm
        /// </summary>
        [CompareProperty("Send Emergency Alarm", 78, false, "", "", false)]
        [DefaultValue(false)]
        public bool SendEmergencyAlarm
        {
            get { return _sendEmergencyAlarm; }
            set { _sendEmergencyAlarm = value; }
        }

        /// <summary>
        /// Property for SiteIdHexBase
        /// </summary>
        [CompareProperty("Site ID", 59, false, "", "", false)]
        [Field(FieldName = "Site ID")]
        [DefaultValue("0")]
        public string SiteIdHexBase
        {
            get { return _SiteIdHexBase; }
            set
            {
                // Same gate as RFSSIDHexBase: the range check runs only while the fixed or dynamic
                // ProScan field is set.
                if (_SiteIdHexBase != value)
                {
                    _SiteIdHexBase = value;
                    ValidateSiteIdHexBase();
                    ValidateBeonsys();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for Default System Key
        /// </summary>
        [CompareProperty("System Default Key Number", 40, false, "", "", false)]
        [Field(FieldName = "System Default Key Number")]
        [DefaultValue("")]
        public string SystemDfltKey
        {
            get { return _systemDfltKey; }
            set
            {
                // Under AES, DES or ARC4 an empty default key is itself an error, and a non-empty
                // one must fall in 1 to 4095.
                if (_systemDfltKey != value)
                {
                    _systemDfltKey = value;
                    ValidateSystemDfltKey();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for TDMACapable
        /// </summary>
        [CompareProperty("TDMA Capable", 81, false, "", "", false)]
        [DefaultValue(false)]
        public bool TDMACapable
        {
            get { return _TDMACapable; }
            set { _TDMACapable = value; }
        }

        /// <summary>
        /// Propery Confirmed Unmute Delay
        /// </summary>
        [CompareProperty("Confirmed Unmute Delay", 97, false, "", "", false)]
        [DefaultValue(false)]
        public bool ConfirmedUnmuteDelay
        {
            get { return _confirmedUnmuteDelay; }
            set { _confirmedUnmuteDelay = value; }
        }

        /// <summary>
        /// Propery Data Inhibit
        /// </summary>
        [CompareProperty("Data Inhibit", 98, false, "", "", false)]
        [DefaultValue(false)]
        public bool DataInhibit
        {
            get { return _dataInhibit; }
            set { _dataInhibit = value; }
        }

        /// <summary>
        /// System Name Toggle With Site Name
        /// </summary>
        [CompareProperty("System Name Toggle With Site Name", 99, false, "", "", false)]
        [DefaultValue(false)]
        public bool SystemNameToggleWithSiteName
        {
            get { return _systemNameToggleWithSiteName; }
            set { _systemNameToggleWithSiteName = value; }
        }

        /// <summary>
        /// Property for Talkgroup Denied
        /// </summary>
        [CompareProperty("Talkgroup Denied", 100, false, "", "", false)]
        [DefaultValue(false)]
        public bool TGDenied
        {
            get { return _tgDenied; }
            set { _tgDenied = value; }
        }


        #region Roaming block

        /// <summary>
        /// Property for RoamingFixedProScan
        /// </summary>
        [CompareProperty("Fixed ProScan", 61, false, "", "", false)]
        [DefaultValue(true)]
        public bool RoamingFixedProScan
        {
            get
            {
                // With all three roaming fields false, fixed ProScan reads as chosen, making it
                // the mode in effect. Site ID, RFSS ID and NAC validation read the fields and
                // still see false then, while ValidateHexBase reads this property.
                if (!_roamingFixedProScan && !_roamingEnhancedCC && !_roamingDynamicProScan)
                {
                    return true;
                }
                return _roamingFixedProScan;
            }
            set
            {
                // Equality is tested against the field, not the getter: with all three flags
                // false, assigning true still changes the field and runs the checks, though the
                // getter already read true.
                if (_roamingFixedProScan != value)
                {
                    _roamingFixedProScan = value;
                    ValidateRoamingField();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for RoamingDynamicProScan
        /// </summary>
        [CompareProperty("Dynamic ProScan", 62, false, "", "", false)]
        [DefaultValue(false)]
        public bool RoamingDynamicProScan
        {
            get { return _roamingDynamicProScan; }
            set
            {
                // Unlike the fixed and enhanced setters, no validation runs here;
                // ValidateRoamingEnhancedCC assigns false through this setter when enhanced
                // control channel mode is turned on.
                _roamingDynamicProScan = value;
            }
        }

        /// <summary>
        /// Property for BandSpaceTwoPointFive
        /// </summary>
        [CompareProperty("Band Hunt Spacing (KHz) 2.5", 68, false, "", "", false)]
        [DefaultValue(false)]
        [Field(FieldName = "BandSpace TwoPoint Five")]
        public bool BandSpaceTwoPointFive
        {
            get { return _BandSpaceTwoPointFive; }
            set
            {
                // Each spacing box revalidates the whole set, because the error needs all three
                // boxes cleared together; the defaults leave 5.0 and 6.5 set.
                _BandSpaceTwoPointFive = value;
                ValidateBandSpace();
            }
        }

        /// <summary>
        /// Property for BandSpaceFivePointZero
        /// </summary>
        [CompareProperty("Band Hunt Spacing (KHz) 5.0", 69, false, "", "", false)]
        [DefaultValue(true)]
        [Field(FieldName = "BandSpace FivePoint Zero")]
        public bool BandSpaceFivePointZero
        {
            get { return _BandSpaceFivePointZero; }
            set
            {
                _BandSpaceFivePointZero = value;
                ValidateBandSpace();
            }
        }

        /// <summary>
        /// Property for BandSpaceSixPointFive
        /// </summary>
        [CompareProperty("Band Hunt Spacing (KHz) 6.5", 70, false, "", "", false)]
        [DefaultValue(true)]
        [Field(FieldName = "BandSpace SixPoint Five")]
        public bool BandSpaceSixPointFive
        {
            get { return _BandSpaceSixPointFive; }
            set
            {
                _BandSpaceSixPointFive = value;
                ValidateBandSpace();
            }
        }

        /// <summary>
        /// Property for RoamingEnhancedCC
        /// </summary>
        [CompareProperty("Enhanced Control Channel", 63, false, "", "", false)]
        [DefaultValue(false)]
        public bool RoamingEnhancedCC
        {
            get { return _roamingEnhancedCC; }
            set
            {
                // The previous value is recorded before the comparison, so it is updated even by
                // an assignment that changes nothing.
                _roamingEnhancedCCOldValue = _roamingEnhancedCC;
                if (_roamingEnhancedCC != value)
                {
                    _roamingEnhancedCC = value;
                    // ValidateRoamingEnhancedCC runs first. When turning on, it assigns false to
                    // fixed and dynamic ProScan through their setters; if fixed ProScan was set,
                    // its setter reruns the roaming and scan priority checks before the rest of
                    // this cascade.
                    ValidateRoamingEnhancedCC();
                    ValidateRoamingField();
                    // Hex IDs are rechecked under the gate ValidateHexBase applies: enhanced mode
                    // with fallback, or either ProScan field. Example: turning enhanced mode off
                    // after it cleared both ProScan fields leaves all three fields false, so this
                    // block is skipped though RoamingFixedProScan then reads true.
                    if ((_roamingEnhancedCC && _p25conventionalFallbackEnable) || _roamingFixedProScan || _roamingDynamicProScan)
                    {
                        ValidateSystemNACHexBase();
                        ValidateSiteIdHexBase();
                        ValidateRFSSIDHexBase();
                    }
                    ValidateScanPrioritySystem();
                    // Preferred system table rows, band spacing and the conventional priority
                    // system depend on the roaming mode, so they are rechecked last.
                    ValidatePreferredSystemTable();
                    ValidateBandSpace();
                    ValidateConvPrioritySystem();
                }
            }
        }
        #endregion

        /// <summary>
        /// Property for SelectedBeOnSystem
        /// </summary>
        [Field(FieldName = "Beon System")]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public BeOnSystemModel SelectedBeOnSystem
        {
            get { return _selectedBeOnSystem; }
            set
            {
                // No event registration for the BeOn link; ValidateBeonsys only checks that the
                // chosen system is still in SystemsList and clears it otherwise.
                if (_selectedBeOnSystem != value)
                {
                    _selectedBeOnSystem = value;
                    AssignRefIdOnBeOnSystem();
                    ValidateBeonsys();
                    ValidateScanPrioritySystem();
                }
            }
        }
        public int BeOnSystemRef
        {
            get { return _beOnSystemRef; }
            set
            {
                _beOnSystemRef = value;
                AssignBeOnSystemOnRefID();
            }
        }
        /// <summary>
        /// Property for Conventional Priority System
        /// </summary>
        [Field(FieldName = "Conventional Priority System")]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public SystemModel SelectedConvPrioritySystem
        {
            get { return _selectedConvPrioritySystem; }
            set
            {
                if (_selectedConvPrioritySystem != value)
                {
                    RegisterEvent(value, _selectedConvPrioritySystem, ValidateConvPrioritySystem);
                    _selectedConvPrioritySystem = value;
                    AssignRefIdOnConvPrioritySystem();
                    ValidateConvPrioritySystem();
                    ValidateBeonsys();
                    ValidateScanPrioritySystem();
                }
            }
        }
        public int ConvPrioritySystemRef
        {
            get { return _convPrioritySystemRef; }
            set
            {
                _convPrioritySystemRef = value;
                // AssignConvPrioritySystemSetOnRefID registers and validates the link only when
                // SelectedConvPrioritySystemName is non-null.
                AssignConvPrioritySystemSetOnRefID();
            }
        }

        /// <summary>
        /// Property for Scan Priority System
        /// </summary>
        [Field(FieldName = "Scan Priority System")]
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Priority System", 44, true, "Name", "", false)]
        public P25TrunkSystemModel SelectedScanPrioritySystem
        {
            get { return _selectedScanPrioritySystem; }
            set
            {
                // Any P25 trunk system may be chosen, this one included. On load the RefID is
                // looked up among all systems, and a match of another type resolves to null.
                if (_selectedScanPrioritySystem != value)
                {
                    _selectedScanPrioritySystem = value;
                    AssignRefIdOnScanPrioritySystem();
                    ValidateScanPrioritySystem();
                }
            }
        }

        public int ScanPrioritySystemRef
        {
            get { return _scanPrioritySystemRef; }
            set
            {
                _scanPrioritySystemRef = value;
                AssignScanPrioritySystemOnRefID();
            }
        }

        /// <summary>
        /// Property for RadioTxtLinkIPAddr0
        /// </summary>
        [CompareProperty("IP Address - Part1", 51, false, "", "", false)]
        [Field(FieldName = "RadioTxtLink IP Address 0")]
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr0
        {
            get { return _radioTxtLinkIPAddr0; }
            set
            {
                // Each octet is checked on its own for a number from 0 to 255; an empty octet gets
                // no error.
                if (_radioTxtLinkIPAddr0 != value)
                {
                    _radioTxtLinkIPAddr0 = value;
                    ValidateRadioTxtLinkIPAddr0();
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for RadioTxtLinkIPAddr1
        /// </summary>
        [CompareProperty("IP Address - Part2", 52, false, "", "", false)]
        [Field(FieldName = "RadioTxtLink IP Address 1")]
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
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for RadioTxtLinkIPAddr2
        /// </summary>
        [CompareProperty("IP Address - Part3", 53, false, "", "", false)]
        [Field(FieldName = "RadioTxtLink IP Address 2")]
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
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for RadioTxtLinkIPAddr3
        /// </summary>
        [CompareProperty("IP Address - Part4", 54, false, "", "", false)]
        [Field(FieldName = "RadioTxtLink IP Address 3")]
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
                    ValidateScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// Property for ICallSet
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never), Field(FieldName = "Individual Call Set")]
        [CompareProperty("Individual Call Set", 32, true, "Name", "", false)]
        public IndividualCallSetModel ICallSet
        {
            get { return _iCallSet; }
            set
            {
                // A missing individual call set is allowed: ValidateICallSet only releases and
                // clears a set that left SetList and never raises a required-set error.
                if (_iCallSet != value)
                {
                    RegisterEvent(value, _iCallSet, ValidateICallSet);
                    _iCallSet = value;
                    AssignRefIdOnICallSet();
                    ValidateICallSet(); // Needs validation because it is fired after setting null
                    ValidateScanPrioritySystem();
                }
            }
        }

        public int ICallSetRef
        {
            get { return _iCallSetRef; }
            set
            {
                _iCallSetRef = value;
                AssignICallSetOnRefID();
            }
        }

        /// <summary>
        /// Property for PCallSet
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never), Field(FieldName = "Phone Call Set")]
        [CompareProperty("Phone call set", 31, true, "Name", "", false)]
        public PhoneCallSetModel PCallSet
        {
            get { return _phoneCallSet; }
            set
            {
                // As with the individual call set, ValidatePhoneCallSet only drops a set that left
                // SetList; a missing one is no error.
                if (_phoneCallSet != value)
                {
                    RegisterEvent(value, _phoneCallSet, ValidatePhoneCallSet);
                    _phoneCallSet = value;
                    AssignRefIdOnPhoneCallSet();
                    ValidatePhoneCallSet(); // Needs validation because it is fired after setting null
                    ValidateScanPrioritySystem();
                }
            }
        }

        public int PhoneCallSetRef
        {
            get { return _phoneCallSetRef; }
            set
            {
                _phoneCallSetRef = value;
                AssignPhoneCallSetOnRefID();
            }
        }

        /// <summary>
        /// Property for HVDTDMACapable
        /// </summary>
        [CompareProperty("HVD-TDMA Capable", 82, false, "", "", false)]
        public bool HVDTDMACapable
        {
            get { return _HVDTDMACapable; }
            set { _HVDTDMACapable = value; }
        }

        /// <summary>
        /// Property for InBandAlias
        /// </summary>
        [CompareProperty("Prioritize InBand Alias", 95, false, "", "", false)]
        public bool InBandAlias
        {
            get { return _inBandAlias; }
            set { _inBandAlias = value; }
        }

        /// <summary>
        /// Property for SelectedEDataConfig
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never), Field(FieldName = "Encrypted Data Configuration", SupportedRadios = PortableUnityAndXG75ProAndLater)]
        [CompareProperty("Encrypted Data Configuration", 35, true, "Name", "", false)]
        public EDataConfigurationGridModel SelectedEDataConfig
        {
            get { return _selectedEDataConfig; }
            set
            {
                // ValidateEDataConfig only drops a configuration missing from the personality's
                // encrypted data options, and only for a system already in SystemsList.
                if (_selectedEDataConfig != value)
                {
                    RegisterEvent(value, _selectedEDataConfig, ValidateEDataConfig);
                    _selectedEDataConfig = value;
                    AssignRefIdOnEDataConfig();
                    ValidateEDataConfig(); // Needs validation because it is fired after setting null
                    ValidateScanPrioritySystem();
                }
            }
        }

        public int EDataConfigRef
        {
            get { return _eDataConfigRef; }
            set
            {
                // The only ref setter with an equality guard: assigning the same number again does
                // not resolve the configuration again.
                if (_eDataConfigRef != value)
                {
                    _eDataConfigRef = value;
                    AssignEDataConfigOnRefID();
                }
            }
        }

        /// <summary>
        /// Property of WAN
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never), Field(FieldName = "WA Network")]
        [CompareProperty("Wide Area Network", 56, true, "Name", "", false)]
        public P25NetworkModel SelectedWAN
        {
            get { return _selectedWAN; }
            set
            {
                // ValidateSelectedWAN makes a WAN required for a system that is in SystemsList.
                if (_selectedWAN != value)
                {
                    RegisterEvent(value, _selectedWAN, ValidateSelectedWAN);
                    _selectedWAN = value;
                    AssignRefIdOnSelectedWAN();
                    ValidateSelectedWAN(); // Needs validation because it is fired after setting null
                    ValidateScanPrioritySystem();
                }
            }
        }

        public int SelectedWANRef
        {
            get { return _selectedWANRef; }
            set
            {
                _selectedWANRef = value;
                AssignSelectedWANOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> P25WanList
        {
            get
            {
                // A new collection is built on every read by copying the personality's network
                // entries; adding to or removing from the result leaves the personality's list
                // untouched. It is empty without a personality or a network list.
                ObservableCollection<ChildDataElementModel> presetWanList = new ObservableCollection<ChildDataElementModel>();
                if (CurrentPersonalityModel != null)
                {
                    ObservableCollection<ChildDataElementModel> tempp = CurrentPersonalityModel.GetNetworks();
                    if (tempp != null)
                    {
                        foreach (ChildDataElementModel temp in tempp)
                        {
                            presetWanList.Add(temp);
                        }
                    }
                }
                return presetWanList;
            }
        }

        /// <summary>
        /// Property for HomeWAN
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never), Field(FieldName = "Home Wide Area Network")]
        [CompareProperty("Home Wide Area Network", 49, true, "Name", "", false)]
        public P25NetworkModel HomeWAN
        {
            get { return _homeWAN; }
            set
            {
                // Unit ID validation reads this WAN but is not rerun here; it runs from the
                // HomeIdUnitID setter and from RunBusinessRule.
                if (_homeWAN != value)
                {
                    RegisterEvent(value, _homeWAN, ValidateHomeWAN);
                    _homeWAN = value;
                    AssignRefIdOnHomeWAN();
                    ValidateHomeWAN(); // Needs validation because it is fired after setting null
                    ValidateScanPrioritySystem();
                }
            }
        }

        public int HomeWANRef
        {
            get { return _homeWANRef; }
            set
            {
                _homeWANRef = value;
                AssignHomeWANOnRefID();
            }
        }

        /// <summary>
        /// Property for Systems Set
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public override SetModel SystemsSet
        {
            // For a P25 trunk system the base SystemsSet is its group set; there is no setter, and
            // the value is kept out of YAML.
            get { return GroupSet; }
        }

        /// <summary>
        /// VIDA Provisioning Capable
        /// </summary>
        [CompareProperty("VIDA Provisioning Capable", 71, false, "", "", false)]
        public bool VidaProvisioningCapable
        {
            get { return _vidaProvisioningCapable; }
            set { _vidaProvisioningCapable = value; }
        }

        /// <summary>
        /// P25 User Login
        /// </summary>
        [CompareProperty("Radio Login", 72, false, "", "", false)]
        public string SelectedAdvancedP25UserLogin
        {
            get { return _selectedAdvancedP25UserLogin; }
            set
            {
                // Changing the login reruns password validation, since a password is only demanded
                // when a login other than the translated NoLogin text is chosen.
                _selectedAdvancedP25UserLogin = value;
                ValidatePassword();
            }
        }

        /// <summary>
        /// Property for Password
        /// </summary>
        [CompareProperty("Password", 73, false, "", "", false)]
        [Field(FieldName = "Password", SupportedRadios = UnityAndXG100)]
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                ValidatePassword();
            }
        }

        /// <summary>
        /// Property for RTT Retries
        /// </summary>
        [CompareProperty("RTT Retries", 100, false, "", "", false)]
        [Field(FieldName = "RTT Retries", SupportedRadios = MainP25P2)]
        [DefaultValue("4")]
        public string RTTRetries
        {
            get { return _rttRetries; }
            set
            {
                // Validated on every assignment, with the property and control names passed so the
                // error attaches to the matching field and text box.
                _rttRetries = value;
                ValidateRTTorERTT("RTTRetries", _rttRetries, "rttTextBox");
            }
        }

        /// <summary>
        /// Property for ERTT Retries
        /// </summary>
        [CompareProperty("ERTT Retries", 101, false, "", "", false)]
        [Field(FieldName = "ERTT Retries", SupportedRadios = MainP25P2)]
        [DefaultValue("4")]
        public string ERTTRetries
        {
            get { return _erttRetries; }
            set
            {
                _erttRetries = value;
                ValidateRTTorERTT("ERTTRetries", _erttRetries, "erttTextBox");
            }
        }

        /// <summary>
        /// Property for DefAllSysNever
        /// </summary>
        [CompareProperty("Default All System to Never", 102, false, "", "", false)]
        [DefaultValue(false)]
        public bool DefAllSysNever
        {
            get { return _defAllSysNever; }
            set
            {
                _defAllSysNever = value;
            }
        }

        /// <summary>
        /// Property for EmergencyRegistration
        /// </summary>
        [CompareProperty("Emergency Registration", 103, false, "", "", false)]
        [DefaultValue(false)]
        public bool EmergencyRegistration
        {
            get { return _emergencyRegistration; }
            set
            {
                _emergencyRegistration = value;
            }
        }
        #endregion // Public Properties

        #region Private Methods

        /// <summary>
        /// Method to Validate the RTT or ERTT.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <param name="cntrlName"></param>
        private void ValidateRTTorERTT(string propertyName, string propertyValue, string cntrlName)
        {
            // The error is cleared before the personality test, so a system with no personality
            // attached ends up with no retry error at all.
            RemoveError(propertyName, "");
            if (CurrentPersonalityModel != null)
            {
                // Null or empty text is an error as well as text that BRule.ValidateRange rejects
                // for the range 4 to 255.
                if (string.IsNullOrEmpty(propertyValue) || !BRule.ValidateRange(propertyValue, 4, 255))
                {
                    SetDataError(propertyName, Translate.Translate("RTTorERTTErrMsg").ToString(), cntrlName, false, "");
                }
            }
        }
        /// <summary>
        /// Method to get Hex base value of 16 bit value
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Hex base value of 16 bit string, If the recieved value is not 16 bit then returns same value pass to the method</returns>
        private string GetHexBaseValue(string value)
        {
            // Example: "1a" parses to 26 and becomes "0x1A/26"; text that already holds '/' or is
            // not hex comes back unchanged. Parsing uses the current UI culture.
            UInt32 number = 0;
            // Under Hexbase format will not contain '/' sign, if it contains then we need to calculate it again
            if (!value.Contains("/") && UInt32.TryParse(value, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out number))
            {
                return String.Format("0x{0}/{1}", value.ToUpper(), number);
            }
            return value;
        }

        /// <summary>
        /// Method to Validate Site id hex base
        /// </summary>
        public void ValidateSiteIdHexBase()
        {
            // Both branches run the same check, so the fallback flag only picks the branch: the
            // range check runs whenever the fixed or dynamic ProScan field is set and is skipped
            // when only enhanced control channel mode is on.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SiteIdHexBase", "");
                string message = Translate.Translate("EntVal1andFF").ToString();
                if (_p25conventionalFallbackEnable && (_roamingFixedProScan || _roamingDynamicProScan))
                {
                    // The stripped text from ValidateHexBase is written back, so a stored
                    // "0x1A/26" becomes "1A".
                    _SiteIdHexBase = ValidateHexBase(_SiteIdHexBase, SiteId_MIN, SiteId_MAX, "SiteIdHexBase", message, "SiteID");
                }
                else
                {
                    if (!_p25conventionalFallbackEnable && (_roamingFixedProScan || _roamingDynamicProScan))
                    {
                        _SiteIdHexBase = ValidateHexBase(_SiteIdHexBase, SiteId_MIN, SiteId_MAX, "SiteIdHexBase", message, "SiteID");
                    }
                }

            }
        }

        /// <summary>
        /// Checked in every roaming mode while a personality is attached; the display form is
        /// stripped inline and stored before the range test.
        /// </summary>
        public void ValidateFNELIDHexBase()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("FNELIDHexBase", "");
                string message = Translate.Translate("FNELIDHexValidRangeErr").ToString();
                if (_FNELIDHexBase.Contains("/"))
                {
                    // Same stripping as ValidateHexBase: "0xFFFFFC/16777212" splits at '/' to
                    // "0xFFFFFC", then the piece after the last 'x' gives "FFFFFC", which is
                    // written back.
                    string hexPart = this._FNELIDHexBase.Split(new char[1]
                    {
                        '/'
                    }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
                    this._FNELIDHexBase = hexPart.Split(new char[1]
                    {
                        'x'
                    }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? string.Empty;
                }

                uint value = 0;
                // A parse failure or a value above 0xFFFFFE sets the error; "FFFFFF" parses to
                // 16777215 and fails.
                if (!UInt32.TryParse(this._FNELIDHexBase, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out value) || value > FNELID_MAX || value < FNELID_MIN)
                {
                    SetDataError("FNELIDHexBase", message, "FNELID", false, "");
                }
            }
        }

        /// <summary>
        /// Method to Validate System Access Codex Number
        /// </summary>
        public void ValidateSystemNACHexBase()
        {
            // The NAC is range checked when fallback is on with any of the three roaming modes, or
            // when fallback is off with fixed or dynamic ProScan. Example: enhanced mode with
            // fallback off skips the check.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SystemNACHexBase", "");
                var message = Translate.Translate("SysIdInfo").ToString();
                if (_p25conventionalFallbackEnable && _roamingEnhancedCC || _p25conventionalFallbackEnable && _roamingFixedProScan || _p25conventionalFallbackEnable && _roamingDynamicProScan)
                {
                    _systemNACHexBase = ValidateHexBase(_systemNACHexBase, SYSNAC_MIN, SYSNAC_MAX, "SystemNACHexBase", message, "SysNAC");
                }
                else
                {
                    if (!_p25conventionalFallbackEnable && (_roamingFixedProScan || _roamingDynamicProScan))
                    {
                        _systemNACHexBase = ValidateHexBase(_systemNACHexBase, SYSNAC_MIN, SYSNAC_MAX, "SystemNACHexBase", message, "SysNAC");
                    }
                }
            }
        }

        /// <summary>
        /// Method to Validate RFSS id
        /// </summary>
        public void ValidateRFSSIDHexBase()
        {
            // Same gating as ValidateSiteIdHexBase, with the RFSS ID range of 0 to 255.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("RFSSIDHexBase", "");
                string message = Translate.Translate("EntVal1andFF").ToString();
                if (_p25conventionalFallbackEnable && (_roamingFixedProScan || _roamingDynamicProScan))
                {
                    _RFSSIDHexBase = ValidateHexBase(_RFSSIDHexBase, RFSSID_MIN, RFSSID_MAX, "RFSSIDHexBase", message, "SysRFSSID");
                }
                else
                {
                    if (!_p25conventionalFallbackEnable && (_roamingFixedProScan || _roamingDynamicProScan))
                    {
                        _RFSSIDHexBase = ValidateHexBase(_RFSSIDHexBase, RFSSID_MIN, RFSSID_MAX, "RFSSIDHexBase", message, "SysRFSSID");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stripped text so the caller can store it. With no personality attached it
        /// returns an empty string; every caller in this class tests for a personality before
        /// calling.
        /// </summary>
        public string ValidateHexBase(string value, int minValue, int maxValue, string propertyName, string message, string ctrlName)
        {
            string result = string.Empty;
            if (CurrentPersonalityModel != null)
            {

                // This split takes the piece after 'x', so it expects the "0x<hex>/<decimal>"
                // display form. A first part without an 'x' is kept whole and checked below.
                if (value.Contains("/"))
                {
                    value = (value.Split(new char[1] { '/' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty).Split(new char[1] { 'x' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? string.Empty;
                }

                UInt32 outputValue = 0;
                // The gate reads the properties, so fixed ProScan counts as on when all three
                // roaming fields are false. Hex parsing does not accept a "0x" prefix, so "0x1A"
                // without a '/' part is reported as an error.
                if (RoamingEnhancedCC && P25conventionalFallbackEnable || (RoamingFixedProScan || RoamingDynamicProScan))
                {
                    // Example for Site ID, 0 to 255: "FF" parses to 255 and passes, "100" parses
                    // to 256 and fails. For the NAC, "FFF" parses to 4095, its upper bound.
                    if (!UInt32.TryParse(value, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out outputValue) || outputValue > maxValue || outputValue < minValue)
                    {
                        SetDataError(propertyName, message, ctrlName, false);
                    }
                }
                result = value;
            }
            return result;
        }

        /// <summary>
        /// Method to Validate Selected WAN
        /// </summary>
        public void ValidateSelectedWAN()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedWAN", "");

                ObservableCollection<ChildDataElementModel> l_Wans = CurrentPersonalityModel.GetNetworks();
                // With networks present, a WAN not among them is released and cleared; with a null
                // or empty network list the WAN is cleared without a RegisterEvent call.
                if (l_Wans != null && l_Wans.Count > 0)
                {
                    if (!l_Wans.Contains(_selectedWAN))
                    {
                        RegisterEvent(null, _selectedWAN, ValidateSelectedWAN);
                        _selectedWAN = null;
                    }
                }
                else
                {
                    _selectedWAN = null;
                }

                // Selected system validation
                if ((CurrentPersonalityModel.SystemsList.Where(a => a.Name == this.Name).Any()) && (_selectedWAN == null))
                {
                    // Only a system already in SystemsList, matched by Name, must have a WAN; a
                    // system built outside the list gets no error. Any listed system sharing this
                    // Name makes the check apply.
                    SetDataError("SelectedWAN", Translate.Translate("P25WANSysErr").ToString(), "WANwtwork", false);
                }
            }
        }

        public void AssignRefIdOnSelectedWAN()
        {
            _selectedWANRef = (_selectedWAN == null) ? 0 : _selectedWAN.RefID;
        }

        public void AssignSelectedWANOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // LoadP25WAN returns every network with this RefID; the first is used, and an
                // entry of another type becomes null through the as cast.
                List<ChildDataElementModel> foundItem = LoadP25WAN(_selectedWANRef);
                _selectedWAN = (foundItem != null) && foundItem.Count() > 0 ? foundItem[0] as P25NetworkModel : null;

                // Validation follows the lookup at once, so a ref that found nothing is reported
                // right away for a listed system.
                RegisterEvent(_selectedWAN, null, ValidateSelectedWAN);
                ValidateSelectedWAN(); // Needs validation because it is fired after setting null
            }
        }

        /// <summary>
        /// Method to Validate Home WAN
        /// </summary>
        public void ValidateHomeWAN()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("HomeWAN", "");

                ObservableCollection<ChildDataElementModel> goodSet = CurrentPersonalityModel.GetNetworks();

                // Here an empty but non-null network list still goes through Contains, so the WAN
                // is released through RegisterEvent before being cleared; only a null list clears
                // it directly.
                if (goodSet != null)
                {
                    if (!goodSet.Contains(_homeWAN))
                    {
                        RegisterEvent(null, _homeWAN, ValidateHomeWAN);
                        _homeWAN = null;
                    }
                }
                else
                {
                    _homeWAN = null;
                }

                // Selected system validation
                if ((CurrentPersonalityModel.SystemsList.Where(a => a.Name == this.Name).Any()) && (_homeWAN == null))
                {
                    SetDataError("HomeWAN", Translate.Translate("P25WANSysErr").ToString(), "HWANwtwork", false);
                }
            }
        }

        public void AssignRefIdOnHomeWAN()
        {
            _homeWANRef = (_homeWAN == null) ? 0 : _homeWAN.RefID;
        }

        private List<ChildDataElementModel> LoadP25WAN(int refID)
        {
            // Needs CurrentPersonalityModel to be set, which both callers check. Returns null when
            // there is no network list and an empty list when no RefID matches; callers handle
            // both.
            ObservableCollection<ChildDataElementModel> nets = CurrentPersonalityModel.GetNetworks();
            if (nets != null)
            {
                return nets.Where(a => a.RefID == refID).ToList();
            }
            return null;
        }

        public void AssignHomeWANOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                List<ChildDataElementModel> foundItemHome = LoadP25WAN(_homeWANRef);
                _homeWAN = (foundItemHome != null && foundItemHome.Count() > 0) ? foundItemHome[0] as P25NetworkModel : null;

                RegisterEvent(_homeWAN, null, ValidateHomeWAN);
                ValidateHomeWAN(); // Needs validation because it is fired after setting null
            }
        }

        /// <summary>
        /// Method to Validate Individual Call Set
        /// </summary>
        public void ValidateICallSet()
        {
            // Contains(null) is false for a list with no null entries, so an unset link also
            // passes through the release call and stays null.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ICallSet", "");

                if (!CurrentPersonalityModel.SetList.Contains(_iCallSet))
                {
                    RegisterEvent(null, _iCallSet, ValidateICallSet);
                    _iCallSet = null;
                }
            }
        }
        public void AssignRefIdOnICallSet()
        {
            _iCallSetRef = (_iCallSet == null) ? 0 : _iCallSet.RefID;
        }

        public void AssignICallSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // A ref of 0 normally finds nothing and leaves the set null; unlike the WAN
                // lookups, no validation follows the lookup here.
                List<DataElementModel> foundItem = this.CurrentPersonalityModel.SetList.Where(a => a.RefID == _iCallSetRef).ToList();
                _iCallSet = (foundItem.Count() > 0) ? foundItem[0] as IndividualCallSetModel : null;

                RegisterEvent(_iCallSet, null, ValidateICallSet);
            }
        }
        public void AssignScanPrioritySystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // Scan priority is looked up among all systems, and a match of another type
                // becomes null through the as cast before ValidateScanPrioritySystem runs.
                List<DataElementModel> foundItem = this.CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _scanPrioritySystemRef).ToList();
                _selectedScanPrioritySystem = (foundItem.Count() > 0) ? foundItem[0] as P25TrunkSystemModel : null;
                ValidateScanPrioritySystem();
            }
        }

        public void AssignRefIdOnScanPrioritySystem()
        {
            _scanPrioritySystemRef = (_selectedScanPrioritySystem == null) ? 0 : _selectedScanPrioritySystem.RefID;
        }

        public void ValidateProVoiceEncType()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ProVoiceEncType", "");
                // isXT is true for four radio families tested on the active radio ID; AES on any
                // other radio is an error, and other encryption types are not checked here.
                var AES = Translate.Translate("PrivateVoiceOptsAES").ToString();

                var isXT = false;

                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXGPortableType()
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXGMobileType()
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXLType()
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsUnityMobile())
                {
                    isXT = true;
                }

                if (_proVoiceEncType == AES && !isXT)
                {
                    SetDataError("ProVoiceEncType", Translate.Translate("Provoiceaesstrng").ToString(), "EncyType", false, "");
                }
            }
        }

        public void ValidateEDataConfig()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedEDataConfig", "");

                EDataConfigurationModel goodSet = null;
                // Runs only for a system in SystemsList and only when the personality holds an
                // encrypted data options model; otherwise the configuration is kept as it is.
                if ((CurrentPersonalityModel.SystemsList.Where(a => a.Name == Name).Any()))
                {
                    if (CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.V_EDATACONFIGURATIONMODEL) && (EDataConfigurationModel)CurrentPersonalityModel.OptionsList[ViewModelEnum.V_EDATACONFIGURATIONMODEL] != null)
                    {
                        goodSet = CurrentPersonalityModel.OptionsList[ViewModelEnum.V_EDATACONFIGURATIONMODEL] as EDataConfigurationModel;
                    }
                    if (goodSet != null && (!goodSet.EDataConfigs.Contains(_selectedEDataConfig)))
                    {
                        RegisterEvent(null, _selectedEDataConfig, ValidateEDataConfig);
                        _selectedEDataConfig = null;
                    }
                }
            }
        }

        public void AssignRefIdOnEDataConfig()
        {
            _eDataConfigRef = (_selectedEDataConfig == null) ? 0 : _selectedEDataConfig.RefID;
        }

        public void AssignEDataConfigOnRefID()
        {
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.V_EDATACONFIGURATIONMODEL) && (EDataConfigurationModel)CurrentPersonalityModel.OptionsList[ViewModelEnum.V_EDATACONFIGURATIONMODEL] != null)
            {
                // Resolution needs the options model too; without it the ref is stored but
                // _selectedEDataConfig is not touched.
                List<ChildDataElementModel> foundItem = ((EDataConfigurationModel)CurrentPersonalityModel.OptionsList[ViewModelEnum.V_EDATACONFIGURATIONMODEL]).EDataConfigs.Where(a => a.RefID == _eDataConfigRef).ToList();
                _selectedEDataConfig = (foundItem.Count() > 0) ? foundItem[0] as EDataConfigurationGridModel : null;

                RegisterEvent(_selectedEDataConfig, null, ValidateEDataConfig);
            }
        }

        /// <summary>
        /// Method to Validate Phone Call Set
        /// </summary>
        public void ValidatePhoneCallSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("PCallSet", "");

                if (!CurrentPersonalityModel.SetList.Contains(_phoneCallSet))
                {
                    RegisterEvent(null, _phoneCallSet, ValidatePhoneCallSet);
                    _phoneCallSet = null;
                }
            }
        }
        public void AssignRefIdOnPhoneCallSet()
        {
            _phoneCallSetRef = (_phoneCallSet == null) ? 0 : _phoneCallSet.RefID;
        }

        public void AssignPhoneCallSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                List<DataElementModel> foundItem = this.CurrentPersonalityModel.SetList.Where(a => a.RefID == _phoneCallSetRef).ToList();
                _phoneCallSet = (foundItem.Count() > 0) ? foundItem[0] as PhoneCallSetModel : null;

                RegisterEvent(_phoneCallSet, null, ValidatePhoneCallSet);
            }
        }

        /// <summary>
        /// Method to Validate Default Channel Iden Set
        /// </summary>
        public void ValidateIdenSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("IdenSet", "");

                // A set deleted from SetList is released and cleared, and then the required-set
                // error below applies.
                if (!CurrentPersonalityModel.SetList.Contains(_idenSet))
                {
                    RegisterEvent(null, _idenSet, ValidateIdenSet);
                    _idenSet = null;
                }

                // Selected system validation
                if ((CurrentPersonalityModel.SystemsList.Where(a => a.Name == this.Name).Any()) && (_idenSet == null))
                {
                    SetDataError("IdenSet", Translate.Translate("DefaultIdetSetMsg").ToString(), "IDenSet", false);
                }
            }
        }

        /// <summary>
        /// Method to Validate Trunked Frequency Set
        /// </summary>
        public void ValidateTrunkSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("TrunkSet", "");

                // Same pattern as the iden set: release and clear a set that left SetList, then
                // require one for a listed system.
                if (!CurrentPersonalityModel.SetList.Contains(_trunkSet))
                {
                    RegisterEvent(null, _trunkSet, ValidateTrunkSet);
                    _trunkSet = null;
                }

                // Selected system validation
                if ((CurrentPersonalityModel.SystemsList.Where(a => a.Name == this.Name).Any()) && (_trunkSet == null))
                {
                    SetDataError("TrunkSet", Translate.Translate("TrnkFreqSetSysErr").ToString(), "TrunkSet", false);
                }
            }
        }

        /// <summary>
        /// Method to Validate Group Set
        /// </summary>
        public void ValidateGroupSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("GroupSet", "");

                // A cleared group set leads to the group set error for a listed system; zones and
                // the custom scan channel list are rechecked only from the GroupSet setter.
                if (!CurrentPersonalityModel.SetList.Contains(_p25groupset))
                {
                    RegisterEvent(null, _p25groupset, ValidateGroupSet);
                    _p25groupset = null;
                }

                // Selected system validation
                if ((CurrentPersonalityModel.SystemsList.Where(a => a.Name == this.Name).Any()) && (_p25groupset == null))
                {
                    SetDataError("GroupSet", Translate.Translate("P25GrpSetSysErr").ToString(), "GroupSet", false);
                }
            }
        }
        public void AssignRefIdOnGroupSet()
        {
            _p25groupSetRef = (_p25groupset == null) ? 0 : _p25groupset.RefID;
        }

        public void AssignGroupSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // After resolving, every group of the found set rechecks its group ID, as in the
                // GroupSet setter; no ValidateGroupSet call follows here.
                List<DataElementModel> foundItem = this.CurrentPersonalityModel.SetList.Where(a => a.RefID == _p25groupSetRef).ToList();
                _p25groupset = (foundItem.Count() > 0) ? foundItem[0] as P25GroupSetModel : null;

                RegisterEvent(_p25groupset, null, ValidateGroupSet);
                if (GroupSet != null)
                {
                    GroupSet.ListOfChannelOrGroup.Cast<P25GroupModel>().ToList().ForEach(a => a.ValidateGroupId());
                }
            }
        }
        public void AssignRefIdOnIdenSet()
        {
            _idenSetRef = (_idenSet == null) ? 0 : _idenSet.RefID;
        }

        public void AssignIdenSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                List<DataElementModel> foundItem = this.CurrentPersonalityModel.SetList.Where(a => a.RefID == _idenSetRef).ToList();
                _idenSet = (foundItem.Count() > 0) ? foundItem[0] as DefaultChannelIdenSetModel : null;

                RegisterEvent(_idenSet, null, ValidateIdenSet);
            }
        }

        /// <summary>
        /// unregister event for for respective model
        /// </summary>
        internal override void UnRegisterEvent(DataElementModel model, Action method)
        {
            // Only forwards to the base implementation.
            base.UnRegisterEvent(model, method);
        }
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                // Asks the personality to refresh its error details for this system; nothing
                // happens when none is attached.
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }
        public void AssignRefIdOnTrunkSet()
        {
            _trunkSetRef = (_trunkSet == null) ? 0 : _trunkSet.RefID;
        }

        public void AssignTrunkSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                List<DataElementModel> foundItem = this.CurrentPersonalityModel.SetList.Where(a => a.RefID == _trunkSetRef).ToList();
                _trunkSet = (foundItem.Count() > 0) ? foundItem[0] as TrunkSetModel : null;

                RegisterEvent(_trunkSet, null, ValidateTrunkSet);
            }
        }

        public void AssignRefIdOnP25ConventionalFallbackTrunkSet()
        {
            _p25ConventionalFallbackTrunkSetRef = (_p25ConventionalFallbackTrunkSet == null) ? 0 : _p25ConventionalFallbackTrunkSet.RefID;
        }

        public void AssignP25ConventionalFallbackTrunkSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                List<DataElementModel> foundItem = this.CurrentPersonalityModel.SetList.Where(a => a.RefID == _p25ConventionalFallbackTrunkSetRef).ToList();
                _p25ConventionalFallbackTrunkSet = (foundItem.Count() > 0) ? foundItem[0] as TrunkSetModel : null;

                RegisterEvent(_p25ConventionalFallbackTrunkSet, null, ValidateP25ConventionalFallbackTrunkSet);
                ValidateP25ConventionalFallbackTrunkSet(); // Needs validation because it is fired after setting null
            }
        }
        /// <summary>
        /// isFromThisSystem is true for checks about this system's own data. Another system passes
        /// false, with this system's error state in hasError, when it picked this system as scan
        /// priority.
        /// </summary>
        private void ValidateScanPrioritySystem(bool isFromThisSystem = true, bool hasError = false)
        {
            if (CurrentPersonalityModel != null)
            {
                // Clearing first means HasError read below reflects this system's other errors,
                // not a stale scan priority error.
                RemoveError("SelectedScanPrioritySystem", "");

                if (isFromThisSystem)
                {
                    // A system may name itself as scan priority; then its own errors mark the
                    // field, unless enhanced control channel mode is on.
                    if (_selectedScanPrioritySystem == this)
                    {
                        if (_selectedScanPrioritySystem != null && (_selectedScanPrioritySystem.HasError && !RoamingEnhancedCC))
                        {
                            SetDataError("SelectedScanPrioritySystem", (string.Format(Translate.Translate("errconvtrnksys").ToString())), "cmbSystemScanPriority", false, "");
                        }
                        // Then every other P25 trunk system that picked this one is told this
                        // system's current error state.
                        UpdateAllP25TrunkSystems(HasError);
                    }
                    else
                    {
                        // Here the others are told before this system's own scan priority error is
                        // set, so the state passed leaves that error out. Example: A has a bad
                        // Site ID and B picks A; A's Site ID setter reaches this call, B is called
                        // with hasError true and marks its field unless B uses enhanced control
                        // channel mode.
                        UpdateAllP25TrunkSystems(HasError);
                        if (_selectedScanPrioritySystem != null && _selectedScanPrioritySystem.HasError && !RoamingEnhancedCC)
                        {
                            SetDataError("SelectedScanPrioritySystem", (string.Format(Translate.Translate("errconvtrnksys").ToString())), "cmbSystemScanPriority", false, "");
                        }
                    }
                }
                else if (!RoamingEnhancedCC && hasError)
                {
                    // A call made on behalf of another system does not notify further systems, so
                    // the state passes one step only.
                    SetDataError("SelectedScanPrioritySystem", (string.Format(Translate.Translate("errconvtrnksys").ToString())), "cmbSystemScanPriority", false, "");
                }
            }
        }

        /// <summary>
        /// Reads CurrentPersonalityModel without a null test, so it must only run with a
        /// personality attached, as ValidateScanPrioritySystem ensures.
        /// </summary>
        public void UpdateAllP25TrunkSystems(bool hasError)
        {
            // Get list of P25 trunked system models (Other than this)
            foreach (P25TrunkSystemModel p25TrunkSystemModel in CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>())
            {
                // Validate scan priority system 
                if (p25TrunkSystemModel != this)
                {
                    if (p25TrunkSystemModel.SelectedScanPrioritySystem != null)
                    {
                        if (p25TrunkSystemModel.SelectedScanPrioritySystem == this)
                        {
                            p25TrunkSystemModel.ValidateScanPrioritySystem(false, hasError);
                        }
                    }
                }
            }
        }

        private void ValidatePreferredSystemTable()
        {
            // Each row is cast to PreferredSysTableModel by the foreach, so an element of another
            // type throws InvalidCastException.
            if (_PreferredSysTableList != null)
            {
                foreach (PreferredSysTableModel model in _PreferredSysTableList)
                {
                    // Every row rechecks its WAN, RFSS ID and Site ID after the roaming mode
                    // changes.
                    model.ValidateP25WAN();
                    model.ValidateRFSSIDHexBase();
                    model.ValidateSiteIdHexBase();
                }
            }
        }

        public void AssignRefIdOnConvPrioritySystem()
        {
            _convPrioritySystemRef = (_selectedConvPrioritySystem == null) ? 0 : _selectedConvPrioritySystem.RefID;
        }

        public void AssignConvPrioritySystemSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // Looked up among all systems; only when a name was stored is the link registered
                // and validated, so a ref resolved with no stored name is left unchecked here.
                List<DataElementModel> foundItem = this.CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _convPrioritySystemRef).ToList();
                _selectedConvPrioritySystem = (foundItem.Count() > 0) ? foundItem[0] as SystemModel : null;

                if (_selectedConvPrioritySystemName != null)
                {
                    RegisterEvent(_selectedConvPrioritySystem, null, ValidateConvPrioritySystem);
                    ValidateConvPrioritySystem();
                }
            }
        }

        public override void SetDefaultValues()
        {
            // Base defaults come first; every field below is written directly, bypassing setters,
            // so no validator, event registration or ref update runs, and the refs keep their
            // values.
            base.SetDefaultValues();
            // Fixed ProScan is the starting roaming mode.
            _roamingFixedProScan = true;
            _trunkSet = null;
            _p25ConventionalFallbackTrunkSet = null;
            _iCallSet = null;
            _p25groupset = null;
            _keystoreEntry = null;
            _autoRegTimer = "0";
            _ICallKeyNum = "0";
            _allCallKeyNum = "0";
            _maximumLCWs = "10";
            _minimumLCWs = "2";
            _PCallKeyNum = "0";
            _keystoreIndex = 255;                                                       // Unencrypted
            _selectedLCDDisplay = "Channel";
            // Text defaults come from the translator, so their stored value follows the UI
            // language at the time defaults are set; checks elsewhere compare against the same
            // translated keys.
            _selectedControlChannelModulations = Translate.Translate("FDMAONLY").ToString(); // FDMA only
            _autoRegUnitReg = "Site Enabled";
            _SelectedPower = "High";
            _systemNACHexBase = "0";
            _radioTxtLinkUDPPort = "1027";
            _RFSSIDHexBase = "0";
            _emergencyAudio = true;
            _emergencyDisplay = true;
            _radioUnitMonitor = true;
            _proVoiceEncType = "Unencrypted";
            _SiteIdHexBase = "0";
            _homeIdUnitID = "1";
            _FNELIDHexBase = "FFFFFC";
            _radioTxtLinkIPAddr0 = "0";
            _radioTxtLinkIPAddr1 = "0";
            _radioTxtLinkIPAddr2 = "0";
            _radioTxtLinkIPAddr3 = "0";
            // 2.5 kHz spacing stays off by default, and with 5.0 and 6.5 on the band spacing rule
            // passes.
            _BandSpaceFivePointZero = true;
            _BandSpaceSixPointFive = true;
            _selectedProscan = Translate.Translate("rdBtnFixedProScan").ToString();  // FixedProScan
            _selectedAdvancedP25UserLogin = Translate.Translate("NoLogin").ToString();
            _rttRetries = "4";
            _erttRetries = "4";
        }

        public override void ValidateEFBAlone()
        {
            // Only the band hunt frequency rules rerun; each of them also rechecks the BeOn link.
            ValidateBandHuntStartFreq();
            ValidateBandHuntEndFreq();
        }

        /// <summary>
        /// Method for Action on Radio Change
        /// </summary>
        public override void ActionOnRadioChange()
        {
            // After the base handling, the password and both retry counts are revalidated.
            base.ActionOnRadioChange();
            ValidatePassword();
            ValidateRTTorERTT("RTTRetries", _rttRetries, "rttTextBox");
            ValidateRTTorERTT("ERTTRetries", _erttRetries, "erttTextBox");
        }

        /// <summary>
        /// Overridden method to Execute business rule
        /// </summary>
        public override void RunBusinessRule()
        {
            // Linked models are validated before field values, so links to removed sets or
            // networks are cleared before later checks read them.
            base.RunBusinessRule();
            ValidateSelectedWAN();
            ValidateBandSpace();
            ValidateHomeWAN();
            ValidateIdenSet();
            ValidateTrunkSet();
            ValidateP25ConventionalFallbackTrunkSet();
            ValidateGroupSet();
            ValidateICallSet();
            ValidateMaximumLCWs();
            ValidateMinimumLCWs();
            ValidatePhoneCallSet();
            ValidateBeonsys();
            ValidateSiteIdHexBase();
            ValidateSystemNACHexBase();
            ValidateFNELIDHexBase();
            ValidateRFSSIDHexBase();
            ValidateRadioTxtLinkUDPPort();
            ValidateRadioTxtLinkIPAddr0();
            ValidateRadioTxtLinkIPAddr1();
            ValidateRadioTxtLinkIPAddr2();
            ValidateRadioTxtLinkIPAddr3();
            ValidateRadioTxtLinkUDPPort();
            ValidateRoamingField();
            ValidateConvPrioritySystem();
            ValidateSystemDfltKey();
            ValidateICallKeyNum();
            ValidatePCallKeyNum();
            ValidateAllCallKeyNum();
            ValidateAutoRegTimer();
            ValidateBandHuntStartFreq();
            ValidateBandHuntEndFreq();
            ValidateEDataConfig();
            ValidateHomeIdUnitID();
            // Scan priority runs after nearly all field checks, so the HasError it reads and
            // forwards includes their results.
            ValidateScanPrioritySystem();
            ValidatePreferredSystemTable();
            ValidatePassword();
            ValidateKeystore();
            ValidateRTTorERTT("RTTRetries", _rttRetries, "rttTextBox");
            ValidateRTTorERTT("ERTTRetries", _erttRetries, "erttTextBox");
        }
        public void ValidateConvPrioritySystem()
        {
            if (CurrentPersonalityModel != null)
            {
                // All three errors are cleared up front; the checks below need both a chosen
                // conventional priority system and enhanced control channel mode, otherwise the
                // errors stay cleared.
                bool valueIsTrue = false;
                RemoveError("SelectedConvPrioritySystem", "");
                RemoveError("SelectedConvPrioritySystemName", "");
                RemoveError("SelectedCustomScan", "");
                if (_selectedConvPrioritySystem != null && RoamingEnhancedCC)
                {
                    // On the global page the membership check is skipped and the link is kept even
                    // when it is not in SystemsList.
                    if (CurrentPersonalityModel.IsGlobalPage != true)
                    {
                        if (!CurrentPersonalityModel.SystemsList.Contains(_selectedConvPrioritySystem))
                        {
                            RegisterEvent(null, _selectedConvPrioritySystem, ValidateConvPrioritySystem);
                            _selectedConvPrioritySystem = null;
                        }
                    }

                    // A custom scan list and a conventional priority system may not be set
                    // together; all three fields get the same error, and the vote scan check is
                    // then skipped.
                    if (SelectedCustomScan != null && SelectedConvPrioritySystem != null)
                    {
                        valueIsTrue = true;
                        SetDataError("SelectedConvPrioritySystemName", (string.Format("ConvPriority System and Custom Scan List are mutually exclusive. Please remove one.")), "ConvPriority");
                        SetDataError("SelectedConvPrioritySystem", (string.Format("ConvPriority System and Custom Scan List are mutually exclusive. Please remove one.")), "ConvPriority");
                        SetDataError("SelectedCustomScan", (string.Format("ConvPriority System and Custom Scan List are mutually exclusive. Please remove one.")), "chkScanList");
                    }
                    if (!valueIsTrue)
                    {
                        // Vote scan on the priority system's conventional set is not allowed;
                        // either conventional set type with VoteScan on gives the same error.
                        if (SelectedConvPrioritySystem is P25ConvSystemModel)
                        {
                            P25ConvSetModel convSet = ((P25ConvSystemModel)SelectedConvPrioritySystem).P25ConvSet;
                            if (convSet != null && convSet.VoteScan)
                            {
                                SetDataError("SelectedConvPrioritySystem", (string.Format(Translate.Translate("VoteScanNotAllowedP25T").ToString())), "ConvPriority", false, "");
                            }
                        }
                        else if (SelectedConvPrioritySystem is ConvSystemModel)
                        {
                            ConvSetModel convSet = ((ConvSystemModel)SelectedConvPrioritySystem).ConvSet;
                            if (convSet != null && convSet.VoteScan)
                            {
                                SetDataError("SelectedConvPrioritySystem", (string.Format(Translate.Translate("VoteScanNotAllowedP25T").ToString())), "ConvPriority", false, "");
                            }
                        }
                    }
                }
            }
        }

        private void ValidateRoamingEnhancedCC()
        {
            if (CurrentPersonalityModel != null)
            {
                // Turning enhanced mode on changes the ProScan choice text to the enhanced one and
                // clears the other two modes through their setters.
                if (_roamingEnhancedCC)
                {
                    _selectedProscan = Translate.Translate("rdBtnEnhancedCC").ToString();
                    RoamingFixedProScan = false;
                    RoamingDynamicProScan = false;

                    ValidateBandSpace();
                }
                BandHuntStartFreq = this.BandHuntStartFreq;
                BandHuntEndFreq = this.BandHuntEndFreq;
                SelectedScanPrioritySystem = this.SelectedScanPrioritySystem;
                // After RaiseElementChanged, both band hunt frequencies are rechecked; without a
                // personality those checks return at once.
                RaiseElementChanged();
            }
            ValidateBandHuntStartFreq();
            ValidateBandHuntEndFreq();
        }

        private void ValidateBandSpace()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("BandSpaceTwoPointFive", "");
                RemoveError("BandSpaceSixPointFive", "");
                RemoveError("BandSpaceFivePointZero", "");

                // Band spacing matters only in enhanced mode: there, all three boxes cleared gives
                // each box the same error. Example: the defaults have 5.0 and 6.5 on, so no error.
                if (RoamingEnhancedCC == true)
                {
                    if (!BandSpaceTwoPointFive && !BandSpaceSixPointFive && !BandSpaceFivePointZero)
                    {
                        SetDataError("BandSpaceTwoPointFive", (string.Format(Translate.Translate("P25TrunkSystBandHunt").ToString())), "chkBandTwoPointFive", false, "");
                        SetDataError("BandSpaceSixPointFive", (string.Format(Translate.Translate("P25TrunkSystBandHunt").ToString())), "chkBandSixPointTwoFive", false, "");
                        SetDataError("BandSpaceFivePointZero", (string.Format(Translate.Translate("P25TrunkSystBandHunt").ToString())), "chkBandFive", false, "");
                    }
                }
                ValidateBeonsys();
            }
        }

        public void AssignRefIdOnBeOnSystem()
        {
            _beOnSystemRef = (_selectedBeOnSystem == null) ? 0 : _selectedBeOnSystem.RefID;
        }

        public void AssignBeOnSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                List<DataElementModel> foundItem = this.CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _beOnSystemRef).ToList();
                _selectedBeOnSystem = (foundItem.Count() > 0) ? foundItem[0] as BeOnSystemModel : null;
                ValidateBeonsys();
            }
        }

        public void ValidateBeonsys()
        {
            if (CurrentPersonalityModel != null)
            {
                // A BeOn system removed from SystemsList is released and cleared; an unset link
                // passes through the same path and stays null.
                if (!CurrentPersonalityModel.SystemsList.Contains(_selectedBeOnSystem))
                {
                    RegisterEvent(null, _selectedBeOnSystem, ValidateBeonsys);
                    _selectedBeOnSystem = null;
                }
            }
        }

        private void ValidateBandHuntStartFreq()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("BandHuntStartFreq", "");

                // Transmit limits come from the effective band split of the added radio; the rule
                // gets both frequencies by ref, so it can rewrite either stored value.
                double txLow = this.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                double txHigh = this.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;

                string str = BRule.BusinessRuleForBHuntStartFreq(_bandHuntStartFreq, ref _bandHuntStartFreq, ref _bandHuntEndFreq, txLow, txHigh, _BandSpaceTwoPointFive, _BandSpaceFivePointZero, _BandSpaceSixPointFive);
                // The rule runs in every mode, but its message becomes an error only in enhanced
                // control channel mode.
                if (!string.IsNullOrEmpty(str) && RoamingEnhancedCC)
                {
                    SetDataError("BandHuntStartFreq", str, "txtBandHuntFreqStart", false, "");
                }
                ValidateBeonsys();
            }
        }

        private void ValidateBandHuntEndFreq()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("BandHuntEndFreq", "");
                double txLow = this.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                double txHigh = this.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;

                // Same as the start check, with the end value as the one tested.
                string str = BRule.BusinessRuleForBHuntEndFreq(_bandHuntEndFreq, ref _bandHuntStartFreq, ref _bandHuntEndFreq,
                    txLow, txHigh, _BandSpaceTwoPointFive, _BandSpaceFivePointZero, _BandSpaceSixPointFive);
                if (!string.IsNullOrEmpty(str) && RoamingEnhancedCC)
                {
                    SetDataError("BandHuntEndFreq", str, "txtBandHuntFreqEnd", false, "");
                }
                ValidateBeonsys();
            }
        }

        public void ValidateRoamingField()
        {
            P25TrunkSystemModel p25TrunkSystemModel = null;
            bool result = true;
            if (CurrentPersonalityModel != null)
            {
                // Clears the same three errors as ValidateConvPrioritySystem; the mutual exclusion
                // check is repeated here so it holds after a roaming change.
                RemoveError("SelectedConvPrioritySystem", "");
                RemoveError("SelectedConvPrioritySystemName", "");
                RemoveError("SelectedCustomScan", "");
                if (RoamingEnhancedCC)
                {
                    // ValidateCustomScan comes from the base class and runs before the checks
                    // below.
                    ValidateCustomScan();
                    if (SelectedCustomScan != null && SelectedConvPrioritySystem != null)
                    {
                        SetDataError("SelectedConvPrioritySystemName", (string.Format("ConvPriority System and Custom Scan List are mutually exclusive. Please remove one.")), "ConvPriority");

                        SetDataError("SelectedConvPrioritySystem", ("ConvPriority System and Custom Scan List are mutually exclusive. Please remove one."), "ConvPriority");
                        SetDataError("SelectedCustomScan", ("ConvPriority System and Custom Scan List are mutually exclusive. Please remove one."), "chkScanList");
                    }
                    else
                    {
                        if (SelectedCustomScan != null)
                        {
                            CustomScanOptionModel customScanOption = (SelectedCustomScan as CustomScanOptionModel);
                            if (customScanOption != null)
                            {
                                foreach (OptionsBase customScanOptionValue in customScanOption.CustomScanList)
                                {
                                    CustomScanModel customScanModel = customScanOptionValue as CustomScanModel;
                                    // The IDs of each channel's system are compared against
                                    // this system.
                                    p25TrunkSystemModel = this;
                                    foreach (ChildDataElementModel customScanValue in customScanModel.ChannelCollections)
                                    {
                                        CustomScanChannelModel csc = customScanValue as CustomScanChannelModel;
                                        // A channel with no system, or a system of another type,
                                        // passes; scanning one list stops at its first mismatching
                                        // channel.
                                        if (!p25TrunkSystemModel.IsIdsEqual(csc?.SelectedSystem))
                                        {
                                            result = false;
                                            break;
                                        }
                                    }

                                    if (!result)
                                    {
                                        SetDataError("SelectedCustomScan", Translate.Translate("CustomScanIDsErr").ToString(), "chkScanList");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // These two run even without a personality, where they return at once.
            ValidateBeonsys();
            ValidateBandHuntStartFreq();
        }

        /// <summary>
        /// True unless both systems have a WAN and their WACN, system ID or numeric unit ID differ.
        /// A missing WAN on either side counts as equal. The unit IDs are compared as numbers; an
        /// ID that is no number matches only another ID that is no number.
        /// </summary>
        private bool IsIdsEqual(object sys)
        {
            bool result = true;
            // A safe cast, so a system of another type gives null here and counts as equal.
            P25TrunkSystemModel sysTemp = sys as P25TrunkSystemModel;

            if (sysTemp != null && sysTemp.Type == ModelSystemType.P25TRKSYS)
            {
                if (SelectedWAN != null && sysTemp.SelectedWAN != null)
                {
                    // Example: unit IDs "12" and "012" both parse to 12 and match; "12" and "x" do
                    // not, since only one of them parses.
                    if ((SelectedWAN.WacnHexBase) == (sysTemp.SelectedWAN.WacnHexBase) &&
                        (SelectedWAN.SystemIDHexBase) == (sysTemp.SelectedWAN.SystemIDHexBase) &&
                        (int.TryParse(HomeIdUnitID, out int unitId) == int.TryParse(sysTemp.HomeIdUnitID, out int otherUnitId) && unitId == otherUnitId))
                    {
                        result = true;
                    }

                    else
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        private void ValidateSystemDfltKey()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SystemDfltKey", "");

                // Example: with AES chosen, key "0" fails the 1 to 4095 range and so does "4096";
                // with the unencrypted type nothing is checked.
                if (_systemDfltKey != null && _systemDfltKey != string.Empty)
                {
                    if (!BRule.ValidateRange(_systemDfltKey, 1, SYSNAC_MAX) && ProVoiceEncType != Translate.Translate("PrivateVoiceOptsUnencrypted").ToString())
                    {
                        if (Translate.Translate("PrivateVoiceOptsAES").ToString() == _proVoiceEncType || _proVoiceEncType == Translate.Translate("PrivateVoiceOptsDES").ToString() || _proVoiceEncType == Translate.Translate("PrivateVoiceOptsARC4").ToString())
                        {
                            SetDataError("SystemDfltKey", Translate.Translate("SysDefKeyErrForUnity").ToString(), "txtSysDfltKeyId", false, "");
                        }
                    }
                }
                else if (ProVoiceEncType != Translate.Translate("PrivateVoiceOptsUnencrypted").ToString())
                {
                    // An empty default key under AES, DES or ARC4 is an error too.
                    if (Translate.Translate("PrivateVoiceOptsAES").ToString() == _proVoiceEncType || _proVoiceEncType == Translate.Translate("PrivateVoiceOptsDES").ToString() || _proVoiceEncType == Translate.Translate("PrivateVoiceOptsARC4").ToString())
                    {
                        SetDataError("SystemDfltKey", Translate.Translate("SysDefKeyErrForUnity").ToString(), "txtSysDfltKeyId");
                    }
                }
                ValidateBeonsys();
            }
        }

        private void ValidateICallKeyNum()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ICallKeyNum", "");

                // Individual call key numbers may start at 0, unlike the system default key; the
                // check again needs one of the three encryption types.
                if (_ICallKeyNum != null && _ICallKeyNum != string.Empty && !BRule.ValidateRange(_ICallKeyNum, 0, SYSNAC_MAX) && ProVoiceEncType != Translate.Translate("PrivateVoiceOptsUnencrypted").ToString())
                {
                    if (Translate.Translate("PrivateVoiceOptsAES").ToString() == _proVoiceEncType || _proVoiceEncType == Translate.Translate("PrivateVoiceOptsDES").ToString() || _proVoiceEncType == Translate.Translate("PrivateVoiceOptsARC4").ToString())
                    {
                        SetDataError("ICallKeyNum", Translate.Translate("KeyNoMsg").ToString(), "txtICallKeyNum", false, "");
                    }
                }
                // Empty text is replaced by "0" after the check, so with a personality attached
                // the stored value never stays empty after validation.
                if (string.IsNullOrEmpty(_ICallKeyNum))
                {
                    _ICallKeyNum = "0";
                }

                ValidateBeonsys();
            }
        }

        private void ValidateMaximumLCWs()
        {
            bool isError = false;

            if (CurrentPersonalityModel != null)
            {
                RemoveError("MaximumLCWs", "");
                // Only checked with conventional fallback on: empty text is an error, and a number
                // outside 1 to 10 is an error.
                if (_p25conventionalFallbackEnable)
                {
                    if (_maximumLCWs != null && _maximumLCWs != string.Empty)
                    {
                        if (BRule.ValidateOnlyNumerics(_maximumLCWs))
                        {
                            double temp = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_maximumLCWs));
                            if (temp < 1 || temp > 10)
                            {
                                isError = true;
                            }
                        }
                    }
                    else
                    {
                        isError = true;
                    }
                    if (isError == true)
                    {
                        SetDataError("MaximumLCWs", (string.Format(Translate.Translate("ValidMaximumTimebetweenLCWs").ToString())), "txtMaximumTimeBetweenLCWs", false, "");
                    }
                }
            }
        }
        private void ValidateMinimumLCWs()
        {
            bool isError = false;

            if (CurrentPersonalityModel != null)
            {
                RemoveError("MinimumLCWs", "");
                // The same structure with 2 to 10: "1" is an error, "10" passes.
                if (_p25conventionalFallbackEnable)
                {
                    if (!string.IsNullOrEmpty(_minimumLCWs))
                    {
                        if (BRule.ValidateOnlyNumerics(_minimumLCWs))
                        {
                            double temp = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_minimumLCWs));
                            if (temp < 2 || temp > 10)
                            {
                                isError = true;
                            }
                        }
                    }
                    else
                    {
                        isError = true;
                    }

                    if (isError == true)
                    {
                        SetDataError("MinimumLCWs", (string.Format(Translate.Translate("ValidMinimumNumberOfLCWs").ToString())), "txtMinimumNumberofLCWs", false, "");
                    }
                }
            }
        }

        public void ValidateP25ConventionalFallbackTrunkSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("P25ConventionalFallbackTrunkSet", "");

                // Dropped like the other sets when it leaves SetList; the missing-set error
                // applies only to a listed system with fallback on.
                if (!CurrentPersonalityModel.SetList.Contains(_p25ConventionalFallbackTrunkSet))
                {
                    RegisterEvent(null, _p25ConventionalFallbackTrunkSet, ValidateP25ConventionalFallbackTrunkSet);
                    _p25ConventionalFallbackTrunkSet = null;
                }

                // Selected system validation
                if ((CurrentPersonalityModel.SystemsList.Where(a => a.Name == this.Name).Any()) && (_p25ConventionalFallbackTrunkSet == null) && _p25conventionalFallbackEnable)
                {
                    SetDataError("P25ConventionalFallbackTrunkSet", Translate.Translate("TrnkFreqSetSysErr").ToString(), "ConventionalFallbackFrequencyset");
                }
            }
        }

        private void ValidatePCallKeyNum()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("PCallKeyNum", "");

                if (_PCallKeyNum != null && _PCallKeyNum != string.Empty && !BRule.ValidateRange(_PCallKeyNum, 0, SYSNAC_MAX) && ProVoiceEncType != Translate.Translate("PrivateVoiceOptsUnencrypted").ToString())
                {
                    if (Translate.Translate("PrivateVoiceOptsAES").ToString() == _proVoiceEncType || _proVoiceEncType == Translate.Translate("PrivateVoiceOptsDES").ToString() || _proVoiceEncType == Translate.Translate("PrivateVoiceOptsARC4").ToString())
                    {
                        SetDataError("PCallKeyNum", Translate.Translate("KeyNoMsg").ToString(), "txtPCallKeyNum", false, "");
                    }
                }
                if (string.IsNullOrEmpty(_PCallKeyNum))
                {
                    _PCallKeyNum = "0";
                }

                ValidateBeonsys();
            }
        }

        private void ValidateAllCallKeyNum()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AllCallKeyNum", "");

                // Same rule as the individual and phone call key numbers, including the reset of
                // empty text to "0".
                if (!string.IsNullOrEmpty(_allCallKeyNum) && !BRule.ValidateRange(_allCallKeyNum, 0, SYSNAC_MAX) && ProVoiceEncType != Translate.Translate("PrivateVoiceOptsUnencrypted").ToString())
                {
                    if (Translate.Translate("PrivateVoiceOptsAES").ToString() == _proVoiceEncType || _proVoiceEncType == Translate.Translate("PrivateVoiceOptsDES").ToString() || _proVoiceEncType == Translate.Translate("PrivateVoiceOptsARC4").ToString())
                    {
                        SetDataError("AllCallKeyNum", Translate.Translate("KeyNoMsg").ToString(), "txtAllCallKeyNum", false, "");
                    }
                }
                if (string.IsNullOrEmpty(_allCallKeyNum))
                {
                    _allCallKeyNum = "0";
                }

                ValidateBeonsys();
            }
        }

        private void ValidateAutoRegTimer()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AutoRegTimer", "");

                // Empty text is always an error; a value outside 0 to 255 is an error unless unit
                // registration holds the translated Never text.
                if (!string.IsNullOrEmpty(_autoRegTimer))
                {
                    if (!BRule.ValidateRange(_autoRegTimer, 0, 255) && Translate.Translate("Never").ToString() != _autoRegUnitReg)
                    {
                        SetDataError("AutoRegTimer", Translate.Translate("AddressValidRange").ToString(), "txtTimer", false, "");
                    }
                }
                else
                {
                    SetDataError("AutoRegTimer", Translate.Translate("AddressValidRange").ToString(), "txtTimer", false, "");
                }
            }
            // The BeOn recheck runs even without a personality attached.
            ValidateBeonsys();
        }

        private void ValidateRadioTxtLinkIPAddr0()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateRadioTxtLinkIPAddr(_radioTxtLinkIPAddr0, "RadioTxtLinkIPAddr0", "txtKMFIP0");
            }
        }

        private void ValidateRadioTxtLinkIPAddr1()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateRadioTxtLinkIPAddr(_radioTxtLinkIPAddr1, "RadioTxtLinkIPAddr1", "txtKMFIP1");
            }
        }

        private void ValidateRadioTxtLinkIPAddr2()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateRadioTxtLinkIPAddr(_radioTxtLinkIPAddr2, "RadioTxtLinkIPAddr2", "txtKMFIP2");
            }
        }

        private void ValidateRadioTxtLinkIPAddr3()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateRadioTxtLinkIPAddr(_radioTxtLinkIPAddr3, "RadioTxtLinkIPAddr3", "txtKMFIP3");
            }
        }

        /// <summary>
        /// Shared by the four octets: numeric text outside 0 to 255 is an error, empty text passes.
        /// </summary>
        private void ValidateRadioTxtLinkIPAddr(string value, string property, string contrlName)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(property, "");

                if (!string.IsNullOrEmpty(value))
                {
                    if (BRule.ValidateOnlyNumerics(value))
                    {
                        double ipAdd = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(value));
                        if (ipAdd < 0 || ipAdd > 255)
                        {
                            SetDataError(property, Translate.Translate("AddressValidRange").ToString(), contrlName, false, "");
                        }
                    }
                }
            }
            ValidateBeonsys();
        }

        private void ValidateRadioTxtLinkUDPPort()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("RadioTxtLinkUDPPort", "");

                if (!string.IsNullOrEmpty(_radioTxtLinkUDPPort))
                {
                    // The trimmed text is written back, so " 1027 " is stored as "1027".
                    _radioTxtLinkUDPPort = _radioTxtLinkUDPPort.Trim();

                    if (BRule.ValidateOnlyNumerics(_radioTxtLinkUDPPort))
                    {
                        double temp = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_radioTxtLinkUDPPort));
                        // 0 to 65535 is the full range of a UDP port number.
                        if (temp < 0 || temp > 65535)
                        {
                            SetDataError("RadioTxtLinkUDPPort", (string.Format(Translate.Translate("RadioTextUDP").ToString())), "txtKMFUDPPort", false, "");
                        }
                    }
                }
                else
                {
                    SetDataError("RadioTxtLinkUDPPort", (string.Format(Translate.Translate("RadioTextUDP").ToString())), "txtKMFUDPPort", false, "");
                }
            }
        }

        private void ValidateHomeIdUnitID()
        {
            if (CurrentPersonalityModel != null)
            {
                string message = string.Empty;
                RemoveError("HomeIdUnitID", "");
                message = Translate.Translate("HomeUnitIdValidRangeErr").ToString();
                if (!string.IsNullOrEmpty(_homeIdUnitID))
                {
                    // The access utility is consulted only when the home WAN has WACN and system
                    // ID text other than "0"; otherwise the default range 1 to 16777211 applies.
                    if (_homeWAN != null && _homeWAN.WacnHexBase != "0" && _homeWAN.SystemIDHexBase != "0")
                    {
                        if (CurrentPersonalityModel.AACUtility != null)
                        {
                            // WACN and system ID are converted from hex for the privilege check,
                            // while the unit ID lookups below take the hex text.
                            string w = RPM2_Utilities.CommonFunctionalities.ConvertHexToStringP25WANPrivilege(_homeWAN.WacnHexBase);
                            string sId = RPM2_Utilities.CommonFunctionalities.ConvertHexToStringP25WANPrivilege(_homeWAN.SystemIDHexBase);

                            // Model is ON, No PS IDs selected
                            if (CurrentPersonalityModel.AACUtility.CheckP25NetworkPrivilegeModel(w, sId, (int)P25DECommand.ENABLE_UNIT_MONITOR))
                            {
                                // When the utility rejects the unit ID, the message carries the
                                // range it reports; a range reported as "Read Only" sets no error.
                                if (!CurrentPersonalityModel.AACUtility.IsUnitIDValidInModel(_homeWAN.WacnHexBase, _homeWAN.SystemIDHexBase, _homeIdUnitID))
                                {
                                    string strUnitID = CurrentPersonalityModel.AACUtility.GetUnitIDRangeInModel(_homeWAN.WacnHexBase, _homeWAN.SystemIDHexBase);
                                    message = string.Format(Translate.Translate("UnitIDAACValidRng").ToString(), strUnitID);
                                    if (strUnitID != "Read Only")
                                    {
                                        //User will be able to set unit ID
                                        SetDataError("HomeIdUnitID", message, "txtUnitId", false, "");
                                    }
                                }
                                else
                                {
                                    // Model is ON, but PS having UnitID as 16777211
                                    if (!BRule.ValidateRange(_homeIdUnitID, 1, 16777211))
                                    {
                                        SetDataError("HomeIdUnitID", message, "txtUnitId", false, "");
                                    }
                                }
                            }
                            else
                            {
                                // Model is OFF, only 16777211
                                if (!BRule.ValidateRange(_homeIdUnitID, 1, 16777211))
                                {
                                    SetDataError("HomeIdUnitID", message, "txtUnitId", false, "");
                                }
                            }
                        }
                        else
                        {
                            // UtilitySet not exist. Aac file not present. 
                            if (!BRule.ValidateRange(_homeIdUnitID, 1, 16777211))
                            {
                                SetDataError("HomeIdUnitID", message, "txtUnitId", false, "");
                            }
                        }
                    }
                    else
                    {
                        // WAN is not there, or IDs with 0
                        if (!BRule.ValidateRange(_homeIdUnitID, 1, 16777211))
                        {
                            SetDataError("HomeIdUnitID", message, "txtUnitId", false, "");
                        }
                    }
                }
                else
                {
                    // An empty unit ID is always an error.
                    SetDataError("HomeIdUnitID", message, "txtUnitId", false, "");
                }
            }
        }

        private void ValidatePassword()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Password", "");

                // Only checked when a login other than the translated NoLogin text is chosen.
                if (SelectedAdvancedP25UserLogin != Translate.Translate("NoLogin").ToString())
                {
                    if (string.IsNullOrEmpty(_password))
                    {
                        SetDataError("Password", Translate.Translate("P25TrkVidaPassErrMsg").ToString(), "txtPassword", false, "");
                    }

                    // The language check comes before the length check; the length error needs
                    // non-empty text longer than 63 characters to appear.
                    if (!_password.IsInSupportedLanguage())
                    {
                        SetDataError("Password", Translate.Translate("ToCheckLanguage").ToString(), "txtPassword", false, "");
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_password))
                        {
                            if (_password.Length > PASSWORD_MAX || _password.Length < 1)
                            {
                                SetDataError("Password", Translate.Translate("P25TrkVidaPassErrMsg").ToString(), "txtPassword", false, "");
                            }
                        }
                    }
                }
            }
        }

        private bool KeystoreActive()
        {
            // A keystore is in use when encryption is set or link-layer authentication is on, and
            // only for an XL type radio in an attached personality.
            var privateVoiceOptsUnencrypted = Translate.Translate("PrivateVoiceOptsUnencrypted").ToString();
            return (!string.Equals(_proVoiceEncType, privateVoiceOptsUnencrypted) || LinkLayerAuthEnable)
                && CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXLType();
        }

        public void ValidateKeystore()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeystoreIndex", "");

                // With no tracked entry, the current index picks one from the list when it is in
                // range, and that entry is registered.
                if (_keystoreEntry == null)
                {
                    // New keystore index
                    if (CurrentPersonalityModel.Keystore.KeystoreList.Count > this.KeystoreIndex && this.KeystoreIndex >= 0)
                    {
                        // Get and update keystore
                        _keystoreEntry = (KeystoreEntryModel)CurrentPersonalityModel.Keystore.KeystoreList[this.KeystoreIndex];

                        // Register event
                        RegisterEvent(_keystoreEntry, null, ValidateKeystore);
                    }
                }
                else if (!CurrentPersonalityModel.Keystore.KeystoreList.Contains(_keystoreEntry))
                {
                    // Keystore not found in keystore list
                    _keystoreIndex = -1;

                    // Unregister and Get the Previous Keystore Property
                    RegisterEvent(null, _keystoreEntry, ValidateKeystore);
                    // When the tracked entry has left the list, the index becomes -1 and the entry
                    // is released.
                    _keystoreEntry = null;
                }

                // A tracked entry's own Index overrides the stored index, so the index follows the
                // entry if it changes.
                if (_keystoreEntry != null)
                    _keystoreIndex = _keystoreEntry.Index;

                if (KeystoreActive())
                {
                    // The range is checked only with an active keystore; -1 from a removed entry
                    // then always gives the error. Without an active keystore KeystoreIndex reads
                    // 15 and no error is set.
                    if (KeystoreIndex < 0 || CurrentPersonalityModel.Keystore.KeystoreList.Count <= this.KeystoreIndex)
                    {
                        SetDataError("KeystoreIndex", (string.Format("Invalid Keystore Index")), "SelectedKeystore", false, "");
                    }
                }
            }
        }

        /// <summary>
        /// Method to Assign Reference Id of model on same saved file
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // When duplicating, the scanned system names are copied into a new collection so the
            // copy does not share the original's collection instance.
            if (SystemsScanned.Any() && IsDuplicating)
            {
                ObservableCollection<string> strCloning = new ObservableCollection<string>(SystemsScanned.Cast<string>());
                SystemsScanned = new ObservableCollection<string>();

                foreach (string s in strCloning)
                {
                    SystemsScanned.Add(s);
                }
            }
            // Sets and networks are resolved before the system links, and scan priority last,
            // whose validation reads HasError and other systems.
            base.AssignReferenceOnID();
            AssignPhoneCallSetOnRefID();
            AssignTrunkSetOnRefID();
            AssignP25ConventionalFallbackTrunkSetOnRefID();
            AssignICallSetOnRefID();
            AssignIdenSetOnRefID();
            AssignHomeWANOnRefID();
            AssignSelectedWANOnRefID();
            AssignGroupSetOnRefID();
            AssignConvPrioritySystemSetOnRefID();
            AssignBeOnSystemOnRefID();
            AssignEDataConfigOnRefID();
            AssignScanPrioritySystemOnRefID();
            if (IsDuplicating)
            {
                // Duplicated rows are cloned so the copy gets its own rows.
                var tempPrefSys = PreferredSysTableList;
                PreferredSysTableList = new ObservableCollection<ChildDataElementModel>();
                foreach (var p in tempPrefSys)
                {
                    var temp = p.Clone();
                    PreferredSysTableList.Add(temp as PreferredSysTableModel);
                }
            }
            // Every row is reattached to this system and the personality, resolves its own
            // references and reruns its rules.
            foreach (var item in PreferredSysTableList)
            {
                item.CurrentPersonalityModel = CurrentPersonalityModel;
                item.ParentModel = this;
                item.AssignReferenceOnID();
                item.RunBusinessRule();
            }
        }
        #endregion // Private Methods

        internal override void ValidateSystemReference()
        {
            base.ValidateSystemReference();
            if (CurrentPersonalityModel != null)
            {
                // BeOn systems whose selected trunk system has this Name recheck that link; the
                // match is by Name, not by reference.
                CurrentPersonalityModel.GetSystems<BeOnSystemModel>().ToList().Where(a => a.SelectedTrunkSystem != null && a.SelectedTrunkSystem.Name == Name).ToList().ForEach(a => a.ValidateSelectedTrunkSystem());
            }
        }
    }
}
