/*
 * Edits the key assignments of the HHC731 hand-held head. There are twenty-one key properties, one
 * for each key, and each reads from and writes through to an HHC731HandHeldHeadModel, raising a
 * change notification named from VMStrings. The choices for every key come from
 * HHCKeypadOptionsList, a list of CH721SystemKeys values built by InitializeCollection through
 * EnumToListSortAscending. The constructor that takes a model only wraps it and builds that list,
 * so the model's key values stay as they are. The parameterless constructor fetches the sub-model
 * from the personality's keypad options and then overwrites every key with the values assigned in
 * SetDefaultValues. ResetValues applies those defaults again whenever it is called.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.InteropServices;
using RPM2_Model;
using RPM2_Utilities;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;

#region RPM 2
namespace RPM2_ViewModel
{
    /// <summary>
    /// The parent keypad options view model creates one instance for each HHC731 sub-model through
    /// the constructor that takes a model.
    /// </summary>
    [DefaultMember("Item")]
    public class HHC731HandHeldHeadViewModel : ErrorModelBase
    {
        #region Class Members
        /// <summary>
        /// Replaced on each InitializeCollection call. Its property is marked Never, so it is left
        /// out of YAML output.
        /// </summary>
        ObservableCollection<CH721SystemKeys> _HHCKeypadOptionsList;
        /// <summary>
        /// Each setter stores the last value assigned to its key here, while the getters read the
        /// model, so the model value is what the view sees.
        /// </summary>
        CH721SystemKeys _key1;
        CH721SystemKeys _key2;
        CH721SystemKeys _key3;
        CH721SystemKeys _key4;
        CH721SystemKeys _key5;
        CH721SystemKeys _key6;
        CH721SystemKeys _key7;
        CH721SystemKeys _key8;
        CH721SystemKeys _key9;
        CH721SystemKeys _key0;
        CH721SystemKeys _keyStar;
        CH721SystemKeys _keyPound;
        CH721SystemKeys _keyOpt;
        CH721SystemKeys _keyMenu;
        CH721SystemKeys _keyCLR;
        CH721SystemKeys _keyScan;
        CH721SystemKeys _keyRPlus;
        CH721SystemKeys _keyRMinus;
        CH721SystemKeys _keyRDot;
        CH721SystemKeys _keyEmergency;
        CH721SystemKeys _keyRDotDot;
        /// <summary>
        /// The wrapped sub-model. Every key getter and setter dereferences it, so it has to be
        /// non-null before any key property is used.
        /// </summary>
        HHC731HandHeldHeadModel _currentHHC731HandHeldHeadModel;
        #endregion

        #region Constructors

        #region Overload constructor
        /// <summary>
        /// Overload Constructor
        /// </summary>
        /// <param name="hHc731hand">(HHC731HandHeldHeadModel) instance of HHC731HandHeldHeadModel class</param>
        public HHC731HandHeldHeadViewModel(HHC731HandHeldHeadModel hHc731hand)
            : base(hHc731hand)
        {
            try
            {
                // Keeps the caller's model as it is. No defaults are applied here, so keys loaded
                // from a file or a personality keep their values.
                _currentHHC731HandHeldHeadModel = hHc731hand;
                InitializeCollection();
            }
            catch
            {
                base.Dispose(true);
                // A bare throw rethrows the original exception after the base has been disposed.
                throw;
            }
        }
        #endregion

        #region Default Constructor
        /// <summary>
        /// Finds its sub-model through the personality's keypad options and then resets that
        /// sub-model to the defaults.
        /// </summary>
        public HHC731HandHeldHeadViewModel()
            : base()
        {
            ControlUnitKeypadOptionsModel controlUnitKeypadOptionsModel = null;
            try
            {
                // When there is no current personality view model, the event aggregator is simply
                // left unset.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                }
                //get control unit keypad options model
                controlUnitKeypadOptionsModel = CurrentPersonalityModel.CreateOption<ControlUnitKeypadOptionsModel>(ViewModelEnum.Set_Control_Unit_Keypad_Options);
                //get HHC731 Hand Held model
                if (controlUnitKeypadOptionsModel!=null)
                {
                    // The sub-model comes from the keypad options model. The defaults set further
                    // down are written into whatever object this property returns.
                    _currentHHC731HandHeldHeadModel = controlUnitKeypadOptionsModel.HHC731SystemKeys;
                    // Clears the sub-model's personality back-reference before the sub-model
                    // becomes CurrentElement.
                    CurrentHHC731HandHeldHeadModel.CurrentPersonalityModel = null;
                    CurrentElement = _currentHHC731HandHeldHeadModel;
                }

                //call set default error fields
                SetDefaultErrorFields();
                // The choice list is built even when no keypad options model was found.
                InitializeCollection();
                // This guard is needed because every setter that SetDefaultValues calls writes
                // through CurrentHHC731HandHeldHeadModel; with a null model the first assignment
                // would throw NullReferenceException.
                if (_currentHHC731HandHeldHeadModel != null)
                {
                    SetDefaultValues();
                }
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
        /// Release resources held by this view model
        /// </summary>
        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Clean up resources
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block makes the base disposal run even if ReleaseResources throws.
                // When disposing is false, only the base runs.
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

        #region SetDefaultErrorFields

        /// <summary>
        /// To setup the default Error Fields in Error Panel
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // Uses the same ControlUnitKeypadOptions label as the parent view model for both
            // Element and Name, this instance's Guid, and no child object.
            _errorPanelFields.Element = VMStrings.ControlUnitKeypadOptions;
            _errorPanelFields.Name = VMStrings.ControlUnitKeypadOptions;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = VMStrings.EmptyStr;
            _errorPanelFields.ErrChildObject = null;
        }
        #endregion

        /// <summary>
        /// Each call assigns a new ObservableCollection instead of refilling the old one, and
        /// raises no change notification for HHCKeypadOptionsList.
        /// </summary>
        public void InitializeCollection()
        {
            //converting the sorted key list to observable collection 
            _HHCKeypadOptionsList = new ObservableCollection<CH721SystemKeys>(ToneEncodeOption.EnumToListSortAscending<CH721SystemKeys>());            
        }
        /// <summary>
        /// Puts every key back to the SetDefaultValues assignments and raises a notification for
        /// each one. It needs a non-null model.
        /// </summary>
        public void ResetValues()
        {
            SetDefaultValues();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Settings for Property HHCKeypadOptionsList
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<CH721SystemKeys> HHCKeypadOptionsList
        {
            // Getter only. The list exists once a constructor has called InitializeCollection.
            get { return _HHCKeypadOptionsList; }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY 1 settings
        /// </summary>
        public CH721SystemKeys Key1
        {
            get
            {
                // Reads through to the model, so a value changed directly on the model shows up
                // here on the next read.
                return CurrentHHC731HandHeldHeadModel.Key1;
            }
            set
            {
                // Pattern shared by all twenty-one key setters: store the value, write it to the
                // model, then notify with the VMStrings name. Writing before notifying means
                // listeners that read Key1 get the new value.
                _key1 = value;
                CurrentHHC731HandHeldHeadModel.Key1 = value;
                RaisePropertyChanged(VMStrings.Key1);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY 2 settings
        /// </summary>
        public CH721SystemKeys Key2
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.Key2;
            }
            set
            {
                _key2 = value;
                // Same order as Key1: the model is updated before RaisePropertyChanged, so a
                // handler that reads Key2 sees the assigned value.
                CurrentHHC731HandHeldHeadModel.Key2 = value;
                RaisePropertyChanged(VMStrings.Key2);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY 3 settings
        /// </summary>
        public CH721SystemKeys Key3
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.Key3;
            }
            set
            {
                _key3 = value;
                CurrentHHC731HandHeldHeadModel.Key3 = value;
                RaisePropertyChanged(VMStrings.Key3);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY 4 settings
        /// </summary>
        public CH721SystemKeys Key4
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.Key4;
            }
            set
            {
                _key4 = value;
                CurrentHHC731HandHeldHeadModel.Key4 = value;
                RaisePropertyChanged(VMStrings.Key4);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY 5 settings
        /// </summary>
        public CH721SystemKeys Key5
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.Key5;
            }
            set
            {
                _key5 = value;
                CurrentHHC731HandHeldHeadModel.Key5 = value;
                RaisePropertyChanged(VMStrings.Key5);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY 6 settings
        /// </summary>
        public CH721SystemKeys Key6
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.Key6;
            }
            set
            {
                _key6 = value;
                CurrentHHC731HandHeldHeadModel.Key6 = value;
                RaisePropertyChanged(VMStrings.Key6);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY 7 settings
        /// </summary>
        public CH721SystemKeys Key7
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.Key7;
            }
            set
            {
                _key7 = value;
                CurrentHHC731HandHeldHeadModel.Key7 = value;
                RaisePropertyChanged(VMStrings.Key7);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY 8 settings
        /// </summary>
        public CH721SystemKeys Key8
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.Key8;
            }
            set
            {
                _key8 = value;
                CurrentHHC731HandHeldHeadModel.Key8 = value;
                RaisePropertyChanged(VMStrings.Key8);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY 9 settings
        /// </summary>
        public CH721SystemKeys Key9
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.Key9;
            }
            set
            {
                _key9 = value;
                CurrentHHC731HandHeldHeadModel.Key9 = value;
                RaisePropertyChanged(VMStrings.Key9);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY 0 settings
        /// </summary>
        public CH721SystemKeys Key0
        {
            get
            {
                // Key0 is the first key that SetDefaultValues assigns, so its notification comes
                // first during a reset.
                return CurrentHHC731HandHeldHeadModel.Key0;
            }
            set
            {
                _key0 = value;
                CurrentHHC731HandHeldHeadModel.Key0 = value;
                RaisePropertyChanged(VMStrings.Key0);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY star settings
        /// </summary>
        public CH721SystemKeys KeyStar
        {
            get
            {
                // Reads the model's KeyStar, which SetDefaultValues sets to CH721SystemKeys.Star.
                return CurrentHHC731HandHeldHeadModel.KeyStar;
            }
            set
            {
                _keyStar = value;
                CurrentHHC731HandHeldHeadModel.KeyStar = value;
                RaisePropertyChanged(VMStrings.KeyStar);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY pound settings
        /// </summary>
        public CH721SystemKeys KeyPound
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.KeyPound;
            }
            set
            {
                _keyPound = value;
                CurrentHHC731HandHeldHeadModel.KeyPound = value;
                RaisePropertyChanged(VMStrings.KeyPound);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY opt settings
        /// </summary>
        public CH721SystemKeys KeyOpt
        {
            get
            {
                // Reads the model's KeyOpt, which SetDefaultValues sets to Blank.
                return CurrentHHC731HandHeldHeadModel.KeyOpt;
            }
            set
            {
                _keyOpt = value;
                CurrentHHC731HandHeldHeadModel.KeyOpt = value;
                RaisePropertyChanged(VMStrings.KeyOpt);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY menu settings
        /// </summary>
        public CH721SystemKeys KeyMenu
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.KeyMenu;
            }
            set
            {
                _keyMenu = value;
                CurrentHHC731HandHeldHeadModel.KeyMenu = value;
                RaisePropertyChanged(VMStrings.KeyMenu);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY clr settings
        /// </summary>
        public CH721SystemKeys KeyCLR
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.KeyCLR;
            }
            set
            {
                _keyCLR = value;
                CurrentHHC731HandHeldHeadModel.KeyCLR = value;
                RaisePropertyChanged(VMStrings.KeyCLR);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY scan settings
        /// </summary>
        public CH721SystemKeys KeyScan
        {
            get
            {
                // Reads the model's KeyScan, which SetDefaultValues also sets to Blank.
                return CurrentHHC731HandHeldHeadModel.KeyScan;
            }
            set
            {
                _keyScan = value;
                CurrentHHC731HandHeldHeadModel.KeyScan = value;
                RaisePropertyChanged(VMStrings.KeyScan);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY R+ settings
        /// </summary>
        public CH721SystemKeys KeyRPlus
        {
            get
            {
                // The R+, R-, R. and R.. keys each default to their own CH721SystemKeys member.
                return CurrentHHC731HandHeldHeadModel.KeyRPlus;
            }
            set
            {
                _keyRPlus = value;
                CurrentHHC731HandHeldHeadModel.KeyRPlus = value;
                RaisePropertyChanged(VMStrings.KeyRPlus);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY R- settings
        /// </summary>
        public CH721SystemKeys KeyRMinus
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.KeyRMinus;
            }
            set
            {
                _keyRMinus = value;
                CurrentHHC731HandHeldHeadModel.KeyRMinus = value;
                RaisePropertyChanged(VMStrings.KeyRMinus);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY R settings
        /// </summary>
        public CH721SystemKeys KeyRDot
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.KeyRDot;
            }
            set
            {
                _keyRDot = value;
                CurrentHHC731HandHeldHeadModel.KeyRDot = value;
                RaisePropertyChanged(VMStrings.KeyRDot);
            }
        }
        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY Emergency settings
        /// </summary>
        public CH721SystemKeys KeyEmergency
        {
            get
            {
                // Reads the model's KeyEmergency, which SetDefaultValues sets to Key_Emergency.
                return CurrentHHC731HandHeldHeadModel.KeyEmergency;
            }
            set
            {
                _keyEmergency = value;
                CurrentHHC731HandHeldHeadModel.KeyEmergency = value;
                RaisePropertyChanged(VMStrings.KeyEmergency);
            }
        }

        /// <summary>
        /// Public Property to get/set HHC731HandHeldHeadModel KEY R.. settings
        /// </summary>
        public CH721SystemKeys KeyRDotDot
        {
            get
            {
                return CurrentHHC731HandHeldHeadModel.KeyRDotDot;
            }
            set
            {
                // KeyRDotDot is assigned last in SetDefaultValues, so its notification is the last
                // one a reset raises.
                _keyRDotDot = value;
                CurrentHHC731HandHeldHeadModel.KeyRDotDot = value;
                RaisePropertyChanged(VMStrings.KeyRDotDot);
            }
        }


        /// <summary>
        /// Public Property to get CurrentHHC731HandHeldHeadModel
        /// </summary>
        public HHC731HandHeldHeadModel CurrentHHC731HandHeldHeadModel
        {
            get
            {
                // Null when the parameterless constructor found no keypad options model, or when a
                // null model was passed to the other constructor.
                return _currentHHC731HandHeldHeadModel;
            }
        }

        #endregion

        #region Methods
        public override void ViewModelDeactivate()
        {
            // Adds nothing to the base deactivation.
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// To set the default values for the keypad options
        /// </summary>
        private void SetDefaultValues()
        {
            // Every key is set through its property, so each assignment writes to the model and
            // raises a notification. Key0 goes first, then keys 1 to 9, then the special keys.
            Key0 = CH721SystemKeys.Key_0;
            Key1 = CH721SystemKeys.Key_1;
            Key2 = CH721SystemKeys.Key_2;
            Key3 = CH721SystemKeys.Key_3;
            Key4 = CH721SystemKeys.Key_4;
            // Key5, KeyOpt and KeyScan default to Blank. Every other number key gets the Key_
            // member with the same digit, for example Key4 gets Key_4.
            Key5 = CH721SystemKeys.Blank;
            Key6 = CH721SystemKeys.Key_6;
            Key7 = CH721SystemKeys.Key_7;
            Key8 = CH721SystemKeys.Key_8;
            Key9 = CH721SystemKeys.Key_9;
            // Star, Pound, Menu, CLR, the four R keys and Emergency are each mapped to their own
            // named CH721SystemKeys member.
            KeyStar = CH721SystemKeys.Star;
            KeyPound = CH721SystemKeys.Pound;
            KeyOpt = CH721SystemKeys.Blank;
            KeyMenu = CH721SystemKeys.Menu;
            KeyCLR = CH721SystemKeys.Key_CLR;
            KeyScan = CH721SystemKeys.Blank;
            KeyRPlus = CH721SystemKeys.R_Plus;
            KeyRMinus = CH721SystemKeys.R_Minus;
            KeyRDot = CH721SystemKeys.R_Dot;
            KeyEmergency = CH721SystemKeys.Key_Emergency;
            KeyRDotDot = CH721SystemKeys.R_DotDot;
        }
        #endregion
    }
}
#endregion
