/*
 * Holds an AC option string and five setting strings (CW min, CW max, AIFSN, TXOP limit, ACM),
 * using "Default" as the placeholder value. Each setting's setter normalizes its input, stores it
 * and then calls ValidateACOption, which acts only once the model is attached to a personality.
 * RunBusinessRule repeats the same five checks over the stored fields. SetDefaultValues writes the
 * fields directly, so defaults go in without validation. The setters read IsDefaultWMMOptions, so
 * it must be set before the values it should affect.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.ComponentModel;

namespace RPM2_Model
{
    public class WMMOptionsModel : ChildDataElementModel
    {
        #region Fields      
        /// <summary>
        /// Plain text with no default substitution or validation, unlike the five settings below.
        /// </summary>
        string _acOption;
        string _cwMin;
        string _cwMax;
        string _aifsn;
        string _txOpLimit;
        string _acm;
        private bool _isDefaultWMMOptions;
        bool _validationFlag;
        #endregion

        #region Constructor
        public WMMOptionsModel()
        {
            ElementName = "Wireless LAN Configuration";
            // The constructor runs SetDefaultValues, so a new instance starts with the five
            // settings at "Default" and the AC option empty.
            SetDefaultValues();
        }
        #endregion

        #region Properties

        [CompareProperty("AC Option", 1, false, "", "", false)]
        [DefaultValue("")]
        public string AcOption
        {
            get
            {
                return _acOption;
            }
            set
            {
                _acOption = value;
            }
        }

        [CompareProperty("CW Min", 2, false, "", "", false)]
        [DefaultValue("Default")]
        [Field(FieldName = "CwMin", SupportedRadios = (ErrorHandlingForRadios)63488)]
        public string CwMin
        {
            get
            {
                return _cwMin;
            }
            set
            {
                // An empty value becomes "Default" only when the instance is not yet attached to a
                // personality (CurrentPersonalityModel null) and is flagged as default options.
                // Otherwise the empty string is kept, and ValidateACOption reports it if the model
                // is attached while a personality is opening.
                if (value == string.Empty && CurrentPersonalityModel == null && IsDefaultWMMOptions)
                {
                    value = "Default";
                }
                _cwMin = value;
                // Validation runs after the store so the error state reflects the value actually
                // kept, including a substituted "Default".
                ValidateACOption("CwMin", _cwMin, Translate.Translate("CwMinErrMsg").ToString());
            }
        }

        [CompareProperty("CW Max", 3, false, "", "", false)]
        [DefaultValue("Default")]
        [Field(FieldName = "CwMax", SupportedRadios = (ErrorHandlingForRadios)63488)]
        public string CwMax
        {
            get
            {
                return _cwMax;
            }
            set
            {
                if (value == string.Empty && CurrentPersonalityModel == null && IsDefaultWMMOptions)
                {
                    value = "Default";
                }
                _cwMax = value;
                ValidateACOption("CwMax", _cwMax, Translate.Translate("CwMaxErrMsg").ToString());
            }
        }

        [CompareProperty("AIFSN", 4, false, "", "", false)]
        [DefaultValue("Default")]
        [Field(FieldName = "Aifsn", SupportedRadios = (ErrorHandlingForRadios)63488)]
        public string Aifsn
        {
            get
            {
                return _aifsn;
            }
            set
            {
                // Same empty-to-"Default" rule as CwMin.
                if (value == string.Empty && CurrentPersonalityModel == null && IsDefaultWMMOptions)
                {
                    value = "Default";
                }
                else if (value == "1" && !IsDefaultWMMOptions)
                {
                    value = string.Empty;
                }
                _aifsn = value;
                ValidateACOption("Aifsn", _aifsn, Translate.Translate("AifsnErrMsg").ToString());
            }
        }

        [CompareProperty("TXOP Limit", 5, false, "", "", false)]
        [DefaultValue("Default")]
        [Field(FieldName = "TxOpLimit", SupportedRadios = (ErrorHandlingForRadios)63488)]
        public string TxOpLimit
        {
            get
            {
                return _txOpLimit;
            }
            set
            {
                if (value == string.Empty && CurrentPersonalityModel == null && IsDefaultWMMOptions)
                {
                    value = "Default";
                }
                else if (value == "108") 
                {
                    value = "188";
                }
                _txOpLimit = value;
                ValidateACOption("TxOpLimit", _txOpLimit, Translate.Translate("TxopErrMsg").ToString());
            }
        }

        [CompareProperty("ACM", 6, false, "", "", false)]
        [DefaultValue("Default")]
        [Field(FieldName = "Acm", SupportedRadios = (ErrorHandlingForRadios)63488)]
        public string Acm
        {
            get
            {
                return _acm;
            }
            set
            {
                if (value == string.Empty && CurrentPersonalityModel == null && IsDefaultWMMOptions)
                {
                    value = "Default";
                }
                _acm = value;
                ValidateACOption("Acm", _acm, Translate.Translate("AcmErrMsg").ToString());
            }
        }

        /// <summary>
        /// Each setting's setter reads this flag when it runs; changing the flag later does not
        /// revisit values already stored.
        /// </summary>
        [DefaultValue(false)]
        public bool IsDefaultWMMOptions
        {
            get
            {
                return _isDefaultWMMOptions;
            }
            set
            {
                _isDefaultWMMOptions = value;
            }
        }

        [DefaultValue(false)]
        public bool ValidationFlag
        {
            get
            {
                return _validationFlag;
            }
            set
            {
                _validationFlag = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Set default values for WMM options
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults are applied first, then the fields are assigned directly rather than
            // through the properties, so no substitution or ValidateACOption call happens here.
            base.SetDefaultValues();
            _acOption = string.Empty;
            _cwMax = _cwMin = _aifsn = _txOpLimit = _acm = "Default";
        }

        /// <summary>
        /// Run Business Rules on Form Load
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // Re-checks every setting from the stored fields, so errors also cover values that
            // were stored while validation was skipped, for example before CurrentPersonalityModel
            // was set.
            ValidateACOption("CwMin", _cwMin, Translate.Translate("CwMinErrMsg").ToString());
            ValidateACOption("CwMax", _cwMax, Translate.Translate("CwMaxErrMsg").ToString());
            ValidateACOption("Aifsn", _aifsn, Translate.Translate("AifsnErrMsg").ToString());
            ValidateACOption("TxOpLimit", _txOpLimit, Translate.Translate("TxopErrMsg").ToString());
            ValidateACOption("Acm", _acm, Translate.Translate("AcmErrMsg").ToString());
        }
       
        /// <summary>
        /// Does nothing while CurrentPersonalityModel is null. Otherwise the property's previous
        /// error is cleared first, so a corrected value drops its message. A new error is raised
        /// only when PersonalityModel.IsPersOpenInprogress is true and the value is null or empty.
        /// For example, "" during an open gives errstring, while "Default" (or "" outside an open)
        /// gives no error.
        /// </summary>
        public void ValidateACOption(string propertyname, string value, string errstring)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(propertyname,"",false,"");
                if (PersonalityModel.IsPersOpenInprogress && string.IsNullOrEmpty(value))
                {
                    SetDataError(propertyname, errstring, propertyname,false,"");
                }
            }
        }
        #endregion

    }
}
