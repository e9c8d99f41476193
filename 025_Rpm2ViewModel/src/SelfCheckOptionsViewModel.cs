using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.ObjectModel;
using System.Runtime.ExceptionServices;
using VoiceAnnunciationUtilities;
namespace RPM2_ViewModel
{
    /// <summary>
    /// This class exposes the Self Check Options Model properties to the
    /// binded to view.
    /// </summary>
    #region SelfCheckOptionsViewModel
    [System.Reflection.DefaultMember("Item")]
    public class SelfCheckOptionsViewModel : ErrorModelBase, IHandle<VACFileChangeMode>
    {
        #region Variable

        /// <summary>
        /// holds Self Check Options Model.
        /// </summary>
        SelfCheckOptionsModel _currentSelfCheckOptionsModel;

        /// <summary>
        /// This variable hold the _vACollections of VoiceDataProgramInfo collection.
        /// </summary>
        ObservableCollection<VoiceDataProgramInfo> _vACollections;

        /// <summary>
        /// This variable holds the _selectedVA info.
        /// </summary>
        VoiceDataProgramInfo _selectedVA;

        /// <summary>
        /// This property holds the _enableVAToolTip info.
        /// </summary>
        string _enableVAToolTip;

        #endregion Variable

        /// <summary>
        /// Constructor of SelfCheckOptionsViewModel class for a given personality.
        /// </summary>
        /// <param name="options">PersonalityModel object</param>
        /// <param name="option">OptionsBase object</param>
        /// <param name="windowManager">IDockAwareWindowManagers object</param>
        #region SelfCheckOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
        public SelfCheckOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager = null)
            : base(options, option, windowManager)
        {
            // Assign a new instance of SelfCheckOptionsModel
            _currentSelfCheckOptionsModel = options.CreateOption<SelfCheckOptionsModel>(ViewModelEnum.SelfCheckOptionsModel);
            // The audio list is captured once here. SelfCheckVA matches against it until Handle
            // assigns the new list.
            InitDefaultValues();
        }
        #endregion SelfCheckOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)

        /// <summary>
        /// Constructor of SelfCheckOptionsViewModel class.
        /// </summary>
        #region SelfCheckOptionsViewModel
        public SelfCheckOptionsViewModel()
            : base()
        {
            // On failure, the error is logged and shown, and construction continues with a null
            // model and a null audio list.
            try
            {
                // Assign a new instance of SelfCheckOptionsModel
                _currentSelfCheckOptionsModel = CurrentPersonalityModel.CreateOption<SelfCheckOptionsModel>(ViewModelEnum.SelfCheckOptionsModel);
                CurrentElement = _currentSelfCheckOptionsModel;
                InitDefaultValues();
            }
            catch (Exception ex)
            {
                object[] parameter = new object[3];
                parameter[0] = "SelfCheckOptionsViewModel()";
                parameter[1] = ex.Message.ToString();
                parameter[2] = ex.StackTrace.ToString();
                Logger.Error(Logger.ScreenType.Options, "SelfCheckOptionsViewModel", parameter);
                object[] exitparameter = new object[1];
                exitparameter[0] = "SelfCheckOptionsViewModel()";
                Logger.TraceExitMethod(Logger.ScreenType.Options, "SelfCheckOptionsViewModel", exitparameter);
                RPMMessageBox.Show(ex.Message);
            }

        }
        #endregion SelfCheckOptionsViewModel

        #region PublicMethods
        /// <summary>
        /// Initialize default value
        /// </summary>
        #region InitDefaultValues
        public void InitDefaultValues()
        {
            _vACollections = VoiceAnnunciationUtility.AudioFiles;
        }
        #endregion InitDefaultValues

        #endregion PublicMethods

        #region Public Interface IHandle<VACFileChangeMode>

