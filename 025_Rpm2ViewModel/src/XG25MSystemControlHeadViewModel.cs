/*
 * Edits the XG-25M system control head: ten key selections and one knob selection. Each is held as
 * a label string on an XG25MSystemControlHeadModel and exposed as a string property that reads
 * from and writes through to it. FillComboBoxesData builds the choice lists by reflection, mapping
 * each labelled member of PortableSystemKeys and of PortableSystemKnobKeys from its byte value to
 * its Description text. Each setter picks its notification by _validationflag:
 * NotifyOfPropertyChange while the flag is true and RaisePropertyChanged otherwise. The
 * constructors raise the flag only around filling the lists. The parameterless constructor
 * subscribes to the event aggregator, and Dispose(true) unsubscribes through ReleaseResources.
 * ResetComboBoxesToDefault writes a fixed label into every selection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using RPM2_Model;
using RPM2_Utilities;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;

#region RPM 2
namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public partial class XG25MSystemControlHeadViewModel : ErrorModelBase
    {
        #region Class Members
        /// <summary>
        /// Choice lists that map the byte code of an enum member to its Description label. They are
        /// replaced by FillComboBoxesData and left out of YAML output through their properties.
        /// </summary>
        Dictionary<byte, String> _XG25MKeyComboBoxItems;
        Dictionary<byte, String> _XG25MKnobComboBoxItems;
        /// <summary>
        /// Each setter stores its selection here, while the getters read the model instead.
        /// </summary>
        String XG25MKeyComboBox_A_SelectedItem;
        String XG25MKeyComboBox_B_SelectedItem;
        String XG25MKeyComboBox_C_SelectedItem;
        String XG25MKeyComboBox_OPT_SelectedItem;
        String XG25MKeyComboBox_CLR_SelectedItem;
        String XG25MKeyComboBox_MENU_SelectedItem;
        String XG25MKeyComboBox_SCAN_SelectedItem;
        String XG25MKeyComboBox_PLUS_SelectedItem;
        String XG25MKeyComboBox_MINUS_SelectedItem;
        String XG25MKeyComboBox_EMER_SelectedItem;
        String XG25MKnobComboBox_KNOB_SelectedItem;
        /// <summary>
        /// The wrapped sub-model. Every selection getter and setter dereferences it, so it has to
        /// be non-null before they are used.
        /// </summary>
        XG25MSystemControlHeadModel _currentXG25MSystemControlHeadModel;

        /// <summary>
        /// While true, the setters notify through NotifyOfPropertyChange; while false, through
        /// RaisePropertyChanged. It starts false, and each constructor sets it back to false after
        /// its fill step.
        /// </summary>
        bool _validationflag = false;
        #endregion

        #region Constructors

        #region Overload constructor
        /// <summary>
        /// overload Constructor
        /// </summary>
        /// <param name="xg25msys">(XG25MSystemControlHeadModel) instance of XG25MSystemControlHeadModel class</param>
        public XG25MSystemControlHeadViewModel(XG25MSystemControlHeadModel xg25msys)
            : base(xg25msys)
        {
            try
            {
                // Wraps the given sub-model without changing any of its selections.
                _currentXG25MSystemControlHeadModel = xg25msys;
                //to remove the dirty marker
                _validationflag = true;
                //Fill ComboBoxes with Data
                FillComboBoxesData();
                // If FillComboBoxesData throws, this line is skipped and the flag stays true, but
                // the catch block then disposes the instance and rethrows.
                _validationflag = false;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        #endregion

        #region Default constructor
        public XG25MSystemControlHeadViewModel()
            : base()
        {
            try
            {
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    // The event aggregator is left unset when there is no current personality view
                    // model.
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                }
                // If CreateOption returns null, the sub-model stays null. The choice lists are
                // still filled because filling them does not touch the model.
                ControlUnitKeypadOptionsModel controlUnitKeypadOptionsModel = CurrentPersonalityModel.CreateOption<ControlUnitKeypadOptionsModel>(ViewModelEnum.Set_Control_Unit_Keypad_Options);
                if (controlUnitKeypadOptionsModel != null)
                {
                    _currentXG25MSystemControlHeadModel = controlUnitKeypadOptionsModel.XG25MSystemKeys;
                    CurrentXG25MSystemControlHeadModel.CurrentPersonalityModel = null;
                    CurrentElement = _currentXG25MSystemControlHeadModel;
                }
                // Registers this instance with the aggregator; ReleaseResources removes it again
                // on Dispose(true).
                _eventAggregator.Subscribe(this);
                //to remove the dirty marker
                _validationflag = true;
                //Fill ComboBoxes with Data
                FillComboBoxesData();
                _validationflag = false;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        #endregion

        #endregion

        #region Dispose
        /// <summary>
        /// Release the event subscription
        /// </summary>
        private void ReleaseResources()
        {
            // Undoes the Subscribe made in the parameterless constructor.
            _eventAggregator.Unsubscribe(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block makes the base disposal run even if Unsubscribe throws. When
                // disposing is false, only the base runs and the subscription is left in place.
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Custom Methods

        /// <summary>
        /// Fills the key and knob choices (byte code to label) from the portable system key and
        /// knob enums, whose labels include the defaults used here (OPT1, SYS UP, EMER, GRP, ZONEN).
        /// </summary>
        private void FillComboBoxesData()
        {
            // Each call replaces both dictionaries with new ones and raises no change
            // notification.
            _XG25MKeyComboBoxItems = ComboBoxItems(typeof(PortableSystemKeys));
            _XG25MKnobComboBoxItems = ComboBoxItems(typeof(PortableSystemKnobKeys));
        }

        /// <summary>
        /// Each enum member with a label, by code; the unlabelled alias names are skipped.
        /// </summary>
        private static Dictionary<byte, String> ComboBoxItems(Type keys)
        {
            Dictionary<byte, String> items = new Dictionary<byte, String>();
            // An enum's named members are its public static fields, so this loop visits every
            // member, including aliases that share a value.
            foreach (FieldInfo field in keys.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // GetCustomAttribute returns null for a member without a Description, and such a
                // member is skipped.
                var label = (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
                // Convert.ToByte throws OverflowException for a value outside 0 to 255. The
                // indexer overwrites, so if two labelled members share a value, the label of the
                // member visited last remains. For example, a member with value 3 and Description
                // X yields the entry 3 to X.
                if (label != null)
                    items[Convert.ToByte(field.GetRawConstantValue())] = label.Description;
            }
            // An enum with no labelled members gives an empty dictionary.
            return items;
        }

        /// <summary>
        /// Reset ComboBoxes to their default values
        /// </summary>
        public void ResetComboBoxesToDefault()
        {
            // Called after construction, the flag is false, so each of these eleven assignments
            // writes into the model and goes through RaisePropertyChanged. Keys A, B and C are
            // reset to the empty string.
            XG25MKeyComboBox_A = "";
            XG25MKeyComboBox_B = "";
            XG25MKeyComboBox_C = "";
            XG25MKeyComboBox_OPT = "OPT1";
            // The labels are stored exactly as written, so the trailing spaces on the CLR, MENU
            // and SCAN defaults are kept in the model.
            XG25MKeyComboBox_CLR = "MON CLR ";
            XG25MKeyComboBox_MENU = "MENU    ";
            XG25MKeyComboBox_SCAN = "SCAN    ";
            XG25MKeyComboBox_PLUS = "SYS UP";
            XG25MKeyComboBox_MINUS = "SYS DWN";
            XG25MKeyComboBox_EMER = "EMER";
            // The knob selection is the only one reset here that belongs to the knob list rather
            // than the key list.
            XG25MKnobComboBox_KNOB = "GRP";
        }
        #endregion

        #region Properties

        /// <summary>
        /// Public Property to get Key Data list
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Dictionary<byte, String> XG25MKeyComboBoxItems
        {
            get
            {
                // Null until a constructor has run FillComboBoxesData.
                return _XG25MKeyComboBoxItems;
            }
        }

        /// <summary>
        /// Public Property to get Knob Data list
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Dictionary<byte, String> XG25MKnobComboBoxItems
        {
            get
            {
                return _XG25MKnobComboBoxItems;
            }
        }
        /// <summary>
        /// Public Property to get/set XG25M KeyComboBox_A settings
        /// </summary>
        public String XG25MKeyComboBox_A
        {
            get
            {
                // Throws NullReferenceException when the sub-model is null, and so do all the
                // other selection getters and setters.
                return CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_A;
            }
            set
            {
                // Pattern shared by all eleven selection setters: store the value, write it to the
                // model, then notify. Which notifier runs depends on _validationflag.
                XG25MKeyComboBox_A_SelectedItem = value;
                CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_A = value;
                if (_validationflag)
                {
                    // Used only while _validationflag is true. The else branch passes the property
                    // name as a string instead.
                    NotifyOfPropertyChange(() => XG25MKeyComboBox_A);
                }
                else
                {
                    RaisePropertyChanged("XG25MKeyComboBox_A");
                }
            }
        }

        /// <summary>
        /// Public Property to get/set XG25M KeyComboBox_B settings
        /// </summary>
        public String XG25MKeyComboBox_B
        {
            get
            {
                return CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_B;
            }
            set
            {
                XG25MKeyComboBox_B_SelectedItem = value;
                CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_B = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XG25MKeyComboBox_B);
                }
                else
                {
                    RaisePropertyChanged("XG25MKeyComboBox_B");
                }
            }
        }

        /// <summary>
        /// Public Property to get/set XG25M KeyComboBox_C settings
        /// </summary>
        public String XG25MKeyComboBox_C
        {
            get
            {
                return CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_C;
            }
            set
            {
                XG25MKeyComboBox_C_SelectedItem = value;
                CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_C = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XG25MKeyComboBox_C);
                }
                else
                {
                    RaisePropertyChanged("XG25MKeyComboBox_C");
                }
            }
        }
        /// <summary>
        /// Public Property to get/set XG25M KeyComboBox_OPT settings
        /// </summary>
        public String XG25MKeyComboBox_OPT
        {
            get
            {
                return CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_OPT;
            }
            set
            {
                XG25MKeyComboBox_OPT_SelectedItem = value;
                // Writes to the model before notifying, so a listener that reads
                // XG25MKeyComboBox_OPT gets the new label.
                CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_OPT = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XG25MKeyComboBox_OPT);
                }
                else
                {
                    RaisePropertyChanged("XG25MKeyComboBox_OPT");
                }
            }
        }
        /// <summary>
        /// Public Property to get/set XG25M KeyComboBox_CLR settings
        /// </summary>
        public String XG25MKeyComboBox_CLR
        {
            get
            {
                return CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_CLR;
            }
            set
            {
                XG25MKeyComboBox_CLR_SelectedItem = value;
                CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_CLR = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XG25MKeyComboBox_CLR);
                }
                else
                {
                    RaisePropertyChanged("XG25MKeyComboBox_CLR");
                }
            }
        }
        /// <summary>
        /// Public Property to get/set XG25M KeyComboBox_MENU settings
        /// </summary>
        public String XG25MKeyComboBox_MENU
        {
            get
            {
                return CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_MENU;
            }
            set
            {
                XG25MKeyComboBox_MENU_SelectedItem = value;
                CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_MENU = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XG25MKeyComboBox_MENU);
                }
                else
                {
                    RaisePropertyChanged("XG25MKeyComboBox_MENU");
                }
            }
        }
        /// <summary>
        /// Public Property to get/set XG25M KeyComboBox_SCAN settings
        /// </summary>
        public String XG25MKeyComboBox_SCAN
        {
            get
            {
                return CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_SCAN;
            }
            set
            {
                XG25MKeyComboBox_SCAN_SelectedItem = value;
                CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_SCAN = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XG25MKeyComboBox_SCAN);
                }
                else
                {
                    RaisePropertyChanged("XG25MKeyComboBox_SCAN");
                }
            }
        }
        /// <summary>
        /// Public Property to get/set XG25M KeyComboBox_PLUS settings
        /// </summary>
        public String XG25MKeyComboBox_PLUS
        {
            get
            {
                return CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_PLUS;
            }
            set
            {
                XG25MKeyComboBox_PLUS_SelectedItem = value;
                // Same write-then-notify order as the other selections. ResetComboBoxesToDefault
                // puts SYS UP here.
                CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_PLUS = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XG25MKeyComboBox_PLUS);
                }
                else
                {
                    RaisePropertyChanged("XG25MKeyComboBox_PLUS");
                }
            }
        }
        /// <summary>
        /// Public Property to get/set XG25M KeyComboBox_MINUS settings
        /// </summary>
        public String XG25MKeyComboBox_MINUS
        {
            get
            {
                return CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_MINUS;
            }
            set
            {
                XG25MKeyComboBox_MINUS_SelectedItem = value;
                CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_MINUS = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XG25MKeyComboBox_MINUS);
                }
                else
                {
                    RaisePropertyChanged("XG25MKeyComboBox_MINUS");
                }
            }
        }
        /// <summary>
        /// Public Property to get/set XG25M KeyComboBox_EMER settings
        /// </summary>
        public String XG25MKeyComboBox_EMER
        {
            get
            {
                return CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_EMER;
            }
            set
            {
                XG25MKeyComboBox_EMER_SelectedItem = value;
                // ResetComboBoxesToDefault sets this selection to EMER, through this setter.
                CurrentXG25MSystemControlHeadModel.XG25MKeyComboBox_EMER = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XG25MKeyComboBox_EMER);
                }
                else
                {
                    RaisePropertyChanged("XG25MKeyComboBox_EMER");
                }
            }
        }
        /// <summary>
        /// Public Property to get/set XG25M KnobComboBox_KNOB settings
        /// </summary>
        public String XG25MKnobComboBox_KNOB
        {
            get
            {
                return CurrentXG25MSystemControlHeadModel.XG25MKnobComboBox_KNOB;
            }
            set
            {
                XG25MKnobComboBox_KNOB_SelectedItem = value;
                // The knob selection follows the same pattern; its choices come from
                // XG25MKnobComboBoxItems rather than the key list.
                CurrentXG25MSystemControlHeadModel.XG25MKnobComboBox_KNOB = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XG25MKnobComboBox_KNOB);
                }
                else
                {
                    RaisePropertyChanged("XG25MKnobComboBox_KNOB");
                }
            }
        }

        /// <summary>
        /// Public Property to get CurrentXG25MSystemControlHeadModel
        /// </summary>
        public XG25MSystemControlHeadModel CurrentXG25MSystemControlHeadModel
        {
            get
            {
                // Null when the parameterless constructor found no keypad options model, or when a
                // null model was passed to the other constructor.
                return _currentXG25MSystemControlHeadModel;
            }
        }
        #endregion

        #region Methods
        public override void ViewModelDeactivate()
        {
            // Adds nothing to the base deactivation and leaves the event subscription in place;
            // only Dispose removes it.
            base.ViewModelDeactivate();
        }
        #endregion
    }
}
#endregion
