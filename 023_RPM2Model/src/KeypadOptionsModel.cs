/*
 * Stores seven on/off keypad and hookswitch settings with no validation or cross-checks. The
 * constructor applies defaults that match each property's DefaultValue attribute.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_Model
{
    public class KeypadOptionsModel : OptionsBase
    {
        #region Properties
        private bool _isRampwrapChecked;
        [CompareProperty("Ramp Wrap", 1)]
        [DefaultValue(false)]
        public bool IsRampwrapChecked
        {
            get { return _isRampwrapChecked; }
            set { _isRampwrapChecked = value; }
        }

        private bool _isIndividualChecked;
        [CompareProperty("Individual Keypad", 2)]
        [DefaultValue(true)]
        public bool IsIndividualChecked
        {
            get { return _isIndividualChecked; }
            set { _isIndividualChecked = value; }
        }
        
        /// <summary>
        /// Of the three hookswitch flags, only Disable Scan defaults to true.
        /// </summary>
        private bool _isHookswitchDisableScanChecked;
        [CompareProperty("Hookswitch Disable Scan", 4)]
        [DefaultValue(true)]
        public bool IsHookswitchDisableScanChecked
        {
            get { return _isHookswitchDisableScanChecked; }
            set { _isHookswitchDisableScanChecked = value; }
        }
        private bool _isHookswitchDisableCGChecked;
        [CompareProperty("Hookswitch Disable CG", 5)]
        [DefaultValue(false)]
        public bool IsHookswitchDisableCGChecked
        {
            get { return _isHookswitchDisableCGChecked; }
            set { _isHookswitchDisableCGChecked = value; }
        }
        private bool _isHookswitchDisableType99Checked;
        [CompareProperty("Hookswitch Disable Type 99 ", 6)]
        [DefaultValue(false)]
        public bool IsHookswitchDisableType99Checked
        {
            get { return _isHookswitchDisableType99Checked; }
            set { _isHookswitchDisableType99Checked = value; }
        }

        private bool _isRemoveType99MonitorKeyChecked;
        [CompareProperty("Remove Type 99 From Monitor key", 7)]
        [DefaultValue(false)]
        public bool IsRemoveType99MonitorKeyChecked
        {
            get { return _isRemoveType99MonitorKeyChecked; }
            set { _isRemoveType99MonitorKeyChecked = value; }
        }

        private bool _isPhonekeypadChecked;       
        /// <summary>
        /// The CompareProperty numbers run from 1 to 7 across these properties, and Phone Keypad
        /// holds 3 even though it is declared last.
        /// </summary>
        [CompareProperty("Phone Keypad", 3)]
        [DefaultValue(true)]
        public bool IsPhonekeypadChecked
        {
            get { return _isPhonekeypadChecked; }
            set { _isPhonekeypadChecked = value; }
        }
        #endregion

        /// <summary>
        /// Defaults are applied at construction, so a new instance already has the attribute values
        /// without a separate call.
        /// </summary>
        public KeypadOptionsModel()
        {
            ElementName = "Keypad Options";
            SetDefaultValues();
        }

        /// <summary>
        /// Resets all seven flags: individual keypad, hookswitch disable scan and phone keypad are
        /// on, and the other four are off.
        /// </summary>
        public override void SetDefaultValues()
        {
            _isRampwrapChecked = false;
            _isIndividualChecked = true;
            _isHookswitchDisableScanChecked = true;
            _isPhonekeypadChecked = true;
            _isHookswitchDisableCGChecked = false;
            _isHookswitchDisableType99Checked = false;
            _isRemoveType99MonitorKeyChecked = false;
        }
    }
}
