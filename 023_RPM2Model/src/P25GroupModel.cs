/*
 * Holds the settings of one P25 talk group and checks them, recording each problem against a named
 * property key and a UI control name. Setters for validated values store the field and then rerun
 * the matching validator, so errors track edits. The trunked frequency set and channel objects are
 * marked never to be written to YAML; the set's name, the channel's order and numeric reference
 * ids are kept alongside them. After loading, AssignReferenceOnID finds the objects again from the
 * set name and channel order, resolving the set first because the channel is looked up inside it.
 * Each validator does nothing without a CurrentPersonalityModel and clears its own key before
 * checking again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using static RPM2_Utilities.Translator;
using RPM2_Utilities;
using System.Media;
using System.Runtime.CompilerServices;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    public class P25GroupModel : SetChildItemBase
    {
        #region Members

        /// <summary>
        /// Stored as text, so validation must check both that it is numeric and that it is in
        /// range.
        /// </summary>
        private string _groupId;
        private int _keyNumber;
        private string _selectedIntelligentLighting;
        private ChannelStrapping _selectedChannelStrapping;
        private bool _transmit;
        private bool _receive;
        private bool _calls;
        private bool _scan;
        private bool _alertTonesP25Grp;
        private bool _backlightP25Grp;
        private bool _scanListMember;
        private string _longName;
        private bool _enableMandown;
        private bool _subGroupOfMG;
        private bool _hazardMode;
        private bool _isEncrypted;
        private string _selectedEncryptionType;
        private bool _isConventionalFallBackByChannel;
        /// <summary>
        /// Object reference that is not serialized; _trunkSetName and _trunkedFrequencySetRefId are
        /// kept in step with it by the property setter.
        /// </summary>
        private TrunkSetModel _trunkedFrequencySet;
        private int _trunkedFrequencySetRefId;
        private TrunkChannelModel _trunkedFrequencyChannel;
        private int _trunkedFrequencyChannelRefId;
        /// <summary>
        /// The key AssignTrunkedFrequencySetOnRefID uses to find the set again in SetList.
        /// </summary>
        private string _trunkSetName;
        /// <summary>
        /// The key AssignTrunkedFrequencyChannelOnRefID uses to find the channel again inside the
        /// resolved set.
        /// </summary>
        private string _trunkChannelOrder;
        private bool _isNotifyTrunkSet;
        private bool _isValidateTrunkSet;
        #endregion

        #region Constructor
        /// <summary>
        /// ElementName is set before the defaults. SetDefaultValues writes fields directly, so no
        /// validator runs during construction.
        /// </summary>
        public P25GroupModel()
        {
            ElementName = "P25 Group";
            SetDefaultValues();
        }
        #endregion

        #region Properties

        [CompareProperty("Long Name", 3, isReferencePropertyNeeded: false)]
        [DefaultValue("")]
        [Field(FieldName = "Long Name", SupportedRadios = ErrorHandlingForRadios.All)]
        public string LongName
        {
            get { return _longName; }
            set
            {
                _longName = value;
                ValidateLongName();
            }
        }

        [CompareProperty("Group ID", 4, isReferencePropertyNeeded: false)]
        [DefaultValue("0")]
        [Field(FieldName = "Group ID", SupportedRadios = ErrorHandlingForRadios.None)]
        public string GroupId
        {
            get { return _groupId; }
            set { _groupId = value; ValidateGroupId(); }
        }

        [CompareProperty("Visual Group Identification", 6, isReferencePropertyNeeded: false)]
        [DefaultValue("White")]
        public string SelectedIntelligentLighting
        {
            get { return _selectedIntelligentLighting; }
            set { _selectedIntelligentLighting = value; }
        }

        [CompareProperty("Encrypted", 7, isReferencePropertyNeeded: false)]
        [DefaultValue(false)]
        public bool IsEncrypted
        {
            get { return _isEncrypted; }
            // Encryption state decides whether the key number is checked at all, so the key is
            // validated again here.
            set { _isEncrypted = value; ValidateKeyNumber(); }
        }

        [CompareProperty("Encryption Type", 8, isReferencePropertyNeeded: false)]
        [DefaultValue("Use System")]
        public string SelectedEncryptionType
        {
            get { return _selectedEncryptionType; }
            // The encryption type chooses which key-number rule applies, so changing it validates
            // again.
            set { _selectedEncryptionType = value; ValidateKeyNumber(); }
        }

        [CompareProperty("Key Number", 10, isReferencePropertyNeeded: false)]
        [DefaultValue(0)]
        [Field(FieldName = "Key Number", SupportedRadios = ErrorHandlingForRadios.None)]
        public int KeyNumber
        {
            get { return _keyNumber; }
            set { _keyNumber = value; ValidateKeyNumber(); }
        }

        [CompareProperty("Channel Strapping", 11, isReferencePropertyNeeded: false)]
        [DefaultValue(ChannelStrapping.NON_STRAPPED)]
        public ChannelStrapping SelectedChannelStrapping
        {
            get { return _selectedChannelStrapping; }
            set { _selectedChannelStrapping = value; }
        }

        [DefaultValue(false)]
        [CompareProperty("Suppress Key Number", 12, isReferencePropertyNeeded: false)]
        public bool IsSuppressKeyNumber { get; set; }

        [DefaultValue(false)]
        [CompareProperty("Encrypt Call Parameters", 13, isReferencePropertyNeeded: false)]
        public bool IsEncryptCallParameters { get; set; }

        [CompareProperty("Transmit", 14, isReferencePropertyNeeded: false)]
        [DefaultValue(true)]
        public bool Transmit
        {
            get { return _transmit; }
            set { _transmit = value; }
        }

        [CompareProperty("Receive", 16, isReferencePropertyNeeded: false)]
        [DefaultValue(true)]
        public bool Receive
        {
            get { return _receive; }
            set { _receive = value; }
        }

        [CompareProperty("Alert Tones", 18, isReferencePropertyNeeded: false)]
        [DefaultValue(true)]
        public bool AlertTonesP25Grp
        {
            get { return _alertTonesP25Grp; }
            set { _alertTonesP25Grp = value; }
        }

        [CompareProperty("Backlight", 20, isReferencePropertyNeeded: false)]
        [DefaultValue(true)]
        public bool BacklightP25Grp
        {
            get { return _backlightP25Grp; }
            set { _backlightP25Grp = value; }
        }

        [CompareProperty("Mandown", 22, isReferencePropertyNeeded: false)]
        [DefaultValue(true)]
        public bool EnableMandown
        {
            get { return _enableMandown; }
            set { _enableMandown = value; }
        }

        [CompareProperty("Calls", 15, isReferencePropertyNeeded: false)]
        [DefaultValue(true)]
        public bool Calls
        {
            get { return _calls; }
            set { _calls = value; }
        }

        [CompareProperty("Scan", 17, isReferencePropertyNeeded: false)]
        [DefaultValue(false)]
        public bool Scan
        {
            get { return _scan; }
            set { _scan = value; }
        }

        [CompareProperty("Scan List Member", 19, isReferencePropertyNeeded: false)]
        [DefaultValue(true)]
        public bool ScanListMember
        {
            get { return _scanListMember; }
            set { _scanListMember = value; }
        }

        [CompareProperty("SubGroup Of MG", 21, isReferencePropertyNeeded: false)]
        [DefaultValue(false)]
        public bool SubGroupOfMG
        {
            get { return _subGroupOfMG; }
            set { _subGroupOfMG = value; }
        }

        [CompareProperty("Hazard Mode", 23, isReferencePropertyNeeded: false)]
        [DefaultValue(true)]
        public bool HazardMode
        {
            get { return _hazardMode; }
            set { _hazardMode = value; }
        }

        [CompareProperty("Conventional Fallback by Channel", 34, isReferencePropertyNeeded: false)]
        [DefaultValue(false)]
        public bool IsConventionalFallBackByChannel
        {
            get
            {
                return _isConventionalFallBackByChannel;
            }
            // Both trunk validators depend on this flag to decide whether a missing set or channel
            // is an error, so both run again on every change.
            set
            {
                _isConventionalFallBackByChannel = value;
                ValidateTrunkedFrequencySet();
                ValidateTrunkedFrequencyChannel();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Trunked Frequency Set", SupportedRadios = ErrorHandlingForRadios.APXAndMcX)]
        [CompareProperty("Trunked Frequency Set", 35, isReferencePropertyNeeded: true, compareMemberName: "Name")]
        public TrunkSetModel TrunkedFrequencySet
        {
            get { return _trunkedFrequencySet; }
            set
            {
                // RegisterEvent is passed the new value, the old value and the validator; this is
                // skipped on the global page or when no personality is attached.
                if (CurrentPersonalityModel != null && !CurrentPersonalityModel.IsGlobalPage)
                {
                    RegisterEvent(value, _trunkedFrequencySet, ValidateTrunkedFrequencySet);
                }
                _trunkedFrequencySet = value;
                if (_trunkedFrequencySet == null)
                {
                    // A null set leaves an empty name, so a later reference lookup by name finds
                    // no set.
                    TrunkSetName = string.Empty;
                }
                else
                {
                    TrunkSetName = _trunkedFrequencySet.Name;
                }
                // The ref id is taken from the set that was just assigned, after the name is
                // cached; validation runs last so it sees the new set.
                AssignRefIdOnTrunkedFrequencySet();
                ValidateTrunkedFrequencySet();
            }
        }

        public int TrunkedFrequencySetRefId
        {
            get
            {
                return _trunkedFrequencySetRefId;
            }
            // Only the number is stored here. The lookup that follows matches sets by
            // _trunkSetName, so the name must already be set when this is assigned.
            set
            {
                _trunkedFrequencySetRefId = value;
                AssignTrunkedFrequencySetOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Trunked Frequency Channel", SupportedRadios = ErrorHandlingForRadios.APXAndMcX)]
        public TrunkChannelModel TrunkedFrequencyChannel
        {
            get { return _trunkedFrequencyChannel; }
            set
            {
                if (CurrentPersonalityModel != null && !CurrentPersonalityModel.IsGlobalPage)
                {
                    RegisterEvent(value, _trunkedFrequencyChannel, ValidateTrunkedFrequencyChannel);
                }
                // Same sequence as the set setter: pass new and old values to RegisterEvent, cache
                // the order key, update the ref id, then validate.
                _trunkedFrequencyChannel = value;
                if (_trunkedFrequencyChannel == null)
                {
                    TrunkChannelOrder = string.Empty;
                }
                else
                {
                    TrunkChannelOrder = _trunkedFrequencyChannel.Order;
                }
                AssignRefIdOnTrunkedFrequencyChannel();
                ValidateTrunkedFrequencyChannel();
            }
        }

        public int TrunkedFrequencyChannelRefId
        {
            get
            {
                return _trunkedFrequencyChannelRefId;
            }
            set
            {
                // The channel is looked up by _trunkChannelOrder inside the current set, so both
                // the set and the order must be in place before this is assigned.
                _trunkedFrequencyChannelRefId = value;
                AssignTrunkedFrequencyChannelOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Trunked Frequency Channel", 36, isReferencePropertyNeeded: true)]
        public string TrunkedFrequencyChannelName
        {
            // Read-only text of order, transmit and receive frequency joined by spaces; for
            // example order "2", Tx "851.0" and Rx "806.0" give "2 851.0 806.0". Returns empty
            // when there is no channel.
            get
            {
                if (_trunkedFrequencyChannel != null)
                {
                    return _trunkedFrequencyChannel.Order + " " + _trunkedFrequencyChannel.TxFreq + " " + _trunkedFrequencyChannel.RxFreq;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string TrunkSetName
        {
            get { return _trunkSetName; }
            set { _trunkSetName = value; }
        }

        public string TrunkChannelOrder
        {
            get { return _trunkChannelOrder; }
            set { _trunkChannelOrder = value; }
        }

        /// <summary>
        /// Set to false only around one SetDataError call in ValidateTrunkedFrequencyChannel and
        /// then forced back to true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [DefaultValue(true)]
        public bool IsNotifyTrunkSet
        {
            get { return _isNotifyTrunkSet; }
            set { _isNotifyTrunkSet = value; }
        }

        /// <summary>
        /// When false, both trunk validators return at once, leaving earlier errors and references
        /// as they are.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [DefaultValue(true)]
        public bool IsValidateTrunkSet
        {
            get { return _isValidateTrunkSet; }
            set { _isValidateTrunkSet = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method is used to Validate for LongName in Group.
        /// </summary>
        public void ValidateLongName()
        {
            // Without a personality model no errors are removed or set.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("LongName");
                // An empty, null or whitespace-only name is allowed and gets no error.
                if (_longName != null && _longName.Length > 0 && !string.IsNullOrWhiteSpace(_longName))
                {
                    // This check and the length or character checks below can each call
                    // SetDataError on the same key.
                    if (!CommonFunctionalities.AtleastOneAlphaNumeric(_longName))
                    {
                        SetDataError("LongName", string.Format(Translate.Translate("LongNameError").ToString()), "txtLongName");
                    }
                    // The special-character check runs only when the length is within
                    // CommonFunctionalities.LongNameLength.
                    if (_longName.Length > CommonFunctionalities.LongNameLength)
                    {
                        SetDataError("LongName", Translate.Translate("LongName").ToString(), "txtLongName");
                    }
                    else
                    {
                        if (!CommonFunctionalities.ValidateSpecialCharacters(_longName))
                        {
                            SetDataError("LongName", string.Format(Translate.Translate("UnsupportedCharacters").ToString()), "txtLongName");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to Validate for GroupId in Group.
        /// </summary>
        public void ValidateGroupId()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("GroupId");
                // IsGrpIdError selects the generic message; GrpIdErrMsg holds the AAC range
                // message, which is used only when there is no generic error.
                bool IsGrpIdError = false;
                string GrpIdErrMsg = "";
                if (!string.IsNullOrEmpty(_groupId))
                {
                    if (BRule.ValidateOnlyNumerics(_groupId))
                    {
                        long TalkGrpID;
                        // The value must parse and lie in 1..65535. For example, the default "0"
                        // and "70000" both fail, while "100" passes.
                        if (!long.TryParse(Convert.ToString(Translate.ConvertvaluetolocalCulture(_groupId)), out TalkGrpID) || TalkGrpID < 1 || TalkGrpID > 65535)
                        {
                            IsGrpIdError = true;
                        }
                        else
                        {
                            if (CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count > 0)
                            {
                                // Only trunk systems whose GroupSet is this group's parent are
                                // checked against AAC limits.
                                List<P25TrunkSystemModel> lstTrunkSystem = CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>().Where(a => a.GroupSet == ParentModel).ToList();
                                if (lstTrunkSystem != null && lstTrunkSystem.Count > 0)
                                {
                                    foreach (P25TrunkSystemModel trunkSystem in lstTrunkSystem)
                                    {
                                        if (trunkSystem.SelectedWAN != null && trunkSystem.GroupSet.Name == this.ParentModel.Name)
                                        {
                                            string wanId = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(trunkSystem.SelectedWAN.WacnHexBase);
                                            string systemId = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(trunkSystem.SelectedWAN.SystemIDHexBase);
                                            // An AAC error needs a network privilege for this WACN
                                            // and system ID together with a talk group ID outside
                                            // the allowed range. The ID is converted with
                                            // Convert.ToInt32 from the raw string, not the
                                            // culture-converted one.
                                            if (CurrentPersonalityModel.AACUtility != null && CurrentPersonalityModel.AACUtility.CheckP25NetworkPrivilegeModel(wanId, systemId, (int)Privilege_LLPType.TalkGroupIdPrivAACDownload) && !CurrentPersonalityModel.AACUtility.IsTalkGroupIdValidInModel(trunkSystem.SelectedWAN.WacnHexBase, trunkSystem.SelectedWAN.SystemIDHexBase, Convert.ToInt32(_groupId)))
                                            {
                                                string AACValidRange = CurrentPersonalityModel.AACUtility.GetTalkGroupIdRangeInModel(trunkSystem.SelectedWAN.WacnHexBase, trunkSystem.SelectedWAN.SystemIDHexBase);
                                                if (!string.IsNullOrEmpty(AACValidRange))
                                                {
                                                    GrpIdErrMsg = string.Format(Translate.Translate("TalkGrpIDAACValidRng").ToString(), AACValidRange);
                                                    // The loop stops at the first system that produces a
                                                    // non-empty range text; a system with an empty range
                                                    // text lets the loop go on.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        IsGrpIdError = true;
                    }
                }
                else
                {
                    // An empty or null ID is treated like an out-of-range one.
                    IsGrpIdError = true;
                }
                if (IsGrpIdError)
                {
                    string GrpIdMsg = string.Format(Translate.Translate("GrpIdMsg").ToString());
                    SetDataError("GroupId", GrpIdMsg, "txtGrpID");
                }
                else
                {
                    if (!string.IsNullOrEmpty(GrpIdErrMsg))
                    {
                        SetDataError("GroupId", GrpIdErrMsg.ToString(), "txtGrpID");
                    }
                }
            }
        }

        /// <summary>
        /// Encrypted DES, AES or ARC4 groups need a key in 1..4095. Encrypted "Use System" groups
        /// need 0..4095. Unencrypted groups and other type strings get no check.
        /// </summary>
        public void ValidateKeyNumber()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeyNumber");
                if (_isEncrypted == true)
                {
                    if (SelectedEncryptionType == "DES" || SelectedEncryptionType == "AES" || SelectedEncryptionType == "ARC4")
                    {
                        // For example, AES with key 0 gets KeyNoEncTypeMsg. AES with key 5000
                        // passes this check and then fails the range check below.
                        if (_keyNumber == 0)
                        {
                            SetDataError("KeyNumber", string.Format(Translate.Translate("KeyNoEncTypeMsg").ToString()), "txtKeyNo");
                        }
                    }
                }
                if (_isEncrypted == true)
                {
                    if (SelectedEncryptionType == "DES" || SelectedEncryptionType == "AES" || SelectedEncryptionType == "ARC4")
                    {
                        if (_keyNumber < 0 || _keyNumber > 4095)
                        {
                            SetDataError("KeyNumber", string.Format(Translate.Translate("DESCFBKeyErr").ToString()), "txtKeyNo");
                        }
                    }
                }
                // With "Use System", key 0 is allowed; only values below 0 or above 4095 get
                // KeyNoMsg.
                if (_isEncrypted == true && SelectedEncryptionType == "Use System")
                {
                    if (_keyNumber < 0 || _keyNumber > 4095)
                    {
                        SetDataError("KeyNumber", string.Format(Translate.Translate("KeyNoMsg").ToString()), "txtKeyNo");
                    }
                }
            }
        }

        /// <summary>
        /// Defaults go straight into the fields, so no setter runs and no validation or event
        /// registration happens here. The stored GroupId "0" fails ValidateGroupId once business
        /// rules run.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _groupId = "0";
            _transmit = true;
            _receive = true;
            _calls = true;
            _subGroupOfMG = false;
            _hazardMode = true;
            _alertTonesP25Grp = true;
            _backlightP25Grp = true;
            _scanListMember = true;
            _enableMandown = true;
            _selectedChannelStrapping = ChannelStrapping.NON_STRAPPED;
            // Uses the first entry of the lighting list.
            _selectedIntelligentLighting = CommonFunctionalities.GetIntelligentLighting()[0];
            _selectedEncryptionType = "Use System";
            _trunkSetName = string.Empty;
            _trunkChannelOrder = string.Empty;
            // Both flags start true, so trunk validation runs as soon as a personality is
            // attached.
            _isNotifyTrunkSet = true;
            _isValidateTrunkSet = true;
        }

        /// <summary>
        /// Runs the base rules first and then every validator of this class. The trunk set check
        /// runs before the channel check, because the channel check reads the set that the set
        /// check may have cleared.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateLongName();
            ValidateGroupId();
            ValidateKeyNumber();
            ValidateTrunkedFrequencySet();
            ValidateTrunkedFrequencyChannel();
        }

        public override string GetAdditionalString()
        {
            // Order and ChannelName are inherited members; for example Order 4 and ChannelName
            // "North" give " for Group 4 - Name = 'North'".
            string additionalString = " for Group " + this.Order;

            if (!string.IsNullOrEmpty(this.ChannelName))
            {
                additionalString = additionalString + " - Name = '" + this.ChannelName + "'";
            }

            return additionalString;
        }

        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                // Passes this element and null to the personality so that its error details are
                // refreshed.
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        public void ValidateTrunkedFrequencySet()
        {
            if (CurrentPersonalityModel != null && _isValidateTrunkSet)
            {
                RemoveError("TrunkedFrequencySet");
                // Off the global page, a set missing from SetList is dropped. Only the field is
                // cleared; TrunkSetName and the ref id are left as they were.
                if (!CurrentPersonalityModel.IsGlobalPage && !CurrentPersonalityModel.SetList.Contains(_trunkedFrequencySet))
                {
                    RegisterEvent(null, _trunkedFrequencySet, ValidateTrunkedFrequencySet);
                    _trunkedFrequencySet = null;
                }

                // With fallback by channel on, a missing set is an error; with fallback off, no
                // set is needed.
                if (IsConventionalFallBackByChannel && _trunkedFrequencySet == null)
                {
                    SetDataError("TrunkedFrequencySet", Translate.Translate("TrnkFreqSetSysErr").ToString(), "cmbTrunkedFrequencySet");
                }
            }
        }

        /// <summary>
        /// A null set gives ref id 0.
        /// </summary>
        public void AssignRefIdOnTrunkedFrequencySet()
        {
            _trunkedFrequencySetRefId = (_trunkedFrequencySet == null) ? 0 : _trunkedFrequencySet.RefID;
        }

        public void AssignTrunkedFrequencySetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // Matches by name, not by the ref id. With duplicate names the last match wins;
                // with no match the current set is kept.
                foreach (DataElementModel element in CurrentPersonalityModel.SetList)
                {
                    if (element is TrunkSetModel && element.Name == this._trunkSetName)
                    {
                        _trunkedFrequencySet = element as TrunkSetModel;
                    }
                }
                // The resolved set is passed as the new value with null as the old one, since
                // nothing was registered before loading.
                if (!CurrentPersonalityModel.IsGlobalPage)
                {
                    RegisterEvent(_trunkedFrequencySet, null, ValidateTrunkedFrequencySet);
                }
                ValidateTrunkedFrequencySet();
            }
        }

        /// <summary>
        /// Base references are resolved first, then the set, then the channel, which is searched
        /// inside the set resolved just before it.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            AssignTrunkedFrequencySetOnRefID();
            AssignTrunkedFrequencyChannelOnRefID();
        }

        public void ValidateTrunkedFrequencyChannel()
        {
            if (CurrentPersonalityModel != null && _isValidateTrunkSet)
            {
                RemoveError("TrunkedFrequencyChannel");
                if (_trunkedFrequencySet != null)
                {
                    // A channel that does not belong to the current set is dropped along with its
                    // cached order; this also covers a set that has changed.
                    if (!_trunkedFrequencySet.ListOfChannelOrGroup.Contains(_trunkedFrequencyChannel))
                    {
                        if (!CurrentPersonalityModel.IsGlobalPage)
                        {
                            RegisterEvent(null, _trunkedFrequencyChannel, ValidateTrunkedFrequencyChannel);
                        }
                        _trunkedFrequencyChannel = null;
                        TrunkChannelOrder = string.Empty;
                    }

                    if (IsConventionalFallBackByChannel && _trunkedFrequencyChannel == null)
                    {
                        // The flag is reset to true right after the error is recorded, whatever
                        // its value was before.
                        _isNotifyTrunkSet = false;

                        SetDataError("TrunkedFrequencyChannel", Translate.Translate("TrunkedChannelRequiredErr").ToString(), "cmbTrunkedFrequencyChannel");
                        _isNotifyTrunkSet = true;
                    }
                }
                else
                {
                    // With no set, a channel cannot be valid, so fallback by channel always gives
                    // the channel error here.
                    if (IsConventionalFallBackByChannel)
                    {
                        SetDataError("TrunkedFrequencyChannel", Translate.Translate("TrunkedChannelRequiredErr").ToString(), "cmbTrunkedFrequencyChannel");
                    }
                }
            }
        }

        public void AssignRefIdOnTrunkedFrequencyChannel()
        {
            // A null channel gives ref id 0.
            _trunkedFrequencyChannelRefId = (_trunkedFrequencyChannel == null) ? 0 : _trunkedFrequencyChannel.RefID;
        }

        public void AssignTrunkedFrequencyChannelOnRefID()
        {
            if (_trunkedFrequencySet != null)
            {
                // Takes the first entry whose Order matches; an entry that is not a
                // TrunkChannelModel gives null through the as cast.
                _trunkedFrequencyChannel = _trunkedFrequencySet.ListOfChannelOrGroup.Where(a => a.Order == _trunkChannelOrder).FirstOrDefault() as TrunkChannelModel;
                if (CurrentPersonalityModel != null && !CurrentPersonalityModel.IsGlobalPage)
                {
                    RegisterEvent(_trunkedFrequencyChannel, null, ValidateTrunkedFrequencyChannel);
                }
            }
            // Validation runs even when there is no set, so the required-channel error still
            // appears when fallback is on.
            ValidateTrunkedFrequencyChannel();
        }

        #endregion
    }
}
