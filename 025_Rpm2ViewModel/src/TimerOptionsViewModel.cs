/*
 * Exposes a radio personality's timer settings for data binding and stores each edited value as a
 * string on a TimerOptionsModel that the constructors obtain from the personality model through
 * CreateOption. Most setters turn empty input into "0" or "0.0", write the value to the model and
 * raise a property change; the PriorityCallTimeout and P25TUnitMonitorTxDuration setters also
 * publish the view model itself on the shared event aggregator. Read-only flags compare the active
 * radio's ID with fixed radio lists. The hang-time enable flag is re-read whenever a
 * VoteScanChangedEA message arrives on the aggregator, which the parameterless constructor
 * subscribes to and Dispose unsubscribes from. Small message classes for the aggregator are
 * declared alongside.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RPM2_Model;
using Caliburn.Micro;
using RPM2_Utilities;
using System.Windows;
using System.Reflection;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Message object that carries one EDACSGroup, set at construction and replaceable afterwards
    /// through EDACSGrp.
    /// </summary>
    public class EDACSGrpSetEvent
    {
        private EDACSGroup _eDACSGrp;

        public EDACSGrpSetEvent(EDACSGroup eDACSGrp)
        {
            _eDACSGrp = eDACSGrp;
        }

        [YamlSerialize(YamlSerializeMethod.Binary)]
        public EDACSGroup EDACSGrp
        {
            get { return _eDACSGrp; }
            set { _eDACSGrp = value; }
        }
    }

    /// <summary>
    /// Message object that carries one flag, IsSubGroupOfMG, set at construction and writable
    /// through the property.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Binary)]
    public class EDACSGroupSetEventAggregator
    {
        #region Fields
        private bool _isSubGroupOfMG;

        #endregion

        #region Constructor
        public EDACSGroupSetEventAggregator(bool isSubGroupOfMG)
        {
            _isSubGroupOfMG = isSubGroupOfMG;
        }
        #endregion

        #region Properties

        [YamlSerialize(YamlSerializeMethod.Binary)]
        public bool IsSubGroupOfMG
        {
            get { return _isSubGroupOfMG; }
            set { _isSubGroupOfMG = value; }
        }
        #endregion
    }

    /// <summary>
    /// Message with no data. Subscribers tell it apart by its type alone, as
    /// Handle(VoteScanChangedEA) in TimerOptionsViewModel does.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Binary)]
    public class VoteScanChangedEA
    {
        public VoteScanChangedEA()
        {
        }
    }

    /// <summary>
    /// View model for the Timer Options page. Every bound property reads and writes through
    /// CurrentTimerOptionsModel, so the model instance chosen in the constructor is where all edits
    /// land.
    /// </summary>
    [DefaultMember("Item")]
    public class TimerOptionsViewModel : ErrorModelBase, IHandle<VoteScanChangedEA>
    {
        #region Fields

        /// <summary>
        /// Represents the PriorityCallTimeout Applicable for MOT System Not for 16P
        /// </summary>
        private string _priorityCallTimeout;

        private string _queuedTimeout;

        private string _phoneEntryMode;

        private string _iCallTimeout;

        private string _iCallEntryMode;

        private string _cCT;

        private string _sATransmitInterval;

        private string _cCSCANDelayTimer;

        private string _p25TUnitMonitorTxDuration;

        private string _vs_HangTime;
        private bool _isVS_HangTimeEnabled;

        private string _extendedRegistrationTimeout;

        private bool _isExtendedRegFailSoftOnly;

        private bool _isUselongP25Tupdateinhibittimer;

        private string _ignitionShutOffTimer;

        /// <summary>
        /// CurrentTimerOptionsModel  is a TimerOptionsModel class
        /// </summary>
        public TimerOptionsModel _currentTimerOptionsModel;

        /// <summary>
        /// Shared defaults that the parameterless constructor formats into the private string
        /// fields: 0 gives "0" for the queued, SA and extended registration values, and 10 gives
        /// "10" for the individual call timeout.
        /// </summary>
        private static int _quedTimeoutAndSA = 0, _iCallTOut = 10, _extendedRegTimeout = 0;
        /// <summary>
        /// Entry-mode, CCT and hang-time defaults. Because each whole double formats without a
        /// fraction, adding "." and "0" gives strings such as 10.0 becoming "10.0", 60.0 becoming
        /// "60.0" and 0.0 becoming "0.0".
        /// </summary>
        private static double _entryModes = 10.0, _cCTT = 60.0, _vshangtime = 0.0;
        #endregion
        #region Constructor

        public TimerOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(model, option, windowManager)
        {
            try
            {
                // Asks the supplied personality model for its timer options model. This page reads
                // and writes that returned instance.
                TimerOptionsModel _currenttimeroptionmodel = model.CreateOption<TimerOptionsModel>(ViewModelEnum.TimerOptions);
                _currentTimerOptionsModel = _currenttimeroptionmodel;
                // The model becomes CurrentElement only when no OptionsBase was passed in; when
                // one was passed, CurrentElement is left as the base constructor set it.
                if (option == null)
                    CurrentElement = _currenttimeroptionmodel;
            }
            catch
            {
                // On failure this calls base.Dispose directly, so this class's Dispose override,
                // which unsubscribes, is skipped. `throw;` then rethrows the original exception
                // with its stack trace intact.
                base.Dispose(true);
                throw;
            }

           
        }
        public TimerOptionsViewModel()
        {
            try
            {
                // Uses the inherited CurrentPersonalityModel instead of a passed-in model, then
                // always makes the result CurrentElement.
                TimerOptionsModel _currenttimeroptionmodel = CurrentPersonalityModel.CreateOption<TimerOptionsModel>(ViewModelEnum.TimerOptions);
                _currentTimerOptionsModel = _currenttimeroptionmodel;
                CurrentElement = _currenttimeroptionmodel;
                // Clears the personality reference on the model right after it is created and
                // attached. Code that reads the model's CurrentPersonalityModel afterwards gets
                // null.
                _currentTimerOptionsModel.CurrentPersonalityModel = null;
               
                // Subscribes to the event aggregator of the current personality view model so this
                // instance receives VoteScanChangedEA. Dispose(true) unsubscribes through UnsubscribeFromAggregator(),
                // so the two must stay paired or the shared aggregator keeps reaching this
                // instance.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _eventAggregator.Subscribe(this);

                // Fills the private backing fields from the static defaults. For example,
                // _entryModes is 10.0, so _phoneEntryMode and _iCallEntryMode both become "10.0".
                _queuedTimeout = _quedTimeoutAndSA.ToString();
                _phoneEntryMode = _entryModes + "." + "0";
                _iCallTimeout = _iCallTOut.ToString();
                _iCallEntryMode = _entryModes + "." + "0";
                _cCT = _cCTT + "." + "0";
                _sATransmitInterval = _quedTimeoutAndSA.ToString();
                                
                _vs_HangTime = _vshangtime + "." + "0";

                _extendedRegistrationTimeout = _extendedRegTimeout.ToString();
                

            }
            catch
            {
                // Same cleanup as the other constructor: base.Dispose(true) runs without this
                // class's unsubscribe step, and the exception is rethrown.
                base.Dispose(true);
                throw;
            }
        }

        #endregion
        #region Private Functions
        /// <summary>
        /// Removes this instance from the aggregator it subscribed to. It is called only from
        /// Dispose(true).
        /// </summary>
        private void UnsubscribeFromAggregator()
        {
            _eventAggregator.Unsubscribe(this);
        }
        #endregion
        #region Public Funtions
        /// <summary>
        /// Called through the aggregator when a VoteScanChangedEA is published. Raising the change
        /// makes bindings read IsVS_HangTimeEnabled again, and that getter scans the sets afresh,
        /// so no state is cached here.
        /// </summary>
        public virtual void Handle(VoteScanChangedEA voteScanChanged)
        {
            NotifyOfPropertyChange("IsVS_HangTimeEnabled");
        }

        /// <summary>
        /// Fills the shared error panel fields with fixed "Timer Options" labels and this view
        /// model's Guid. An empty ChildGuid and a null ErrChildObject mark the error as belonging
        /// to the page itself, not to a child element.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Timer Options";
            _errorPanelFields.Name = "Timer Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";

            _errorPanelFields.ErrChildObject = null;
        }
        #endregion
        #region Properties

       
        public string PriorityCallTimeout
        {
            get { return CurrentTimerOptionsModel.PriorityCallTimeout; }
            set
            {
                // Null or empty input is stored as "0", so the model never receives an empty
                // timeout from this setter.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                CurrentTimerOptionsModel.PriorityCallTimeout = value;
                RaisePropertyChanged("PriorityCallTimeout");
                // After the model is updated, the whole view model is published on the shared
                // aggregator, so any subscriber that handles TimerOptionsViewModel messages sees
                // the new value.
                _eventAggregator.Publish(this);
            }
        }

        public string QueuedTimeout
        {
            get { return CurrentTimerOptionsModel.QueuedTimeout; }
            set
            {
                // Null or empty input becomes "0". Any other text is passed to the model
                // unchanged.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                CurrentTimerOptionsModel.QueuedTimeout = value;
                RaisePropertyChanged("QueuedTimeout");
            }
        }

        public void ValidateQueuedTimeOut()
        {
        }
        /// <summary>
        /// Gets or sets the PhoneEntryMode
        /// </summary>
        /// <remarks></remarks>
        public string PhoneEntryMode
        {
            get { return CurrentTimerOptionsModel.PhoneEntryMode; }
            set
            {
                // Null or empty input becomes "0.0". The literal ".0", which is left when the
                // whole-number part is erased, is also turned into "0.0". Other partial text such
                // as "5." passes through unchanged.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0.0";                   
                }
                else if (value == ".0")
                {
                    value = "0.0";
                }
                CurrentTimerOptionsModel.PhoneEntryMode = value;
                RaisePropertyChanged("PhoneEntryMode");
            }
        }

        public void ValidatePhoneEntryMode()
        {
        }


        /// <summary>
        /// The Selection List for ICallTimeoutList
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Binary)]
        public List<string> ICallTimeoutList
        {
            // Builds a new list on each read, so changes a caller makes to a returned list are not
            // seen by later reads. The entries, in order, are "Disabled", "1", "10", "30" and
            // "60".
            get
            {
                List<string> ICallTimeoutSelectionList = new List<string>();
                    ICallTimeoutSelectionList.Add("Disabled");
                ICallTimeoutSelectionList.Add("1");
                ICallTimeoutSelectionList.Add("10");
                ICallTimeoutSelectionList.Add("30");
                ICallTimeoutSelectionList.Add("60");
                return ICallTimeoutSelectionList;
            }
        }
        /// <summary>
        /// Gets the Selected ICallTimeoutList
        /// </summary>
        public string ICallTimeout
        {
            get { return CurrentTimerOptionsModel.ICallTimeout; }
            set
            {

                // Unlike the other text setters, this one does not normalize: the selected entry,
                // including null, goes straight to the model.
                CurrentTimerOptionsModel.ICallTimeout = value;
                RaisePropertyChanged("ICallTimeout");
            }
        }


        /// <summary>
        /// Gets or sets the ICallEntryMode
        /// </summary>
        /// <remarks></remarks>
        public string ICallEntryMode
        {
            get { return CurrentTimerOptionsModel.ICallEntryMode; }
            set
            {
                // Same rule as PhoneEntryMode: null, empty and ".0" are all stored as "0.0".
                if (string.IsNullOrEmpty(value))
                {
                    value = "0.0";
                }
                else if (value == ".0")
                {
                    value = "0.0";
                }
                CurrentTimerOptionsModel.ICallEntryMode = value;
                RaisePropertyChanged("ICallEntryMode");
            }
        }

        /// <summary>
        /// Gets or sets the CCTOn time value
        /// </summary>
        /// <remarks></remarks>
        public string CCT
        {
            get 
            {
                    // Returns the model's CCT string as stored; the "0.0" normalization happens
                    // only in the setter.
                    return CurrentTimerOptionsModel.CCT;   
            }
            set
            {
                // Null, empty and ".0" are stored as "0.0"; for example, clearing the field stores
                // "0.0".
                if (string.IsNullOrEmpty(value))
                {
                    value = "0.0";
                }
                else if (value == ".0")
                {
                    value = "0.0";
                }
                CurrentTimerOptionsModel.CCT = value;
                RaisePropertyChanged("CCT");
            }
        }

        /// <summary>
        /// Gets or sets the SATransmitInterval
        /// </summary>
        /// <remarks></remarks>
        public string SATransmitInterval
        {
            get { return CurrentTimerOptionsModel.SATransmitInterval; }
            set
            {
                // Null or empty input becomes "0" before the model is written.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                CurrentTimerOptionsModel.SATransmitInterval = value;
                RaisePropertyChanged("SATransmitInterval");
            }
        }

        /// <summary>
        /// Gets or sets the CCSCANDelayTimer value
        /// </summary>
        /// <remarks></remarks>
        public string CCSCANDelayTimer
        {
            get { return CurrentTimerOptionsModel.CCSCANDelayTimer; }
            set
            {
                // Null or empty input becomes "0", and "0" then converts without error.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                // The converted number is not kept. If Convert.ToInt32 throws on the converted
                // text, for example on a value with letters in it, the setter stops here, the
                // model keeps its previous value and no change notification is raised.
                Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(value));
                CurrentTimerOptionsModel.CCSCANDelayTimer = value;
                RaisePropertyChanged("CCSCANDelayTimer");
            }
        }

        
        /// <summary>
        /// Gets or sets the ExtendedRegTimeout value
        /// </summary>
        public string ExtendedRegTimeout
        {
            get { return CurrentTimerOptionsModel.ExtendedRegTimeout; }
            set
            {
                // Null or empty input becomes "0" before it reaches the model.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }

                CurrentTimerOptionsModel.ExtendedRegTimeout = value;
                RaisePropertyChanged("ExtendedRegTimeout");
            }
        }

        public bool IsExtendedRegFailSoftOnly
        {
            get { return CurrentTimerOptionsModel.IsExtendedRegFailSoftOnly; }
            set
            {
                // Writes the flag straight to the model with no dependency on ExtendedRegTimeout.
                CurrentTimerOptionsModel.IsExtendedRegFailSoftOnly = value;
                RaisePropertyChanged("IsExtendedRegFailSoftOnly");
            }
        }
        public void ValidateExtendedRegTimeOut()
        {

        }

        /// <summary>
        /// Gets or sets the ignition shutoff timer value
        /// </summary>
        public string IgnitionShutOffTimer
        {
            get { return CurrentTimerOptionsModel.IgnitionShutOffTimer; }
            set
            {
                // Null or empty input becomes "0". Other text is stored as typed.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }

                CurrentTimerOptionsModel.IgnitionShutOffTimer = value;
                RaisePropertyChanged("IgnitionShutOffTimer");
            }
        }

        /// <summary>
        /// Gets the IsUnityPortableType value
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Binary)]
        public bool IsUnityPortableType
        {
            get
            {
                // Returns true when the active radio's ID equals MobileRadio_EnforcerPremier or
                // CommonFunctionalities.IsXLType reports the ID as XL, and false otherwise. Both
                // tests read the same RadioID.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_EnforcerPremier))
                && (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == false))
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Gets the IsSupportedRadio value
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Binary)]
        public bool IsSupportedRadio
        {
            get
            {
                // Returns true when the active radio ID is MobileRadio_EnforcerPremier, is XL per
                // IsXLType, or equals any of the other listed radio IDs. It returns false only
                // when all of the != tests and the IsXLType == false test hold.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_EnforcerPremier))
                && (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == false)
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_25P_Enforcer))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75P_Compact))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75P_Premier))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75P_Ultra_Compact))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.HandPortableRadio_75M_50W))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.HandPortableRadio_75MJanusRap))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.HandPortableRadio_75M_Premier))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75MJanusMobile_UconX))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75M_Compact))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_25MJanusMobile_UconX))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_PrideCompact)))
                {
                     return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Priority Monitor is not supported in 16P, 25P and 75P non-selectable frequency models hence this flag to disable the UI fields.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Binary)]
        public bool IsPrioritySupportedRadio
        {
            get
            {
                // Same radio list as IsSupportedRadio without the MobileRadio_EnforcerPremier
                // test. An EnforcerPremier ID that is not XL therefore gives true there but false
                // here.
                if ((CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == false)
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_25P_Enforcer))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75P_Compact))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75P_Premier))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75P_Ultra_Compact))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.HandPortableRadio_75M_50W))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.HandPortableRadio_75MJanusRap))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.HandPortableRadio_75M_Premier))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75MJanusMobile_UconX))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75M_Compact))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_25MJanusMobile_UconX))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_PrideCompact)))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// P25UnitMonitor is not supported in 16P, Danya & DanyaIS hence this flag to disable the UI fields.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Binary)]
        public bool IsUnitMonitorSupportedRadio
        {
            get
            {
                // Checks a shorter list: no IsXLType test and no MobileRadio_25MJanusMobile_UconX
                // or MobileRadio_PrideCompact. It returns true only for the nine IDs named here,
                // so an XL radio not in this list gives false.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_25P_Enforcer))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75P_Compact))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75P_Premier))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75P_Ultra_Compact))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.HandPortableRadio_75M_50W))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.HandPortableRadio_75MJanusRap))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.HandPortableRadio_75M_Premier))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75MJanusMobile_UconX))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.MobileRadio_75M_Compact)))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// T252: P25TUnitMonitorTxDuration
        /// Gets or sets the P25TUnitMonitorTxDuration value
        /// </summary>
        public string P25TUnitMonitorTxDuration
        {
            get { return CurrentTimerOptionsModel.P25TUnitMonitorTxDuration; }
            set
            {
                // Null or empty input becomes "0" before the model is written.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }

                CurrentTimerOptionsModel.P25TUnitMonitorTxDuration = value;
                RaisePropertyChanged("P25TUnitMonitorTxDuration");
                // As with PriorityCallTimeout, the view model is published on the aggregator after
                // every write, including writes that keep the same value.
                _eventAggregator.Publish(this);
            }
        }

        /// <summary>
        /// Gets the toolTip for IsUnitMonitorSupportedRadio. This is a localized string.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Binary)]
        public string ShowXGToolTip
        {
            get
            {
                // Joins translated labels with line breaks into three lines: "Enfor", then XG_15P
                // and XG_25P, then XG_75P, XG_75PE, XG_25M and XG_75M. The second and third lines
                // end with ", " before each break.
                return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", \n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", \n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M");
            }
        }

        /// <summary>
        /// Gets the toolTip for IsUnitMonitorSupportedRadio. This is a localized string.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Binary)]
        public string ShowDayatonaToolTip
        {
            get
            {
                // Two lines: the translated "Enfor" label, then the translated ID_XL_Radio label.
                return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio");
            }
        }

        /// <summary>
        /// Gets the toolTip for IsUnitMonitorSupportedRadio. This is a localized string.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Binary)]
        public string ShowPriorityToolTip
        {
            get
            {
                // Like ShowXGToolTip, with the ID_XL_Radio label inserted as its own line after
                // "Enfor", which gives four lines in all.
                return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio") + ", \n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", \n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", \n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M");
            }
        }

        public string VS_HangTime
        {
            get { return CurrentTimerOptionsModel.VS_HangTime; }
            set
            {
                // Null or empty input becomes "0.0". Unlike the entry-mode setters, ".0" is not
                // rewritten and is stored as typed.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0.0";
                }

                CurrentTimerOptionsModel.VS_HangTime = value;
                RaisePropertyChanged("VS_HangTime");
            }
        }

        /// <summary>
        /// IsVS_HangTimeEnabled is Enabled when there is atleast one conventional set with VoteScan checkbox set, else disabled.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Binary)]
        public bool IsVS_HangTimeEnabled 
        {
            get
            {
                // Checks P25 conventional sets first, then conventional sets, and returns true at
                // the first set with VoteScan set. With no sets of either kind, or none with
                // VoteScan, the result is false. The value is recomputed on each read and
                // refreshed in the view through Handle.
                foreach (P25ConvSetModel set in CurrentPersonalityModel.GetSets<P25ConvSetModel>())
                {
                    if(set.VoteScan)
                        return true;
                }
                foreach (ConvSetModel set in CurrentPersonalityModel.GetSets<ConvSetModel>())
                {
                    if (set.VoteScan)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the IsUselongP25Tupdateinhibittimer value
        /// </summary>
        public bool IsUselongP25Tupdateinhibittimer
        {
            get { return CurrentTimerOptionsModel.IsUselongP25Tupdateinhibittimer; }
            set
            {
                // Writes the flag straight to the model, with no normalization and no aggregator
                // publish.
                CurrentTimerOptionsModel.IsUselongP25Tupdateinhibittimer = value;
                RaisePropertyChanged("IsUselongP25Tupdateinhibittimer");
            }
        }

        /// <summary>
        /// Whether the Radio belongs to the XL radio type.Implemented for the Encoding problem of Backup Channel
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Binary)]
        public bool IsXLRadio
        {
            get
            {
                // Passes the active radio ID to CommonFunctionalities.IsXLType and returns its
                // result unchanged.
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Binary)]
        public bool IsXLMobileRadio
        {
            get
            {
                // Passes the active radio ID to CommonFunctionalities.IsXLMobile and returns its
                // result unchanged.
                return CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }




        #endregion


        #region " Public Properties"
        /// <summary>
        /// Read-only accessor over the public field _currentTimerOptionsModel. Assigning that field
        /// sends every property above to a different model.
        /// </summary>
        public TimerOptionsModel CurrentTimerOptionsModel
        {

            get
            {
                return _currentTimerOptionsModel;
            }
        }

        #endregion
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        /// <summary>
        /// Unsubscribes only when disposing is true. The finally block makes sure base.Dispose
        /// still runs if Unsubscribe throws, and the exception then continues to the caller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    UnsubscribeFromAggregator();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
