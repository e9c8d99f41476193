/*
 * Holds one programmable menu item for a personality: its name, its op code, a display flag kept
 * as text, and a list of child elements that forms an inner menu. Display, MenuItemName and
 * SubMenu carry CompareProperty attributes, while OPCode has none. Construction sets the element
 * name and then applies the defaults, so Display starts as "True".
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RPM2_Model
{
    public class CustomProgrammableMenuItemModel : ChildDataElementModel
    {
        private CustomMenuItemName _menuItemName;
        private CustomMenuItemOpCode _opCode;
        private string _display;
        private ObservableCollection<ChildDataElementModel> _subMenu;

        /// <summary>
        /// SetDefaultValues runs after ElementName is set, and the override calls the base defaults
        /// before it assigns Display.
        /// </summary>
        public CustomProgrammableMenuItemModel()
        {
            ElementName = "Programmable Menu Options for XL Radios";
            SetDefaultValues();
        }

        #region Display

        [CompareProperty("Display", 2, false)]
        [DefaultValue("True")]
        public string Display
        {
            get { return _display; }
            set
            {
                // The setters skip only the assignment of an equal value. They raise no change
                // notification and run no validation.
                if (_display != value)
                {
                    _display = value;
                }
            }
        }

        #endregion Display

        #region MenuItemName

        [CompareProperty("Menu Item Name", 1, false)]
        public CustomMenuItemName MenuItemName
        {
            get { return _menuItemName; }
            set
            {
                if (_menuItemName != value)
                {
                    _menuItemName = value;
                }
            }
        }

        #endregion MenuItemName

        #region OpCode

        public CustomMenuItemOpCode OPCode
        {
            get { return _opCode; }
            set
            {
                if (_opCode != value)
                {
                    _opCode = value;
                }
            }
        }

        #endregion OpCode

        #region SubMenu

        [CompareProperty("Inner Menu", 3, false, "", "MenuItemName")]
        public ObservableCollection<ChildDataElementModel> SubMenu
        {
            get
            {
                // The list is created on first read, and again after the setter assigns null, so
                // the getter never returns null.
                if (_subMenu == null)
                {
                    _subMenu = new ObservableCollection<ChildDataElementModel>();
                }
                return _subMenu;
            }
            set { _subMenu = value; }
        }

        #endregion SubMenu

        /// <summary>
        /// Set default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
              Display = "True";
        }
    }
}