        /// <summary>
        /// This is a public interface method used to handle VACFileChange event and this method
        /// does the necessary action on event occur.
        /// </summary>
        /// <param name="FileChangeMode">Information about VACFileChange mode</param>
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
            NotifyOfPropertyChange(() => IsVAOptEnable);
            bool IsIndexInformationAvailable = false;
            // SelfCheckVA returns null when the stored choice no longer matches any Index in the
            // current list. -1 then marks it as having nothing to rebind.
            int SelfCheckIndex = (SelfCheckVA != null) ? SelfCheckVA.Index : -1;
            if (SelfCheckIndex >= 0)
                IsIndexInformationAvailable = true;
            ObservableCollection<VoiceDataProgramInfo> obsCollectionVA = VoiceAnnunciationUtility.AudioFiles;
            // Assign the VA collection
            VACollections = obsCollectionVA;

            // Only a created audio asset swaps the model's reference to the new instance with the
            // same Index. If that Index is missing from the new list, the old object stays.
            if (FileChangeMode == VACFileChangeMode.FileChange_AudioAssetCreated)
            {
                // If index informations present assign to the SelfCheck VA folder
                if (IsIndexInformationAvailable)
                {
                    // If Index values repeat, the last matching entry is the one kept.
                    foreach (VoiceDataProgramInfo info in obsCollectionVA)
                    {
                        //If SelfCheckIndex is greater or equal to zero then  Index of info will set to the CurrentSelfCheckOptionsModel.SelfCheckVA
                        if (SelfCheckIndex >= 0 && info.Index == SelfCheckIndex)
                            CurrentSelfCheckOptionsModel.SelfCheckVA = info;
                    }

                    // Notify the properties of VA folder
                    NotifyOfPropertyChange(() => SelfCheckVA);
                }

            }
        }
        #endregion Public Interface IHandle<VACFileChangeMode>
          
        #region Public Property


        /// <summary>
        /// This is the Current SelfCheckOptionsModel.
        /// </summary>
        #region SelfCheckOptionsModel CurrentSelfCheckOptionsModel
        public SelfCheckOptionsModel CurrentSelfCheckOptionsModel
        {
            get { return _currentSelfCheckOptionsModel; }
        }
        #endregion SelfCheckOptionsModel CurrentSelfCheckOptionsModel


        /// <summary>
        /// IsSelfCheckEnabled property.
        /// </summary>
        #region bool IsSelfCheckEnabled
        public bool IsSelfCheckEnabled
        {
            get { return CurrentSelfCheckOptionsModel.IsSelfCheckEnabled; }
            set
            {
                CurrentSelfCheckOptionsModel.IsSelfCheckEnabled = value;
                // IsVAOptEnable and EnableVAToolTip depend on IsSelfCheckEnabled and must be
                // raised together with it.
                RaisePropertyChanged("IsSelfCheckEnabled");
                NotifyOfPropertyChange(() => IsVAOptEnable);
                NotifyOfPropertyChange(() => EnableVAToolTip);
            }
        }
        #endregion bool IsSelfCheckEnabled

        /// <summary>
        /// SelfCheckVA property.
        /// </summary>
        #region VoiceDataProgramInfo SelfCheckVA
        public VoiceDataProgramInfo SelfCheckVA
        {
            get
            {
                // The stored choice is matched by Index, so the item returned belongs to the bound
                // list. With no list, or no match, this returns null.
                if (_vACollections != null)
                {
                    foreach (VoiceDataProgramInfo Aud in _vACollections)
                    {
                        if (CurrentSelfCheckOptionsModel.SelfCheckVA != null)
                        {
                            if (CurrentSelfCheckOptionsModel.SelfCheckVA.Index == Aud.Index)
                                return Aud;
                        }
                    }
                }
                return null;
            }
            set
            {
                // This writes directly to the model. A null value clears the self-check
                // announcement.
                CurrentSelfCheckOptionsModel.SelfCheckVA = value;
                this.RaisePropertyChanged("SelfCheckVA");
            }
        }
        #endregion VoiceDataProgramInfo SelfCheckVA

        /// <summary>
        /// FRSMConnection property.
        /// </summary>
        #region bool FRSMConnection
        public bool FRSMConnection
        {
            get { return CurrentSelfCheckOptionsModel.FRSMConnection; }
            set
            {
                CurrentSelfCheckOptionsModel.FRSMConnection = value;
                RaisePropertyChanged("FRSMConnection");
            }
        }
        #endregion bool FRSMConnection


        /// <summary>
        /// RadioTemperature property.
        /// </summary>
        #region bool RadioTemperature
        public bool RadioTemperature
        {
            get { return CurrentSelfCheckOptionsModel.RadioTemperature; }
            set
            {
                CurrentSelfCheckOptionsModel.RadioTemperature = value;
                RaisePropertyChanged("RadioTemperature");
            }
        }
        #endregion bool RadioTemperature

        /// <summary>
        /// AntennaConnection property.
        /// </summary>
        #region bool AntennaConnection
        public bool AntennaConnection
        {
            get { return CurrentSelfCheckOptionsModel.AntennaConnection; }
            set
            {
                CurrentSelfCheckOptionsModel.AntennaConnection = value;
                RaisePropertyChanged("AntennaConnection");
            }
        }
        #endregion bool AntennaConnection

        /// <summary>
        /// BatteryCapacity property.
        /// </summary>
        #region bool BatteryCapacity
        public bool BatteryCapacity
        {
            get { return CurrentSelfCheckOptionsModel.BatteryCapacity; }
            set
            {
                CurrentSelfCheckOptionsModel.BatteryCapacity = value;
                RaisePropertyChanged("BatteryCapacity");
            }
        }
        #endregion bool BatteryCapacity

        /// <summary>
        /// PeriodicSelfCheckTimer property.
        /// </summary>
        #region string PeriodicSelfCheckTimer
        public string PeriodicSelfCheckTimer
        {
            // The timer is kept as a string and passed through unvalidated. Any parsing or range
            // check happens outside this view model.
            get { return CurrentSelfCheckOptionsModel.PeriodicSelfCheckTimer; }
            set
            {
                CurrentSelfCheckOptionsModel.PeriodicSelfCheckTimer = value;
                RaisePropertyChanged("PeriodicSelfCheckTimer");
            }
        }
        #endregion PeriodicSelfCheckTimer

        /// <summary>
        /// Returns VA option build status property.
        /// </summary>
        #region IsVAOptEnable
        public bool IsVAOptEnable
        {
            get
            {
                VoiceAnnunciationModel voiceObj = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationModel);
                // All four conditions must hold: announcements are enabled, an audio path is set,
                // and self-check is on.
                if (voiceObj != null &&
                    voiceObj.EnableVoiceAnnunciation == true &&
                    VoiceAnnunciationUtility.FilePath != "" &&
                    VoiceAnnunciationUtility.FilePath != null &&
                    IsSelfCheckEnabled == true)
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

                // The text is recomputed on each read. The field only caches the last result and
                // does not prevent the translation lookup.
                if (IsSelfCheckEnabled == true)
                {
                    _enableVAToolTip = RPM2_Utilities.Translator.Translate.Translate("EnableVAToolTip").ToString();
                }
                else
                {
                    _enableVAToolTip = RPM2_Utilities.Translator.Translate.Translate("EnableSelfCheckToolTip").ToString();
                }

                return _enableVAToolTip;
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
            // Unsubscribing first stops file events reaching a disposed instance. The finally
            // block ensures the base dispose still runs.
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
        #region Set Default Values

        /// <summary>
        /// This is a public method used to set the default error panel values.
        /// </summary>
        #region SetDefaultErrorFields
        public void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Self Check Options";
            _errorPanelFields.Name = "Self Check Options";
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

    }//End of class SelfCheckOptionsViewModel
    #endregion SelfCheckOptionsViewModel
}//End of namespace RPM2_ViewModel
