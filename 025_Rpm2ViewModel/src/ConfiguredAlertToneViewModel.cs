/*
 * Presents one configured alert tone for editing and forwards every property read and write to the
 * ConfiguredAlertToneModel that the constructor selects. The tone model comes either from the
 * caller or, in the parameterless constructor, from a collection added to an AlertOptionsModel
 * created on the current personality. The view model holds the list of available voice audio files
 * from VoiceAnnunciationUtility.AudioFiles. When it receives a VACFileChangeMode message, it
 * reloads that list and rebinds the tone's audio file by index. Disposing it with true
 * unsubscribes it from the event aggregator before the base class is disposed.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;


namespace RPM2_ViewModel
{ 
    using Caliburn.Micro;
    using RPM2_Model;
    using RPM2_Utilities;
    using System.Collections.ObjectModel;
    using VoiceAnnunciationUtilities;
    
    
    [DefaultMember("Item")]
    public class ConfiguredAlertToneViewModel : ErrorModelBase, IHandle<VACFileChangeMode>
    {

        /// <summary>
        /// Backing model for all tone properties; every getter and setter below dereferences it.
        /// </summary>
        private ConfiguredAlertToneModel _curToneModel;

        /// <summary>
        /// Audio files the AudioFile getter searches; replaced through VACollections when the file
        /// list changes.
        /// </summary>
        private ObservableCollection<VoiceDataProgramInfo> _vACollections;

        /// <summary>
        /// If any assignment throws, the finally block calls the base Dispose directly, so
        /// UnsubscribeEvents does not run and the exception still propagates.
        /// </summary>
        public ConfiguredAlertToneViewModel(RPM2_Model.ConfiguredAlertToneModel toneModel) 
                    : 
                        base(toneModel)
        {
            bool constructed = false;
            try
            {
                this.CurrentPersonalityModel = toneModel.CurrentPersonalityModel;
                this._curToneModel = toneModel;
                this.CurrentElement = toneModel;
                this._vACollections = VoiceAnnunciationUtility.AudioFiles;
                constructed = true;
            }
            finally
            {
                if ((constructed == false))
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// The tone model is set up only when CurrentPersonalityModel is already set at this point
        /// and CreateOption returns an alert model; otherwise _curToneModel stays null, while the
        /// audio file list is still loaded.
        /// </summary>
        public ConfiguredAlertToneViewModel()
        {
            bool constructed = false;
            try
            {
                if ((this.CurrentPersonalityModel != null))
                {
                    RPM2_Model.AlertOptionsModel alertModel = this.CurrentPersonalityModel.CreateOption<RPM2_Model.AlertOptionsModel>(RPM2_Utilities.ViewModelEnum.AlertModel);
                    if ((alertModel != null))
                    {
                        this.CurrentPersonalityModel = alertModel.CurrentPersonalityModel;
                        // The as-cast yields null if AddCollections returns something other than a
                        // ConfiguredAlertToneModel, and the next line would then throw and trigger
                        // the Dispose in finally.
                        this._curToneModel = (this.CurrentPersonalityModel.AddCollections<ConfiguredAlertToneModel>(alertModel, alertModel.ConfiguredAudioAlerts) as RPM2_Model.ConfiguredAlertToneModel);
                        this._curToneModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        this.CurrentElement = this._curToneModel;
                    }
                }
                this._vACollections = VoiceAnnunciationUtility.AudioFiles;
                constructed = true;
            }
            finally
            {
                if ((constructed == false))
                {
                    base.Dispose(true);
                }
            }
        }
        private void UnsubscribeEvents()
        {
            this._eventAggregator.Unsubscribe(this);
        }
        
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        
        /// <summary>
        /// The index is read through the AudioFile getter before VACollections is reassigned, so it
        /// is matched against the old list; -1 means no linked file and skips the rebinding and the
        /// AudioFile notification.
        /// </summary>
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
            this.NotifyOfPropertyChange("IsVAOptEnable");
            int AudioFileIndex;

	        if (AudioFile !=null)
	            AudioFileIndex = AudioFile.Index;
	        else
	            AudioFileIndex = -1;
            // Reassigned on every file change so bound lists refresh even with no linked file,
            // and before AudioFile is raised so its getter searches the new list.
            this.VACollections = VoiceAnnunciationUtility.AudioFiles;
            
            if (AudioFileIndex >= 0)                
            {
                if ((FileChangeMode == VACFileChangeMode.FILE_NAME_CHANGED))
                {
                    // Points the model at the entry from the fresh list that has the same Index;
                    // if several entries share it, the last one wins.
                    int? _audiFileIdx = AudioFileIndex;
                    foreach (VoiceDataProgramInfo info1 in VoiceAnnunciationUtility.AudioFiles)
                    {
                        if (_audiFileIdx >= 0 && info1.Index == _audiFileIdx)
                        {
                            this.CurrentConfigAlertToneModel.AudioFile = info1;
                        }
                    }
                }

                this.NotifyOfPropertyChange("AudioFile");
            }
        }
        
        public RPM2_Model.ConfiguredAlertToneModel CurrentConfigAlertToneModel
        {
            get
            {
                return this._curToneModel;
            }
        }
        
        public ObservableCollection<VoiceDataProgramInfo> VACollections
        {
            get
            {
                return this._vACollections;
            }
            set
            { 
                this._vACollections = value;
                this.RaisePropertyChanged("VACollections");
            }
        }
        
        /// <summary>
        /// Mirrors the model's HasError, so it only changes for bindings when a setter raises
        /// "Incomplete", as MinimumToneVolume does.
        /// </summary>
        public bool Incomplete
        {
            get
            {
                return this.CurrentConfigAlertToneModel.HasError;
            }
        }
        
        public RPM2_Utilities.ConfigurableAlertToneID ToneID
        {
            get
            {
                return this.CurrentConfigAlertToneModel.ToneID;
            }
            set
            {
                this.CurrentConfigAlertToneModel.ToneID = value;
                this.RaisePropertyChanged("ToneID");
            }
        }
        
        public string ToneName
        {
            get
            {
                return this.CurrentConfigAlertToneModel.ToneName;
            }
            set
            {
                this.CurrentConfigAlertToneModel.ToneName = value;
                this.RaisePropertyChanged("ToneName");
            }
        }
        
        /// <summary>
        /// Returns the entry from the bound list whose Index equals the model's file, not the
        /// model's own object, so a list-bound selector finds it among its items. Returns null when
        /// the list is null, the model has no file, or no index matches.
        /// </summary>
        public VoiceDataProgramInfo AudioFile
        {
            get
            {
                ObservableCollection<VoiceDataProgramInfo> voiceAudioFiles = _vACollections;
                
                if (voiceAudioFiles != null)
                {
                    foreach (VoiceDataProgramInfo voiceAudioFile in voiceAudioFiles)
                    {                        
                        if ((this.CurrentConfigAlertToneModel.AudioFile != null))
                        {
                            if ((this.CurrentConfigAlertToneModel.AudioFile.Index == voiceAudioFile.Index))
                            {
                                return voiceAudioFile;
                            }
                        }
                    }
                }
                return null;
            }
            set
            {
                this.CurrentConfigAlertToneModel.AudioFile = value;
                this.RaisePropertyChanged("AudioFile");
            }
        }
        
        public int MinimumToneVolume
        {
            get
            {
                return this.CurrentConfigAlertToneModel.MinimumToneVolume;
            }
            set
            {
                this.CurrentConfigAlertToneModel.MinimumToneVolume = value;
                this.RaisePropertyChanged("MinimumToneVolume");
                this.NotifyOfPropertyChange("Incomplete");
            }
        }
        
        /// <summary>
        /// Text form for binding: null or empty becomes 0, for example "" gives 0. Non-numeric text
        /// makes Convert.ToInt32 throw FormatException, and values outside the int range throw
        /// OverflowException, before the model is touched.
        /// </summary>
        public string MinimumToneVolumeStr
        {
            get
            {
                return this.MinimumToneVolume.ToString();
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this.MinimumToneVolume = Convert.ToInt32(value);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On the disposing path, the finally ensures the base is disposed even if
            // unsubscribing throws; the finalizer path skips the aggregator.
            if (disposing)
            {
                try
                {
                    this.UnsubscribeEvents();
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
    }
}
