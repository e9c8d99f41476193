/*
 * Stores one programmable button's operation, name, delay and extra data, plus a system or zone
 * and a channel or group for the preset system/zone operations, and keeps their validation errors
 * current. Setters store a value and call the matching Validate method, while RunBusinessRule and
 * ActionOnRadioChange run them all, each needing CurrentPersonalityModel. Selections are held both
 * as objects and as integer RefIDs, and the Assign methods convert between the two. The system or
 * zone is resolved before the channel or group, because the channel lookup reads the chosen
 * system's set or zone's knobs. _selectedPresetSysZoneType, matched case-insensitively against
 * "system" or "zone", decides how _selectedSysZone is cast.
 */
namespace RPM2_Model
{
    using Jalvelin.PersonalityComparer.ModelComparer;
    using RPM2_Utilities;
    using static RPM2_Utilities.Translator;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Yaml.Serialization;

    public partial class EclipseProgrammableModel : ChildDataElementModel
    {
        #region variables

        /// <summary>
        /// Current operation; SetDefaultValues writes Disable_Button here directly, so the default
        /// is set without running the setter's three rule calls.
        /// </summary>
        private ButtonFuncType _selectedOpcode;
        private ButtonNameType _name;
        /// <summary>
        /// Kept as text so any typed input can be stored; ValidateDelay parses it only when it
        /// checks the range.
        /// </summary>
        private string _delay;
        private string _extraData;
        /// <summary>
        /// Selected status or message entry; ValidateExtraData clears it when the entry is no
        /// longer in the status messages option.
        /// </summary>
        private StatusMessageItemModel _selectedStatusMessage;
        private bool _isXLMobileSelected;
        /// <summary>
        /// Compared case-insensitively with "system" and "zone"; any other value makes every system
        /// and zone branch in this class skip.
        /// </summary>
        private string _selectedPresetSysZoneType;
        /// <summary>
        /// Holds a SystemModel or a ZoneModel to match _selectedPresetSysZoneType, or null when
        /// nothing is chosen.
        /// </summary>
        private object _selectedSysZone;
        /// <summary>
        /// Either an item of the chosen system's set or the SelectedChannel of one of the chosen
        /// zone's knobs.
        /// </summary>
        private ChildDataElementModel _selectedSysZoneChannelGroup;
        /// <summary>
        /// RefID copy of _selectedSysZone, kept by AssignRefIdOnSelectedSysZone; 0 when nothing is
        /// selected.
        /// </summary>
        private int _selectedSysZoneRef;
        /// <summary>
        /// RefID copy of _selectedSysZoneChannelGroup, kept by
        /// AssignRefIdOnSelectedSysZoneChanGroup; 0 when nothing is selected.
        /// </summary>
        private int _selectedSysZoneChannelGroupRef;
        /// <summary>
        /// True for buttons built through the option constructor or SetDefaultValuesForSystem; it
        /// changes the opcode checks and what GetParentName returns.
        /// </summary>
        private bool _isOption;

        #endregion variables

        #region Constructor

        /// <summary>
        /// Builds a non-option button with the default values; _isOption stays false here.
        /// </summary>
        public EclipseProgrammableModel()
        {
            this.ElementName = "Portable Programmable Buttons Options";
            this.SetDefaultValues();
        }
        /// <summary>
        /// Builds an option button: defaults first, then the given Name, a fixed Names value and
        /// the option flag, written to the field directly.
        /// </summary>
        public EclipseProgrammableModel(string element, string name)
        {
            this.ElementName = element;
            this.SetDefaultValues();
            this.Name = name;
            this.Names=ButtonNameType.User_Programmable_Button_4;
            this._isOption = true;
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Reset to false by SetDefaultValues; nothing in this class sets it to true.
        /// </summary>
        public bool IsModelupdated { get; set; }

        [CompareProperty("Operation", 2)]
        [Field(FieldName = "Operation", SupportedRadios = ErrorHandlingForRadios.All)]
        public ButtonFuncType SelectedOpcode
        {
            // Plain getter; all checks happen in the setter.
            get { return this._selectedOpcode; }
            set
            {
                if (this._selectedOpcode != value)
                {
                    this._selectedOpcode = value;
                    // Not raising property changed event as there is no UI element bound to it
                }

                // These rule calls run on every assignment, even when the value is unchanged, so
                // setting the same opcode again still refreshes its errors.
                this.RunBusinessRule();
                // After this model's own rules, the supervisory options model reruns its business
                // rule so it can react to the new operation.
                this.ValidateSupervisoryOptions();
                // ValidateOpcode has already run inside RunBusinessRule; this call runs it again
                // as the last step.
                this.ValidateOpcode();
            }
        }

        /// <summary>
        /// Button name from ButtonNameType; GetParentName returns its description for buttons that
        /// are not options.
        /// </summary>
        [CompareProperty("Name", 1)]
        public ButtonNameType Names
        {
            get { return this._name; }
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    // Not raising property changed event as there is no UI element bound to it
                }
            }
        }

        [CompareProperty("Delay (seconds)", 3)]
        [Field(FieldName = "Delay", SupportedRadios = ErrorHandlingForRadios.All)]
        [DefaultValue("0.0")]
        public string Delay
        {
            get { return this._delay; }
            set
            {
                // Validation runs only on a real change, so assigning the same text leaves any
                // current Delay error as it is.
                if (this._delay != value)
                {
                    this._delay = value;
                    this.ValidateDelay();
                }
            }
        }

