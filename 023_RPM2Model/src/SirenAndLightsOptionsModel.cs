/*
 * Holds the shared siren-and-lights settings: a time-out value and the list of entries.
 * AssignReferenceOnID links each entry back to this object and to the current personality, then
 * has the entry validate itself. The time-out is checked in its setter and again in
 * RunBusinessRule.
 */
using static RPM2_Utilities.Translator;
using RPM2_Utilities;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using System;

namespace RPM2_Model
{
    public class SirenAndLightsOptionsModel : OptionsBase
    {
        /// <summary>
        /// Time-out is kept as text; it is valid as a number from 1 to 127, and the default is "8".
        /// </summary>
        private string _timeOut;
        private ObservableCollection<ChildDataElementModel> _sirenAndLightList;
        

        [CompareProperty("TimeOut", 2, false, "", "", false)]
        [DefaultValue(@"8")]
        [Field(FieldName = @"Time Out", SupportedRadios = ErrorHandlingForRadios.ASTRO25APX | ErrorHandlingForRadios.ASTRO25VHF |
                                                        ErrorHandlingForRadios.ASTRO25UHF | ErrorHandlingForRadios.ASTRO25UHFR2 |
                                                        ErrorHandlingForRadios.ASTRO25VHFSMARTNETCNV |
                                                        ErrorHandlingForRadios.ASTRO25UHFSMARTNETCNV |
                                                        ErrorHandlingForRadios.ASTRO25VHFSMARTNET |
                                                        ErrorHandlingForRadios.ASTRO25UHFR1 |
                                                        ErrorHandlingForRadios.ASTRO25UHFSMARTNET | ErrorHandlingForRadios.XG75)]
        
        public string TimeOut
        {
            get
            {
                return _timeOut;
            }
            set
            {
                _timeOut = value;
                ValidateTimeOut();
            }
        }

        [CompareProperty("Siren And Lights Options", 1, false, "", "Function", false)]
        public ObservableCollection<ChildDataElementModel> SirenAndLightList
        {
            get
            {
                // Created on first read, so callers never get null, even after the setter was
                // given null.
                if (_sirenAndLightList == null)
                {
                    _sirenAndLightList = new ObservableCollection<ChildDataElementModel>();
                }

                return _sirenAndLightList;
            }
            set
            {

                _sirenAndLightList = value;
            }
        }

        public SirenAndLightsOptionsModel() : base()
        {
            ElementName = "Siren And Lights Options";
            SetDefaultValues();
        }

        public override void SetDefaultValues()
        {
            // The field is written directly, so no validation runs. The list is replaced by a new
            // empty collection, which discards any entries.
            _timeOut = @"8";
            _sirenAndLightList = new ObservableCollection<ChildDataElementModel>();
        }

        public override void AssignReferenceOnID()
        {
            // Order matters here. Each child needs CurrentPersonalityModel and ParentModel before
            // RunBusinessRule, because its checks do nothing without the personality model and the
            // siren check looks up the child's index in this list.
            foreach (ChildDataElementModel item in SirenAndLightList)
            {
                item.CurrentPersonalityModel = CurrentPersonalityModel;
                item.ParentModel = this;
                item.AssignReferenceOnID();
                item.RunBusinessRule();
            }
        }

        private void ValidateTimeOut()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("TimeOut");

                // A null or empty time-out is an error, raised in the else branch. A numeric value
                // goes through culture conversion and the range test: "8" passes, while "0" or
                // "128" fails.
                if (!string.IsNullOrEmpty(_timeOut))
                {
                    if (BRule.ValidateOnlyNumerics(_timeOut))
                    {
                        // Read as a double so a large number, for example "40000", still reaches
                        // the range check.
                        double intTimeOut = Convert.ToDouble(Translator.Translate.ConvertvaluetolocalCulture(_timeOut));

                        if (intTimeOut < 1 || intTimeOut > 127)
                        {
                            SetDataError("TimeOut", Translator.Translate.Translate("TimeOut_ValidRange").ToString(), "txtTimeOut");
                            return;
                        }
                    }
                }
                else
                {
                    SetDataError("TimeOut", Translator.Translate.Translate("TimeOut_ValidRange").ToString(), "txtTimeOut");
                    return;
                }
            }
        }

        /// <summary>
        /// Only the time-out is checked here; the entries are validated through
        /// AssignReferenceOnID.
        /// </summary>
        public override void RunBusinessRule()
        {
            ValidateTimeOut();
        }
    }
}
