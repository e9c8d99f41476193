/*
 * Represents one seat entry, with a numeric code and a seat name, inside the incident command
 * options. Its checks apply only while the parent IncidentCommandOptionsModel has ICS mode enabled
 * and a current personality exists. Setting the code also asks the parent to recheck duplicate
 * codes across all seats, and the parent reports duplicates back through DuplicateNameSetError.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.ComponentModel;

namespace RPM2_Model
{
    public class ICSSeatItemModel : ChildDataElementModel
    {
        private string _seat;
        private int _code;

        public ICSSeatItemModel()
        {
            ElementName = "Incident Command Options";
            SetDefaultValues();
        }//end of constructor

        public override void SetDefaultValues()
        {
            _seat = string.Empty;
            _code = 0;
        }//end of SetDefaultValues Method

        #region Code Property

        [CompareProperty("Code", 1, false)]
        [Field(FieldName = "Code", SupportedRadios = (ErrorHandlingForRadios.ICS_ALL))]
        [DefaultValue("0")]
        public int Code
        {
            get { return _code; }
            set
            {
                // The value is stored first so that both the local check and the parent's
                // duplicate scan see it. This relies on ParentModel being an
                // IncidentCommandOptionsModel.
                _code = value;
                ValidateCode();
                if (CurrentPersonalityModel != null)
                {
                    ((ParentModel as IncidentCommandOptionsModel)).ValidateDuplicateCode();
                }
            }
        }

        #endregion

        #region Seat Property

        [CompareProperty("Seat", 2, false)]
        [Field(FieldName = "Seat", SupportedRadios = (ErrorHandlingForRadios.ICS_ALL))]
        [DefaultValue("")]
        public string Seat
        {
            get { return _seat; }
            set
            {
                _seat = value;
                ValidateSeat();
            }
        }

        #endregion

        /// <summary>
        /// Runs the business rules for ICS Options model.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateCode();
            ValidateSeat();
        }//end of RunBusinessRule

        /// <summary>
        /// This method validate the seat.
        /// </summary>
        public void ValidateSeat()
        {
            if (CurrentPersonalityModel != null)
            { 
                RemoveError("Seat", "", false, "");
                // When ICS mode is off, clearing the old error is the only effect, so disabled
                // seats show no errors.
                if (ParentModel != null && (ParentModel as IncidentCommandOptionsModel).ICSModeEnable)
                {
                    if (string.IsNullOrEmpty(_seat))
                    {
                        SetDataError("Seat", string.Format(RPM2_Utilities.Translator.Translate.Translate("SeatErrMsg").ToString()), "SeatGrid", false, "");
                        // An empty seat returns early, so only one error is shown and the language
                        // check is skipped.
                        return;
                    }
                    if (!RPM2_Utilities.CommonFunctionalities.IsInSupportedLanguage(_seat))
                    {
                        SetDataError("Seat", RPM2_Utilities.Translator.Translate.Translate("ToCheckLanguage").ToString(), "SeatGrid", false, "");
                    }
                }
            }
        }//end of ValidateSeat

        /// <summary>
        /// This method validate the code
        /// </summary>
        public void ValidateCode()
        {
            if (CurrentPersonalityModel != null)
            { 
                RemoveError("Code", "", false, "");
                if (ParentModel != null && (ParentModel as IncidentCommandOptionsModel).ICSModeEnable)
                {
                    // The bounds 0 and 255 are passed to BRule.ValidateUnitId; a false result puts
                    // an error on Code.
                    if (!BRule.ValidateUnitId(_code, 0, 255))
                    {
                        SetDataError("Code", string.Format(RPM2_Utilities.Translator.Translate.Translate("SeatDupmsg").ToString()), "SeatGrid", false, "");
                    }
                }
            }
        }//end of ValidateCode

        /// <summary>
        /// This method validate the duplicate name.
        /// </summary>
        public void DuplicateNameSetError(bool isError, string columnName, bool bothTableHaveSameValue = false)
        {
            // This method only ever sets an error; when isError is false, existing errors stay
            // until ValidateCode or ValidateSeat clears them.
            if(CurrentPersonalityModel != null)
            {
                if (isError && ParentModel != null && (ParentModel as IncidentCommandOptionsModel).ICSModeEnable)
                {
                    SetDataError(columnName, string.Format(RPM2_Utilities.Translator.Translate.Translate("SeatDupmsg").ToString()), "SeatGrid", false, "");
                }
            }
        }//end of DuplicateNameSetError
    }//end of ICSSeatItemModel
}
