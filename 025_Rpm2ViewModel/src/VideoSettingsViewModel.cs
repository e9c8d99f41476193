/*
 * Backs the video settings page of a personality by reading and writing a VideoSettingsModel
 * through bindable properties. It also lets the user pick voice prompts for four camera events
 * from the audio file list of VoiceAnnunciationUtility. A constructor obtains the model through
 * CreateOption, and then InitDefaultValues copies the current audio list into _vACollections,
 * which the four prompt getters search by Index. When a VACFileChangeMode message arrives through
 * Handle, the indexes of the chosen prompts are captured and the list is reloaded; in Modify mode
 * the model is also re-pointed at the new list entries. The four prompts are then raised again.
 * IsVAOptEnable combines the voice annunciation option, the audio file path and VideoEnable.
 */
using System;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using VoiceAnnunciationUtilities;

namespace RPM2_ViewModel
{
    public class VideoSettingsViewModel : ErrorModelBase, IHandle<VACFileChangeMode>
    {
        #region Private Members

        private VideoSettingsModel _currentVideoSettingsModel;
        /// <summary>
        /// The list the prompt getters search; while it is null, all four prompts read as null.
        /// </summary>
        private ObservableCollection<VoiceDataProgramInfo> _vACollections;
        private VoiceDataProgramInfo _selectedVA;
        #endregion

        #region C'Tors and Dtors

        /// <summary>
        /// Builds the model from the given personality and then loads the audio list;
        /// CurrentElement isn't assigned in this constructor.
        /// </summary>
        public VideoSettingsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager = null)
            : base(options, option, windowManager)
        {
            _currentVideoSettingsModel = options.CreateOption<VideoSettingsModel>(ViewModelEnum.VideoSettings);
            InitDefaultValues();
        }

