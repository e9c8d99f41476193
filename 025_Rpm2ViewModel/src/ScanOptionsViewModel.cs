/*
 * Binds the scan-option settings of a radio personality to a WPF view. Every value lives in a
 * ScanModel obtained from the personality model's CreateOption call and is read back through
 * CurrentScanModel. Each property setter writes the model and raises change notifications; the
 * list-backed choices also record the chosen item's position in a fixed string list, which the Get
 * methods return as a UInt16. Read-only flags compare the active radio ID with fixed sets of
 * Radios members to decide which controls apply, and tooltip texts are assembled from translated
 * keys. When a current personality view model exists, the parameterless constructor subscribes to
 * its event aggregator, so trunked-system deletions reach Handle; the data-lockout setters publish
 * this view model on that aggregator, and Dispose unsubscribes before disposing the base.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;
using RPM2_Model;
using RPM2_ViewModel;
using RPM2_Utilities;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Runtime.CompilerServices;
using static RPM2_Utilities.Translator;
using System.Runtime.InteropServices;

namespace RPM2_ViewModel
{
    /// <summary>
    /// View model for the scan options
    /// </summary>
    [DefaultMember("Item")]
    public class ScanOptionsViewModel : ErrorModelBase, IHandle<SystemsDeleteAndScanOptions>
    {
        /// <summary>
        /// Scan settings that every binding property reads and writes through CurrentScanModel;
        /// both constructors assign it first, before anything else can fail.
        /// </summary>
        private ScanModel _scanmodel;
        private bool _scanWithChannelGuard;
        private bool _scanAfterPTT;
        private bool _p1AlwaysScan;
        private bool _alwaysScanSelectedChan;
        private bool _alternativeScan;
        private bool _convPriScanWithCG;
        private bool _isEnableConvPriScanWithCG;
        private string _p1p2ScanRate;
        /// <summary>
        /// Position of the chosen scan rate in P1P2ScanRateList, written only by SetP1P2ScanRate
        /// from the P1P2ScanRate setter; it stays 0 until that setter runs, even if the model
        /// already holds another rate.
        /// </summary>
        private UInt16 m_p1P2ScanRateList;
        private string _txDataLockout;
        private string _rxDataLockout;
        private string _bandHuntInterval;
        private string _p1Programming;
        private string _p2Programming;
        private string _scanList;
        private string _transmitSelect;
        private string _hangTime;
        private string _convPriScanHangTime;
        /// <summary>
        /// List positions for P1Programming, P2Programming, ScanList and TransmitSelect, written
        /// only through their Set methods by the matching property setters; like the scan rate
        /// index they start at 0 and are not derived from values already in the model.
        /// </summary>
        private UInt16 m_p1Programming;
        private UInt16 m_p2Programming;
        private UInt16 m_scanList;
        private UInt16 m_transmitSelect;
        /// <summary>
        /// Written only through SetP1AlwaysScan; the P1AlwaysScan property stores a bool in the
        /// model and does not touch this field.
        /// </summary>
        private UInt16 m_p1AlwaysScan;
        /// <summary>
        /// Cached results of HasConvSystems and HasTrunkSystems; the ConvSetCount and TrunkSetCount
        /// getters refresh them on every read before returning them.
        /// </summary>
        private bool _convSetCount = false;
        private bool _trunkSetCount = false;
        /// <summary>
        /// Chooses the notification path in the BandHuntInterval setter: true uses only
        /// NotifyOfPropertyChange, false uses RaisePropertyChanged.
        /// </summary>
        bool _validationFlag = false;
        public static bool _minimizeScanData = false;
        #region Constructor and Loading DataFromYaml

        /// <summary>
        /// Initializes a new instance of the ScanOptionsViewModel class.
        /// </summary>
        public ScanOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager = null)
            : base(options, option, windowManager)
        {
            // Remains false until construction reaches its end, so the finally block disposes the
            // base only when an exception leaves the try; both the early return and the normal
            // path set it first.
            bool disposing = false;

            try
            {
                // The model is created before the option check, so even the early-return path
                // leaves CurrentScanModel usable.
                _scanmodel = options.CreateOption<ScanModel>(ViewModelEnum.Scan_Options);
                // With a non-null option the constructor stops here: CurrentElement is not
                // assigned and, unlike the parameterless constructor, no event aggregator
                // subscription is made.
                if (option != null)
                {
                    disposing = true;
                    return;
                }

                CurrentElement = _scanmodel;
                disposing = true;
            }
            finally
            {
                if (!disposing)
                {
                    base.Dispose(true);
                }
            }
        }

        public ScanOptionsViewModel()
        {
            // Same guard as the other constructor: an exception before the end triggers
            // base.Dispose(true) in the finally block.
            bool disposing = false;

            try
            {
                // Uses the CurrentPersonalityModel inherited from the base, then sets the new
                // model's own CurrentPersonalityModel to null before making it the current
                // element.
                _scanmodel = CurrentPersonalityModel.CreateOption<ScanModel>(ViewModelEnum.Scan_Options);
                _scanmodel.CurrentPersonalityModel = null;
                CurrentElement = _scanmodel;

                // Subscription happens only when a current personality view model exists;
                // otherwise this instance is not registered there and Handle receives nothing from
                // that aggregator.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                    _eventAggregator.Subscribe(this);
                }
                
                disposing = true;
            }
            finally
            {
                if (!disposing)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion

        /// <summary>
        /// Removes this instance from the aggregator it joined in the parameterless constructor;
        /// Dispose calls it on the managed path.
        /// </summary>
        void PublisherDissociation()
        {
            _eventAggregator.Unsubscribe(this);
        }
        #region HandleEvents
        /// <summary>
        /// Handle any event messages, to enable/disable the AdvSystemOptions menu item
        /// </summary>
        /// <param name="message">message</param>
        public virtual void Handle(SystemsDeleteAndScanOptions message)
        {
            // Only a message reporting a deleted trunked system has an effect: the trunk cache is
            // refreshed and both lockout properties and BandHuntInterval are re-notified so bound
            // views read them again; a null message or any other message is ignored.
            if (message != null)
            {
                if (message.IsTrunkedSystemDeleted == true)
                {
                    HasTrunkSystems();
                    ValidateTxDataLockout();
                    ValidateRxDataLockout();
                    ValidateBandHuntInterval();
                }
            }
        }
        #endregion
        #region Set default fields for error panel

        /// <summary>
        /// Sets default error fileds for scan options error
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // Fills the shared error-panel fields with this page's name and Guid; ChildGuid empty
            // and ErrChildObject null make an error entry refer to the page as a whole, with no
            // child element.
            _errorPanelFields.Element = "Scan Options";
            _errorPanelFields.Name = "Scan Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }
        #endregion
        /// <summary>
        /// Has Systems
        /// </summary>
        /// 

        public void HasConvSystems()
        {
            // True when the personality holds at least one ConvSystemModel or P25ConvSystemModel;
            // each call queries both system lists again.
            _convSetCount = CurrentPersonalityModel.GetSystems<ConvSystemModel>().Count > 0 || CurrentPersonalityModel.GetSystems<P25ConvSystemModel>().Count > 0 ? true : false;
        }

        public void HasTrunkSystems()
        {
            // True when at least one P25TrunkSystemModel, EDACSIPSystemModel or EDACSSystemModel
            // exists; a personality holding only conventional systems gives false here while
            // HasConvSystems gives true.
            _trunkSetCount = CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>().Count > 0 || CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().Count > 0 || CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Count > 0 ? true : false;
        }

        /// <summary>
        /// Checks if ConvSetCount BindingProperty
        /// </summary>
        /// 
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ConvSetCount
        {
            get
            {
                // Recomputed on each read instead of returning a stored value, so a binding sees
                // the current system lists whenever it reads; nothing in this class raises a
                // change notification for ConvSetCount.
                HasConvSystems();

                return _convSetCount;
            }
        }

        /// <summary>
        /// Checks if TrunkSetCount BindingProperty
        /// </summary>
        /// 
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool TrunkSetCount
        {
            get
            {
                // Same read-time refresh as ConvSetCount, for the trunked system types.
                HasTrunkSystems();

                return _trunkSetCount;
            }
        }
        /// <summary>
        /// ScanWithChannelGuard BindingProperty
        /// </summary>
        [DefaultValue(false)]
        public bool ScanWithChannelGuard
        {
            get
            {
                return CurrentScanModel.ScanWithChannelGuard;
            }
            set
            {
                // The model is written before the notifications below, so the dependent getters
                // already see the new value when the view re-reads them.
                CurrentScanModel.ScanWithChannelGuard = value;
                // Turning channel guard off also clears ConvPriScanWithCG, whose own setter raises
                // its change; turning it on leaves that option unchanged.
                if (CurrentScanModel.ScanWithChannelGuard == false)
                {
                    ConvPriScanWithCG = false;
                }

                // The three Is* properties are re-notified because the enabling of the
                // priority-scan option depends on this value and on the radio type.
                RaisePropertyChanged("ScanWithChannelGuard");
                NotifyOfPropertyChange("IsEnableConvPriScanWithCG");
                NotifyOfPropertyChange("IsToolEnableConvPriScanWithCG");
                NotifyOfPropertyChange("IsConPriScanCGSupportedRadio");
            }
        }
        /// <summary>
        /// ScanAfterPTT BindingProperty(Yaml Serialization Off)
        /// </summary>
        [DefaultValue(true)]
        public bool ScanAfterPTT
        {
            get
            {
                return CurrentScanModel.ScanAfterPTT;
            }
            set
            {
                CurrentScanModel.ScanAfterPTT = value;
                RaisePropertyChanged("ScanAfterPTT");
            }
        }
        /// <summary>
        /// AlwaysScanSelectedChan BindingProperty
        /// </summary>
        [DefaultValue(true)]
        public bool AlwaysScanSelectedChan
        {
            get
            {
                return CurrentScanModel.AlwaysScanSelectedChan;
            }
            set
            {
                CurrentScanModel.AlwaysScanSelectedChan = value;
                RaisePropertyChanged("AlwaysScanSelectedChan");
            }
        }
        /// <summary>
        /// AlternativeScan BindingProperty
        /// </summary>
        [DefaultValue(false)]
        public bool AlternativeScan
        {
            get
            {
                return CurrentScanModel.AlternativeScan;
            }
            set
            {
                CurrentScanModel.AlternativeScan = value;
                RaisePropertyChanged("AlternativeScan");
            }
        }
        /// <summary>
        /// ConvPriScanWithCG BindingProperty
        /// </summary>
        [DefaultValue(false)]
        public bool ConvPriScanWithCG
        {
            get
            {
                return CurrentScanModel.ConvPriScanWithCG;
            }
            set
            {
                CurrentScanModel.ConvPriScanWithCG = value;
                RaisePropertyChanged("ConvPriScanWithCG");
            }
        }
        /// <summary>
        /// ConvPriScanWithCG BindingProperty
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableConvPriScanWithCG
        {
            get
            {
                // True only when the active radio ID is one of the nine Radios members listed and
                // channel guard scanning is on; for any other radio the result is false whatever
                // ScanWithChannelGuard holds.
                bool condition = true;

                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLS) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLST) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSE) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSET) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLD) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDT) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDE) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDET) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XT460_aka_WM500))
                {
                    if (CurrentScanModel.ScanWithChannelGuard == condition)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// ConvPriScanWithCG BindingProperty
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsToolEnableConvPriScanWithCG
        {
            get
            {
                // Same nine radio IDs as IsEnableConvPriScanWithCG but with the opposite channel
                // guard test: on those radios exactly one of the two is true (guard on gives
                // Enable true and Tool false), on all other radios both are false.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLS) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLST) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSE) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSET) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLD) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDT) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDE) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDET) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XT460_aka_WM500))
                {
                    if (CurrentScanModel.ScanWithChannelGuard == false)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// P1AlwaysScan BindingProperty
        /// </summary>
        [DefaultValue(false)]
        public bool P1AlwaysScan
        {
            get
            {
                return CurrentScanModel.P1AlwaysScan;
            }
            set
            {
                CurrentScanModel.P1AlwaysScan = value;
                RaisePropertyChanged("P1AlwaysScan");
            }
        }
        /// <summary>
        /// MinimizeScanData BindingProperty
        /// </summary>
        [DefaultValue(false)]
        public bool MinimizeScanData
        {
            get
            {
                return CurrentScanModel.MinimizeScanData;
            }
            set
            {
                CurrentScanModel.MinimizeScanData = value;
                RaisePropertyChanged("MinimizeScanData");
            }
        }
        /// <summary>
        /// P1P2ScanRateList List
        /// </summary>
        public List<string> P1P2ScanRateList
        {
            get
            {
                List<String> templist = new List<String>();

                // A new list is built on every read; its order fixes the index SetP1P2ScanRate
                // stores, e.g. "250" is 0, "500" is 1 and "2000" is 7.
                templist.Add("250");
                templist.Add("500");
                templist.Add("750");
                templist.Add("1000");
                templist.Add("1250");
                templist.Add("1500");
                templist.Add("1750");
                templist.Add("2000");

                return templist;
            }
        }
        /// <summary>
        /// P1P2ScanRate BindingProperty(Yaml Serialization Off)
        /// </summary>
        [DefaultValue("500")]
        public string P1P2ScanRate
        {
            get
            {
                return CurrentScanModel.P1P2ScanRate;
            }
            set
            {
                // The model keeps the text, while the index below is kept separately in this view
                // model.
                CurrentScanModel.P1P2ScanRate = value;
                // The index comes from IndexOf on a fresh list: "750" gives 2. A value not in the
                // list gives -1, which the cast to UInt16 turns into 65535 in the default
                // unchecked context.
                this.SetP1P2ScanRate((UInt16)P1P2ScanRateList.IndexOf(value));

                RaisePropertyChanged("P1P2ScanRate");
            }
        }

        /// <summary>
        /// P1ProgrammingList List
        /// </summary>
        public List<string> P1ProgrammingList
        {
            get
            {
                List<String> templist = new List<String>();

                // Order sets the P1 programming index: Keypad 0, Fixed 1, Selected 2.
                templist.Add("Keypad");
                templist.Add("Fixed");
                templist.Add("Selected");

                return templist;
            }
        }
        /// <summary>
        /// P1Programming BindingProperty(Yaml Serialization Off)
        /// </summary>
        [DefaultValue("Keypad")]
        public string P1Programming
        {
            get
            {
                return CurrentScanModel.P1Programming;
            }
            set
            {
                CurrentScanModel.P1Programming = value;
                // Same text-plus-index pattern as P1P2ScanRate; "Selected" stores index 2.
                this.SetP1Programming((UInt16)P1ProgrammingList.IndexOf(value));

                RaisePropertyChanged("P1Programming"); ;
            }
        }
        /// <summary>
        /// P2ProgrammingList List
        /// </summary>
        public List<string> P2ProgrammingList
        {
            get
            {
                List<String> templist = new List<String>();

                // Only two choices, so P2 programming indexes are 0 or 1; unlike P1, "Selected" is
                // not offered.
                templist.Add("Keypad");
                templist.Add("Fixed");

                return templist;
            }
        }
        /// <summary>
        /// P2Programming BindingProperty(Yaml Serialization Off)
        /// </summary>
        [DefaultValue("Keypad")]
        public string P2Programming
        {
            get
            {
                return CurrentScanModel.P2Programming;
            }
            set
            {
                CurrentScanModel.P2Programming = value;
                this.SetP2Programming((UInt16)P2ProgrammingList.IndexOf(value));

                RaisePropertyChanged("P2Programming"); ;
            }
        }

        /// <summary>
        /// ScanListList List
        /// </summary>
        public List<string> ScanListList
        {
            get
            {
                List<String> templist = new List<String>();

                // Order sets the scan list index: Limited 0, Programmed 1, Fixed 2, so the
                // declared default "Programmed" maps to 1.
                templist.Add("Limited");
                templist.Add("Programmed");
                templist.Add("Fixed");

                return templist;
            }
        }
        /// <summary>
        /// ScanList BindingProperty(Yaml Serialization Off)
        /// </summary>
        [DefaultValue("Programmed")]
        public string ScanList
        {
            get
            {
                return CurrentScanModel.ScanList;
            }
            set
            {
                CurrentScanModel.ScanList = value;
                // Stores the text in the model and its position from ScanListList; for example
                // "Fixed" stores 2.
                this.SetScanList((UInt16)ScanListList.IndexOf(value));

                RaisePropertyChanged("ScanList");
            }
        }
        /// <summary>
        /// ScanFields List
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> TransmitSelectList
        {
            get
            {
                List<String> templist = new List<String>();

                // Scanned 0, Selected 1; among the option lists only this one carries the YAML
                // Never attribute.
                templist.Add("Scanned");
                templist.Add("Selected");

                return templist;
            }
        }
        /// <summary>
        /// TransmitSelect BindingProperty(Yaml Serialization Off)
        /// </summary>
        [DefaultValue("Selected")]
        public string TransmitSelect
        {
            get
            {
                return CurrentScanModel.TransmitSelect;
            }
            set
            {
                CurrentScanModel.TransmitSelect = value;
                // Stores the text and its position, e.g. "Selected" gives 1.
                this.SetTransmitSelect((UInt16)TransmitSelectList.IndexOf(value));

                RaisePropertyChanged("TransmitSelect");
            }
        }

        /// <summary>
        /// TxDataLockout BindingProperty(Yaml Serialization Off)
        /// </summary>
        [DefaultValue("0")]
        public string TxDataLockout
        {
            get
            {
                return CurrentScanModel.TxDataLockout;
            }
            set
            {
                // Null or empty input is stored as "0", so clearing the field resets the lockout
                // to zero instead of putting an empty string in the model.
                if (value == "" || value == null)
                {
                    value = "0";
                }

                CurrentScanModel.TxDataLockout = value;
                // Raises a change through NotifyOfPropertyChange here and again through
                // RaisePropertyChanged on the next line.
                ValidateTxDataLockout();
                RaisePropertyChanged("TxDataLockout");
                // Publishes this whole view model, so any aggregator subscriber handling
                // ScanOptionsViewModel messages sees the new lockout value.
                _eventAggregator.Publish(this);
            }
        }
        /// <summary>
        /// Only raises a change notification; Handle also calls it so the bound value is re-read
        /// after a trunked system is deleted.
        /// </summary>
        public void ValidateTxDataLockout()
        {
            NotifyOfPropertyChange("TxDataLockout");
        }

        /// <summary>
        /// RxDataLockout BindingProperty(Yaml Serialization Off)
        /// </summary>
        [DefaultValue("0")]
        public string RxDataLockout
        {
            get
            {
                return CurrentScanModel.RxDataLockout;
            }
            set
            {
                // Same coercion of null or empty input to "0" as TxDataLockout.
                if (value == "" || value == null)
                {
                    value = "0";
                }

                // Same store, double notification and publish sequence as TxDataLockout.
                CurrentScanModel.RxDataLockout = value;
                ValidateRxDataLockout();
                RaisePropertyChanged("RxDataLockout");
                _eventAggregator.Publish(this);
            }
        }
        public void ValidateRxDataLockout()
        {
            NotifyOfPropertyChange("RxDataLockout");
        }

        /// <summary>
        /// HangTime BindingProperty(Yaml Serialization Off)
        /// </summary>
        [DefaultValue("0.0")]
        public string HangTime
        {
            get
            {
                return CurrentScanModel.HangTime;
            }
            set
            {
                // Null or empty input is stored as "0"; other text reaches the model unchanged,
                // with no parsing here.
                if (value == "" || value == null)
                {
                    value = "0";
                }
                CurrentScanModel.HangTime = value;
                ValidateHangTime();
                RaisePropertyChanged("HangTime"); ;
            }
        }
        public void ValidateHangTime()
        {
            NotifyOfPropertyChange("HangTime");
        }

        /// <summary>
        /// BandHuntInterval BindingProperty(Yaml Serialization Off)
        /// </summary>
        [DefaultValue("10")]
        public string BandHuntInterval
        {
            get
            {
                return CurrentScanModel.BandHuntInterval;
            }
            set
            {
                if (value == "" || value == null)
                {
                    // Null or empty input is stored as "0" before the model is written.
                    value = "0";
                }
                CurrentScanModel.BandHuntInterval = value;
                ValidateBandHuntInterval();
                // With _validationFlag set only NotifyOfPropertyChange fires, already raised once
                // by ValidateBandHuntInterval; otherwise RaisePropertyChanged adds the base class
                // notification.
                if (_validationFlag == true)
                    NotifyOfPropertyChange("BandHuntInterval");
                else
                    RaisePropertyChanged("BandHuntInterval"); ;
            }
        }
        public void ValidateBandHuntInterval()
        {
            NotifyOfPropertyChange("BandHuntInterval");
        }
        #region Yaml Serialization
        #region Radiotype validation
        /// <summary>
        /// Checks if the radio is of Unity type
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            get
            {
                // True for the Radios.UnityXT ID or any ID that CommonFunctionalities.IsXLType
                // accepts.
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.UnityXT) ||
                CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Checks if the radio is a supported radio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadio
        {
            get
            {
                // Contains the same two tests as IsUnityPortableType plus eleven explicit Radios
                // members, so every radio accepted there is accepted here as well.
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.UnityXT) ||
                CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLS)
                 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLST)
                 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSE)
                 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSET)
                 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLD)
                 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDT)
                 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDE)
                 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDET)
                 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XT460_aka_WM500)
                 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M)
                 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio);
            }
        }
        /// <summary>
        /// Checks if the radio is ConPriScanCG Supported Radio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsConPriScanCGSupportedRadio
        {
            get
            {
                // These nine IDs also gate IsEnableConvPriScanWithCG and
                // IsToolEnableConvPriScanWithCG, so a change to the set must be repeated in both
                // of those getters.
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLS) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLST) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSE) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSET) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLD) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDT) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDE) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDET) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XT460_aka_WM500);
            }
        }
        /// <summary>
        /// Checks if the radio is MinScanData Supported Radio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMinScanDataSupportedRadio
        {
            get
            {
                // The nine IDs of IsConPriScanCGSupportedRadio plus Radios.UnityXT, ten in all.
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.UnityXT) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLS) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLST) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSE) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSET) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLD) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDT) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDE) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDET) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XT460_aka_WM500);
            }
        }
        /// <summary>
        /// Checks if the radio is AlternaiveScan Supported Radio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAlternaiveScanSupportedRadio
        {
            get
            {
                // Only two radio IDs qualify, the narrowest of these checks.
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLST) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLD);
            }
        }
        /// <summary>
        /// Checks if P1P2ScanRate is Supported Radio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP1P2ScanRateSupportedRadio
        {
            get
            {
                // The nine IDs of IsConPriScanCGSupportedRadio plus Radios.XG100M and
                // Radios.ID_XG100P_Radio, eleven in all.
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLS) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLST) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSE) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLSET) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLD) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDT) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDE) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLDET) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XT460_aka_WM500)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio);
            }
        }
        #endregion
        #region Tool Tip Text
        /// <summary>
        /// MinScanData properties getter
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowMinScanDataToolTip
        {
            get
            {
                // Joins translated texts: the "Enfor" key first, a line break, then names
                // separated by ", " with a line break after every second one; each Translate
                // result is turned into a string with ToString before concatenation.
                return Translate.Translate("Enfor").ToString() + "\n" 
                + Translate.Translate("XG_15P").ToString() + ", "
                + Translate.Translate("XG_25P").ToString() + ", \n"
                + Translate.Translate("XG_75P").ToString() + ", "
                + Translate.Translate("XG_75PE").ToString() + ", \n"
                + Translate.Translate("XG_25M").ToString() + ", "
                + Translate.Translate("XG_75M").ToString();
            }
        }
        /// <summary>
        /// P1P2ScanRate properties getter
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowP1P2ScanRateToolTip
        {
            get
            {
                // Same layout and keys as ShowMinScanDataToolTip, followed by two more keys, each
                // preceded by its own ", " and line break.
                return Translate.Translate("Enfor").ToString() + "\n" 
                + Translate.Translate("XG_15P").ToString() + ", "
                + Translate.Translate("XG_25P").ToString() + ", \n"
                + Translate.Translate("XG_75P").ToString() + ", "
                + Translate.Translate("XG_75PE").ToString() + ", \n"
                + Translate.Translate("XG_25M").ToString() + ", "
                + Translate.Translate("XG_75M").ToString() + ", \n"
                + Translate.Translate("ID_XG100M_CH100").ToString() + ", \n"
                + Translate.Translate("ID_XG100M_CH721").ToString();
            }
        }
        /// <summary>
        /// AlternaiveScan properties getter
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowAlternaiveScanToolTip
        {
            get
            {
                // The "Enfor" text, a line break, then two translated names on one line.
                return Translate.Translate("Enfor").ToString() + "\n" 
                + Translate.Translate("XG_25M").ToString() + ", "
                + Translate.Translate("XG_75M").ToString();
            }
        }
        /// <summary>
        /// ConPriScanCG properties getter
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowConPriScanCGToolTip
        {
            get
            {
                // Same key sequence and separators as ShowMinScanDataToolTip.
                return Translate.Translate("Enfor").ToString() + "\n" 
                + Translate.Translate("XG_15P").ToString() + ", "
                + Translate.Translate("XG_25P").ToString() + ", \n"
                + Translate.Translate("XG_75P").ToString() + ", "
                + Translate.Translate("XG_75PE").ToString() + ", \n"
                  + Translate.Translate("XG_25M").ToString() + ", "
                + Translate.Translate("XG_75M").ToString();
            }
        }
        /// <summary>
        /// AlwaysScan properties getter
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowAlwaysScanToolTip
        {
            get
            {
                // A single translated string with no heading line.
                return Translate.Translate("AlwaysScanEnabled").ToString();
            }
        }
        /// <summary>
        /// ScanCG properties getter
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowScanCGToolTip
        {
            get
            {
                // A single translated string with no heading line, like ShowAlwaysScanToolTip.
                return Translate.Translate("PriScanWithCGenabled").ToString();
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// ConvPriScanHangTime BindingProperty
        /// </summary>
        [DefaultValue("10")]
        public string ConvPriScanHangTime
        {
            get
            {
                return CurrentScanModel.ConvPriScanHangTime;
            }
            set
            {
                // Unlike the lockout and interval settings, null or empty input is stored as
                // given, and nothing is published on the aggregator.
                CurrentScanModel.ConvPriScanHangTime = value;
                RaisePropertyChanged("ConvPriScanHangTime"); ;
            }
        }
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #region GetAndSetFunction
        /// <summary>
        /// Read-only access to the model created in the constructor; every binding property reads
        /// and writes through it.
        /// </summary>
        public ScanModel CurrentScanModel
        {
            get
            {
                return _scanmodel;
            }
        }
        /// <summary>
        /// Returns the value last passed to SetP1AlwaysScan, or 0 if it was never called.
        /// </summary>
        public UInt16 GetP1AlwaysScan()
        {
            return m_p1AlwaysScan;
        }

        public void SetP1AlwaysScan(UInt16 P1AlwaysScanList)
        {
            m_p1AlwaysScan = P1AlwaysScanList;
        }
        /// <summary>
        /// Returns the last index set by the P1P2ScanRate setter, e.g. 2 after "750" was chosen, or
        /// 0 before any choice.
        /// </summary>
        public UInt16 GetP1P2ScanRate()
        {
            return m_p1P2ScanRateList;
        }

        public void SetP1P2ScanRate(UInt16 P1P2ScanRateList)
        {
            m_p1P2ScanRateList = P1P2ScanRateList;
        }
        /// <summary>
        /// Returns the ScanList position, e.g. 1 after "Programmed"; 0 until the setter has run.
        /// </summary>
        public UInt16 GetScanList()
        {
            return m_scanList;
        }

        public void SetScanList(UInt16 ScanListList)
        {
            m_scanList = ScanListList;
        }
        /// <summary>
        /// Returns the TransmitSelect position: 0 for "Scanned", 1 for "Selected", and 0 before any
        /// choice.
        /// </summary>
        public UInt16 GetTransmitSelect()
        {
            return m_transmitSelect;
        }

        public void SetTransmitSelect(UInt16 TransmitSelectList)
        {
            m_transmitSelect = TransmitSelectList;
        }
        /// <summary>
        /// Returns the P1Programming position, 0 to 2 for values from its list.
        /// </summary>
        public UInt16 GetP1Programming()
        {
            return m_p1Programming;
        }

        public void SetP1Programming(UInt16 P1ProgrammingList)
        {
            m_p1Programming = P1ProgrammingList;
        }
        /// <summary>
        /// Returns the P2Programming position, 0 or 1 for values from its list.
        /// </summary>
        public UInt16 GetP2Programming()
        {
            return m_p2Programming;
        }

        public void SetP2Programming(UInt16 P2ProgrammingList)
        {
            m_p2Programming = P2ProgrammingList;
        }
        #endregion
        /// <summary>
        /// Under the .NET Framework this attribute lets the method observe corrupted-state
        /// exceptions; the body itself uses only try/finally.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The managed path unsubscribes first, and the finally block still runs
            // base.Dispose(true) if that throws; the path with false skips the aggregator and only
            // disposes the base.
            if (disposing)
            {
                try
                {
                    PublisherDissociation();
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
