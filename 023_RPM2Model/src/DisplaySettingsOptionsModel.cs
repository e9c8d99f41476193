/*
 * Holds a radio personality's display and backlight settings and checks them against the active
 * radio type. Each validated property's setter stores the raw value in its backing field and then
 * calls its Validate method. That method first clears the property's previous error with
 * RemoveError and may record a new one with SetDataError, using a message looked up through
 * Translate. Checks that depend on the radio read the radio ID from CurrentPersonalityModel and
 * record nothing while that model is null. SetDefaultValues writes the fields directly, so
 * defaults are checked only when RunBusinessRule or ActionOnRadioChange runs the validators.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace RPM2_Model
{
    /// <summary>
    /// Numeric settings are stored as text. A non-numeric entry is therefore kept in its field and
    /// then reported by its validator instead of being rejected at assignment.
    /// </summary>
    public class DisplaySettingsOptionsModel : OptionsBase
    {
        #region Properties

        /// <summary>
        /// Front backlight mode, such as MOMENTARY, ON, OFF or AUTO. On XL radios, ON and OFF turn
        /// off the front timeout check, and AUTO is accepted only on XL mobiles.
        /// </summary>
        private string _frontBackLight;
        private string _frontBrightness;
        /// <summary>
        /// Front backlight timeout in seconds, as text. On XG portables the word CONTINUOUS is also
        /// accepted in place of a number.
        /// </summary>
        private string _fBT;
        /// <summary>
        /// Top backlight mode. On XL radios, ON or OFF turns off the top timeout check in
        /// ValidateTBT.
        /// </summary>
        private string _topBackLight;
        private string _topBrightness;
        /// <summary>
        /// Top backlight timeout in seconds, as text; it is checked only on XL radios.
        /// </summary>
        private string _tBT;
        private string _topOrientation;
        private string _indicatorLED;
        private string _topDisplayColor;
        private string _dayNightMode;
        private string _statusLight;
        private string _adjustBrightness;
        private string _adjustContrast;
        private string _buttonBacklight;
        private string _unitIDDisplay;
        private bool _accKeypadBackLight;
        private bool _toggleAlertMsg;
        private bool _sysGrpFontSize;
        private string _groupBankDisplay;
        private bool _showBank;
        /// <summary>
        /// Backlight level, stored as entered; no validator reads it.
        /// </summary>
        private string _backlightLevel;
        private bool _hideSystemsZone;
        /// <summary>
        /// Per-event backlight timeouts in seconds, as text: transmitting, receiving, emergency
        /// reception, over temperature, out of range and FSM failure. Each accepts 0 to 30 in steps
        /// of 0.5 and defaults to "0".
        /// </summary>
        private string _trBT;
        private string _rBT;
        private string _erBT;
        private string _otBT;
        private string _orBT;
        private string _fsmBT;
        private bool _switchSysGrpLine;
        private bool _followNFPAforLED;
        private bool _FBLOutofrange;

        /// <summary>
        /// Bounds and step used for the front and top backlight timeouts, which accept 0.5 to 30.
        /// The event timeouts reuse the maximum and step but use 0 as the lower bound. For example,
        /// 0.25 is below the minimum and 31 is above the maximum.
        /// </summary>
        private const double FRONTBRIGHTNESS_MIN = 0.5;
        private const double FRONTBRIGHTNESS_MAX = 30;
        private const double FRONTBRIGHTNESS_INCREMENT = 0.5;

        private const double TOPBRIGHTNESS_MIN = 0.5;
        private const int TOPBRIGHTNESS_MAX = 30;
        private const double TOPBRIGHTNESS_INCREMENT = 0.5;

        private const double TIMEOUT_INCREMENT = 0.5;

        /// <summary>
        /// Labels passed along with the TBT and TopBrightness errors. Each validator removes the
        /// old error under the label the field currently holds and only then recomputes it, so the
        /// stored label must still be the one used when the error was set.
        /// </summary>
        private string _topLight;
        private string _topBright;

        /// <summary>
        /// Defaults are filled in at construction. If CurrentPersonalityModel is not yet available
        /// at that point, FBT gets the non-XL default and both labels get the "Top" wording.
        /// </summary>
        public DisplaySettingsOptionsModel()
        {
            ElementName = "DisplaySettings Options";

            SetDefaultValues();
        }

        /// <summary>
        /// CompareProperty gives each setting a caption. DefaultValue matches the value
        /// SetDefaultValues writes. Field lists, as combined flags, the radio families the setting
        /// applies to.
        /// </summary>
        [CompareProperty("Front Backlight", 1, false, "", "", false)]
        [DefaultValue("MOMENTARY")]
        [Field(FieldName = "Front BackLight",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string FrontBackLight
        {
            get
            {
                return _frontBackLight;
            }
            set
            {
                _frontBackLight = value;
                // Validation runs after the field is stored because ValidateFBL reads
                // _frontBackLight, not the incoming value. The FBT check also depends on this mode
                // but is not rerun here; RunBusinessRule and ActionOnRadioChange cover it.
                ValidateFBL();
            }
        }

        [CompareProperty("Front Brightness", 2, false, "", "", false)]
        [DefaultValue("8")]
        [Field(FieldName = "Front Brightness",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string FrontBrightness
        {
            get
            {
                return _frontBrightness;
            }
            set
            {
                _frontBrightness = value;

                // Accepts whole numbers 0 to 10 under the HangTimeRange message key. An empty or
                // non-numeric entry records no error in ValidateBrightnessAndContrast.
                ValidateBrightnessAndContrast("FrontBrightness", "HangTimeRange", "txtFrontBrightness", _frontBrightness);
            }
        }

        /// <summary>
        /// There is no DefaultValue attribute because the default depends on the radio: "15" on XL
        /// types and "3.50" otherwise, chosen in SetDefaultValues.
        /// </summary>
        [CompareProperty("Front Backlight Timeout (sec)", 3, false, "", "", false)]
        [Field(FieldName = "Front Backlight Timeout",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable | ErrorHandlingForRadios.eP25Portable | ErrorHandlingForRadios.eXCCPortable)]
        public string FBT
        {
            get
            {
                return _fBT;
            }
            set
            {
                _fBT = value;
                // ValidateFBT reads both _fBT and _frontBackLight, so the mode should be set
                // before this value when both change.
                ValidateFBT();
            }
        }

        [CompareProperty("Top Backlight", 5, false, "", "", false)]
        [DefaultValue("MOMENTARY")]
        [Field(FieldName = "TopBackLight",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable | ErrorHandlingForRadios.eXCCPortable)]
        public string TopBackLight
        {
            get
            {
                return _topBackLight;
            }
            set
            {
                // ValidateTBT depends on this mode, but changing it here does not rerun that
                // check; the result updates on the next TBT assignment or full validation.
                _topBackLight = value;
            }
        }

        [CompareProperty("Top Brightness", 6, false, "", "", false)]
        [DefaultValue("5")]
        [Field(FieldName = "Top Brightness",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string TopBrightness
        {
            get
            {
                return _topBrightness;
            }
            set
            {
                _topBrightness = value;
                // Besides the range check, this call refreshes _topBright, the label under which a
                // TopBrightness error is shown.
                ValidateBrightnessAndContrast("TopBrightness", "HangTimeRange", "txtTopBrightness", _topBrightness);
            }
        }

        [CompareProperty("Top Backlight Timeout(sec)", 7, false, "", "", false)]
        [DefaultValue("15")]
        [Field(FieldName = "Top Backlight Timeout",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string TBT
        {
            get
            {
                return _tBT;
            }
            set
            {
                _tBT = value;
                // The check applies only on XL radios whose top backlight is neither ON nor OFF;
                // on other radios it just clears any earlier TBT error.
                ValidateTBT();
            }
        }

        [CompareProperty("Top Orientation", 8, false, "", "", false)]
        [DefaultValue("FRONT")]
        [Field(FieldName="TopOrientation",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLPortable)]
        public string TopOrientation
        {
            get
            {
                return _topOrientation;
            }
            set
            {
                _topOrientation = value;
            }
        }

        [CompareProperty("Indicator LED", 9, false, "", "", false)]
        [DefaultValue("ON")]
        [Field(FieldName = "IndicatorLED",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string IndicatorLED
        {
            get
            {
                return _indicatorLED;
            }
            set
            {
                _indicatorLED = value;
            }
        }

        [CompareProperty("Color Scheme", 10, false, "", "", false)]
        [DefaultValue("NORMAL")]
        [Field(FieldName = "TopDisplayColor",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string TopDisplayColor
        {
            get
            {
                return _topDisplayColor;
            }
            set
            {
                _topDisplayColor = value;
            }
        }

        [CompareProperty("Day/Night Mode", 11, false, "", "", false)]
        [DefaultValue("AUTO")]
        [Field(FieldName = "DayNightMode",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXCCPortable)]
        public string DayNightMode
        {
            get
            {
                return _dayNightMode;
            }
            set
            {
                _dayNightMode = value;
            }
        }

        /// <summary>
        /// Unlike its neighbours, this setting has no CompareProperty attribute.
        /// </summary>
        [DefaultValue("ON")]
        [Field(FieldName = "StatusLight",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLPortable)]
        public string StatusLight
        {
            get
            {
                return _statusLight;
            }
            set
            {
                _statusLight = value;
            }
        }

        [CompareProperty("Adjust Brightness", 15, false, "", "", false)]
        [DefaultValue("8")]
        [Field(FieldName = "Adjust Brightness",
            SupportedRadios = ErrorHandlingForRadios.eXLType)]
        public string AdjustBrightness
        {
            get
            {
                return _adjustBrightness;
            }
            set
            {
                _adjustBrightness = value;
                // Uses the same 0 to 10 rule as the other brightness fields, but with its own
                // message key.
                ValidateBrightnessAndContrast("AdjustBrightness", "AdjustBrightnessRange", "txtAdjustBrightness", _adjustBrightness);
            }
        }

        [CompareProperty("Adjust Contrast", 16, false, "", "", false)]
        [DefaultValue("5")]
        [Field(FieldName = "Adjust Contrast",
            SupportedRadios = ErrorHandlingForRadios.eXLType)]
        public string AdjustContrast
        {
            get
            {
                return _adjustContrast;
            }
            set
            {
                _adjustContrast = value;
                // Contrast shares the brightness check and its 0 to 10 range.
                ValidateBrightnessAndContrast("AdjustContrast", "AdjustContrastRange", "txtAdjustContrast", _adjustContrast);
            }
        }

        [CompareProperty("Button Backlight", 17, false, "", "", false)]
        [DefaultValue("OFF")]
        [Field(FieldName = "ButtonBacklight",
            SupportedRadios = ErrorHandlingForRadios.eXLType)]
        public string ButtonBacklight
        {
            get
            {
                return _buttonBacklight;
            }
            set
            {
                _buttonBacklight = value;
            }
        }

        [CompareProperty("Unit ID Display", 20, false, "", "", false)]
        [DefaultValue("None")]
        [Field(FieldName = "UnitIDDisplay",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string UnitIDDisplay
        {
            get
            {
                return _unitIDDisplay;
            }
            set
            {
                _unitIDDisplay = value;
            }
        }

        [CompareProperty("Acc Keypad Backlight", 18, false, "", "", false)]
        [DefaultValue(false)]
        [Field(FieldName = "AccKeypadBackLight",
            SupportedRadios = ErrorHandlingForRadios.eXLType)]
        public bool AccKeypadBackLight
        {
            get
            {
                return _accKeypadBackLight;
            }
            set
            {
                _accKeypadBackLight = value;
            }
        }

        [CompareProperty("Toggle Alert Message", 12, false, "", "", false)]
        [DefaultValue(false)]
        [Field(FieldName = "ToggleAlertMsg",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public bool ToggleAlertMsg
        {
            get
            {
                return _toggleAlertMsg;
            }
            set
            {
                _toggleAlertMsg = value;
            }
        }

        [CompareProperty("Alternate System/Group Font Size", 14, false, "", "", false)]
        [DefaultValue(true)]
        [Field(FieldName = "SysGrpFontSize",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes)]
        public bool SysGrpFontSize
        {
            get
            {
                return _sysGrpFontSize;
            }
            set
            {
                _sysGrpFontSize = value;
            }
        }

        [CompareProperty("Group Bank Display", 19, false, "", "", false)]
        [DefaultValue("None")]
        [Field(FieldName = "GroupBankDisplay",
            SupportedRadios = ErrorHandlingForRadios.eAllGenerationRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable | ErrorHandlingForRadios.eP25Portable | ErrorHandlingForRadios.eLegacyP25PortableLaurel)]
        public string GroupBankDisplay
        {
            get
            {
                return _groupBankDisplay;
            }
            set
            {
                _groupBankDisplay = value;
            }
        }

        [CompareProperty("Show Bank on Conventional Systems", 13, false, "", "", false)]
        [DefaultValue(false)]
        [Field(FieldName = "ShowBank",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes)]
        public bool ShowBank
        {
            get
            {
                return _showBank;
            }
            set
            {
                _showBank = value;
            }
        }

        /// <summary>
        /// This property and the other flags without a Field attribute carry no SupportedRadios
        /// list; they are only stored.
        /// </summary>
        [CompareProperty("Hide Systems", 21, false, "", "", false)]
        [DefaultValue(false)]
        public bool HideSystemsZone
        {
            get
            {
                return _hideSystemsZone;
            }
            set
            {
                _hideSystemsZone = value;
            }
        }

        [CompareProperty("Switch System Group Line", 22, false, "", "", false)]
        [DefaultValue(false)]
        public bool SwitchSysGrpLine
        {
            get
            {
                return _switchSysGrpLine;
            }
            set
            {
                _switchSysGrpLine = value;
            }
        }

        [CompareProperty("Follow Extreme Radio LED Indications", 23, false, "", "", false)]
        [DefaultValue(false)]
        public bool FollowNFPAforLED
        {
            get
            {
                return _followNFPAforLED;
            }
            set
            {
                _followNFPAforLED = value;
            }
        }

        [CompareProperty("Transmitting Backlight Timeout(sec)", 24, false, "", "", false)]
        [DefaultValue("0")]
        [Field(FieldName = "Transmitting Backlight Timeout",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string TRBT
        {
            get
            {
                return _trBT;
            }
            set
            {
                _trBT = value;
                // Each event timeout setter runs its own validator. These validators do not depend
                // on the radio type, only on a personality model being present.
                ValidateTRBT();
            }
        }

        [CompareProperty("Receiving Backlight Timeout(sec)", 25, false, "", "", false)]
        [DefaultValue("0")]
        [Field(FieldName = "Receiving Backlight Timeout",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string RBT
        {
            get
            {
                return _rBT;
            }
            set
            {
                _rBT = value;
                ValidateRBT();
            }
        }

        [CompareProperty("Emergency Reception Backlight Timeout(sec)", 26, false, "", "", false)]
        [DefaultValue("0")]
        [Field(FieldName = "Emergency Reception Backlight Timeout",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string ERBT
        {
            get
            {
                return _erBT;
            }
            set
            {
                _erBT = value;
                ValidateERBT();
            }
        }

        [CompareProperty("Over Temperature Backlight Timeout(sec)", 27, false, "", "", false)]
        [DefaultValue("0")]
        [Field(FieldName = "Over Temperature Backlight Timeout",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string OTBT
        {
            get
            {
                return _otBT;
            }
            set
            {
                _otBT = value;
                ValidateOTBT();
            }
        }

        [CompareProperty("Out of Range Backlight Timeout (sec)", 28, false, "", "", false)]
        [DefaultValue("0")]
        [Field(FieldName = "Out of Range Backlight Timeout",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string ORBT
        {
            get
            {
                return _orBT;
            }
            set
            {
                _orBT = value;
                ValidateORBT();
            }
        }

        [CompareProperty("FSM failure Backlight Timeout (sec)", 29, false, "", "", false)]
        [DefaultValue("0")]
        [Field(FieldName = "FSM Failure Backlight Timeout",
            SupportedRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable)]
        public string FSMBT
        {
            get
            {
                return _fsmBT;
            }
            set
            {
                _fsmBT = value;
                ValidateFSMBT();
            }
        }

        [CompareProperty("Flashing Backlight for Out of Range", 30, false, "", "", false)]
        [DefaultValue(false)]
        public bool FBLOutofrange
        {
            get
            {
                return _FBLOutofrange;
            }
            set
            {
                _FBLOutofrange = value;
            }
        }
        /// <summary>
        /// Writes the fields directly instead of going through the setters, so no validator runs
        /// and no error is raised for a default. Radio-dependent defaults and labels are taken from
        /// the current personality model when one is present.
        /// </summary>
        public override void SetDefaultValues()
        {
            _frontBackLight = "MOMENTARY";
            _frontBrightness = "8";
            // Example: with an XL radio loaded, FBT becomes "15". With no personality model or a
            // non-XL radio, it becomes "3.50", which lies in the 0.5 to 30 range in 0.5 steps.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
            {
                _fBT = "15";
            }
            else
            {
                _fBT = "3.50";
            }
            _topBackLight = "MOMENTARY";
            _topBrightness = "5";
            _tBT = "15";
            _topOrientation = "FRONT";
            _indicatorLED = "ON";
            _topDisplayColor = "NORMAL";
            _dayNightMode = "AUTO";
            _statusLight = "ON";
            _adjustBrightness = "8";
            _adjustContrast = "5";
            _buttonBacklight = "OFF";
            _unitIDDisplay = "None";
            _sysGrpFontSize = true;
            _groupBankDisplay = "None";

            base.SetDefaultValues();

            // Both labels follow the eP25LaurelXL radio ID here, as they do in ValidateTBT.
            // ValidateBrightnessAndContrast instead sets _topBright from IsXLMobile, so that label
            // can change on the first TopBrightness check.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.eP25LaurelXL))
            {
                _topLight = "Accent Backlight Timeout";

            }
            else
            {
                _topLight = "Top Backlight Timeout";

            }
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.eP25LaurelXL))
            {
                _topBright = "Accent Brightness";

            }
            else
            {
                _topBright = "Top Brightness";

            }
            // These defaults are assigned after base.SetDefaultValues has run.
            _backlightLevel = "6";
            _hideSystemsZone = false;
            _trBT = "0";
            _rBT = "0";
            _erBT = "0";
            _otBT = "0";
            _orBT = "0";
            _fsmBT = "0";
            _switchSysGrpLine = false;
            _followNFPAforLED = false;
            _FBLOutofrange = false;
        }
        #endregion

        /// <summary>
        /// Only stored; it applies to the radio families in its Field attribute and has no
        /// validator.
        /// </summary>
        [CompareProperty("Backlight Level", 4, false, "", "", false)]
        [Field(FieldName = "BacklightLevel",
            SupportedRadios = ErrorHandlingForRadios.eMTVertexSeries | ErrorHandlingForRadios.eP7KVertexPlus)]
        public string BacklightLevel
        {
            get
            {
                return _backlightLevel;
            }
            set
            {
                _backlightLevel = value;
            }
        }
        /// <summary>
        /// Checks the front backlight timeout on XG portables and XL radios, where
        /// isFrontBackLightTimeOutValidate allows it. Numeric input must lie between 0.5 and 30 and
        /// fit the 0.5 step. Non-numeric input is an error on XL radios; on XG portables it is an
        /// error unless it is exactly CONTINUOUS.
        /// </summary>
        private void ValidateFBT()
        {
            // The old error is cleared before the null check, so it is removed even when no
            // personality model is loaded.
            RemoveError("FBT");
            // The short-circuit keeps isFrontBackLightTimeOutValidate from reading the radio ID
            // through a null model.
            if (CurrentPersonalityModel != null && isFrontBackLightTimeOutValidate())
            {
                // The error is tagged with the radio families it concerns: the P25 portable flag
                // for the generic message, and the XG/XCC/XL flags for the XL message.
                ErrorHandlingForRadios backlightErrorHandleRadios = ErrorHandlingForRadios.eP25Portable;
                ErrorHandlingForRadios ftbErrorHandleRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXCCPortable | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable;

                // A numeric value goes through the range check; an empty or non-numeric value
                // falls to the else branch.
                if (!string.IsNullOrEmpty(_fBT) && BRule.ValidateOnlyNumericsForFloatValue(_fBT))
                {
                    double value = BRule.ConvertToDouble(_fBT);
                    // Example: "3.50" is within 0.5 to 30; "0" is below the minimum and "45" is
                    // above the maximum, so both record an error.
                    if (value < FRONTBRIGHTNESS_MIN || value > FRONTBRIGHTNESS_MAX || BRule.Mod(value, FRONTBRIGHTNESS_INCREMENT) != 0)
                    {
                        // XL radios get the FTB message; XG portables get the generic backlight
                        // message.
                        if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                        {
                            SetDataError("FBT", string.Format(Translate.Translate("FTBRangeValidation").ToString()), "txtFBT", ftbErrorHandleRadios);
                        }
                        else
                            SetDataError("FBT", string.Format(Translate.Translate("BacklightRangeValidation").ToString()), "txtFBT", backlightErrorHandleRadios);
                    }
                }
                else
                    if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    // On XL radios any empty or non-numeric timeout is an error, including
                    // CONTINUOUS.
                    SetDataError("FBT", string.Format(Translate.Translate("FTBRangeValidation").ToString()), "txtFBT", ftbErrorHandleRadios);
                }
                else if (!string.IsNullOrEmpty(_fBT) &&
                    (CommonFunctionalities.IsXGPortableType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) &&
                    string.Compare(_fBT, "CONTINUOUS") != 0) || string.IsNullOrEmpty(_fBT))

                {
                    // && binds tighter than ||. This fires when the value is empty, or when an XG
                    // portable holds text other than exactly CONTINUOUS (a case-sensitive
                    // comparison). Only XG portables reach this branch, so CONTINUOUS is the one
                    // non-numeric value that passes.
                    SetDataError("FBT", string.Format(Translate.Translate("BacklightRangeValidation").ToString()), "txtFBT", backlightErrorHandleRadios);
                }
                else
                {
                    // Reached for CONTINUOUS on an XG portable; the error cleared above stays
                    // cleared.
                    return;
                }
            }
        }

        /// <summary>
        /// Rejects the AUTO front backlight mode on every radio except XL mobiles. Other modes are
        /// not checked here.
        /// </summary>
        public void ValidateFBL()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("FrontBackLight");
                ErrorHandlingForRadios frontBacklightErrorHandleRadios = ErrorHandlingForRadios.eXGenerationRadioTypes | ErrorHandlingForRadios.eXLMobileRadioTypes | ErrorHandlingForRadios.eXLPortable;
                if (!CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && (!string.IsNullOrEmpty(_frontBackLight) && _frontBackLight == "AUTO"))
                {
                    // The error is tagged for the XG, XL mobile and XL portable families.
                    SetDataError("FrontBackLight", string.Format(Translate.Translate("FrontBacklightValidation").ToString()), "cmboFrontBackLight", frontBacklightErrorHandleRadios);
                }
            }
        }

        /// <summary>
        /// Decides whether the front timeout is checked at all. On XL radios it is checked unless
        /// the front backlight is ON or OFF. On other XG portables it is always checked. On every
        /// other radio it is not. The caller must make sure CurrentPersonalityModel is not null.
        /// </summary>
        private bool isFrontBackLightTimeOutValidate()
        {
            bool res;
            if (CommonFunctionalities.IsXGPortableType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
                CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
            {
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (_frontBackLight != "ON" && _frontBackLight != "OFF")
                    {
                        res = true;
                    }
                    else
                    {
                        res = false;
                    }
                }
                else
                {
                    res = true;
                }
            }
            else
            {
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Checks the top backlight timeout on XL radios whose top backlight is neither ON nor OFF.
        /// It uses the same 0.5 to 30 range in 0.5 steps as the front timeout. Empty or non-numeric
        /// input is an error.
        /// </summary>
        private void ValidateTBT()
        {
            if (CurrentPersonalityModel != null)
            {
                // The previous error is removed under the old label before _topLight is
                // recomputed, so a label change for the radio cannot leave a stale error behind.
                RemoveError("TBT", "", false, _topLight);

                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.eP25LaurelXL))
                {
                    _topLight = "Accent Backlight Timeout";

                }
                else
                {
                    _topLight = "Top Backlight Timeout";

                }
                // Stays false for every non-XL radio, so TBT is not checked there and the earlier
                // error remains removed.
                bool isValid = false;
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (_topBackLight != "ON" && _topBackLight != "OFF")
                    {
                        isValid = true;
                    }
                    else
                    {
                        isValid = false;
                    }
                }
                if (isValid)
                {
                    if (!string.IsNullOrEmpty(_tBT))
                    {
                        if (BRule.ValidateOnlyNumericsForFloatValue(_tBT))
                        {
                            double value = BRule.ConvertToDouble(_tBT);

                            // Example: "15", the default, passes; "0" fails because the top
                            // timeout, like the front one, starts at 0.5.
                            if (value < FRONTBRIGHTNESS_MIN || value > FRONTBRIGHTNESS_MAX || BRule.Mod(value, FRONTBRIGHTNESS_INCREMENT) != 0)
                            {
                                SetDataError("TBT", string.Format(Translate.Translate("FTBRangeValidation").ToString()), "txtTBT", false, _topLight);
                            }                            
                        }
                        else
                        {
                            // Non-numeric text, including CONTINUOUS, is an error here.
                            SetDataError("TBT", string.Format(Translate.Translate("FTBRangeValidation").ToString()), "txtTBT", false, _topLight);
                        }
                    }
                    // dirty fix for empty string
                    if (string.IsNullOrEmpty(_tBT))
                    {
                        // An empty value skips the numeric block above, so it is reported here
                        // with the same message and label.
                        SetDataError("TBT", string.Format(Translate.Translate("FTBRangeValidation").ToString()), "txtTBT", false, _topLight);
                    }
                }
            }
        }


        #region Transmitting Backlight Timeout

        /// <summary>
        /// Checks the transmitting backlight timeout on every radio once a personality is loaded.
        /// It accepts 0 to 30 in 0.5 steps; empty or non-numeric text is an error. Example: "0"
        /// passes, "31" fails the maximum, "abc" fails the numeric test.
        /// </summary>
        public void ValidateTRBT()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("TRBT");

                if (!string.IsNullOrEmpty(_trBT))
                {

                    if (BRule.ValidateOnlyNumericsForFloatValue(_trBT))
                    {
                        double value = BRule.ConvertToDouble(_trBT);

                        // The lower bound is 0 here, not the 0.5 minimum used for the front and
                        // top timeouts, so "0" is valid.
                        if (value < 0 || value > FRONTBRIGHTNESS_MAX || BRule.Mod(value, FRONTBRIGHTNESS_INCREMENT) != 0)
                        {
                            SetDataError("TRBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtTRBT");
                        }
                    }
                    else
                    {
                        SetDataError("TRBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtTRBT");
                    }
                }
                // dirty fix for empty string
                if (string.IsNullOrEmpty(_trBT))
                {
                    // Empty input bypasses the check above, so it is rejected separately.
                    SetDataError("TRBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtTRBT");
                }
            }
        }

        #endregion
        #region Receiving Backlight Timeout

        /// <summary>
        /// Same rules as ValidateTRBT, applied to the receiving timeout under the RBT key and
        /// txtRBT control.
        /// </summary>
        public void ValidateRBT()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("RBT");

                if (!string.IsNullOrEmpty(_rBT))
                {

                    if (BRule.ValidateOnlyNumericsForFloatValue(_rBT))
                    {
                        double value = BRule.ConvertToDouble(_rBT);

                        if (value < 0 || value > FRONTBRIGHTNESS_MAX || BRule.Mod(value, FRONTBRIGHTNESS_INCREMENT) != 0)
                        {
                            SetDataError("RBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtRBT");
                        }
                    }
                    else
                    {
                        SetDataError("RBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtRBT");
                    }
                }
                // dirty fix for empty string
                if (string.IsNullOrEmpty(_rBT))
                {
                    SetDataError("RBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtRBT");
                }
            }
        }

        #endregion

        #region Emergency Reception Backlight Timeout
        /// <summary>
        /// Same rules as ValidateTRBT, applied to the emergency reception timeout under the ERBT
        /// key.
        /// </summary>
        public void ValidateERBT()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ERBT");

                if (!string.IsNullOrEmpty(_erBT))
                {

                    if (BRule.ValidateOnlyNumericsForFloatValue(_erBT))
                    {
                        double value = BRule.ConvertToDouble(_erBT);

                        if (value < 0 || value > FRONTBRIGHTNESS_MAX || BRule.Mod(value, FRONTBRIGHTNESS_INCREMENT) != 0)
                        {
                            SetDataError("ERBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtERBT");
                        }
                    }
                    else
                    {
                        SetDataError("ERBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtERBT");
                    }
                }
                // dirty fix for empty string
                if (string.IsNullOrEmpty(_erBT))
                {
                    SetDataError("ERBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtERBT");
                }
            }
        }
        #endregion

        #region Over Temperature Backlight Timeout
        /// <summary>
        /// Same rules as ValidateTRBT, applied to the over temperature timeout under the OTBT key.
        /// </summary>
        public void ValidateOTBT()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("OTBT");

                if (!string.IsNullOrEmpty(_otBT))
                {

                    if (BRule.ValidateOnlyNumericsForFloatValue(_otBT))
                    {
                        double value = BRule.ConvertToDouble(_otBT);

                        if (value < 0 || value > FRONTBRIGHTNESS_MAX || BRule.Mod(value, FRONTBRIGHTNESS_INCREMENT) != 0)
                        {
                            SetDataError("OTBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtOTBT");
                        }
                    }
                    else
                    {
                        SetDataError("OTBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtOTBT");
                    }
                }
                // dirty fix for empty string
                if (string.IsNullOrEmpty(_otBT))
                {
                    SetDataError("OTBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtOTBT");
                }
            }
        }
        #endregion

        #region Out of Range Backlight Timeout
        /// <summary>
        /// Same rules as ValidateTRBT, applied to the out of range timeout under the ORBT key.
        /// </summary>
        public void ValidateORBT()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ORBT");

                if (!string.IsNullOrEmpty(_orBT))
                {

                    if (BRule.ValidateOnlyNumericsForFloatValue(_orBT))
                    {
                        double value = BRule.ConvertToDouble(_orBT);

                        if (value < 0 || value > FRONTBRIGHTNESS_MAX || BRule.Mod(value, FRONTBRIGHTNESS_INCREMENT) != 0)
                        {
                            SetDataError("ORBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtORBT");
                        }
                    }
                    else
                    {
                        SetDataError("ORBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtORBT");
                    }
                }
                // dirty fix for empty string
                if (string.IsNullOrEmpty(_orBT))
                {
                    SetDataError("ORBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtORBT");
                }
            }
        }
        #endregion

        #region FSM failure Backlight Timeout
        /// <summary>
        /// Same rules as ValidateTRBT, applied to the FSM failure timeout under the FSMBT key.
        /// </summary>
        public void ValidateFSMBT()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("FSMBT");

                if (!string.IsNullOrEmpty(_fsmBT))
                {

                    if (BRule.ValidateOnlyNumericsForFloatValue(_fsmBT))
                    {
                        double value = BRule.ConvertToDouble(_fsmBT);

                        if (value < 0 || value > FRONTBRIGHTNESS_MAX || BRule.Mod(value, FRONTBRIGHTNESS_INCREMENT) != 0)
                        {
                            SetDataError("FSMBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtFSMBT");
                        }
                    }
                    else
                    {
                        SetDataError("FSMBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtFSMBT");
                    }
                }
                // dirty fix for empty string
                if (string.IsNullOrEmpty(_fsmBT))
                {
                    SetDataError("FSMBT", string.Format(Translate.Translate("TBRangeValidation").ToString()), "txtFSMBT");
                }
            }
        }
        #endregion

        /// <summary>
        /// Shared 0 to 10 check for the front, top and adjust brightness fields and for contrast.
        /// The caller supplies the property key, translation key, control name and the value to
        /// test. Only TopBrightness carries a label, which this method also refreshes.
        /// </summary>
        private void ValidateBrightnessAndContrast(string propertyName, string errorMsg, string controlName, string value)
        {
            if (CurrentPersonalityModel != null)
            {
                // TopBrightness errors carry the _topBright label, so they are removed under the
                // current label before it is updated for the radio.
                if(propertyName== "TopBrightness")
                {
                    RemoveError(propertyName, "", false, _topBright);
                    if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        _topBright = "Accent Brightness";

                    }
                    else
                    {
                        _topBright = "Top Brightness";

                    }
                }
                else
                {
                    RemoveError(propertyName);
                }
                // This uses the plain numeric check, not the float variant used for timeouts. An
                // empty or non-numeric value passes without an error.
                if (!string.IsNullOrEmpty(value) && BRule.ValidateOnlyNumerics(value))
                {
                    double dValue = Convert.ToDouble(value);
                    // The bounds are inclusive. Example: "10" passes, "11" records an error, and
                    // "0" passes.
                    if (dValue < 0 || dValue > 10)
                    {
                        if (propertyName == "TopBrightness")
                        {
                            // The label computed above goes with the error, so it matches the one
                            // removed on the next check.
                            SetDataError(propertyName, string.Format(Translate.Translate(errorMsg).ToString()), controlName, false, _topBright);

                        }
                        else
                        {
                            SetDataError(propertyName, string.Format(Translate.Translate(errorMsg).ToString()), controlName);

                        }
                    }
                }                
            }
        }

        /// <summary>
        /// Runs every validator once, so values written directly to fields, such as the defaults,
        /// get checked. Each validator clears its own error first, so running them again does not
        /// duplicate errors.
        /// </summary>
        public override void RunBusinessRule()
        {
            ValidateFBT();
            ValidateTBT();
            ValidateFBL();
            ValidateBrightnessAndContrast("AdjustBrightness", "AdjustBrightnessRange", "txtAdjustBrightness", _adjustBrightness);
            ValidateBrightnessAndContrast("AdjustContrast", "AdjustContrastRange", "txtAdjustContrast", _adjustContrast);
            ValidateBrightnessAndContrast("TopBrightness", "HangTimeRange", "txtTopBrightness", _topBrightness);
            ValidateBrightnessAndContrast("FrontBrightness", "HangTimeRange", "txtFrontBrightness", _frontBrightness);
            ValidateTRBT();
            ValidateRBT();
            ValidateERBT();
            ValidateOTBT();
            ValidateORBT();
            ValidateFSMBT();
        }

        /// <summary>
        /// Reruns only the checks whose result or error label depends on the active radio: the
        /// front and top timeouts, the AUTO front backlight rule and the TopBrightness label. The
        /// event timeouts and the other brightness fields do not depend on the radio.
        /// </summary>
        public override void ActionOnRadioChange()
        {
            ValidateFBT();
            ValidateTBT();
            ValidateFBL();
            ValidateBrightnessAndContrast("TopBrightness", "HangTimeRange", "txtTopBrightness", _topBrightness);
        }

    }
}
