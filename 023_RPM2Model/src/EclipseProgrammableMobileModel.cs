/*
 * Holds the settings of one mobile programmable button and revalidates them as they change. The
 * settings are its name, operation, delay, extra data, and a preset system or zone with a channel
 * or group. Property setters store a value and then call the matching Validate method. Each
 * Validate method does nothing without CurrentPersonalityModel; otherwise it first clears its
 * property's error and sets one only when a rule fails. The system/zone and channel/group
 * selections are kept both as object references and as integer RefIDs: setting a reference
 * recomputes its RefID, and setting a RefID looks the object up again in the personality.
 * SelectedPresetSysZoneType decides whether the selection is treated as a SystemModel or a
 * ZoneModel, so it must be set before the selections that depend on it.
 */
namespace RPM2_Model {
    using Jalvelin.PersonalityComparer.ModelComparer;
    using RPM2_Utilities;
    using static RPM2_Utilities.Translator;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Yaml.Serialization;

    /// <summary>
    /// Overrides SetDefaultValues, AssignReferenceOnID, RunBusinessRule, GetParentName and
    /// ActionOnRadioChange from ChildDataElementModel; the rest of the behaviour lives in the
    /// property setters and the Validate methods below.
    /// </summary>
    public class EclipseProgrammableMobileModel : ChildDataElementModel {
        #region data members

        /// <summary>
        /// The selected opcode.
        /// </summary>
        ButtonMobFuncType _selectedOpcode;

        /// <summary>
        /// The name.
        /// </summary>
        private ButtonNameMobType _name;

        /// <summary>
        /// The delay.
        /// </summary>
        private string _delay;

        /// <summary>
        /// The extra data.
        /// </summary>
        private string _extraData;

        /// <summary>
        /// The selected status message.
        /// </summary>
        private StatusMessageItemModel _selectedStatusMessage;

        /// <summary>
        /// The selected preset sys zone type.
        /// </summary>
        private string _selectedPresetSysZoneType;

        /// <summary>
        /// The selected sys zone.
        /// </summary>
        private object _selectedSysZone;

        /// <summary>
        /// The selected sys zone channel group.
        /// </summary>
        private ChildDataElementModel _selectedSysZoneChannelGroup;

        /// <summary>
        /// The selected sys zone ref.
        /// </summary>
        private int _selectedSysZoneRef;

        /// <summary>
        /// The selected sys zone channel group ref.
        /// </summary>
        private int _selectedSysZoneChannelGroupRef;

        /// <summary>
        /// The is option
        /// </summary>
        private bool _isOption;
        #endregion

        #region  constructor

        /// <summary>
        /// Initializes a new instance of the RPM2_Model.EclipseProgrammableMobileModel class.
        /// Default constructor.
        /// </summary>
        public EclipseProgrammableMobileModel() {
            // This path sets neither Name nor Names, and _isOption keeps its false default.
            // GetParentName therefore returns the description of Names rather than a parent's
            // name.
            this.ElementName = "Mobile Programmable Buttons Options";
            // Sets opcode NA, delay "0.0", empty extra data and the "System" preset type. The
            // preset type must be set before any member calls ToLower on it.
            this.SetDefaultValues();
        }

        /// <summary>
        /// initializes mobile programmable buttons.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        public EclipseProgrammableMobileModel(string element, string name) {
            this.ElementName = element;
            // Defaults are loaded first, so the explicit values assigned below are the ones that
            // remain.
            this.SetDefaultValues();
            this.Name = name;
            this.Names = ButtonNameMobType.MobileProgrammable01;
            // Going through the setter runs ValidateOpcode. At this point _isOption is still
            // false, and NA raises no error in any case.
            this.SelectedOpcode = ButtonMobFuncType.NA;
            // Marks the button as an option. GetParentName then reports the parent's name, and
            // SelectScan or PrioritySelectScan become errors in ValidateOpcode.
            this._isOption = true;
        }
        #endregion
        /// <summary>
        /// Within this class it is only reset to false in SetDefaultValues; nothing here sets it to
        /// true.
        /// </summary>
        public bool IsModelupdated { get; set; }



        /// <summary>
        /// The second CompareProperty argument numbers the properties across the class, from 1 for
        /// Name to 7 for Channel/Group.
        /// </summary>
        [CompareProperty("Operation", 2)]
        [Field(FieldName = "Operation", SupportedRadios = ErrorHandlingForRadios.XL200M)]
        public ButtonMobFuncType SelectedOpcode {
            get => this._selectedOpcode;

            set {
                // The comparison only guards the write. ValidateOpcode below runs even when the
                // same opcode is assigned again, so re-assigning refreshes its error.
                if(this._selectedOpcode != value) {
                    this._selectedOpcode = value;
                }
                
                // Only the opcode's own error is recomputed here. Delay, ExtraData and the
                // system/zone checks also depend on the opcode; they are refreshed by
                // RunBusinessRule, ActionOnRadioChange or their own setters.
                this.ValidateOpcode();
            }
        }

        [CompareProperty("Name", 1)]
        public ButtonNameMobType Names {
            get => this._name;

            set {
                // Stores the button name without any validation. GetParentName uses its
                // description when the button is not an option.
                if( this._name!=value) {
                    this._name = value;
                }

            }
        }

