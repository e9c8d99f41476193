/*
 * Holds one row of the Incident Command sensor table: a sensor description, unit, code, enabled
 * flag, warning and critical thresholds kept as strings, and a range description.
 * SetDefaultsforSensor fills a row from an ICSSensor value. ValidateWarningAndCritical checks both
 * thresholds against bounds chosen for the sensor and against each other, and records errors on
 * the "Warning" and "Critical" columns of "ICSSensorTableGrid". The Warning, Critical and
 * IsSensorEnabled setters and RunBusinessRule rerun that check, and IsSensorEnabled also notifies
 * the parent IncidentCommandOptionsModel. While CurrentPersonalityModel is null, no validation or
 * parent notification happens.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System;

namespace RPM2_Model
{
    /// <summary>
    /// Representation of ICS Sensor Model.
    /// </summary>
    public class ICSSensorItemModel : ChildDataElementModel
    {
        #region Private Variables

        /// <summary>
        /// _sensor holds sensor description text, not an enum value; validation chooses its bounds
        /// by comparing this text with the descriptions of ICSSensor members, so text that matches
        /// none of them gets no sensor-specific bounds.
        /// </summary>
        private string _sensor;
        private string _unit;
        private string _code;
        private bool _isSensorEnabled;
        /// <summary>
        /// Thresholds are stored as strings so any typed text can be kept and flagged; they are
        /// converted to int only after the range and numeric checks have passed.
        /// </summary>
        private string _warning;
        private string _critical;
        private string _range;

        #endregion

        #region Contsructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ICSSensorItemModel"/> class.
        /// </summary>
        public ICSSensorItemModel()
        {
            ElementName = "Incident Command Options";
            // Fields are written directly here, so a new row starts disabled with empty texts and
            // no setter validation or parent notification runs.
            SetDefaultValues();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This method is used to set the default values for properties.
        /// </summary>
        public override void SetDefaultValues()
        {
            _sensor = string.Empty;
            _unit = string.Empty;
            _code = string.Empty;
            _isSensorEnabled = false;
            _warning = string.Empty;
            _critical = string.Empty;
            _range = string.Empty;
        }
        #endregion

        #region Prperties

        /// <summary>
        /// Gets or sets the Sensor of Incident Command Service.
        /// </summary>
        [CompareProperty("ICS Sensor", 1)]
        [Field(FieldName = "ICS Sensor", SupportedRadios = ErrorHandlingForRadios.eXLType)]
        [System.ComponentModel.DefaultValue("")]
        public string Sensor
        {
            get
            {
                return _sensor;

            }
            set
            {
                // Assigning a new sensor does not rerun ValidateWarningAndCritical, so errors
                // computed with the previous sensor's bounds remain until Warning, Critical,
                // IsSensorEnabled or RunBusinessRule triggers the check again.
                _sensor = value;
            }
        }

        /// <summary>
        /// Gets or sets the Unit of Incident Command Service.
        /// </summary>
        [CompareProperty("ICS Unit", 2)]
        [Field(FieldName = "ICS Unit", SupportedRadios = ErrorHandlingForRadios.eXLType)]
        [System.ComponentModel.DefaultValue("")]
        public string Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                _unit = value;
            }
        }

        /// <summary>
        /// Gets or sets the code of Incident Command Service.
        /// </summary>
        [CompareProperty("ICS Code", 3)]
        [Field(FieldName = "ICS Code", SupportedRadios = ErrorHandlingForRadios.eXLType)]
        [System.ComponentModel.DefaultValue("")]
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        /// <summary>
        /// Gets or sets the Sensor Enabled of Incident Command Service.
        /// </summary>
        [CompareProperty("Sensor Enabled", 4)]
        [Field(FieldName = "Sensor Enabled", SupportedRadios = ErrorHandlingForRadios.eXLType)]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsSensorEnabled
        {
            get
            {
                return _isSensorEnabled;
            }
            set
            {
                _isSensorEnabled = value;
                // Validation runs before the parent is told about the new state; turning the
                // sensor off clears the Warning and Critical errors, because the check removes
                // them and sets none while the sensor is disabled.
                ValidateWarningAndCritical();
                SetICSSensorStateInFeatureSpecificStatus();
            }
        }

        /// <summary>
        /// Gets or sets the Warning of Incident Command Service.
        /// </summary>
        [CompareProperty("ICS Warning", 5)]
        [Field(FieldName = "ICS Warning", SupportedRadios = ErrorHandlingForRadios.eXLType)]
        [System.ComponentModel.DefaultValue("")]
        public string Warning
        {
            get
            {
                return _warning;
            }
            set
            {
                _warning = value;
                // Warning and Critical are always validated together, because the ordering rule
                // compares the two and an error on one can depend on the other's value.
                ValidateWarningAndCritical();
            }
        }

        /// <summary>
        /// Gets or sets the critical of Incident Command Service.
        /// </summary>
        [CompareProperty("ICS Critical", 6)]
        [Field(FieldName = "ICS Critical", SupportedRadios = ErrorHandlingForRadios.eXLType)]
        [System.ComponentModel.DefaultValue("")]
        public string Critical
        {
            get
            {
                return _critical;
            }
            set
            {
                _critical = value;
                ValidateWarningAndCritical();
            }
        }

        /// <summary>
        /// Gets or sets the range of Incident Command Service.
        /// </summary>
        [CompareProperty("ICS Range", 7)]
        [Field(FieldName = "ICS Range", SupportedRadios = ErrorHandlingForRadios.eXLType)]
        [System.ComponentModel.DefaultValue("")]
        public string Range
        {
            get
            {
                return _range;
            }
            set
            {
                _range = value;
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// This method is used to run business rule checking for validation.
        /// </summary>
        public override void RunBusinessRule()
        {
            // Base checks run first, then the threshold check, which starts by removing any
            // earlier Warning and Critical errors.
            base.RunBusinessRule();
            ValidateWarningAndCritical();
        }

        /// <summary>
        ///  This method is used to set the default value of sensor.
        /// </summary>
        /// <param name="value">represents ICSSensor.</param>
        public void SetDefaultsforSensor(ICSSensor value)
        {
            // Each case writes the fields directly, bypassing the setters, so the parent is not
            // notified of the enabled state and validation runs once at the end instead of once
            // per field. Any ICSSensor value not listed leaves every field unchanged, but the
            // check below still runs.
            switch (value)
            {
                // doaHR defaults to warning -95 and critical -105, which lie between its bounds of
                // -80 and -110 and keep warning above critical, as the ordering rule for this
                // sensor requires.
                case ICSSensor.doaHR:
                    _isSensorEnabled = true;
                    _sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.doaHR);
                    _unit = CommonFunctionalities.GetDescriptionFromEnumValue(ICSUnit.Relative);
                    _warning = "-95";
                    _critical = "-105";
                    _range = CommonFunctionalities.GetDescriptionFromEnumValue(ICSRange.doaHR);
                    break;
                // doaHRMin reuses the doaHR range description, with its own thresholds of -85 and
                // -95.
                case ICSSensor.doaHRMin:
                    _isSensorEnabled = true;
                    _sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.doaHRMin);
                    _unit = CommonFunctionalities.GetDescriptionFromEnumValue(ICSUnit.Relative);
                    _warning = "-85";
                    _critical = "-95";
                    _range = CommonFunctionalities.GetDescriptionFromEnumValue(ICSRange.doaHR);
                    break;
                case ICSSensor.RH:
                    _isSensorEnabled = true;
                    _sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.RH);
                    _unit = CommonFunctionalities.GetDescriptionFromEnumValue(ICSUnit.Percent);
                    _warning = "40";
                    _critical = "20";
                    _range = CommonFunctionalities.GetDescriptionFromEnumValue(ICSRange.RH);
                    break;
                // The dbz sensors default to warning 150 below critical 200, the opposite order
                // from doaHR and RH, matching the ordering rule in ValidateWarningAndCritical.
                case ICSSensor.dbz:
                    _isSensorEnabled = true;
                    _sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.dbz);
                    _unit = CommonFunctionalities.GetDescriptionFromEnumValue(ICSUnit.Dbz);
                    _warning = "150";
                    _critical = "200";
                    _range = CommonFunctionalities.GetDescriptionFromEnumValue(ICSRange.dbz);
                    break;
                case ICSSensor.dbzRT:
                    _isSensorEnabled = true;
                    _sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.dbzRT);
                    _unit = CommonFunctionalities.GetDescriptionFromEnumValue(ICSUnit.Dbz);
                    _warning = "150";
                    _critical = "200";
                    _range = CommonFunctionalities.GetDescriptionFromEnumValue(ICSRange.dbzRT);
                    break;
                case ICSSensor.dbzRR:
                    _isSensorEnabled = true;
                    _sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.dbzRR);
                    _unit = CommonFunctionalities.GetDescriptionFromEnumValue(ICSUnit.Dbz);
                    _warning = "150";
                    _critical = "200";
                    // dbzRR takes the range description of dbzRT rather than one of its own.
                    _range = CommonFunctionalities.GetDescriptionFromEnumValue(ICSRange.dbzRT);
                    break;
            }

            ValidateWarningAndCritical();
        }
        /// <summary>
        /// Validate the critical and warning values.
        /// </summary>
        public void ValidateWarningAndCritical()
        {
            // Both bounds stay 0 and the message stays empty when the sensor text matches none of
            // the branches below.
            int lowerValue = 0, upperValue = 0;
            string lowerUpperValueSet = string.Empty;
            // isWarningOutOfRange and isCriticalOutOfRange record range failures on Warning and
            // Critical. The ordering check runs only when neither failed.
            bool isWarningOutOfRange = false;
            bool isCriticalOutOfRange = false;
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Warning");
                RemoveError("Critical");
                // With the sensor disabled, the errors removed above stay cleared and neither
                // threshold is checked.
                if (IsSensorEnabled)
                {
                    if (_sensor == CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.doaHR))
                    {
                        // upperValue holds the more negative bound here; the message is formatted
                        // with lowerValue first, so for doaHR it receives -80 and then -110.
                        upperValue = -110;
                        lowerValue = -80;
                        lowerUpperValueSet = string.Format("ICSSensorRangeWarn1".Translate().ToString(), lowerValue.ToString(), upperValue.ToString());
                    }
                    else if (_sensor == CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.doaHRMin))
                    {
                        upperValue = -110;
                        lowerValue = -80;
                        lowerUpperValueSet = string.Format("ICSSensorRangeWarn1".Translate().ToString(), lowerValue.ToString(), upperValue.ToString());
                    }
                    else if (_sensor == CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.aoaHRMin))
                    {
                        // aoaHRMin gets bounds of 80 and 10 here, although SetDefaultsforSensor
                        // has no case for it.
                        upperValue = 10;
                        lowerValue = 80;
                        lowerUpperValueSet = string.Format("ICSSensorRangeWarn1".Translate().ToString(), lowerValue.ToString(), upperValue.ToString());
                    }
                    else if (_sensor == CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.RH))
                    {
                        upperValue = 10;
                        lowerValue = 80;
                        lowerUpperValueSet = string.Format("ICSSensorRangeWarn1".Translate().ToString(), lowerValue.ToString(), upperValue.ToString());
                    }
                    else if (_sensor == CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.dbz))
                    {
                        // For the dbz family upperValue is the smaller bound and the message is
                        // formatted with upperValue first, so dbz gives 100 then 220, and dbzRT
                        // and dbzRR give 100 then 300.
                        upperValue = 100;
                        lowerValue = 220;
                        lowerUpperValueSet = string.Format("ICSSensorRangeWarn1".Translate().ToString(), upperValue.ToString(), lowerValue.ToString());
                    }
                    else if (_sensor == CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.dbzRT))
                    {
                        upperValue = 100;
                        lowerValue = 300;
                        lowerUpperValueSet = string.Format("ICSSensorRangeWarn1".Translate().ToString(), upperValue.ToString(), lowerValue.ToString());
                    }
                    else if (_sensor == CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.dbzRR))
                    {
                        upperValue = 100;
                        lowerValue = 300;
                        lowerUpperValueSet = string.Format("ICSSensorRangeWarn1".Translate().ToString(), upperValue.ToString(), lowerValue.ToString());
                    }

                    // An empty threshold is an error by itself; otherwise the text and both bounds
                    // go to BRule.ValidateRange in the same argument order for every sensor, and
                    // both columns receive the same range message.
                    if (string.IsNullOrEmpty(_warning) || !BRule.ValidateRange(_warning, upperValue, lowerValue))
                    {
                        SetDataError("Warning", lowerUpperValueSet, "ICSSensorTableGrid", false);
                        isWarningOutOfRange = true;
                    }
                    if (string.IsNullOrEmpty(_critical) || !BRule.ValidateRange(_critical, upperValue, lowerValue))
                    {
                        SetDataError("Critical", lowerUpperValueSet, "ICSSensorTableGrid", false);
                        isCriticalOutOfRange = true;
                    }

                    // Ordering is compared only when both values passed the range check and
                    // BRule.ValidateOnlyNumericsForFloatValue accepts both, so Convert.ToInt32 is
                    // reached only after those checks.
                    if (!isWarningOutOfRange && !isCriticalOutOfRange && BRule.ValidateOnlyNumericsForFloatValue(_warning, true) && BRule.ValidateOnlyNumericsForFloatValue(_critical, true))
                    {
                        int warning = Convert.ToInt32(_warning);
                        int critical = Convert.ToInt32(_critical);
                        // The dbz sensors need warning below critical: warning 150 with critical
                        // 200 passes, while 200 with 200 flags both columns.
                        if (_sensor.EqualsAny<string>(CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.dbzRR), CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.dbzRT), CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.dbz)) && warning >= critical)
                        {
                            SetDataError("Warning", string.Format("ICSSensorRangeWarn2".Translate().ToString(), "Warning", "Critical"), "ICSSensorTableGrid", false);
                            SetDataError("Critical", string.Format("ICSSensorRangeWarn2".Translate().ToString(), "Warning", "Critical"), "ICSSensorTableGrid", false);
                        }
                        else if (_sensor.EqualsAny<string>(CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.doaHR), CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.doaHRMin), CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.RH)) && warning <= critical)
                        {
                            // doaHR, doaHRMin and RH need warning above critical: for doaHR,
                            // warning -95 with critical -105 passes, while -105 with -95 flags
                            // both columns; the message arguments are swapped so that Critical is
                            // named before Warning.
                            SetDataError("Warning", string.Format("ICSSensorRangeWarn2".Translate().ToString(), "Critical", "Warning"), "ICSSensorTableGrid", false);
                            SetDataError("Critical", string.Format("ICSSensorRangeWarn2".Translate().ToString(), "Critical", "Warning"), "ICSSensorTableGrid", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to Sets the status of the ICS sensor in the feature specific status.
        /// </summary>
        public void SetICSSensorStateInFeatureSpecificStatus()
        {
            // Forwards to the parent, cast as IncidentCommandOptionsModel, and only when
            // CurrentPersonalityModel is set.
            if (CurrentPersonalityModel != null)
            {
                (ParentModel as IncidentCommandOptionsModel).SetICSSensorStateInFeatureSpecificStatus();
            }
        }
        #endregion
    }
}
