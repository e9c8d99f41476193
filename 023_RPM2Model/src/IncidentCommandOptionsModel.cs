/*
 * Holds the incident command settings of a radio personality. These are an on/off mode switch,
 * three numeric settings kept as text, a PAR voice file, and three child tables of sensors,
 * appliances and seats. Each setter stores its value and re-runs the matching range check.
 * Switching the mode re-checks every setting and table, because the scalar, sensor and code checks
 * here raise errors only while the mode is on. These checks do nothing until
 * CurrentPersonalityModel is set. AssignReferenceOnID gives each table row the personality and
 * this parent, runs the row rules, and then copies sensor enable states into the status message
 * options.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using System.Yaml.Serialization;
using VoiceAnnunciationUtilities;

namespace RPM2_Model
{
    public class IncidentCommandOptionsModel : OptionsBase
    {
        /// <summary>
        /// Gates the range, sensor and duplicate-code checks below; when false those checks only
        /// clear their errors.
        /// </summary>
        private bool _ICSEnable;
        /// <summary>
        /// The three numeric settings are stored as the entered text, so an empty or non-numeric
        /// entry is kept and reported by its validator rather than refused by the setter.
        /// </summary>
        private string _minPARVolume;
        private string _parTimeout;
        private string _icsTriggerTimeout;
        private VoiceDataProgramInfo _parVoiceFile;
        private ObservableCollection<ChildDataElementModel> _iCSSensorItemCollection;
        private ObservableCollection<ChildDataElementModel> _iCSApplianceCollection;
        private ObservableCollection<ChildDataElementModel> _iCSSeatCollection;
        /// <summary>
        /// Error key and target name used when a row's code error is set or cleared.
        /// </summary>
        private const string CODEVAL = "Code";
        /// <summary>
        /// Codes run from 0 to 255, but the fallback search in the ID generators only covers 0 to
        /// 254.
        /// </summary>
        private const int CODE_MIN = 0;
        private const int CODE_MAX = 255;
        /// <summary>
        /// Defaults are written straight to the fields, so no check runs during construction; the
        /// checks would do nothing anyway before CurrentPersonalityModel is set.
        /// </summary>
        public IncidentCommandOptionsModel()
        {
            ElementName = "Incident Command Options";
            SetDefaultValues();
        }

        [CompareProperty("ICS Mode Enable", 1, false)]
        [DefaultValue(false)]
        [Field(FieldName = "ICS Mode Enable", SupportedRadios = ErrorHandlingForRadios.X10Plus | ErrorHandlingForRadios.P25_800 | ErrorHandlingForRadios.MotorolaCAMENcaps)]
        public bool ICSModeEnable
        {
            get
            {
                return _ICSEnable;
            }
            set
            {
                _ICSEnable = value;
                // Every dependent check re-runs here because each one clears its errors first and
                // re-raises them only while the mode is on; turning the mode off therefore wipes
                // the errors from the fields and tables.
                ValidateMinParVolume();
                ValidatePARTimeout();
                ValidateICSTriggerTimeout();
                ValidateICSSensorTable();
                ValidateFeatureStatusTable();
                // Each appliance and seat row re-runs its own rules, and then duplicate codes are
                // re-checked within each table.
                foreach (ChildDataElementModel appliance in ICSApplianceCollection)
                {
                    appliance.RunBusinessRule();
                }
                foreach (ChildDataElementModel seat in ICSSeatCollection)
                {
                    seat.RunBusinessRule();
                }
                ValidateDuplicateCode();
            }
        }

        [CompareProperty("Minimum Volume for PAR", 2)]
        [DefaultValue("18")]
        [Field(FieldName = "Minimum Volume for PAR", SupportedRadios = ErrorHandlingForRadios.X10Plus | ErrorHandlingForRadios.P25_800 | ErrorHandlingForRadios.MotorolaCAMENcaps)]
        public string MinParVolume
        {
            get { return _minPARVolume; }
            set
            {
                // Any text is accepted; ValidateMinParVolume flags it when the mode is on and the
                // value is empty, non-numeric or outside 9 to 18.
                _minPARVolume = value;
                ValidateMinParVolume();
            }
        }

        [Field(FieldName = "PAR Voice File", SupportedRadios = ErrorHandlingForRadios.X10Plus | ErrorHandlingForRadios.P25_800 | ErrorHandlingForRadios.MotorolaCAMENcaps)]
        public VoiceDataProgramInfo PARVoiceFile
        {
            get { return _parVoiceFile; }
            // Setting the voice file runs no check; PARVoiceFileName is rebuilt from it on each
            // read.
            set { _parVoiceFile = value; }
        }

        [CompareProperty("PAR Voice File", 3, true)]
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string PARVoiceFileName
        {
            get
            {
                // Builds the display and comparison text from the file, e.g. index 3 and name
                // "Evac" give "3 Evac", and returns empty when no file is chosen. It is never
                // written to YAML because it can always be rebuilt.
                return _parVoiceFile == null ? string.Empty : _parVoiceFile.Index + " " + _parVoiceFile.Name;
            }
        }

        [CompareProperty("User PAR Timeout (sec)", 4)]
        [DefaultValue("30")]
        [Field(FieldName = "User PAR Timeout", SupportedRadios = ErrorHandlingForRadios.X10Plus | ErrorHandlingForRadios.P25_800 | ErrorHandlingForRadios.MotorolaCAMENcaps)]
        public string ParTimeout
        {
            get { return _parTimeout; }
            set
            {
                // Any text is accepted; ValidatePARTimeout reports it when the mode is on and it
                // is outside 10 to 60 seconds or not a number.
                _parTimeout = value;
                ValidatePARTimeout();
            }
        }

        [CompareProperty("ICS Sensor Alert Timer (sec)", 5)]
        [DefaultValue("30")]
        [Field(FieldName = "ICS Sensor Alert Timer", SupportedRadios = ErrorHandlingForRadios.X10Plus | ErrorHandlingForRadios.P25_800 | ErrorHandlingForRadios.MotorolaCAMENcaps)]
        public string ICSTriggerTimer
        {
            get { return _icsTriggerTimeout; }
            set
            {
                // Any text is accepted; ValidateICSTriggerTimeout reports it when the mode is on
                // and it is outside 30 to 120 seconds or not a number.
                _icsTriggerTimeout = value;
                ValidateICSTriggerTimeout();
            }
        }

        [CompareProperty("ICS Sensor Collection", 6, true)]
        public ObservableCollection<ChildDataElementModel> ICSSensorItemCollection
        {
            get { return _iCSSensorItemCollection; }
            // Replacing a table runs no validation or wiring, so AssignReferenceOnID must run
            // again before the new rows have their personality and parent.
            set { _iCSSensorItemCollection = value; }
        }

        [CompareProperty("ICS Appliance Collection", 6, true)]
        public ObservableCollection<ChildDataElementModel> ICSApplianceCollection
        {
            get { return _iCSApplianceCollection; }
            set { _iCSApplianceCollection = value; }
        }

        [CompareProperty("ICS Seat Collection", 7, true)]
        public ObservableCollection<ChildDataElementModel> ICSSeatCollection
        {
            get { return _iCSSeatCollection; }
            set { _iCSSeatCollection = value; }
        }

        /// <summary>
        /// Writes the fields directly, skipping the setters, so no check or row rule runs. The
        /// three tables are replaced with new empty collections, which drops any previous rows.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _ICSEnable = false;
            _minPARVolume = "18";
            _parTimeout = "30";
            _icsTriggerTimeout = "30";
            _iCSSensorItemCollection = new ObservableCollection<ChildDataElementModel>();
            _iCSApplianceCollection = new ObservableCollection<ChildDataElementModel>();
            _iCSSeatCollection = new ObservableCollection<ChildDataElementModel>();
        }

        /// <summary>
        /// Re-checks only the three numeric settings; the table rows are checked through
        /// ICSModeEnable, ValidateICSSensorTable and ValidateDuplicateCode.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateMinParVolume();
            ValidatePARTimeout();
            ValidateICSTriggerTimeout();
        }

        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();

            foreach (ChildDataElementModel ICSItem in ICSSensorItemCollection)
            {
                // Each row receives the personality and this parent before its own
                // AssignReferenceOnID and RunBusinessRule, so both of those calls can see the
                // references.
                ICSItem.CurrentPersonalityModel = CurrentPersonalityModel;
                ICSItem.ParentModel = this;
                ICSItem.AssignReferenceOnID();
                ICSItem.RunBusinessRule();
            }

            foreach (ChildDataElementModel ICSAppliance in ICSApplianceCollection)
            {
                ICSAppliance.CurrentPersonalityModel = CurrentPersonalityModel;
                ICSAppliance.ParentModel = this;
                ICSAppliance.AssignReferenceOnID();
                ICSAppliance.RunBusinessRule();
            }

            foreach (ChildDataElementModel ICSSeat in ICSSeatCollection)
            {
                ICSSeat.CurrentPersonalityModel = CurrentPersonalityModel;
                ICSSeat.ParentModel = this;
                ICSSeat.AssignReferenceOnID();
                ICSSeat.RunBusinessRule();
            }
            // Runs after the sensor rows have been wired, so their current enable flags are the
            // ones copied into the status message options.
            SetICSSensorStateInFeatureSpecificStatus();
        }

        private void ValidateMinParVolume()
        {
            // Without a personality the whole check is skipped and any existing error remains.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("MinParVolume");
                if (_ICSEnable)
                {
                    // Empty or non-numeric text takes the else branch. A numeric value is
                    // converted in the local culture and must lie from 9 to 18 inclusive, so "8"
                    // and "19" are flagged while "9" and "18" pass.
                    if (!string.IsNullOrEmpty(_minPARVolume) && BRule.ValidateOnlyNumerics(_minPARVolume))
                    {
                        var value = Convert.ToDouble(_minPARVolume.ConvertvaluetolocalCulture());
                        if (value < 9 || value > 18)
                        {
                            SetDataError("MinParVolume", string.Format("MinParVolumeRange".Translate()), "txtMinParVolume");
                        }
                    }
                    else
                    {
                        SetDataError("MinParVolume", string.Format("MinParVolumeRange".Translate()), "txtMinParVolume");
                    }
                }
            }
        }

        public void ValidatePARTimeout()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ParTimeout");
                if (_ICSEnable)
                {
                    if (!string.IsNullOrEmpty(_parTimeout) && BRule.ValidateOnlyNumerics(_parTimeout))
                    {
                        // Follows the same pattern as the volume check with a range of 10 to 60,
                        // so "5" is flagged and "60" passes.
                        var temp = BRule.ConvertToDouble(Convert.ToString(_parTimeout.ConvertvaluetolocalCulture()));
                        if (temp < 10 || temp > 60)
                        {
                            SetDataError("ParTimeout", string.Format("ParTimerValidRange".Translate()), "txtPARTimer");
                        }
                    }
                    else
                    {
                        SetDataError("ParTimeout", string.Format("ParTimerValidRange".Translate()), "txtPARTimer");
                    }
                }
            }
        }

        public void ValidateICSTriggerTimeout()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ICSTriggerTimer");
                if (_ICSEnable)
                {
                    if (!string.IsNullOrEmpty(_icsTriggerTimeout) && BRule.ValidateOnlyNumerics(_icsTriggerTimeout))
                    {
                        // The range is 30 to 120, so the default "30" sits exactly on the lower
                        // bound and "121" is flagged.
                        var temp = BRule.ConvertToDouble(Convert.ToString(_icsTriggerTimeout.ConvertvaluetolocalCulture()));
                        if (temp < 30 || temp > 120)
                        {
                            SetDataError("ICSTriggerTimer", string.Format("ICSTriggerTimerValidRange".Translate()), "txtICSTriggerTimer");
                        }
                    }
                    else
                    {
                        SetDataError("ICSTriggerTimer", string.Format("ICSTriggerTimerValidRange".Translate()), "txtICSTriggerTimer");
                    }
                }
            }
        }

        /// <summary>
        /// Method to set FeatureSpecificStatus(FeatureSpecificStatusModel) enabled state based on their corresponding ICS Sensor State(ICSSensorItemModel)
        /// </summary>
        public void SetICSSensorStateInFeatureSpecificStatus()
        {
            // Matches each feature-specific status to the sensors where StatusName equals Sensor.
            // A match copies the sensor's IsSensorEnabled, and no match leaves the status
            // unchanged. When several sensors match, the last one in the table wins. Nothing
            // happens when the status message options are absent.
            if (CurrentPersonalityModel != null)
            {
                // Every sensor row is cast to ICSSensorItemModel, so the table must hold only that
                // type.
                List<ICSSensorItemModel> iCSSensorItemColl = ICSSensorItemCollection.Cast<ICSSensorItemModel>()?.ToList();
                CurrentPersonalityModel.GetOption<StatusMessageModel>(ViewModelEnum.StatusMessageOptionsEnum)?.FeatureSpecificStatus.Cast<FeatureSpecificStatusModel>()?.ToList()
                    .ForEach(a =>
                    {
                        iCSSensorItemColl?.ForEach(b =>
                        {
                            a.IsStatusEnabled = a.StatusName == b.Sensor ? b.IsSensorEnabled : a.IsStatusEnabled;
                        });
                    });
            }
        }

        /// <summary>
        /// Method to validate the Feature specific status Syncing and Range validation
        /// </summary>
        private void ValidateFeatureStatusTable()
        {
            if (CurrentPersonalityModel != null)
            {
                // Runs the status message options' duplicate-id and range checks whatever the ICS
                // mode is; skipped when those options do not exist.
                StatusMessageModel statusMessageModel = CurrentPersonalityModel.GetOption<StatusMessageModel>(ViewModelEnum.StatusMessageOptionsEnum);
                statusMessageModel?.ValidateDuplicateId();
                statusMessageModel?.FeatureStatusTableRangeValidation();
            }
        }

        /// <summary>
        ///  Method to validate the ICSSensor table
        /// </summary>
        private void ValidateICSSensorTable()
        {
            if (CurrentPersonalityModel != null)
            {
                // Warning and Critical errors are cleared on every sensor row first, so switching
                // the mode off leaves none; they are checked again only while the mode is on.
                ICSSensorItemCollection.Cast<ICSSensorItemModel>().ToList().ForEach(x =>
            {
                x.RemoveError("Warning");
                x.RemoveError("Critical");
                if (ICSModeEnable)
                {
                    x.ValidateWarningAndCritical();
                }
            });
            }
        }

        /// <summary>
        ///  Generate  ID for  appliance
        /// </summary>
        /// <returns>ID</returns>
        public int GenerateIDforAppliance()
        {
            int? value;
            // An empty table starts at CODE_MIN. The normal case is
            // the highest code plus one, e.g. codes 4 and 7 give 8.
            int? nextCode = ICSApplianceCollection.Cast<ICSApplianceItemModel>().Select(x => (int?)x.Code).Max() + 1 ?? CODE_MIN;
            // When a row already holds 255, or the maximum plus one would pass it, the smallest
            // free code is used instead, e.g. codes 0, 1 and 255 give 2. Enumerable.Range(0,
            // CODE_MAX) yields 0 through 254, so this branch never hands out 255.
            if ((ICSApplianceCollection != null
                && ICSApplianceCollection.Cast<ICSApplianceItemModel>().Select(x => x.Code).Contains(CODE_MAX)) || nextCode > CODE_MAX)
            {
                value = Enumerable.Range(0, (CODE_MAX)).Except(ICSApplianceCollection?.Cast<ICSApplianceItemModel>().Select(x => x.Code))?.Min();
            }
            else
            {
                value = nextCode;
            }
            return value.Value;
        }

        /// <summary>
        /// Generate  ID for  Seat
        /// </summary>
        /// <returns>ID</returns>
        public int GenerateIDforSeat()
        {
            int? value;
            // Uses the same rule as GenerateIDforAppliance on the seat table: an empty table gives
            // 0, codes 2 and 5 give 6, and codes 0 and 255 give 1.
            int? nextCode = ICSSeatCollection.Cast<ICSSeatItemModel>().Select(x => (int?)x.Code).Max() + 1 ?? CODE_MIN;
            if ((ICSSeatCollection != null
                && ICSSeatCollection.Cast<ICSSeatItemModel>().Select(x => x.Code).Contains(CODE_MAX)) || nextCode > CODE_MAX)
            {
                value = Enumerable.Range(0, (CODE_MAX)).Except(ICSSeatCollection?.Cast<ICSSeatItemModel>().Select(x => x.Code))?.Min();
            }
            else
            {
                value = nextCode;
            }

            return value.Value;
        }

        /// <summary>
        /// Validates the duplicate code.
        /// </summary>
        public void ValidateDuplicateCode()
        {
            if (CurrentPersonalityModel != null)
            {
                // Only rows whose code BRule.ValidateUnitId accepts for bounds 0 to 255 take part;
                // this method leaves the Code error of every other row untouched.
                List<ICSApplianceItemModel> applianceCollection = ICSApplianceCollection.Cast<ICSApplianceItemModel>().Where(a => BRule.ValidateUnitId(a.Code, CODE_MIN, CODE_MAX)).ToList();
                // Code errors are cleared on every included row before re-checking, so with the
                // mode off no duplicate error remains.
                applianceCollection.ForEach(a => { a.RemoveError(CODEVAL, "", false, CODEVAL); });
                if (ICSModeEnable)
                {
                    applianceCollection.ForEach(a =>
                    {
                        // Each row is compared by reference against all other rows, so codes 3, 3
                        // and 5 mark both rows holding 3 and clear the row holding 5.
                        a.DuplicateNameSetError(applianceCollection.Exists(b => a != b && (a.Code == b.Code)), CODEVAL);
                    });
                }

                // Seats are checked in a separate list, so an appliance and a seat may share a
                // code without error.
                List<ICSSeatItemModel> seatCollection = ICSSeatCollection.Cast<ICSSeatItemModel>().Where(a => BRule.ValidateUnitId(a.Code, CODE_MIN, CODE_MAX)).ToList();
                seatCollection.ForEach(a => { a.RemoveError(CODEVAL, "", false, CODEVAL); });
                if (ICSModeEnable)
                {
                    seatCollection.ForEach(a =>
                    {
                        a.DuplicateNameSetError(seatCollection.Exists(b => a != b && (a.Code == b.Code)), CODEVAL);
                    });
                }
            }
        }

        /// <summary>
        /// Removes the error from ICS table.
        /// </summary>
        public void RemoveErrorFromICSTable()
        {
            // Gives each sensor row its references and clears its Warning and Critical errors
            // without re-running any rule, so those errors return only on the next validation.
            foreach (ChildDataElementModel ICSItem in ICSSensorItemCollection)
            {
                ICSItem.CurrentPersonalityModel = CurrentPersonalityModel;
                ICSItem.ParentModel = this;
                ICSItem.RemoveError("Warning");
                ICSItem.RemoveError("Critical");
            }
        }

        /// <summary>
        /// Removes the error from appliance table.
        /// </summary>
        public void RemoveErrorFromApplianceTable()
        {
            // Clears the Appliance and Code errors on each appliance row; no rule is re-run here.
            foreach (ChildDataElementModel ICSAppliance in ICSApplianceCollection)
            {
                ICSAppliance.CurrentPersonalityModel = CurrentPersonalityModel;
                ICSAppliance.ParentModel = this;
                ICSAppliance.RemoveError("Appliance");
                ICSAppliance.RemoveError("Code");
            }
        }

        /// <summary>
        /// Removes the error from seat table.
        /// </summary>
        public void RemoveErrorFromSeatTable()
        {
            // Clears the Seat and Code errors on each seat row; no rule is re-run here.
            foreach (ChildDataElementModel ICSSeat in ICSSeatCollection)
            {
                ICSSeat.CurrentPersonalityModel = CurrentPersonalityModel;
                ICSSeat.ParentModel = this;
                ICSSeat.RemoveError("Seat");
                ICSSeat.RemoveError("Code");
            }
        }
    }
}
