using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// @file   BatterySettingsViewModel.cs
    /// @brief  This file contains BatterySettingsViewModel class 
    ///         which corresponds to Battery screen of UI.
    /// </summary>
    public class BatterySettingsViewModel : ViewModelBase, IDisposable
    {
        #region Private Variables

        private List<String> _batteryTypeList;
        private String _batteryType;

        #endregion //Private Variables

        #region Constructor / Destructor

        /// <summary>
        /// This is the constructor of the BatterySettingsViewModel class.
        /// This initializes all BatterySettings Variables to its default values at power up.
        /// Subscribe to model data members which are needed.
        /// </summary>
        public BatterySettingsViewModel()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.DISPLAY, "BatterySettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "BatterySettingsViewModel()");
            try
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                // Dispose undoes this subscription through rsc.
                _eventAggregator.Subscribe(this);
                Logger.Info(Logger.ScreenType.DISPLAY, "BatterySettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "Subscribed BatterySettingsViewModel()");

                InitDefaultValues();
                Logger.Info(Logger.ScreenType.DISPLAY, "BatterySettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "BatterySettingsViewModel is created with Initial Default Values");
            }
            catch (Exception exception)
            {
                // Failures are logged and swallowed. If Subscribe throws, InitDefaultValues is
                // skipped and BatteryTypeList and BatteryType stay null.
                Logger.Log(NLog.LogLevel.Error, Logger.ScreenType.DISPLAY, "BatterySettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, exception.ToString());
            }
            Logger.TraceExitMethod(Logger.ScreenType.DISPLAY, "BatterySettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "BatterySettingsViewModel()");    
        }

        /// <summary>
        /// UnAttach to the model event handlers to prevent updated model 
        /// if any from pushing its values to viewmodel
        /// </summary>
        private void rsc() //[Control_Fault_Handling]
        {
            Logger.TraceEnterMethod(Logger.ScreenType.DISPLAY, "ClockSettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "~ClockSettingsViewModel()");
            try
            {
                // Errors are logged and not rethrown, so Dispose does not throw from here.
                _eventAggregator.Unsubscribe(this);
            }
            catch (Exception exception)
            {
                Logger.Log(NLog.LogLevel.Error, Logger.ScreenType.DISPLAY, "ClockSettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, exception.ToString());
            }
            Logger.TraceExitMethod(Logger.ScreenType.DISPLAY, "ClockSettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "~ClockSettingsViewModel()");
        }

        /// <summary>
        /// Initializes BatterySettings variables to their default values.
        /// </summary>
        public void InitDefaultValues()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.DISPLAY, "BatterySettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "InitDefaultValues()");
            try
            {
                // Each call builds a new list. BatteryTypeList returns this reference, so a view
                // bound to an earlier list keeps it, since no change is raised for
                // BatteryTypeList.
                _batteryTypeList = new List<string>();
                _batteryTypeList.Add("LITHIUM ION POLY");
                _batteryTypeList.Add("NIMH");
                _batteryTypeList.Add("ALKALINE");
                _batteryTypeList.Add("PRIMARY LITHIUM");
                // This default must stay identical to the fallback string in the BatteryType
                // setter and to an entry in the list. It is assigned to the field directly, so no
                // coercion or change notification happens here.
                _batteryType = "LITHIUM ION POLY";
            }
            catch (Exception exception)
            {
                Logger.Log(NLog.LogLevel.Error, Logger.ScreenType.DISPLAY, "BatterySettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, exception.ToString());
            }
            Logger.TraceExitMethod(Logger.ScreenType.DISPLAY, "BatterySettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "InitDefaultValues()");
        }
        #endregion //Constructor / Destructor

        #region Properties

        /// <summary>
        /// Property to bind/obtain Battery Type List.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<String> BatteryTypeList
        {
            get
            {
                return _batteryTypeList;
            }
        }

        /// <summary>
        /// Property to bind/obtain Battery Type
        /// </summary>
        [CompareProperty("Battery Type", 1, false, "", "", false)]
        public String BatteryType
        {
            get
            {
                return _batteryType;
            }
            set
            {
                // A null or empty value is stored as "LITHIUM ION POLY".
                if (String.IsNullOrEmpty(value))
                {
                    value = "LITHIUM ION POLY";
                }
                _batteryType = value;
                // This notification fires even when the value was replaced above, so a bound view
                // re-reads the stored value and shows the default rather than what was entered.
                RaisePropertyChanged("BatteryType");
            }
        }

        /// <summary>
        /// Property to bind/obtain the Radio Support for Battery.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsDaytona
        {
            get
            {
                // This is evaluated on every read against the currently active radio, so the
                // result follows a change of active personality.
                return CommonFunctionalities.IsXLType(
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Property to bind/obtain the Radio Support for Battery.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsSupportedRadioTypeForBatterySettings
        {
            get
            {
                // This uses the same test as IsDaytona, so the two properties always agree.
                return CommonFunctionalities.IsXLType(
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID);
            }          
        }
        #endregion //Properties
        // Dispose() calls Dispose(true)
        /// <summary> Implement IDisposable. Do not make this method virtual.
        /// A derived class should not be able to override this method. 
        /// Managed and unmanaged code is freed</summary>

        protected virtual void Dispose(bool disposing) //[Control_Fault_Handling]
        {
            // Only Dispose(true) unsubscribes. Dispose(false) does nothing.
            if (disposing)
            {
                this.rsc();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
