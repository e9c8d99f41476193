/*
 * Holds one siren-and-lights entry: a function name, a siren choice, a mode, nine light flags and
 * a cancel flag. The Function, FunctionTemp and Siren setters each run their own check at once,
 * and RunBusinessRule runs all three together. Every check does nothing until
 * CurrentPersonalityModel is set. The siren check reads this entry's position in the
 * SirenAndLightList of its parent SirenAndLightsOptionsModel, so the parent must be assigned
 * before it runs. Each check clears the property's old error before deciding whether to raise a
 * new one.
 */
using static RPM2_Utilities.Translator;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Yaml.Serialization;
using System.ComponentModel;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;


namespace RPM2_Model
{
    public class SirenAndLightsModel : ChildDataElementModel
    {
        private string _function;
        /// <summary>
        /// Backing field for FunctionTemp, which carries the same "Function" field name as Function
        /// but is checked under its own error key.
        /// </summary>
        private string _functionTemp;
        /// <summary>
        /// Backing field for Siren; "Wail" and "Yelp" are rejected only for entries past the first
        /// two in the parent list.
        /// </summary>
        private string _siren;
        private string _mode;
        private bool _light1;
        private bool _light2;
        private bool _light3;
        private bool _light4;
        private bool _light5;
        private bool _light6;
        private bool _light7;
        private bool _light8;
        private bool _light9;
        private bool _cancel;
        private string _functionXG75M;

        [CompareProperty("Function", 1, false, "", "", false)]
        [DefaultValue("")]
        [Field(FieldName = @"Function", SupportedRadios = ErrorHandlingForRadios.ASTRO25APX |
                                                   ErrorHandlingForRadios.ASTRO25VHF |
                                                   ErrorHandlingForRadios.ASTRO25UHF |
                                                   ErrorHandlingForRadios.ASTRO25UHFR2 |
                                                   ErrorHandlingForRadios.ASTRO25VHFSMARTNETCNV |
                                                   ErrorHandlingForRadios.ASTRO25UHFSMARTNETCNV |
                                                   ErrorHandlingForRadios.ASTRO25VHFSMARTNET |
                                                   ErrorHandlingForRadios.ASTRO25UHFR1 |
                                                   ErrorHandlingForRadios.ASTRO25UHFSMARTNET
                                                  )]
        public string Function
        {
            get
            {
                return _function;
            }
            set
            {
                _function = value;
                // Checking in the setter keeps the error list current on every edit, not only when
                // RunBusinessRule runs.
                ValidateFunction();
            }
        }

        /// <summary>
        /// Shares the field name "Function" with the Function property but lists a single radio
        /// flag, and is validated separately under the "FunctionTemp" key.
        /// </summary>
        [DefaultValue("")]
        [Field(FieldName = @"Function", SupportedRadios = ErrorHandlingForRadios.XG75)]
        public string FunctionTemp
        {
            get
            {
                return _functionTemp;
            }
            set
            {
                _functionTemp = value;
                ValidateFunctionTemp();
            }
        }

        [CompareProperty("Siren", 12, false, "", "", false)]
        [DefaultValue(@"Disable")]
        [Field(FieldName = @"Siren", SupportedRadios = ErrorHandlingForRadios.XG75)]
        public string Siren
        {
            get
            {
                return _siren;
            }
            set
            {
                _siren = value;
                // Once a personality model is present, ParentModel must be a
                // SirenAndLightsOptionsModel, because the check looks up this entry's index there.
                ValidateSirenName();
            }
        }

