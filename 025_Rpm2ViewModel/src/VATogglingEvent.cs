namespace RPM2_ViewModel
{
    using RPM2_Model;
    using RPM2_Utilities;
    using System;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Xml.Serialization;
    using Jalvelin.PersonalityComparer.ModelComparer;
    using VoiceAnnunciationUtilities;
	using System.Yaml.Serialization;


    /// <summary>
    ///All the logic required to handle Voice Annuciation Toggle Event tab in the Voice Annuciation main tab
    /// </summary>
    [DefaultMember("Item")]
    public class VATogglingEvent : ErrorModelBase
    {
        #region Private Members

        public bool _validationflag= false;
        private string _keyEvents;
        /// <summary>
        /// Index is kept only on this view model and never written to the model.
        /// </summary>
        private String _index = string.Empty;
        private string _fileName;
        private bool _isEnabled = true;
        private VoiceDataProgramInfo _audioData;
        private ObservableCollection<VoiceDataProgramInfo> _audioDataList;
        private VATogglingEventModel _currentVATogglingEventModel;

        #endregion

        #region Constructor

        /// <summary>
        ///Initializes a new instance of the <see cref="VATogglingEvent" /> class.
        /// </summary>
        /// <param name="VAToggleEvent"></param>
        public VATogglingEvent(VATogglingEventModel VAToggleEvent) : base(VAToggleEvent)
        {

            // The wrapped model is both the base class's current element and the backing store for
            // KeyEvents, AudioData and AudioDataList, so these never hold state of their own.
            CurrentElement = _currentVATogglingEventModel = VAToggleEvent;
            
        }

        /// <summary>
        /// Will call Voice annunciation Toggle Event to initializze the model
        /// </summary>
        public VATogglingEvent()
        {
            VoiceAnnunciationModel voiceannuciationmodel = CurrentPersonalityModel.CreateOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciation);
            // With no voice annunciation option the model stays null, and every property that
            // reads CurrentVATogglingEventModel will fail on this instance.
            if (voiceannuciationmodel == null)
                return;

            VATogglingEventModel vatogglingeventmodel = CurrentPersonalityModel.AddCollections<VATogglingEventModel>(voiceannuciationmodel, voiceannuciationmodel.VATogglingEventsList) as VATogglingEventModel;
            _currentVATogglingEventModel = vatogglingeventmodel;
            // The model is detached from the personality right after it is added to the toggle
            // events list, so this default-constructed instance is left out of what gets saved.
            vatogglingeventmodel.CurrentPersonalityModel = null; // Don't Persist these objects
            CurrentElement = _currentVATogglingEventModel;
        }

        #endregion

        #region Public Properties


        /// <summary>
        ///Gets or sets the key events.
        /// </summary>
        /// <value>The key events.</value>
        public string KeyEvents
        {
            get { return CurrentVATogglingEventModel.KeyEvents; }
            set
            {
                CurrentVATogglingEventModel.KeyEvents = value;
                // Whether the change is raised through NotifyOfPropertyChange or
                // RaisePropertyChanged depends on _validationflag. The model value is written
                // first either way, so listeners always read the new value.
                if (_validationflag)
                    NotifyOfPropertyChange(() => KeyEvents);
                else
					RaisePropertyChanged("KeyEvents");


            }
        }

        /// <summary>
        ///Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        public String Index
        {
            get
            {
                return _index;
            }

            set
            {
                _index = value;
                RaisePropertyChanged("Index");
            }
        }

        /// <summary>
        ///Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        [CompareProperty("Audio File", 2)]
        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                RaisePropertyChanged("FileName");
            }
        }

		/// <summary>
		/// Gets a value indicating whether [is toggle supported].
		/// </summary>
		/// <value><c>true</c> if [is toggle supported]; otherwise, <c>false</c>.</value>

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsVAToggleSupported
        {
            get {
                // True for any XL-type radio ID and for the XGT6 radio only; every other active
                // radio type hides toggle announcements. This reads the active band split on every
                // call, so the synopsis model must be loaded before the view binds.
                return (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XGT6Radio))? true : false;
            }
        }

		/// <summary>
		/// Gets a value indicating whether [is xl portable supported].
		/// </summary>
		/// <value><c>true</c> if [is xl portable supported]; otherwise, <c>false</c>.</value>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsXLPortableSupported
        {
            get
            {
                return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }


        /// <summary>
        /// Gets or sets the audio data list.
        /// </summary>
        /// <value>The audio data list.</value>
        public ObservableCollection<VoiceDataProgramInfo> AudioDataList
        {
            get
            { return CurrentVATogglingEventModel.AudioDataList; }
            set
            {
                CurrentVATogglingEventModel.AudioDataList = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => AudioDataList);
                else
					RaisePropertyChanged("AudioDataList");
            }
        }

		/// <summary>
		///Gets a value indicating whether voice annunciation is enabled.
		/// </summary>
		/// <value><c>true</c> if a voice annunciation file path is set; otherwise, <c>false</c>.</value>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool EnableVA
        {
            get
            {
                // Enabled only when an announcement file path is set; both null and an empty
                // string count as no file loaded.
                return (VoiceAnnunciationUtility.FilePath != null && VoiceAnnunciationUtility.FilePath != "")==true? true:false;
            }
        }

        /// <summary>
        /// Gets or sets the value of istoggleevent flag.
        /// </summary>
        /// <value>The toggle event's selection flag.</value>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        /// <summary>
        ///Gets or sets the audio data.
        /// </summary>
        /// <value>The audio data.</value>
        public VoiceDataProgramInfo AudioData
        {
            get { return CurrentVATogglingEventModel.Audiodata; }
            set
            {			
				CurrentVATogglingEventModel.Audiodata = value;
				// FileName is refreshed from the model on every assignment, so clearing the clip
				// (null) blanks the displayed file name instead of leaving the previous clip's
				// name showing.
				FileName = CurrentVATogglingEventModel.Audiodata == null ? "" : CurrentVATogglingEventModel.Audiodata.Name;				
				RaisePropertyChanged("AudioData");
            }
        }

        public VATogglingEventModel CurrentVATogglingEventModel
        {
            get { return _currentVATogglingEventModel; }
        }
        #endregion
		public void NotifyEnabledVA()
		{
			// EnableVA is computed from a shared file path with no setter of its own, so a view
			// bound to it only refreshes when this is called after that path changes.
			RaisePropertyChanged("EnableVA");
		}
        #region Methods

        /// <summary>
        ///Views the model deactivate.
        /// </summary>
        public override void ViewModelDeactivate()
        {

            base.ViewModelDeactivate();
        }


        /// <summary>
        /// method to get the index of the audiodata given in the 
        /// audiodatalist
        /// </summary>
        /// <returns></returns>
        public int GetAudioDataIndexFromAudioDataList()
        {
            int audioindex = 0;
            if ((AudioData != null) && (AudioDataList != null))
            {
                foreach (VoiceDataProgramInfo audio in AudioDataList)
                {
                    // Matching is by clip name, but the returned value is the selected clip's own
                    // Index, not the position in the list. When nothing is selected, the list is
                    // null or no name matches, the result is 0, which cannot be told apart from a
                    // clip whose Index is 0.
                    if (audio.Name == AudioData.Name)
                    {
                        audioindex = AudioData.Index;
                        break;
                    }
                }
            }

            return audioindex;
        }

        #endregion

    }


	public class VACModifiedEvent
	{
		#region Attributes

		/// <summary>
		/// The flag is fixed at construction and cannot change afterwards.
		/// </summary>
		private bool _isFileModified;

		#endregion


		public VACModifiedEvent(bool isFileModified)
		{
			_isFileModified = isFileModified;
		}


		public bool IsFileModified
		{
			get { return _isFileModified; }
		}
	}

}
