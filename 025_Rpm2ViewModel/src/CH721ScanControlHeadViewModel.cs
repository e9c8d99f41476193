/*
 * Exposes the scan control head's knob and key assignments held in a CH721ScanControlHeadModel as
 * bindable properties, with the model as the only store: every getter reads the model, and every
 * setter writes it and then raises a change notification under the property's name. The model
 * comes either from the caller or, in the parameterless constructor, from the CH721ScanKeys part
 * of a ControlUnitKeypadOptionsModel created through the current personality. Only that second
 * path applies factory defaults. Two enum-based lists supply the choices a view can offer for the
 * knob and the keys. SetDefaultValues, reached from that constructor and from ResetValues, needs a
 * non-null model, because every key property dereferences it.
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
    public class CH721ScanControlHeadViewModel: ErrorModelBase
    {
        /// <summary>
        /// Choices for each key slot, built by InitializeCollection from every CH721SystemKeys
        /// value in ascending order.
        /// </summary>
        private ObservableCollection<CH721SystemKeys> _CH721KeypadOptionsList;
        /// <summary>
        /// Choices for the knob, built the same way from every CH721KnobKeys value.
        /// </summary>
        private ObservableCollection<CH721KnobKeys> _CH721KnobOptionsList;

        private CH721KnobKeys _scanKnob;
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
        /// The model that every knob and key property reads and writes. It stays null when the
        /// parameterless constructor gets nothing from CreateOption, and then any key getter or
        /// setter throws NullReferenceException.
        /// </summary>
        private CH721ScanControlHeadModel _currentCH721ScanControlHeadModel;

        /// <summary>
        /// Wraps an existing model: it passes the model to the base, keeps it and builds the option
        /// lists, but applies no defaults, so the properties show whatever the model already
        /// stores.
        /// </summary>
        public CH721ScanControlHeadViewModel(CH721ScanControlHeadModel ch721scancontrol)
            : base(ch721scancontrol)
        {
            this._currentCH721ScanControlHeadModel = ch721scancontrol;
            this.InitializeCollection();
        }

        /// <summary>
        /// Takes CH721ScanKeys from the keypad options model and then applies the factory defaults.
        /// When CreateOption returns null, the model stays null and the defaults are not applied.
        /// </summary>
        public CH721ScanControlHeadViewModel()
        {
            // Takes the event aggregator from the personality view model held statically by
            // PersonalityDistributor; if no such view model is set, this line throws
            // NullReferenceException.
            this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            // Creates a new ControlUnitKeypadOptionsModel through the current personality; only
            // its CH721ScanKeys part is kept below.
            var tempCH721ScanControlHeadModel = CurrentPersonalityModel.CreateOption<ControlUnitKeypadOptionsModel>(ViewModelEnum.ControlUnitKeypadOptions_ViewModel);
            if (tempCH721ScanControlHeadModel != null)
            {
                // The local variable shadows the field of the same name, and the next line copies
                // it into the field.
                var _currentCH721ScanControlHeadModel = tempCH721ScanControlHeadModel.CH721ScanKeys;
                this._currentCH721ScanControlHeadModel = _currentCH721ScanControlHeadModel;
                _currentCH721ScanControlHeadModel.CurrentPersonalityModel = null;
                // CurrentElement is set only on this path; the other constructor hands its model
                // to the base constructor instead.
                CurrentElement = this._currentCH721ScanControlHeadModel;
            }

            // The lists are built whether or not a model was obtained, so CH721KeypadOptionsList
            // and CH721KnobOptionsList are not null after either constructor.
            this.InitializeCollection();
            if (this._currentCH721ScanControlHeadModel != null)
            {
                this.SetDefaultValues();
            }
        }

        /// <summary>
        /// Fills the shared error panel fields so that errors are reported under the keypad options
        /// name with this view model's Guid. Element and Name get the same text, and the child Guid
        /// and child object are cleared.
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
        /// Has no setter. InitializeCollection replaces the instance behind it without raising a
        /// change notification for this property.
        /// </summary>
        public ObservableCollection<CH721SystemKeys> CH721KeypadOptionsList
        {
            get
            {
                return this._CH721KeypadOptionsList;
            }
        }

        public ObservableCollection<CH721KnobKeys> CH721KnobOptionsList
        {
            get
            {
                return this._CH721KnobOptionsList;
            }
        }

        /// <summary>
        /// The getter reads the model rather than a field, so a change made to the model elsewhere
        /// shows up on the next read. The setter writes the model and then raises PropertyChanged
        /// with a literal name, which must match the property name for bindings to refresh.
        /// </summary>
        public CH721KnobKeys ScanKnob
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.ScanKnob;
            }
            set
            {
                this._scanKnob = value;
                this.CurrentCH721ScanControlHeadModel.ScanKnob = value;
                this.RaisePropertyChanged("ScanKnob");
            }
        }

        /// <summary>
        /// KeyOpt through KeyEmergency follow the same read-from-model, write-then-notify pattern
        /// as ScanKnob, each one with its own name string.
        /// </summary>
        public CH721SystemKeys KeyOpt
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeyOpt;
            }
            set
            {
                this._keyOpt = value;
                this.CurrentCH721ScanControlHeadModel.KeyOpt = value;
                this.RaisePropertyChanged("KeyOpt");
            }
        }

        public CH721SystemKeys KeyMenu
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeyMenu;
            }
            set
            {
                this._keyMenu = value;
                this.CurrentCH721ScanControlHeadModel.KeyMenu = value;
                this.RaisePropertyChanged("KeyMenu");
            }
        }

        public CH721SystemKeys KeyCLR
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeyCLR;
            }
            set
            {
                this._keyCLR = value;
                this.CurrentCH721ScanControlHeadModel.KeyCLR = value;
                this.RaisePropertyChanged("KeyCLR");
            }
        }

        public CH721SystemKeys KeySysUp
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeySysUp;
            }
            set
            {
                this._keySysUp = value;
                this.CurrentCH721ScanControlHeadModel.KeySysUp = value;
                this.RaisePropertyChanged("KeySysUp");
            }
        }

        public CH721SystemKeys KeySysDown
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeySysDown;
            }
            set
            {
                this._keySysDown = value;
                this.CurrentCH721ScanControlHeadModel.KeySysDown = value;
                this.RaisePropertyChanged("KeySysDown");
            }
        }

        /// <summary>
        /// SetDefaultValues sets KeyA, KeyB and KeyC to CH721SystemKeys.MAX rather than to a key
        /// value of their own.
        /// </summary>
        public CH721SystemKeys KeyA
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeyA;
            }
            set
            {
                this._keyA = value;
                this.CurrentCH721ScanControlHeadModel.KeyA = value;
                this.RaisePropertyChanged("KeyA");
            }
        }

        public CH721SystemKeys KeyB
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeyB;
            }
            set
            {
                this._keyB = value;
                this.CurrentCH721ScanControlHeadModel.KeyB = value;
                this.RaisePropertyChanged("KeyB");
            }
        }

        public CH721SystemKeys KeyC
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeyC;
            }
            set
            {
                this._keyC = value;
                this.CurrentCH721ScanControlHeadModel.KeyC = value;
                this.RaisePropertyChanged("KeyC");
            }
        }

        public CH721SystemKeys KeyScan
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeyScan;
            }
            set
            {
                this._keyScan = value;
                this.CurrentCH721ScanControlHeadModel.KeyScan = value;
                this.RaisePropertyChanged("KeyScan");
            }
        }

        public CH721SystemKeys KeyScanAdd
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeyScanAdd;
            }
            set
            {
                this._keyScanAdd = value;
                this.CurrentCH721ScanControlHeadModel.KeyScanAdd = value;
                this.RaisePropertyChanged("KeyScanAdd");
            }
        }

        public CH721SystemKeys KeyScanDel
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeyScanDel;
            }
            set
            {
                this._keyScanDel = value;
                this.CurrentCH721ScanControlHeadModel.KeyScanDel = value;
                this.RaisePropertyChanged("KeyScanDel");
            }
        }

        public CH721SystemKeys KeyEmergency
        {
            get
            {
                return this.CurrentCH721ScanControlHeadModel.KeyEmergency;
            }
            set
            {
                this._keyEmergency = value;
                this.CurrentCH721ScanControlHeadModel.KeyEmergency = value;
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
                // True only when the active radio's ID equals the integer value of Radios.APXNext
                // or Radios.APX7500, since Convert.ToInt32 yields the enum member's underlying
                // number. A null personality, synopsis or band split makes this throw
                // NullReferenceException.
                return this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APXNext) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX7500);
            }
        }

        /// <summary>
        /// Read-only, so the model can be assigned only by a constructor.
        /// </summary>
        public CH721ScanControlHeadModel CurrentCH721ScanControlHeadModel
        {
            get
            {
                return this._currentCH721ScanControlHeadModel;
            }
        }

        /// <summary>
        /// Each call builds new collections holding every member of each enum, sorted ascending,
        /// and replaces the previous instances.
        /// </summary>
        public void InitializeCollection()
        {
            this._CH721KnobOptionsList = new ObservableCollection<CH721KnobKeys>(ToneEncodeOption.EnumToListSortAscending<CH721KnobKeys>());
            
            this._CH721KeypadOptionsList = new ObservableCollection<CH721SystemKeys>(ToneEncodeOption.EnumToListSortAscending<CH721SystemKeys>());
        }

        /// <summary>
        /// Public entry for restoring factory defaults; like SetDefaultValues, it needs a non-null
        /// model.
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
        /// Assigns through the properties rather than through the model directly, so each of the 13
        /// changes also raises its own PropertyChanged notification.
        /// </summary>
        private void SetDefaultValues()
        {
            // The knob defaults to SYSTEM, the same default the system control head view model
            // gives its knob.
            this.ScanKnob = CH721KnobKeys.SYSTEM;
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
			// Both branches forward the disposing flag to the base; this class releases nothing of
			// its own.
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
