/*
 * Exposes one personality's supervisory options to a bound UI. Every settable property reads and
 * writes straight through to the SupervisoryOptionsModel held in _currentSupervisoryOptionsModel,
 * then raises a change notification. Read-only flags decide whether a control is enabled from the
 * active radio's ID through CommonFunctionalities, and tooltip text comes from bRule.
 * ClearEmergency drives OneButtonEmergencyClear and the local _oneButtonEmergencyClearEnabled
 * flag, which only Unity portable radios see through OneButtonEmergencyClearEnabled. If either
 * constructor throws, its finally block disposes the half-built instance.
 */
namespace RPM2_ViewModel
{
    [System.Reflection.DefaultMember("Item")]
    public class SupervisoryOptionsViewModel : RPM2_ViewModel.ErrorModelBase
    {
        private bool _failsoftDisplay;
        private bool _declareEmergency;
        private bool _clearEmergency;
        private bool _emergencyLock;
        private bool _emergencyLID;
        private bool _dropGroupCall;
        private bool _oneButtonEmergencyClear;
        /// <summary>
        /// Besides the model reference, this is the one field the shown members read or write. The
        /// constructor seeds it from ClearEmergency, and the ClearEmergency setter updates it
        /// through OneButtonEmergencyClearEnabled.
        /// </summary>
        private bool _oneButtonEmergencyClearEnabled;
        private string _emergencyKeyDelay;
        private string _failsoftTone;
        private string _emergencyAutokeyTimeout;
        private string _emergencyAutocycleTimeout;
        private bool _transmitEmergencyInClear;
        private bool _lastSystemGroupRecall;
        private bool _dataTxRxIndication;
        /// <summary>
        /// Backing store for every option property. The getters and setters keep no copy of their
        /// own; they work directly on this model.
        /// </summary>
        private RPM2_Model.SupervisoryOptionsModel _currentSupervisoryOptionsModel;
        private bool _enableDisplayOnRxCall;
        private bool _otapRejectAccept;
        private bool _playToneOnVolumeKnobChange;

