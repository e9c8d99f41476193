/*
 * Holds the status and message options of a personality: two timing values kept as text, a
 * transmit type, two flags, a keypad-lock message number and three child collections. Validation
 * happens only when CurrentPersonalityModel is set, so constructing and defaulting the model never
 * raises errors. AssignReferenceOnID first links each Status and FeatureSpecificStatus child to
 * this parent and the personality and runs its rules. It then checks for duplicate IDs and
 * rechecks the programmable buttons. ActionOnRadioChange reruns the feature-status range and
 * duplicate checks, because the radio's XL type decides which feature entries are checked.
 */
namespace RPM2_Model
{
    using Jalvelin.PersonalityComparer.ModelComparer;
    using RPM2_Utilities;
    using static RPM2_Utilities.Translator;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using static RPM2_Utilities.ViewModelEnum;

    /// <summary>
    /// Holds attributes related to status and message
    /// </summary>
    public class StatusMessageModel : OptionsBase
    {
        #region Constants

        /// <summary>
        /// Bounds passed to BRule.ValidateUnitId; only items whose Id passes that check take part
        /// in the duplicate-ID checks, so an out-of-range Id neither raises nor causes a duplicate
        /// error there.
        /// </summary>
        private const int ID_MIN = 1;
        private const int ID_MAX = 247;

        #endregion Constants

        #region Instance Fields

        /// <summary>
        /// Kept as text because the value may be "INF" as well as a number.
        /// </summary>
        private string _modeHangTime;
        private string _selectTime;
        private string _transmitType;
        private bool _reset;
        private bool _statusFormat;
        /// <summary>
        /// Never negative, because the RTTMessageIgnore setter clamps it.
        /// </summary>
        private int _rttMessageToIgnore;
        private ObservableCollection<ChildDataElementModel> _status;
        private ObservableCollection<ChildDataElementModel> _message;
        private ObservableCollection<ChildDataElementModel> _featureSpecificStatus;

        #endregion Instance Fields

        #region Constructor

        public StatusMessageModel() : base()
        {
            // SetDefaultValues writes the fields directly rather than through the setters, so no
            // validation runs during construction.
            ElementName = "Status/Message Options";
            SetDefaultValues();
        }

        #endregion Constructor

        #region Properties

        [CompareProperty("Mode Hang Time", 1)]
        [Field(FieldName = "Mode Hang Time")]
        [DefaultValue("10")]
        public string ModeHangTime
        {
            get
            {
                return _modeHangTime;
            }

            set
            {
                // The value is stored first because the validator reads the field, not the
                // argument.
                _modeHangTime = value;
                ValidateModeHangTime();
            }
        }

        [CompareProperty("Select Time (sec)", 2)]
        [Field(FieldName = "Select Time")]
        [DefaultValue("2")]
        public string SelectTime
        {
            get
            {
                return _selectTime;
            }

            set
            {
                // Validation is a no-op until CurrentPersonalityModel is set.
                _selectTime = value;
                ValidateSelectTime();
            }
        }

        [CompareProperty("Transmit Type", 3)]
        [DefaultValue("AUTO")]
        public string TransmitType
        {
            get
            {
                return _transmitType;
            }

            set
            {
                _transmitType = value;
            }
        }

        [CompareProperty("Reset on System Change", 4)]
        [DefaultValue(true)]
        public bool Reset
        {
            get
            {
                return _reset;
            }

            set
            {
                _reset = value;
            }
        }

        [CompareProperty("P25 Standard Status Format", 5)]
        [DefaultValue(false)]
        public bool StatusFormat
        {
            get
            {
                return _statusFormat;
            }

            set
            {
                _statusFormat = value;
            }
        }

        [CompareProperty("Message to Ignore Keypad Lock", 6)]
        public int RTTMessageIgnore
        {
            get
            {
                return _rttMessageToIgnore;
            }

            set
            {
                // A negative value is stored as 0, e.g. -5 becomes 0; there is no upper clamp
                // here.
                if (value < 0)
                {
                    _rttMessageToIgnore = 0;
                }
                else
                {
                    _rttMessageToIgnore = value;
                }
            }
        }

