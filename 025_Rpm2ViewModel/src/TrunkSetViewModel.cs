/*
 * Presents one trunked frequency set for editing: it wraps a TrunkSetModel, mirrors the model's
 * channel list as TrunkChannelViewModel wrappers in an observable collection, and exposes
 * set-level values (band split, Tx/Rx frequency range, CC limit, baud rate, bandwidth). Those
 * property setters write each value to the model and also into an unmanaged CTrunkSet struct that
 * is allocated on first use. The channel commands (add, remove, duplicate, move up/down) are first
 * gated by IsGlobalSetModified. They change the model list and the view list together, then
 * renumber Order through ResetOrder and refresh the button enable flags. Error state is tracked in
 * _inComplete, and the set publishes itself on the event aggregator only when that state flips.
 * Import reuses the duplicate path: CompleteImport selects every channel of an imported set,
 * copies them in and disposes the source.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public unsafe partial class TrunkSetViewModel : BaseSetViewModel, IHandle<TrunkChannelViewModel>, IHandle<NameHolder>, ImportExport
    {
        #region Fields & Properties
        /// <summary>
        /// The public fields in this block are all excluded from YAML output. The copy constructor
        /// shares several of them (radio collections, added radios) by reference with the source
        /// set rather than cloning them.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public PropVsRadioCollection _propertyVsRadioColl;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<RadioBandSplitDefinitionViewModel> _addedRadioBandSplitCollection;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public AddedRadioCollectionType mode;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int activeRadioId;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _dontDelete;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public AddedRadioCollectionType _radioCollectionMode;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> _addedRadios;
        /// <summary>
        /// txLowDbl and txHighDbl are filled only by the SetModel constructor, from the synopsis'
        /// effective band split cast to int, so a fraction is dropped (806.9 becomes 806). When no
        /// effective band split exists they stay 0.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txLowDbl;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txHighDbl;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txMinFreq;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txMaxFreq;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int rxMinFreq;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int rxMaxFreq;
        /// <summary>
        /// Null until the TrunkSet getter first runs; from then on it points at unmanaged memory
        /// holding one CTrunkSet, which the frequency, CC limit, baud rate and bandwidth setters
        /// write into.
        /// </summary>
        private CTrunkSet* _pTrunkSet = null;
        /// <summary>
        /// These strings keep the last raw text passed to each setter or copied from a source set;
        /// the matching getters read the model or the synopsis instead, so these values are not
        /// what the view displays.
        /// </summary>
        private string _txMinFreq;
        private string _txMaxFreq;
        private string _rxMinFreq;
        private string _rxMaxFreq;
        /// <summary>
        /// Written by the ItemsCount setter and directly by the add, remove and duplicate paths,
        /// but the ItemsCount getter reads the model's channel count, so this field never reaches
        /// the view.
        /// </summary>
        private string _itemsCount;
        /// <summary>
        /// Last error state published on the aggregator; CheckInComplete and
        /// RaiseErrorsChangedChild compare the live error count against it and publish only on a
        /// change. The InComplete getter also overwrites it, so reading InComplete after errors
        /// change but before CheckInComplete makes that check see no change and skip the publish.
        /// </summary>
        private bool _inComplete;
        private string activeRadioType;
        private string _power;
        private string _siteId;
        private string _ccLimit;
        private string _selectedBaudRate;
        private string _bandWidth;
        private string _bandSplit;
        private string _selectedEdacsBandWidth;
        /// <summary>
        /// Created empty by the parameterless constructor; the copy constructor takes the source's
        /// instance by reference.
        /// </summary>
        PropVsRadioCollection _propVsRadioCollection;

        /// <summary>
        /// Backing values for the EnableXxxButton properties; ValidateChannelOptionButtons and the
        /// SetModel constructor are the code here that sets them.
        /// </summary>
        private bool _isEnableMoveUpBtn;
        private bool _isEnableMoveDownBtn;
        private bool _isEnableCreateNewBtn;
        private bool _isEnableDuplicateBtn;
        private bool _isEnableDeleteBtn;
        bool propertyChangedProcessing;
        private bool _toolBarEnabled = false;
        private ObservableCollection<Object> _TrunkChannels;
        /// <summary>
        /// Multi-selection used by RemoveChannels and DuplicateChannels. It is null after the
        /// parameterless constructor, empty after the SetModel constructor, and may be another
        /// set's channel collection during import.
        /// </summary>
        private ObservableCollection<Object> _selectedTrunkChannels = null;
        /// <summary>
        /// Single selection that OnRemove, OnDuplicate and the move commands act on, and from which
        /// the button states are computed.
        /// </summary>
        private TrunkChannelViewModel _selectedChannel = null;
        private ICommand _addCommand;
        private ICommand _removeCommand;
        private ICommand _duplicateCommand;
        private ICommand _moveUpCommand;
        private ICommand _moveDownCommand;
        private bool _isEditable;
        /// <summary>
        /// When positive, removing or bulk-duplicating a channel also removes or adds its Tx and Rx
        /// frequencies in the personality-wide unique frequency collection. The copy constructor
        /// starts it at 0.
        /// </summary>
        private int _noOfSystemRef;
        /// <summary>
        /// Model behind every property of this view model; a copy made with the copy constructor
        /// refers to the same instance.
        /// </summary>
        private TrunkSetModel _currentTrunkSetModel;
        #endregion

        #region Public Methods

        // start TrunkSetViewModel

        public TrunkSetViewModel() : base()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "TrunkSetViewModel(IRPMEventAggregator^ eventAggregator,CPersonality* cPersonality, PropVsRadioCollection^ propertyVsRadioColl,PersonalitySynopsisViewModel^ perSynap): BaseSetViewModel()");
            try
            {
                // Creates a fresh TRUNK set through AddSet on the current personality and makes it
                // both the current set model and the current element, so base-class code that
                // works on CurrentSetModel or CurrentElement acts on this set.
                _currentTrunkSetModel = (TrunkSetModel)CurrentPersonalityModel.AddSet<TrunkSetModel>("TRUNK", false);
                CurrentSetModel = _currentTrunkSetModel;
                // Only the model's own link to the personality is cleared; code in this class
                // reaches the personality through the inherited CurrentPersonalityModel property,
                // not through the model.
                _currentTrunkSetModel.CurrentPersonalityModel = null;
                CurrentElement = _currentTrunkSetModel;
                // Starts with an empty channel list; nothing here subscribes to the aggregator or
                // to CollectionChanged, unlike the copy constructor.
                _TrunkChannels = new ObservableCollection<object>();
                _propVsRadioCollection = new PropVsRadioCollection();

                Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "TrunkSetViewModel(IRPMEventAggregator^ eventAggregator,CPersonality* cPersonality, PropVsRadioCollection^ propertyVsRadioColl,PersonalitySynopsisViewModel^ perSynap): BaseSetViewModel()");
            }
            catch
            {
                // On any failure the partly built object's base part is disposed, and the
                // exception is rethrown with throw so its original stack trace is kept.
                base.Dispose(true);
                throw;
            }

        }
        // End of TrunkSetViewModel


        // Start of TrunkSetViewModel
        public TrunkSetViewModel(TrunkSetViewModel copyset, string name)
            : base(copyset, name)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "TrunkSetViewModel(const TrunkSetViewModel^ copyset,String^ name): BaseSetViewModel(copyset,name)");
            try
            {
                // Points the inherited name holder at this new copy before the channels are
                // wrapped below, so every copied channel receives a holder that refers to this
                // set.
                _nameHolder.@object = this;
                // The copy shares the source's TrunkSetModel rather than cloning it, so edits made
                // through either view model land in the same model.
                _currentTrunkSetModel = copyset._currentTrunkSetModel;

                _noOfSystemRef = 0;
                // Resets the error panel fields to describe this set. It reads
                // PersonalityDistributor._currentPersViewModel.baseSetViewModel, so a current
                // personality view model must exist when a copy is made.
                SetDefaultErrorFields();
                // The aggregator must be assigned here, before any CheckInComplete publish and
                // before Subscribe further down.
                this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;

                // Routes base error-count changes to CheckInComplete, which republishes this set
                // when its error state flips.
                IsErrorCountChanged += ErrCountChanged;
                // The radio collections, band split and frequency strings are taken from the
                // source by reference; the lists are shared, not copied.
                _propertyVsRadioColl = copyset._propertyVsRadioColl;
                _propVsRadioCollection = copyset._propVsRadioCollection;
                _addedRadioBandSplitCollection = copyset._addedRadioBandSplitCollection;
                _addedRadios = copyset._addedRadios;
                DerivedSetName = "Trunked Frequency";
                _bandSplit = copyset._bandSplit;
                this._txMinFreq = copyset._txMinFreq;
                this._txMaxFreq = copyset._txMaxFreq;

                this._rxMinFreq = copyset._rxMinFreq;
                this._rxMaxFreq = copyset._rxMaxFreq;

                this._ccLimit = copyset._ccLimit;

                this._bandWidth = copyset._bandWidth;
                this._selectedBaudRate = copyset._selectedBaudRate;
                this._isEditable = copyset._isEditable;

                _TrunkChannels = new ObservableCollection<object>();

                //Updating the loop with the changed set
                foreach (TrunkChannelViewModel x in copyset._TrunkChannels)
                {
                    TrunkChannelViewModel channelView = new TrunkChannelViewModel(x, this._nameHolder);
                    _TrunkChannels.Add(channelView);
                }

                // Errors recorded under the source's guid are copied to this set, and the error
                // panel entries are then renamed to this set's name.
                CopyErrorFromParent(copyset._guid, this);
                UpdateNameInErrorPanel(Name);

                // Hooked only after the loop, so filling the list above raises no ItemsCount
                // updates; ItemsCount is then set once by hand.
                TrunkChannels.CollectionChanged += Channels_Changed;
                ItemsCount = Convert.ToString(_TrunkChannels.Count);
                // Copies the source's selection into a new collection. If the source selection is
                // null, as after the parameterless constructor, the ObservableCollection
                // constructor throws ArgumentNullException and the catch disposes and rethrows.
                SelectedTrunkChannels = new ObservableCollection<object>(copyset._selectedTrunkChannels);

                // Subscribing lets the two Handle methods receive TrunkChannelViewModel and
                // NameHolder messages; ReleaseResources undoes it.
                _eventAggregator.Subscribe(this);

                IsSetDuplicate = false;

                Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "TrunkSetViewModel(const TrunkSetViewModel^ copyset,String^ name): BaseSetViewModel(copyset,name)");
            }
            catch
            {
                base.Dispose(true);
                throw;
            }

        }
        // End of TrunkSetViewModel


        // Start of TrunkSetViewModel

        public TrunkSetViewModel(SetModel set)
            : base(set)
        {
            try
            {
                // The set must be a TrunkSetModel: any other SetModel gives null here, the
                // BandSplit read below then throws NullReferenceException, and the catch disposes
                // and rethrows.
                _currentTrunkSetModel = set as TrunkSetModel;
                DerivedSetName = "Trunked Frequency";
                _TrunkChannels = new ObservableCollection<object>();
                _selectedTrunkChannels = new ObservableCollection<object>(); ;
                this.Type = SetType.TRUNK;
                // Bandsplit is a Global set property and only one value can be saved for global bandsplit per personality.
                // Assumption is saving the global bandsplit value in the Trunk set.Now , when we are trying to load the values in the view ,
                // we first look at the Trunk Set object in the model, if it is empty we refer to the global bandsplit values from the synopsis.
                // This is needed when we are adding new trunk sets.So it is sufficient if we load it only once when we are creating the trunkset VM
                // instance.
                if (_currentTrunkSetModel.BandSplit == null || IsGlobalSetPage)
                {
                    // Without an effective band split in the synopsis, txLowDbl and txHighDbl stay
                    // at 0.
                    if (_currentTrunkSetModel.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                    {
                        this.txLowDbl = (int)_currentTrunkSetModel.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                        this.txHighDbl = (int)_currentTrunkSetModel.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;
                    }

                }
                // Lets a first channel be created before anything is selected;
                // ValidateChannelOptionButtons changes this flag only while a channel is selected.
                EnableCreateNewButton = true;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        // End of TrunkSetViewModel

        private void ReleaseResources() // ~TrunkSetViewModel
        {
            // Undoes the copy constructor's CollectionChanged hook and aggregator subscription; it
            // runs from Dispose(true) before the base cleanup.
            Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "~TrunkSetViewModel()");
            TrunkChannels.CollectionChanged -= Channels_Changed;
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "~TrunkSetViewModel()");
        }


        public override bool AddSetData(List<string> pSetData)
        {
            // Appends six cells in a fixed order: name, translated set-type label, BandSplit,
            // CcLimit, BandWidth, BaudRate. A null list adds nothing and returns false. Reading
            // BandSplit may rewrite the model's stored band split as a side effect.
            bool status = false;
            if (pSetData != null)
            {
                pSetData.Add(Name);
                pSetData.Add(Translate.Translate("TrnkFreqSet").ToString());                 
                pSetData.Add(BandSplit);
                pSetData.Add(CcLimit);
                pSetData.Add(BandWidth);
                pSetData.Add(BaudRate);
                status = true;
            }
            return status;
        }       

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pChannelSetData"></param>
        /// <returns></returns>
        public override bool AddChannelSetData(List<string> pChannelSetData)
        {
            // Appends the name and then five empty strings, giving the same six cells as
            // AddSetData; a null list returns false.
            bool status = false;
            if (pChannelSetData != null)
            {
                pChannelSetData.Add(Name);
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                status = true;
            }
            return status;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pChannelHeader"></param>
        /// <returns></returns>
        public override bool AddChannelGridHeader(List<string> pChannelHeader)
        {
            // The four headers match the order of the cells AddChannelData writes: Tx, Rx, NPSPAC
            // flag, channel index.
            bool status = false;
            if (pChannelHeader != null)
            {
                pChannelHeader.Add(Translate.Translate("TranFreqMhz").ToString());
                pChannelHeader.Add(Translate.Translate("RecevFreqMhz").ToString());
                pChannelHeader.Add(Translate.Translate("NPSPAC").ToString());
                pChannelHeader.Add(Translate.Translate("ChannelIndex").ToString());
                status = true;
            }
            return status;

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pChn"></param>
        /// <param name="pChannelData"></param>
        /// <returns></returns>
        public override bool AddChannelData(ViewModelBase pChn, List<string> pChannelData)
        {
            // The cast throws InvalidCastException for a channel of another type; a null pChn
            // passes the cast and the method returns false without adding anything.
            TrunkChannelViewModel chn = (TrunkChannelViewModel)pChn;
            bool status = false;
            if ( chn != null && pChannelData != null)
            {
                pChannelData.Add(chn.TxFreq);
                pChannelData.Add(chn.RxFreq);
                // The flag is written as the literal "TRUE" or "FALSE", not bool.ToString(), which
                // would give "True" or "False".
                if( chn.Npspac == true)
                    pChannelData.Add("TRUE");
                else
                    pChannelData.Add("FALSE");

                // Order is the zero-padded position string, for example "0003" for the third
                // channel.
                pChannelData.Add(Convert.ToString(chn.Order));
                status = true;
            }
            return status;

        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override ObservableCollection<Object> GetChannelsList()
        {

            // Rebuilds the view list from the model: the list is cleared and each model channel is
            // wrapped again. The foreach cast throws if the model list holds anything that is not
            // a TrunkChannelModel. These wrappers get no ParentObject or FrequencyChanged hook,
            // unlike the ones ModelPropertiesChanged builds.
            TrunkChannels.Clear();

            foreach (TrunkChannelModel element in CurrentTrunkSetModel.ListOfChannelOrGroup)
            {

                // Adding the view instances to the list
                TrunkChannels.Add(new TrunkChannelViewModel(element));

            }

            return TrunkChannels;
        }

        public override ObservableCollection<Object> GetSelectedChannelsList()
        {
            // Returns the live selection collection itself, so changes the caller makes to it
            // change this set's selection.
            return SelectedTrunkChannels;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual Object AddData()
        {
            // Counting before and after OnAdd is the only way to learn whether a channel was
            // added, because OnAdd returns nothing. For example, 5 channels before and 6 after
            // returns _TrunkChannels[5]. ItemsCount is set in both cases so the view is notified.
            int countBefore = _TrunkChannels.Count;
            OnAdd();
            int count = _TrunkChannels.Count;
            ItemsCount = count.ToString();
            // This returns the channel just added, or null if OnAdd added nothing because of the
            // gate or the limit.
            return count == countBefore ? null : _TrunkChannels[_TrunkChannels.Count - 1];

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="data"></param>
        public virtual void CompleteImport(Object data)
        {
            try
            {
                // data must be a PersonalityViewModel whose first trunk set is a
                // TrunkSetViewModel. That set's channel collection itself, not a copy, becomes
                // this set's selection, so DuplicateChannels(true) copies every imported channel.
                SelectedTrunkChannels = ((TrunkSetViewModel)((PersonalityViewModel)data).tFSetsGridView.TrunkSets[0]).TrunkChannels;
                // The import goes through the same global-set gate and channel limit as a normal
                // duplicate; if the imported channels would exceed MaxChan, a message box is shown
                // and none are copied.
                DuplicateChannels(true);

                //For getting the latest channel count in the GUI.
                int count = _TrunkChannels.Count;
                ItemsCount = count.ToString();

                // Publish General options channel count on any import of channels.
                _eventAggregator.Publish(PersonalityDistributor._currentPersViewModel.optGeneralOpts);

                // Finally dispose
                TrunkSetViewModel gSet = (TrunkSetViewModel)((PersonalityViewModel)data).tFSetsGridView.TrunkSets[0];
                if(gSet != null)
                {
                    gSet.Dispose();
                }
                // The selection is still the source set's channel collection, so clearing it
                // empties that collection too and leaves this set with an empty selection.
                SelectedTrunkChannels.Clear();
            }
            catch (Exception ex)
            {
                // Any failure is logged with its message and stack and rethrown unchanged.
                Logger.Error(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "CompleteImport()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion

        #region Private Methods


        [YamlSerialize(YamlSerializeMethod.Never)]
        public void RunGlobalSetBussinessRules()
        {
            // Unsubscribing first means messages published while the channels are being
            // reconfigured are not handled by this set; the subscription is restored only after
            // the loop succeeds, so if anything throws, the set stays unsubscribed.
            Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "RunGlobalSetBussinessRules()");
            try
            {
                _eventAggregator.Unsubscribe(this);
                Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "RunGlobalSetBussinessRules()", "_eventAggregator->Unsubscribe(this);");

                Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "RunGlobalSetBussinessRules()", "TrunkChannels->Count", TrunkChannels.Count.ToString());
                int i = 0;
                TrunkChannelViewModel tcvm = null;

                while (i < _TrunkChannels.Count)
                {
                    tcvm = null;
                    tcvm = (TrunkChannelViewModel)_TrunkChannels[i];
                    // Each channel's own events are switched off while its limits are replaced and
                    // switched back on at the end, after its completeness check.
                    tcvm.UnSubscribeEvents();
                    tcvm.RadioTypeForTrunkGS = this.RadioTypeForGS;
                    tcvm.sTxMin = TxMinFreq;
                    tcvm.sTxMax = TxMaxFreq;
                    tcvm.sRxMin = RxMinFreq;
                    tcvm.sRxMax = RxMaxFreq;

                    // The range strings are parsed with the invariant culture and truncated to
                    // int, so "806.00000" becomes 806. A non-numeric range string throws
                    // FormatException, which is logged and rethrown.
                    tcvm.txMin = (int)Convert.ToDouble(TxMinFreq, CultureInfo.InvariantCulture);
                    tcvm.txMax = (int)Convert.ToDouble(TxMaxFreq, CultureInfo.InvariantCulture);
                    tcvm.rxMin = (int)Convert.ToDouble(RxMinFreq, CultureInfo.InvariantCulture);
                    tcvm.rxMax = (int)Convert.ToDouble(RxMaxFreq, CultureInfo.InvariantCulture);

                    // The channel's band-split bounds receive the same two Tx values as txMin and
                    // txMax.
                    tcvm.txLowDbl = (int)Convert.ToDouble(TxMinFreq, CultureInfo.InvariantCulture);
                    tcvm.txHighDbl = (int)Convert.ToDouble(TxMaxFreq, CultureInfo.InvariantCulture);
                    // Assigning each property its own value runs the channel's setters again, so
                    // any logic in them is applied against the limits just set.
                    tcvm.TxFreq = tcvm.TxFreq;
                    tcvm.RxFreq = tcvm.RxFreq;
                    tcvm.Npspac = tcvm.Npspac;
                    tcvm.Order = tcvm.Order;
                    tcvm.CheckInComplete();
                    tcvm.SubscribeEvents();
                    i++;
                }

                // ItemsCount is refreshed once after the loop; its getter reports the model's
                // channel count.
                int count = _TrunkChannels.Count;
                ItemsCount = count.ToString();
                _eventAggregator.Subscribe(this);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "RunGlobalSetBussinessRules()", ex.Message, ex.StackTrace);
                Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "RunGlobalSetBussinessRules()");
                throw;
            }
            Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "RunGlobalSetBussinessRules()");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual void Handle(NameHolder message)
        {
            // The published holder replaces this set's holder only when NameHolder.Equals reports
            // them equal; any other holder on the shared aggregator is ignored.
            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
            }
        }

        public virtual void Handle(TrunkChannelViewModel message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "Handle(TrunkChannelViewModel^ chn)");

            // Only channels that belong to this set trigger a count refresh; channels of other
            // sets published on the shared aggregator are ignored.
            if (_TrunkChannels.Contains(message))
            {
                ItemsCount = Convert.ToString(_TrunkChannels.Count);
            }

            Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "Handle(TrunkChannelViewModel^ chn)");
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "SetDefaultErrorFields()");
            // The set-level error entry gets this set's name, guid and object, and the child
            // fields are blanked so the entry points at the set rather than at a channel.
            _errorPanelFields.Element = "Trunked Frequency";
            _errorPanelFields.Name = this.Name;
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ErrObject = this;

            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            // The radio type is filled only on the global page; elsewhere it is an empty string.
            // This dereferences the current personality view model and its baseSetViewModel
            // without null checks.
            if(PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage == true)
            {
                _errorPanelFields.RadioType = this.RadioTypeForGS;
            }
            else
            {
                _errorPanelFields.RadioType ="";
            }
            Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "SetDefaultErrorFields()");
        }

        /// <summary>
        /// returns if errors exists
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                // True when _errors exists and holds at least one entry; null or empty errors both
                // give false. The result is also stored in _inComplete.
                bool status = _errors != null && (_errors.Count > 0);
                _inComplete = status;
                return status;
            }
        }
       

        public string BandSplit
        {
            get
            {
                // On a set page, when bRule and the whole synopsis chain are non-null, every read
                // recomputes the band split and writes it into the model. The text is the
                // effective band split's TxLowDbl, then " - ", then its RxHighDbl, each formatted
                // by bRule.ConvertToDoubleWithDot with 5. Otherwise the model's stored value is
                // returned unchanged, which may be null.
                if (this.IsGlobalSetPage == false)
                {
                    if (bRule!=null)
                    {
                        if (CurrentPersonalityModel != null)
                        {
                            if (CurrentPersonalityModel.PersonalitySynopsisModel != null)
                            {
                                if (CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null)
                                {
                                    if (CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                                    {
                                        double TxMaxFreqBandSplit = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl;
                                        double TxMinFreqBandSplit = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;

                                        CurrentTrunkSetModel.BandSplit = bRule.ConvertToDoubleWithDot(TxMinFreqBandSplit.ToString(), 5) + " - " + bRule.ConvertToDoubleWithDot(TxMaxFreqBandSplit.ToString(), 5);
                                    }
                                }
                            }
                        }
                    }
                }

                return CurrentTrunkSetModel.BandSplit;
            }

            set
            {
                // During an import on the global page, the value is stored as given, without
                // validation and without a change notification. On a set page the getter above
                // will overwrite whatever is stored whenever the synopsis supplies a band split.
                if (IsGlobalSetPage && ImportViewModel.ImportInitiated)
                {
                    //For import operation we are not going the revalidate the details but setting the value from the source personality
                    CurrentTrunkSetModel.BandSplit = value;
                    _bandSplit = value;
                }
                else
                {
                    // Outside an import the value first passes through
                    // ValidateImportXL200PBandSplit, and whatever it returns is stored and
                    // announced.
                    value = ValidateImportXL200PBandSplit(value);

                    CurrentTrunkSetModel.BandSplit = value;
                    _bandSplit = value;
                    NotifyOfPropertyChange("BandSplit");
                }

            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsBandSplitEnabled
        {
            get
            {
                // Always false, so the band split is never editable through this property.
                return false;
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowBandSplitToolTip
        {
            get
            {
                return Translate.Translate("BanSpltAddRad").ToString();
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsChannelsCountReached
        {
            get
            {
                // Returns true while there is room and false once the count reaches MaxChan. With
                // MaxChan 1024, 1023 channels give true and 1024 give false. A null collection
                // also gives true. ValidateChannelOptionButtons disables create and duplicate when
                // this is false.
                if (TrunkChannels != null)
                {
                    if (TrunkChannels.Count >= MaxChan)
                        return false;
                    else
                        return true;
                }
                return true;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string TxMinFreq
        {
            get
            {
                // On a set page with an effective band split in the synopsis, the synopsis
                // TxLowDbl is returned, converted with the current culture. Otherwise the model's
                // integer string gets ".00000" appended, so "806" reads as "806.00000", and a null
                // model value reads as ".00000".
                if (IsGlobalSetPage == false)
                {
                    if (CurrentPersonalityModel != null)
                    {
                        if (CurrentPersonalityModel.PersonalitySynopsisModel != null)
                        {
                            if (CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null)
                            {
                                if (CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                                {
                                    return Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl);
                                }
                            }
                        }
                    }

                }
                return CurrentTrunkSetModel.TxMinFreq + ".00000";
            }

            set
            {
                // The text is parsed with the current culture and truncated to int for the model,
                // so "806.5" stores "806", while the full double goes into the unmanaged struct.
                // Null parses as 0. Non-numeric text throws FormatException before anything is
                // stored.
                int i = (int)Convert.ToDouble(value);
                CurrentTrunkSetModel.TxMinFreq = i.ToString();
                _txMinFreq = value;
                RaisePropertyChanged("TxMinFreq");
                double TxMinFreqasdouble;
                TxMinFreqasdouble = Convert.ToDouble(_txMinFreq);
                // Touching TrunkSet allocates the unmanaged struct on first use, so this setter
                // never writes through a null pointer.
                TrunkSet->mTxMin = TxMinFreqasdouble;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string TxMaxFreq
        {
            get
            {
                // Works like TxMinFreq, but reads the synopsis TxHighDbl and the model's
                // TxMaxFreq.
                if (IsGlobalSetPage == false)
                {
                    if (CurrentPersonalityModel != null)
                    {
                        if(CurrentPersonalityModel.PersonalitySynopsisModel != null)
                        {
                            if (CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null)
                            {
                                if (CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                                {
                                    return Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl);
                                }
                            }
                        }
                    } 

                }
                return CurrentTrunkSetModel.TxMaxFreq + ".00000";
            }

            set
            {
                // Same steps as the TxMinFreq setter: int text into the model, raw text into
                // _txMaxFreq, and the full double into mTxMax.
                int i = (int)Convert.ToDouble(value);
                CurrentTrunkSetModel.TxMaxFreq = i.ToString();
                _txMaxFreq = value;
                RaisePropertyChanged("TxMaxFreq");
                double TxMaxFreqasdouble;
                TxMaxFreqasdouble = Convert.ToDouble(_txMaxFreq);
                TrunkSet->mTxMax = TxMaxFreqasdouble;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string RxMinFreq
        {
            get
            {
                // Works like TxMinFreq, but reads the synopsis RxLowDbl and the model's RxMinFreq.
                if (IsGlobalSetPage == false)
                {
                    if (CurrentPersonalityModel != null)
                    {
                        if (CurrentPersonalityModel.PersonalitySynopsisModel != null)
                        {
                            if (CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null)
                            {
                                if (CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                                {
                                    return Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl);
                                }
                            }
                        }
                    }

                }
                return CurrentTrunkSetModel.RxMinFreq+ ".00000";
            }

            set
            {
                // Same steps as the TxMinFreq setter, ending in mRxMin.
                int i = (int)Convert.ToDouble(value);
                CurrentTrunkSetModel.RxMinFreq = i.ToString();
                _rxMinFreq = value;
                RaisePropertyChanged("RxMinFreq");
                double RxMinFreqasdouble;
                RxMinFreqasdouble = Convert.ToDouble(_rxMinFreq);
                TrunkSet->mRxMin = RxMinFreqasdouble;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string RxMaxFreq
        {
            get
            {
                // Works like TxMinFreq, but reads the synopsis RxHighDbl and the model's
                // RxMaxFreq.
                if (IsGlobalSetPage == false)
                {
                    if (CurrentPersonalityModel != null)
                    {
                        if (CurrentPersonalityModel.PersonalitySynopsisModel != null)
                        {
                            if (CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null)
                            {
                                if (CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                                {
                                    return Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl);
                                }
                            }
                        }
                    }

                }
                return CurrentTrunkSetModel.RxMaxFreq + ".00000";
            }

            set
            {
                // Same steps as the TxMinFreq setter, ending in mRxMax.
                int i = (int)Convert.ToDouble(value);
                CurrentTrunkSetModel.RxMaxFreq = i.ToString();
                _rxMaxFreq = value;
                RaisePropertyChanged("RxMaxFreq");
                double RxMaxFreqasdouble;
                RxMaxFreqasdouble = Convert.ToDouble(_rxMaxFreq);
                TrunkSet->mRxMax = (RxMaxFreqasdouble);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> CcLimitList
        {
            get
            {
                // A new list is built on every read. The entry order matters, because the CcLimit
                // setter stores the entry's position in the struct: "All Channels" is 0, "First 5"
                // is 1, "First 10" is 2 and "First 15" is 3.
                List<string> ccLimitList = new List<string>();
                ccLimitList.Add("All Channels");
                ccLimitList.Add("First 5");
                ccLimitList.Add("First 10");
                ccLimitList.Add("First 15");
                return ccLimitList;
            }
        }

        [ImportExportAttributes("CC Limits", false, "All Channels")]
        [System.ComponentModel.DefaultValue("All Channels")]
        public string CcLimit
        {
            get
            {
                return CurrentTrunkSetModel.CcLimit;
            }

            set
            {
                // Nothing changes unless the base IsGlobalSetModified check accepts the move from
                // the model's current value to the new one.
                if (IsGlobalSetModified(CurrentTrunkSetModel.CcLimit, value))
                {
                    _ccLimit = value;
                    CurrentTrunkSetModel.CcLimit = value;
                    // Adding property changed, since this property has been added in the dependency 
                    // list. This will check & validate other fiels also (like baud rate and edacs band width. Avoided raising the NotifyOfPropertyChange for SetTrunkSet as
                    // that was perfomring certain unwated validations)
                    if(_validationflag) NotifyOfPropertyChange("CcLimit");
                    else RaisePropertyChanged("CcLimit");
                    // The struct receives the position of the value in CcLimitList. A value not in
                    // the list gives IndexOf -1, which the unchecked cast turns into 65535.
                    ushort numval = (ushort)CcLimitList.IndexOf(_ccLimit);
                    TrunkSet->mCCLimit = numval;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> BaudRateList
        {
            get
            {
                // Order matters here as in CcLimitList: "4800" is stored in the struct as index 0
                // and "9600" as 1.
                List<string> baudRateList = new List<string>();
                baudRateList.Add("4800");
                baudRateList.Add("9600");
                return baudRateList;
            }
        }


        [ImportExportAttributes("Signaling Baud Rate", false, "9600")]
        [System.ComponentModel.DefaultValue("9600")]
        public string BaudRate
        {
            get
            {
                return CurrentTrunkSetModel.BaudRate;
            }

            set
            {
                // Guarded by IsGlobalSetModified like CcLimit; a rejected change leaves the model,
                // the struct and the view untouched.
                if (IsGlobalSetModified(CurrentTrunkSetModel.BaudRate, value))
                {
                    _selectedBaudRate = value;
                    CurrentTrunkSetModel.BaudRate = value;
                    // Adding property changed, since this property has been added in the dependency 
                   // list. This will check & validate other fiels also (like baud rate and edacs band width.
                    if (_validationflag) NotifyOfPropertyChange("BaudRate");
                    else RaisePropertyChanged("BaudRate");
                    // A baud rate not in the list gives -1, which the unchecked byte cast turns
                    // into 255.
                    byte numval = (byte)BaudRateList.IndexOf(_selectedBaudRate);
                    TrunkSet->mBaudRateIndex = numval;
                }
            }

        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> BandWidthList
        {
            get
            {
                // "Wide" is stored in the struct as index 0 and "Narrow" as 1; any other text
                // becomes 255 through the byte cast of -1.
                List<string> bandWidthList = new List<string>();
				bandWidthList.Add("Wide");
                bandWidthList.Add("Narrow");
                return bandWidthList;
            }
        }

        [System.ComponentModel.DefaultValue("Wide")]
        public string BandWidth
        {
            get
            {
                return CurrentTrunkSetModel.BandWidth;
            }

            set
            {
                if (IsGlobalSetModified(CurrentTrunkSetModel.BandWidth, value))
                {
                    _bandWidth = value;
                    CurrentTrunkSetModel.BandWidth = value;
                    // Adding property changed, since this property has been added in the dependency 
                    // list. This will check & validate other fiels also (like baud rate and edacs band width.
                    if (_validationflag) NotifyOfPropertyChange("BandWidth");
                    else RaisePropertyChanged("BandWidth");
                    byte numval = (byte)BandWidthList.IndexOf(_bandWidth);
                    TrunkSet->mBandwidthIndex = numval;
                }
            }

        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int MaxChan
        {
            get
            {
                // The limit comes from the model's MaxChannelOrGroupCount; 1024 is used only when
                // there is no model.
                if (CurrentTrunkSetModel != null)
                    return CurrentTrunkSetModel.MaxChannelOrGroupCount;
                return 1024;
            }
        }

        [CompareProperty("Channel Details", 6, false, "", "Order", true)]
        public  ObservableCollection<Object> TrunkChannels
        {
            get
            {
                // Replacing the collection renumbers every channel's Order from its new position
                // with ResetOrder(false), and does not reorder the model list.
                return _TrunkChannels;
            }

            set
            {
                _TrunkChannels = value;
                ResetOrder(false);
                NotifyOfPropertyChange("TrunkChannels");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public TrunkChannelViewModel SelectedTrunkChannel
        {
            get
            {
                return _selectedChannel;
            }

            set
            {
                // Button states are recomputed before the change is announced, so bindings that
                // react to SelectedTrunkChannel already see the new enable flags.
                _selectedChannel = value;
                ValidateChannelOptionButtons();
                NotifyOfPropertyChange("SelectedTrunkChannel");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> SelectedTrunkChannels
        {
            get
            {
                return _selectedTrunkChannels;
            }

            set
            {
                // The collection is taken by reference, not copied; CompleteImport passes another
                // set's channel list through here.
                _selectedTrunkChannels = value;
                NotifyOfPropertyChange("SelectedTrunkChannels");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ICommand AddCommand
        {
            get
            {
                return this._addCommand;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ICommand RemoveCommand
        {
            get
            {
                return this._removeCommand;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ICommand DuplicateCommand
        {
            get
            {

                return this._duplicateCommand;
            }

        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ICommand MoveUpCommand
        {
            get
            {
                return this._moveUpCommand;
            }

        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ICommand MoveDownCommand
        {
            get
            {
                return this._moveDownCommand;
            }
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="propname"></param>
        public void RaiseErrorsChangedChild(string propname)
        {
            // Publishes this set only when the presence of errors flips. For example, with
            // _inComplete false and 2 errors, it publishes and stores true; a later call with 3
            // errors publishes nothing. InComplete is announced on every call.
            bool isCountChanged = false;
            isCountChanged = (_inComplete != ((_errors != null) && (_errors.Count > 0)));
            if (isCountChanged == true)
            {
                _inComplete = (((_errors != null) && (_errors.Count > 0)));
                _eventAggregator.Publish(this);
            }
            NotifyOfPropertyChange("InComplete");

        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ItemsCount
        {
            get
            {
               // Reports the model's channel count, not _itemsCount, so the setter's value matters
               // only for the change notification it raises.
               return Convert.ToString(_currentTrunkSetModel.ListOfChannelOrGroup.Count);
            }

            set
            {
                _itemsCount = value;
                NotifyOfPropertyChange("ItemsCount");
            }
        }

        public bool ValidatePropEnable(string propName, string radioName , string bandSplit)
        {
            // Returns true for any property, radio and band split.
            return true;
            
        }

        /// <summary>
        /// Whether the set's band split allows choosing the bandwidth / baud rate. Like
        /// ValidatePropEnable, no band split is known to refuse them.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsBandWidthSupportFreqValidation
        {
            get { return true; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsBaudRateSupportFrequValidation
        {
            get { return true; }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsBandWidthListEnabled
        {
            get
            {
                // Because IsBandWidthSupportFreqValidation is constant true, this reduces to
                // IsBandWidthRadiosAvailable.
                if (IsBandWidthRadiosAvailable)
                {
                    if(IsBandWidthSupportFreqValidation)
                    return true;
                    else return false;
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowBandWidthListToolTip
        {
            get
            {
                if (IsBandWidthRadiosAvailable == false)
                {
                    // Built only when the active radio is one of the three that
                    // IsBandWidthRadiosAvailable excludes; the translated names are joined with ",
                    // " and line breaks.
                    return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("XG_15P").ToString()+ ", "
                        + Translate.Translate("XG_25M").ToString() + "\n" + Translate.Translate("XG_25P").ToString()+ ", "
                        + Translate.Translate("XG_75P").ToString() + "\n" + Translate.Translate("XG_75PE").ToString() + ", "
                        + Translate.Translate("XG_75M").ToString() + "\n" + Translate.Translate("ID_XL_Radio").ToString();
                }
                return "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsShowRadioListToolTip
        {
            get
            {
                // Since this is constant true, ShowRadioListToolTip below always yields an empty
                // string.
                return true;

            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowRadioListToolTip
        {
            get
            {
                string txtRadioListTooltip = "";
                if (IsShowRadioListToolTip == false)
                {
                    txtRadioListTooltip = bRule.OmapRadio();
                }
                return txtRadioListTooltip;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsBaudRateListEnabled
        {
            get
            {
                // Because IsBaudRateSupportFrequValidation is constant true, this reduces to
                // IsBaudRateRadiosAvailable.
                if (IsBaudRateRadiosAvailable)
                {
                    if (IsBaudRateSupportFrequValidation)
                        return true;
                    else return false;
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowBaudRateListToolTip
        {
            get
            {
                if (IsBaudRateRadiosAvailable == false)
                {
                    return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("XG_15P").ToString() + ", "
                        + Translate.Translate("XG_25M").ToString() + "\n" + Translate.Translate("XG_25P").ToString() + ", "
                        + Translate.Translate("XG_75P").ToString() + "\n" + Translate.Translate("XG_75PE").ToString() + ", "
                        + Translate.Translate("XG_75M").ToString() + "\n" + Translate.Translate("ID_XL_Radio").ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public CTrunkSet* TrunkSet
        {
            get
            {
                // On first access, enough unmanaged memory for one CTrunkSet is allocated and a
                // default-initialized struct is copied into it, so the setters start from defined
                // field values. Every later access returns the same pointer.
                if (_pTrunkSet == null)
                {
                    _pTrunkSet = (CTrunkSet*)Marshal.AllocHGlobal(sizeof(CTrunkSet));
                    *_pTrunkSet = new CTrunkSet();
                }
                return _pTrunkSet;
            }
        }


       [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEditable
        {
            get
            {
                // The getter ignores _isEditable and asks IsEditableBasedOnAAC for the SETTUNKSET
                // privilege; the setter only stores the value and raises the notification.
                return IsEditableBasedOnAAC(P25NetworkPrivilege.SETTUNKSET);
            }
            set
            {
                _isEditable = value;
                NotifyOfPropertyChange("IsEditable");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowBaudRateBandSplitToolTip
        {
            get
            {
                // IsBaudRateSupportFrequValidation is constant true, so this tooltip and the
                // bandwidth one below are always empty.
                if (IsBaudRateSupportFrequValidation == false)
                {
                    return Translate.Translate("NotSupportBandSplit").ToString() + " ( " + TxMinFreq + "-" + TxMaxFreq + " )";

                }
                return "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowBandWidthBandSplitToolTip
        {
            get
            {
                if (IsBandWidthSupportFreqValidation == false)
                {
                    return Translate.Translate("NotSupportBandSplit").ToString() + " ( " + TxMinFreq + "-" + TxMaxFreq + " )";

                }
                return "";
            }
        }

       
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsBandWidthRadiosAvailable
        {
            get
            {
                // False when the active radio's ID equals any of the three listed Radios values,
                // true for every other radio. The synopsis and ActiveRadioTypeBandSplit are
                // dereferenced without null checks. IsBaudRateRadiosAvailable below applies the
                // same three checks.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_15P))
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG25M_Radio))
                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75PE))
                            return true;
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsBaudRateRadiosAvailable
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_15P))
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG25M_Radio))
                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75PE))
                            return true;
                return false;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public void OnAdd()
        {
            try
            {
                // When the base gate refuses a change, the method returns before logging or adding
                // anything, so AddData then returns null.
                if (IsGlobalSetModified() != true)
                {
                    return;
                }

                Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnAdd()");

                // A model channel is created in the personality first and then wrapped, so the
                // model and the view list grow together.
                if (_TrunkChannels.Count < MaxChan)
                {
                    TrunkChannelViewModel chn = new TrunkChannelViewModel(CurrentPersonalityModel.AddChannel<TrunkChannelModel>(CurrentTrunkSetModel));
                    // Both branches give the count plus one, zero-padded to four digits: 4
                    // existing channels give "0005", and an empty set gives "0001".
                    if (_TrunkChannels.Count > 0)
                    {
                        int order = _TrunkChannels.Count + 1;
                        chn.Order = order.ToString("0000");
                    }
                    else
                    {
                        chn.Order = "0001";
                    }
                    chn.FrequencyChanged += FrequencyChanged;
                    _TrunkChannels.Add(chn);
                    int count = _TrunkChannels.Count;
                    // Only the backing field is written here; the ItemsCount notification comes
                    // from Channels_Changed when that handler is hooked.
                    _itemsCount = count.ToString();
                    RaisePropertyChanged("IsChannelsCountReached");
                    // Selecting the new channel also recomputes the button states through the
                    // SelectedTrunkChannel setter.
                    SelectedTrunkChannel = chn;
                    Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnAdd()", " Channel added.");
                }
                else
                {
                    // At the limit, the base flags for the exceeded message are set instead of
                    // showing a message box, as OnDuplicate does.
                    IsItemsCountExceeded = true;
                    ItemsCountExceededMsg = Translate.Translate("TryToEcdChaLmt").ToString();
                    Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnAdd()", "Trunk count exceed the limit. Message box shown");
                    RaisePropertyChanged("IsChannelsCountReached");
                }

                Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnAdd()");

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnAdd()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool OnCanAdd(Object args)
        {
            // The can-execute checks always allow the command; the real gating happens inside the
            // handlers through IsGlobalSetModified and the limit checks.
            Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnCanAdd(Object^ object)", "return true");
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool OnCanRemove(Object args)
        {
            Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnCanRemove(Object^ object)", "return true");
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="args"></param>
        public void OnRemove(Object args)
        {
            try
            {
                if (IsGlobalSetModified() != true)
                {
                    return;
                }
                Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnRemove(Object^ object)");

                if (SelectedTrunkChannel != null)
                {
                    if (_TrunkChannels.Count > 0)
                    {
                        // The position is captured before removal so that a neighbour can be
                        // selected afterwards.
                        int index = _TrunkChannels.IndexOf(SelectedTrunkChannel);
                        TrunkChannelViewModel item = SelectedTrunkChannel;
                        // The unique-frequency entries are keyed by set name, Order and direction.
                        // For set "TS1" and channel "0003" the Tx key is ",Trunk Set,TS1,0003,Tx
                        // Frequency". The frequencies are parsed with the current culture, and
                        // non-numeric text throws.
                        if (NoOfSystemRef > 0)
                        {
                            PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(item.TxFreq), ",Trunk Set," + Name + "," + item.Order + ",Tx Frequency");
                            PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(item.RxFreq), ",Trunk Set," + Name + "," + item.Order + ",Rx Frequency");
                        }
                        // The model channel is removed first, then its view wrapper, and the
                        // wrapper is disposed last.
                        CurrentPersonalityModel.RemoveChannel<TrunkChannelModel>(CurrentTrunkSetModel, item.CurrentTrunkChannelModel);
                        _TrunkChannels.Remove(item);
                        item.Dispose();
                        int count = _TrunkChannels.Count;
                        _itemsCount = count.ToString();
                        RaisePropertyChanged("IsChannelsCountReached");
                        // With 5 channels, removing index 4 leaves 4, index steps back to 3 and
                        // [3] is selected. Removing index 2 selects the new [2], the former [3].
                        // Removing index 0 fails the index > 0 test and falls through to [0].
                        // Removing the only channel leaves no selection.
                        if (index == _TrunkChannels.Count)
                            --index;
                        if (_TrunkChannels.Count > index && index > 0)
                            SelectedTrunkChannel = _TrunkChannels[index] as TrunkChannelViewModel;
                        else if (_TrunkChannels.Count > 0)
                            SelectedTrunkChannel = _TrunkChannels[0] as TrunkChannelViewModel;
                        else
                            SelectedTrunkChannel = null;
                        // Renumbering closes the gap the removed channel left in the Order values.
                        ResetOrder(false);
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnRemove(Object^ object)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnRemove()", ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public void RemoveChannels()
        {
            TrunkChannelViewModel chn = null;
            IEnumerator<Object> enumerator = null;
            chn = null;
            int index;
            try
            {
                if(CommonFunctionalities.PersTimeLoggingEnable) Logger.Log(RPMLogType.Time, "Trunk channel delete start time : ",DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                if (IsGlobalSetModified() != true)
                {
                    return;
                }
                Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "RemoveChannels()");
                if (SelectedTrunkChannels != null && SelectedTrunkChannels.Count > 0)
                {
                    // Each channel in the multi-selection is removed from the model and then from
                    // the view list, with its unique-frequency entries dropped first when the set
                    // is referenced.
                    ProgressBar.ShowProgressBar("Deleting Selected Channel(s)");
                    enumerator = SelectedTrunkChannels.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        chn = (TrunkChannelViewModel)enumerator.Current;
                        Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "RemoveChannels()", "channel removed");
                        if (NoOfSystemRef > 0)
                        {
                            PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(chn.TxFreq), ",Trunk Set," + Name + "," + chn.Order + ",Tx Frequency");
                            PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(chn.RxFreq), ",Trunk Set," + Name + "," + chn.Order + ",Rx Frequency");
                        }
                        // index is the position of the single SelectedTrunkChannel, not of the
                        // channel being removed. A value of -1 is clamped to 0. After each removal
                        // the channel at that position is selected, or the last channel if the
                        // list has become shorter.
                        index = TrunkChannels.IndexOf(SelectedTrunkChannel);
                        CurrentPersonalityModel.RemoveChannel<TrunkChannelModel>(CurrentTrunkSetModel, chn.CurrentTrunkChannelModel);
                        _TrunkChannels.Remove(chn);
                        chn.Dispose();
                        if (index < 0)
                            index = 0;
                        if (TrunkChannels.Count > 0)
                        {
                            if (TrunkChannels.Count > index)
                                SelectedTrunkChannel = TrunkChannels[index] as TrunkChannelViewModel;
                            else
                                SelectedTrunkChannel = TrunkChannels[TrunkChannels.Count - 1] as TrunkChannelViewModel;
                        }
                    }
                    ProgressBar.StopProgressbar();
                    int count = _TrunkChannels.Count;
                    _itemsCount = count.ToString();
                    RaisePropertyChanged("IsChannelsCountReached");
                    // The count and Order values are refreshed once, after all selected channels
                    // are gone.
                    ResetOrder(false);
                }
                if (CommonFunctionalities.PersTimeLoggingEnable) Logger.Log(RPMLogType.Time, "Trunk channel delete end time : ", DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "RemoveChannels()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "RemoveChannels()", ex.Message, ex.StackTrace);
                throw;
            }


        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool OnCanDuplicate(Object args)
        {
            Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnCanDuplicate(Object^ object)", "return true");
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="args"></param>
        public void OnDuplicate(Object args)
        {
            TrunkChannelViewModel chn = null;

            try
            {
                if (IsGlobalSetModified() != true)
                {
                    return;
                }
                Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnDuplicate(Object^ object)");
                if (SelectedTrunkChannel != null && TrunkChannels.Count > 0)
                {
                    // A single duplicate needs room for one more channel; at MaxChan a message box
                    // reports the limit and nothing is added.
                    if (_TrunkChannels.Count < MaxChan && ((_TrunkChannels.Count) + 1) <= MaxChan)
                    {
                        // The model duplicates the selected channel, passing whether an import is
                        // running, and the copy is appended at the end of the list, not placed
                        // after its source.
                        ChildDataElementModel element = CurrentPersonalityModel.DuplicateChannel<TrunkChannelModel>(CurrentTrunkSetModel, SelectedTrunkChannel.CurrentTrunkChannelModel,ImportViewModel.ImportInitiated);
                        TrunkChannelModel Element = element as TrunkChannelModel;
                        chn = new TrunkChannelViewModel(Element);
                        if (_TrunkChannels.Count > 0)
                        {
                            int order = _TrunkChannels.Count + 1;
                            chn.Order = order.ToString("0000");
                        }
                        else
                        {
                            chn.Order = "0001";
                        }
                        chn.FrequencyChanged += FrequencyChanged;
                        _TrunkChannels.Add(chn);
                        int count = _TrunkChannels.Count;
                        _itemsCount = count.ToString();
                        RaisePropertyChanged("IsChannelsCountReached");
                        SelectedTrunkChannel = chn;

                    }
                    else
                    {
                        RPMMessageBox.Show("Trying to exceed Channel Limit (Maximum = " + MaxChan + " Groups)", "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "DuplicateGroup()", "Exceed the limit");
                        Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnDuplicate(Object^ object)");
                        return;
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnDuplicate(Object^ object)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnDuplicate()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="isImportOperation"></param>
        public void DuplicateChannels([MarshalAs(UnmanagedType.U1)] bool isImportOperation)
        {
            TrunkChannelViewModel chn = null;
            IEnumerator<Object> enumerator = null;
            TrunkChannelViewModel Currentchn = null;
            ChildDataElementModel element = null;
            TrunkChannelModel Element = null;
            chn = null;
            try
            {
                if(CommonFunctionalities.PersTimeLoggingEnable) Logger.Log(RPMLogType.Time, "Trunk channel duplicate start time : ",DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                if (IsGlobalSetModified() != true)
                {
                    return;
                }
                Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "DuplicateChannels()");
                // The whole selection must fit at once. With MaxChan 1024 and 1020 channels, 5
                // selected give 1025 and the method shows the limit message without copying any,
                // while 4 selected are all copied.
                int size = _TrunkChannels.Count;
                if (size < MaxChan)
                {
                    if (SelectedTrunkChannels != null && SelectedTrunkChannels.Count > 0)
                    {
                        if (size < MaxChan && (size + _selectedTrunkChannels.Count) <= MaxChan)
                        {
                            // Only the progress text depends on the import flag; the copying steps
                            // are the same either way.
                            if (isImportOperation == true)
                            {
                                ProgressBar.ShowProgressBar("Importing Conventional Channel(s)");
                            }
                            else
                            {
                                ProgressBar.ShowProgressBar("Duplicating Selected Channel(s)");
                            }
                            enumerator = SelectedTrunkChannels.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                Currentchn = (TrunkChannelViewModel)enumerator.Current;
                                chn = Currentchn;
                                // Each selected channel is duplicated in the model, and its
                                // wrapper gets the next Order, so a set of 3 channels gets copies
                                // numbered "0004", "0005" and so on.
                                element = CurrentPersonalityModel.DuplicateChannel<TrunkChannelModel>(CurrentTrunkSetModel, Currentchn.CurrentTrunkChannelModel,ImportViewModel.ImportInitiated);
                                Element = element as TrunkChannelModel;
                                chn = new TrunkChannelViewModel(Element);
                                if (_TrunkChannels.Count > 0)
                                {
                                    int order = _TrunkChannels.Count + 1;
                                    chn.Order = order.ToString("0000");
                                }
                                else
                                {
                                    chn.Order = "0001";
                                }
                                chn.FrequencyChanged += FrequencyChanged;
                                // The new Tx and Rx frequencies are registered under the copy's
                                // own Order, matching the keys that removal later deletes.
                                if (NoOfSystemRef > 0)
                                {
                                    PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(chn.TxFreq), ",Trunk Set," + Name + "," + chn.Order + ",Tx Frequency");
                                    PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(chn.RxFreq), ",Trunk Set," + Name + "," + chn.Order + ",Rx Frequency");
                                }
                                // The selection is left as it was, unlike OnDuplicate, which
                                // selects the new channel.
                                _TrunkChannels.Add(chn);
                                RaisePropertyChanged("IsChannelsCountReached");
                                Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "DuplicateChannels()", "Trunk channel Duplicated");

                            }
                            ProgressBar.StopProgressbar();
                            // No ResetOrder is needed, because every copy was appended with the
                            // next sequential Order.
                            int count = _TrunkChannels.Count;
                            _itemsCount = count.ToString();
                        }
                        else
                        {
                            RPMMessageBox.Show("Trying to exceed Channel Limit (Maximum = " + MaxChan + " Channels).", "Radio Personality Manager 2", MessageBoxButton.OK);
                            Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "DuplicateChannels()");
                            return;
                        }
                    }

                }
                else
                {
                    RPMMessageBox.Show("Trying to exceed Channel Limit (Maximum = " + MaxChan + " Channels).", "Radio Personality Manager 2", MessageBoxButton.OK);
                    Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "DuplicateChannels()", "Trunk channel exceed the limit");
                }
                if(CommonFunctionalities.PersTimeLoggingEnable) Logger.Log(RPMLogType.Time, "Trunk channel duplicate end time : ",DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture)); 
                Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "DuplicateChannels()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "DuplicateChannels()", ex.Message, ex.StackTrace);
                throw;
            }


        }

        /// <summary>
        /// The non-import overload, which shows the duplicating progress text.
        /// </summary>
        public void DuplicateChannels()
        {
            DuplicateChannels(false);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool OnCanMoveUp(Object args)
        {
            Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnCanMoveUp(Object^ object)", "return true");
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="args"></param>
        public void OnMoveDown(Object args)
        {
            try
            {
                if (IsGlobalSetModified() != true)
                {
                    return;
                }
                Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnMoveDown(Object^ object)");

                if (SelectedTrunkChannel != null)
                {
                    int index = _TrunkChannels.IndexOf(SelectedTrunkChannel);
                    // Moving down needs a following channel. The view list and the model list are
                    // moved by the same step so their positions stay aligned. For example, index 1
                    // of 3 moves to 2, and ResetOrder then renumbers all three by their new
                    // positions.
                    if (index < _TrunkChannels.Count - 1)
                    {


                        int index1 = index + 1;
                        _TrunkChannels.Move(index, index1);
                        CurrentTrunkSetModel.ListOfChannelOrGroup.Move(index, index1);
                        ResetOrder(false);
                        ValidateChannelOptionButtons();
                        Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnMoveDown(Object^ object)", "Channel moved down");

                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnMoveDown(Object^ object)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnMoveDown()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool OnCanMoveDown(Object args)
        {
            Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnCanMoveDown(Object^ object)");
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="args"></param>
        public void OnMoveUp(Object args)
        {
            try
            {
                if (IsGlobalSetModified() != true)
                {
                    return;
                }
                Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnMoveUp(Object^ object)");

                if (SelectedTrunkChannel != null)
                {
                    int index = _TrunkChannels.IndexOf(SelectedTrunkChannel);
                    // Moving up needs index > 0, so the first channel, or a selection not in the
                    // list (-1), leaves everything unchanged.
                    if (index > 0)
                    {
                        int index1 = index - 1;
                        _TrunkChannels.Move(index, index1);
                        CurrentTrunkSetModel.ListOfChannelOrGroup.Move(index, index1);
                        ResetOrder(false);
                        ValidateChannelOptionButtons();
                        Logger.Debug(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnMoveUp(Object^ object)", "channel moved up");

                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnMoveUp(Object^ object)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "OnMoveUp()", ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dragandDropSupport"></param>
        public void ResetOrder([MarshalAs(UnmanagedType.U1)] bool dragandDropSupport)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "ResetOrder(Object^ object)");
            try
            {


                // Each channel's Order becomes its 1-based position, padded to four digits, so the
                // twelfth channel gets "0012". IndexOf searches the list for every item, so the
                // work grows with the square of the count.
                var enumerator = _TrunkChannels.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    TrunkChannelViewModel currentChannel = (TrunkChannelViewModel)item;
                    if (currentChannel != null)
                    {
                        int index = _TrunkChannels.IndexOf(item) + 1;
                        if (index > 0 || index < _TrunkChannels.Count)
                        {
                            currentChannel.Order = index.ToString("0000");
                        }
                    }


                }
                // With drag-and-drop support, the model list is re-sorted by
                // OrderByListOfChannelOrGroup and written back slot by slot into the same
                // collection instance, so anything bound to that collection keeps its reference.
                if (dragandDropSupport == true)
                {
                    List<ChildDataElementModel> sortedList = _currentTrunkSetModel.OrderByListOfChannelOrGroup();
                    Int32 index = 0;
                    foreach (var item in sortedList)
                        this._currentTrunkSetModel.ListOfChannelOrGroup[index++] = item;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "ResetOrder()", ex.Message, ex.StackTrace);
                throw;
            }

            Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "ResetOrder(Object^ object)");
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        public void Channels_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "Channels_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
            // Any add, remove, move or clear of the hooked collection re-announces ItemsCount; the
            // shown count always comes from the model.
            ItemsCount = Convert.ToString(_TrunkChannels.Count);
            String ProgBarText = Name;

            Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "Channels_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        public void ErrCountChanged(Object Sender, EventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "ErrCountChanged(Object^ Sender, EventArgs^  e)");
            // Base error-count changes are forwarded to CheckInComplete, which may publish this
            // set.
            CheckInComplete();
            Logger.TraceExitMethod(Logger.ScreenType.ProtectedModeCode, "TrunkSetViewModel", "ErrCountChanged(Object^ Sender, EventArgs^  e)");
        }
        /// <summary>
        /// 
        /// </summary>
        public void ValidateChannelOptionButtons()
        {
            // With 3 channels, index 0 turns Up off and Down on, index 2 turns Up on and Down off,
            // and index 1 turns both on. With a single channel, both move buttons are off. With no
            // selection, only Delete and Duplicate are turned off, and the other flags keep their
            // previous values.
            int cIndex = _TrunkChannels.IndexOf(this._selectedChannel);
            if (cIndex >= 0)// if Item selected
            {
                EnableDeleteButton = true;
                if (cIndex == 0 && _TrunkChannels.Count > 1)
                {
                    EnableMoveUpButton = false;
                    EnableMoveDownButton = true;
                }
                else if ((cIndex > 0) && cIndex == (_TrunkChannels.Count - 1))
                {
                    EnableMoveUpButton = true;
                    EnableMoveDownButton = false;
                }
                else if (_TrunkChannels.Count == 1)
                {
                    EnableMoveUpButton = false;
                    EnableMoveDownButton = false;
                }
                else
                {
                    EnableMoveUpButton = true;
                    EnableMoveDownButton = true;
                }

                // Create and Duplicate are switched off once the channel count reaches MaxChan,
                // because IsChannelsCountReached then returns false.
                if (IsChannelsCountReached == false)
                {
                    EnableCreateNewButton = false;
                    EnableDuplicateButton = false;
                }
                else
                {
                    EnableCreateNewButton = true;
                    EnableDuplicateButton = true;
                }
            }
            else
            {
                EnableDeleteButton = false;
                EnableDuplicateButton = false;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int NoOfSystemRef
        {
            get
            {
                // A plain stored value; when it is greater than 0, removals and bulk duplicates
                // keep the unique frequency collection in step.
                return _noOfSystemRef;
            }

            set
            {
                _noOfSystemRef = value;
            }
        }


        public void FrequencyChanged(Object sender, FrequencyChangedEventArgs args)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public TrunkSetModel CurrentTrunkSetModel
        {
            get
            {
                return _currentTrunkSetModel;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> TrunkChannelModelList
        {
            get
            {
                // Exposes the model's list itself; assigning it replaces the model list without
                // rebuilding _TrunkChannels.
                return CurrentTrunkSetModel.ListOfChannelOrGroup;
            }

            set
            {
                CurrentTrunkSetModel.ListOfChannelOrGroup = value;
            }
        }

        /// <summary>
        /// Each EnableXxxButton setter stores the value and raises its notification on every set,
        /// even when the value is unchanged.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableMoveUpButton
        {
            get
            { return this._isEnableMoveUpBtn; }
            set
            {
                _isEnableMoveUpBtn = value;
                NotifyOfPropertyChange("EnableMoveUpButton");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableMoveDownButton
        {
            get
            { return this._isEnableMoveDownBtn; }
            set
            {
                _isEnableMoveDownBtn = value;
                NotifyOfPropertyChange("EnableMoveDownButton");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableCreateNewButton
        {
            get
            { return this._isEnableCreateNewBtn; }
            set
            {
                _isEnableCreateNewBtn = value;
                NotifyOfPropertyChange("EnableCreateNewButton");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableDuplicateButton
        {
            get
            { return this._isEnableDuplicateBtn; }
            set
            {
                _isEnableDuplicateBtn = value;
                NotifyOfPropertyChange("EnableDuplicateButton");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableDeleteButton
        {
            get
            { return this._isEnableDeleteBtn; }
            set
            {
                _isEnableDeleteBtn = value;
                NotifyOfPropertyChange("EnableDeleteButton");
            }
        }

       public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
     

        public override void ModelPropertiesChanged(Object sender, EventArgs e)
        {
            // While the flag is set, the CcLimit, BaudRate and BandWidth setters use
            // NotifyOfPropertyChange instead of RaisePropertyChanged; it is cleared again at the
            // end.
            _validationflag = true;
            base.ModelPropertiesChanged(sender, e);

            List<Object> trunkModelList = new List<object>();
            // Every channel wrapper is rebuilt from the model. Parent links are set both ways and
            // each model channel runs its business rule. The foreach cast throws if the model list
            // holds anything that is not a TrunkChannelModel.
            _TrunkChannels.Clear();
            foreach (TrunkChannelModel trunkChnMod in CurrentTrunkSetModel.ListOfChannelOrGroup)
            {

                // Adding the view instances to the list
                TrunkChannelViewModel trunkChnVM = new TrunkChannelViewModel(trunkChnMod);
                trunkChnVM.ParentObject = this;
                _TrunkChannels.Add(trunkChnVM);
                trunkChnMod.ParentModel = CurrentTrunkSetModel;
                trunkChnMod.CurrentPersonalityModel = CurrentPersonalityModel;

                // run busniess rule on the channel model.
                trunkChnMod.RunBusinessRule();
            }

            // Every channel re-announces all its properties. Each one is selected in turn, so the
            // last channel ends up selected and the buttons reflect it; an empty list leaves the
            // selection untouched.
            foreach (TrunkChannelViewModel z1 in _TrunkChannels)
            {
                z1.NotifyOfPropertyChange("");
                SelectedTrunkChannel = z1;
            }

            // An empty property name re-announces every property of the set, so bound getters such
            // as BandSplit run again and may rewrite the model's band split.
            this.NotifyOfPropertyChange("");
            _validationflag = false;
        }
        #endregion


        #region Private Internal methods
        /// <summary>
        /// 
        /// </summary>
        void CheckInComplete()
        {
            // Same comparison as RaiseErrorsChangedChild: this set is published only when the
            // presence of errors flips, and InComplete is always re-announced.
            bool isCountChanged = false;
            isCountChanged = (_inComplete != ((_errors != null) && (_errors.Count > 0)));
            if (isCountChanged == true)
            {
                _inComplete = (((_errors != null) && (_errors.Count > 0)));
                _eventAggregator.Publish(this);
            }
            NotifyOfPropertyChange("InComplete");
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="disposing"></param>
        [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // For disposing, the subscriptions are released first, and the base cleanup sits in
        // finally so it still runs if releasing throws. Otherwise only the base cleanup runs.
        if (disposing)
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                    
                }
        else
            base.Dispose(false);
    }

 
        #endregion
    }
}
