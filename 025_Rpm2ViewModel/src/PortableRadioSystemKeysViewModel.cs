/*
 * A view model that shows and edits a portable radio's keypad keys, knob and side switches through
 * Caliburn.Micro bindings, and reads and writes each bound value straight to a
 * PortableRadioSystemKeysModel. The option lists are built from enums when the object is
 * constructed. The voice-annunciation program list comes from VoiceAnnunciationUtility.AudioFiles
 * and is reloaded when a VAC file change message arrives. Many getters are computed from the
 * active radio ID and the voice-annunciation option, so each setter also raises change notices for
 * the flags and tooltips that depend on it. The model reference must be in place before any
 * property is read, and Dispose unsubscribes from the event aggregator before the base cleanup
 * runs.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Yaml.Serialization;
using RPM2_Model;
using RPM2_Utilities;
using VoiceAnnunciationUtilities;
using Jalvelin.PersonalityComparer.ModelComparer;
using static RPM2_Utilities.Translator;
using System.Diagnostics;


namespace RPM2_ViewModel
{
    /// <summary>
    /// Binds one keys model to the view and handles two event aggregator messages. A VAC file
    /// change reloads the voice-annunciation list and re-resolves the switch selections. An added
    /// band split definition reruns the model's business rule and re-announces the keypad keys. The
    /// error panel fields and the _errors collection are inherited from ErrorModelBase.
    /// </summary>
    [DefaultMember("Item")]
    public class PortableRadioSystemKeysViewModel : ErrorModelBase, IHandle<RPM2_Utilities.VACFileChangeMode>, IHandle<AddedRadioBandSplitDefinitionsViewModel>
    {

        #region Fields

        /// <summary>
        /// The model that every key, switch and voice-annunciation property reads and writes. It is
        /// assigned only in the constructors and is exposed read-only. It stays null when the
        /// parameterless constructor finds no keypad option and returns early.
        /// </summary>
        private PortableRadioSystemKeysModel _currentPortableRadioSystemKeysModel;

        /// <summary>
        /// Choices built from the PortableSystemKeys enum in ascending order and exposed as
        /// SystemKeysList. PortableSystemKeys is the enum type of Key2 to Key20.
        /// </summary>
        private List<PortableSystemKeys> _systemKeysList = null;

        /// <summary>
        /// Knob choices from PortableSystemKnobKeys, sorted ascending. PortableSystemKnobKeys is
        /// the enum type of Key1.
        /// </summary>
        private List<PortableSystemKnobKeys> _systemKnobOptionsList = null;

        /// <summary>
        /// Choices for SwitchA and SwitchB, which share the PortableSystemSwitchKeys enum and
        /// therefore one list.
        /// </summary>
        private List<PortableSystemSwitchKeys> _systemSwitchOptionsList = null;

        /// <summary>
        /// Choices for SwitchC. Unlike the other lists, this one is built with EnumToList, so it
        /// keeps that method's order instead of being sorted.
        /// </summary>
        private List<PortableSystemSwitchCKeys> _systemSwitchCOptionsList = null;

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
        private PortableSystemKeys _key12;
        private PortableSystemKeys _key13;
        private PortableSystemKeys _key14;
        private PortableSystemKeys _key15;
        private PortableSystemKeys _key16;
        private PortableSystemKeys _key17;
        private PortableSystemKeys _key18;
        private PortableSystemKeys _key19;
        private PortableSystemKeys _key20;

        /// <summary>
        /// Programs offered for the three switches. The SelectedVA getters match the model's stored
        /// program against this list by Index, so replacing the list changes what those getters
        /// return.
        /// </summary>
        private ObservableCollection<VoiceDataProgramInfo> _VACollections;
        private VoiceDataProgramInfo _selectedVAForSwitchA;
        private VoiceDataProgramInfo _selectedVAForSwitchB;
        private VoiceDataProgramInfo _selectedVAForSwitchC;

        /// <summary>
        /// The XG75PE switches each have their own enum type, so each gets its own sorted choice
        /// list, here and in the two lines below.
        /// </summary>
        private List<XG75PEPortableSystemSwitchAKeys> _xg75PEsystemSwitchAOptionsList = null;

        private List<XG75PEPortableSystemSwitchBKeys> _xg75PEsystemSwitchBOptionsList = null;

        private List<XG75PEPortableSystemSwitchCKeys> _xg75PEsystemSwitchCOptionsList = null;

        private XG75PEPortableSystemSwitchAKeys _xg75PEswitchA;
        private XG75PEPortableSystemSwitchBKeys _xg75PEswitchB;
        private XG75PEPortableSystemSwitchCKeys _xg75PEswitchC;
        
        #endregion
      

        #region CTOR

        /// <summary>
        /// Wraps an existing model without changing any of its values, and hands the same model to
        /// the base constructor. If loading the audio list or building the option lists throws, the
        /// half-built object is cleaned up and the exception is rethrown. Calling base.Dispose
        /// skips this class's override, so only the base cleanup runs there and the unsubscribe
        /// step does not.
        /// </summary>
        public PortableRadioSystemKeysViewModel(PortableRadioSystemKeysModel portableradiosystem)
            : base(portableradiosystem)
        {
            try
            {
                _currentPortableRadioSystemKeysModel = portableradiosystem;
                // Keeps the collection reference that the utility returns. The file change handler
                // later replaces it with a newer reference from the same source.
                this._VACollections = VoiceAnnunciationUtility.AudioFiles;
                InitializeCollection();

            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Builds a view model for a brand-new option. The lists are prepared first. Then
        /// CreateOption creates a PortableRadioKeyPadsModel, and its SystemKeys model is adopted
        /// and reset to defaults. When CreateOption returns null, the constructor returns early
        /// with the model field null and CurrentElement left unset.
        /// </summary>
        public PortableRadioSystemKeysViewModel()
        {
            try
            {
                    this._VACollections = VoiceAnnunciationUtility.AudioFiles;
                    InitializeCollection();
                    PortableRadioKeyPadsModel portableRadioKeyPadsModel =
                    CurrentPersonalityModel.CreateOption<PortableRadioKeyPadsModel>(ViewModelEnum.PortableRadioKeyPadsViewModel);

                    if (portableRadioKeyPadsModel == null) return;

                    PortableRadioSystemKeysModel keyModel = portableRadioKeyPadsModel.SystemKeys;
                    _currentPortableRadioSystemKeysModel = keyModel;
                    // This must come after the field assignment above, because SetDefaultValues
                    // writes through CurrentPortableRadioSystemKeysModel, which returns that
                    // field.
                    SetDefaultValues();
                    keyModel.CurrentPersonalityModel = null;
                    CurrentElement = _currentPortableRadioSystemKeysModel;

            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

       
        #endregion

       

        #region EventHandler

        /// <summary>
        /// Removes this instance from the Caliburn.Micro event aggregator, so neither IHandle
        /// message reaches it afterwards. In the code shown, it is called only from Dispose(true).
        /// </summary>
        void UnsubscribeToEvents()
        {
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Reruns the model's business rule first, so the key values are current before Key2 to
        /// Key20 are re-announced. Key1, the switches and the voice-annunciation flags are not
        /// re-announced here.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel mod)
        {
            CurrentPortableRadioSystemKeysModel.RunBusinessRule();
            RaisePropertyChangesKeypadKeys();
        }

        /// <summary>
        /// First re-announces the voice-annunciation flags and tooltips, since a new or removed
        /// file changes them. Then, for each switch that has a selection, it reloads VACollections.
        /// On an Add, it also re-selects the program with the same Index from the fresh list.
        /// Failures are logged with the stack trace and rethrown to the caller.
        /// </summary>
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ModelView, "PortableRadioSystemKeysViewModel", new object[] { "Handle(VACFileChangeMode FileChangeMode)" });

                NotifyOfPropertyChange(() => this.IsVAEnableForSwitchA);
                NotifyOfPropertyChange(() => this.IsVAEnableForSwitchB);
                NotifyOfPropertyChange(() => this.SwitchAVATooltip);
                NotifyOfPropertyChange(() => this.SwitchBVATooltip);
                NotifyOfPropertyChange(() => this.IsVAEnableForSwitchC);
                NotifyOfPropertyChange(() => this.SwitchCVATooltip);
                // The Index is read before VACollections is replaced. The getter resolves the
                // selection through that list, so it may return null once the new list is in
                // place.
                if (SelectedVAForSwitchA != null)
                {
                    int selectedAudioForSwitchA = SelectedVAForSwitchA.Index;
                    this.VACollections = VoiceAnnunciationUtility.AudioFiles;
                    // This goes through the name setter, which only matches names while
                    // ImportViewModel.ImportInitiated is true.
                    SelectedVANameForSwitchA = "";
                    // Only an added file re-selects. For other modes the model keeps its stored
                    // program, and the getter shows it only if the new list still contains that
                    // Index. For example, if the stored Index is 5 and the reloaded list lacks 5,
                    // SelectedVAForSwitchA reads null while the model still holds the old program.
                    if (FileChangeMode == VACFileChangeMode.Add)
                    {
                        foreach (VoiceDataProgramInfo Program in this.VACollections)
                        {
                            if (Program.Index == selectedAudioForSwitchA)
                            {
                                // Assigning through the property stores the list's own instance in
                                // the model and announces both the selection and its name.
                                SelectedVAForSwitchA = Program;
                                break;
                            }
                        }
                    }
                }

                // This runs after switch A's reload, so the null test resolves switch B against
                // the refreshed list.
                if (SelectedVAForSwitchB != null)
                {
                    int selectedAudioForSwitchB = SelectedVAForSwitchB.Index;
                    this.VACollections = VoiceAnnunciationUtility.AudioFiles;
                    SelectedVANameForSwitchB = "";
                    if (FileChangeMode == VACFileChangeMode.Add)
                    {
                        foreach (VoiceDataProgramInfo Program in this.VACollections)
                        {
                            if (Program.Index == selectedAudioForSwitchB)
                            {
                                SelectedVAForSwitchB = Program;
                                break;
                            }
                        }
                    }
                }

                // The same steps for switch C. Its null test also sees any list that an earlier
                // branch already reloaded.
                if (SelectedVAForSwitchC != null)
                {
                    int selectedAudioForSwitchC = SelectedVAForSwitchC.Index;
                    this.VACollections = VoiceAnnunciationUtility.AudioFiles;
                    SelectedVANameForSwitchC = "";
                    if (FileChangeMode == VACFileChangeMode.Add)
                    {
                        foreach (VoiceDataProgramInfo Program in this.VACollections)
                        {
                            if (Program.Index == selectedAudioForSwitchC)
                            {
                                SelectedVAForSwitchC = Program;
                                break;
                            }
                        }
                    }
                }
                // When none of the three switches resolves to a selection, no branch reloaded the
                // list, so it is reloaded here. Each call that completes therefore leaves
                // VACollections set to the current AudioFiles.
                if (SelectedVAForSwitchA == null && SelectedVAForSwitchB == null && SelectedVAForSwitchC == null)
                {
                    this.VACollections = VoiceAnnunciationUtility.AudioFiles;
                }
                Logger.TraceExitMethod(Logger.ScreenType.ModelView, "PortableRadioSystemKeysViewModel", new object[] { "Handle(VACFileChangeMode FileChangeMode)" });
            }
            catch (Exception ex)
            {
                // Logs the method name, message and stack trace, then rethrows the exception
                // unchanged.
                Logger.Error(Logger.ScreenType.ModelView, "PortableRadioSystemKeysViewModel", new string[] { "Handle(VACFileChangeMode FileChangeMode)", ex.Message, ex.StackTrace });
                throw;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the inherited error panel entry with this screen's fixed label and Guid. ChildGuid
        /// is empty and no child object is attached.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Portable Radio Keypad Options";
            _errorPanelFields.Name = "Portable Radio Keypad Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        /// <summary>
        /// Builds every option list from its enum and replaces any previous list objects. It raises
        /// no change notices for the list properties. Both constructors call it before anything
        /// else.
        /// </summary>
        public void InitializeCollection()
        {
            _systemKeysList = new List<PortableSystemKeys>(ToneEncodeOption.EnumToListSortAscending<PortableSystemKeys>());
            _systemKnobOptionsList = new List<PortableSystemKnobKeys>(ToneEncodeOption.EnumToListSortAscending<PortableSystemKnobKeys>());

            _xg75PEsystemSwitchAOptionsList = new List<XG75PEPortableSystemSwitchAKeys>(ToneEncodeOption.EnumToListSortAscending<XG75PEPortableSystemSwitchAKeys>());
            _xg75PEsystemSwitchBOptionsList = new List<XG75PEPortableSystemSwitchBKeys>(ToneEncodeOption.EnumToListSortAscending<XG75PEPortableSystemSwitchBKeys>());
            _xg75PEsystemSwitchCOptionsList = new List<XG75PEPortableSystemSwitchCKeys>(ToneEncodeOption.EnumToListSortAscending<XG75PEPortableSystemSwitchCKeys>());

 
            _systemSwitchOptionsList = new List<PortableSystemSwitchKeys>(ToneEncodeOption.EnumToListSortAscending<PortableSystemSwitchKeys>());
            _systemSwitchCOptionsList = new List<PortableSystemSwitchCKeys>(ToneEncodeOption.EnumToList<PortableSystemSwitchCKeys>());
        }

        /// <summary>
        /// Restores the defaults and then announces every property the view can show, because
        /// SetDefaultValues writes the model directly and raises nothing itself. Computed flags and
        /// tooltips are included because they depend on the switches, Key1 and the
        /// voice-annunciation selections that were just reset.
        /// </summary>
        public void ResetValues()
        {
            SetDefaultValues();
            // The XG75PE switches are announced first here. This goes through the private
            // overload, which takes two or more names.
            RaisePropertyChanged("XG75PESwitchA", "XG75PESwitchB", "XG75PESwitchC");  
            RaisePropertyChanged("SwitchA", "SwitchB", "SwitchC");
            RaisePropertyChanged("Key1");
            RaisePropertyChangesKeypadKeys();
            RaisePropertyChanged("SelectedVAForSwitchA", "SelectedVANameForSwitchA");
            RaisePropertyChanged("SelectedVAForSwitchB", "SelectedVANameForSwitchB");
            NotifyOfPropertyChange(() => IsSwitchCEnable);
            NotifyOfPropertyChange(() => IsSwitchXG75PECEnable);
            NotifyOfPropertyChange(() => IsVAEnableForSwitchA);
            NotifyOfPropertyChange(() => IsVAEnableForSwitchB);
            NotifyOfPropertyChange(() => SwitchCInfoTooltip);
            NotifyOfPropertyChange(() => SwitchAVATooltip);
            NotifyOfPropertyChange(() => SwitchBVATooltip);
            NotifyOfPropertyChange(() => IsSwitchHasError);
            // Switch C's selection is announced after the other tooltips, together with its own
            // flag and tooltip just below.
            RaisePropertyChanged("SelectedVAForSwitchC", "SelectedVANameForSwitchC");
            NotifyOfPropertyChange(() => IsVAEnableForSwitchC);
            NotifyOfPropertyChange(() => SwitchCVATooltip);
        }

        /// <summary>Raises the change of each named property in turn.</summary>
        private void RaisePropertyChanged(string first, string second, params string[] rest)
        {
            // Each name is passed to the single-name overload. This overload needs at least two
            // arguments, so calls with one name never reach it.
            RaisePropertyChanged(first);
            RaisePropertyChanged(second);
            foreach (string name in rest)
            {
                RaisePropertyChanged(name);
            }
        }

        /// <summary>
        /// Announces Key2 to Key20 but not Key1. ResetValues and the Key1 setter raise Key1
        /// separately.
        /// </summary>
        public void RaisePropertyChangesKeypadKeys()
        {
            RaisePropertyChanged("Key2", "Key3", "Key4", "Key5", "Key6", "Key7", "Key8", "Key9", "Key10", "Key11", "Key12", "Key13", "Key14", "Key15", "Key16", "Key17", "Key18", "Key19", "Key20");
        }


        #endregion

        #region Properties

        /// <summary>
        /// Returns the list built by InitializeCollection, or null if that has not run. The same
        /// holds for the three list properties below.
        /// </summary>
        public List<PortableSystemKeys> SystemKeysList
        {
            get { return _systemKeysList; }
        }

        public List<PortableSystemKnobKeys> SystemKnobOptionsList
        {
            get { return _systemKnobOptionsList; }
        }

        public List<PortableSystemSwitchKeys> SystemSwitchOptionsList
        {
            get { return _systemSwitchOptionsList; }
        }

        public List<PortableSystemSwitchCKeys> SystemSwitchCOptionsList
        {
            get { return _systemSwitchCOptionsList; }
        }

        /// <summary>
        /// Writes through to the model and then announces the values that depend on it.
        /// IsSwitchCEnable requires SwitchA to be SpBe1. On XG75 radios, the voice-annunciation
        /// flags and the switch A tooltip test SwitchA. IsSwitchSupportedRadio is re-announced as
        /// well.
        /// </summary>
        public PortableSystemSwitchKeys SwitchA
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.SwitchA;
            }
            set
            {
              
                    CurrentPortableRadioSystemKeysModel.SwitchA = value;
                    // ValidateSwitchAB only re-announces SwitchA and SwitchB, so the view re-reads
                    // both switches after either one changes.
                    ValidateSwitchAB();
                    RaisePropertyChanged("SwitchA");
                    NotifyOfPropertyChange(() => SwitchB);
                    NotifyOfPropertyChange(() => IsVAEnableForSwitchA);
                    NotifyOfPropertyChange(() => IsVAEnableForSwitchB);
                    NotifyOfPropertyChange(() => SwitchAVATooltip);
                    NotifyOfPropertyChange(() => IsSwitchCEnable);
                    NotifyOfPropertyChange(()=>IsSwitchSupportedRadio);
            }
        }

        /// <summary>
        /// Mirrors SwitchA. IsSwitchCEnable also requires SwitchB to be SpBe2, and on XG75 radios
        /// IsVAEnableForSwitchB and the switch B tooltip test this value.
        /// </summary>
        public PortableSystemSwitchKeys SwitchB
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.SwitchB;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.SwitchB = value;
                ValidateSwitchAB();
                RaisePropertyChanged("SwitchB");
                NotifyOfPropertyChange(() => SwitchA);
                NotifyOfPropertyChange(() => IsVAEnableForSwitchA);
                NotifyOfPropertyChange(() => IsVAEnableForSwitchB);
                NotifyOfPropertyChange(() => SwitchBVATooltip);
                NotifyOfPropertyChange(() => IsSwitchCEnable);
                NotifyOfPropertyChange(()=>IsSwitchSupportedRadio);
            }
        }

        /// <summary>
        /// Announces only SwitchC itself. None of the computed flags in this class read SwitchC;
        /// the switch C voice-annunciation checks read XG75PESwitchC instead.
        /// </summary>
        public PortableSystemSwitchCKeys SwitchC
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.SwitchC;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.SwitchC = value;
                RaisePropertyChanged("SwitchC");
            }
        }

        /// <summary>
        /// IsSwitchCEnable requires Key1 to be Sql_Up, so changing it re-announces that flag, along
        /// with IsSwitchXG75PECEnable.
        /// </summary>
        public PortableSystemKnobKeys Key1
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key1;
              
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key1 = value;
                RaisePropertyChanged("Key1");
                NotifyOfPropertyChange(() => IsSwitchCEnable);
                NotifyOfPropertyChange(() => IsSwitchXG75PECEnable);
            }
        }

        /// <summary>
        /// Key2 to Key20 all pass straight through to the model property of the same name and
        /// announce only that key. None of the computed flags read them.
        /// </summary>
        public PortableSystemKeys Key2
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key2;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key2 = value;
                RaisePropertyChanged("Key2");
            }
        }

        public PortableSystemKeys Key3
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key3;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key3 = value;
                RaisePropertyChanged("Key3");
            }
        }

        public PortableSystemKeys Key4
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key4;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key4 = value;
                RaisePropertyChanged("Key4");
            }
        }

        public PortableSystemKeys Key5
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key5;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key5 = value;
                RaisePropertyChanged("Key5");
            }
        }

        public PortableSystemKeys Key6
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key6;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key6 = value;
                RaisePropertyChanged("Key6");
            }
        }

        public PortableSystemKeys Key7
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key7;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key7 = value;
                RaisePropertyChanged("Key7");
            }
        }

        public PortableSystemKeys Key8
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key8;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key8 = value;
                RaisePropertyChanged("Key8");
            }
        }

        public PortableSystemKeys Key9
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key9;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key9 = value;
                RaisePropertyChanged("Key9");
            }
        }

        public PortableSystemKeys Key10
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key10;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key10 = value;
                RaisePropertyChanged("Key10");
            }
        }

        public PortableSystemKeys Key11
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key11;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key11 = value;
                RaisePropertyChanged("Key11");
            }
        }

        public PortableSystemKeys Key12
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key12;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key12 = value;
                RaisePropertyChanged("Key12");
            }
        }

        /// <summary>
        /// SetDefaultValues sets this key to PortableSystemKeys.None. It is the only one of Key2 to
        /// Key20 left without a function by default.
        /// </summary>
        public PortableSystemKeys Key13
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key13;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key13 = value;
                RaisePropertyChanged("Key13");
            }
        }

        public PortableSystemKeys Key14
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key14;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key14 = value;
                RaisePropertyChanged("Key14");
            }
        }

        public PortableSystemKeys Key15
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key15;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key15 = value;
                RaisePropertyChanged("Key15");
            }
        }

        public PortableSystemKeys Key16
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key16;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key16 = value;
                RaisePropertyChanged("Key16");
            }
        }

        public PortableSystemKeys Key17
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key17;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key17 = value;
                RaisePropertyChanged("Key17");
            }
        }

        public PortableSystemKeys Key18
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key18;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key18 = value;
                RaisePropertyChanged("Key18");
            }
        }

        public PortableSystemKeys Key19
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key19;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key19 = value;
                RaisePropertyChanged("Key19");
            }
        }

        /// <summary>
        /// The last key that RaisePropertyChangesKeypadKeys, and through it the band split handler,
        /// re-announces.
        /// </summary>
        public PortableSystemKeys Key20
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.Key20;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.Key20 = value;
                RaisePropertyChanged("Key20");
            }
        }

        /// <summary>
        /// Excluded from YAML serialization. Replacing the list announces only VACollections, so
        /// the SelectedVA getters are re-read only when their own notices are raised.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<VoiceDataProgramInfo> VACollections
        {
            get { return this._VACollections; }
            set
            {
                _VACollections = value;
                RaisePropertyChanged("VACollections");
            }
        }

        /// <summary>
        /// Matches the model's stored program to the VACollections entry with the same Index, so
        /// the item returned comes from the current list. For example, with Index 3 stored and
        /// entries 1 to 5 in the list, the list's entry 3 is returned. If the list lacks Index 3,
        /// or the list or the stored value is null, the result is null while the model keeps its
        /// value.
        /// </summary>
        [CompareProperty("System Keys - Voice Annunciation (A)", 6, false, "", "", false)]
        public VoiceDataProgramInfo SelectedVAForSwitchA
        {
            get
            {
                if (CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchA != null && VACollections != null)
                {
                    foreach (VoiceDataProgramInfo Program in VACollections)
                    {
                        if (Program.Index == CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchA.Index)
                        {
                            return Program;
                        }
                    }
                    return null;
                }
                else
                {
                    return null;
                }
            }
            // Stores the value as given, null included, and announces both the selection and its
            // display name.
            set
            {
                CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchA = value;
                RaisePropertyChanged("SelectedVAForSwitchA");
                RaisePropertyChanged("SelectedVANameForSwitchA");
            }
        }

        /// <summary>
        /// Display text built from the model's own program, not from the list entry. For example,
        /// Index 4 with Name Scan gives "4 Scan"; with nothing stored, it returns an empty string.
        /// </summary>
        public string SelectedVANameForSwitchA
        {
            get
            {

                if (CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchA != null)
                {
                    return (CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchA.Index) + " " + CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchA.Name;
                }
                else
                {
                    return "";
                }
            }
            // Acts only during an import and only when a list is loaded. The value is compared
            // with each program's Name, not the Index-prefixed display text. The first match is
            // stored in the model without a change notice. In every other case the value is
            // ignored.
            set
            {
                if (ImportViewModel.ImportInitiated && VACollections != null)
                {
                    foreach (VoiceDataProgramInfo Program in VACollections)
                    {
                        if (Program.Name == value)
                        {
                            CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchA = Program;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same Index lookup as switch A, applied to the model's SelectedVAForSwitchB.
        /// </summary>
        [CompareProperty("System Keys - Voice Annunciation (B)", 7, false, "", "", false)]
        public VoiceDataProgramInfo SelectedVAForSwitchB
        {
            get
            {
                if (CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchB != null && VACollections != null)
                {
                    foreach (VoiceDataProgramInfo Program in VACollections)
                    {
                        if (Program.Index == CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchB.Index)
                        {
                            return Program;
                        }
                    }
                    return null;
                }
                else
                {
                    return null;
                }
            }
            // Stores the value as given, null included, and announces both the selection and its
            // name.
            set
            {
                CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchB = value;
                RaisePropertyChanged("SelectedVAForSwitchB");
                RaisePropertyChanged("SelectedVANameForSwitchB");
            }
        }

        /// <summary>
        /// Same "Index Name" display text as switch A, built from the model's switch B program.
        /// </summary>
        public string SelectedVANameForSwitchB
        {
            get
            {

                if (CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchB != null)
                {
                    return (CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchB.Index) + " " + CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchB.Name;
                }
                else
                {
                    return "";
                }
            }
            // Stores a program by Name match only during an import, as for switch A.
            set
            {
                if (ImportViewModel.ImportInitiated && VACollections != null)
                {
                    foreach (VoiceDataProgramInfo Program in VACollections)
                    {
                        if (Program.Name == value)
                        {
                            CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchB = Program;
                            break;
                        }
                    }
                }
            }
        }

         #region Extra property for VA for SwitchC
        /// <summary>
        /// Same Index lookup as switch A, applied to the model's SelectedVAForSwitchC.
        /// </summary>
        [CompareProperty("System Keys - Voice Annunciation (C)", 8, false, "", "", false)]
        public VoiceDataProgramInfo SelectedVAForSwitchC
        {
            get
            {
                if (CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchC != null && VACollections != null)
                {
                    foreach (VoiceDataProgramInfo Program in VACollections)
                    {
                        if (Program.Index == CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchC.Index)
                        {
                            return Program;
                        }
                    }
                    return null;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchC = value;
                RaisePropertyChanged("SelectedVAForSwitchC");
                RaisePropertyChanged("SelectedVANameForSwitchC");
            }
        }

        /// <summary>
        /// Same display text and import-only setter as switch A, for switch C.
        /// </summary>
        public string SelectedVANameForSwitchC
        {
            get
            {

                if (CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchC != null)
                {
                    return (CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchC.Index) + " " + CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchC.Name;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (ImportViewModel.ImportInitiated && VACollections != null)
                {
                    foreach (VoiceDataProgramInfo Program in VACollections)
                    {
                        if (Program.Name == value)
                        {
                            CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchC = Program;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// True when the active band split's radio ID matches one of four radios. Convert.ToInt32
        /// turns each Radios member into its underlying number for the comparison. It reads through
        /// the personality synopsis on every access, so nothing is cached.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadio
        {
            get
            {
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xtl5000) )
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio) )
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75pe))); ;
            }
        }

        /// <summary>
        /// A narrower set than IsSupportedRadio: only XG75 and XG75PE. The SwitchA and SwitchB
        /// setters re-announce it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitchSupportedRadio
        {
            get
            {
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75pe)));
            }
           
        }

        /// <summary>
        /// True only for XG75PE. IsVAEnableForSwitchC and SwitchCVATooltip use it as their radio
        /// check.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitchCSupportedRadio
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75pe));
            }
          
        }

        /// <summary>
        /// All four conditions must hold. For example, an XG75PE radio with SwitchA at SpBe1,
        /// SwitchB at SpBe2 and Key1 at Sql_Up gives true, and changing any one of these gives
        /// false. This is why the SwitchA, SwitchB and Key1 setters all re-announce it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitchCEnable
        {
            get
            {
                return (((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75pe)) && 
                    SwitchA ==  PortableSystemSwitchKeys.SpBe1 && SwitchB ==  PortableSystemSwitchKeys.SpBe2)
                    && (Key1 == PortableSystemKnobKeys.Sql_Up));
            }

        }

        /// <summary>
        /// False unless the voice-annunciation option exists, is enabled and has a non-null
        /// VACFilePath. Unlike the tooltip getters, this only tests for null, not for an empty
        /// path, and does not look at the utility's FilePath.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVAEnableForSwitchA
        {
            get
            {
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);

                if (voiceAnnunciationModel != null)
                {
                    if ((voiceAnnunciationModel.EnableVoiceAnnunciation == true) && (voiceAnnunciationModel.VACFilePath != null))
                    {

                        // On XG75 the shared switch property is tested against eight values. On
                        // XG75PE, the XG75PE-specific switch is tested against its own four
                        // values. Any other radio falls through to false.
                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75))
                        {
                            if ((SwitchA == PortableSystemSwitchKeys.PVToverride) || (SwitchA == PortableSystemSwitchKeys.PVToverride2) ||
                                (SwitchA == PortableSystemSwitchKeys.NoiseCanceling) || (SwitchA == PortableSystemSwitchKeys.NoiseCanceling2) ||
                                (SwitchA == PortableSystemSwitchKeys.PRToverride) || (SwitchA == PortableSystemSwitchKeys.PRToverride2) ||
                                (SwitchA == PortableSystemSwitchKeys.Scan) || (SwitchA == PortableSystemSwitchKeys.Scan2))
                            {
                                return true;
                            }
                        }

                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75pe))
                        {
                            if ((XG75PESwitchA == XG75PEPortableSystemSwitchAKeys.Scan) || (XG75PESwitchA == XG75PEPortableSystemSwitchAKeys.TalkAround) ||
                            (XG75PESwitchA == XG75PEPortableSystemSwitchAKeys.Private) || (XG75PESwitchA == XG75PEPortableSystemSwitchAKeys.NoisCan))
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                    else { return false; }
                }
                else { return false; }
            }
        }

        /// <summary>
        /// The same rules as switch A, applied to SwitchB on XG75 and to XG75PESwitchB on XG75PE.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVAEnableForSwitchB
        {
            get
            {
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);

                if (voiceAnnunciationModel != null)
                {
                    if ((voiceAnnunciationModel.EnableVoiceAnnunciation == true) && (voiceAnnunciationModel.VACFilePath != null))
                    {
                        
                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75))
                        {
                            if ((SwitchB == PortableSystemSwitchKeys.PVToverride) || (SwitchB == PortableSystemSwitchKeys.PVToverride2) ||
                                (SwitchB == PortableSystemSwitchKeys.NoiseCanceling) || (SwitchB == PortableSystemSwitchKeys.NoiseCanceling2) ||
                                (SwitchB == PortableSystemSwitchKeys.PRToverride) || (SwitchB == PortableSystemSwitchKeys.PRToverride2) ||
                                (SwitchB ==  PortableSystemSwitchKeys.Scan) || (SwitchB == PortableSystemSwitchKeys.Scan2)) 
                            {
                                return true;
                            }
                        }

                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75pe))
                        {
                          if  ((XG75PESwitchB == XG75PEPortableSystemSwitchBKeys.Scan) || (XG75PESwitchB == XG75PEPortableSystemSwitchBKeys.TalkAround) ||
                             (XG75PESwitchB == XG75PEPortableSystemSwitchBKeys.Private) || (XG75PESwitchB == XG75PEPortableSystemSwitchBKeys.NoisCan))
                          {
                              return true;
                          }
                        }
                        return false;
                    }
                    else { return false; }
                }
                else { return false; }
            }
        }


        /// <summary>
        /// The same option checks as switches A and B, but only XG75PE radios can enable it, using
        /// the XG75PESwitchC value.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVAEnableForSwitchC
        {
            get
            {
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);

                if (voiceAnnunciationModel != null)
                {
                    if ((voiceAnnunciationModel.EnableVoiceAnnunciation == true) && (voiceAnnunciationModel.VACFilePath != null))
                    {

                        if (IsSwitchCSupportedRadio)
                        {
                            if ((XG75PESwitchC == XG75PEPortableSystemSwitchCKeys.Scan) || (XG75PESwitchC == XG75PEPortableSystemSwitchCKeys.TalkAround) ||
                            (XG75PESwitchC == XG75PEPortableSystemSwitchCKeys.Private) || (XG75PESwitchC == XG75PEPortableSystemSwitchCKeys.NoisCan))
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                    else { return false; }
                }
                else { return false; }
            }
        }

        /// <summary>
        /// Three translated lines joined by newline characters, translated again on every read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchRadioTooltip
        {
            get
            {
                return ((Translate.Translate("Enfor")).ToString() + "\n" + (Translate.Translate("XG_75P")).ToString() + "\n" + (Translate.Translate("XG_75PE")).ToString());
            }
        }

        /// <summary>
        /// The same construction as SwitchRadioTooltip, but with only two translated lines.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchCRadioTooltip
        {
            get
            {
                return ((Translate.Translate("Enfor")).ToString() + "\n" + (Translate.Translate("XG_75PE")).ToString());
            }
        }

        /// <summary>
        /// Fixed English text; unlike the radio tooltips, it is not passed through Translate.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchCInfoTooltip
        {
            get
            {
                return ("Enabled only when Switch A is \"Bank A\" and Switch B is \"Bank B\"");
            }
        }

        /// <summary>
        /// Has three outcomes. It returns the translated EnableVAToolTip text when the option is
        /// missing or disabled, or when the option's VACFilePath or the utility's FilePath is null
        /// or empty. On XG75 or XG75PE radios, it returns a fixed hint when switch A holds none of
        /// the enabling functions. Otherwise it returns an empty string. For those two radios with
        /// both paths set, the hint appears exactly when IsVAEnableForSwitchA is false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchAVATooltip
        {
            get
            {
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);
                if (voiceAnnunciationModel != null)
                {
                    if ((voiceAnnunciationModel.EnableVoiceAnnunciation == true) && (voiceAnnunciationModel.VACFilePath != null) && (voiceAnnunciationModel.VACFilePath != "")
                    && (VoiceAnnunciationUtility.FilePath != "") && (VoiceAnnunciationUtility.FilePath != null))
                    {
                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75))
                        {
                            if ((SwitchA != PortableSystemSwitchKeys.PVToverride) && (SwitchA != PortableSystemSwitchKeys.PVToverride2) &&
                                (SwitchA != PortableSystemSwitchKeys.NoiseCanceling) && (SwitchA != PortableSystemSwitchKeys.NoiseCanceling2) &&
                                (SwitchA != PortableSystemSwitchKeys.PRToverride) && (SwitchA != PortableSystemSwitchKeys.PRToverride2) &&
                                (SwitchA != PortableSystemSwitchKeys.Scan) && (SwitchA != PortableSystemSwitchKeys.Scan2))
                            {
                                return "VA will be enabled only when Switch A has any one of the following \n" +
                                            "PVT ON/OFF \n" +
                                                "NC ON/OFF \n" +
                                                    "SCAN ON/OFF \n" +
                                                        "TA ON/OFF";
                            }
                        }

                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75pe))
                        {
                            if ((XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.Scan) && (XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.TalkAround) &&
                            (XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.Private) && (XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.NoisCan))
                            {
                                return "VA will be enabled only when Switch A has any one of the following \n" +
                                            "PRIVATE \n" +
                                                "NOIS CAN \n" +
                                                    "SCAN \n" +
                                                        "TALKARND";
                            }
                        }
                        return string.Empty;
                    }
                    else
                    {
                        return ((Translate.Translate("EnableVAToolTip")).ToString());
                    }
                }
                else
                {
                    return ((Translate.Translate("EnableVAToolTip")).ToString());
                }
            }
        }

        /// <summary>
        /// The same three outcomes as SwitchAVATooltip, tested against SwitchB on XG75 and
        /// XG75PESwitchB on XG75PE.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchBVATooltip
        {
            get
            {
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);
                if (voiceAnnunciationModel != null)
                {
                    if ((voiceAnnunciationModel.EnableVoiceAnnunciation == true) && (voiceAnnunciationModel.VACFilePath != null) && (voiceAnnunciationModel.VACFilePath != "")
                    && (VoiceAnnunciationUtility.FilePath != "") && (VoiceAnnunciationUtility.FilePath != null))
                    {
                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75))
                        {
                            if ((SwitchB != PortableSystemSwitchKeys.PVToverride) && (SwitchB != PortableSystemSwitchKeys.PVToverride2) &&
                                (SwitchB != PortableSystemSwitchKeys.NoiseCanceling) && (SwitchB != PortableSystemSwitchKeys.NoiseCanceling2) &&
                                (SwitchB != PortableSystemSwitchKeys.PRToverride) && (SwitchB != PortableSystemSwitchKeys.PRToverride2) &&
                                (SwitchB != PortableSystemSwitchKeys.Scan) && (SwitchB != PortableSystemSwitchKeys.Scan2)) 
                            {
                                return "VA will be enabled only when Switch B has any one of the following \n" +
                                            "PVT ON/OFF \n" +
                                                "NC ON/OFF \n" +
                                                    "SCAN ON/OFF \n" +
                                                        "TA ON/OFF";
                            }
                        }

                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75pe))
                        {
                            if ((XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.Scan) && (XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.TalkAround) &&
                            (XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.Private) && (XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.NoisCan))
                            {
                                return "VA will be enabled only when Switch B has any one of the following \n" +
                                            "PRIVATE \n" +
                                                "NOIS CAN \n" +
                                                    "SCAN \n" +
                                                        "TALKARND";
                            }
                        }
                        return string.Empty;
                    }
                    else
                    {
                        return ((Translate.Translate("EnableVAToolTip")).ToString());
                    }
                }
                else
                {
                    return ((Translate.Translate("EnableVAToolTip")).ToString());
                }
            }
        }

        /// <summary>
        /// The same outcomes for switch C, but a hint can appear only on XG75PE, using
        /// XG75PESwitchC.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchCVATooltip
        {
            get
            {
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);
                if (voiceAnnunciationModel != null)
                {
                    if ((voiceAnnunciationModel.EnableVoiceAnnunciation == true) && (voiceAnnunciationModel.VACFilePath != null) && (voiceAnnunciationModel.VACFilePath != "")
                    && (VoiceAnnunciationUtility.FilePath != "") && (VoiceAnnunciationUtility.FilePath != null))
                    {

                        if (IsSwitchCSupportedRadio)
                        {
                            if ((XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.Scan) && (XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.TalkAround) &&
                            (XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.Private) && (XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.NoisCan))
                            {
                                return "VA will be enabled only when Switch C has any one of the following \n" +
                                            "PRIVATE \n" +
                                                "NOIS CAN \n" +
                                                    "SCAN \n" +
                                                        "TALKARND";
                            }
                        }
                        return string.Empty;
                    }
                    else
                    {
                        return ((Translate.Translate("EnableVAToolTip")).ToString());
                    }
                }
                else
                {
                    return ((Translate.Translate("EnableVAToolTip")).ToString());
                }
            }
        }

        /// <summary>
        /// True only when the inherited _errors collection has an entry under the key "SwitchA". An
        /// error stored under "SwitchB" alone does not make it true. ResetValues re-announces it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitchHasError
        {
            get
            {
                if (_errors != null && _errors.ContainsKey("SwitchA"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Constant text; nothing in this class decides when it is shown.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SwitchErrorToolTip
        {
            get
            {
                return ("Invalid Key Combination. Both Keys A & B cannot be used to Configure for OTP MODE");
            }
            
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<XG75PEPortableSystemSwitchAKeys> XG75PESystemSwitchAOptionsList
        {
            get { return _xg75PEsystemSwitchAOptionsList; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<XG75PEPortableSystemSwitchBKeys> XG75PESystemSwitchBOptionsList
        {
            get { return _xg75PEsystemSwitchBOptionsList; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<XG75PEPortableSystemSwitchCKeys> XG75PESystemSwitchCOptionsList
        {
            get { return _xg75PEsystemSwitchCOptionsList; }
        }

        /// <summary>
        /// True when the radio ID is that of Apx8000 or Xg75pe.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitch75PESupportedRadio
        {
            get
            {
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx8000))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75pe)));
            }
        }


        /// <summary>
        /// Reads only the radio ID, for the same two radios as IsSwitch75PESupportedRadio. Unlike
        /// IsSwitchCEnable, it does not depend on any key or switch.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSwitchXG75PECEnable
        {
            get
            {
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Apx8000))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Xg75pe)));
            }
        }

        /// <summary>
        /// The new value is written first. If it is Channel and either of the other two switches is
        /// not Channel, the user is asked whether to move all three to Channel. For example, with B
        /// at Scan and C at None, choosing Channel for A and answering Yes sets all three to
        /// Channel. If B and C are already Channel, no prompt is shown.
        /// </summary>
        public XG75PEPortableSystemSwitchAKeys XG75PESwitchA
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.XG75PESwitchA;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.XG75PESwitchA = value;

                if (value == XG75PEPortableSystemSwitchAKeys.Channel)
                {
                    if ((CurrentPortableRadioSystemKeysModel.XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.Channel) ||
                    (CurrentPortableRadioSystemKeysModel.XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.Channel))
                    {
                        // Yes moves all three switches to Channel. No leaves A at Channel and the
                        // other two switches as they were.
                        if (RPMMessageBox.Show("Selecting Channel Bank in one position will make other three positions also to Channel Bank. Do you want to proceed?", "Channel Bank", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchA = XG75PEPortableSystemSwitchAKeys.Channel;
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchB = XG75PEPortableSystemSwitchBKeys.Channel;
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchC = XG75PEPortableSystemSwitchCKeys.Channel;
                        }
                        else
                        {
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchA = XG75PEPortableSystemSwitchAKeys.Channel;
                        }
                    }
                }

                // B and C are re-announced because the Yes branch may have changed them. The
                // voice-annunciation flags for all three switches are re-announced because each
                // one reads its own XG75PE switch.
                RaisePropertyChanged("XG75PESwitchA");
                NotifyOfPropertyChange(() => XG75PESwitchB);
                NotifyOfPropertyChange(() => XG75PESwitchC);
                NotifyOfPropertyChange(() => IsVAEnableForSwitchA);
                NotifyOfPropertyChange(() => IsVAEnableForSwitchB);
                NotifyOfPropertyChange(() => IsVAEnableForSwitchC);
                NotifyOfPropertyChange(() => SwitchAVATooltip);
                NotifyOfPropertyChange(() => IsSwitchXG75PECEnable);
            }
        }
        /// <summary>
        /// The same Channel prompt as XG75PESwitchA. Here switch B is the one kept at Channel when
        /// the answer is No.
        /// </summary>
        public XG75PEPortableSystemSwitchBKeys XG75PESwitchB
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.XG75PESwitchB;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.XG75PESwitchB = value;
                if (value == XG75PEPortableSystemSwitchBKeys.Channel)
                {
                    if ((CurrentPortableRadioSystemKeysModel.XG75PESwitchC != XG75PEPortableSystemSwitchCKeys.Channel)
                           || (CurrentPortableRadioSystemKeysModel.XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.Channel))
                    {
                        if (RPMMessageBox.Show("Selecting Channel Bank in one position will make other three positions also to Channel Bank. Do you want to proceed?", "Channel Bank", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchA = XG75PEPortableSystemSwitchAKeys.Channel;
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchB = XG75PEPortableSystemSwitchBKeys.Channel;
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchC = XG75PEPortableSystemSwitchCKeys.Channel;
                        }
                        else
                        {
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchB = XG75PEPortableSystemSwitchBKeys.Channel;
                        }
                    }
                }


                // A and C are re-announced because answering Yes can move them to Channel.
                RaisePropertyChanged("XG75PESwitchB");
                NotifyOfPropertyChange(() => XG75PESwitchA);
                NotifyOfPropertyChange(() => XG75PESwitchC);
                NotifyOfPropertyChange(() => IsVAEnableForSwitchA);
                NotifyOfPropertyChange(() => IsVAEnableForSwitchB);
                NotifyOfPropertyChange(() => IsVAEnableForSwitchC);
                NotifyOfPropertyChange(() => SwitchBVATooltip);
                NotifyOfPropertyChange(() => IsSwitchXG75PECEnable);
            }
        }

        /// <summary>
        /// The same Channel prompt again. Switch C is kept at Channel on No, and the notices that
        /// follow refresh the other two switches and the flags that read them.
        /// </summary>
        public XG75PEPortableSystemSwitchCKeys XG75PESwitchC
        {
            get
            {
                return CurrentPortableRadioSystemKeysModel.XG75PESwitchC;
            }
            set
            {
                CurrentPortableRadioSystemKeysModel.XG75PESwitchC = value;
                if (value == XG75PEPortableSystemSwitchCKeys.Channel)
                {
                    if ((CurrentPortableRadioSystemKeysModel.XG75PESwitchB != XG75PEPortableSystemSwitchBKeys.Channel)
                          || (CurrentPortableRadioSystemKeysModel.XG75PESwitchA != XG75PEPortableSystemSwitchAKeys.Channel))
                    {
                        if (RPMMessageBox.Show("Selecting Channel Bank in one position will make other three positions also to Channel Bank. Do you want to proceed?", "Channel Bank", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchA = XG75PEPortableSystemSwitchAKeys.Channel;
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchB = XG75PEPortableSystemSwitchBKeys.Channel;
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchC = XG75PEPortableSystemSwitchCKeys.Channel;
                        }
                        else
                        {
                            CurrentPortableRadioSystemKeysModel.XG75PESwitchC = XG75PEPortableSystemSwitchCKeys.Channel;
                        }
                    }
                }

                RaisePropertyChanged("XG75PESwitchC");
                NotifyOfPropertyChange(() => XG75PESwitchA);
                NotifyOfPropertyChange(() => XG75PESwitchB);
                NotifyOfPropertyChange(() => IsVAEnableForSwitchA);
                NotifyOfPropertyChange(() => IsVAEnableForSwitchB);
                NotifyOfPropertyChange(() => IsVAEnableForSwitchC);
                NotifyOfPropertyChange(() => SwitchCVATooltip);
            }
        }

        /// <summary>
        /// Only forwards to the base implementation.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        /// <summary>
        /// Read-only. In this class the model can be replaced only by constructing a new view
        /// model.
        /// </summary>
        public PortableRadioSystemKeysModel CurrentPortableRadioSystemKeysModel
        {
            get { return _currentPortableRadioSystemKeysModel; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes defaults straight to the model instead of through this class's setters, so no
        /// change notices are raised and the Channel prompt in the XG75PE setters is not shown. All
        /// six switches become None, Key1 becomes Sql_Up, each of Key2 to Key20 gets a fixed
        /// function, and all three voice-annunciation selections are cleared. Callers must announce
        /// the changes afterwards, as ResetValues does.
        /// </summary>
        private void SetDefaultValues()
        {   

            CurrentPortableRadioSystemKeysModel.SwitchA = PortableSystemSwitchKeys.None;
            CurrentPortableRadioSystemKeysModel.SwitchB = PortableSystemSwitchKeys.None;
            CurrentPortableRadioSystemKeysModel.SwitchC = PortableSystemSwitchCKeys.None;
            CurrentPortableRadioSystemKeysModel.Key1 = PortableSystemKnobKeys.Sql_Up;
            CurrentPortableRadioSystemKeysModel.Key2 = PortableSystemKeys.Pvt_On_OFF;
            CurrentPortableRadioSystemKeysModel.Key3 = PortableSystemKeys.Ps;
            CurrentPortableRadioSystemKeysModel.Key4 = PortableSystemKeys.Noise_Canceling;
            CurrentPortableRadioSystemKeysModel.Key5 = PortableSystemKeys.Lamp;
            CurrentPortableRadioSystemKeysModel.Key6 = PortableSystemKeys.TalkAround_S2;
            CurrentPortableRadioSystemKeysModel.Key7 = PortableSystemKeys.Monitor;
            CurrentPortableRadioSystemKeysModel.Key8 = PortableSystemKeys.TalkAround_S1;
            CurrentPortableRadioSystemKeysModel.Key9 = PortableSystemKeys.Chan_Up;
            CurrentPortableRadioSystemKeysModel.Key10 = PortableSystemKeys.Chan_Down;
            CurrentPortableRadioSystemKeysModel.Key11 = PortableSystemKeys.PTT2;
            CurrentPortableRadioSystemKeysModel.Key12 = PortableSystemKeys.Scan1;
            CurrentPortableRadioSystemKeysModel.Key13 = PortableSystemKeys.None;
            CurrentPortableRadioSystemKeysModel.Key14 = PortableSystemKeys.HOME;
            CurrentPortableRadioSystemKeysModel.Key15 = PortableSystemKeys.Repeater_Talkaround;
            CurrentPortableRadioSystemKeysModel.Key16 = PortableSystemKeys.Repeater_Talkaround_Id_Off;
            CurrentPortableRadioSystemKeysModel.Key17 = PortableSystemKeys.Scandefeat;
            CurrentPortableRadioSystemKeysModel.Key18 = PortableSystemKeys.PTT_ID_Hiliting;
            CurrentPortableRadioSystemKeysModel.Key19 = PortableSystemKeys.PTT_ID_RST;
            CurrentPortableRadioSystemKeysModel.Key20 = PortableSystemKeys.PTT_ID_EMERG;
            CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchA = null;
            CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchB = null;
            CurrentPortableRadioSystemKeysModel.SelectedVAForSwitchC = null;
            CurrentPortableRadioSystemKeysModel.XG75PESwitchA = XG75PEPortableSystemSwitchAKeys.None;
            CurrentPortableRadioSystemKeysModel.XG75PESwitchB = XG75PEPortableSystemSwitchBKeys.None;
            CurrentPortableRadioSystemKeysModel.XG75PESwitchC = XG75PEPortableSystemSwitchCKeys.None;
        }


        /// <summary>
        /// Only re-announces SwitchA and SwitchB; it does not check the combination of the two
        /// values.
        /// </summary>
        private void ValidateSwitchAB()
        {
            NotifyOfPropertyChange(() => SwitchA);
            NotifyOfPropertyChange(() => SwitchB);
        }

      
        #endregion

        

        #region IDisposable

        /// <summary>
        /// When disposing, the instance first unsubscribes from the event aggregator and then runs
        /// the base cleanup. On the finalizer path only the base cleanup with false is run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                    try
                    {
                        UnsubscribeToEvents();
                    }
                    finally
                    {
                        // Placed in finally so the base cleanup still runs if unsubscribing
                        // throws.
                        base.Dispose(true);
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