        [CompareProperty("Status", 7, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> Status
        {
            get
            {
                return _status;
            }

            set
            {
                _status = value;
            }
        }

        [CompareProperty("Message", 8, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> Message
        {
            get
            {
                return _message;
            }

            set
            {
                _message = value;
            }
        }

        [CompareProperty("FeatureSpecificStatus", 9)]
        public ObservableCollection<ChildDataElementModel> FeatureSpecificStatus
        {
            get
            {
                return _featureSpecificStatus;
            }

            set
            {
                _featureSpecificStatus = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Clears the old error, then accepts "INF" or numeric text between 0 and 30 inclusive.
        /// Empty, non-numeric or out-of-range text gets the ModeHangTimeRange error. Example: "30"
        /// passes, "45" fails because 45 &gt; 30, and "INF" passes without conversion.
        /// </summary>
        public void ValidateModeHangTime()
        {
            if (CurrentPersonalityModel != null)
            {
                // Removing the error first lets a corrected value drop a stale message, since each
                // failing branch sets it again.
                RemoveError("ModeHangTime");
                if (!(string.IsNullOrEmpty(_modeHangTime)))
                {
                    if (BRule.ValidateOnlyNumerics(_modeHangTime) || _modeHangTime == "INF")
                    {
                        if (_modeHangTime != "INF")
                        {
                            var mht = Convert.ToDouble(_modeHangTime.ConvertvaluetolocalCulture());
                            if (mht < 0 || mht > 30)
                            {
                                SetDataError("ModeHangTime", string.Format("ModeHangTimeRange".Translate().ToString()), nameof(CGLO.ElementType.txtModeHangTime));

                                return;
                            }
                        }
                    }
                    else
                    {
                        SetDataError("ModeHangTime", string.Format("ModeHangTimeRange".Translate().ToString()), nameof(CGLO.ElementType.txtModeHangTime));
                        return;
                    }
                }
                else
                {
                    // A null or empty value counts as out of range rather than as unset.
                    SetDataError("ModeHangTime", string.Format("ModeHangTimeRange".Translate().ToString()), nameof(CGLO.ElementType.txtModeHangTime));
                }
            }
        }

        /// <summary>
        /// Same pattern as ValidateModeHangTime, but with no "INF" case. Example: the default "2"
        /// passes, while "31" or empty text gets the SelectTimeRange error.
        /// </summary>
        public void ValidateSelectTime()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectTime");
                if (!(string.IsNullOrEmpty(_selectTime)) && BRule.ValidateOnlyNumerics(_selectTime))
                {
                    var st = Convert.ToDouble(_selectTime.ConvertvaluetolocalCulture());
                    if (st < 0 || st > 30)
                    {
                        SetDataError("SelectTime", string.Format("SelectTimeRange".Translate().ToString()), nameof(CGLO.ElementType.txtSelectTime));
                        return;
                    }
                }
                else
                {
                    SetDataError("SelectTime", string.Format("SelectTimeRange".Translate().ToString()), nameof(CGLO.ElementType.txtSelectTime));
                }
            }
        }

        /// <summary>
        /// Field values match the DefaultValue attributes on the properties. Each collection is
        /// replaced with a new empty one, so items from before are dropped.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _modeHangTime = "10";
            _selectTime = "2";
            _transmitType = "AUTO";
            _reset = true;
            _statusFormat = false;
            _status = new ObservableCollection<ChildDataElementModel>();
            _message = new ObservableCollection<ChildDataElementModel>();
            _featureSpecificStatus = new ObservableCollection<ChildDataElementModel>();
        }

        /// <summary>
        /// The base rules run before the two timing checks.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateModeHangTime();
            ValidateSelectTime();
        }

        /// <summary>
        /// Children are wired and validated before ValidateDuplicateId, because that check reads
        /// their Ids and existing errors.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // Update Child List Collection If Exsist
            foreach (ChildDataElementModel item in Status)
            {
                // Each child needs its personality and parent before its own AssignReferenceOnID
                // and RunBusinessRule can run.
                item.CurrentPersonalityModel = CurrentPersonalityModel;
                item.ParentModel = this;
                item.AssignReferenceOnID();
                item.RunBusinessRule();
            }

            foreach (ChildDataElementModel item in FeatureSpecificStatus)
            {
                item.CurrentPersonalityModel = CurrentPersonalityModel;
                item.ParentModel = this;
                item.AssignReferenceOnID();
                item.RunBusinessRule();
            }

            // The duplicate check runs before the button check.
            ValidateDuplicateId();
            ValidateProgrammableButton();
        }

        /// <summary>
        /// Checks three groups separately: status items, message items and feature-specific
        /// statuses. It then cross-checks feature-specific statuses against status IDs. Every check
        /// is gated by the ICS mode flag and by the XL radio type.
        /// </summary>
        public void ValidateDuplicateId()
        {
            if (CurrentPersonalityModel != null)
            {
                // Cast throws InvalidCastException if any Status child is not a
                // StatusMessageItemModel.
                var statusCollection = Status.Cast<StatusMessageItemModel>().Where(a => BRule.ValidateUnitId(a.Id, ID_MIN, ID_MAX) && a.IsStatus).ToList();

                // Remove existing Status id errors
                statusCollection.ForEach(a =>
                {
                    // Old Id errors are cleared so that a duplicate resolved since the last run no
                    // longer shows.
                    a.RemoveError("Id", "", false, "Status ID");
                });

                statusCollection.ForEach(a =>
                {
                    // ReferenceEquals keeps an item from matching itself, and Id 0 never counts.
                    // Example: Ids 5, 5, 7 flag both 5s and not the 7.
                    a.DuplicateNameSetError(statusCollection.Exists(b => a.Id != 0 && !ReferenceEquals(a, b) && a.Id == b.Id), a.IsStatus);
                });

                // Message items are the Status children with IsStatus false. They form their own
                // pool, so a status and a message may share an Id without error.
                var messageCollection = Status.Cast<StatusMessageItemModel>().Where(a => BRule.ValidateUnitId(a.Id, ID_MIN, ID_MAX) && !a.IsStatus).ToList();

                // Remove existing Message Id errors
                messageCollection.ForEach(a =>
                {
                    a.RemoveError("Id", "", false, "Message ID");
                });

                messageCollection.ForEach(a =>
                {
                    a.DuplicateNameSetError(messageCollection.Exists(b => a.Id != 0 && !ReferenceEquals(a, b) && a.Id == b.Id), a.IsStatus);
                });

                IncidentCommandOptionsModel iCSModeEnable = CurrentPersonalityModel.GetOption<IncidentCommandOptionsModel>(IncidentCommandOptions);
                // A missing Incident Command option is treated as ICS mode being off.
                bool isICSModeEnable = iCSModeEnable != null ? iCSModeEnable.ICSModeEnable : false;

                bool isXLRadio = CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);

                // The list is empty unless the radio is XL; otherwise it holds entries whose
                // StatusValue passes ValidateRange with 12 and 240.
                var featureSpecificStatusColl = FeatureSpecificStatus.Cast<FeatureSpecificStatusModel>().Where(a => isXLRadio && BRule.ValidateRange(a.StatusValue, 12, 240)).ToList();

                // Evaluate the Status and Message repeater id to Feature specific Status.Throw Error in case of repeater ID matching with feature specific Status key
                featureSpecificStatusColl.ForEach(a =>
                {
                    a.RemoveError("StatusValue");
                });

                featureSpecificStatusColl.ForEach(a =>
                {
                    // Two feature entries clash only when both are enabled, their values match and
                    // ICS mode is on.
                    a.DuplicateNameSetError(featureSpecificStatusColl.Exists(b => !ReferenceEquals(a, b) && a.StatusValue == b.StatusValue && a.IsStatusEnabled && b.IsStatusEnabled) && isICSModeEnable);
                });

                featureSpecificStatusColl.ForEach(x =>
                {
                    statusCollection.ForEach(y =>
                    {
                        // The values are compared as strings, y.Id.ToString() against StatusValue.
                        // So Id 15 matches "15" but not "015". The test also requires
                        // HasPropertyError to return null for the property at the time of the
                        // call.
                        x.DuplicateNameSetError((x.HasPropertyError("StatusValue") == null && x.StatusValue == y.Id.ToString() && x.IsStatusEnabled) && isICSModeEnable, x.IsStatusEnabled);
                        y.DuplicateNameSetError((y.HasPropertyError("Id") == null && y.Id.ToString() == x.StatusValue && x.IsStatusEnabled) && isICSModeEnable, y.IsStatus, x.IsStatusEnabled);
                    });
                });
            }
        }

