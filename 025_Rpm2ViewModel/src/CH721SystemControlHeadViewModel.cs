/*
 * Exposes the system control head's knob and 24 key assignments held in a
 * CH721SystemControlHeadModel as bindable properties, with the model as the only store: each
 * getter reads the model, and each setter writes it before raising a change notification named
 * after the property. A caller either supplies the model, which is then shown as stored, or uses
 * the parameterless constructor. That constructor takes the CH721SystemKeys part of a
 * ControlUnitKeypadOptionsModel created through the current personality and applies factory
 * defaults. Two enum-based lists, excluded from YAML, give the choices for the knob and the keys.
 * SetDefaultValues and ResetValues need a non-null model.
 */
using System;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;
using RPM2_Model;
using RPM2_Utilities;
using System.Runtime.ExceptionServices;


namespace RPM2_ViewModel
{
    /// <summary>
    /// Declares Item as the type's default member for reflection-based and late-bound access.
    /// </summary>
    [ System.Reflection.DefaultMember("Item") ]
    public class CH721SystemControlHeadViewModel: ErrorModelBase
    {
        /// <summary>
        /// Key choices, holding every CH721SystemKeys value in ascending order and rebuilt by
        /// InitializeCollection.
        /// </summary>
        private ObservableCollection<CH721SystemKeys> _CH721KeypadOptionsList;
        /// <summary>
        /// Knob choices, holding every CH721KnobKeys value in ascending order.
        /// </summary>
        private ObservableCollection<CH721KnobKeys> _CH721KnobOptionsList;

        /// <summary>
        /// Setters write these fields alongside the model, but getters return the model's values,
        /// not these fields.
        /// </summary>
        private CH721KnobKeys _sysKnob;
        private CH721SystemKeys _key1;
        private CH721SystemKeys _key2;
        private CH721SystemKeys _key3;
        private CH721SystemKeys _key4;
        private CH721SystemKeys _key5;
        private CH721SystemKeys _key6;
        private CH721SystemKeys _key7;
        private CH721SystemKeys _key8;
        private CH721SystemKeys _key9;
        private CH721SystemKeys _key0;
        private CH721SystemKeys _keyStar;
        private CH721SystemKeys _keyHash;
        private CH721SystemKeys _keyOpt;
        private CH721SystemKeys _keyMenu;
        private CH721SystemKeys _keyCLR;
        private CH721SystemKeys _keySysUp;
        private CH721SystemKeys _keySysDown;
        private CH721SystemKeys _keyA;
        private CH721SystemKeys _keyB;
        private CH721SystemKeys _keyC;
        private CH721SystemKeys _keyScan;
        private CH721SystemKeys _keyScanAdd;
        private CH721SystemKeys _keyScanDel;
        private CH721SystemKeys _keyEmergency;

        /// <summary>
        /// The model behind all 25 knob and key properties. It is null when the parameterless
        /// constructor got nothing from CreateOption, and then any of those getters or setters
        /// throws NullReferenceException.
        /// </summary>
        private CH721SystemControlHeadModel _currentCH721SystemControlHeadModel;

        /// <summary>
        /// Wraps an existing model without applying defaults, so the model's stored assignments are
        /// what the view sees; only the option lists are built here.
        /// </summary>
        public CH721SystemControlHeadViewModel(CH721SystemControlHeadModel ch721syscontrol)
            : base(ch721syscontrol)
        {
            this._currentCH721SystemControlHeadModel = ch721syscontrol;
            this.InitializeCollection();
        }

        public CH721SystemControlHeadViewModel()
        {
            // Takes the event aggregator from the personality view model held statically by
            // PersonalityDistributor; if none is set, this line throws NullReferenceException.
            this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            // Creates a new ControlUnitKeypadOptionsModel through the current personality; only
            // its system control head part is kept below.
            var tempCH721SystemControlHeadModel = CurrentPersonalityModel.CreateOption<ControlUnitKeypadOptionsModel>(ViewModelEnum.ControlUnitKeypadOptions_ViewModel);
            // If CreateOption returns null, _currentCH721SystemControlHeadModel stays null and the
            // defaults are not applied.
            if (tempCH721SystemControlHeadModel != null)
            {
                // The local variable shadows the field. The options model's CH721SystemKeys
                // property shares its name with the enum type but yields the
                // CH721SystemControlHeadModel.
                var _currentCH721SystemControlHeadModel = tempCH721SystemControlHeadModel.CH721SystemKeys;
                this._currentCH721SystemControlHeadModel = _currentCH721SystemControlHeadModel;
                // Runs before CurrentElement is set, so the element handed on already has its
                // personality link cleared.
                _currentCH721SystemControlHeadModel.CurrentPersonalityModel = null;
                // CurrentElement is set only on this path; the other constructor passes its model
                // to the base constructor instead.
                CurrentElement = this._currentCH721SystemControlHeadModel;
            }

            // The lists are built even when no model was obtained, so the option properties are
            // not null after either constructor.
            this.InitializeCollection();
            if (this._currentCH721SystemControlHeadModel != null)
            {
                this.SetDefaultValues();
            }
        }

