/*
 * Backs the editing screen of a BeOn system: the bound properties read from and write to a
 * BeOnSystemModel, normalising input on the way (ports, dotted LAS addresses, minute and second
 * intervals, keystore names) and raising change notifications for the display strings that depend
 * on them. Links to a P25 trunk system, a P25 WAN and an individual call set are held both as
 * view-model objects and as model references. Import mode (ImportViewModel.ImportInitiated)
 * switches several setters to name lookups and text parsing instead of UI-driven updates.
 * Event-aggregator handlers keep those links current when networks, call sets, trunk systems or
 * the radio type change, and RefreshAAC recomputes edit permissions from the selected WAN's
 * privileges. Most edits end in Validatep25Trunk, which uses reflection to ask each P25 trunk
 * system whether its copy of this system's error state is stale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using RPM2_Utilities;
using Caliburn.Micro;
using System.Reflection;
using RPM2_Model;
using System.ComponentModel;
using static RPM2_Utilities.Translator;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// ViewModel class for BeOn System. Inherits BaseSystem base class and implements IHandle's of various ViewModels.
    /// </summary>
    public class BeOnSystem : BaseSystem, IHandle<P25NetworkViewModel>, IHandle<P25NetworksEventAggregator>, IHandle<VACFileChangeMode>, IHandle<P25TrunkSystem>, IHandle<BeOnTrunkSysECCEvent>, IHandle<IndividualCallSet>, IHandle<MandownStatusEventAggregator>
    {
        #region Data Member Declarations

        private static int _IPAddrVal = 0;
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public string[] _RadioTxtLinkIPAddr;
        /// <summary>
        /// Four octet strings for the first LAS address, index 0 being the leftmost octet;
        /// allocated in SetInitControlValues and shared by the LAS1IPAddr0-3 properties, the
        /// LAS1IPAddrTxt setter and LAS1IPAddrHasErrors, so it must exist before any of them run.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public string[] _LAS1IPAddr;
        /// <summary>
        /// Four octet strings for the second LAS address, kept in step with the model the same way
        /// as _LAS1IPAddr.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public string[] _LAS2IPAddr;

        /// <summary>
        /// Set to true only by Handle(P25NetworkViewModel), around its re-check of the selected
        /// WAN; while true, several setters raise their change through NotifyOfPropertyChange
        /// instead of RaisePropertyChanged.
        /// </summary>
        public bool _validationFlag = false;

        #region Trunk Systems Variables
        /// <summary>
        /// Scratch list of trunk systems that the TrnkSystem getter refills on every read; the
        /// trunk-system selection setters clear it.
        /// </summary>
        private ObservableCollection<object> _TrnkSystem;
        /// <summary>
        /// View-model side of the trunk-system link; the model side lives in
        /// CurrentBeOnSystemModel.SelectedTrunkSystem, and both setters below update the two
        /// together.
        /// </summary>
        private object _SelectedTrunkSystem;

        /// <summary>
        /// Selection bound to the trunk-system picker; assigning it rewrites the model link,
        /// re-runs trunk validation and, outside import and personality open, refreshes the cached
        /// trunk name.
        /// </summary>
        public object SelectedTrunkSystem
        {
            get 
            {
                return _SelectedTrunkSystem; 
            }
            set 
            {
                // The cached list is emptied here so the next TrnkSystem read rebuilds it from the
                // current personality.
                if (_TrnkSystem != null)                
                    _TrnkSystem.Clear();
                _SelectedTrunkSystem = value;

                if (value != null)
                {
                    // A non-null value must be a P25TrunkSystem; any other type makes the 'as'
                    // cast yield null and the member access throw.
                    CurrentBeOnSystemModel.SelectedTrunkSystem = (value as P25TrunkSystem).CurrentP25TrunkSystemModel;
                }
                else
                    CurrentBeOnSystemModel.SelectedTrunkSystem = null;

                // Pushes the new error state to the trunk systems before this property's own
                // change is raised.
                Validatep25Trunk(false); 
                // The notification path depends on whether the change comes from the WAN re-check
                // in Handle(P25NetworkViewModel).
                if (_validationFlag)
                    NotifyOfPropertyChange("SelectedTrunkSystem");
                else
                    RaisePropertyChanged("SelectedTrunkSystem");

                // During import or while a personality is being opened the stored trunk name is
                // left alone, so the name read from the file is not overwritten by the partially
                // resolved selection.
                if (ImportViewModel.ImportInitiated == false && PersonalityDistributor._currentPersViewModel.OpenInProgress == false)
                {
                    if (_SelectedTrunkSystem != null)
                    {
                        BaseSystem sys = (BaseSystem)_SelectedTrunkSystem;
                        SelectedTrunkSystemName = sys.Name;
                    }
                    else
                        SelectedTrunkSystemName = "";
                }
                // Raised in every case so the name column refreshes even when the name itself was
                // not reassigned.
                NotifyOfPropertyChange("SelectedTrunkSystemName");
            }
        }

        /// <summary>
        /// Read-only in effect: each get discards the previous contents and re-collects every entry
        /// of type P25TRKSYS from the systems main view, returning the same collection instance.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public ObservableCollection<object> TrnkSystem
        {
            get 
            {
                // Every element of P25TrunkSystemsList is cast to BaseSystem, so the list may hold
                // only BaseSystem objects or the loop throws InvalidCastException.
                ObservableCollection<object> _p25TrunkSystemsList = PersonalityDistributor._currentPersViewModel.sytemsMainView.P25TrunkSystemsList;
                if (_TrnkSystem != null)
                    _TrnkSystem.Clear();
                foreach (BaseSystem sys in _p25TrunkSystemsList)
                {
                    if (sys.Type == SystemType.P25TRKSYS)
                        _TrnkSystem.Add(sys);
                }
                return _TrnkSystem; 
            }
            set 
            {
                // Replacing the collection only swaps the instance that later gets refill; it does
                // not keep the supplied contents.
                _TrnkSystem = value; 
                RaisePropertyChanged("TrnkSystem");
            }
        }

        #endregion

        #region Error Related Variables

        /// <summary>
        /// Translated message texts loaded once by InitRegxStrings.
        /// </summary>
        private string _trunkSystemsErrMsg;
        private string _P25TrunkSysEnhanceCCErrMsg;

        #endregion

        #region Frequency and Time Interval Variables

        /// <summary>
        /// Distance choices shown in the mile/feet picker, built in SetDefaultValues with a blank
        /// first entry.
        /// </summary>
        private ObservableCollection<string> _mileFeetCollection;
        private string _selectedmileFeet;
        /// <summary>
        /// Interval and frequency backing strings; the getters overwrite them from the model on
        /// each read, so they hold the last value seen, not the source of truth.
        /// </summary>
        private string _secondMinTimeInterval;
        private string _minuteMaxTimeInterval;
        private string _minuteFrequency;
        private string _secondFrequency;
        /// <summary>
        /// Enable flags for the interval and frequency inputs; a minute value of 60 or more turns
        /// off the matching seconds input.
        /// </summary>
        private bool _isEnableTimeInterval;
        private bool _isEnableFrequency;
        private bool _hasTimeIntervalError;
        private bool _hasFrequencyError;
        private bool _isEnableSecFrequency;

        #endregion

        #region Logs and Status Variables

        /// <summary>
        /// Caches of the model's LAS values, refreshed by the getters.
        /// </summary>
        private string _LAS1Port;
        private string _LAS2Port;
        private string _LAS1IPAdd;
        private string _LAS2IPAdd;

        #endregion

        #region Home ID Unit Variables 

        /// <summary>
        /// Cache refreshed by the HomeIdUnitID getter; HomeIdP25Wan tests it, so it reflects the
        /// last read, not necessarily the model.
        /// </summary>
        private string _HomeIdUnitID;
        private string _homeUnitIdErrMsg;

        #endregion

        #region Administrator Variables

        private int _keystoreIndex;
        private string _passwd;
        private string _passwdErrMsg;
        private string _selectedNetworkSelection;
        private string _p25WanErrMsg;
        private string _p25WanErrDataMsg;
        private string _networkSelWiFiString;
        private string _networkSelLTEString;
        private string _indivCallSetErrMsg;
        private string _indivCallSetDataErrMsg;
        private string _maxsecError;

        #endregion

        #region settings
        /// <summary>
        /// Edit-permission flags that RefreshAAC sets from the selected WAN's privileges.
        /// </summary>
        private bool _isEditable;
        private bool _isP25WANEditable;
        private bool _isHomeUnitIDEditable;
        #endregion

        #region Regex Variables

        private string _ipaddValidString;
        private string _udpPortRangeString;

        #endregion

        #region ListBox Variables

        private ObservableCollection<P25NetworkViewModel> _p25WANCollection;
        private ObservableCollection<string> _networkSelection;
        /// <summary>
        /// Home ID WAN is kept only in this view model; no model field is written when it changes.
        /// </summary>
        private P25NetworkViewModel _HomeIdP25Wan;
        /// <summary>
        /// Selected WAN view model; its underlying P25NetworkModel is mirrored into
        /// CurrentBeOnSystemModel.P25Wan by the P25Wan setter.
        /// </summary>
        private P25NetworkViewModel _p25Wan;
        /// <summary>
        /// View-model side of the individual call set selection; the model side is ICallSetData.
        /// </summary>
        private object _iCallSet;

        #endregion

        #region Object References

        /// <summary>
        /// Source of IndividualCallSets; when a set is removed from that collection,
        /// ICallSetsCollection_Changed drops a matching ICallSet.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewModel;
        private uint _ipAddr;

        #endregion

        #region Get/Set counterparts

        private bool _enableMandown;
        private string _selectedTrunkSystemName;

        #endregion

        #region Model

        /// <summary>
        /// Every data property reads and writes through this model, so it must be non-null before
        /// any property is touched.
        /// </summary>
        private BeOnSystemModel _currentBeOnSystemModel;
        private ObservableCollection<ChildDataElementModel> _p25NetworkList;

        #endregion

        #endregion

        #region BeOnSystem Constructor

        /// <summary>
        /// Contructor for BeOnSystem
        /// </summary>
        /// <param name="system">system</param>
        public BeOnSystem(SystemModel system)
            : base(system)
        {
            try
            {
                // Yields null when the passed system is not a BeOnSystemModel, after which the
                // first property access throws.
                _currentBeOnSystemModel = system as BeOnSystemModel;

                // Translated strings must be loaded before SetDefaultValues, which puts the LTE
                // and Wi-Fi labels into the network list; loaded later, both entries would be
                // null.
                InitRegxStrings();
                // Allocates the octet arrays and trunk list that the default-value and property
                // code below dereferences.
                SetInitControlValues();

                SetDefaultValues();

                // Starts fully editable; RefreshAAC below narrows this once the WAN privileges are
                // known.
                IsEditable = true;
                // Without an open personality view model there is no aggregator, so this instance
                // receives no Handle calls.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _baseSetsViewModel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                    // Subscription routes the IHandle events declared on the class to the Handle
                    // methods below.
                    _eventAggregator.Subscribe(this);
                }
                
                Type = SystemType.BEONSYS;

                // Unlocks the WAN control first so RefreshAAC only has to lower permissions when
                // the privileges require it.
                LockAACControls(true);
                RefreshAAC();
            }
            catch
            {
                // A failure part-way through construction releases what the base already acquired
                // before the exception propagates unchanged.
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Creates a fresh BeOn model instead of wrapping an existing one; unlike the other
        /// constructor it neither subscribes to the event aggregator nor evaluates AAC privileges.
        /// </summary>
        public BeOnSystem()
        {
            try
            {
                // The model is created through the personality and then detached from it by
                // clearing its CurrentPersonalityModel.
                _currentBeOnSystemModel = CurrentPersonalityModel.AddSystem<BeOnSystemModel>("BEON", false);
                _currentBeOnSystemModel.CurrentPersonalityModel = null;
                // Both base references point at the new model so base-class code sees the same
                // object as CurrentBeOnSystemModel.
                CurrentSystemModel = _currentBeOnSystemModel;
                CurrentElement = _currentBeOnSystemModel;

                InitRegxStrings();
                SetInitControlValues();

                SetDefaultValues();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        #endregion

        #region Dispose

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Event handlers and the aggregator subscription are removed before base
                    // disposal; the finally block makes the base cleanup run even when
                    // deregistration throws.
                    DeRegisterEvents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        #endregion

        #region Deactivate

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        #endregion

        #region EventAggregator

        /// <summary>
        /// EventAggregator for IndividualCallSet
        /// </summary>
        /// <param name="set">IndividualCallSet</param>
        public virtual void Handle(IndividualCallSet set)
        {
            // Reassigning the same set raises ICallSet changed so the bound name and scope re-read
            // it after the set was edited elsewhere.
            if (set.Equals(this.ICallSet))
                this.ICallSet = set;
        }

        /// <summary>
        /// EventAggregator for P25TrunkSystem
        /// </summary>
        /// <param name="p25Trunk">P25TrunkSystem</param>
        public virtual void Handle(P25TrunkSystem p25Trunk)
        {           

        }

        /// <summary>
        /// EventAggregator for VACFilechange
        /// </summary>
        /// <param name="FileChangeMode">VACFileChangeMode</param>
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {

        }

        /// <summary>
        /// EventAggregator for AddedRadioBandSplitDefinitionsViewModel
        /// </summary>
        /// <param name="def">AddedRadioBandSplitDefinitionsViewModel</param>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel def)
        {
            ReTriggerBaseProperty(def);
            NotifyOfPropertyChange("SelectedNetworkSelection");

            NotifyOfPropertyChange("UnsupportedRadioType");
            NotifyOfPropertyChange("ShowMandownToolTip");
            NotifyOfPropertyChange("ShowAPLSPToolTip");
            NotifyOfPropertyChange("IsRadioTypeSupported");
            NotifyOfPropertyChange("IsAPLSPEnable");
        }

        /// <summary>
        /// EventAggregator for BeOnTrunkSysECCEvent
        /// </summary>
        /// <param name="enhancedCC">BeOnTrunkSysECCEvent</param>
        public virtual void Handle(BeOnTrunkSysECCEvent enhancedCC)
        {
            // With no view-model selection yet, resolves it from the model link; with one,
            // reassigns it to itself, which reruns the setter's clearing, validation and
            // notifications.
            this.SelectedTrunkSystem = this.SelectedTrunkSystem ?? FindTrunkSystemViewModel(SelectedTrunkSystemData);
        }

        /// <summary>
        /// EventAggregator for P25NetworksEventAggregator
        /// </summary>
        /// <param name="evntAgg">P25NetworksEventAggregator</param>
        public virtual void Handle(P25NetworksEventAggregator evntAgg)
        {
            // A cleared reference drops the WAN selection through the P25Wan setter; any other
            // change re-checks that the selected WAN still exists by name.
            if (evntAgg.ClearReference)
            {
                P25Wan = null;
            }
            else
            {
                P25NetworksCollection_Changed(null, null);
            }
        }

        /// <summary>
        /// EventAggregator for P25NetworkViewModel
        /// </summary>
        /// <param name="opt">P25NetworkViewModel</param>
        public virtual void Handle(P25NetworkViewModel opt)
        {
            // Only the currently selected WAN triggers the existence re-check, with
            // _validationFlag raised so the setters it reaches use NotifyOfPropertyChange; the
            // flag is reset right after.
            if (opt.Equals(this.P25Wan))
            {
                _validationFlag = true;
                P25NetworksCollection_Changed(null, null);
                _validationFlag = false;
            }

            // A change to the Home ID WAN only refreshes its bound name and value.
            if (opt.Equals(this.HomeIdP25Wan))
            {
                ValidateHomeIdP25Wan(opt);
            }
        }

        /// <summary>
        /// EventAggregator for MandownStatusEventAggregator
        /// </summary>
        /// <param name="isclicked">MandownStatusEventAggregator</param>
        public virtual void Handle(MandownStatusEventAggregator isclicked)
        {
            // Writes the model directly, bypassing the EnableMandown setter, so no EnableMandown
            // change is raised here.
            if (isclicked.IsClicked == true)
                _currentBeOnSystemModel.EnableMandown = true;
            else
                _currentBeOnSystemModel.EnableMandown = false;
        }

        /// <summary>
        /// EventAggregator for SystemDeleteEventAggregator
        /// </summary>
        /// <param name="systemDeleteEvent">SystemDeleteEventAggregator</param>
        public virtual void Handle(SystemDeleteEventAggregator systemDeleteEvent)
        {
            // Only acts when the deleted system is the selected trunk system itself and is not
            // listed among conventional systems; the backing field is cleared directly, so the
            // setter's model update and validation do not run.
            if (SelectedTrunkSystem != null)
            {
                BaseSystem trunkSys = (BaseSystem)systemDeleteEvent.System;
                BaseSystem sysToBeDel = (BaseSystem)SelectedTrunkSystem;
                if (PersonalityDistributor._currentPersViewModel.sytemsMainView != null && sysToBeDel == trunkSys && !PersonalityDistributor._currentPersViewModel.sytemsMainView.ConvSystemsList.Contains(_SelectedTrunkSystem))
                {
                    _SelectedTrunkSystem = null;
                    base.RaisePropertyChanged("SelectedSystem");
                }
            }
        }

        /// <summary>
        /// Publish P25 Trunk Error
        /// </summary>
        /// <param name="p25trk">P25TrunkSystem</param>
        public void PublishBeonError(object p25trk)
        {
            object tmpsys = _SelectedTrunkSystem;
            // Reference comparison: only a call from the trunk system that is currently selected
            // is acted on.
            if (tmpsys != null && p25trk != null && p25trk == tmpsys)
            {
                // Runs with validate true, which skips the reflective publish pass, so a trunk
                // system calling back here does not trigger another round of publishing.
                Validatep25Trunk(true);
            }           
        }

        #endregion

        #region AAC

        /// <summary>
        /// Derives editability from the selected WAN: no WAN or a WAN with errors leaves everything
        /// editable; otherwise privileges looked up by WACN and system ID decide between read-only,
        /// partially editable and fully editable.
        /// </summary>
        public void RefreshAAC()
        {
            if (P25WanData == null)
            {
                IsEditable = true;
                LockAACControls(true);
            }
            else
            {
                // A WAN with data errors is treated like no WAN, so the user can still correct the
                // selection.
                if (P25WanData.HasError == true)
                {
                    IsEditable = true;
                    LockAACControls(true);
                }
                else
                {
                    AACUtility aacUtility = AACUtility.Instance;
                    // The WACN and system ID hex bases are converted to the string form the
                    // privilege checks expect.
                    string wacn = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(P25WanData.WacnHexBase);
                    string systemID = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(P25WanData.SystemIDHexBase);
                    // Without View privilege both the system and the WAN selector become
                    // read-only.
                    if (!aacUtility.CheckP25NetworkPrivilege(wacn, systemID, P25NetworkPrivilege.View))
                    {
                        IsEditable = false;
                        LockAACControls(false);
                    }
                    else if (!aacUtility.CheckP25NetworkPrivilege(wacn, systemID, P25NetworkPrivilege.Override) &&
                        !aacUtility.CheckP25NetworkPrivilege(wacn, systemID, P25NetworkPrivilege.Modify))
                    {
                        if (aacUtility.CheckP25NetworkPrivilege(wacn, systemID, P25NetworkPrivilege.Read))
                        {
                            IsEditable = false;
                            LockAACControls(false);
                            IsP25WANEditable = false;
                        }
                    }
                    else
                    {
                        // Override or Modify grants editing, but the WAN selector stays locked
                        // unless Modify is present; e.g. Override alone gives IsEditable true and
                        // IsP25WANEditable false.
                        IsEditable = true;
                        LockAACControls(true);
                        if (!aacUtility.CheckP25NetworkPrivilege(wacn, systemID, P25NetworkPrivilege.Modify))
                            IsP25WANEditable = false;
                    }
                }
            }
        }

        #endregion

        #region SetData

        /// <summary>
        /// Add the System Configurations to the Personality Configurations List
        /// </summary>
        /// <param name="pSetData">List of System Configurations</param>
        /// <returns>Boolean whether created successfully</returns>
        public override bool AddSetData(List<string> pSetData)
        {
            bool result = false;
            // Placeholder used for optional columns so every row keeps the same column count.
            string Unassigned = " ";
            if (pSetData != null)
            {
                pSetData.Add(Name);
                pSetData.Add(Translator.Translate.Translate("BS").ToString());
                pSetData.Add(HomeIdUnitID);            
                pSetData.Add(P25WanName);

                if (!string.IsNullOrEmpty(LongName))
                    pSetData.Add(LongName);
                else
                    pSetData.Add(Unassigned);

                if (SelectedVA != null)
                    pSetData.Add(SelectedVA.Name);
                else
                    pSetData.Add(Unassigned);

                if (!string.IsNullOrEmpty(SelectedTrunkSystemName))
                    pSetData.Add(SelectedTrunkSystemName);
                else
                    pSetData.Add(Unassigned);

                if (!string.IsNullOrEmpty(IndividualCallSetName))
                    pSetData.Add(IndividualCallSetName);
                else
                    pSetData.Add(Unassigned);

                if (!string.IsNullOrEmpty(SelectedNetworkSelection))
                    pSetData.Add(SelectedNetworkSelection);
                else
                    pSetData.Add(Unassigned);

                pSetData.Add(Password);

                pSetData.Add(LAS1IPAddrTxt);
                pSetData.Add(LAS1Port);
                pSetData.Add(LAS2IPAddrTxt);
                pSetData.Add(LAS2Port);

                // Interval and frequency go out in the same text shape that the GridTimeInterval
                // and GridMaximumFrequency setters parse back during import.
                pSetData.Add(GridTimeInterval);
                pSetData.Add(SelectedMileFeet);
                pSetData.Add(GridMaximumFrequency);

                if (EnableMandown == true)
                    pSetData.Add("TRUE");
                else
                    pSetData.Add("FALSE");

                // Position is 1-based: if this model is the third entry of SystemsList, "3" is
                // written; a model not in the list falls back to Order.
                int index = 1;
                if (CurrentPersonalityModel.SystemsList.Contains(CurrentBeOnSystemModel))
                {
                    foreach (DataElementModel tempsys in CurrentPersonalityModel.SystemsList)
                    {
                        if (tempsys.Equals(CurrentBeOnSystemModel))
                        {
                            pSetData.Add(Convert.ToString(index));
                            break;
                        }
                        index++;
                    }
                }
                else
                    pSetData.Add(Convert.ToString(Order));

                pSetData.Add(Convert.ToString(SelectedKeystore));

                if (EnableAPLSP == true)
                    pSetData.Add("TRUE");
                else
                    pSetData.Add("FALSE");

                // Returns false only when no list was supplied.
                result = true;
            }
            return result;
        }

        #endregion

        #region Events

        /// <summary>
        /// Collection changed event for BeOnP25TrunkSystemCollection
        /// </summary>
        /// <param name="Sender">sender</param>
        /// <param name="e">NotifyCollectionChangedEventArgs</param>
        public void BeOnP25TrunkSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
        }

        #endregion

        #region Business Rules

        /// <summary>
        /// Delegates business-rule evaluation to the model when one exists.
        /// </summary>
        public void RunBRule()
        {
            if (CurrentBeOnSystemModel != null)
                CurrentBeOnSystemModel.RunBusinessRule();
        }

        #endregion

        #region LAS Port_IP Addr

        /// <summary>
        /// Property of the LAS1Port
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string LAS1Port
        {
            // Always re-read from the model so the view shows the stored port even after
            // model-side changes.
            get
            {
                _LAS1Port = CurrentBeOnSystemModel.LAS1Port;
                return _LAS1Port;
            }
            set
            {                
                // Empty input stores "0".
                if (string.IsNullOrEmpty(value))
                    _LAS1Port = "0";

                if (!string.IsNullOrEmpty(value))
                {
                    // Non-numeric text makes Convert.ToInt32 throw; a leading zero is lost in the
                    // round-trip, e.g. "0080" becomes "80".
                    int tempValue = Convert.ToInt32(value);
                    if (ImportViewModel.ImportInitiated == true)
                    {
                        // During import only, values longer than five characters are cut to their
                        // first five, e.g. "123456" becomes 12345.
                        if (tempValue.ToString().Length > 5)
                        {
                            tempValue = Convert.ToInt32(tempValue.ToString().Remove(5));
                        }
                    }
                    _LAS1Port = tempValue.ToString();
                }
                // InComplete is raised as well because a port change can alter the system's
                // completeness.
                CurrentBeOnSystemModel.LAS1Port = _LAS1Port;
                RaisePropertyChanged("LAS1Port");
                RaisePropertyChanged("InComplete");

            }
        }

        /// <summary>
        /// Property of the LAS2Port
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string LAS2Port
        {
            get
            {
                _LAS2Port = CurrentBeOnSystemModel.LAS2Port;
                return _LAS2Port;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _LAS2Port = "0";

                if (!string.IsNullOrEmpty(value))
                {
                    int tempValue = Convert.ToInt32(value);
                    if (ImportViewModel.ImportInitiated == true)
                    {
                        if (tempValue.ToString().Length > 5)
                        {
                            tempValue = Convert.ToInt32(tempValue.ToString().Remove(5));
                        }
                    }
                    _LAS2Port = tempValue.ToString();
                }
                CurrentBeOnSystemModel.LAS2Port = _LAS2Port;
                RaisePropertyChanged("LAS2Port");
                RaisePropertyChanged("InComplete");
                Validatep25Trunk(false);
            }
        }

        /// <summary>
        /// Property of LAS1IPAddrTxt
        /// </summary>
        [System.ComponentModel.DefaultValue("0.0.0.0")]
        public string LAS1IPAddrTxt
        {
            get
            {
                _LAS1IPAdd = CurrentBeOnSystemModel.LAS1IPAddr0 + "." + CurrentBeOnSystemModel.LAS1IPAddr1 + "." + CurrentBeOnSystemModel.LAS1IPAddr2 + "." + CurrentBeOnSystemModel.LAS1IPAddr3;
                return _LAS1IPAdd;
            }
            set
            {
                // Clears the previous data error on the text before the new address is split.
                RemoveDataError("LAS1IPAddrTxt");

                _LAS1IPAdd = value;
                // On import the octet properties are also set, so their own normalisation and
                // notifications run for each imported octet.
                if (ImportViewModel.ImportInitiated == true)
                {
                    string IPAdd = value;
                    int index = 0;
                    do
                    {
                        int dotIndex = IPAdd.IndexOf(".");
                        _LAS1IPAddr[index] = IPAdd.Substring(0, dotIndex);
                        IPAdd = IPAdd.Substring(dotIndex + 1, IPAdd.Length - dotIndex - 1);
                        // Index 3 is never reached inside the loop; the fourth octet is assigned
                        // after it from the remaining text.
                        if (index == 0)
                            LAS1IPAddr0 = _LAS1IPAddr[0];
                        else if (index == 1)
                            LAS1IPAddr1 = _LAS1IPAddr[1];
                        else if (index == 2)
                            LAS1IPAddr2 = _LAS1IPAddr[2];
                        else if (index == 3)
                            LAS1IPAddr3 = _LAS1IPAddr[3];
                        index++;
                    } while (index < 3);
                    LAS1IPAddr3 = IPAdd;
                }
                // The same split writes straight into the model, outside import too, which is how
                // octet edits reach the model.
                string temPValue = value;
                int tempIndex = 0;
                do
                {
                    int dotIndex = temPValue.IndexOf(".");
                    _LAS1IPAddr[tempIndex] = temPValue.Substring(0, dotIndex);
                    temPValue = temPValue.Substring(dotIndex + 1, temPValue.Length - dotIndex - 1);
                    if (tempIndex == 0)
                        CurrentBeOnSystemModel.LAS1IPAddr0 = _LAS1IPAddr[0];
                    else if (tempIndex == 1)
                        CurrentBeOnSystemModel.LAS1IPAddr1 = _LAS1IPAddr[1];
                    else if (tempIndex == 2)
                        CurrentBeOnSystemModel.LAS1IPAddr2 = _LAS1IPAddr[2];
                    else if (tempIndex == 3)
                        CurrentBeOnSystemModel.LAS1IPAddr3 = _LAS1IPAddr[3];
                    tempIndex++;
                } while (tempIndex < 3);
                CurrentBeOnSystemModel.LAS1IPAddr3 = temPValue;
                RaisePropertyChanged("LAS1IPAddrTxt");
                // Re-validates because the LAS address can affect the error state the trunk
                // systems hold for this system.
                Validatep25Trunk(false);
            }
        }

        #region LAS1IPAddr0 - 3

        /// <summary>
        /// Property of the LAS1IPAddr0
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string LAS1IPAddr0
        {
            // Refreshes the shared array slot from the model, so LAS1IPAddrHasErrors sees the
            // stored octet after a read.
            get
            {
                _LAS1IPAddr[0] = CurrentBeOnSystemModel.LAS1IPAddr0;
                return _LAS1IPAddr[0];
            }
            set
            {
                // An empty octet is stored as "0".
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _LAS1IPAddr[0] = value;
                CurrentBeOnSystemModel.LAS1IPAddr0 = value;
                // Re-evaluates the range check because this octet may have moved in or out of
                // 0-255.
                RaisePropertyChanged("LAS1IPAddrHasErrors");
                NotifyOfPropertyChange("LAS1IPAddrTxt");
                // Outside import the four cached octets are joined and sent through LAS1IPAddrTxt,
                // which splits them into the model again; during import LAS1IPAddrTxt is what
                // called this setter, so the check prevents a loop back into it.
                if (ImportViewModel.ImportInitiated == false)
                    LAS1IPAddrTxt = _LAS1IPAddr[0] + "." + _LAS1IPAddr[1] + "." + _LAS1IPAddr[2] + "." + _LAS1IPAddr[3];
            }
        }

        /// <summary>
        /// Property of the LAS1IPAddr1
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string LAS1IPAddr1
        {
            // Same pattern as LAS1IPAddr0 for the second octet.
            get
            {
                _LAS1IPAddr[1] = CurrentBeOnSystemModel.LAS1IPAddr1;
                return _LAS1IPAddr[1];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _LAS1IPAddr[1] = value;
                CurrentBeOnSystemModel.LAS1IPAddr1 = value;
                RaisePropertyChanged("LAS1IPAddrHasErrors");
                NotifyOfPropertyChange("LAS1IPAddrTxt");
                if (ImportViewModel.ImportInitiated == false)
                    LAS1IPAddrTxt = _LAS1IPAddr[0] + "." + _LAS1IPAddr[1] + "." + _LAS1IPAddr[2] + "." + _LAS1IPAddr[3];

            }
        }

        /// <summary>
        /// Property of the LAS1IPAddr2
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string LAS1IPAddr2
        {
            // Same pattern as LAS1IPAddr0 for the third octet.
            get
            {
                _LAS1IPAddr[2] = CurrentBeOnSystemModel.LAS1IPAddr2;
                return _LAS1IPAddr[2];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _LAS1IPAddr[2] = value;
                CurrentBeOnSystemModel.LAS1IPAddr2 = value;
                RaisePropertyChanged("LAS1IPAddrHasErrors");
                NotifyOfPropertyChange("LAS1IPAddrTxt");
                if (ImportViewModel.ImportInitiated == false)
                    LAS1IPAddrTxt = _LAS1IPAddr[0] + "." + _LAS1IPAddr[1] + "." + _LAS1IPAddr[2] + "." + _LAS1IPAddr[3];

            }
        }

        /// <summary>
        /// Property of the LAS1IPAddr3
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string LAS1IPAddr3
        {
            // Same pattern as LAS1IPAddr0 for the fourth octet.
            get
            {
                _LAS1IPAddr[3] = CurrentBeOnSystemModel.LAS1IPAddr3;
                return _LAS1IPAddr[3];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _LAS1IPAddr[3] = value;
                CurrentBeOnSystemModel.LAS1IPAddr3 = value;
                RaisePropertyChanged("LAS1IPAddrHasErrors");
                NotifyOfPropertyChange("LAS1IPAddrTxt");
                if (ImportViewModel.ImportInitiated == false)
                    LAS1IPAddrTxt = _LAS1IPAddr[0] + "." + _LAS1IPAddr[1] + "." + _LAS1IPAddr[2] + "." + _LAS1IPAddr[3];

            }
        }

        #endregion

        /// <summary>
        /// Property of LAS2IPAddrTxt
        /// </summary>
        [System.ComponentModel.DefaultValue("0.0.0.0")]
        public string LAS2IPAddrTxt
        {
            get
            {
                return CurrentBeOnSystemModel.LAS2IPAddr0 + "." + CurrentBeOnSystemModel.LAS2IPAddr1 + "." + CurrentBeOnSystemModel.LAS2IPAddr2 + "." + CurrentBeOnSystemModel.LAS2IPAddr3;
            }
            set
            {
                RemoveDataError("LAS2IPAddrTxt");

                _LAS2IPAdd = value;
                // Mirrors the LAS1IPAddrTxt import path: each imported octet also passes through
                // its octet setter.
                if (ImportViewModel.ImportInitiated == true)
                {
                    string IPAdd = value;
                    int index = 0;
                    // Splits three octets at the dots and keeps the remainder as the fourth; the
                    // text must contain at least three dots.
                    do
                    {
                        int dotIndex = IPAdd.IndexOf(".");
                        _LAS2IPAddr[index] = IPAdd.Substring(0, dotIndex);
                        IPAdd = IPAdd.Substring(dotIndex + 1, IPAdd.Length - dotIndex - 1);
                        if (index == 0)
                            LAS2IPAddr0 = _LAS2IPAddr[0];
                        else if (index == 1)
                            LAS2IPAddr1 = _LAS2IPAddr[1];
                        else if (index == 2)
                            LAS2IPAddr2 = _LAS2IPAddr[2];
                        else if (index == 3)
                            LAS2IPAddr3 = _LAS2IPAddr[3];
                        index++;
                    } while (index < 3);
                    LAS2IPAddr3 = IPAdd;
                }
                // Writes the split octets into the model on every assignment, import or not.
                string temPValue = value;
                int tempIndex = 0;
                do
                {
                    int dotIndex = temPValue.IndexOf(".");
                    _LAS2IPAddr[tempIndex] = temPValue.Substring(0, dotIndex);
                    temPValue = temPValue.Substring(dotIndex + 1, temPValue.Length - dotIndex - 1);
                    if (tempIndex == 0)
                        CurrentBeOnSystemModel.LAS2IPAddr0 = _LAS2IPAddr[0];
                    else if (tempIndex == 1)
                        CurrentBeOnSystemModel.LAS2IPAddr1 = _LAS2IPAddr[1];
                    else if (tempIndex == 2)
                        CurrentBeOnSystemModel.LAS2IPAddr2 = _LAS2IPAddr[2];
                    else if (tempIndex == 3)
                        CurrentBeOnSystemModel.LAS2IPAddr3 = _LAS2IPAddr[3];
                    tempIndex++;
                } while (tempIndex < 3);
                CurrentBeOnSystemModel.LAS2IPAddr3 = temPValue;
                RaisePropertyChanged("LAS2IPAddrTxt");
                Validatep25Trunk(false);
            }
        }
        #region LAS2IPAddr0 - 3

        /// <summary>
        /// Property of the LAS2IPAddr0
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string LAS2IPAddr0
        {
            // Refreshes slot 0 from the model before returning it, keeping LAS2IPAddrHasErrors in
            // step.
            get
            {
                _LAS2IPAddr[0] = CurrentBeOnSystemModel.LAS2IPAddr0;
                return _LAS2IPAddr[0];
            }
            set
            {
                // An empty octet becomes "0" before being stored in both the array and the model.
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _LAS2IPAddr[0] = value;
                CurrentBeOnSystemModel.LAS2IPAddr0 = value;
                RaisePropertyChanged("LAS2IPAddrHasErrors");
                NotifyOfPropertyChange("LAS2IPAddrTxt");
                // Outside import, rebuilds the dotted text from the cached octets and reassigns
                // LAS2IPAddrTxt so the model and its error entry are refreshed together.
                if (ImportViewModel.ImportInitiated == false)
                    LAS2IPAddrTxt = _LAS2IPAddr[0] + "." + _LAS2IPAddr[1] + "." + _LAS2IPAddr[2] + "." + _LAS2IPAddr[3];

            }
        }

        /// <summary>
        /// Property of the LAS2IPAddr1
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string LAS2IPAddr1
        {
            // Same pattern as LAS2IPAddr0 for the second octet.
            get
            {
                _LAS2IPAddr[1] = CurrentBeOnSystemModel.LAS2IPAddr1;
                return _LAS2IPAddr[1];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _LAS2IPAddr[1] = value;
                CurrentBeOnSystemModel.LAS2IPAddr1 = value;
                RaisePropertyChanged("LAS2IPAddrHasErrors");
                NotifyOfPropertyChange("LAS2IPAddrTxt");
                if (ImportViewModel.ImportInitiated == false)
                    LAS2IPAddrTxt = _LAS2IPAddr[0] + "." + _LAS2IPAddr[1] + "." + _LAS2IPAddr[2] + "." + _LAS2IPAddr[3];

            }
        }

        /// <summary>
        /// Property of the LAS2IPAddr2
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string LAS2IPAddr2
        {
            // Same pattern as LAS2IPAddr0 for the third octet.
            get
            {
                _LAS2IPAddr[2] = CurrentBeOnSystemModel.LAS2IPAddr2;
                return _LAS2IPAddr[2];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _LAS2IPAddr[2] = value;
                CurrentBeOnSystemModel.LAS2IPAddr2 = value;
                RaisePropertyChanged("LAS2IPAddrHasErrors");
                NotifyOfPropertyChange("LAS2IPAddrTxt");
                if (ImportViewModel.ImportInitiated == false)
                    LAS2IPAddrTxt = _LAS2IPAddr[0] + "." + _LAS2IPAddr[1] + "." + _LAS2IPAddr[2] + "." + _LAS2IPAddr[3];

            }
        }
        /// <summary>
        /// Property of the LAS2IPAddr3
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string LAS2IPAddr3
        {
            // Same pattern as LAS2IPAddr0 for the fourth octet.
            get
            {
                _LAS2IPAddr[3] = CurrentBeOnSystemModel.LAS2IPAddr3;
                return _LAS2IPAddr[3];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _LAS2IPAddr[3] = value;
                CurrentBeOnSystemModel.LAS2IPAddr3 = value;
                RaisePropertyChanged("LAS2IPAddrHasErrors");
                NotifyOfPropertyChange("LAS2IPAddrTxt");
                if (ImportViewModel.ImportInitiated == false)
                    LAS2IPAddrTxt = _LAS2IPAddr[0] + "." + _LAS2IPAddr[1] + "." + _LAS2IPAddr[2] + "." + _LAS2IPAddr[3];

            }
        }
        /// <summary>
        /// Property to indicate whether there is error in LAS1IPAddr fields
        /// </summary>
        public bool LAS1IPAddrHasErrors
        {
            // Reads the cached octets, not the model, so it reflects the last get or set of each
            // octet; empty slots are skipped.
            get
            {
                bool result;

                result = false;
                int index = 0;
                do
                {
                    if (!string.IsNullOrEmpty(_LAS1IPAddr[index]))
                    {
                        // Any octet outside 0-255 marks an error, e.g. "256" or "-1"; a
                        // non-numeric octet makes Convert.ToInt32 throw instead of reporting true.
                        int value = Convert.ToInt32(_LAS1IPAddr[index]);
                        if (value < 0 || value > 255)
                        {
                            result = true;
                        }
                    }
                    index++;
                } while (index <= 3);
                return result;
            }
        }

        /// <summary>
        /// Property to indicate whether there is error in LAS2IPAddr fields
        /// </summary>
        public bool LAS2IPAddrHasErrors
        {
            // Same check as LAS1IPAddrHasErrors over the second address's cached octets.
            get
            {
                bool result;

                result = false;
                int index = 0;
                do
                {
                    if (!string.IsNullOrEmpty(_LAS2IPAddr[index]))
                    {
                        int value = Convert.ToInt32(_LAS2IPAddr[index]);
                        if (value < 0 || value > 255)
                        {
                            result = true;
                        }
                    }
                    index++;
                } while (index <= 3);
                return result;
            }
        }
        #endregion

        #endregion

        #region Home ID Unit

        /// <summary>
        /// Property of HomeIdUnitID
        /// </summary>
        [System.ComponentModel.DefaultValue("1")]
        public string HomeIdUnitID
        {
            // Re-read from the model on each get, which also refreshes _HomeIdUnitID for
            // HomeIdP25Wan.
            get
            {
                _HomeIdUnitID = CurrentBeOnSystemModel.HomeIdUnitID;
                return _HomeIdUnitID;
            }
            set
            {
                // Stored unchanged, then announced and re-validated through
                // ValidateBeOnHomeIdUnitID.
                CurrentBeOnSystemModel.HomeIdUnitID = value;
                ValidateBeOnHomeIdUnitID(value);
            }
        }

        #endregion

        #region Validate P25Wan and TrunkSystem

        /// <summary>
        /// Keeps the trunk systems' record of this system's error state current: unless validate is
        /// true, each trunk system whose recorded error differs from HasDataError() is told to
        /// republish; the trunk selection and name are announced in every case.
        /// </summary>
        public void Validatep25Trunk(bool validate)
        {
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                // Needs an open personality with a systems view that has at least one trunk
                // system; otherwise only the notifications at the end run.
                if (PersonalityDistributor._currentPersViewModel.sytemsMainView != null && PersonalityDistributor._currentPersViewModel.sytemsMainView.P25TrunkSystemsList != null && PersonalityDistributor._currentPersViewModel.sytemsMainView.P25TrunkSystemsList.Count > 0)
                {
                    // Callers pass true when a trunk system itself asked for validation through
                    // PublishBeonError.
                    if (!validate)  //calling only for non-validate mode
                    {
                        for (int i = 0; i < PersonalityDistributor._currentPersViewModel.sytemsMainView.P25TrunkSystemsList.Count; i++)
                        {
                            object tempSys = PersonalityDistributor._currentPersViewModel.sytemsMainView.P25TrunkSystemsList[i];
                            //Inspect for data validation error before invoking PublishP25TrnkError. The following condition guard against needless invocation thereby
                            //improving performance.
                            if ((bool)tempSys.GetType().GetMethod("HaveFieldDataError").Invoke(tempSys, new object[] { "SelectedBeOnSystem" }) != HasDataError())
                            {
                                // Passes this system so the trunk system can refresh its error
                                // entry for it.
                                tempSys.GetType().GetMethod("PublishP25TrnkError").Invoke(tempSys, new object[] { this });
                            }
                        }
                    }
                }
            }

            NotifyOfPropertyChange("SelectedTrunkSystem");
            NotifyOfPropertyChange("SelectedTrunkSystemName");
        }

        /// <summary>
        /// Notifies the change of the Home ID P25Wan
        /// </summary>
        /// <param name="value">P25NetworkViewModel</param>
        private void ValidateHomeIdP25Wan(P25NetworkViewModel value)
        {
            // Only the bindings are refreshed; no model value is written for the Home ID WAN.
            NotifyOfPropertyChange("HomeIdP25WanName");
            NotifyOfPropertyChange("HomeIdP25Wan");
        }

        #endregion

        #region Validate HomeIdUnitID
        private void ValidateHomeIdUnitID(string value)
        {
            AACUtility _aacUtility = AACUtility.Instance;
        }

        private void ValidateBeOnHomeIdUnitID(string value)
        {
            // Raises the Home ID change, then re-runs trunk validation since the unit ID can
            // affect this system's errors.
            RaisePropertyChanged("HomeIdUnitID");

            Validatep25Trunk(false);
        }

        #endregion

        #region CollectionChange Events
        /// <summary>
        /// Drops the WAN selection when the selected WAN's name no longer appears in the
        /// personality's P25 WAN list; does nothing without a personality or a selected WAN.
        /// </summary>
        private void P25NetworksCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (CurrentPersonalityModel != null && P25WanData != null)
            {
                bool isThere = false;
                // A missing list grid skips the search and falls through to clearing the
                // selection.
                P25WanListGridModel p25WanListGrid = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);

                if (p25WanListGrid != null)
                {
                    foreach (P25NetworksModel sysList in p25WanListGrid.ListCollection)
                    {
                        foreach (P25NetworkModel sys in sysList.ListItem)
                        {
                            // Names are compared case-insensitively, so a selected "wan1" still
                            // matches a listed "WAN1".
                            isThere |= P25WanData.Name.ToUpper() == sys.Name.ToUpper();
                        }
                    }

                    if (isThere)
                        return;
                }
                // Goes through the P25WanData setter, which also re-evaluates AAC and
                // re-validates.
                P25WanData = null;         
            }
        }


        #endregion

        #region LockAACControls

        /// <summary>
        /// Only the WAN selector's editability follows this flag; true unlocks it, false locks it.
        /// </summary>
        private void LockAACControls(bool lockControl)
        {
            IsP25WANEditable = lockControl;
        }

        #endregion

        #region OnAACLicensesChanged

        /// <summary>
        /// RefreshAAC and the members it reaches read the static current personality, so that
        /// static is pointed at this system's own personality for the call and restored afterwards.
        /// </summary>
        private void AACLicensesChanged(object sender, EventArgs e)
        {
            PersonalityViewModel temp = PersonalityDistributor._currentPersViewModel;
            PersonalityDistributor._currentPersViewModel = ((this._eventAggregator as RPMEventAggregator).CurrentPersonalityViewModel as PersonalityViewModel);
            RefreshAAC();
            PersonalityDistributor._currentPersViewModel = temp;
        }

        #endregion

        #region ICallSetCollection Events

        /// <summary>
        /// When the selected call set is removed from IndividualCallSets, the view-model selection
        /// is cleared.
        /// </summary>
        private void ICallSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_baseSetsViewModel.IndividualCallSets.Contains(_iCallSet))
                ICallSet = null;
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Helper function to initialize the LAS IpAddr array
        /// </summary>
        private void SetInitControlValues()
        {
            // Four slots per address, one per octet, matching the 0-3 indexing used throughout.
            _LAS1IPAddr = new string[4];

            _LAS2IPAddr = new string[4];

            _TrnkSystem = new ObservableCollection<object>();
        }

        /// <summary>
        /// Helper function to find the P25 trunk system view model that wraps the given model
        /// </summary>
        private object FindTrunkSystemViewModel(P25TrunkSystemModel model)
        {
            // Returns null when any link from the current personality to its trunk list is
            // missing, or for a null model.
            if (model == null || PersonalityDistributor._currentPersViewModel == null || PersonalityDistributor._currentPersViewModel.sytemsMainView == null || PersonalityDistributor._currentPersViewModel.sytemsMainView.P25TrunkSystemsList == null)
                return null;
            // Matches by model reference, so the returned view model is the one wrapping exactly
            // this model instance.
            return PersonalityDistributor._currentPersViewModel.sytemsMainView.P25TrunkSystemsList.OfType<P25TrunkSystem>().FirstOrDefault(s => s.CurrentP25TrunkSystemModel == model);
        }

        #endregion
        #region ErrorCount notifier
        private void ErrCountChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region InitRegxStrings

        /// <summary>
        /// Helper function to Initialize regular expressions strings
        /// </summary>
        private void InitRegxStrings()
        {
            // These lookups must run before SetDefaultValues, which uses the LTE and Wi-Fi
            // strings.
            _ipaddValidString = Translator.Translate.Translate("AddressValidRange").ToString();
            _udpPortRangeString = Translator.Translate.Translate("RadioTextUDP").ToString();            
            _p25WanErrMsg = Translator.Translate.Translate("P25WANSysErr").ToString();
            _p25WanErrDataMsg = Translator.Translate.Translate("P25WANSysdataErr").ToString();
            _homeUnitIdErrMsg = Translator.Translate.Translate("BeOnHomeUnitIdValidRangeErr").ToString();            
            _trunkSystemsErrMsg = Translator.Translate.Translate("TrunkSystemsDataErrMsg").ToString();
            _P25TrunkSysEnhanceCCErrMsg = Translator.Translate.Translate("BeonP25TrunkSysEnhanceCCSelectErrMsg").ToString();
            _passwdErrMsg = Translator.Translate.Translate("BeOnPasswdErr").ToString();
            _indivCallSetErrMsg = Translator.Translate.Translate("IndiCallSetMsg").ToString();
            _indivCallSetDataErrMsg = Translator.Translate.Translate("IndiCallSetDataMsg").ToString();
            _networkSelLTEString = Translator.Translate.Translate("BeOnLTE").ToString();
            _networkSelWiFiString = Translator.Translate.Translate("BeOnWiFi").ToString();
        }

        #endregion

        #region SetIpAddr

        public void SetLAS1IpAddr()
        {
            int index = 0;
            do
            {
                Convert.ToDouble(Translator.Translate.ConvertvaluetolocalCulture(_LAS1IPAddr[index]));
                index++;
            } while (index < 4);
        }

        public void SetLAS2IpAddr()
        {
            int index = 0;
            do
            {
                Convert.ToDouble(Translator.Translate.ConvertvaluetolocalCulture(_LAS2IPAddr[index]));
                index++;
            } while (index < 4);
        }
        #endregion

        #region Event Registration

        /// <summary>
        /// Helper function to Register Events
        /// </summary>
        private void RegisterEvents()
        {
            IsErrorCountChanged += new EventHandler(ErrCountChanged);
            AACUtility.Instance.LicensesChanged += new EventHandler(AACLicensesChanged);
            if (_baseSetsViewModel != null)
            {
                _baseSetsViewModel.IndividualCallSets.CollectionChanged += new NotifyCollectionChangedEventHandler(ICallSetsCollection_Changed);
            }

        }



        /// <summary>
        /// Helper function to DeRegister Events
        /// </summary>
        private void DeRegisterEvents()
        {
            IsErrorCountChanged -= ErrCountChanged;
            if (_baseSetsViewModel != null)
            {
                _baseSetsViewModel.IndividualCallSets.CollectionChanged -= ICallSetsCollection_Changed;
            }
            //Eventaggregator should be the last one to Unsubscribe since other events are pointing to eventaggregator;
            _eventAggregator.Unsubscribe(this);
        }

        #endregion

        #region Default Error Fields

        /// <summary>
        /// Helper function to set the default error panel fields
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "BeOn System";
            _errorPanelFields.Name = Name;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.ESKSecuredError = IsHidden;
        }

        #endregion

        #region Default Values

        /// <summary>
        /// Helper function to set Default values
        /// </summary>
        public void SetDefaultValues()
        {
            // Clears the cached frequency error text and tells the view.
            _maxsecError = "";
            NotifyOfPropertyChange("MaxSecError");

            // Network choices are the translated LTE and Wi-Fi labels, in that order.
            this._networkSelection = new ObservableCollection<string>();
            _networkSelection.Add(_networkSelLTEString);
            _networkSelection.Add(_networkSelWiFiString);

            // The blank first entry lets the distance picker show no selection.
            MileFeetCollection = new ObservableCollection<string>();
            MileFeetCollection.Add("");
            MileFeetCollection.Add("125" + "  " + "feet");
            MileFeetCollection.Add("250" + "  " + "feet");
            MileFeetCollection.Add("500" + "  " + "feet");
            MileFeetCollection.Add("0.25" + "  " + "mile");
            MileFeetCollection.Add("0.5" + "  " + "mile");
            MileFeetCollection.Add("1" + "  " + "mile");
            MileFeetCollection.Add("2" + "  " + "miles");
            MileFeetCollection.Add("4" + "  " + "miles");
            MileFeetCollection.Add("6" + "  " + "miles");
            // All interval and frequency inputs start enabled; the minute setters disable the
            // seconds input once minutes reach 60.
            IsEnableTimeInterval = true;
            IsEnableSecFrequency = true;
            IsEnableFrequency = true;
            // Only the backing fields are set, not the model, and the getters replace them with
            // model values on the next read.
            this._minuteMaxTimeInterval = "0";
            this._secondMinTimeInterval = "30";
            this._minuteFrequency = "0";
            this._secondFrequency = "0";
            
            // Replaces the list created in SetInitControlValues with a new empty one.
            _TrnkSystem = new ObservableCollection<object>();
           
        }
        #endregion

        #region Update DataError Dictionary

        /// <summary>
        /// Helper function to Update Data Error Dictionary
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            // Adds this system's property groups after the base entries.
            base.UpdateDataErrorDictionary();

            // Groups the trunk-system selection with its model and name properties under one key.
            _dataErrors["SelectedTrunkSystem"] = new List<string>();
            _dataErrors["SelectedTrunkSystem"].Add("SelectedTrunkSystemData");
            _dataErrors["SelectedTrunkSystem"].Add("SelectedTrunkSystemName");

            // Groups the WAN selection with its model and name properties.
            _dataErrors["P25Wan"] = new List<string>();
            _dataErrors["P25Wan"].Add("P25WanData");
            _dataErrors["P25Wan"].Add("P25WanName");

            // Groups the call set selection with its model and name properties.
            _dataErrors["ICallSet"] = new List<string>();
            _dataErrors["ICallSet"].Add("ICallSetData");
            _dataErrors["ICallSet"].Add("IndividualCallSetName");

            
            // Each interval or frequency part is grouped with its combined grid text, e.g.
            // MinuteMaxTimeInterval with GridTimeInterval.
            _dataErrors["MinuteMaxTimeInterval"] = new List<string>();
            _dataErrors["MinuteMaxTimeInterval"].Add("MinuteMaxTimeInterval");
            _dataErrors["MinuteMaxTimeInterval"].Add("GridTimeInterval");

            _dataErrors["SecondMinTimeInterval"] = new List<string>();
            _dataErrors["SecondMinTimeInterval"].Add("SecondMinTimeInterval");
            _dataErrors["SecondMinTimeInterval"].Add("GridTimeInterval");

            _dataErrors["MinuteFrequency"] = new List<string>();
            _dataErrors["MinuteFrequency"].Add("MinuteFrequency");
            _dataErrors["MinuteFrequency"].Add("GridMaximumFrequency");

            _dataErrors["SecondFrequency"] = new List<string>();
            _dataErrors["SecondFrequency"].Add("SecondFrequency");
            _dataErrors["SecondFrequency"].Add("GridMaximumFrequency");

            // Each LAS octet is grouped with the dotted text it belongs to, e.g. LAS1IPAddr0 with
            // LAS1IPAddrTxt.
            _dataErrors["LAS1IPAddr0"] = new List<string>();
            _dataErrors["LAS1IPAddr0"].Add("LAS1IPAddrTxt");
            _dataErrors["LAS1IPAddr0"].Add("LAS1IPAddr0");

            _dataErrors["LAS1IPAddr1"] = new List<string>();
            _dataErrors["LAS1IPAddr1"].Add("LAS1IPAddrTxt");
            _dataErrors["LAS1IPAddr1"].Add("LAS1IPAddr1");

            _dataErrors["LAS1IPAddr2"] = new List<string>();
            _dataErrors["LAS1IPAddr2"].Add("LAS1IPAddrTxt");
            _dataErrors["LAS1IPAddr2"].Add("LAS1IPAddr2");

            _dataErrors["LAS1IPAddr3"] = new List<string>();
            _dataErrors["LAS1IPAddr3"].Add("LAS1IPAddrTxt");
            _dataErrors["LAS1IPAddr3"].Add("LAS1IPAddr3");

            _dataErrors["LAS2IPAddr0"] = new List<string>();
            _dataErrors["LAS2IPAddr0"].Add("LAS2IPAddrTxt");
            _dataErrors["LAS2IPAddr0"].Add("LAS2IPAddr0");

            _dataErrors["LAS2IPAddr1"] = new List<string>();
            _dataErrors["LAS2IPAddr1"].Add("LAS2IPAddrTxt");
            _dataErrors["LAS2IPAddr1"].Add("LAS2IPAddr1");

            _dataErrors["LAS2IPAddr2"] = new List<string>();
            _dataErrors["LAS2IPAddr2"].Add("LAS2IPAddrTxt");
            _dataErrors["LAS2IPAddr2"].Add("LAS2IPAddr2");

            _dataErrors["LAS2IPAddr3"] = new List<string>();
            _dataErrors["LAS2IPAddr3"].Add("LAS2IPAddrTxt");
            _dataErrors["LAS2IPAddr3"].Add("LAS2IPAddr3");
        }
        #endregion

        #region Temp Validations

        /// <summary>
        /// Refreshes the frequency fields and their message, then re-runs trunk validation.
        /// </summary>
        private void ValidationForMinuteFrequency()
        {
            NotifyOfPropertyChange("MaxSecError");
            NotifyOfPropertyChange("MinuteFrequency");
            NotifyOfPropertyChange("SecondFrequency");
            Validatep25Trunk(false);
        }

        /// <summary>
        /// Same refresh as ValidationForMinuteFrequency.
        /// </summary>
        private void ValidationForSecondFrequency()
        {
            NotifyOfPropertyChange("MaxSecError");
            NotifyOfPropertyChange("MinuteFrequency");
            NotifyOfPropertyChange("SecondFrequency");
            Validatep25Trunk(false);
        }
        #endregion

        #region Settings Mode Properties

        /// <summary>
        /// Exposes the base sets view model whose IndividualCallSets the call set handling watches.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public BaseSetsViewModel Baseset
        {
            get
            {
                return _baseSetsViewModel;
            }
            set
            {
                _baseSetsViewModel = value;

            }
        }

        #region Administrator

        #region IsEditable

        /// <summary>
        /// Whole-system editability, set by RefreshAAC.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }
            set
            {
                _isEditable = value;
                NotifyOfPropertyChange("IsEditable");
            }
        }
        #endregion

        #region IsHomeUnitIDEditable

        /// <summary>
        /// Setting the flag reassigns HomeIdUnitID to itself so its notification and trunk
        /// validation run under the new editability.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public bool IsHomeUnitIDEditable
        {
            get
            {
                return _isHomeUnitIDEditable;
            }
            set
            {
                _isHomeUnitIDEditable = value;
                NotifyOfPropertyChange("IsHomeUnitIDEditable");
                HomeIdUnitID = HomeIdUnitID;
            }
        }

        #endregion

        #region IsP25WANEditable
        /// <summary>
        /// Editability of the WAN selector alone, set by LockAACControls and RefreshAAC.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public bool IsP25WANEditable
        {
            get
            {
                return _isP25WANEditable;
            }
            set
            {
                _isP25WANEditable = value;
                NotifyOfPropertyChange("IsP25WANEditable");
            }
        }

        #endregion

        #region P25WANCollection
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public ObservableCollection<P25NetworkViewModel> P25WANCollection
        {
            get
            {
                return _p25WANCollection;
            }
            set
            {
                _p25WANCollection = value;
                RaisePropertyChanged("P25WANCollection");
            }
        }

        #endregion

        #region Password

        /// <summary>
        /// Property of the Password
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string Password
        {
            // Passes straight through to the model; no validation happens here.
            get
            { 
                _passwd = CurrentBeOnSystemModel.Password;
                return _passwd;
            }
            set
            {
                CurrentBeOnSystemModel.Password = value;
                RaisePropertyChanged("Password");
            }
        }


        #endregion

        #region IndividualCallSetName

        /// <summary>
        /// Property of the IndividualCallSetName
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string IndividualCallSetName
        {
            // Taken from the model's call set; empty when none is linked.
            get
            {
                if (this.ICallSetData != null)
                {
                    return ((IndividualCallSetModel)this.ICallSetData).Name;
                }
                return "";
            }
            set
            {
                // Only import resolves a name: the first set with exactly that name becomes the
                // linked set, and no match leaves the link unchanged; outside import assignments
                // are ignored.
                if (ImportViewModel.ImportInitiated)
                {
                    foreach (IndividualCallSetModel iSetRef in CurrentPersonalityModel.GetSets<IndividualCallSetModel>())
                    {
                        if (iSetRef.Name == value)
                        {
                            this.ICallSetData = iSetRef;
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region IndividualCallSetScope

        /// <summary>
        /// Property of the IndividualCallSetScope
        /// </summary>
        public bool IndividualCallSetScope
        {
            // False when no call set is linked.
            get
            {
                if (this.ICallSetData != null)
                {
                    return ((IndividualCallSetModel)this.ICallSetData).Scope;
                }
                return false;
            }
        }

        #endregion

        #region ICallSet

        /// <summary>
        /// Property of the ICallSet
        /// </summary>
        public object ICallSet
        {
            // Returns the view-model selection as it stands; it is not derived from ICallSetData.
            get
            {
                if (_iCallSet != null)
                    return _iCallSet;
                return null;
            }
            set
            {
                _iCallSet = value;
                NotifyOfPropertyChange("ICallSet");
            }
        }

        #endregion

        #region ICallSetData

        /// <summary>
        /// List of the Individual Call Set models
        /// </summary>
        public ObservableCollection<IndividualCallSetModel> ICallSetDataList
        {
            // A new snapshot on every read; adding to it does not change the personality's sets.
            get
            {
                return new ObservableCollection<IndividualCallSetModel>(CurrentPersonalityModel.GetSets<IndividualCallSetModel>());
            }
        }

        /// <summary>
        /// Property of the ICallSetData
        /// </summary>
        public object ICallSetData
        {
            // Model-side link to the call set.
            get
            {
                if (CurrentBeOnSystemModel.ICallSet != null)
                    return CurrentBeOnSystemModel.ICallSet;
                return null;
            }
            set
            {
                // Null clears the link; a BaseSetViewModel is turned into its model through
                // BaseSetsViewModel.AddGlobalSet; any other value must already be an
                // IndividualCallSetModel or the cast throws.
                IndividualCallSetModel callSet = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                        callSet = (IndividualCallSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    else
                        callSet = (IndividualCallSetModel)value;
                }
                CurrentBeOnSystemModel.ICallSet = callSet;
                // Name and scope derive from the link, so both are announced.
                NotifyOfPropertyChange("IndividualCallSetName");
                NotifyOfPropertyChange("IndividualCallSetScope");
                // The notification path follows the base flag FireRaisePropertyChange.
                if (!FireRaisePropertyChange)
                    NotifyOfPropertyChange("ICallSet");
                else
                    RaisePropertyChanged("ICallSet");
                // Re-validates because the call set link can change this system's error state.
                Validatep25Trunk(false);
            }
        }

        #endregion

        #region NetworkSelection

        /// <summary>
        /// Property of the NetworkSelection
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public ObservableCollection<string> NetworkSelection
        {
            // Choice list for the network selection, built in SetDefaultValues.
            get
            {
                return _networkSelection;
            }
            set
            {
                _networkSelection = value;
                RaisePropertyChanged("NetworkSelection");
            }

        }

        #endregion

        #region SelectedNetworkSelection


        [System.ComponentModel.DefaultValue("")]
        public string SelectedNetworkSelection
        {
            // Read from the model each time.
            get
            {                
                _selectedNetworkSelection = CurrentBeOnSystemModel.SelectedNetworkSelection;
                return _selectedNetworkSelection;
            }
            set
            {
                if (_selectedNetworkSelection != null)
                {
                    _selectedNetworkSelection = value;
                }
                else
                {
                    _selectedNetworkSelection = value;
                }

                // The model receives the value unchanged; it is not checked against
                // NetworkSelection.
                CurrentBeOnSystemModel.SelectedNetworkSelection = value;
                
                RaisePropertyChanged("SelectedNetworkSelection");
            }
        }

        #endregion

        #endregion
        #region MaxSecError
        /// <summary>
        /// Shows the data error recorded for MinuteFrequency, with one translated message swapped
        /// for another; no error gives an empty string.
        /// </summary>
        public string MaxSecError
        {
            get
            {
                string err = string.Empty;
                err = GetFieldDataError("MinuteFrequency");
                if (err == Translator.Translate.Translate("GPSSetMinuteMaxTimeIntervalErrorMess").ToString())
                {
                    err = Translator.Translate.Translate("GPSSetTimeIntervalErrorMess").ToString();
                }
                
                return err;
            }
            set
            {
                _maxsecError = value;
                RaisePropertyChanged("MaxSecError");
            }
        }
        #endregion
        #region P25Wan
        /// <summary>
        /// Property of the Home ID P25Wan
        /// </summary>
        public P25NetworkViewModel HomeIdP25Wan
        {
            // Returns the cached Home ID WAN, or null.
            get
            {                
                P25NetworkViewModel p25Wan = _HomeIdP25Wan;
                if (p25Wan != null)
                    return _HomeIdP25Wan;
                return null;
            }
            set
            {
                _HomeIdP25Wan = value;                
                ValidateHomeIdP25Wan(value);

                // The unit ID check runs only with a cached unit ID and a WAN whose WACN and
                // system ID are both non-zero.
                if (!string.IsNullOrEmpty(_HomeIdUnitID))
                {

                    P25NetworkViewModel p25Wan = _HomeIdP25Wan;
                    if ((p25Wan != null) && (_HomeIdP25Wan.Wacn != "0") && (_HomeIdP25Wan.SystemId != "0"))
                    {
                        // WACN, system ID and unit ID are parsed as decimal integers; the ID must
                        // be invalid for that WAN and the field editable for the branch to
                        // continue.
                        if ((!AACUtility.Instance.IsUnitIDValid(Convert.ToUInt32(_HomeIdP25Wan.Wacn), Convert.ToUInt16(_HomeIdP25Wan.SystemId), Convert.ToUInt32(_HomeIdUnitID))) && (this.IsHomeUnitIDEditable == true))
                        {
                            // Skipped while a personality is being opened.
                            if (PersonalityDistributor._currentPersViewModel.OpenInProgress == false)
                            {
                                string TempUnitID;
                                uint MinUnitID;
                                MinUnitID = AACUtility.Instance.GetMinUnitID(Convert.ToUInt32(_HomeIdP25Wan.Wacn), Convert.ToUInt16(_HomeIdP25Wan.SystemId));
                                TempUnitID = MinUnitID.ToString();
                                ValidateHomeIdUnitID(TempUnitID);
                            }

                        }
                    }                   

                }
                // Raised after the checks so bindings see the final state.
                RaisePropertyChanged("HomeIdP25Wan");

            }
        }

        #endregion
        #region Enable Second Frequency

        /// <summary>
        /// Property for the Second Frequency to be enabled
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool IsEnableSecFrequency
        {
            // Disabled by the MinuteFrequency setter when minutes are 60 or more.
            get
            {
                return _isEnableSecFrequency;
            }
            set
            {
                _isEnableSecFrequency = value;
                NotifyOfPropertyChange("IsEnableSecFrequency");
            }
        }

        #endregion

        #region ShowMandownToolTip

        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public string ShowMandownToolTip
        {
            get
            {
                // The tooltip text comes from the business rules only when UnSupportedRadioType is
                // false; otherwise it is empty.
                if (UnSupportedRadioType == false)
                {
                   return bRule.XLPortableRadioTooltip();
                }
                return "";
            }
        }
        #endregion

        #region EnableMandown

        /// <summary>
        /// Read from and written to the model; Handle(MandownStatusEventAggregator) writes the same
        /// model field without raising this change.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool EnableMandown
        {
            get
            {                
                _enableMandown = CurrentBeOnSystemModel.EnableMandown;
                return _enableMandown;
            }
            set
            {
                _enableMandown = value;

                CurrentBeOnSystemModel.EnableMandown = value;
                
                RaisePropertyChanged("EnableMandown");                
            }
        }

        #endregion

        #region ShowAPLSPToolTip

        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public string ShowAPLSPToolTip
        {
            get
            {
                // When APLSP is not available, two translated lines are joined by a newline;
                // otherwise no tooltip.
                if (IsAPLSPEnable == false)
                {
                    return (((Translator.Translate.Translate("Enfor")).ToString()) + "\n" + (((Translator.Translate.Translate("ID_Only_XL_Radio")).ToString())));
                }
                return "";
            }
        }
        #endregion
        #region EnableAPLSP

        [System.ComponentModel.DefaultValue(false)]
        public bool EnableAPLSP
        {
            // Pass-through to the model.
            get
            {
                return CurrentBeOnSystemModel.EnableAPLSP;
            }
            set
            {
                CurrentBeOnSystemModel.EnableAPLSP = value;

                RaisePropertyChanged("EnableAPLSP");
            }
        }

        #endregion

        #region UnSupportedRadioType
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public bool UnSupportedRadioType
        {
            get
            {
                // True when CommonFunctionalities.IsXLPortable accepts the active radio ID of the
                // model's personality synopsis.
                return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }
        #endregion

        #region IsMandownOptEnable
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public bool IsMandownOptEnable
        {
            get
            {
                // True only when mandown options exist in the options list and are marked Global.
                if (CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.ProgOptMandownViewModel) == true && (CurrentPersonalityModel.OptionsList[ViewModelEnum.ProgOptMandownViewModel] as MandownOptionsModel).Global == true)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region IsAPLSPEnable
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public bool IsAPLSPEnable
        {
            get
            {
                // True when CommonFunctionalities.IsXLType accepts the active radio ID of the
                // model's personality.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region IsRadioTypeSupported
        public override bool IsRadioTypeSupported()
        {
            // Uses the current personality view model's synopsis instead of this model's
            // personality, so it follows whichever personality is current.
            return CommonFunctionalities.IsXLType(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID);
        }

        #endregion
        #region MileFeetCollections
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public ObservableCollection<string> MileFeetCollection
        {
            // Choice list for the distance picker.
            get { return _mileFeetCollection; }
            set
            {
                _mileFeetCollection = value;
                NotifyOfPropertyChange("MileFeetCollection");
            }
        }

        #endregion

        #region SelectedMileFeet

        [System.ComponentModel.DefaultValue("1" + "  " + "mile")]
        public string SelectedMileFeet
        {
            get
            {
                // Read from the model each time; the setter stores the text unchanged.
                _selectedmileFeet = CurrentBeOnSystemModel.SelectedMileFeet;
                return _selectedmileFeet;
            }
            set
            {
                _selectedmileFeet = value;
                CurrentBeOnSystemModel.SelectedMileFeet = value;
                RaisePropertyChanged("SelectedMileFeet");
            }
        }
        #endregion

        #region MinuteFrequency

        /// <summary>
        /// Property of the MinuteFrequency
        /// </summary>
        [System.ComponentModel.DefaultValue("0" )]

        public string MinuteFrequency
        {
            // Read from the model each time.
            get
            {
                _minuteFrequency = CurrentBeOnSystemModel.MinuteFrequency;
                return _minuteFrequency;
            }
            set
            {
                string value1;
                int minute = 0;
                // This assignment only raises the change; the getter recomputes the flag from the
                // model's errors.
                this.HasFrequencyError = false;
                _minuteFrequency = value;                

                // Non-numeric or empty input parses to 0, and numeric input is re-formatted, e.g.
                // "abc" becomes "0" and "07" becomes "7".
                int.TryParse(value, out minute);
                int min = minute;
                value1 = min.ToString();
                _minuteFrequency = value1;

                CurrentBeOnSystemModel.MinuteFrequency = value1;

                int n1 = Convert.ToInt32(this.MinuteFrequency);
                int n2 = Convert.ToInt32(this.SecondFrequency);
                int n3 = Convert.ToInt32(this.MinuteMaxTimeInterval);
                int n4 = Convert.ToInt32(this.SecondMinTimeInterval);

                // At 60 or more minutes the seconds part is cleared and locked, e.g. "75" sets
                // SecondFrequency to "0" and disables it; below 60 it is enabled again.
                if (!string.IsNullOrEmpty(_minuteFrequency) && Convert.ToInt32(_minuteFrequency) >= 60)
                {
                    this.IsEnableSecFrequency = false;
                    // Goes through the SecondFrequency setter, so the model and its notifications
                    // are updated too.
                    this.SecondFrequency = "0";
                }
                else
                {
                    this.IsEnableSecFrequency = true;
                }
                if (_validationFlag)
                    NotifyOfPropertyChange("MinuteFrequency");
                else
                    RaisePropertyChanged("MinuteFrequency");
                
                NotifyOfPropertyChange("SecondFrequency");
                NotifyOfPropertyChange("MaxSecError");
                NotifyOfPropertyChange("HasFrequencyError");

                // During import the combined text is not announced, so the GridMaximumFrequency
                // setter that is parsing it is not disturbed.
                if (ImportViewModel.ImportInitiated == false)
                    NotifyOfPropertyChange("GridMaximumFrequency");
            }
        }

        #endregion

        #region SecondFrequency

        /// <summary>
        /// Property of the SecondFrequency
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string SecondFrequency
        {
            // Read from the model each time.
            get
            {                
                _secondFrequency = CurrentBeOnSystemModel.SecondFrequency;
                return  _secondFrequency;
            }
            set
            {
                int fre = 0;
                this.HasFrequencyError = false;
                _secondFrequency = value;
                
                // Non-numeric input parses to 0, e.g. "x" stores "0"; "09" stores "9".
                int.TryParse(value, out fre);
                int sec = fre;
                _secondFrequency = sec.ToString(); ;

                // An empty value re-enters this setter with "0", which stores and announces "0";
                // the outer call then stores "0" again.
                if (string.IsNullOrEmpty(value))
                {
                    this.SecondFrequency = "0";
                }

                CurrentBeOnSystemModel.SecondFrequency = _secondFrequency;

                // The notification path follows _validationFlag as in the other setters.
                if (_validationFlag)
                    NotifyOfPropertyChange("SecondFrequency");
                else
                    RaisePropertyChanged("SecondFrequency");
                
                NotifyOfPropertyChange("MinuteFrequency");
                NotifyOfPropertyChange("MaxSecError");
                NotifyOfPropertyChange("HasFrequencyError");

                // Not announced during import, for the same reason as in MinuteFrequency.
                if (ImportViewModel.ImportInitiated == false)
                    NotifyOfPropertyChange("GridMaximumFrequency");

            }
        }

        #endregion

        #region SecondMinTimeInterval

        /// <summary>
        /// Property of the SecondMinTimeInterval
        /// </summary>
        [System.ComponentModel.DefaultValue("30")]
        public string SecondMinTimeInterval
        {
            // Read from the model each time.
            get
            {
                
                _secondMinTimeInterval = CurrentBeOnSystemModel.SecondMinTimeInterval;
                return _secondMinTimeInterval;                
            }
            set
            {
                this.HasTimeIntervalError = false;
                int minute = 0;
                _secondMinTimeInterval = value;

                // Numeric input is re-formatted and non-numeric text becomes "0", e.g. "045"
                // becomes "45".
                int.TryParse(value, out minute);
                int min = minute;
                _secondMinTimeInterval = min.ToString();   

                // Empty input falls back to 30 seconds instead of 0, e.g. "" stores "30" while
                // "abc" stores "0".
                if (string.IsNullOrEmpty(value))
                {
                    _secondMinTimeInterval = "30";
                }

                CurrentBeOnSystemModel.SecondMinTimeInterval = _secondMinTimeInterval;

                if (_validationFlag)
                    NotifyOfPropertyChange("SecondMinTimeInterval");
                else
                    RaisePropertyChanged("SecondMinTimeInterval");
                
                NotifyOfPropertyChange("MinuteMaxTimeInterval");
                NotifyOfPropertyChange("HasTimeIntervalError");
                NotifyOfPropertyChange("HasFrequencyError");
                if (ImportViewModel.ImportInitiated == false)
                    NotifyOfPropertyChange("GridTimeInterval");

                // Re-validates because the interval can change this system's error state.
                Validatep25Trunk(false);
            }
        }

        #endregion

        #region MinuteMaxTimeInterval

        /// <summary>
        /// Property of the MinuteMaxTimeInterval
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string MinuteMaxTimeInterval
        {
            // Read from the model each time.
            get
            {
                _minuteMaxTimeInterval = CurrentBeOnSystemModel.MinuteMaxTimeInterval;
                return _minuteMaxTimeInterval;
            }
            set
            {
                this.HasTimeIntervalError = false;
                string value1;
                int minute = 0;
                _minuteMaxTimeInterval = value;

                // Non-numeric or empty input becomes "0".
                int.TryParse(value, out minute);
                int min = minute;
                value1 = min.ToString();
                _minuteMaxTimeInterval = value1;

                CurrentBeOnSystemModel.MinuteMaxTimeInterval = value1;

                // At 60 or more minutes the seconds input is disabled and the model's seconds set
                // to "0" directly, bypassing the SecondMinTimeInterval setter, e.g. "90" leaves
                // seconds at "0".
                if (!string.IsNullOrEmpty(_minuteMaxTimeInterval) && Convert.ToInt32(_minuteMaxTimeInterval) >= 60)
                {
                    IsEnableTimeInterval = false;
                    CurrentBeOnSystemModel.SecondMinTimeInterval = "0";
                    
                }
                else
                {
                    this.IsEnableTimeInterval = true;
                }
                
                if (_validationFlag)
                    NotifyOfPropertyChange("MinuteMaxTimeInterval");
                else
                    RaisePropertyChanged("MinuteMaxTimeInterval");
                
                // The seconds value may have been changed on the model directly, so it is
                // announced here.
                NotifyOfPropertyChange("SecondMinTimeInterval");

                if (_validationFlag)
                    NotifyOfPropertyChange("SecondFrequency");
                else
                    RaisePropertyChanged("SecondFrequency");
                RaisePropertyChanged("SecondFrequency");
                NotifyOfPropertyChange("MinuteFrequency");
                NotifyOfPropertyChange("MaxSecError");
                NotifyOfPropertyChange("HasTimeIntervalError");
                NotifyOfPropertyChange("HasFrequencyError");
                if (ImportViewModel.ImportInitiated == false)
                    NotifyOfPropertyChange("GridTimeInterval");

                // Re-validates after all notifications.
                Validatep25Trunk(false);
            }

        }

        #endregion

        #region GridTimeInterval

        /// <summary>
        /// Property to indicate whether to Sec Minute Time Interval and Max Minute Time Interval
        /// </summary>
        [System.ComponentModel.DefaultValue(" 0 min(s)   30 sec(s)  ")]
        public string GridTimeInterval
        {
            // Formats minutes then seconds, e.g. "2" and "30" give "2 min(s)  30 sec(s)"; an empty
            // part is shown as 0.
            get
            {
                string strSecondMin, strMinuteMax;
                if (!string.IsNullOrEmpty(this.SecondMinTimeInterval))
                {
                    strSecondMin = this.SecondMinTimeInterval + " " + "sec(s)";
                }
                else
                {
                    strSecondMin = "0" + " " + "sec(s) ";
                }

                if (!string.IsNullOrEmpty(this.MinuteMaxTimeInterval))
                {
                    strMinuteMax = this.MinuteMaxTimeInterval + " " + "min(s)  ";
                }
                else
                {
                    strMinuteMax = "0" + " " + "min(s)  ";
                }

                return strMinuteMax + strSecondMin;
            }
            set
            {
                // Only import parses the text; otherwise the assignment is ignored apart from the
                // notification.
                if (ImportViewModel.ImportInitiated == true)
                {
                    string[] str = new string[4];
                    string[] strarray;
                    // Splitting on 'm' relies on "min(s)" holding the only 'm': "2 min(s)  30
                    // sec(s)" gives "2 " and "in(s)  30 sec(s)"; text without an 'm' leaves one
                    // part and the second index throws.
                    strarray = value.Split('m');
                    // Minutes are set first, so a value of 60 or more zeroes the seconds before
                    // the imported seconds overwrite them on the next line.
                    this.MinuteMaxTimeInterval = Regex.Replace(strarray[0], "[A-Za-z ]", "");
                    // Strips letters, parentheses and spaces, so "in(s)  30 sec(s)" leaves "30".
                    this.SecondMinTimeInterval = Regex.Replace(strarray[1], "[A-Za-z() ]", "");
                }
                NotifyOfPropertyChange("GridTimeInterval");
            }

        }

        #endregion

        #region GridMaximumFrequency

        /// <summary>
        /// Property to indicate whether to Sec Minute Time Frequency and Max Minute Time Interval
        /// </summary>
        [System.ComponentModel.DefaultValue(" 0 min(s)   0 sec(s)  ")]
        public string GridMaximumFrequency
        {
            // Same format as GridTimeInterval, built from the frequency parts, e.g. "1" and "15"
            // give "1 min(s)  15 sec(s)".
            get
            {
                string strSecondFre, strMinuteFre;

                if (!string.IsNullOrEmpty(this.SecondFrequency))
                {
                    strSecondFre = this.SecondFrequency + " " + "sec(s)";
                }
                else
                {
                    strSecondFre = "0" + " " + "sec(s) ";
                }

                if (!string.IsNullOrEmpty(this.MinuteFrequency))
                {
                    strMinuteFre = this.MinuteFrequency + " " + "min(s)  ";
                }
                else
                {
                    strMinuteFre = "0" + " " + "min(s)  ";
                }

                return strMinuteFre + strSecondFre;

            }
            set
            {
                // Import-only parse in the same shape as GridTimeInterval; minutes go first, so
                // their 60-or-more rule runs before the imported seconds are applied.
                if (ImportViewModel.ImportInitiated == true)
                {
                    string[] str = new string[4];
                    string[] strarray;
                    strarray = value.Split('m');
                    this.MinuteFrequency = Regex.Replace(strarray[0], "[A-Za-z ]", "");
                    this.SecondFrequency = Regex.Replace(strarray[1], "[A-Za-z() ]", "");
                }
                NotifyOfPropertyChange("GridMaximumFrequency");
            }

        }

        #endregion

        #region Enable Time Interval

        /// <summary>
        /// Property for Time Interval
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool IsEnableTimeInterval
        {
            // Disabled by the MinuteMaxTimeInterval setter when minutes are 60 or more.
            get
            {
                return _isEnableTimeInterval;
            }
            set
            {
                _isEnableTimeInterval = value;
                NotifyOfPropertyChange("IsEnableTimeInterval");
            }
        }

        #endregion

        #region Enable Frequency

        /// <summary>
        /// Property for  Frequency
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool IsEnableFrequency
        {
            // Set to true by SetDefaultValues; no other code shown here changes it.
            get
            {
                return _isEnableFrequency;
            }
            set
            {
                _isEnableFrequency = value;
                NotifyOfPropertyChange("IsEnableFrequency");
            }
        }

        #endregion
        
        #region HasTimeIntervalError

        /// <summary>
        /// Property to "Has" Time Interval Error. 
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool HasTimeIntervalError
        {
            get
            {
                // Computed from the model's error entries for either interval part; the value
                // stored by the setter is not read back.
                if ((CurrentBeOnSystemModel.HasPropertyError("MinuteMaxTimeInterval") != null) || (CurrentBeOnSystemModel.HasPropertyError("SecondMinTimeInterval") != null))
                {
                    return true;
                }
                return false;
            }
            set
            {
                _hasTimeIntervalError = value;
                NotifyOfPropertyChange("HasTimeIntervalError");
            }
        }

        #endregion
        
        #region HasFrequencyError

        /// <summary>
        /// Property to "Has" Frequency Error. 
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool HasFrequencyError
        {
            get
            {
                // Computed from the model's error entries for either frequency part.
                if ((CurrentBeOnSystemModel.HasPropertyError("MinuteFrequency") != null) || (CurrentBeOnSystemModel.HasPropertyError("SecondFrequency") != null))
                {
                    return true;
                }
                return false;
            }
            set
            {
                _hasFrequencyError = value;
                NotifyOfPropertyChange("HasFrequencyError");
            }
        }
        #endregion
        #region P25TrunkSystemCollection
        [YamlSerializeAttribute(YamlSerializeMethod.Assign)]
        public string SelectedTrunkSystemName
        {
            // Prefers the linked model's name, then the name stored by the setter, e.g. an
            // imported name that matched no trunk system, then empty.
            get
            {
                if (this.SelectedTrunkSystemData != null)
                {
                    return SelectedTrunkSystemData.Name;
                }
                if (_selectedTrunkSystemName != null)
                {
                    return _selectedTrunkSystemName;
                }
                return string.Empty;
            }
            set
            {
                // The name is kept even when no trunk system matches.
                _selectedTrunkSystemName = value;
                if (string.IsNullOrEmpty(value) == false)
                {
                    // The first trunk system whose name matches exactly, case included, becomes
                    // the model link.
                    foreach (P25TrunkSystemModel sysRef in CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>())
                    {
                        if (sysRef.Name == value)
                        {
                            CurrentBeOnSystemModel.SelectedTrunkSystem = sysRef;
                            _selectedTrunkSystemName = value;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// List of the P25 Trunk System models
        /// </summary>
        public ObservableCollection<P25TrunkSystemModel> TrnkSystemDataList
        {
            get
            {
                // A new snapshot of the personality's trunk systems on every read.
                return new ObservableCollection<P25TrunkSystemModel>(CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>());
            }
        }

        /// <summary>
        /// Property of the SelectedTrunkSystemData
        /// </summary>
        public P25TrunkSystemModel SelectedTrunkSystemData
        {
            get
            {
                // Model-side trunk link; SelectedTrunkSystem holds the matching view model.
                return CurrentBeOnSystemModel.SelectedTrunkSystem;
            }
            set
            {
                // Clears the scratch list and finds the view model that wraps the new model,
                // keeping the two sides of the link in step; a model with no wrapper leaves the
                // view-model side null.
                if (_TrnkSystem != null)
                    _TrnkSystem.Clear();
                _SelectedTrunkSystem = FindTrunkSystemViewModel(value);
                CurrentBeOnSystemModel.SelectedTrunkSystem = value;

                Validatep25Trunk(false);
                if (_validationFlag)
                    NotifyOfPropertyChange("SelectedTrunkSystemData");
                else
                    RaisePropertyChanged("SelectedTrunkSystemData");

                // Outside import the stored name follows the link; a null link gives an empty
                // name.
                if (ImportViewModel.ImportInitiated == false)
                {
                    // The model link was just set to value, so a non-null link guarantees value is
                    // non-null here.
                    if (CurrentBeOnSystemModel.SelectedTrunkSystem != null)
                        SelectedTrunkSystemName = value.Name;
                    else
                        SelectedTrunkSystemName = "";
                }
                NotifyOfPropertyChange("SelectedTrunkSystemName");
            }
        }

        #endregion
        #region P25NetworkList
        /// <summary>
        /// Property of the P25WanName
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string P25WanName
        {
            // Shows the name only if the linked WAN is also in the model's WAN list; otherwise
            // empty.
            get
            {
                if (this.P25WanData != null && P25WanDataList.Contains(this.P25WanData))
                {
                    return this.P25WanData.Name;
                }

                return "";

            }
            set
            {
                // Only non-empty names during import are resolved, against the personality's
                // networks; no match leaves the WAN link unchanged.
                if (ImportViewModel.ImportInitiated == true && !(string.IsNullOrEmpty(value)))
                {
                    ObservableCollection<ChildDataElementModel> sets = CurrentPersonalityModel.GetNetworks();
                    if(sets != null)
                    {
                        foreach (ChildDataElementModel p25Wan in sets)
                        {
                            // Exact name match, case included, unlike the case-insensitive
                            // existence check in P25NetworksCollection_Changed.
                            if (p25Wan.Name == value)
                            {
                                this.P25WanData = p25Wan as P25NetworkModel;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Property of the P25Wan
        /// </summary>
        public P25NetworkViewModel P25Wan
        {
            // Returns the cached WAN view model, or null.
            get
            {                
                P25NetworkViewModel p25Wan = _p25Wan;
                if (p25Wan != null)               
                return _p25Wan;
                return null;
            }
            set
            {
                _p25Wan = value;

                // The model gets the view model's underlying network, or null when the selection
                // is cleared.
                CurrentBeOnSystemModel.P25Wan = value != null ? value.CurrentP25NetworkModel : null;

                // Permissions depend on the selected WAN, so they are recomputed before anything
                // is announced.
                RefreshAAC();

                if (_validationFlag)
                    NotifyOfPropertyChange("P25Wan");
                else
                    RaisePropertyChanged("P25Wan");
                NotifyOfPropertyChange("P25WanName");
                Validatep25Trunk(false);
            }
        }

        /// <summary>
        /// List of the P25Wan models
        /// </summary>
        public ObservableCollection<ChildDataElementModel> P25WanDataList
        {
            get
            {
                // The model's WAN list, used by P25WanName and P25WanData.
                return CurrentBeOnSystemModel.P25WanList;
            }
        }

        /// <summary>
        /// Property of the P25WanData
        /// </summary>
        public P25NetworkModel P25WanData
        {
            // When the model has a WAN, the list entry with the same name wins, so a list holding
            // a newer object for that WAN returns it; without a match the model's own reference is
            // returned.
            get
            {
                if (CurrentBeOnSystemModel.P25Wan != null)
                {
                    if (CurrentPersonalityModel != null && P25WanDataList != null)
                    {
                        foreach (ChildDataElementModel network in P25WanDataList)
                        {
                            // Name comparison is exact, including case.
                            if (network.Name == CurrentBeOnSystemModel.P25Wan.Name)
                                return network as P25NetworkModel;
                        }
                    }
                    return CurrentBeOnSystemModel.P25Wan;
                }
                return null;
            }
            set
            {
                // Writes the model link directly, then re-evaluates permissions and announces both
                // WAN properties before re-validating.
                CurrentBeOnSystemModel.P25Wan = value;
                RefreshAAC();
                RaisePropertyChanged("P25Wan");
                NotifyOfPropertyChange("P25WanName");
                NotifyOfPropertyChange("P25WanData");
                Validatep25Trunk(false);
            }
        }
        #endregion

        #region KeyStoreList

        [System.Yaml.Serialization.YamlSerializeAttribute(System.Yaml.Serialization.YamlSerializeMethod.Assign)]
        public ObservableCollection<ChildDataElementModel> KeystoreList
        {
            // Falls back to a new empty list when no personality is attached, so bindings always
            // receive a collection.
            get
            {
                ObservableCollection<ChildDataElementModel> data;

                if (CurrentPersonalityModel != null)
                {
                    data = CurrentPersonalityModel.Keystore.KeystoreList;
                }
                else
                {
                    data = new ObservableCollection<ChildDataElementModel>();
                }
                return data;
            }
        }

        #endregion

        #region SelectedKeystore

        /// <summary>
        /// Property to "Has" SelectedKeystore.
        /// </summary>
        [System.ComponentModel.DefaultValue("None")]
        public string SelectedKeystore
        {
            // Each read clears the keystore field error and sets it again if the model reports an
            // error on KeystoreIndex, so the shown error follows the model.
            get
            {
                if (CurrentPersonalityModel != null)
                {
                    RemoveFieldDataError("SelectedKeystore");

                    if (CurrentBeOnSystemModel.HasPropertyError("KeystoreIndex") != null)
                        SetFieldDataError("SelectedKeystore", "Invalid Value");

                    // The model stores an index; the name shown is looked up from the
                    // personality's keystore.
                    return CurrentPersonalityModel.Keystore.GetNameFromIndex(CurrentBeOnSystemModel.KeystoreIndex);
                }
                // Without a personality the text "None" is shown.
                return "None";
            }
            set
            {
                if (CurrentPersonalityModel != null)
                {
                    // The name is mapped to an index before it reaches the model.
                    int index = CurrentPersonalityModel.Keystore.GetIndexFromName(value);
                    if (ImportViewModel.ImportInitiated == true)
                    {
                        // On import an index above MaximumKeystoreIndex is replaced: "None" or an
                        // empty name gives 0, any other name gives -1.
                        if (index > P25OTAROptionsModel.MaximumKeystoreIndex)
                        {
                            // if none, skip
                            if (value == "None" || string.IsNullOrEmpty(value))
                                index = 0;
                            else
                                index = -1;
                        }
                    }

                    CurrentBeOnSystemModel.KeystoreIndex = index;
                }

                RaisePropertyChanged("SelectedKeystore");
            }
        }

        #endregion

        #region KeystoreIndex

        /// <summary>
        /// Property to "Has" KeystoreIndex.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int KeystoreIndex
        {
            // Pass-through to the model; setting it raises SelectedKeystore because that name is
            // derived from the index.
            get
            {
                return CurrentBeOnSystemModel.KeystoreIndex;
            }
            set
            {
                CurrentBeOnSystemModel.KeystoreIndex = value;

                RaisePropertyChanged("SelectedKeystore");
            }
        }

        #endregion
        #region CurrentPersonalityModel

        /// <summary>
        /// Typed access to the model that every data property above reads and writes.
        /// </summary>
        public BeOnSystemModel CurrentBeOnSystemModel
        {
            get { return this._currentBeOnSystemModel; }
        }
        #endregion

        #endregion
    }
}
