using static RPM2_Utilities.Translator;
using RPM2_Utilities;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_Model
{
    /// <summary>
    /// A set of logging flags compared by value; none of them is validated.
    /// </summary>
    public class EventLoggingModel : OptionsBase
    {
        #region Private Members
        /// <summary>
        /// Only the master flag is reset in SetDefaultValues; the other flags keep the bool default
        /// of false, or whatever value they had if SetDefaultValues is called again later.
        /// </summary>
        private bool _eventLoggingEnable;
        private bool _deviceLoggingEnable;
        private bool _emergencyLoggingEnable;
        private bool _userInputLoggingEnable;
        private bool _batteryCapactityLoggingEnable;
        private bool _channelLoggingEnable;
        private bool _zoneLoggingEnable;
        private bool _missionPlanLoggingEnable;
        private bool _overTemperatureLoggingEnable;
       
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public EventLoggingModel() : base()
        {
            ElementName = "Event Logging";
            SetDefaultValues();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Property method to set or return Event Logging Enable
        /// </summary>
        [CompareProperty(propertyDescription: "Event Logging Enabled", propertyorder: (int)DataConfigOptionSeqNo.EventLoggingEnabled, isvalueCompareType: true, modulename: "", datacontext: "", subOptionValue: false)]
        public bool EventLoggingEnable
        {
            get
            {
                return _eventLoggingEnable;
            }
            set
            {
                _eventLoggingEnable = value;
            }
        }
        /// <summary>
        /// Property method to set or return device on/off Log Enable
        /// </summary>
        [CompareProperty(propertyDescription: "Device Power On/Off Logging", propertyorder: (int)DataConfigOptionSeqNo.DevicePowerOnOff, isvalueCompareType: true, modulename: "", datacontext: "", subOptionValue: false)]
        public bool DeviceLoggingEnable
        {
            get
            {
                return _deviceLoggingEnable;
            }
            set
            {
                _deviceLoggingEnable = value;
            }
        }

        /// <summary>
        /// Property method to set or return Emergency Log Enable
        /// </summary>
        [CompareProperty(propertyDescription: "Emergency Declaration Logging", propertyorder: (int)DataConfigOptionSeqNo.EmergencyLogging, isvalueCompareType: true, modulename: "", datacontext: "", subOptionValue: false)]
        public bool EmergencyLoggingEnable
        {
            get
            {
                return _emergencyLoggingEnable;
            }
            set
            {
                _emergencyLoggingEnable = value;
            }
        }
        /// <summary>
        /// Property method to set or return userInput Log Enable
        /// </summary>
        [CompareProperty(propertyDescription: "User Input Logging", propertyorder: (int)DataConfigOptionSeqNo.UserInputLogging, isvalueCompareType: true, modulename: "", datacontext: "", subOptionValue: false)]
        public bool UserInputLoggingEnable
        {
            get
            {
                return _userInputLoggingEnable;
            }
            set
            {
                _userInputLoggingEnable = value;
            }
        }

        /// <summary>
        /// Property method to set or return battery capacity Log Enable
        /// </summary>
        [CompareProperty(propertyDescription: "Battery Capacity Logging", propertyorder: (int)DataConfigOptionSeqNo.BatteryCapacityLogging, isvalueCompareType: true, modulename: "", datacontext: "", subOptionValue: false)]
        public bool BatteryCapacityLoggingEnable
        {
            get
            {
                return _batteryCapactityLoggingEnable;
            }
            set
            {
                _batteryCapactityLoggingEnable = value;
            }
        } 

        /// <summary>
        /// Property method to set or return channel seltion Log Enable
        /// </summary>
        [CompareProperty(propertyDescription: "Channel/Talk Group Selection Logging", propertyorder: (int)DataConfigOptionSeqNo.ChannelSelectionLogging, isvalueCompareType: true, modulename: "", datacontext: "", subOptionValue: false)]
        public bool ChannelLoggingEnable
        {
            get
            {
                return _channelLoggingEnable;
            }
            set
            {
                _channelLoggingEnable = value;
            }
        }
        /// <summary>
        /// Property method to set or return Zone seltion Log Enable
        /// </summary>
        [CompareProperty(propertyDescription: "Zone/System Selection Logging", propertyorder: (int)DataConfigOptionSeqNo.ZoneSelectionLogging, isvalueCompareType: true, modulename: "", datacontext: "", subOptionValue: false)]
        public bool ZoneLoggingEnable
        {
            get
            {
                return _zoneLoggingEnable;
            }
            set
            {
                _zoneLoggingEnable = value;
            }
        }
        /// <summary>
        /// Property method to set or return Mission plan seltion Log Enable
        /// </summary>
        [CompareProperty(propertyDescription: "Mission Plan Selection Logging", propertyorder: (int)DataConfigOptionSeqNo.MissionPlanSelectionLogging, isvalueCompareType: true, modulename: "", datacontext: "", subOptionValue: false)]
        public bool MissionPlanLoggingEnable
        {
            get
            {
                return _missionPlanLoggingEnable;
            }
            set
            {
                _missionPlanLoggingEnable = value;
            }
        }

        /// <summary>
        /// Property method to set or return over temperature Log Enable
        /// </summary>
        [CompareProperty(propertyDescription: "Over Temperature Event Logging", propertyorder: (int)DataConfigOptionSeqNo.OverTemperatureLogging, isvalueCompareType: true, modulename: "", datacontext: "", subOptionValue: false)]
        public bool OverTemperatureLoggingEnable
        {
            get
            {
                return _overTemperatureLoggingEnable;
            }
            set
            {
                _overTemperatureLoggingEnable = value;
            }
        }
        #endregion
        #region Methods           

        /// <summary>
        /// Method to set Default values
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // The individual logging flags are not reset here.
            _eventLoggingEnable = false;
        }

        /// <summary>
        /// Runs Business Rule after mode is created.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
        }
        #endregion
    }
}
