/*
 * Hosts the preferences window as a Caliburn.Micro conductor that switches between three child
 * screens: default options (radios and band splits), general options and default directories. Each
 * tab switch first validates the directory paths. CheckForErrors then derives the directory-error,
 * has-radios and Scope flags that the views bind to, and the directories child also reruns that
 * check through its DirectoryChanged event. The radio list lives in a static collection shared by
 * all instances and is taken from the default options child before each add-radio dialog. Closing
 * copies the children's chosen values into this object's own properties, and some of those setters
 * publish on the event aggregator.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Utilities;
using Logger = RPM2_Utilities.Logger;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Exported to MEF under its own concrete type, so it is resolved by that type rather than by
    /// an interface.
    /// </summary>
    [Export(typeof(ApplicationPreferencesViewModel))]
    public class ApplicationPreferencesViewModel : Conductor<object>
    {
        private readonly IRPMEventAggregator _eventAggregator;
        private readonly IDockAwareWindowManagers _windowManager;
        private DefaultOptionsViewModel _defaultOptionsViewModel;
        private GeneralOptionsViewModel _generalOptionsViewModel;
        private ApplicationPreferencesViewModel _appPrefViewModelObject;
        private DefaultDirectoriesViewModel _defaultDirectoriesViewModel;
        private bool _useNSAPC;
        private bool _showDeleteConfirmation;
        private bool _enableSC5Files;
        private bool _trackDirSession;
        private bool _calculatePersonalitySize;
        private bool _enableFileBackup;
        private bool _saveBinaryFiles;
        private bool _asDefaultValuesError = false;
        /// <summary>
        /// When true, ActiveItem_Loaded moves on to the directories screen instead of leaving the
        /// default options screen showing; it is written through IsFromHomePageValidate.
        /// </summary>
        private bool _isFromHomePageValidate = false;

        //To save in YML
        private string _exitProgMode;
        private string _defaultConnectionType;
        private string _language;
        private string _SSID;
        private string _globalSetsDir;
        private string _personalityDir;
        private string _radioFirmwareDir;
        private string _backupDir;
        private string _maintenanceDir;
        private string _exportDir;
        private string _audioAndConfigDir;
        private string _splashScreenDir;
        private string _userProfileDir;
        private bool _defaultDirectoriesError=false;
        //HasDefaultValuesError check added to display blank screen if there are no default directories and radios
        private bool _defaultDirectoriesAndHasDefaultRad;
        /// <summary>
        /// Static, so every instance of this view model reads and replaces the same radio list;
        /// each use of the two-argument constructor resets it to a new empty collection.
        /// </summary>
        static ObservableCollection<RadioBandSplitDefinitionViewModel> _defaultSelectedRadioTypesBandSplits;
        ObservableCollection<RadioBandSplitDefinitionViewModel> _radioBandSplitCollection;
        private bool _scope;
        private bool _useMimicRadio;
        private bool _cOMDiscovery;
        private string _selectedDefPrefRadioType;

        /// <summary>
        /// Builds and wires the three child screens. The general options child is subscribed to the
        /// aggregator so it receives published messages, and the window manager is also handed to
        /// PersonalityDistributor through a static field. Building another instance replaces both
        /// that static window manager and the shared radio list.
        /// </summary>
        public ApplicationPreferencesViewModel(IRPMEventAggregator eventAggregator, IDockAwareWindowManagers windowManager)
        {
            this._eventAggregator = eventAggregator;
            this._windowManager = windowManager;
            _defaultOptionsViewModel = new DefaultOptionsViewModel { IsPostBack = false };
            _generalOptionsViewModel = new GeneralOptionsViewModel();
            _eventAggregator.Subscribe(_generalOptionsViewModel);
            PersonalityDistributor._windowManager = windowManager;
            // Assigned through the property rather than the field so that the DirectoryChanged
            // handler gets attached.
            DefaultDirectoriesViewModelObject = new DefaultDirectoriesViewModel();
            DefaultSelectedRadioTypesBandSplits = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
            DefaultDirectoriesAndHasDefaultRad = true;
        }
        /// <summary>
        /// Leaves the aggregator, the window manager and all child view models unset, so on an
        /// instance built this way only members that don't reach them can be used;
        /// CalculatePersonalitySize is the one publishing setter that checks for a missing
        /// aggregator.
        /// </summary>
        public ApplicationPreferencesViewModel()
        {
            DefaultDirectoriesError = false;
            DefaultDirectoriesAndHasDefaultRad= true;

        }

        /// <summary>
        /// Opens the add radio dialog over the default options screen's radio list, as the
        /// personality synopsis does for a personality; true when the dialog was accepted.
        /// </summary>
        public bool AddRadioButtonClick()
        {
            // Points the shared static list at the default options screen's own collection, so the
            // dialog is handed the same collection instance that screen holds.
            DefaultSelectedRadioTypesBandSplits = DefaultOptionsViewModelObject.DefaultSelectedRadioTypesBandSplits;
            AddRadioTypesAndBandSplitsViewModel viewModel = new AddRadioTypesAndBandSplitsViewModel(this._eventAggregator, DefaultSelectedRadioTypesBandSplits);
            viewModel.IsEnableAddRadioButton = true;
            // ShowInTaskbar false keeps the dialog out of the taskbar. The method returns true
            // only when the dialog result compares equal to true; any other result gives false.
            return _windowManager.ShowDialog(viewModel, null, new System.Collections.Generic.Dictionary<string, object> { { "ShowInTaskbar", false } }) == true;
        }

        /// <summary>
        /// Refreshes the default options screen's band-split counters and has-radios state from a
        /// new add-radio view model built over the shared list. It then sets Scope to false when at
        /// least one radio is present and to true when the list is empty. The new view model's
        /// AttemptingDeactivation is routed to Closing, which copies the child settings into this
        /// object.
        /// </summary>
        public void GetAddedRadiosCount()
        {
            DefaultSelectedRadioTypesBandSplits = DefaultOptionsViewModelObject.DefaultSelectedRadioTypesBandSplits;
            AddRadioTypesAndBandSplitsViewModel addRadioTypesAndBandSplitsViewModelObj = new AddRadioTypesAndBandSplitsViewModel(this._eventAggregator, DefaultSelectedRadioTypesBandSplits);

            addRadioTypesAndBandSplitsViewModelObj.AttemptingDeactivation += Closing;
            // Both counters are read from the new add-radio view model right after it is
            // constructed, before any dialog is shown.
            DefaultOptionsViewModelObject.DisablebandSplitCount = addRadioTypesAndBandSplitsViewModelObj.DisablebandSplitCount;
            DefaultOptionsViewModelObject.NoOfBandSplit = addRadioTypesAndBandSplitsViewModelObj.NoOfBandSplit;
            if (DefaultSelectedRadioTypesBandSplits.Count > 0)
            {
                DefaultOptionsViewModelObject.HasDefaultRadios = true;
                _scope = false;
                this.NotifyOfPropertyChange(() => this.Scope);
            }
            else
            {
                DefaultOptionsViewModelObject.HasDefaultRadios = false;
                _scope = true;
            }

        }

        /// <summary>
        /// Tab handler for the default options screen. Paths are validated before CheckForErrors so
        /// that the nine IsValid flags it reads are current. Validation is passed the general
        /// options' EnableFileBackup value. Any exception is logged and rethrown with `throw;`,
        /// which keeps its original stack trace.
        /// </summary>
        public void RadioSettings_Selected()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));
                DefaultDirectoriesViewModelObject.ValidateDirectoriesPath(_generalOptionsViewModel.EnableFileBackup);
                CheckForErrors();
                ActivateItem(_defaultOptionsViewModel);
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));

            }

            catch (Exception e)
            {
                // Records the error and a trace exit before rethrowing, so the trace still shows
                // the method leaving when it fails.
                Logger.Error(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "RadioSettings_Selected()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "RadioSettings_Selected()");
                throw;
            }
        }

        /// <summary>
        /// Same validate-then-check sequence as RadioSettings_Selected, but it ends on the
        /// directories screen. ActiveItem_Loaded also calls it when the window is opened for home
        /// page validation.
        /// </summary>
        public void DefaultDirectories_Selected()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));
                DefaultDirectoriesViewModelObject.ValidateDirectoriesPath(_generalOptionsViewModel.EnableFileBackup);
                CheckForErrors();
                ActivateItem(DefaultDirectoriesViewModelObject);
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));
            }

            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "DefaultDirectories_Selected()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "DefaultDirectories_Selected()");
                throw;
            }
        }

        /// <summary>
        /// Runs when the window's content loads. It sets the title, shows the default options
        /// screen, and when IsFromHomePageValidate is set moves on to the directories screen, which
        /// validates and rechecks the flags on the way. On the plain path the default options
        /// screen is activated without running validation.
        /// </summary>
        public void ActiveItem_Loaded()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));
                DisplayName = "  " + Translator.Translate.Translate("Pref").ToString();
                ActivateItem(_defaultOptionsViewModel);
                if (_isFromHomePageValidate)
                {
                    DefaultDirectories_Selected();
                }
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "ActiveItem_Loaded()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "ActiveItem_Loaded()");
                throw;
            }

        }

        /// <summary>
        /// Same validate-then-check sequence, ending on the general options screen.
        /// </summary>
        public void General_Selected()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));
                DefaultDirectoriesViewModelObject.ValidateDirectoriesPath(_generalOptionsViewModel.EnableFileBackup);
                CheckForErrors();
                ActivateItem(_generalOptionsViewModel);
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "General_Selected()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "General_Selected()");
                throw;
            }
        }


        /// <summary>
        /// Adds nothing to the base activation.
        /// </summary>
        protected override void OnActivate()

        {
            base.OnActivate();
        }

        /// <summary>
        /// Derives three groups of flags in order: the directories child's DefaultDirectoriesError;
        /// the default options child's NoRadios and HasDefaultRadios from its own radio count; and
        /// finally DefaultDirectoriesAndHasDefaultRad and Scope from both. The last step overwrites
        /// what the radio step gave DefaultDirectoriesAndHasDefaultRad, so only the combined result
        /// survives. Example: two radios and an invalid export directory give
        /// DefaultDirectoriesError true and HasDefaultRadios true. The combined check then fails,
        /// leaving DefaultDirectoriesAndHasDefaultRad false and Scope true.
        /// </summary>
        public void CheckForErrors()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));

                // The error is false only when all nine paths are valid; any single invalid path
                // sets it to true.
                if (((DefaultDirectoriesViewModelObject.IsValidMaintenanceDir && DefaultDirectoriesViewModelObject.IsValidExportDir && DefaultDirectoriesViewModelObject.IsValidBackupDir && DefaultDirectoriesViewModelObject.IsValidRadioFirmwareDir && DefaultDirectoriesViewModelObject.IsValidPersonalityDir && DefaultDirectoriesViewModelObject.IsValidGlobalSetDir && DefaultDirectoriesViewModelObject.IsValidAudioAndConfigDir && DefaultDirectoriesViewModelObject.IsValidSplashScreenDir && DefaultDirectoriesViewModelObject.IsValidUserProfileDir)))
                {
                    DefaultDirectoriesViewModelObject.DefaultDirectoriesError = false;
                }
                else
                {
                    DefaultDirectoriesViewModelObject.DefaultDirectoriesError = true;
                }
				// To remove warning symbol in radio settings
                if(DefaultOptionsViewModelObject.DefaultSelectedRadioTypesBandSplits.Count>0)
				{
					DefaultOptionsViewModelObject.NoRadios = false;
                    
                    DefaultDirectoriesAndHasDefaultRad = true;
                    DefaultOptionsViewModelObject.HasDefaultRadios = true;
                }
				else
				{
                    DefaultOptionsViewModelObject.NoRadios = true;
                    DefaultOptionsViewModelObject.HasDefaultRadios = false;
                    DefaultDirectoriesAndHasDefaultRad = false;

                }

                // Reads the has-radios value set just above, so the combined check sees this
                // call's radio result.
                if (((DefaultOptionsViewModelObject.HasDefaultRadios) && (!DefaultDirectoriesViewModelObject.DefaultDirectoriesError)))
                {
                    DefaultDirectoriesAndHasDefaultRad = true;
                    // Set through the property rather than the field so that bindings receive the
                    // Scope change notification.
                    this.Scope = false;

                }
                else
                {
                    DefaultDirectoriesAndHasDefaultRad = false;
                    this.Scope = true;
                }
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));

            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Handles an add-radio view model's AttemptingDeactivation, wired in GetAddedRadiosCount.
        /// It copies the general options and the directory paths from the child screens into this
        /// object's properties. Some setters have side effects: UseNPSPAC publishes this view model
        /// on the aggregator on every assignment, and CalculatePersonalitySize publishes a
        /// CalculatePersonalitySizeEA only when its value changes.
        /// </summary>
        public void Closing(Object sender, DeactivationEventArgs closing)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));
                ShowDeleteConfirmation = _generalOptionsViewModel.ShowDeleteConfirmation;
                UseNPSPAC = _generalOptionsViewModel.UseNPSPAC;
                EnableFileBackup = _generalOptionsViewModel.EnableFileBackup;
                TrackDirSession = _generalOptionsViewModel.TrackDirSession;
                CalculatePersonalitySize = _generalOptionsViewModel.CalculatePersonalitySize;
                SaveBinaryFiles = _generalOptionsViewModel.SaveBinaryFiles;
                EnableSC5Files = _generalOptionsViewModel.EnableSC5Files;
                ExitProgMode = _generalOptionsViewModel.ExitProgMode;
                DefaultConnectionType = _generalOptionsViewModel.DefaultConnectionType;
                SelectedSSID = _generalOptionsViewModel.SelectedSSID;
                // The directory setters raise no change notification; these values are only stored
                // here.
                GlobalSetsDir = DefaultDirectoriesViewModelObject.GlobalSetsDir;
                PersonalityDir = DefaultDirectoriesViewModelObject.PersonalityDir;
                RadioFirmwareDir = DefaultDirectoriesViewModelObject.RadioFirmwareDir;
                BackupDir = DefaultDirectoriesViewModelObject.BackupDir;
                MaintenanceDir = DefaultDirectoriesViewModelObject.MaintenanceDir;
                ExportDir = DefaultDirectoriesViewModelObject.ExportDir;
                AudioAndConfigDir = DefaultDirectoriesViewModelObject.AudioAndConfigDir;
                UserProfileDir = DefaultDirectoriesViewModelObject.UserProfileDir;
                this.COMDiscovery = _generalOptionsViewModel.EnableCOMDiscovery;
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));
            }
            catch (Exception e)
            {

                Logger.Error(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "Closing()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "Closing()");
                throw;
            }
            
        }

        /// <summary>
        /// Recomputes only the directories child's error flag, using the same all-nine-valid rule
        /// as CheckForErrors. The radio flags, Scope and DefaultDirectoriesAndHasDefaultRad are
        /// left untouched.
        /// </summary>
        public void CheckForDirectoryError()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));
                if (((DefaultDirectoriesViewModelObject.IsValidMaintenanceDir && DefaultDirectoriesViewModelObject.IsValidExportDir && DefaultDirectoriesViewModelObject.IsValidBackupDir && DefaultDirectoriesViewModelObject.IsValidRadioFirmwareDir && DefaultDirectoriesViewModelObject.IsValidPersonalityDir && DefaultDirectoriesViewModelObject.IsValidGlobalSetDir && DefaultDirectoriesViewModelObject.IsValidAudioAndConfigDir && DefaultDirectoriesViewModelObject.IsValidSplashScreenDir && DefaultDirectoriesViewModelObject.IsValidUserProfileDir)))
                {
                    DefaultDirectoriesViewModelObject.DefaultDirectoriesError = false;
                }
                else
                {
                    DefaultDirectoriesViewModelObject.DefaultDirectoriesError = true;
                }
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel));

            }
            catch (Exception e)
            {

                Logger.Error(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "CheckForDirectoryError()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.ApplicationPreference, nameof(ApplicationPreferencesViewModel), "CheckForDirectoryError()");
                throw;
            }
        }

        #region Getter Setters

        public DefaultOptionsViewModel DefaultOptionsViewModelObject
        {
            get
            {
                return _defaultOptionsViewModel;
            }
            set
            {
                _defaultOptionsViewModel = value;
                NotifyOfPropertyChange(() => DefaultOptionsViewModelObject);
            }
        }

        /// <summary>
        /// Moves the DirectoryChanged subscription from the old child to the new one, so only the
        /// current directories screen triggers CheckForErrors. Reassigning the same instance still
        /// leaves a single handler, and assigning null just detaches it.
        /// </summary>
        public DefaultDirectoriesViewModel DefaultDirectoriesViewModelObject
        {
            get
            {
                return _defaultDirectoriesViewModel;
            }
            set
            {
                if (_defaultDirectoriesViewModel != null)
                {
                    _defaultDirectoriesViewModel.DirectoryChanged -= OnDirectoryChanged;
                }

                _defaultDirectoriesViewModel = value;

                if (value != null)
                {
                    _defaultDirectoriesViewModel.DirectoryChanged += OnDirectoryChanged;
                }

                NotifyOfPropertyChange(() => DefaultDirectoriesViewModelObject);
            }
        }

        /// <summary>
        /// Set to true by CheckForErrors when radios are missing or a directory is invalid, and by
        /// GetAddedRadiosCount when the radio list is empty.
        /// </summary>
        public bool Scope
        {
            get
            {
                return _scope;
            }
            set
            {
                _scope = value;
                this.NotifyOfPropertyChange(() => this.Scope);
            }
        }

        /// <summary>
        /// Inverted view of the default options child's flag: true here means that child has no
        /// radios. Example: assigning true stores false in the child. The setter also notifies
        /// HasDefaultValuesError, which depends on that child flag.
        /// </summary>
        public bool HasDefaultRadios
        {
            get
            {
                return !(DefaultOptionsViewModelObject.HasDefaultRadios);
            }
            set
            {
                bool hasDefaultRadio = !(value);
                DefaultOptionsViewModelObject.HasDefaultRadios = hasDefaultRadio;
                this.NotifyOfPropertyChange(() => this.HasDefaultRadios);
                this.NotifyOfPropertyChange(() => this.HasDefaultValuesError);

            }
        }

        //Checks whether a radio is added and the directories are valid
        public bool HasDefaultValuesError
        {
            // Maps success (radios present and no directory error in the directories child) to 0
            // and anything else to 1. Convert.ToBoolean turns 0 into false and 1 into true, so the
            // result is true when radios are missing or a directory is invalid. There is no
            // setter; bindings re-read it only when a related setter raises its notification.
            get
            {
                int hasDefaultValuesError = ((DefaultOptionsViewModelObject.HasDefaultRadios) && (!DefaultDirectoriesViewModelObject.DefaultDirectoriesError)) ? 0 : 1;
                return (Convert.ToBoolean(hasDefaultValuesError));
            }

        }

        public GeneralOptionsViewModel GeneralOptionsViewModelObject
        {
            get
            {
                return _generalOptionsViewModel;
            }
            set
            {
                _generalOptionsViewModel = value;
                NotifyOfPropertyChange(() => GeneralOptionsViewModelObject);
            }
        }
        /// <summary>
        /// Static and without change notification, because it reads and writes the class-wide list
        /// rather than per-instance state.
        /// </summary>
        public static ObservableCollection<RadioBandSplitDefinitionViewModel> DefaultSelectedRadioTypesBandSplits
        {
            get
            {
                return ApplicationPreferencesViewModel._defaultSelectedRadioTypesBandSplits;
            }
            set
            {
                ApplicationPreferencesViewModel._defaultSelectedRadioTypesBandSplits = value;
            }
        }
        public ObservableCollection<RadioBandSplitDefinitionViewModel> RadioBandSplitCollection
        {
            get
            {
                return _radioBandSplitCollection;
            }
            set
            {
                _radioBandSplitCollection = value;
                NotifyOfPropertyChange(() => RadioBandSplitCollection);
            }
        }

        /// <summary>
        /// Backed by _useNSAPC. Every assignment publishes the whole view model on the aggregator
        /// before notifying the binding, whether the value changed or not. This needs the
        /// aggregator set by the two-argument constructor.
        /// </summary>
        public bool UseNPSPAC
        {
            get
            {
                return _useNSAPC;
            }
            set
            {
                _useNSAPC = value;
                _eventAggregator.Publish(this);
                this.NotifyOfPropertyChange(() => this.UseNPSPAC);
            }

        }

        /// <summary>
        /// Same publish-then-notify pattern as UseNPSPAC; Closing does not write this property.
        /// </summary>
        public bool UseMimicRadio
        {
            get
            {
                return _useMimicRadio;
            }
            set
            {
                _useMimicRadio = value;
                _eventAggregator.Publish(this);
                this.NotifyOfPropertyChange(() => this.UseMimicRadio);
            }

        }

        public bool ShowDeleteConfirmation
        {
            get
            {
                return _showDeleteConfirmation;
            }
            set
            {
                _showDeleteConfirmation = value;
                this.NotifyOfPropertyChange(() => this.ShowDeleteConfirmation);
            }
        }

        public bool EnableSC5Files
        {
            get
            {
                return _enableSC5Files;
            }
            set
            {
                _enableSC5Files = value;
                this.NotifyOfPropertyChange(() => this.EnableSC5Files);
            }
        }

        public bool TrackDirSession
        {
            get
            {
                return _trackDirSession;
            }
            set
            {
                _trackDirSession = value;
                this.NotifyOfPropertyChange(() => this.TrackDirSession);
            }
        }

        public bool CalculatePersonalitySize
        {
            get 
            { 
                return _calculatePersonalitySize;
            }
            set
            {
                // Assigning the same value again raises no notification and publishes nothing.
                if (_calculatePersonalitySize != value)
                {
                    _calculatePersonalitySize = value;
                    this.NotifyOfPropertyChange(() => this.CalculatePersonalitySize);
                    // The null check lets this setter run on an instance made by the parameterless
                    // constructor.
                    if (_eventAggregator != null)
                    {
                        _eventAggregator.Publish(new CalculatePersonalitySizeEA(value));
                    }
                }
            }
        }

        public bool EnableFileBackup
        {
            get
            {
                return _enableFileBackup;
            }
            set
            {
                _enableFileBackup = value;
                this.NotifyOfPropertyChange(() => this.EnableFileBackup);
            }
        }

        public bool SaveBinaryFiles
        {
            get
            {
                return _saveBinaryFiles;
            }
            set
            {
                _saveBinaryFiles = value;
                this.NotifyOfPropertyChange(() => this.SaveBinaryFiles);
            }
        }

        public string ExitProgMode
        {
            get
            {
                return _exitProgMode;
            }
            set
            {
                _exitProgMode = value;
                this.NotifyOfPropertyChange(() => this.ExitProgMode);
            }
        }

        public string DefaultConnectionType
        {
            get
            {
                return _defaultConnectionType;
            }
            set
            {
                _defaultConnectionType = value;
                this.NotifyOfPropertyChange(() => this.DefaultConnectionType);
            }
        }

        public string SelectedLanguage
        {
            get
            {
                return _language;
            }
            set
            {
                _language = value;
                this.NotifyOfPropertyChange(() => this.SelectedLanguage);
            }
        }

        public string SelectedSSID
        {
            get
            {
                return _SSID;
            }
            set
            {
                _SSID = value;
                this.NotifyOfPropertyChange(() => this.SelectedSSID);
            }
        }

        /// <summary>
        /// Plain storage without change notification, like the other directory paths below; Closing
        /// fills it from the directories child.
        /// </summary>
        public string GlobalSetsDir
        {
            get
            {
                return _globalSetsDir;
            }
            set
            {
                _globalSetsDir = value;
            }
        }

        public string PersonalityDir
        {
            get
            {
                return _personalityDir;
            }
            set
            {
                _personalityDir = value;
            }
        }

        public string RadioFirmwareDir
        {
            get
            {
                return _radioFirmwareDir;
            }
            set
            {
                _radioFirmwareDir = value;
            }
        }

        public string BackupDir
        {
            get
            {
                return _backupDir;
            }
            set
            {
                _backupDir = value;
            }
        }

        public string MaintenanceDir
        {
            get
            {
                return _maintenanceDir;
            }
            set
            {
                _maintenanceDir = value;
            }
        }

        public string ExportDir
        {
            get
            {
                return _exportDir;
            }
            set
            {
                _exportDir = value;
            }
        }

        public string UserProfileDir
        {
            get
            {
                return _userProfileDir;
            }
            set
            {
                _userProfileDir = value;
            }
        }

        public string AudioAndConfigDir
        {
            get
            {
                return _audioAndConfigDir;
            }
            set
            {
                _audioAndConfigDir = value;
            }
        }

        public bool COMDiscovery
        {
            get
            {
                return _cOMDiscovery;
            }
            set
            {
                _cOMDiscovery = value;
                NotifyOfPropertyChange(() => COMDiscovery);
            }
        }

        /// <summary>
        /// This object's own flag, separate from the directories child's DefaultDirectoriesError
        /// that CheckForErrors sets. HasDefaultValuesError reads the child's flag, so the
        /// notification here only prompts bindings to re-read it.
        /// </summary>
        public bool DefaultDirectoriesError
        {
            get
            {
                return _defaultDirectoriesError;
            }
            set
            {
                _defaultDirectoriesError = value;
                this.NotifyOfPropertyChange(() => this.DefaultDirectoriesError);
                this.NotifyOfPropertyChange(() => this.HasDefaultValuesError);

            }
        }
        /// <summary>
        /// CheckForErrors sets this to true only when radios exist and all directories are valid;
        /// both constructors start it at true.
        /// </summary>
        public bool DefaultDirectoriesAndHasDefaultRad
        {
            get
            {
                return _defaultDirectoriesAndHasDefaultRad;
            }
            set
            {
                _defaultDirectoriesAndHasDefaultRad = value;
                this.NotifyOfPropertyChange(() => this.DefaultDirectoriesAndHasDefaultRad);
                this.NotifyOfPropertyChange(() => this.HasDefaultValuesError);

            }
        }
        /// <summary>
        /// Carries the YamlSerialize attribute with the Assign method. ActiveItem_Loaded reads it
        /// to decide whether to open on the directories screen, and the setter raises no change
        /// notification.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsFromHomePageValidate
        {
            get
            {
                return _isFromHomePageValidate;
            }
            set
            {
                _isFromHomePageValidate = value;

            }
        }

        /// <summary>
        /// Attached to the directories child's DirectoryChanged by the
        /// DefaultDirectoriesViewModelObject setter, so every path change reruns the full
        /// CheckForErrors.
        /// </summary>
        public void OnDirectoryChanged(object sender, EventArgs args)
        {
            CheckForErrors();
        }
        public string SelectedDefPrefRadioType
        {
            get { return _selectedDefPrefRadioType; }
            set { _selectedDefPrefRadioType = value;
                this.NotifyOfPropertyChange(()=>this.SelectedDefPrefRadioType);
            }
        }
        #endregion
    }
}