        /// <summary>
        /// Points the shared error panel fields at the keypad options name and this view model's
        /// Guid, giving Element and Name the same text and clearing the child Guid and child
        /// object.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            this._errorPanelFields.Element = "Control Unit Keypad Options";
            this._errorPanelFields.Name = "Control Unit Keypad Options";
            this._errorPanelFields.Guid = this.Guid;
            this._errorPanelFields.ChildGuid = "";
            this._errorPanelFields.ErrChildObject = null;
        }

        /// <summary>
        /// Excluded from YAML, so a serialized view model carries no copy of the choice list; the
        /// constructors rebuild it instead.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<CH721SystemKeys> CH721KeypadOptionsList
        {
            get
            {
                return this._CH721KeypadOptionsList;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<CH721KnobKeys> CH721KnobOptionsList
        {
            get
            {
                return this._CH721KnobOptionsList;
            }
        }

        /// <summary>
        /// The getter reads the model, so edits made to the model elsewhere appear on the next
        /// read. The setter writes the model first and then raises PropertyChanged with a literal
        /// name that must match the property for bindings to refresh. Every key property below
        /// repeats this pattern.
        /// </summary>
        public CH721KnobKeys SysKnob
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.SysKnob;
            }
            set
            {
                this._sysKnob = value;
                this.CurrentCH721SystemControlHeadModel.SysKnob = value;
                this.RaisePropertyChanged("SysKnob");
            }
        }

