/*
 * Holds the analog vehicular repeater and ignition options of a personality. Its attributes drive
 * property comparison, default values and which radios support a field. The constructor names the
 * element and loads defaults by writing the backing fields directly, so no validation runs at
 * construction. Only the repeater volume is checked. Its setter and RunBusinessRule both call
 * ValidateRepeaterVolume, which records or clears a data error keyed "RepeaterVolume" rather than
 * rejecting the value. That check does nothing until CurrentPersonalityModel is set.
 */
using System;
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_Model
{
    /// <summary>
    /// Class for Analog Vehicular Options
    /// </summary>
    public class AnalogVehicularOptionsModel : OptionsBase
    {
        #region Private Data Members
        private string _vrMethod;
        private string _repeaterVolume;
        private bool _portablePriority;
        private bool _emergencyTrasmit;
        private bool _normalTrasmit;
        private bool _siren;
        private bool _externalAlarm;
        #endregion

        #region Ctor
        /// <summary>
        /// default  constructor
        /// </summary>
        public AnalogVehicularOptionsModel()
        {
            ElementName = "Analog Vehicular Repeater / Ignition Options";
            // Defaults go straight into the fields, so the default volume "8" is not validated
            // here; RunBusinessRule covers it once a personality model exists.
            SetDefaultValues();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Sets or gets Storing the values for Vehicular Repeater Method
        /// </summary>
        [CompareProperty("Vehicular Repeater Method ", 1)]
        [DefaultValue("Keypad Only")]
        public string VRMethod
        {
            get
            {
                return _vrMethod;
            }
            set
            {
                _vrMethod = value;
            }
        }

        /// <summary>
        /// Sets or gets Storing the values for Repeater Volume
        /// </summary>
        [CompareProperty("Repeater Volume", 2)]
        [DefaultValue("8")]
		[Field(FieldName = "Repeater Volume",SupportedRadios = ErrorHandlingForRadios.SUPPORTED_RADIO_XL200 | ErrorHandlingForRadios.SUPPORTED_RADIO_XL200M | ErrorHandlingForRadios.SUPPORTED_RADIO_MPA | ErrorHandlingForRadios.SUPPORTED_RADIO_XG100)]
        public string RepeaterVolume
        {
            get
            {
                return _repeaterVolume;
            }
            set
            {
                // The value is stored before validation, so an out-of-range or non-numeric entry
                // is kept and only flagged with an error, never refused.
                _repeaterVolume = value;
                ValidateRepeaterVolume();
            }
        }

        /// <summary>
        /// Sets or gets Storing the values for Portable priority
        /// </summary>
        [CompareProperty("Portable Piority", 3)]
        [DefaultValue(false)]
        public bool PortablePriority
        {
            get
            {
                return _portablePriority;
            }
            set
            {
                _portablePriority = value;
            }
        }

        /// <summary>
        /// Sets or gets Storing the values for Emergency Transmit
        /// </summary>
        [CompareProperty("Emergency Transmit", 4)]
        [DefaultValue(false)]
        public bool EmergencyTransmit
        {
            get
            {
                return _emergencyTrasmit;
            }
            set
            {
                _emergencyTrasmit = value;
            }
        }

        /// <summary>
        /// Sets or gets Storing the values for Normal Transmit
        /// </summary>
        [CompareProperty("Normal Transmit", 5)]
        [DefaultValue(false)]
        public bool NormalTransmit
        {
            get
            {
                return _normalTrasmit;
            }
            set
            {
                _normalTrasmit = value;
            }
        }

        /// <summary>
        /// Sets or gets Storing the values for Siren
        /// </summary>
        [CompareProperty("Siren", 6)]
        [DefaultValue(false)]
        public bool Siren
        {
            get
            {
                return _siren;
            }
            set
            {
                _siren = value;
            }
        }

        /// <summary>
        /// Sets or gets Storing the values for External Alarm
        /// </summary>
        [CompareProperty("External Alarm", 7)]
        [DefaultValue(false)]
        public bool ExternalAlarm
        {
            get
            {
                return _externalAlarm;
            }
            set
            {
                _externalAlarm = value;
            }
        }

        #endregion

        #region Properties with Validation
        /// <summary>
        /// code to validate Repeater Volume
        /// </summary>
        private void ValidateRepeaterVolume()
        {
            // Without a personality model the check is skipped entirely, and any error set earlier
            // stays in place.
            if (CurrentPersonalityModel != null)
            {
                // Clearing first lets a corrected value drop its old error; each failing branch
                // below then sets the same message, tied to the txtRepeaterVolume control.
                RemoveError("RepeaterVolume");
                if (!String.IsNullOrEmpty(_repeaterVolume))
                {
                    // Text that fails the numeric check, such as "abc", goes to the else branch
                    // and is flagged without ever being converted.
                    if (BRule.ValidateOnlyNumerics(_repeaterVolume))
                    {
                        // Conversion is reached only for text the numeric check accepted.
                        double repeatervolume = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_repeaterVolume));
                        // The accepted range is 0 to 40 inclusive: "8" gives 8.0 and passes, "40"
                        // passes, and "41" gives 41.0 and is flagged.
                        if (repeatervolume < 0 || repeatervolume > 40)
                        {
                            SetDataError("RepeaterVolume", String.Format(Translate.Translate("AnalogRptrVolRange").ToString()), "txtRepeaterVolume");
                        }
                    }
                    else
                    {
                        SetDataError("RepeaterVolume", String.Format(Translate.Translate("AnalogRptrVolRange").ToString()), "txtRepeaterVolume");
                    }
                }
                else
                {
                    // A null or empty value counts as out of range and gets the same error.
                    SetDataError("RepeaterVolume", String.Format(Translate.Translate("AnalogRptrVolRange").ToString()), "txtRepeaterVolume");
                }
            }
        }

        /// <summary>
        /// business logic 
        /// </summary>
        public override void RunBusinessRule()
        {
            // Re-checks the stored volume, so values set before a personality model was available
            // are validated now.
            ValidateRepeaterVolume();
        }
        #endregion

        #region Default values
        /// <summary>
        /// Sets default values
        /// </summary>
        public override void SetDefaultValues()
        {
            // The VRMethod default is taken from the translated "KeyPadOnly" text, so it depends
            // on the active translation.
            _vrMethod = Translate.Translate("KeyPadOnly").ToString();
            _repeaterVolume = "8";
        }
        #endregion
    }
}
