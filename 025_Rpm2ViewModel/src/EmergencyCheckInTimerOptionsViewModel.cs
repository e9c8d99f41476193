/*
 * Exposes a personality's emergency check-in timer settings to the view. Every bound value is read
 * from and written straight to an EmergencyCheckInTimerModel rather than kept in the view model.
 * That model comes from the personality passed in, or, in the parameterless constructor, from a
 * newly created option that becomes CurrentElement. InitDefaultValues builds the choice lists the
 * drop-downs bind to, but only the personality constructor calls it, so on the parameterless path
 * those lists stay null until it is called. The three choice setters replace a null or empty value
 * with the first entry of their list, and the read-only flags are worked out from the current
 * personality on every read.
 */
using Jalvelin.PersonalityComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;
using Caliburn.Micro;
namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class EmergencyCheckInTimerOptionsViewModel : ErrorModelBase
    {
        public string _MinimumTimerRange;
        public string _MaximumTimerRange;
        public string _DetaultTimer;
        private List<string> _TimerIncrementsList;
        private List<string> _WarningBeepsStartList;
        private List<string> _ExtOutputAlertModeList;

        private string _maximumTimerRange;
        private string _minimumTimerRange;
        private string _defaultTimer;
        private EmergencyCheckInTimerModel _currentEmergencyCheckInTimerModel;
        private bool _isRestartTimerPTTEnabled;
        private string _extOutputAlertMode;
        private string _warningBeepsStart;
        private string _timerIncrement;

        public EmergencyCheckInTimerOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(model, option, windowManager)
        {
            try
            {
                // Fetches the timer option the given personality already holds, so edits here
                // change that personality's data directly.
                _currentEmergencyCheckInTimerModel = model.GetOption<EmergencyCheckInTimerModel>(ViewModelEnum.EmergencyCheckInTimerOptions);
                InitDefaultValues();
            }
            catch
            {
                // deallocate any initialized resources and re-throw
                Dispose();
                // A bare throw rethrows the original exception with its stack trace, after Dispose
                // has run.
                throw;
            }

        }

        public EmergencyCheckInTimerOptionsViewModel()
        {
            try
            {
                _currentEmergencyCheckInTimerModel = CurrentPersonalityModel.CreateOption<EmergencyCheckInTimerModel>(ViewModelEnum.EmergencyCheckInTimerOptions);
                // The new option's CurrentPersonalityModel is cleared before it is handed to the
                // base class as CurrentElement.
                _currentEmergencyCheckInTimerModel.CurrentPersonalityModel = null;
                CurrentElement = _currentEmergencyCheckInTimerModel;
            }
            catch
            {
                // deallocate any initialized resources and re-throw
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Builds the three choice lists in the order they are shown and seeds the private fields.
        /// The list defaults "Warning On", "Disabled" and "1" match the fallbacks the property
        /// setters use for empty input.
        /// </summary>
        public void InitDefaultValues()
        {
            _maximumTimerRange = "60";
            _minimumTimerRange = "5";
            _defaultTimer = "60";
            _TimerIncrementsList = new List<string>();
            _TimerIncrementsList.Add("1");
            _TimerIncrementsList.Add("5");
            _TimerIncrementsList.Add("10");
            _WarningBeepsStartList = new List<string>();
            _WarningBeepsStartList.Add("Disabled");
            _WarningBeepsStartList.Add("1");
            _WarningBeepsStartList.Add("5");
            _WarningBeepsStartList.Add("10");
            _WarningBeepsStartList.Add("15");
            _ExtOutputAlertModeList = new List<string>();
            _ExtOutputAlertModeList.Add("Warning On");
            _ExtOutputAlertModeList.Add("Warning Pulse");
            _ExtOutputAlertModeList.Add("Last Min On");
            _ExtOutputAlertModeList.Add("Last Min Pulse");
            _ExtOutputAlertModeList.Add("Expired");
            _extOutputAlertMode = "Warning On";
            _warningBeepsStart = "Disabled";
            _timerIncrement = "1";
        }

        /// <summary>
        /// Choice lists are never written to YAML and are rebuilt by InitDefaultValues instead.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> TimerIncrementsList
        {
            get { return _TimerIncrementsList; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> WarningBeepsStartList
        {
            get { return _WarningBeepsStartList; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ExtOutputAlertModeList
        {
            get { return _ExtOutputAlertModeList; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLRadioSupported
        {
            get
            {
                // Worked out on every read from the active radio of the current personality's
                // synopsis, using IsXLType.
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        public EmergencyCheckInTimerModel CurrentEmergencyCheckInTimerOptionsModel
        {
            get
            { return _currentEmergencyCheckInTimerModel; }
        }

        /// <summary>
        /// DefaultValue is only metadata for serialization and tools; the getter always returns
        /// whatever the model holds.
        /// </summary>
        [DefaultValue("5")]
        public string MinimumTimerRange
        {
            get { return CurrentEmergencyCheckInTimerOptionsModel.MinimumTimerRange; }
            set
            {
                CurrentEmergencyCheckInTimerOptionsModel.MinimumTimerRange = value;
                // Raises both the Caliburn notification and the base class event, unlike the
                // choice setters below, which raise only RaisePropertyChanged.
                NotifyOfPropertyChange("MinimumTimerRange");
                RaisePropertyChanged("MinimumTimerRange");
            }
        }

        [DefaultValue("60")]
        public string MaximumTimerRange
        {
            get { return CurrentEmergencyCheckInTimerOptionsModel.MaximumTimerRange; }
            set
            {
                CurrentEmergencyCheckInTimerOptionsModel.MaximumTimerRange = value;
                NotifyOfPropertyChange("MaximumTimerRange");
                RaisePropertyChanged("MaximumTimerRange");
            }
        }

        [DefaultValue("60")]
        public string DefaultTimer
        {
            get { return CurrentEmergencyCheckInTimerOptionsModel.DefaultTimer; }

            set
            {
                CurrentEmergencyCheckInTimerOptionsModel.DefaultTimer = value;
                NotifyOfPropertyChange("DefaultTimer");
                RaisePropertyChanged("DefaultTimer");
            }
        }

        public bool IsRestartTimerPTTEnabled
        {
            get { return CurrentEmergencyCheckInTimerOptionsModel.IsRestartTimerPTTEnabled; }
            set
            {
                CurrentEmergencyCheckInTimerOptionsModel.IsRestartTimerPTTEnabled = value;
                RaisePropertyChanged("IsRestartTimerPTTEnabled");
            }
        }

        public bool IsModeEnabled
        {
            get
            {
                // True only if the external IO option exists and at least one of its three outputs
                // contains "Emergency Check-In Timer". For example, OutputTwo set to that text
                // enables the mode even when Output and OutputThree hold something else.
                ExternalIOOptionsModel model = CurrentPersonalityModel.GetOption<ExternalIOOptionsModel>(ViewModelEnum.ExternalIOOptions);
                return model != null && ( model.Output.Contains("Emergency Check-In Timer") || model.OutputTwo.Contains("Emergency Check-In Timer") || model.OutputThree.Contains("Emergency Check-In Timer"));
            }
        }

        public bool IsXLTypeRadio
        {
            get
            {
                // Uses IsXLMobile, a different check from the IsXLType used by IsXLRadioSupported,
                // so the two flags can differ for the same radio.
                return CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        public string ExtOutputAlertMode
        {
            get { return CurrentEmergencyCheckInTimerOptionsModel.ExtOutputAlertMode; }
            set
            {
                // A cleared selection is stored as "Warning On": a binding that sends "" leaves
                // "Warning On" in the model, and the getter returns that.
                if (String.IsNullOrEmpty(value))
                {
                    value = "Warning On";
                }
                CurrentEmergencyCheckInTimerOptionsModel.ExtOutputAlertMode = value;
                RaisePropertyChanged("ExtOutputAlertMode");
            }

        }

        public string WarningBeepsStart
        {
            get { return CurrentEmergencyCheckInTimerOptionsModel.WarningBeepsStart; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "Disabled";
                }
                CurrentEmergencyCheckInTimerOptionsModel.WarningBeepsStart = value;
                RaisePropertyChanged("WarningBeepsStart");
            }
        }

        /// <summary>
        /// The view property is TimerIncrement but it maps to the model's TimerIncrements, and the
        /// change notice uses the view name.
        /// </summary>
        public string TimerIncrement
        {
            get { return CurrentEmergencyCheckInTimerOptionsModel.TimerIncrements; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "1";
                }
                CurrentEmergencyCheckInTimerOptionsModel.TimerIncrements = value;
                RaisePropertyChanged("TimerIncrement");
            }
        }

      }
}