        [CompareProperty("Extra Data", 4)]
        [Field(FieldName = "Extra Data", SupportedRadios = ErrorHandlingForRadios.All)]
        [DefaultValue("")]
        public string ExtraData
        {
            get { return this._extraData; }
            set
            {
                // As with Delay, only a changed value triggers ValidateExtraData.
                if (this._extraData != value)
                {
                    this._extraData = value;
                    this.ValidateExtraData();
                }
            }
        }

        public StatusMessageItemModel SelectedStatusMessage
        {
            get { return this._selectedStatusMessage; }
            set
            {
                // RegisterEvent receives the incoming and the current entry together with
                // ValidateExtraData before the field changes, and this call happens even when both
                // are the same.
                this.RegisterEvent(value, this._selectedStatusMessage, this.ValidateExtraData);
                if (this._selectedStatusMessage != value)
                {
                    this._selectedStatusMessage = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of IsXLMobileSelected. While comparing only the selected personality is translated
        /// so the Eclipse's Programmable Button Model can identify if its is comparing against XL-Mobile 
        /// personality or not.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLMobileSelected
        {
            // Plain flag with no checks; it is left out of YAML.
            get { return this._isXLMobileSelected; }
            set { this._isXLMobileSelected = value; }
        }

        /// <summary>
        /// The object itself is left out of YAML, while SelectedSysZoneRef has no such attribute,
        /// and AssignSelectedSysZoneOnRefID rebuilds the object from that ref.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "System/Zone", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("System/Zone", 5, true, "Name")]
        public object SelectedSysZone
        {
            get
            {
                return this._selectedSysZone;
            }

            set
            {
                this._selectedSysZone = value;
                // The cast for RegisterEvent follows the preset type, and with as an object of the
                // other type becomes null instead of throwing.
                if (string.Equals(this._selectedPresetSysZoneType, "system", StringComparison.OrdinalIgnoreCase))
                {
                    this.RegisterEvent(value as SystemModel, this._selectedSysZone as SystemModel, this.ValidateSelectedSysZone);
                }
                else
                {
                    this.RegisterEvent(value as ZoneModel, this._selectedSysZone as ZoneModel, this.ValidateSelectedSysZone);
                }

                // Keeps _selectedSysZoneRef in step with the new object; for example, a system
                // with RefID 12 stores 12 and null stores 0. The new choice is then validated.
                this.AssignRefIdOnSelectedSysZone();
                this.ValidateSelectedSysZone();
            }
        }

        public int SelectedSysZoneRef
        {
            get
            {
                // Plain getter of the stored ref.
                return this._selectedSysZoneRef;
            }

            set
            {
                this._selectedSysZoneRef = value;
                // Resolving writes the field rather than SelectedSysZone, so the ref setter and
                // the object setter do not call each other in a loop.
                this.AssignSelectedSysZoneOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Channel/Group", SupportedRadios = ErrorHandlingForRadios.All)]
        public ChildDataElementModel SelectedSysZoneChannelGroup
        {
            get
            {
                return this._selectedSysZoneChannelGroup;
            }

            set
            {
                // RegisterEvent gets the incoming and the previous channel before the field is
                // replaced; the ref is synced right after.
                this.RegisterEvent(value, this._selectedSysZoneChannelGroup, this.ValidateSelectedSysZoneChannelGroup);
                this._selectedSysZoneChannelGroup = value;
                this.AssignRefIdOnSelectedSysZoneChanGroup();
                // The "system" test comes first, so isOnlyBeon, which casts to ZoneModel, is only
                // reached for the zone type. A zone whose knobs carry only BEONSYS systems skips
                // the channel check.
                if (string.Equals(this._selectedPresetSysZoneType, "system", StringComparison.OrdinalIgnoreCase) ||
                    (string.Equals(this._selectedPresetSysZoneType, "zone", StringComparison.OrdinalIgnoreCase) && !this.isOnlyBeon()))
                {
                    this.ValidateSelectedSysZoneChannelGroup();
                }
            }
        }

        public bool IsOption
        {
            // Plain flag; setting it does not rerun ValidateOpcode.
            get { return this._isOption; }

            set { this._isOption = value; }
        }

        public int SelectedSysZoneChannelGroupRef
        {
            get
            {
                return this._selectedSysZoneChannelGroupRef;
            }

            set
            {
                this._selectedSysZoneChannelGroupRef = value;
                // Writing the ref looks the channel up again in the chosen system or zone, so a
                // system or zone must already be resolved for this to find anything.
                this.AssignSelectedSysZoneChannelOnRefID();
            }
        }

        [CompareProperty("Channel/Group", 9, false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedSysZoneChannelGroupName
        {
            get
            {
                // Display text used for comparison: Order and Name joined by a space, for example
                // Order 3 with Name "Dispatch" gives "3 Dispatch".
                if (this._selectedSysZoneChannelGroup != null)
                {
                    return this._selectedSysZoneChannelGroup.Order + " " + this._selectedSysZoneChannelGroup.Name;
                }

                // No channel chosen gives an empty string rather than null.
                return string.Empty;
            }
        }

        [CompareProperty("Preset System/Zone", 6, true)]
        [DefaultValue("System")]
        public string SelectedPresetSysZoneType
        {
            get
            {
                return this._selectedPresetSysZoneType;
            }

            set
            {
                // Switching type drops both selections, because an object chosen under one type
                // cannot be read as the other. The fields are cleared directly, so no setter
                // logic, RegisterEvent call or ref update runs.
                if (this._selectedPresetSysZoneType != value)
                {
                    this._selectedSysZone = null;
                    this._selectedSysZoneChannelGroup = null;
                }

                // Stored even when unchanged, and both checks below then run.
                this._selectedPresetSysZoneType = value;
                // The channel check below uses the same zone condition as the
                // SelectedSysZoneChannelGroup setter.
                this.ValidateSelectedSysZone();
                if (string.Equals(this._selectedPresetSysZoneType, "system", StringComparison.OrdinalIgnoreCase) ||
                    (string.Equals(this._selectedPresetSysZoneType, "zone", StringComparison.OrdinalIgnoreCase) && !this.isOnlyBeon()))
                {
                    this.ValidateSelectedSysZoneChannelGroup();
                }
            }
        }

        #endregion Properties

        #region Functions

        /// <summary>
        /// Gives an existing instance the same settings as the option constructor, but without
        /// SetDefaultValues, so opcode, delay, extra data and preset type keep their current
        /// values.
        /// </summary>
        public void SetDefaultValuesForSystem(string element, string name)
        {
            this.ElementName = element;
            this.Name = name;
            // Names goes through its setter, which only stores the value.
            this.Names = ButtonNameType.User_Programmable_Button_4;
            this._isOption = true;
        }
        /// <summary>
        /// Sets at most one SelectedOpcode error. An option button may not use the two
        /// disable-tones operations when the radio IsXLPortable. A non-option button may not use a
        /// preset system/zone operation when the programmable switches' channel knob function
        /// equals CHANKNOB_SYS_STR.
        /// </summary>
        public void ValidateOpcode()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Clears the previous opcode error first, so a value that is now valid no longer
                // shows it.
                this.RemoveError("SelectedOpcode", string.Empty);

                // Get the programmable switches option
                ProgrammableSwitchesModel programmableSwitches = this.CurrentPersonalityModel.GetOption<ProgrammableSwitchesModel>(ViewModelEnum.ProgrammableSwitches);

                // Adding an error if user has selected Disable Alarm Tones or Disable Supervisory Tones Opcode
                // for an option button and current personality is xl-mobile only.
                // Adding error to SelectedOpcode so that it will be displayed directly below the opcode value in Portable Button Model
                if (this._selectedOpcode == ButtonFuncType.Disable_Alarm_Tones || this._selectedOpcode == ButtonFuncType.Disable_Supervisory_Tones)
                {
                    // Returning here skips the channel knob check, so only one opcode error is
                    // set.
                    if (this._isOption && this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXLPortable())
                    {
                        this.SetDataError("SelectedOpcode", Translate.Translate("OptionOpcodeError").ToString(), "SelectedOpcode", false, string.Empty);
                        return;
                    }
                }

                // Adding an error if user has selected a preset system/zone Opcode and
                // 'Channel Knob Function' option selected is 'System'.
                // Adding error to SelectedOpcode so that it will be displayed directly below the opcode value in Portable Buttons
                if (!this._isOption && this.IsSysZoneOpcodeType(this._selectedOpcode) && (programmableSwitches != null && programmableSwitches.ChannelKnobFunction == CommonFunctionalities.CHANKNOB_SYS_STR))
                {
                    // This check has no IsXLPortable test of its own, is tagged
                    // ErrorHandlingForRadios.XL_Mobile, and is skipped when the personality lacks
                    // the programmable switches option.
                    this.SetDataError("SelectedOpcode", Translate.Translate("ChannelKnobPortableButtonErrMsg").ToString(), "SelectedOpcode", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                }
            }
        }
        /// <summary>
        /// Used by ValidateOpcode to spot the preset operations.
        /// </summary>
        private bool IsSysZoneOpcodeType(ButtonFuncType opcode)
        {
            // The preset system/zone operations, as ValidateSelectedSysZone treats them.
            return opcode == ButtonFuncType.Preset_System_Channel || opcode == ButtonFuncType.Preset_Channel_Knob_LP_Mode;
        }

        /// <summary>
        /// A delay must parse as a number from 0 to 10 inclusive. It is checked only when the text
        /// is non-empty, the radio IsXLPortable and the operation is not Repeater_Delay. For
        /// example "2.5" and "10" pass, "10.5", "-1" and "abc" get DelayTimeoutRange, and an empty
        /// string skips the check.
        /// </summary>
        public void ValidateDelay()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Removed before the checks, so a delay that became valid, or a change to
                // Repeater_Delay, clears the old error.
                this.RemoveError("Delay", string.Empty);

                if (!string.IsNullOrEmpty(this._delay) && this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXLPortable() && this._selectedOpcode != ButtonFuncType.Repeater_Delay)
                {
                    double delay;
                    // double.TryParse without a format provider follows the current culture, so
                    // the decimal separator it accepts depends on the machine's settings.
                    if (!double.TryParse(this._delay, out delay) || delay < 0 || delay > 10)
                    {
                        this.SetDataError("Delay", string.Format(Translate.Translate("DelayTimeoutRange").ToString()), "grdButtons", ErrorHandlingForRadios.XL_Mobile, false, string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Checks extra data for the report status, report message and profile select operations on
        /// IsXLPortable radios. Report operations need a selected entry that still exists in the
        /// status messages option and has no error. Profile select needs non-empty text of at most
        /// 20 characters. At most one ExtraData error results.
        /// </summary>
        public void ValidateExtraData()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Cleared even on radios that are not IsXLPortable, so switching radio removes a
                // stale error.
                this.RemoveError("ExtraData", string.Empty);

                // Validation if current personality is XL-mobile only.
                if (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXLPortable())
                {
                    //Get the Status Messages Option model to check for the extra data
                    var statusMessages = this.CurrentPersonalityModel.GetOption<StatusMessageModel>(ViewModelEnum.StatusMessages);

                    // With both the option and a selected entry, the entry is checked against the
                    // option's Status list; otherwise only emptiness is checked.
                    if (statusMessages != null && this._selectedStatusMessage != null)
                    {
                        // Adding an error if user has selected one of the Opcode (Report Status or Report Message) and
                        // the selected item has an error, extra data is empty or the selected item no longer exists
                        // Adding error to ExtraData so that it will be displayed directly below the extra data value in Portable Button Opcode
                        if (SelectedOpcode == ButtonFuncType.Report_Programmable_Status)
                        {
                            // Status entries are those with IsStatus true; the match uses the
                            // selected entry's Id, not its reference.
                            var statuses = statusMessages.Status.Cast<StatusMessageItemModel>().Where(a => a.IsStatus == true && a.Id == this._selectedStatusMessage.Id);

                            // Despite its name, holds the first matching entry or null.
                            var count = statuses.FirstOrDefault();
                            // Checked in order: an entry with its own error, then empty text, then
                            // an entry that no longer exists.
                            if (count != null && count.HasError)
                            {
                                this.SetDataError("ExtraData", string.Format(Translate.Translate("StatusErrMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                            }
                            else if (string.IsNullOrEmpty(this._extraData))
                            {
                                this.SetDataError("ExtraData", string.Format(Translate.Translate("SelectStsMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                            }
                            else if (count == null)
                            {
                                // The entry is gone, so the selection and text are cleared through
                                // their fields, which skips the setters and their revalidation.
                                this._selectedStatusMessage = null;
                                this._extraData = "";
                                this.SetDataError("ExtraData", string.Format(Translate.Translate("SelectStsMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                            }
                        }

                        // Messages are the IsStatus false entries of the same Status list, checked
                        // in the same order as statuses.
                        if (SelectedOpcode == ButtonFuncType.Report_Programmable_Message)
                        {
                            var messages = statusMessages.Status.Cast<StatusMessageItemModel>().Where(a => a.IsStatus == false && a.Id == this._selectedStatusMessage.Id);

                            var count = messages.FirstOrDefault();
                            // An error on the message entry itself takes priority over empty text.
                            if (count != null && count.HasError)
                            {
                                this.SetDataError("ExtraData", string.Format(Translate.Translate("MessageErrMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                            }
                            else if (string.IsNullOrEmpty(this._extraData))
                            {
                                this.SetDataError("ExtraData", string.Format(Translate.Translate("SelectStsMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                            }
                            else if (count == null)
                            {
                                // Same clearing as for a missing status entry.
                                this._selectedStatusMessage = null;
                                this._extraData = "";
                                this.SetDataError("ExtraData", string.Format(Translate.Translate("SelectStsMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                            }

                        }
                    }
                    else
                    {
                        // Without the option or a selected entry, the two report operations only
                        // need non-empty extra data.
                        if (SelectedOpcode == ButtonFuncType.Report_Programmable_Status
                            || SelectedOpcode == ButtonFuncType.Report_Programmable_Message)
                        {

                            if (string.IsNullOrEmpty(this._extraData))
                            {
                                this.SetDataError("ExtraData", string.Format(Translate.Translate("SelectStsMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                            }
                        }
                    }

                    //Extra Data check for Profile Select operations in Portable button
                    if (SelectedOpcode == ButtonFuncType.Profile_Select && string.IsNullOrEmpty(this._extraData))
                    {
                        this.SetDataError("ExtraData", string.Format(Translate.Translate("ExtraDataProfileMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                        // Returning here also keeps the length check below from reading Length on
                        // a null value.
                        return;
                    }
                    
                    // Longer than 20 characters fails, for example 21 characters gives
                    // ExtraDataProfileMsgforMaxLimit while exactly 20 passes.
                    if (SelectedOpcode == ButtonFuncType.Profile_Select && this._extraData.Length > 20)
                    {
                        this.SetDataError("ExtraData", string.Format(Translate.Translate("ExtraDataProfileMsgforMaxLimit").ToString()), "ExtraData", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// For the two preset operations on IsXLPortable radios, drops a chosen system or zone that
        /// is no longer in the personality's SystemsList or ZonesList. When none remains, it clears
        /// the channel and, unless the operation is Preset_Channel_Knob_LP_Mode, sets SysReqErrMsg
        /// or ZoneReqErrMsg.
        /// </summary>
        public void ValidateSelectedSysZone()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Cleared first, so for other operations or other radios no system/zone error
                // remains.
                this.RemoveError("SelectedSysZone", string.Empty);

                // Validation require if current personality is XL-mobile only.
                if (this.SelectedOpcode == ButtonFuncType.Preset_System_Channel || this.SelectedOpcode == ButtonFuncType.Preset_Channel_Knob_LP_Mode)
                {
                    if (string.Equals(this._selectedPresetSysZoneType, "system", StringComparison.OrdinalIgnoreCase) && this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXLPortable())
                    {
                        SystemModel selectedSys = this._selectedSysZone as SystemModel;

                        // A system no longer in the list is released through RegisterEvent before
                        // the field is cleared.
                        if (selectedSys != null && !this.CurrentPersonalityModel.SystemsList.Contains(selectedSys))
                        {
                            this.RegisterEvent(null, selectedSys, this.ValidateSelectedSysZone);
                            this._selectedSysZone = null;
                            // Reading the cleared field makes selectedSys null, so the branch
                            // below runs.
                            selectedSys = this._selectedSysZone as SystemModel;
                        }

                        // The channel is cleared through its property, so its ref resets to 0 and
                        // its setter runs the channel check. With no system chosen, that check
                        // adds no channel error.
                        if (selectedSys == null)
                        {
                            // Reset channel/group as well
                            this.SelectedSysZoneChannelGroup = null;

                            // Cannot have null system. This is modified here
                            // coz xml overwrites values at the end of populating UI
                            if (this.SelectedOpcode != ButtonFuncType.Preset_Channel_Knob_LP_Mode)
                            {
                                this.SetDataError("SelectedSysZone", Translate.Translate("SysReqErrMsg").ToString(), "SelectedSysZone", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                return;
                            }
                        }
                    }
                    else if (string.Equals(this._selectedPresetSysZoneType, "zone", StringComparison.OrdinalIgnoreCase) && this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXLPortable())
                    {
                        ZoneModel selectedZone = this._selectedSysZone as ZoneModel;

                        // Same membership rule for zones, using ZonesList.
                        if (selectedZone != null && !this.CurrentPersonalityModel.ZonesList.Contains(selectedZone))
                        {
                            this.RegisterEvent(null, selectedZone, this.ValidateSelectedSysZone);
                            this._selectedSysZone = null;
                            selectedZone = this._selectedSysZone as ZoneModel;
                        }

                        // As for systems, the channel is cleared through its property; with the
                        // zone null, isOnlyBeon returns false, so the nested channel check runs
                        // and adds no error.
                        if (selectedZone == null)
                        {
                            // Reset channel/group as well
                            this.SelectedSysZoneChannelGroup = null;

                            // Cannot have null zone. This is modified here
                            // coz xml overwrites values at the end of populating UI
                            if (this.SelectedOpcode != ButtonFuncType.Preset_Channel_Knob_LP_Mode)
                            {
                                this.SetDataError("SelectedSysZone", Translate.Translate("ZoneReqErrMsg").ToString(), "SelectedSysZone", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For the two preset operations on IsXLPortable radios, checks that the chosen channel or
        /// group still belongs to the chosen system's set or to one of the chosen zone's knobs. It
        /// replaces the selection with the matching instance, or clears it and sets a
        /// required-channel error.
        /// </summary>
        public void ValidateSelectedSysZoneChannelGroup()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Cleared first, so the methods that reset the channel before calling this start
                // from no error.
                this.RemoveError("SelectedSysZoneChannelGroup", string.Empty);

                // Validation require if current personality is XL-mobile only.
                if (this.SelectedOpcode == ButtonFuncType.Preset_System_Channel || this.SelectedOpcode == ButtonFuncType.Preset_Channel_Knob_LP_Mode)
                {
                    // Systems whose runtime type name is exactly RPM2_Model.BeOnSystemModel or
                    // RPM2_Model.MCPTTSystemModel skip this branch. GetType().ToString() returns
                    // the full type name, so subclasses with other names are still checked.
                    if (string.Equals(this._selectedPresetSysZoneType, "system", StringComparison.OrdinalIgnoreCase) && this._selectedSysZone != null &&
                        this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXLPortable() &&
                        (this._selectedSysZone as SystemModel).GetType().ToString() != "RPM2_Model.BeOnSystemModel" &&
                        (this._selectedSysZone as SystemModel).GetType().ToString() != "RPM2_Model.MCPTTSystemModel")
                    {
                        SystemModel sysModel = this._selectedSysZone as SystemModel;

                        // A channel that is not in the system's set is released and cleared, which
                        // then leads to the required-channel error in the else branch below.
                        if (sysModel.SystemsSet != null && !sysModel.SystemsSet.ListOfChannelOrGroup.Contains(this._selectedSysZoneChannelGroup))
                        {
                            this.RegisterEvent(null, this._selectedSysZoneChannelGroup, this.ValidateSelectedSysZoneChannelGroup);
                            this._selectedSysZoneChannelGroup = null;
                        }

                        // A hidden system, or no channel, gets ChannelGroupRequiredErrMsg.
                        if (!sysModel.IsHidden && this._selectedSysZoneChannelGroup != null)
                        {
                            // Each case casts the set to its own type, finds the item with the
                            // same Order as the selection and swaps the selection for it, so it
                            // refers to the instance held by the set. For example, a selected
                            // channel with Order 4 becomes the set's Order 4 item. Types without a
                            // case keep the selection and get no error.
                            switch (sysModel.Type)
                            {
                                case ModelSystemType.CONVENTIONAL:
                                    {
                                        // This case uses a direct cast, while the later cases use
                                        // as and handle a null result.
                                        ConvSetModel convSet = (ConvSetModel)sysModel.SystemsSet;
                                        if (convSet != null)
                                        {
                                            bool conventionalFound = false;
                                            ConvChannelModel conventional = this._selectedSysZoneChannelGroup as ConvChannelModel;
                                            foreach (var item in convSet.ListOfChannelOrGroup)
                                            {
                                                // Matching is by Order alone, and the first item
                                                // with that Order wins.
                                                if (item.Order == conventional.Order)
                                                {
                                                    this._selectedSysZoneChannelGroup = item;
                                                    conventionalFound = true;
                                                    // Casting the stored item again lets the check below
                                                    // catch an item of another type.
                                                    conventional = (this._selectedSysZoneChannelGroup as ConvChannelModel);
                                                    break;
                                                }
                                            }

                                            // No item with the same Order clears the selection
                                            // with the required-channel error.
                                            if (!conventionalFound || conventional == null)
                                            {
                                                this._selectedSysZoneChannelGroup = null;
                                                this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // A missing set leaves nothing to pick from, so the
                                            // selection is cleared.
                                            this._selectedSysZoneChannelGroup = null;
                                            this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                            return;
                                        }
                                    }

                                    break;
                                case ModelSystemType.P25CONVSYS:
                                    {
                                        // Same steps as the conventional case, for P25ConvSetModel
                                        // and P25ConvChannelModel.
                                        P25ConvSetModel convSet = sysModel.SystemsSet as P25ConvSetModel;
                                        if (convSet != null)
                                        {
                                            bool conventionalFound = false;
                                            P25ConvChannelModel conventional = this._selectedSysZoneChannelGroup as P25ConvChannelModel;
                                            foreach (var item in convSet.ListOfChannelOrGroup)
                                            {
                                                if (item.Order == conventional.Order)
                                                {
                                                    this._selectedSysZoneChannelGroup = item;
                                                    conventionalFound = true;
                                                    conventional = (this._selectedSysZoneChannelGroup as P25ConvChannelModel);
                                                    break;
                                                }
                                            }

                                            if (!conventionalFound || conventional == null)
                                            {
                                                this._selectedSysZoneChannelGroup = null;
                                                this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            this._selectedSysZoneChannelGroup = null;
                                            this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                            return;
                                        }
                                    }

                                    break;
                                case ModelSystemType.P25TRKSYS:
                                    {
                                        // Same steps again, for P25GroupSetModel and
                                        // P25GroupModel.
                                        P25GroupSetModel convSet = sysModel.SystemsSet as P25GroupSetModel;
                                        if (convSet != null)
                                        {
                                            bool conventionalFound = false;
                                            P25GroupModel conventional = this._selectedSysZoneChannelGroup as P25GroupModel;
                                            foreach (var item in convSet.ListOfChannelOrGroup)
                                            {
                                                if (item.Order == conventional.Order)
                                                {
                                                    this._selectedSysZoneChannelGroup = item;
                                                    conventionalFound = true;
                                                    conventional = (this._selectedSysZoneChannelGroup as P25GroupModel);
                                                    break;
                                                }
                                            }

                                            if (!conventionalFound || conventional == null)
                                            {
                                                this._selectedSysZoneChannelGroup = null;
                                                this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            this._selectedSysZoneChannelGroup = null;
                                            this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                            return;
                                        }
                                    }

                                    break;
                                case ModelSystemType.TRUNKED:
                                    {
                                        EdacsGroupSetModel convSet = sysModel.SystemsSet as EdacsGroupSetModel;
                                        if (convSet != null)
                                        {
                                            bool conventionalFound = false;
                                            EdacsGroupModel conventional = this._selectedSysZoneChannelGroup as EdacsGroupModel;
                                            // The loop variable is typed, so each item is cast to
                                            // EdacsGroupModel as it is read.
                                            foreach (EdacsGroupModel item in convSet.ListOfChannelOrGroup)
                                            {
                                                if (item.Order == conventional.Order)
                                                {
                                                    this._selectedSysZoneChannelGroup = item;
                                                    conventionalFound = true;
                                                    conventional = (this._selectedSysZoneChannelGroup as EdacsGroupModel);
                                                    break;
                                                }
                                            }

                                            if (!conventionalFound || conventional == null)
                                            {
                                                this._selectedSysZoneChannelGroup = null;
                                                this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            this._selectedSysZoneChannelGroup = null;
                                            this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                            return;
                                        }
                                    }

                                    break;
                                case ModelSystemType.EASYS:
                                    {
                                        // Same steps, for EdacsIpGroupSetModel and
                                        // EdacsIpGroupModel.
                                        EdacsIpGroupSetModel convSet = sysModel.SystemsSet as EdacsIpGroupSetModel;
                                        if (convSet != null)
                                        {
                                            bool conventionalFound = false;
                                            EdacsIpGroupModel conventional = this._selectedSysZoneChannelGroup as EdacsIpGroupModel;
                                            foreach (var item in convSet.ListOfChannelOrGroup)
                                            {
                                                if (item.Order == conventional.Order)
                                                {
                                                    this._selectedSysZoneChannelGroup = item;
                                                    conventionalFound = true;
                                                    conventional = (this._selectedSysZoneChannelGroup as EdacsIpGroupModel);
                                                    break;
                                                }
                                            }

                                            if (!conventionalFound || conventional == null)
                                            {
                                                this._selectedSysZoneChannelGroup = null;
                                                this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            this._selectedSysZoneChannelGroup = null;
                                            this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                            return;
                                        }
                                    }

                                    break;
                            }
                        }
                        else
                        {
                            this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                            return;
                        }
                    }
                    else if (string.Equals(this._selectedPresetSysZoneType, "zone", StringComparison.OrdinalIgnoreCase) && this._selectedSysZone != null && this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID.IsXLPortable())
                    {
                        // In a zone, the channel must match a knob's SelectedChannel on RefID,
                        // Order and Name together, and that knob's SelectedSystem must exist and
                        // have a SystemsSet.
                        ZoneModel zoneModel = this._selectedSysZone as ZoneModel;
                        SystemModel sysModel = null;
                        if (this._selectedSysZoneChannelGroup != null)
                        {
                            foreach (ZoneKnobModel knob in zoneModel.KnobList)
                            {
                                if (knob.SelectedChannel != null &&
                                    knob.SelectedChannel.RefID == this.SelectedSysZoneChannelGroup.RefID &&
                                    this.SelectedSysZoneChannelGroup.Order == knob.SelectedChannel.Order &&
                                    this.SelectedSysZoneChannelGroup.Name == knob.SelectedChannel.Name)
                                {
                                    // The matching knob is given to RegisterEvent as both
                                    // arguments, with this check as the callback.
                                    this.RegisterEvent(knob, knob, this.ValidateSelectedSysZoneChannelGroup);
                                    sysModel = knob.SelectedSystem;
                                    break;
                                }
                            }

                            // If no knob matched, sysModel stays null, so a channel no longer on
                            // any knob is cleared with ZoneChannelGroupRequiredErrMsg.
                            if (sysModel == null || (sysModel != null && sysModel.SystemsSet == null))
                            {
                                this._selectedSysZoneChannelGroup = null;
                                this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ZoneChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                                return;
                            }
                        }
                        else
                        {
                            // With no channel chosen for the zone, the error is set and the
                            // selection stays null.
                            this.SetDataError("SelectedSysZoneChannelGroup", string.Format(Translate.Translate("ZoneChannelGroupRequiredErrMsg").ToString()), "SelectedSysZoneChannelGroup", ErrorHandlingForRadios.XL_Mobile, true, string.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates scan supervisory tone based on select opcode
        /// </summary>
        private void ValidateSupervisoryOptions()
        {
            // Without a personality or the supervisory options model, nothing is rerun.
            if (this.CurrentPersonalityModel != null)
            {
                // Get Supervisory options
                SupervisoryOptionsModel supervisoryOptionsModelObject = this.CurrentPersonalityModel.GetOption<SupervisoryOptionsModel>(ViewModelEnum.SupervisoryOptions);
                if (supervisoryOptionsModelObject != null)
                {
                    supervisoryOptionsModelObject.RunBusinessRule();
                }
            }
        }

        /// <summary>
        /// Assigns SelectedSysZone on ref.
        /// </summary>
        public void AssignSelectedSysZoneOnRefID()
        {
            if (this.CurrentPersonalityModel != null)
            {
                if (string.Equals(this._selectedPresetSysZoneType, "system", StringComparison.OrdinalIgnoreCase))
                {
                    // Takes the first system whose RefID equals the stored ref, or null if none
                    // does; for example, ref 7 with systems of RefID 3 and 7 picks the second.
                    var sys1 = this.CurrentPersonalityModel.SystemsList.Where(a => a.RefID == this._selectedSysZoneRef).ToList();
                    this._selectedSysZone = sys1.Count() > 0 ? sys1[0] as SystemModel : null;
                    // The resolved object goes to RegisterEvent with no previous value and is then
                    // validated.
                    this.RegisterEvent(this._selectedSysZone as DataElementModel, null, this.ValidateSelectedSysZone);
                    this.ValidateSelectedSysZone();
                }
                else if (string.Equals(this._selectedPresetSysZoneType, "zone", StringComparison.OrdinalIgnoreCase))
                {
                    // Same lookup among ZonesList for the zone type.
                    var sys2 = this.CurrentPersonalityModel.ZonesList.Where(a => a.RefID == this._selectedSysZoneRef).ToList();
                    this._selectedSysZone = sys2.Count() > 0 ? sys2[0] as ZoneModel : null;
                    this.RegisterEvent(this._selectedSysZone as DataElementModel, null, this.ValidateSelectedSysZone);
                    this.ValidateSelectedSysZone();
                }
            }
        }

        /// <summary>
        /// Assigns the ref on selected system/zone chan group
        /// </summary>
        public void AssignRefIdOnSelectedSysZoneChanGroup()
        {
            // Null gives 0; otherwise the channel's own RefID is copied.
            this._selectedSysZoneChannelGroupRef = this._selectedSysZoneChannelGroup == null ? 0 : this._selectedSysZoneChannelGroup.RefID;
        }

        /// <summary>
        /// Assigns Ref ID on SelectedSystem
        /// </summary>
        public void AssignRefIdOnSelectedSysZone()
        {
            // For a preset type that is neither system nor zone, the ref keeps its old value.
            if (string.Equals(this._selectedPresetSysZoneType, "system", StringComparison.OrdinalIgnoreCase))
            {
                this._selectedSysZoneRef = this._selectedSysZone == null ? 0 : (this._selectedSysZone as SystemModel).RefID;
            }
            else if (string.Equals(this._selectedPresetSysZoneType, "zone", StringComparison.OrdinalIgnoreCase))
            {
                this._selectedSysZoneRef = this._selectedSysZone == null ? 0 : (this._selectedSysZone as ZoneModel).RefID;
            }
        }

        /// <summary>
        /// Resolves the selected system/zone and channel/group from their reference IDs
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // The order matters: the channel lookup reads _selectedSysZone, so the system or zone
            // must be resolved first.
            this.AssignSelectedSysZoneOnRefID();
            this.AssignSelectedSysZoneChannelOnRefID();
        }

        /// <summary>
        /// Assigns SelectedSysZoneChannel on ref.
        /// </summary>
        public void AssignSelectedSysZoneChannelOnRefID()
        {
            // Without a personality or a chosen system/zone, nothing happens and the current
            // channel stays.
            if (this.CurrentPersonalityModel != null && this._selectedSysZone != null)
            {
                if (string.Equals(this._selectedPresetSysZoneType, "system", StringComparison.OrdinalIgnoreCase))
                {
                    // A system without a set leaves the channel selection untouched.
                    if ((this._selectedSysZone as SystemModel).SystemsSet != null)
                    {
                        // Takes the first set item with the stored RefID; no match yields null.
                        var sys1 = (this._selectedSysZone as SystemModel).SystemsSet.ListOfChannelOrGroup.Where(a => a.RefID == this._selectedSysZoneChannelGroupRef).ToList();
                        this._selectedSysZoneChannelGroup = sys1.Count() > 0 ? sys1[0] : null;
                        this.RegisterEvent(this._selectedSysZoneChannelGroup, null, this.ValidateSelectedSysZoneChannelGroup);
                        this.ValidateSelectedSysZoneChannelGroup();
                    }
                }
                else if (string.Equals(this._selectedPresetSysZoneType, "zone", StringComparison.OrdinalIgnoreCase))
                {
                    // For a zone, the channel comes from the first knob whose SelectedChannel has
                    // the stored RefID. A zone without knobs leaves the selection as it was.
                    if ((this._selectedSysZone as ZoneModel).KnobList.Any())
                    {
                        var sys1 = (this._selectedSysZone as ZoneModel).KnobList.Cast<ZoneKnobModel>().Where(a => a.SelectedChannel != null && a.SelectedChannel.RefID == this._selectedSysZoneChannelGroupRef).ToList();
                        this._selectedSysZoneChannelGroup = sys1.Count() > 0 ? sys1[0].SelectedChannel : null;
                        this.RegisterEvent(this._selectedSysZoneChannelGroup, null, this.ValidateSelectedSysZoneChannelGroup);
                        this.ValidateSelectedSysZoneChannelGroup();
                    }
                }
            }
        }

        /// <summary>
        /// Check if selected zone have only beon systems or not
        /// </summary>
        /// <returns>the value</returns>
        private bool isOnlyBeon()
        {
            // True only when the zone has knobs and no knob's SelectedSystem has a type other than
            // BEONSYS, where knobs without a system count as matching. For example, BEONSYS plus
            // an empty knob gives true, BEONSYS plus P25TRKSYS gives false, and no zone or no
            // knobs gives false.
            bool res = false;

            // The direct cast needs a ZoneModel; both callers test for the zone type before
            // calling this.
            if (this._selectedSysZone != null && ((ZoneModel)this._selectedSysZone).KnobList.Any())
            {
                return !(((ZoneModel)this._selectedSysZone).KnobList.Cast<ZoneKnobModel>().Any(a => a.SelectedSystem != null && a.SelectedSystem.Type != ModelSystemType.BEONSYS));
            }

            return res;
        }
        public override void RunBusinessRule()
        {
            // Base rules run first, then this model's checks. The system/zone check precedes the
            // channel check because it may clear the system or zone that the channel check reads.
            base.RunBusinessRule();

            this.ValidateOpcode();
            this.ValidateExtraData();
            this.ValidateDelay();
            this.ValidateSelectedSysZone();
            this.ValidateSelectedSysZoneChannelGroup();
        }

        public override void SetDefaultValues()
        {
            // Fields are written directly, so no validation or RegisterEvent runs while defaults
            // are set. Name, Names and the selections are not reset here.
            base.SetDefaultValues();
            this._selectedOpcode = ButtonFuncType.Disable_Button;
            this._delay = "0.0";
            this._extraData = "";
            // "System" matches the case-insensitive "system" tests, so a new button reads
            // _selectedSysZone as a SystemModel.
            this._selectedPresetSysZoneType = "System";
            this.IsModelupdated = false;
        }

        #endregion Functions

        #region User-Defined Functions

        ///<inheritdoc />
        public override string GetParentName()
        {
            // For an option button, the parent's ElementName is copied onto this model as a side
            // effect, and the parent's Name is returned.
            if (this._isOption)
            {
                this.ElementName = this.ParentModel.ElementName;
                return this.ParentModel.Name;
            }
            else
            {
                // A non-option button is named by the description of its Names value.
                return this.Names.GetDescriptionFromEnumValue();
            }
        }

        /// <summary>
        /// Run Business Rule on Radio Change
        /// </summary>
        public override void ActionOnRadioChange()
        {
            // Same checks as RunBusinessRule but without the base rules, and with ValidateDelay
            // before ValidateExtraData.
            this.ValidateOpcode();
            this.ValidateDelay();
            this.ValidateExtraData();
            this.ValidateSelectedSysZone();
            this.ValidateSelectedSysZoneChannelGroup();
        }

        #endregion User-Defined Functions
    }
} 
