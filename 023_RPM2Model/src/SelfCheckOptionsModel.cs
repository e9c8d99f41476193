using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Yaml.Serialization;
using VoiceAnnunciationUtilities;

namespace RPM2_Model
{
    /// <summary>
    /// The self test model
    /// </summary>
    public class SelfCheckOptionsModel : OptionsBase
    {
        /// <summary>
        /// True if self check is enabled, else false
        /// </summary>
        private bool _isSelfCheckEnabled;

        /// <summary>
        /// The user input timer value
        /// </summary>
        private string _periodicSelfCheckTimer;

        /// <summary>
        /// Holds the information of selected voice annunciation.
        /// </summary>
        private VoiceDataProgramInfo _selfCheckVA;

        /// <summary>
        /// Checks for self check VA content FRSM connection
        /// </summary>
        private bool _frsmConnection;

        /// <summary>
        /// Checks for self check VA content radio temperature
        /// </summary>
        private bool _radioTemperature;

        /// <summary>
        /// Checks for self check VA content Antenna connection
        /// </summary>
        private bool _antennaConnection;

        /// <summary>
        /// Checks for self check VA content battery capacity
        /// </summary>
        private bool _batteryCapacity;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelfCheckOptionsModel"/> class.
        /// </summary>
        public SelfCheckOptionsModel()
        {
            // ElementName is set before the defaults, so any base default logic already sees this
            // element's name.
            ElementName = "Self Check Options";
            // Defaults are written straight to the backing fields, so no validation runs while the
            // object is being built.
            SetDefaultValues();
        }

        /// <summary>
        /// Gets or sets a value indicating whether self check enable is enabled
        /// </summary>
        [CompareProperty("Self Check", 1)]
        public bool IsSelfCheckEnabled
        {
            get
            {
                return this._isSelfCheckEnabled;
            }

            set
            {
                this._isSelfCheckEnabled = value;
                // Whether the timer is valid depends on this flag. Re-validating here means
                // turning self check off clears a timer error, and turning it on reports one.
                ValidatePeriodicSelfCheckTimer();
            }
        }

        /// <summary>
        /// Gets or sets the periodic self check timer.
        /// </summary>
        [CompareProperty("Periodic Self Check Timer", 2)]
        [Field(FieldName = "PeriodicSelfCheckTimer", SupportedRadios = ErrorHandlingForRadios.CPR4W | ErrorHandlingForRadios.CPR4H | ErrorHandlingForRadios.CPR4M | ErrorHandlingForRadios.CPF5H | ErrorHandlingForRadios.CPF5W | ErrorHandlingForRadios.CPF5M)]
        [DefaultValue(5)]
        public string PeriodicSelfCheckTimer
        {
            get
            {
                return this._periodicSelfCheckTimer;
            }

            set
            {
                this._periodicSelfCheckTimer = value;
                // Validation runs on every assignment, even when the value is unchanged.
                ValidatePeriodicSelfCheckTimer();
            }
        }

        /// <summary>
        /// Gets the Self Check voice annunciation name line items
        /// </summary>
        [CompareProperty("Voice Annunciation", 3, true)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelfCheckVAName
        {
            get
            {
                // Gives an empty string when no voice annunciation is selected. Otherwise it joins
                // index and name with a space, e.g. index 3 and name "Test" give "3 Test".
                if (_selfCheckVA != null)
                    return _selfCheckVA.Index + " " + _selfCheckVA.Name;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Extreme RSM connection is enabled
        /// </summary>
        [CompareProperty("Extreme RSM Connection", 4)]
        [DefaultValue(false)]
        public bool FRSMConnection
        {
            get
            {
                return this._frsmConnection;
            }

            set
            {
                this._frsmConnection = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Radio Temperature enable
        /// </summary>
        [CompareProperty("Radio Temperature", 5)]
        [DefaultValue(false)]
        public bool RadioTemperature
        {
            get
            {
                return this._radioTemperature;
            }

            set
            {
                this._radioTemperature = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Antenna Connection enable
        /// </summary>
        [CompareProperty("Antenna Connection", 6)]
        [DefaultValue(false)]
        public bool AntennaConnection
        {
            get
            {
                return this._antennaConnection;
            }

            set
            {
                this._antennaConnection = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Battery Capacity enable
        /// </summary>
        [CompareProperty("Battery Capacity", 7)]
        [DefaultValue(false)]
        public bool BatteryCapacity
        {
            get
            {
                return this._batteryCapacity;
            }

            set
            {
                this._batteryCapacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected VoiceAnnunciationUtilities.VoiceDataProgramInfo
        /// </summary>
        public VoiceDataProgramInfo SelfCheckVA
        {
            get
            {
                return this._selfCheckVA;
            }

            set
            {
                this._selfCheckVA = value;
            }
        }

        /// <summary>
        /// This method initializes the default values
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // This bypasses the setter's validation. "5" lies inside the accepted range of 1 to
            // 30.
            _periodicSelfCheckTimer = "5";
            _isSelfCheckEnabled = false;
        }

        /// <summary>
        /// Validation rule for periodic self check timer
        /// </summary>
        public void ValidatePeriodicSelfCheckTimer()
        {
            // With no personality model, nothing is checked and an existing error is not removed.
            if (CurrentPersonalityModel != null)
            {
                // The old error is cleared first so a corrected value does not keep a stale
                // message. Each branch below adds at most one error.
                RemoveError("PeriodicSelfCheckTimer");
                // An empty timer is an error only while self check is enabled.
                if (string.IsNullOrEmpty(this._periodicSelfCheckTimer) && this.IsSelfCheckEnabled)
                {
                    SetDataError("PeriodicSelfCheckTimer", string.Format(CultureInfo.CurrentCulture, Translate.Translate("PeriodicSelfCheckTimerErrMsg").ToString()), "PeriodicSelfCheckTimer");
                }
                else if (BRule.ValidateOnlyNumerics(this._periodicSelfCheckTimer) && this.IsSelfCheckEnabled)
                {
                    // This is reached only for numeric text while self check is enabled. The range
                    // 1 to 30 is inclusive: "0" and "31" fail, "1" and "30" pass.
                    double val = Convert.ToDouble(this._periodicSelfCheckTimer);
                    if (val < 1 || val > 30)
                    {
                        SetDataError("PeriodicSelfCheckTimer", string.Format(CultureInfo.CurrentCulture, Translate.Translate("PeriodicSelfCheckTimerErrMsg").ToString()), "PeriodicSelfCheckTimer");
                    }
                }
                else if (this.IsSelfCheckEnabled)
                {
                    SetDataError("PeriodicSelfCheckTimer", string.Format(CultureInfo.CurrentCulture, Translate.Translate("PeriodicSelfCheckTimerErrMsg").ToString()), "PeriodicSelfCheckTimer");
                }
            }
        }

        /// <summary>
        /// Overridden Business rule to validate fields.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // The base rules run first, then the timer check.
            ValidatePeriodicSelfCheckTimer();
        }
    }
}