        /// <summary>
        /// Defaults to KEY_1 in SetDefaultValues.
        /// </summary>
        public CH721SystemKeys Key1
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.Key1;
            }
            set
            {
                this._key1 = value;
                this.CurrentCH721SystemControlHeadModel.Key1 = value;
                this.RaisePropertyChanged("Key1");
            }
        }

        /// <summary>
        /// Defaults to KEY_2.
        /// </summary>
        public CH721SystemKeys Key2
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.Key2;
            }
            set
            {
                this._key2 = value;
                this.CurrentCH721SystemControlHeadModel.Key2 = value;
                this.RaisePropertyChanged("Key2");
            }
        }

        /// <summary>
        /// Defaults to CH721SystemKeys.MAX rather than a KEY_3 value.
        /// </summary>
        public CH721SystemKeys Key3
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.Key3;
            }
            set
            {
                this._key3 = value;
                this.CurrentCH721SystemControlHeadModel.Key3 = value;
                this.RaisePropertyChanged("Key3");
            }
        }

        /// <summary>
        /// Defaults to KEY_PTT rather than a KEY_4 value.
        /// </summary>
        public CH721SystemKeys Key4
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.Key4;
            }
            set
            {
                this._key4 = value;
                this.CurrentCH721SystemControlHeadModel.Key4 = value;
                this.RaisePropertyChanged("Key4");
            }
        }

        /// <summary>
        /// Defaults to MAX.
        /// </summary>
        public CH721SystemKeys Key5
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.Key5;
            }
            set
            {
                this._key5 = value;
                this.CurrentCH721SystemControlHeadModel.Key5 = value;
                this.RaisePropertyChanged("Key5");
            }
        }

        /// <summary>
        /// Defaults to MAX.
        /// </summary>
        public CH721SystemKeys Key6
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.Key6;
            }
            set
            {
                this._key6 = value;
                this.CurrentCH721SystemControlHeadModel.Key6 = value;
                this.RaisePropertyChanged("Key6");
            }
        }

        /// <summary>
        /// Defaults to KEY_VOLUME.
        /// </summary>
        public CH721SystemKeys Key7
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.Key7;
            }
            set
            {
                this._key7 = value;
                this.CurrentCH721SystemControlHeadModel.Key7 = value;
                this.RaisePropertyChanged("Key7");
            }
        }

        /// <summary>
        /// Defaults to KEY_SQUELCH_INDICATOR.
        /// </summary>
        public CH721SystemKeys Key8
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.Key8;
            }
            set
            {
                this._key8 = value;
                this.CurrentCH721SystemControlHeadModel.Key8 = value;
                this.RaisePropertyChanged("Key8");
            }
        }

        /// <summary>
        /// Defaults to MAX.
        /// </summary>
        public CH721SystemKeys Key9
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.Key9;
            }
            set
            {
                this._key9 = value;
                this.CurrentCH721SystemControlHeadModel.Key9 = value;
                this.RaisePropertyChanged("Key9");
            }
        }

        /// <summary>
        /// Defaults to KEY_0. It is the first key assigned in SetDefaultValues, ahead of Key1.
        /// </summary>
        public CH721SystemKeys Key0
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.Key0;
            }
            set
            {
                this._key0 = value;
                this.CurrentCH721SystemControlHeadModel.Key0 = value;
                this.RaisePropertyChanged("Key0");
            }
        }

        /// <summary>
        /// Defaults to KEY_STAR.
        /// </summary>
        public CH721SystemKeys KeyStar
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyStar;
            }
            set
            {
                this._keyStar = value;
                this.CurrentCH721SystemControlHeadModel.KeyStar = value;
                this.RaisePropertyChanged("KeyStar");
            }
        }

        /// <summary>
        /// Defaults to KEY_HASH.
        /// </summary>
        public CH721SystemKeys KeyHash
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyHash;
            }
            set
            {
                this._keyHash = value;
                this.CurrentCH721SystemControlHeadModel.KeyHash = value;
                this.RaisePropertyChanged("KeyHash");
            }
        }

        /// <summary>
        /// KeyOpt through KeyEmergency get the same names and the same defaults as in the scan
        /// control head view model, but they are stored in the system control head model.
        /// </summary>
        public CH721SystemKeys KeyOpt
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyOpt;
            }
            set
            {
                this._keyOpt = value;
                this.CurrentCH721SystemControlHeadModel.KeyOpt = value;
                this.RaisePropertyChanged("KeyOpt");
            }
        }

        /// <summary>
        /// Defaults to KEY_MENU.
        /// </summary>
        public CH721SystemKeys KeyMenu
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyMenu;
            }
            set
            {
                this._keyMenu = value;
                this.CurrentCH721SystemControlHeadModel.KeyMenu = value;
                this.RaisePropertyChanged("KeyMenu");
            }
        }

        /// <summary>
        /// Defaults to KEY_CLEAR.
        /// </summary>
        public CH721SystemKeys KeyCLR
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyCLR;
            }
            set
            {
                this._keyCLR = value;
                this.CurrentCH721SystemControlHeadModel.KeyCLR = value;
                this.RaisePropertyChanged("KeyCLR");
            }
        }

        /// <summary>
        /// Defaults to KEY_SYSTEM_UP; KeySysDown below defaults to KEY_SYSTEM_DOWN.
        /// </summary>
        public CH721SystemKeys KeySysUp
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeySysUp;
            }
            set
            {
                this._keySysUp = value;
                this.CurrentCH721SystemControlHeadModel.KeySysUp = value;
                this.RaisePropertyChanged("KeySysUp");
            }
        }

        public CH721SystemKeys KeySysDown
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeySysDown;
            }
            set
            {
                this._keySysDown = value;
                this.CurrentCH721SystemControlHeadModel.KeySysDown = value;
                this.RaisePropertyChanged("KeySysDown");
            }
        }

        /// <summary>
        /// Defaults to MAX, as do KeyB and KeyC.
        /// </summary>
        public CH721SystemKeys KeyA
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyA;
            }
            set
            {
                this._keyA = value;
                this.CurrentCH721SystemControlHeadModel.KeyA = value;
                this.RaisePropertyChanged("KeyA");
            }
        }

        public CH721SystemKeys KeyB
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyB;
            }
            set
            {
                this._keyB = value;
                this.CurrentCH721SystemControlHeadModel.KeyB = value;
                this.RaisePropertyChanged("KeyB");
            }
        }

        public CH721SystemKeys KeyC
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyC;
            }
            set
            {
                this._keyC = value;
                this.CurrentCH721SystemControlHeadModel.KeyC = value;
                this.RaisePropertyChanged("KeyC");
            }
        }

        /// <summary>
        /// Defaults to KEY_SCAN; KeyScanAdd and KeyScanDel default to KEY_SCAN_ADD and
        /// KEY_SCAN_DELETE.
        /// </summary>
        public CH721SystemKeys KeyScan
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyScan;
            }
            set
            {
                this._keyScan = value;
                this.CurrentCH721SystemControlHeadModel.KeyScan = value;
                this.RaisePropertyChanged("KeyScan");
            }
        }

        public CH721SystemKeys KeyScanAdd
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyScanAdd;
            }
            set
            {
                this._keyScanAdd = value;
                this.CurrentCH721SystemControlHeadModel.KeyScanAdd = value;
                this.RaisePropertyChanged("KeyScanAdd");
            }
        }

        public CH721SystemKeys KeyScanDel
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyScanDel;
            }
            set
            {
                this._keyScanDel = value;
                this.CurrentCH721SystemControlHeadModel.KeyScanDel = value;
                this.RaisePropertyChanged("KeyScanDel");
            }
        }

        /// <summary>
        /// Defaults to KEY_EMERGENCY and is the last value assigned in SetDefaultValues.
        /// </summary>
        public CH721SystemKeys KeyEmergency
        {
            get
            {
                return this.CurrentCH721SystemControlHeadModel.KeyEmergency;
            }
            set
            {
                this._keyEmergency = value;
                this.CurrentCH721SystemControlHeadModel.KeyEmergency = value;
                this.RaisePropertyChanged("KeyEmergency");
            }
        }

        /// <summary>
        /// Computed on every read and excluded from YAML serialization.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadio
        {
            get
            {
                // True only when the active radio's ID equals the underlying integer of
                // Radios.APXNext or Radios.APX7500. Any null link in the personality, synopsis or
                // band split chain throws NullReferenceException.
                return this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APXNext) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX7500);
            }
        }

        /// <summary>
        /// Read-only, so only a constructor can set the model.
        /// </summary>
        public CH721SystemControlHeadModel CurrentCH721SystemControlHeadModel
        {
            get
            {
                return this._currentCH721SystemControlHeadModel;
            }
        }

        /// <summary>
        /// Each call creates new collections sorted ascending and replaces the old instances
        /// without raising a notification for the list properties.
        /// </summary>
        public void InitializeCollection()
        {
            this._CH721KnobOptionsList = new ObservableCollection<CH721KnobKeys>(ToneEncodeOption.EnumToListSortAscending<CH721KnobKeys>());
            
            this._CH721KeypadOptionsList = new ObservableCollection<CH721SystemKeys>(ToneEncodeOption.EnumToListSortAscending<CH721SystemKeys>());
        }

        /// <summary>
        /// Public entry for restoring factory defaults; it needs a non-null model.
        /// </summary>
        public void ResetValues()
        {
            this.SetDefaultValues();
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Makes 25 assignments through the properties, so the model is updated and each change is
        /// announced. Seven key slots (Key3, Key5, Key6, Key9, KeyA, KeyB and KeyC) receive MAX.
        /// </summary>
        private void SetDefaultValues()
        {
            // The knob defaults to SYSTEM.
            this.SysKnob = CH721KnobKeys.SYSTEM;
            this.Key0 = CH721SystemKeys.KEY_0;
            this.Key1 = CH721SystemKeys.KEY_1;
            this.Key2 = CH721SystemKeys.KEY_2;
            this.Key3 = CH721SystemKeys.MAX;
            this.Key4 = CH721SystemKeys.KEY_PTT;
            this.Key5 = CH721SystemKeys.MAX;
            this.Key6 = CH721SystemKeys.MAX;
            this.Key7 = CH721SystemKeys.KEY_VOLUME;
            this.Key8 = CH721SystemKeys.KEY_SQUELCH_INDICATOR;
            this.Key9 = CH721SystemKeys.MAX;
            this.KeyStar = CH721SystemKeys.KEY_STAR;
            this.KeyHash = CH721SystemKeys.KEY_HASH;
            this.KeyOpt = CH721SystemKeys.KEY_OPTION;
            this.KeyMenu = CH721SystemKeys.KEY_MENU;
            this.KeyCLR = CH721SystemKeys.KEY_CLEAR;
            this.KeySysUp = CH721SystemKeys.KEY_SYSTEM_UP;
            this.KeySysDown = CH721SystemKeys.KEY_SYSTEM_DOWN;
            this.KeyA = CH721SystemKeys.MAX;
            this.KeyB = CH721SystemKeys.MAX;
            this.KeyC = CH721SystemKeys.MAX;
            this.KeyScan = CH721SystemKeys.KEY_SCAN;
            this.KeyScanAdd = CH721SystemKeys.KEY_SCAN_ADD;
            this.KeyScanDel = CH721SystemKeys.KEY_SCAN_DELETE;
            this.KeyEmergency = CH721SystemKeys.KEY_EMERGENCY;
        }

		/// <summary>
		/// On .NET Framework, this attribute lets exception handling in this method see
		/// corrupted-state exceptions.
		/// </summary>
		[HandleProcessCorruptedStateExceptionsAttribute]
		protected override void Dispose(bool bDisposing)
		{
			// Both branches forward the disposing flag to the base; this class holds nothing of
			// its own to release.
			if (bDisposing)
			{
				try
				{	
				}
				finally
				{
					// Placed in finally, so base disposal runs even if the try block throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
    }
}
