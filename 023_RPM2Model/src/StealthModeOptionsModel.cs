namespace RPM2_Model
{
    using RPM2_Utilities;
    using System.ComponentModel;
    using Jalvelin.PersonalityComparer.ModelComparer;
    using static RPM2_Utilities.Translator;

    using static RPM2_Utilities.ViewModelEnum;

    /// <summary>
    /// This options will configure the visual and audio modalities like segmented display, oled display and audio prompts
    /// </summary>
    public class StealthModeOptionsModel : OptionsBase
    {
        #region Instance Fields

        /// <summary>
        /// These fields are all plain switches with no validation. Their starting values come from
        /// SetDefaultValues and match the DefaultValue attributes, except for the LCD setting.
        /// </summary>
        private bool _isPersistenceEnabled;
        private bool _isLCDEnabled;
        private bool _isLEDEnabled;
        private bool _isBacklightEnabled;
        private bool _isSideAlertTonesEnabled;
        private bool _isMobileMainAudioPathEnabled;
        private bool _isVoiceAnnunciationEnabled;
        private bool _isChanGroupKnobEnabled;
        private bool _isTopDisplayEnabled;
        private bool _isTopDisplayMinBrightness;
        #endregion Instance Fields

        #region Constructor

        /// <summary>
        /// SetDefaultValues runs here, when normally no personality is attached yet, so the LCD
        /// usually starts enabled. Call SetDefaultValues again once a personality exists to get the
        /// XL default.
        /// </summary>
        public StealthModeOptionsModel() : base()
        {
            ElementName = "Stealth Mode Option";
            SetDefaultValues();
        }

        #endregion Constructor

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _isPersistenceEnabled = false;
            // XL radios default the LCD to off; all other radios, and any model without a
            // personality or synopsis, default it to on. So the DefaultValue(true) on IsLCDEnabled
            // does not hold for XL radios.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
            {
                // Keep this branch in step with the IsLCDEnabled DefaultValue attribute if either
                // one changes.
                _isLCDEnabled = false;
            }
            else
            {
                _isLCDEnabled = true;
            }
            _isLEDEnabled = false;
            _isBacklightEnabled = false;
            _isSideAlertTonesEnabled = false;
            // The mobile main audio path and the top display stay on by default, while the tones,
            // voice prompts, backlight, LED and knob start off.
            _isMobileMainAudioPathEnabled = true;
            _isVoiceAnnunciationEnabled = false;
            _isChanGroupKnobEnabled = false;
            _isTopDisplayEnabled = true;
            _isTopDisplayMinBrightness = true;
        }

        #region Properties
        /// <summary>
        /// Persistence is enabled or disabled.
        /// </summary>
        [CompareProperty("Persistence Enabled", 1)]
        [DefaultValue(false)]
        public bool IsPersistenceEnabled
        {
            get
            {
                return _isPersistenceEnabled;
            }

            set
            {
                _isPersistenceEnabled = value;
            }
        }

        /// <summary>
        /// The LCD segmented display is enabled or disabled
        /// </summary>
        [CompareProperty("LCD Enabled", 2)]
        [DefaultValue(true)]
        public bool IsLCDEnabled
        {
            get
            {
                return _isLCDEnabled;
            }

            set
            {
                _isLCDEnabled = value;
            }
        }

        /// <summary>
        /// The LED segmented display is enabled or disabled.
        /// </summary>
        [CompareProperty("LED Enabled", 3)]
        [DefaultValue(false)]
        public bool IsLEDEnabled
        {
            get
            {
                return _isLEDEnabled;
            }

            set
            {
                _isLEDEnabled = value;
            }
        }

        /// <summary>
        /// The hardkeys and segmented display backlight is enabled or disabled.
        /// </summary>
        [CompareProperty("Backlight Enabled", 4)]
        [DefaultValue(false)]
        public bool IsBacklightEnabled
        {
            get
            {
                return _isBacklightEnabled;
            }

            set
            {
                _isBacklightEnabled = value;
            }
        }

        /// <summary>
        /// Side and alert tones are enabled or disabled.
        /// </summary>
        [CompareProperty("Side/Alert tones Enabled", 5)]
        [DefaultValue(false)]
        public bool IsSideAlertTonesEnabled
        {
            get
            {
                return _isSideAlertTonesEnabled;
            }

            set
            {
                _isSideAlertTonesEnabled = value;
            }
        }

        /// <summary>
        /// Main audio path for mobile is enabled or disabled.
        /// </summary>
        [CompareProperty("Mobile Main Audio Path Enabled", 6)]
        [DefaultValue(true)]
        public bool IsMobileMainAudioPathEnabled
        {
            get
            {
                return _isMobileMainAudioPathEnabled;
            }

            set
            {
                _isMobileMainAudioPathEnabled = value;
            }
        }

        /// <summary>
        /// Voice Annunciation is enabled or disabled.
        /// </summary>
        [CompareProperty("Voice Annunciation Enabled", 7)]
        [DefaultValue(false)]
        public bool IsVoiceAnnunciationEnabled
        {
            get
            {
                return _isVoiceAnnunciationEnabled;
            }

            set
            {
                _isVoiceAnnunciationEnabled = value;
            }
        }

        /// <summary>
        /// Channel Group knob is enabled or disabled.
        /// </summary>
        [CompareProperty("Chan/Group Knob Enabled", 8)]
        [DefaultValue(false)]
        public bool IsChanGroupKnobEnabled
        {
            get
            {
                return _isChanGroupKnobEnabled;
            }

            set
            {
                _isChanGroupKnobEnabled = value;
            }
        }

        /// <summary>
        /// The top display is enabled or disabled
        /// </summary>
        [CompareProperty("Top Display Enabled", 9)]
        [DefaultValue(true)]
        public bool IsTopDisplayEnabled
        {
            get
            {
                return _isTopDisplayEnabled;
            }

            set
            {
                _isTopDisplayEnabled = value;
            }
        }

        /// <summary>
        /// The top display minimum brightness level is enabled or disabled.
        /// </summary>
        [CompareProperty("Top Display Minimum Brightness", 10)]
        [DefaultValue(true)]
        public bool IsTopDisplayMinBrightness
        {
            get
            {
                return _isTopDisplayMinBrightness;
            }

            set
            {
                _isTopDisplayMinBrightness = value;
            }
        }
        #endregion Properties
    }
}
