/*
 * Represents one entry in a user alias list and validates its long name, unit ID and name. Errors
 * are recorded on the entry itself, and the parent list is asked to revalidate. Setting LongName
 * or UnitId runs the matching validator at once, and RunBusinessRule runs the name, unit ID and
 * long name checks in that order. Every validator does nothing until CurrentPersonalityModel is
 * set. The name checks and both error overrides cast ParentModel to UserAliasListModel, so the
 * entry must already sit in such a list. Those overrides count siblings with errors and call
 * ValidateChildElementsForParent when the count is zero or one.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Linq;

namespace RPM2_Model
{
    public class UserAliasModel : ChildDataElementModel
    {
        /// <summary>
        /// Initializes new instance of class.
        /// </summary>
        public UserAliasModel()
        {
            // ElementName is looked up by key through Translate rather than fixed in code.
            ElementName = Translate.Translate("UserAliasList").ToString();
        }
        private string _longName;
        
        /// <summary>
        /// Gets or sets Alias Long Name.
        /// </summary>
        [CompareProperty("Long Name", 1)]
        [Field(FieldName = "Alias Long Name", SupportedRadios = ErrorHandlingForRadios.VRM030 | ErrorHandlingForRadios.VRM050 | ErrorHandlingForRadios.VRM150 | ErrorHandlingForRadios.VCM150)]
        public string LongName
        {
            get
            {
                return _longName;
            }

            set
            {
                _longName = value;
                // Validating inside the setter can rewrite the stored value: with a personality
                // attached, assigning " ab1 " leaves LongName as "AB1".
                ValidateLongName();
            }
        }

        private int _unitId;

        /// <summary>
        /// Gets or sets Unit ID.
        /// </summary>
        [CompareProperty("Unit ID", 2)]
        [Field(FieldName = "Unit Id", SupportedRadios = ErrorHandlingForRadios.VRM030 | ErrorHandlingForRadios.VRM050 | ErrorHandlingForRadios.VRM150 | ErrorHandlingForRadios.VCM150)]
        public int UnitId
        {
            get { return _unitId; }
            set
            {
                _unitId = value;
                // The check runs on every assignment, so an out-of-range value is kept and flagged
                // rather than rejected.
                ValidateUnitId();
            }
        }

        /// <summary>
        /// Validate the LongName.
        /// </summary>
        public void ValidateLongName()
        {
            if (CurrentPersonalityModel != null)
            {
                // Clearing first means each call reports only the problems of the current value; a
                // null or empty long name ends with no error at all.
                RemoveError("LongName", string.Empty);

                if (_longName != string.Empty && _longName != null)
                {
                    // Upper-casing comes before trimming, and the length limit is checked on the
                    // trimmed text, so surrounding spaces never count; a name of only spaces
                    // becomes empty here.
                    _longName = _longName.ToUpper().Trim();

                    if (_longName.Length > CommonFunctionalities.LongNameLength)
                    {
                        SetDataError("LongName", string.Format(Translate.Translate("LongName").ToString()), "txtLongName");
                    }

                    // The length error above can be set together with one of the two errors below;
                    // the special-character check runs only when the name is empty after trimming
                    // or passes AtleastOneAlphaNumeric.
                    if (_longName.Length > 0 && (!string.IsNullOrWhiteSpace(_longName) && !CommonFunctionalities.AtleastOneAlphaNumeric(_longName)))
                    {
                        SetDataError("LongName", string.Format(Translate.Translate("LongNameError").ToString()), "txtLongName");
                    }
                    else if (!CommonFunctionalities.ValidateSpecialCharacters(_longName))
                    {
                        SetDataError("LongName", Translate.Translate("UnsupportedCharacters").ToString(), "txtLongName");
                    }
                }
            }
        }

        /// <summary>
        /// Validate the UnitId.
        /// </summary>
        public void ValidateUnitId()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("UnitId", string.Empty);
                string msg = Translate.Translate("UserAliasUnitIDRange").ToString();
                // Both bounds are inclusive: a value equal to UNIT_ID_MIN or UNIT_ID_MAX passes,
                // and anything outside gets the translated range message on control UnitId.
                if (_unitId < CommonFunctionalities.UNIT_ID_MIN || _unitId > CommonFunctionalities.UNIT_ID_MAX)
                {
                    SetDataError("UnitId", Translate.Translate("UserAliasUnitIDRange").ToString(), "UnitId");
                    return;
                }
            }
        }

        /// <summary>
        /// Validates the name as unique.
        /// </summary>
        /// <typeparam name="T">Validated type.</typeparam>
        /// <param name="userAliasName">The use alias name.</param>
        public override void ValidateName<T>(T userAliasName)
        {
            // The argument is not read; the uniqueness check compares this element against the
            // siblings in its parent list, and only when the personality asks for error UI
            // updates.
            if (CurrentPersonalityModel != null)
            {
                if (CurrentPersonalityModel.isErrorUIUpdateNeeded)
                {
                    // ParentModel must be a UserAliasListModel; the cast throws otherwise, and a
                    // null parent fails on ListItem.
                    var lstName = ((UserAliasListModel)ParentModel).ListItem.Cast<ChildDataElementModel>().ToList();
                    CurrentPersonalityModel.ValidateDataElementNameforListItem(this, lstName);
                }
            }
        }

        /// <summary>
        /// Validates the name as unique when a personality is opened.
        /// </summary>
        public override void ValidateNameForOpenPers()
        {
            if (CurrentPersonalityModel != null)
            {
                // Unlike ValidateName, this does not test isErrorUIUpdateNeeded, so the check runs
                // whatever that flag holds.
                var lstName = ((UserAliasListModel)ParentModel).ListItem.Cast<ChildDataElementModel>().ToList();
                CurrentPersonalityModel.ValidateDataElementNameforListItem(this, lstName);
            }
        }

        /// <summary>
        /// hide red colour error image if validation correct
        /// </summary>
        public override void RaiseErrorForName(bool raise)
        {
            if (CurrentPersonalityModel != null)
            {
                var currentRadio = ErrorHandlingForRadios.VRM030 | ErrorHandlingForRadios.VRM050 | ErrorHandlingForRadios.VRM150 | ErrorHandlingForRadios.VCM150;
                // The Name error is cleared and rebuilt: a raised duplicate or an empty name first
                // gets the unique-name message, then the checks below can add more.
                RemoveError("Name", string.Empty);
                if ((raise || string.IsNullOrEmpty(Name)))
                {
                    SetDataError("Name", Translate.Translate("EntUniqNam").ToString(), "Name");
                }

                var userAliasListModel = CurrentPersonalityModel.GetList<UserAliasListGridModel>(ModelListType.USERALIAS);
                var dataElements = ((UserAliasListModel)ParentModel).ListItem.Cast<DataElementModel>().ToList();
                // The call below runs for an empty name, or when at least two aliases exist and
                // another alias with the same name has a smaller RefID. With three aliases named A
                // at RefIDs 2, 5 and 9, the one at 2 skips it and those at 5 and 9 go through
                // ValidateDataElementName.
                if (string.IsNullOrEmpty(Name) || (dataElements != null && dataElements.Count > 1 && dataElements.Where(element => element.Name == Name && element.RefID != RefID).OrderBy(element => element.RefID).FirstOrDefault(element => element.RefID < RefID) != null))
                {
                    CurrentPersonalityModel.ValidateDataElementName(this, dataElements, 8);
                }

                if (!string.IsNullOrEmpty(Name) && Name.Length > CommonFunctionalities.NameLength)
                {
                    // These errors are tagged with the four radio flags in currentRadio; since the
                    // fourth argument is an ErrorHandlingForRadios and not a bool, these calls
                    // bind to a SetDataError overload other than the override in this class.
                    SetDataError("Name", Translate.Translate("AliasShortNameErr").ToString(), "Name", currentRadio);
                }

                if (!CommonFunctionalities.ValidateSpecialCharacters(Name))
                {
                    SetDataError("Name", Translate.Translate("UnsupportedCharacters").ToString(), "Name", currentRadio);
                }
            }
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // The unit ID is written to the field, skipping ValidateUnitId, so the default raises
            // no error until validation runs.
            _unitId = 1;
        }

        /// <summary>
        /// Run Business rule.
        /// </summary>
        public override void RunBusinessRule()
        {
            // Long name validation runs last and may upper-case and trim the stored long name.
            base.RunBusinessRule();
            this.ValidateName<UserAliasModel>(this);
            ValidateUnitId();
            ValidateLongName();
        }

        /// <summary>
        /// Assign Parent And Personality Model based on IDs.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
        }

        /// <summary>
        /// Adds an error record for the validated control.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <param name="message">The error message.</param>
        internal override void SetDataError(string propertyName, string message, string ctrlName, bool isreferenceinGrid = false, string overRideFieldAttributeName = "")
        {
            // Only the property, message and control name are passed on; the grid and field-name
            // parameters are dropped.
            base.SetDataError(propertyName, message, ctrlName);
            // Siblings with errors are counted after this error is recorded; when the count is 0
            // or 1, for example when this alias is the only one with an error, the parent
            // revalidates its children, and with two or more it is left as is.
            int errorNumber = (((UserAliasListModel)ParentModel).ListItem).Where(a => a.HasError).Count();
            if ((errorNumber == 1 || errorNumber == 0))
                ParentModel.ValidateChildElementsForParent();
        }

        /// <summary>
        /// Delete error terget for the current element..
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        internal override void RemoveError(string propertyName, string controlName = "", bool isreferenceinGrid = false, string overRideFieldName = "")
        {
            // CurrentPersonalityModel is read below without a null check; the callers in this
            // class reach this only after testing it.
            base.RemoveError(propertyName, string.Empty);
            int errorNumber = (((UserAliasListModel)ParentModel).ListItem).Where(a => a.HasError).Count();
            if (CurrentPersonalityModel.ListOfError.ContainsKey(ParentModel))
            {
                // The parent is revalidated only when it already holds a ListItem error and at
                // most one alias still has an error, so its list error is re-evaluated as child
                // errors are cleared.
                if (CurrentPersonalityModel.ListOfError[ParentModel].Any(a => a.PropertyName == "ListItem"))
                {
                    if ((errorNumber == 1 || errorNumber == 0))
                        ParentModel.ValidateChildElementsForParent();
                }
            }
        }
        /// <summary>
        /// To get Additional String.
        /// </summary>
        /// <returns></returns>
        public override string GetAdditionalString()
        {
            var msg = Translate.Translate("UserAliasAdditionalErrorString2").ToString();
            // The alias name is appended straight to the translated prefix, with no separator
            // added here.
            msg = msg + Name;
            return msg;
        }
        /// <summary>
        /// To validate additional string.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }
    }

}
