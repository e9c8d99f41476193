/*
 * Holds the settings of one P25 group set and checks them. Each setter that has a check stores the
 * new value first and then calls the matching Validate method. That method clears the field's
 * earlier error and may set a new one, but only while a personality model is attached.
 * RunBusinessRule runs the base rules, then every field check and the name check in turn. The
 * selected groups are references to items of ListOfChannelOrGroup; read-only name properties turn
 * them into "order name" text for comparison, and AssignDuplicateChannelReference points them
 * again at list items by order. MaxChannelOrGroupCount picks the group limit from the active
 * radio.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// P25 Group Set
    /// </summary>
    public class P25GroupSetModel : SetModel
    {
        /// <summary>
        /// Inclusive range accepted for a parsed system ID: 0x001 to 0xFFF, that is 1 to 4095.
        /// </summary>
        private const int SYSID_MIN = 0x0001;
        private const int SYSID_MAX = 0x0FFF;
        /// <summary>
        /// Group limits returned by MaxChannelOrGroupCount: the larger one for the radios it tests
        /// for, the smaller one for every other radio.
        /// </summary>
        private const int MAXGROUPCOUNTFORALLRADIOS = 1024;
        private const int MAXGROUPCOUNTFORXLANDXG100M = 1250;

        /// <summary>
        /// Initializes a new instance of the <see cref="P25GroupSetModel"/> class.
        /// </summary>
        public P25GroupSetModel()
        {
            // ElementName and Type are set before SetDefaultValues. Besides the base defaults,
            // that override resets the system ID, the multi group and the emergency/home group
            // here.
            this.ElementName = "P25 Group";
            this.Type = ModelSetType.P25GROUP;
            this.SetDefaultValues();
        }

        /// <summary>
        /// Held as text so the setter can take forms such as "1A", "0x1A" or "0x1A/26".
        /// ValidateSystemIDHexBase may rewrite this field in place.
        /// </summary>
        private string _systemIdHexBase = string.Empty;
        /// <summary>
        /// Gets or sets Hexadecimal value for SystemId
        /// </summary>
        [CompareProperty("System ID", 2)]
        [DefaultValueAttribute("")]
        [Field(FieldName = "System ID", SupportedRadios = ErrorHandlingForRadios.None)]
        public string SystemIDHexBase
        {
            get
            {
                return _systemIdHexBase;
            }

            set
            {
                // The check runs after the store because it reads the backing field and may
                // rewrite it. A value set with "0x" can therefore read back without the prefix.
                _systemIdHexBase = value;
                this.ValidateSystemIDHexBase();
            }
        }

        private int _announceGroupID = 0;

        /// <summary>
        /// Gets or sets Announce group Id
        /// </summary>
        [CompareProperty("Announcement Group ID", 3)]
        [DefaultValueAttribute(0)]
        [Field(FieldName = "Announce Group ID", SupportedRadios = ErrorHandlingForRadios.None)]
        public int AnnounceGroupID
        {
            get
            {
                return _announceGroupID;
            }

            set
            {
                // Any int is stored. A value outside 0 to 65535 stays stored and only marks an
                // error.
                _announceGroupID = value;
                this.ValidateAnnounceGroupID();
            }
        }

        private bool _isConvEmerHomeSys;

        /// <summary>
        /// Gets or sets a value indicating whether the IsConvEmerHomeSys option is enabled
        /// </summary>
        [CompareProperty("Use Conv Emer/Home System", 4)]
        [DefaultValueAttribute(false)]
        [Field(FieldName = "Use Conv Emer/Home System", SupportedRadios = ErrorHandlingForRadios.None)]
        public bool IsConvEmerHomeSys
        {
            get
            {
                return _isConvEmerHomeSys;
            }

            set
            {
                // The check reads this flag and the conventional emergency/home option, so it must
                // run after the store.
                _isConvEmerHomeSys = value;
                this.ValidateIsConvEmerHomeSys();
            }
        }

        /// <summary>
        /// Points at an item of ListOfChannelOrGroup; no check runs when it changes. It is reset to
        /// null by SetDefaultValues.
        /// </summary>
        private ChildDataElementModel _selectedEmergencyHomeGroup;

        /// <summary>
        /// Gets or sets selected EmergencyHomeGroup
        /// </summary>
        public ChildDataElementModel SelectedEmergencyHomeGroup
        {
            get
            {
                return _selectedEmergencyHomeGroup;
            }

            set
            {
                _selectedEmergencyHomeGroup = value;
            }
        }

        /// <summary>
        /// Gets Selected Emer/Home Group Name (with order)
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Emergency/Home Group", 5, useModelObjectComparison: true)]
        public string SelectedEmergencyHomeGroupName
        {
            get
            {
                if (_selectedEmergencyHomeGroup != null)
                {
                    // Order and name are joined by one space; for example, order 3 and name "Fire"
                    // give "3 Fire". An unset group gives an empty string, so comparisons treat it
                    // as blank.
                    return _selectedEmergencyHomeGroup.Order + " " + _selectedEmergencyHomeGroup.Name;
                }

                return string.Empty;
            }
        }

        private ChildDataElementModel _selectedPriority1Group;

        /// <summary>
        /// Gets or sets selected priority1 group
        /// </summary>
        public ChildDataElementModel SelectedPriority1Group
        {
            get
            {
                return _selectedPriority1Group;
            }

            set
            {
                _selectedPriority1Group = value;
            }
        }

        /// <summary>
        /// Unlike the other selections, the priority 1 group is compared through this separately
        /// stored name. The name is not derived from SelectedPriority1Group, and
        /// AssignDuplicateChannelReference does not touch it.
        /// </summary>
        private string _selectedPriority1GroupName;

        /// <summary>
        /// Gets or sets Priority 1 Group Name (can be empty)
        /// </summary>
        [CompareProperty("Priority 1 Group", 6)]
        public string SelectedPriority1GroupName
        {
            get
            {
                return _selectedPriority1GroupName;
            }

            set
            {
                _selectedPriority1GroupName = value;
            }
        }

        /// <summary>
        /// Like the priority 1 reference, this selection has no check of its own and is matched by
        /// order in AssignDuplicateChannelReference.
        /// </summary>
        private ChildDataElementModel _selectedPriority2Group;

        /// <summary>
        /// Gets or sets Selected priority2 group
        /// </summary>
        public ChildDataElementModel SelectedPriority2Group
        {
            get
            {
                return _selectedPriority2Group;
            }

            set
            {
                _selectedPriority2Group = value;
            }
        }

        /// <summary>
        /// Gets Selected Priority 2 Group Name (with order)
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Priority 2 Group", 7, useModelObjectComparison: true)]
        public string SelectedPriority2GroupName
        {
            get
            {
                if (_selectedPriority2Group != null)
                {
                    return _selectedPriority2Group.Order + " " + _selectedPriority2Group.Name;
                }

                return string.Empty;
            }
        }

        private ChildDataElementModel _selectedDynamicGroup;

        /// <summary>
        /// Gets or sets selected dynamic group
        /// </summary>
        public ChildDataElementModel SelectedDynamicGroup
        {
            get
            {
                return _selectedDynamicGroup;
            }

            set
            {
                _selectedDynamicGroup = value;
            }
        }

        /// <summary>
        /// Gets Selected Dynamic Group Name (with order)
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Dynamic Group", 8, useModelObjectComparison: true)]
        public string SelectedDynamicGroupName
        {
            get
            {
                if (_selectedDynamicGroup != null)
                {
                    return _selectedDynamicGroup.Order + " " + _selectedDynamicGroup.Name;
                }

                return string.Empty;
            }
        }

        private ChildDataElementModel _selectedPriorityTalkGroup;

        /// <summary>
        /// Gets or sets PriorityTalkGroup
        /// </summary>
        [Field(FieldName = "Priority Talk Group", SupportedRadios = ErrorHandlingForRadios.None)]
        public ChildDataElementModel SelectedPriorityTalkGroup
        {
            get
            {
                return _selectedPriorityTalkGroup;
            }

            set
            {
                // Stores the reference first, because the check compares the field against the
                // first item of the list.
                _selectedPriorityTalkGroup = value;
                this.ValidateSelectedPriorityTalkGroup();
            }
        }

        /// <summary>
        /// Gets Priority talk group name (with order)
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Priority Talk Group", 9, useModelObjectComparison: true)]
        public string SelectedPriorityTalkGroupName
        {
            get
            {
                if (_selectedPriorityTalkGroup != null)
                {
                    return _selectedPriorityTalkGroup.Order + " " + _selectedPriorityTalkGroup.Name;
                }

                return string.Empty;
            }
        }

        private ChildDataElementModel _selectedMultiGroup;

        /// <summary>
        /// Gets or sets MultiGroup
        /// </summary>
        [Field(FieldName = "Multi Group", SupportedRadios = ErrorHandlingForRadios.None)]
        public ChildDataElementModel SelectedMultiGroup
        {
            get
            {
                return _selectedMultiGroup;
            }

            set
            {
                // Stores the reference first, because the check reads the field's name.
                _selectedMultiGroup = value;
                this.ValidateSelectedMultiGroup();
            }
        }

        /// <summary>
        /// Gets Multi group name (with order)
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Multi Group", 10, useModelObjectComparison: true)]
        public string SelectedMultiGroupName
        {
            get
            {
                if (_selectedMultiGroup != null)
                {
                    return _selectedMultiGroup.Order + " " + _selectedMultiGroup.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Validate Systemid field for allowed hexadecimal values.
        /// </summary>
        public void ValidateSystemIDHexBase()
        {
            // With no personality model attached, nothing is cleared or set, so an earlier error
            // on this key stays.
            if (this.CurrentPersonalityModel != null)
            {
                this.RemoveError("SystemIDHexBase");

                // Only a plain value has its "0x" removed here; a value containing "/" is left for
                // the split below.
                if (this._systemIdHexBase != null && this._systemIdHexBase.Contains("0x") && !this._systemIdHexBase.Contains("/"))
                {
                    this._systemIdHexBase = _systemIdHexBase.Replace("0x", "");
                }

                // validate ZERO for SysId
                if (_systemIdHexBase != null)
                {
                    // A value containing '/' is taken as "0x<hex>/<other>": the part before the
                    // slash is kept, then the text after its 'x'. For "0x1A/26" this leaves "1A".
                    // A first part without an 'x' is kept whole and checked by the parse below.
                    if (this._systemIdHexBase.Contains("/"))
                    {
                        string hex = this._systemIdHexBase.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
                        string[] hexParts = hex.Split(new[] { 'x' }, StringSplitOptions.RemoveEmptyEntries);
                        this._systemIdHexBase = hexParts.Length > 1 ? hexParts[1] : hex;
                    }

                    // TryParse leaves ID at 0 when parsing fails, and the error test below relies
                    // on this.
                    ushort ID = 0;

                    // HexNumber accepts no "0x" prefix, which is why the prefix is removed first.
                    // The ushort type makes text above FFFF fail to parse. For example, "1A" gives
                    // 26 and is in range, "FFF" gives 4095 (the maximum), and "1000" gives 4096,
                    // which is reported.
                    bool parsed = ushort.TryParse(_systemIdHexBase, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out ID);
                    if (!parsed || ID > SYSID_MAX || ID < SYSID_MIN)
                    {
                        // A value that parses as zero, or an empty value, sets no error here.
                        // Non-empty text that fails to parse, and a parsed value outside the
                        // range, are reported.
                        if (ID != 0 || (!parsed && _systemIdHexBase.Length != 0))
                        {
                            this.SetDataError("SystemIDHexBase", string.Format(Translate.Translate("SysIdInfo").ToString()), "SysID");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// User announcment group validation.
        /// </summary>
        public void ValidateAnnounceGroupID()
        {
            if (this.CurrentPersonalityModel != null)
            {
                this.RemoveError("AnnounceGroupID");

                if (_announceGroupID < 0 || _announceGroupID > 65535)
                {
                    // The error key matches the property name so the view can tie the message to
                    // the field; the last argument names the control it belongs to.
                    this.SetDataError("AnnounceGroupID", string.Format(Translate.Translate("AnncIdMsg").ToString()), "txtAGrpId");
                }
            }
        }

        /// <summary>
        /// IsConvEmerHomeSys validation.
        /// </summary>
        public void ValidateIsConvEmerHomeSys()
        {
            if (this.CurrentPersonalityModel != null)
            {
                this.RemoveError(nameof(IsConvEmerHomeSys));
                // The option model is fetched on every check. If CreateOption returns null,
                // nothing more is tested and the error stays cleared.
                var convHomeModel = this.CurrentPersonalityModel.CreateOption<ConvEmerHomeChanOptionsModel>(ViewModelEnum.ConvEmerHomeChanOption);
                if (convHomeModel != null)
                {
                    // An error is possible only while the conventional emergency/home option has
                    // no channel selected and the personality is not on its global page.
                    if (convHomeModel.SelectedChannel == null)
                    {
                        if (!this.CurrentPersonalityModel.IsGlobalPage)
                        {
                            // The option's system selection is validated again too, so both sides
                            // of this dependency are refreshed together.
                            convHomeModel.ValidateSelectedSystem();

                            // Only a set whose name matches one of the personality's P25 group
                            // sets can be flagged, and only when the box is ticked.
                            if (this.CurrentPersonalityModel.GetSets<P25GroupSetModel>().Where(groupSet => groupSet.Name == this.Name).Any())
                            {
                                if (_isConvEmerHomeSys)
                                {
                                    this.SetDataError(nameof(IsConvEmerHomeSys), Translate.Translate("UseConvEmerHomeSysError").ToString(), "chkUseConvEmerHomesys");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// selected Priority Talk Group validation.
        /// </summary>
        public void ValidateSelectedPriorityTalkGroup()
        {
            if (this.CurrentPersonalityModel != null)
            {
                this.RemoveError($"{nameof(SelectedPriorityTalkGroup)}");
                this.RemoveError($"{nameof(SelectedPriorityTalkGroup)}");

                if (this._selectedPriorityTalkGroup != null)
                {
                    // The first item of ListOfChannelOrGroup is taken as the default group and may
                    // not be the priority talk group. The cast needs that list to be non-empty and
                    // its first item to be a P25GroupModel.
                    var defaultGroup = (P25GroupModel)ListOfChannelOrGroup[0];

                    if (this._selectedPriorityTalkGroup == defaultGroup)
                    {
                        // The same message is set for two controls, the combo box and a grid cell,
                        // so it shows in both views under one key.
                        this.SetDataError($"{nameof(SelectedPriorityTalkGroup)}", string.Format(Translate.Translate("PriorityTalkGrpErrStr").ToString()), "cmbPriorityTalkGrp");

                        this.SetDataError($"{nameof(SelectedPriorityTalkGroup)}", string.Format(Translate.Translate("PriorityTalkGrpErrStr").ToString()), "cmbmprioritytalkgroupgrid");
                    }
                }
            }
        }

        /// <summary>
        /// Business Logic for Selected Multi Group.
        /// </summary>
        public void ValidateSelectedMultiGroup()
        {
            if (this.CurrentPersonalityModel != null)
            {
                this.RemoveError(nameof(SelectedMultiGroup));
                if (this._selectedMultiGroup != null)
                {
                    // The cast needs every list item to be a P25GroupModel. A multi group whose
                    // name matches any group with scan enabled is an error; the first match sets
                    // it and ends the check.
                    foreach (P25GroupModel p25GroupModel in ListOfChannelOrGroup)
                    {
                        if (p25GroupModel.Scan == true)
                        {
                            if (this._selectedMultiGroup.Name.ToString() == p25GroupModel.Name.ToString())
                            {
                                this.SetDataError(nameof(SelectedMultiGroup), string.Format(Translate.Translate("MultiGrpErrStr").ToString()), "cmbMultiGrp");
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To show AAC error.
        /// </summary>
        /// <param name="setErr">Indicate to set or remove Error.</param>
        public void SetAACError(bool setErr)
        {
            // Any error on the system ID key is cleared first, including one set by
            // ValidateSystemIDHexBase. A call with false therefore leaves the field with no error
            // at all.
            this.RemoveError(nameof(this.SystemIDHexBase));
            if (setErr)
            {
                this.SetDataError("SystemIDHexBase", string.Format(Translate.Translate("AACPolicyError").ToString()), "P25Group");
            }
        }

        /// <summary>
        /// Set default values
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base defaults run first, and then this set's own fields are cleared. Priority
            // and dynamic selections are not reset here.
            base.SetDefaultValues();
            _systemIdHexBase = "";
            _selectedMultiGroup = null;
            _selectedEmergencyHomeGroup = null;
        }

        /// <summary>
        /// return the maximum Pages available per set based on Radio Model
        /// </summary>
        public override int MaxChannelOrGroupCount
        {
            get
            {
                // Radios of the XL type, plus the two listed models, get the 1250-group limit, and
                // every other radio gets 1024. Reading this needs CurrentPersonalityModel and its
                // active radio band split to be set.
                if (CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(RPM2_Utilities.Radios.XL200M_TAIWAN_DEMO) ||
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(RPM2_Utilities.Radios.XG100M_US_NORWAY))
                {
                    return MAXGROUPCOUNTFORXLANDXG100M;
                }

                return MAXGROUPCOUNTFORALLRADIOS;
            }
        }

        /// <summary>
        /// Run Business Logic for all fields used in Personality Business Logic
        /// </summary>
        public override void RunBusinessRule()
        {
            // Each check below clears its own error key before testing, so running the rules again
            // replaces errors instead of adding more of them.
            base.RunBusinessRule();

            this.ValidateSystemIDHexBase();
            this.ValidateAnnounceGroupID();
            this.ValidateIsConvEmerHomeSys();
            this.ValidateSelectedPriorityTalkGroup();
            this.ValidateSelectedMultiGroup();
            this.ValidateName(this);
        }

        /// <summary>
        /// Validates Name
        /// </summary>
        /// <param name="p25GroupSet">Input is model</param>
        public override void ValidateName<T>(T p25GroupSet)
        {
            if (this.CurrentPersonalityModel != null)
            {
                var personality = this.CurrentPersonalityModel;
                // Names are checked against all EDACS, EDACS IP and P25 group sets together, so a
                // P25 group set may not reuse a name from any of these kinds. The list also holds
                // this set itself when it is one of the personality's P25 sets.
                var list = personality.GetSets<EdacsGroupSetModel>().Cast<DataElementModel>()
                .Concat(personality.GetSets<EdacsIpGroupSetModel>()).ToList().Cast<DataElementModel>().Concat(personality.GetSets<P25GroupSetModel>()).ToList();

                this.CurrentPersonalityModel.ValidateDataElementName(this, list, 8);
            }
        }

        /// <summary>
        /// Assign duplicate channel objects
        /// </summary>
        public override void AssignDuplicateChannelReference()
        {
            // Each selection is replaced by the list item with the same Order. First throws if no
            // item has that order, so the list must already hold an item for every order that is
            // selected. For example, a multi group of order 4 becomes the list's item of order 4.
            _selectedEmergencyHomeGroup = (_selectedEmergencyHomeGroup == null) ? null : ListOfChannelOrGroup.First(item => item.Order == _selectedEmergencyHomeGroup.Order);

            _selectedPriority1Group = (_selectedPriority1Group == null) ? null : ListOfChannelOrGroup.First(item => item.Order == _selectedPriority1Group.Order);

            _selectedPriority2Group = (_selectedPriority2Group == null) ? null : ListOfChannelOrGroup.First(item => item.Order == _selectedPriority2Group.Order);

            _selectedDynamicGroup = (_selectedDynamicGroup == null) ? null : ListOfChannelOrGroup.First(item => item.Order == _selectedDynamicGroup.Order);

            _selectedPriorityTalkGroup = (_selectedPriorityTalkGroup == null) ? null : ListOfChannelOrGroup.First(item => item.Order == _selectedPriorityTalkGroup.Order);

            _selectedMultiGroup = (_selectedMultiGroup == null) ? null : ListOfChannelOrGroup.First(item => item.Order == _selectedMultiGroup.Order);
        }

        /// <summary>
        /// Validates AdditonalString
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            // With no personality model attached, no update is raised.
            if (this.CurrentPersonalityModel != null)
            {
                //// Model need to know that Additional string has changed
                this.CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }
    }
}