        public SupervisoryOptionsViewModel(RPM2_Model.PersonalityModel model, RPM2_Model.OptionsBase option, IDockAwareWindowManagers windowManager)
                   : base(model, option, windowManager)
        {
            // init stays true until the last statement of the try block has run. If any earlier
            // step throws, the finally block calls Dispose(true) so base-class cleanup runs before
            // the exception leaves the constructor.
            System.Boolean init = true;
            try
            {
                        // The option model is the one passed in, or else comes from the personality
                        // model's CreateOption, so the edits below write straight into that
                        // supervisory option rather than into a copy held here.
                        _currentSupervisoryOptionsModel = option as RPM2_Model.SupervisoryOptionsModel ?? model.CreateOption<RPM2_Model.SupervisoryOptionsModel>(RPM2_Utilities.ViewModelEnum.OPTION_SUPERVISORY);
                        // CurrentElement is assigned here only when the option had to be created.
                        // When an option is passed in, this constructor leaves CurrentElement as
                        // it is.
                        if (option is null == true)
                        {
                            CurrentElement = _currentSupervisoryOptionsModel;
                        }

                        // Starts the enabled flag equal to the stored ClearEmergency setting, so a
                        // loaded personality with ClearEmergency off opens with one-button clear
                        // disabled. The notifications that follow make bound controls re-read all
                        // four related values.
                        _oneButtonEmergencyClearEnabled = ClearEmergency;
                        NotifyOfPropertyChange("ClearEmergency");
                        NotifyOfPropertyChange("OneButtonEmergencyClear");
                        NotifyOfPropertyChange("OneButtonEmergencyClearEnabledInfo");
                        NotifyOfPropertyChange("OneButtonEmergencyClearEnabled");
                        init = false;
            }
            finally
            {
                if (init == true)
                {
                    Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// With disposing true, the private Dispose runs first, and base.Dispose(true) runs in a
        /// finally block so it still happens if that step throws. With disposing false, only the
        /// base class is called.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                                Dispose();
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

        private void Dispose()
        {
        }

        public SupervisoryOptionsViewModel()
        {
            // Same init-and-finally guard as the other constructor: if the option cannot be
            // created or assigned, Dispose(true) runs before the exception propagates.
            System.Boolean init = true;
            try
            {
                        // Takes the personality from the base class's CurrentPersonalityModel
                        // rather than from a parameter.
                        _currentSupervisoryOptionsModel = CurrentPersonalityModel.CreateOption<RPM2_Model.SupervisoryOptionsModel>(RPM2_Utilities.ViewModelEnum.OPTION_SUPERVISORY);
                        // Unlike the other constructor, this one clears the new option's
                        // CurrentPersonalityModel reference, and it always makes the option the
                        // CurrentElement.
                        _currentSupervisoryOptionsModel.CurrentPersonalityModel = null;
                        CurrentElement = _currentSupervisoryOptionsModel;
                        init = false;
            }
            finally
            {
                if (init == true)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Fills the shared error-panel fields so that errors raised from this page name
        /// "Supervisory Options" and carry this view model's Guid. The child fields are cleared so
        /// no child object is reported. It is virtual so a derived view model can supply other
        /// values.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            //Supervisory Options
            _errorPanelFields.Element = "Supervisory Options";
            _errorPanelFields.Name = "Supervisory Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        /// <summary>
        /// The plain pass-through pattern used by most properties below: the value is written to
        /// the model first, then the notification is raised, so listeners read the new value. The
        /// notification is raised even when the value has not changed.
        /// </summary>
        public bool FailsoftDisplay
        {
            get
            {
                return _currentSupervisoryOptionsModel.FailsoftDisplay;
            }
            set
            {
                _currentSupervisoryOptionsModel.FailsoftDisplay = value;
                RaisePropertyChanged("FailsoftDisplay");
            }
        }

        public bool DeclareEmergency
        {
            get
            {
                return _currentSupervisoryOptionsModel.DeclareEmergency;
            }
            set
            {
                _currentSupervisoryOptionsModel.DeclareEmergency = value;
                RaisePropertyChanged("DeclareEmergency");
            }
        }

        /// <summary>
        /// Turning this off also forces OneButtonEmergencyClear off in the model. Turning it on
        /// leaves OneButtonEmergencyClear unchanged. For example, setting false while one-button
        /// clear is true stores false for both and false in the enabled flag; setting true
        /// afterwards only re-enables the flag, and one-button clear stays false.
        /// </summary>
        public bool ClearEmergency
        {
            get
            {
                return _currentSupervisoryOptionsModel.ClearEmergency;
            }
            set
            {
                _currentSupervisoryOptionsModel.ClearEmergency = value;
                if (_currentSupervisoryOptionsModel.ClearEmergency == false)
                {
                    // Writes the model directly, not through the OneButtonEmergencyClear property,
                    // so its notification is raised further down together with the others.
                    _currentSupervisoryOptionsModel.OneButtonEmergencyClear = false;
                }
                // Goes through the property, not the field, so the property's own setter raises
                // the OneButtonEmergencyClearEnabled notification. The Info notification below is
                // raised because it reads the same flag.
                OneButtonEmergencyClearEnabled = value;
                RaisePropertyChanged("ClearEmergency");
                RaisePropertyChanged("OneButtonEmergencyClear");
                RaisePropertyChanged("OneButtonEmergencyClearEnabledInfo");
            }
        }

        public bool EmergencyLock
        {
            get
            {
                return _currentSupervisoryOptionsModel.EmergencyLock;
            }
            set
            {
                _currentSupervisoryOptionsModel.EmergencyLock = value;
                RaisePropertyChanged("EmergencyLock");
            }
        }

        public bool EmergencyLID
        {
            get
            {
                return _currentSupervisoryOptionsModel.EmergencyLID;
            }
            set
            {
                _currentSupervisoryOptionsModel.EmergencyLID = value;
                RaisePropertyChanged("EmergencyLID");
            }
        }

        public bool DropGroupCall
        {
            get
            {
                return _currentSupervisoryOptionsModel.DropGroupCall;
            }
            set
            {
                _currentSupervisoryOptionsModel.DropGroupCall = value;
                RaisePropertyChanged("DropGroupCall");
            }
        }

        /// <summary>
        /// No check against ClearEmergency is made here. Whether the control can be used is left to
        /// OneButtonEmergencyClearEnabled, and only the ClearEmergency setter forces this value
        /// off.
        /// </summary>
        public bool OneButtonEmergencyClear
        {
            get
            {
                return _currentSupervisoryOptionsModel.OneButtonEmergencyClear;
            }
            set
            {
                _currentSupervisoryOptionsModel.OneButtonEmergencyClear = value;
                RaisePropertyChanged("OneButtonEmergencyClear");
            }
        }

        /// <summary>
        /// Normalises the two empty forms a text box can produce. Null or "" becomes "0.0", and
        /// ".0" becomes "0.0". Anything else is stored unchanged, so "1.5", "0" and ".5" reach the
        /// model as typed.
        /// </summary>
        public string EmergencyKeyDelay
        {
            get
            {
                return _currentSupervisoryOptionsModel.EmergencyKeyDelay;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "0.0";
                }
                else
                {
                    if (value == ".0")
                    {
                        value = "0.0";
                    }
                }

                _currentSupervisoryOptionsModel.EmergencyKeyDelay = value;
                RaisePropertyChanged("EmergencyKeyDelay");
            }
        }

        /// <summary>
        /// No normalisation here or in the next two delay and volume properties, so null or empty
        /// text is passed to the model as it is.
        /// </summary>
        public string EmergencyCancellationDelay
        {
            get
            {
                return _currentSupervisoryOptionsModel.EmergencyCancellationDelay;
            }
            set
            {
                _currentSupervisoryOptionsModel.EmergencyCancellationDelay = value;
                RaisePropertyChanged("EmergencyCancellationDelay");
            }
        }

        public string EmergencyMinVolume
        {
            get
            {
                return _currentSupervisoryOptionsModel.EmergencyMinVolume;
            }
            set
            {
                _currentSupervisoryOptionsModel.EmergencyMinVolume = value;
                RaisePropertyChanged("EmergencyMinVolume");
            }
        }

        public string OneButtonEmergencyClearButtonDelay
        {
            get
            {
                return _currentSupervisoryOptionsModel.OneButtonEmergencyClearButtonDelay;
            }
            set
            {
                _currentSupervisoryOptionsModel.OneButtonEmergencyClearButtonDelay = value;
                RaisePropertyChanged("OneButtonEmergencyClearButtonDelay");
            }
        }

        public string FailsoftTone
        {
            get
            {
                return _currentSupervisoryOptionsModel.FailsoftTone;
            }
            set
            {
                // The empty default here is "0", not the "0.0" used by the timeout properties, and
                // ".0" gets no special handling.
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "0";
                }
                _currentSupervisoryOptionsModel.FailsoftTone = value;
                RaisePropertyChanged("FailsoftTone");
            }
        }

        public string EmergencyAutokeyTimeout
        {
            get
            {
                return _currentSupervisoryOptionsModel.EmergencyAutokeyTimeout;
            }
            set
            {
                // Same empty and ".0" to "0.0" normalisation as EmergencyKeyDelay.
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "0.0";
                }
                else
                {
                    if (value == ".0")
                    {
                        value = "0.0";
                    }
                }

                // The value is stored before the timer options are validated, so ValidateCCT sees
                // the new autokey timeout. If the personality has no timer option, GetOption
                // yields null and validation is skipped.
                _currentSupervisoryOptionsModel.EmergencyAutokeyTimeout = value;
                RPM2_Model.TimerOptionsModel obj = CurrentPersonalityModel.GetOption<RPM2_Model.TimerOptionsModel>(RPM2_Utilities.ViewModelEnum.OPTION_TIMER);
                if (obj is null == false)
                {
                    obj.ValidateCCT();
                }
                RaisePropertyChanged("EmergencyAutokeyTimeout");
            }
        }

        public string EmergencyAutocycleTimeout
        {
            get
            {
                return _currentSupervisoryOptionsModel.EmergencyAutocycleTimeout;
            }
            set
            {
                // Same normalisation as the other timeouts, but with no cross-check against the
                // timer options.
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "0.0";
                }
                else
                {
                    if (value == ".0")
                    {
                        value = "0.0";
                    }
                }

                _currentSupervisoryOptionsModel.EmergencyAutocycleTimeout = value;
                RaisePropertyChanged("EmergencyAutocycleTimeout");
            }
        }

        /// <summary>
        /// The getter returns false for every radio that is not a Unity portable, whatever the
        /// stored flag holds. The setter always stores the value. For example, a stored true on a
        /// non-Unity radio still reads as false.
        /// </summary>
        public System.Boolean OneButtonEmergencyClearEnabled
        {
            get
            {
                System.Boolean enabled = false;
                if (IsUnityPortableType == true)
                {
                    enabled = _oneButtonEmergencyClearEnabled;
                }
                return enabled;
            }
            set
            {
                _oneButtonEmergencyClearEnabled = value;
                RaisePropertyChanged("OneButtonEmergencyClearEnabled");
            }
        }

        /// <summary>
        /// Has no setter; it is refreshed by the notifications from ClearEmergency and the
        /// constructor. It returns true for radios that are not Unity portables. On a Unity
        /// portable it equals the stored flag, so there it always agrees with
        /// OneButtonEmergencyClearEnabled.
        /// </summary>
        public bool OneButtonEmergencyClearEnabledInfo
        {
            get
            {
                System.Boolean showInfo = true;
                if (IsUnityPortableType == true)
                {
                    showInfo = _oneButtonEmergencyClearEnabled;
                }
                return showInfo;
            }
        }
        public bool P25TInfiniteQueueTime
        {
            get
            {
                return _currentSupervisoryOptionsModel.P25TInfiniteQueueTime;
            }
            set
            {
                _currentSupervisoryOptionsModel.P25TInfiniteQueueTime = value;
                RaisePropertyChanged("P25TInfiniteQueueTime");
            }
        }

        public bool LastSystemGroupRecall
        {
            get
            {
                return _currentSupervisoryOptionsModel.LastSystemGroupRecall;
            }
            set
            {
                _currentSupervisoryOptionsModel.LastSystemGroupRecall = value;
                RaisePropertyChanged("LastSystemGroupRecall");
            }
        }

        public bool DataTxRxIndication
        {
            get
            {
                return _currentSupervisoryOptionsModel.DataTxRxIndication;
            }
            set
            {
                _currentSupervisoryOptionsModel.DataTxRxIndication = value;
                RaisePropertyChanged("DataTxRxIndication");
            }
        }

        public bool EnableDisplayOnRxCall
        {
            get
            {
                return _currentSupervisoryOptionsModel.EnableDisplayOnRxCall;
            }
            set
            {
                _currentSupervisoryOptionsModel.EnableDisplayOnRxCall = value;
                RaisePropertyChanged("EnableDisplayOnRxCall");
            }
        }

        public bool OTAPRejectAccept
        {
            get
            {
                return _currentSupervisoryOptionsModel.OTAPRejectAccept;
            }
            set
            {
                _currentSupervisoryOptionsModel.OTAPRejectAccept = value;
                RaisePropertyChanged("OTAPRejectAccept");
            }
        }

        public bool PlayToneOnVolumeKnobChange
        {
            get
            {
                return _currentSupervisoryOptionsModel.PlayToneOnVolumeKnobChange;
            }
            set
            {
                _currentSupervisoryOptionsModel.PlayToneOnVolumeKnobChange = value;
                RaisePropertyChanged("PlayToneOnVolumeKnobChange");
            }
        }

        /// <summary>
        /// True for XL portable or XL mobile radios. The radio ID is read from the personality's
        /// active radio type on every call, so the result follows whichever radio is currently
        /// active.
        /// </summary>
        public bool IsRxCallOTAPPlayToneEnabled
        {
            get
            {
                return RPM2_Utilities.CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true || RPM2_Utilities.CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true ? true : false;
            }
        }

        /// <summary>
        /// The tooltip text comes from bRule. This property and the one below are computed and hold
        /// no state.
        /// </summary>
        public string IsRxCallOTAPPlayToneTooltip
        {
            get
            {
                return bRule.DaytonaTooltip();
            }
        }

        public string ShowPortableRadioToolTip
        {
            get
            {
                return bRule.XLPortableRadioTooltip();
            }
        }

        /// <summary>
        /// The YamlSerialize Never attribute keeps this computed flag out of YAML serialization of
        /// the view model; the same holds for each property marked this way below.
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // True when the radio ID equals the integer value of Radios.CH100, or when the ID
                // is an XL type, XG portable type, Unity mobile or XG mobile type. The checks are
                // joined by OR, so matching any one of them is enough.
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(RPM2_Utilities.Radios.CH100) || RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true || RPM2_Utilities.CommonFunctionalities.IsXGPortableType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true || RPM2_Utilities.CommonFunctionalities.IsUnityMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true || RPM2_Utilities.CommonFunctionalities.IsXGMobileType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true ? true : false;
            }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsXLPortableRadioType
        {
            get
            {
                // Returns the XL portable check directly, with no other radio types included.
                return RPM2_Utilities.CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }
        /// <summary>
        /// A plain pass-through to the model. Whether the control is usable is reported separately
        /// by IsMultiRegionICallEnabled.
        /// </summary>
        public bool MultiRegionICallViaKeypad
        {
            get
            {
                return _currentSupervisoryOptionsModel.MultiRegionICallViaKeypad;
            }
            set
            {
                _currentSupervisoryOptionsModel.MultiRegionICallViaKeypad = value;
                RaisePropertyChanged("MultiRegionICallViaKeypad");
            }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsMultiRegionICallEnabled
        {
            get
            {
                // True for XG portable, XG mobile, XL portable or XL mobile radio IDs.
                return RPM2_Utilities.CommonFunctionalities.IsXGPortableType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true || RPM2_Utilities.CommonFunctionalities.IsXGMobileType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true || RPM2_Utilities.CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true || RPM2_Utilities.CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true ? true : false;
            }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public string MultiRegionICallToolTip
        {
            get
            {
                return bRule.AllXGandDaytonaRadiosExceptUnityCH100andCH721Tooltip();
            }
        }

        /// <summary>
        /// A plain pass-through with no radio-type condition of its own in this class.
        /// </summary>
        public bool TransmitEmergencyInClear
        {
            get
            {
                return _currentSupervisoryOptionsModel.TransmitEmergencyInClear;
            }
            set
            {
                _currentSupervisoryOptionsModel.TransmitEmergencyInClear = value;
                RaisePropertyChanged("TransmitEmergencyInClear");
            }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsLastSysGrpRecallEnabled
        {
            get
            {
                // True unless the radio is an XL type or its ID equals the integer value of
                // Radios.CH521. Both conditions must hold, so either exclusion alone disables it.
                return RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == false && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(RPM2_Utilities.Radios.CH521) ? true : false;
            }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsAudibleFailsoftToneEnabled
        {
            get
            {
                // True for XL portable or XL mobile radios, the same test as
                // IsRxCallOTAPPlayToneEnabled.
                return RPM2_Utilities.CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true || RPM2_Utilities.CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public string LastSysGrpRecallDisplayToolTip
        {
            get
            {
                return bRule.XGSAllRadioExceptUnity100Tooltip();
            }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public string AudibleFailsoftToneToolTip
        {
            get
            {
                return bRule.XL185RadioTooltip();
            }
        }
        /// <summary>
        /// Uses the same bRule tooltip text as AudibleFailsoftToneToolTip. The two enabling rules
        /// differ, though: that one checks XL portable or mobile, while IsInfiniteQueueTimeEnabled
        /// checks IsXLType.
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public string InfiniteQueueTimeToolTip
        {
            get
            {
                return bRule.XL185RadioTooltip();
            }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsInfiniteQueueTimeEnabled
        {
            get
            {
                // Uses the broader IsXLType test rather than separate portable and mobile checks.
                return RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }
        /// <summary>
        /// A plain pass-through. Its enabling rule, XL portable only, is given by
        /// IsTwoActionPowerOffEnabled.
        /// </summary>
        public bool TwoActionPowerOff
        {
            get
            {
                return _currentSupervisoryOptionsModel.TwoActionPowerOff;
            }
            set
            {
                _currentSupervisoryOptionsModel.TwoActionPowerOff = value;
                RaisePropertyChanged("TwoActionPowerOff");
            }
        }
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsTwoActionPowerOffEnabled
        {
            get
            {
                return RPM2_Utilities.CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public string TwoActionPowerOffToolTip
        {
            get
            {
                return bRule.XLPortableRadioTooltip();
            }
        }

        /// <summary>
        /// Hands out the backing model itself. Changes made through this reference skip the setters
        /// above, so they raise no notifications and get none of the normalisation or timer
        /// validation.
        /// </summary>
        public RPM2_Model.SupervisoryOptionsModel CurrentSupervisoryOptionsModel
        {
            get
            {
                return _currentSupervisoryOptionsModel;
            }
        }

        /// <summary>
        /// A plain pass-through with no enabling flag or tooltip defined in this class;
        /// HighPowerEmergencyEnabled below follows the same pattern.
        /// </summary>
        public bool ObstructedSpeakerWarningEnabled
        {
            get
            {
                return _currentSupervisoryOptionsModel.ObstructedSpeakerWarningEnabled;
            }
            set
            {
                _currentSupervisoryOptionsModel.ObstructedSpeakerWarningEnabled = value;
                RaisePropertyChanged("ObstructedSpeakerWarningEnabled");
            }
    }

    public bool HighPowerEmergencyEnabled
    {
        get
        {
            return _currentSupervisoryOptionsModel.HighPowerEmergencyEnabled;
        }
        set
        {
            _currentSupervisoryOptionsModel.HighPowerEmergencyEnabled = value;
            RaisePropertyChanged("HighPowerEmergencyEnabled");
        }
    }
    /// <summary>
    /// Adds no work of its own and defers entirely to the base class's deactivation.
    /// </summary>
    public override void ViewModelDeactivate()
    {
        base.ViewModelDeactivate();
    }
    }
}
