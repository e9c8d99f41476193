/*
 * Models the programmable menu table: each entry pairs a menu number with one conventional and one
 * trunked menu function, and the options model holds the entries. Setting either function reruns
 * its validator only when the value changes. The validators skip everything until a personality is
 * attached, so RunBusinessRule is what checks values set before then. The options model fills 20
 * default entries and then calls AssignReferenceOnID, which attaches the personality and parent to
 * each entry and runs its rules, validating the defaults in one pass.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using static RPM2_Utilities.Translator;
using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// Contains business Model for a programmable menu option.
    /// </summary>
    public class ProgrammableMenuOptionModel : ChildDataElementModel
    {
        private ProgrammableMenusConvList _convMenu;

        private ProgrammableMenusTrunkedList _trunkedMenu;

        private string _index;
        /// <summary>
        /// Intilises the ProgrammableMenuOption model
        /// </summary>
        public ProgrammableMenuOptionModel()
        {
            ElementName = "Programmable Menu Options";
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }
        /// <summary>
        /// Selects the Conventional Menu
        /// </summary>
        [CompareProperty("Conventional Menu", 3)]
        [Field(FieldName = "Conventional Menu", SupportedRadios = ErrorHandlingForRadios.RPM)]
        public ProgrammableMenusConvList ConvMenu
        {
            get
            {
                return _convMenu;
            }
            set
            {
                // Assigning the same value again neither stores it nor revalidates.
                if (value != _convMenu)
                {
                    _convMenu = value;
                    ValidateConvMenu();
                }
            }
        }
        /// <summary>
        /// Sets the Trunked Menu
        /// </summary>
        [CompareProperty("Trunked Menu", 2)]
        [Field(FieldName = "Trunked Menu", SupportedRadios = ErrorHandlingForRadios.TRIDENTCP1G1)]
        public ProgrammableMenusTrunkedList TrunkedMenu
        {
            get
            {
                return _trunkedMenu;
            }
            set
            {
                if (value != _trunkedMenu)
                {
                    _trunkedMenu = value;
                    ValidateTrunkedMenu();
                }
            }
        }
        /// <summary>
        /// Sets the Index
        /// </summary>
        [CompareProperty("Menu #", 1)]
        public string Index
        {
            get
            {
                return _index;
            }
            set
            {
                if (value != _index)
                {
                    _index = value;
                }
            }
        }

        /// <summary>
        /// Validate Trunked Menu (Maximum 1)
        /// </summary>
        public void ValidateTrunkedMenu()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // The previous TrunkedMenu error is cleared first, so a value that is now allowed
                // leaves no error behind.
                this.RemoveError("TrunkedMenu");

                int Validate_trunked = Convert.ToInt32(ProgrammableMenusTrunkedList.Site_Alias_Lock);

                // Compared as integers; Site_Alias_Lock is flagged only when a
                // PersonalitySynopsisModel exists, and the error carries the combined RLN, RPM and
                // TITAN radio flags.
                if (Convert.ToInt32(_trunkedMenu) == Validate_trunked && this.CurrentPersonalityModel != null &&
                    this.CurrentPersonalityModel.PersonalitySynopsisModel != null)
                {
                    ErrorHandlingForRadios _errorHandlingRadio =
                        ErrorHandlingForRadios.RLN | ErrorHandlingForRadios.RPM |
                        ErrorHandlingForRadios.TITAN;
                    
                    this.SetDataError("TrunkedMenu", string.Format(Translate.Translate("SiteAliasErrMsg").ToString()), "TrunkedMenu", _errorHandlingRadio);
                }
                // Change_Pin is flagged with the RZA and RPM radio flags instead.
                if (_trunkedMenu == ProgrammableMenusTrunkedList.Change_Pin)
                {
                    this.SetDataError("TrunkedMenu", string.Format(Translate.Translate("ChngPinErr").ToString()), "TrunkedMenu",
                        ErrorHandlingForRadios.RZA | ErrorHandlingForRadios.RPM);
                }

            }
        }

        /// <summary>
        /// Validates Convmenu (Maximum 1)
        /// </summary>
        public void ValidateConvMenu()
        {
            if (this.CurrentPersonalityModel != null)
            {
                this.RemoveError("ConvMenu");
                // Deny_So is flagged with no radio flags passed, unlike Change_Pin below.
                if (_convMenu == ProgrammableMenusConvList.Deny_So)
                {
                    this.SetDataError("ConvMenu", string.Format(Translate.Translate("ConvMenuErr").ToString()), "ConvMenu");
                }
                if (_convMenu == ProgrammableMenusConvList.Change_Pin)
                {
                    this.SetDataError("ConvMenu", string.Format(Translate.Translate("ChngPinErr").ToString()), "ConvMenu", ErrorHandlingForRadios.RZA | ErrorHandlingForRadios.RPM );
                }
            }
        }
         /// <summary>
        /// Intial Business Rules.
        /// </summary>
        public override void RunBusinessRule()
        {
            // Base rules run first, then both menu checks, so errors match the current values even
            // when the setters ran before a personality was attached.
            base.RunBusinessRule();
            ValidateTrunkedMenu();
            ValidateConvMenu();
        }
    }

    /// <summary>
    /// Programmable Menus Options Model
    /// </summary>
    public class ProgrammableMenusOptionsModel : OptionsBase
    {
        private ObservableCollection<ChildDataElementModel> _ProgrammableMenuList;
        public int index = 0;
        /// <summary>
        /// Sets the ProgrammableMenu options
        /// </summary>
        [CompareProperty("Programmable Menus", 1, false, "", "Index")]
        public ObservableCollection<ChildDataElementModel> ProgrammableMenuList
        {
            // The list is not created on first read; it stays null until SetDefaultValues runs or
            // a list is assigned, and AssignReferenceOnID needs it set.
            get
            {
                return _ProgrammableMenuList;
            }
            set
            {
                _ProgrammableMenuList = value;
            }
        }

        /// <summary>
        /// Initilises the ProgrammableMenuOPtionsModel
        /// </summary>
        public ProgrammableMenusOptionsModel()
        {
            ElementName = "Programmable Menu Options";
            this.OptionType = ViewModelEnum.ProgrammableMenus;
        }

        /// <summary>
        /// Populates the menu list with 20 entries.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Needs CurrentPersonalityModel set, because each iteration asks it to add an entry.
            base.SetDefaultValues();
            _ProgrammableMenuList = new ObservableCollection<ChildDataElementModel>();

            for (int i = 1; i <= 20; i++)
            {
                // Each call must append exactly one ProgrammableMenuOptionModel, because the new
                // entry is read back at index i - 1; for example, the fifth pass reads
                // _ProgrammableMenuList[4].
                this.CurrentPersonalityModel.AddCollections<ProgrammableMenuOptionModel>(this, _ProgrammableMenuList);

                ProgrammableMenuOptionModel programmableMenulist = _ProgrammableMenuList[i - 1] as ProgrammableMenuOptionModel;

                // Menu numbers run from "1" to "20", one more than the list position.
                programmableMenulist.Index = Convert.ToString(i);
                // Entries 1 to 6 use the same function on both lists. From 7 to 14 the
                // conventional list runs one function ahead because it has no High_Low; for
                // example, entry 8 is EIA_Volume trunked but Lockout conventional.
                switch (i)
                {
                    case 1:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.Disabled;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.Disabled;
                        break;
                    case 2:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.No_Op;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.No_Op;
                        break;
                    case 3:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.Conventional;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.Conventional;
                        break;
                    case 4:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.Signaling;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.Signaling;
                        break;
                    case 5:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.Change_Selection_Type; ;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.Change_Selection_Type;
                        break;
                    case 6:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.Graphic_Colour;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.Graphic_Colour;
                        break;
                    case 7:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.High_Low;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.EIA_Volume;
                        break;
                    case 8:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.EIA_Volume;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.Lockout;
                        break;
                    case 9:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.Lockout;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.Macro;
                        break;
                    case 10:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.Macro;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.Mute;
                        break;
                    case 11:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.Mute;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.Scan;
                        break;
                    case 12:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.Scan;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.SiteLock;
                        break;
                    case 13:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.SiteLock; ;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.Talk_Permit_Tone;
                        break;
                    case 14:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.Talk_Permit_Tone;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.TOT_Reset;
                        break;
                    // Entries 15 to 20 are TOT_Reset on both lists.
                    default:
                        programmableMenulist.TrunkedMenu = ProgrammableMenusTrunkedList.TOT_Reset;
                        programmableMenulist.ConvMenu = ProgrammableMenusConvList.TOT_Reset;
                        break;
                }
            }

            // Attaches personality and parent to all 20 entries and runs their rules, which the
            // setters above may have skipped.
            AssignReferenceOnID();
        }
        /// <summary>
        /// Assign Reference based on ID
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // Base references are resolved first, and each entry gets its personality and parent
            // before its own references and rules run.
            base.AssignReferenceOnID();
            foreach (var menu in this.ProgrammableMenuList)
            {
                menu.CurrentPersonalityModel = this.CurrentPersonalityModel;
                menu.ParentModel = this;
                menu.AssignReferenceOnID();
                menu.RunBusinessRule();

            }
        }
    }
}
