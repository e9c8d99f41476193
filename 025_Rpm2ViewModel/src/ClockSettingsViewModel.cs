/*
 * Backs a clock settings screen. It holds a ClockSettingsModel, offers fixed lists of display
 * formats and time zones to pick from, and writes each choice straight into that model while
 * raising change notifications. The personality-based constructor fetches an existing option. The
 * parameterless one creates a fresh option, detaches it from the personality and makes it the
 * current element. Both then fill the lists. The DisplayTime and TimeZone getters read the model
 * rather than local fields, so the screen shows what the model holds, and the read-only lists and
 * radio checks are marked never to be serialized to YAML.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Yaml.Serialization;

using Caliburn.Micro;

using RPM2_Model;
using RPM2_Utilities;

using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class ClockSettingsViewModel : ErrorModelBase
    {

        #region Private Data Members

        List<string> _displayTimeList;
        string _displayTime;
        List<string> _timeZoneList;
        string _timeZone;

        /// <summary>
        /// The model that every DisplayTime and TimeZone read and write goes through; a constructor
        /// sets it once and nothing here replaces it.
        /// </summary>
        ClockSettingsModel _CurrentClockSettingsModel;
        #endregion

        #region Constructors
        public ClockSettingsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            try
            {
                // Reuses the clock option the given personality already holds instead of creating
                // a new one.
                _CurrentClockSettingsModel = options.GetOption<ClockSettingsModel>(ViewModelEnum.ClockSettingsViewModel);
                InitDefaultValues();
            }
            catch
            {
                // If the lookup or list setup throws, the base is disposed before the exception
                // carries on, so base cleanup runs for a half-built instance.
                base.Dispose(true);
                throw;
            }
        }

        public ClockSettingsViewModel()
        {
            try
            {
                // Creates a new clock option from the current personality; its personality back
                // reference is then cleared and it becomes the base class's current element.
                _CurrentClockSettingsModel = CurrentPersonalityModel.CreateOption<ClockSettingsModel>(ViewModelEnum.ClockSettingsViewModel);
                _CurrentClockSettingsModel.CurrentPersonalityModel = null;
                CurrentElement = _CurrentClockSettingsModel;
                Logger.Info(Logger.ScreenType.Dataport, "ClockSettingsViewModel", PersonalityDistributor._currentPersViewModel.Name,
                    "Subscribed ClockSettingsViewModel()");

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
        /// Rebuilds both selection lists from scratch on each call, so calling it again replaces
        /// the entries rather than appending them. The first display entry is the one DisplayTime
        /// falls back to.
        /// </summary>
        public void InitDefaultValues()
        {
            _displayTimeList = new List<string>();
            _displayTimeList.Add("12 HOUR");
            _displayTimeList.Add("24 HOUR");
            _displayTimeList.Add("12 HOUR w/ DATE TOGGLE");
            _displayTimeList.Add("24 HOUR w/ DATE TOGGLE");
            _timeZoneList = new List<string>();
            // Time zones run from UTC-12 to UTC+14 in one-hour steps, 27 entries in all; five
            // carry a label in parentheses, and the TimeZone setter maps bare offsets to those
            // labels.
            _timeZoneList.Add("UTC-12");
            _timeZoneList.Add("UTC-11");
            _timeZoneList.Add("UTC-10");
            _timeZoneList.Add("UTC-9");
            _timeZoneList.Add("UTC-8 (PST)");
            _timeZoneList.Add("UTC-7 (PDT/MST)");
            _timeZoneList.Add("UTC-6 (MDT/CST)");
            _timeZoneList.Add("UTC-5 (CDT/EST)");
            _timeZoneList.Add("UTC-4 (EDT)");
            
            _timeZoneList.Add("UTC-3");
            _timeZoneList.Add("UTC-2");
            _timeZoneList.Add("UTC-1");
            _timeZoneList.Add("UTC-0");
            _timeZoneList.Add("UTC+1");
            _timeZoneList.Add("UTC+2");
            _timeZoneList.Add("UTC+3");
            _timeZoneList.Add("UTC+4");
            _timeZoneList.Add("UTC+5");
            _timeZoneList.Add("UTC+6");
            _timeZoneList.Add("UTC+7");
            _timeZoneList.Add("UTC+8");
            _timeZoneList.Add("UTC+9");
            _timeZoneList.Add("UTC+10");
            _timeZoneList.Add("UTC+11");
            _timeZoneList.Add("UTC+12");
            _timeZoneList.Add("UTC+13");
            _timeZoneList.Add("UTC+14");

        }

        #region Public Properties
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> DisplayTimeList
        {
            get
            {
                return _displayTimeList;
            }
        }
        public string DisplayTime
        {
            get
            {
                return CurrentClockSettingsModel.DisplayTime;
            }
            set
            {
                // Null or empty becomes the first list entry, so the model never receives a blank
                // display format from here.
                if (string.IsNullOrEmpty(value))
                {
                    value = "12 HOUR";
                }

                CurrentClockSettingsModel.DisplayTime = value;
                RaisePropertyChanged("DisplayTime");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> TimeZoneList
        {
            get
            {
                return _timeZoneList;
            }
        }
        public string TimeZone
        {
            get
            {
                return CurrentClockSettingsModel.TimeZone;
            }
            set
            {
                // Bare offsets that have a labeled list entry are rewritten to it, e.g. "UTC-7"
                // becomes "UTC-7 (PDT/MST)"; null, empty and "UTC-5" all become "UTC-5 (CDT/EST)".
                // Any other string, such as "UTC+3" or one not in the list, is stored unchanged.
                if (string.IsNullOrEmpty(value)||(string.Equals(value,"UTC-5")))
                {
                    value = "UTC-5 (CDT/EST)";
                }
                else if (string.Equals(value,"UTC-4"))
                {
                    value = "UTC-4 (EDT)";
                }
                else if (string.Equals(value,"UTC-6"))
                {
                    value = "UTC-6 (MDT/CST)";
                }
                else if (string.Equals(value, "UTC-7"))
                {
                    value = "UTC-7 (PDT/MST)";
                }
                else if (string.Equals(value, "UTC-8"))
                {
                    value = "UTC-8 (PST)";
                }
                CurrentClockSettingsModel.TimeZone = value;
                RaisePropertyChanged("TimeZone");
                }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // True when the active radio ID equals the single Radios value checked here, or
                // when IsXLType accepts the ID; IsUnityMobileType below keeps only the first test.
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.AN_PRC_117G)
                || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));

            }
        }
        public ClockSettingsModel CurrentClockSettingsModel
        {
            get
            {
                return _CurrentClockSettingsModel;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityMobileType
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.AN_PRC_117G));
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowMobileToolTip
        {
            get
            {
                // Joins two translated strings with a newline so the tooltip shows them on two
                // lines.
                return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("ID_XL_Radio").ToString();
            }
        }
        #endregion

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();

        }

        #region
        #region IDisposable

        /// <summary>
        /// Our Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Enter and exit traces are logged back to back; the finally block makes base
                    // disposal run even if logging throws.
                    Logger.TraceEnterMethod(Logger.ScreenType.Dataport, "ClockSettingsViewModel", PersonalityDistributor._currentPersViewModel.Name,
                         "~ClockSettingsViewModel()");
                    Logger.TraceExitMethod(Logger.ScreenType.Dataport, "ClockSettingsViewModel", PersonalityDistributor._currentPersViewModel.Name,
                        "~ClockSettingsViewModel()");
                    
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
    }
}
#endregion