        /// <summary>
        /// Handles the feature entries that ValidateDuplicateId skips: on an XL radio, those whose
        /// StatusValue fails the 12–240 check. Their StatusValue error is cleared, and their own
        /// ValidateStatusValue runs only when ICS mode is on, so with ICS off the errors stay
        /// cleared.
        /// </summary>
        public void FeatureStatusTableRangeValidation()
        {
            if (CurrentPersonalityModel != null)
            {
                IncidentCommandOptionsModel iCSModeEnable = CurrentPersonalityModel.GetOption<IncidentCommandOptionsModel>(IncidentCommandOptions);
                bool isICSModeEnable = iCSModeEnable != null ? iCSModeEnable.ICSModeEnable : false;

                bool isXLRadio = CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);

                var featureSpecificStatusRange = FeatureSpecificStatus.Cast<FeatureSpecificStatusModel>().Where(a => isXLRadio && !BRule.ValidateRange(a.StatusValue, 12, 240)).ToList();

                featureSpecificStatusRange.ForEach(a =>
                {
                    a.RemoveError("StatusValue");
                });

                featureSpecificStatusRange.ForEach(x =>
                {
                    if (isICSModeEnable)
                    {
                        x.ValidateStatusValue();
                    }
                });
            }
        }

        /// <summary>
        /// Calls ValidateExtraData on each portable and mobile programmable button whose opcode is
        /// the status or message category. Either button option may be missing; a null option is
        /// skipped.
        /// </summary>
        public void ValidateProgrammableButton()
        {
            if (CurrentPersonalityModel != null)
            {
                EclipseProgrammableButtonModel eclProgMod = CurrentPersonalityModel.GetOption<EclipseProgrammableButtonModel>(EclipseProgrammableButtonOptions);
                EclipseProgrammableMobileButtonModel eclProgMobMod = CurrentPersonalityModel.GetOption<EclipseProgrammableMobileButtonModel>(EclipsePrgMobileButtonGrid);
                if (eclProgMod != null)
                {
                    foreach (EclipseProgrammableModel n in eclProgMod.EclipseProgButtonsList)
                    {
                        if ((n.SelectedOpcode == ButtonFuncType.STATUS_CATEGORY) || (n.SelectedOpcode == ButtonFuncType.MESSAGE_CATEGORY))
                        {
                            n.ValidateExtraData();
                        }
                    }
                }

                if (eclProgMobMod != null)
                {
                    foreach (EclipseProgrammableMobileModel n in eclProgMobMod.EclipseProgButtonsList)
                    {
                        if ((n.SelectedOpcode == ButtonMobFuncType.STATUS_CATEGORY) || (n.SelectedOpcode == ButtonMobFuncType.MESSAGE_CATEGORY))
                        {
                            n.ValidateExtraData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On an XL radio, the range check covers entries outside 12–240 and the duplicate check
        /// covers those inside it, so each entry is handled by exactly one of them.
        /// </summary>
        public override void ActionOnRadioChange()
        {
            if (CurrentPersonalityModel != null)
            {
                FeatureStatusTableRangeValidation();
                ValidateDuplicateId();
            }
        }

        /// <summary>
        ///this method called from IncidentCommandOptionsModel ActionOnRadioChange
        /// </summary>
        public void RemoveErrorFromFeatureStatusTable()
        {
            // Each feature entry is linked to this model and the personality before its
            // StatusValue error is removed.
            foreach (ChildDataElementModel item in FeatureSpecificStatus)
            {
                item.CurrentPersonalityModel = CurrentPersonalityModel;
                item.ParentModel = this;
                item.RemoveError("StatusValue", "", false, "");
            }
        }
        #endregion Methods
    }
}
