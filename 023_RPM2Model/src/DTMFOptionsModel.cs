/*
 * Holds six DTMF timing values as text plus two tone flags, and checks each timing value against
 * its own range and step whenever it is set. Each timing setter stores the raw string first and
 * then calls its validator. While a CurrentPersonalityModel is attached, the validator clears that
 * property's earlier error and records a translated message through SetDataError when the text is
 * empty, non-numeric, out of range or off its step. The constructor and SetDefaultValues write the
 * backing fields directly, so no validation runs there. RunBusinessRule calls all six validators
 * to check the current values at once.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// StartDelay, PauseDelay and HangDelay share a range of 0 to 12750 in steps of 50.
    /// InterdigitDelay and both tone lengths share 0 to 2550 in steps of 10. Only these six strings
    /// carry a Field attribute listing the radios they apply to.
    /// </summary>
    public class DTMFOptionsModel : OptionsBase
    {
        #region Variable Declaration
        /// <summary>
        /// Timing values are kept as the text that was entered, so an invalid entry is still stored
        /// and can be shown while its error is reported.
        /// </summary>
        private string? _dTMFstartDelay;
        private string? _pauseDelay;
        private string? _interdigitDelay;
        private string? _hangDelay;
        private string? _zeroNineToneLength;
        private string? _starYashToneLength;
        /// <summary>
        /// This one field backs both SideToneMuted and the derived SideToneAudible, so the two
        /// always hold opposite values.
        /// </summary>
        private bool _sideToneMuted;
        private bool _noPreEmphasisFilter;
        #endregion Variable Declaration

        #region Properties

        [CompareProperty(AppConstants.DTMFOptionsStrings.StartDelay, 1, false, "", "", false)]
        [DefaultValue(AppConstants.DTMFOptionsStrings.FourZeroZero)]
        [Field(FieldName = AppConstants.DTMFOptionsStrings.StartDelay, SupportedRadios = ErrorHandlingForRadios.D2199 | ErrorHandlingForRadios.D9500 | ErrorHandlingForRadios.D15000)]
        public string? DTMFstartDelay
        {
            get
            {
                return _dTMFstartDelay;
            }
            set
            {
                // The value is stored before validating so the validator reads the new text from
                // the field; an invalid value is kept, not rejected.
                _dTMFstartDelay = value;
                ValidateStartDelay();
            }
        }

        [CompareProperty(AppConstants.DTMFOptionsStrings.PauseDelay, 2, false, "", "", false)]
        [DefaultValue(AppConstants.DTMFOptionsStrings.OneZeroZeroZero)]
        [Field(FieldName = AppConstants.DTMFOptionsStrings.PauseDelay, SupportedRadios = ErrorHandlingForRadios.D2199 | ErrorHandlingForRadios.D9500 | ErrorHandlingForRadios.D15000)]
        public string? PauseDelay
        {
            get
            {
                return _pauseDelay;
            }
            set
            {
                _pauseDelay = value;
                // Uses the same store-then-validate order as DTMFstartDelay and is checked against
                // 0 to 12750 in steps of 50.
                ValidatePauseDelay();
            }
        }

        [CompareProperty(AppConstants.DTMFOptionsStrings.InterdigitDelay, 3, false, "", "", false)]
        [DefaultValue(AppConstants.DTMFOptionsStrings.OneZeroZero)]
        [Field(FieldName = AppConstants.DTMFOptionsStrings.InterdigitDelay, SupportedRadios = ErrorHandlingForRadios.D2199 | ErrorHandlingForRadios.D9500 | ErrorHandlingForRadios.D15000)]
        public string? InterdigitDelay
        {
            get
            {
                return _interdigitDelay;
            }
            set
            {
                _interdigitDelay = value;
                // Unlike the start, pause and hang delays, this delay is checked against the
                // narrower range of 0 to 2550 in steps of 10.
                ValidateInterdigitDelay();
            }
        }

        [CompareProperty(AppConstants.DTMFOptionsStrings.HangDelay, 4, false, "", "", false)]
        [DefaultValue(AppConstants.DTMFOptionsStrings.TwoZeroZeroZero)]
        [Field(FieldName = AppConstants.DTMFOptionsStrings.HangDelay, SupportedRadios = ErrorHandlingForRadios.D2199 | ErrorHandlingForRadios.D9500 | ErrorHandlingForRadios.D15000)]
        public string? HangDelay
        {
            get
            {
                return _hangDelay;
            }
            set
            {
                _hangDelay = value;
                // Example: "2000" passes, and "2020" is in range but fails because 2020 % 50 = 20.
                ValidateHangDelay();
            }
        }

        [CompareProperty(AppConstants.DTMFOptionsStrings.ZeroNineToneLength, 5, false, "", "", false)]
        [DefaultValue(AppConstants.DTMFOptionsStrings.SevenZero)]
        [Field(FieldName = AppConstants.DTMFOptionsStrings.ZeroNineToneLength, SupportedRadios = ErrorHandlingForRadios.D2199 | ErrorHandlingForRadios.D9500 | ErrorHandlingForRadios.D15000)]
        public string? ZeroNineToneLength
        {
            get
            {
                return _zeroNineToneLength;
            }
            set
            {
                _zeroNineToneLength = value;
                // This tone length and the star one below both use the range of 0 to 2550 in steps
                // of 10.
                ValidateZeroNineToneLength();
            }
        }

        [CompareProperty(AppConstants.DTMFOptionsStrings.StarYashToneLength, 6, false, "", "", false)]
        [DefaultValue(AppConstants.DTMFOptionsStrings.TwoZeroZero)]
        [Field(FieldName = AppConstants.DTMFOptionsStrings.StarYashToneLength, SupportedRadios = ErrorHandlingForRadios.D2199 | ErrorHandlingForRadios.D9500 | ErrorHandlingForRadios.D15000)]
        public string? StarYashToneLength
        {
            get
            {
                return _starYashToneLength;
            }
            set
            {
                _starYashToneLength = value;
                ValidateStarYashToneLength();
            }
        }

        /// <summary>
        /// A plain flag with no validation; changing it also flips what SideToneAudible reports.
        /// </summary>
        [CompareProperty(AppConstants.DTMFOptionsStrings.SideToneMuted, 7, false, "", "", false)]
        [DefaultValue(false)]
        public bool SideToneMuted
        {
            get { return _sideToneMuted; }
            set
            {
                _sideToneMuted = value;
            }
        }

        /// <summary>
        /// This is a read-only inverse of SideToneMuted. It takes part in comparison as its own
        /// entry but is never written to YAML, so loading restores it only through SideToneMuted.
        /// </summary>
        [CompareProperty(AppConstants.DTMFOptionsStrings.SideToneAudible, 8, false, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool SideToneAudible
        {
            get { return !_sideToneMuted; }
        }

        [CompareProperty(AppConstants.DTMFOptionsStrings.NoPreEmphasisFilter, 9, false, "", "", false)]
        [DefaultValue(false)]
        public bool NoPreEmphasisFilter
        {
            get { return _noPreEmphasisFilter; }
            set
            {
                _noPreEmphasisFilter = value;
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Sets ElementName, then fills the defaults through the fields so construction records no
        /// errors.
        /// </summary>
        public DTMFOptionsModel()
        {
            ElementName = AppConstants.CompareJsonClasses.DTMFOptions;
            SetDefaultValues();
        }

        /// <summary>
        /// Writes the backing fields rather than the properties, so defaults are applied without
        /// calling any validator or adding error entries.
        /// </summary>
        public override void SetDefaultValues()
        {
            _dTMFstartDelay = AppConstants.DTMFOptionsStrings.FourZeroZero;
            _pauseDelay = AppConstants.DTMFOptionsStrings.OneZeroZeroZero;
            _interdigitDelay = AppConstants.DTMFOptionsStrings.OneZeroZero;
            _hangDelay = AppConstants.DTMFOptionsStrings.TwoZeroZeroZero;
            _zeroNineToneLength = AppConstants.DTMFOptionsStrings.SevenZero;
            _starYashToneLength = AppConstants.DTMFOptionsStrings.TwoZeroZero;
            _sideToneMuted = false;
        }

        #endregion Constructor

        #region Validation

        /// <summary>
        /// Returns without touching errors while no personality is attached. Otherwise it removes
        /// the old DTMFstartDelay error first, so a corrected value clears it, and then adds at
        /// most one new error. All three failure branches use the same translated message tied to
        /// txtDTMFStartDelay.
        /// </summary>
        private void ValidateStartDelay()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("DTMFstartDelay", string.Empty);
                if (!string.IsNullOrEmpty(_dTMFstartDelay) && BRule.ValidateOnlyNumerics(_dTMFstartDelay))
                {

                    // This conversion can only be reached after the numeric check passes, which
                    // keeps invalid text away from Convert.ToInt32. A value larger than int is
                    // treated as out of range.
                    int intdeviation = ToIntOrOutOfRange(Translate.ConvertvaluetolocalCulture(_dTMFstartDelay));
                    // Example: "400" passes because 400 % 50 = 0, and "425" is in range but fails
                    // because 425 % 50 = 25. "12800" is above 12750. An overflowing number arrives
                    // here as int.MinValue and fails the lower bound.
                    if (intdeviation >= 0 && intdeviation <= 12750)
                    {
                        int unit = 50;
                        if (intdeviation % unit != 0)
                        {
                            var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.DTMFStartDelayRangeErrMsg).ToString());
                            SetDataError("DTMFstartDelay", message, "txtDTMFStartDelay");
                        }
                    }
                    else
                    {
                        var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.DTMFStartDelayRangeErrMsg).ToString());
                        SetDataError("DTMFstartDelay", message, "txtDTMFStartDelay");
                    }
                }
                else
                {
                    // Reached for null, empty or non-numeric text, which gets the same message as
                    // an out-of-range value.
                    var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.DTMFStartDelayRangeErrMsg).ToString());
                    SetDataError("DTMFstartDelay", message, "txtDTMFStartDelay");
                }
            }
        }
        /// <summary>
        /// Follows the same flow as ValidateStartDelay, keyed on PauseDelay and txtPauseDelay, with
        /// the same limits of 0 to 12750 and a step of 50.
        /// </summary>
        private void ValidatePauseDelay()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("PauseDelay", string.Empty);
                if (!string.IsNullOrEmpty(_pauseDelay) && BRule.ValidateOnlyNumerics(_pauseDelay))
                {

                    int intdeviation = ToIntOrOutOfRange(Translate.ConvertvaluetolocalCulture(_pauseDelay));
                    if (intdeviation >= 0 && intdeviation <= 12750)
                    {
                        int unit = 50;
                        if (intdeviation % unit != 0)
                        {
                            var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.PauseDelayRangeErrMsg).ToString());
                            SetDataError("PauseDelay", message, "txtPauseDelay");
                        }
                    }
                    else
                    {
                        var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.PauseDelayRangeErrMsg).ToString());
                        SetDataError("PauseDelay", message, "txtPauseDelay");
                    }
                }
                else
                {
                    var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.PauseDelayRangeErrMsg).ToString());
                    SetDataError("PauseDelay", message, "txtPauseDelay");
                }
            }
        }
        private void ValidateInterdigitDelay()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("InterdigitDelay", string.Empty);
                if (!string.IsNullOrEmpty(_interdigitDelay) && BRule.ValidateOnlyNumerics(_interdigitDelay))
                {

                    int intdeviation = ToIntOrOutOfRange(Translate.ConvertvaluetolocalCulture(_interdigitDelay));
                    // Example: "100" passes, "105" fails because 105 % 10 = 5, and "2560" fails
                    // because it is above 2550.
                    if (intdeviation >= 0 && intdeviation <= 2550)
                    {
                        int unit = 10;
                        if (intdeviation % unit != 0)
                        {
                            var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.DTMFInterdigitDelayRangeErrMsg).ToString());
                            SetDataError("InterdigitDelay", message, "txtInterdigitDelay");
                        }
                    }
                    else
                    {
                        var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.DTMFInterdigitDelayRangeErrMsg).ToString());
                        SetDataError("InterdigitDelay", message, "txtInterdigitDelay");
                    }
                }
                else
                {
                    var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.DTMFInterdigitDelayRangeErrMsg).ToString());
                    SetDataError("InterdigitDelay", message, "txtInterdigitDelay");
                }
            }
        }
        private void ValidateHangDelay()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("HangDelay", string.Empty);
                if (!string.IsNullOrEmpty(_hangDelay) && BRule.ValidateOnlyNumerics(_hangDelay))
                {

                    int intdeviation = ToIntOrOutOfRange(Translate.ConvertvaluetolocalCulture(_hangDelay));
                    if (intdeviation >= 0 && intdeviation <= 12750)
                    {
                        int unit = 50;
                        if (intdeviation % unit != 0)
                        {
                            var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.HangDelayRangeErrMsg).ToString());
                            SetDataError("HangDelay", message, "txtHangDelay");
                        }
                    }
                    else
                    {
                        var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.HangDelayRangeErrMsg).ToString());
                        SetDataError("HangDelay", message, "txtHangDelay");
                    }
                }
                else
                {
                    var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.HangDelayRangeErrMsg).ToString());
                    SetDataError("HangDelay", message, "txtHangDelay");
                }
            }
        }
        /// <summary>
        /// Follows the same flow for the 0-9 tone length; the error is keyed on ZeroNineToneLength
        /// but points at txtZeroToNineToneLength.
        /// </summary>
        private void ValidateZeroNineToneLength()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ZeroNineToneLength", string.Empty);
                if (!string.IsNullOrEmpty(_zeroNineToneLength) && BRule.ValidateOnlyNumerics(_zeroNineToneLength))
                {

                    int intdeviation = ToIntOrOutOfRange(Translate.ConvertvaluetolocalCulture(_zeroNineToneLength));
                    if (intdeviation >= 0 && intdeviation <= 2550)
                    {
                        int unit = 10;
                        if (intdeviation % unit != 0)
                        {
                            var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.ZeroToNineToneLengthRangeErrMsg).ToString());
                            SetDataError("ZeroNineToneLength", message, "txtZeroToNineToneLength");
                        }
                    }
                    else
                    {
                        var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.ZeroToNineToneLengthRangeErrMsg).ToString());
                        SetDataError("ZeroNineToneLength", message, "txtZeroToNineToneLength");
                    }
                }
                else
                {
                    var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.ZeroToNineToneLengthRangeErrMsg).ToString());
                    SetDataError("ZeroNineToneLength", message, "txtZeroToNineToneLength");
                }
            }
        }
        /// <summary>
        /// Uses the same range and step of 10 as the other tone length: "200" passes, "2550" is the
        /// highest valid value, and "195" fails on the step.
        /// </summary>
        private void ValidateStarYashToneLength()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("StarYashToneLength", string.Empty);
                if (!string.IsNullOrEmpty(_starYashToneLength) && BRule.ValidateOnlyNumerics(_starYashToneLength))
                {

                    int intdeviation = ToIntOrOutOfRange(Translate.ConvertvaluetolocalCulture(_starYashToneLength));
                    if (intdeviation >= 0 && intdeviation <= 2550)
                    {
                        int unit = 10;
                        if (intdeviation % unit != 0)
                        {
                            var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.StarToneLengthRangeErrMsg).ToString());
                            SetDataError("StarYashToneLength", message, "txtStarToneLength");
                        }
                    }
                    else
                    {
                        var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.StarToneLengthRangeErrMsg).ToString());
                        SetDataError("StarYashToneLength", message, "txtStarToneLength");
                    }
                }
                else
                {
                    var message = string.Format(Translate.Translate(AppConstants.DTMFStrings.StarToneLengthRangeErrMsg).ToString());
                    SetDataError("StarYashToneLength", message, "txtStarToneLength");
                }
            }
        }

        /// <summary>
        /// Turns a number too large for int into int.MinValue, which fails the lower bound of 0 in
        /// every caller, so overflow reports the ordinary range message instead of throwing. Only
        /// OverflowException is caught.
        /// </summary>
        private static int ToIntOrOutOfRange(object value)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch (OverflowException)
            {
                return int.MinValue;
            }
        }

        #endregion Validation

        /// <summary>
        /// Each validator touches only its own error key, so the order of these calls doesn't
        /// change the result. Nothing is checked while no personality is attached.
        /// </summary>
        public override void RunBusinessRule()
        {
            ValidateStartDelay();
            ValidatePauseDelay();
            ValidateInterdigitDelay();
            ValidateHangDelay();
            ValidateZeroNineToneLength();
            ValidateStarYashToneLength();
        }
    }
}
