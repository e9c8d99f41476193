/*
 * Holds the clock display format and time zone of a personality. Its attributes drive comparison,
 * defaults and the radios on which the display-time field applies. The constructor writes defaults
 * straight into the fields, bypassing validation. Only DisplayTime is validated: its setter,
 * RunBusinessRule and ActionOnRadioChange all call ValidateDT. ValidateDT flags the date-toggle
 * formats on radios that are neither XL portable nor XL mobile. The time zone is stored as given,
 * without checks.
 */
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
namespace RPM2_Model
{
    /// <summary>
    /// Class for Clock Setting model
    /// </summary>
    public class ClockSettingsModel : OptionsBase
    {
        #region Private Data Meembers
        private string _displayTime;
        private string _timeZone;
        #endregion

        #region Ctor
        /// <summary>
        /// Default Ctor
        /// </summary>
        public ClockSettingsModel()
        {
            ElementName = "Clock Settings";
            SetDefaultValues();
        }

        #endregion

        #region Default values
        /// <summary>
        /// Reset values
        /// </summary>
        public override void SetDefaultValues()
        {
            _displayTime = "12 HOUR";
            _timeZone = "UTC-5 (CDT/EST)";
        }
        #endregion

        #region Properties
        /// <summary>
        /// get or set Store and retrieve values for Display Time
        /// </summary>
        [CompareProperty("Display Time", 1)]
        [DefaultValue("12 HOUR")]
		[Field(FieldName = "DisplayTime",SupportedRadios = ErrorHandlingForRadios.SUPPORTED_RADIO_XG100 | ErrorHandlingForRadios.SUPPORTED_RADIO_MPA | ErrorHandlingForRadios.SUPPORTED_RADIO_MPA_MOB200)]
        public string DisplayTime
        {
            get { return _displayTime; }
            set
            {
                _displayTime = value;
                // The value is checked right after it is stored, so a disallowed format is kept
                // and marked with an error rather than rejected.
                ValidateDT();
            }
        }

        /// <summary>
        /// get or set Store and retrieve values for Time Zone
        /// </summary>
        [CompareProperty("Time Zone", 2)]
        [DefaultValue("UTC-5 (CDT/EST)")]
        public string TimeZone
        {
            get { return _timeZone; }
            set { _timeZone = value; }
        }
        #endregion

        #region Proeprties with Validation
        /// <summary>
        /// Validate code for Display time
        /// </summary>
        public void ValidateDT()
        {
            // With no personality model there is no active radio to test, so validation is skipped
            // and any earlier error remains.
            if (CurrentPersonalityModel != null)
            {
                // The error is cleared first, so switching to an allowed format or to an XL radio
                // removes a stale error.
                RemoveError("DisplayTime");

                // This radio flag is passed as the last argument to SetDataError and attaches to
                // the error raised below.
                ErrorHandlingForRadios supportedRadio = ErrorHandlingForRadios.SUPPORTED_RADIO_XG100;

                // Date-toggle formats are flagged only when the active radio is neither XL
                // portable nor XL mobile; on those two kinds every value passes.
                if (!CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) &&
                    !CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (!String.IsNullOrEmpty(_displayTime))
                    {
                        // The match is exact and case-sensitive. On such a radio, "24 HOUR w/ DATE
                        // TOGGLE" sets the error, while "12 HOUR" sets none.
                        if (_displayTime == "12 HOUR w/ DATE TOGGLE" || _displayTime == "24 HOUR w/ DATE TOGGLE")
                        {
                            SetDataError("DisplayTime", string.Format(Translate.Translate("DisplayTimeValidation").ToString()), "cmboDisplayTime", supportedRadio);
                        }
                    }
                }
            }
        }
        #endregion

        #region Execute Business Rule
        /// <summary>
        /// Validate on model initilization or on load of data
        /// </summary>
        public override void RunBusinessRule()
        {
            ValidateDT();
        }

        /// <summary>
        /// Revalidates because whether the chosen format is allowed depends on the active radio, so
        /// switching radios can add or remove the error without the value changing.
        /// </summary>
        public override void ActionOnRadioChange()
        {
            ValidateDT();
        }
        #endregion

    }
}
