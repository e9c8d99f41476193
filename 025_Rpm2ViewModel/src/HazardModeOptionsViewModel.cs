using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.ObjectModel;
using System.Runtime.ExceptionServices;
using VoiceAnnunciationUtilities;

namespace RPM2_ViewModel
{
    /// <summary>
    /// This class exposes the Hazard Mode Options Model properties to the
    /// binded to view.
    /// </summary>
    #region HazardModeOptionsViewModel
    [System.Reflection.DefaultMember("Item")]
    public class HazardModeOptionsViewModel : ErrorModelBase, IHandle<VACFileChangeMode>
    {
        #region Variable

        /// <summary>
        /// holds Hazard mode model.
        /// </summary>
        HazardModeOptionsModel _currentHazardModeOptionsModel;

        /// <summary>
        /// This variable hold the _vACollections of VoiceDataProgramInfo collection.
        /// </summary>
        ObservableCollection<VoiceDataProgramInfo> _vACollections;

        /// <summary>
        /// This variable holds the _selectedVA info.
        /// </summary>
        VoiceDataProgramInfo _selectedVA;

        #endregion Variable

        /// <summary>
        /// Constructor of HazardModeOptionsViewModel class for a given personality.
        /// </summary>
        /// <param name="options">PersonalityModel object</param>
        /// <param name="option">OptionsBase object</param>
        /// <param name="windowManager">IDockAwareWindowManagers object</param>
        #region HazardModeOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
        public HazardModeOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            // Assign a new instance of HazardModeOptionsModel
            _currentHazardModeOptionsModel = options.CreateOption<HazardModeOptionsModel>(ViewModelEnum.HazardModeOptionsModel);
            // The audio list is captured once here; the VA getters below match only against this
            // captured list until Handle replaces it.
            InitDefaultValues();
        }
        #endregion HazardModeOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)

        /// <summary>
        /// Constructor of HazardModeOptionsViewModel class.
        /// </summary>
        #region HazardModeOptionsViewModel
        public HazardModeOptionsViewModel()
            : base()
        {
            // If model creation fails, the error is logged and shown, and the object is still
            // constructed, with its model and audio list left null.
            try
            {

                // Assign a new instance of HazardModeOptionsModel
                _currentHazardModeOptionsModel = CurrentPersonalityModel.CreateOption<HazardModeOptionsModel>(ViewModelEnum.HazardModeOptionsModel);
                CurrentElement = _currentHazardModeOptionsModel;

                InitDefaultValues();
            }
            catch (Exception ex)
            {
                object[] parameter = new object[3];
                parameter[0] = "HazardModeOptionsViewModel()";
                parameter[1] = ex.Message.ToString();
                parameter[2] = ex.StackTrace.ToString();
                Logger.Error(Logger.ScreenType.Options, "HazardModeOptionsViewModel", parameter);
                object[] exitparameter = new object[1];
                exitparameter[0] = "HazardModeOptionsViewModel()";
                Logger.TraceExitMethod(Logger.ScreenType.Options, "HazardModeOptionsViewModel", exitparameter);
                RPMMessageBox.Show(ex.Message);
            }
        }
        #endregion HazardModeOptionsViewModel

        /// <summary>
        /// Initialize default value
        /// </summary>
        #region InitDefaultValues
        public void InitDefaultValues()
        {
            // This stores the shared list itself, so the getters see items added to or removed
            // from that list, but not a new list assigned later, until Handle calls the
            // VACollections setter.
            _vACollections = VoiceAnnunciationUtility.AudioFiles;
        }

        #endregion InitDefaultValues


        #region Public Interface IHandle<VACFileChangeMode>

