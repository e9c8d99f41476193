/*
 * Holds one control head's key and knob assignments as eleven strings: ten key properties and one
 * knob property, each backed by a private field. Each property carries a DefaultValue and a
 * CompareProperty label with an order number. The constructor names the element and then calls
 * SetDefaultValues. SetDefaultValues runs the base defaults, assigns each property the same value
 * its DefaultValue attribute names, and replaces both item dictionaries with empty ones. Only the
 * knob setter alters its input; the key setters store values unchanged.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// This class represents the model for XG25M ControlHead Key definitions
    /// </summary>

    public class XG25MSystemControlHeadModel : ChildDataElementModel
    {
        #region Private Fields

      
        /// <summary>
        /// Backing fields for the properties below; the key setters do no checking, so any string,
        /// including null, is stored as given.
        /// </summary>
        private string XG25MKeyComboBox_A_SelectedItem;
        private string XG25MKeyComboBox_B_SelectedItem;
        private string XG25MKeyComboBox_C_SelectedItem;
        private string XG25MKeyComboBox_OPT_SelectedItem;
        private string XG25MKeyComboBox_CLR_SelectedItem;
        private string XG25MKeyComboBox_MENU_SelectedItem;
        private string XG25MKeyComboBox_SCAN_SelectedItem;
        private string XG25MKeyComboBox_PLUS_SelectedItem;
        private string XG25MKeyComboBox_MINUS_SelectedItem;
        private string XG25MKeyComboBox_EMER_SelectedItem;
        private string XG25MKnobComboBox_KNOB_SelectedItem;

        #endregion Private Fields



        #region Protected Fields

        #endregion Protected Fields

        #region Public Constructors

        /// <summary>
        /// ElementName is set before SetDefaultValues runs, and every property holds its default as
        /// soon as construction ends.
        /// </summary>
        public XG25MSystemControlHeadModel()
        {
            ElementName = "Control Unit Keypad Options";
            SetDefaultValues();
        }

        #endregion Public Constructors

        #region Publics

        /// <summary>
        /// The CompareProperty order numbers run 1 to 11 across the properties: KNOB 1, PLUS 2,
        /// MINUS 3, A 4, B 5, C 6, OPTION 7, CLEAR 8, MENU 9, SCAN 10, EMER 11. They do not follow
        /// declaration order.
        /// </summary>
        [DefaultValue("")]
        [CompareProperty("XG-25M System Keys - A", 4)]
        public string XG25MKeyComboBox_A
        {
            get
            {
                return XG25MKeyComboBox_A_SelectedItem;
            }
            set
            {
                XG25MKeyComboBox_A_SelectedItem = value;
            }
        }

        [DefaultValue("")]
        [CompareProperty("XG-25M System Keys - B", 5)]
        public string XG25MKeyComboBox_B
        {
            get
            {
                return XG25MKeyComboBox_B_SelectedItem;
            }
            set
            {
                XG25MKeyComboBox_B_SelectedItem = value;
            }
        }

        [DefaultValue("")]
        [CompareProperty("XG-25M System Keys - C", 6)]
        public string XG25MKeyComboBox_C
        {
            get
            {
                return XG25MKeyComboBox_C_SelectedItem;
            }
            set
            {
                XG25MKeyComboBox_C_SelectedItem = value;
            }
        }

        [DefaultValue("OPT1")]
        [CompareProperty("XG-25M System Keys - OPTION", 7)]
        public string XG25MKeyComboBox_OPT
        {
            get
            {
                return XG25MKeyComboBox_OPT_SelectedItem;
            }
            set
            {
                XG25MKeyComboBox_OPT_SelectedItem = value;
            }
        }

        /// <summary>
        /// The trailing spaces are part of the value: "MON CLR ", "MENU    " and "SCAN    " are
        /// each eight characters. SetDefaultValues assigns the identical strings, so editing one
        /// without the other makes the attribute and the assigned default differ.
        /// </summary>
        [DefaultValue("MON CLR ")]
        [CompareProperty("XG-25M System Keys - CLEAR", 8)]
        public string XG25MKeyComboBox_CLR
        {
            get
            {
                return XG25MKeyComboBox_CLR_SelectedItem;
            }
            set
            {
                XG25MKeyComboBox_CLR_SelectedItem = value;
            }
        }

        [DefaultValue("MENU    ")]
        [CompareProperty("XG-25M System Keys - MENU", 9)]
        public string XG25MKeyComboBox_MENU
        {
            get
            {
                return XG25MKeyComboBox_MENU_SelectedItem;
            }
            set
            {
                XG25MKeyComboBox_MENU_SelectedItem = value;
            }
        }

        [DefaultValue("SCAN    ")]
        [CompareProperty("XG-25M System Keys - SCAN", 10)]
        public string XG25MKeyComboBox_SCAN
        {
            get
            {
                return XG25MKeyComboBox_SCAN_SelectedItem;
            }
            set
            {
                XG25MKeyComboBox_SCAN_SelectedItem = value;
            }
        }

        [DefaultValue("SYS UP")]
        [CompareProperty("XG-25M System Keys - Key +", 2)]
        public string XG25MKeyComboBox_PLUS
        {
            get
            {
                return XG25MKeyComboBox_PLUS_SelectedItem;
            }
            set
            {
                XG25MKeyComboBox_PLUS_SelectedItem = value;
            }
        }

        [DefaultValue("SYS DWN")]
        [CompareProperty("XG-25M System Keys - Key -", 3)]
        public string XG25MKeyComboBox_MINUS
        {
            get
            {
                return XG25MKeyComboBox_MINUS_SelectedItem;
            }
            set
            {
                XG25MKeyComboBox_MINUS_SelectedItem = value;
            }
        }

        [DefaultValue("EMER")]
        [CompareProperty("XG-25M System Keys - EMER", 11)]
        public string XG25MKeyComboBox_EMER
        {
            get
            {
                return XG25MKeyComboBox_EMER_SelectedItem;
            }
            set
            {
                XG25MKeyComboBox_EMER_SelectedItem = value;
            }
        }

        [DefaultValue("GRP")]
        [CompareProperty("XG-25M System Keys - KNOB", 1)]
        public string XG25MKnobComboBox_KNOB
        {
            get
            {
                return XG25MKnobComboBox_KNOB_SelectedItem;
            }
            set
            {
           
                // Contains is ordinal and case-sensitive, so "ZONEN1" becomes "ZONE    " (eight
                // characters) while "zonen1" is stored unchanged. Because Contains is called on
                // value, assigning null here throws, unlike the key setters.
                if (value.Contains("ZONEN"))
                {
                    value = "ZONE    ";
                }
                XG25MKnobComboBox_KNOB_SelectedItem = value;
            }
        }

        #endregion Publics

        #region Public Fields

        /// <summary>
        /// Public lists keyed by byte; the class only creates them, and nothing shown fills them.
        /// </summary>
        public Dictionary<byte, string> _XG25MKeyComboBoxItems;

        /// <summary>
        /// Each SetDefaultValues call replaces this dictionary with a new empty instance, as it
        /// does the one above. Earlier entries are lost, and references taken before the call still
        /// point to the old instance.
        /// </summary>
        public Dictionary<byte, string> _XG25MKnobComboBoxItems;

        #endregion Public Fields

        #region Private Methods

        #endregion Private Methods

        #region Public Methods

        public override void SetDefaultValues()
        {
            // The base defaults run first, so the values assigned below take effect after anything
            // the base sets.
            base.SetDefaultValues();
            XG25MKeyComboBox_A = "";
            XG25MKeyComboBox_B = "";
            XG25MKeyComboBox_C = "";
            XG25MKeyComboBox_OPT = "OPT1";
            XG25MKeyComboBox_CLR = "MON CLR ";
            XG25MKeyComboBox_MENU = "MENU    ";
            XG25MKeyComboBox_SCAN = "SCAN    ";
            XG25MKeyComboBox_PLUS = "SYS UP";
            XG25MKeyComboBox_MINUS = "SYS DWN";
           XG25MKeyComboBox_EMER = "EMER";
            // This goes through the knob setter; "GRP" does not contain "ZONEN", so it is stored
            // as is.
            XG25MKnobComboBox_KNOB = "GRP";
            // Both dictionaries are created here and not at their declaration, so they exist only
            // once SetDefaultValues has run.
            _XG25MKeyComboBoxItems = new Dictionary<byte, string>();
            _XG25MKnobComboBoxItems = new Dictionary<byte, string>();
        }

        #endregion Public Methods
    }
}
