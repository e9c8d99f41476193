/*
 * Wraps one EclipseProgrammableModel so a view can pick a button function (opcode) and then edit
 * the values that function uses: extra data from a status message or profile text, a delay, and a
 * preset system or zone with one of its channels or groups. Most properties read and write the
 * model directly. Their setters keep the Is…Enabled flags in step and raise change notifications,
 * with _validationflag choosing between NotifyOfPropertyChange and RaisePropertyChanged. The
 * SelectedOpcode setter is the hub: it checks the value against OpcodeList, resets dependent
 * values, runs the model's validation and refreshes dependent lists. Selections cascade from
 * preset type to SysZoneList, SelectedSysZone, SysZoneChannelGroupListData,
 * SelectedSysZoneChannelGroup and SelectedChannelName. Each upstream change clears or re-raises
 * the values below it, and every list is rebuilt on each read.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// ViewModel class for a programmable button.
    /// </summary>
    [DefaultMember("Item")]
    public class EclipseProgrammableButton : ErrorModelBase, IHandle<StatusMessageOptionViewModel>
    {
        #region Variable Declaration

        /// <summary>
        /// Flag to handle the validation flag
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _validationflag = false;


        /// <summary>
        /// Flag to handle the validation flag
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _validationflag2 = false;
        private ButtonNameType _name;
        private ObservableCollection<ButtonFuncType> _opcodeList;
        private ButtonFuncType _selectedOpcode;
        /// <summary>
        /// Timeout lives only in this field, not in the model; the default constructor starts it at
        /// "0.00".
        /// </summary>
        private string _timeout;
        /// <summary>
        /// Backs SelectedStatusMessage; the model receives only its underlying item model, so this
        /// field is what StatusMessage_CollectionChanged checks for membership.
        /// </summary>
        private StatusMessageOptionViewModel _selectedStatusMessage;
        /// <summary>
        /// These flags and _isPresetSysZoneTypeEnabled hold view state only; they are set from the
        /// opcode by the first constructor and by the SelectedOpcode setter and are not stored in
        /// the model.
        /// </summary>
        private bool _isExtraDataEnabled;
        private bool _isDelayEnabled;
        private bool _isProfile;
        /// <summary>
        /// Holds the model's opcode from before the latest SelectedOpcode assignment so the setter
        /// can tell a real change from a repeat of the same value.
        /// </summary>
        private ButtonFuncType _prevSelectedOpcode;
        /// <summary>
        /// The model every property reads and writes; it must be assigned before any property is
        /// touched.
        /// </summary>
        private EclipseProgrammableModel _currentEclipseProgrammableModel;
        /// <summary>
        /// Enables the channel/group picker; driven by the type of SelectedSysZone and reset to
        /// false whenever the preset type changes or the selection is cleared.
        /// </summary>
        private bool _isSysChannelEnable = false;
        private bool _isPresetSysZoneTypeEnabled = false;
        private object _selectedSystem;
        private object _selectedZone;
        private object _selectedSysZoneChannelGroup;
        private string _sysChannelToolTip;
        private string _selectedSysZoneName;
        private string _selectedChannelName;

        #endregion

        #region Constructor
        /// <summary>
        /// Creates the view model for an existing programmable button model.
        /// </summary>
        /// <param name="eclipseProgrammableModel"></param>
        public EclipseProgrammableButton(EclipseProgrammableModel eclipseProgrammableModel)
            : base(eclipseProgrammableModel)
        {
            // Assigned before anything else because every property used below reads through
            // CurrentEclipseProgrammableModel.
            _currentEclipseProgrammableModel = eclipseProgrammableModel;
            // A loaded model may already hold a system or zone; any selection other than a BeOn
            // system turns the channel picker on. The type is compared by its full name string, so
            // a renamed or moved class would no longer match.
            if (SelectedSysZone != null && SelectedSysZone.GetType().ToString() != "RPM2_Model.BeOnSystemModel")
            {
                IsSystemChannelEnable = true;
            }
            // Restores the enable flags for the stored opcode through the flag setters only, so,
            // unlike the SelectedOpcode setter, nothing in the model (delay, extra data,
            // selections) is reset when an existing button is opened. Example: a stored Data_Appl
            // opcode gives extra data on, profile on and preset off.
            if (SelectedOpcode == ButtonFuncType.OEM_Special||SelectedOpcode == ButtonFuncType.Private_Call)
            {
                IsExtraDataEnabled = true;
                IsPresetSysZoneTypeEnabled = false;
                IsProfile = false;
            }
            else if (SelectedOpcode == ButtonFuncType.Data_Appl)
            {
                IsExtraDataEnabled = true;
                IsPresetSysZoneTypeEnabled = false;
                IsProfile = true;
            }
            else if (SelectedOpcode == ButtonFuncType.VolumeUp || SelectedOpcode == ButtonFuncType.Change_Channel)
            {
                IsPresetSysZoneTypeEnabled = true;
                IsExtraDataEnabled = false;
                IsDelayEnabled = true;
            }
            else if (SelectedOpcode == ButtonFuncType.ToneEffect || SelectedOpcode == ButtonFuncType.FUNC_ZONE_UP || SelectedOpcode == ButtonFuncType.FUNC_ZONE_DOWN)
            {
                IsPresetSysZoneTypeEnabled = false;
                IsExtraDataEnabled = false;
                IsDelayEnabled = true;
            }
            else if (Name == ButtonNameType.THIRD_BUTTON)
            {
                IsDelayEnabled = true;
            }
            else
            {
                IsExtraDataEnabled = false;
                IsProfile = false;
                IsPresetSysZoneTypeEnabled = false;
            }
        }

        /// <summary>
        /// Creates a new programmable button model and its view model.
        /// </summary>
        public EclipseProgrammableButton()
        {
            // Creates a fresh button option in the current personality and adds a new programmable
            // model to its EclipseProgButtonsList. If CreateOption returns null, no model is
            // attached and CurrentEclipseProgrammableModel stays null.
            try
            {
                EclipseProgrammableModel temp;
                EclipseProgrammableButtonModel buttonOption = CurrentPersonalityModel.CreateOption<EclipseProgrammableButtonModel>(ViewModelEnum.EcliseProgrammableButtonsModel);

                if (buttonOption != null)
                {
                    //Add the new programmable button model to the button configuration data model
                    temp = CurrentPersonalityModel.AddCollections<EclipseProgrammableModel>(buttonOption, buttonOption.EclipseProgButtonsList) as EclipseProgrammableModel;

                    _currentEclipseProgrammableModel = temp;
                    this.CurrentElement = temp;
                }
                // Fields are written directly rather than through setters, so no validation or
                // notification runs during construction and nothing dereferences the model when
                // none was attached.
                this._timeout = "0.00";
                _isSysChannelEnable = false;
                _selectedChannelName = string.Empty;
                _selectedSysZoneName = string.Empty;
            }
            catch
            {
                // On any failure, disposes what the base constructor set up and rethrows the
                // original exception, so no half-built instance is returned.
                base.Dispose(true);
                throw;
            }
        }
        #endregion
        #region Custom Channel
        /// <summary>
        /// Unsubscribe the isnstance..
        /// </summary>
        private void UnsubscribeEvents()
        {
            // Detaches this instance from the event aggregator; Dispose calls this during managed
            // cleanup.
            this._eventAggregator.Unsubscribe(this);
        }
        /// <summary>
        /// Status message options have changed, so views bound to StatusMessageList re-read it; the
        /// list is rebuilt from the personality on every read.
        /// </summary>
        public virtual void Handle(StatusMessageOptionViewModel value)
        {
            NotifyOfPropertyChange("StatusMessageList");
        }

        /// <param name="message"></param>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            // Band split changes are left entirely to the base handling.
            base.Handle(message);
        } 
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the vehicular adapter button names type
        /// </summary>
        public ButtonNameType Name
        {
            get
            {
                return CurrentEclipseProgrammableModel.Names;
            }
            set
            {
                CurrentEclipseProgrammableModel.Names = value;
                // The third button has no delay value, so it is cleared here; the Delay setter
                // also ignores its input for this button.
                if (value == ButtonNameType.THIRD_BUTTON)
                {
                    Delay = "";
                }
                // _validationflag selects which of the two notification paths reports the change;
                // the same pattern repeats in the other model-backed setters.
                if (_validationflag)
                {
                    NotifyOfPropertyChange("Name");
                }
                else
                {
                    RaisePropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or Sets the OpcodeList
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ButtonFuncType> OpcodeList
        {
            get
            {
                // Rebuilt from the full enum on every read and then trimmed by radio and button
                // rules, so the SelectedOpcode setter tests against the current rules each time.
                _opcodeList = new ObservableCollection<ButtonFuncType>(ToneEncodeOption.EnumToList<ButtonFuncType>());
                // XL portable radios drop DYNAMIC_REGROUP.
                if (CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    _opcodeList.Remove(ButtonFuncType.DYNAMIC_REGROUP);

                // Buttons flagged IsOption cannot use zone up or zone down.
                if (CurrentEclipseProgrammableModel.IsOption == true)
                {
                    _opcodeList.Remove(ButtonFuncType.FUNC_ZONE_UP);
                    _opcodeList.Remove(ButtonFuncType.FUNC_ZONE_DOWN);
                }
                // The third button gets exactly two choices, Post_Data and Role_No; every other
                // button loses Role_No. Example: a FIRST_BUTTON marked IsOption on an XL portable
                // sees the full enum minus DYNAMIC_REGROUP, FUNC_ZONE_UP, FUNC_ZONE_DOWN and
                // Role_No.
                if(CurrentEclipseProgrammableModel.Names == ButtonNameType.THIRD_BUTTON)
                {
                    _opcodeList.Clear();
                    _opcodeList.Add(ButtonFuncType.Post_Data);
                    _opcodeList.Add(ButtonFuncType.Role_No);
                }
                else
                {
                    _opcodeList.Remove(ButtonFuncType.Role_No);
                }
                return _opcodeList;
            }
        }

        /// <summary>
        /// Set or gets a reference to the selected opcode
        /// </summary>
        public ButtonFuncType SelectedOpcode
        {
            get
            {
                return CurrentEclipseProgrammableModel.SelectedOpcode;
            }
            set
            {
                // An opcode that is not allowed for this button is replaced by the button's
                // default instead of being rejected. Example: Role_No on SECOND_BUTTON is not in
                // OpcodeList, so FUNC_GO_HOME is stored instead.
                if (!OpcodeList.Contains(value))
                {
                    if (CurrentEclipseProgrammableModel.Names == ButtonNameType.FIRST_BUTTON)
                    {
                        value = ButtonFuncType.Channel_Monitor;
                    }
                    else if (CurrentEclipseProgrammableModel.Names == ButtonNameType.SECOND_BUTTON)
                    {
                        value = ButtonFuncType.FUNC_GO_HOME;
                    }
                    else if (CurrentEclipseProgrammableModel.Names == ButtonNameType.AUX_BUTTON)
                    {
                        value = ButtonFuncType.Auxiliary;
                    }
                    else if(CurrentEclipseProgrammableModel.Names == ButtonNameType.THIRD_BUTTON)
                    {
                        value = ButtonFuncType.Role_No;
                    }
                    else
                    {
                        value = ButtonFuncType.Dashboard;
                    }
                }

                // The old opcode is captured before the model is overwritten; it is compared below
                // to decide whether dependent data must be cleared.
                _prevSelectedOpcode = CurrentEclipseProgrammableModel.SelectedOpcode;
                CurrentEclipseProgrammableModel.SelectedOpcode = value;
                // Each branch sets the enable flags for the new opcode and, where needed, resets
                // the related values. The later conditions read SelectedOpcode, which already
                // returns the value just stored.
                if (value == ButtonFuncType.OEM_Special || value == ButtonFuncType.Private_Call)
                {
                    IsExtraDataEnabled = true;
                    IsProfile = false;
                    IsDelayEnabled = false;
                }
                else if (SelectedOpcode == ButtonFuncType.VolumeUp || SelectedOpcode == ButtonFuncType.Change_Channel)
                {
                    // Preset functions start from a clean state: delay 0.0, no extra data, no
                    // system, zone or channel, and preset type System, whose setter also turns the
                    // channel picker off.
                    IsPresetSysZoneTypeEnabled = true;
                    Delay = "0.0";
                    IsDelayEnabled = true;
                    ExtraData = "";
                    IsExtraDataEnabled = false;
                    this.SelectedSysZone = null;
                    this.SelectedSysZoneChannelGroup = null;
                    this.SelectedPresetSysZoneType = "System";


                }
                else if (SelectedOpcode == ButtonFuncType.ToneEffect || SelectedOpcode == ButtonFuncType.FUNC_ZONE_UP || SelectedOpcode == ButtonFuncType.FUNC_ZONE_DOWN)
                {
                    IsPresetSysZoneTypeEnabled = false;
                    Delay = "0.0";
                    IsExtraDataEnabled = false;
                    IsDelayEnabled = true;

                }
                else if (value == ButtonFuncType.Data_Appl)
                {
                    IsExtraDataEnabled = true;
                    IsProfile = true;
                    // Data_Appl keeps any profile text the model already has and otherwise starts
                    // with "covert".
                    ExtraData = String.IsNullOrEmpty(CurrentEclipseProgrammableModel.ExtraData) ? "covert" : CurrentEclipseProgrammableModel.ExtraData;
                    IsDelayEnabled = false;
                }
                else
                {
                    IsExtraDataEnabled = false;
                    IsProfile = false;
                    IsDelayEnabled = false;
                }
                // Every opcode other than VolumeUp and Change_Channel drops any preset selection.
                // For the third button, delay is re-enabled after the branches above turned it
                // off.
                if (SelectedOpcode != ButtonFuncType.VolumeUp && SelectedOpcode != ButtonFuncType.Change_Channel)
                {
                    this.SelectedSysZone = null;
                    this.SelectedSysZoneChannelGroup = null;
                    IsPresetSysZoneTypeEnabled = false;
                    if (Name == ButtonNameType.THIRD_BUTTON)
                        IsDelayEnabled = true;
                }

                // Skipped while a personality is being opened, so loading does not wipe stored
                // data. When the opcode really changes to anything other than Data_Appl, the
                // status message is cleared, and SelectedStatusMessageData's setter then empties
                // ExtraData; if no message was selected, ExtraData is emptied directly.
                if (!PersonalityModel.IsPersOpenInprogress) // not tracking personality load
                {
                    if (CurrentEclipseProgrammableModel.SelectedOpcode != ButtonFuncType.Data_Appl && _prevSelectedOpcode != CurrentEclipseProgrammableModel.SelectedOpcode)
                    {
                        if (SelectedStatusMessageData != null) //Sets SelectedStatusMessageData = null only if this property value is not null, to avoid the unnecessary onpropertychanged calls.
                            SelectedStatusMessageData = null;
                        else
                            ExtraData = "";
                    }
                }
                // Re-aligned to the final value so the next assignment compares against this one.
                _prevSelectedOpcode = value;
                // The model's checks run only after all dependent values are settled, so their
                // errors reflect the new opcode's delay and extra data.
                _currentEclipseProgrammableModel.ValidateExtraData();
                _currentEclipseProgrammableModel.ValidateDelay();
                if (_validationflag)
                {
                    NotifyOfPropertyChange("SelectedOpcode");
                }
                else
                {
                    RaisePropertyChanged("SelectedOpcode");
                }
                // The status message list and the channel name depend on the opcode, so their
                // bindings are told to refresh.
                NotifyOfPropertyChange("StatusMessageList");
                NotifyOfPropertyChange("SelectedChannelName");

            }
        }

        /// <summary>
        /// Gets and Sets the delay for this button
        ///</summary>
        public string Delay
        {
            get
            {
                return this.CurrentEclipseProgrammableModel.Delay;
            }
            set
            {
                // An empty delay becomes "0.0" unless the radio is an XL type, where it stays
                // empty. For the third button the input is ignored and an empty string is passed
                // to ConvertToDoubleWithDot instead.
                if (String.IsNullOrEmpty(value) && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    value = "0.0";
                }
                this.CurrentEclipseProgrammableModel.Delay = bRule.ConvertToDoubleWithDot(CurrentEclipseProgrammableModel.Names == ButtonNameType.THIRD_BUTTON ? "" : value, 1);
                if (_validationflag)
                {
                    NotifyOfPropertyChange("Delay");
                }
                else
                {
                    RaisePropertyChanged("Delay");
                }
            }
        }

        /// <summary>
        /// Stores the timeout; like the model's delay check, a number outside 0 to 10 seconds is
        /// marked with DelayTimeoutRange.
        /// </summary>
        private void ValidateTimeout(string value)
        {
            double timeout;
            this._timeout = value;
            // Empty input is accepted. Anything else must parse, with the current culture, as a
            // number from 0 to 10 inclusive. Examples: "5.5" clears the error, while "12" and
            // "abc" set it. The raw text is stored even when invalid, so the view keeps what was
            // typed.
            SetFieldDataError("Timeout", (!string.IsNullOrEmpty(value) && (!double.TryParse(value, out timeout) || timeout < 0 || timeout > 10)) ? RPM2_Utilities.Translator.Translate.Translate("DelayTimeoutRange").ToString() : null);
            NotifyOfPropertyChange("Timeout");
        }

        /// <summary>
        /// Gets and Sets the Timeout.property
        ///</summary>
        public string Timeout
        {
            get
            {
                return this._timeout;
            }
            set
            {
                this.ValidateTimeout(value);
            }
        }

        /// <summary>
        /// Gets and Sets the ExtraData
        ///</summary>
        public string ExtraData
        {
            get
            {
                return CurrentEclipseProgrammableModel.ExtraData;
            }
            set
            {
                // A null value is ignored without notification; callers pass "" to clear the
                // value.
                if (value != null)
                {
                    CurrentEclipseProgrammableModel.ExtraData = value;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("ExtraData");
                    }
                    else
                    {
                        RaisePropertyChanged("ExtraData");
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the StatusMessageList .
        /// </summary>
        public ObservableCollection<ChildDataElementModel> StatusMessageList
        {
            get
            {
                // A new collection is built on every read. It is null when the personality has no
                // status message option and empty for opcodes other than OEM_Special and
                // Private_Call.
                ObservableCollection<ChildDataElementModel> childModels = new ObservableCollection<ChildDataElementModel>();

                var _mutualStatusMessageOption = CurrentPersonalityModel.GetOption<StatusMessageModel>(ViewModelEnum.StatusMessageModel);
                if (_mutualStatusMessageOption != null)
                {
                    // OEM_Special lists the entries flagged IsStatus and Private_Call lists the
                    // rest, so the two opcodes split one shared Status collection. Example: with
                    // entry A (status) and entry B (not status), OEM_Special shows A and
                    // Private_Call shows B.
                    if (this._currentEclipseProgrammableModel.SelectedOpcode == ButtonFuncType.OEM_Special)
                    {
                        foreach (StatusMessageItemModel scmessage in _mutualStatusMessageOption.Status)
                        {
                            if (scmessage.IsStatus)
                            {
                                childModels.Add(scmessage);
                            }
                        }
                    }
                    if (this._currentEclipseProgrammableModel.SelectedOpcode == ButtonFuncType.Private_Call)
                    {
                        foreach (StatusMessageItemModel scmessage in _mutualStatusMessageOption.Status)
                        {
                            if (!scmessage.IsStatus)
                            {
                                childModels.Add(scmessage);
                            }
                        }

                    }
                    return childModels;
                }
                return null;

            }
        }

        /// <summary>
        /// Gets and sets the selected status message.
        /// </summary>
        public StatusMessageOptionViewModel SelectedStatusMessage
        {
            get
            {
                return this._selectedStatusMessage;
            }
            set
            {
                // The view model is kept locally, while the model stores only its underlying item;
                // null clears both.
                _selectedStatusMessage = value;
                if (value != null)
                {
                    CurrentEclipseProgrammableModel.SelectedStatusMessage = value.CurrentStatusMessageItemModel;
                }
                else
                {
                    CurrentEclipseProgrammableModel.SelectedStatusMessage = null;
                }
                // The opcode stored in the model is consulted; Data_Appl keeps its own profile
                // text in extra data.
                if (CurrentEclipseProgrammableModel.SelectedOpcode != ButtonFuncType.Data_Appl)
                {
                    // The trimmed Alpha text of the chosen entry becomes the button's extra data;
                    // clearing the selection empties it.
                    ExtraData = (value == null) ? "" : value.CurrentStatusMessageItemModel.Alpha.Trim();
                }

                if (_validationflag)
                {
                    NotifyOfPropertyChange("SelectedStatusMessage");
                }
                else
                {
                    RaisePropertyChanged("SelectedStatusMessage");
                }

            }
        }

        /// <summary>
        /// Gets and sets the selected status message data
        /// </summary>
        public StatusMessageItemModel SelectedStatusMessageData
        {
            get
            {
                return CurrentEclipseProgrammableModel.SelectedStatusMessage;
            }
            set
            {
                // Works the same way as SelectedStatusMessage but takes the item model directly
                // and reports the change only through NotifyOfPropertyChange. The SelectedOpcode
                // setter relies on it to empty ExtraData when it clears the selection.
                if (value != null)
                {
                    CurrentEclipseProgrammableModel.SelectedStatusMessage = value;
                }
                else
                {
                    CurrentEclipseProgrammableModel.SelectedStatusMessage = null;
                }

                if (CurrentEclipseProgrammableModel.SelectedOpcode != ButtonFuncType.Data_Appl)
                {
                    ExtraData = (value == null) ? "" : value.Alpha.Trim();
                }
                NotifyOfPropertyChange("SelectedStatusMessageData");

            }
        }

        /// <summary>
        /// Gets and sets the IsExtraDataEnabled
        ///</summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsExtraDataEnabled
        {
            get
            {
                return this._isExtraDataEnabled;
            }
            set
            {
                _isExtraDataEnabled = value;
                NotifyOfPropertyChange("IsExtraDataEnabled");
            }
        }

        /// <summary>
        /// Gets and sets the IsDelayEnabled
        ///</summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDelayEnabled
        {
            get
            {
                return this._isDelayEnabled;
            }
            set
            {
                _isDelayEnabled = value;
                NotifyOfPropertyChange("IsDelayEnabled");
            }
        }

        /// <summary>
        /// Gets and sets the IsProfile.
        ///</summary>
        public bool IsProfile
        {
            get
            {
                return this._isProfile;
            }
            set
            {
                _isProfile = value;
                NotifyOfPropertyChange("IsProfile");
            }
        }

        /// <summary>
        /// The has errors.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasErrors
        {
            get
            {
                // Delegates to the base class error check; excluded from YAML output.
                return HasDataError();
            }
        }

        /// <summary>
        /// Gets CurrentEclipseProgrammableModel
        /// </summary>
        public EclipseProgrammableModel CurrentEclipseProgrammableModel
        {
            get { return this._currentEclipseProgrammableModel; }
        } 
        #endregion

        public override void ViewModelDeactivate()
        {
            // Only passes deactivation on to the base class.
            base.ViewModelDeactivate();
        }
        /// <summary>
        /// Gets and sets the Selected System.
        /// </summary>
        public object SelectedSysZone
        {
            get
            {
                return this.CurrentEclipseProgrammableModel.SelectedSysZone;
            }
            set
            {
                // A non-null choice is stored first. If it is a different object from before, the
                // channel or group is reset, because that entry belonged to the old system or
                // zone.
                if (value != null)
                {
                    object prevSelectedsystemorzone = this.CurrentEclipseProgrammableModel.SelectedSysZone;
                    this.CurrentEclipseProgrammableModel.SelectedSysZone = value;
                    if (prevSelectedsystemorzone != value)
                    {
                        SelectedSysZoneChannelGroup = null;
                    }
                    // Type names decide whether the channel picker applies. Under System, BeOn and
                    // MCPTT systems turn it off and the conventional, P25 and EDACS kinds turn it
                    // on. An unlisted type returns early, leaving the model updated but raising no
                    // notifications. Calling ToLower requires a non-null preset type.
                    if (SelectedPresetSysZoneType.ToLower() == "system")
                    {
                        switch (value.GetType().ToString())
                        {
                            case "RPM2_Model.BeOnSystemModel":
                            case "RPM2_Model.MCPTTSystemModel":
                                IsSystemChannelEnable = false;
                                break;
                            case "RPM2_Model.ConvSystemModel":
                            case "RPM2_Model.P25ConvSystemModel":
                            case "RPM2_Model.P25TrunkSystemModel":
                            case "RPM2_Model.EDACSSystemModel":
                            case "RPM2_Model.EDACSIPSystemModel":
                                IsSystemChannelEnable = true;
                                break;
                            default:
                                return;
                        }
                    }
                    else if (SelectedPresetSysZoneType.ToLower() == "zone")
                    {
                        // Under Zone, only a ZoneModel turns the picker on; any other object
                        // returns early in the same way.
                        if (value.GetType().ToString() == "RPM2_Model.ZoneModel")
                        {
                            if (!IsSystemChannelEnable)
                                IsSystemChannelEnable = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Clearing the system or zone also turns the channel picker off.
                    this.CurrentEclipseProgrammableModel.SelectedSysZone = null;
                    IsSystemChannelEnable = false;
                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange("SelectedSysZone");
                }
                else
                {
                    RaisePropertyChanged("SelectedSysZone");
                }
                // The name, the channel list, the selected channel and the channel name all derive
                // from this selection, so each one is re-raised.
                NotifyOfPropertyChange("SelectedSysZoneName");
                NotifyOfPropertyChange("SysZoneChannelGroupListData");
                NotifyOfPropertyChange("SelectedSysZoneChannelGroup");
                NotifyOfPropertyChange("SelectedChannelName");

            }
        }
        /// <summary>
        /// Gets and sets the IsSysChannelEnable
        /// </summary>
        public bool IsSystemChannelEnable
        {
            get
            {
                return this._isSysChannelEnable;
            }
            set
            {
                _isSysChannelEnable = value;
                NotifyOfPropertyChange("IsSystemChannelEnable");
            }
        }
        /// <summary>
        /// Gets and sets Preset Type List
        /// </summary>
        public List<string> PresetTypeList
        {
            get
            {
                // Built on every read; the two entries match, ignoring case, the "system" and
                // "zone" strings the other members compare against.
                var typeList = new List<string>();
                typeList.Add("System");
                typeList.Add("Zone");
                return typeList;
            }
        }
        /// <summary>
        /// Gets and sets the SelectedPresetSysZoneType
        /// </summary>
        public string SelectedPresetSysZoneType
        {
            get
            {
                return this.CurrentEclipseProgrammableModel.SelectedPresetSysZoneType;
            }
            set
            {
                // Switching between System and Zone turns the channel picker off and re-raises the
                // list, the selection and the names so the view re-reads them for the new type.
                // The stored selection itself is not cleared here.
                this.CurrentEclipseProgrammableModel.SelectedPresetSysZoneType = value;
                IsSystemChannelEnable = false;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("SelectedPresetSysZoneType");
                }
                else
                {
                    RaisePropertyChanged("SelectedPresetSysZoneType");
                }
                NotifyOfPropertyChange("SelectedSysZone");
                NotifyOfPropertyChange("SysZoneList");
                NotifyOfPropertyChange("SelectedSysZoneName");
                NotifyOfPropertyChange("SelectedSysZoneChannelGroup");
                NotifyOfPropertyChange("SelectedChannelName");
            }
        }
        /// <summary>
        /// Gets and sets the IsPresetSysZoneTypeEnabled
        /// </summary>
        public bool IsPresetSysZoneTypeEnabled
        {
            get
            {
                return this._isPresetSysZoneTypeEnabled;
            }
            set
            {
                _isPresetSysZoneTypeEnabled = value;
                NotifyOfPropertyChange("IsPresetSysZoneTypeEnabled");
            }
        }

        /// <summary>
        /// Gets and sets the SystemChannel
        /// </summary>
        public ObservableCollection<object> SysZoneChannelGroupListData
        {
            get
            {
                // Returns the channels or groups of the current selection as a new collection,
                // which is empty when nothing is selected.
                var sysChannelList = new ObservableCollection<object>();
                if (SelectedSysZone != null)
                {
                    if (SelectedPresetSysZoneType.ToLower() == "system")
                    {
                        // Under System, the selection is cast to SystemModel and its Type picks
                        // which set to list: ConvSet, P25ConvSet or GroupSet. A Type not handled
                        // by the switch, or a null set, yields an empty list.
                        var selectedSystem = (SystemModel)SelectedSysZone;
                        switch (selectedSystem.Type)
                        {
                            case ModelSystemType.CONVENTIONAL:
                                var conventionalSystem = selectedSystem as ConvSystemModel;
                                if (conventionalSystem.ConvSet != null)
                                {
                                    foreach (var item in conventionalSystem.ConvSet.ListOfChannelOrGroup)
                                    {
                                        sysChannelList.Add(item);
                                    }
                                }
                                break;
                            case ModelSystemType.P25CONVSYS:
                                var p25ConvSys = selectedSystem as P25ConvSystemModel;
                                if (p25ConvSys.P25ConvSet != null)
                                {
                                    foreach (var item in p25ConvSys.P25ConvSet.ListOfChannelOrGroup)
                                    {
                                        sysChannelList.Add(item);
                                    }
                                }
                                break;
                            case ModelSystemType.P25TRKSYS:
                                var p25TrunkSys = selectedSystem as P25TrunkSystemModel;
                                if (p25TrunkSys.GroupSet != null)
                                {
                                    foreach (var item in p25TrunkSys.GroupSet.ListOfChannelOrGroup)
                                    {
                                        sysChannelList.Add(item);
                                    }
                                }
                                break;
                            case ModelSystemType.TRUNKED:
                                var edacsSys = selectedSystem as EDACSSystemModel;
                                if (edacsSys.GroupSet != null)
                                {
                                    foreach (var item in edacsSys.GroupSet.ListOfChannelOrGroup)
                                    {
                                        sysChannelList.Add(item);
                                    }
                                }
                                break;
                            case ModelSystemType.EASYS:
                                var edacsIpSys = selectedSystem as EDACSIPSystemModel;
                                if (edacsIpSys.GroupSet != null)
                                {
                                    foreach (var item in edacsIpSys.GroupSet.ListOfChannelOrGroup)
                                    {
                                        sysChannelList.Add(item);
                                    }
                                }
                                break;

                        }
                        return sysChannelList;
                    }
                    else if (SelectedPresetSysZoneType.ToLower() == "zone")
                    {
                        // Under Zone, each knob contributes its selected channel in knob order, so
                        // the list holds one entry per knob.
                        var selectedZone = SelectedSysZone as ZoneModel;
                        if (selectedZone != null)
                        {
                            foreach (ZoneKnobModel knob in selectedZone.KnobList)
                            {
                                sysChannelList.Add(knob.SelectedChannel);
                            }
                        }
                        return sysChannelList;
                    }

                }
                return sysChannelList;
            }
        }
        /// <summary>
        /// Gets and sets the SysZoneList
        /// </summary>
        public ObservableCollection<object> SysZoneList
        {
            get
            {
                // System lists every personality system that is neither hidden nor a vehicular
                // adapter; any other preset type lists all zones. An empty collection is returned
                // when nothing qualifies.
                if (SelectedPresetSysZoneType.ToLower() == "system")
                {
                    var allSystems = new ObservableCollection<object>();
                    if (CurrentPersonalityModel != null && CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count > 0)
                    {
                        foreach (SystemModel allSystem in CurrentPersonalityModel.SystemsList)
                        {
                            if (allSystem.Type != ModelSystemType.VehicularAdapterSystemModel)
                            {
                                if (!allSystem.IsHidden)
                                    allSystems.Add(allSystem);
                            }
                        }
                        return allSystems;
                    }
                    return allSystems;
                }
                else
                {
                    var allZonesList = new ObservableCollection<object>();
                    if (CurrentPersonalityModel.ZonesList != null && CurrentPersonalityModel.ZonesList.Count > 0)
                    {
                        foreach (var item in CurrentPersonalityModel.ZonesList)
                        {
                            allZonesList.Add(item);
                        }

                    }
                    return allZonesList;
                }
            }
        }

        /// <summary>
        /// Gets and sets the SelectedSystemChannel
        /// </summary>
        public object SelectedSysZoneChannelGroup
        {
            get
            {
                return this.CurrentEclipseProgrammableModel.SelectedSysZoneChannelGroup;
            }
            set
            {
                // Only null and the five listed channel or group model types are stored. Any other
                // object is dropped with no notification, and the previous value stays in place.
                switch (value == null ? null : value.GetType().ToString())
                {
                    case null:
                    case "RPM2_Model.ConvChannelModel":
                    case "RPM2_Model.P25ConvChannelModel":
                    case "RPM2_Model.P25GroupModel":
                    case "RPM2_Model.EdacsGroupModel":
                    case "RPM2_Model.EdacsIpGroupModel":
                        CurrentEclipseProgrammableModel.SelectedSysZoneChannelGroup = value as ChildDataElementModel;
                        if (_validationflag)
                        {
                            NotifyOfPropertyChange("SelectedSysZoneChannelGroup");
                        }
                        else
                        {
                            RaisePropertyChanged("SelectedSysZoneChannelGroup");
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Gets and sets the SelectedSysZoneName
        /// </summary>
        [DefaultValue("")]
        public string SelectedSysZoneName
        {
            get
            {
                // The display name comes from the selected object read as a DataElementModel, in
                // the same way for systems and zones. With no selection, or a preset type other
                // than system or zone, it is empty.
                if (SelectedPresetSysZoneType.ToLower() == "system" && this.SelectedSysZone != null)
                {
                    var systemModel = this.SelectedSysZone as DataElementModel;
                    if (systemModel != null)
                        return systemModel.Name;
                    else
                        return "";
                }
                else if (SelectedPresetSysZoneType.ToLower() == "zone" && this.SelectedSysZone != null)
                {
                    var zoneModel = this.SelectedSysZone as DataElementModel;
                    if (zoneModel != null)
                        return zoneModel.Name;
                    else
                        return "";
                }
                else
                    return "";
            }
            set
            {
                _selectedSysZoneName = value;
                NotifyOfPropertyChange("SelectedSysZoneName");
            }

        }
        /// <summary>
        /// Gets and sets the SelectedChannelName
        /// </summary>
        [DefaultValue("")]
        public string SelectedChannelName
        {
            get
            {
                // Formats the selected entry as its one-based position in the parent set's list,
                // padded to four digits, followed by its name. Example: the 12th entry, named
                // North, gives "0012 North". An entry missing from that list gives "0000". The
                // parent must be a SetModel. With nothing selected, a single space is returned.
                if (this.SelectedSysZoneChannelGroup != null)
                {
                    var systemConventionalChannel = this.SelectedSysZoneChannelGroup as ChildDataElementModel;
                    if (systemConventionalChannel != null)
                    {
                        int index = ((systemConventionalChannel.ParentModel as SetModel).ListOfChannelOrGroup.IndexOf(systemConventionalChannel)) + 1;
                        return index.ToString("0000") + " " + systemConventionalChannel.Name;
                    }
                }
                return " ";
            }
            set
            {
                _selectedChannelName = value;
                NotifyOfPropertyChange("SelectedChannelName");
            }

        }

        void StatusMessage_CollectionChanged(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Clears the selection once it has gone from the personality's collection that feeds
            // the current opcode: Status for OEM_Special, Message for Private_Call. Because &&
            // binds tighter than ||, each opcode is paired only with its own collection.
            if (SelectedOpcode == ButtonFuncType.OEM_Special && !(PersonalityDistributor._currentPersViewModel.statusmessageOpts.Status.Contains(this._selectedStatusMessage)) ||
                     SelectedOpcode == ButtonFuncType.Private_Call && !(PersonalityDistributor._currentPersViewModel.statusmessageOpts.Message.Contains(this._selectedStatusMessage)))
            { SelectedStatusMessage = null; }
        }


        #region ID Error Handling
        internal override void UpdateDataErrorDictionary()
        {
            // Registers SelectedSysZoneName under SelectedSysZone and SelectedChannelName under
            // SelectedSysZoneChannelGroup in the base class's _dataErrors map, pairing each stored
            // selection with the name property derived from it.
            _dataErrors["SelectedSysZone"] = new List<string>();
            _dataErrors["SelectedSysZone"].Add("SelectedSysZoneName");
            _dataErrors["SelectedSysZoneChannelGroup"] = new List<string>();
            _dataErrors["SelectedSysZoneChannelGroup"].Add("SelectedChannelName");
        } 
        #endregion


        /// <summary>
		/// On dispose event handler
		/// </summary>
		/// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup unsubscribes from the event aggregator first; the finally block
            // makes sure base disposal still runs if unsubscribing throws.
            if (disposing)
            {
                try
                {
                    UnsubscribeEvents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

    }
}
