/*
 * Backs the ProScan options editor by wrapping a ProScanModelOptions object and exposing its
 * settings as string properties for data binding. Both constructors create that options object
 * from a personality model, and the default one also hands it to the base class as CurrentElement.
 * Each setter writes straight into the options object and then raises change notifications. Before
 * storing, the four system level setters round in-range numbers up to an even value.
 * IsSupportedRadioType works out support from the active radio's ID on every read, and Dispose
 * unsubscribes from the event aggregator before base cleanup runs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using RPM2_Model;
using RPM2_Utilities;
using Caliburn.Micro;
using System.Windows;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Yaml.Serialization;
using System.Xml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Viewmodel for Options.
    /// </summary>
    /// 
    [DefaultMember("Item")]
    public class ProScanOptionsViewModel : ErrorModelBase
    {
            
        private string _sensitivity;
        private string _switchDelta;
        private string _sysSampleTime;
        private string _priSysMinLevel;
        private string _priSysTransLevel;
        private string _nonPriSysMinLevel;
        private string _nonPriSysTransLevel;
        private string _pscountOverride;
        private bool _newObj;

        private static int _minVal = 0;
        private static int _sensMaxVal = 15;
        private static int _switchDeltaMaxVal = 30;
        private static int _sampleTimeMinVal = 150;
        private static int _sampleTimeMaxVal = 6350;
        /// <summary>
        /// Inclusive bounds used by the four system level setters. Only a value from 60 to 122 is
        /// rounded to an even number; anything outside that range is stored exactly as typed, with
        /// no clamping.
        /// </summary>
        private static int _priorityMinVal = 60;
        private static int _priorityMaxVal = 122;

        /// <summary>
        /// Options object that every bindable property reads and writes. It is assigned once in a
        /// constructor and exposed read-only through CurrentProScanModelOptions, so it stays the
        /// same instance for the life of the view model.
        /// </summary>
        private ProScanModelOptions _currentProScanModelOptions;

        /// <summary>
        /// Parameterized Constructor.
        /// </summary>
        /// <param name="options">PersonalityModel.</param>
        /// <param name="option">OptionBase.</param>
        /// <param name="windowManager">IDockAwareWindowManagers.</param>
        public ProScanOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager = null)
            : base(options, option, windowManager)
        {
            // The options object comes from the personality model passed in, not from
            // CurrentPersonalityModel. Unlike the default constructor, this one does not assign it
            // to CurrentElement.
            _currentProScanModelOptions = options.CreateOption<ProScanModelOptions>(ViewModelEnum.SignallingOptionProScanOptionsEditView);
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ProScanOptionsViewModel()
        {
            // Without arguments the inherited CurrentPersonalityModel supplies the options object,
            // so it must already be set when this constructor runs.
            _currentProScanModelOptions = CurrentPersonalityModel.CreateOption<ProScanModelOptions>(ViewModelEnum.SignallingOptionProScanOptionsEditView);

            //Setting current personality model as null.
            _currentProScanModelOptions.CurrentPersonalityModel = null;
            // Registers the new options object as the base class's CurrentElement after its
            // personality link has been cleared.
            CurrentElement = _currentProScanModelOptions;

            // The log entry reads the Name of PersonalityDistributor._currentPersViewModel, so a
            // current personality view model has to exist or construction throws.
            Logger.Info(Logger.ScreenType.ScanEdit, "ProScanOptionsViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "Subscribed ProScanOptionsViewModel(void)" });
        }

        /// <summary>
        /// Unsubscribes from the event aggregator.
        /// </summary>
        private void ReleaseSubscriptions()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScanEdit, "ProScanOptionsViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "~ProScanOptionsViewModel()" });
            // Detaches this instance from the shared event aggregator; called only from
            // Dispose(true), between the enter and exit trace entries.
            _eventAggregator.Unsubscribe(this);
            Logger.Info(Logger.ScreenType.ScanEdit, "ProScanOptionsViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "Unsubscribed ProScanOptionsViewModel()" });
            Logger.TraceExitMethod(Logger.ScreenType.ScanEdit, "ProScanOptionsViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "~ProScanOptionsViewModel()" });
        }

        /// <summary>
        /// To set the details of the node if error exists.. 
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScanEdit, "ProScanOptionsViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" });
            // Element and Name both get the fixed label, and Guid ties the error entry to this
            // view model. The child guid and child object are cleared so the entry refers to no
            // child element.
            _errorPanelFields.Element = "ProScan Options";
            _errorPanelFields.Name = "ProScan Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            Logger.TraceExitMethod(Logger.ScreenType.ScanEdit, "ProScanOptionsViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" });
        }

        /// <summary>
        /// To check whether the active radio type supports ProScan.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // Support is decided by elimination: the condition is true only when the radio ID
                // matches none of the listed models and is not an XL type, and that case yields
                // false. For example, an ID for which IsXLType returns true makes the condition
                // false and the property true. The ID is read from the synopsis model on each
                // access, so the result follows the current active radio type.
                if(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) 
                    && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XTL5300M)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XiR_P8600)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XiR_P8608)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XiR_P8620)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XiR_M8620)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XiR_P8612)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XiR_M8610)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XiR_P8200)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XiR_M8260)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_25P))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        #region Properties

        /// <summary>
        /// to get/set the sensitivity.
        /// </summary>
        public string Sensitivity
        {
            get { return CurrentProScanModelOptions.Sensitivity; }
            set 
            { 
                // Text is converted to a number and stored as that number's ToString output. The
                // model therefore holds the converted value's current-culture text rather than the
                // raw input, and no range check happens here.
                double val = Utility.ConvertToDouble(value);
                CurrentProScanModelOptions.Sensitivity = val.ToString();
                // ValidateSensitivity only raises another change notification, so together with
                // RaisePropertyChanged the view is told twice that Sensitivity changed.
                ValidateSensitivity();
                RaisePropertyChanged("Sensitivity");
            }
        }

        /// <summary>
        /// to get/set the SwitchDelta.
        /// </summary>
        public string SwitchDelta 
        {
            get { return CurrentProScanModelOptions.SwitchDelta; }
            set 
            { 
                double val = Utility.ConvertToDouble(value);
                // Same conversion as Sensitivity: the number's text, not the typed text, reaches
                // the model.
                CurrentProScanModelOptions.SwitchDelta = val.ToString();
                ValidateSwitchDelta();
                RaisePropertyChanged("SwitchDelta");

            }
        }
        /// <summary>
        /// to get/set the SysSampleTime
        /// </summary>
        public string SysSampleTime 
        {
            get { return CurrentProScanModelOptions.SysSampleTime; }
            set 
            {
                // Unlike Sensitivity and SwitchDelta, the sample time is stored as typed, with no
                // numeric conversion, and is then notified through ValidateSampleTime.
                CurrentProScanModelOptions.SysSampleTime = value;
                ValidateSampleTime();
                RaisePropertyChanged("SysSampleTime");

            }
        }
        /// <summary>
        /// to get/set the PrioritySysMinLevel
        /// </summary>
        public string PrioritySysMinLevel
        {
            get { return CurrentProScanModelOptions.PrioritySysMinLevel; }
            set 
            {
                // Null or empty input skips rounding and is written straight to the model, so the
                // field can be cleared.
                if (!String.IsNullOrEmpty(value))
                {
                    // The input is parsed with the current culture and checked against 60 to 122
                    // inclusive. Only values inside that range are rounded below; any other number
                    // is kept unchanged.
                    if (Utility.ConvertToInt32(value, CultureInfo.CurrentCulture) >= _priorityMinVal && Utility.ConvertToInt32(value, CultureInfo.CurrentCulture) <= _priorityMaxVal)
                    {
                        Convert.ToDouble(value);
                        int min = Convert.ToInt32(value);
                        // Rounds an odd level up to the next even one: 61 gives count 31 and a
                        // result of 62, while an even 60 gives count 30 and stays 60. The upper
                        // bound 122 is even, so the rounded result never leaves the allowed range.
                        int count = min % 2 != 0 ? (min / 2) + 1 : (min / 2);
                        int halfMin = count * 2;
                        // The rounded value is stored as its string form, so the getter returns it
                        // instead of what was typed.
                        CurrentProScanModelOptions.PrioritySysMinLevel = halfMin.ToString();
                    }
                    else
                    {
                        CurrentProScanModelOptions.PrioritySysMinLevel = value;
                    }
                }
                else
                {
                    CurrentProScanModelOptions.PrioritySysMinLevel = value;
                }
                // Both notification methods are raised so bindings re-read the property and show
                // the rounded number rather than the text that was sent.
                RaisePropertyChanged("PrioritySysMinLevel");
                NotifyOfPropertyChange("PrioritySysMinLevel");
            }
        }

        /// <summary>
        /// to get/set the PrioritySysTransLevel
        /// </summary>
        public string PrioritySysTransLevel
        {
            get { return CurrentProScanModelOptions.PrioritySysTransLevel; }
            set 
            {
                // Same handling as PrioritySysMinLevel: empty input is stored unchanged, and
                // in-range odd numbers are rounded up to even, e.g. 99 becomes 100.
                if (!String.IsNullOrEmpty(value))
                {
                    if (Utility.ConvertToInt32(value, CultureInfo.CurrentCulture) >= _priorityMinVal && Utility.ConvertToInt32(value, CultureInfo.CurrentCulture) <= _priorityMaxVal)
                    {
                        Convert.ToDouble(value);
                        int min = Convert.ToInt32(value);
                        int count = min % 2 != 0 ? (min / 2) + 1 : (min / 2);
                        int halfMin = count * 2;
                        CurrentProScanModelOptions.PrioritySysTransLevel = halfMin.ToString();
                    }
                    else
                    {
                        CurrentProScanModelOptions.PrioritySysTransLevel = value;
                    }
                }
                else
                {
                    CurrentProScanModelOptions.PrioritySysTransLevel = value;
                }
                RaisePropertyChanged("PrioritySysTransLevel");
                NotifyOfPropertyChange("PrioritySysTransLevel");
            }
        }

        /// <summary>
        /// to get/set the NonPrioritySysMinLevel
        /// </summary>
        public string NonPrioritySysMinLevel
        {
            get { return CurrentProScanModelOptions.NonPrioritySysMinLevel; }
            set 
            {
                // The non-priority minimum level follows the same rule. A value from 60 to 122 is
                // rounded up to even, e.g. 121 becomes 122, while 59 or 123 is stored as typed.
                if (!String.IsNullOrEmpty(value))
                {
                    if (Utility.ConvertToInt32(value, CultureInfo.CurrentCulture) >= _priorityMinVal && Utility.ConvertToInt32(value, CultureInfo.CurrentCulture) <= _priorityMaxVal)
                    {
                        Convert.ToDouble(value);
                        int min = Convert.ToInt32(value);
                        int count = min % 2 != 0 ? (min / 2) + 1 : (min / 2);
                        int halfMin = count * 2;
                        CurrentProScanModelOptions.NonPrioritySysMinLevel = halfMin.ToString();
                    }
                    else
                    {
                        CurrentProScanModelOptions.NonPrioritySysMinLevel = value;
                    }
                }
                else
                {
                    CurrentProScanModelOptions.NonPrioritySysMinLevel = value;
                }
                RaisePropertyChanged("NonPrioritySysMinLevel");
                NotifyOfPropertyChange("NonPrioritySysMinLevel");
            }
        }

        /// <summary>
        /// to get/set the NonPrioritySysTransLevel
        /// </summary>
        public string NonPrioritySysTransLevel
        {
            get { return CurrentProScanModelOptions.NonPrioritySysTransLevel; }
            set 
            {
                // Last of the four level setters with identical logic: empty text passes through,
                // and an in-range odd value such as 75 is stored as 76.
                if (!String.IsNullOrEmpty(value))
                {
                    if (Utility.ConvertToInt32(value, CultureInfo.CurrentCulture) >= _priorityMinVal && Utility.ConvertToInt32(value, CultureInfo.CurrentCulture) <= _priorityMaxVal)
                    {
                        Convert.ToDouble(value);
                        int min = Convert.ToInt32(value);
                        int count = min % 2 != 0 ? (min / 2) + 1 : (min / 2);
                        int halfMin = count * 2;
                        CurrentProScanModelOptions.NonPrioritySysTransLevel = halfMin.ToString();
                    }
                    else
                    {
                        CurrentProScanModelOptions.NonPrioritySysTransLevel = value;
                    }
                }
                else
                {
                    CurrentProScanModelOptions.NonPrioritySysTransLevel = value;
                }
                RaisePropertyChanged("NonPrioritySysTransLevel");
                NotifyOfPropertyChange("NonPrioritySysTransLevel");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// To initialize the view with default values.
        /// </summary>
        public void InitDefaultValues()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScanEdit, "ProScanOptionsViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "InitDefaultValues()" });

            // Only these private fields are reset. The values held by the ProScanModelOptions
            // object, and so the bound properties, are left unchanged.
            _newObj = false;
            _pscountOverride = "3";

            Logger.TraceExitMethod(Logger.ScreenType.ScanEdit, "ProScanOptionsViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "InitDefaultValues()" });
        }

        /// <summary>
        /// To Validate Sensitivy
        /// </summary>
        public void ValidateSensitivity()
        {
            // Raises a change notification for Sensitivity and nothing else; the value itself is
            // not compared with any limit.
            NotifyOfPropertyChange("Sensitivity");
        }
        /// <summary>
        /// To Validate the switch delta.
        /// </summary>
        public void ValidateSwitchDelta()
        {
            // As with ValidateSensitivity, only a notification is raised, here and in
            // ValidateSampleTime; no value is inspected.
            NotifyOfPropertyChange("SwitchDelta");
        }
        /// <summary>
        /// To Validate the sample time.
        /// </summary>
        public void ValidateSampleTime()
        {
            NotifyOfPropertyChange("SysSampleTime");
        }

        #endregion

        /// <summary>
        /// to get the ProScan Model options.
        /// </summary>
        public ProScanModelOptions CurrentProScanModelOptions
        {
            get
            {
                // Has no setter, so callers can change the options object's contents but cannot
                // swap in another instance.
                return _currentProScanModelOptions;
            }
        }

        public override void ViewModelDeactivate()
        {
            // Deactivation is left entirely to the base view model.
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Dispose the models created.
        /// </summary>
        /// <param name="disposing">Bool</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // When disposing, subscriptions are released first and base.Dispose(true) sits in
            // finally, so base cleanup still runs if unsubscribing throws. The false path leaves
            // the event aggregator alone and only calls base.Dispose(false).
            if (disposing)
            {
                try
                {
                    ReleaseSubscriptions();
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