        /// <summary>
        /// This is a public interface method used to handle VACFileChange event and this method
        /// does the necessary action on event occur.
        /// </summary>
        /// <param name="FileChangeMode">Information about VACFileChange mode</param>
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
            // The enable state also depends on VoiceAnnunciationUtility.FilePath, which can change
            // with the audio files, so the binding is refreshed on every file event.
            NotifyOfPropertyChange(() => IsVAOptEnable);
            bool IsIndexInformationAvailable = false;
            // The getters return null when the stored choice has no entry with a matching Index in
            // the current list. Index -1 marks such a slot, so it is never rebound.
            int EntryVAIndex = (HazardModeEntryVA != null) ? HazardModeEntryVA.Index : -1;
            int ExitVAIndex = (HazardModeExitVA != null) ? HazardModeExitVA.Index : -1;
            int PowerOffVAIndex = (HazardModePowerOffVA != null) ? HazardModePowerOffVA.Index : -1;
            int NonCompliantVAIndex = (HazardModeNonCompliantVA != null) ? HazardModeNonCompliantVA.Index : -1;
            // One usable index is enough to walk the list. Slots still at -1 are skipped inside
            // the loop by their own guard.
            if (EntryVAIndex >= 0 || ExitVAIndex >= 0 || PowerOffVAIndex >= 0 || NonCompliantVAIndex >= 0)
                IsIndexInformationAvailable = true;
            // Indexes are read through the getters before this point, so the old selection is
            // taken from the list held before the event.
            ObservableCollection<VoiceDataProgramInfo> obsCollectionVA = VoiceAnnunciationUtility.AudioFiles;
            // Assign the VA collection
            VACollections = obsCollectionVA;

