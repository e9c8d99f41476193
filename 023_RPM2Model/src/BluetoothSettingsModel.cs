/*
 * Holds a radio's Bluetooth options and reports a missing friendly name as a data error on the
 * "FriendlyName" field. The friendly-name check runs from the FriendlyName and BluetoothAllowed
 * setters, from RunBusinessRule and from ActionOnRadioChange. It reads a flag that
 * SetDefaultValues and ActionOnRadioChange derive from the active radio type. The check does
 * nothing while CurrentPersonalityModel is null, so errors only appear once a personality model is
 * attached.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;

namespace RPM2_Model
{
    public class BluetoothSettingsModel : OptionsBase
    {
        #region Private Variables

        private bool _bluetoothAllowed;
        private bool _bluetoothEnable;
        private string _friendlyName;
        /// <summary>
        /// When true, an empty friendly name is flagged even when Bluetooth is not allowed; it is
        /// true only for the three radio IDs tested in ActionOnRadioChange and SetDefaultValues.
        /// </summary>
        private bool _displayErrorWithoutBluetooth;
        private bool _mitmRequired;
        private bool _pairedLEDEnabled;

        #endregion Private Variables

        #region Constructor
     
        public BluetoothSettingsModel()
        {
            ElementName = "Bluetooth Settings";
            // Runs during construction; if CurrentPersonalityModel is still null here, the
            // radio-type checks are skipped and the error flag starts false.
            SetDefaultValues();
        }

        #endregion Constructor

        #region Overriding Methods
        /// <summary>
        /// This method is called when radio is changed.
        /// </summary>   
        public override void ActionOnRadioChange()
        {
            // The flag is recomputed before validating because it decides whether an empty name is
            // an error when Bluetooth is not allowed; without the revalidation, an error decided
            // for the previous radio type would remain.
            if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx500_7000Tetra) ||
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx500GoldV17T) ||
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx500GoldS125Tetra)) {
                _displayErrorWithoutBluetooth = true;
            } else {
                _displayErrorWithoutBluetooth = false;
            }
            ValidateFriendlyName();
        }

        public override void SetDefaultValues()
        {
            _bluetoothAllowed = true;
            _bluetoothEnable = false;
            // Both the personality model and its synopsis must exist before the active radio ID
            // can be read; otherwise the flag falls back to false.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null)
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx500_7000Tetra) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx500GoldS125Tetra) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx500GoldV17T) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx500_7000)) {
                    _bluetoothEnable = false;
                }                
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx500_7000Tetra) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx500GoldV17T) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx500GoldS125Tetra))
                {
                    _displayErrorWithoutBluetooth = true;
                }
                else
                {
                    _displayErrorWithoutBluetooth = false;
                }
            }
            else
            {
                _displayErrorWithoutBluetooth = false;
            }
            // The default name comes from the translation lookup, so it follows the current
            // language rather than the DefaultValue attribute text.
            _friendlyName = string.Format(Translate.Translate("MYRADIO").ToString());
            _pairedLEDEnabled = false;
        }
        #endregion Overriding Methods

        #region Public Properties

        [CompareProperty("Bluetooth Allowed", 1, false, "")]
        public bool BluetoothAllowed
        {
            get
            {
                return _bluetoothAllowed;
            }

            set
            {
                // Validation runs only on an actual change, so assigning the same value leaves any
                // existing error untouched.
                if(_bluetoothAllowed!=value)
                {
                    _bluetoothAllowed = value;
                    ValidateFriendlyName();
                }
            }
        }

        [CompareProperty("Bluetooth Enable", 2)]
        public bool BluetoothEnable
        {
            get { return _bluetoothEnable; }
            set
            {
                _bluetoothEnable = value;
            }
        }

        [CompareProperty("MITM Protection Required", 4)]
        public bool MITMProtectionReq
        {
            get
            {
                return _mitmRequired;
            }

            set
            {
                _mitmRequired = value;
            }
        }

        [CompareProperty("Friendly Name", 3)]
        [Field(FieldName = "FriendlyName", SupportedRadios = ErrorHandlingForRadios.all)]
        [DefaultValue("MY RADIO")]
        public string FriendlyName
        {
            get { return _friendlyName; }
            // Unlike BluetoothAllowed, every assignment revalidates, even when the value is
            // unchanged.
            set
            {
                _friendlyName = value;
                ValidateFriendlyName();
            }
        }

        [CompareProperty("Paired LED Enable", 5)]
        public bool BluetoothPairedLED
        {
            get
            {
                return _pairedLEDEnabled;
            }

            set
            {
                _pairedLEDEnabled = value;
            }
        }

        #endregion Public Properties

        #region Private Methods
        private void ValidateFriendlyName()
        {
            if (CurrentPersonalityModel != null)
            {
                // The old error is cleared first, so a name that became valid, or a rule that no
                // longer applies, leaves no stale error behind.
                RemoveError("FriendlyName");

                if (string.IsNullOrEmpty(_friendlyName))
                {
                    // The condition reduces to allowed or flag. For example, with Bluetooth not
                    // allowed, an empty name raises the error on Apx500GoldV17T but not on
                    // Apx500_7000, which is not in the flag's list.
                    if (_bluetoothAllowed || (!_bluetoothAllowed && _displayErrorWithoutBluetooth)
                        )// Raise the error also when bluetooth Allowed is false.
                    {
                        SetDataError("FriendlyName", string.Format(Translate.Translate("FriendlyNameErrMsg").ToString()), "txtFriendlyName");
                    }
                }
            }
        }

        #endregion Private Methods

        

        #region Public Method
        /// <summary>
        /// This method validates the settings associated with the model.
        /// </summary>
        public override void RunBusinessRule()
        {
            // Only the friendly name has a rule; the other settings are stored without checks.
            ValidateFriendlyName();
           
        }
        #endregion Public Method
    }
}
