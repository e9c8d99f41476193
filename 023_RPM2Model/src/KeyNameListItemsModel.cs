/*
 * Represents one row of the key names list, a key name paired with a key number, and keeps both
 * valid and unique across the list. Each setter ignores an unchanged value, checks its own field,
 * and then asks ParentModel to re-run its rules. For the list options model that re-runs every
 * row, so duplicate errors appear or clear on all affected rows. The checks find their sibling
 * rows through CurrentPersonalityModel and do nothing until that reference is set.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace RPM2_Model
{
    public class KeyNameListItemsModel : ChildDataElementModel
    {
        private string _keyName;
        private string _keyNumber;
        /// <summary>
        /// Upper bound for key numbers; with the five-character limit it allows values from 1 to
        /// 65535.
        /// </summary>
        private const int KEYNUMBER_MAXLIMIT = 65535;
        public KeyNameListItemsModel()
        {
            ElementName = "Key Names List Options";
            SetDefaultValues();
        }

        [CompareProperty("Key Name", 2)]
        [DefaultValue("")]
        [Field(FieldName = "Key Name", SupportedRadios = ErrorHandlingForRadios.EDACS | ErrorHandlingForRadios.LTR)]
        public string KeyName
        {
            get
            {
                return _keyName;
            }
            set
            {
                // An equal value returns early, so reassigning the same name triggers neither its
                // validation nor the parent's re-run.
                if (value != _keyName)
                {
                    _keyName = value;
                    ValidateKeyName();
                    if (ParentModel != null)
                    {
                        ParentModel.RunBusinessRule();
                    }
                }
            }
        }

        [CompareProperty("Key Number", 3)]
        [DefaultValue("")]
        [Field(FieldName = "Key Number", SupportedRadios = ErrorHandlingForRadios.EDACS | ErrorHandlingForRadios.LTR)]
        public string KeyNumber
        {
            get
            {
                return _keyNumber;
            }
            set
            {
                if (value != _keyNumber)
                {
                    _keyNumber = value;
                    ValidateKeyNumber();
                    if (ParentModel != null)
                    {
                        ParentModel.RunBusinessRule();
                    }
                }
            }
        }
        private void ValidateKeyName()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeyName");
                // Names longer than 16 characters are cut to their first 16 in the field itself,
                // and the cut raises no error.
                if (_keyName != null && _keyName.Length > 16)
                {
                    _keyName = _keyName.Substring(0, 16);
                }
                if (_keyName == "" || _keyName == null)
                {
                    SetDataError("KeyName", "KeyNameEmptyErr".Translate());
                }
                else if (!CommonFunctionalities.IsInSupportedLanguage(_keyName))
                {
                    SetDataError("KeyName", "ToCheckLanguage".Translate(), "KeyName");
                }
                else
                {
                    // The row counts itself when it belongs to this list, so only a count above
                    // one reports a duplicate; e.g. two rows named "Gate" both get the error once
                    // each is re-checked.
                    List<KeyNameListItemsModel> KeyNameList = CurrentPersonalityModel.CreateOption<KeyNameListOptionsModel>(ViewModelEnum.KeyNameListOptionsEnum).KeyNamesListOptionsList.Cast<KeyNameListItemsModel>().ToList();
                    if (KeyNameList.Where(a => a.KeyName == _keyName).Count() > 1)
                    {
                        SetDataError("KeyName", "KeyNameErrMsg".Translate());
                    }
                }
            }
        }

        private void ValidateKeyNumber()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeyNumber");
                // A length above five rejects text such as "123456" before any parsing; this first
                // error targets "Key Number".
                if (_keyNumber == "" || _keyNumber == null || _keyNumber.Length > 5)
                {
                    SetDataError("KeyNumber", "GrpIdMsg".Translate(), "Key Number");
                }
                else
                {
                    // Non-digit text such as "12a" does not parse and is reported as an error;
                    // only length is checked before this point.
                    int res;
                    // For example "0" and "65536" fail the range while "1" and "65535" pass;
                    // duplicates are then counted the same way as for names.
                    if (!int.TryParse(_keyNumber, out res) || res < 1 || res > KEYNUMBER_MAXLIMIT)
                    {
                        SetDataError("KeyNumber", "GrpIdMsg".Translate());
                    }
                    else
                    {
                        List<KeyNameListItemsModel> KeyNameList = CurrentPersonalityModel.CreateOption<KeyNameListOptionsModel>(ViewModelEnum.KeyNameListOptionsEnum).KeyNamesListOptionsList.Cast<KeyNameListItemsModel>().ToList();
                        if (KeyNameList.Where(a => a.KeyNumber == KeyNumber).Count() > 1)
                        {
                            SetDataError("KeyNumber", "KeyNumberErrMsg".Translate());
                        }
                    }
                }
            }
        }
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // Checks the name first and then the number; each check clears and re-sets only its
            // own error key.
            ValidateKeyName();
            ValidateKeyNumber();
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _keyName = "";
            _keyNumber = "";
        }

        /// <summary>
        /// Re-runs the rules of every row in the list, which refreshes duplicate errors on all
        /// rows.
        /// </summary>
        internal override void ValidateOrder()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.CreateOption<KeyNameListOptionsModel>(ViewModelEnum.KeyNameListOptionsEnum).KeyNamesListOptionsList
                    .Cast<KeyNameListItemsModel>().ToList().ForEach(a => { a.RunBusinessRule(); });
            }
        }

        public override string GetAdditionalString()
        {
            // For example, Order 4 gives " for key Names List # 4".
            return " for key Names List # " + Order;
        }

        public override string GetParentName()
        {
            // Returns the same text as the list options model's ElementName.
            return ElementName;
        }
    }
}