            // Only a created audio asset rebinds the model to the new instances. For other modes
            // the model keeps its old objects, and the getters still find them by Index in the new
            // list.
            if (FileChangeMode == VACFileChangeMode.FileChange_AudioAssetCreated)
            {
                // If index informations present assign to the hazardmode VA folder
                if (IsIndexInformationAvailable)
                {
                    // When two entries share an Index, the last one wins, because later matches
                    // overwrite earlier ones. A slot whose index is missing from the new list
                    // keeps its old object.
                    foreach (VoiceDataProgramInfo info in obsCollectionVA)
                    {
                        //If EntryVAIndex is greater or equal to zero then  Index of info will set to the CurrentHazardModeOptionsModel.HazardModeEntryVA
                        if (EntryVAIndex >= 0 && info.Index == EntryVAIndex)
                            CurrentHazardModeOptionsModel.HazardModeEntryVA = info;

                        //If ExitVAIndex is greater or equal to zero then  Index of info will set to the CurrentHazardModeOptionsModel.HazardModeExitVA
                        if (ExitVAIndex >= 0 && info.Index == ExitVAIndex)
                            CurrentHazardModeOptionsModel.HazardModeExitVA = info;

                        //If PowerOffVAIndex is greater or equal to zero then  Index of info will set to the CurrentHazardModeOptionsModel.HazardModePowerOffVA
                        if (PowerOffVAIndex >= 0 && info.Index == PowerOffVAIndex)
                            CurrentHazardModeOptionsModel.HazardModePowerOffVA = info;

                        //If NonCompliantVAIndex is greater or equal to zero then  Index of info will set to the CurrentHazardModeOptionsModel.HazardModeNonCompliantVA
                        if (NonCompliantVAIndex >= 0 && info.Index == NonCompliantVAIndex)
                            CurrentHazardModeOptionsModel.HazardModeNonCompliantVA = info;
                    }

                    // Notify the properties of VA folder
                    NotifyOfPropertyChange(() => HazardModeEntryVA);
                    // Each slot is raised even if it did not change, so a ComboBox bound to the
                    // old instance moves to the new one.
                    NotifyOfPropertyChange(() => HazardModeExitVA);
                    NotifyOfPropertyChange(() => HazardModePowerOffVA);
                    NotifyOfPropertyChange(() => HazardModeNonCompliantVA);
                }

            }
        }
        #endregion Public Interface IHandle<VACFileChangeMode>

        #region Public Property


        /// <summary>
        /// This is the Current HazardModeOptionsModel.
        /// </summary>
        #region HazardModeOptionsModel CurrentHazardModeOptionsModel
        public HazardModeOptionsModel CurrentHazardModeOptionsModel
        {
            get { return _currentHazardModeOptionsModel; }
        }
        #endregion HazardModeOptionsModel CurrentHazardModeOptionsModel


        /// <summary>
        /// HazardModeEnable property.
        /// </summary>
        #region bool HazardModeEnable
        public bool HazardModeEnable
        {
            get { return CurrentHazardModeOptionsModel.HazardModeEnable; }
            set
            {
                CurrentHazardModeOptionsModel.HazardModeEnable = value;
                // IsVAOptEnable and EnableVAToolTip both read HazardModeEnable, so they must be
                // raised whenever it changes, or the view keeps stale state.
                RaisePropertyChanged("HazardModeEnable");
                NotifyOfPropertyChange(() => IsVAOptEnable);
                NotifyOfPropertyChange(() => EnableVAToolTip);
            }
        }
        #endregion bool HazardModeEnable

        /// <summary>
        /// FrontDisplayEnable property.
        /// </summary>
        #region bool FrontDisplayEnable
        public bool FrontDisplayEnable
        {
            get { return CurrentHazardModeOptionsModel.FrontDisplayEnable; }
            set
            {
                CurrentHazardModeOptionsModel.FrontDisplayEnable = value;
                RaisePropertyChanged("FrontDisplayEnable");
            }
        }
        #endregion bool FrontDisplayEnable

        /// <summary>
        /// HazardModeEntryVA property.
        /// </summary>
        #region VoiceDataProgramInfo HazardModeEntryVA
        public VoiceDataProgramInfo HazardModeEntryVA
        {
            get
            {
                // The stored choice is matched by Index, not by reference, so the item returned is
                // the one in the bound list that the selector can show as selected. With no list,
                // or no match, this returns null.
                if (_vACollections != null)
                {
                    foreach (VoiceDataProgramInfo Aud in _vACollections)
                    {
                        if (CurrentHazardModeOptionsModel.HazardModeEntryVA != null)
                        {
                            if (CurrentHazardModeOptionsModel.HazardModeEntryVA.Index == Aud.Index)
                                return Aud;
                        }
                    }
                }
                return null;
            }
            set
            {
                // The value goes straight into the model, and null clears the choice. Nothing
                // checks here that the value belongs to VACollections.
                CurrentHazardModeOptionsModel.HazardModeEntryVA = value;
                this.RaisePropertyChanged("HazardModeEntryVA");
            }
        }
        #endregion VoiceDataProgramInfo HazardModeEntryVA


        /// <summary>
        /// HazardModeExitVA property.
        /// </summary>
        #region VoiceDataProgramInfo HazardModeExitVA
        public VoiceDataProgramInfo HazardModeExitVA
        {
            get
            {
                if (_vACollections != null)
                {
                    foreach (VoiceDataProgramInfo Aud in _vACollections)
                    {
                        if (CurrentHazardModeOptionsModel.HazardModeExitVA != null)
                        {
                            if (CurrentHazardModeOptionsModel.HazardModeExitVA.Index == Aud.Index)
                                return Aud;
                        }
                    }
                }
                return null;
            }
            set
            {
                CurrentHazardModeOptionsModel.HazardModeExitVA = value;
                this.RaisePropertyChanged("HazardModeExitVA");
            }
        }
        #endregion VoiceDataProgramInfo HazardModeExitVA


        /// <summary>
        /// HazardModePowerOffVA property.
        /// </summary>
        #region VoiceDataProgramInfo HazardModePowerOffVA
        public VoiceDataProgramInfo HazardModePowerOffVA
        {
            get
            {
                if (_vACollections != null)
                {
                    foreach (VoiceDataProgramInfo Aud in _vACollections)
                    {
                        if (CurrentHazardModeOptionsModel.HazardModePowerOffVA != null)
                        {
                            if (CurrentHazardModeOptionsModel.HazardModePowerOffVA.Index == Aud.Index)
                                return Aud;
                        }
                    }
                }
                return null;
            }
            set
            {
                CurrentHazardModeOptionsModel.HazardModePowerOffVA = value;
                this.RaisePropertyChanged("HazardModePowerOffVA");
            }
        }
        #endregion VoiceDataProgramInfo HazardModePowerOffVA


        /// <summary>
        /// HazardModeNonCompliantVA property.
        /// </summary>
        #region VoiceDataProgramInfo HazardModeNonCompliantVA
        public VoiceDataProgramInfo HazardModeNonCompliantVA
        {
            get
            {
                if (_vACollections != null)
                {
                    foreach (VoiceDataProgramInfo Aud in _vACollections)
                    {
                        if (CurrentHazardModeOptionsModel.HazardModeNonCompliantVA != null)
                        {
                            if (CurrentHazardModeOptionsModel.HazardModeNonCompliantVA.Index == Aud.Index)
                                return Aud;
                        }
                    }
                }
                return null;
            }
            set
            {
                CurrentHazardModeOptionsModel.HazardModeNonCompliantVA = value;
                this.RaisePropertyChanged("HazardModeNonCompliantVA");
            }
        }
        #endregion VoiceDataProgramInfo HazardModeNonCompliantVA


        /// <summary>
        /// Returns VA option build status property.
        /// </summary>
        #region IsVAOptEnable
        public bool IsVAOptEnable
        {
            get
            {
                // This is fetched from the personality on every read, so it follows changes made
                // on the voice announcement screen. It only updates when something raises
                // IsVAOptEnable.
                VoiceAnnunciationModel voiceObj = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationModel);
                // All four conditions must hold. A null or empty FilePath means no audio source is
                // set, so voice options stay disabled even with announcements turned on.
                if (voiceObj != null &&
                    voiceObj.EnableVoiceAnnunciation == true &&
                    VoiceAnnunciationUtility.FilePath != "" &&
                    VoiceAnnunciationUtility.FilePath != null &&
                    HazardModeEnable == true)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion IsVAOptEnable


        /// <summary>
        /// To get the EnableVAToolTip property.
        /// </summary>
        #region string EnableVAToolTip
        public string EnableVAToolTip
        {
            get
            {

                // When hazard mode is off, the tooltip explains that hazard mode must be turned on
                // first. When it is on, the general voice announcement tooltip is shown.
                if (HazardModeEnable == true)
                {
                    return Translate.Translate("EnableVAToolTip").ToString();
                }
                else
                {
                    return Translate.Translate("EnableHazardModeToolTip").ToString();
                }

            }
        }
        #endregion string EnableVAToolTip

        /// <summary>
        /// This property holds the _vACollections _obsCollection collection.
        /// </summary>
        #region VACollections
        public ObservableCollection<VoiceDataProgramInfo> VACollections
        {
            get { return _vACollections; }
            set
            {
                // Replacing the list raises VACollections only. Callers that also need the VA
                // getters re-evaluated must raise those properties themselves, as Handle does
                // after rebinding.
                _vACollections = value;
                RaisePropertyChanged("VACollections");
            }
        }
        #endregion VACollections

        #endregion public Property

        #region Protected Interface

        /// <summary>
        /// This is a protected interface method used to unregister the EventAggregator.
        /// </summary>
        #region protected override void Dispose(bool disposing)
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal this unsubscribes first, so file change events stop reaching a
            // view model that is being torn down. The finally block still lets the base class
            // clean up if unsubscribing throws.
            if (disposing)
            {
                try
                {
                    UnRegisterEventAggregator();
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
        #endregion protected override void Dispose(bool disposing)

        #endregion Protected Interface

        #region PrivateMethods

        /// <summary>
        /// This is a private method used to unregister the EventAggregator .
        /// </summary>
        #region private void UnRegisterEventAggregator()
        private void UnRegisterEventAggregator()
        {
            //Unsubscribe from the EventAggregator
            _eventAggregator.Unsubscribe(this);
        }
        #endregion private void UnRegisterEventAggregator()

        #endregion PrivateMethods

        #region Public Methods
        /// <summary>
        /// This is a public method used to set the default error panel values.
        /// </summary>
        #region SetDefaultErrorFields
        public void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Hazard Mode Options";
            _errorPanelFields.Name = "Hazard Mode Options";
            // Guid and Element tie errors reported on this screen back to this options element in
            // the error panel. An empty ChildGuid means no child element is involved.
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }
        #endregion SetDefaultErrorFields

        #region ViewModelDeactivate
        /// <summary>
        /// This method gets called when the view model is being deactivated.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #endregion ViewModelDeactivate
        #endregion

    }//End of class HazardModeOptionsViewModel
    #endregion HazardModeOptionsViewModel
}//End of namespace RPM2_ViewModel