        [CompareProperty("Delay (seconds)", 3)]
        [Field(FieldName = "Delay", SupportedRadios = ErrorHandlingForRadios.XL200M)]
        [DefaultValue("0.0")]
        public string Delay {
            get => this._delay;

            set {
                // Unlike SelectedOpcode, validation runs only when the text actually changes, so
                // assigning the same delay does not refresh its error.
                if(this._delay != value) {
                    this._delay = value;
                    this.ValidateDelay();
                }
            }
        }

        [CompareProperty("Extra Data", 4)]
        [Field(FieldName = "Extra Data", SupportedRadios = ErrorHandlingForRadios.XL200M)]
        [DefaultValue("")]
        public string ExtraData {
            get => this._extraData;

            set {
                // Validation runs only on a real change. ValidateExtraData may itself clear
                // _extraData; it writes the field directly, so this setter is not re-entered.
                if(this._extraData != value) {
                    this._extraData = value;
                    this.ValidateExtraData();
                }
            }
        }

        public StatusMessageItemModel SelectedStatusMessage {
            get => this._selectedStatusMessage;

            set {
                // RegisterEvent receives the new item, the previous item and ValidateExtraData
                // before the field is replaced, so it still sees the old selection. No validation
                // runs directly here; ValidateExtraData later reads this field to match the
                // selection by Id.
                this.RegisterEvent(value, this._selectedStatusMessage, this.ValidateExtraData);
                if(this._selectedStatusMessage != value) {
                    this._selectedStatusMessage = value;
                }
            }
        }

        /// <summary>
        /// Marked never to be YAML-serialised. The integer SelectedSysZoneRef, kept in step by
        /// AssignRefIdOnSelectedSysZone, is the form that AssignSelectedSysZoneOnRefID can resolve
        /// back into this object.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "System/Zone", SupportedRadios = ErrorHandlingForRadios.XG75M | ErrorHandlingForRadios.XG50P | ErrorHandlingForRadios.XL200M)]
        [CompareProperty("System/Zone", 5, true, "Name")]
        public object SelectedSysZone {
            get => this._selectedSysZone;

            set {
                this._selectedSysZone = value;
                // The cast follows the preset type, so a value must match
                // SelectedPresetSysZoneType. For example, a ZoneModel assigned while the type is
                // "System" fails the SystemModel cast. Set the preset type first; null passes
                // either cast.
                if(this._selectedPresetSysZoneType.ToLower() == "system") {
                    this.RegisterEvent((SystemModel)value, (SystemModel)this._selectedSysZone, this.ValidateSelectedSysZone);
                }
                else {
                    this.RegisterEvent((ZoneModel)value, (ZoneModel)this._selectedSysZone, this.ValidateSelectedSysZone);
                }

                // Keeps SelectedSysZoneRef in step with the new object before validation runs.
                this.AssignRefIdOnSelectedSysZone();
                // For Selector or Rotate, validation can drop a system or zone missing from the
                // personality's lists. It also clears SelectedSysZoneChannelGroup when no valid
                // selection remains.
                this.ValidateSelectedSysZone();
            }
        }