        /// <summary>
        /// A failure in creating the model or loading the list is logged, traced and shown in a
        /// message box, and it is not rethrown; if CreateOption throws, InitDefaultValues is
        /// skipped and _vACollections stays null.
        /// </summary>
        public VideoSettingsViewModel()
        {
            try
            {
                _currentVideoSettingsModel = CurrentPersonalityModel.CreateOption<VideoSettingsModel>(ViewModelEnum.VideoSettings);
                CurrentElement = _currentVideoSettingsModel;
                InitDefaultValues();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Options, "VideoSettingsViewModel", "VideoSettingsViewModel()", ex.Message, ex.StackTrace);
                Logger.TraceExitMethod(Logger.ScreenType.Options, "VideoSettingsViewModel", "VideoSettingsViewModel()");
                RPMMessageBox.Show(ex.Message);
            }
        }
        #endregion C'Tors and Dtors

        #region Public Methods

        /// <summary>
        /// Assigns the field rather than VACollections, so no notification is raised; both
        /// constructors call it before any binding reads the prompts.
        /// </summary>
        public void InitDefaultValues()
        {
            _vACollections = VoiceAnnunciationUtility.AudioFiles;
        }



      

        #region Unregister Event handlers

        /// <summary>
        /// Called only from Dispose(true); it removes this instance, which handles
        /// VACFileChangeMode messages, from the aggregator.
        /// </summary>
        private void UnregisterVideoEvents()
        {
            _eventAggregator.Unsubscribe(this);
        }

        #endregion Unregister Event handlers

       

        /// <summary>
        /// Set Entity,ID,group name
        /// </summary>
        public void SetDefaultErrorFields()
        {
            // Fills the base's shared _errorPanelFields with this page's label and Guid, and
            // clears ChildGuid and ErrChildObject so no child item from an earlier use stays
            // attached.
            _errorPanelFields.Element = "Video Settings";
            _errorPanelFields.Name = "Video Settings";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

   

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Each index is read through the prompt getter, which searches the current list, so a
        /// prompt whose stored Index has no entry there counts as -1. For example, if the model's
        /// CameraOnVA has Index 3 and the list holds an entry with Index 3, vaCameraOnIndex becomes
        /// 3; if no entry has Index 3, it stays -1.
        /// </summary>
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
            // IsVAOptEnable reads VoiceAnnunciationUtility.FilePath, so it is raised on every
            // message whatever the mode.
            NotifyOfPropertyChange("IsVAOptEnable");
            int vaCameraOnIndex = -1;
            int vaCameraOffIndex = -1;
            int vaCameraConnectIndex = -1;
            int vaCameraDisconnectIndex = -1;

            if (CameraOnVA != null)
                vaCameraOnIndex = CameraOnVA.Index;
            if (CameraOffVA != null)
                vaCameraOffIndex = CameraOffVA.Index;
            if (CameraConnectedVA != null)
                vaCameraConnectIndex = CameraConnectedVA.Index;
            if (CameraDisconnectedVA != null)
                vaCameraDisconnectIndex = CameraDisconnectedVA.Index;

            // Comes before the prompts are raised so that the getters read the new list; the
            // setter also raises VACollections for the combo boxes.
            VACollections = VoiceAnnunciationUtility.AudioFiles;

            // Only when at least one prompt is chosen is there anything to re-point.
            if (vaCameraOnIndex >= 0 || vaCameraOffIndex >= 0 || vaCameraConnectIndex >= 0 || vaCameraDisconnectIndex >= 0)
            {
                // Read again from AudioFiles rather than taken from VACollections, so the matching
                // below uses whatever AudioFiles returns now.
                ObservableCollection<VoiceDataProgramInfo> vACollections = VoiceAnnunciationUtility.AudioFiles;
                // Only Modify re-points the model. Each chosen prompt is replaced by the new entry
                // whose Index equals the captured one, and it is written into the model directly,
                // so no notification fires inside the loop. For example, with vaCameraOffIndex 2,
                // the entry with Index 2 becomes CameraOffVA. In any other mode the model keeps
                // its old references, and the getters resolve them by Index against the new list,
                // giving null when nothing matches.
                if (FileChangeMode == VACFileChangeMode.Modify)
                {
                    foreach (VoiceDataProgramInfo vA in vACollections)
                    {
                        if (vaCameraOnIndex >= 0 && vA.Index == vaCameraOnIndex)
                            CurrentVideoSettingsModel.CameraOnVA = vA;
                        if (vaCameraOffIndex >= 0 && vA.Index == vaCameraOffIndex)
                            CurrentVideoSettingsModel.CameraOffVA = vA;
                        if (vaCameraConnectIndex >= 0 && vA.Index == vaCameraConnectIndex)
                            CurrentVideoSettingsModel.CameraConnectedVA = vA;
                        if (vaCameraDisconnectIndex >= 0 && vA.Index == vaCameraDisconnectIndex)
                            CurrentVideoSettingsModel.CameraDisconnectedVA = vA;
                    }
                }

                // All four prompts are raised, including ones that weren't chosen, so each bound
                // selection re-reads against the new list.
                NotifyOfPropertyChange("CameraOnVA");
                NotifyOfPropertyChange("CameraOffVA");
                NotifyOfPropertyChange("CameraConnectedVA");
                NotifyOfPropertyChange("CameraDisconnectedVA");
            }
        }

        #endregion Public Methods

        #region Public Properties

        public VideoSettingsModel CurrentVideoSettingsModel
        {
            get
            {
                return _currentVideoSettingsModel;
            }
        }
        #region Properties

        /// <summary>
        /// Besides its own name, the setter raises IsVAOptEnable and EnableVAToolTip, because both
        /// of those getters read VideoEnable.
        /// </summary>
        public bool VideoEnable
        {
            get
            {
                return CurrentVideoSettingsModel.VideoEnable;
            }
            set
            {
                CurrentVideoSettingsModel.VideoEnable = value;
                RaisePropertyChanged("VideoEnable");
                NotifyOfPropertyChange("IsVAOptEnable");
                NotifyOfPropertyChange("EnableVAToolTip");
            }
        }

        /// <summary>
        /// Searches the list in order and returns the list's own entry whose Index equals the model
        /// prompt's Index, rather than the model's stored reference, so the returned object is
        /// always one contained in VACollections. It returns null when the list is null, when the
        /// model's prompt is null, or when no entry matches. The setter stores whatever object it
        /// is given. The next three prompt properties work the same way.
        /// </summary>
        public VoiceDataProgramInfo CameraOnVA
        {
            get
            {
                if(_vACollections != null)
                    foreach(VoiceDataProgramInfo va in _vACollections)
                    {
                        if (CurrentVideoSettingsModel.CameraOnVA != null && CurrentVideoSettingsModel.CameraOnVA.Index == va.Index)
                            return va;
                    }
                return null;
            }
            set
            {
                CurrentVideoSettingsModel.CameraOnVA = value;
                RaisePropertyChanged("CameraOnVA");
            }
        }

        public VoiceDataProgramInfo CameraOffVA
        {
            get
            {
                if (_vACollections != null)
                    foreach (VoiceDataProgramInfo va in _vACollections)
                    {
                        if (CurrentVideoSettingsModel.CameraOffVA != null && CurrentVideoSettingsModel.CameraOffVA.Index == va.Index)
                            return va;
                    }
                return null;
            }
            set
            {
                CurrentVideoSettingsModel.CameraOffVA = value;
                RaisePropertyChanged("CameraOffVA");
            }
        }

        public VoiceDataProgramInfo CameraConnectedVA
        {
            get
            {
                if (_vACollections != null)
                    foreach (VoiceDataProgramInfo va in _vACollections)
                    {
                        if (CurrentVideoSettingsModel.CameraConnectedVA != null && CurrentVideoSettingsModel.CameraConnectedVA.Index == va.Index)
                            return va;
                    }
                return null;
            }
            set
            {
                CurrentVideoSettingsModel.CameraConnectedVA = value;
                RaisePropertyChanged("CameraConnectedVA");
            }
        }

        public VoiceDataProgramInfo CameraDisconnectedVA
        {
            get
            {
                if (_vACollections != null)
                    foreach (VoiceDataProgramInfo va in _vACollections)
                    {
                        if (CurrentVideoSettingsModel.CameraDisconnectedVA != null && CurrentVideoSettingsModel.CameraDisconnectedVA.Index == va.Index)
                            return va;
                    }
                return null;
            }
            set
            {
                CurrentVideoSettingsModel.CameraDisconnectedVA = value;
                RaisePropertyChanged("CameraDisconnectedVA");
            }
        }

        /// <summary>
        /// Writes straight to the model and raises no change notification; DashCamEmergencyTrigger
        /// behaves the same way.
        /// </summary>
        public bool BodyCamEmergencyTrigger
        {
            get
            {
                return CurrentVideoSettingsModel.BodyCamEmergencyTrigger;
            }
            set
            {
                CurrentVideoSettingsModel.BodyCamEmergencyTrigger = value;
            }
        }

        public bool DashCamEmergencyTrigger
        {
            get
            {
                return CurrentVideoSettingsModel.DashCamEmergencyTrigger;
            }
            set
            {
                CurrentVideoSettingsModel.DashCamEmergencyTrigger = value;
            }
        }

        /// <summary>
        /// True only when the voice annunciation option exists and is enabled, the audio file path
        /// is neither null nor empty, and video is enabled. It is computed on each read and has no
        /// setter, so the VideoEnable setter and Handle raise it by name.
        /// </summary>
        public bool IsVAOptEnable
        {
            get
            {
                VoiceAnnunciationModel voiceOptions = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnSetting);

                if (voiceOptions != null && voiceOptions.EnableVoiceAnnunciation && VoiceAnnunciationUtility.FilePath != "" && VoiceAnnunciationUtility.FilePath != null && VideoEnable)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Computed on each read from the active radio's ID, as is IsXLMobile; neither one raises a
        /// change notification here.
        /// </summary>
        public bool IsXLPortable
        {
            get { return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        public bool IsXLMobile
        {
            get { return CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }


        /// <summary>
        /// Picks the translation key from VideoEnable on each read: EnableVAToolTip when video is
        /// on and EnableVideoToolTip otherwise. The VideoEnable setter raises this property.
        /// </summary>
        public string EnableVAToolTip
        {
            get
            {
                if (VideoEnable)
                    return Translator.Translate.Translate("EnableVAToolTip").ToString();
                else
                    return Translator.Translate.Translate("EnableVideoToolTip").ToString();
            }

          
        }

        /// <summary>
        /// Replacing the list changes what the four prompt getters return, but the setter raises
        /// none of them, so callers that swap the list must raise the prompt names themselves, as
        /// Handle does.
        /// </summary>
        public ObservableCollection<VoiceDataProgramInfo> VACollections
        {
            get { return _vACollections; }
            set
            {
                _vACollections = value;
                RaisePropertyChanged("VACollections");
            }
        }

        #endregion

        #region IDisposable
        /// <summary>
        /// With disposing true, unsubscribing runs first, and the finally block still runs
        /// base.Dispose(true) if unsubscribing throws; with false, only the base is called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    UnregisterVideoEvents();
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
        #endregion IDisposable
        #endregion
    }
}
