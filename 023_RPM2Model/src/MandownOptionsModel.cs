/*
 * Holds the mandown settings and checks the two delay fields, which are numeric strings. Setting
 * either delay, setting Global, or calling RunBusinessRule runs ValidateMandownDelay for the
 * affected fields. That method clears the field's error and may set it again. A non-numeric value
 * is always an error. A value outside 0 to 240, or an empty value, is an error only while Global
 * is true.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using RPM2_Model;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;

namespace RPM2_Model
{
    public class MandownOptionsModel:OptionsBase
    {
        private bool _global;
        private string _usecase;
        private bool _accessoryMode;
        private string _mandownSensitivityLevel;
        private string _mandownDetectedDelay;
        private string _mandownWarningDelay;
        private bool _audibleAlert;
        /// <summary>
        /// Both limits are inclusive, so 0 and 240 are valid, while 241 is out of range.
        /// </summary>
        private const int MANDOWN_MIN_DELAY = 0;
        private const int MANDOWN_MAX_DELAY = 240;
        public MandownOptionsModel()
        {
            ElementName = "Mandown Options";
            SetDefaultValues();
        }
        /// <summary>
        /// Writes backing fields directly, so no delay validation runs here. _audibleAlert is not
        /// set by this method.
        /// </summary>
        public override void SetDefaultValues()
        {
           
            this._global = false;
            this._usecase = "MOTION";
            this._accessoryMode = false;
            this._mandownSensitivityLevel = "MED";
            this._mandownDetectedDelay = "240";
            this._mandownWarningDelay = "30";

        }
        private void ValidateMandownDelay(string delayName, string txtboxName, string delay)
        {
            if (CurrentPersonalityModel != null)
            {
                // The old error is cleared first, so a value that is now valid, or Global being
                // switched off, removes a stale error.
                RemoveError(delayName, "", false, "");
                if (!string.IsNullOrEmpty(delay))
                {
                    // A non-numeric delay such as "abc" sets the error whatever Global is. A
                    // numeric one is checked against the range only while Global is true.
                    if (BRule.ValidateOnlyNumerics(delay))
                    {

                        var mandownPreminDelay = Translator.Translate.ConvertvaluetolocalCulture(delay);
                        // Converted as a double so large all-digit values, for example "99999",
                        // are compared against the range and reported as out of range.
                        var mandownDelayToInt = Convert.ToDouble(mandownPreminDelay);

                        // For example, "300" with Global true sets the error. With Global false it
                        // is accepted, because only the numeric check applies then.
                        if ((mandownDelayToInt < MANDOWN_MIN_DELAY || mandownDelayToInt > MANDOWN_MAX_DELAY) && Global)
                        {
                            SetDataError(delayName, string.Format(Translator.Translate.Translate("AccDevValRange").ToString()), txtboxName);

                        }
                    }
                    else
                    {
                        SetDataError(delayName, string.Format(Translator.Translate.Translate("AccDevValRange").ToString()), txtboxName);
                        return;
                    }
                }
                else
                {
                    // An empty or null delay is an error only when Global is true.
                    if (Global)
                        SetDataError(delayName, string.Format(Translator.Translate.Translate("AccDevValRange").ToString()), txtboxName);
                }
            }
        }

        public override void RunBusinessRule()
        {
            ValidateMandownDelay("MandownDetectedDelay", "txtMandownDetectedDelay", _mandownDetectedDelay);
            ValidateMandownDelay("MandownWarningDelay", "txtMandownWarningDelay", _mandownWarningDelay);
        }

        [CompareProperty("Mandown", 1)]
        [DefaultValue(false)]
        public bool Global
        {
            get { return _global; }
            set
            {
                _global = value;
                // Both delays are checked again because their errors depend on Global. Switching
                // Global off clears range and empty errors on both fields.
                ValidateMandownDelay("MandownDetectedDelay", "txtMandownDetectedDelay", _mandownDetectedDelay);
                ValidateMandownDelay("MandownWarningDelay", "txtMandownWarningDelay", _mandownWarningDelay);
            }
        }
        [CompareProperty("Trigger", 3)]
        [DefaultValue("MOTION")]
        public string Usecase
        {
            get { return _usecase; }
            set { _usecase = value; }
        }
        [CompareProperty("Accessory Only Mode", 2)]
        [DefaultValue(false)]
	    public bool AccessoryMode
        {
            get { return _accessoryMode; }
            set { _accessoryMode = value; }
        }
        [CompareProperty("Mandown Sensitivity Level", 4)]
        [DefaultValue("MED")]
        public string MandownSensitivityLevel
        {
            get { return _mandownSensitivityLevel; }
            set { _mandownSensitivityLevel = value; }
        }
        [CompareProperty("Mandown Detected Delay (sec)", 5)]
        [DefaultValue("240")]
        [Field(FieldName = "Mandown Detected Delay", SupportedRadios = ErrorHandlingForRadios.XG1 | ErrorHandlingForRadios.XG75 | ErrorHandlingForRadios.XG200 | ErrorHandlingForRadios.XL | ErrorHandlingForRadios.XTLWithWifi)]
        public string MandownDetectedDelay
        {
            // The setter stores the value first, because ValidateMandownDelay is passed the
            // field's new value.
            get => _mandownDetectedDelay;
            set
            {
                _mandownDetectedDelay = value;
                ValidateMandownDelay("MandownDetectedDelay", "txtMandownDetectedDelay", _mandownDetectedDelay);
            }
        }
        [CompareProperty("Mandown Warning Delay (sec)", 6)]
        [DefaultValue("30")]
        [Field(FieldName = "Mandown Warning Delay", SupportedRadios = ErrorHandlingForRadios.XG1 | ErrorHandlingForRadios.XG75 | ErrorHandlingForRadios.XG200 | ErrorHandlingForRadios.XL | ErrorHandlingForRadios.XTLWithWifi)]
        public string MandownWarningDelay
        {
            get => _mandownWarningDelay;
            set
            {
                _mandownWarningDelay = value;
                ValidateMandownDelay("MandownWarningDelay", "txtMandownWarningDelay", _mandownWarningDelay);
            }
        }
        [DefaultValue(false)]
        public bool AudibleAlert { get=> _audibleAlert; set=>_audibleAlert = value;}
    }
}