        public int SelectedSysZoneRef {
            get => this._selectedSysZoneRef;

            set {
                // Stores the RefID, then resolves it back to an object from the personality's
                // SystemsList or ZonesList according to the preset type.
                this._selectedSysZoneRef = value;
                this.AssignSelectedSysZoneOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Channel/Group", SupportedRadios = ErrorHandlingForRadios.XG75M | ErrorHandlingForRadios.XG50P | ErrorHandlingForRadios.XL200M)]
        public ChildDataElementModel SelectedSysZoneChannelGroup {
            get => this._selectedSysZoneChannelGroup;

            set {
                // RegisterEvent gets the new value, the old value and the channel/group validator
                // before the field is overwritten.
                this.RegisterEvent(value, this._selectedSysZoneChannelGroup, this.ValidateSelectedSysZoneChannelGroup);
                this._selectedSysZoneChannelGroup = value;
                // Keeps SelectedSysZoneChannelGroupRef in step; a null selection becomes RefID 0.
                this.AssignRefIdOnSelectedSysZoneChanGroup();
                // With a "system" type the channel/group is always validated. With a "zone" type
                // it is validated unless isOnlyBeon is true: knobs with BEONSYS and BEONSYS skip
                // validation, while BEONSYS and CONVENTIONAL validate. Any other preset type never
                // validates here.
                if(this._selectedPresetSysZoneType.ToLower() == "system" || (this._selectedPresetSysZoneType.ToLower() == "zone" && !this.isOnlyBeon())) {
                    this.ValidateSelectedSysZoneChannelGroup();
                }
            }
        }

        public int SelectedSysZoneChannelGroupRef {
            get => this._selectedSysZoneChannelGroupRef;

            set {
                this._selectedSysZoneChannelGroupRef = value;
                // Resolves the RefID into an object inside the current system's set or among the
                // current zone's knob channels. The system or zone therefore has to be resolved
                // first.
                this.AssignSelectedSysZoneChannelOnRefID();
            }
        }

        [CompareProperty("Channel/Group", 7, true)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedSysZoneChannelGroupName {
            get {
                // Joins Order and Name with a space; for example, Order 3 and Name "Dispatch" give
                // "3 Dispatch". No selection gives an empty string.
                if(this._selectedSysZoneChannelGroup != null) {
                    return this._selectedSysZoneChannelGroup.Order + " " + this._selectedSysZoneChannelGroup.Name;
                }
                return string.Empty;
            }
        }

        [CompareProperty("Preset System/Zone", 6, true)]
        [DefaultValue("System")]
        public string SelectedPresetSysZoneType {
            get => this._selectedPresetSysZoneType;

            set {
                // Switching between system and zone drops both selections, since a SystemModel
                // kept under "Zone" would fail the casts elsewhere. The fields are cleared
                // directly, bypassing the setters, so no RegisterEvent call or RefID update
                // happens here.
                if(this._selectedPresetSysZoneType != value) {
                    this._selectedSysZone = null;
                    this._selectedSysZoneChannelGroup = null;
                }

                this._selectedPresetSysZoneType = value;
                // The system/zone is revalidated first, because that check may clear the
                // channel/group before the channel/group check below.
                this.ValidateSelectedSysZone();
                // Uses the same condition as the SelectedSysZoneChannelGroup setter: always for
                // "system", and for "zone" only when isOnlyBeon is false.
                if(this._selectedPresetSysZoneType.ToLower() == "system" || (this._selectedPresetSysZoneType.ToLower() == "zone" && !this.isOnlyBeon())) {
                    this.ValidateSelectedSysZoneChannelGroup();
                }
            }
        }

        public bool IsOption {
            get {
                return this._isOption;
            }

            set {
                // Plain flag; changing it does not re-run ValidateOpcode, although that check
                // depends on it.
                this._isOption = value;
            }
        }

        /// <summary>
        /// The set default values for system.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        public void SetDefaultValuesForSystem(string element, string name) {
            // Makes the same assignments as the two-argument constructor but without
            // SetDefaultValues. Delay, extra data and the preset type keep their current values.
            this.ElementName = element;
            this.Name = name;
            this.Names = ButtonNameMobType.MobileProgrammable01;
            this.SelectedOpcode = ButtonMobFuncType.NA;
            this._isOption = true;
        }

        #region Validations
        /// <summary>
        /// Validates the delay.
        /// </summary>
        public void ValidateDelay() {
            // Without a personality model the method does nothing, and any earlier Delay error
            // stays in place.
            if(this.CurrentPersonalityModel != null) {
                // Clearing first means a corrected value loses its old error even when no new one
                // is set.
                this.RemoveError(nameof(this.Delay));


                // A null or empty delay always passes.
                if (!string.IsNullOrEmpty(this._delay)) {
                    // The range is enforced only on XL mobile radios and only when the opcode is
                    // not Backlight.
                    if (CommonFunctionalities.IsXLMobile(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && this._selectedOpcode != ButtonMobFuncType.Backlight) {

                        // Accepts 0.0 through 10.0 inclusive: "2.5" and "10" pass, while "10.5",
                        // "-1" and "abc" fail. double.TryParse without a culture argument parses
                        // with the current culture.
                        if(!double.TryParse(this._delay, out double delayVal) || delayVal < 0.0 || delayVal > 10.0) {
                            this.SetDataError(nameof(this.Delay), string.Format(Translate.Translate("DelayTimeoutRange").ToString()), "grdMobButtons", ErrorHandlingForRadios.XL200M);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The validate function type.
        /// </summary>
        private void ValidateOpcode() {
            // Without a personality model the opcode keeps whatever error it had.
            if(this.CurrentPersonalityModel != null) {
                this.RemoveError(nameof(this.SelectedOpcode));
                // Opcode errors apply only to XL mobile radios; on other radios the error is just
                // cleared.
                if(CommonFunctionalities.IsXLMobile(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) {
                    // Flashlight Mode and Flip Top Display Orientation always raise the error,
                    // with the feature name inserted into the translated message.
                    if(this.SelectedOpcode == ButtonMobFuncType.FlashlightMode) {
                        this.SetDataError(nameof(this.SelectedOpcode), string.Format(Translate.Translate("PositionFormatErrMsgHideXL200M").ToString(), "Flashlight Mode"), "grdMobButtons", ErrorHandlingForRadios.XL200M);
                    }
                    else if(this.SelectedOpcode == ButtonMobFuncType.FlipTopDisplayOrientation) {
                        this.SetDataError(nameof(this.SelectedOpcode), string.Format(Translate.Translate("PositionFormatErrMsgHideXL200M").ToString(), "Flip Top Display Orientation"), "grdMobButtons", ErrorHandlingForRadios.XL200M);
                    }
                    else if(this.SelectedOpcode == ButtonMobFuncType.SelectScan || this.SelectedOpcode == ButtonMobFuncType.PrioritySelectScan) {
                        // SelectScan and PrioritySelectScan are errors only for option buttons,
                        // that is when _isOption is true.
                        if(this._isOption) {
                            this.SetDataError(nameof(this.SelectedOpcode), Translate.Translate("OptionOpcodeError").ToString(), nameof(this.SelectedOpcode));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The validate extra data.
        /// </summary>
        public void ValidateExtraData() {
            if(this.CurrentPersonalityModel != null) {
                // The error is cleared first, so each pass reports at most the errors found in
                // this pass.
                this.RemoveError(nameof(this.ExtraData));

                // All extra-data rules apply only to XL mobile radios.
                if(CommonFunctionalities.IsXLMobile(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) {
                    // The Status list of this option holds both statuses (IsStatus true) and
                    // messages (IsStatus false), which the lookups below tell apart.
                    StatusMessageModel statusMessageModel =
                        this.CurrentPersonalityModel.GetOption<StatusMessageModel>(ViewModelEnum.OptionsStatusMessage);

                    // The selection is checked against the list only when both the option and a
                    // selected item exist. Otherwise the else branch below checks only that text
                    // is present.
                    if(statusMessageModel != null && this._selectedStatusMessage != null) {
                        if(this.SelectedOpcode == ButtonMobFuncType.SendRadioStatus) {
                            // Finds a status entry with the selected item's Id; a message with the
                            // same Id does not count.
                            StatusMessageItemModel radioSatusModel = statusMessageModel.Status.Cast<StatusMessageItemModel>().Where(a => a.IsStatus && a.Id == this._selectedStatusMessage.Id).FirstOrDefault();
                            // Empty text is reported first; a stale selection is cleared only when
                            // text is present.
                            if(string.IsNullOrEmpty(this._extraData)) {
                                this.SetDataError(nameof(this.ExtraData), string.Format(Translate.Translate("SelectStsMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL200M, true);
                            }
                            else if(radioSatusModel == null) {
                                // The selected Id no longer exists as a status, so both the
                                // selection and the text are dropped. The fields are written
                                // directly, so neither setter re-enters validation.
                                this._selectedStatusMessage = null;
                                this._extraData = string.Empty;
                                this.SetDataError(nameof(this.ExtraData), string.Format(Translate.Translate("SelectStsMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL200M, true);
                            }
                        }

                        if(this.SelectedOpcode == ButtonMobFuncType.Message) {
                            // Mirrors the status case for messages: only non-status entries with
                            // the selected Id match.
                            StatusMessageItemModel radioSatusModel = statusMessageModel.Status.Cast<StatusMessageItemModel>().Where(a => !a.IsStatus && a.Id == this._selectedStatusMessage.Id).FirstOrDefault();
                            // The message's own error takes priority over the empty-text and
                            // missing-entry checks.
                            if(radioSatusModel != null && radioSatusModel.HasError) {
                                this.SetDataError(nameof(this.ExtraData), string.Format(Translate.Translate("MessageErrMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL200M, true);
                            }
                            else if(string.IsNullOrEmpty(this._extraData)) {
                                this.SetDataError(nameof(this.ExtraData), string.Format(Translate.Translate("SelectStsMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL200M, true);
                            }
                            else if(radioSatusModel == null) {
                                this._selectedStatusMessage = null;
                                this._extraData = string.Empty;
                                this.SetDataError(nameof(this.ExtraData), string.Format(Translate.Translate("SelectStsMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL200M, true);
                            }
                        }

                    }
                    else if(this.SelectedOpcode == ButtonMobFuncType.SendRadioStatus || this.SelectedOpcode == ButtonMobFuncType.Message) {
                        if(string.IsNullOrEmpty(this._extraData)) {
                            this.SetDataError(nameof(this.ExtraData), string.Format(Translate.Translate("SelectStsMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL200M, true);
                        }
                    }

                    // Runs independently of the status checks. ChangeProfile needs 1 to 20
                    // characters; a 21-character profile name fails with the max-limit message.
                    if(this.SelectedOpcode == ButtonMobFuncType.ChangeProfile) {
                        if(string.IsNullOrEmpty(this._extraData)) {
                            this.SetDataError(nameof(this.ExtraData), string.Format(Translate.Translate("ExtraDataProfileMsg").ToString()), "ExtraData", ErrorHandlingForRadios.XL200M, true);
                        }
                        else if(this._extraData.Length > 20) {
						   this.SetDataError(nameof(this.ExtraData), string.Format(Translate.Translate("ExtraDataProfileMsgforMaxLimit").ToString()), "ExtraData", ErrorHandlingForRadios.XL200M, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the selected sys zone.
        /// </summary>
        public void ValidateSelectedSysZone() {
            if(this.CurrentPersonalityModel != null) {
                // The error is cleared up front, so opcodes other than Selector and Rotate end
                // with no System/Zone error.
                this.RemoveError(nameof(this.SelectedSysZone));

                if (this.SelectedOpcode == ButtonMobFuncType.Selector ||
                    this.SelectedOpcode == ButtonMobFuncType.Rotate) 
                {
                    // Only the exact texts "system" and "zone" are checked, case-insensitively;
                    // any other preset type leaves the selection unchecked.
                    if(this._selectedPresetSysZoneType.ToLower() == "system") {
                        SystemModel systemModel = this._selectedSysZone as SystemModel;

                        // A system that is no longer in the personality's SystemsList is dropped.
                        // RegisterEvent is called with null as the new value and the old model as
                        // the previous one.
                        if(systemModel != null && !this.CurrentPersonalityModel.SystemsList.Contains(systemModel)) {
                            this.RegisterEvent(null, systemModel, this.ValidateSelectedSysZone);
                            this._selectedSysZone = null;
                            // Re-reading the now-null field makes systemModel null, so the
                            // missing-system block below runs.
                            systemModel = this._selectedSysZone as SystemModel;
                        }


                        if(systemModel == null) {
                            // Going through the setter also resets the RefID to 0 and re-runs the
                            // channel/group check.
                            this.SelectedSysZoneChannelGroup = null;
                            // Rotate may have no system and only loses its channel/group; Selector
                            // also gets the required error.
                            if(this.SelectedOpcode != ButtonMobFuncType.Rotate) {
                                this.SetDataError(nameof(this.SelectedSysZone), Translate.Translate("SysReqErrMsg").ToString(), nameof(this.SelectedSysZone), ErrorHandlingForRadios.XL200M, true);
                            }
                        }

                    
                    }
                    else if(this._selectedPresetSysZoneType.ToLower() == "zone") {
                        ZoneModel zoneModel = this._selectedSysZone as ZoneModel;

                        // Uses the same rule as for systems: a zone missing from ZonesList is
                        // dropped and handed to RegisterEvent as the previous value.
                        if(zoneModel != null && !this.CurrentPersonalityModel.ZonesList.Contains(zoneModel)) {
                            this.RegisterEvent(null, zoneModel, this.ValidateSelectedSysZone);
                            this._selectedSysZone = null;
                            zoneModel = this._selectedSysZone as ZoneModel;
                        }

                        // A missing zone clears the channel/group; only Selector reports the
                        // required error.
                        if(zoneModel == null) {
                            this.SelectedSysZoneChannelGroup = null;
                            if(this.SelectedOpcode != ButtonMobFuncType.Rotate) {
                                this.SetDataError(nameof(this.SelectedSysZone), Translate.Translate("ZoneReqErrMsg").ToString(), nameof(this.SelectedSysZone), ErrorHandlingForRadios.XL200M, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the selected sys zone channel group.
        /// </summary>
        public void ValidateSelectedSysZoneChannelGroup() {
            if(this.CurrentPersonalityModel != null) {
                // Cleared first; only Selector and Rotate can get a new channel/group error below.
                this.RemoveError(nameof(this.SelectedSysZoneChannelGroup));
                if (this.SelectedOpcode == ButtonMobFuncType.Selector ||
                      this.SelectedOpcode == ButtonMobFuncType.Rotate) {
                    if(this._selectedPresetSysZoneType.ToLower() == "system") {
                        // BeOn and MCPTT systems are recognised by their full type name and
                        // skipped, so they never get a channel/group error. A null system skips
                        // every check here.
                        if(this._selectedSysZone != null && (this._selectedSysZone as SystemModel).GetType().ToString() != "RPM2_Model.BeOnSystemModel" &&
                           (this._selectedSysZone as SystemModel).GetType().ToString() != "RPM2_Model.MCPTTSystemModel") {
                            SystemModel systemModel = this._selectedSysZone as SystemModel;
                            // A channel/group that is not in the system's set is dropped. When the
                            // system has no set, the current selection is kept for the checks
                            // below.
                            if(systemModel.SystemsSet != null && !systemModel.SystemsSet.ListOfChannelOrGroup.Contains(this._selectedSysZoneChannelGroup)) {
                                this.RegisterEvent(null, this._selectedSysZoneChannelGroup, this.ValidateSelectedSysZoneChannelGroup);
                                this._selectedSysZoneChannelGroup = null;
                            }

                            // A hidden system or an empty selection falls through to the
                            // ChannelGroupRequired error in the else branch at the end.
                            if(!systemModel.IsHidden && this._selectedSysZoneChannelGroup != null) {
                                // Each system type follows one pattern. The set is cast to its
                                // concrete type, the member with the selection's Order is found,
                                // and the selection is rebound to that instance. ChannelErr is
                                // reported if that member has an error. If nothing matched or the
                                // set has another type, the selection is cleared with
                                // ChannelGroupRequired. Other system types get no further check.
                                if(systemModel.Type == ModelSystemType.CONVENTIONAL) {
                                    ConvSetModel convSetModel = (ConvSetModel)systemModel.SystemsSet;
                                    if(convSetModel != null) {
                                        bool matchfound = false;
                                        ConvChannelModel convChannelModel = this._selectedSysZoneChannelGroup as ConvChannelModel;
                                        // Matching is by Order, not by reference: a saved channel
                                        // with Order 5 becomes whichever channel in the set now
                                        // has Order 5.
                                        foreach(ConvChannelModel channel in convSetModel.ListOfChannelOrGroup) {
                                            if(channel.Order == convChannelModel.Order) {
                                                this._selectedSysZoneChannelGroup = channel;
                                                matchfound = true;
                                                convChannelModel = this._selectedSysZoneChannelGroup as ConvChannelModel;
                                                break;
                                            }
                                        }

                                        if(matchfound && convChannelModel != null) {
                                            if(convChannelModel.HasError) {
                                                this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                            }
                                        }
                                        else {
                                            this._selectedSysZoneChannelGroup = null;
                                            this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                        }
                                    }
                                    else {
                                        this._selectedSysZoneChannelGroup = null;
                                        this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                    }
                                }
                                else if(systemModel.Type == ModelSystemType.P25CONVSYS) {
                                    // P25 conventional systems use the same Order match over
                                    // P25ConvChannelModel; `as` turns a set of another type into
                                    // null, which leads to the required error.
                                    P25ConvSetModel p25CSetModel = systemModel.SystemsSet as P25ConvSetModel;
                                    if(p25CSetModel != null) {
                                        bool matchfound = false;
                                        P25ConvChannelModel convChannelModel = this._selectedSysZoneChannelGroup as P25ConvChannelModel;
                                        foreach(P25ConvChannelModel channel in p25CSetModel.ListOfChannelOrGroup) {
                                            if(channel.Order == convChannelModel.Order) {
                                                this._selectedSysZoneChannelGroup = channel;
                                                matchfound = true;
                                                convChannelModel = this._selectedSysZoneChannelGroup as P25ConvChannelModel;
                                                break;
                                            }
                                        }

                                        if(matchfound && convChannelModel != null) {
                                            if(convChannelModel.HasError) {
                                                this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                            }
                                        }
                                        else {
                                            this._selectedSysZoneChannelGroup = null;
                                            this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                        }
                                    }
                                    else {
                                        this._selectedSysZoneChannelGroup = null;
                                        this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                    }
                                }
                                else if(systemModel.Type == ModelSystemType.P25TRKSYS) {
                                    // P25 trunked systems match P25GroupModel members by Order.
                                    P25GroupSetModel p25GSetModel = systemModel.SystemsSet as P25GroupSetModel;
                                    if(p25GSetModel != null) {
                                        bool matchfound = false;
                                        P25GroupModel groupModel = this._selectedSysZoneChannelGroup as P25GroupModel;
                                        foreach(P25GroupModel group in p25GSetModel.ListOfChannelOrGroup) {
                                            if(group.Order == groupModel.Order) {
                                                this._selectedSysZoneChannelGroup = group;
                                                matchfound = true;
                                                groupModel = this._selectedSysZoneChannelGroup as P25GroupModel;
                                                break;
                                            }
                                        }

                                        if(matchfound && groupModel != null) {
                                            if(groupModel.HasError) {
                                                this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                            }
                                        }
                                        else {
                                            this._selectedSysZoneChannelGroup = null;
                                            this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                        }
                                    }
                                    else {
                                        this._selectedSysZoneChannelGroup = null;
                                        this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                    }
                                }
                                else if(systemModel.Type == ModelSystemType.TRUNKED) {
                                    // Trunked systems match EdacsGroupModel members of an
                                    // EdacsGroupSetModel by Order.
                                    EdacsGroupSetModel edacsGSetModel = systemModel.SystemsSet as EdacsGroupSetModel;

                                    if(edacsGSetModel != null) {
                                        bool matchfound = false;
                                        EdacsGroupModel groupModel = this._selectedSysZoneChannelGroup as EdacsGroupModel;
                                        foreach(EdacsGroupModel group in edacsGSetModel.ListOfChannelOrGroup) {
                                            if(group.Order == groupModel.Order) {
                                                this._selectedSysZoneChannelGroup = group;
                                                matchfound = true;
                                                groupModel = this._selectedSysZoneChannelGroup as EdacsGroupModel;
                                                break;
                                            }
                                        }

                                        if(matchfound && groupModel != null) {
                                            if(groupModel.HasError) {
                                                this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                            }
                                        }
                                        else {
                                            this._selectedSysZoneChannelGroup = null;
                                            this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                        }
                                    }
                                    else {
                                        this._selectedSysZoneChannelGroup = null;
                                        this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                    }
                                }
                                else if(systemModel.Type == ModelSystemType.EASYS) {
                                    // EDACS IP groups also need a non-empty Name, so an unnamed
                                    // slot with the right Order does not count as a match.
                                    EdacsIpGroupSetModel eIPSetModel = systemModel.SystemsSet as EdacsIpGroupSetModel;

                                    if(eIPSetModel != null) {
                                        bool matchfound = false;
                                        EdacsIpGroupModel groupModel = this._selectedSysZoneChannelGroup as EdacsIpGroupModel;
                                        foreach(EdacsIpGroupModel group in eIPSetModel.ListOfChannelOrGroup) {
                                            if(group.Order == groupModel.Order && !string.IsNullOrEmpty(group.Name)) {
                                                this._selectedSysZoneChannelGroup = group;
                                                matchfound = true;
                                                groupModel = this._selectedSysZoneChannelGroup as EdacsIpGroupModel;
                                                break;
                                            }
                                        }

                                        if(matchfound && groupModel != null) {
                                            if(groupModel.HasError) {
                                                this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                            }
                                        }
                                        else {
                                            this._selectedSysZoneChannelGroup = null;
                                            this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                        }
                                    }
                                    else {
                                        this._selectedSysZoneChannelGroup = null;
                                        this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                                    }
                                }
                            }
                            else {
                                this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                            }
                        }
                    }
                    else if(this._selectedPresetSysZoneType.ToLower() == "zone" && this._selectedSysZone != null) {
                        ZoneModel zoneModel = this._selectedSysZone as ZoneModel;

                        SystemModel systemModel = null;

                        if(this._selectedSysZoneChannelGroup != null) {
                            foreach(ZoneKnobModel zoneKnobModel in zoneModel.KnobList) {
                                if(zoneKnobModel.SelectedChannel != null && zoneKnobModel.SelectedChannel.RefID == this.SelectedSysZoneChannelGroup.RefID
            && this.SelectedSysZoneChannelGroup.Order == zoneKnobModel.SelectedChannel.Order && this.SelectedSysZoneChannelGroup.Name == zoneKnobModel.SelectedChannel.Name) {
                                    // The first matching knob is passed to RegisterEvent with this
                                    // validator, and its system is kept for the check below.
                                    this.RegisterEvent(zoneKnobModel, null, this.ValidateSelectedSysZoneChannelGroup);
                                    systemModel = zoneKnobModel.SelectedSystem;
                                    break;
                                }
                            }

                            // No matching knob, or a matching knob whose system has no set, clears
                            // the selection with the zone-specific required message.
                            if(systemModel == null || (systemModel != null && systemModel.SystemsSet == null)) {
                                this._selectedSysZoneChannelGroup = null;
                                this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ZoneChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                            }
                            else if(this._selectedSysZoneChannelGroup.HasError) {
                                this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ChannelErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                            }
                        }
                        else {
                            // Unlike the system path, a missing channel/group in zone mode is an
                            // error for Rotate as well as Selector.
                            this.SetDataError(nameof(this.SelectedSysZoneChannelGroup), string.Format(Translate.Translate("ZoneChannelGroupRequiredErrMsg").ToString()), nameof(this.SelectedSysZoneChannelGroup), ErrorHandlingForRadios.XL200M, true);
                        }
                    }
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The assign selected sys zone on ref id.
        /// </summary>
        public void AssignSelectedSysZoneOnRefID() {
            // Without a personality model the stored RefID is left unresolved; AssignReferenceOnID
            // can resolve it later.
            if(this.CurrentPersonalityModel != null) {
                if(this._selectedPresetSysZoneType.ToLower() == "system") {
                    // Always refer to the model to assign the reference
                    List<DataElementModel> systemsList = this.CurrentPersonalityModel.SystemsList.Where(a => a.RefID == this._selectedSysZoneRef).ToList();
                    // The first system with the RefID is taken; an unmatched RefID yields null,
                    // which ValidateSelectedSysZone reports for Selector.
                    this._selectedSysZone = systemsList.Count() > 0 ? systemsList[0] as SystemModel : null;
                    // RegisterEvent gets the resolved object with null as the previous value, then
                    // validation runs on the new selection.
                    this.RegisterEvent(this._selectedSysZone as DataElementModel, null, this.ValidateSelectedSysZone);
                    this.ValidateSelectedSysZone();
                }
                else if(this._selectedPresetSysZoneType.ToLower() == "zone") {
                    // Resolves zones the same way from ZonesList; the first zone with the RefID
                    // wins.
                    List<DataElementModel> zonesList = this.CurrentPersonalityModel.ZonesList.Where(a => a.RefID == this._selectedSysZoneRef).ToList();
                    this._selectedSysZone = zonesList.Count() > 0 ? zonesList[0] as ZoneModel : null;
                    this.RegisterEvent(this._selectedSysZone as DataElementModel, null, this.ValidateSelectedSysZone);
                    this.ValidateSelectedSysZone();
                }
            }
        }

        /// <summary>
        /// The assign RefID on sys zone channel group.
        /// </summary>
        public void AssignRefIdOnSelectedSysZoneChanGroup() {
            // A null channel/group is stored as RefID 0.
            this._selectedSysZoneChannelGroupRef = this._selectedSysZoneChannelGroup == null ? 0 : this._selectedSysZoneChannelGroup.RefID;
        }

        /// <summary>
        /// The assign RefID on sys zone.
        /// </summary>
        public void AssignRefIdOnSelectedSysZone() {
            // The RefID is read through the type that the preset type names; any other preset type
            // leaves the stored RefID unchanged.
            if(this._selectedPresetSysZoneType.ToLower() == "system") {
                this._selectedSysZoneRef = this._selectedSysZone == null ? 0 : (this._selectedSysZone as SystemModel).RefID;
            }
            else if(this._selectedPresetSysZoneType.ToLower() == "zone") {
                this._selectedSysZoneRef = this._selectedSysZone == null ? 0 : (this._selectedSysZone as ZoneModel).RefID;
            }
        }

        /// <summary>
        /// The Ref Id on Assign.
        /// </summary>
        public override void AssignReferenceOnID() {
            // The system/zone is resolved before the channel/group, because the channel lookup
            // searches inside the resolved system's set or zone's knobs.
            this.AssignSelectedSysZoneOnRefID();
            this.AssignSelectedSysZoneChannelOnRefID();
        }

        /// <summary>
        /// The assign selected sys zone channel on ref id.
        /// </summary>
        public void AssignSelectedSysZoneChannelOnRefID() {
            if(this.CurrentPersonalityModel != null) {
                // Without a resolved system or zone there is nowhere to search, so the
                // channel/group is left as it was.
                if(this._selectedSysZone != null) {
                    if (this._selectedPresetSysZoneType.ToLower() == "system") {
                        SystemModel systemModel = this._selectedSysZone as SystemModel;

                        // A system without a set keeps its previous channel/group selection
                        // unchanged.
                        if(systemModel.SystemsSet != null) {
                            // The first member of the set with the stored RefID wins; no match
                            // gives null, which validation then reports.
                            List<ChildDataElementModel> groupSetList = systemModel.SystemsSet.ListOfChannelOrGroup.Where(a => a.RefID == this._selectedSysZoneChannelGroupRef).ToList();
                            this._selectedSysZoneChannelGroup = groupSetList.Count() > 0 ? groupSetList[0] : null;
                            this.RegisterEvent(
                                this._selectedSysZoneChannelGroup,
                                null,
                                this.ValidateSelectedSysZoneChannelGroup);
                            this.ValidateSelectedSysZoneChannelGroup();
                        }
                    }
                    else if(this._selectedPresetSysZoneType.ToLower() == "zone" && this._selectedSysZone != null) {
                        ZoneModel zoneModel = this._selectedSysZone as ZoneModel;
                        // A zone with no knobs leaves the selection as it was.
                        if(zoneModel.KnobList.Any()) {
                            // Knobs without a channel are skipped; the first knob whose
                            // SelectedChannel carries the RefID supplies the selection.
                            List<ZoneKnobModel> group = zoneModel.KnobList.Cast<ZoneKnobModel>().Where(a => a.SelectedChannel !=null && a.SelectedChannel.RefID == this._selectedSysZoneChannelGroupRef).ToList();
                            this._selectedSysZoneChannelGroup = group.Count() > 0 ? group[0].SelectedChannel : null;
                            this.RegisterEvent(
                                this._selectedSysZoneChannelGroup,
                                null,
                                this.ValidateSelectedSysZoneChannelGroup);
                            this.ValidateSelectedSysZoneChannelGroup();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the zone has knobs and none of them has a system other than
        /// BEONSYS; knobs with no system count as BeOn. Knobs with BEONSYS and null give true,
        /// adding a CONVENTIONAL knob gives false, and no zone or no knobs gives false.
        /// </summary>
        private bool isOnlyBeon() {
            bool returnValue = false;
            if(this._selectedSysZone != null && ((ZoneModel)this._selectedSysZone).KnobList.Any()) {
                return !((ZoneModel)this._selectedSysZone).KnobList.Cast<ZoneKnobModel>().Any(a => a.SelectedSystem != null && a.SelectedSystem.Type != ModelSystemType.BEONSYS);
            }

            return returnValue;
        }

        /// <summary>
        /// The run business rule.
        /// </summary>
        public override void RunBusinessRule() {
            // Base rules run first, then each validator. The system/zone check comes before the
            // channel/group check, because it may clear the channel/group, which is then reported
            // as required.
            base.RunBusinessRule();
            this.ValidateExtraData();
            this.ValidateDelay();
            this.ValidateOpcode();
            this.ValidateSelectedSysZone();
            this.ValidateSelectedSysZoneChannelGroup();
        }

        /// <summary>
        /// The set default values.
        /// </summary>
        public override void SetDefaultValues() {
            base.SetDefaultValues();
            // Fields are written directly, so none of the validators run while defaults are
            // applied.
            this._selectedOpcode = ButtonMobFuncType.NA;
            this._delay = "0.0";
            this._extraData = "";
            // The preset type must not be null, because many members call ToLower on it.
            this._selectedPresetSysZoneType = "System";
            this.IsModelupdated = false;
        }

        public override string GetParentName() {
            // For an option button, this getter also overwrites ElementName with the parent's
            // element name, and it needs ParentModel to be set.
            if(this._isOption) {
                this.ElementName = this.ParentModel.ElementName;
                return this.ParentModel.Name;
            }
            else {
                // For a non-option button the parent name is the description of the Names enum
                // value.
                return this.Names.GetDescriptionFromEnumValue();
            }
        }

        /// <summary>
        /// Run Business Rules on Radio Change
        /// </summary>
        public override void ActionOnRadioChange() {
            // Reruns the same validators as RunBusinessRule but without the base rules, and with
            // ExtraData after Delay and Opcode. The delay, opcode and extra-data checks depend on
            // IsXLMobile for the active radio, so their errors can appear or vanish when the radio
            // changes.
            this.ValidateDelay();
            this.ValidateOpcode();
            this.ValidateExtraData();
            this.ValidateSelectedSysZone();
            this.ValidateSelectedSysZoneChannelGroup();
        }
        #endregion
    }
}
