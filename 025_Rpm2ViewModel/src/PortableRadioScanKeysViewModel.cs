/*
 * Presents a portable radio's keypad keys, slide switches and voice annunciation (VA) choices to a
 * bound view, and stores every value in a PortableRadioScanKeysModel. Property getters read
 * straight from that model. Setters write to it and then raise change notifications for the values
 * that depend on it, such as the enable flags and tooltips, so the view re-reads them.
 * Radio-specific behaviour comes from comparing the active band split's RadioID with Radios
 * members. VA selections are kept as model references and resolved by Index against the shared
 * VoiceAnnunciationUtility.AudioFiles collection, which Handle(VACFileChangeMode) refreshes after
 * a VAC file change. Dispose unsubscribes from the event aggregator before the base cleanup runs.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Yaml.Serialization;
using VoiceAnnunciationUtilities;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The attribute tells reflection-based callers, such as Type.GetDefaultMembers or
    /// Type.InvokeMember with an empty name, to treat a member named Item as the default member.
    /// </summary>
    [DefaultMember("Item")]
    public class PortableRadioScanKeysViewModel : ErrorModelBase, IHandle<VACFileChangeMode>, IHandle<AddedRadioBandSplitDefinitionsViewModel>
    {
        #region Private Fields

        /// <summary>
        /// This is the backing model behind every key, switch and VA property. The getters
        /// dereference it directly, so it must be assigned before the view binds. Only the
        /// constructors assign it.
        /// </summary>
        private PortableRadioScanKeysModel _currentPortableRadioScanKeysModel;
        /// <summary>
        /// These option lists are the combo box sources for the views. InitializeCollection builds
        /// them from enum values, and their getters return the same list instance each time.
        /// </summary>
        private List<PortableSystemKeys> _scanKeysList;
        private List<PortableSystemKnobKeys> _scanKnobOptionsList;
        private List<PortableSystemSwitchKeys> _scanSwitchOptionsList;
        private List<PortableSystemSwitchCKeys> _scanSwitchCOptionsList;

        //Portable Switch Keys
        private PortableSystemSwitchKeys _switchA;
        private PortableSystemSwitchKeys _switchB;
        private PortableSystemSwitchCKeys _switchC;

        private PortableSystemKnobKeys _key1;
        private PortableSystemKeys _key2;
        private PortableSystemKeys _key3;
        private PortableSystemKeys _key4;
        private PortableSystemKeys _key5;
        private PortableSystemKeys _key6;
        private PortableSystemKeys _key7;
        private PortableSystemKeys _key8;
        private PortableSystemKeys _key9;
        private PortableSystemKeys _key10;
        private PortableSystemKeys _key11;

        //VoiceAnnunciation Combobox fields
        private ObservableCollection<VoiceDataProgramInfo> _VACollections;
        private VoiceDataProgramInfo _selectedVAForSwitchA;
        private VoiceDataProgramInfo _selectedVAForSwitchB;
        private VoiceDataProgramInfo _selectedVAForSwitchC;

        //XG75P Portable Switch Keys
        private List<XG75PEPortableSystemSwitchAKeys> _xg75PEScanSwitchAOptionsList;
        private List<XG75PEPortableSystemSwitchBKeys> _xg75PEScanSwitchBOptionsList;
        private List<XG75PEPortableSystemSwitchCKeys> _xg75PEScanSwitchCOptionsList;

        private XG75PEPortableSystemSwitchAKeys _xg75PEswitchA;
        private XG75PEPortableSystemSwitchBKeys _xg75PEswitchB;
        private XG75PEPortableSystemSwitchCKeys _xg75PEswitchC;

        #endregion

        #region Constructors and Handlers

        /// <summary>
        /// Wraps a model that already exists and does not apply defaults, so the values already in
        /// the model are shown as they are.
        /// </summary>
        public PortableRadioScanKeysViewModel(PortableRadioScanKeysModel portableradioscan) : base(portableradioscan)
        {
            // If anything below throws, the catch block calls base.Dispose(true) directly, which
            // skips this class's override and its UnsubscribeFromEvents step. It then rethrows the
            // original exception.
            try
            {
                _currentPortableRadioScanKeysModel = portableradioscan;
                // Takes the current shared AudioFiles collection at construction.
                // Handle(VACFileChangeMode) replaces it later when the VAC file changes.
                _VACollections = VoiceAnnunciationUtility.AudioFiles;
                // The option lists stay null until this runs, so it has to come before the view
                // binds ScanKeysList and the other list properties.
                InitializeCollection();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Builds a fresh key pads option through CurrentPersonalityModel, adopts its ScanKeys as
        /// the backing model and writes the default key layout into it.
        /// </summary>
        public PortableRadioScanKeysViewModel()
        {
            try
            {
                _VACollections = VoiceAnnunciationUtility.AudioFiles;
                InitializeCollection();

            // CreateOption builds the option for the PortableRadioKeyPadsViewModel entry. When it
            // returns null, the constructor exits early with no backing model assigned and without
            // running SetDefaultValues.
            PortableRadioKeyPadsModel keyPadsModel = CurrentPersonalityModel.CreateOption<PortableRadioKeyPadsModel>(ViewModelEnum.PortableRadioKeyPadsViewModel);
            if (keyPadsModel == null)
            {
                return;
            }
            // From here on, the properties of this view model read from and write to the ScanKeys
            // object of the newly created key pads model.
            _currentPortableRadioScanKeysModel = keyPadsModel.ScanKeys;
            //populate the default values into the model 
            SetDefaultValues();
            //set the legacyModel  to null as we did not have the information of the legacy file at that point of time 
            _currentPortableRadioScanKeysModel.CurrentPersonalityModel = null;
            // Registers the scan keys model as the base class's current element. This happens
            // after the personality reference on the model has been cleared.
            CurrentElement = _currentPortableRadioScanKeysModel;
            }
            catch
            {
                // Same failure path as the other constructor: base cleanup runs and the exception
                // is rethrown to the caller.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Removes this instance from the event aggregator so neither Handle method receives
        /// further messages. It is called only from the disposing path of Dispose.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Runs when a band split definition is added. It re-applies the model's business rules and
        /// then makes the view re-read Key2 to Key11, whose values the rules may have changed.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel mod)
        {
            // The rules run before the notifications so the view picks up the values as they are
            // after the rules. Key1 and the switches are not re-raised here.
            CurrentPortableRadioScanKeysModel.RunBusinessRule();
            RaisePropertyChangesKeypadKeys();
        }

        //Updates the Selected VA Name for Scan Keypad, This value gets updated during the import operation,
        //The import will reset the VACollection from the VAC file. The Selected VA name is updated here
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
            try
            {
                // Trace entry and exit wrap the whole refresh. A failure anywhere between them is
                // logged by the catch block with the exception message and stack trace.
                Logger.TraceEnterMethod(Logger.ScreenType.Presentation, "PortableRadioScanKeysViewModel", new object[] { "Handle(VACFileChangeMode FileChangeMode)" });
                // The enable flags and tooltips are notified first because they depend on the
                // VoiceAnnunciationModel settings and file paths, which the file change may have
                // altered.
                NotifyOfPropertyChange("IsVAEnableForSwitchA"); 
                NotifyOfPropertyChange("IsVAEnableForSwitchB");
                NotifyOfPropertyChange("SwitchAVATooltip");
                NotifyOfPropertyChange("SwitchBVATooltip");
                NotifyOfPropertyChange("IsVAEnableForSwitchC");
                NotifyOfPropertyChange("SwitchCVATooltip");
                // The getter returns a value only when the model's selection has an entry with the
                // same Index in the current collection. If it has none, the getter returns null
                // and the whole block is skipped.
                if (SelectedVAForSwitchA != null)
                {
                    // The Index is captured before the collection is replaced, because the getter
                    // resolves against VACollections and would look in the new collection
                    // afterwards.
                    int data = SelectedVAForSwitchA.Index;
                    // Assigning through the property raises VACollections so the combo boxes
                    // rebind to the newly loaded files.
                    VACollections = VoiceAnnunciationUtility.AudioFiles;
                    // The name setter acts only when ImportViewModel.ImportInitiated is true. In
                    // that case it assigns the first collection entry whose Name equals the
                    // assigned value. Otherwise it does nothing.
                    SelectedVANameForSwitchA = "";
                    // Only a load from a VAC file re-selects by Index. For any other mode, the
                    // model keeps whatever reference it held after the name step above.
                    if (FileChangeMode == VACFileChangeMode.LoadFromVACFile)
                    {
                        // The loop takes the first entry with the same Index and stops. For
                        // example, a saved selection with Index 4 is rebound to the Index 4 entry
                        // of the new collection. If no entry has that Index, nothing is assigned.
                        foreach (VoiceDataProgramInfo path in VACollections)
                        {
                            if (path.Index == data)
                            {
                                // Assigning through the property updates the model and raises both
                                // the selection and its display name.
                                SelectedVAForSwitchA = path;
                                break;
                            }
                        }
                    }

                }
                // Same capture, reload and rebind sequence as switch A, applied to switch B's
                // selection.
                if (SelectedVAForSwitchB != null)
                {
                    int data = SelectedVAForSwitchB.Index;
                    VACollections = VoiceAnnunciationUtility.AudioFiles;
                    SelectedVANameForSwitchB = "";
                    if (FileChangeMode == VACFileChangeMode.LoadFromVACFile)
                    {
                        foreach (VoiceDataProgramInfo path in VACollections)
                        {
                            if (path.Index == data)
                            {
                                SelectedVAForSwitchB = path;
                                break;
                            }
                        }
                    }
                }
                // Same sequence again for switch C. The three blocks are independent, so each
                // switch is rebound by its own Index.
                if (SelectedVAForSwitchC != null)
                {
                    int data = SelectedVAForSwitchC.Index;
                    VACollections = VoiceAnnunciationUtility.AudioFiles;
                    SelectedVANameForSwitchC = "";
                    if (FileChangeMode == VACFileChangeMode.LoadFromVACFile)
                    {
                        foreach (VoiceDataProgramInfo path in VACollections)
                        {
                            if (path.Index == data)
                            {
                                SelectedVAForSwitchC = path;
                                break;
                            }
                        }
                    }
                }
                // When none of the three selections resolved, no block above replaced the
                // collection, so it is reloaded here so that the combo boxes still list the new
                // files.
                if (SelectedVAForSwitchA == null && SelectedVAForSwitchB == null && SelectedVAForSwitchC == null)
                {
                    VACollections = VoiceAnnunciationUtility.AudioFiles;
                }
                Logger.TraceExitMethod(Logger.ScreenType.Presentation, "PortableRadioScanKeysViewModel", new object[] { "Handle(VACFileChangeMode FileChangeMode)" });
            }
            catch (Exception ex)
            {
                //log excpetion
                Logger.Error(Logger.ScreenType.Service, "PortableRadioScanKeysViewModel", new object[] { "Handle(VACFileChangeMode FileChangeMode)", ex.Message, ex.StackTrace });
                // The exception is rethrown after logging, so the publisher of the message still
                // sees the failure.
                throw;
            }
        }

        /// <summary>
        /// Fills the shared error panel entry with this screen's label and the base Guid. It clears
        /// the child identifier and child object so that no child item is attached to the entry.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Portable Radio Keypad Options";
            _errorPanelFields.Name = "Portable Radio Keypad Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        #endregion Constructors and Handlers

        #region Methods

        /// <summary>
        /// Builds a new list for each option set on every call. No change notification is raised,
        /// so calling it again after binding will not refresh a view that already holds the old
        /// lists.
        /// </summary>
        public void InitializeCollection()
        {
            // EnumToListSortAscending yields the enum values in ascending order. Each result is
            // copied into a new List for the matching combo box.
            _scanKeysList = new List<PortableSystemKeys>(ToneEncodeOption.EnumToListSortAscending<PortableSystemKeys>());
            _scanKnobOptionsList = new List<PortableSystemKnobKeys>(ToneEncodeOption.EnumToListSortAscending<PortableSystemKnobKeys>());
            _xg75PEScanSwitchAOptionsList = new List<XG75PEPortableSystemSwitchAKeys>(ToneEncodeOption.EnumToListSortAscending<XG75PEPortableSystemSwitchAKeys>());
            _xg75PEScanSwitchBOptionsList = new List<XG75PEPortableSystemSwitchBKeys>(ToneEncodeOption.EnumToListSortAscending<XG75PEPortableSystemSwitchBKeys>());
            _xg75PEScanSwitchCOptionsList = new List<XG75PEPortableSystemSwitchCKeys>(ToneEncodeOption.EnumToListSortAscending<XG75PEPortableSystemSwitchCKeys>());
            _scanSwitchOptionsList = new List<PortableSystemSwitchKeys>(ToneEncodeOption.EnumToListSortAscending<PortableSystemSwitchKeys>());
            // Switch C's list uses EnumToList without the ascending sort, so its combo box shows
            // values in the order EnumToList returns them. All the other lists are sorted.
            _scanSwitchCOptionsList = new List<PortableSystemSwitchCKeys>(ToneEncodeOption.EnumToList<PortableSystemSwitchCKeys>());
        }

        /// <summary>
        /// Restores the default layout and then raises every bound property so the view re-reads
        /// the model. Use this one from the UI, because SetDefaultValues only writes to the model
        /// silently.
        /// </summary>
        public void ResetValues()
        {
            // The defaults must be written before the notifications below. Otherwise the view
            // would re-read the old values.
            SetDefaultValues();
            RaisePropertyChanged("XG75PESwitchA");
            RaisePropertyChanged("XG75PESwitchB");
            RaisePropertyChanged("XG75PESwitchC");
            RaisePropertyChanged("SwitchA");
            RaisePropertyChanged("SwitchB");
            RaisePropertyChanged("SwitchC");
            RaisePropertyChanged("Key1");
            // Key2 to Key11 are raised through the shared helper. Key1 is raised separately above
            // because its type differs from theirs.
            RaisePropertyChangesKeypadKeys();
            RaisePropertyChanged("SelectedVAForSwitchA");
            RaisePropertyChanged("SelectedVANameForSwitchA");
            RaisePropertyChanged("SelectedVAForSwitchB");
            RaisePropertyChanged("SelectedVANameForSwitchB");
            // The derived flags and tooltips are raised as well, because they depend on the switch
            // and Key1 values that were just reset.
            NotifyOfPropertyChange("IsSwitchCEnable");
            NotifyOfPropertyChange("IsVAEnableForSwitchA");
            NotifyOfPropertyChange("IsVAEnableForSwitchB");
            NotifyOfPropertyChange("SwitchCInfoTooltip");
            NotifyOfPropertyChange("SwitchAVATooltip");
            NotifyOfPropertyChange("SwitchBVATooltip");
            NotifyOfPropertyChange("IsSwitchXG75PECEnable");
            RaisePropertyChanged("SelectedVAForSwitchC");
            RaisePropertyChanged("SelectedVANameForSwitchC");
            NotifyOfPropertyChange("IsVAEnableForSwitchC");
            NotifyOfPropertyChange("SwitchCVATooltip");
        }

        /// <summary>
        /// This helper is shared by ResetValues and the band split handler. It covers only the ten
        /// keys of type PortableSystemKeys.
        /// </summary>
        public void RaisePropertyChangesKeypadKeys()
        {
            RaisePropertyChanged("Key2");
            RaisePropertyChanged("Key3");
            RaisePropertyChanged("Key4");
            RaisePropertyChanged("Key5");
            RaisePropertyChanged("Key6");
            RaisePropertyChanged("Key7");
            RaisePropertyChanged("Key8");
            RaisePropertyChanged("Key9");
            RaisePropertyChanged("Key10");
            RaisePropertyChanged("Key11");
        }

        #endregion Methods

        #region Public Properties

        /// <summary>
        /// The list properties are read-only and expose the instances built by
        /// InitializeCollection. Each one is null until InitializeCollection has run.
        /// </summary>
        public List<PortableSystemKeys> ScanKeysList
        {
            get { return _scanKeysList; }
        }

        public List<PortableSystemKnobKeys> ScanKnobOptionsList
        {
            get { return _scanKnobOptionsList; }
        }

        public List<PortableSystemSwitchKeys> ScanSwitchOptionsList
        {
            get { return _scanSwitchOptionsList; }
        }

        public List<PortableSystemSwitchCKeys> ScanSwitchCOptionsList
        {
            get { return _scanSwitchCOptionsList; }
        }

        /// <summary>
        /// Switch A holds a PortableSystemSwitchKeys value. The setter writes the model first, so
        /// every notification raised afterwards reads the new value.
        /// </summary>
        public PortableSystemSwitchKeys SwitchA
        {
            get { return CurrentPortableRadioScanKeysModel.SwitchA; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.SwitchA = value;
                // This raises SwitchA and SwitchB so the two switches are re-read together.
                ValidateSwitchAB();
                RaisePropertyChanged("SwitchA");
                NotifyOfPropertyChange("SwitchB");
                // The VA flags, switch A's tooltip and IsSwitchCEnable all read SwitchA. For
                // example, on an XG75PE radio with SwitchB BANKBCHNLB and Key1 ChannelKnob,
                // setting SwitchA to BANKACHNLA turns IsSwitchCEnable true, and this notification
                // lets the view enable switch C.
                NotifyOfPropertyChange("IsVAEnableForSwitchA");
                NotifyOfPropertyChange("IsVAEnableForSwitchB");
                NotifyOfPropertyChange("SwitchAVATooltip");
                NotifyOfPropertyChange("IsSwitchCEnable");
                NotifyOfPropertyChange("IsSwitchSupportedRadio");
            }
        }

        /// <summary>
        /// Mirrors SwitchA for switch B. It notifies switch B's VA tooltip instead of switch A's.
        /// </summary>
        public PortableSystemSwitchKeys SwitchB
        {
            get { return CurrentPortableRadioScanKeysModel.SwitchB; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.SwitchB = value;
                ValidateSwitchAB();
                RaisePropertyChanged("SwitchB");
                NotifyOfPropertyChange("SwitchA");
                NotifyOfPropertyChange("IsVAEnableForSwitchA");
                NotifyOfPropertyChange("IsVAEnableForSwitchB");
                NotifyOfPropertyChange("SwitchBVATooltip");
                NotifyOfPropertyChange("IsSwitchCEnable");
                NotifyOfPropertyChange(" IsSwitchSupportedRadio");
            }
        }

        /// <summary>
        /// Only SwitchC's own notification is raised, since none of the derived properties in this
        /// class read SwitchC.
        /// </summary>
        public PortableSystemSwitchCKeys SwitchC
        {
            get { return CurrentPortableRadioScanKeysModel.SwitchC; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.SwitchC = value;
                RaisePropertyChanged("SwitchC");
            }
        }

        /// <summary>
        /// Key1 is the knob assignment, uses PortableSystemKnobKeys and is offered from
        /// ScanKnobOptionsList. IsSwitchCEnable depends on it being ChannelKnob, which is why that
        /// flag is notified on every change.
        /// </summary>
        public PortableSystemKnobKeys Key1
        {
            get { return CurrentPortableRadioScanKeysModel.Key1; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.Key1 = value;
                RaisePropertyChanged("Key1");
                NotifyOfPropertyChange("IsSwitchCEnable");
                NotifyOfPropertyChange("IsSwitchXG75PECEnable");
            }
        }

        /// <summary>
        /// Key2 to Key11 all use PortableSystemKeys and share ScanKeysList as their option source.
        /// Each setter is a plain write to the model followed by its own notification.
        /// </summary>
        public PortableSystemKeys Key2
        {
            get { return CurrentPortableRadioScanKeysModel.Key2; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.Key2 = value;
                RaisePropertyChanged("Key2");
            }
        }

        public PortableSystemKeys Key3
        {
            get { return CurrentPortableRadioScanKeysModel.Key3; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.Key3 = value;
                RaisePropertyChanged("Key3");
            }
        }

        public PortableSystemKeys Key4
        {
            get { return CurrentPortableRadioScanKeysModel.Key4; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.Key4 = value;
                RaisePropertyChanged("Key4");
            }
        }

        public PortableSystemKeys Key5
        {
            get { return CurrentPortableRadioScanKeysModel.Key5; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.Key5 = value;
                RaisePropertyChanged("Key5");
            }
        }

        public PortableSystemKeys Key6
        {
            get { return CurrentPortableRadioScanKeysModel.Key6; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.Key6 = value;
                RaisePropertyChanged("Key6");
            }
        }

        public PortableSystemKeys Key7
        {
            get { return CurrentPortableRadioScanKeysModel.Key7; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.Key7 = value;
                RaisePropertyChanged("Key7");
            }
        }

        public PortableSystemKeys Key8
        {
            get { return CurrentPortableRadioScanKeysModel.Key8; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.Key8 = value;
                RaisePropertyChanged("Key8");
            }
        }

        public PortableSystemKeys Key9
        {
            get { return CurrentPortableRadioScanKeysModel.Key9; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.Key9 = value;
                RaisePropertyChanged("Key9");
            }
        }

        public PortableSystemKeys Key10
        {
            get { return CurrentPortableRadioScanKeysModel.Key10; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.Key10 = value;
                RaisePropertyChanged("Key10");
            }
        }

        public PortableSystemKeys Key11
        {
            get { return CurrentPortableRadioScanKeysModel.Key11; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.Key11 = value;
                RaisePropertyChanged("Key11");
            }
        }

        /// <summary>
        /// The collection is excluded from YAML serialization, so it is always taken from
        /// VoiceAnnunciationUtility rather than from saved data. The setter raises a change so the
        /// combo boxes rebind.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<VoiceDataProgramInfo> VACollections
        {
            get { return _VACollections; }
            set
            {
                _VACollections = value;
                RaisePropertyChanged("VACollections");
            }
        }

        /// <summary>
        /// The getter maps the model's stored selection to the instance with the same Index in
        /// VACollections, so the combo box's selected item is one of its own items. It returns null
        /// when there is no selection, no collection or no matching Index.
        /// </summary>
        public VoiceDataProgramInfo SelectedVAForSwitchA
        {
            get
            {
                if (CurrentPortableRadioScanKeysModel.SelectedVAForSwitchA != null)
                {
                    if (VACollections != null)
                    {
                        foreach (VoiceDataProgramInfo path in VACollections)
                        {
                            if (path.Index == CurrentPortableRadioScanKeysModel.SelectedVAForSwitchA.Index)
                                return path;
                        }
                        return null;
                    }
                    return null;
                }
                return null;
            }
            set
            {
                // The setter stores the given value as is, including null, and raises both the
                // selection and the "Index Name" display string that is derived from it.
                this.CurrentPortableRadioScanKeysModel.SelectedVAForSwitchA = value;
                RaisePropertyChanged("SelectedVAForSwitchA");
                RaisePropertyChanged("SelectedVANameForSwitchA");
            }
        }

        /// <summary>
        /// The display text is the Index followed by a space and the Name. For example, Index 2
        /// with Name "Scan" gives "2 Scan". With no selection it is an empty string.
        /// </summary>
        public string SelectedVANameForSwitchA
        {
            get
            {
                if (CurrentPortableRadioScanKeysModel.SelectedVAForSwitchA != null)
                {
                    return CurrentPortableRadioScanKeysModel.SelectedVAForSwitchA.Index + " " + CurrentPortableRadioScanKeysModel.SelectedVAForSwitchA.Name;
                }
                return "";
            }
            // This setter matches by Name rather than Index and takes the first match. It raises
            // no notification, and a value with no matching Name leaves the model unchanged.
            set
            {
                //this is requireded since the Import function could have different set of VA files and need to retain the correct value
                if (ImportViewModel.ImportInitiated)
                {
                    if (VACollections != null)
                    {
                        foreach (VoiceDataProgramInfo path in VACollections)
                        {
                            if (path.Name == value)
                            {
                                CurrentPortableRadioScanKeysModel.SelectedVAForSwitchA = path;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same Index-based resolution as switch A, reading the model's switch B selection.
        /// </summary>
        public VoiceDataProgramInfo SelectedVAForSwitchB
        {
            get
            {
                if (CurrentPortableRadioScanKeysModel.SelectedVAForSwitchB != null)
                {
                    if (VACollections != null)
                    {
                        foreach (VoiceDataProgramInfo path in VACollections)
                        {
                            if (path.Index == CurrentPortableRadioScanKeysModel.SelectedVAForSwitchB.Index)
                                return path;
                        }
                        return null;
                    }
                    return null;
                }
                return null;
            }
            set
            {
                // Writes switch B's selection and raises the selection and its display name.
                this.CurrentPortableRadioScanKeysModel.SelectedVAForSwitchB = value;
                RaisePropertyChanged("SelectedVAForSwitchB");
                RaisePropertyChanged("SelectedVANameForSwitchB");
            }
        }

        /// <summary>
        /// Switch B's display text, built as "Index Name", or an empty string when nothing is
        /// selected.
        /// </summary>
        public string SelectedVANameForSwitchB
        {
            get
            {
                if (CurrentPortableRadioScanKeysModel.SelectedVAForSwitchB != null)
                {
                    return CurrentPortableRadioScanKeysModel.SelectedVAForSwitchB.Index + " " + CurrentPortableRadioScanKeysModel.SelectedVAForSwitchB.Name;
                }
                return "";
            }
            // Switch B's name is matched only while an import is in progress. Outside an import,
            // assigning a name changes nothing.
            set
            {
                //this is requireded since the Import function could have different set of VA files and need to retain the correct value
                if (ImportViewModel.ImportInitiated)
                {
                    if (VACollections != null)
                    {
                        foreach (VoiceDataProgramInfo path in VACollections)
                        {
                            if (path.Name == value)
                            {
                                CurrentPortableRadioScanKeysModel.SelectedVAForSwitchB = path;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same Index-based resolution for switch C against the current collection.
        /// </summary>
        public VoiceDataProgramInfo SelectedVAForSwitchC
        {
            get
            {
                if (CurrentPortableRadioScanKeysModel.SelectedVAForSwitchC != null)
                {
                    if (VACollections != null)
                    {
                        foreach (VoiceDataProgramInfo path in VACollections)
                        {
                            if (path.Index == CurrentPortableRadioScanKeysModel.SelectedVAForSwitchC.Index)
                                return path;
                        }
                        return null;
                    }
                    return null;
                }
                return null;
            }
            set
            {
                // Writes switch C's selection and raises both the selection and its display name.
                this.CurrentPortableRadioScanKeysModel.SelectedVAForSwitchC = value;
                RaisePropertyChanged("SelectedVAForSwitchC");
                RaisePropertyChanged("SelectedVANameForSwitchC");
            }
        }

        /// <summary>
        /// Switch C's display text, using the same "Index Name" format as the other switches.
        /// </summary>
        public string SelectedVANameForSwitchC
        {
            get
            {
                if (CurrentPortableRadioScanKeysModel.SelectedVAForSwitchC != null)
                {
                    return CurrentPortableRadioScanKeysModel.SelectedVAForSwitchC.Index + " " + CurrentPortableRadioScanKeysModel.SelectedVAForSwitchC.Name;
                }
                return "";
            }
            // Switch C's name lookup is also limited to imports and matches by Name, first match
            // only.
            set
            {
                //this is requireded since the Import function could have different set of VA files and need to retain the correct value
                if (ImportViewModel.ImportInitiated)
                {
                    if (VACollections != null)
                    {
                        foreach (VoiceDataProgramInfo path in VACollections)
                        {
                            if (path.Name == value)
                            {
                                CurrentPortableRadioScanKeysModel.SelectedVAForSwitchC = path;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This and the other radio flags are computed on each read from the active band split's
        /// RadioID. Each one is excluded from YAML. This flag is true for PPSRadio, CEPI_XG75 and
        /// CEPI_XG75PE.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadio
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.PPSRadio) ||
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.CEPI_XG75) ||
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.CEPI_XG75PE))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// True for CEPI_XG75PE or UniTacSP only.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitch75PESupportedRadio
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.CEPI_XG75PE) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.UniTacSP))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// True for PPSRadio or CEPI_XG75PE only. SwitchA's setter raises this flag.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitchSupportedRadio
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.PPSRadio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.CEPI_XG75PE))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// True only for CEPI_XG75PE. The switch C VA flag and tooltip both depend on it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitchCSupportedRadio
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.CEPI_XG75PE))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// All four conditions must hold: the radio is CEPI_XG75PE, SwitchA is BANKACHNLA, SwitchB
        /// is BANKBCHNLB and Key1 is ChannelKnob. It reads the SwitchA and SwitchB properties, not
        /// the XG75PE switch properties.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitchCEnable
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.CEPI_XG75PE)
                    && SwitchA == PortableSystemSwitchKeys.BANKACHNLA
                    && SwitchB == PortableSystemSwitchKeys.BANKBCHNLB
                    && Key1 == PortableSystemKnobKeys.ChannelKnob)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns true only when a VA option exists, VA is enabled, a VACFilePath is set, and the
        /// radio and switch A value match one of the two accepted groups. For example, PPSRadio
        /// with SwitchA SCANONOFF gives true, while XG75PE with XG75PESwitchA NONE gives false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVAEnableForSwitchA
        {
            get
            {
                // GetOption fetches the existing VA option, unlike CreateOption in the default
                // constructor. A null result makes every VA flag false.
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);
                if (voiceAnnunciationModel != null)
                {
                    // Only null is rejected for VACFilePath here. The tooltips also require it and
                    // VoiceAnnunciationUtility.FilePath to be non-empty.
                    if (voiceAnnunciationModel.EnableVoiceAnnunciation && voiceAnnunciationModel.VACFilePath != null)
                    {
                        // On PPSRadio the eight on/off values of PortableSystemSwitchKeys allow
                        // VA.
                        if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.PPSRadio)) &&
                            (SwitchA == PortableSystemSwitchKeys.PVTONOFF || SwitchA == PortableSystemSwitchKeys.NCONOFF || SwitchA == PortableSystemSwitchKeys.SCANONOFF || SwitchA == PortableSystemSwitchKeys.TAONOFF
                            || SwitchA == PortableSystemSwitchKeys.BANKBONOFF || SwitchA == PortableSystemSwitchKeys.XGBANKBONOFF || SwitchA == PortableSystemSwitchKeys.BANKEONOFF || SwitchA == PortableSystemSwitchKeys.XGBANKEONOFF))
                            return true;
                        // On CEPI_XG75PE the XG75PE switch A values PRIVATE, NOISECAN, SCAN and
                        // TALKAROUND allow VA. Every other case returns false.
                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.CEPI_XG75PE) &&
                            (XG75PESwitchA == XG75PEPortableSystemSwitchAKeys.PRIVATE || XG75PESwitchA == XG75PEPortableSystemSwitchAKeys.NOISECAN || XG75PESwitchA == XG75PEPortableSystemSwitchAKeys.SCAN || XG75PESwitchA == XG75PEPortableSystemSwitchAKeys.TALKAROUND))
                            return true;
                        return false;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Same checks as switch A, applied to SwitchB on PPSRadio and to XG75PESwitchB on
        /// CEPI_XG75PE.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVAEnableForSwitchB
        {
            get
            {
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);
                if (voiceAnnunciationModel != null)
                {
                    if (voiceAnnunciationModel.EnableVoiceAnnunciation && voiceAnnunciationModel.VACFilePath != null)
                    {
                        if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.PPSRadio)) &&
                            (SwitchB == PortableSystemSwitchKeys.PVTONOFF || SwitchB == PortableSystemSwitchKeys.NCONOFF || SwitchB == PortableSystemSwitchKeys.SCANONOFF || SwitchB == PortableSystemSwitchKeys.TAONOFF
                             || SwitchB == PortableSystemSwitchKeys.BANKBONOFF || SwitchB == PortableSystemSwitchKeys.XGBANKBONOFF || SwitchB == PortableSystemSwitchKeys.BANKEONOFF || SwitchB == PortableSystemSwitchKeys.XGBANKEONOFF))
                            return true;
                        if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.CEPI_XG75PE)) &&
                            (XG75PESwitchB == XG75PEPortableSystemSwitchBKeys.PRIVATE || XG75PESwitchB == XG75PEPortableSystemSwitchBKeys.NOISECAN || XG75PESwitchB == XG75PEPortableSystemSwitchBKeys.SCAN || XG75PESwitchB == XG75PEPortableSystemSwitchBKeys.TALKAROUND))
                            return true;
                        return false;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Switch C VA needs the same VA option state, a CEPI_XG75PE radio and XG75PESwitchC set to
        /// one of its four listed values.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVAEnableForSwitchC
        {
            get
            {
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);
                if (voiceAnnunciationModel != null)
                {
                    if (voiceAnnunciationModel.EnableVoiceAnnunciation && voiceAnnunciationModel.VACFilePath != null)
                    {
                        if (IsSwitchCSupportedRadio && (XG75PESwitchC == XG75PEPortableSystemSwitchCKeys.PRIVATE || XG75PESwitchC == XG75PEPortableSystemSwitchCKeys.NOISECAN || XG75PESwitchC == XG75PEPortableSystemSwitchCKeys.SCAN || XG75PESwitchC == XG75PEPortableSystemSwitchCKeys.TALKAROUND))
                            return true;
                        return false;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Joins the translated texts for the three keys, one per line. The text does not depend on
        /// the current radio or switch values.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchRadioTooltip
        {
            get
            {
                return Translate.Translate("Enfor") + "\n" +
                       Translate.Translate("XG_75P") + ", \n" +
                       Translate.Translate("XG_75PE");
            }
        }

        /// <summary>
        /// Joins two translated keys on separate lines for switch C's radio hint.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchCRadioTooltip
        {
            get
            {
                return Translate.Translate("Enfor") + "\n" +
                       Translate.Translate("XG_75PE");
            }
        }

        /// <summary>
        /// This is a fixed English string and is not passed through Translate.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchCInfoTooltip
        {
            get
            {
                return "Enabled only when Switch A is \"Bank A\" and Switch B is \"Bank B\"";
            }
        }
        
        /// <summary>
        /// Gives guidance when VA is set up but switch A's value does not allow it, an empty string
        /// when it does, and the translated EnableVAToolTip text when VA is not set up. For
        /// example, PPSRadio with SwitchA NONE gets the PVT/NC/SCAN/TA list, and with PVTONOFF it
        /// gets an empty string.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchAVATooltip
        {
            get
            {
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);
                if (voiceAnnunciationModel != null)
                {
                    // Both the personality's VACFilePath and the utility's loaded FilePath must be
                    // non-null and non-empty before any switch-specific text is chosen.
                    if (voiceAnnunciationModel.EnableVoiceAnnunciation && 
                        voiceAnnunciationModel.VACFilePath != null && 
                        voiceAnnunciationModel.VACFilePath != "" &&
                        VoiceAnnunciationUtility.FilePath != "" &&
                        VoiceAnnunciationUtility.FilePath != null)
                    {
                        if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.PPSRadio)) &&
                            (SwitchA != PortableSystemSwitchKeys.PVTONOFF && SwitchA != PortableSystemSwitchKeys.NCONOFF && SwitchA != PortableSystemSwitchKeys.SCANONOFF && SwitchA != PortableSystemSwitchKeys.TAONOFF
                             && SwitchA != PortableSystemSwitchKeys.BANKBONOFF && SwitchA != PortableSystemSwitchKeys.XGBANKBONOFF && SwitchA != PortableSystemSwitchKeys.BANKEONOFF && SwitchA != PortableSystemSwitchKeys.XGBANKEONOFF))
                            return "VA will be enabled only when Switch A has any one of the following \n" +
                                   "PVT ON/OFF \n" +
                                   "NC ON/OFF \n" +
                                   "SCAN ON/OFF \n" +
                                   "TA ON/OFF";
                        else if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.CEPI_XG75PE)) &&
                            (XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.PRIVATE && XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.NOISECAN && XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.SCAN && XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.TALKAROUND))
                            return "VA will be enabled only when Switch A has any one of the following \n" +
                                   "PRIVATE \n" +
                                   "NOIS CAN \n" +
                                   "SCAN \n" +
                                   "TALKARND";
                        else
                            return string.Empty;
                    }
                    // VA is disabled, or one of the paths is missing or empty, so the generic
                    // translated prompt is returned.
                    return Translate.Translate("EnableVAToolTip").ToString();
                }
                // There is no VA option in the personality, so the same translated prompt is
                // returned.
                return Translate.Translate("EnableVAToolTip").ToString();
            }
        }

        /// <summary>
        /// Same decision tree as switch A's tooltip, applied to SwitchB and XG75PESwitchB.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchBVATooltip
        {
            get
            {
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);
                if (voiceAnnunciationModel != null)
                {
                    if (voiceAnnunciationModel.EnableVoiceAnnunciation && 
                        voiceAnnunciationModel.VACFilePath != null &&                         
                        voiceAnnunciationModel.VACFilePath != "" &&
                        VoiceAnnunciationUtility.FilePath != "" &&
                        VoiceAnnunciationUtility.FilePath != null)
                    {
                        if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.PPSRadio)) &&
                            (SwitchB != PortableSystemSwitchKeys.PVTONOFF && SwitchB != PortableSystemSwitchKeys.NCONOFF && SwitchB != PortableSystemSwitchKeys.SCANONOFF && SwitchB != PortableSystemSwitchKeys.TAONOFF
                             && SwitchB != PortableSystemSwitchKeys.BANKBONOFF && SwitchB != PortableSystemSwitchKeys.XGBANKBONOFF && SwitchB != PortableSystemSwitchKeys.BANKEONOFF && SwitchB != PortableSystemSwitchKeys.XGBANKEONOFF))
                            return "VA will be enabled only when Switch B has any one of the following \n" +
                                    "PVT ON/OFF \n" +
                                    "NC ON/OFF \n" +
                                    "SCAN ON/OFF \n" +
                                    "TA ON/OFF";
                        else if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.CEPI_XG75PE)) &&
                            (XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.PRIVATE && XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.NOISECAN && XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.SCAN && XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.TALKAROUND))
                            return "VA will be enabled only when Switch B has any one of the following \n" +
                                   "PRIVATE \n" +
                                   "NOIS CAN \n" +
                                   "SCAN \n" +
                                   "TALKARND";
                        else
                            return string.Empty;
                    }
                    // VA is not fully configured, so the translated prompt is returned.
                    return Translate.Translate("EnableVAToolTip").ToString();
                }
                return Translate.Translate("EnableVAToolTip").ToString();
            }
        }

        /// <summary>
        /// Switch C has one radio branch only. Guidance appears on CEPI_XG75PE when XG75PESwitchC
        /// is outside its four VA values. Otherwise the result is an empty string.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchCVATooltip
        {
            get
            {
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);
                if (voiceAnnunciationModel != null)
                {
                    if (voiceAnnunciationModel.EnableVoiceAnnunciation &&
                        voiceAnnunciationModel.VACFilePath != null &&
                        voiceAnnunciationModel.VACFilePath != "" &&
                        VoiceAnnunciationUtility.FilePath != "" &&
                        VoiceAnnunciationUtility.FilePath != null)
                    {
                        if (IsSwitchCSupportedRadio &&                             
                            (XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.PRIVATE && XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.NOISECAN && XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.SCAN && XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.TALKAROUND))
                            return "VA will be enabled only when Switch C has any one of the following \n" +
                                    "PRIVATE \n" +
                                    "NOIS CAN \n" +
                                    "SCAN \n" +
                                    "TALKARND";
                        else
                            return string.Empty;
                    }
                    return Translate.Translate("EnableVAToolTip").ToString();
                }
                return Translate.Translate("EnableVAToolTip").ToString();
            }
        }
        /// <summary>
        /// True when the base error dictionary holds an entry keyed "SwitchA". A null dictionary
        /// gives false. No other key is checked here.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitchHasError
        {
            get
            {
                Dictionary<string, string> errors = _errors;

                if (errors != null)
                {
                    if (errors.ContainsKey("SwitchA"))
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// This is a fixed English message and is not translated.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchErrorToolTip
        {
            get { return "Invalid Key Combination. Both Keys A & B cannot be used to Configure for OTP MODE"; }
        }

        /// <summary>
        /// These are the XG75PE option lists, built by InitializeCollection and excluded from YAML.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<XG75PEPortableSystemSwitchAKeys> XG75PEScanSwitchAOptionsList
        {
            get { return _xg75PEScanSwitchAOptionsList; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<XG75PEPortableSystemSwitchBKeys> XG75PEScanSwitchBOptionsList
        {
            get { return _xg75PEScanSwitchBOptionsList; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<XG75PEPortableSystemSwitchCKeys> XG75PEScanSwitchCOptionsList
        {
            get { return _xg75PEScanSwitchCOptionsList; }
        }

        /// <summary>
        /// The value is written before any check. Choosing BANKA while B or C is not already a bank
        /// prompts the user. Yes sets all three to bank, and No keeps only A at BANKA. For example,
        /// A BANKA with B SCAN prompts, while B BANKB with C BANKC does not.
        /// </summary>
        public XG75PEPortableSystemSwitchAKeys XG75PESwitchA
        {
            get { return CurrentPortableRadioScanKeysModel.XG75PESwitchA; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.XG75PESwitchA = value;
                if (value == XG75PEPortableSystemSwitchAKeys.BANKA)
                {
                    if (CurrentPortableRadioScanKeysModel.XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.BANKB ||
                        CurrentPortableRadioScanKeysModel.XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.BANKC)
                    {
                        // The setter blocks on this modal Yes/No prompt, so a programmatic
                        // assignment of BANKA can also raise it.
                        if (RPMMessageBox.Show("Selecting Channel Bank in one position will make other three positions also to Channel Bank. Do you want to proceed?", "Channel Bank", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            CurrentPortableRadioScanKeysModel.XG75PESwitchA = XG75PEPortableSystemSwitchAKeys.BANKA;
                            CurrentPortableRadioScanKeysModel.XG75PESwitchB = XG75PEPortableSystemSwitchBKeys.BANKB;
                            CurrentPortableRadioScanKeysModel.XG75PESwitchC = XG75PEPortableSystemSwitchCKeys.BANKC;
                        }
                        else
                        {
                            // This repeats the value already written above. B and C are left as
                            // they were.
                            CurrentPortableRadioScanKeysModel.XG75PESwitchA = XG75PEPortableSystemSwitchAKeys.BANKA;
                        }
                    }
                }
                // B and C are notified along with A because the Yes branch may have changed them.
                // The VA flags are notified for the same reason.
                RaisePropertyChanged("XG75PESwitchA");
                NotifyOfPropertyChange("XG75PESwitchB");
                NotifyOfPropertyChange("XG75PESwitchC");
                NotifyOfPropertyChange("IsVAEnableForSwitchA");
                NotifyOfPropertyChange("IsVAEnableForSwitchB");
                NotifyOfPropertyChange("IsVAEnableForSwitchC");
                NotifyOfPropertyChange("SwitchAVATooltip");
                NotifyOfPropertyChange("IsSwitchCEnable");
            }
        }

        /// <summary>
        /// Mirrors XG75PESwitchA. BANKB prompts when C is not BANKC or A is not BANKA, and Yes sets
        /// all three to bank.
        /// </summary>
        public XG75PEPortableSystemSwitchBKeys XG75PESwitchB
        {
            get { return CurrentPortableRadioScanKeysModel.XG75PESwitchB; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.XG75PESwitchB = value;
                if (value == XG75PEPortableSystemSwitchBKeys.BANKB)
                {
                    if (CurrentPortableRadioScanKeysModel.XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.BANKC ||
                        CurrentPortableRadioScanKeysModel.XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.BANKA)
                    {
                        if (RPMMessageBox.Show("Selecting Channel Bank in one position will make other three positions also to Channel Bank. Do you want to proceed?", "Channel Bank", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            CurrentPortableRadioScanKeysModel.XG75PESwitchA = XG75PEPortableSystemSwitchAKeys.BANKA;
                            CurrentPortableRadioScanKeysModel.XG75PESwitchB = XG75PEPortableSystemSwitchBKeys.BANKB;
                            CurrentPortableRadioScanKeysModel.XG75PESwitchC = XG75PEPortableSystemSwitchCKeys.BANKC;
                        }
                        else
                        {
                            CurrentPortableRadioScanKeysModel.XG75PESwitchB = XG75PEPortableSystemSwitchBKeys.BANKB;
                        }
                    }
                }
                // A and C are re-raised since the prompt may have changed them. Switch B's tooltip
                // and IsSwitchCEnable follow.
                RaisePropertyChanged("XG75PESwitchB");
                NotifyOfPropertyChange("XG75PESwitchA");
                NotifyOfPropertyChange("XG75PESwitchC");
                NotifyOfPropertyChange("IsVAEnableForSwitchA");
                NotifyOfPropertyChange("IsVAEnableForSwitchB");
                NotifyOfPropertyChange("IsVAEnableForSwitchC");
                NotifyOfPropertyChange("SwitchBVATooltip");
                NotifyOfPropertyChange("IsSwitchCEnable");
            }
        }

        /// <summary>
        /// Mirrors the other two XG75PE setters, using BANKC as the trigger value.
        /// </summary>
        public XG75PEPortableSystemSwitchCKeys XG75PESwitchC
        {
            get { return CurrentPortableRadioScanKeysModel.XG75PESwitchC; }
            set
            {
                this.CurrentPortableRadioScanKeysModel.XG75PESwitchC = value;
                if (value == XG75PEPortableSystemSwitchCKeys.BANKC)
                {
                    if (CurrentPortableRadioScanKeysModel.XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.BANKB ||
                        CurrentPortableRadioScanKeysModel.XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.BANKA)
                    {
                        if (RPMMessageBox.Show("Selecting Channel Bank in one position will make other three positions also to Channel Bank. Do you want to proceed?", "Channel Bank", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            CurrentPortableRadioScanKeysModel.XG75PESwitchA = XG75PEPortableSystemSwitchAKeys.BANKA;
                            CurrentPortableRadioScanKeysModel.XG75PESwitchB = XG75PEPortableSystemSwitchBKeys.BANKB;
                            CurrentPortableRadioScanKeysModel.XG75PESwitchC = XG75PEPortableSystemSwitchCKeys.BANKC;
                        }
                        else
                        {
                            CurrentPortableRadioScanKeysModel.XG75PESwitchC = XG75PEPortableSystemSwitchCKeys.BANKC;
                        }
                    }
                }
                // Notifies the other switches, the VA flags and switch C's tooltip.
                // IsSwitchCEnable is not raised here.
                RaisePropertyChanged("XG75PESwitchC");
                NotifyOfPropertyChange("XG75PESwitchA");
                NotifyOfPropertyChange("XG75PESwitchB");
                NotifyOfPropertyChange("IsVAEnableForSwitchA");
                NotifyOfPropertyChange("IsVAEnableForSwitchB");
                NotifyOfPropertyChange("IsVAEnableForSwitchC");
                NotifyOfPropertyChange("SwitchCVATooltip");
            }
        }

        /// <summary>
        /// True for CEPI_XG75PE or UniTacSP. It depends only on the radio ID, so the Key1
        /// notification only prompts the view to re-read a value that does not change with Key1.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitchXG75PECEnable
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.CEPI_XG75PE)||CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.UniTacSP))
                    return true;
                else
                    return false;
            }
        }

        #endregion Public Properties

        #region UIMethods
        /// <summary>
        /// Adds nothing to the base behaviour and simply forwards the deactivation.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        #endregion

        /// <summary>
        /// This property is read-only. The backing field is assigned only in the constructors, and
        /// every bound property goes through this getter.
        /// </summary>
        public PortableRadioScanKeysModel CurrentPortableRadioScanKeysModel
        {
            get { return _currentPortableRadioScanKeysModel; }
        }
        /// <summary>
        /// Set the properties of the current model to default values
        /// When the portable system needs to be initialized with default values
        /// Same as the ResetValues but the ResetValues would change the UI
        /// </summary>
        private void SetDefaultValues()
        {
            // The values are written straight to the model without notifications. That is why the
            // default constructor uses this method before any view is attached.
            CurrentPortableRadioScanKeysModel.SwitchA = PortableSystemSwitchKeys.NONE;
            CurrentPortableRadioScanKeysModel.SwitchB = PortableSystemSwitchKeys.NONE;
            CurrentPortableRadioScanKeysModel.SwitchC = PortableSystemSwitchCKeys.NONE;
            CurrentPortableRadioScanKeysModel.XG75PESwitchA = XG75PEPortableSystemSwitchAKeys.NONE;
            CurrentPortableRadioScanKeysModel.XG75PESwitchB = XG75PEPortableSystemSwitchBKeys.NONE;
            CurrentPortableRadioScanKeysModel.XG75PESwitchC = XG75PEPortableSystemSwitchCKeys.NONE;
            // Key1 defaults to ChannelKnob and both switches to NONE, so IsSwitchCEnable is false
            // straight after a reset.
            CurrentPortableRadioScanKeysModel.Key1 = PortableSystemKnobKeys.ChannelKnob;
            CurrentPortableRadioScanKeysModel.Key2 = PortableSystemKeys.MISC;
            CurrentPortableRadioScanKeysModel.Key3 = PortableSystemKeys.SETUP;
            CurrentPortableRadioScanKeysModel.Key4 = PortableSystemKeys.NEXT;
            CurrentPortableRadioScanKeysModel.Key5 = PortableSystemKeys.HOME;
            CurrentPortableRadioScanKeysModel.Key6 = PortableSystemKeys.TALKAROUND;
            CurrentPortableRadioScanKeysModel.Key7 = PortableSystemKeys.SCAN;
            CurrentPortableRadioScanKeysModel.Key8 = PortableSystemKeys.TALKARND;
            CurrentPortableRadioScanKeysModel.Key9 = PortableSystemKeys.PRIVARND;
            CurrentPortableRadioScanKeysModel.Key10 = PortableSystemKeys.NOISECAN;
            CurrentPortableRadioScanKeysModel.Key11 = PortableSystemKeys.PRIVATE;
            // Clearing the three VA references makes every SelectedVAFor getter return null and
            // every name getter return an empty string.
            CurrentPortableRadioScanKeysModel.SelectedVAForSwitchA = null;
            CurrentPortableRadioScanKeysModel.SelectedVAForSwitchB = null;
            CurrentPortableRadioScanKeysModel.SelectedVAForSwitchC = null;
        }

        /// <summary>
        /// Raises SwitchA and SwitchB together so a change to one switch makes the view re-read
        /// both.
        /// </summary>
        private void ValidateSwitchAB()
        {
            NotifyOfPropertyChange("SwitchA");
            NotifyOfPropertyChange("SwitchB");
        }

        /// <summary>
        /// On the disposing path, the unsubscribe runs first, and base.Dispose(true) sits in
        /// finally so base cleanup still happens if the unsubscribe throws. The finalizer path goes
        /// only to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    UnsubscribeFromEvents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // The event aggregator is not touched on the finalizer path. Only the base class
                // receives false.
                base.Dispose(false);
            }
        }
    }
}
