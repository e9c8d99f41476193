/*
 * Holds the desktop fixed volume text and a list of sixteen DesktopOptionModel rows, and mirrors
 * both into the system group keys option that it fetches from the personality model. Setting
 * DesktopFixedVolume validates the value as a number from 0 to 40 and then copies it across.
 * Assigning SystemGroupList hands that same collection instance to the option. AssignReferenceOnID
 * gives each row its parent and personality model before the row resolves its own references, and
 * RunBusinessRule runs each row's rules.
 */
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

/*
***************************************************************************
*  @brief       This file purpose is to represent the data model of
*               Desktop Options data.
***************************************************************************
*/

namespace RPM2_Model
{
    /// <summary>
    /// Contains desktop options data
    /// </summary>
    public class DesktopOptionsModel : OptionsBase
    {
        /// <summary>
        /// The volume is stored as text and only parsed during validation, so any string can be
        /// held; a bad one only produces a data error.
        /// </summary>
        private string _desktopfixedvolume;
        private ObservableCollection<ChildDataElementModel> _systemGroupList;
        /// <summary>
        /// DesktopOptionModel.RefreshSystemGroupKeys sets this to true before it copies a row to
        /// the system group keys option and sets it back to false afterwards; nothing in this class
        /// reads it.
        /// </summary>
        public bool _validateflag;

        /// <summary>
        /// Initializes a new instance of the <see cref="DesktopOptionsModel"/> class.
        /// </summary>
        public DesktopOptionsModel()
        {
            ElementName = "Desktop Options";
            SetDefaultValues();
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Assigning the field rather than the property keeps validation and mirroring from
            // running while defaults are set.
            _desktopfixedvolume = "8";
            // With no personality model the list is left unset here, and the SystemGroupList
            // getter builds it on first use.
            if (CurrentPersonalityModel != null)
            {
                _systemGroupList = new ObservableCollection<ChildDataElementModel>();
                // Makes one AddCollections call per desktop row; RefreshSystemGroupKeys indexes
                // this list with its row Order minus one, so Order "1" maps to index 0.
                for (int i = 0; i < 16; i++)
                {
                    CurrentPersonalityModel.AddCollections<DesktopOptionModel>(this, _systemGroupList);
                }
            }
        }
        /// <summary>
        /// Gets or sets the desktop fixed volume.
        /// </summary>
        /// <value>
        /// The desktop fixed volume.
        /// </value>
        [Field(FieldName = "Long Name", SupportedRadios = ErrorHandlingForRadios.Serialization | ErrorHandlingForRadios.Ban | ErrorHandlingForRadios.Orion)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Desktop Fixed Volume", 9)]
        [DefaultValue("8")]
        public string DesktopFixedVolume
        {
            get { return _desktopfixedvolume; }

            set
            {
                _desktopfixedvolume = value;
                // Runs validation on every assignment, even when the value is unchanged;
                // validation also pushes the value to the system group keys option.
                ValidateDesktopFixedVolume();
            }
        }


        public override void ActionOnRadioChange()
        {
            base.ActionOnRadioChange();
            ValidateDesktopFixedVolume();
        }

        /// <summary>
        /// Gets System Group List
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Desktop Options", 1, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> SystemGroupList
        {
            get
            {
                // This lazy path covers the case where SetDefaultValues ran before a personality
                // model was attached.
                if (_systemGroupList == null)
                {
                    _systemGroupList = new ObservableCollection<ChildDataElementModel>();

                    for (int i = 0; i < 16; i++)
                    {
                        CurrentPersonalityModel.AddCollections<DesktopOptionModel>(this, _systemGroupList);
                    }
                }

                return _systemGroupList;
            }

            set
            {
                // The option ends up holding this very collection instance, so edits to a row are
                // seen through both models; the inequality check skips the assignment when the
                // option already has it.
                _systemGroupList = value;

                if (CurrentPersonalityModel != null)
                {
                    var systemGroupKeysOption = CurrentPersonalityModel.GetOption<SystemGroupKeysModel>(ViewModelEnum.SystemGroupKeys);
                    if (systemGroupKeysOption != null && systemGroupKeysOption.SystemGroupList != _systemGroupList)
                    {
                        systemGroupKeysOption.SystemGroupList = _systemGroupList;
                    }
                }
            }
        }

        /// <summary>
        /// Method to Validate Desktop Fixed Volume
        /// </summary>
        public void ValidateDesktopFixedVolume()
        {
            if (CurrentPersonalityModel != null)
            {
                // Clears the earlier error first so only the current value's result remains.
                RemoveError("DesktopFixedVolume", "");
                if (BRule.ValidateOnlyNumericsForFloatValue(_desktopfixedvolume))
                {
            // For example, "12.5" parses as 12.5 and passes, "41" gets the range error, and "abc"
            // fails the numeric check and takes the else branch.
            var localeCultureImp = Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(_desktopfixedvolume));
                    if (localeCultureImp < 0 || localeCultureImp > 40)
                    {
                        SetDataError("DesktopFixedVolume", string.Format(RPM2_Utilities.Translator.Translate.Translate("DesktopValidrange").ToString()), "txtDesktopfixedvolume");
                    }
                }
                else
                {
                    SetDataError("DesktopFixedVolume", "Enter Numeric value", "txtDesktopfixedvolume");
                }

                // The value is copied whether or not it passed the checks above.
                var systemGroupKeysOption = CurrentPersonalityModel.GetOption<SystemGroupKeysModel>(ViewModelEnum.SystemGroupKeys);
                if (systemGroupKeysOption != null && systemGroupKeysOption.DesktopFixedVolume != _desktopfixedvolume)
                {
                    systemGroupKeysOption.DesktopFixedVolume = _desktopfixedvolume;
                }
            }
        }

        /// <summary>
        /// Assigns the reference on identifier.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();

            // Reads the property so the list is created if it is missing; each row needs
            // CurrentPersonalityModel set before AssignReferenceOnID, because the row looks its
            // system up in that model.
            foreach (var systemGroup in SystemGroupList)
            {
                systemGroup.CurrentPersonalityModel = CurrentPersonalityModel;
                systemGroup.ParentModel = this;
                systemGroup.AssignReferenceOnID();
            }
        }

        /// <summary>
        /// Executes the business rule.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();

            // Reads the field directly, and the volume check is repeated once for each of the
            // sixteen rows.
            foreach (var systemGroup in _systemGroupList)
            {
                systemGroup.RunBusinessRule();
                ValidateDesktopFixedVolume();
            }
        }
    }
}
