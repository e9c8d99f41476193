/*
 * Presents one personality's alert options to the view. Nearly every property reads from and
 * writes to the AlertOptionsModel that the constructors obtain through CreateOption on the
 * personality model. Setters write the model first and then raise change notification. Where
 * _validationflag is tested, it picks NotifyOfPropertyChange or RaisePropertyChanged; the flag
 * starts false and no member here assigns it, so RaisePropertyChanged is the path taken. Read-only
 * gates compare the active radio's RadioID with lists of Radios values to decide which controls
 * apply. Voice prompt selections are stored on the model and resolved by Index against the audio
 * file list, which Handle refreshes when a VACFileChangeMode message arrives and which Dispose
 * stops through ReleaseSubscriptions.
 */
using Caliburn.Micro;
using static RPM2_Utilities.Translator;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public class AlertOptionsViewModel : ErrorModelBase, IHandle<VACFileChangeMode>
    {
        private string _alertTone;
        /// <summary>
        /// Backing value for AlertToneIndex. It starts at 0 and changes only through the
        /// AlertToneIndex setter, which the AlertTone setter also calls when it finds the tone text
        /// in AlertToneList.
        /// </summary>
        private ushort _alertToneIndex;
        /// <summary>
        /// Backing value for Guid, which SetDefaultErrorFields copies into the error panel fields.
        /// </summary>
        private string _guid;
        private bool _outOfRangeAlert;
        private bool _readyToTalkTone;
        private bool _alternateAlert;
        private bool _emerAlertTone;
        private bool _vRActivationTone;
        private bool _ReceiveAlertTone;
        private bool _PoneScanAlertTone;

        /// <summary>
        /// The passed personality becomes CurrentPersonalityModel first because CreateOption is
        /// called on it. _cfgAlertTones must exist before FillConfigAlerts runs, as that method
        /// appends to it rather than creating it. If any step throws, base.Dispose(true) releases
        /// what the base class set up and the exception is rethrown. This calls the base method
        /// directly, so the override that unsubscribes from the event aggregator does not run here.
        /// </summary>
        public AlertOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager) :base(options, option, windowManager)
        {
            try
            {
                CurrentPersonalityModel = options;
                _CurrentAlertOptionsModel = CurrentPersonalityModel.CreateOption<AlertOptionsModel>(ViewModelEnum.AlertOptions);
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
                _cfgAlertTones = new ObservableCollection<ConfiguredAlertToneViewModel>();
                FillConfigAlerts();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Uses whatever CurrentPersonalityModel is already in place when this body runs, then
        /// clears the option model's own CurrentPersonalityModel link and makes the option model
        /// the CurrentElement. Apart from that, the setup order and the dispose-and-rethrow
        /// handling match the other constructor.
        /// </summary>
        public AlertOptionsViewModel()
        {
            try
            {
                var currentAlertOptionsModel = CurrentPersonalityModel.CreateOption<AlertOptionsModel>(ViewModelEnum.AlertOptions);

                _CurrentAlertOptionsModel = currentAlertOptionsModel;
                _CurrentAlertOptionsModel.CurrentPersonalityModel = null;
                CurrentElement = _CurrentAlertOptionsModel;
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
                _cfgAlertTones = new ObservableCollection<ConfiguredAlertToneViewModel>();
                FillConfigAlerts();
            }

            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Runs when a VACFileChangeMode message is published. The three enable flags are re-raised
        /// first because they depend on the voice annunciation settings. The Index of each
        /// currently resolved prompt is captured before the list is swapped; -1 means no prompt is
        /// stored or it was not found in the old list.
        /// </summary>
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
            NotifyOfPropertyChange("IsVAOptEnable");
            NotifyOfPropertyChange("IsConfigAudioTonesEnable");
            NotifyOfPropertyChange("IsAudioTonesEnable");
            int overtempindx = this.Radioovertemperature != null ? this.Radioovertemperature.Index : -1;
            int radioLEOTindx = this.RadioLEOT != null ? this.RadioLEOT.Index : -1;
            int rsmLEOTindx = this.RSMLEOT != null ? this.RSMLEOT.Index : -1;
            // The list is replaced before the prompts are raised, so the getters resolve against
            // the new collection.
            this.VACollections = VoiceAnnunciationUtility.AudioFiles;
            // Nothing more is done when no prompt was resolved. For Add, each stored prompt is
            // rebound to the entry of the new file list with the same Index, so the model holds
            // the new list's object. For example, a stored overtemperature Index of 3 is replaced
            // by the new entry whose Index is 3. The loop does not stop at the first match, so
            // with duplicate indexes the last entry wins. For other modes the model is left as it
            // is.
            if (overtempindx >= 0 || radioLEOTindx >= 0 || rsmLEOTindx >= 0)
            {
                var fileNames = VoiceAnnunciationUtility.AudioFiles;

                if (FileChangeMode == VACFileChangeMode.Add) 
                {
                    foreach (var fileName in fileNames)
                    {
                        if (overtempindx >= 0)
                        {
                            if (fileName.Index == overtempindx)
                            {
                                CurrentAlertOptionsModel.Radioovertemperature = fileName;
                            }
                        }
                        if (radioLEOTindx >= 0)
                        {
                            if (fileName.Index == radioLEOTindx)
                            {
                                CurrentAlertOptionsModel.RadioLEOT = fileName;
                            }
                        }
                        if (rsmLEOTindx >= 0)
                        {
                            if (fileName.Index == rsmLEOTindx)
                            {
                                CurrentAlertOptionsModel.RSMLEOT = fileName;
                            }
                        }

                    }
                }
                // Raised for every mode so the getters re-resolve against the new list. A prompt
                // whose Index is not in the new list then reads as null, while the model still
                // holds the old object.
                NotifyOfPropertyChange("Radioovertemperature");
                NotifyOfPropertyChange("RadioLEOT");
                NotifyOfPropertyChange("RSMLEOT");
            }
        }

        /// <summary>
        /// Points the error panel at this screen. Errors are tagged with the "Alert Options"
        /// element and name and this view model's Guid, with no child Guid or child object. The
        /// trace calls read PersonalityDistributor._currentPersViewModel.Name, so that view model
        /// must already be set when this is called.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.TabScreen, "AlertOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name,
                  "SetDefaultErrorFields()");
            this._errorPanelFields.Element = "Alert Options";
            this._errorPanelFields.Name = "Alert Options";
            this._errorPanelFields.Guid = this.Guid;
            this._errorPanelFields.ChildGuid = "";
            this._errorPanelFields.ErrChildObject = null;
            Logger.TraceExitMethod(Logger.ScreenType.TabScreen, "AlertOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name,
                "SetDefaultErrorFields()");
        }

        /// <summary>
        /// Gets the Alert Tone List.
        /// </summary>
        public List<string> AlertToneList
        {
            get
            {
                // A new list is built on every read, so the text follows the current translation.
                // The order is fixed and AlertToneIndex depends on it: 0 disabled, 1 slow, 2
                // medium, 3 fast.
                List<string> alertToneList = new List<string>();

                alertToneList.Add(RPM2_Utilities.Translator.Translate.Translate("DisabledStr").ToString());
                alertToneList.Add(RPM2_Utilities.Translator.Translate.Translate("SlowStr").ToString());
                alertToneList.Add(RPM2_Utilities.Translator.Translate.Translate("MediumStr").ToString());
                alertToneList.Add(RPM2_Utilities.Translator.Translate.Translate("FastStr").ToString());
                return alertToneList;
            }
        }

        /// <summary>
        /// Properties marked Never in this class are left out of YAML serialization.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        public string AlertTone
        {
            get
            {
                // Returns the text stored on the model, which need not match any entry of
                // AlertToneList.
                return CurrentAlertOptionsModel.AlertTone;
            }
            set
            {
                // The text is stored before its position is looked up. With "Medium" in the
                // current language, toneIndex is 2, and AlertToneIndex writes AlertToneList[2],
                // the same text, back to the model. Text not in the list, such as null or a string
                // in another language, gives -1. That leaves AlertToneIndex at its previous value
                // while the model keeps the unmatched text.
                CurrentAlertOptionsModel.AlertTone = value;
                int toneIndex = AlertToneList.IndexOf(CurrentAlertOptionsModel.AlertTone);
                if (toneIndex >= 0)
                {
                    AlertToneIndex = (ushort)toneIndex;
                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange("AlertTone");
                }
                else
                {
                    RaisePropertyChanged("AlertTone");
                }
            }

        }

        public bool OutOfRangeAlert
        {
            get
            {
                return CurrentAlertOptionsModel.OutOfRangeAlert;
            }
            set
            {
                CurrentAlertOptionsModel.OutOfRangeAlert = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("OutOfRangeAlert");
                }
                else
                {
                    RaisePropertyChanged("OutOfRangeAlert");
                }
            }
        }

        public bool ReadyToTalkTone
        {
            get
            {
                return CurrentAlertOptionsModel.ReadyToTalkTone;
            }
            set
            {
                CurrentAlertOptionsModel.ReadyToTalkTone = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("ReadyToTalkTone");
                }
                else
                {
                    RaisePropertyChanged("ReadyToTalkTone");
                }
            }
        }

        /// <summary>
        /// Gets or sets the AlertTone Index.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ushort AlertToneIndex
        {
            get
            {
                return _alertToneIndex;
            }
            set
            {
                // The setter raises no notification. The value indexes AlertToneList directly, so
                // anything above 3 throws ArgumentOutOfRangeException after _alertToneIndex has
                // already been updated.
                _alertToneIndex = value;
                CurrentAlertOptionsModel.AlertTone = AlertToneList[value];
            }
        }

        public bool AlternateAlert
        {
            get
            {
                return CurrentAlertOptionsModel.AlternateAlert;
            }
            set
            {
                CurrentAlertOptionsModel.AlternateAlert = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("AlternateAlert");
                }
                else
                {
                    RaisePropertyChanged("AlternateAlert");
                }
            }
        }

        public bool ReceiveAlertTone
        {
            get
            {
                return CurrentAlertOptionsModel.ReceiveAlertTone;
            }
            set
            {
                CurrentAlertOptionsModel.ReceiveAlertTone = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("ReceiveAlertTone");
                }
                else
                {
                    RaisePropertyChanged("ReceiveAlertTone");
                }
            }
        }

        public bool PoneScanAlertTone
        {
            get
            {
                return CurrentAlertOptionsModel.PoneScanAlertTone;
            }
            set
            {
                CurrentAlertOptionsModel.PoneScanAlertTone = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("PoneScanAlertTone");
                }
                else
                {
                    RaisePropertyChanged("PoneScanAlertTone");
                }
            }
        }

        /// <summary>
        /// Selects NotifyOfPropertyChange when true and RaisePropertyChanged when false in the
        /// setters that test it. No member of this class assigns it, so it stays false.
        /// </summary>
        private bool _validationflag = false;

        /// <summary>
        /// DefaultValueAttribute only describes a default for tools and serializers; the value
        /// itself always comes from the model. This setter and the next two call
        /// RaisePropertyChanged without testing _validationflag.
        /// </summary>
        [DefaultValueAttribute(false)]
        public bool EmerAlertTone
        {
            get
            {
                return CurrentAlertOptionsModel.EmerAlertTone;
            }
            set
            {
                CurrentAlertOptionsModel.EmerAlertTone = value;
                RaisePropertyChanged("EmerAlertTone");
            }
        }

        [DefaultValueAttribute(false)]
        public bool VRActivationTone
        {
            get
            {
                return CurrentAlertOptionsModel.VRActivationTone;
            }
            set
            {
                CurrentAlertOptionsModel.VRActivationTone = value;
                RaisePropertyChanged("VRActivationTone");
            }
        }

        [DefaultValueAttribute(false)]
        public bool AltEmerTone
        {
            get
            {
                return CurrentAlertOptionsModel.AltEmerTone;
            }
            set
            {
                CurrentAlertOptionsModel.AltEmerTone = value;
                RaisePropertyChanged("AltEmerTone");
            }
        }

        private string _MinimumAlertTone;
        private string _MaximumAlertTone;
        private string _IndividualCallMinimumRingVolume;

        public string MinimumAlertTone
        {
            set
            {
                // A null or empty value is ignored and the model keeps its previous text, but the
                // notification still fires, so a bound control reads back the kept value.
                // MaximumAlertTone, MinimumNFPAToneVolume and LowBatteryWarning follow the same
                // rule.
                if (!String.IsNullOrEmpty(value))
                {
                    CurrentAlertOptionsModel.MinimumAlertTone = value;
                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange("MinimumAlertTone");
                }
                else
                {
                    RaisePropertyChanged("MinimumAlertTone");
                }
            }
            get
            {
                return CurrentAlertOptionsModel.MinimumAlertTone;
            }
        }
        public string MaximumAlertTone
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    CurrentAlertOptionsModel.MaximumAlertTone = value;
                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange("MaximumAlertTone");
                }
                else
                {
                    RaisePropertyChanged("MaximumAlertTone");
                }
            }
            get
            {
                return CurrentAlertOptionsModel.MaximumAlertTone;
            }
        }
        public string IndividualCallMinimumRingVolume
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // Stored upper-cased, so "low" is kept as "LOW". Empty input is ignored as in
                    // the other text setters.
                    CurrentAlertOptionsModel.IndividualCallMinimumRingVolume = value.ToUpper();
                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange("IndividualCallMinimumRingVolume");
                }
                else
                {
                    RaisePropertyChanged("IndividualCallMinimumRingVolume");
                }
            }
            get
            {
                return CurrentAlertOptionsModel.IndividualCallMinimumRingVolume;
            }
        }

        /// <summary>
        /// The option model that every pass-through property reads and writes. It is assigned only
        /// in the constructors and exposed read-only through CurrentAlertOptionsModel.
        /// </summary>
        private AlertOptionsModel _CurrentAlertOptionsModel;

        public bool IsVAOptEnable
        {
            get
            {
                // GetOption can return null here, which the next check handles by falling through
                // to false. The result is true only when voice annunciation is enabled and
                // VoiceAnnunciationUtility.FilePath is neither null nor empty.
                VoiceAnnunciationModel VoiceAnnunciationModel = this.CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciation);
                if (VoiceAnnunciationModel != null)
                {
                    if (VoiceAnnunciationModel.EnableVoiceAnnunciation == true && VoiceAnnunciationUtility.FilePath != "" && VoiceAnnunciationUtility.FilePath != null)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public string EnableVAToolTip
        {
            get
            {
                return RPM2_Utilities.Translator.Translate.Translate("EnableVAToolTip").ToString();
            }
        }

        #region NFPA Requirement

        public bool NFPAOutofRangeTone
        {
            get
            {
                return CurrentAlertOptionsModel.NFPAOutofRangeTone;
            }
            set
            {
                CurrentAlertOptionsModel.NFPAOutofRangeTone = value;
                // MinimumNFPAToneVolume is notified as well, so anything bound to it re-reads it
                // whenever this tone is switched.
                NotifyOfPropertyChange("MinimumNFPAToneVolume");
                if (_validationflag)
                {
                    NotifyOfPropertyChange("NFPAOutofRangeTone");
                }
                else
                {
                    RaisePropertyChanged("NFPAOutofRangeTone");
                }
            }
        }

        public string MinimumNFPAToneVolume
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    CurrentAlertOptionsModel.MinimumNFPAToneVolume = value;
                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange("MinimumNFPAToneVolume");
                }
                else
                {
                    RaisePropertyChanged("MinimumNFPAToneVolume");
                }
            }
            get
            {
                return CurrentAlertOptionsModel.MinimumNFPAToneVolume;
            }
        }

        public string LowBatteryWarning
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    CurrentAlertOptionsModel.LowBatteryWarning = value;
                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange("LowBatteryWarning");
                }
                else
                {
                    RaisePropertyChanged("LowBatteryWarning");
                }
            }
            get
            {
                return CurrentAlertOptionsModel.LowBatteryWarning;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // True when the active radio's RadioID equals one of the ten Radios values listed.
                // Every comparison goes through
                // CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit, so
                // each of those must be non-null.
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.T5) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.BenchBox) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200M_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XE200P) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XE500M) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75P) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APXPlus);
            }
        }
        #endregion //NFPA Requirement
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string ShowXGRadiosWithoutUnity100ToolTip
        {
            get
            {
                // Empty for radios in IsSupportedRadioType's list, so the rule text appears only
                // for other radios.
                if (!IsSupportedRadioType)
                {
                    return bRule.XGSAllRadioExceptUnity100Tooltip();
                }
                return "";

            }
        }
        //Portable Radios
        public string ShowXLPortableTooltip
        {
            get
            {
                return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_RadioHideXL200M").ToString();
            }
        }
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsXLPortable
        {
            get
            {
                // Delegates the portable check on the active RadioID to
                // CommonFunctionalities.IsXLPortable.
                return CommonFunctionalities.IsXLPortable(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsEmerAlerttoneEnabled
        {
            get
            {
                // True for any XL type and for six further Radios values.
                // IsVRActivationToneEnabled tests exactly the same set in a different order, so
                // the two agree only while both lists are kept the same.
                return CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
                   this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio) ||
                   this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XE200P) ||
                   this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75P) ||
                   this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.T5) ||
                   this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200_Radio) ||
                   this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XE500M);
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsExtRadioEnabled
        {
            get
            {
                return CurrentAlertOptionsModel.IsExtRadioEnabled;
            }
            set
            {
                CurrentAlertOptionsModel.IsExtRadioEnabled = value;
                RaisePropertyChanged("IsExtRadioEnabled");
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string ExtRadioDuration
        {
            get { return CurrentAlertOptionsModel.ExtRadioDuration; }
            set
            {
                CurrentAlertOptionsModel.ExtRadioDuration = value;
                // IsExtRadioEnabled is re-raised too, so controls bound to it refresh when the
                // duration changes.
                RaisePropertyChanged("IsExtRadioEnabled");
                RaisePropertyChanged("ExtRadioDuration");
            }
        }

        public VoiceAnnunciationUtilities.VoiceDataProgramInfo Radioovertemperature
        {
            get
            {
                // Returns the matching item from _vACollections rather than the model's stored
                // object, so the value is one of the list's own items. It is null when the list is
                // null, no prompt is stored, or no entry has the stored Index. RadioLEOT and
                // RSMLEOT resolve the same way.
                if (_vACollections != null)
                {
                    foreach (var member in _vACollections)
                    {
                        if (this.CurrentAlertOptionsModel.Radioovertemperature != null)
                        {
                            if (this.CurrentAlertOptionsModel.Radioovertemperature.Index == member.Index)
                            {
                                return member;
                            }
                        }
                    }
                }
                return null;
            }
            set
            {
                // Stores the given object as is, null included, without checking it against
                // VACollections.
                this.CurrentAlertOptionsModel.Radioovertemperature = value;
                RaisePropertyChanged("Radioovertemperature");
            }
        }

        public VoiceAnnunciationUtilities.VoiceDataProgramInfo RadioLEOT
        {
            get
            {
                if (_vACollections != null)
                {
                    foreach (var member in _vACollections)
                    {
                        if (this.CurrentAlertOptionsModel.RadioLEOT != null)
                        {
                            if (this.CurrentAlertOptionsModel.RadioLEOT.Index == member.Index)
                            {
                                return member;
                            }
                        }
                    }
                }
                return null;
            }
            set
            {
                this.CurrentAlertOptionsModel.RadioLEOT = value;
                RaisePropertyChanged("RadioLEOT");
            }
        }

        public VoiceAnnunciationUtilities.VoiceDataProgramInfo RSMLEOT
        {
            get
            {
                if (_vACollections != null)
                {
                    foreach (var member in _vACollections)
                    {
                        if (this.CurrentAlertOptionsModel.RSMLEOT != null)
                        {
                            if (this.CurrentAlertOptionsModel.RSMLEOT.Index == member.Index)
                            {
                                return member;
                            }
                        }
                    }
                }
                return null;
            }
            set
            {
                this.CurrentAlertOptionsModel.RSMLEOT = value;
                RaisePropertyChanged("RSMLEOT");
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string EmerAlertRadioToolTip
        {
            get
            {
                // Built from translated resource strings joined with line breaks and commas;
                // VRActivationToneToolTip returns the same text.
                return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                    RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                    RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", " +
                    RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                    RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString();
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsVRActivationToneEnabled
        {
            get
            {
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XE200P) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75P) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.T5) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XE500M) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200_Radio);
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string VRActivationToneToolTip
        {
            get
            {
                return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                    RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                    RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", " +
                    RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                    RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString();
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsAltEmerToneEnabled
        {
            get
            {
                // Only XL types qualify here, unlike the wider lists used for the emergency and VR
                // activation tones.
                return CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string AltEmerToneToolTip
        {
            get
            {
                return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                    RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString();
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsXLRadio
        {
            get
            {
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsConfigAudioTonesEnable
        {
            get
            {
                // Same test as IsXLRadio. Handle raises this name when the audio file list
                // changes.
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        public bool IsAudioTonesEnable
        {
            get
            {
                // Both parts must hold: an XL type radio, and voice annunciation enabled with a
                // file path set.
                return IsConfigAudioTonesEnable && IsVAOptEnable;
            }
        }
        /// <summary>
        /// True only while FillConfigAlerts is copying entries. It is not reset if that copy
        /// throws.
        /// </summary>
        bool _isLoading = false;

        public AlertOptionsModel CurrentAlertOptionsModel
        {
            get
            {
                return _CurrentAlertOptionsModel;
            }
        }

        /// <summary>
        /// Audio file entries that the prompt getters search by Index. Taken from
        /// VoiceAnnunciationUtility.AudioFiles at construction and replaced in Handle.
        /// </summary>
        private ObservableCollection<VoiceAnnunciationUtilities.VoiceDataProgramInfo> _vACollections;

        public ObservableCollection<VoiceAnnunciationUtilities.VoiceDataProgramInfo> VACollections
        {
            get
            {
                return _vACollections;
            }
            set
            {
                _vACollections = value;
                RaisePropertyChanged("VACollections");
            }
        }

        /// <summary>
        /// Only passes the call to the base class.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        private ObservableCollection<ConfiguredAlertToneViewModel> _cfgAlertTones;
        public ObservableCollection<ConfiguredAlertToneViewModel> ConfiguredAlertTones
        {
            set
            {
                _cfgAlertTones = value;
                NotifyOfPropertyChange("ConfiguredAlertTones");
            }
            get
            {
                return _cfgAlertTones;
            }
        }

        /// <summary>
        /// Wraps each ConfiguredAlertToneModel of the option model in a new
        /// ConfiguredAlertToneViewModel and appends it. The collection is not cleared first, so
        /// calling this again duplicates every entry. The collection must already exist.
        /// </summary>
        public void FillConfigAlerts()
        {
            _isLoading = true;
            foreach (ConfiguredAlertToneModel cfgAlt in this._CurrentAlertOptionsModel.ConfiguredAudioAlerts)
            {
                ConfiguredAlertToneViewModel cfgAltVM = new ConfiguredAlertToneViewModel(cfgAlt);
                _cfgAlertTones.Add(cfgAltVM);
            }
            _isLoading = false;
        }

        #region Dispose

        /// <summary>
        /// With disposing true, subscriptions are released first and base.Dispose(true) runs in the
        /// finally block, so base cleanup happens even if unsubscribing throws. With false, only
        /// the base class is called and ReleaseSubscriptions is skipped.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseSubscriptions();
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

        private void ReleaseSubscriptions()
        {
            // Traced under the label "~AlertOptionsViewModel()". It reads
            // PersonalityDistributor._currentPersViewModel.Name, which must be non-null at dispose
            // time.
            Logger.TraceEnterMethod(Logger.ScreenType.TabScreen, "AlertOptionsViewModel",
                PersonalityDistributor._currentPersViewModel.Name, "~AlertOptionsViewModel()");
            // After this, Handle is no longer called for VACFileChangeMode messages published
            // through _eventAggregator.
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.TabScreen, "AlertOptionsViewModel",
              PersonalityDistributor._currentPersViewModel.Name, "~AlertOptionsViewModel()");
        }

        #endregion
    }
}
