using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// Representation of ICS Appliance Model.
    /// </summary>
    public class ICSApplianceItemModel : ChildDataElementModel
    {
        #region Private Variables

        /// <summary>
        /// Numeric code that ValidateCode checks against 0..255 and the parent list checks for
        /// duplicates.
        /// </summary>
        private string _appliance;
        private int _code;

        #endregion

        #region Contsructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ICSApplianceItemModel"/> class.
        /// </summary>
        public ICSApplianceItemModel()
        {
            // Same element name as the sensor rows, so errors from both row types are grouped
            // under one feature.
            ElementName = "Incident Command Options";
            SetDefaultValues();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This method is used to set the default values for properties.
        /// </summary>
        public override void SetDefaultValues()
        {
            _appliance = string.Empty;
            _code = 0;
        }
        #endregion

        #region Prperties
        /// <summary>
        /// Gets or sets the Code of Incident Command Service.
        /// </summary>
        [CompareProperty("Code", 1)]
        [Field(FieldName = "Code", SupportedRadios = ErrorHandlingForRadios.eXLType)]
        [System.ComponentModel.DefaultValue("0")]
        public int Code
        {
            // Returns the stored code as is, even when a validation error is attached to it.
            get
            {
                return _code;
            }
            set
            {
                // Store first so both checks below read the new value.
                _code = value;
                // Checks this row's own range before the parent recomputes duplicates across all
                // rows. That way the duplicate pass sees current errors.
                ValidateCode();
                // Without an active personality the row is still loading or detached, so the
                // list-wide duplicate check is skipped.
                if (CurrentPersonalityModel != null)
                {
                    (ParentModel as IncidentCommandOptionsModel).ValidateDuplicateCode();
                }
            }
        }
        /// <summary>
        /// Gets or sets the appliance of Incident Command Service.
        /// </summary>
        [CompareProperty("Appliance", 2)]
        [Field(FieldName = "Appliance", SupportedRadios = ErrorHandlingForRadios.eXLType)]
        [System.ComponentModel.DefaultValue("")]
        public string Appliance
        {
            get
            {
                return _appliance;
            }
            set
            {
                // Stored even when invalid; the error goes to the grid instead of rejecting the
                // edit.
                _appliance = value;
                ValidateAppliance();
            }
        }
        #endregion

        /// <summary>
        /// This method is used to run business rule checking for validation
        /// </summary>
        public override void RunBusinessRule()
        {
            // Base rules run first, then both fields are rechecked, so a full pass matches what
            // per-field edits would report.
            base.RunBusinessRule();
            ValidateCode();
            ValidateAppliance();
        }

        /// <summary>
        /// This method is used to validate Appliance Name
        /// </summary>
        public void ValidateAppliance()
        {
            if (CurrentPersonalityModel != null)
            {
                // Clears any earlier Appliance error first, so fixing the value or turning ICS
                // mode off removes the stale message.
                RemoveError("Appliance");
                // Names are only enforced while the parent list has ICS mode enabled; otherwise
                // the row carries no Appliance error.
                if (ParentModel != null && (ParentModel as IncidentCommandOptionsModel).ICSModeEnable == true)
                {
                    // A null or empty name is reported before the language check runs.
                    if (string.IsNullOrEmpty(_appliance))
                    {
                        SetDataError("Appliance", string.Format("ApplianceErrMsg".Translate().ToString()), "ApplianceGrid", false);
                    }
                    else if (!CommonFunctionalities.IsInSupportedLanguage(_appliance))
                    {
                        SetDataError("Appliance", "ToCheckLanguage".Translate().ToString(), "ApplianceGrid", false);
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to validate code.
        /// </summary>
        public void ValidateCode()
        {
            if (CurrentPersonalityModel != null)
            {
                // Cleared on every call, so an error set by DuplicateNameSetError on this column
                // is also removed here.
                RemoveError("Code");
                if (ParentModel != null && (ParentModel as IncidentCommandOptionsModel).ICSModeEnable == true)
                {
                    // Accepts codes 0 through 255 according to the bounds passed to
                    // BRule.ValidateUnitId.
                    if (!BRule.ValidateUnitId(_code, 0, 255))
                    {
                        SetDataError("Code", string.Format("ApplianceDupmsg".Translate().ToString()), "ApplianceGrid", false);
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to Set Duplicate validation of setup and SetupRx table
        /// </summary>
        /// <param name="isError">bool</param>
        /// <param name="columnName">string</param>
        /// <param name="bothTableHaveSameValue">bool </param>
        public void DuplicateNameSetError(bool isError, string columnName, bool bothTableHaveSameValue = false)
        {
            // This only adds an error and never clears one. Clearing relies on ValidateCode or
            // ValidateAppliance running first for the same column.
            if (CurrentPersonalityModel != null)
            {
                if (isError)
                {
                    if (ParentModel != null && (ParentModel as IncidentCommandOptionsModel).ICSModeEnable == true)
                    {
                        SetDataError(columnName, string.Format("ApplianceDupmsg".Translate().ToString()), "ApplianceGrid", false);
                    }
                }
            }
        }
    }
}
