/*
 * View model for a signaling options page. Its string and flag properties pass straight through to
 * a SignalingOptionsModel and raise change notifications, so the view edits that model directly.
 * It also keeps a list of MDC alias entries (SignalingOptionViewModel) in step with the model's
 * Signals list, using the personality model's add, duplicate and remove helpers, and renumbers
 * their Order after removals. InitDefaultValues must run before any alias or export action,
 * because it creates the alias collections and the CSV export helper;
 * _currentSignalingOptionsModel must be assigned before any property is read. Display strings are
 * mapped to CMdcOpts enum values, and Dispose releases every alias child.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Collections.Generic;
using System.Yaml.Serialization;
using Caliburn.Micro;


namespace RPM2_ViewModel
{
    /// <summary>
    /// The class derives from ErrorModelBase, whose error panel fields SetDefaultErrorFields fills
    /// in and whose RaisePropertyChanged, Guid and Dispose members are used throughout.
    /// </summary>
    [global::System.Reflection.DefaultMember("Item")]
    public class SignalingOptionsViewModel : ErrorModelBase
    {
        #region Lists
        public Dictionary<string, string> _signalErrors = new Dictionary<string, string>();
        /// <summary>
        /// Field for store SystemPreTime.
        /// </summary>
        private string _systemPreTime;
        /// <summary>
        /// Field for store SideTone.
        /// </summary>
        private string _sideTone;
        /// <summary>
        /// Field for store _encodeTrigger.
        /// </summary>
        private string _encodeTrigger;
        /// <summary>
        /// Field for Inter Packet Delay.
        /// </summary>
        private string _interPacketDelay;
        /// <summary>
        /// Field for store HangTime.
        /// </summary>
        private string _hangTime;

        /// <summary>
        /// Field for store SendPreamble value(flag).
        /// </summary>
        private bool _sendPreamble;

        /// <summary>
        /// Field for store MDCEnable value(flag).
        /// </summary>
        private bool _mDCEnable;

        /// <summary>
        /// Field for store MDCACKTone value(flag).
        /// </summary>
        private bool _mDCACKTone;

        /// <summary>
        /// Snapshot produced by the tempSignals getter, which rebuilds it on every read; ResetOrder
        /// walks this snapshot, so it reflects whatever tempSignals returned last.
        /// </summary>
        private ObservableCollection<object> temsig;
    
        #endregion

        /// <summary>
        /// Field for store EnhancedEncodeTrigger.
        /// </summary>
        private string _enhancedEncodeTrigger;
        /// <summary>
        /// Field for store EnhancedSystemPreTime.
        /// </summary>
        private string _enhancedSystemPreTime;
        /// <summary>
        /// Field for store EnhancedHangTime.
        /// </summary>
        private string _enhancedHangTime;
        /// <summary>
        /// To get the emergency tone volume.
        /// </summary>
        private string _emergencyToneVolume;
        /// <summary>
        /// Flag to send Emergency Max Tx Power.
        /// </summary>
        private bool _emergencyMaxTxPower;
        /// <summary>
        /// Flag to set Emergency Ack Tone.
        /// </summary>
        private bool _emergencyAckTone;
        /// <summary>
        /// Flag to set alternative alert tone 
        /// </summary>
        private bool _alternativeAlertTone;

        /// <summary>
        /// Signal Options Object for Export functionality
        /// </summary>
        ExportToCSVFile exportToCsvFile;
        /// <summary>
        /// Backing value for MDCAliasCount, which its getter resyncs from _signals.Count on every
        /// read.
        /// </summary>
        private int _mDCAliasCount;
        /// <summary>
        /// Cache for IsEnableToolBarButtons, recomputed from SelectedSignals on every read.
        /// </summary>
        private bool _isEnableToolBarButtons;
        /// <summary>
        /// Backing flag for EmergencytonevolumenewCheck.
        /// </summary>
        private bool _emergencytonevolumenewCheck;

        private static ushort SYSID_MIN = 1;
        private static ushort SYSID_MAX = 61439;
        private static double _entryModes = 10d;
        private static int SYSTEM_PRE_TIME_MIN = 0;
        private static int SYSTEM_PRE_TIME_MAX = 6350;
        private static int SYS_PRE_TIME_INCREMENT = 50;
        private static int INTER_PACKET_TIME_MIN = 0;
        private static int INTER_PACKET_TIME_MAX = 6250;
        private static int INTER_PACKET_INCREMENT = 50;
        private static int TSBK_SYSTEM_PRE_TIME_MIN = 0;
        private static int TSBK_SYSTEM_PRE_TIME_MAX = 1275;
        private static int TSBK_SYS_PRE_TIME_INCREMENT = 5;
        private static int TSBK_EMERGENCY_TONE_MIN = 0;
        private static int TSBK_EMERGENCY_TONE_MAX = 18;
        private static int XG_TSBK_EMERGENCY_TONE_MAX = 31;

        /// <summary>
        /// Public backing field for CurrentSignalingOptionsModel; nearly every property
        /// dereferences it, so it must be set before the view binds.
        /// </summary>
        public SignalingOptionsModel _currentSignalingOptionsModel;

        /// <summary>
        /// Detaches the export event handler and disposes all signals.
        /// </summary>
        private void ReleaseSignals()
        {
            // Needs InitDefaultValues to have run first, because that is where exportToCsvFile is
            // created and this handler is attached.
            exportToCsvFile.GetActivePageEvent -= OnGetActivePageEvent;
            if (_signals.Count > 0)
            {
                // Takes element 0 each time, disposes it if not null, then removes it, so the loop
                // ends with the collection empty. For example, three aliases lead to three dispose
                // calls and a count of 0.
                do
                {
                    IDisposable signal = _signals[0];
                    if (signal != null)
                    {
                        signal.Dispose();
                    }
                    _signals.RemoveAt(0);
                }
                while (_signals.Count > 0);
            }
            // With the list now empty, this sets the count to 0 and tells bindings so.
            MDCAliasCount = _signals.Count;
            base.RaisePropertyChanged("MDCAliasCount");
        }

        /// <summary>
        /// Set the default error panel fields.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // Errors raised while this page is active are shown under this element and name.
            base._errorPanelFields.Element       = "Signaling Options";
            //set custom header fields
            base._errorPanelFields.Name          = "Signaling Options";
            // Ties the error entry to this view model's Guid. The empty ChildGuid and null
            // ErrChildObject leave no child alias identified.
            base._errorPanelFields.Guid          = base.Guid;
            base._errorPanelFields.ChildGuid     = "";
            base._errorPanelFields.ErrChildObject = null;
        }

        /// <summary>
        /// Creates an alias signaling option.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="display"></param>
        /// <param name="id"></param>
        /// <param name="index"></param>
        public void CreateAliasSignalingOption(string name, string display, string id, int index)
        {
            // An index past the end appends a new alias through OnAdd and fills the last slot
            // instead. For example, with 2 aliases an index of 5 fills the new third entry at
            // index 2.
            if (index > Signals.Count - 1)
            {
                OnAdd();
                index = Signals.Count - 1;
            }
            Signals[index].Name = name;
            // The display value is only taken if the alias offers it in DisplayList; otherwise the
            // alias keeps its current Display.
            if (Signals[index].DisplayList.Contains(display))
            {
                Signals[index].Display = display;
            }
            // An empty or non-numeric id falls back to "0", so the hex value below becomes "0".
            if (string.IsNullOrEmpty(id) || !bRule.ValidateOnlyNumerics(id))
            {
                id = "0";
            }

            // The decimal id is stored as upper-case hex without padding, for example "255"
            // becomes "FF" and "4096" becomes "1000". If a numeric id beyond Int32 range reaches
            // Convert.ToInt32, it throws OverflowException.
            int Num = Convert.ToInt32(id);
            Signals[index].SystemIDHexBase = Num.ToString("X");
        }

        public string SideTone
        {
            get
            {
                return CurrentSignalingOptionsModel.SideTone;
            }
            set
            {
                // A null or empty selection resets to "Long", the first entry of SideToneList.
                if (string.IsNullOrEmpty(value))
                {
                    value = "Long";
                }
                CurrentSignalingOptionsModel.SideTone = value;
                RaisePropertyChanged("SideTone");
            }
        }

        public string EncodeTrigger
        {
            get
            {
                return CurrentSignalingOptionsModel.EncodeTrigger;
            }
            set
            {
                // A null or empty selection resets to "PTT Press (Pre-Call)", the first entry of
                // EncodeTriggerList.
                if (string.IsNullOrEmpty(value))
                {
                    value = "PTT Press (Pre-Call)";
                }
                CurrentSignalingOptionsModel.EncodeTrigger = value;
                RaisePropertyChanged("EncodeTrigger");
            }
        }

        public string SystemPreTime
        {
            get
            {
                return CurrentSignalingOptionsModel.SystemPreTime;
            }
            set
            {
                CurrentSignalingOptionsModel.SystemPreTime = value;
                RaisePropertyChanged("SystemPreTime");
            }
        }

        public string InterPacketDelay
        {
            get
            {
                return CurrentSignalingOptionsModel.InterPacketDelay;
            }
            set
            {
                CurrentSignalingOptionsModel.InterPacketDelay = value;
                RaisePropertyChanged("InterPacketDelay");
            }
        }

        public string HangTime
        {
            get
            {
                return CurrentSignalingOptionsModel.HangTime;
            }
            set
            {
                // An empty value is ignored: the model keeps its hang time and no notification is
                // raised. The two enable flags are notified because both are computed from
                // HangTime.
                if (!string.IsNullOrEmpty(value))
                {
                    CurrentSignalingOptionsModel.HangTime = value;
                    base.RaisePropertyChanged("IsEnableIncrementHangTime");
                    base.RaisePropertyChanged("IsEnableDecrementHangTime");
                    base.RaisePropertyChanged("HangTime");
                }
            }
        }

        public bool SendPreamble
        {
            get
            {
                return CurrentSignalingOptionsModel.SendPreamble;
            }
            set
            {
                CurrentSignalingOptionsModel.SendPreamble = value;
                RaisePropertyChanged("SendPreamble");
            }
        }

        public bool MDCEnable
        {
            get
            {
                return CurrentSignalingOptionsModel.MDCEnable;
            }
            set
            {
                CurrentSignalingOptionsModel.MDCEnable = value;
                RaisePropertyChanged("MDCEnable");
            }
        }

        public bool MDCACKTone
        {
            get
            {
                return CurrentSignalingOptionsModel.MDCACKTone;
            }
            set
            {
                CurrentSignalingOptionsModel.MDCACKTone = value;
                RaisePropertyChanged("MDCACKTone");
            }
        }

        /// <summary>
        /// Gets the SideTone Collection.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> SideToneList
        {
            get
            {
                // A new list is built on every read, so each binding read gets a fresh instance.
                // The entries are the exact strings GetSideTone matches.
                List<string> sideToneList = new List<string>();
                sideToneList.Add("Long");
                sideToneList.Add("Short");
                sideToneList.Add("Both");
                sideToneList.Add("Disabled");
                return sideToneList;
            }
        }

        /// <summary>
        /// Gets the EncodeTrigger Collection.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> EncodeTriggerList
        {
            get
            {
                // Rebuilt on every read; these are the four strings GetEncTrigger recognises.
                List<string> encodeTriggerList = new List<string>();
                encodeTriggerList.Add("PTT Press (Pre-Call)");
                encodeTriggerList.Add("PTT Release (Post-Call)");
                encodeTriggerList.Add("PTT Press & PTT Release");
                encodeTriggerList.Add("None");
                return encodeTriggerList;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableIncrementHangTime
        {
            get
            {
                // True only for a numeric hang time below 10, for example "9" enables increment
                // and "10" does not. Empty or non-numeric text disables it.
                if (!string.IsNullOrEmpty(HangTime) && bRule.ValidateOnlyNumerics(HangTime))
                {
                    if (Convert.ToDouble(HangTime) >= 10)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableDecrementHangTime
        {
            get
            {
                // False at 0 and above 10, true for numbers from just above 0 through 10. For
                // example, "10" can still be decremented and "0" cannot.
                if (!string.IsNullOrEmpty(HangTime) && bRule.ValidateOnlyNumerics(HangTime))
                {
                    if (Convert.ToDouble(HangTime) == 0 || Convert.ToDouble(HangTime) > 10)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the EnhancedEncodeTrigger
        /// </summary>
        public string EnhancedEncodeTrigger
        {
            get
            {
                return CurrentSignalingOptionsModel.EnhancedEncodeTrigger;
            }
            set
            {
                // A null or empty selection resets to "None", unlike EncodeTrigger, which resets
                // to the press trigger.
                if (string.IsNullOrEmpty(value))
                {
                    value = "None";
                }
                CurrentSignalingOptionsModel.EnhancedEncodeTrigger = value;
                RaisePropertyChanged("EnhancedEncodeTrigger");
            }
        }

        /// <summary>
        /// Gets or sets the EnhancedSystemPreTime
        /// </summary>
        public string EnhancedSystemPreTime
        {
            get
            {
                return CurrentSignalingOptionsModel.EnhancedSystemPreTime;
            }
            set
            {
                CurrentSignalingOptionsModel.EnhancedSystemPreTime = value;
                RaisePropertyChanged("EnhancedSystemPreTime");
            }
        }

        /// <summary>
        /// Gets or sets the EnhancedHangTime.
        /// </summary>
        public string EnhancedHangTime
        {
            get
            {
                return CurrentSignalingOptionsModel.EnhancedHangTime;
            }
            set
            {
                // As with HangTime, empty input is dropped, and the enhanced enable flags are
                // refreshed on each accepted change.
                if (!string.IsNullOrEmpty(value))
                {
                    CurrentSignalingOptionsModel.EnhancedHangTime = value;
                    base.RaisePropertyChanged("IsEnableEnhIncrementHangTime");
                    base.RaisePropertyChanged("IsEnableEnhDecrementHangTime");
                    base.RaisePropertyChanged("EnhancedHangTime");
                }
            }
        }

        public string EmergencyToneVolume
        {
            get
            {
                return CurrentSignalingOptionsModel.EmergencyToneVolume;
            }
            set
            {
                CurrentSignalingOptionsModel.EmergencyToneVolume = value;
                RaisePropertyChanged("EmergencyToneVolume");
            }
        }

        public bool EmergencyMaxTxPower
        {
            get
            {
                return CurrentSignalingOptionsModel.EmergencyMaxTxPower;
            }
            set
            {
                CurrentSignalingOptionsModel.EmergencyMaxTxPower = value;
                RaisePropertyChanged("EmergencyMaxTxPower");
            }
        }

        public bool EmergencyAckTone
        {
            get
            {
                return CurrentSignalingOptionsModel.EmergencyAckTone;
            }
            set
            {
                CurrentSignalingOptionsModel.EmergencyAckTone = value;
                RaisePropertyChanged("EmergencyAckTone");
            }
        }

        public bool AlternativeAlertTone
        {
            get
            {
                return CurrentSignalingOptionsModel.AlternativeAlertTone;
            }
            set
            {
                CurrentSignalingOptionsModel.AlternativeAlertTone = value;
                RaisePropertyChanged("AlternativeAlertTone");
            }
        }

        /// <summary>
        /// Gets the Enhanced EncodeTrigger Collection.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> EnhancedEncodeTriggerList
        {
            get
            {
                // Same four strings as EncodeTriggerList, built fresh on every read;
                // GetTSBKEncodeTrig maps them.
                List<string> encodeTriggerList = new List<string>();
                encodeTriggerList.Add("PTT Press (Pre-Call)");
                encodeTriggerList.Add("PTT Release (Post-Call)");
                encodeTriggerList.Add("PTT Press & PTT Release");
                encodeTriggerList.Add("None");
                return encodeTriggerList;
            }
        }

        /// <summary>
        /// Gets whether to enable hang time for Enhanced increment option. 
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableEnhIncrementHangTime
        {
            get
            {
                // Same rule as IsEnableIncrementHangTime, applied to EnhancedHangTime: enabled
                // only for a numeric value below 10.
                if (!string.IsNullOrEmpty(EnhancedHangTime) && bRule.ValidateOnlyNumerics(EnhancedHangTime))
                {
                    if (Convert.ToDouble(EnhancedHangTime) >= 10)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets whether to enable the Enhanced hang time for decrement option. 
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableEnhDecrementHangTime
        {
            get
            {
                // Same rule as IsEnableDecrementHangTime, applied to EnhancedHangTime: disabled at
                // 0 or above 10.
                if (!string.IsNullOrEmpty(EnhancedHangTime) && bRule.ValidateOnlyNumerics(EnhancedHangTime))
                {
                    if (Convert.ToDouble(EnhancedHangTime) == 0 || Convert.ToDouble(EnhancedHangTime) > 10)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// To set enabling status for menu according to the selected radio type
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // The negated chain of "!=" tests is an OR by De Morgan. The result is true
                // exactly when the active radio ID equals one of the Radios values listed here, or
                // CommonFunctionalities.IsXLType reports it as an XL type.
                return !(CurrentPersonalityModel.PersonalitySynopsisModel
                        .ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.SMARTNetP100)
                    && !CommonFunctionalities
                        .IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID !=
                    Convert.ToInt32(Radios.P500T) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID !=
                    Convert.ToInt32(Radios.P500TG) && CurrentPersonalityModel.PersonalitySynopsisModel
                        .ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P500TXLE)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID !=
                    Convert.ToInt32(Radios.P500TIS) && CurrentPersonalityModel.PersonalitySynopsisModel
                        .ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P500TISNP)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID !=
                    Convert.ToInt32(Radios.P500TGISNP) && CurrentPersonalityModel.PersonalitySynopsisModel
                        .ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P500TGIS)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID !=
                    Convert.ToInt32(Radios.P500TX) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID !=
                    Convert.ToInt32(Radios.P500TXISP) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID !=
                    Convert.ToInt32(Radios.XG75) && CurrentPersonalityModel.PersonalitySynopsisModel
                        .ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M)
                    );
            }
        }

        #region Collection
        /// <summary>
        /// Gets the MDC Alias Collection.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("MDC Alias List", CompareListOperator.ListItemsByOrder, false, "", "Order", false)]
        public ObservableCollection<object> tempSignals
        {
            get
            {
                // Copies the current aliases into a new object collection on each read and stores
                // it in temsig, which gives ResetOrder its iteration source.
                temsig = new ObservableCollection<object>();
                foreach (SignalingOptionViewModel m in Signals)
                    temsig.Add(m);
                return temsig; 
            }
        }

        private ObservableCollection<SignalingOptionViewModel> _signals;
        public ObservableCollection<SignalingOptionViewModel> Signals
        {
            // Read-only reference; the collection itself is created in InitDefaultValues, and
            // aliases are added and removed through OnAdd, OnDuplicate, OnRemove and
            // CreateAliasSignalingOption.
            get { return _signals; }
        }

        private ObservableCollection<SignalingOptionViewModel> _selectedSignals;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<SignalingOptionViewModel> SelectedSignals
        {
            get { return _selectedSignals; }
            // Replacing the selection collection notifies bindings. IsEnableToolBarButtons,
            // OnDuplicate and OnRemove all read it afterwards.
            set { _selectedSignals = value; RaisePropertyChanged("SelectedSignals"); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int MDCAliasCount
        {
            get
            {
                // A count is never negative, so every read copies _signals.Count through the
                // setter, which also raises a MDCAliasCount notification. It throws if _signals
                // has not been created yet.
                if (_signals.Count >= 0)
                {
                    MDCAliasCount = _signals.Count;
                }
                return _mDCAliasCount;
            }
            set { _mDCAliasCount = value; NotifyOfPropertyChange("MDCAliasCount"); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableToolBarButtons
        {
            get
            {
                // Toolbar actions are enabled as soon as at least one alias is selected.
                if (SelectedSignals.Count > 0)
                    _isEnableToolBarButtons = true;
                else
                    _isEnableToolBarButtons = false;
                return _isEnableToolBarButtons;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAliasCountReached
        {
            get
            {
                // Despite the name, true means more aliases may be added: 249 aliases give true,
                // 250 or more give false. A null list also gives true. The 250 limit matches the
                // one in OnDuplicate.
                if (Signals != null)
                {
                    if (Signals.Count >= 250)
                        return false;
                    else
                        return true;
                }
                return true;
            }
        }

        public bool EmergencytonevolumenewCheck
        {
            // Plain flag with change notification; nothing else in this class reads it.
            get { return this._emergencytonevolumenewCheck; }
            set { this._emergencytonevolumenewCheck = value; this.NotifyOfPropertyChange("EmergencytonevolumenewCheck"); }
        }
        /// <summary>
        /// Signal List Changed to validate structures 
        /// </summary>
        private void SignalsListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Keeps the count in step with _signals whenever that collection raises
            // CollectionChanged.
            MDCAliasCount = _signals.Count;
        }
        #endregion
        private void ExportToCSVFileX()
        {
            // Uses a local helper that shadows the field, so the GetActivePageEvent handler
            // attached in InitDefaultValues is not on this instance.
            ExportToCSVFile exportToCsvFile = new ExportToCSVFile();
            var sigOptionModel = CurrentSignalingOptionsModel;
            exportToCsvFile.ExportSignalingOptsMDC();
        }

        /// <summary>
        /// Initialize default values for the Signals Options View.
        /// </summary>
        public void InitDefaultValues()
        {
            // The seven listed radio types start with "18", and every other type starts with "31".
            // These are the same values as TSBK_EMERGENCY_TONE_MAX and XG_TSBK_EMERGENCY_TONE_MAX.
            // Only the private field is written here; the EmergencyToneVolume property reads and
            // writes the model instead.
            if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.APX7000XE && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.APX8000XE && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.NXP8000 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.APX6000XE && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XPR9000_7_8 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XPR9000_7_16 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XPR9000_7_24)
            {
                _emergencyToneVolume = "31";
            }
            else
            {
                _emergencyToneVolume = "18";
            }
            // The export helper raises GetActivePageEvent to ask which page is active;
            // OnGetActivePageEvent answers it, and ReleaseSignals detaches it again.
            exportToCsvFile = new ExportToCSVFile();
            exportToCsvFile.GetActivePageEvent += OnGetActivePageEvent;
            // Calling this again replaces both collections with empty ones, without disposing the
            // aliases already held.
            _signals = new ObservableCollection<SignalingOptionViewModel>();
            _selectedSignals = new ObservableCollection<SignalingOptionViewModel>();
            
        }

        #region More than 10 Events
        /// <summary>
        /// Increments the hangTime by 1
        /// </summary>
        public void IncrementHangTime()
        {
            // Parses the model's hang time, adds 1 and writes the result back through HangTime so
            // the enable flags refresh, for example "4" becomes "5". A null value counts as 0, and
            // non-numeric text makes Convert.ToInt32 throw. No bound is checked here; the enable
            // flags are what limit the range.
            HangTime = Convert.ToString(Convert.ToInt32(CurrentSignalingOptionsModel.HangTime) + 1);
            RaisePropertyChanged("HangTime");
        }

        /// <summary>
        /// Decrements the hangTime by 1
        /// </summary>
        public void DecrementHangTime()
        {
            // Subtracts 1 the same way, for example "5" becomes "4". There is no lower bound here,
            // so the decrement enable flag is the only guard against going below 0.
            HangTime = Convert.ToString(Convert.ToInt32(CurrentSignalingOptionsModel.HangTime) - 1);
            RaisePropertyChanged("HangTime");
        }

        /// <summary>
        /// Increments the enhanced hangtime by 1.
        /// </summary>
        public void IncrementEnhancedHangTime()
        {
            // Same as IncrementHangTime, but for the enhanced hang time.
            EnhancedHangTime = Convert.ToString(Convert.ToInt32(CurrentSignalingOptionsModel.EnhancedHangTime) + 1);
            RaisePropertyChanged("EnhancedHangTime");
        }

        /// <summary>
        /// Decrements the enhanced hangtime by 1.
        /// </summary>
        public void DecrementEnhancedHangTime()
        {
            // Same as DecrementHangTime, but for the enhanced hang time.
            EnhancedHangTime = Convert.ToString(Convert.ToInt32(CurrentSignalingOptionsModel.EnhancedHangTime) - 1);
            RaisePropertyChanged("EnhancedHangTime");
        }

        /// <summary>
        /// Get Alias view model in Options window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnGetActivePageEvent(object sender, NotifyToGetActivePageArgs e)
        {
            // Answers the export helper's request by handing back the personality's currently
            // active page view model through the event args.
            IViewModelBase imagePageVM = CurrentPersonalityModel.GetActivePage();
            e.ActiveScreenViewModel = imagePageVM;
        }

        /// <summary>
        /// Exports to CSV file when Export Toolbar icon is clicked.
        /// </summary>
        public void ExportSignaling()
        {
            // Goes through the field instance, whose GetActivePageEvent subscription lets the
            // export helper find the active page.
            exportToCsvFile.HandleExportToCSVFile(ViewModelEnum.SignalingOptions);
        }

        /// <summary>
        /// Action to handle when add new item to collection.
        /// </summary>
        public void OnAdd()
        {
            // The model-side alias is created first, through the personality model, inside the
            // model's Signals list, and then wrapped in a view model.
            SignalingOptionViewModel newListItem = new SignalingOptionViewModel(
                CurrentPersonalityModel.AddCollections<SignallingOptionModel>(_currentSignalingOptionsModel,
                _currentSignalingOptionsModel.Signals, true) as SignallingOptionModel);
            newListItem.Name = generate_UniqueName();
            // Order is computed before the Add, so with 3 aliases the new one gets Order 4.
            newListItem.Order = GenerateOrder();
            Signals.Add(newListItem);
            MDCAliasCount = _signals.Count;
            base.RaisePropertyChanged("MDCAliasCount");
            base.RaisePropertyChanged("IsEnableToolBarButtons");
            // tempSignals is notified so the comparison list is rebuilt from the enlarged Signals.
            base.RaisePropertyChanged("tempSignals");
            NotifyOfPropertyChange(() => IsAliasCountReached);
        }

        /// <summary>
        /// Action to handle duplication of item to collection.
        /// </summary>
        public void OnDuplicate()
        {           
            if (_selectedSignals != null && _selectedSignals.Count > 0)
            {
                // The whole duplication is refused if it would pass 250 aliases. For example, 248
                // existing plus 3 selected makes 251, so a message is shown and nothing is copied,
                // while 247 plus 3 is allowed.
                if (Signals.Count + _selectedSignals.Count > 250)
                {
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToEcdAliasList").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                }
                else
                {
                    ProgressBar.ShowProgressBar("Duplicating Selected Signal(s)");
                    foreach (var duplicated in _selectedSignals)
                    {
                        // Each copy is made at model level from the selected alias's model, and
                        // then wrapped in a view model.
                        var newSignalObj = new SignalingOptionViewModel(
                            CurrentPersonalityModel.DuplicateOptionChildElement<SignallingOptionModel>(_currentSignalingOptionsModel,
                            duplicated.CurrentSignalingOptionModel, _currentSignalingOptionsModel.Signals, false) as SignallingOptionModel);
                        // A copy gets a fresh unique name and the next order number, while
                        // SystemId and SystemIdHex are copied explicitly from the source.
                        newSignalObj.Name = generate_UniqueName();
                        newSignalObj.SystemId = duplicated.SystemId;
                        newSignalObj.SystemIdHex = duplicated.SystemIdHex;
                        // GenerateOrder runs before each Add, so copies get consecutive numbers
                        // following the existing aliases.
                        newSignalObj.Order = GenerateOrder();
                        Signals.Add(newSignalObj);
                    }
                    ProgressBar.StopProgressbar();
                    MDCAliasCount = _signals.Count;
                    base.RaisePropertyChanged("MDCAliasCount");
                    base.RaisePropertyChanged("IsAliasCountReached");
                    base.RaisePropertyChanged("IsEnableToolBarButtons");
                    base.RaisePropertyChanged("tempSignals");
                }
            }
        }

        /// <summary>
        /// Action to handle removal of item from collection.
        /// </summary>
        public void OnRemove()
        {          
            // With no selection, nothing is removed, but the notifications and renumbering below
            // still run.
            if (_selectedSignals != null && _selectedSignals.Count > 0)
            {
                ProgressBar.ShowProgressBar("Deleting Selected Signal(s)");
                foreach (var deleted in _selectedSignals)
                {
                    // Each read of tempSignals rebuilds temsig from Signals, so ResetOrder later
                    // works from the snapshot taken in the last pass of this loop.
                    tempSignals.Remove(deleted);
                    // The alias is removed from the model's Signals list through the personality
                    // model, and then disposed, before its view model leaves Signals.
                    CurrentPersonalityModel.RemoveOptionChildElement<SignallingOptionModel>(_currentSignalingOptionsModel,
                            deleted.CurrentSignalingOptionModel, _currentSignalingOptionsModel.Signals);
                    if (deleted != null)
                    {
                        ((IDisposable)deleted).Dispose();
                    }
                    Signals.Remove(deleted);
                }
                ProgressBar.StopProgressbar();
            }

            MDCAliasCount = _signals.Count;
            base.RaisePropertyChanged("MDCAliasCount");
            NotifyOfPropertyChange("IsEnableToolBarButtons");
            base.RaisePropertyChanged("IsAliasCountReached");
            base.RaisePropertyChanged("tempSignals");
            // Renumbers the remaining aliases and rebuilds the model's Signals list in that order.
            ResetOrder();
        }

        /// <summary>
        /// This function shows delete confirmation box based on the selection.
        /// </summary>
        /// <returns></returns> 
        public bool DeleteConfirmationDialogHandle()
        {
            // This only reports the decision; it deletes nothing itself.
            bool isDeleteConfirmed = false;
            string _deleteLine = RPM2_Utilities.Translator.Translate.Translate("AreYouSureRefDelMsg").ToString();

            // Check the configuration flag status for displaying Delete Confirmation 
            if (PersonalityDistributor._currentPersViewModel.perSynop.IsDeleteConfirmEnabledInPreference == true)
            {
                // When confirmation is enabled in preferences, DeleteCheckFlag is cleared before
                // the prompt, and only a Yes answer confirms the delete.
                PersonalityDistributor._currentPersViewModel.perSynop.DeleteCheckFlag = false;
                if (PersonalityDistributor._currentPersViewModel.perSynop.DeleteConfirmShow(_deleteLine) == MessageBoxResult.Yes)
                {
                    isDeleteConfirmed = true;
                }
            }
            else
            {
                // if the configuration flag value is false, then delete the selected records
                isDeleteConfirmed = true;
            }
            return isDeleteConfirmed;
        }

        /// <summary>
        /// Generates new Name with prefix depending on number of items in collections
        /// </summary>     
        public string generate_UniqueName()
        {
            CommonFunctionalities commonFns = new CommonFunctionalities();
            string prefix = "MDCAL";
            // An empty list always yields "MDCAL001". Otherwise
            // CommonFunctionalities.GetUniqueName picks a name against the existing aliases, using
            // the prefix and 3.
            if (Signals.Count > 0)
            {
                ObservableCollection<object> vmCol = new ObservableCollection<object>();
                foreach (var item in Signals)
                {
                    vmCol.Add(item);
                }
                prefix = CommonFunctionalities.GetUniqueName(vmCol, prefix, 3);
            }
            else
                prefix += "001";
            return prefix;
        }

        public int GenerateOrder()
        {
            // One past the current count, so the first alias gets 1 and a list of 5 gives 6.
            return _signals.Count + 1;
        }
        #endregion

        public void ResetOrder()
        {           
            int i = 1;
            // The model list is cleared and refilled from temsig, so the model's alias order
            // follows the snapshot's order.
            CurrentSignalingOptionsModel.Signals.Clear();
            foreach (SignalingOptionViewModel synObj in temsig)
            {
                // The second assignment wins, so each alias ends up with its 1-based position in
                // temsig, for example 1, 2, 3 for three entries.
                synObj.Order = temsig.IndexOf(synObj) + 1;
                CurrentSignalingOptionsModel.Signals.Add(synObj.CurrentSignalingOptionModel);
                synObj.Order = i;
                i++;
            }
        }

        /// <summary>
        /// Call the Business rule check on the load and on click of OK button.
        /// </summary>
        public void RunBusinessRule()
        {
            // Stepping up and then down leaves each hang time unchanged overall, for example "3"
            // goes to "4" and back to "3". The round trip still runs the setters, which refresh
            // the enable flags. A non-numeric hang time makes these calls throw.
            IncrementHangTime();
            DecrementHangTime();
            IncrementEnhancedHangTime();
            DecrementEnhancedHangTime();

            //If there are existing duplicates on load, they won't be caught unless we do this
            for (int i = 0; i < _signals.Count; i++)
            {
                // Assigning each alias property to itself re-runs that property's setter logic on
                // loaded data.
                SignalingOptionViewModel vm = _signals[i];
                vm.Name = vm.Name;
                vm.Display = vm.Display;
                vm.SystemId = vm.SystemId;
                vm.SystemIdHex = vm.SystemIdHex;
                vm.SystemIDHexBase = vm.SystemIDHexBase;
            }
            // Tells bindings to re-read InComplete once every alias has been rechecked.
            RaisePropertyChanged("InComplete");
        }

        /// <summary>
        /// Gets the SideTone Option Property.
        /// </summary>
        public CMdcOpts.sideToneType GetSideTone(string sideTone)
        {
            // Starts from the enum's zero value, which is returned when no text matches. A null
            // argument makes CompareTo throw.
            CMdcOpts.sideToneType sideToneType = new CMdcOpts.sideToneType();
            // The matched strings are the entries of SideToneList.
            if (sideTone.CompareTo("Long") == 0)
            {
                sideToneType = CMdcOpts.sideToneType.STT_LONG;
            }
            else if (sideTone.CompareTo("Short") == 0)
            {
                sideToneType = CMdcOpts.sideToneType.STT_SHORT;
            }
            else if (sideTone.CompareTo("Both") == 0)
            {
                sideToneType = CMdcOpts.sideToneType.STT_BOTH;
            }
            else if (sideTone.CompareTo("Disabled") == 0)
            {
                sideToneType = CMdcOpts.sideToneType.STT_DISABLED;
            }
            return sideToneType;
        }

        /// <summary>
        /// Gets the EncodeTrigger Property.
        /// </summary>
        public CMdcOpts.triggerType GetEncTrigger(string encTrigger)
        {
            // Both "None" and any unrecognised text give ENCODE_TRIGGER_NONE.
            if (encTrigger.CompareTo("None") == 0)
            {
                return CMdcOpts.triggerType.ENCODE_TRIGGER_NONE;
            }
            else if (encTrigger.CompareTo("PTT Press (Pre-Call)") == 0)
            {
                return CMdcOpts.triggerType.ENCODE_TRIGGER_PTT_PRESS;
            }
            else if (encTrigger.CompareTo("PTT Release (Post-Call)") == 0)
            {
                return CMdcOpts.triggerType.ENCODE_TRIGGER_PTT_RELEASE;
            }
            else if (encTrigger.CompareTo("PTT Press & PTT Release") == 0)
            {
                return CMdcOpts.triggerType.ENCODE_TRIGGER_PTT_BOTH;
            }
            return CMdcOpts.triggerType.ENCODE_TRIGGER_NONE;
        }

        /// <summary>
        /// Gets the TSBK EncodeTrigger Property.
        /// </summary>
        public CMdcOpts.triggerType GetTSBKEncodeTrig(string EnhEncodeTrigger)
        {
            // Same mapping as GetEncTrigger, applied to the enhanced trigger strings from
            // EnhancedEncodeTriggerList.
            if (EnhEncodeTrigger.CompareTo("None") == 0)
            {
                return CMdcOpts.triggerType.ENCODE_TRIGGER_NONE;
            }
            else if (EnhEncodeTrigger.CompareTo("PTT Press (Pre-Call)") == 0)
            {
                return CMdcOpts.triggerType.ENCODE_TRIGGER_PTT_PRESS;
            }
            else if (EnhEncodeTrigger.CompareTo("PTT Release (Post-Call)") == 0)
            {
                return CMdcOpts.triggerType.ENCODE_TRIGGER_PTT_RELEASE;
            }
            else if (EnhEncodeTrigger.CompareTo("PTT Press & PTT Release") == 0)
            {
                return CMdcOpts.triggerType.ENCODE_TRIGGER_PTT_BOTH;
            }
            return CMdcOpts.triggerType.ENCODE_TRIGGER_NONE;
        }

        /// <summary>
        /// Convert a string to a short.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public int GetSignal(string str)
        {
            // The text is first converted to the local culture's format and then parsed as a
            // 16-bit value, so anything outside -32768 to 32767 throws OverflowException, for
            // example "40000". The result is widened to int.
            return (Convert.ToInt16(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(str)));
        }

        public override void ViewModelDeactivate()
        {
            // Each alias is deactivated with true. The SignalingOptionViewModel group is
            // bulk-unsubscribed only when at least one alias existed, and then the base
            // deactivation runs.
            bool hasSignals = false;
            foreach (SignalingOptionViewModel sig in Signals)
            {
                sig.ViewModelDeactivate(true);
                hasSignals = true;
            }
            if (hasSignals)
            {
                _eventAggregator.BulkUnSubscribe("SignalingOptionViewModel");
            }
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// To Import functionality.
        /// </summary>
        public void ImportSignalingOptions()
        {           
            ImportToCSVFile importToCsv = new ImportToCSVFile();
            // The importer is handed this view model itself; afterwards the count and the
            // add-limit flag are re-announced.
            importToCsv.ImportSignalingOptsMDC(this);
            base.RaisePropertyChanged("MDCAliasCount");
            NotifyOfPropertyChange(() => IsAliasCountReached);
        }

        /// <summary>
        /// Gets the current signaling options model.
        /// </summary>
        public SignalingOptionsModel CurrentSignalingOptionsModel
        {
            // Read-only view of _currentSignalingOptionsModel. Property accessors in this class go
            // through it, so it must be non-null before binding.
            get { return _currentSignalingOptionsModel; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releasing the aliases sits in try, so base.Dispose(true) in finally still runs
                // if ReleaseSignals throws.
                try
                {
                    ReleaseSignals();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path only the base is disposed, and the aliases and event
                // handler are left untouched.
                base.Dispose(false);
            }
        }
    }
}
