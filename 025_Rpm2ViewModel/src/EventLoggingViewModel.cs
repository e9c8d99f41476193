/*
 * Exposes the event logging option page of a personality as bindable properties. A constructor
 * obtains the page's EventLoggingModel from a PersonalityModel through CreateOption with the
 * EventLoggingOptions key. Every boolean property then reads and writes straight through to that
 * model and raises a change notification by name after each write. Disposal unsubscribes the
 * instance from the shared event aggregator before the base cleanup runs, and
 * SetDefaultErrorFields labels the error panel for this page.
 */
using System;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    public class EventLoggingViewModel : ErrorModelBase
    {
        #region Private Members

        /// <summary>
        /// Set by a constructor and never replaced, so every property below acts on the instance
        /// that CreateOption returned.
        /// </summary>
        private EventLoggingModel _currentEventLoggingModel;

        #endregion

        #region C'Tors and Dtors

        /// <summary>
        /// Passes the personality, the option and the optional window manager to the base, then
        /// creates the model from the given personality; unlike the parameterless constructor, it
        /// does not assign CurrentElement here.
        /// </summary>
        public EventLoggingViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager = null)
            : base(options, option, windowManager)
        {
            _currentEventLoggingModel = options.CreateOption<EventLoggingModel>(ViewModelEnum.EventLoggingOptions);
        }

        /// <summary>
        /// Uses the base's CurrentPersonalityModel instead of a parameter. An exception from
        /// creating the option is logged, traced and shown in a message box, and it is not
        /// rethrown, so the object is still built with _currentEventLoggingModel left null.
        /// </summary>
        public EventLoggingViewModel()
        {
            try
            {
                _currentEventLoggingModel = CurrentPersonalityModel.CreateOption<EventLoggingModel>(ViewModelEnum.EventLoggingOptions);
                // Runs only after creation succeeded, so a failed CreateOption leaves
                // CurrentElement as it was.
                CurrentElement = _currentEventLoggingModel;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Options, "EventLoggingViewModel", "EventLoggingViewModel()", ex.Message, ex.StackTrace);
                Logger.TraceExitMethod(Logger.ScreenType.Options, "EventLoggingViewModel", "EventLoggingViewModel()");
                RPMMessageBox.Show(ex.Message);
            }
        }
        #endregion C'Tors and Dtors

      

        #region Unregister Event handlers

        private void UnregisterLoggingEvents()
        {
            // Called only from Dispose(true), so the instance stays in the aggregator until it is
            // disposed.
            _eventAggregator.Unsubscribe(this);
        }

        #endregion Unregister Event handlers

        #region Public methods

        /// <summary>
        /// Set Entity,ID,group name
        /// </summary>
        public void SetDefaultErrorFields()
        {
            // Writes to the base's _errorPanelFields, so errors reported afterwards carry this
            // page's label and Guid; clearing ChildGuid and ErrChildObject leaves no child item
            // attached from an earlier use.
            _errorPanelFields.Element = "Event Logging";
            _errorPanelFields.Name = "Event Logging";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

       

        

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #endregion Public methods

        #region Public Properties

        /// <summary>
        /// Read-only, so the backing model can't be swapped after construction; the properties
        /// below reach the model through this getter and not through the field.
        /// </summary>
        public EventLoggingModel CurrentEventLoggingModel
        {
            get
            {
                return _currentEventLoggingModel;
            }
        }

        #region Properties

        /// <summary>
        /// Every property in this group follows one pattern. The getter reads the model on each
        /// access and keeps no cached copy. The setter writes the model first and then raises the
        /// notification with a literal name, which must match the property name exactly for
        /// bindings to refresh. For example, setting this to false stores false in the model and
        /// then raises "EventLoggingEnable".
        /// </summary>
        public bool EventLoggingEnable
        {
            get
            {
                return CurrentEventLoggingModel.EventLoggingEnable;
            }
            set
            {
                CurrentEventLoggingModel.EventLoggingEnable = value;
                RaisePropertyChanged("EventLoggingEnable");
            }
        }

        public bool DeviceLoggingEnable
        {
            get
            {
                return CurrentEventLoggingModel.DeviceLoggingEnable;
            }
            set
            {
                CurrentEventLoggingModel.DeviceLoggingEnable = value;
                RaisePropertyChanged("DeviceLoggingEnable");
            }
        }

        public bool EmergencyLoggingEnable
        {
            get
            {
                return CurrentEventLoggingModel.EmergencyLoggingEnable;
            }
            set
            {
                CurrentEventLoggingModel.EmergencyLoggingEnable = value;
                RaisePropertyChanged("EmergencyLoggingEnable");
            }
        }

        public bool UserInputLoggingEnable
        {
            get
            {
                return CurrentEventLoggingModel.UserInputLoggingEnable;
            }
            set
            {
                CurrentEventLoggingModel.UserInputLoggingEnable = value;
                RaisePropertyChanged("UserInputLoggingEnable");
            }
        }

        public bool BatteryCapacityLoggingEnable
        {
            get
            {
                return CurrentEventLoggingModel.BatteryCapacityLoggingEnable;
            }
            set
            {
                CurrentEventLoggingModel.BatteryCapacityLoggingEnable = value;
                RaisePropertyChanged("BatteryCapacityLoggingEnable");
            }
        }

        public bool ChannelLoggingEnable
        {
            get
            {
                return CurrentEventLoggingModel.ChannelLoggingEnable;
            }
            set
            {
                CurrentEventLoggingModel.ChannelLoggingEnable = value;
                RaisePropertyChanged("ChannelLoggingEnable");
            }
        }

        public bool ZoneLoggingEnable
        {
            get
            {
                return CurrentEventLoggingModel.ZoneLoggingEnable;
            }
            set
            {
                CurrentEventLoggingModel.ZoneLoggingEnable = value;
                RaisePropertyChanged("ZoneLoggingEnable");
            }
        }

        public bool MissionPlanLoggingEnable
        {
            get
            {
                return CurrentEventLoggingModel.MissionPlanLoggingEnable;
            }
            set
            {
                CurrentEventLoggingModel.MissionPlanLoggingEnable = value;
                RaisePropertyChanged("MissionPlanLoggingEnable");
            }
        }

        public bool OverTemperatureLoggingEnable
        {
            get
            {
                return CurrentEventLoggingModel.OverTemperatureLoggingEnable;
            }
            set
            {
                CurrentEventLoggingModel.OverTemperatureLoggingEnable = value;
                RaisePropertyChanged("OverTemperatureLoggingEnable");
            }
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// With disposing true, unsubscribing runs first, and the finally block still runs
        /// base.Dispose(true) if unsubscribing throws; with false, only the base is called and the
        /// aggregator is left alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    UnregisterLoggingEvents();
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
        #endregion IDisposable
        #endregion
    }
}
