/*
 * Edits one programmable mobile button by wrapping an EclipseProgrammableMobileModel and writing
 * most property changes through to it. The selected opcode decides which fields the view may edit:
 * send and receive data enable extra data filled from the status message list, profile transmit
 * enables extra data as a profile, and the two partial opcodes enable the system/zone picker and
 * delay. The preset type string ("System" or "Zone") decides what SysZoneList offers and how
 * SysZoneChannelGroupListData reads channels or groups from the chosen item. Most setters choose
 * between NotifyOfPropertyChange and the base RaisePropertyChanged by _validationflag, then notify
 * the display properties that depend on them. Dispose(true) unsubscribes from the event aggregator
 * before base disposal.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Error tracking comes from ErrorModelBase, and Caliburn's IHandle lets the event aggregator
    /// deliver StatusMessageOptionViewModel messages to Handle.
    /// </summary>
    public class EclipseProgrammableMobileButton : ErrorModelBase, IHandle<StatusMessageOptionViewModel>
    {
        #region "fields"
        /// <summary>
        /// When true, setters raise only NotifyOfPropertyChange; when false, they call the base
        /// RaisePropertyChanged instead. It is public and no member of this class assigns it.
        /// </summary>
        public bool _validationflag = false;
        public bool _validationflag2 = false;     
        /// <summary>
        /// Rebuilt from scratch on every OpcodeList read, so it only ever holds the last list
        /// returned.
        /// </summary>
        private ObservableCollection<ButtonMobFuncType> _opcodeList;       
        private ButtonMobFuncType _selectedOpcode;      
        private StatusMessageOptionViewModel _selectedStatusMessage;
        private bool _isExtraDataEnabled;
        private bool _isDelayEnabled;
        private bool _isProfile;
        /// <summary>
        /// Holds the model's opcode from before a SelectedOpcode assignment, so the setter can tell
        /// whether the opcode really changed before clearing the status message or extra data.
        /// </summary>
        private ButtonMobFuncType _prevSelectedOpcode;
        /// <summary>
        /// Every bound property reads and writes this model. It is set only in a constructor and
        /// exposed read-only through CurrentEclipseProgrammableMobModel; in the parameterless
        /// constructor it stays null when CreateOption returns null.
        /// </summary>
        private EclipseProgrammableMobileModel _currentEclipseProgrammableMobModel;
        private bool _isSysChannelEnable = false;
        private bool _isPresetSysZoneTypeEnabled = false;
        private object _selectedSystem;
        private object _selectedZone;
        private object _selectedSysZoneChannelGroup;
        private string _sysChannelToolTip;
        private string _selectedSysZoneName = string.Empty;
        private string _selectedChannelName = string.Empty;
        #endregion

        #region "Constructor"
        /// <summary>
        /// This constructor is used when button is being updated
        /// </summary>
        /// <param name="eclipsePrMobModel"></param>
        public EclipseProgrammableMobileButton(EclipseProgrammableMobileModel eclipsePrMobModel)
            : base(eclipsePrMobModel) //call to base DataElementModel class for protoype/change versions.
        {
            // Works with the finally block: if any step below throws, the flag is still false, so
            // the base gets Dispose(true) before the exception leaves the constructor.
            bool constructed = false;
            try
            {
                // Must come first, because SelectedSysZone, SelectedOpcode and Name below all read
                // through CurrentEclipseProgrammableMobModel.
                this._currentEclipseProgrammableMobModel = eclipsePrMobModel;
                if (SelectedSysZone != null)
                {
                    // Compares the exact runtime type name. A stored BeOn system leaves the
                    // channel/group field disabled, and any other stored selection enables it. For
                    // example, a ConvSystemModel or a ZoneModel already held by the model turns
                    // IsSystemChannelEnable on.
                    string typeName = SelectedSysZone.GetType().ToString();
                    if (typeName != "RPM2_Model.BeOnSystemModel")
                    {
                        IsSystemChannelEnable = true;
                    }
                }

                // Sets the enable flags directly rather than through the SelectedOpcode setter, so
                // loading an existing button keeps its stored extra data, delay and system/zone
                // selection, which the setter would reset or clear.
                if (SelectedOpcode == ButtonMobFuncType.SenData || SelectedOpcode == ButtonMobFuncType.RecvData)
                {
                    IsExtraDataEnabled = true;
                    IsProfile = false;
                    IsDelayEnabled = false;
                }
                else if (SelectedOpcode == ButtonMobFuncType.ProfileTransmit)
                {
                    IsExtraDataEnabled = true;
                    IsProfile = true;
                    IsDelayEnabled = false;
                }
                else if (SelectedOpcode == ButtonMobFuncType.MenuSelectPartial || SelectedOpcode == ButtonMobFuncType.ProfileTransmitPartial)
                {
                    // The partial opcodes are the only case here that enables the preset
                    // system/zone picker. IsProfile is left at its false default.
                    this.IsPresetSysZoneTypeEnabled = true;
                    IsExtraDataEnabled = false;
                    IsDelayEnabled = true;
                }
                else if (SelectedOpcode == ButtonMobFuncType.OtarTransmit || SelectedOpcode == ButtonMobFuncType.TxInhibit || SelectedOpcode == ButtonMobFuncType.TxPermit)
                {
                    IsPresetSysZoneTypeEnabled = false;
                    IsExtraDataEnabled = false;
                    IsDelayEnabled = true;
                }
                else if (Name == ButtonNameMobType.NULL)
                {
                    IsDelayEnabled = true;
                }
                else
                {
                    IsExtraDataEnabled = false;
                    IsProfile = false;
                    IsDelayEnabled = false;
                    IsPresetSysZoneTypeEnabled = false;
                }
                // Set only after every step succeeded, so the finally block leaves a fully built
                // object alone.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// This constructor is used when button is being newly created
        /// </summary>
        public EclipseProgrammableMobileButton()
            : base() //call to base DataElementModel class for protoype/change versions.
        {
            bool constructed = false;
            try
            {
                // Asks the personality model for a new button option. When one comes back, the
                // object AddCollections returns for its EclipseProgButtonsList, cast to
                // EclipseProgrammableMobileModel, becomes both the wrapped model and
                // CurrentElement.
                RPM2_Model.EclipseProgrammableMobileButtonModel progOptions = CurrentPersonalityModel.CreateOption<RPM2_Model.EclipseProgrammableMobileButtonModel>(ViewModelEnum.EclipseProgrammableMobileButton); 
                if (progOptions != null)
                {
                    RPM2_Model.EclipseProgrammableMobileModel eclipseProg = CurrentPersonalityModel.AddCollections<EclipseProgrammableMobileModel>(progOptions, progOptions.EclipseProgButtonsList) as RPM2_Model.EclipseProgrammableMobileModel;
                    _currentEclipseProgrammableMobModel = eclipseProg;
                    CurrentElement = eclipseProg;
                }

                // No opcode-driven flags are set for a new button, so all enable flags start false
                // until SelectedOpcode is assigned.
                _isSysChannelEnable = false; 
                _selectedChannelName = string.Empty;
                _selectedSysZoneName = string.Empty;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// gets and sets the name of the button. 
        /// </summary>
        public ButtonNameMobType Name
        {
            get
            {
                return CurrentEclipseProgrammableMobModel.Names;
            }
            set
            {
                // The name is written before the delay is cleared, so the Delay setter already
                // sees NULL and stores the conversion of an empty string.
                CurrentEclipseProgrammableMobModel.Names = value;
                if (value == ButtonNameMobType.NULL)
                {
                    Delay = "";
                }

                // Same notification choice as every setter governed by _validationflag: the
                // Caliburn notification when the flag is set, otherwise the base class path.
                if (this._validationflag)
                    NotifyOfPropertyChange("Name");
                else
                    RaisePropertyChanged("Name");
            }

        }

        /// <summary>
        /// gets the Opcode List.
        /// </summary>
        public ObservableCollection<ButtonMobFuncType> OpcodeList
        {
            get
            {
                // Starts from every ButtonMobFuncType value on each read, then narrows by radio
                // type, option flag and button name. The SelectedOpcode setter reads this
                // property, so each opcode assignment triggers a full rebuild.
                _opcodeList = new ObservableCollection<ButtonMobFuncType>(ToneEncodeOption.EnumToList<ButtonMobFuncType>());

                // XL mobile radios lose ChangeModeSimulTrans. The SelectedOpcode setter maps that
                // value to ChangeMode when it is not offered.
                if (RPM2_Utilities.CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    _opcodeList.Remove(ButtonMobFuncType.ChangeModeSimulTrans);
                }

                // Option buttons cannot carry TxInhibit, TxPermit, RadioInhibit or RadioPermit.
                if (CurrentEclipseProgrammableMobModel.IsOption)
                {
                    this._opcodeList.Remove(ButtonMobFuncType.TxInhibit);
                    this._opcodeList.Remove(ButtonMobFuncType.TxPermit);
                    this._opcodeList.Remove(ButtonMobFuncType.RadioInhibit);
                    this._opcodeList.Remove(ButtonMobFuncType.RadioPermit);
                }

                //Update the column list based on Name
                if (CurrentEclipseProgrammableMobModel.Names == ButtonNameMobType.NULL)
                {
                    this._opcodeList.Clear();
                    this._opcodeList.Add(ButtonMobFuncType.Unassigned);
                    this._opcodeList.Add(ButtonMobFuncType.ToggleScanState);
                }
                else if (CurrentEclipseProgrammableMobModel.Names == ButtonNameMobType.Red || CurrentEclipseProgrammableMobModel.Names == ButtonNameMobType.EmergencyRedButton)
                {
                    this._opcodeList.Clear();
                    _opcodeList.Add(ButtonMobFuncType.Unassigned);
                    _opcodeList.Add(ButtonMobFuncType.EmergencyAlarm);
                    _opcodeList.Add(ButtonMobFuncType.EmergencyAlarmCancel);
                    _opcodeList.Add(ButtonMobFuncType.AHSIn);
                    _opcodeList.Add(ButtonMobFuncType.AHSOut);
                    _opcodeList.Add(ButtonMobFuncType.AHS1In);
                    _opcodeList.Add(ButtonMobFuncType.AHS1Out);
                    _opcodeList.Add(ButtonMobFuncType.AHS2In);
                    _opcodeList.Add(ButtonMobFuncType.AHS2Out);
                    _opcodeList.Add(ButtonMobFuncType.AHS3In);
                    _opcodeList.Add(ButtonMobFuncType.AHS3Out);

                }
                else if (CurrentEclipseProgrammableMobModel.Names == ButtonNameMobType.Option1 || CurrentEclipseProgrammableMobModel.Names == ButtonNameMobType.Option2)
                {
                    this._opcodeList.Clear();
                    _opcodeList.Add(ButtonMobFuncType.Unassigned);
                    _opcodeList.Add(ButtonMobFuncType.EmergencyAlarmCancel);
                    _opcodeList.Add(ButtonMobFuncType.EmergencyAlarm);
                    _opcodeList.Add(ButtonMobFuncType.AHS1In);
                    _opcodeList.Add(ButtonMobFuncType.AHS1Out);
                    _opcodeList.Add(ButtonMobFuncType.AHSIn);
                    _opcodeList.Add(ButtonMobFuncType.AHSOut);
                    _opcodeList.Add(ButtonMobFuncType.AHS3In);
                    _opcodeList.Add(ButtonMobFuncType.AHS3Out);
                    _opcodeList.Add(ButtonMobFuncType.AHS2In);
                    _opcodeList.Add(ButtonMobFuncType.AHS2Out);
                }
                else
                {
                    // Every other name keeps the trimmed full list minus ToggleScanState, which
                    // only NULL-named buttons are offered.
                    _opcodeList.Remove(ButtonMobFuncType.ToggleScanState);
                }

                return _opcodeList;
            }
        }

        /// <summary>
        /// gets and sets the selected opcode of the button. 
        /// </summary>
        public ButtonMobFuncType SelectedOpcode
        {
            get { return CurrentEclipseProgrammableMobModel.SelectedOpcode; }
            set
            {
                // A value the current list does not offer is coerced rather than rejected: a
                // NULL-named button gets ToggleScanState, ChangeModeSimulTrans becomes ChangeMode,
                // and anything else becomes Unassigned. For example, assigning ToggleScanState to
                // a Red button stores Unassigned.
                if (!OpcodeList.Contains(value))
                {
                    if (CurrentEclipseProgrammableMobModel.Names == ButtonNameMobType.NULL)
                    {
                        value = ButtonMobFuncType.ToggleScanState;
                    }
                    else if (value == ButtonMobFuncType.ChangeModeSimulTrans)
                    {
                        value = ButtonMobFuncType.ChangeMode;
                    }
                    else
                    {
                        value = ButtonMobFuncType.Unassigned;

                    }
                }

                //Setting to Model
                _prevSelectedOpcode = CurrentEclipseProgrammableMobModel.SelectedOpcode;
                // The old model opcode was captured just before this write. From here on, the
                // branches read SelectedOpcode, which already returns the new value.
                CurrentEclipseProgrammableMobModel.SelectedOpcode = value;
                // Send and receive data enable extra data, which SelectedStatusMessage fills, and
                // turn off the picker, profile mode and delay.
                if (value == ButtonMobFuncType.SenData || value == ButtonMobFuncType.RecvData)
                {
                    IsExtraDataEnabled = true;
                    this.IsPresetSysZoneTypeEnabled = false;
                    IsProfile = false;
                    IsDelayEnabled = false;
                }
                else if (SelectedOpcode != ButtonMobFuncType.MenuSelectPartial && SelectedOpcode != ButtonMobFuncType.ProfileTransmitPartial && SelectedOpcode != ButtonMobFuncType.OtarTransmit && SelectedOpcode != ButtonMobFuncType.TxInhibit && SelectedOpcode != ButtonMobFuncType.TxPermit)
                {
                    if (value == ButtonMobFuncType.ProfileTransmit)
                    {
                        IsExtraDataEnabled = true;
                        IsProfile = true;
                        // Profile transmit keeps any existing extra data and fills in "covert"
                        // only when the model's value is null or empty.
                        this.ExtraData = string.IsNullOrEmpty(CurrentEclipseProgrammableMobModel.ExtraData) ? "covert" : CurrentEclipseProgrammableMobModel.ExtraData;
                        IsDelayEnabled = false;
                    }
                    else
                    {
                        IsExtraDataEnabled = false;
                        IsProfile = false;
                        IsDelayEnabled = false;
                    }
                }
                else if (SelectedOpcode == ButtonMobFuncType.OtarTransmit || SelectedOpcode == ButtonMobFuncType.TxInhibit || SelectedOpcode == ButtonMobFuncType.TxPermit)
                {
                    // OtarTransmit, TxInhibit and TxPermit reset the delay to "0.0" and enable it,
                    // with no picker and no extra data.
                    Delay = "0.0";
                    IsPresetSysZoneTypeEnabled = false;
                    IsExtraDataEnabled = false;
                    IsDelayEnabled = true;
                }
                else
                {
                    // Only MenuSelectPartial and ProfileTransmitPartial reach this branch. It
                    // resets delay and extra data, clears both selections, and forces the preset
                    // type to "System"; that setter also disables the channel field.
                    this.IsPresetSysZoneTypeEnabled = true;
                    Delay = "0.0";
                    IsDelayEnabled = true;
                    ExtraData = "";
                    IsExtraDataEnabled = false;
                    SelectedSysZone = null;
                    SelectedSysZoneChannelGroup = null;
                    SelectedPresetSysZoneType = "System";
                }

                // For every other opcode, the system/zone and channel selections are cleared and
                // the picker is disabled. A NULL-named button then gets delay re-enabled, even
                // though the branch above may have turned it off.
                if ((SelectedOpcode != ButtonMobFuncType.MenuSelectPartial && SelectedOpcode != ButtonMobFuncType.ProfileTransmitPartial))
                {
                    SelectedSysZone = null;
                    SelectedSysZoneChannelGroup = null;
                    this.IsPresetSysZoneTypeEnabled = false;
                    if (CurrentEclipseProgrammableMobModel.Names == ButtonNameMobType.NULL)
                    {
                        IsDelayEnabled = true;
                    }
                }

                // Clears dependent data only when the opcode really changed, no personality is
                // being opened, and the new opcode is not ProfileTransmit. Clearing
                // SelectedStatusMessageData also empties ExtraData through its own setter;
                // otherwise ExtraData is emptied directly. For example, going from SenData to
                // RecvData with a message selected leaves no message and ExtraData "".
                if (!PersonalityModel.IsPersOpenInprogress && CurrentEclipseProgrammableMobModel.SelectedOpcode != ButtonMobFuncType.ProfileTransmit && _prevSelectedOpcode != CurrentEclipseProgrammableMobModel.SelectedOpcode)
                {
                    if (SelectedStatusMessageData != null)
                    {
                        SelectedStatusMessageData = null;
                    }
                    else
                    {
                        ExtraData = "";
                    }
                }
                // Leaves the stored previous opcode equal to the current one once the assignment
                // is done.
                _prevSelectedOpcode = value;

                //validate extra data whenever the opcode changes.
                CurrentEclipseProgrammableMobModel.ValidateExtraData();

                //validate the delay according to its corresponding Opcode.
                _currentEclipseProgrammableMobModel.ValidateDelay();

                // Notification comes after both model validations, so bound views see the
                // validated extra data and delay. StatusMessageList and SelectedChannelName are
                // refreshed too, because their contents depend on the opcode and on the selections
                // cleared above.
                if (this._validationflag)
                    NotifyOfPropertyChange("SelectedOpcode");
                else
                    RaisePropertyChanged("SelectedOpcode");
                NotifyOfPropertyChange("StatusMessageList");
                NotifyOfPropertyChange("SelectedChannelName");
            }

        }

        /// <summary>
        /// gets and sets the Delay of the button. 
        /// </summary>
        public String Delay
        {
            set
            {
                // A null or empty value becomes "0.0". The model then stores the result of
                // ConvertToDoubleWithDot with 1 as its second argument, and for a NULL-named
                // button that call gets "" whatever was entered.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0.0";
                }
                CurrentEclipseProgrammableMobModel.Delay = RPM2_Utilities.NumberRule.ConvertToDoubleWithDot((CurrentEclipseProgrammableMobModel.Names == ButtonNameMobType.NULL) ? "" : value, 1);
                if (this._validationflag)
                    NotifyOfPropertyChange("Delay");
                else
                    RaisePropertyChanged("Delay");
            }
            get { return CurrentEclipseProgrammableMobModel.Delay; }
        }

        /// <summary>
        /// gets and sets the ExtraData for StatuMessage Option. 
        /// </summary>
        public String ExtraData
        {
            get { return CurrentEclipseProgrammableMobModel.ExtraData; }
            set
            {
                // A null value is ignored entirely, with no model write and no notification.
                // Callers clear the field by passing "".
                if (value != null)
                {
                    CurrentEclipseProgrammableMobModel.ExtraData = value;
                    if (this._validationflag)
                        NotifyOfPropertyChange("ExtraData");
                    else
                        RaisePropertyChanged("ExtraData");
                }
            }
        }

        /// <summary>
        /// gets the Status Message List.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> StatusMessageList
        {
            get
            {
                // A new collection is built on each read, so it reflects the current opcode and
                // the personality's current status items.
                ObservableCollection<ChildDataElementModel> statusMessageList = new ObservableCollection<ChildDataElementModel>();

                //Get List from "STATUS_MESSAGE" List.
                StatusMessageModel statusMessage = CurrentPersonalityModel.GetOption<RPM2_Model.StatusMessageModel>(ViewModelEnum.StatusMessage);
                // Returns null, not an empty list, when the personality has no StatusMessage
                // option. Otherwise the list is empty for any opcode other than RecvData and
                // SenData.
                if (statusMessage != null)
                {
                    // RecvData lists the items whose IsStatus is true, and SenData lists the rest.
                    // Both checks test the same opcode, so at most one loop adds items.
                    if (_currentEclipseProgrammableMobModel.SelectedOpcode == ButtonMobFuncType.RecvData)
                    {
                        foreach (RPM2_Model.StatusMessageItemModel s in statusMessage.Status)
                        {
                            if (s.IsStatus == true)
                            {
                                statusMessageList.Add(s);
                            }
                        }
                    }

                    if (_currentEclipseProgrammableMobModel.SelectedOpcode == ButtonMobFuncType.SenData)
                    {
                        foreach (RPM2_Model.StatusMessageItemModel m in statusMessage.Status)
                        {
                            if (m.IsStatus == false)
                            {
                                statusMessageList.Add(m);
                            }
                        }
                    }
                    return statusMessageList;
                }
                return null;
            }

        }

        /// <summary>
        /// gets and sets the Status for StatuMessage Option. 
        /// </summary>
        public StatusMessageOptionViewModel SelectedStatusMessage
        {
            get
            {
                return _selectedStatusMessage;
            }
            set
            {
                // Keeps the view model locally and its item in the model. Unless the opcode is
                // ProfileTransmit, which keeps its own extra data, ExtraData mirrors the item's
                // Alpha text with whitespace trimmed; for example, Alpha " Busy " gives ExtraData
                // "Busy".
                _selectedStatusMessage = value;

                if (value != null)
                    CurrentEclipseProgrammableMobModel.SelectedStatusMessage = value.CurrentStatusMessageItemModel;
                else
                    CurrentEclipseProgrammableMobModel.SelectedStatusMessage = null;

                if (CurrentEclipseProgrammableMobModel.SelectedOpcode != ButtonMobFuncType.ProfileTransmit)
                {
                    ExtraData = value == null ? "" : value.CurrentStatusMessageItemModel.Alpha.Trim();
                }

                if (this._validationflag)
                    NotifyOfPropertyChange("SelectedStatusMessage");
                else
                    RaisePropertyChanged("SelectedStatusMessage");
            }
        }

        /// <summary>
        /// gets and sets the Status for StatuMessage Option. 
        /// </summary>
        public StatusMessageItemModel SelectedStatusMessageData
        {
            get
            {
                return CurrentEclipseProgrammableMobModel.SelectedStatusMessage;
            }
            set
            {
                // Takes the model item directly and does not touch _selectedStatusMessage, so
                // SelectedStatusMessage keeps returning whatever view model was last assigned to
                // it.
                if (value != null)
                    CurrentEclipseProgrammableMobModel.SelectedStatusMessage = value;
                else
                    CurrentEclipseProgrammableMobModel.SelectedStatusMessage = null;

                if (CurrentEclipseProgrammableMobModel.SelectedOpcode != ButtonMobFuncType.ProfileTransmit)
                {
                    ExtraData = value == null ? "" : value.Alpha.Trim();
                }
                // Always uses NotifyOfPropertyChange, whatever the value of _validationflag.
                NotifyOfPropertyChange("SelectedStatusMessageData");
            }
        }

        /// <summary>
        /// gets the flag whether the extra data is to be enabled.
        /// </summary>
        public bool IsExtraDataEnabled
        {
            // Like IsDelayEnabled and IsProfile, this flag lives only in the view model. Only the
            // constructor and the SelectedOpcode setter recompute it from the opcode.
            get { return _isExtraDataEnabled; }
            set
            {
                _isExtraDataEnabled = value;
                NotifyOfPropertyChange("IsExtraDataEnabled");
            }
        }

        /// <summary>
        /// gets the flag whether the Delay is to be enabled.
        /// </summary>
        public bool IsDelayEnabled
        {
            get { return _isDelayEnabled; }
            set
            {
                _isDelayEnabled = value;
                NotifyOfPropertyChange("IsDelayEnabled");
            }
        }

        /// <summary>
        /// gets the flag whether the StatusMessage Type is Profile.
        /// </summary>
        public bool IsProfile
        {
            get { return _isProfile; }
            set
            {
                _isProfile = value;
                NotifyOfPropertyChange("IsProfile");
            }
        }       

        /// <summary>
        /// gets the flag to check if the value of property has error.
        /// </summary>
        public bool HasErrors
        {
            // Asks the base HasDataError on every read; nothing is cached here.
            get { return HasDataError(); }

        }

        /// <summary>
        /// gets the Model object of the programmable button.
        /// </summary>
        public EclipseProgrammableMobileModel CurrentEclipseProgrammableMobModel
        {
            get
            {
                return _currentEclipseProgrammableMobModel;
            }
        }

        /// <summary>
        /// This event occurs when the screen gets deactivated
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // Adds nothing beyond the base deactivation.
            base.ViewModelDeactivate();
        }

        #region System Zone

        /// <summary>
        /// Selected System and Zone.
        /// </summary>
        public object SelectedSysZone
        {
            get
            {
                return CurrentEclipseProgrammableMobModel.SelectedSysZone;
            }
            set
            {
                // Only a non-null value takes this path. It is stored in the model before its type
                // is checked.
                if (value != null)
                {
                    object tempValue = CurrentEclipseProgrammableMobModel.SelectedSysZone;
                    CurrentEclipseProgrammableMobModel.SelectedSysZone = value;
                    // Compares references, so the channel/group is cleared only when a different
                    // object is chosen. Reselecting the same system keeps its channel.
                    if (tempValue != value)
                    {
                        SelectedSysZoneChannelGroup = null;
                    }


                    // Lower-casing lets the "System" and "Zone" entries from PresetTypeList match
                    // in any casing.
                    if (SelectedPresetSysZoneType.ToLower() == "system")
                    {
                        string sysZoneType = value.GetType().ToString();

                        // BeOn and MCPTT systems disable the channel field. The five system types
                        // in the next test enable it, and they are the same five that
                        // SysZoneChannelGroupListData can read channels or groups from.
                        if (sysZoneType == "RPM2_Model.BeOnSystemModel")
                        {
                            IsSystemChannelEnable = false;
                        }
                        else if (sysZoneType == "RPM2_Model.MCPTTSystemModel")
                        {
                            IsSystemChannelEnable = false;
                        }
                        else if (sysZoneType == "RPM2_Model.ConvSystemModel" || sysZoneType == "RPM2_Model.P25ConvSystemModel" || sysZoneType == "RPM2_Model.P25TrunkSystemModel" || sysZoneType == "RPM2_Model.EDACSSystemModel" || sysZoneType == "RPM2_Model.EDACSIPSystemModel")
                        {
                            IsSystemChannelEnable = true;
                        }
                        else
                        {
                            // An unrecognized system type returns here. The model already holds
                            // the new value, but IsSystemChannelEnable and the notifications below
                            // are left as they were.
                            return;
                        }
                    }
                    else if (SelectedPresetSysZoneType.ToLower() == "zone")
                    {
                        if (value.GetType().ToString() == "RPM2_Model.ZoneModel")
                        {
                            // The guard skips a redundant property-change notification when the
                            // field is already enabled.
                            if (!IsSystemChannelEnable)
                                IsSystemChannelEnable = true;
                        }
                        else
                        {
                            // A non-zone object chosen in Zone mode also returns after the model
                            // write, with no notification.
                            return;
                        }
                    }
                }
                else
                {
                    // Clearing the system/zone also disables the channel field. The stored
                    // channel/group selection is left in the model on this path.
                    CurrentEclipseProgrammableMobModel.SelectedSysZone = null;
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
                // These display properties are derived from SelectedSysZone, so they are notified
                // whichever path set it.
                NotifyOfPropertyChange("SelectedSysZoneName");
                NotifyOfPropertyChange("SysZoneChannelGroupListData");
                NotifyOfPropertyChange("SelectedSysZoneChannelGroup");
                NotifyOfPropertyChange("SelectedChannelName");
            }
        }

        /// <summary>
        /// gets the flag whether Group/System Channel field is enabled.
        /// </summary>
        public bool IsSystemChannelEnable
        {
            get { return _isSysChannelEnable; }
            set
            {
                _isSysChannelEnable = value;
                NotifyOfPropertyChange("IsSystemChannelEnable");
            }
        }

        /// <summary>
        /// This will return the list of System name and Zone.
        /// </summary>
        public List<string> PresetTypeList
        {
            get
            {
                // A new list on each read. Its two strings must match the lower-cased "system" and
                // "zone" checks elsewhere.
                List<string> presetTypeList = new List<string>();
                presetTypeList.Add("System");
                presetTypeList.Add("Zone");
                return presetTypeList;
            }
        }

        /// <summary>
        /// Sets and get the Sys Or Zone selection.
        /// </summary>
        public String SelectedPresetSysZoneType
        {
            get { return CurrentEclipseProgrammableMobModel.SelectedPresetSysZoneType; }
            set
            {
                CurrentEclipseProgrammableMobModel.SelectedPresetSysZoneType = value;
                // Switching the preset type disables the channel field until a system or zone is
                // chosen again. The stored selection is not cleared here; the view is just told to
                // re-read it and the lists.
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
        /// Sets and get the Zone status.
        /// </summary>
        public bool IsPresetSysZoneTypeEnabled
        {
            get { return _isPresetSysZoneTypeEnabled; }
            set
            {
                _isPresetSysZoneTypeEnabled = value;
                NotifyOfPropertyChange("IsPresetSysZoneTypeEnabled");
            }
        }

        /// <summary>
        /// This will return the list of all the channels based on the system/zone selection.
        /// </summary>
        public ObservableCollection<Object> SysZoneChannelGroupListData
        {
            get
            {
                // Always returns a collection, which is empty when nothing is selected or the type
                // string matches neither mode.
                ObservableCollection<Object> sysZoneChannelGroup = new ObservableCollection<Object>();
                if (SelectedSysZone != null)
                {
                    if (SelectedPresetSysZoneType.ToLower() == "system")
                    {
                        // The casts are direct, so the system's Type must agree with its concrete
                        // class. For example, Type CONVENTIONAL is cast to ConvSystemModel and its
                        // ConvSet's ListOfChannelOrGroup is copied; a mismatch throws
                        // InvalidCastException.
                        SystemModel selectedSystem = (SystemModel)SelectedSysZone;

                        if (selectedSystem.Type == ModelSystemType.CONVENTIONAL)
                        {
                            RPM2_Model.ConvSystemModel convSys = (RPM2_Model.ConvSystemModel)(object)selectedSystem;

                            if (convSys.ConvSet != null)
                            {
                                foreach (ChildDataElementModel item in convSys.ConvSet.ListOfChannelOrGroup)
                                    sysZoneChannelGroup.Add(item);
                            }
                        }
                        else if (selectedSystem.Type == ModelSystemType.P25CONVSYS)
                        {
                            RPM2_Model.P25ConvSystemModel p25ConvSys = (RPM2_Model.P25ConvSystemModel)(object)selectedSystem;
                            if (p25ConvSys.P25ConvSet != null)
                            {
                                foreach (ChildDataElementModel item in p25ConvSys.P25ConvSet.ListOfChannelOrGroup)
                                    sysZoneChannelGroup.Add(item);
                            }
                        }
                        else if (selectedSystem.Type == ModelSystemType.P25TRKSYS)
                        {
                            RPM2_Model.P25TrunkSystemModel p25TrkSys = (RPM2_Model.P25TrunkSystemModel)(object)selectedSystem;

                            if (p25TrkSys.GroupSet != null)
                            {
                                foreach (ChildDataElementModel item in p25TrkSys.GroupSet.ListOfChannelOrGroup)
                                    sysZoneChannelGroup.Add(item);
                            }
                        }
                        
                        else if (selectedSystem.Type == ModelSystemType.TRUNKED)
                        {
                            RPM2_Model.EDACSSystemModel edacsSys = (RPM2_Model.EDACSSystemModel)(object)selectedSystem;

                            if (edacsSys.GroupSet != null)
                            {
                                foreach (ChildDataElementModel item in edacsSys.GroupSet.ListOfChannelOrGroup)
                                    sysZoneChannelGroup.Add(item);
                            }

                        }
                        else if (selectedSystem.Type == ModelSystemType.EASYS)
                        {
                            RPM2_Model.EDACSIPSystemModel edacsipSys = (RPM2_Model.EDACSIPSystemModel)(object)selectedSystem;

                            if (edacsipSys.GroupSet != null)
                            {
                                foreach (ChildDataElementModel item in edacsipSys.GroupSet.ListOfChannelOrGroup)
                                    sysZoneChannelGroup.Add(item);
                            }
                        } 
                        
                   }              
                    else if (SelectedPresetSysZoneType.ToLower() == "zone")
                    {
                        // Each zone knob adds its SelectedChannel, one entry per knob, in KnobList
                        // order. Repeated channels are kept as they are.
                        ZoneModel selectedZone = (ZoneModel)SelectedSysZone;
                        if (selectedZone != null)
                        {
                            foreach (RPM2_Model.ZoneKnobModel item in selectedZone.KnobList)
                            {
                                sysZoneChannelGroup.Add(item.SelectedChannel);
                            }
                        }
                    }
                    return sysZoneChannelGroup;
                }
                return sysZoneChannelGroup;

            }
        }

        /// <summary>
        /// This will return the list of all the System/Zones.
        /// </summary>
        public ObservableCollection<Object> SysZoneList
        {
            get
            {
                
                // System mode lists the personality's systems in SystemsList order, skipping VSP
                // and hidden ones. Any other preset type string falls through to listing every
                // zone.
                if (SelectedPresetSysZoneType.ToLower() == "system")
                {
                    ObservableCollection<Object> sysZoneList = new ObservableCollection<Object>();
                    if ((CurrentPersonalityModel != null) && (CurrentPersonalityModel.SystemsList != null) && (CurrentPersonalityModel.SystemsList.Count > 0))
                    {
                        foreach (RPM2_Model.SystemModel sys in CurrentPersonalityModel.SystemsList)
                        {
                            if (sys.Type == ModelSystemType.VSP || sys.IsHidden)
                                continue;

                            sysZoneList.Add(sys);
                        }
                        return sysZoneList;
                    }
                    return sysZoneList;
                }
                else
                {
                    ObservableCollection<Object> sysZoneList = new ObservableCollection<Object>();
                    if ((CurrentPersonalityModel.ZonesList != null) && (CurrentPersonalityModel.ZonesList.Count > 0))
                    {
                        foreach (RPM2_Model.ZoneModel zone in CurrentPersonalityModel.ZonesList)
                        {
                            sysZoneList.Add(zone);
                        }
                    }
                    return sysZoneList;
                }
            }
                
            
        }

        /// <summary>
        /// Sets and gets the selected group/channel/Dual group.
        /// </summary>
        public Object SelectedSysZoneChannelGroup
        {
            get
            {
                return CurrentEclipseProgrammableMobModel.SelectedSysZoneChannelGroup;
            }
            set
            {
                // Accepts only null or one of five channel/group classes, matched by exact runtime
                // type name, so a subclass or any other object is silently ignored with no
                // notification.
                if (value == null || value.GetType().ToString() == "RPM2_Model.ConvChannelModel" || value.GetType().ToString() == "RPM2_Model.P25ConvChannelModel" || value.GetType().ToString() == "RPM2_Model.P25GroupModel" || value.GetType().ToString() == "RPM2_Model.EdacsGroupModel" || value.GetType().ToString() == "RPM2_Model.EdacsIpGroupModel")
                {
                    // The accepted classes are stored as ChildDataElementModel, which
                    // SelectedChannelName expects when it formats the display name.
                    CurrentEclipseProgrammableMobModel.SelectedSysZoneChannelGroup = value as ChildDataElementModel;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("SelectedSysZoneChannelGroup");
                    }
                    else
                    {
                        RaisePropertyChanged("SelectedSysZoneChannelGroup");
                    }
                }
            }
        }

        /// <summary>
        /// Selected System/Preset Name Property.
        /// </summary>
        [DefaultValue("")]
        public String SelectedSysZoneName
        {
            get
            {
                // In either mode, returns the selection's Name when it is a DataElementModel and
                // "" otherwise. The setter's stored value is never returned, so assigning this
                // property only raises a notification.
                if (SelectedPresetSysZoneType.ToLower() == "system" && SelectedSysZone != null)
                {
                    RPM2_Model.DataElementModel systemSelected = SelectedSysZone as RPM2_Model.DataElementModel;
                    if (systemSelected != null)
                        return systemSelected.Name;
                    else
                        return "";
                }
                else if (SelectedPresetSysZoneType.ToLower() == "zone" && SelectedSysZone != null)
                {
                    RPM2_Model.DataElementModel zoneSelected = SelectedSysZone as RPM2_Model.DataElementModel;
                    if (zoneSelected != null)
                        return zoneSelected.Name;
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
        /// Selected channel.
        /// </summary>
        [DefaultValue("")]
        public String SelectedChannelName
        {
            get
            {
                if (SelectedSysZoneChannelGroup != null)
                {
                    RPM2_Model.ChildDataElementModel channel = SelectedSysZoneChannelGroup as RPM2_Model.ChildDataElementModel;
                    if (channel != null)
                    {
                        // Expects the channel's parent to be a SetModel and formats its one-based
                        // position, padded to four digits, before the name. For example, the third
                        // item "Dispatch" shows as "0003 Dispatch", and an item not in the list
                        // gives IndexOf -1 and so "0000 Dispatch".
                        int index = (channel.ParentModel as RPM2_Model.SetModel).ListOfChannelOrGroup.IndexOf(channel) + 1;
                        string indexWithZero = index.ToString("0000");
                        return indexWithZero + " " + channel.Name;
                    }
                }
                else
                {
                    // If the selection would be cleared from the Combobox field.
                    return " ";
                }
                // Nothing selected, or a selection that is not a ChildDataElementModel, displays
                // as a single space rather than an empty string.
                return " ";
            }
            set
            {
                _selectedChannelName = value;
                NotifyOfPropertyChange("SelectedChannelName");
            }

        }
        #endregion

        #endregion

        #region "Explicit Events"
        /// <summary>
        /// This event occurs when the Opcode is changed or Collection changed.
        /// </summary>
        private void StatusMessage_CollectionChanged(object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Drops the selected status message once it is gone from the current personality's
            // status message options: the Status collection is checked for RecvData and the
            // Message collection for SenData.
            if (((SelectedOpcode == ButtonMobFuncType.RecvData && !PersonalityDistributor._currentPersViewModel.statusmessageOpts.Status.Contains(_selectedStatusMessage)) || (SelectedOpcode == ButtonMobFuncType.SenData && !PersonalityDistributor._currentPersViewModel.statusmessageOpts.Message.Contains(_selectedStatusMessage))))
            {
                SelectedStatusMessage = null;
            }
        }
        #endregion

        #region "Explicit Methods"
        #region"Unregister events"
        /// <summary>
        /// this method unsubscribes the event when object is disposed.
        /// </summary>
        private void unSubscribeEvents()
        {
            // Stops the event aggregator from delivering IHandle messages to this instance.
            _eventAggregator.Unsubscribe(this);
        }
        #endregion
        #endregion

        #region "Implicit Methods"
        /// <summary>
        /// Overrides the dictionary if the error occurs for some properties.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            // Links each property to the display property that shows it: SelectedSysZone to
            // SelectedSysZoneName, and SelectedSysZoneChannelGroup to SelectedChannelName. Each
            // entry gets a new one-item list, so repeated calls do not pile up duplicates.
            _dataErrors["SelectedSysZone"] = new List<string>();
            _dataErrors["SelectedSysZone"].Add("SelectedSysZoneName");

            _dataErrors["SelectedSysZoneChannelGroup"] = new List<string>();
            _dataErrors["SelectedSysZoneChannelGroup"].Add("SelectedChannelName");
        }

        /// <summary>
        /// Releases the event subscriptions when the object is disposed.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // The try/finally makes the base disposal run even if unsubscribing throws. The
                // disposing=false path skips unsubscribing and only calls the base.
                try
                {
                    unSubscribeEvents();
                }
                finally
                {
                    base.Dispose(true);
                }

            }
            else
                base.Dispose(false);
        }

        /// <summary>
        /// This event occurs when the Opcode is changed or Collection changed.
        /// </summary>
        public virtual void Handle(StatusMessageOptionViewModel value)
        {
            // The message contents are ignored. Any published StatusMessageOptionViewModel just
            // makes the view re-read StatusMessageList.
            NotifyOfPropertyChange("StatusMessageList");
        }

        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            // Defers entirely to the base handling of band-split definition messages.
            base.Handle(message);
        }
        #endregion
    }
}
