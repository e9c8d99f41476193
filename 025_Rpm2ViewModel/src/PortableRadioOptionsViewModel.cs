/*
 * Exposes the portable radio options screen's settings to data binding. Most properties read and
 * write straight through to a PortableRadioOptionsModel that the constructors obtain from a
 * personality model, and they raise a change notification after each write. The constructors
 * create that model, then fill the vehicular charger choice list and turn mic gain on; if any step
 * fails, they dispose the base and rethrow. Paired flags (high/normal mic gain,
 * slaved/independent) are kept opposite because each setter writes the complement. Disposal
 * unsubscribes from the event aggregator before the base is disposed.
 */
using System;
using Rpm2Model = RPM2_Model;
using RPM2_Model;
using System.Collections.ObjectModel;
using RPM2_Utilities;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Relies on the base class for _errorPanelFields, Guid, CurrentElement, _eventAggregator and
    /// both change notification methods, as used below.
    /// </summary>
    public class PortableRadioOptionsViewModel : ErrorModelBase
    {
        private bool _isHighMICGainChecked;
        private bool _isNormalMICGainChecked;
        private bool _isMICGainEnabled;
        private bool _isGPSMICPowerSaveChecked;
        private bool _isAnalogVoiceEqualizerChecked;
        private bool _isLowBatteryAlarmChecked;
        private bool _isAllowLowBatteryAlarmAfterPTTChecked;
        private bool _isSlavedChecked;
        private bool _isIndependentChecked;
        private bool _isEnhancedVehicularChargerSwitchModeVisible;
        private bool _isEnableAnalogVoiceEqualizer;
        private string _batteryRepeatTime;
        private ObservableCollection<string> _vehicularChargerList;
        private string _selectedVehicularCharger;
        /// <summary>
        /// Backs CurrentPortableRadioOptionsModel, and every pass-through property dereferences it,
        /// so it must be set before any of them is read or written.
        /// </summary>
        public PortableRadioOptionsModel _currentPortableRadioOptionsModel;

        #region [C'tors, D'tors, Initialization]
        /// <summary>
        /// Appends eight charger function names in display order without clearing first, so each
        /// call adds another eight entries. Mic gain starts enabled.
        /// </summary>
        private void InitDefaultValues()
        {
            if (_vehicularChargerList == null)
            {
                _vehicularChargerList = new ObservableCollection<string>();
            }
            _vehicularChargerList.Add("No Function");
            _vehicularChargerList.Add("Clear/Monitor");
            _vehicularChargerList.Add("Option Button");
            _vehicularChargerList.Add("Scan");
            _vehicularChargerList.Add("Encrypt/Clear");
            _vehicularChargerList.Add("Talk Around");
            _vehicularChargerList.Add("High/Low");
            _vehicularChargerList.Add("Ramp Up");
            _isMICGainEnabled = true;
        }
        /// <summary>
        /// Creates the option model from the supplied personality model under the PORTABLEOPTION
        /// key. Unlike the parameterless constructor, it neither sets CurrentElement nor fills the
        /// error panel fields.
        /// </summary>
        public PortableRadioOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager = null)
            : base(options, option, windowManager)
        {
            try
            {
                _currentPortableRadioOptionsModel = options.CreateOption<PortableRadioOptionsModel>(ViewModelEnum.PORTABLEOPTION);
                InitDefaultValues();
            }
            catch (Exception)
            {
                // The caller never receives a half-built instance it could dispose, so whatever
                // the base constructor set up is released here before the exception continues.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Takes the personality model from the base's CurrentPersonalityModel. It then clears the
        /// new option model's back reference to it before making the option model the current
        /// element.
        /// </summary>
        public PortableRadioOptionsViewModel()
        {
            try
            {
                _currentPortableRadioOptionsModel = CurrentPersonalityModel.CreateOption<PortableRadioOptionsModel>(ViewModelEnum.PORTABLEOPTION);
                _currentPortableRadioOptionsModel.CurrentPersonalityModel = null;
                CurrentElement = _currentPortableRadioOptionsModel;
                InitDefaultValues();

                // Runs last, so the error panel is described only after the model exists. It is
                // virtual, so a derived override runs here before that derived constructor's own
                // body.
                SetDefaultErrorFields();
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Detaches this instance from the event aggregator so it is no longer delivered messages;
        /// Dispose(true) calls it.
        /// </summary>
        void Cleanup()
        {
            _eventAggregator.Unsubscribe(this);
        }
        #endregion

        #region [Methods]
        /// <summary>
        /// To Set the Default Error Fields
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // The enter and exit traces both read
            // PersonalityDistributor._currentPersViewModel.Name, so that view model must already
            // exist when this runs.
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "PortableRadioOptionsViewModel",
                PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");

            // The screen's display text is used as both Element and Name, and the entry carries no
            // child item, so errors point at the screen itself.
            _errorPanelFields.Element = "Portable Radio Options";
            _errorPanelFields.Name = "Portable Radio Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "PortableRadioOptionsViewModel",
                PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");
        }
        #endregion

        #region [Properties]
        /// <summary>
        /// Excluded from YAML serialization. The getter creates an empty collection if none exists,
        /// so bindings never receive null.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> VehicularChargerList
        {
            get
            {
                if (_vehicularChargerList == null)
                {
                    _vehicularChargerList = new ObservableCollection<string>();
                }
                return _vehicularChargerList;
            }
        }

        /// <summary>
        /// Passes the value straight to the model, with no check that it is one of the
        /// VehicularChargerList entries.
        /// </summary>
        public String SelectedVehicularCharger
        {
            get
            {
                return CurrentPortableRadioOptionsModel.SelectedVehicularCharger;
            }
            set
            {
                CurrentPortableRadioOptionsModel.SelectedVehicularCharger = value;
                RaisePropertyChanged("SelectedVehicularCharger");
            }
        }

        /// <summary>
        /// Stored only in the model; the setter notifies through NotifyOfPropertyChange, not
        /// RaisePropertyChanged.
        /// </summary>
        public String BatteryRepeatTime
        {
            get
            {
                return CurrentPortableRadioOptionsModel.BatteryRepeatTime;
            }
            set
            {

                CurrentPortableRadioOptionsModel.BatteryRepeatTime = value;
                NotifyOfPropertyChange("BatteryRepeatTime");
            }
        }
        public bool IsHighMICGainChecked
        {
            get
            {
                return CurrentPortableRadioOptionsModel.IsHighMICGainChecked;
            }
            set
            {
                // Writes the opposite value into the normal-gain flag first. For example, setting
                // true leaves High=true and Normal=false, and setting false leaves High=false and
                // Normal=true. Only this property's name is raised.
                if (value == true)
                    CurrentPortableRadioOptionsModel.IsNormalMICGainChecked = false;
                else
                    CurrentPortableRadioOptionsModel.IsNormalMICGainChecked = true;
                CurrentPortableRadioOptionsModel.IsHighMICGainChecked = value;
                RaisePropertyChanged("IsHighMICGainChecked");
            }
        }
        public bool IsNormalMICGainChecked
        {
            get
            {
                return CurrentPortableRadioOptionsModel.IsNormalMICGainChecked;
            }
            set
            {
                // Mirrors IsHighMICGainChecked: the high-gain flag in the model is written as the
                // complement before the normal flag is stored.
                if (value == true)
                    CurrentPortableRadioOptionsModel.IsHighMICGainChecked = false;
                else
                    CurrentPortableRadioOptionsModel.IsHighMICGainChecked = true;
                CurrentPortableRadioOptionsModel.IsNormalMICGainChecked = value;
                RaisePropertyChanged("IsNormalMICGainChecked");
            }
        }
        /// <summary>
        /// Held in the view model rather than the model; InitDefaultValues sets it to true.
        /// </summary>
        public bool IsMICGainEnabled
        {
            get
            {
                return _isMICGainEnabled;
            }
            set
            {
                _isMICGainEnabled = value;
                RaisePropertyChanged("IsMICGainEnabled");
            }
        }
        public bool IsGPSMICPowerSaveChecked
        {
            get
            {
                return CurrentPortableRadioOptionsModel.IsGPSMICPowerSaveChecked;
            }
            set
            {
                CurrentPortableRadioOptionsModel.IsGPSMICPowerSaveChecked = value;
                RaisePropertyChanged("IsGPSMICPowerSaveChecked");
            }
        }
        public bool IsAnalogVoiceEqualizerChecked
        {
            get
            {
                return CurrentPortableRadioOptionsModel.IsAnalogVoiceEqualizerChecked;
            }
            set
            {
                CurrentPortableRadioOptionsModel.IsAnalogVoiceEqualizerChecked = value;
                RaisePropertyChanged("IsAnalogVoiceEqualizerChecked");
            }
        }
        public bool IsLowBatteryAlarmChecked
        {
            get
            {
                return CurrentPortableRadioOptionsModel.IsLowBatteryAlarmChecked;
            }
            set
            {
                CurrentPortableRadioOptionsModel.IsLowBatteryAlarmChecked = value;
                RaisePropertyChanged("IsLowBatteryAlarmChecked");
                // Also notifies BatteryRepeatTime, so anything bound to it re-reads it whenever
                // the low battery alarm flag changes.
                NotifyOfPropertyChange("BatteryRepeatTime");
            }
        }
        public bool IsAllowLowBatteryAlarmAfterPTTChecked
        {
            get
            {
                return CurrentPortableRadioOptionsModel.IsAllowLowBatteryAlarmAfterPTTChecked;
            }
            set
            {
                CurrentPortableRadioOptionsModel.IsAllowLowBatteryAlarmAfterPTTChecked = value;
                RaisePropertyChanged("IsAllowLowBatteryAlarmAfterPTTChecked");
            }
        }
        /// <summary>
        /// Unlike its counterpart, this flag lives in a view model field, starting false, while
        /// IsIndependentChecked lives in the model. The setter writes the complement into the model
        /// and raises both names, so both bound controls refresh.
        /// </summary>
        public bool IsSlavedChecked
        {
            get
            {
                return _isSlavedChecked;
            }
            set
            {
                if (value == true)
                    CurrentPortableRadioOptionsModel.IsIndependentChecked = false;
                else
                    CurrentPortableRadioOptionsModel.IsIndependentChecked = true;

                _isSlavedChecked = value;
                RaisePropertyChanged("IsSlavedChecked");
                RaisePropertyChanged("IsIndependentChecked");
            }
        }
        public bool IsIndependentChecked
        {
            get
            {
                return CurrentPortableRadioOptionsModel.IsIndependentChecked;
            }
            set
            {
                // Keeps the local slaved field opposite to the value stored in the model; only
                // IsIndependentChecked is raised here.
                if (value == true)
                    _isSlavedChecked = false;
                else
                    _isSlavedChecked = true;

                CurrentPortableRadioOptionsModel.IsIndependentChecked = value;
                RaisePropertyChanged("IsIndependentChecked");
            }
        }
        /// <summary>
        /// A view model flag that starts false and is never written to the model.
        /// </summary>
        public bool IsEnhancedVehicularChargerSwitchModeVisible
        {
            get
            {
                return _isEnhancedVehicularChargerSwitchModeVisible;
            }
            set
            {
                _isEnhancedVehicularChargerSwitchModeVisible = value;
                RaisePropertyChanged("IsEnhancedVehicularChargerSwitchModeVisible");
            }
        }
        /// <summary>
        /// Also a view model flag that starts false and is not stored in the model, separate from
        /// IsAnalogVoiceEqualizerChecked.
        /// </summary>
        public bool IsEnableAnalogVoiceEqualizer
        {
            get
            {
                return _isEnableAnalogVoiceEqualizer;
            }
            set
            {
                _isEnableAnalogVoiceEqualizer = value;
                RaisePropertyChanged("IsEnableAnalogVoiceEqualizer");
            }
        }

        /// <summary>
        /// Read-only; the field is assigned only by the constructors, or directly through the
        /// public field.
        /// </summary>
        public PortableRadioOptionsModel CurrentPortableRadioOptionsModel
        {
            get { return _currentPortableRadioOptionsModel; }
        }
        #endregion
       
        /// <summary>
        /// Adds nothing to the base deactivation.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
         }

        /// <summary>
        /// When disposing, Cleanup runs first, and the finally block makes sure base disposal still
        /// happens if unsubscribing throws. The other path skips Cleanup and passes false to the
        /// base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Cleanup();
                }
                finally
                {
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
