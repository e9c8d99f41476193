/*
 * Exposes the personality's mandown settings to the page: each bindable property reads and writes
 * the MandownOptionsModel that CreateOption returns, and raises a change notice after the write.
 * Both constructors get the model, make it the current element (the parameterised one only when no
 * option is passed), then fill the error-panel fields. Enable and Disable ask the user to confirm
 * and then publish a MandownStatusEventAggregator carrying the chosen flag. Subscribers to that
 * message do the actual change. Dispose unsubscribes from the aggregator before the base class
 * disposes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Mandown Options page (MandownOptionsView) over the personality's MandownOptionsModel.
    /// Enable/Disable apply the mandown flag to every channel and system of the personality.
    /// </summary>
    public class MandownOptionsViewModel : ErrorModelBase
    {
        // Order matters: the radio conversion reads and writes these by position and by name
        // (sensitivity entries 0, 1 and 2 are low, med and high; OFF, which the page and the write
        // path name, comes after them).
        private readonly List<string> _usecaseList = new List<string> { "MOTION", "TILT", "BOTH" };
        private readonly List<string> _mandownSensitivityLevelList = new List<string> { "LOW", "MED", "HIGH", "OFF" };
        /// <summary>
        /// Backing field for CurrentMandownOptionsModel, and the target of every property on this
        /// page; the constructors assign it before anything reads it.
        /// </summary>
        public MandownOptionsModel _CurrentMandownOptionsModel;

        public MandownOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            // When an option is passed in, CurrentElement is not set here.
            _CurrentMandownOptionsModel = options.CreateOption<MandownOptionsModel>(ViewModelEnum.MandownOptions);
            if (option == null)
                CurrentElement = _CurrentMandownOptionsModel;
            SetDefaultErrorFields();
        }

        public MandownOptionsViewModel()
            : base()
        {
            // With no arguments, the model comes from CurrentPersonalityModel as the base
            // constructor left it, and this page always becomes the current element.
            _CurrentMandownOptionsModel = CurrentPersonalityModel.CreateOption<MandownOptionsModel>(ViewModelEnum.MandownOptions);
            this.CurrentElement = this._CurrentMandownOptionsModel;
            SetDefaultErrorFields();
        }

        /// <summary>
        /// The element and name are fixed text and the Guid is this view model's own. The child
        /// fields are cleared so that errors point at the page rather than at a child element.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Mandown Options";
            _errorPanelFields.Name = "Mandown Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        public MandownOptionsModel CurrentMandownOptionsModel
        {
            get { return _CurrentMandownOptionsModel; }
        }

        public List<string> UsecaseList
        {
            get { return _usecaseList; }
        }

        public List<string> MandownSensitivityLevelList
        {
            get { return _mandownSensitivityLevelList; }
        }

        /// <summary>The delays are only checked while mandown is on, so both are re-shown.</summary>
        public bool Global
        {
            get { return CurrentMandownOptionsModel.Global; }
            set
            {
                CurrentMandownOptionsModel.Global = value;
                RaisePropertyChanged("Global");
                RaisePropertyChanged("MandownDetectedDelay");
                RaisePropertyChanged("MandownWarningDelay");
            }
        }

        public string Usecase
        {
            get { return CurrentMandownOptionsModel.Usecase; }
            set
            {
                CurrentMandownOptionsModel.Usecase = value;
                RaisePropertyChanged("Usecase");
            }
        }

        public bool AccessoryMode
        {
            get { return CurrentMandownOptionsModel.AccessoryMode; }
            set
            {
                CurrentMandownOptionsModel.AccessoryMode = value;
                RaisePropertyChanged("AccessoryMode");
            }
        }

        public bool AudibleAlert
        {
            get { return CurrentMandownOptionsModel.AudibleAlert; }
            set
            {
                CurrentMandownOptionsModel.AudibleAlert = value;
                RaisePropertyChanged("AudibleAlert");
            }
        }

        /// <summary>
        /// The string goes to the model as is; the page offers only the entries of
        /// MandownSensitivityLevelList.
        /// </summary>
        public string MandownSensitivityLevel
        {
            get { return CurrentMandownOptionsModel.MandownSensitivityLevel; }
            set
            {
                CurrentMandownOptionsModel.MandownSensitivityLevel = value;
                RaisePropertyChanged("MandownSensitivityLevel");
            }
        }

        /// <summary>
        /// Both delays are strings and are passed through unchanged; any range check belongs to the
        /// model, and Global re-raises them when mandown is switched.
        /// </summary>
        public string MandownDetectedDelay
        {
            get { return CurrentMandownOptionsModel.MandownDetectedDelay; }
            set
            {
                CurrentMandownOptionsModel.MandownDetectedDelay = value;
                RaisePropertyChanged("MandownDetectedDelay");
            }
        }

        public string MandownWarningDelay
        {
            get { return CurrentMandownOptionsModel.MandownWarningDelay; }
            set
            {
                CurrentMandownOptionsModel.MandownWarningDelay = value;
                RaisePropertyChanged("MandownWarningDelay");
            }
        }

        /// <summary>
        /// Enable and Disable differ only in the flag they publish and in the resource key of the
        /// confirmation text.
        /// </summary>
        public void btnEnable()
        {
            ApplyMandown(true, "MandownEnableMsgbox");
        }

        public void btnDisable()
        {
            ApplyMandown(false, "MandownDisableMsgbox");
        }

        /// <summary>
        /// After the user confirms, every channel and system that handles
        /// MandownStatusEventAggregator sets its mandown flag.
        /// </summary>
        private void ApplyMandown(bool enable, string messageKey)
        {
            // The question is shown even when there is no aggregator. Answering No, closing the
            // box or a null aggregator each leave every channel and system unchanged.
            if (RPMMessageBox.Show(Translate.Translate(messageKey).ToString(), "Radio Personality Manager 2", MessageBoxButton.YesNo) == MessageBoxResult.Yes
                && _eventAggregator != null)
            {
                _eventAggregator.Publish(new MandownStatusEventAggregator(enable));
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Unsubscribe sits in a try so that base.Dispose(true) still runs if it throws. The
        /// finalizer path (disposing false) touches no other managed object.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this._eventAggregator.Unsubscribe(this);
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
