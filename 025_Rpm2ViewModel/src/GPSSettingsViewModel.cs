/*
 * Backs a GPS settings tab. The view model wraps a GPSSettingsModel, which it either fetches from
 * a given personality or creates new, and exposes the model's fields as bindable properties
 * alongside fixed choice lists built in InitDefaultValues. Editable values are read from and
 * written to that model. Several getters hide stored GPS values unless the active radio passes
 * CommonFunctionalities.IsXLType, and read-only view flags combine the same radio check with the
 * GPS state. Setters substitute a default for null or empty strings and notify dependent flags, so
 * bound controls re-read them. Disposal traces through DisposeManaged and then always reaches the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Yaml.Serialization;
using RPM2_Utilities;
using RPM2_Model;
using Jalvelin.PersonalityComparer.ModelComparer;
using Caliburn.Micro;
using static RPM2_Utilities.Translator;
using System.Windows;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Every radio-dependent getter below rereads the active radio ID from CurrentPersonalityModel
    /// on each call, so results follow the current radio type without any caching here.
    /// </summary>
    [DefaultMember("Item")]
    public class GPSSettingsViewModel : ErrorModelBase
    {
        #region Data member definitions.

        #region Private Data Members
             
        private bool _isGPSEnabled;
        private bool _isNMEAOverUSB;
        /// <summary>
        /// Each choice list is a new instance built by InitDefaultValues and returned as that same
        /// instance by its List property, so a caller that edits a returned list changes what the
        /// view offers.
        /// </summary>
        private List<string> _linearUnitsList;
        private string _linearUnits;
        private List<string> _angularUnitsList;
        private string _angularUnits;
        private ObservableCollection<string> _positionFormatList;
        private string _positionFormat;
        private List<string> _datumList;
        private string _datum;
        private List<string> _gPSTypeList;
        private string _gPSType;
        private List<string> _elevationBaseList;
        private string _elevationBase;
        private List<string> _northingList;
        private string _northing;
        private string _gridDigits;

        /// <summary>
        /// Read and written by IsGPSEnabled, LinearUnits, AngularUnits, PositionFormat, Datum and
        /// IsNMEAOverUSBEnabled; set once in a constructor and exposed read-only through
        /// CurrentGPSSettingsModel.
        /// </summary>
        private GPSSettingsModel _currentGPSSettingsModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the GPSSettingsViewModel.
        /// </summary>
        public GPSSettingsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager) : base(options, option, windowManager)
        {
            // If fetching the model or filling defaults fails, the partly built instance is
            // disposed through the base class before the exception propagates, so the caller never
            // receives it.
            try
            {
                // Reuses the GPS settings model the given personality already holds under the
                // GPS_SETTINGS key, rather than creating a new one.
                _currentGPSSettingsModel = options.GetOption<GPSSettingsModel>(ViewModelEnum.GPS_SETTINGS);
                InitDefaultValues();
            }
            catch
            {
                base.Dispose(true);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Builds a new GPS settings model from the inherited CurrentPersonalityModel and registers
        /// it as CurrentElement, instead of reading one from a passed personality.
        /// </summary>
        public GPSSettingsViewModel()
        {
            try
            {
                _currentGPSSettingsModel = CurrentPersonalityModel.CreateOption<GPSSettingsModel>(ViewModelEnum.GPS_SETTINGS);
                // After creation the new model's own personality link is set to null, so this
                // model holds no reference to the personality it was made from.
                _currentGPSSettingsModel.CurrentPersonalityModel = null;
                CurrentElement = _currentGPSSettingsModel;
                // Reads PersonalityDistributor._currentPersViewModel.Name, so that static view
                // model must already be set when this constructor runs.
                Logger.Info(Logger.ScreenType.Tab, "GPSSettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "Subscribed GPSSettingsViewModel()");
                InitDefaultValues();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Each list is replaced by a new instance rather than appended to. The string defaults
        /// assigned below are the same values the setters substitute for null or empty input, for
        /// example "STATUTE" for LinearUnits and "WGS 84" for Datum.
        /// </summary>
        public void InitDefaultValues()
        {
            _linearUnitsList = new List<string>();
            _linearUnitsList.Add("METRIC");
            _linearUnitsList.Add("NAUTICAL");
            _linearUnitsList.Add("STATUTE");

            _angularUnitsList = new List<string>();
            _angularUnitsList.Add("DEGREES");
            _angularUnitsList.Add("MILS");
            _angularUnitsList.Add("CARDINAL");

            _positionFormatList = new ObservableCollection<string>();
            _positionFormatList.Add("LAT LONG DD");
            _positionFormatList.Add("LAT LONG DM");
            _positionFormatList.Add("LAT LONG DMS");
            _positionFormatList.Add("UTM UPS");
            _positionFormatList.Add("MGRS");

            _datumList = new List<string>();
            _datumList.Add("WGS 84");
            _datumList.Add("WGS 72");
            _datumList.Add("NAD 83");
            _datumList.Add("NAD 27");

            // GPS type, elevation base and northing each offer a single choice, which matches the
            // value their getters return.
            _gPSTypeList = new List<string>();
            _gPSTypeList.Add("INTERNAL GPS");

            _elevationBaseList = new List<string>();
            _elevationBaseList.Add("SEA LEVEL");

            _northingList = new List<string>();
            _northingList.Add("TRUE");
            

            _isGPSEnabled = true;
            _isNMEAOverUSB = false;
            _linearUnits = "STATUTE";
            _angularUnits = "CARDINAL";
            _positionFormat = "LAT LONG DMS";
            _datum = "WGS 84";
            _gPSType = "INTERNAL GPS";
            _elevationBase = "SEA LEVEL";
            _northing = "TRUE";
            // Grid digits is held as the string "10", not as a number.
            _gridDigits = "10";

            // Identifies this tab in the error panel by its own Guid, with an empty ChildGuid and
            // no child object.
            _errorPanelFields.Element = "GPS Settings Options";
            _errorPanelFields.Name = "GPS Settings Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = string.Empty;
            _errorPanelFields.ErrChildObject = null;
        }
        
        #region Destructor

        /// <summary>
        /// Logs the release of the view model.
        /// </summary>
        private void DisposeManaged()
        {
            // Only traces entry and exit. It reads
            // PersonalityDistributor._currentPersViewModel.Name, so if that view model is null
            // this throws; Dispose still reaches base cleanup through its finally block.
            Logger.TraceEnterMethod(Logger.ScreenType.Tab, "GPSSettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "~GPSSettingsViewModel()");
            Logger.TraceExitMethod(Logger.ScreenType.Tab, "GPSSettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "~GPSSettingsViewModel()");
        }

        #endregion


        /// <summary>
        /// Gets and sets for IsGPSEnabled.
        /// </summary>
        [CompareProperty("GPS", 1, false, "", "", false)]
        public bool IsGPSEnabled
        {
            get
            {
                // The stored GPS state is reported only for radios that pass IsXLType. For
                // example, a model holding true on a non-XL radio reads as false here.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return CurrentGPSSettingsModel.IsGPSEnabled;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                // Writes the model whatever the radio type, so a value set while a non-XL radio is
                // active stays stored and shows again once an XL radio is active.
                CurrentGPSSettingsModel.IsGPSEnabled = value;
                RaisePropertyChanged("IsGPSEnabled");
                // These three properties are derived from the GPS state, so they are re-notified
                // for bound controls to recompute them.
                RaisePropertyChanged("IsNMEAOverUSBEnabled");
                RaisePropertyChanged("EnableRadioAndMiscInfoIcon");
                RaisePropertyChanged("IsNMEAOverUSBEnabledView");              
            }
        }

        #region Linear
        /// <summary>
        /// The attribute marks this choice list never to be YAML-serialized; only the view reads
        /// it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> LinearUnitsList
        {
            get { return _linearUnitsList; }
        }

        /// <summary>
        /// Gets and sets for LinearUnits.
        /// </summary>
        [CompareProperty("Linear Units", 2, false, "", "", false)]
        public string LinearUnits
        {
            get
            {
                return CurrentGPSSettingsModel.LinearUnits;
            }

            set
            {
                // Null or empty input falls back to "STATUTE", so this setter never stores an
                // empty linear unit in the model.
                if (String.IsNullOrEmpty(value))
                {
                    value = "STATUTE";
                }
                CurrentGPSSettingsModel.LinearUnits = value;
                RaisePropertyChanged("LinearUnits");
            }
        }

        #endregion

        #region Angular
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> AngularUnitsList
        {
            get { return _angularUnitsList; }
        }

        /// <summary>
        /// Gets and sets for AngularUnits.
        /// </summary>
        [CompareProperty("Angular Units\t", 3, false, "", "", false)]
        public string AngularUnits
        {
            get
            {
                return CurrentGPSSettingsModel.AngularUnits;
            }

            set
            {
                // Null or empty input becomes "CARDINAL", the same default InitDefaultValues uses.
                if (String.IsNullOrEmpty(value))
                {
                    value = "CARDINAL";
                }
                CurrentGPSSettingsModel.AngularUnits = value;
                RaisePropertyChanged("AngularUnits");
            }
        }

        #endregion

        #region Position
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> PositionFormatList
        {
            get { return _positionFormatList; }
        }

        /// <summary>
        /// Gets and sets for PositionFormat.
        /// </summary>
        [CompareProperty("Position Format", 4, false, "", "", false)]
        public string PositionFormat
        {
            get
            {
                return CurrentGPSSettingsModel.PositionFormat;
            }

            set
            {
                // Null or empty input becomes "LAT LONG DMS"; any other text is stored as given,
                // even if it is not in PositionFormatList.
                if (String.IsNullOrEmpty(value))
                {
                    value = "LAT LONG DMS";
                }
                CurrentGPSSettingsModel.PositionFormat = value;
                RaisePropertyChanged("PositionFormat");
            }
        }

        #endregion

        #region Datum
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> DatumList
        {
            get { return _datumList; }
        }
        /// <summary>
        /// Gets and sets for Datum.
        /// </summary>
        [CompareProperty("Datum", 5, false, "", "", false)]
        public string Datum
        {
            get
            {
                return CurrentGPSSettingsModel.Datum;
            }

            set
            {
                // The same fallback rule applies here: null or empty input stores "WGS 84".
                if (String.IsNullOrEmpty(value))
                {
                    value = "WGS 84";
                }
                CurrentGPSSettingsModel.Datum = value;
                RaisePropertyChanged("Datum");
            }
        }

        #endregion

        /// <summary>
        /// Gets and sets for IsNMEAOverUSBEnabled.
        /// </summary>
        public bool IsNMEAOverUSBEnabled
        {
            get
            {
                // Uses the same XL gate as IsGPSEnabled, so any other radio reads false here.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return CurrentGPSSettingsModel.IsNMEAOverUSBEnabled;
                }
                return false;
            }

            set
            {
                // Unlike the IsGPSEnabled setter, this one notifies only its own property.
                CurrentGPSSettingsModel.IsNMEAOverUSBEnabled = value;
                RaisePropertyChanged("IsNMEAOverUSBEnabled");                

            }
        }
        #region Gpstype

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> GPSTypeList
        {
            get { return _gPSTypeList; }
        }

        /// <summary>
        /// Gets and sets for _gPSType.
        /// </summary>
        public string GPSType
        {
            // GPSType, ElevationBase, Northing and GridDigits all return fields set in
            // InitDefaultValues rather than values from the model.
            get
            {
                return _gPSType;
            }

            set
            {
               
            }
        }
        #endregion


        #region Elevationbase

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ElevationBaseList
        {
            get { return _elevationBaseList; }
        }

        /// <summary>
        /// Gets and sets for ElevationBase.
        /// </summary>
        public string ElevationBase
        {
            get
            {
                return _elevationBase;
            }

            set
            {
               
            }
        }
        #endregion


        #region Northing
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> NorthingList
        {
            get { return _northingList; }
        }
        /// <summary>
        /// Gets and sets for Northing.
        /// </summary>
        public string Northing
        {
            get
            {
                return _northing;
            }

            set
            {
            }
        }

        #endregion

        /// <summary>
        /// Gets and sets for GridDigits.
        /// </summary>
        public string GridDigits
        {
            get
            {
                return _gridDigits;
            }

            set
            {
                
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableRadioAndMiscInfoIcon
        {
            get
            {
                bool iscondtionSatisfied = false;
                // Result is true when GPS reads as enabled, which already requires an XL radio, or
                // when the radio ID equals XL_HYBRID. For example, XL_HYBRID with GPS off still
                // gives true, while a radio that is neither XL nor XL_HYBRID gives false.
                if(IsGPSEnabled)
                {
                    iscondtionSatisfied = true;
                }
                if(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL_HYBRID))
                {
                    iscondtionSatisfied = true;
                }
                return iscondtionSatisfied;
            }
        }
        /// <summary>
        /// Gets and sets for IsNMEAOverUSBEnable.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNMEAOverUSBEnabledView
        {
            get
            {
                var IsEnableselNMEA = false;
                // Reads the model directly rather than going through IsGPSEnabled, and applies the
                // same XL check, so the result is true only when both conditions hold.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && CurrentGPSSettingsModel.IsGPSEnabled)
                {
                    IsEnableselNMEA = true;
                }
                return IsEnableselNMEA;
            }
        }

        
        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGPSEnabledView
        {
            get
            {
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Get Tooltip for GPSEnable checkbox
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowGPSEnableTooltip
        {
            get
            {
                // Joins two translated strings with a newline, which gives a two-line tooltip.
                return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("ID_XL_Radio").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                var IsRadiotypeEnabled = false;
                // Broader than IsGPSEnabledView, because a radio ID equal to XL_HYBRID also counts
                // as supported.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL_HYBRID))
                {
                    IsRadiotypeEnabled = true;
                }
                return IsRadiotypeEnabled;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsLatLongDDSupported
        {
            get
            {
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        public GPSSettingsModel CurrentGPSSettingsModel
        {
            get
            {
                return _currentGPSSettingsModel;
            }
        }

        #endregion

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is true, tracing runs first; the finally makes base.Dispose(true) run
            // even if tracing throws.
            if (disposing)
            {
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // We are unmanaged, can only clean-up unmanaged stuff
                base.Dispose(false);
            }
        }
        #endregion

    }
}
