/*
 * Defines a single EDACS IP group entry and the set that holds such entries. Entry defaults are
 * written straight to the fields, while the GroupId, KeyNumber and SelectedKeyBank setters each
 * run their own validator; RunBusinessRule runs all three. Every validator does nothing without a
 * personality model; otherwise it clears its own error and then records a translated message. The
 * set keeps four selected groups, shows each one as "Order Name", checks its name against EDACS,
 * EDACS IP and P25 group sets, and rebinds its selections by Order to its own list.
 */
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// Model for EDACS IP Group
    /// </summary>
    public class EdacsIpGroupModel : SetChildItemBase
    {
        /// <summary>
        /// Group ID is kept as text and is valid only when it parses to an integer from 1 to 65525,
        /// so the default "0" fails validation.
        /// </summary>
        private string _groupId;
        /// <summary>
        /// ValidateKeyNumber checks the key range only when this equals "Encrypted"; the default is
        /// "Analog".
        /// </summary>
        private string _selectedVoiceMode;
        private string _selectedVGEKey;
        /// <summary>
        /// The 0 to 65535 range is enforced only in Encrypted voice mode.
        /// </summary>
        private int _keyNumber;
        private bool _transmit;
        private bool _receive;
        private bool _calls;
        private bool _scanListMember;
        private bool _scan;
        private bool _backLight;
        private bool _alertTones;
        private string _selectedIntelligentLighting;
        /// <summary>
        /// An empty value or "Disable" means no key bank; any other value is parsed as an integer
        /// and compared with the digital voice MaxKeyBank.
        /// </summary>
        private string _selectedKeyBank;

        /// <summary>
        /// Initializes a new instance of the <see cref="EdacsIpGroupModel"/> class.
        /// </summary>
        public EdacsIpGroupModel()
        {
            ElementName = "EDACS IP Group";
            // SetDefaultValues writes the fields directly, so no validator runs during
            // construction.
            SetDefaultValues();
        }

        #region Public Properties
        /// <summary>
        /// Gets or sets the group id.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Group ID", 10, false)]
        [DefaultValue("0")]
        [Field(FieldName = "Group ID", SupportedRadios = (ErrorHandlingForRadios.Ban | ErrorHandlingForRadios.Ion | ErrorHandlingForRadios.Iv | ErrorHandlingForRadios.Ebric | ErrorHandlingForRadios.Orion))]
        public string GroupId
        {
            get { return _groupId; }

            set
            {
                // Only a changed value is revalidated, so assigning the same ID leaves the current
                // error state as it is.
                if (_groupId != value)
                {
                    _groupId = value;
                    ValidateGroupID();
                }
            }
        }

        /// <summary>
        /// Selected voice mode
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Voice Mode", 13, false)]
        [DefaultValue("Analog")]
        public string SelectedVoiceMode
        {
            get { return _selectedVoiceMode; }

            // Changing the voice mode does not recheck KeyNumber; that happens on the next
            // KeyNumber assignment or in RunBusinessRule.
            set { _selectedVoiceMode = value;}
        }

        /// <summary>
        /// Gets or sets the selected vge key.
        /// </summary>
        [DefaultValue("Key 1")]
        public string SelectedVGEKey
        {
            get { return _selectedVGEKey; }

            set { _selectedVGEKey = value;}
        }

        /// <summary>
        /// Key number
        /// </summary>
        [DefaultValue(0)]
        [Field(FieldName = "Key Number", SupportedRadios = (ErrorHandlingForRadios.Ban | ErrorHandlingForRadios.Ion | ErrorHandlingForRadios.Iv | ErrorHandlingForRadios.Ebric | ErrorHandlingForRadios.Orion))]
        public int KeyNumber
        {
            get { return _keyNumber; }

            set
            {
                _keyNumber = value;
                // Unlike GroupId, this validates on every assignment, even when the value is
                // unchanged.
                ValidateKeyNumber();
            }
        }

        /// <summary>
        /// transmit value
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Transmit", 16, false)]
        [DefaultValue(true)]
        public bool Transmit
        {
            get { return _transmit; }

            set { _transmit = value;}
        }

        /// <summary>
        /// Receive value
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Receive", 17, false)]
        [DefaultValue(true)]
        public bool Receive
        {
            get { return _receive; }

            set { _receive = value;}
        }

        /// <summary>
        /// Calls value
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Calls", 20, false)]
        [DefaultValue(true)]
        public bool Calls
        {
            get { return _calls; }
            set { _calls = value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether [scan list member].
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Scan List Member", 18, false)]
        [DefaultValue(true)]
        public bool ScanListMember
        {
            get { return _scanListMember; }

            set { _scanListMember = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="EdacsIpGroupModel"/> is scan.
        /// </summary>
        /// <value>
        ///   <c>true</c> if scan; otherwise, <c>false</c>.
        /// </value>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Scan", 21, false)]
        [DefaultValue(false)]
        public bool Scan
        {
            get { return _scan; }

            set { _scan = value; }
        }

        /// <summary>
        /// Gets or sets the back light.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Back Light", 19, false)]
        [DefaultValue(true)]
        public bool BackLight
        {
            get { return _backLight; }

            set { _backLight = value; }
        }

        /// <summary>
        /// Gets or sets the alert tones.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Alert Tone", 22, false)]
        [DefaultValue(true)]
        public bool AlertTones
        {
            get { return _alertTones; }

            set { _alertTones = value; }
        }

        /// <summary>
        /// Intelligent Lighting Name
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Visual Group Identification", 15, false)]
        [DefaultValue("White")]
        public string SelectedIntelligentLighting
        {
            get { return _selectedIntelligentLighting; }

            set { _selectedIntelligentLighting = value; }
        }

        /// <summary>
        /// Gets or sets the selected key bank.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Key Bank", 12, false)]
        [DefaultValue("Disable")]
        [Field(FieldName = "Key Bank", SupportedRadios = (ErrorHandlingForRadios.Ban | ErrorHandlingForRadios.Ion | ErrorHandlingForRadios.Iv | ErrorHandlingForRadios.Ebric | ErrorHandlingForRadios.Orion))]
        public string SelectedKeyBank
        {
            get { return _selectedKeyBank; }

            set
            {
                _selectedKeyBank = value;
                // Validates on every assignment, so a change to MaxKeyBank is picked up the next
                // time this is set or when business rules run.
                ValidateKeyBank();
            }
        }

       
        #endregion
        #region Public Methods
        /// <summary>
        /// Validate the GroupId Zero is not allowed
        /// </summary>
        public void ValidateGroupID()
        {
             // Without a personality model nothing is checked and no error is cleared; models
             // built before they are attached get their errors from RunBusinessRule later.
             if (CurrentPersonalityModel != null)
            {
                RemoveError("GroupId", "");
                bool isIdInvalid = false;
                // A null or empty ID counts as invalid, the same as a non-numeric one.
                if (!string.IsNullOrEmpty(_groupId))
                {
                    if (BRule.ValidateOnlyNumerics(_groupId))
                    {
                        // ValidateOnlyNumerics passes before this call, but a long digit string
                        // can still go past Int32, so it counts as out of range here.
                        int convertedVal;

                        // For example, "100" passes, while "0" and "65526" fail the range test.
                        if (!int.TryParse(_groupId, out convertedVal) || convertedVal < 1 || convertedVal > 65525)
                        {
                            isIdInvalid = true;
                        }
                    }
                    else
                    {
                        isIdInvalid = true;
                    }
                }
                else
                {
                    isIdInvalid = true;
                }

                if (isIdInvalid)
                {
                    // All failure kinds (empty, non-numeric, out of range) report the same
                    // translated message.
                    string ErrorString = string.Format(RPM2_Utilities.Translator.Translate.Translate("EdacsIpGrpIdMsg").ToString());
                    SetDataError("GroupId", ErrorString, "txtGrpID");
                }
            }

        }

        /// <summary>
        /// Validates Key Number Range
        /// </summary> 
        public void ValidateKeyNumber()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeyNumber", "");
                // This is an exact, case-sensitive comparison with "Encrypted".
                if (SelectedVoiceMode == "Encrypted")
                {
                    // For example, 65535 passes, while -1 and 65536 raise the translated key
                    // number error.
                    if (_keyNumber < 0 || _keyNumber > 65535)
                    {
                        SetDataError("KeyNumber", RPM2_Utilities.Translator.Translate.Translate("AESKeyNoMsg").ToString(), "txtKeyNo");
                    }
                }
            }
        }

        /// <summary>
        /// Validates Key Bank Number
        /// </summary> 
        public void ValidateKeyBank()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedKeyBank", "");
                // On the global page, or when no key bank is chosen, the check is skipped and the
                // cleared error stays cleared.
                if (!CurrentPersonalityModel.IsGlobalPage && !string.IsNullOrEmpty(_selectedKeyBank) && _selectedKeyBank != "Disable")
                {
                    var digitalVoiceOption = CurrentPersonalityModel.GetOption<RPM2_Model.DigitalVoiceOptionsModel>(ViewModelEnum.DigitalVoice);
                    // If the digital voice option is missing, that counts as an error; with
                    // MaxKeyBank "4", a bank of "3" passes and "5" fails.
                    if (digitalVoiceOption == null || Convert.ToInt32(_selectedKeyBank) > Convert.ToInt32(digitalVoiceOption.MaxKeyBank))
                    {
                        SetDataError("SelectedKeyBank", RPM2_Utilities.Translator.Translate.Translate("KeyBankErrorString").ToString(), "cmbKeyBank");
                    }
                }
            }
        }

        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // These values match the DefaultValue attributes on the properties and bypass the
            // setters, so no validator runs here.
            _groupId = "0";
            _keyNumber = 0;
            _transmit = true;
            _receive = true;
            _calls = true;
            _alertTones = true;
            _scanListMember = true;
            _backLight = true;
            _selectedVGEKey = "Key 1";
            _scan = false;
            _selectedVoiceMode = "Analog";
            _selectedIntelligentLighting = "White";
            _selectedKeyBank = "Disable";
        }

        /// <summary>
        /// Executes the business rule.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();

            // Each validator clears and sets only its own property's error, so the order of these
            // three calls does not change the result.
            ValidateGroupID();
            ValidateKeyNumber();
            ValidateKeyBank();
        }
        #endregion Private Methods

        /// <summary>
        /// Method Gets Additional String .
        /// </summary>
        /// <returns></returns>
        public override string GetAdditionalString()
        {
            // For example, Order "3" with ChannelName "Alpha" gives " for Group 3 - Name =
            // 'Alpha'", and with no name gives " for Group 3".
            string additionalString = " for Group " + Order;
            if (!string.IsNullOrEmpty(ChannelName))
            {
                additionalString += " - Name = '" + ChannelName + "'";
            }
            return additionalString;
        }

        /// <summary>
        /// This method call for validate AdditionalString
        /// </summary>
        internal override void ValidateAdditionalString()
        {

            // Passes this entry to the personality model's error-details update when a model is
            // attached.
            if (CurrentPersonalityModel != null)
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);

        }


    }

    /// <summary>
    /// Edacs Ip Group hold the list of edacs Ip group.
    /// </summary>
    public class EdacsIpGroupSetModel : SetModel
    {
        /// <summary>
        /// These hold the four group selections; their setters only store the value, and only the
        /// derived Name properties carry the YAML and compare attributes.
        /// </summary>
        private ChildDataElementModel _selectedEmergencyHomeGroup;
        private ChildDataElementModel _selectedPriority1Group;
        private ChildDataElementModel _selectedPriority2Group;
        private ChildDataElementModel _selectedPriorityTalkGroup;

        /// <summary>
        /// Initializes a new instance of the <see cref="EdacsIpGroupSetModel"/> class.
        /// </summary>
        public EdacsIpGroupSetModel()
        {
            ElementName = "EDACS IP Group";
            // Sets the EAGROUP tag for this set's type.
            Type = ModelSetType.EAGROUP;
        }

        #region Public  Properties

        /// <summary>
        /// Select Emergency/Home group
        /// </summary>
        public ChildDataElementModel SelectedEmergencyHomeGroup
        {
            get { return _selectedEmergencyHomeGroup; }

            set
            {
                _selectedEmergencyHomeGroup = value;
            }
        }

        /// <summary>
        /// Gets the name for the associated group
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Emergency/Home Group", 2, true, "")]
        public string SelectedEmergencyHomeGroupName
        {
            get
            {
                // Flattens the selection as Order, a space, then Name (for example "2 Dispatch"),
                // or returns an empty string when nothing is selected.
                if (_selectedEmergencyHomeGroup != null)
                {
                    return _selectedEmergencyHomeGroup.Order + " " + _selectedEmergencyHomeGroup.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Select Priority 1 group
        /// </summary>
        public ChildDataElementModel SelectedPriority1Group
        {
            get { return _selectedPriority1Group; }

            set { _selectedPriority1Group = value; }
        }

        /// <summary>
        /// Gets the name for the associated group
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Priority 1 Group", 4, true, "")]
        public string SelectedPriority1GroupName
        {
            get
            {
                // Uses the same "Order Name" form as the Emergency/Home group name.
                if (_selectedPriority1Group != null)
                {
                    return _selectedPriority1Group.Order + " " + _selectedPriority1Group.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Select Priority 2 group
        /// </summary>
        public ChildDataElementModel SelectedPriority2Group
        {
            get { return _selectedPriority2Group; }

            set { _selectedPriority2Group = value; }
        }

        /// <summary>
        /// Gets the name for the associated group
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Priority 2 Group", 5, true, "")]
        public string SelectedPriority2GroupName
        {
            get
            {
                // Uses the same "Order Name" form; an empty string means no Priority 2 group.
                if (_selectedPriority2Group != null)
                {
                    return _selectedPriority2Group.Order + " " + _selectedPriority2Group.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Selected Priority Talk group
        /// </summary>
        public ChildDataElementModel SelectedPriorityTalkGroup
        {
            get { return _selectedPriorityTalkGroup; }

            set { _selectedPriorityTalkGroup = value; }
        }

        /// <summary>
        /// Gets the name for the associated group
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Priority Talk Group", 3, true, "")]
        public string SelectedPriorityTalkGroupName
        {
            get
            {
                // Uses the same "Order Name" form; an empty string means no Priority Talk group.
                if (_selectedPriorityTalkGroup != null)
                {
                    return _selectedPriorityTalkGroup.Order + " " + _selectedPriorityTalkGroup.Name;
                }

                return string.Empty;
            }
        }

        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
          
            // Clears all four selections; the base call handles the rest of the set's defaults.
            _selectedEmergencyHomeGroup = null;
            _selectedPriority1Group = null;
            _selectedPriority2Group = null;
            _selectedPriorityTalkGroup = null;
        }

        /// <summary>
        /// Execute the business rule
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            
            // Name validation is the only rule this set adds to the base rules.
            ValidateName(this);
        }

        /// <summary>
        /// Method for validate the name of list item
        /// </summary>
        /// <param name="edacsIpGroupSet"></param>
        public override void ValidateName<T>(T edacsIpGroupSet)
        {   
            if(CurrentPersonalityModel!=null)
            {  
                // Combines EDACS group sets, EDACS IP group sets (this one among them) and P25
                // group sets, so this set's name is checked against the names across all three
                // kinds.
                var dataElementModelList = (((CurrentPersonalityModel.GetSets<EdacsGroupSetModel>())
                    .Cast<DataElementModel>()
                    .Concat(CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>())).ToList().Cast<DataElementModel>()
                    .Concat(CurrentPersonalityModel.GetSets<P25GroupSetModel>())).ToList();

                CurrentPersonalityModel.ValidateDataElementName(this, dataElementModelList, 8);
                }
        }

        /// <summary>
        /// Assign Channel Reference
        /// </summary>
        public override void AssignDuplicateChannelReference()
        {

            // Swaps each selection for the entry with the same Order in this set's own list; for
            // example, a selection with Order "5" taken from another list becomes this set's Order
            // "5" entry, or null if there is none.
            _selectedEmergencyHomeGroup = _selectedEmergencyHomeGroup == null ? null : ListOfChannelOrGroup.FirstOrDefault(a => a.Order == _selectedEmergencyHomeGroup.Order);

            _selectedPriority1Group = _selectedPriority1Group == null ? null : ListOfChannelOrGroup.FirstOrDefault(a => a.Order == _selectedPriority1Group.Order);

            _selectedPriority2Group = _selectedPriority2Group == null ? null : ListOfChannelOrGroup.FirstOrDefault(a => a.Order == _selectedPriority2Group.Order);

            _selectedPriorityTalkGroup = _selectedPriorityTalkGroup == null ? null : ListOfChannelOrGroup.FirstOrDefault(a => a.Order == _selectedPriorityTalkGroup.Order);
        }

        /// <summary>
        /// This method call for validate AdditionalString
        /// </summary>
        internal override void ValidateAdditionalString()
        {

            // Passes this set to the personality model's error-details update, the same way the
            // group entry does.
            if (CurrentPersonalityModel != null)
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);

        }
        #endregion Public Methods
    }
}
