using Jalvelin.PersonalityComparer.ModelComparer;
using System;
using RPM2_Utilities;
using System.Linq;
using System.Yaml.Serialization;
using static RPM2_Utilities.Translator;

namespace RPM2_Model
{
    

    /// <summary>
    /// Tone-decode entry with four tones. Each tone is rounded to one decimal on set, and checked
    /// against a fixed range when a personality model is attached.
    /// </summary>
    public class Ct99DecodeModel : ChildDataElementModel
    {
        #region private variable
        private string _name;
        private bool _jalvelin;
        private double _toneA;
        private double _toneB;
        private double _toneC;
        private double _toneD;
        private const double MIN_TONE_VAL = 288.5;
        private const double MAX_TONE_VAL = 2468.21;

        #endregion

        #region constructor
        public Ct99DecodeModel()
        {
            ElementName = "Type 99 Decode";
        }
        #endregion

        #region properties

        [CompareProperty(DisplayName = "Name", Order = 1)]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        [CompareProperty(DisplayName = "Jalvelin", Order = 2)]
        public bool Jalvelin
        {
            get { return _jalvelin; }
            set
            {
                _jalvelin = value;
                // Tone D's range check depends on this flag, so it has to be rerun whenever the
                // flag changes.
                ValidateToneD();
                ValidateSystem();
            }
        }

        [CompareProperty(DisplayName = "Tone A", Order = 3)]
        [Field(FieldName = "Tone A", SupportedRadios = ErrorHandlingForRadios.AllRadios)]
        public double ToneA
        {
            get { return _toneA; }
            set
            {
                _toneA = value;
                // Stored values keep one decimal with halves rounded away from zero, so 1000.25
                // becomes 1000.3 and -0.05 becomes -0.1.
                _toneA = Math.Round(_toneA, 1, MidpointRounding.AwayFromZero);
                ValidateToneA();
                // Systems that use this tone set are revalidated after every tone change because
                // their tone-group check depends on these values.
                ValidateSystem();
            }
        }

        [CompareProperty(DisplayName = "Tone B", Order = 4)]
        [Field(FieldName = "Tone B", SupportedRadios = ErrorHandlingForRadios.AllRadios)]
        public double ToneB
        {
            get { return _toneB; }
            set
            {
                _toneB = value;
                _toneB = Math.Round(_toneB, 1, MidpointRounding.AwayFromZero);
                ValidateToneB();
                ValidateSystem();
            }
        }

        [CompareProperty(DisplayName = "Tone C", Order = 5)]
        [Field(FieldName = "Tone C", SupportedRadios = ErrorHandlingForRadios.AllRadios)]
        public double ToneC
        {
            get { return _toneC; }
            set
            {
                _toneC = value;
                _toneC = Math.Round(_toneC, 1, MidpointRounding.AwayFromZero);
                ValidateToneC();
                ValidateSystem();
            }
        }

        [CompareProperty(DisplayName = "ToneD", Order = 6)]
        [Field(FieldName = "Tone D", SupportedRadios = ErrorHandlingForRadios.AllRadios)]
        public double ToneD
        {
            get
            {
                return _toneD;
            }
            set
            {
                _toneD = value;
                _toneD = Math.Round(_toneD, 1, MidpointRounding.AwayFromZero);
                ValidateToneD();
                ValidateSystem();
            }
        }

        private void ValidateToneA()
        {
            ValidateTone("ToneA", _toneA);
        }

        private void ValidateTone(string propertyName, double propertyValue)
        {
            // Without an attached personality model, nothing is validated and existing errors are
            // left as they are.
            if (CurrentPersonalityModel != null)
            {
                propertyValue = Math.Round(propertyValue, 1, MidpointRounding.AwayFromZero);
                // The old error is cleared before rechecking so a corrected value leaves no stale
                // error, and a repeated failure adds a single new entry.
                RemoveError(propertyName);
               
                //Convert to string / back to double to validate 4 decimal point value
                string propertyValueString = BRule.ConvertDoubleToString(propertyValue);
                // The value is passed through BRule's string form limited to four decimals before
                // the range check. Only the local copy changes, so the stored tone keeps its
                // one-decimal value.
                propertyValue = BRule.ConvertToDouble(BRule.ConvertToDoubleWithDot(propertyValueString, 4));

                // Zero means an unused tone and is never flagged. Any other value must lie within
                // 288.5 to 2468.21 after rounding, so 288.46 rounds to 288.5 and passes while
                // 288.44 rounds to 288.4 and fails.
                if (propertyValue != 0 && !BRule.ValidateDoubleRange(propertyValue, MIN_TONE_VAL, MAX_TONE_VAL))
                {
                    SetDataError(propertyName,
                        string.Format(Translate.Translate("ToneValidRange").ToString()), propertyName);
                }
            }
        }

        private void ValidateToneB()
        {
            ValidateTone("ToneB", _toneB);
        }

        private void ValidateToneC()
        {
            ValidateTone("ToneC", _toneC);
        }

        private void ValidateToneD()
        {
            //Only reports a range error when the mode is Jalvelin
            if (CurrentPersonalityModel != null)
            {
                _toneD = Math.Round(_toneD, 1, MidpointRounding.AwayFromZero);
                RemoveError("ToneD");
              
                //Convert to string / back to double to validate 4 decimal point value
                string propertyValueString = BRule.ConvertDoubleToString(_toneD);
                // Unlike ValidateTone, this writes the normalised value back into the backing
                // field, so validating can itself change the stored Tone D.
                _toneD = BRule.ConvertToDouble(BRule.ConvertToDoubleWithDot(propertyValueString, 4));

                // Unlike Tone A to C, an out-of-range Tone D is flagged only while Jalvelin is
                // true. The error is cleared first either way, so turning Jalvelin off removes an
                // existing Tone D error.
                if (_toneD != 0 && !BRule.ValidateDoubleRange(_toneD, MIN_TONE_VAL, MAX_TONE_VAL) && _jalvelin)
                {
                    SetDataError("ToneD", string.Format(Translate.Translate("ToneValidRange").ToString()), "ToneD");
                }
            }
        }
        #endregion

        #region method

        public override string GetAdditionalString()
        {
            return " for " + _name;
        }

        private void ValidateSystem()
        {
            if (CurrentPersonalityModel != null)
            {
                // Only conventional systems whose ToneSet equals this entry's name with every
                // "Table" removed and the ends trimmed are revalidated. A null name throws here,
                // so Name must be set before any tone or the Jalvelin flag is set while a
                // personality model is attached.
                foreach (ConvSystemModel conventionalModel in CurrentPersonalityModel.GetSystems<ConvSystemModel>().Where(a => a.ToneSet == _name.Replace("Table", "").Trim()))
                {
                    conventionalModel.ValidateToneGroup();
                }
            }
        }
        #endregion

        #region public override methods

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // The backing field is set directly, so the default skips Tone D and system
            // validation.
            _jalvelin = true;
        }

        /// <summary>
        /// Called when properties effected by business rules.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateToneA();
            ValidateToneB();
            ValidateToneC();
            ValidateToneD();
        }
        /// <summary>
        /// Override as appropriate to handle node label generation.
        /// </summary>
        /// <returns>Name for the node in the UI tree.</returns>
        public override string GetParentName()
        {
            return ElementName;
        }
        #endregion
    }
}
