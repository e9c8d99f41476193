using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;
using VoiceAnnunciationUtilities;
namespace RPM2_ViewModel
{
    #region P25 ConvChannel Class

    /// <summary>
    /// Receives six message types from the event aggregator, one Handle method each; the messages
    /// are delivered only after SubscribeEvents has registered the object.
    /// </summary>
    [DefaultMember("Item")]
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class P25ConvChannelViewModel : ErrorModelBase,
        IHandle<AddedRadioBandSplitDefinitionsViewModel>,
        IHandle<OptionsGeneralOptionsViewModel>,
        IHandle<NameHolder>,
        IHandle<VACFileChangeMode>,
        IHandle<P25GrpSetEvent>,
        IHandle<PersonalitySynopsisViewModel>
    {
        /// <summary>
        /// When true, TalkGroups, SelectedTalkGroup and the two NAC display setters notify through
        /// NotifyOfPropertyChange instead of RaisePropertyChanged, and TalkGroupSelected falls back
        /// to _selectedTGID when no talk group is stored.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _validationflag = false;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public PropVsRadioCollection _propertyVsRadioColl;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public RadioBandSplitDefinitionViewModel _radioBandSplit;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public NameHolder _nameHolder;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<RadioBandSplitDefinitionViewModel> _addedRadioBandSplitCollection;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> _addedRadios;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public AddedRadioCollectionType _radioCollectionMode;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> _efb;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _dontDelete;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool focusFlag;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string sTxMin;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string sTxMax;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string sRxMin;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string sRxMax;
        /// <summary>
        /// txMin is the bound that IsRxFreqEnabled reads: a value above 800 turns receive-frequency
        /// entry off.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txMin;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txMax;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int rxMin;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int rxMax;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txLowDbl;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txHighDbl;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool txChannelSpace;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool rxChannelSpace;
        public bool bTxtoRxValidation;
        private int activeRadioId;
        private string _order;
        private string _name;
        private string _longName;
        /// <summary>
        /// Mirror of the model's TxFreq, kept by the TxFreq setter and SetTxFreq. SelectedVoiceMode
        /// reads this field, not the model, when it has to choose Wide or Narrow on leaving C4FM,
        /// so the two can differ after SetTxFreq.
        /// </summary>
        private string _txFreq;
        /// <summary>
        /// Mirror of the model's RxFreq, kept by the RxFreq setter and SetRxFreq; RxFreq itself
        /// always reads the model.
        /// </summary>
        private string _rxFreq;
        private ObservableCollection<object> _talkGroups;
        private P25Group _selectedTalkGroup;
        private string _txCG;
        private string _rxCG;
        private string _power;
        private List<string> _powerList;
        private string _sqMode;
        private List<string> _sqModeList;
        private bool _rxDefaultNAC;
        private bool _bwWide;
        private bool _bwNarrow;
        private bool _bwC4FM;
        private bool _isWideBandWidthEnable;
        private bool _isNarrowBandWidthEnable;
        private bool _isPowerListEnable;
        private bool _isCF4MBandWidthEnable;
        /// <summary>
        /// Three entries in fixed order, Wide, Narrow, C4FM, matching the model BandWidth codes 0,
        /// 1 and 2. Code throughout indexes this list directly, so the order set in
        /// InitDefaultValues must be kept by anything that replaces it.
        /// </summary>
        private ObservableCollection<BandWidth> _bandWidth;
        private BandWidth _selectedBandWidth;
        private string _selectedBandWidthName;
        /// <summary>
        /// Caches of the voice mode, refreshed whenever VmAnalog or VmP25 is read. The bandwidth
        /// setters test _vmP25 directly, so they see the mode as of the last read or voice-mode
        /// write.
        /// </summary>
        private bool _vmAnalog;
        private bool _vmP25;
        private List<string> _voiceMode;
        private string _selectedVoiceMode;
        private VoiceDataProgramInfo _selectedVA;
        private string activeRadioType;
        private bool _none;
        private bool _mDC;
        private bool _gStar;
        private bool _isChkMDCSTE;
        private bool _enhancedId;
        private bool _dESCFB;
        private string _key;
        /// <summary>
        /// Five entries: 0 None, 1 GStar, 2 MDC, 3 Enhanced ID, 4 DES-CFB. The model Signalling
        /// codes differ for the last two (3 is DES-CFB, 4 is Enhanced ID), so every mapping between
        /// code and entry swaps those two indices.
        /// </summary>
        private ObservableCollection<P25ConventionalSignalling> _p25ConventionalSignalling;
        private P25ConventionalSignalling _selectedP25ConventionalSignalling;
        private string _selectedP25ConventionalSignallingName;
        private bool _cCT;
        private bool _data;
        private bool _sa;
        private bool _scan;
        private bool _txBusy;
        private bool _unitReg;
        private string _dataRegType;
        private List<string> _dataRegTypeList;
        private bool _alertTone;
        private bool _backLight;
        private bool _fixPower;
        private bool _channelSteering;
        private bool _npspac;
        private bool _validFreq;
        private bool _inComplete;
        private bool _isTxCGError;
        private bool _isRxCGError;
        private bool _isLongNameError;
        private PropVsRadioCollection _propVsRadioCollection;
        private static ushort SYSID_MIN = 1;
        private static ushort SYSID_MAX = 4095;
        private bool _txFreqHasError;
        private bool _rxFreqHasError;
        /// <summary>
        /// The model behind almost every property. The copy constructor assigns the same instance,
        /// so two view models built that way edit the same channel data.
        /// </summary>
        private P25ConvChannelModel _currentP25ConvChannelModel;

        /// <summary>
        /// Wraps a channel model, as ConvChannelViewModel does: the model is stored first because
        /// InitDefaultValues and the getters read it; on failure the object is disposed and the
        /// exception passed on.
        /// </summary>
        public P25ConvChannelViewModel(P25ConvChannelModel model)
            : base(model)
        {
            try
            {
                // Stored first because InitDefaultValues reads BwNarrow and VmAnalog, whose
                // getters dereference this model.
                _currentP25ConvChannelModel = model;
                // Loaded here so the SelectedVA getter can find the model's voice annunciation by
                // Index in this list.
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
                // The NPSPAC inputs come from global settings and the general options model here;
                // the copy constructor reads the same values from the current personality's view
                // models instead.
                m_IsNpspacEnabledInPreference = CommonFunctionalities.UseNPSPAC;
                m_isnewrange = CommonFunctionalities.IsRangeNew;
                // A missing general options model leaves the options flag at its default of false.
                GeneralOptionsModel generalOptions = CurrentPersonalityModel.GetOption<GeneralOptionsModel>(ViewModelEnum.GeneralOptions);
                if (generalOptions != null)
                {
                    m_IsNpspacEnabledInOptions = generalOptions.OverrideDefaultNPSPAC;
                }
                // Builds the bandwidth and signalling lists, so it must run after the model is
                // stored and before any property that indexes those lists is read.
                InitDefaultValues();
            }
            catch (Exception)
            {
                // Calls the base Dispose directly, so the override in this class, which publishes
                // a delete event and unsubscribes, does not run for an object that failed part
                // way; the original exception is then rethrown unchanged.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Built by the reader of a saved personality: adds its channel model to the set being read
        /// (named by the current personality's TempNameHolder, as P25Group() finds its set), and
        /// clears the model's personality link as P25ConvSetViewModel() does.
        /// </summary>
        public P25ConvChannelViewModel()
            : this(PersonalityDistributor._currentPersModel.AddChannel<P25ConvChannelModel>(((P25ConvSetViewModel)PersonalityDistributor._currentPersViewModel.TempNameHolder.@object).CurrentP25ConvSetModel, false))
        {
            // Read again from TempNameHolder so the parent is the same set view model whose model
            // received the new channel in the constructor chain above.
            ParentObject = (P25ConvSetViewModel)PersonalityDistributor._currentPersViewModel.TempNameHolder.@object;
            _currentP25ConvChannelModel.CurrentPersonalityModel = null;
        }

        /// <summary>
        /// Builds a second view model over the same channel: every field is assigned from the
        /// source, so the collections, selections and the model object itself are shared
        /// references, not copies. Error state is then moved to the new name holder and the object
        /// subscribes to the aggregator. Both nameHolder and the source's _nameHolder must be set,
        /// as their guids are read unconditionally.
        /// </summary>
        public P25ConvChannelViewModel(P25ConvChannelViewModel copyP25ConvChannel, NameHolder nameHolder)
            : base(copyP25ConvChannel)
        {
            try
            {

                Logger.TraceEnterMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "P25ConvChannelViewModel(const P25ConvChannelViewModel^ copyP25ConvChannel,NameHolder^ nameHolder )" +
                    ":ErrorModelBase((ErrorModelBase^)copyP25ConvChannel)");
                // Taken from the current personality view model rather than the source;
                // SubscribeEvents at the end and the publishing setters use it.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _addedRadios = copyP25ConvChannel._addedRadios;
                _addedRadioBandSplitCollection = copyP25ConvChannel._addedRadioBandSplitCollection;
                _nameHolder = nameHolder;
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
                // The NPSPAC flags come from the live options and synopsis view models, so the
                // copy starts with the current settings rather than the source's.
                OptionsGeneralOptionsViewModel optGenOpts = PersonalityDistributor._currentPersViewModel.optGeneralOpts;
                if (optGenOpts != null)
                {
                    m_IsNpspacEnabledInOptions = optGenOpts.OptsGOOverrideNPSPAC;
                }
                m_IsNpspacEnabledInPreference = PersonalityDistributor._currentPersViewModel.perSynop.IsNpspacEnabledInPreference;
                m_isnewrange = PersonalityDistributor._currentPersViewModel.perSynop.IsRangeNew;
                #region Copy Assignment Variables

                // Plain field copies. Since most properties read through the model, the shared
                // model assigned near the end of this block is what makes the copy show the same
                // channel values.
                _addedRadioBandSplitCollection = copyP25ConvChannel._addedRadioBandSplitCollection;
                _addedRadios = copyP25ConvChannel._addedRadios;
                _radioTypeForP25CGS = copyP25ConvChannel._radioTypeForP25CGS;
                _bwC4FM = copyP25ConvChannel._bwC4FM;
                _bwNarrow = copyP25ConvChannel._bwNarrow;
                _bwWide = copyP25ConvChannel._bwWide;
                _cCT = copyP25ConvChannel._cCT;
                _data = copyP25ConvChannel._data;
                _dataRegType = copyP25ConvChannel._dataRegType;
                _dataRegTypeList = copyP25ConvChannel._dataRegTypeList;
                _dESCFB = copyP25ConvChannel._dESCFB;
                _dontDelete = copyP25ConvChannel._dontDelete;
                _efb = copyP25ConvChannel._efb;
                _enhancedId = copyP25ConvChannel._enhancedId;
                _inComplete = copyP25ConvChannel._inComplete;
                _isCF4MBandWidthEnable = copyP25ConvChannel._isCF4MBandWidthEnable;
                _isChkMDCSTE = copyP25ConvChannel._isChkMDCSTE;
                _isGStarEnabled = copyP25ConvChannel._isGStarEnabled;
                _isEnableRxDefaultNAC = copyP25ConvChannel._isEnableRxDefaultNAC;
                _isNarrowBandWidthEnable = copyP25ConvChannel._isNarrowBandWidthEnable;
                _isRxCGError = copyP25ConvChannel._isRxCGError;
                _isSTEEnable = copyP25ConvChannel._isSTEEnable;
                _isTxCGError = copyP25ConvChannel._isTxCGError;
                _isWideBandWidthEnable = copyP25ConvChannel._isWideBandWidthEnable;
                _key = copyP25ConvChannel._key;
                _longName = copyP25ConvChannel._longName;
                _mDC = copyP25ConvChannel._mDC;
                _gStar = copyP25ConvChannel._gStar;
                _isChkGStarSTE = copyP25ConvChannel._isChkGStarSTE;
                _isChkGStarCG = copyP25ConvChannel._isChkGStarCG;
                _alertTone = copyP25ConvChannel._alertTone;
                _backLight = copyP25ConvChannel._backLight;
                _fixPower = copyP25ConvChannel._fixPower;
                _npspac = copyP25ConvChannel._npspac;
                _name = copyP25ConvChannel._name;
                _none = copyP25ConvChannel._none;
                _order = copyP25ConvChannel._order;
                _power = copyP25ConvChannel._power;
                _powerList = copyP25ConvChannel._powerList;
                _isPowerListEnable = copyP25ConvChannel._isPowerListEnable;
                _propertyVsRadioColl = copyP25ConvChannel._propertyVsRadioColl;
                _propVsRadioCollection = copyP25ConvChannel._propVsRadioCollection;
                _radioBandSplit = copyP25ConvChannel._radioBandSplit;
                _radioCollectionMode = copyP25ConvChannel._radioCollectionMode;
                _rxCG = copyP25ConvChannel._rxCG;
                _rxDefaultNAC = copyP25ConvChannel._rxDefaultNAC;
                _rxFreq = copyP25ConvChannel._rxFreq;
                _rxNacHexBase = copyP25ConvChannel._rxNacHexBase;
                _sa = copyP25ConvChannel._sa;
                _scan = copyP25ConvChannel._scan;
                _selectedTalkGroup = copyP25ConvChannel._selectedTalkGroup;
                _sqMode = copyP25ConvChannel._sqMode;
                _sqModeList = copyP25ConvChannel._sqModeList;
                _sTE = copyP25ConvChannel._sTE;
                _talkGroups = copyP25ConvChannel._talkGroups;
                _txBusy = copyP25ConvChannel._txBusy;
                _txCG = copyP25ConvChannel._txCG;
                _txFreq = copyP25ConvChannel._txFreq;
                _txNacHexBase = copyP25ConvChannel._txNacHexBase;
                _unitReg = copyP25ConvChannel._unitReg;
                _validFreq = copyP25ConvChannel._validFreq;
                _vmAnalog = copyP25ConvChannel._vmAnalog;
                _vmP25 = copyP25ConvChannel._vmP25;
                activeRadioType = copyP25ConvChannel.activeRadioType;
                focusFlag = copyP25ConvChannel.focusFlag;
                rxChannelSpace = copyP25ConvChannel.rxChannelSpace;
                rxMax = copyP25ConvChannel.rxMax;
                rxMin = copyP25ConvChannel.rxMin;
                sRxMax = copyP25ConvChannel.sRxMax;
                sRxMin = copyP25ConvChannel.sRxMin;
                sTxMax = copyP25ConvChannel.sTxMax;
                sTxMin = copyP25ConvChannel.sTxMin;
                txChannelSpace = copyP25ConvChannel.txChannelSpace;
                txHighDbl = copyP25ConvChannel.txHighDbl;
                txLowDbl = copyP25ConvChannel.txLowDbl;
                txMax = copyP25ConvChannel.txMax;
                txMin = copyP25ConvChannel.txMin;
                _selectedVA = copyP25ConvChannel._selectedVA;
                _txFreqHasError = copyP25ConvChannel._txFreqHasError;
                _rxFreqHasError = copyP25ConvChannel._rxFreqHasError;
                _selectedTGID = copyP25ConvChannel._selectedTGID;
                _intelligentLightings = copyP25ConvChannel._intelligentLightings;
                _selectedIntelligentLighting = copyP25ConvChannel._selectedIntelligentLighting;
                _voiceMode = copyP25ConvChannel._voiceMode;
                _selectedVoiceMode = copyP25ConvChannel._selectedVoiceMode;
                _bandWidth = copyP25ConvChannel._bandWidth;
                _selectedBandWidth = copyP25ConvChannel._selectedBandWidth;
                _selectedBandWidthName = copyP25ConvChannel._selectedBandWidthName;
                _p25ConventionalSignalling = copyP25ConvChannel._p25ConventionalSignalling;
                _selectedP25ConventionalSignalling = copyP25ConvChannel._selectedP25ConventionalSignalling;
                _selectedP25ConventionalSignallingName = copyP25ConvChannel._selectedP25ConventionalSignallingName;
                bTxtoRxValidation = copyP25ConvChannel.bTxtoRxValidation;
                _enableMandown = copyP25ConvChannel._enableMandown;
                _allowTalkaround = copyP25ConvChannel._allowTalkaround;
                _txBusyOverride = copyP25ConvChannel._txBusyOverride;
                // Shares the source's model: edits through either view model change the same
                // channel data.
                _currentP25ConvChannelModel = copyP25ConvChannel._currentP25ConvChannelModel;
                // Copied before SetDefaultErrorFields runs, because that method casts BaseSet to
                // BaseSetsViewModel and reads IsGlobalPage without a null test.
                _baseSetsViewmodel = copyP25ConvChannel._baseSetsViewmodel;
                #endregion
                // Fills the error panel with defaults for the new name holder; the next line then
                // puts back the source's extra error text in place of the " for Channel 0000"
                // default.
                SetDefaultErrorFields();
                this._errorPanelFields._additionalErrorString = copyP25ConvChannel._errorPanelFields._additionalErrorString;
                // Hands CopyErrorFromChild the source pair of guids (its holder, the source
                // channel) and the new pair (the new holder, this channel) along with the new
                // owner objects, so the errors recorded for the source are tied to the copy.
                CopyErrorFromChild(copyP25ConvChannel._nameHolder._guid, copyP25ConvChannel._guid, nameHolder._guid, this.Guid, nameHolder.@object, this);
                UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);

                // Subscribes last, once every field is in place, so no aggregator message is
                // handled by a half-filled copy.
                SubscribeEvents();

                Logger.TraceExitMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "P25ConvChannelViewModel(const P25ConvChannelViewModel^ copyP25ConvChannel,NameHolder^ nameHolder )" +
                    ":ErrorModelBase((ErrorModelBase^)copyP25ConvChannel)");

            }
            catch
            {
                // As in the model constructor, the base Dispose is called directly and the
                // exception rethrown.
                base.Dispose(true);
                throw;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event System.EventHandler SelectAllTextEvent;
        /// <summary>
        /// Copies the delegate to a local before the null test, so a handler removed between the
        /// test and the call cannot leave a null to invoke.
        /// </summary>
        protected virtual void raise_SelectAllTextEvent(object value0, System.EventArgs value1)
        {
            System.EventHandler handler = SelectAllTextEvent;
            if ((handler != null))
            {
                handler(value0, value1);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event System.EventHandler<FrequencyChangedEventArgs> FrequencyChanged;
        /// <summary>
        /// Same pattern as raise_SelectAllTextEvent; the TxFreq setter calls it with the old and
        /// new frequency.
        /// </summary>
        protected virtual void raise_FrequencyChanged(object value0, FrequencyChangedEventArgs value1)
        {
            System.EventHandler<FrequencyChangedEventArgs> handler = FrequencyChanged;
            if ((handler != null))
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// Clears the selection when the event names the talk group this channel has selected. A
        /// null value passes the SelectedTalkGroup gate without asking the parent; the setter
        /// writes the model only for a non-null group, so here only the view selection and its
        /// notifications change.
        /// </summary>
        public virtual void Handle(P25GrpSetEvent modEvent)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(P25GrpSetEvent^ modEvent)");

            //Check to see if the selected tg is removed
            if (modEvent.P25Grp == this.SelectedTalkGroup)
            {
                SelectedTalkGroup = null;
            }

            Logger.TraceExitMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(P25GrpSetEvent^ modEvent)");

        }





        /// <summary>
        /// Re-applies radio support after the base handles a new band split. The GStar entry (index
        /// 1) and the DES-CFB entry (index 4) are enabled only when the radio supports them. When
        /// the channel already uses an option the new radio lacks, the selection moves to the None
        /// entry and None = true writes Signalling 0; a channel with Signalling 1 on a radio
        /// without GStar ends with Signalling 0. The closing notifications make bound controls
        /// re-read every signalling flag and selection.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            bool _gstar = true;
            base.Handle(message);
            if (IsGStarSupported)
            {
                _p25ConventionalSignalling[1].IsEnable = true;
                if (GStar == true)
                {
                    _isGStarEnabled = true;
                }

                else
                {
                    _isGStarEnabled = false;
                }
            }
            else
            {
                _p25ConventionalSignalling[1].IsEnable = false;
                // GStar reads the model code, so this test is true only while Signalling is 1.
                if (GStar == _gstar)
                {
                    _selectedP25ConventionalSignalling = _p25ConventionalSignalling[0];
                    None = true;
                }
                _isGStarEnabled = false;
            }

            if (IsDESSupported)
            {
                _p25ConventionalSignalling[4].IsEnable = true;
            }
            else
            {
                _p25ConventionalSignalling[4].IsEnable = false;

                // DESCFB reads the model, so this falls back only while Signalling is 3.
                if (DESCFB == true)
                {
                    _selectedP25ConventionalSignalling = _p25ConventionalSignalling[0];
                    None = true;
                }
            }

            NotifyOfPropertyChange("IsChkMDCSTE");
            NotifyOfPropertyChange("IsEnableGStarCG");
            NotifyOfPropertyChange("MDC");
            NotifyOfPropertyChange("None");
            NotifyOfPropertyChange("GStar");
            NotifyOfPropertyChange("DESCFB");
            NotifyOfPropertyChange("EnhancedId");
            NotifyOfPropertyChange("IsDESSupported");
            NotifyOfPropertyChange("SelectedP25ConventionalSignalling");
            NotifyOfPropertyChange("SelectedP25ConventionalSignallingName");
        }
        /// <summary>
        /// Only stores the override flag; nothing is notified, so IsNpspacEnable and its tooltip
        /// show the new value the next time another change makes the view read them.
        /// </summary>
        public virtual void Handle(OptionsGeneralOptionsViewModel optsGeneralOpts)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(OptionsGeneralOptionsViewModel^ optsGeneralOpts)");
            if (optsGeneralOpts != null)
            {
                m_IsNpspacEnabledInOptions = optsGeneralOpts.OptsGOOverrideNPSPAC;
            }

            Logger.TraceExitMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(OptionsGeneralOptionsViewModel^ optsGeneralOpts)");
        }

        /// <summary>
        /// Goes through the property setters so IsNpspacEnable and ShowNpspacToolTip are notified.
        /// IsNpspacEnabledInPreference's getter re-reads CommonFunctionalities.UseNPSPAC, so the
        /// value set here is used only until that getter is next read.
        /// </summary>
        public virtual void Handle(PersonalitySynopsisViewModel persSynop)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(OptionsGeneralOptionsViewModel^)");
            if (persSynop != null)
            {
                IsNpspacEnabledInPreference = persSynop.IsNpspacEnabledInPreference;
                IsRangeNew = persSynop.IsRangeNew;
                Logger.Debug(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(OptionsGeneralOptionsViewModel^)", "this->m_IsNpspacEnabledInOptions", m_IsNpspacEnabledInOptions.ToString());
            }
            Logger.TraceExitMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(NameHolder^)");
        }

        /// <summary>
        /// Refreshes the voice annunciation list after the audio files change. With a selection,
        /// VAUpdated re-points _selectedVA at the new list's entry with the same Index, so Index 3
        /// stays Index 3 even if its name changed; other modes keep the old object. Assigning
        /// VACollections matters because the SelectedVA getter looks the model's selection up by
        /// Index in that list. Any exception is logged with its stack trace and rethrown.
        /// </summary>
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(VACFileChangeMode FileChangeMode)");
                NotifyOfPropertyChange("IsVAOptEnable");
                if (this.SelectedVA != null)
                {
                    int VA_Index = this.SelectedVA.Index;
                    ObservableCollection<VoiceDataProgramInfo> vaCollection = VoiceAnnunciationUtility.AudioFiles;
                    SelectedVAName = "";
                    if (FileChangeMode == VACFileChangeMode.VAUpdated)
                    {

                        foreach (var item in vaCollection)
                        {
                            if (item.Index == VA_Index)
                            {
                                _selectedVA = item;
                                break;
                            }
                        }
                    }

                    VACollections = vaCollection;
                    NotifyOfPropertyChange("SelectedVA");
                }
                else
                {
                    Logger.Debug(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(VACFileChangeMode FileChangeMode)", "SelectedVA is null");
                    this.VACollections = VoiceAnnunciationUtility.AudioFiles;
                }

                Logger.TraceExitMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(VACFileChangeMode FileChangeMode)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(VACFileChangeMode FileChangeMode)", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Adopts the renamed holder when it equals the one this channel belongs to and copies its
        /// current name into the error panel; other holders are ignored. _nameHolder must be set,
        /// since Equals is called on it.
        /// </summary>
        public virtual void Handle(NameHolder message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(NameHolder^ nameHolder)");
            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
                this._errorPanelFields.Name = message._currentName;
            }
            Logger.TraceExitMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "Handle(NameHolder^ nameHolder)");
        }

        #region Error related
        /// <summary>
        /// Resets the error panel to this channel's defaults. The holder name, guid and object are
        /// filled only when _nameHolder is set, while the element text, child guid, child object
        /// and empty field, detail and control name are always written. BaseSet must hold a
        /// BaseSetsViewModel: it is cast and read without a null test to decide whether the panel
        /// shows RadioTypeForP25CGS (global page) or an empty radio type.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "SetDefaultErrorFields()");
            _errorPanelFields.Element = "P25 Conventional Frequency";
            NameHolder nameHolderTemp = _nameHolder;
            if (nameHolderTemp != null)
            {
                _errorPanelFields.Name = nameHolderTemp._currentName;
                _errorPanelFields.Guid = _nameHolder._guid;
                _errorPanelFields.ErrObject = _nameHolder.@object;
            }
            _errorPanelFields.AdditionalErrorString = " for Channel 0000";
            _errorPanelFields.ChildGuid = Guid;
            _errorPanelFields.ErrChildObject = this;
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            if (((BaseSetsViewModel)this.BaseSet).IsGlobalPage)
            {
                _errorPanelFields.RadioType = RadioTypeForP25CGS;
            }
            else
            {
                _errorPanelFields.RadioType = "";
            }
            Logger.TraceExitMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "SetDefaultErrorFields()");
        }

        #endregion
        #region Encapsulated Properites

        /// <summary>
        /// Channel number as text, read straight from the model.
        /// </summary>
        [CompareProperty("Channel Number", 1, false, "", "", false)]
        public string Order
        {
            get
            {
                return _currentP25ConvChannelModel.Order;
            }
            set
            {
                if (value == null || value == "")
                {
                    _currentP25ConvChannelModel.Order = "0";
                }
                _currentP25ConvChannelModel.Order = value;
                this.NotifyOfPropertyChange(() => this.Order);
            }
        }


        /// <summary>
        /// Returns "" when no model is attached. Once allowed, the setter stores the name
        /// upper-cased, so "fire 1" becomes "FIRE 1", and stores null as "". It notifies
        /// InComplete, which reads the model's HasError, and publishes P25ConvFreqSetEvent with
        /// this view model when an aggregator is set.
        /// </summary>
        [CompareProperty("Channel Name", 2, false, "", "", false)]
        [DefaultValue("")]
        public string ChannelName
        {
            get
            {
                return _currentP25ConvChannelModel == null ? "" : _currentP25ConvChannelModel.Name;

            }
            set
            {
                // The gate used by most setters in this class: with no parent every change
                // applies, otherwise IsGlobalSetModified decides from the old and new value.
                // ParentObject must be null or a P25ConvSetViewModel, since any other type makes
                // the as-cast null and the call fail.
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                                        IsGlobalSetModified(_currentP25ConvChannelModel.Name, value))
                {
                    if (value != "" && value != null)
                    {
                        value = value.ToUpper();
                    }
                    if (value == null)
                    {
                        _currentP25ConvChannelModel.Name = "";
                    }
                    else
                    {
                        _currentP25ConvChannelModel.Name = value;
                    }
                    RaisePropertyChanged("ChannelName");
                    NotifyOfPropertyChange("InComplete");
                    //Publish the change made
                    if (_eventAggregator != null)
                    {
                        _eventAggregator.Publish(new P25ConvFreqSetEvent(this));
                    }
                }
            }
        }

        /// <summary>
        /// Storing a new long name clears the long-name error field, without a notification for
        /// IsLongNameError, and writes both the model and the local mirror.
        /// </summary>
        [DefaultValue("")]
        public string LongName
        {
            get
            {
                return _currentP25ConvChannelModel.LongName;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.LongName, value))
                {
                    this._isLongNameError = false;
                    _currentP25ConvChannelModel.LongName = value;
                    _longName = value;
                    RaisePropertyChanged("LongName");
                }
            }
        }

        [DefaultValue(true)]
        public bool ValidFreq
        {
            get
            {
                return _validFreq;
            }
            set
            {
                _validFreq = value;
                this.RaisePropertyChanged("ValidFreq");
            }
        }

        /// <summary>
        /// Like RxFreq, a change also reports the old and new value through FrequencyChanged.
        /// SetTxFreq updates only the local mirror field.
        /// </summary>
        [DefaultValue("")]
        public string TxFreq
        {
            get
            {
                return _currentP25ConvChannelModel.TxFreq;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.TxFreq, value))
                {
                    // Both values are parsed with TryParse, so text that is not a number reports
                    // as 0.0: changing "851.0125" to "852" raises FrequencyChanged with 851.0125
                    // and 852, while changing "" to "852" reports 0.0 and 852.
                    double oldVal = 0.0, newVal = 0.0;
                    double.TryParse(_currentP25ConvChannelModel.TxFreq, out oldVal);
                    double.TryParse(value, out newVal);
                    _currentP25ConvChannelModel.TxFreq = value;
                    _txFreq = _currentP25ConvChannelModel.TxFreq;
                    raise_FrequencyChanged(this, new FrequencyChangedEventArgs(oldVal, newVal, "Tx Frequency"));
                    RaisePropertyChanged("TxFreq");
                    // RxFreq and the enable flags are notified because IsUnitRegEnable compares
                    // both frequencies and the bandwidth and NPSPAC enables depend on them.
                    RaisePropertyChanged("RxFreq");
                    RaisePropertyChanged("IsUnitRegEnable");
                    RaisePropertyChanged("IsWideBandWidthEnable");
                    RaisePropertyChanged("IsNarrowBandWidthEnable");
                    RaisePropertyChanged("IsCF4MBandWidthEnable");
                    RaisePropertyChanged("IsNpspacEnable");
                    RaisePropertyChanged("ShowNpspacToolTip");
                    // Re-runs the VmAnalog setter with the cached mode so the bandwidth choice is
                    // checked again against what the new frequency enables; the parent gate may
                    // stop it when the mode is unchanged.
                    VmAnalog = _vmAnalog;
                }
            }
        }

        [DefaultValue("")]
        public string RxFreq
        {
            get
            {
                return _currentP25ConvChannelModel.RxFreq;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.RxFreq, value))
                {
                    // Same steps as TxFreq without FrequencyChanged. The bandwidth enables read
                    // RxFreq only through its error state, so the VmAnalog re-run matters here
                    // mainly when that state changes.
                    _currentP25ConvChannelModel.RxFreq = value;
                    _rxFreq = _currentP25ConvChannelModel.RxFreq;
                    RaisePropertyChanged("RxFreq");
                    RaisePropertyChanged("IsUnitRegEnable");
                    RaisePropertyChanged("IsWideBandWidthEnable");
                    RaisePropertyChanged("IsNarrowBandWidthEnable");
                    RaisePropertyChanged("IsCF4MBandWidthEnable");
                    RaisePropertyChanged("IsNpspacEnable");
                    RaisePropertyChanged("ShowNpspacToolTip");
                    VmAnalog = _vmAnalog;
                }
            }
        }
        /// <summary>
        /// Changes what SelectedVoiceMode reads when it picks Wide or Narrow, while the TxFreq
        /// property, which reads the model, stays as it was.
        /// </summary>
        public void SetTxFreq(string value)
        {
            _txFreq = value;
        }

        /// <summary>
        /// Sets only _rxFreq; RxFreq keeps reading the model and nothing is notified.
        /// </summary>
        public void SetRxFreq(string value)
        {
            _rxFreq = value;
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRxFreqEnabled
        {
            get
            {
                // False once txMin is above 800: 806 gives false, 800 gives true.
                return (this.txMin > 800) ? false : true;
            }
        }

        /// <summary>
        /// The getter derives the flag from model code 0 and refreshes the _bwWide cache. The
        /// setter first works out the code to hand the parent gate: in P25 mode the request is
        /// forced off with code 1, otherwise on gives 0 and off gives 1; when the cache already
        /// equals the request, the code of the selected list entry is used instead. Once allowed,
        /// on stores 0, clears Narrow and C4FM through their setters and moves the selection to
        /// entry 0, while off in analog stores 1, so clearing Wide there means Narrow.
        /// </summary>
        [CompareProperty("Bandwidth Wide", 18, false, "", "", false)]
        [DefaultValue(false)]
        public bool BwWide
        {
            get
            {
                if (_currentP25ConvChannelModel.BandWidth == 0)
                {
                    _bwWide = true;
                    return true;
                }
                else
                {
                    _bwWide = false;
                    return false;
                }
            }
            set
            {
                int bandWidthValue;
                if (_vmP25)
                {
                    value = false;
                    bandWidthValue = 1;
                }
                else if (value == true)
                {
                    bandWidthValue = 0;
                }
                else
                {
                    bandWidthValue = 1;
                }
                // No change against the cache: compare the model with the current selection's
                // code, Wide 0, Narrow 1, anything else 2.
                if (_selectedBandWidth != null && !string.IsNullOrEmpty(_selectedBandWidth.Name) && _bwWide == value)
                {
                    if (_selectedBandWidth.Name == "Wide")
                    {
                        bandWidthValue = 0;
                    }
                    else
                    {
                        bandWidthValue = (_selectedBandWidth.Name == "Narrow") ? 1 : 2;
                    }
                }
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.BandWidth, bandWidthValue))
                {
                    if (value == true)
                    {
                        _currentP25ConvChannelModel.BandWidth = 0;
                    }
                    else if (!_vmP25)
                    {
                        _currentP25ConvChannelModel.BandWidth = 1;
                    }
                    _bwWide = value;
                    if (value == true)
                    {
                        BwNarrow = false;
                        BwC4FM = false;
                        if (_selectedBandWidth != null)
                        {
                            _selectedBandWidth = _bandWidth[0];
                            SelectedBandWidthName = _bandWidth[0].Name;
                        }
                    }
                    RaisePropertyChanged("BwWide");
                }
            }
        }

        /// <summary>
        /// Mirror image of BwWide with code 1. In P25 mode the request is forced off with gate code
        /// 0; on stores 1, clears Wide and C4FM and moves the selection to entry 1; off in analog
        /// stores 0, so clearing Narrow there selects Wide. The getter refreshes the _bwNarrow
        /// cache from the model.
        /// </summary>
        [CompareProperty("Bandwidth Narrow", 19, false, "", "", false)]
        [DefaultValue(false)]
        public bool BwNarrow
        {
            get
            {
                if (_currentP25ConvChannelModel.BandWidth == 1)
                {
                    _bwNarrow = true;
                    return true;
                }
                else
                {
                    _bwNarrow = false;
                    return false;
                }
            }
            set
            {
                int bandWidthValue;
                if (_vmP25)
                {
                    value = false;
                    bandWidthValue = 0;
                }
                else if (value == true)
                {
                    bandWidthValue = 1;
                }
                else
                {
                    bandWidthValue = 0;
                }
                if (_selectedBandWidth != null && !string.IsNullOrEmpty(_selectedBandWidth.Name) && _bwNarrow == value)
                {
                    if (_selectedBandWidth.Name == "Wide")
                    {
                        bandWidthValue = 0;
                    }
                    else
                    {
                        bandWidthValue = (_selectedBandWidth.Name == "Narrow") ? 1 : 2;
                    }
                }
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.BandWidth, bandWidthValue))
                {
                    if (value == true)
                    {
                        _currentP25ConvChannelModel.BandWidth = 1;
                    }
                    else if (!this._vmP25)
                    {
                        _currentP25ConvChannelModel.BandWidth = 0;
                    }
                    this._bwNarrow = value;
                    if (value == true)
                    {
                        BwWide = false;
                        BwC4FM = false;
                        if (_selectedBandWidth != null)
                        {
                            _selectedBandWidth = _bandWidth[1];
                            SelectedBandWidthName = _bandWidth[1].Name;
                        }
                    }
                    RaisePropertyChanged("BwNarrow");
                    Key = _key;
                }
            }
        }

        /// <summary>
        /// Code 2. In P25 mode the setter forces the flag on. An off request hands the gate the
        /// model's current code and never writes the model, so an analog channel leaves C4FM only
        /// by setting Wide or Narrow. Turning it on stores 2, clears Wide and Narrow and moves the
        /// selection to entry 2.
        /// </summary>
        [CompareProperty("Bandwidth C4FM", 20, false, "", "", false)]
        [DefaultValue(true)]
        public bool BwC4FM
        {
            get
            {
                if (_currentP25ConvChannelModel.BandWidth == 2)
                {
                    this._bwC4FM = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                int bandWidthValue;
                if (_vmP25)
                {
                    value = true;
                    bandWidthValue = 2;
                }
                else if (!value)
                {
                    bandWidthValue = _currentP25ConvChannelModel.BandWidth;
                }
                else
                {
                    bandWidthValue = 2;
                }
                if (_selectedBandWidth != null && !string.IsNullOrEmpty(_selectedBandWidth.Name) && _bwC4FM == value)
                {
                    if (_selectedBandWidth.Name == "Wide")
                    {
                        bandWidthValue = 0;
                    }
                    else
                    {
                        bandWidthValue = (_selectedBandWidth.Name == "Narrow") ? 1 : 2;
                    }
                }
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).IsGlobalSetModified(_currentP25ConvChannelModel.BandWidth, bandWidthValue))
                {
                    if (value == true)
                    {
                        _currentP25ConvChannelModel.BandWidth = 2;
                    }
                    this._bwC4FM = value;
                    if (value == true)
                    {
                        BwWide = false;
                        BwNarrow = false;
                        if (_selectedBandWidth != null)
                        {
                            _selectedBandWidth = _bandWidth[2];
                            SelectedBandWidthName = _bandWidth[2].Name;
                        }
                    }
                    RaisePropertyChanged("BwC4FM");
                }
            }
        }
        /// <summary>
        /// False while the model reports an error on TxFreq or RxFreq, meaning HasPropertyError
        /// returns non-null; otherwise bRule decides from the Tx frequency and P25 mode. Reading it
        /// also sets IsEnable on list entry 0, so each notification of this property that makes the
        /// view re-read it refreshes that entry as well.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsWideBandWidthEnable
        {
            get
            {
                _isWideBandWidthEnable = ((CurrentP25ConvChannelModel.HasPropertyError("TxFreq") != null) || (CurrentP25ConvChannelModel.HasPropertyError("RxFreq") != null)) ? false : bRule.IsEnableBandWidthRadios("Wide", CurrentP25ConvChannelModel.TxFreq, _vmP25);
                _bandWidth[0].IsEnable = _isWideBandWidthEnable;
                return _isWideBandWidthEnable;
            }
        }
        /// <summary>
        /// Same rule for Narrow, kept in step with list entry 1.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNarrowBandWidthEnable
        {
            get
            {
                _isNarrowBandWidthEnable = ((CurrentP25ConvChannelModel.HasPropertyError("TxFreq") != null) || (CurrentP25ConvChannelModel.HasPropertyError("RxFreq") != null)) ? false : bRule.IsEnableBandWidthRadios("Narrow", CurrentP25ConvChannelModel.TxFreq, _vmP25);
                _bandWidth[1].IsEnable = _isNarrowBandWidthEnable;
                return _isNarrowBandWidthEnable;

            }
        }
        /// <summary>
        /// On the global page always true. On a radio page it is false only for the two mobile
        /// radio IDs tested here, and the answer is recorded in _isPowerListEnable, so a value
        /// given to the setter holds only until the next read on a radio page.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPowerListEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG25M_Radio && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG75M_Radio)
                    {
                        _isPowerListEnable = true;
                        return true;
                    }
                    else
                    {
                        _isPowerListEnable = false;
                        return false;
                    }
                }
            }
            set
            {
                _isPowerListEnable = value;
                this.RaisePropertyChanged("IsPowerListEnable");
            }
        }

        /// <summary>
        /// No tooltip (null) on the global page; every radio page gets the bRule text.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowPowerToolTip
        {
            get
            {
                string powerTooltipMessage = null;
                if (this.IsPageGlobal)
                {
                    return powerTooltipMessage;
                }
                return bRule.XGAllExceptUnityDaytonaRadioTooltip();
            }
        }

        /// <summary>
        /// Same rule as the Wide and Narrow enables, passing "CF4M" to bRule and keeping list entry
        /// 2 in step.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsCF4MBandWidthEnable
        {
            get
            {
                _isCF4MBandWidthEnable = ((CurrentP25ConvChannelModel.HasPropertyError("TxFreq") != null) || (CurrentP25ConvChannelModel.HasPropertyError("RxFreq") != null)) ? false : bRule.IsEnableBandWidthRadios("CF4M", CurrentP25ConvChannelModel.TxFreq, _vmP25);
                _bandWidth[2].IsEnable = _isCF4MBandWidthEnable;
                return _isCF4MBandWidthEnable;
            }
        }
        /// <summary>
        /// On the global page true for any non-analog channel; on a radio page true only when the
        /// radio supports GStar and the channel is P25.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGstarToolTipEnable
        {
            get
            {
                if (IsPageGlobal)
                {
                    if (!VmAnalog)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (IsGStarSupported && VmP25)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// The counterpart of the tooltip rule: on the global page true for analog channels, on a
        /// radio page true only for a supporting radio when IsGstarToolTipEnable is false, which
        /// works out to supported and not P25. A supporting radio therefore shows the option
        /// enabled in analog and the tooltip in P25.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGStarEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    if (!_vmAnalog)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (IsGStarSupported && !IsGstarToolTipEnable)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// The ToolTip properties in this class return a translated string looked up by key on
        /// every read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipWideBandWidth
        {
            get
            {
                return Translate.Translate("ToolTipWideBandWidth").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipNarrowBandWidth
        {
            get
            {
                return Translate.Translate("ToolTipNarrowBandWidth").ToString();
            }
        }

        /// <summary>
        /// Entries of the talk group set linked to the parent set model, or null when that set has
        /// none. The channel model's ParentModel must be a P25ConvSetModel; another type makes the
        /// as-cast null and the read fail.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> TalkGroupsDataList
        {
            get
            {
                if ((_currentP25ConvChannelModel.ParentModel as P25ConvSetModel).P25GroupSet != null)
                {
                    return (_currentP25ConvChannelModel.ParentModel as P25ConvSetModel).P25GroupSet.ListOfChannelOrGroup;
                }
                return null;
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipCF4MBandWidth
        {
            get
            {
                return Translate.Translate("ToolTipCF4MBandWidth").ToString();
            }
        }

        /// <summary>
        /// Analog is stored as VoiceMode false, so the getter is the inverse of VmP25 and refreshes
        /// _vmAnalog. The setter hands the gate the inverted value, writes the model first and then
        /// calls the VmP25 setter; that setter's test of VmAnalog reads the model, already changed,
        /// so the two do not call each other back. It then fixes the bandwidth, sets the signalling
        /// entries, publishes P25VoteScanValidation and re-assigns the CG and NAC values so their
        /// setters run again.
        /// </summary>
        [CompareProperty("Voice Mode Analog", 16, false, "", "", false)]
        [DefaultValue(false)]
        public bool VmAnalog
        {
            get
            {
                if (_currentP25ConvChannelModel.VoiceMode)
                {
                    _vmAnalog = false;
                    return false;
                }
                else
                {
                    _vmAnalog = true;
                    return true;
                }
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.VoiceMode, !value))
                {
                    if (value == true)
                    {
                        _currentP25ConvChannelModel.VoiceMode = false;
                    }
                    else
                    {
                        _currentP25ConvChannelModel.VoiceMode = true;
                    }
                    _vmAnalog = value;
                    if (value == true)
                    {
                        if (VmP25)
                        {
                            VmP25 = false;
                        }
                        // Analog has no C4FM: move to Narrow, then keep Narrow if its enable rule
                        // allows, else fall back to Wide; if neither is enabled the channel stays
                        // Narrow.
                        if (BwC4FM == true)
                        {
                            BwC4FM = false;
                            BwNarrow = true;
                            if (IsNarrowBandWidthEnable)
                            {
                                BwNarrow = true;
                                BwWide = false;
                            }
                            else if (IsWideBandWidthEnable)
                            {
                                BwNarrow = false;
                                BwWide = true;
                            }

                        }
                        else if (BwNarrow == true)
                        {
                            if (IsNarrowBandWidthEnable)
                            {
                                BwNarrow = true;
                                BwWide = false;
                            }
                            else if (IsWideBandWidthEnable)
                            {
                                BwNarrow = false;
                                BwWide = true;
                            }
                        }
                        else if (BwWide == true)
                        {
                            if (IsWideBandWidthEnable)
                            {
                                BwNarrow = false;
                                BwWide = true;
                            }
                            else if (IsNarrowBandWidthEnable)
                            {
                                BwNarrow = true;
                                BwWide = false;
                            }
                        }
                    }
                    else
                    {
                        // By this point the VmP25 setter has set _vmP25, so the bandwidth setters
                        // below force Wide and Narrow off and do not write the model code; the
                        // calls run their gates and notifications.
                        if (!VmP25)
                        {
                            VmP25 = true;
                        }
                        if (BwC4FM == true)
                        {
                            BwNarrow = false;
                            BwWide = false;
                        }
                        else if (BwNarrow == true)
                        {
                            if (IsNarrowBandWidthEnable)
                            {
                                BwNarrow = true;
                                BwWide = false;
                            }
                            else if (IsWideBandWidthEnable)
                            {
                                BwNarrow = false;
                                BwWide = true;
                            }
                        }
                        else if (BwWide == true)
                        {
                            if (IsWideBandWidthEnable)
                            {
                                BwNarrow = false;
                                BwWide = true;
                            }
                            else if (IsNarrowBandWidthEnable)
                            {
                                BwNarrow = true;
                                BwWide = false;
                            }
                        }
                    }
                    // Every signalling entry except DES-CFB is enabled for analog and disabled for
                    // P25; the DES-CFB entry keeps whatever state it had.
                    foreach (P25ConventionalSignalling p25ConventionalSignalling in _p25ConventionalSignalling)
                    {
                        if (p25ConventionalSignalling.Name != "DES-CFB")
                        {
                            p25ConventionalSignalling.IsEnable = _vmAnalog;
                        }
                    }
                    if (value == true)
                    {
                        SelectedVoiceMode = "Analog";
                    }
                    RaisePropertyChanged("VmAnalog");
                    RaisePropertyChanged("IsEnableRxDefaultNAC");
                    RaisePropertyChanged("IsNpspacEnable");
                    RaisePropertyChanged("ShowNpspacToolTip");
                    RaisePropertyChanged("IsGStarSupported");
                    NotifyOfPropertyChange("IsEnableGStarCG");
                    RaisePropertyChanged("IsGstarToolTipEnable");
                    NotifyOfPropertyChange("RxVoiceModeMixed");
                    NotifyOfPropertyChange("RxVoiceModeP25");
                    RaisePropertyChanged("IsGStarEnable");
                    if (_eventAggregator != null)
                    {
                        P25VoteScanValidation p25VoteScanValidation = new P25VoteScanValidation(this);
                        _eventAggregator.Publish(p25VoteScanValidation);
                    }
                    // Self-assignments re-run the setters: TxCG notifies its error and STE flags,
                    // and the NAC setters store "0" in the model for an empty value.
                    TxCG = TxCG;
                    TxNacHex = TxNacHex;
                    RxNacHex = RxNacHex;
                }
            }
        }

        /// <summary>
        /// Stores VoiceMode true for P25. The setter writes the model before touching VmAnalog, so
        /// VmAnalog already reads the new mode and the call back to it is skipped. It sets the
        /// _bwC4FM cache, re-runs TxCG, checks both NAC values, notifies every property that
        /// depends on the mode and publishes P25VoteScanValidation.
        /// </summary>
        [CompareProperty("Voice Mode P25", 17, false, "", "", false)]
        [DefaultValue(true)]
        public bool VmP25
        {
            get
            {
                if (_currentP25ConvChannelModel.VoiceMode)
                {
                    this._vmP25 = true;
                    return true;
                }
                else
                {
                    this._vmP25 = false;
                    return false;
                }
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                     IsGlobalSetModified(_currentP25ConvChannelModel.VoiceMode, value))
                {
                    if (value == true)
                    {
                        _currentP25ConvChannelModel.VoiceMode = true;
                    }
                    else
                    {
                        _currentP25ConvChannelModel.VoiceMode = false;
                    }
                    _vmP25 = value;
                    if (value == true)
                    {
                        _bwC4FM = true;
                        if (VmAnalog)
                        {
                            VmAnalog = false;
                        }
                    }
                    else if (!value && !VmAnalog)
                    {
                        VmAnalog = true;
                    }
                    if (value)
                    {
                        SelectedVoiceMode = "P25";
                    }
                    TxCG = TxCG;
                    ushort txNacHexConverted = 0;
                    ushort rxNacHexConverted = 0;
                    bool txReset = false;
                    bool rxReset = false;
                    // A NAC is re-written only when it parses as hex into a ushort but is above
                    // 4095: "1000" is 4096, so TxNacHex is set to "0" and then back to "1000", two
                    // model writes ending at the original text. A failed parse or a value below 1
                    // leaves the converted value at 0 and skips the reset, and "10000" (65536)
                    // overflows ushort, fails to parse and is skipped too.
                    if (!ushort.TryParse(TxNacHex, System.Globalization.NumberStyles.HexNumber,
                    System.Globalization.CultureInfo.CurrentUICulture, out txNacHexConverted) || txNacHexConverted > 4095 || txNacHexConverted < 1)
                    {
                        if (txNacHexConverted != 0)
                        {
                            string temp = TxNacHex;
                            TxNacHex = "0";
                            TxNacHex = temp;
                            txReset = true;
                        }

                    }
                    if (!ushort.TryParse(RxNacHex, System.Globalization.NumberStyles.HexNumber,
                        System.Globalization.CultureInfo.CurrentUICulture, out rxNacHexConverted) || rxNacHexConverted > 4095 || rxNacHexConverted < 1)
                    {
                        if (rxNacHexConverted != 0)
                        {
                            string temp = RxNacHex;
                            RxNacHex = "0";
                            RxNacHex = temp;
                            rxReset = true;
                        }
                    }
                    // When neither value was reset, both are assigned to themselves so their
                    // setters still write the model, storing "0" for an empty value.
                    if (!rxReset && !txReset)
                    {
                        TxNacHex = TxNacHex;
                        RxNacHex = RxNacHex;
                    }

                    RaisePropertyChanged("VmP25");
                    RaisePropertyChanged("IsCF4MBandWidthEnable");
                    RaisePropertyChanged("IsNarrowBandWidthEnable");
                    RaisePropertyChanged("IsWideBandWidthEnable");
                    RaisePropertyChanged("TxCG");
                    RaisePropertyChanged("IsGStarSupported");
                    NotifyOfPropertyChange("IsEnableGStarCG");
                    RaisePropertyChanged("BwC4FM");
                    RaisePropertyChanged("IsGstarToolTipEnable");
                    NotifyOfPropertyChange("IsEnableRxDefaultNAC");
                    NotifyOfPropertyChange("IsNpspacEnable");
                    NotifyOfPropertyChange("ShowNpspacToolTip");
                    NotifyOfPropertyChange("RxVoiceModeMixed");
                    NotifyOfPropertyChange("RxVoiceModeP25");
                    if (_eventAggregator != null)
                    {
                        P25VoteScanValidation p25VoteScanValidation = new P25VoteScanValidation(this);
                        _eventAggregator.Publish(p25VoteScanValidation);
                    }
                    Key = _key;
                }
            }
        }

        /// <summary>
        /// The "Analog" and "P25" choices built in InitDefaultValues; SelectedVoiceMode compares
        /// against these exact strings.
        /// </summary>
        public List<string> VoiceMode
        {
            get
            {
                return _voiceMode;
            }
            set
            {
                _voiceMode = value;
                RaisePropertyChanged("VoiceMode");
            }
        }

        /// <summary>
        /// The getter derives "P25" or "Analog" from the model flag; the setter treats any text
        /// other than "Analog" as P25. Analog sets the caches, keeps the GStar enable field on when
        /// GStar is selected and supported, and leaves C4FM for Wide at a Tx frequency of 806 or
        /// more and Narrow below, read from _txFreq: "851.0125" gives Wide, "451.5" gives Narrow,
        /// unparsable text counts as 0 and gives Narrow. P25 selects C4FM through the bandwidth
        /// setters and turns the GStar enable field off.
        /// </summary>
        [DefaultValue("Analog")]
        public string SelectedVoiceMode
        {
            get
            {
                if (_currentP25ConvChannelModel.VoiceMode)
                {
                    _selectedVoiceMode = "P25";
                }
                else
                {
                    _selectedVoiceMode = "Analog";
                }
                return _selectedVoiceMode;
            }
            set
            {
                bool valueBool;
                if (value == "Analog")
                {
                    valueBool = false;
                }
                else
                {
                    valueBool = true;
                }
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                                            IsGlobalSetModified(_currentP25ConvChannelModel.VoiceMode, valueBool))
                {
                    // The DES-CFB entry is switched off first and turned back on below only when
                    // the radio supports it and Narrow is not set.
                    _p25ConventionalSignalling[4].IsEnable = false;

                    if (value == "Analog")
                    {
                        _vmAnalog = true;
                        _vmP25 = false;
                        _currentP25ConvChannelModel.VoiceMode = false;
                        if (GStar && IsGStarSupported)
                        {
                            _isGStarEnabled = true;

                        }

                    }
                    else
                    {
                        _vmAnalog = false;
                        _vmP25 = true;
                        _currentP25ConvChannelModel.VoiceMode = true;
                        if (_selectedBandWidth != null)
                        {
                            _selectedBandWidth = _bandWidth[2];
                            SelectedBandWidthName = _bandWidth[2].Name;
                        }
                        BwWide = false;
                        BwC4FM = true;
                        BwNarrow = false;
                        _isGStarEnabled = false;
                        _bandWidth[2].IsEnable = true;
                    }
                    if (_selectedBandWidth != null && value == "Analog")
                    {
                        if (_selectedBandWidth.Name == "C4FM")
                        {
                            string freq = _txFreq;
                            double freqnum = 0;
                            double.TryParse(freq, out freqnum);
                            if (freqnum >= 806)
                            {
                                _selectedBandWidth = _bandWidth[0];
                                SelectedBandWidthName = _bandWidth[0].Name;
                                BwWide = true;
                                BwC4FM = false;
                                BwNarrow = false;
                            }
                            else
                            {
                                _selectedBandWidth = _bandWidth[1];
                                SelectedBandWidthName = _bandWidth[1].Name;
                                BwWide = false;
                                BwC4FM = false;
                                BwNarrow = true;
                            }
                            // Leaving C4FM for analog also disables the Enhanced ID entry (index
                            // 3).
                            _p25ConventionalSignalling[3].IsEnable = false;
                        }
                    }
                    if (IsDESSupported && this._bwNarrow == false)
                    {
                        _p25ConventionalSignalling[4].IsEnable = true;
                    }

                    // Runs after the DES-CFB step and before the GStar step, so in P25 the None,
                    // MDC and Enhanced ID entries end disabled, while the GStar entry is then set
                    // by radio support alone, overriding this loop.
                    foreach (P25ConventionalSignalling p25ConventionalSignalling in _p25ConventionalSignalling)
                    {
                        if (p25ConventionalSignalling.Name != "DES-CFB")
                        {
                            p25ConventionalSignalling.IsEnable = _vmAnalog;
                        }
                    }
                    if (IsGStarSupported)
                    {
                        _p25ConventionalSignalling[1].IsEnable = true;
                    }
                    else
                    {
                        _p25ConventionalSignalling[1].IsEnable = false;
                    }
                    _selectedVoiceMode = value;
                    // Narrow with DES-CFB selected moves the selection and its name to the None
                    // entry; only the view state changes here, the model Signalling is not
                    // written.
                    if (_selectedP25ConventionalSignalling != null)
                    {
                        BandWidth tempBw = _selectedBandWidth;
                        if (tempBw != null && tempBw.Name == "Narrow" && _selectedP25ConventionalSignalling.Name == "DES-CFB")
                        {
                            P25ConventionalSignalling p25ConventionalSignalling = _p25ConventionalSignalling[0];
                            _selectedP25ConventionalSignalling = p25ConventionalSignalling;
                            SelectedP25ConventionalSignallingName = p25ConventionalSignalling.Name;
                        }
                    }
                    // FireRaisePropertyChange chooses between RaisePropertyChanged and Caliburn's
                    // NotifyOfPropertyChange; the same property names go out either way.
                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("SelectedVoiceMode");
                        RaisePropertyChanged("VmAnalog");
                        RaisePropertyChanged("VmP25");
                        RaisePropertyChanged("IsEnableRxDefaultNAC");
                        RaisePropertyChanged("IsEnableGStarCG");
                        RaisePropertyChanged("IsGStarSupported");
                        RaisePropertyChanged("IsGStarEnable");
                        RaisePropertyChanged("IsWideBandWidthEnable");
                        RaisePropertyChanged("IsNarrowBandWidthEnable");
                        RaisePropertyChanged("IsCF4MBandWidthEnable");
                        RaisePropertyChanged("RxVoiceModeP25");
                        RaisePropertyChanged("RxVoiceModeMixed");
                        RaisePropertyChanged("RxVoiceModeList");
                        RaisePropertyChanged("SelectedRxVoiceMode");
                    }
                    else
                    {
                        this.NotifyOfPropertyChange(() => this.SelectedVoiceMode);
                        this.NotifyOfPropertyChange(() => this.VmAnalog);
                        this.NotifyOfPropertyChange(() => this.VmP25);
                        this.NotifyOfPropertyChange(() => this.IsEnableRxDefaultNAC);
                        this.NotifyOfPropertyChange(() => this.IsEnableGStarCG);
                        this.NotifyOfPropertyChange(() => this.IsGStarSupported);
                        this.NotifyOfPropertyChange(() => this.IsGStarEnable);
                        this.NotifyOfPropertyChange(() => this.IsWideBandWidthEnable);
                        this.NotifyOfPropertyChange(() => this.IsNarrowBandWidthEnable);
                        this.NotifyOfPropertyChange(() => this.IsCF4MBandWidthEnable);
                        this.NotifyOfPropertyChange(() => this.RxVoiceModeP25);
                        this.NotifyOfPropertyChange(() => this.RxVoiceModeMixed);
                        this.NotifyOfPropertyChange(() => this.RxVoiceModeList);
                        this.NotifyOfPropertyChange(() => this.SelectedRxVoiceMode);
                    }
                }
            }
        }
        /// <summary>
        /// The three-entry bandwidth list bound for selection; a replacement must keep the Wide,
        /// Narrow, C4FM order, since other code indexes it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<BandWidth> BandWidthObj
        {
            get
            {
                return _bandWidth;
            }
            set
            {
                _bandWidth = value;
                RaisePropertyChanged("BandWidthObj");

            }
        }

        /// <summary>
        /// The setter turns the entry into a model code for the parent gate: Wide 0, Narrow 1,
        /// anything else 2, and null uses the current model code. It then sets the matching Bw
        /// flags through their setters and adjusts signalling entries: Enhanced ID (3) is enabled
        /// for Wide and C4FM and disabled for Narrow, and DES-CFB (4) is enabled only for Wide or
        /// C4FM on an analog channel with a supporting radio. Narrow with DES-CFB selected falls
        /// back to the None entry.
        /// </summary>
        public BandWidth SelectedBandWidth
        {
            get
            {
                return _selectedBandWidth;
            }
            set
            {
                int bw;
                if (value == null)
                {
                    bw = _currentP25ConvChannelModel.BandWidth;
                }
                else if (value.Name == "Wide")
                {
                    bw = 0;
                }
                else
                {
                    bw = (value.Name == "Narrow") ? 1 : 2;
                }
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.BandWidth, bw))
                {
                    if (value != null)
                    {
                        if (_selectedBandWidth != value)
                        {
                            _selectedBandWidth = value;
                        }
                        BandWidth tempBw = _selectedBandWidth;
                        _p25ConventionalSignalling[4].IsEnable = false;
                        if (tempBw.Name == "Wide")
                        {
                            BwWide = true;
                            BwNarrow = false;
                            BwC4FM = false;
                            _p25ConventionalSignalling[3].IsEnable = true;
                            if (VmAnalog && IsDESSupported)//Only for Analog mode it supports DES-CFB
                            {
                                _p25ConventionalSignalling[4].IsEnable = true;
                            }
                        }
                        else if (tempBw.Name == "Narrow")
                        {
                            BwWide = false;
                            BwNarrow = true;
                            BwC4FM = false;
                            _p25ConventionalSignalling[3].IsEnable = false;
                        }
                        else if (tempBw.Name == "C4FM")
                        {
                            BwWide = false;
                            BwNarrow = false;
                            BwC4FM = true;
                            _p25ConventionalSignalling[3].IsEnable = true;
                            if (VmAnalog && IsDESSupported)//Only for Analog mode it supports DES-CFB
                            {
                                _p25ConventionalSignalling[4].IsEnable = true;
                            }
                        }
                        if (_selectedP25ConventionalSignalling != null && tempBw.Name == "Narrow" && (_selectedP25ConventionalSignalling.Name == "DES-CFB"))
                        {
                            P25ConventionalSignalling p25ConventionalSignalling = _p25ConventionalSignalling[0];
                            _selectedP25ConventionalSignalling = p25ConventionalSignalling;
                            SelectedP25ConventionalSignallingName = p25ConventionalSignalling.Name;
                        }
                    }
                    // A null value is stored as the selection as well, after which
                    // SelectedBandWidthName returns "".
                    this._selectedBandWidth = value;
                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("SelectedBandWidth");
                    }
                    else
                    {
                        this.NotifyOfPropertyChange(() => this.SelectedBandWidth);
                    }
                }
            }
        }
        /// <summary>
        /// The getter returns "" until a selection exists; after that it re-points the selection at
        /// the entry for the model code (0, 1 or 2) and returns its name, so the name follows the
        /// model even when the selection was older. Other codes keep the current entry. The setter
        /// stores a field the getter does not read and notifies, which makes the view read the
        /// model-based name.
        /// </summary>
        [DefaultValue("C4FM")]
        public string SelectedBandWidthName
        {
            get
            {
                if (_selectedBandWidth == null)
                {
                    return "";
                }
                if (_currentP25ConvChannelModel.BandWidth == 0)
                {
                    if (_selectedBandWidth != null)
                    {
                        _selectedBandWidth = _bandWidth[0];
                    }
                }
                else if (_currentP25ConvChannelModel.BandWidth == 1)
                {
                    if (_selectedBandWidth != null)
                    {
                        _selectedBandWidth = _bandWidth[1];
                    }
                }
                else if (_currentP25ConvChannelModel.BandWidth == 2)
                {
                    if (_selectedBandWidth != null)
                    {
                        _selectedBandWidth = _bandWidth[2];
                    }
                }
                return _selectedBandWidth.Name;
            }
            set
            {
                _selectedBandWidthName = value;
                RaisePropertyChanged("SelectedBandWidthName");
            }
        }



        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipForVoiceAnalog
        {
            get
            {
                return Translate.Translate("ToolTipForVoiceAnalog").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipForVoiceP25
        {
            get
            {
                return Translate.Translate("ToolTipForVoiceP25").ToString();
            }
        }

        /// <summary>
        /// Gets or sets the talk groups which fills the 'Talk Group ID' combosbox
        /// </summary>
        /// <value>
        /// The talk groups.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> TalkGroups
        {
            get
            {
                return this._talkGroups;
            }
            set
            {
                this._talkGroups = value;
                // _validationflag picks the notification path; SelectedTalkGroup is notified as
                // well so a bound selection is looked up again in the new list.
                if (_validationflag)
                {
                    this.NotifyOfPropertyChange("TalkGroups");
                }
                else
                {
                    RaisePropertyChanged("TalkGroups");
                }
                this.NotifyOfPropertyChange(() => this.SelectedTalkGroup);
            }
        }

        /// <summary>
        /// Gets or sets the selected talk group based on which selects the item in 'Talk Group ID' combobox.
        /// </summary>
        /// <value>
        /// The selected talk group.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25Group SelectedTalkGroup
        {
            get
            {
                return this._selectedTalkGroup;
            }
            set
            {
                // A null value bypasses the parent gate. A group whose ChannelName is empty counts
                // as no selection. The model's TalkGroup is written only for a real group, and the
                // selection is then swapped for the TalkGroups item with the same Order, so with
                // Order "5" on both the list's own instance is kept even if another object was
                // passed.
                if (ParentObject == null || value == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.TalkGroup, value.CurrentP25GroupModel))
                {
                    P25Group selectedGroup = (value != null && string.IsNullOrEmpty(value.ChannelName)) ? null : value;
                    value = selectedGroup;
                    this._selectedTalkGroup = selectedGroup;
                    if (value != null)
                    {
                        this._currentP25ConvChannelModel.TalkGroup = value.CurrentP25GroupModel;
                    }
                    if (this.TalkGroups != null)
                    {
                        foreach (object item in this.TalkGroups)
                        {
                            P25Group tempGroup = item as P25Group;
                            // Only P25Group items with a non-null Order take part; other items in
                            // the list are skipped.
                            if (tempGroup != null && tempGroup.Order != null && value != null && value.Order != null && value.Order == tempGroup.Order)
                            {
                                _selectedTalkGroup = tempGroup;
                            }
                        }
                    }
                    if (_validationflag)
                    {
                        this.NotifyOfPropertyChange("SelectedTalkGroup");
                    }
                    else
                    {
                        RaisePropertyChanged("SelectedTalkGroup");
                    }
                    // TalkGroupSelected is built from the model's talk group, so it is notified
                    // after every change here.
                    NotifyOfPropertyChange("TalkGroupSelected");
                }
            }
        }
        /// <summary>
        /// Model-level counterpart of SelectedTalkGroup: a group with an empty Name is stored as
        /// null, and when both TalkGroups and TalkGroupsDataList exist the stored group is replaced
        /// by the data list entry with the same Order, the last match winning since the loop does
        /// not stop.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25GroupModel SelectedTalkGroupData
        {
            get
            {
                return this._currentP25ConvChannelModel.TalkGroup;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.TalkGroup, value))
                {
                    P25GroupModel tempGroup;
                    if (value != null && string.IsNullOrEmpty(value.Name))
                    {
                        tempGroup = null;
                    }
                    else
                    {
                        tempGroup = value;
                    }
                    value = tempGroup;
                    this._currentP25ConvChannelModel.TalkGroup = tempGroup;
                    if (this.TalkGroups != null && this.TalkGroupsDataList != null)
                    {
                        foreach (ChildDataElementModel child in this.TalkGroupsDataList)
                        {
                            P25GroupModel currentTalkgroup = child as P25GroupModel;
                            if (currentTalkgroup != null && currentTalkgroup.Order != null && value != null && value.Order != null && value.Order == currentTalkgroup.Order)
                            {
                                _currentP25ConvChannelModel.TalkGroup = currentTalkgroup;
                            }
                        }
                    }
                    RaisePropertyChanged("SelectedTalkGroupData");
                    NotifyOfPropertyChange("TalkGroupSelected");
                }
            }
        }
        /// <summary>
        /// Text kept for TalkGroupSelected while _validationflag is set and no talk group is
        /// stored.
        /// </summary>
        private string _selectedTGID;
        /// <summary>
        /// Shown as the stored talk group's Order and Name joined by a space, so Order "12" and
        /// Name "FIRE" give "12 FIRE". With no group it returns _selectedTGID during validation and
        /// "" otherwise; the setter changes only that fallback text.
        /// </summary>
        [DefaultValue("")]
        [CompareProperty("Talk Group ID", 7, false, "", "", false)]


        public string TalkGroupSelected
        {
            get
            {

                if (SelectedTalkGroupData != null)
                {
                    return this.SelectedTalkGroupData.Order + " " + this.SelectedTalkGroupData.Name;
                }
                if (_validationflag == true)
                {
                    return _selectedTGID;
                }
                return "";
            }
            set
            {
                _selectedTGID = value;
            }
        }
        /// <summary>
        /// Notifies IsTxCGError, IsSTEEnable and STE with every change; unlike RxCG, it leaves the
        /// error field as it is.
        /// </summary>
        public string TxCG
        {
            get
            {
                return _currentP25ConvChannelModel.TxCG;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.TxCG, value))
                {
                    _currentP25ConvChannelModel.TxCG = value;
                    RaisePropertyChanged("TxCG");
                    RaisePropertyChanged("IsTxCGError");
                    RaisePropertyChanged("IsSTEEnable");
                    RaisePropertyChanged("STE");
                }
            }
        }
        /// <summary>
        /// Clears the receive CG error field before notifying it, so a new value shows without the
        /// error mark until something sets the field again.
        /// </summary>
        public string RxCG
        {
            get
            {
                return _currentP25ConvChannelModel.RxCG;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.RxCG, value))
                {
                    _currentP25ConvChannelModel.RxCG = value;
                    _isRxCGError = false;
                    RaisePropertyChanged("RxCG");
                    RaisePropertyChanged("IsRxCGError");
                    RaisePropertyChanged("IsSTEEnable");
                    RaisePropertyChanged("STE");
                }
            }
        }
        [DefaultValue(false)]
        public bool IsTxCGError
        {
            get
            {
                return _isTxCGError;
            }
            set
            {
                _isTxCGError = value;
                RaisePropertyChanged("IsTxCGError");
            }
        }
        [DefaultValue(false)]
        public bool IsRxCGError
        {
            get
            {
                return _isRxCGError;
            }
            set
            {
                _isRxCGError = value;
                RaisePropertyChanged("IsRxCGError");
            }
        }
        [DefaultValue(false)]
        public bool IsLongNameError
        {
            get
            {
                return _isLongNameError;
            }
            set
            {
                _isLongNameError = value;
                RaisePropertyChanged("IsLongNameError");
            }
        }
        /// <summary>
        /// Built anew as "Low" then "High" on every read, so a list assigned through the setter is
        /// replaced the next time the getter runs.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> PowerList
        {
            get
            {
                _powerList = new List<string>();
                _powerList.Add("Low");
                _powerList.Add("High");
                return _powerList;
            }
            set
            {
                _powerList = value;
                RaisePropertyChanged("PowerList");
            }
        }

        [DefaultValue("")]
        public string Power
        {
            get
            {
                return _currentP25ConvChannelModel.Power;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.Power, value))
                {
                    _currentP25ConvChannelModel.Power = value;
                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("Power");
                    }
                    else
                    {
                        this.NotifyOfPropertyChange(() => this.Power);
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilt on every read like PowerList, with three squelch choices; "Monitor" is the one
        /// IsEnableRxDefaultNAC tests.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> SqModeList
        {
            get
            {
                _sqModeList = new List<string>();
                _sqModeList.Add("Normal Squelch");
                _sqModeList.Add("Selective Squelch");
                _sqModeList.Add("Monitor");
                return _sqModeList;
            }
            set
            {
                _sqModeList = value;
            }
        }
        /// <summary>
        /// Also notifies IsEnableRxDefaultNAC, which turns off for "Monitor".
        /// </summary>
        [DefaultValue("")]
        public string SqMode
        {
            get
            {
                return _currentP25ConvChannelModel.SqMode;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.SqMode, value))
                {
                    _currentP25ConvChannelModel.SqMode = value;
                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("SqMode");
                        RaisePropertyChanged("IsEnableRxDefaultNAC");
                    }
                    else
                    {
                        this.NotifyOfPropertyChange(() => this.SqMode);
                        NotifyOfPropertyChange("IsEnableRxDefaultNAC");
                    }
                }
            }
        }

        private string _txNac;
        /// <summary>
        /// Last raw text handed to the NAC setters; the getters read the model instead.
        /// </summary>
        private string _txNacHex;
        private string _txNacHexBase;
        private string _rxNac;
        private string _rxNacHex;
        private string _rxNacHexBase;
        /// <summary>
        /// Writes the model with no parent gate and no notification, storing null or empty text as
        /// "0". The voice-mode setters assign it to itself to apply that rule to the current value.
        /// </summary>
        [DefaultValue("")]
        public string TxNacHex
        {
            get
            {
                return _currentP25ConvChannelModel.TxNacHex;
            }
            set
            {
                _txNacHex = value;
                if (!string.IsNullOrEmpty(value))
                {
                    _currentP25ConvChannelModel.TxNacHex = value;
                }
                else
                {
                    _currentP25ConvChannelModel.TxNacHex = "0";
                }
            }
        }
        [DefaultValue("")]
        public string TxNac
        {
            get
            {
                return _txNac;
            }
            set
            {
                _txNac = value;
            }
        }
        /// <summary>
        /// Display form of the transmit NAC: text that parses as hex is shown as "0x", the
        /// upper-case digits, "/" and the decimal value, so model "1a" gives "0x1A/26" and "FFF"
        /// gives "0xFFF/4095". Text that already holds "/" or does not parse as hex is shown as
        /// stored. The model's TxNacHex must not be null, since Contains is called on it.
        /// </summary>
        [DefaultValue("")]
        [CompareProperty("Transmit NAC", 10, false, "", "", false)]
        public string TxNacHexBase
        {
            get
            {
                uint txNacHexConverted = 0;
                if (!_currentP25ConvChannelModel.TxNacHex.Contains("/") && uint.TryParse(_currentP25ConvChannelModel.TxNacHex, System.Globalization.NumberStyles.HexNumber,
                               System.Globalization.CultureInfo.CurrentUICulture, out txNacHexConverted))
                {
                    return string.Format("0x{0}/{1}", this.CurrentP25ConvChannelModel.TxNacHex.ToUpper(), txNacHexConverted);
                }
                return _currentP25ConvChannelModel.TxNacHex;
            }
            set
            {
                if (value != null)
                {
                    if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                        IsGlobalSetModified(_currentP25ConvChannelModel.TxNacHex, value))
                    {
                        // Takes a display string apart to get the hex digits back. For "0x1A/26",
                        // splitting at "/" gives "0x1A", and the part after its "x" (all of it with no
                        // "x"), "1A", is stored. Input without "/" is stored unchanged.
                        if (value.Contains("/"))
                        {
                            value = value.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                            value = value.Substring(value.IndexOf('x') + 1);
                        }
                        _currentP25ConvChannelModel.TxNacHex = value;
                        // _validationflag selects the notification path, as for the talk group
                        // properties.
                        if (_validationflag)
                        {
                            NotifyOfPropertyChange("TxNacHexBase");
                        }
                        else
                        {
                            RaisePropertyChanged("TxNacHexBase");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Receive counterpart of TxNacHex: no gate, no notification, and empty text stored as "0".
        /// </summary>
        [DefaultValue("")]
        public string RxNacHex
        {
            get
            {
                return _currentP25ConvChannelModel.RxNacHex;
            }
            set
            {
                _rxNacHex = value;
                if (!string.IsNullOrEmpty(value))
                {
                    _currentP25ConvChannelModel.RxNacHex = value;
                }
                else
                {
                    _currentP25ConvChannelModel.RxNacHex = "0";
                }
            }
        }

        [DefaultValue("")]
        public string RxNac
        {
            get
            {
                return _rxNac;
            }
            set
            {
                _rxNac = value;
            }
        }

        /// <summary>
        /// Same display and parsing rules as TxNacHexBase applied to RxNacHex, so "0x2F/47" is
        /// stored back as "2F" and the model value "2f" is shown as "0x2F/47".
        /// </summary>
        [CompareProperty("Receive NAC", 11, false, "", "", false)]
        [DefaultValue("")]
        public string RxNacHexBase
        {
            get
            {
                uint rxNacHexConverted = 0;
                if (!_currentP25ConvChannelModel.RxNacHex.Contains("/") && uint.TryParse(_currentP25ConvChannelModel.RxNacHex, System.Globalization.NumberStyles.HexNumber,
                               System.Globalization.CultureInfo.CurrentUICulture, out rxNacHexConverted))
                {
                    return string.Format("0x{0}/{1}", this.CurrentP25ConvChannelModel.RxNacHex.ToUpper(), rxNacHexConverted);
                }
                return _currentP25ConvChannelModel.RxNacHex;
            }
            set
            {
                if (value != null)
                {
                    if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                        IsGlobalSetModified(_currentP25ConvChannelModel.RxNacHex, value))
                    {
                        if (value.Contains("/"))
                        {
                            value = value.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                            value = value.Substring(value.IndexOf('x') + 1);
                        }
                        _currentP25ConvChannelModel.RxNacHex = value;
                        if (_validationflag)
                        {
                            NotifyOfPropertyChange("RxNacHexBase");
                        }
                        else
                        {
                            RaisePropertyChanged("RxNacHexBase");
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Writes both the model and the _rxDefaultNAC cache; IsEnableRxDefaultNAC later clears
        /// only the cache.
        /// </summary>
        [DefaultValue(false)]
        public bool RxDefaultNAC
        {
            get
            {
                return _currentP25ConvChannelModel.RxDefaultNAC;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.RxDefaultNAC, value))
                {
                    _currentP25ConvChannelModel.RxDefaultNAC = value;
                    _rxDefaultNAC = value;
                    RaisePropertyChanged("RxDefaultNAC");
                }
            }
        }

        private bool _isEnableRxDefaultNAC;
        /// <summary>
        /// False for analog channels and for squelch mode "Monitor". In that case reading it also
        /// clears the _rxDefaultNAC cache and notifies RxDefaultNAC; the model value, which
        /// RxDefaultNAC returns, is left as it was.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableRxDefaultNAC
        {
            get
            {
                if (VmAnalog || (SqMode == "Monitor") || _vmAnalog == true)
                {
                    _rxDefaultNAC = false;
                    NotifyOfPropertyChange("RxDefaultNAC");
                    return false;
                }
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipRxDefaultNAC
        {
            get
            {
                return Translate.Translate("ToolTipRxDefaultNAC").ToString();
            }
        }

        /// <summary>
        /// Code 0, entry 0. Turning it on writes Signalling 0, clears the cached flags of the other
        /// options and selects the None entry; the gate compares the cached _none field, which the
        /// getter refreshes from the model, with the new value.
        /// </summary>
        [DefaultValue(true)]
        [CompareProperty("None", 21, false, "", "", false)]
        public bool None
        {
            get
            {
                if (_currentP25ConvChannelModel.Signalling == 0)
                {
                    _none = true;
                    return true;
                }
                else
                {
                    _none = false;
                    return false;
                }
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_none, value))
                {
                    if (value)
                    {
                        _currentP25ConvChannelModel.Signalling = 0;
                        _mDC = false;
                        _enhancedId = false;
                        _isChkMDCSTE = false;
                        _isGStarEnabled = false;
                        _gStar = false;
                        _dESCFB = false;
                        P25ConventionalSignalling tempSignalling = _p25ConventionalSignalling[0];
                        _selectedP25ConventionalSignalling = tempSignalling;
                        SelectedP25ConventionalSignallingName = tempSignalling.Name;
                    }
                    else if (!MDC && !DESCFB && !EnhancedId && !GStar)
                    {
                        _mDC = true;
                    }
                    NotifyOfPropertyChange("MDC");
                    NotifyOfPropertyChange("GStar");
                    NotifyOfPropertyChange("IsEnableGStarCG");
                    RaisePropertyChanged("None");
                    NotifyOfPropertyChange("DESCFB");
                    NotifyOfPropertyChange("EnhancedId");
                }
            }
        }
        /// <summary>
        /// Code 2, entry 2. The setter writes the code first and then clears None, Enhanced ID,
        /// DES-CFB and GStar through their setters; their off branches read the model, see MDC
        /// already set and leave Signalling at 2. It also turns the GStar CG enable off.
        /// </summary>
        [DefaultValue(false)]
        [CompareProperty("MDC", 25, false, "", "", false)]
        public bool MDC
        {
            get
            {
                if (_currentP25ConvChannelModel.Signalling == 2)
                {
                    _mDC = true;
                    return true;
                }
                else
                {
                    _mDC = false;
                    return false;
                }
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_mDC, value))
                {
                    if (value)
                    {
                        _currentP25ConvChannelModel.Signalling = 2;
                        None = false;
                        EnhancedId = false;
                        DESCFB = false;
                        GStar = false;
                        this.IsEnableGStarCG = false;
                        P25ConventionalSignalling tempSignalling = _p25ConventionalSignalling[2];
                        _selectedP25ConventionalSignalling = tempSignalling;
                        SelectedP25ConventionalSignallingName = tempSignalling.Name;

                    }
                    else if (!None && !DESCFB && !EnhancedId && !GStar)
                    {
                        _none = true;
                    }
                    NotifyOfPropertyChange("None");
                    NotifyOfPropertyChange("Gstar");
                    NotifyOfPropertyChange("IsEnableGStarCG");
                    RaisePropertyChanged("MDC");

                }
            }
        }
        /// <summary>
        /// Code 1, entry 1. The getter keeps _gStar and _isGStarEnabled in step with the model.
        /// Turning it on writes 1 and clears the other options' cached flags directly rather than
        /// through their setters, then notifies them; turning it off changes nothing but the GStar
        /// notification.
        /// </summary>
        [CompareProperty("G-STAR", 22, false, "", "", false)]
        [DefaultValue(false)]
        public bool GStar
        {
            get
            {
                if (_currentP25ConvChannelModel.Signalling == 1)
                {
                    _gStar = true;
                    _isGStarEnabled = true;
                    return true;
                }
                else
                {
                    _gStar = false;
                    _isGStarEnabled = false;
                    return false;
                }
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_gStar, value))
                {
                    if (value)
                    {
                        _currentP25ConvChannelModel.Signalling = 1;
                        _isChkMDCSTE = false;
                        _isGStarEnabled = true;
                        _mDC = false;
                        _enhancedId = false;
                        _none = false;
                        P25ConventionalSignalling tempSignalling = _p25ConventionalSignalling[1];
                        _selectedP25ConventionalSignalling = tempSignalling;
                        SelectedP25ConventionalSignallingName = tempSignalling.Name;
                        RaisePropertyChanged("IsChkMDCSTE");
                        RaisePropertyChanged("IsEnableGStarCG");
                        NotifyOfPropertyChange("MDC");
                        NotifyOfPropertyChange("None");
                        NotifyOfPropertyChange("EnhancedId");
                    }
                    RaisePropertyChanged("GStar");
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipMDCSTE
        {
            get
            {
                return Translate.Translate("ToolTipMDCSTE").ToString();
            }
        }
        /// <summary>
        /// Cached GStar CG enable. The IsEnableGStarCG getter recomputes it from Signalling, so
        /// values written elsewhere hold only until the next read.
        /// </summary>
        private bool _isGStarEnabled;
        /// <summary>
        /// True only while Signalling is 1, whatever the setter last stored.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableGStarCG
        {
            get
            {
                if (_currentP25ConvChannelModel.Signalling == 1)
                {
                    _gStar = true;
                    _isGStarEnabled = true;
                }
                else
                {
                    _gStar = false;
                    _isGStarEnabled = false;
                }
                return _isGStarEnabled;
            }
            set
            {
                _isGStarEnabled = value;
                RaisePropertyChanged("IsEnableGStarCG");
            }
        }
        [DefaultValue(false)]
        public bool IsChkMDCSTE
        {
            get
            {
                return _currentP25ConvChannelModel.IsChkMDCSTE;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.IsChkMDCSTE, value))
                {
                    _currentP25ConvChannelModel.IsChkMDCSTE = value;
                    RaisePropertyChanged("IsChkMDCSTE");
                }
            }
        }
        private bool _isChkGStarSTE;
        private bool _isChkGStarCG;

        /// <summary>
        /// Code 4 but list entry 3. Turning it on asks the parent about changing Signalling to 4
        /// and returns without notifying if refused; otherwise it writes 4, clears the other
        /// options through their setters and selects entry 3. Turning it off is not gated and only
        /// sets the _none cache when the model shows none of the other options.
        /// </summary>
        [CompareProperty("Enhanced ID", 29, false, "", "", false)]
        [DefaultValue(false)]
        public bool EnhancedId
        {
            get
            {
                if (_currentP25ConvChannelModel.Signalling == 4)
                {
                    _enhancedId = true;
                    return true;
                }
                else
                {
                    _enhancedId = false;
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    if (ParentObject != null && !(ParentObject as P25ConvSetViewModel).IsGlobalSetModified(_currentP25ConvChannelModel.Signalling, 4))
                    {
                        return;
                    }
                    _currentP25ConvChannelModel.Signalling = 4;
                    None = false;
                    MDC = false;
                    IsChkMDCSTE = false;
                    DESCFB = false;
                    GStar = false;
                    IsEnableGStarCG = false;
                    P25ConventionalSignalling p25ConventionalSignalling = _p25ConventionalSignalling[3];
                    _selectedP25ConventionalSignalling = p25ConventionalSignalling;
                    SelectedP25ConventionalSignallingName = p25ConventionalSignalling.Name;
                }
                else
                {
                    if (!None && !MDC && !DESCFB && !GStar)
                    {
                        _none = true;
                    }
                }
                NotifyOfPropertyChange("None");
                NotifyOfPropertyChange("IsEnableGStarCG");
                NotifyOfPropertyChange("GStar");
                RaisePropertyChanged("EnhancedId");
            }
        }
        /// <summary>
        /// Code 3 but list entry 4, the reverse of Enhanced ID. It uses the same gate when turned
        /// on and the same cache handling when turned off, and ends by assigning Key to itself so
        /// Key's gate and notification run again.
        /// </summary>
        [DefaultValue(false)]
        public bool DESCFB
        {
            get
            {
                if (_currentP25ConvChannelModel.Signalling == 3)
                {
                    _dESCFB = true;
                    return true;
                }
                else
                {
                    _dESCFB = false;
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    if (ParentObject != null && !(ParentObject as P25ConvSetViewModel).IsGlobalSetModified(_currentP25ConvChannelModel.Signalling, 3))
                    {
                        return;
                    }
                    _currentP25ConvChannelModel.Signalling = 3;
                    None = false;
                    MDC = false;
                    EnhancedId = false;
                    GStar = false;
                    P25ConventionalSignalling p25ConventionalSignalling = _p25ConventionalSignalling[4];
                    _selectedP25ConventionalSignalling = p25ConventionalSignalling;
                    SelectedP25ConventionalSignallingName = p25ConventionalSignalling.Name;
                }
                else
                {
                    if (!MDC && !None && !EnhancedId && !GStar)
                    {
                        _none = true;
                    }
                }
                NotifyOfPropertyChange("None");
                NotifyOfPropertyChange("GStar");
                RaisePropertyChanged("DESCFB");
                Key = Key;
            }
        }
        /// <summary>
        /// Five-entry list in the fixed order set by InitDefaultValues; a replacement must keep
        /// that order.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<P25ConventionalSignalling> P25ConventionalSignallingObj
        {
            get
            {
                return _p25ConventionalSignalling;
            }
            set
            {
                _p25ConventionalSignalling = value;
                RaisePropertyChanged("P25ConventionalSignallingObj");
            }
        }

        /// <summary>
        /// Turns a list choice into option flags by entry name: "None", "GStar", "MDC", "Enhanced
        /// ID" or "DES-CFB"; any other name changes only the selection. In each branch the chosen
        /// option writes its code, and the false assignments around it do not undo that because
        /// their off branches read the model. The selection is stored both before and after, since
        /// the flag setters also move it.
        /// </summary>
        public P25ConventionalSignalling SelectedP25ConventionalSignalling
        {
            get
            {
                return _selectedP25ConventionalSignalling;
            }
            set
            {
                _selectedP25ConventionalSignalling = value;
                if (value != null)
                {
                    if (value.Name == "None")
                    {
                        None = true;
                        MDC = false;
                        GStar = false;
                        EnhancedId = false;
                        DESCFB = false;
                    }
                    else if (value.Name == "GStar")
                    {
                        None = false;
                        GStar = true;
                        MDC = false;
                        EnhancedId = false;
                        DESCFB = false;

                    }
                    else if (value.Name == "MDC")
                    {
                        None = false;
                        MDC = true;
                        GStar = false;
                        EnhancedId = false;
                        DESCFB = false;
                    }
                    else if (value.Name == "Enhanced ID")
                    {
                        None = false;
                        MDC = false;
                        GStar = false;
                        EnhancedId = true;
                        DESCFB = false;

                    }
                    else if (value.Name == "DES-CFB")
                    {
                        None = false;
                        MDC = false;
                        GStar = false;
                        EnhancedId = false;
                        DESCFB = true;
                    }
                }
                _selectedP25ConventionalSignalling = value;
                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("SelectedP25ConventionalSignalling");
                }
                else
                {
                    this.NotifyOfPropertyChange(() => this.SelectedP25ConventionalSignalling);
                }
            }
        }
        /// <summary>
        /// The getter maps the model code to an entry and returns its name: 0 None, 1 GStar, 2 MDC,
        /// 3 DES-CFB (entry 4), 4 Enhanced ID (entry 3). It returns "" while no selection exists
        /// and keeps the current entry for other codes. The setter stores a field the getter does
        /// not read and notifies, so the view re-reads the model-based name.
        /// </summary>
        [DefaultValue("None")]
        public string SelectedP25ConventionalSignallingName
        {
            get
            {
                if (_selectedP25ConventionalSignalling == null)
                {
                    return "";
                }
                else
                {
                    if (_currentP25ConvChannelModel.Signalling == 0)
                    {
                        _selectedP25ConventionalSignalling = _p25ConventionalSignalling[0];
                    }
                    else if (_currentP25ConvChannelModel.Signalling == 1)
                    {
                        _selectedP25ConventionalSignalling = _p25ConventionalSignalling[1];
                    }
                    else if (_currentP25ConvChannelModel.Signalling == 2)
                    {
                        _selectedP25ConventionalSignalling = _p25ConventionalSignalling[2];
                    }
                    else if (_currentP25ConvChannelModel.Signalling == 3)
                    {
                        _selectedP25ConventionalSignalling = _p25ConventionalSignalling[4];
                    }
                    else if (_currentP25ConvChannelModel.Signalling == 4)
                    {
                        _selectedP25ConventionalSignalling = _p25ConventionalSignalling[3];
                    }
                    return _selectedP25ConventionalSignalling.Name;
                }
            }
            set
            {
                _selectedP25ConventionalSignallingName = value;
                RaisePropertyChanged("SelectedP25ConventionalSignallingName");
            }

        }

        /// <summary>
        /// Starts as "1". The bandwidth, voice-mode and DES-CFB setters assign it again so its gate
        /// and notification run after their changes.
        /// </summary>
        [DefaultValue("1")]
        public string Key
        {
            get
            {
                return _currentP25ConvChannelModel.Key;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.Key, value))
                {
                    _currentP25ConvChannelModel.Key = value;
                    RaisePropertyChanged("Key");
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipDESCFB
        {
            get
            {
                return Translate.Translate("ToolTipDESCFB").ToString();
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipKey
        {
            get
            {
                return Translate.Translate("ToolTipKey").ToString();
            }
        }

        [DefaultValue(true)]
        public bool CCT
        {
            get
            {
                return _currentP25ConvChannelModel.CCT;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.CCT, value))
                {
                    _currentP25ConvChannelModel.CCT = value;
                    RaisePropertyChanged("CCT");
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowSTEToolTip
        {
            get
            {
                return Translate.Translate("STEenbl").ToString();
            }
        }
        /// <summary>
        /// The supported-radio tooltips in this class join translated strings for a header and
        /// radio names, with the line breaks placed by hand.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string STESuppRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("ID_XL_Radio") + ", \n" +
                    Translate.Translate("XG_15P") + ", \n" +
                    Translate.Translate("XG_25P") + ", " +
                    Translate.Translate("XG_75P") + ", \n" +
                    Translate.Translate("XG_75PE") + ", " +
                    Translate.Translate("ID_XG100M_CH100") + ", \n" +
                    Translate.Translate("ID_XG100M_CH721");

            }
        }
        [DefaultValue(false)]
        public bool STE
        {
            get
            {
                return _currentP25ConvChannelModel.STE;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.STE, value))
                {
                    _currentP25ConvChannelModel.STE = value;
                    RaisePropertyChanged("STE");
                }
            }
        }
        private bool _sTE;
        private bool _isSTEEnable;
        /// <summary>
        /// True on the global page; on a radio page true for the listed radio IDs or any XL type,
        /// false for the rest.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSTESupportedRadioTypeEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH100_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH721_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_UHF) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_VHF) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PE) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25G) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PX) &&
                        !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        return false;
                    }

                    else
                    {
                        return true;
                    }
                }
            }

        }

        [DefaultValue(false)]
        public bool Data
        {
            get
            {
                return _currentP25ConvChannelModel.Data;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.Data, value))
                {
                    _currentP25ConvChannelModel.Data = value;
                    RaisePropertyChanged("Data");
                }
            }
        }
        /// <summary>
        /// Same rule as IsSTESupportedRadioTypeEnable, with the two mobile radio IDs also accepted.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDataEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH100_Radio) &&
                      CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH721_Radio) &&
                      CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_UHF) &&
                      CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_VHF) &&
                      CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25P) &&
                      CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75P) &&
                      CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PE) &&
                      CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25G) &&
                      CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PX) &&
                      CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG25M_Radio) &&
                      CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG75M_Radio) &&
                      !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }

                }
            }
        }

        [DefaultValue(false)]
        public bool Sa
        {
            get
            {
                return _currentP25ConvChannelModel.Sa;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.Sa, value))
                {
                    _currentP25ConvChannelModel.Sa = value;
                    RaisePropertyChanged("Sa");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string DataSuppRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("ID_XL_Radio") + ", \n" +
                    Translate.Translate("XG_15P") + ", \n" +
                    Translate.Translate("XG_25P") + ", " +
                    Translate.Translate("XG_75P") + ", \n" +
                    Translate.Translate("XG_75PE") + ", " +
                    Translate.Translate("ID_XG100M_CH100") + ", \n" +
                    Translate.Translate("ID_XG100M_CH721") + ", \n" +
                    Translate.Translate("XG_25M") + ", " +
                    Translate.Translate("XG_75M");

            }
        }

        /// <summary>
        /// On a radio page only XL types qualify.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSaEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else
                {
                    /*NOTE : Option for XL or ID_XL_MOBILE or ID_XL_PORTABLE radio is always enabled. so to avoid radio check just set true if its XL*/
                    if (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SaSuppRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("ID_XL_Radio").ToString();
            }
        }


        [DefaultValue(false)]
        public bool Scan
        {
            get
            {
                return _currentP25ConvChannelModel.Scan;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).IsGlobalSetModified(_currentP25ConvChannelModel.Scan, value))
                {
                    _currentP25ConvChannelModel.Scan = value;
                    RaisePropertyChanged("Scan");
                }
            }
        }

        /// <summary>
        /// When busy is turned off and UnSupportedRadioType is true (global page or an XL type),
        /// TxBusyOverride is turned off with it; both flags are notified either way.
        /// </summary>
        [DefaultValue(false)]
        public bool TxBusy
        {
            get
            {
                return _currentP25ConvChannelModel.TxBusy;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).IsGlobalSetModified(_currentP25ConvChannelModel.TxBusy, value))
                {
                    _currentP25ConvChannelModel.TxBusy = value;
                    if (!_currentP25ConvChannelModel.TxBusy && UnSupportedRadioType)
                    {
                        TxBusyOverride = value;
                    }
                    RaisePropertyChanged("TxBusy");
                    RaisePropertyChanged("TxBusyOverride");
                }
            }
        }
        /// <summary>
        /// UnitReg and ChannelSteering exclude each other: turning either on turns the other off.
        /// The chain ends there, because the other setter only calls back when given true.
        /// </summary>
        [DefaultValue(false)]
        public bool UnitReg
        {
            get
            {
                return _currentP25ConvChannelModel.UnitReg;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).IsGlobalSetModified(_currentP25ConvChannelModel.UnitReg, value))
                {
                    _currentP25ConvChannelModel.UnitReg = value;
                    if (value && ChannelSteering)
                    {
                        ChannelSteering = false;
                    }
                    RaisePropertyChanged("UnitReg");
                }
            }
        }

        /// <summary>
        /// Returns whether the unit reg have tx and rx individually
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnitRegEnable
        {
            // Works out to TxFreq != RxFreq compared as strings, on the global page and elsewhere:
            // "851" and "851.0" differ, so the option is enabled even though the numbers match.
            get
            {
                if (IsPageGlobal && TxFreq == RxFreq)
                {
                    return false;
                }
                else if ((this.TxFreq != this.RxFreq))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipUnitReg
        {
            get
            {
                return Translate.Translate("ToolTipUnitReg").ToString();
            }
        }
        /// <summary>
        /// Data registration type will be "DYNAMIC" or "STATIC"
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> DataRegTypeList
        {
            get
            {
                // Rebuilt on every read like PowerList, so a list given to the setter is replaced
                // by the next read.
                _dataRegTypeList = new List<string>();
                _dataRegTypeList.Add("DYNAMIC");
                _dataRegTypeList.Add("STATIC");
                return _dataRegTypeList;
            }
            set
            {
                _dataRegTypeList = value;
                RaisePropertyChanged("DataRegTypeList");
            }
        }

        [DefaultValue("")]
        public string DataRegType
        {
            get
            {
                return _currentP25ConvChannelModel.DataRegType;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.DataRegType, value))
                {
                    _currentP25ConvChannelModel.DataRegType = value;
                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("DataRegType");
                    }
                    else
                    {
                        this.NotifyOfPropertyChange(() => this.DataRegType);
                    }
                }
            }
        }
        /// <summary>
        /// True on the global page; on a radio page true for the listed radio IDs, both mobile IDs
        /// included, or an XL type.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAllRadioSupported
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH100_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH721_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_UHF) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG25M_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG75M_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PE) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_VHF) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25G) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PX) &&
                        !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }

        }

        [DefaultValue(true)]
        public bool AlertTone
        {
            get
            {
                return _currentP25ConvChannelModel.AlertTone;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).IsGlobalSetModified(_currentP25ConvChannelModel.AlertTone, value))
                {
                    _currentP25ConvChannelModel.AlertTone = value;
                    RaisePropertyChanged("AlertTone");
                }
            }
        }

        [DefaultValue(true)]
        public bool BackLight
        {
            get
            {
                return _currentP25ConvChannelModel.BackLight;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).IsGlobalSetModified(_currentP25ConvChannelModel.BackLight, value))
                {
                    _currentP25ConvChannelModel.BackLight = value;
                    RaisePropertyChanged("BackLight");
                }
            }
        }

        [DefaultValue(false)]
        public bool FixPower
        {
            get
            {
                return _currentP25ConvChannelModel.FixPower;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).IsGlobalSetModified(_currentP25ConvChannelModel.FixPower, value))
                {
                    _currentP25ConvChannelModel.FixPower = value;
                    RaisePropertyChanged("FixPower");
                }
            }
        }
        [DefaultValue(false)]
        public bool IsChkGStarCG
        {
            get
            {
                return _currentP25ConvChannelModel.IsChkGStarCG;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).IsGlobalSetModified(_currentP25ConvChannelModel.IsChkGStarCG, value))
                {
                    _currentP25ConvChannelModel.IsChkGStarCG = value;
                    RaisePropertyChanged("IsChkGStarCG");
                }
            }
        }
        [DefaultValue(false)]
        public bool IsChkGStarSTE
        {
            get
            {
                return _currentP25ConvChannelModel.IsChkGStarSTE;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).IsGlobalSetModified(_currentP25ConvChannelModel.IsChkGStarSTE, value))
                {
                    _currentP25ConvChannelModel.IsChkGStarSTE = value;
                    RaisePropertyChanged("IsChkGStarSTE");
                }
            }
        }
        /// <summary>
        /// Unlike most setters here, it writes the model without asking the parent.
        /// </summary>
        [DefaultValue(false)]
        public bool ChannelSteering
        {
            get
            {
                return _currentP25ConvChannelModel.ChannelSteering;
            }
            set
            {
                _currentP25ConvChannelModel.ChannelSteering = value;
                if (value && UnitReg)
                {
                    UnitReg = false;
                }
                RaisePropertyChanged("ChannelSteering");
            }
        }

        /// <summary>
        /// Radio-page rule: true only for the listed radio IDs; no XL test is made, so XL types get
        /// false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAlertToneEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH721_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_UHF) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG25M_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_VHF) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PE) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG75M_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PX) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25G))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string AlertToneSuppRadioToolTip
        {
            get
            {

                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("XG_15P") + ", " +
                    Translate.Translate("XG_25P") + ", \n" +
                    Translate.Translate("XG_75P") + ", " +
                    Translate.Translate("XG_75PE") + ", \n" +
                    Translate.Translate("ID_XG100M_CH721") + ", \n" +
                    Translate.Translate("XG_25M") + ", " +
                    Translate.Translate("XG_75M");
            }
        }

        /// <summary>
        /// True on a radio page only for the seven radio IDs listed.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsBackLightEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_UHF) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_VHF) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PE) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PX) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25G))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string BackLightSuppRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("XG_15P") + ", " +
                    Translate.Translate("XG_25P") + ", \n" +
                    Translate.Translate("XG_75P") + ", " +
                    Translate.Translate("XG_75PE");
            }
        }

        /// <summary>
        /// Same seven radio IDs as IsBackLightEnable.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsFixPowerEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_UHF) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_VHF) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PE) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PX) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25G))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string FixPowerSuppRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("XG_15P") + ", " +
                    Translate.Translate("XG_25P") + ", \n" +
                    Translate.Translate("XG_75P") + ", " +
                    Translate.Translate("XG_75PE");
            }
        }

        /// <summary>
        /// True on a radio page only for the two radio IDs listed.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsChannelSteeringEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH100_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH721_Radio))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ChannelSteeringSuppRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("ID_XG100M_CH100") + ", \n" +
                    Translate.Translate("ID_XG100M_CH721");

            }
        }

        /// <summary>
        /// Range flag passed to bRule.setupNpspacControl; set from CommonFunctionalities or the
        /// synopsis view model.
        /// </summary>
        private bool m_isnewrange;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRangeNew
        {
            get
            {
                return m_isnewrange;
            }
            set
            {
                m_isnewrange = value;
                this.RaisePropertyChanged("IsRangeNew");
                RaisePropertyChanged("IsNpspacEnable");
                RaisePropertyChanged("ShowNpspacToolTip");
            }
        }

        [DefaultValue(false)]
        public bool Npspac
        {
            get
            {
                return _currentP25ConvChannelModel.Npspac;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.Npspac, value))
                {
                    _currentP25ConvChannelModel.Npspac = value;
                    RaisePropertyChanged("Npspac");
                }
            }
        }
        /// <summary>
        /// Preference and options flags feeding IsNpspacEnable and ShowNpspacToolTip.
        /// </summary>
        private bool m_IsNpspacEnabledInPreference;
        private bool m_IsNpspacEnabledInOptions;
        /// <summary>
        /// False on the global set page and for P25 channels; otherwise bRule.setupNpspacControl
        /// decides from both flags, the Tx and Rx frequencies converted by bRule, and the range
        /// flag. The preference input is read through IsNpspacEnabledInPreference, whose getter
        /// re-reads the global setting each time.
        /// </summary>
        [DefaultValue(false)]
        public unsafe bool IsNpspacEnable
        {
            get
            {
                if ((PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                    || this.VmP25)
                {
                    return false;
                }
                else
                {
                    return bRule.setupNpspacControl((uint)RPM2_Model.ChServiceLibrary.RadioSubClassTypes.UMTS_STANDARD_BAND, null, IsNpspacEnabledInPreference, m_IsNpspacEnabledInOptions, bRule.ConvertToDouble(TxFreq), bRule.ConvertToDouble(RxFreq), false, false, m_isnewrange);
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNpspacSuppRadioEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH100_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH721_Radio))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first reason that applies, in this order: global set page, P25 channel,
        /// preference off, options override off, then IsNpspacEnable false; "" when none applies.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowNpspacToolTip
        {
            get
            {
                if ((PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage))
                {
                    return Translate.Translate("NPSPACGlobalerr").ToString();
                }
                if (this.VmP25)
                {
                    return Translate.Translate("P25NPSPACerr").ToString();
                }

                if (!m_IsNpspacEnabledInPreference)
                {
                    return Translate.Translate("NPSPACerr").ToString();
                }
                if (!m_IsNpspacEnabledInOptions)
                {
                    if (!this.IsPageGlobal)
                        return Translate.Translate("NPSPACOptionsErr").ToString();
                }
                else
                {
                    if (!IsNpspacEnable)
                    {
                        return Translate.Translate("BSpliterr").ToString();
                    }
                }
                return "";
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string NpspacSuppRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("ID_XG100M_CH100") + ", \n" +
                    Translate.Translate("ID_XG100M_CH721");

            }
        }
        /// <summary>
        /// The getter re-reads CommonFunctionalities.UseNPSPAC on every call and overwrites the
        /// field, so a value stored through the setter is used only until the next read.
        /// </summary>
        [DefaultValue(true)]
        public bool IsNpspacEnabledInPreference
        {
            get
            {
                bool bNpspacEnable = CommonFunctionalities.UseNPSPAC;
                m_IsNpspacEnabledInPreference = bNpspacEnable;
                return bNpspacEnable;
            }
            set
            {
                m_IsNpspacEnabledInPreference = value;
                RaisePropertyChanged("IsNpspacEnabledInPreference");
                RaisePropertyChanged("IsNpspacEnable");
                RaisePropertyChanged("ShowNpspacToolTip");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipDataRegType
        {
            get
            {
                return Translate.Translate("ToolTipDataRegType").ToString();
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string AllRadioSuppToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("ID_XL_Radio") + ", \n" +
                    Translate.Translate("XG_15P") + ", \n" +
                    Translate.Translate("XG_75P") + ", " +
                    Translate.Translate("XG_25P") + ", " +
                    Translate.Translate("XG_75PE") + ", \n" +
                    Translate.Translate("XG_25M") + ", " +
                    Translate.Translate("XG_75M") + ", \n" +
                    Translate.Translate("ID_XG100M_CH100") + ", \n" +
                    Translate.Translate("ID_XG100M_CH721");

            }
        }
        /// <summary>
        /// Mirrors the model's HasError; CheckInComplete and the ChannelName setter notify it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                return _currentP25ConvChannelModel.HasError;
            }
        }

        /// <summary>
        /// True on the global page or for an XL type.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVisualChannelEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else
                {
                    if (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the error count changes. It publishes this view model on the aggregator only
        /// when the has-errors state flips: going from 0 to 2 errors publishes, 2 to 3 does not.
        /// InComplete is notified every time. Publishing needs _eventAggregator to be set.
        /// </summary>
        public void CheckInComplete()
        {
            if (_inComplete != (this._errors != null && this._errors.Count > 0))
            {
                _inComplete = (this._errors != null && this._errors.Count > 0);
                _eventAggregator.Publish(this);
            }
            RaisePropertyChanged("InComplete");
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowOnlyDaytona
        {
            get
            {
                return bRule.DaytonaTooltip();
            }
        }

        /// <summary>
        /// Audio file list that SelectedVA searches; set at construction and when the VAC files
        /// change.
        /// </summary>
        private ObservableCollection<VoiceDataProgramInfo> _vACollections;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<VoiceDataProgramInfo> VACollections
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
        /// Shown as Index and Name, so Index 3 with Name "ALERT" gives "3 ALERT". The setter acts
        /// only while an import is running: it stores on the model the first list entry whose Name
        /// equals the text and ignores the text otherwise.
        /// </summary>
        [DefaultValue("")]
        [CompareProperty("Voice Annunciation", 6, false, "", "", false)]
        public string SelectedVAName
        {
            get
            {
                if (SelectedVA != null)
                {
                    return SelectedVA.Index + " " + SelectedVA.Name;
                }

                return "";
            }
            set
            {
                if (ImportViewModel.ImportInitiated && VACollections != null)
                {
                    foreach (var item in VACollections)
                    {
                        if (item.Name == value)
                        {
                            this._currentP25ConvChannelModel.SelectedVA = item;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The getter returns the _vACollections entry whose Index equals the model's selection, so
        /// the view receives an instance from its own list; null when nothing matches or no list is
        /// loaded. The setter skips the parent gate while FireRaisePropertyChange is false.
        /// </summary>
        public VoiceDataProgramInfo SelectedVA
        {
            get
            {
                ObservableCollection<VoiceDataProgramInfo> vaCollection = _vACollections;

                if (vaCollection != null)
                {
                    foreach (var item in vaCollection)
                    {
                        if (_currentP25ConvChannelModel.SelectedVA != null && _currentP25ConvChannelModel.SelectedVA.Index == item.Index)
                            return item;
                    }
                }
                return null;
            }
            set
            {
                if (!FireRaisePropertyChange || ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.SelectedVA, value))
                {
                    this._currentP25ConvChannelModel.SelectedVA = value;
                    _selectedVA = value;
                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("SelectedVA");
                        RaisePropertyChanged("SelectedVAName");
                    }
                    else
                    {
                        this.NotifyOfPropertyChange(() => this.SelectedVA);
                        this.NotifyOfPropertyChange(() => this.SelectedVAName);
                    }
                }
            }
        }
        /// <summary>
        /// Determines whether the VA is enable in options or not, if not the selection of VA is disabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if VA is enabled in options; otherwise, <c>false</c>.
        /// </value>
        public bool IsVAOptEnable
        {
            get
            {
                VoiceAnnunciationModel vaOpt = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnOpts);
                // Needs all three: the voice annunciation options model present, its enable flag
                // set, and a non-empty audio file path.
                if (vaOpt != null && vaOpt.EnableVoiceAnnunciation && VoiceAnnunciationUtility.FilePath != "" && VoiceAnnunciationUtility.FilePath != null)
                {
                    return true;
                }
                return false;
            }
        }
        private string _selectedTalkGroupName;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedTalkGroupName
        {
            get
            {
                return _selectedTalkGroupName;
            }
            // Looks the talk group up by Name in the parent set's group list. The loop does not
            // stop at a match, so with duplicate names the last one is stored, and
            // SelectedTalkGroupData is notified once per entry scanned. The name is stored even
            // when no group matches.
            set
            {
                P25GroupSetModel p25GroupSetModel = (_currentP25ConvChannelModel.ParentModel as P25ConvSetModel).P25GroupSet;
                if (!String.IsNullOrEmpty(value) && p25GroupSetModel != null)
                {
                    foreach (ChildDataElementModel child in p25GroupSetModel.ListOfChannelOrGroup)
                    {
                        if (child.Name == value)
                        {
                            SelectedTalkGroupData = child as P25GroupModel;
                        }
                        NotifyOfPropertyChange("SelectedTalkGroupData");
                    }
                }
                _selectedTalkGroupName = value;
                NotifyOfPropertyChange("SelectedTalkGroupName");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnableVAToolTip
        {
            get
            {
                return Translate.Translate("EnableVAToolTip").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXGToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("XG_15P") + ", " +
                    Translate.Translate("XG_25P") + ", \n" +
                    Translate.Translate("XG_75P") + ", " +
                    Translate.Translate("XG_75PE") + ", \n" +
                    Translate.Translate("XG_25M") + ", " +
                    Translate.Translate("XG_75M") + "\n";
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowGStarToolTip
        {
            get
            {
                return Translate.Translate("EnblGSTAR").ToString();
            }
        }
        /// <summary>
        /// Radio type text that SetDefaultErrorFields puts in the error panel on a global page.
        /// </summary>
        public string RadioTypeForP25CGS
        {
            get
            {
                return _radioTypeForP25CGS;
            }
            set
            {
                _radioTypeForP25CGS = value;
                this.RaisePropertyChanged("RadioTypeForP25CGS");
            }
        }

        /// <summary>
        /// Choices from CommonFunctionalities.GetIntelligentLighting; read-only here.
        /// </summary>
        private List<string> _intelligentLightings;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> IntelligentLightings
        {
            get
            {
                return _intelligentLightings;
            }
        }
        [DefaultValue("White")]
        public string SelectedIntelligentLighting
        {
            get
            {
                return _currentP25ConvChannelModel.SelectedIntelligentLighting;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.SelectedIntelligentLighting, value))
                {
                    _currentP25ConvChannelModel.SelectedIntelligentLighting = value;
                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("SelectedIntelligentLighting");
                    }
                    else
                    {
                        this.NotifyOfPropertyChange(() => this.SelectedIntelligentLighting);
                    }
                }
            }
        }
        /// <summary>
        /// True for XL types; the setter only notifies so the view reads the getter again.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDaytonaType
        {
            get
            {
                if (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                NotifyOfPropertyChange("IsDaytonaType");
            }
        }
        /// <summary>
        /// True on the global page or for the nine listed radio IDs; false when the personality or
        /// its synopsis is missing.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGStarSupported
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null)
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_15P_UHF) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.ID_XG25M_Radio) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_25P) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_15P_VHF) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_75PE) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_75P) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_75PX) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_25G) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.ID_XG75M_Radio))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// The reverse test: false for the same nine radio IDs that IsGStarSupported accepts, true
        /// otherwise, including when no personality is loaded.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRadioSupported
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null)
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_75PE) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.ID_XG25M_Radio) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_15P_VHF) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_25P) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.ID_XG75M_Radio) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_75PX) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_25G) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_75P) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XG_15P_UHF))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// On a radio page false unless the radio ID is one of the numeric IDs listed or an XL
        /// type.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsLongNameEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                else if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 126 &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 146
                && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 146
                && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 199
                && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 265 &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 153 &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 151 &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 272 &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 273 &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 131 &&
                !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// True on the global page, and on a radio page unless the radio ID is one of the ten
        /// listed.
        /// </summary>
        public bool IsChannelLongNameEnable
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_UHF) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG25M_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_15P_VHF) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25P) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75P) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PE) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG75M_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_75PX) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_25G) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100M_CH721_Radio))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Tooltip text only when the radio is not an XL portable, for which
        /// UnSupportedRadioTypeMandown is true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowMandownToolTip
        {
            get
            {
                if (!UnSupportedRadioTypeMandown)
                {
                    return bRule.XLPortableRadioTooltip();
                }
                return "";
            }
        }
        private bool _enableMandown;
        public bool EnableMandown
        {
            get
            {
                return _currentP25ConvChannelModel.EnableMandown;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.EnableMandown, value))
                {
                    _currentP25ConvChannelModel.EnableMandown = value;
                    RaisePropertyChanged("EnableMandown");
                }

            }
        }
        /// <summary>
        /// True on the global page and for XL types, false for other radios; TxBusy and several
        /// tooltip getters use it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool UnSupportedRadioType
        {
            get 
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }

                else if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return true;
                }
                return false; 
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool UnSupportedRadioTypeMandown
        {
            get 
            {
                if (CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return true;
                }
                return false; 
            }
        }

        private bool _isDESSupported;
        /// <summary>
        /// True on the global page, for XL types and for the two listed radio IDs; false when no
        /// personality is loaded.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDESSupported
        {
            get
            {
                if (this.IsPageGlobal)
                {
                    return true;
                }
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null)
                {
                    if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.ID_XG100M_CH100_Radio) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.ID_XG100M_CH721_Radio))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ToolTipDesDisable
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                       Translate.Translate("ID_XL_Radio") + ", \n" +
                       Translate.Translate("ID_XG100M_CH100") + ", \n" +
                       Translate.Translate("ID_XG100M_CH721");
            }
        }
        /// <summary>
        /// True only when the options list holds a mandown entry whose Global flag is set; that
        /// entry must be a MandownOptionsModel, since the as-cast result is read without a null
        /// test.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMandownOptEnable
        {
            get
            {
                if (this.CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.MandownOpts))
                {
                    MandownOptionsModel m_optionModel = this.CurrentPersonalityModel.OptionsList[ViewModelEnum.MandownOpts] as MandownOptionsModel;
                    if (m_optionModel.Global)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The talkaround, Tx-busy-override and linear simulcast tooltips appear only when
        /// UnSupportedRadioType is false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowTalkaroundToolTip
        {
            get
            {
                if (!UnSupportedRadioType)
                {
                    return bRule.DaytonaTooltip();
                }
                return "";
            }
        }
        private bool _allowTalkaround;
        [DefaultValue(true)]
        public bool AllowTalkaround
        {
            get
            {
                return _currentP25ConvChannelModel.AllowTalkaround;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.AllowTalkaround, value))
                {
                    _currentP25ConvChannelModel.AllowTalkaround = value;
                    RaisePropertyChanged("AllowTalkaround");
                }

            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowTxBusyOverrideToolTip
        {
            get
            {
                if (!UnSupportedRadioType)
                {
                    return bRule.DaytonaTooltip();
                }
                return "";
            }
        }
        private bool _txBusyOverride;
        [DefaultValue(false)]
        public bool TxBusyOverride
        {
            get
            {
                return _currentP25ConvChannelModel.TxBusyOverride;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.TxBusyOverride, value))
                {
                    _currentP25ConvChannelModel.TxBusyOverride = value;
                    RaisePropertyChanged("TxBusyOverride");
                }
            }
        }
        /// <summary>
        /// True when the distributor's current synopsis view model exists and is on the global set
        /// page; most radio checks in this class return early on it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            get
            {
                if ((PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowLongNameToolTip
        {
            get
            {
                if (!IsLongNameEnable)
                {
                    return bRule.UnityTooltip();
                }
                return "";
            }
        }

        /// <summary>
        /// Untyped holder for the set view model; SetDefaultErrorFields casts it to
        /// BaseSetsViewModel.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public object BaseSet
        {
            get
            {
                return this._baseSetsViewmodel;
            }
            set
            {
                this._baseSetsViewmodel = value;
            }
        }
        private object _baseSetsViewmodel = null;

        #endregion
        #region InitDefaults
        /// <summary>
        /// Sets defaults and builds the two fixed lists whose order the rest of the class relies
        /// on. The entries are created before the GStar and DES-CFB enables are worked out, because
        /// those steps index them; the DES-CFB test reads BwNarrow and VmAnalog, which read the
        /// model, so the model must already be stored. The caches end with P25 and C4FM set while
        /// _selectedVoiceMode starts as "Analog"; the getters replace all of these from the model
        /// when read.
        /// </summary>
        private void InitDefaultValues()
        {
            _rxNacHex = "";
            _rxNac = "";
            _rxNacHexBase = "";
            _txNacHex = "";
            _txNac = "";
            _txNacHexBase = "";
            _longName = "";
            _key = "1";
            _cCT = true;
            _alertTone = true;
            _backLight = true;
            _dontDelete = true;
            this.focusFlag = false;
            _radioTypeForP25CGS = "";
            _allowTalkaround = true;
            _txBusyOverride = false;
            // Entries 0, 1 and 2 must stay Wide, Narrow and C4FM to match the model codes.
            _bandWidth = new ObservableCollection<BandWidth>();

            BandWidth wideBandWidth = new BandWidth();
            wideBandWidth.Name = "Wide";
            wideBandWidth.IsEnable = true;
            _bandWidth.Add(wideBandWidth);

            BandWidth narrowBandWidth = new BandWidth();
            narrowBandWidth.Name = "Narrow";
            narrowBandWidth.IsEnable = true;
            _bandWidth.Add(narrowBandWidth);

            BandWidth c4FMBandWidth = new BandWidth();
            c4FMBandWidth.Name = "C4FM";
            c4FMBandWidth.IsEnable = true;
            _bandWidth.Add(c4FMBandWidth);

            // Entry order 0 None, 1 GStar, 2 MDC, 3 Enhanced ID, 4 DES-CFB; GStar and DES-CFB
            // start disabled and are enabled below by radio support.
            _p25ConventionalSignalling = new ObservableCollection<P25ConventionalSignalling>();
            P25ConventionalSignalling onesP25ConvSignalling = new P25ConventionalSignalling();
            onesP25ConvSignalling.Name = "None";
            onesP25ConvSignalling.IsEnable = true;
            _p25ConventionalSignalling.Add(onesP25ConvSignalling);

            P25ConventionalSignalling gStarP25ConvSignalling = new P25ConventionalSignalling();
            gStarP25ConvSignalling.Name = "GStar";
            gStarP25ConvSignalling.IsEnable = false;
            _p25ConventionalSignalling.Add(gStarP25ConvSignalling);

            P25ConventionalSignalling mdcP25ConvSignalling = new P25ConventionalSignalling();
            mdcP25ConvSignalling.Name = "MDC";
            mdcP25ConvSignalling.IsEnable = true;
            _p25ConventionalSignalling.Add(mdcP25ConvSignalling);

            P25ConventionalSignalling enhancedIdP25ConvSignalling = new P25ConventionalSignalling();
            enhancedIdP25ConvSignalling.Name = "Enhanced ID";
            enhancedIdP25ConvSignalling.IsEnable = true;
            _p25ConventionalSignalling.Add(enhancedIdP25ConvSignalling);

            P25ConventionalSignalling desCfbP25ConvSignalling = new P25ConventionalSignalling();
            desCfbP25ConvSignalling.Name = "DES-CFB";
            desCfbP25ConvSignalling.IsEnable = false;
            _p25ConventionalSignalling.Add(desCfbP25ConvSignalling);

            _voiceMode = new List<string>();
            _voiceMode.Add("Analog");
            _voiceMode.Add("P25");
            _selectedVoiceMode = _voiceMode[0];//by default Analog

            if (IsGStarSupported)
            {
                _p25ConventionalSignalling[1].IsEnable = true;
            }
            else
            {
                _p25ConventionalSignalling[1].IsEnable = false;
            }

            // DES-CFB is offered only on a supporting radio for an analog channel that is not
            // Narrow.
            if (IsDESSupported && !BwNarrow && VmAnalog)
            {
                _p25ConventionalSignalling[4].IsEnable = true;
            }
            else
            {
                _p25ConventionalSignalling[4].IsEnable = false;
            }

            _intelligentLightings = new List<string>();
            _intelligentLightings = CommonFunctionalities.GetIntelligentLighting();
            _enableMandown = false;
            _vmP25 = true;//by default enable the P25 mode to enable the required default elements
            _bwC4FM = true;
        }
        #endregion

        /// <summary>
        /// After the base entries, it lists TxNacHexBase under TxNacHex and RxNacHexBase under
        /// RxNacHex in _dataErrors, linking each stored hex value to its display property.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            base.UpdateDataErrorDictionary();
            _dataErrors["TxNacHex"] = new List<string>();
            _dataErrors["TxNacHex"].Add("TxNacHexBase");
            _dataErrors["RxNacHex"] = new List<string>();
            _dataErrors["RxNacHex"].Add("RxNacHexBase");
        }

        #region IEventAggregator

        /// <summary>
        /// Bridges the base's IsErrorCountChanged event to CheckInComplete.
        /// </summary>
        private void ErrCountChanged(object sender, EventArgs e)
        {
            CheckInComplete();
        }

        /// <summary>
        /// Needs _eventAggregator set. Each call adds one more error-count handler, so every call
        /// should be paired with UnSubscribeEvents.
        /// </summary>
        public void SubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "SubscribeEvents()");
            IsErrorCountChanged += new EventHandler(this.ErrCountChanged);
            _eventAggregator.Subscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "SubscribeEvents()");
        }

        /// <summary>
        /// A new delegate for the same method and target compares equal, so -= removes the handler
        /// added by SubscribeEvents.
        /// </summary>
        public void UnSubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "UnSubscribeEvents()");
            IsErrorCountChanged -= new EventHandler(this.ErrCountChanged);
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "UnSubscribeEvents()");
        }
        #endregion


        #region Dispose Function
        /// <summary>
        /// With disposing true it publishes the delete event and unsubscribes, and the finally
        /// block still disposes the base if that throws; otherwise only the base runs. The
        /// constructors' failure paths call base.Dispose directly and never reach this override.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {

                    Dispose();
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



        /// <summary>
        /// Publishes ChannelDeleteEventAggregator with this view model, then leaves the aggregator
        /// and the error-count event; _eventAggregator must be set.
        /// </summary>
        private void Dispose()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "~P25ConvChannelViewModel()");
            _eventAggregator.Publish(new ChannelDeleteEventAggregator(this));
            UnSubscribeEvents();
            Logger.TraceExitMethod(Logger.ScreenType.PERSONALITY, "P25ConvChannelViewModel", "~P25ConvChannelViewModel()");
        }
        #endregion
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();

        }

        private string _radioTypeForP25CGS;
        private string _selectedIntelligentLighting;

        [CompareProperty("Linear Simulcast", 44, false, "", "", false)]
        [DefaultValue(false)]
        public bool LinearSimulcast
        {
            get
            {
                return _currentP25ConvChannelModel.LinearSimulcast;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.LinearSimulcast, value))
                {
                    _currentP25ConvChannelModel.LinearSimulcast = value;
                    RaisePropertyChanged("LinearSimulcast");
                }
            }
        }

        /// <summary>
        /// Empty on the global page and for XL types, the bRule text otherwise.
        /// </summary>
        public string ShowLinearSimulcastToolTip
        {
            get
            {
                string linearSimulcastToolTipMessage = string.Empty;

                if (!UnSupportedRadioType)
                {
                    linearSimulcastToolTipMessage = bRule.DaytonaTooltip();
                }
                return linearSimulcastToolTipMessage;
            }
        }
        #region HazardModeEnable
        public bool EnableHazardMode
        {
            get
            {
                return _currentP25ConvChannelModel.HazardMode;
            }
            set
            {
                if (ParentObject == null || (ParentObject as P25ConvSetViewModel).
                    IsGlobalSetModified(_currentP25ConvChannelModel.HazardMode, value))
                {
                    _currentP25ConvChannelModel.HazardMode = value;
                    RaisePropertyChanged("EnableHazardMode");
                }
            }
        }
        /// <summary>
        /// True on the global page; elsewhere it needs the hazard mode options model with
        /// HazardModeEnable set.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsHazardModeOptEnable
        {
            get
            {
                HazardModeOptionsModel hazardOptsModel = CurrentPersonalityModel.GetOption<HazardModeOptionsModel>(ViewModelEnum.HazardModeOpts);
                if ((hazardOptsModel == null || !hazardOptsModel.HazardModeEnable) && !this.IsPageGlobal)
                {
                    return false;
                }
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowHazardModeToolTip
        {
            get
            {
                return bRule.XLPortableRadioTooltip();
            }
        }

        #endregion HazardModeEnable

        #region Extended Options enabling

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLPortable
        {
            get
            {
                return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Single model flag behind RxVoiceModeMixed, RxVoiceModeP25 and SelectedRxVoiceMode.
        /// </summary>
        public bool ExcludeAnalogRcv
        {
            get
            {
                return this._currentP25ConvChannelModel.ExcludeAnalogRcv;
            }
            set
            {
                if (this.ParentObject == null || (this.ParentObject as P25ConvSetViewModel).IsGlobalSetModified(this._currentP25ConvChannelModel.ExcludeAnalogRcv, value))
                {
                    this._currentP25ConvChannelModel.ExcludeAnalogRcv = value;
                    RaisePropertyChanged("ExcludeAnalogRcv");
                }
            }
        }

        /// <summary>
        /// Mixed is the inverse of ExcludeAnalogRcv for P25 channels and always false for analog
        /// ones. The setter does nothing for analog; for P25, turning Mixed on stores false in the
        /// exclude flag and off stores true.
        /// </summary>
        public bool RxVoiceModeMixed
        {
            get
            {
                if (this.VmAnalog) //non-p25 frequency , Mixed mode is not applicable so return false
                {
                    return false;
                }
                else
                {
                    return (!this._currentP25ConvChannelModel.ExcludeAnalogRcv) ? true : false;
                }
            }
            set
            {
                if (!this.VmAnalog)//p25 frequency
                {
                    if (ParentObject == null || (ParentObject as P25ConvSetViewModel).IsGlobalSetModified(this._currentP25ConvChannelModel.ExcludeAnalogRcv, !value))
                    {
                        // The parent compares the stored exclude flag with the inverse of Mixed,
                        // which is what is stored.
                        this._currentP25ConvChannelModel.ExcludeAnalogRcv = (!value) ? true : false;
                        RaisePropertyChanged("RxVoiceModeMixed");
                        NotifyOfPropertyChange("RxVoiceModeP25");
                    }
                }
            }
        }

        /// <summary>
        /// Reads ExcludeAnalogRcv directly for P25 channels and returns false for analog ones; the
        /// setter ignores analog channels.
        /// </summary>
        public bool RxVoiceModeP25
        {
            get
            {
                if (this.VmAnalog) //non-p25 frequency , P25 only mode is not applicable so return false
                {
                    return false;
                }
                else
                {
                    return this._currentP25ConvChannelModel.ExcludeAnalogRcv;
                }
            }
            set
            {
                if (!this.VmAnalog) //p25 frequency
                {
                    if (ParentObject == null || (ParentObject as P25ConvSetViewModel).IsGlobalSetModified(this._currentP25ConvChannelModel.ExcludeAnalogRcv, value))
                    {
                        this._currentP25ConvChannelModel.ExcludeAnalogRcv = value;
                        RaisePropertyChanged("RxVoiceModeP25");
                        NotifyOfPropertyChange("RxVoiceModeMixed");
                    }
                }
            }
        }

        /// <summary>
        /// Built on each read: one translated "Analog" entry for analog channels, translated
        /// "P25Only" and "P25Mixed" entries for P25.
        /// </summary>
        public ObservableCollection<string> RxVoiceModeList
        {
            get
            {
                ObservableCollection<string> listRxVoice = new ObservableCollection<string>();
                if (this.VmAnalog) //non-p25 frequency , Only analog mode is valid
                {
                    listRxVoice.Add(Translate.Translate("Analog").ToString());
                }
                else
                {
                    listRxVoice.Add(Translate.Translate("P25Only").ToString());
                    listRxVoice.Add(Translate.Translate("P25Mixed").ToString());
                }
                return listRxVoice;
            }
        }

        /// <summary>
        /// Compares the chosen text with the translated strings, so it must be given the exact text
        /// RxVoiceModeList produced; anything else leaves the model unchanged. Unlike the two flags
        /// above, this setter has no parent gate and no analog check.
        /// </summary>
        public string SelectedRxVoiceMode
        {
            get
            {
                if (this.VmAnalog) //non-p25 frequency , Only analog mode is valid
                {
                    return Translate.Translate("Analog").ToString();
                }
                else
                {
                    if (this.ExcludeAnalogRcv)
                    {
                        return Translate.Translate("P25Only").ToString();
                    }
                    else
                    {
                        return Translate.Translate("P25Mixed").ToString();
                    }
                }
            }
            set
            {
                if (value == Translate.Translate("P25Only").ToString())
                {
                    this._currentP25ConvChannelModel.ExcludeAnalogRcv = true;
                }
                else if (value == Translate.Translate("P25Mixed").ToString())
                {
                    this._currentP25ConvChannelModel.ExcludeAnalogRcv = false;
                }
                RaisePropertyChanged("SelectedRxVoiceMode");
                NotifyOfPropertyChange("RxVoiceModeP25");
                NotifyOfPropertyChange("RxVoiceModeMixed");
            }
        }
        #endregion
        /// <summary>
        /// Read-only access to the model; the bandwidth enable getters and the NAC display getters
        /// read through it.
        /// </summary>
        public P25ConvChannelModel CurrentP25ConvChannelModel
        {
            get
            {
                return this._currentP25ConvChannelModel;
            }
        }
    }

    #endregion
}