        /// <summary>
        /// Mode, the light flags and Cancel store their values with no validation.
        /// </summary>
        [CompareProperty("Mode", 13, false, "", "", false)]
        [DefaultValue(@"Toggle")]
        public string Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;

            }
        }

        [CompareProperty("Light1", 2, false, "", "", false)]
        [DefaultValue(false)]
        public bool Light1
        {
            get
            {
                return _light1;
            }
            set
            {
                _light1 = value;

            }
        }

        [CompareProperty("Light2", 3, false, "", "", false)]
        [DefaultValue(false)]
        public bool Light2
        {
            get
            {
                return _light2;
            }
            set
            {
                _light2 = value;

            }
        }
        [CompareProperty("Light3", 4, false, "", "", false)]
        [DefaultValue(false)]
        public bool Light3
        {
            get
            {
                return _light3;
            }
            set
            {
                _light3 = value;

            }
        }

        [CompareProperty("Light4", 5, false, "", "", false)]
        [DefaultValue(false)]
        public bool Light4
        {
            get
            {
                return _light4;
            }
            set
            {
                _light4 = value;

            }
        }

        [CompareProperty("Light5", 6, false, "", "", false)]
        [DefaultValue(false)]
        public bool Light5
        {
            get
            {
                return _light5;
            }
            set
            {
                _light5 = value;

            }
        }

        [CompareProperty("Light6", 7, false, "", "", false)]
        [DefaultValue(false)]
        public bool Light6
        {
            get
            {
                return _light6;
            }
            set
            {
                _light6 = value;

            }
        }

        [CompareProperty("Light7", 8, false, "", "", false)]
        [DefaultValue(false)]
        public bool Light7
        {
            get
            {
                return _light7;
            }
            set
            {
                _light7 = value;

            }
        }

        [CompareProperty("Light8", 9, false, "", "", false)]
        [DefaultValue(false)]
        public bool Light8
        {
            get
            {
                return _light8;
            }
            set
            {
                _light8 = value;

            }
        }

        [CompareProperty("Light9 ", 10, false, "", "", false)]
        [DefaultValue(false)]
        public bool Light9
        {
            get
            {
                return _light9;
            }
            set
            {
                _light9 = value;

            }
        }

        [CompareProperty("Cancel", 11, false, "", "", false)]
        [DefaultValue(false)]
        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;

            }
        }

        [DefaultValue("")]
        public string FunctionXG75M
        {
            get
            {
                return _functionXG75M;
            }
            set
            {
                _functionXG75M = value;

            }
        }

        public SirenAndLightsModel() : base()
        {
            ElementName = "Siren And Lights Options";
            // SetDefaultValues writes fields directly, so no validation runs while the object is
            // being built.
            SetDefaultValues();
        }

        /// <summary>
        /// Writes backing fields, not properties, so the setters' checks are skipped; FunctionTemp
        /// and the light flags are left as they are.
        /// </summary>
        public override void SetDefaultValues()
        {
            _siren = "Disable";
            _mode = "Toggle";
            _function = null;
        }

        /// <summary>
        /// Repeats the three checks the setters perform. Each one clears its own error key first,
        /// so calling this again does not pile up errors.
        /// </summary>
        public override void RunBusinessRule()
        {
            ValidateFunction();
            ValidateFunctionTemp();
            ValidateSirenName();
        }

        public void ValidateFunction()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Function");
                // Only an empty string is flagged; a null Function, which is the default, raises
                // no error.
                if (_function == string.Empty)
                    SetDataError("Function", Translator.Translate.Translate("FunctionEmptyErr").ToString(), "Function");
            }
        }
        public void ValidateSirenName()
        {
            if (CurrentPersonalityModel != null)
            {
                // Copies the parent's SirenAndLightList so this entry's position can be found with
                // IndexOf.
                List<SirenAndLightsModel> sirenLightModel =
                                                                            (ParentModel as SirenAndLightsOptionsModel).SirenAndLightList.Cast<SirenAndLightsModel>().ToList();
                
                // Entries at index 0 and 1 skip the siren check, so the first two entries may hold
                // any siren value. For example, the third entry (index 2) set to "Yelp" gets an
                // error, while the second entry set to "Yelp" does not. An entry missing from the
                // list (index -1) is also checked.
                if (sirenLightModel.IndexOf(this) != 1 && sirenLightModel.IndexOf(this) != 0)
                {
                    ValidateSirenNameAgainstMobileType();
                }
            }
        }

        /// <summary>
        /// Clears the Siren error, then raises one for an exact "Wail" or "Yelp". Each has its own
        /// translated message, formatted with the siren name and tied to the SirenAndLightsGrid
        /// control. Any other value, such as "Disable", leaves no error.
        /// </summary>
        private void ValidateSirenNameAgainstMobileType()
        {
            
                RemoveError("Siren");

                if (Siren == "Wail")
                    SetDataError("Siren", string.Format(Translator.Translate.Translate("WailErr").ToString(), "Wail"), "SirenAndLightsGrid", ErrorHandlingForRadios.XG75);
                else if (Siren == "Yelp")
                    SetDataError("Siren", string.Format(Translator.Translate.Translate("YelpErr").ToString(), "Yelp"), "SirenAndLightsGrid", ErrorHandlingForRadios.XG75);

            
        }
        /// <summary>
        /// Text appended for this entry. For example, FunctionTemp "Horn" gives " for Horn", and a
        /// null FunctionTemp gives " for ".
        /// </summary>
        public override string GetAdditionalString()
        {
            return " for " + FunctionTemp;
        }
        /// <summary>
        /// Asks the personality model to refresh this entry's error details, passing null as the
        /// second argument; nothing happens without a personality model.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        public void ValidateFunctionTemp()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("FunctionTemp");
                // Same rule as ValidateFunction, applied to FunctionTemp with its own error key
                // and control: only the empty string is an error, and null is not.
                if (_functionTemp == string.Empty)
                    SetDataError("FunctionTemp", Translator.Translate.Translate("FunctionEmptyErr").ToString(), "FunctionTemp");
            }
        }
    }
}
