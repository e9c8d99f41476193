/*
 * Exposes a personality's analog vehicular repeater and ignition settings to a bound view by
 * wrapping one AnalogVehicularOptionsModel. Each setting property reads and writes straight
 * through to that model and then raises a change notification. Both constructors first obtain the
 * model and then build the translated list of VR method choices, so the properties are not usable
 * until construction has finished. Setting the repeater volume while the screen is active also
 * copies the value into the desktop and system group keys options. Disposal unsubscribes from the
 * event aggregator before the base class is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RPM2_Model;
using RPM2_Utilities;
using Caliburn.Micro;
using static RPM2_Utilities.Translator;
using System.Windows;
using System.Resources;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public class AnalogVehicularOptionsViewModel : ErrorModelBase
    {
        private List<string> _vrMethodList;

		private string _vrMethod;
		private string _keyPadOnlyString;
		private string _keyPadInput2String;
		private string _input2String;
		private string _repeaterVolume;
		private bool _portablePriority;
		private bool _emergencyTrasmit;
		private bool _normalTrasmit;
		private bool _siren;
		private bool _externalAlarm;
		private AnalogVehicularOptionsModel _CurrentAnalogVehicularOptionsModel;

		public AnalogVehicularOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
			:base(options, option, windowManager)
        {
            try
            {
                // Takes the options model from the supplied personality. Unlike the parameterless
                // constructor, this path does not assign CurrentElement.
                _CurrentAnalogVehicularOptionsModel = options.GetOption<AnalogVehicularOptionsModel>(ViewModelEnum.AnalogVehicularOptions);
                InitDefaultValues();
            }
            catch (Exception)
            {
                // Any failure in lookup or list building is logged as an error and an exit trace,
                // then rethrown unchanged, so the caller still sees the original exception.
                Logger.Error(Logger.ScreenType.Options, "AnalogVehicularOptionsViewModel", new Object[] { "AnalogVehicularOptionsViewModel()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.Options, "AnalogVehicularOptionsViewModel", new Object[] { "AnalogVehicularOptionsViewModel()" });

                throw;
            }

        }

		public AnalogVehicularOptionsViewModel()
          
        {

            try
            {
                 // Without a personality argument, the model comes from the inherited
                 // CurrentPersonalityModel.
                 _CurrentAnalogVehicularOptionsModel = CurrentPersonalityModel.CreateOption<AnalogVehicularOptionsModel>(ViewModelEnum.AnalogVehicularOptions);
				// Clears the back-reference on the new model before it becomes this view model's
				// CurrentElement.
				_CurrentAnalogVehicularOptionsModel.CurrentPersonalityModel = null;
				this.CurrentElement = _CurrentAnalogVehicularOptionsModel;
                InitDefaultValues();
            }
            catch (Exception)
            {
                Logger.Error(Logger.ScreenType.Options, "AnalogVehicularOptionsViewModel", new Object[] { "AnalogVehicularOptionsViewModel()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.Options, "AnalogVehicularOptionsViewModel", new Object[] { "AnalogVehicularOptionsViewModel()" });

                throw;
            }

        }

       
        
		/// <summary>
		/// Holds UI choices only, so YAML serialization skips it.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> VRMethodList
		{
			get { return _vrMethodList; }
			set
			{
				_vrMethodList = value;
				RaisePropertyChanged("VRMethodList");
			}
		}

		/// <summary>
		/// DefaultValue only records metadata for designers and serializers. It does not initialise
		/// the model.
		/// </summary>
		[DefaultValue("Keypad Only")]
		public string VRMethod
		{
			get { return CurrentAnalogVehicularOptionsModel.VRMethod; }
			set
			{
				CurrentAnalogVehicularOptionsModel.VRMethod = value;
				RaisePropertyChanged("VRMethod");
			}
		}

        [DefaultValue("8")]
		public string RepeaterVolume
		{
			get { return CurrentAnalogVehicularOptionsModel.RepeaterVolume; }
			set
			{
                // A null or empty value leaves the stored volume unchanged, but the notifications
                // below are still raised so the view re-reads the kept value.
                if (!string.IsNullOrEmpty(value))
                {
                    CurrentAnalogVehicularOptionsModel.RepeaterVolume = value;
                    // Copies the volume into other options only while this screen is active. For
                    // example, entering "5" on the active screen sets the repeater, desktop fixed
                    // and system group keys volumes to "5". A value set while inactive reaches
                    // only this model.
                    if (IsActive)
                    {
                        DesktopOptionsModel desktopModel = CurrentPersonalityModel.CreateOption<DesktopOptionsModel>(ViewModelEnum.DesktopOptions);
                        if (desktopModel != null)
                        {
                            desktopModel.DesktopFixedVolume = value;
                        }
                        SystemGroupKeysModel sysgroupkeys = CurrentPersonalityModel.CreateOption<SystemGroupKeysModel>(ViewModelEnum.SystemGroupKeysOptions);
                        if (sysgroupkeys != null)
                        {
                            sysgroupkeys.DesktopFixedVolume = value;
                        }
                    }
                }
                
                // Together with the next line, this raises a RepeaterVolume notification twice.
                ValidateRepeaterVolume();
				RaisePropertyChanged("RepeaterVolume");
			}
		}

        [DefaultValue(false)]
		public bool PortablePriority
		{
			get { return CurrentAnalogVehicularOptionsModel.PortablePriority; }
			set
			{
				CurrentAnalogVehicularOptionsModel.PortablePriority = value;
				RaisePropertyChanged("PortablePriority");
			}
		}

		[DefaultValue(false)]
		public bool EmergencyTransmit
		{
			get { return CurrentAnalogVehicularOptionsModel.EmergencyTransmit; }
			set
			{
				CurrentAnalogVehicularOptionsModel.EmergencyTransmit = value;
				RaisePropertyChanged("EmergencyTransmit");
			}
		}

		[DefaultValue(false)]
		public bool NormalTransmit
		{
			get { return CurrentAnalogVehicularOptionsModel.NormalTransmit; }
			set
			{
				CurrentAnalogVehicularOptionsModel.NormalTransmit = value;
				RaisePropertyChanged("NormalTransmit");
			}
		}

		[DefaultValue(false)]
		public bool Siren
		{
			get { return CurrentAnalogVehicularOptionsModel.Siren; }
			set
			{
				CurrentAnalogVehicularOptionsModel.Siren = value;
				RaisePropertyChanged("Siren");
			}
		}

		[DefaultValue(false)]
		public bool ExternalAlarm
		{
			get { return CurrentAnalogVehicularOptionsModel.ExternalAlarm; }
			set
			{
				CurrentAnalogVehicularOptionsModel.ExternalAlarm = value;
				RaisePropertyChanged("ExternalAlarm");
			}
		}
       

        /// <summary>
        /// Detaches this instance from the event aggregator. It is called only from Dispose.
        /// </summary>
        void rtd()
        {
            _eventAggregator.Unsubscribe(this);
        }
        /// <summary>
        /// True only when the active radio ID equals the integer value of APXPortable, APXMobile or
        /// APX8000. It is computed on every read and excluded from YAML.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // Each comparison walks the full chain from the personality to the band split. A
                // null link anywhere in that chain throws.
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.APXPortable) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.APXMobile) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.APX8000));
            }
        }
        public void SetDefaultErrorFields()
        {
            // Points the error panel at this section as a whole. It sets the parent Guid to this
            // view model's Guid and clears any child reference.
            _errorPanelFields.Element = "Analog Vehicular Repeater / Ignition Options";
            _errorPanelFields.Name = "Analog Vehicular Repeater / Ignition Options";
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;

        }
        
        /// <summary>
        /// Read-only. The backing model is assigned once, in a constructor, and every setting
        /// property depends on it being non-null.
        /// </summary>
        public AnalogVehicularOptionsModel CurrentAnalogVehicularOptionsModel
		{
			get
			{
				    return _CurrentAnalogVehicularOptionsModel;
			}
		}
			
		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}
		private void InitDefaultValues()
		{
            
            try
            {
                // The three translated labels are added in a fixed order: keypad only, keypad plus
                // input 2, then input 2. That order becomes the order of the choices shown in the
                // view.
                _keyPadOnlyString = Translate.Translate("KeyPadOnly").ToString();
                _keyPadInput2String = Translate.Translate("keyPadInput2").ToString();
                _input2String = Translate.Translate("Input2").ToString();

                _vrMethodList = new List<string>();
				_vrMethodList.Add(_keyPadOnlyString);
				_vrMethodList.Add(_keyPadInput2String);
				_vrMethodList.Add(_input2String);
			}
			catch (Exception)
			{
				throw;
			}
		}

		private void ValidateRepeaterVolume()
		{
			NotifyOfPropertyChange("RepeaterVolume");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Runs inside try/finally so that base disposal still happens even if
					// unsubscribing throws.
					rtd();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// A finalizer-style call skips unsubscribing and passes straight to the base
				// class.
				base.Dispose(false);
			}
		}
	}
}
