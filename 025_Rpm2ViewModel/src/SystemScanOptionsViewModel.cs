/*
 * Exposes a personality's system scan settings to the UI. Reads and writes go straight to a
 * SystemScanOptionsModel, and each write raises a change notification. The chosen scan type's
 * position in ScanTypeList decides which of three dependent inputs (control channel loop count,
 * tone suppress, priority scan time) are enabled. The active radio type then gates those flags
 * further, and each flag has an "Info" twin that inverts the gating. Turning priority scan off
 * checks every system for an assigned priority system and asks the user before clearing it.
 * Turning it on publishes a message through the event aggregator, which disposal unsubscribes
 * from.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.ComponentModel;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Marks the member named Item as the type's default member for reflection-based lookups.
    /// </summary>
    [DefaultMember("Item")]
    public class SystemScanOptionsViewModel : ErrorModelBase
    {
        #region Constructors

        /// <summary>
        /// Builds the option model from the given personality and derives the three enable flags
        /// from the model's stored scan type. It writes the backing fields directly and raises the
        /// notifications afterwards in one batch.
        /// </summary>
        public SystemScanOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
          : base(model, option, windowManager)
        {
            try
            {
                SystemScanOptionsModel systemscanoptionsmodel = model.CreateOption<SystemScanOptionsModel>(ViewModelEnum.SystemScanOptionSystem);

                _currentSystemScanOptionsModel = systemscanoptionsmodel;

                _ccLoopCountEnabled = false;
                _toneSuppressEnabled = false;
                _priorityScanTimeEnabled = true;

                // The scan type string is turned into its list position, so "Disabled" gives 0,
                // "ProScan" 1 and "Wide Area" 2. A null or unlisted value gives -1, which the
                // ushort cast turns into 65535, so it falls into the default branch and enables
                // all three inputs.
                SetScanType((ushort)ScanTypeList.IndexOf(systemscanoptionsmodel.ScanType));

                // Index 0 enables only priority scan time, index 1 enables loop count and tone
                // suppress but not priority scan time, and any other index enables all three. This
                // mapping is repeated in the ScanType setter, so the two must be kept in step.
                switch (m_scanTypeList)
                {
                    case 0:
                        _ccLoopCountEnabled = false;
                        _toneSuppressEnabled = false;
                        _priorityScanTimeEnabled = true;
                        break;
                    case 1:
                        _ccLoopCountEnabled = true;
                        _toneSuppressEnabled = true;
                        _priorityScanTimeEnabled = false;
                        break;
                    default:
                        _ccLoopCountEnabled = true;
                        _toneSuppressEnabled = true;
                        _priorityScanTimeEnabled = true;
                        break;
                }
                // Both the Enabled and Info names are raised, because each Info property reads the
                // same backing field and its binding would otherwise show a stale value.
                NotifyOfPropertyChange("CCLoopCountEnabled");
                NotifyOfPropertyChange("CCLoopCountEnabledInfo");
                NotifyOfPropertyChange("ToneSuppressEnabled");
                NotifyOfPropertyChange("ToneSuppressEnabledInfo");
                NotifyOfPropertyChange("PriorityScanTimeEnabled");
                NotifyOfPropertyChange("PriorityScanTimeEnabledInfo");
            }
            catch
            {
                // On any failure the base part is disposed before the exception is rethrown, so
                // whatever the base constructor set up is released for an object that never
                // finished construction.
                base.Dispose(true);
                throw;
            }
        }


        /// <summary>
        /// Builds the option model from the inherited CurrentPersonalityModel, makes it the current
        /// element, and subscribes to the event aggregator taken from the current personality view
        /// model. The enable flags are not computed here, so they stay false until ScanType is set.
        /// </summary>
        public SystemScanOptionsViewModel()
        {
            try
            {
                SystemScanOptionsModel systemscanoptionsmodel = CurrentPersonalityModel.CreateOption<SystemScanOptionsModel>(ViewModelEnum.SystemScanOptionSystem);
                _currentSystemScanOptionsModel = systemscanoptionsmodel;

                systemscanoptionsmodel.CurrentPersonalityModel = null;
                CurrentElement = _currentSystemScanOptionsModel;

                IRPMEventAggregator _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                this._eventAggregator = _eventAggregator;
                _eventAggregator.Subscribe(this);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        #endregion Constructors

        #region Destructor
        // dispose managed state (managed objects).
        private void ReleaseManagedResources()
        {
            // Unsubscribing stops messages published on the shared aggregator from reaching this
            // instance after disposal.
            Logger.TraceEnterMethod(Logger.ScreenType.SystemScanOptions, "SystemScanOptionsViewModel", new object[] { "~SystemScanOptionsViewModel()" });

            _eventAggregator.Unsubscribe(this);
            Logger.Info(Logger.ScreenType.SystemScanOptions, "SystemScanOptionsViewModel", new object[] { "Unsubscribed SystemScanOptionsViewModel()" });

            Logger.TraceExitMethod(Logger.ScreenType.SystemScanOptions, "SystemScanOptionsViewModel", new object[] { "~SystemScanOptionsViewModel()" });
        }

        /// <summary>
        /// When disposing managed state, the finally block makes sure the base dispose still runs
        /// even if unsubscribing or logging throws. Finalizer-path calls skip the unsubscribe and
        /// only forward false to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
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
        #endregion

        #region Methods

        /// <summary>
        /// Points the error panel at this screen as a whole. The panel gets the fixed label and
        /// this view model's Guid, and its child Guid and child object are cleared, so reported
        /// errors do not refer to a nested element.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.SystemScanOptions, "SystemScanOptionsViewModel", new Object[] { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" });

            _errorPanelFields.Element = "System Scan Options";
            _errorPanelFields.Name = "System Scan Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;

            Logger.TraceExitMethod(Logger.ScreenType.SystemScanOptions, "SystemScanOptionsViewModel", new Object[] { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" });
        }

        #endregion

        #region Properties      

        /// <summary>
        /// The setter stores the new value in the model first. Setting it to true only publishes
        /// SystemScanOptPriorityScan. Setting it to false searches the systems list for any P25
        /// trunk, EDACS trunked or EDACS IP system that still has a priority system selected, and
        /// if one is found it asks the user whether to continue.
        /// </summary>
        [DefaultValue(false)]
        public bool PriorityScan
        {
            get { return CurrentSystemScanOptionsModel.PriorityScan; }
            set
            {
                CurrentSystemScanOptionsModel.PriorityScan = value;
                RaisePropertyChanged("PriorityScan");
                bool isSystemAssigned = false;

                if (!value)
                {
                    if (CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count > 0)
                    {
                        foreach (SystemModel system in CurrentPersonalityModel.SystemsList)
                        {
                            // The cast relies on the Type tag matching the object's class: a
                            // system tagged P25TRKSYS must be a P25TrunkSystemModel, or an
                            // InvalidCastException is thrown. Each break only ends its own loop,
                            // so the later loops still run after a match.
                            if (system.Type == ModelSystemType.P25TRKSYS
                                && ((P25TrunkSystemModel)system).SelectedScanPrioritySystem != null)
                            {
                                isSystemAssigned = true;
                                break;
                            }
                        }
                    }
                    if (CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count > 0)
                    {
                        foreach (SystemModel system in CurrentPersonalityModel.SystemsList)
                        {
                            if (system.Type == ModelSystemType.TRUNKED
                                && ((EDACSSystemModel)system).SelectedEdacsScanPrioritySystem != null)
                            {
                                isSystemAssigned = true;
                                break;
                            }
                        }
                    }
                    if (CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count > 0)
                    {
                        foreach (SystemModel system in CurrentPersonalityModel.SystemsList)
                        {
                            if (system.Type == ModelSystemType.EASYS
                                && ((EDACSIPSystemModel)system).SelectedEdacsIPScanPrioritySystem != null)
                            {
                                isSystemAssigned = true;
                                break;
                            }
                        }
                    }
                    if (isSystemAssigned)
                    {
                        // The prompt text is looked up by translation key, so its wording depends
                        // on the active language resources.
                        MessageBoxResult res = RPMMessageBox.Show(Translate.Translate("DeletePrioritySysMsg").ToString(), "Radio Personality Manager 2", MessageBoxButton.YesNo);
                        if (res == MessageBoxResult.Yes)
                        {
                            // On Yes, the option model's ValidateSystemPriorityScan is called on
                            // the model, which has already had PriorityScan set to false.
                            CurrentSystemScanOptionsModel.ValidateSystemPriorityScan();
                        }
                        else if (res == MessageBoxResult.No || res == MessageBoxResult.None)
                        {
                            // On No, or when the box closes without a choice, the model is put
                            // back to true and the property is raised again so the bound control
                            // flips back.
                            CurrentSystemScanOptionsModel.PriorityScan = true;
                            RaisePropertyChanged("PriorityScan");
                        }
                    }
                }
                else
                {
                    _eventAggregator.Publish(new SystemScanOptPriorityScan());
                }
            }
        }

        /// <summary>
        /// Plain pass-through to the model, with no dependent flags or validation.
        /// </summary>
        [DefaultValue(false)]
        public bool ToneSuppress
        {
            get { return CurrentSystemScanOptionsModel.ToneSuppress; }
            set
            {
                CurrentSystemScanOptionsModel.ToneSuppress = value;
                RaisePropertyChanged("ToneSuppress");
            }
        }

        /// <summary>
        /// The getter returns false for any radio type outside the supported set, whatever the
        /// backing field holds. The setter also raises the Info name because that property derives
        /// from the same field.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ToneSuppressEnabled
        {
            get
            {
                if (IsSupportedRadioType)
                    return _toneSuppressEnabled;
                else
                    return false;
            }
            set
            {
                _toneSuppressEnabled = value;
                RaisePropertyChanged("ToneSuppressEnabled");
                NotifyOfPropertyChange("ToneSuppressEnabledInfo");
            }
        }

        /// <summary>
        /// For unsupported radios this returns true while ToneSuppressEnabled returns false. For
        /// supported radios the two return the same value.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ToneSuppressEnabledInfo
        {
            get
            {
                if (IsSupportedRadioType)
                    return ToneSuppressEnabled;
                else
                    return true;
            }
        }

        /// <summary>
        /// A new list is built on every read. Its order defines the indices used by both scan type
        /// switches, so reordering or inserting entries changes which inputs each scan type
        /// enables. The IndexOf lookups are exact, case-sensitive matches against these strings.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ScanTypeList
        {
            get
            {
                var list = new List<string>();
                list.Add("Disabled");
                list.Add("ProScan");
                list.Add("Wide Area");
                return list;
            }
        }


        /// <summary>
        /// The setter writes the model, recomputes the index, and then sets the three flags through
        /// their properties, so each flag raises its own notifications. For example, "ProScan"
        /// gives index 1, which sets loop count and tone suppress on and priority scan time off.
        /// </summary>
        [DefaultValue("Disabled")]
        public string ScanType
        {
            get { return CurrentSystemScanOptionsModel.ScanType; }
            set
            {
                CurrentSystemScanOptionsModel.ScanType = value;
                SetScanType((ushort)ScanTypeList.IndexOf(value));

                switch (m_scanTypeList)
                {
                    case 0:
                        CCLoopCountEnabled = false;
                        ToneSuppressEnabled = false;
                        PriorityScanTimeEnabled = true;
                        break;
                    case 1:
                        CCLoopCountEnabled = true;
                        ToneSuppressEnabled = true;
                        PriorityScanTimeEnabled = false;
                        break;
                    default:
                        CCLoopCountEnabled = true;
                        ToneSuppressEnabled = true;
                        PriorityScanTimeEnabled = true;
                        break;
                }
                RaisePropertyChanged("ScanType");
            }
        }


        /// <summary>
        /// A null or empty entry is stored as "0" rather than left blank. Other text is stored as
        /// given, with no numeric check here.
        /// </summary>
        [DefaultValue("1")]
        public string PriorityScanTime
        {
            get { return CurrentSystemScanOptionsModel.PriorityScanTime; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                CurrentSystemScanOptionsModel.PriorityScanTime = value;
                RaisePropertyChanged("PriorityScanTime");
            }
        }

        /// <summary>
        /// Same gating as ToneSuppressEnabled: the getter is false on unsupported radios, and the
        /// setter also notifies the Info twin.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool PriorityScanTimeEnabled
        {
            get
            {
                if (IsSupportedRadioType)
                    return _priorityScanTimeEnabled;
                else
                    return false;
            }
            set
            {
                _priorityScanTimeEnabled = value;
                RaisePropertyChanged("PriorityScanTimeEnabled");
                NotifyOfPropertyChange("PriorityScanTimeEnabledInfo");
            }
        }

        /// <summary>
        /// Reads the backing field directly. Inside the supported branch this gives the same value
        /// as PriorityScanTimeEnabled, and on unsupported radios it returns true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool PriorityScanTimeEnabledInfo
        {
            get
            {
                if (IsSupportedRadioType)
                    return _priorityScanTimeEnabled;
                else
                    return true;
            }
        }

        /// <summary>
        /// Like PriorityScanTime, a null or empty value becomes "0" before it reaches the model.
        /// </summary>
        [DefaultValue("2")]
        public string CCLoopCount
        {
            get { return CurrentSystemScanOptionsModel.CCLoopCount; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                CurrentSystemScanOptionsModel.CCLoopCount = value;
                RaisePropertyChanged("CCLoopCount");
            }
        }

        /// <summary>
        /// On unsupported radios the getter is false regardless of the stored flag. The setter
        /// raises both this name and its Info twin.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool CCLoopCountEnabled
        {
            get
            {
                if (IsSupportedRadioType)
                    return _ccLoopCountEnabled;
                else
                    return false;
            }
            set
            {
                _ccLoopCountEnabled = value;
                RaisePropertyChanged("CCLoopCountEnabled");
                RaisePropertyChanged("CCLoopCountEnabledInfo");
            }
        }

        /// <summary>
        /// Returns true on unsupported radios, and otherwise the stored loop count flag.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool CCLoopCountEnabledInfo
        {
            get
            {
                if (IsSupportedRadioType)
                    return _ccLoopCountEnabled;
                else
                    return true;
            }
        }


        /// <summary>
        /// True when the active radio ID equals iDenXG75 or CommonFunctionalities.IsXLType accepts
        /// it, and false otherwise.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.iDenXG75)
                    && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// True when the active radio ID is iDenXG75, passes IsXLType, or matches one of the other
        /// listed radio IDs, and false for every other ID. Every Enabled and Info getter calls
        /// this, so adding a radio here changes how all six behave.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.iDenXG75)
               && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL200_Portable)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL200T_Portable)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_XG_100_Mobile)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_XG_100_MMC_Mobile)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.SCOUT_Mobile)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.SCOUT_Portable)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75M_Mobile)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75T_Portable)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100M_Mobile)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.APX_8000Mobile)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.APX_8000Portable)
               && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.APX_7000Mobile))
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// Read-only. The backing field is assigned only in the constructors.
        /// </summary>
        public SystemScanOptionsModel CurrentSystemScanOptionsModel
        {
            get { return _currentSystemScanOptionsModel; }
        }

        #endregion Properties

        /// <summary>
        /// Returns the stored scan type index, which is 65535 when the stored string was not found
        /// in ScanTypeList.
        /// </summary>
        public UInt16 GetScanType()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.SystemScanOptions, "SystemScanOptionsViewModel", new object[] { "GetScanType()" });

            return m_scanTypeList;
        }

        /// <summary>
        /// Stores the index only. It changes neither the model nor the enable flags, so callers
        /// apply the flag switch themselves afterwards. The parameter name hides the ScanTypeList
        /// property inside this method.
        /// </summary>
        public void SetScanType(UInt16 ScanTypeList)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.SystemScanOptions, "SystemScanOptionsViewModel", new object[] { "SetScanType(ScanTypeList)" });

            m_scanTypeList = ScanTypeList;

            Logger.TraceExitMethod(Logger.ScreenType.SystemScanOptions, "SystemScanOptionsViewModel", new object[] { "SetScanType(ScanTypeList)" });
        }
        /// <summary>
        /// Adds nothing to the base deactivation.
        /// </summary>
        public override void ViewModelDeactivate()
        {      
            base.ViewModelDeactivate();
        }
        #region Fields

        private bool _priorityScan;
        private bool _toneSuppress;
        /// <summary>
        /// Stored enable state for tone suppress, read through the radio type gate in
        /// ToneSuppressEnabled and ToneSuppressEnabledInfo.
        /// </summary>
        private bool _toneSuppressEnabled;
        private bool _priorityScanTimeEnabled;
        private bool _ccLoopCountEnabled;
        private string _scanType;
        /// <summary>
        /// Position of the current scan type in ScanTypeList, written only through SetScanType.
        /// </summary>
        private UInt16 m_scanTypeList;
        private string _priorityScanTime;
        private string _ccLoopCount;
        private UInt16 m_scanList;
        /// <summary>
        /// The option model that every setting property reads and writes.
        /// </summary>
        private SystemScanOptionsModel _currentSystemScanOptionsModel;

        #endregion Fields
    }
}
