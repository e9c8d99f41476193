using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.IO;
using System.Linq;
using System.Windows;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The document tab of one open personality. It holds the personality's model, view model, error
    /// list and event aggregator, and conducts the screen of the personality that the rail has chosen.
    /// </summary>
    public partial class PersonalityPanelViewModel : Conductor<object>, IHandle<ViewModelEnum>
    {
        public IRPMEventAggregator _eventAggregator;
        public ErrorsPanelViewModel _errPanelVM;
        private readonly IDockAwareWindowManagers _windowManager;
        private PersonalityModel _currentPersonalityModel;
        private PersonalityViewModel _personalityViewModel;
        private HandleErrorsPanelList _errorList;
        private string _personalityName;
        private string _savePath;
        private bool _isPersonalityEdited;
        private bool _isWriteSelected;
        private bool _setImportToolBar;
        private string _specifyStringValue;
        private string _clearButtonOpacity = "0.6";
        private bool _clearButtonEnable;

        public static event RoutedEventHandler DisableOverrideLidAndSaveAs;

        public PersonalityPanelViewModel()
        {
        }

        public PersonalityPanelViewModel(PersonalityViewModel personalityViewModel, PersonalityModel personality, IRPMEventAggregator eventAggregator, IDockAwareWindowManagers windowManager,
            HandleErrorsPanelList errorList, string name, PropVsRadioCollection propVsRadioCollection, ErrorsPanelViewModel errPanelVM)
        {
            _personalityViewModel = personalityViewModel;
            _currentPersonalityModel = personality;
            // The personality's licence fields live in the shared AAC utility, as PersonalityChange sets it.
            if (_currentPersonalityModel != null)
                _currentPersonalityModel.AACUtility = AACUtility.Instance;
            _eventAggregator = eventAggregator;
            _windowManager = windowManager;
            _errorList = errorList;
            _errPanelVM = errPanelVM;
            _personalityName = name;
            DisplayName = name;
            _specifyStringValue = Translator.Translate.Translate("Specify").ToString();
            _eventAggregator?.Subscribe(this);
            pers1LevelClick();
        }

        public PersonalityModel CurrentPersonalityModel
        {
            get { return _currentPersonalityModel; }
            set { _currentPersonalityModel = value; NotifyOfPropertyChange(() => CurrentPersonalityModel); }
        }

        public IPersonalityModel PersonalityModelInterface => _currentPersonalityModel;

        public PersonalityViewModel PersonalityViewModelObj
        {
            get { return _personalityViewModel; }
            set { _personalityViewModel = value; }
        }

        public PersonalitySynopsisViewModel PersSynopsis => _personalityViewModel?.perSynop;

        public HandleErrorsPanelList ErrorList => _errorList;

        public string PersonalityName
        {
            get { return _personalityName; }
            set
            {
                _personalityName = value;
                DisplayName = value;
                if (_personalityViewModel != null) _personalityViewModel.Name = value;
                NotifyOfPropertyChange(() => PersonalityName);
            }
        }

        public string SavePath
        {
            get { return _savePath; }
            set { _savePath = value; }
        }

        public string SaveTempPath { get; set; }

        public bool CanClosePers { get; set; }

        public bool IsPersonalityEdited
        {
            get { return _isPersonalityEdited; }
            set
            {
                _isPersonalityEdited = value;
                // An edited personality shows " *" after its name until it is saved.
                if (value && DisplayName != null && !DisplayName.Contains(" *"))
                    DisplayName = DisplayName + " *";
                NotifyOfPropertyChange(() => IsPersonalityEdited);
            }
        }

        public bool IsWriteSelected
        {
            get { return _isWriteSelected; }
            set { _isWriteSelected = value; NotifyOfPropertyChange(() => IsWriteSelected); }
        }

        public bool SetImportToolBar
        {
            get { return _setImportToolBar; }
            set { _setImportToolBar = value; NotifyOfPropertyChange(() => SetImportToolBar); }
        }

        public bool IsGlobalModifiedPopUpNeeded { get; set; }

        public string SpecifyStringValue
        {
            get { return _specifyStringValue; }
            set { _specifyStringValue = value; NotifyOfPropertyChange(() => SpecifyStringValue); }
        }

        public string ClearButtonOpacity
        {
            get { return _clearButtonOpacity; }
            set { _clearButtonOpacity = value; NotifyOfPropertyChange(() => ClearButtonOpacity); }
        }

        public bool ClearButtonEnable
        {
            get { return _clearButtonEnable; }
            set { _clearButtonEnable = value; NotifyOfPropertyChange(() => ClearButtonEnable); }
        }

        public string SetName => _personalityName;

        public bool IsHavingError { get; set; }

        private bool _isHavingOverrideError, _isOverrideValidateEnable, _allowOverride;
        public bool IsHavingOverrideError
        {
            get { return _isHavingOverrideError; }
            set { _isHavingOverrideError = value; NotifyOfPropertyChange(() => IsHavingOverrideError); }
        }

        public bool IsOverrideValidateEnable
        {
            get { return _isOverrideValidateEnable; }
            set { _isOverrideValidateEnable = value; NotifyOfPropertyChange(() => IsOverrideValidateEnable); }
        }

        /// <summary>Set by the shell's OverrideAllowedPersonality from the general options.</summary>
        public bool AllowOverride
        {
            get { return _allowOverride; }
            set { _allowOverride = value; NotifyOfPropertyChange(() => AllowOverride); }
        }

        /// <summary>A personality locked out by its licence (AACUtility.PersonalityLockOut) is locked.</summary>
        public bool IsPersonalityNotLocked => _currentPersonalityModel == null || !_currentPersonalityModel.AACUtility.PersonalityLockOut;

        public bool IsOverrideNotLocked => IsPersonalityNotLocked;

        public void VerifyPersonalityGlobalSets()
        {
            _personalityViewModel?.baseSetViewModel?.VerifyPersonalityGlobalSets();
        }

        public void VerifyPersonalityGlobalLists()
        {
            _personalityViewModel?.p25WanListGridViewModel?.VerifyPersonalityGlobalOptions();
            _personalityViewModel?.siteList?.VerifyPersonalityGlobalOptions();
        }

        /// <summary>
        /// Loads the audio of the voice annunciation file the personality names, as the headless
        /// open does, when the file is there and its CRC holds; a missing file clears the path.
        /// </summary>
        public void VerifyVAFiles()
        {
            VoiceAnnunciationModel voiceAnn = _currentPersonalityModel?.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciatorOptions);
            if (voiceAnn == null || !voiceAnn.EnableVoiceAnnunciation)
                return;
            VoiceAnnunciationUtility.FilePath = voiceAnn.VACFilePath;
            if (File.Exists(voiceAnn.VACFilePath))
            {
                if (VoiceAnnunciationUtility.ValidateCRCValueFromAudioConfig(voiceAnn.VACFilePath))
                {
                    VoiceAnnunciationUtility.LoadAudioFiles();
                    (voiceAnn.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                    _currentPersonalityModel.UpdateVAFilesInPersonalityModel();
                }
            }
            else
            {
                VoiceAnnunciationUtility.FilePath = "";
            }
        }

        /// <summary>
        /// Exports the screen shown to CSV. The export names the screen by the ViewModelEnum member
        /// named like the screen's class, else by this panel.
        /// </summary>
        public void ExportClick()
        {
            ViewModelEnum screenType;
            if (ActiveItem == null || !Enum.TryParse(ActiveItem.GetType().Name, out screenType))
                screenType = ViewModelEnum.PersonalityPanelViewModel;
            var export = new ExportToCSVFile();
            export.GetActivePageEvent += (sender, e) => e.ActiveScreenViewModel = ActiveItem as IViewModelBase;
            export.HandleExportToCSVFile(screenType);
        }

        /// <summary>Opens the import wizard for the screen shown.</summary>
        public void ImportClick() { ImportViewModel.ShowImport(ActiveItem, _windowManager, "ViewMainImport"); }

        /// <summary>The header's Make Global, Make Local, Use Global and Delete run the like-named action of the screen shown.</summary>
        public void MakeGlobalClick() { RunScreenAction(ActiveItem, "MakeGlobal"); }
        public void MakeLocalClick() { RunScreenAction(ActiveItem, "MakeLocal"); }
        public void UseGlobalClick() { RunScreenAction(ActiveItem, "UseGlobal"); }
        public void DeleteClick() { RunScreenAction(ActiveItem, "Delete"); }

        /// <summary>
        /// Runs the screen's public parameterless action whose name starts with the one given (MakeGlobal,
        /// MakeGlobalList; DeleteConv, DeleteSystems...); a screen with none, or with more than one (a
        /// page's DeleteChannel and DeleteChannels), passes the button over.
        /// </summary>
        internal static void RunScreenAction(object screen, string action)
        {
            System.Reflection.MethodInfo[] methods = screen == null ? new System.Reflection.MethodInfo[0]
                : screen.GetType().GetMethods().Where(m => m.Name.StartsWith(action) && m.ReturnType == typeof(void) && m.GetParameters().Length == 0).ToArray();
            if (methods.Length == 1)
                methods[0].Invoke(screen, null);
        }

        /// <summary>Errors the model raises while it loads go to this personality's error list.</summary>
        public void AddErrorToList(object sender, ErrorPanelArgs e)
        {
            if (e != null && e.ErrorsPanel != null) _errorList.AddErrorToList(e.ErrorsPanel);
        }
    }
}
