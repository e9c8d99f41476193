/*
 * Models one macro key step as a keystroke plus an activation mode, and validates the two as a
 * pair. The four recognized modes are PRESS, RELEASE, FOLLOW and PRESS & RELEASE. A blank
 * keystroke with a recognized mode flags Keystroke, and a non-blank keystroke other than ON
 * without one flags Activate. Setting a keystroke from blank to non-blank while no recognized mode
 * is set fills in "PRESS & RELEASE" first. Both the auto-fill and every check run only when
 * CurrentPersonalityModel is set and the validation field is true.
 */
using System.ComponentModel;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_Model
{
    public class MACROKeyModel : ChildDataElementModel
    {
        private string _macroNum;
        private KeyStroke _keystroke;
        private string _activate;
        /// <summary>
        /// Setting this to false turns off the auto-fill and both validators; errors already set
        /// are left as they are.
        /// </summary>
        public bool validation = true;
        public MACROKeyModel()
            : base()
        {
            this.ElementName = "MACRO Keys";
            SetDefaultValues();
        }

        /// <summary>
        /// Used here only by GetAdditionalString.
        /// </summary>
        public string MacroNum
        {
            get { return _macroNum; }
            set
            {
                _macroNum = value;
            }
        }

        [CompareProperty("Key Stroke", Order = 2)]
        [DefaultValue(KeyStroke.Blank)]
        [Field(FieldName = "Key Stroke", SupportedRadios = ErrorHandlingForRadios.XG100PBothBand)]
        public KeyStroke Keystroke
        {
            get { return _keystroke; }
            set
            {
                // Runs before the equality check and compares against the old keystroke. Example:
                // with activate " " and keystroke Blank, assigning a key sets activate to "PRESS &
                // RELEASE". The new keystroke then validates with no Activate error. Only
                // ValidateKeystroke runs, not ValidateActivate.
                if (CurrentPersonalityModel != null && validation)
                {
                    if (_activate != "PRESS" && _activate != "RELEASE" && _activate != "FOLLOW" && _activate != "PRESS & RELEASE")
                    {
                        if (_keystroke == KeyStroke.Blank && value != KeyStroke.Blank)
                        {
                            _activate = "PRESS & RELEASE";
                        }
                    }
                }
                // Assigning the current value skips validation entirely.
                if (_keystroke != value)
                {
                    _keystroke = value;
                    ValidateKeystroke();
                }
            }
        }

        [CompareProperty("Activate", Order = 3)]
        [DefaultValue(" ")]
        [Field(FieldName = "Activate", SupportedRadios = ErrorHandlingForRadios.XG100PBothBand)]
        public string Activate
        {
            get { return _activate; }

            set
            {
                // Assigning the current value skips validation. Assigning a new value does not
                // change the keystroke, even when the pair becomes inconsistent.
                if (_activate != value)
                {
                    _activate = value;
                    ValidateActivate();
                }
            }
        }

        public override void SetDefaultValues()
        {
            _keystroke = KeyStroke.Blank;
            // A single space is outside the four recognized modes, so a blank keystroke with this
            // activation passes both checks.
            _activate = " ";
        }
        
        public override string GetAdditionalString()
        {
            // MacroNum is appended as is; a null MacroNum yields " in ".
            return " in " + this.MacroNum;
        }

        public void ValidateKeystroke()
        {
            if (CurrentPersonalityModel != null && validation)
            {
                // Both keys are cleared, because either field's change can make or resolve an
                // error on the other.
                RemoveError("Activate");
                RemoveError("Keystroke");

                if (_keystroke == KeyStroke.Blank)
                {
                    if (_activate != "PRESS" && _activate != "RELEASE" && _activate != "FOLLOW" && _activate != "PRESS & RELEASE")
                    {
                        RemoveError("Activate");
                        RemoveError("Keystroke");
                    }
                }

                // Blank keystroke with a recognized mode: the error goes on Keystroke, not on
                // Activate.
                if (_keystroke == KeyStroke.Blank)
                {
                    if (_activate == "PRESS" || _activate == "RELEASE" || _activate == "FOLLOW" || _activate == "PRESS & RELEASE")
                    {
                        SetDataError("Keystroke", string.Format(Translate.Translate("KeystrokeErrMsg").ToString()), "combkeystroke");
                    }
                }

                // ON is exempt: ON with any activation never raises an error here. Example:
                // keystroke ON with " " passes, while any other non-blank key with " " flags
                // Activate.
                if (_keystroke != KeyStroke.ON && _activate != "PRESS" && _activate != "RELEASE" && _activate != "FOLLOW" && _activate != "PRESS & RELEASE")
                {
                    if (_keystroke != KeyStroke.Blank)
                    {
                        SetDataError("Activate", string.Format(Translate.Translate("ActivateErrMsg").ToString()), "combActivate");
                    }
                }
            }
        }
        public void ValidateActivate()
        {
            // Gives the same result as ValidateKeystroke for the same pair. Both clear both keys,
            // so the errors reflect only the current keystroke and activation.
            if (CurrentPersonalityModel != null && validation)
            {
                RemoveError("Activate");
                RemoveError("Keystroke");

                if (_keystroke == KeyStroke.Blank)
                {
                    if (_activate != "PRESS" && _activate != "RELEASE" && _activate != "FOLLOW" && _activate != "PRESS & RELEASE")
                    {
                        RemoveError("Activate");
                        RemoveError("Keystroke");
                    }
                    else
                    {
                        if (_activate == "PRESS" || _activate == "RELEASE" || _activate == "FOLLOW" || _activate == "PRESS & RELEASE")
                        {
                            SetDataError("Keystroke", string.Format(Translate.Translate("KeystrokeErrMsg").ToString()), "combkeystroke");
                        }
                    }
                }

                if (_keystroke != KeyStroke.ON && _activate != "PRESS" && _activate != "RELEASE" && _activate != "FOLLOW" && _activate != "PRESS & RELEASE")
                {
                    if (_keystroke != KeyStroke.Blank)
                    {
                        SetDataError("Activate", string.Format(Translate.Translate("ActivateErrMsg").ToString()), "combActivate");
                    }
                }
            }
        }

        public override void RunBusinessRule()
        {
            // Both validators run after the base rules. Each clears both error keys, so the errors
            // left are those from ValidateActivate, which match ValidateKeystroke's.
            base.RunBusinessRule();
            ValidateKeystroke();
            ValidateActivate();
        }
    }
}
