/*
 * Holds the general options of a personality: language, feature flags, three pairs of minimum and
 * maximum LIDs kept as text, the ESN and lock-out settings, and licence details. Setting either
 * value of a LID pair revalidates the whole pair through ValidateMinimumMaximumLID, which clears
 * and then sets errors on both properties with RemoveError and SetDataError. The lock-out and ESN
 * setters revalidate the ESN. The licence and lock-out values are copied into
 * CurrentPersonalityModel.AACUtility, both when each is set and again in bulk by RunBusinessRule.
 * Every validator does nothing while CurrentPersonalityModel is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Windows;
using static RPM2_Utilities.Translator;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class GeneralOptionsModel : OptionsBase
    {
        #region Properties

        private string _language;
        private bool _eDACSDynamicRegroup;
        private bool _allowP25TUDR;
        private bool _rxlow;
        private bool _overrideDefaultNPSPAC;
        private bool _linearTRSwitch;
        private bool _useSystemDirect;
        private bool _isSuppressMicrophoneClick;
        private bool _isDisableCanBusTerm;
        /// <summary>
        /// The LID limits are kept as raw text so that empty or non-numeric entries can be stored
        /// and reported as errors, instead of being rejected when the value is set.
        /// </summary>
        private string _eDACSMinimumLID;
        private string _eDACSMaximumLID;
        private string _eDACSIPMinimumLID;
        private string _eDACSIPMaximumLID;
        private string _projectP25MinimumLID;
        private string _projectP25MaximumLID;
        private string _sC5FileName;
        private bool _PersonalityLockOut;
        private string _ESN;
        private string _LockToLicense;
        private bool _AllowOverrides;
        private string _licenseProgId;
        private string _licenseId;
        private string _licenseName;
        private bool _p25WANLockoutEnable;
        /// <summary>
        /// The list is created by SetDefaultValues and exposed through the read-only LockedWANs
        /// property; its entries change only through AddWANToLockedList and
        /// RemoveWANFromLockedList.
        /// </summary>
        private List<string> _lockedWANs;

        //a valid ESN must start with A4
        //and the ESN must contain 12 characters.
        const int ESN_MAX_LENGTH = 12;

        /// <summary>
        /// The -1 here matches the DefaultValue attribute; SetDefaultValues does not reset this
        /// field.
        /// </summary>
        private int _licenseType = -1;

        /// <summary>
        /// This value is set when the AAC information of the personality is obtained.
        /// The value is set to the value found in AACInfo  if the AACInfo node exists in the personality.
        /// </summary>
        [DefaultValue(-1)]
        public int LicenseType
        {
            get { return _licenseType; }
            // Each set is also pushed into AACUtility when a personality and its AACUtility exist;
            // otherwise the value waits for AssignAACLicenseValues.
            set
            {
                _licenseType = value;
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.AACUtility != null)
                {
                    CurrentPersonalityModel.AACUtility.LicenseType = _licenseType;
                }
            }
        }

        [CompareProperty("Language", 1, false)]
        [DefaultValue("English (en_US)")]
        public string SelectedLanguage
        {
            get { return _language; }
            set
            {
                // The plain setters compare before assigning but have no side effects, so the
                // guard only skips a redundant write.
                if (_language != value)
                {
                    _language = value;
                }
            }
        } //End of language

        [CompareProperty("EDACS Dynamic Regroup", 2, false)]
        [DefaultValue(true)]
        public bool EDACSDynamicRegroup
        {
            get { return _eDACSDynamicRegroup; }
            set
            {
                if (_eDACSDynamicRegroup != value)
                {
                    _eDACSDynamicRegroup = value;
                }
            }
        } //end of Edacs Dynamic Grouping

        [CompareProperty("Allow P25T Unsolicited Dynamic Regroup", 3, false)]
        [DefaultValue(false)]
        public bool AllowP25TUDR
        {
            get { return _allowP25TUDR; }
            set
            {
                if (_allowP25TUDR != value)
                {
                    _allowP25TUDR = value;
                }
            }
        } //end of AllowP25TUDR

        [CompareProperty("RX Low Speed Data Polarity", 4, false)]
        [DefaultValue(false)]
        public bool Rxlow
        {
            get { return _rxlow; }
            set
            {
                if (_rxlow != value)
                {
                    _rxlow = value;
                }
            }
        } //End of receive low speed data

        [CompareProperty("Override Default NPSPAC Channel Assignments", 5, false)]
        [DefaultValue(false)]
        public bool OverrideDefaultNPSPAC
        {
            get { return _overrideDefaultNPSPAC; }
            set
            {
                if (_overrideDefaultNPSPAC != value)
                {
                    _overrideDefaultNPSPAC = value;
                }
            }
        } //end of override default NPSPAC

        [CompareProperty("Linear Simulcast T/R Switch Feature", 6, false)]
        [DefaultValue(false)]
        public bool LinearTRSwitch
        {
            get { return _linearTRSwitch; }
            set
            {
                if (_linearTRSwitch != value)
                {
                    _linearTRSwitch = value;
                }
            }
        } //end of linear t/rswitch

        [CompareProperty("Use System for Zone-based Direct Channel Entry", 7, false)]
        [DefaultValue(false)]
        public bool UseSystemDirect
        {
            get { return _useSystemDirect; }
            set
            {
                if (_useSystemDirect != value)
                {
                    _useSystemDirect = value;
                }
            }
        } //End of UseSystemDirect

        [CompareProperty("Suppress Microphone Click", 8, false)]
        [DefaultValue(false)]
        public bool IsSuppressMicrophoneClick
        {
            get { return _isSuppressMicrophoneClick; }
            set
            {
                if (_isSuppressMicrophoneClick != value)
                {
                    _isSuppressMicrophoneClick = value;
                }
            }
        } //End of IsSuppressMicrophoneClick

        [CompareProperty("Disable Can Bus Terminator", 20, false)]
        [DefaultValue(false)]
        public bool IsDisableCanBusTerm
        {
            get { return _isDisableCanBusTerm; }
            set
            {
                if (_isDisableCanBusTerm != value)
                {
                    _isDisableCanBusTerm = value;
                }
            }
        } //End of IsDisableCanBusTerm

        [CompareProperty("EDACS Minimum LID", 9, false)]
        [Field(FieldName = "EDACS Minimum LID", SupportedRadios = (ErrorHandlingForRadios.APX_ALL))]
        [DefaultValue("1")]
        public string EDACSMinimumLID
        {
            get { return _eDACSMinimumLID; }
            set
            {
                // Any change revalidates both EDACS limits together, so correcting one value can
                // also clear an order error shown on its partner.
                if (_eDACSMinimumLID != value)
                {
                    _eDACSMinimumLID = value;
                    ValidateEDACSMinimumMaximumLID();
                }
            }
        } //End of EDACSMinimumLID

        [CompareProperty("EDACS Maximum LID", 10, false)]
        [Field(FieldName = "EDACS Maximum LID", SupportedRadios = (ErrorHandlingForRadios.APX_ALL))]
        [DefaultValue("16382")]
        public string EDACSMaximumLID
        {
            get { return _eDACSMaximumLID; }
            set
            {
                // Setting the maximum runs the same pair check as setting the minimum, because an
                // order error involves both fields.
                if (_eDACSMaximumLID != value)
                {
                    _eDACSMaximumLID = value;
                    ValidateEDACSMinimumMaximumLID();
                }
            }
        } //End of EDACSMaximumLID

        [CompareProperty("EDACS IP Minimum LID", 11, false)]
        [Field(FieldName = "EDACS IP Minimum LID", SupportedRadios = (ErrorHandlingForRadios.APX_ALL))]
        [DefaultValue("1")]
        public string EDACSIPMinimumLID
        {
            get { return _eDACSIPMinimumLID; }
            set
            {
                // EDACS IP limits are checked as a pair in the same way, against the range 1 to
                // 1048575.
                if (_eDACSIPMinimumLID != value)
                {
                    _eDACSIPMinimumLID = value;
                    ValidateEDACSIPMinimumMaximumLID();
                }
            }
        } //End of EDACSIPMinimumLID

        [CompareProperty("EDACS IP Maximum LID", 12, false)]
        [Field(FieldName = "EDACS IP Maximum LID", SupportedRadios = (ErrorHandlingForRadios.APX_ALL))]
        [DefaultValue("1048575")]
        public string EDACSIPMaximumLID
        {
            get { return _eDACSIPMaximumLID; }
            set
            {
                if (_eDACSIPMaximumLID != value)
                {
                    _eDACSIPMaximumLID = value;
                    ValidateEDACSIPMinimumMaximumLID();
                }
            }
        } //End of EDACSIPMaximumLID

        [CompareProperty("Project 25 Minimum LID", 13, false)]
        [Field(FieldName = "Project P25 Minimum LID", SupportedRadios = (ErrorHandlingForRadios.P25_ALL))]
        [DefaultValue("1")]
        public string ProjectP25MinimumLID
        {
            get { return _projectP25MinimumLID; }
            set
            {
                // P25 limits are checked as a pair against the range 1 to 16777211.
                if (_projectP25MinimumLID != value)
                {
                    _projectP25MinimumLID = value;
                    ValidateProjectP25MinimumMaximumLID();
                }
            }
        } //End of ProjectP25MinimumLID

        [CompareProperty("Project 25 Maximum LID", 14, false)]
        [Field(FieldName = "Project P25 Maximum LID", SupportedRadios = (ErrorHandlingForRadios.P25_ALL))]
        [DefaultValue("16777211")]
        public string ProjectP25MaximumLID
        {
            get { return _projectP25MaximumLID; }
            set
            {
                if (_projectP25MaximumLID != value)
                {
                    _projectP25MaximumLID = value;
                    ValidateProjectP25MinimumMaximumLID();
                }
            }
        } //End of ProjectP25MaximumLID

        [CompareProperty("SC5 File Name", 15, false)]
        [DefaultValue("")]
        public string SC5FileName
        {
            get { return _sC5FileName; }
            // This value is stored without any validation.
            set { _sC5FileName = value; }
        } //End of SC5FileName

        [CompareProperty("Personality Access: Personality Lock-Out", 16, false)]
        [DefaultValue(false)]
        public bool PersonalityLockOut
        {
            get { return _PersonalityLockOut; }
            set
            {
                // Unlike most setters, this one has no equality guard, so the AAC copy and the ESN
                // validation run on every assignment, even when the value has not changed.
                _PersonalityLockOut = value;
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.AACUtility != null)
                {
                    CurrentPersonalityModel.AACUtility.PersonalityLockOut = _PersonalityLockOut;
                }
                // Personality lock-out and P25 WAN lock-out cannot both be on: turning this one on
                // clears the other's field directly, which skips the P25WANLockout setter and its
                // WANESN validation.
                if (_PersonalityLockOut && _p25WANLockoutEnable)
                {
                    _p25WANLockoutEnable = false;
                }
                // The ESN error depends on whether lock-out is on, so the ESN is validated again
                // after the flag changes.
                ValidateESN();
            }
        }

        [CompareProperty("Personality Access: P25WAN Lock-Out", 21, false)]
        [DefaultValue(false)]
        public bool P25WANLockout
        {
            get { return _p25WANLockoutEnable; }
            set
            {
                _p25WANLockoutEnable = value;
                // This is the mirror of the exclusion in PersonalityLockOut. Because only the
                // field is cleared, AACUtility.PersonalityLockOut is not updated here; it catches
                // up when AssignAACLicenseValues runs.
                if (_PersonalityLockOut && _p25WANLockoutEnable)
                {
                    _PersonalityLockOut = false;
                }
                // ValidateESN is not rerun here. An ESN error set while personality lock-out was
                // on stays until ESN or PersonalityLockOut is set again or RunBusinessRule runs.
                ValidateWANESN();
            }
        }

        [CompareProperty("Personality Access: P25WAN Lock-Out Items", 22, false)]
        public List<string> LockedWANs { get { return _lockedWANs; } }

        [CompareProperty("Personality Access: ESN", 19, false)]
        [Field(FieldName = "ESN", SupportedRadios = (ErrorHandlingForRadios.RADIO_LIST_NULL))]
        [DefaultValue("")]
        public string ESN
        {
            get { return _ESN; }
            set
            {
                // ESN and WANESN read and write the same _ESN field, so setting either one changes
                // both. Both validators then run, because each of the two lock-outs judges the
                // same value.
                _ESN = value;
                ValidateESN();
                ValidateWANESN();
            }
        }

        [CompareProperty("Personality Access: P25WAN Lock-Out ESN", 23, false)]
        [Field(FieldName = "WANESN", SupportedRadios = (ErrorHandlingForRadios.RADIO_LIST_NULL))]
        [DefaultValue("")]
        public string WANESN
        {
            // The getter returns the shared ESN value.
            get { return _ESN; }
            set
            {
                _ESN = value;
                ValidateESN();
                // Both validations run for the same reason as in the ESN setter.
                ValidateWANESN();
            }
        }

        [CompareProperty("Personality Access: Lock to License", 18, false)]
        [DefaultValue("")]
        public string LockToLicense
        {
            get { return _LockToLicense; }
            // The value is stored with no validation, and AssignAACLicenseValues does not copy it
            // into AACUtility.
            set { _LockToLicense = value; }
        }

        [CompareProperty("Personality Access: Allow Overrides", 17, false)]
        [DefaultValue(false)]
        public bool AllowOverrides
        {
            get { return _AllowOverrides; }
            set { _AllowOverrides = value; }
        }

        /// <summary>
        /// This value is set when the AAC information of the personality is obtained.
        /// The value is set to the value found in AACInfo if the AACInfo node exists in the personality.
        /// </summary>
        [DefaultValue("")]
        public string LicenseProgId
        {
            get { return _licenseProgId; }
            set
            {
                // The value is copied into AACUtility only when it exists; AssignAACLicenseValues
                // copies it again later.
                _licenseProgId = value;
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.AACUtility != null)
                {
                    CurrentPersonalityModel.AACUtility.LicenseProgId = _licenseProgId;
                }
            }
        }

        /// <summary>
        /// This value is set when the AAC information of the personality is obtained.
        /// The value is set to the value found in AACInfo if the AACInfo node exists in the personality.
        /// </summary>
        [DefaultValue("")]
        public string LicenseId
        {
            get { return _licenseId; }
            set
            {
                // Same mirroring as LicenseProgId.
                _licenseId = value;
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.AACUtility != null)
                {
                    CurrentPersonalityModel.AACUtility.LicenseId = _licenseId;
                }
            }
        }

        /// <summary>
        /// This value is set when the AAC information of the personality is obtained.
        /// The value is set to the value found in AACInfo if the AACInfo node exists in the personality.
        /// </summary>
        [DefaultValue("")]

        public string LicenseName
        {
            get { return _licenseName; }
            set
            {
                // Same mirroring as LicenseProgId.
                _licenseName = value;
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.AACUtility != null)
                {
                    CurrentPersonalityModel.AACUtility.LicenseName = _licenseName;
                }
            }
        }
        #endregion Properties

        public GeneralOptionsModel()
        {
            // This is the element name used by the base model for this options section.
            ElementName = "General Options";

            // The defaults are written straight into the fields, so construction runs no
            // validation.
            SetDefaultValues();
        } //end of constructor

        #region Methods

        /// <summary>
        /// This method Validate min and max project P25 LID property
        /// </summary>
        public void ValidateProjectP25MinimumMaximumLID()
        {

            // The same range message is used for out-of-range, non-numeric and empty entries. The
            // second message covers a maximum that is below the minimum.
            string errMsg = string.Format(RPM2_Utilities.Translator.Translate.Translate("p25minValidRange").ToString());
            string maxMinRangeErr = string.Format(RPM2_Utilities.Translator.Translate.Translate("p25maxminrange").ToString());

            // 0xFFFFFB equals 16777211, the same as the default P25 maximum, so the default pair 1
            // to 16777211 passes.
            ValidateMinimumMaximumLID("ProjectP25MinimumLID", "ProjectP25MaximumLID", _projectP25MinimumLID, _projectP25MaximumLID, 1, 0xFFFFFB, errMsg, "txtp25min", "txtp25max", maxMinRangeErr);
        }//End of ValidateProjectP25MinimumMaximumLID

        /// <summary>
        /// This method Validate min and max EDACS IP LID property
        /// </summary>
        public void ValidateEDACSIPMinimumMaximumLID()
        {

            string errMsg = string.Format(RPM2_Utilities.Translator.Translate.Translate("EdacsIPValidRange").ToString());
            string maxMinRangeErr = string.Format(RPM2_Utilities.Translator.Translate.Translate("edacsipmaxminrange").ToString());

            // 0xFFFFF equals 1048575, the same as the default EDACS IP maximum.
            ValidateMinimumMaximumLID("EDACSIPMinimumLID", "EDACSIPMaximumLID", _eDACSIPMinimumLID, _eDACSIPMaximumLID, 1, 0xFFFFF, errMsg, "txtedacsipmin", "txtedacsipmax", maxMinRangeErr);
        }//End of ValidateEDACSIPMinimumMaximumLID

        /// <summary>
        /// This method Validate min and max EDACS LID property
        /// </summary>
        public void ValidateEDACSMinimumMaximumLID()
        {

            string errMsg = string.Format(RPM2_Utilities.Translator.Translate.Translate("EDACSValidRange").ToString());
            string maxMinRangeErr = string.Format(RPM2_Utilities.Translator.Translate.Translate("edacsmaxminrange").ToString());

            // 0x3FFE equals 16382, the same as the default EDACS maximum.
            ValidateMinimumMaximumLID("EDACSMinimumLID", "EDACSMaximumLID", _eDACSMinimumLID, _eDACSMaximumLID, 1, 0x3FFE, errMsg, "txtedacsmin", "txtedacsmax", maxMinRangeErr);
        }//End of ValidateEDACSMinimumMaximumLID

        /// <summary>
        /// This method Validate min and max LID property
        /// </summary>
        public void ValidateMinimumMaximumLID(string minProperty,string maxProperty, string minValue, string maxValue, int minLimit, int maxLimit, string errMsg, string minCtrlName,string maxCtrlName,string maxMinRangeErr)
        {
            // Without a current personality, no errors are removed or set, so earlier errors on
            // these fields stay as they were.
            if (CurrentPersonalityModel != null)
            {
                bool isMaxValueNotinValidRange = false;
                bool isMinValueNotinValidRange = false;
                // Both properties are cleared first, so each call rebuilds the pair's errors from
                // scratch and stale ones disappear.
                RemoveError(minProperty, "", false, "");
                RemoveError(maxProperty, "", false, "");

                if (!string.IsNullOrEmpty(maxValue) && !string.IsNullOrEmpty(minValue))
                {
                    // Both values must pass BRule.ValidateOnlyNumerics before either is parsed;
                    // otherwise the else branch flags only the non-numeric side.
                    if (BRule.ValidateOnlyNumerics(maxValue) && BRule.ValidateOnlyNumerics(minValue))
                    {
                        long lidMaxValue;
                        long lidMinValue;
                        // The text goes through ConvertvaluetolocalCulture before parsing. If
                        // parsing fails, for example because 25 digits overflow a long, the value
                        // becomes long.MaxValue, which exceeds any int limit and so gets the range
                        // error.
                        if (!long.TryParse(Convert.ToString(maxValue.ConvertvaluetolocalCulture()), out lidMaxValue))
                        {
                            lidMaxValue = long.MaxValue;
                        }
                        if (!long.TryParse(Convert.ToString(minValue.ConvertvaluetolocalCulture()), out lidMinValue))
                        {
                            lidMinValue = long.MaxValue;
                        }
                        // For example, with EDACS limits 1 to 16382 a maximum of "20000" puts the
                        // range error on the maximum field only.
                        if (lidMaxValue < minLimit || lidMaxValue > maxLimit)
                        {
                            isMaxValueNotinValidRange = true;
                            SetDataError(maxProperty, errMsg, maxCtrlName, false, "");
                        }

                        // Because of the else, the order check runs only when the minimum is
                        // within range. The flags make it also require a valid maximum.
                        if (lidMinValue < minLimit || lidMinValue > maxLimit)
                        {
                            isMinValueNotinValidRange = true;
                            SetDataError(minProperty, errMsg, minCtrlName, false, "");
                        }
                        else if (lidMaxValue < lidMinValue && !isMaxValueNotinValidRange && !isMinValueNotinValidRange)
                        {
                            // For example, minimum "20" and maximum "10" are both within 1 to
                            // 16382, but 10 < 20, so both fields get the order message.
                            SetDataError(maxProperty, maxMinRangeErr, maxCtrlName, false, "");
                            SetDataError(minProperty, maxMinRangeErr, minCtrlName, false, "");
                        }
                    }
                    else
                    {
                        // Each non-numeric side is flagged separately; a numeric partner gets no
                        // error, even if it is out of range.
                        if (!BRule.ValidateOnlyNumerics(maxValue))
                        {
                            SetDataError(maxProperty, errMsg, maxCtrlName, false, "");
                        }

                        if (!BRule.ValidateOnlyNumerics(minValue))
                        {
                            SetDataError(minProperty, errMsg, minCtrlName, false, "");
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(maxValue) && string.IsNullOrEmpty(minValue))
                {
                    // When only the maximum is filled in, it is checked with BRule.ValidateRange
                    // against the limits; the empty minimum is flagged below.
                    if (!BRule.ValidateOnlyNumerics(maxValue) || !BRule.ValidateRange(maxValue, minLimit, maxLimit))
                    {
                        SetDataError(maxProperty, errMsg, maxCtrlName, false, "");
                    }
                }
                else if (string.IsNullOrEmpty(maxValue) && !string.IsNullOrEmpty(minValue))
                {
                    // This is the same check for a lone minimum.
                    if (!BRule.ValidateOnlyNumerics(minValue) || !BRule.ValidateRange(minValue, minLimit, maxLimit))
                    {
                        SetDataError(minProperty, errMsg, minCtrlName, false, "");
                    }
                }
                // Empty values always get the range message. For example, minimum "" and maximum
                // "5" checks the maximum above and flags the minimum here.
                if (string.IsNullOrEmpty(maxValue))
                {
                    SetDataError(maxProperty, errMsg, maxCtrlName, false, "");
                }
                if (string.IsNullOrEmpty(minValue))
                {
                    SetDataError(minProperty, errMsg, minCtrlName, false, "");
                }
            }
        }//End of ValidateMinimumMaximumLID

        /// <summary>
        /// Validates the ESN field
        /// </summary>
        public void ValidateESN()
        {
            // Errors are raised only when PersonalityLockOut is on, but the old error is always
            // cleared first, so turning lock-out off removes it.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ESN", "", false, "");
                // An empty ESN and the literal "Virtual Radio" are exempt from the format rule.
                if (!string.IsNullOrEmpty(_ESN) && _ESN != "Virtual Radio")
                {
                    // A valid ESN has exactly 12 characters and starts with A4, ignoring case.
                    // "a41234567890" passes, while "A41234" fails on length.
                    if ((_ESN.Length != ESN_MAX_LENGTH) || (!_ESN.ToUpper().StartsWith("A4")))
                    {
                        // This reads the property getter, so the value is the current lock-out
                        // flag.
                        if (PersonalityLockOut) 
                        {
                            SetDataError("ESN", string.Format(RPM2_Utilities.Translator.Translate.Translate("ESNErrMsg").ToString()), "txtESN", false, "");
                            Logger.Warn(Logger.ScreenType.GENERAL_OPTIONS, "GeneralOptions", "set_ESN has error - " + string.Format(RPM2_Utilities.Translator.Translate.Translate("ESNErrMsg").ToString()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the WANESN field
        /// </summary>
        public void ValidateWANESN()
        {
            if (CurrentPersonalityModel != null)
            {
                // The same format rule is applied to the shared ESN value, but it is keyed on
                // P25WANLockout and reports on the WANESN property and its own control.
                RemoveError("WANESN", "", false, "");
                if (!string.IsNullOrEmpty(_ESN) && _ESN != "Virtual Radio")
                {
                    if ((_ESN.Length != ESN_MAX_LENGTH) || (!_ESN.ToUpper().StartsWith("A4")))
                    {
                        if (P25WANLockout)
                        {
                            SetDataError("WANESN", string.Format(RPM2_Utilities.Translator.Translate.Translate("ESNErrMsg").ToString()), "txtWANESN", false, "");
                            Logger.Warn(Logger.ScreenType.GENERAL_OPTIONS, "GeneralOptions", "set_ESN has error - " + string.Format(RPM2_Utilities.Translator.Translate.Translate("ESNErrMsg").ToString()));
                        }
                    }
                }
            }
        }

        // private method to map the General Options AAC parameters to the PersonalityAACUtility Model
        //      this private method is call from within the RunBusinessRule() method
        private void AssignAACLicenseValues()
        {
            // This copies exactly five values in bulk, so AACUtility becomes consistent even when
            // it did not exist when the properties were set; AllowOverrides and LockToLicense are
            // not copied.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.AACUtility != null)
            {
                CurrentPersonalityModel.AACUtility.LicenseType = _licenseType;
                CurrentPersonalityModel.AACUtility.LicenseProgId = _licenseProgId;
                CurrentPersonalityModel.AACUtility.LicenseId = _licenseId;
                CurrentPersonalityModel.AACUtility.LicenseName = _licenseName;
                CurrentPersonalityModel.AACUtility.PersonalityLockOut = _PersonalityLockOut;
            }
        }

        /// <summary>
        /// Runs the business rules for General Option model.
        /// </summary>
        public override void RunBusinessRule()
        {
            // The base rules run first, then the three LID pairs and the ESN. ValidateWANESN is
            // not among them, so the WANESN error is refreshed only by the ESN, WANESN and
            // P25WANLockout setters.
            base.RunBusinessRule();
            ValidateEDACSMinimumMaximumLID();

            ValidateEDACSIPMinimumMaximumLID();

            ValidateProjectP25MinimumMaximumLID();

            ValidateESN();

            // The AAC copy runs last, after the fields have been validated.
            AssignAACLicenseValues();
        } //end of RunBusinessRule

        /// <summary>
        /// Sets Default Values for properties of the model.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Fields are assigned directly, so no setter runs: there is no validation and no AAC
            // mirroring, and fields such as ESN, the lock-outs and the licence values keep their
            // current values.
            base.SetDefaultValues();
            _eDACSMinimumLID = "1";
            _eDACSMaximumLID = "16382";
            _eDACSIPMinimumLID = "1";
            _eDACSIPMaximumLID = "1048575";
            _projectP25MinimumLID = "1";
            _projectP25MaximumLID = "16777211";
            _isSuppressMicrophoneClick = false;
            _isDisableCanBusTerm = false;
            _language = "English (en_US)";
            _eDACSDynamicRegroup = true;
            // A new list replaces any earlier one, dropping all locked WAN entries.
            _lockedWANs = new List<string>();
        } //End of SetDefaultValues Method

        public void AddWANToLockedList(string wan)
        {
            // Duplicates are not checked, so the same WAN can appear more than once.
            _lockedWANs.Add(wan);
        }

        public void RemoveWANFromLockedList(string wan)
        {
            // List.Remove drops only the first matching entry and does nothing if the WAN is
            // absent.
            _lockedWANs.Remove(wan);
        }

        /// <summary>
        /// Triggers a update in the UI if model items needed to be updated based on radio type
        /// </summary>
        public override void ActionOnRadioChange()
        {
            // This acts only when a personality with a synopsis exists and its active radio is of
            // the type recognised by IsRadio02Type.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CommonFunctionalities.IsRadio02Type(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true)
            {
                if (PersonalityLockOut == true)
                {
                    // Going through the setter updates AACUtility and reruns ValidateESN, which
                    // now clears any ESN error because lock-out is off; AllowOverrides is cleared
                    // along with it.
                    PersonalityLockOut = false;
                    AllowOverrides = false;
                }
            }
        }

        #endregion Methods
    } //end of GeneralOptionsModel
} //end namespace RPM2_Model
