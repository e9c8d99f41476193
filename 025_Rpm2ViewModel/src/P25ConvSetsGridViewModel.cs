/*
 * Backs the grid of P25 conventional frequency sets: it adds, duplicates, imports, deletes and
 * scopes sets by forwarding each action to the shared BaseSetsViewModel held in BaseSet. The
 * grid's highlighted rows, HighLightedP25ConvSets, are the same collection as SelectedSets, and
 * that collection lives on the current personality model whenever one exists. Duplication and
 * import run AsyncDuplicateSets on a worker thread over a snapshot of the highlighted rows. It
 * adds each new set through the UI dispatcher and collects sets for MakeGlobalOfDuplicate in
 * modelColl, which AsyncDuplicateEnd then reads on the UI thread. On a global page, saving,
 * cancelling and hyperlink clicks add extra handling that writes to global set files or reassigns
 * band splits. Count changes reach the view through HasSets, and reading HasSets also raises
 * IsP25ConvCountReached.
 */
namespace RPM2_ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using Caliburn.Micro;
    using Microsoft.VisualBasic;
    using System.Windows;
    using System.Windows.Threading;
    using System.Threading.Tasks;
    using RPM2_Model;
    using RPM2_Utilities;
    using System.Threading;
    using System.Yaml.Serialization;
    using System.ComponentModel.Composition;
    using System.Collections.Specialized;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Dynamic;

    /// <summary>
    /// Performs the P25Conv Sets Grid view model activities.
    /// </summary>
    [Export(typeof(P25ConvSetsGridViewModel))]
    [DefaultMember("Item")]
    public class P25ConvSetsGridViewModel : BaseSetViewModel, IHandle<ViewScreenType>, ImportExport
    {
        #region Class Variables/Properties

        /// <summary>
        /// Local list created by both constructors and read only by GenerateUniqueSystemName and
        /// GenerateOrder; the grid itself shows BaseSet.P25ConvSets instead.
        /// </summary>
        private ObservableCollection<Object> _p25ConvSets = null;
        /// <summary>
        /// Holds the selection only while CurrentPersonalityModel is null; once a personality
        /// exists, the SelectedSets getter returns the model's collection and this field is only a
        /// copy of the last value set.
        /// </summary>
        private ObservableCollection<Object> _selectedSets = null;
        /// <summary>
        /// Set by HyperLinkClick from the clicked row, and read back there for the band split and
        /// frequency updates.
        /// </summary>
        private P25ConvSetViewModel selectedP25ConvSet;
        /// <summary>
        /// Shared between the worker and the UI thread: AsyncDuplicateSets replaces it with a new
        /// collection on each run and fills it, and AsyncDuplicateEnd reads it after that task
        /// finishes, so two overlapping duplicate runs would share whichever instance was assigned
        /// last.
        /// </summary>
        private ObservableCollection<object> modelColl;
        /// <summary>
        /// Holds a boxed bool; it stays null until Handle receives GLOBAL or LOCAL, so bindings
        /// must tolerate a null value before the first message.
        /// </summary>
        private ValueType showLimittedGridView;
        /// <summary>
        /// Backing store for BaseSet; nearly every action here dereferences it, and only the
        /// parameterless constructor or the BaseSet setter assigns it.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewmodel = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Used when the personality and window manager are supplied directly; this path sets up no
        /// event subscription and does not assign BaseSet, so BaseSet stays null until the property
        /// is set.
        /// </summary>
        public P25ConvSetsGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            // Created before the try block so modelColl is never null, even when the constructor
            // fails and disposes itself.
            modelColl = new ObservableCollection<Object>();

            // The flag turns true only after every step in the try block succeeds; if any step
            // throws, the finally block sees false and calls Dispose(true) before the exception
            // leaves the constructor.
            bool m_dispose = false;
            try
            {
                _p25ConvSets = new ObservableCollection<Object>();
                // Assigned through the setter, so when the base class already has a
                // CurrentPersonalityModel the new empty collection is stored on that model as well
                // as in the field.
                SelectedSets = new ObservableCollection<object>();
                IsDefaultFrequenciesSelected = true;

                m_dispose = true;
            }
            finally
            {
                if (!m_dispose)
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Constructor for Serialization
        /// </summary>
        public P25ConvSetsGridViewModel()
        {
            modelColl = new ObservableCollection<Object>();

            bool m_dispose = false;
            try
            {
                object[] enterArgs = { "P25ConvSetsGridViewModel()" };
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", enterArgs);

                // Takes its event aggregator and BaseSet from the personality view model that
                // PersonalityDistributor currently holds, so that view model must exist before
                // this constructor runs.
                IRPMEventAggregator tempEventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                this._eventAggregator = tempEventAggregator;
                // Subscribing registers this instance for the IHandle<ViewScreenType> messages
                // handled in Handle.
                this._eventAggregator.Subscribe(this);
                _p25ConvSets = new ObservableCollection<Object>();
                BaseSetsViewModel tempBaseSetsViewModel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
                _baseSetsViewmodel = tempBaseSetsViewModel;
                IsDefaultFrequenciesSelected = true;

                // Every add, remove or reset in the shared set list calls SetsCollection_Changed,
                // which refreshes HasSets and, through its getter, IsP25ConvCountReached.
                BaseSet.P25ConvSets.CollectionChanged += new NotifyCollectionChangedEventHandler(this.SetsCollection_Changed);

                object[] exitArgs = { "P25ConvSetsGridViewModel()" };
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", exitArgs);

                m_dispose = true;
            }
            finally
            {
                if (!m_dispose)
                {
                    this.Dispose(true);
                }
            }
        }

        #endregion


        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual void Handle(ViewScreenType message)
        {
            object[] enterArgs = { "Handle(ViewScreenType message)" };
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", enterArgs);

            // GLOBAL hides the limited view and LOCAL shows it; any other screen type leaves the
            // current value unchanged.
            if (message == ViewScreenType.GLOBAL)
            {
                ShowLimittedGridView = false;
            }
            else if (message == ViewScreenType.LOCAL)
            {
                ShowLimittedGridView = true;
            }

            object[] exitArgs = { "Handle(ViewScreenType message)" };
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", exitArgs);
        }

        #region Method(s)

        //add P25ConvFreqSet
        public void AddP25ConvFreqSet()
        {
            try
            {
                object[] enterArgs = { "AddP25ConvFreqSet()" };
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", enterArgs);

                // BaseSet performs the actual creation for the given data type; this method only
                // reacts to the resulting count.
                BaseSet.OnAdd(RPMDataType.P25CONV_FREQSET);

                // A count of exactly one after the add means the list was empty before it, so the
                // toolbar is told once to enable the P25 conventional actions; later adds publish
                // nothing.
                if (BaseSet.P25ConvSets.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.P25CONVFREQ_ENABLED));
                }

                // Refreshes HasSets so the view switches between its empty and populated states.
                NotifyOfPropertyChange("HasSets");

                object[] exitArgs = { "AddP25ConvFreqSet()" };
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", exitArgs);
            }
            catch (Exception ex)
            {
                object[] errorArgs = { "AddConvFreqSet()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", errorArgs);
                throw;
            }
        }

        //duplicate P25ConvFreqSet
        public void DuplicateP25Conv([MarshalAs(UnmanagedType.U1)] bool isImportOperation)
        {
            object[] enterArgs = { "DuplicateP25Conv()" };
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", enterArgs);
            try
            {
                // Time logging is skipped during an import, so only user-started duplications
                // write this start entry.
                if (CommonFunctionalities.PersTimeLoggingEnable == true)
                {
                    // Check if the ImportInitiated is false, only then to log the time.                    
                    if (ImportViewModel.ImportInitiated == false)
                    {
                        DateTime temp = System.DateTime.Now;
                        Logger.Log(RPMLogType.TimeLog, "P25Conv set duplicate start time : ", temp.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                    }
                }

                // With no highlighted rows the method does nothing beyond the trace calls: no
                // limit check, no task and no progress bar.
                if (HighLightedP25ConvSets != null && HighLightedP25ConvSets.Count > 0)
                {
                    // Limit checks apply only on a local page; on a global page any number of sets
                    // may be duplicated or imported.
                    int maxSetCount = CommonFunctionalities.MaxSystemCount;

                    if (isImportOperation)
                    {
                        //Checking the set limitation before import the sets from global                        
                        if (IsPageGlobal == false)
                        {
                            // When importing with overwrite, only the incoming count must fit,
                            // because matching names merge into existing sets; without overwrite
                            // every imported set is new. Example with a limit of 10: 8 existing
                            // and 3 imported fails without overwrite (8 + 3 = 11), but passes with
                            // overwrite because 3 does not exceed 10.
                            if ((ImportViewModel._overwrite == true && HighLightedP25ConvSets.Count > maxSetCount) ||
                                (ImportViewModel._overwrite == false && (CurrentPersonalityModel.GetSets<P25ConvSetModel>().Count + this.HighLightedP25ConvSets.Count) > maxSetCount))
                            {
                                RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdP25CSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                                object[] limitArgs = { "DuplicateP25Conv()", "P25 Conv Set limit exceed the limit 512" };
                                Logger.Debug(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", limitArgs);
                                object[] limitExitArgs = { "DuplicateP25Conv()" };
                                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", limitExitArgs);
                                return;
                            }
                        }
                    }
                    //Checking the set limitation before duplicate  
                    else if (IsPageGlobal == false && (CurrentPersonalityModel.GetSets<P25ConvSetModel>().Count + this.HighLightedP25ConvSets.Count) > maxSetCount)
                    {
                        // A plain duplicate always adds new sets, so the existing count plus the
                        // highlighted count must stay within the limit; when it would not, the
                        // user is told and nothing is duplicated.
                        RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdP25CSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        object[] limitArgs = { "DuplicateP25Conv()", "P25 Conv Set limit exceed the limit 512" };
                        Logger.Debug(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", limitArgs);
                        object[] limitExitArgs = { "DuplicateP25Conv()" };
                        Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", limitExitArgs);
                        return;
                    }

                    // CancellationToken.None means the continuation cannot be cancelled and always
                    // gets scheduled.
                    CancellationToken options = CancellationToken.None;

                    // ToList copies the highlighted rows now, so CompleteImport can clear the
                    // selection right after this call without emptying the list the worker is
                    // looping over.
                    List<Object> duplicateSnapshot = this.HighLightedP25ConvSets.ToList();
                    // The duplicate loop runs on a thread-pool thread, and AsyncDuplicateEnd is
                    // queued on the synchronization context captured here, so this method must be
                    // called from the UI thread for the continuation to reach it.
                    Task taskToken =
                    Task.Factory.StartNew<string>(() => this.AsyncDuplicateSets(duplicateSnapshot))
                        .ContinueWith(this.AsyncDuplicateEnd, options, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());

                    // The progress bar is shown after the task is started, and only
                    // AsyncDuplicateEnd stops it; the wording differs between the import and
                    // duplicate paths.
                    if (isImportOperation)
                    {
                        ProgressBar.ShowProgressBarInUIThread("Importing P25 Conventional Frequency Set(s)");
                    }
                    else
                    {
                        ProgressBar.ShowProgressBarInUIThread("Duplicating Selected P25 Conventional Frequency Set(s)");
                    }
                }
            }
            catch (Exception ex)
            {
                object[] errorArgs = { "DuplicateP25Conv()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", errorArgs);
                throw;
            }
            object[] exitArgs = { "DuplicateP25Conv()" };
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", exitArgs);
        }

        // Overload function used to Duplicate P25 Conv Sets when this method is called.
        public void DuplicateP25Conv()
        {
            // The parameterless form is a plain user duplicate: limit checks use the
            // existing-plus-highlighted rule and the progress text says duplicating.
            DuplicateP25Conv(false);
        } 

        /// <summary>
        /// Method to delete a P25ConvFreqSet
        /// </summary>
        public void DeleteP25Conv()
        {
            Exception m_exception = null;
            try
            {
                if (CommonFunctionalities.PersTimeLoggingEnable == true)
                {
                    DateTime temp = System.DateTime.Now;
                    Logger.Log(RPMLogType.TimeLog, "P25Conv set delete start time : ", temp.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }

                object[] enterArgs = { "DeleteP25Conv()" };
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", enterArgs);

                // Without highlighted rows nothing is confirmed or removed and no property or
                // toolbar notification is raised.
                if (HighLightedP25ConvSets != null && HighLightedP25ConvSets.Count > 0)
                {
                    // Removal happens only after the user confirms; if the dialog is declined,
                    // HasSets is still raised and the empty-list check below still runs.
                    if (BaseSet.DeleteConfirmationDialogHandle())
                    {
                        ProgressBar.ShowProgressBar(Translator.Translate.Translate("DeleteSetsProgressMsg").ToString());                        
                        // Each highlighted row is cast to P25ConvSetViewModel, so any other object
                        // in the selection throws InvalidCastException and leaves the remaining
                        // rows in place, with the progress bar not stopped.
                        foreach (P25ConvSetViewModel setVm in HighLightedP25ConvSets)
                        {
                            BaseSet.RemoveSet(setVm);
                        }
                        ProgressBar.StopProgressbar();
                    }
                    RaisePropertyChanged("HasSets");
                    // When the last set is gone, the disabled state is published so the toolbar
                    // can turn off the P25 conventional actions, mirroring the enable message sent
                    // by AddP25ConvFreqSet.
                    if (BaseSet.P25ConvSets.Count == 0)
                    {
                        _eventAggregator.Publish(ViewModelEnum.P25CONVFREQ_DISABLED);
                    }
                }

                if (CommonFunctionalities.PersTimeLoggingEnable == true)
                {
                    DateTime temp = System.DateTime.Now;
                    Logger.Log(RPMLogType.TimeLog, "P25Conv set delete end time : ", temp.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }

                object[] exitArgs = { "DeleteP25Conv()" };
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", exitArgs);
            }
            catch (Exception ex)
            {
                m_exception = ex;
                object[] errorArgs = { "DeleteP25Conv()", m_exception.Message, m_exception.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", errorArgs);
                throw;
            }
        }

        //handles hyperlink click
        public void HyperLinkClick(object clicked)
        {
            P25ConvChannelViewModel channelVm = null;
            PersonalitySynopsisViewModel pSynopsisVM = null;
            Exception m_clickException = null;
            try
            {
                object[] enterArgs = { "HyperLinkClick(Object^ clicked)" };
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", enterArgs);
                // The 'as' cast gives null when the clicked object is not a P25ConvSetViewModel;
                // on a local page that null is not used before BaseSet.HyperLinkClick receives the
                // original object.
                SelectedP25ConvSet = clicked as P25ConvSetViewModel;
                // The band split check applies only to global sets; on a local page control goes
                // straight to BaseSet.HyperLinkClick.
                if (IsPageGlobal)
                {
                    // The range is given as text built from the set's current limits, for example
                    // a TxMinFreq of "136" and a TxMaxFreq of "174" give "136 - 174".
                    if (!(PersonalityDistributor.CurrentPersonalitySynopsisVM.IsBandsplitValid(SelectedP25ConvSet.TxMinFreq + " - " + SelectedP25ConvSet.TxMaxFreq)))
                    {
                        // When the range is invalid, the user is asked to pick a radio; cancelling
                        // returns at once, so the set is left unchanged and the detail view is not
                        // opened.
                        if (PersonalityDistributor.CurrentPersonalitySynopsisVM.OkRadiosButtonClick())
                        {
                            pSynopsisVM = PersonalityDistributor.CurrentPersonalitySynopsisVM;
                            // Only the first effective band split of the chosen radio type is
                            // applied to the set.
                            SelectedP25ConvSet.BandSplit = pSynopsisVM.ActiveRadioTypeBandSplit.EffectiveBandSplit[0];
                            SelectedP25ConvSet.RadioTypeForGS = (string)pSynopsisVM.SelectedRadioType;

                            // The four frequency limits are replaced only when the synopsis holds
                            // a model band split definition; otherwise the set keeps its old
                            // limits but still takes the new band split and radio type.
                            if (pSynopsisVM.AddedRadioBandSplitDefinitionForModel != null && pSynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                            {
                                SelectedP25ConvSet.TxMaxFreq = Convert.ToString(pSynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl) + CommonFunctionalities.FrequencyDecimalNotation;
                                SelectedP25ConvSet.TxMinFreq = Convert.ToString(pSynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl) + CommonFunctionalities.FrequencyDecimalNotation;

                                SelectedP25ConvSet.RxMaxFreq = Convert.ToString(pSynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl) + CommonFunctionalities.FrequencyDecimalNotation;
                                SelectedP25ConvSet.RxMinFreq = Convert.ToString(pSynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl) + CommonFunctionalities.FrequencyDecimalNotation;
                            }

                            // Builds a view model around each channel model so the new radio type
                            // and limits reach the channels; the view models are not kept, so only
                            // the changes they make to the wrapped models persist.
                            foreach (P25ConvChannelModel channelModel in SelectedP25ConvSet.CurrentP25ConvSetModel.ListOfChannelOrGroup)
                            {
                                channelVm = new P25ConvChannelViewModel(channelModel);
                                channelVm.RadioTypeForP25CGS = SelectedP25ConvSet.RadioTypeForGS;
                                // The limit strings are parsed with the current culture and
                                // truncated to whole numbers, for example "851.5" gives 851, while
                                // the sTxMin to sRxMax fields keep the original text.
                                channelVm.txMin=(int)Convert.ToDouble(SelectedP25ConvSet.TxMinFreq);
                                channelVm.txMax = (int)Convert.ToDouble(SelectedP25ConvSet.TxMaxFreq);
                                channelVm.rxMin = (int)Convert.ToDouble(SelectedP25ConvSet.RxMinFreq);
                                channelVm.rxMax = (int)Convert.ToDouble(SelectedP25ConvSet.RxMaxFreq);
                                channelVm.sTxMin = SelectedP25ConvSet.TxMinFreq;
                                channelVm.sTxMax = SelectedP25ConvSet.TxMaxFreq;
                                channelVm.sRxMin = SelectedP25ConvSet.RxMinFreq;
                                channelVm.sRxMax = SelectedP25ConvSet.RxMaxFreq;

                                channelVm.txLowDbl = (int)Convert.ToDouble(SelectedP25ConvSet.TxMinFreq);
                                channelVm.txHighDbl = (int)Convert.ToDouble(SelectedP25ConvSet.TxMaxFreq);

                                // Assigning each frequency to itself runs its property setter
                                // again after the new limits have been stored on the channel.
                                channelVm.TxFreq = channelVm.TxFreq;
                                channelVm.RxFreq = channelVm.RxFreq;
                            }
                            // Marking the set as edited lets SaveGlobalSets and CancelGlobalSets
                            // pick it up later.
                            SelectedP25ConvSet.IsEdited = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // Reached for local sets, for valid global band splits and after a confirmed radio
                // choice, but never after the user cancels the radio dialog.
                BaseSet.HyperLinkClick(clicked);
                object[] exitArgs = { "HyperLinkClick(Object^ clicked)" };
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", exitArgs);
            }
            catch (Exception ex)
            {
                m_clickException = ex;
                object[] errorArgs = { "HyperLinkClick()", m_clickException.Message, m_clickException.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", errorArgs);
                throw;
            }
        }

        //make a local set a global set
        public void MakeGlobal()
        {
            try
            {
                object[] enterArgs = { "MakeGlobal()" };
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", enterArgs);

                // MakeGlobal and MakeLocal pass the selection to BaseSet through
                // SelectedP25ConvSets for the length of one call and reset it to null afterwards.
                if (HighLightedP25ConvSets != null && HighLightedP25ConvSets.Count > 0)
                {
                    BaseSet.SelectedP25ConvSets = HighLightedP25ConvSets;
                    // The SetType argument tells the shared BaseSet code which list of sets to
                    // convert.
                    BaseSet.MakeGlobal(SetType.P25CONV);
                    BaseSet.SelectedP25ConvSets = null;
                }

                object[] exitArgs = { "MakeGlobal()" };
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", exitArgs);
            }
            catch (Exception ex)
            {
                object[] errorArgs = { "MakeGlobal()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", errorArgs);
                throw;
            }
        }

        //make a global set a local set
        public void MakeLocal()
        {
            try
            {
                object[] enterArgs = { "MakeLocal()" };
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", enterArgs);

                if (HighLightedP25ConvSets != null && HighLightedP25ConvSets.Count > 0)
                {
                    BaseSet.SelectedP25ConvSets = HighLightedP25ConvSets;
                    // Same handoff as MakeGlobal, converting the highlighted global sets into
                    // local ones.
                    BaseSet.MakeLocal(SetType.P25CONV);
                    BaseSet.SelectedP25ConvSets = null;
                }

                object[] exitArgs = { "MakeLocal()" };
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", exitArgs);
            }
            catch (Exception ex)
            {
                object[] errorArgs = { "UseGlobalSet()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", errorArgs);
                throw;
            }
        }

        //Use global p25 Conv Sets in the current personality
        public void UseGlobalSet()
        {
            try
            {
                object[] enterArgs = { "UseGlobalSet()" };
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", enterArgs);

                if (HighLightedP25ConvSets != null && HighLightedP25ConvSets.Count > 0)
                {
                    // Starts background work and returns at once, so the exit trace below is
                    // written before the global sets have actually been applied.
                    AsyncUseGlobal();
                }

                object[] exitArgs = { "UseGlobalSet()" };
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", exitArgs);
            }
            catch (Exception ex)
            {
                object[] errorArgs = { "UseGlobalSet()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", errorArgs);
                throw;
            }
        }

        // Global Save and Cancel Handler
        public void SaveGlobalSets()
        {
            try
            {
                // The global view model is unsubscribed from events while it saves, and subscribed
                // again afterwards, even if the save throws.
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);
                if (HighLightedP25ConvSets != null && HighLightedP25ConvSets.Count > 0)
                {
                    // Counts only the sets that are actually written, which decides whether a
                    // message appears and whether it is worded in the singular or plural.
                    int iSaveCnt = 0;
                    bool isAnyOneEdited = false;
                    //verifying High lighted p25convsets are edited
                    foreach (P25ConvSetViewModel item in HighLightedP25ConvSets)
                    {

                        // The first pass only decides whether any highlighted set is edited, so
                        // the progress bar is shown once rather than per set, and not at all when
                        // nothing needs saving.
                        if (item.IsEdited == true)
                        {
                            isAnyOneEdited = true;
                            break;
                        }
                        else
                        {
                            isAnyOneEdited = false;
                        }
                    }

                    if (isAnyOneEdited == true)
                    {
                        ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    }

                    // Only edited sets are written; unedited highlighted sets are skipped and do
                    // not count. Example: 3 highlighted with 2 edited saves 2 and shows the plural
                    // message.
                    foreach (P25ConvSetViewModel item in HighLightedP25ConvSets)
                    {
                        if (item.IsEdited == true)
                        {
                            BaseSet.SaveGlobalSet(item);
                            iSaveCnt += 1;
                        }
                    }

                    //Stoping the progress bar
                    if (isAnyOneEdited == true)
                    {
                        ProgressBar.StopProgressbar();
                    }

                    //set constraints
                    if (iSaveCnt > 0)
                    {
                        //declarations
                        string sMsg = "";

                        // A single saved set gets the singular wording; both wordings end with the
                        // default global set folder.
                        if (iSaveCnt == 1)
                        {
                            sMsg = "  File saved successfully " + "at\n" +
                                                        CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            sMsg = " Files are saved successfully " + "at\n" +
                                                        CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        RPMMessageBox.Show(sMsg, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    // Clearing the selection clears the personality model's SelectedSets too,
                    // because HighLightedP25ConvSets is that same collection.
                    HighLightedP25ConvSets.Clear();
                }
            }
            catch (Exception ex)
            {
                ProgressBar.StopProgressbar();
                object[] errorArgs = { "SaveGlobalSets()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", errorArgs);
                throw;
            }
            finally
            {
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }
        }

        //Cancel handler for p25Conv Set
        public void CancelGlobalSets()
        {
            try
            {
                if (HighLightedP25ConvSets != null && HighLightedP25ConvSets.Count > 0)
                {
                    int iCancelCnt = 0;

                    // The progress bar show call sits inside the loop and runs once for each
                    // edited set; unedited sets are left as they are and are not counted.
                    foreach (P25ConvSetViewModel item in HighLightedP25ConvSets)
                    {
                        if (item.IsEdited == true)
                        {
                            //Showing the Progress bar
                            ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                            BaseSet.CancelGlobalSet(item);
                            iCancelCnt += 1;
                        }
                    }

                    //stoping the progress bar
                    ProgressBar.StopProgressbar();

                    //Set Constraint
                    if (iCancelCnt > 0)
                    {
                        //declarations
                        string sCancelMsg = "";

                        // Same singular and plural rule as SaveGlobalSets, based on the number of
                        // sets reverted.
                        if (iCancelCnt == 1)
                        {
                            sCancelMsg = " File reverted successfully " + "at\n" +
                                            CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            sCancelMsg = " Files are reverted successfully " + "at\n" +
                                            CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        RPMMessageBox.Show(sCancelMsg, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    HighLightedP25ConvSets.Clear();
                    RaisePropertyChanged("HasSets");
                }
            }
            catch (Exception ex)
            {
                object[] errorArgs = { "CancelGlobalSets()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", errorArgs);
                throw;
            }
        }

        //adds column of P25Conv set to the detailed view
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            // Returns false and adds nothing when no list is given; otherwise it appends ten
            // translated column titles in display order and returns true.
            bool isHeaderAdded = false;

            if (pHeader != null)
            {
                // The order of these entries sets the column order of the detailed view, so values
                // written for each row must follow the same order.
                pHeader.Add(Translator.Translate.Translate("Name").ToString());
                pHeader.Add(Translator.Translate.Translate("Type").ToString());
                pHeader.Add(Translator.Translate.Translate("BanSptMhz").ToString());
                pHeader.Add(Translator.Translate.Translate("P25GrpSet").ToString());
                pHeader.Add(Translator.Translate.Translate("Pri1Cha").ToString());
                pHeader.Add(Translator.Translate.Translate("Pri2Cha").ToString());
                pHeader.Add(Translator.Translate.Translate("VotScan").ToString());
                pHeader.Add(Translator.Translate.Translate("VotThre").ToString());
                pHeader.Add(Translator.Translate.Translate("RSSIdt").ToString());
                pHeader.Add(Translator.Translate.Translate("ShStroVotCh").ToString());
                isHeaderAdded = true;
            }

            return isHeaderAdded;
        }

        //Returns the selected sets that are to be used in the setgrid export options
        public override ObservableCollection<Object> GetSelectedSets()
        {
            // Returns the live selection collection rather than a copy, so a caller that changes
            // it changes the grid selection as well.
            return HighLightedP25ConvSets;
        }
        //Returns the p25 conventional frequency set string that is to be used in the setgrid export error message
        public override Object DispNoSetSelectedErrMsg()
        {
            // Returns the result of Translate as given, without calling ToString, unlike the
            // header entries above.
            return Translator.Translate.Translate("NoP25CFSetSelected");
        }

        public virtual object AddData()
        {
            this.AddP25ConvFreqSet();
            // Returns whatever is last in P25ConvSets after the add, and throws if the list is
            // still empty.
            return this.BaseSet.P25ConvSets[this.BaseSet.P25ConvSets.Count - 1];
        }

        public virtual void CompleteImport(object data)
        {
            try
            {
                // The data must be a PersonalityModel; any other type causes an
                // InvalidCastException, which is logged and rethrown.
                var pPatternSetData = ((PersonalityModel)data).GetSets<P25ConvSetModel>();

                // Replaces the current selection with wrappers for the incoming sets, because
                // DuplicateP25Conv works on the highlighted rows.
                this.HighLightedP25ConvSets.Clear();

                foreach (P25ConvSetModel pPatternSetModel in pPatternSetData)
                {
                    this.HighLightedP25ConvSets.Add(new P25ConvSetViewModel(pPatternSetModel));
                }

                // Passing true chooses the import limit rules and progress text; the call returns
                // once the background task has started, not when it has finished.
                this.DuplicateP25Conv(true);

                // Removing the imported sets from the source personality runs right after the task
                // is started, and it works on that personality, not on the current one.
                foreach (P25ConvSetModel pPatternSetModel in pPatternSetData)
                {
                    ((PersonalityModel)data).RemoveSet<P25ConvSetModel>(pPatternSetModel, true);
                }

                // Leaves the grid with no highlighted rows once the import has been handed off;
                // the worker already holds its own snapshot.
                this.SelectedSets.Clear();

                //Returning the check box default status
                if (this.IsPageGlobal == true)
                {
                    // After a global import, the default-frequencies option on the global grid is
                    // restored to selected, and it is left unchanged when that grid or the global
                    // view model is null.
                    GlobalViewModel globalVm = GlobalViewModel.Instance;
                    if (globalVm != null)
                    {
                        P25ConvSetsGridViewModel vm = globalVm.p25CfsIndexGridView;
                        if (vm != null)
                        {
                            vm.IsDefaultFrequenciesSelected = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                object[] objException = { "CompleteImport()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", objException);
                throw;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// This is the list of P25 Conventional Frequency Sets
        /// </summary>
        public ObservableCollection<Object> P25ConvSets
        {
            // Exposes BaseSet's list directly, so this property needs BaseSet to be assigned
            // before it is read.
            get { return BaseSet.P25ConvSets; }            
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> SelectedSets
        {
            get 
            {
                // The personality model's selection wins whenever a model exists; the field is
                // used only while no personality is loaded.
                if (this.CurrentPersonalityModel != null)
                {
                    return this.CurrentPersonalityModel.SelectedSets;
                }
                return _selectedSets; 
            }
            set 
            {
                if (this.CurrentPersonalityModel != null)
                {
                    // Writes to both places so that the field still holds the value if the model
                    // later becomes null.
                    this.CurrentPersonalityModel.SelectedSets = value;
                    _selectedSets = value;
                }
                else
                {
                    _selectedSets = value;
                }
                NotifyOfPropertyChange("SelectedSets"); 
            }
        }


               

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSets
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {

                // Reading HasSets also raises a change for IsP25ConvCountReached, so every HasSets
                // refresh makes the view re-read the count limit.
                NotifyOfPropertyChange("IsP25ConvCountReached");

                return BaseSet.P25ConvSets.Count > 0;
            }
        }

        /// <summary>
        /// This sets the HighLighted P25Conv Frequency Sets in Grid
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> HighLightedP25ConvSets
        {
            // Alias for SelectedSets; both names refer to the same collection.
            get { return SelectedSets; }
            set { SelectedSets = value; NotifyOfPropertyChange("HighLightedP25ConvSets"); }

        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25ConvSetViewModel SelectedP25ConvSet
        {
            get { return selectedP25ConvSet; }
            set
            {
                selectedP25ConvSet = value;
                NotifyOfPropertyChange("SelectedP25ConvSet");
            }
        }

        //Box to show and hide the limitted grid view.
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ValueType ShowLimittedGridView
        {
            get { return showLimittedGridView; }
            set
            {
                showLimittedGridView = value;
                NotifyOfPropertyChange("ShowLimittedGridView");
            }
        }

        //Property to check the p25 conv count limit is reached.
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25ConvCountReached
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Returns false only when a personality is loaded, it has at least 512 P25
                // conventional sets, and the page is local; a global page or a missing personality
                // always gives true.
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.P25CONV) >= 512 && BaseSet.IsGlobalPage == false)
                {
                    return false;
                }
                return true;
            }

        }

        public bool IsPageGlobal
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Falls back to false when BaseSet is not yet assigned, so code using this
                // property treats that state as a local page.
                if (BaseSet != null)
                {
                    return BaseSet.IsGlobalPage;
                }
                return false;

            }
        }
               

        //Box to show and hide the P25 GGrid view.
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDefaultFrequenciesSelected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return isDefaultFrequenciesSelected; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                isDefaultFrequenciesSelected = value;
                NotifyOfPropertyChange("IsDefaultFrequenciesSelected");
            }
        }
        private bool isDefaultFrequenciesSelected;

        #endregion

        #region IBaseSetView Members
        public BaseSetsViewModel BaseSet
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
        #endregion

        #region Async Handlers
        //Used to call the dupllicate methods for p25 Conv async
        public string AsyncDuplicateSets()
        {
            // Public entry point that snapshots the current selection at call time, then runs the
            // same loop as the task started by DuplicateP25Conv.
            return this.AsyncDuplicateSets(this.HighLightedP25ConvSets.ToList());
        }

        private string AsyncDuplicateSets(List<Object> tempP25ConvSetCollections)
        {
            // Works on a snapshot of the highlighted sets taken before the task starts, so changes
            // to the selection while the task runs do not affect the loop. This runs on a worker
            // thread, which is why BaseSet.AddSet below is marshalled through the dispatcher.

            modelColl = new ObservableCollection<object>();
            // Created only when a set cannot be duplicated, so a run with no such sets returns
            // null and no message is shown.
            StringBuilder m_notUniqueSetName = null;

            foreach (P25ConvSetViewModel dupSetVm in tempP25ConvSetCollections)
            {
                // Fetched again for every set, so name matches during an import also see sets
                // added earlier in this run, since Dispatcher.Invoke waits for each add to finish.
                List<P25ConvSetModel> localSets = CurrentPersonalityModel.GetSets<P25ConvSetModel>();

                //if length not exceding or attempting to change the frequency block
                if (dupSetVm.IsEditable == true)
                {
                    // Outside an import, each copy gets a new generated name with the given
                    // prefix.
                    string dupdupSetName = BaseSet.generate_UniqueName("P25C");
                    P25ConvSetModel matchSetModel = null;

                    // During an import, the imported name is kept unless a local set already has
                    // that name and overwrite is off, in which case a generated name replaces it;
                    // the first match found by name is used.
                    if (ImportViewModel.ImportInitiated == true)
                    {
                        dupdupSetName = dupSetVm.Name;
                        foreach (P25ConvSetModel item in localSets)
                        {
                            if (item.Name == dupSetVm.Name)
                            {
                                matchSetModel = item;
                                //regenerate new name incase overwrite is unchecked                                   
                                if (ImportViewModel._overwrite == false)
                                {
                                    dupdupSetName = BaseSet.generate_UniqueName("P25C");
                                }
                                break;
                            }
                        }
                    }

                    // Merge path: during an import with overwrite on, an existing set with the
                    // same name is updated in place instead of being copied. With overwrite off,
                    // the condition below is false and the set falls through to a normal duplicate
                    // under its regenerated name.
                    if (ImportViewModel.ImportInitiated == true)
                    {
                        if (ImportViewModel.ImportInitiated == false || ImportViewModel._overwrite == true)
                        {
                            if (matchSetModel != null)
                            {
                                if (ImportViewModel.ImportInitiated == false)
                                {
                                    continue;
                                }

                                if (ImportViewModel._overwrite == false)
                                {
                                    continue;
                                }

                                // On a global page, the matched set also takes the imported set's
                                // global synopsis.
                                if (this.IsPageGlobal == true)
                                {
                                    matchSetModel.GlobalPersonalitySynopsis = dupSetVm.CurrentP25ConvSetModel.GlobalPersonalitySynopsis;
                                }

                                // Channels are matched by Order: a channel whose order already
                                // exists overrides the existing channel's properties, and any
                                // other channel is appended as a duplicate into the matched set.
                                foreach (P25ConvChannelModel importedChannel in dupSetVm.CurrentP25ConvSetModel.ListOfChannelOrGroup)
                                {
                                    bool IsChannelExist = false;
                                    foreach (P25ConvChannelModel existingChannel in matchSetModel.ListOfChannelOrGroup)
                                    {
                                        if (importedChannel.Order == existingChannel.Order)
                                        {
                                            var channelVM = new P25ConvChannelViewModel(importedChannel);
                                            channelVM.SelectedTalkGroupName = importedChannel.TalkGroupName;
                                            // The talk group name is copied onto the imported
                                            // channel's view model first, so the override carries
                                            // that value over to the existing channel.
                                            ImportBase.SetOverrideProperty(new P25ConvChannelViewModel(existingChannel), channelVM);
                                            IsChannelExist = true;
                                            break;
                                        }
                                    }
                                    if (!IsChannelExist)
                                    {
                                        // The returned channel is not used further; the duplicate
                                        // is added to matchSetModel inside DuplicateChannel.
                                        P25ConvChannelModel dupPatSetChannl = CurrentPersonalityModel.DuplicateChannel<P25ConvChannelModel>(matchSetModel, importedChannel, ImportViewModel.ImportInitiated) as P25ConvChannelModel;
                                    }
                                }

                                // After the channels, the set-level properties of the imported set
                                // override those of the matched set.
                                ImportBase.SetOverrideProperty(new P25ConvSetViewModel(matchSetModel), new P25ConvSetViewModel(dupSetVm.CurrentP25ConvSetModel));

                                // Runs after all channels are merged, so channels appended above
                                // are covered.
                                matchSetModel.AssignDuplicateChannelReference();

                                // A merged set is not added to the grid again and is not collected
                                // for MakeGlobalOfDuplicate.
                                continue;
                            }
                        }
                    }

                    //dup code thats only talking set
                    P25ConvSetModel dupSet = (CurrentPersonalityModel.DuplicateSet<P25ConvChannelModel>(dupSetVm.CurrentP25ConvSetModel, "P25C", ImportViewModel.ImportInitiated) as P25ConvSetModel);
                    // The copy made by DuplicateSet takes the name chosen above, either generated
                    // or imported, before it is wrapped in a view model.
                    dupSet.Name = dupdupSetName;

                    //create the grid set view model here
                    P25ConvSetViewModel dupP25ConvSetVM = new P25ConvSetViewModel(dupSet);

                    //register event handlers
                    dupP25ConvSetVM.IsNameUnique += new EventHandler<ValidStringEventArgs>(BaseSet.viewModel_IsNameUnique);
                    // The handler lets BaseSet check that later renames of this copy stay unique,
                    // and TypeOfSet marks its kind.
                    dupP25ConvSetVM.TypeOfSet = "P25CONV";

                    // On a global page each copy starts as edited, so it shows up for
                    // SaveGlobalSets and CancelGlobalSets.
                    if (BaseSet.IsGlobalPage)
                        dupP25ConvSetVM.IsEdited = true;

                    if (_nameHolder != null)
                    {
                        _nameHolder._currentName = dupP25ConvSetVM.Name;
                    }
                    // BaseSet.AddSet changes collections bound to the view, so it is marshalled to
                    // the UI thread; Invoke blocks this worker until the add completes.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action<Object>(BaseSet.AddSet), dupP25ConvSetVM);
                    // Copies of sets whose Scope is true are collected, on local pages only, so
                    // AsyncDuplicateEnd can pass them to MakeGlobalOfDuplicate.
                    if (dupSetVm.Scope == true)
                    {
                        if (!IsGlobalSetPage)
                            this.modelColl.Add(dupP25ConvSetVM);
                    }
                }
                else
                {
                    // Sets whose IsEditable is false are not copied; their names are gathered for
                    // the message shown after the run.
                    if (m_notUniqueSetName == null)
                    {
                        m_notUniqueSetName = new StringBuilder();
                    }
                    m_notUniqueSetName.AppendLine(string.Format("\nSet Name - {0}", dupSetVm.Name));
                }
            }
            // Each skipped set adds a line such as "\nSet Name - A" followed by
            // Environment.NewLine; the text is returned as the task result.
            if (m_notUniqueSetName != null)
            {
                return m_notUniqueSetName.ToString();
            }
            return null;
        }

        //takes care of actions that are need to be performed after the async invoke finished
        public void AsyncDuplicateEnd(Task<string> value)
        {
            // This runs on the UI thread through FromCurrentSynchronizationContext once
            // AsyncDuplicateSets has finished, whether or not it threw.
            ProgressBar.StopProgressBarInUIThread();

            // A faulted task is logged and ends here, so no sets are made global, no property
            // changes are raised and no message is shown.
            if (value.IsFaulted)
            {
                Exception baseEx = value.Exception.GetBaseException();
                object[] errorArgs = { "AsyncDuplicateEnd()", baseEx.Message, baseEx.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", errorArgs);
                return;
            }

            // Only runs when the worker collected scoped copies; the duplicate names message is
            // cleared before MakeGlobalOfDuplicate runs.
            if (BaseSet != null && this.modelColl.Count > 0)
            {
                BaseSet.DuplicatedSetNamesMsg = "";
                BaseSet.MakeGlobalOfDuplicate(modelColl);
            }
            NotifyOfPropertyChange("HasSets");
            // Reading Result is safe here, because a faulted task has already returned above.
            if (value.Result != null)
            {
                String tempString = Convert.ToString(value.Result);
                // The list of skipped set names is shown under a translated heading inserted at
                // the start of the text.
                tempString = tempString.Insert(0, Translator.Translate.Translate("AACSetDuplicateTrunk").ToString() + "\n");
                RPMMessageBox.Show(tempString.ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }
            NotifyOfPropertyChange("IsP25ConvCountReached");

            // Skipped during an import, as at the start of DuplicateP25Conv, so time entries are
            // written only for user-started duplications.
            if (CommonFunctionalities.PersTimeLoggingEnable == true)
            {
                // Check if the ImportInitiated is false, only then to log the time.                    
                if (ImportViewModel.ImportInitiated == false)
                {
                    DateTime temp = System.DateTime.Now;
                    Logger.Log(RPMLogType.TimeLog, "P25Conv set duplicate start time : ", temp.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        public override void ViewModelDeactivate()
        {
            // Async Deactivation only for Local Personality
            if (IsGlobalSetPage == false)
            {
                // Global set pages skip both the base deactivation and the per-set cleanup below.
                base.ViewModelDeactivate();

                CancellationToken options = CancellationToken.None;

                // The continuation runs only if AsyncDeactivate completes without error; a fault
                // is not observed anywhere in this class.
                Task taskToken =
                Task.Factory.StartNew<string>(this.AsyncDeactivate)
                .ContinueWith(this.AsyncDeactivateEnd, options, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        public string AsyncDeactivate()
        {
            //Used to Unsubscribe Event Aggregator for each P25ConvChannelViewModel
            bool IsDeactivated = false;
            // Runs on a worker thread and enumerates the shared set list directly while calling
            // ViewModelDeactivate(true) on each set.
            foreach (P25ConvSetViewModel CurrentP25ConvSet in this.P25ConvSets)
            {
                CurrentP25ConvSet.ViewModelDeactivate(true);
                IsDeactivated = true;
            }
            // The bulk unsubscribe for the set view models happens only when at least one set was
            // deactivated, so an empty list leaves the aggregator untouched.
            if (IsDeactivated)
            {
                this._eventAggregator.BulkUnSubscribe("P25ConvSetViewModel");
            }
            return null;
        }

        /// <summary>
        /// Completion target for the deactivation task; it receives the null result and does
        /// nothing with it.
        /// </summary>
        public void AsyncDeactivateEnd(Task<string> value)
        {

        }

        #endregion

        #region Helper Functions

        // This function to generate the Set Name for P25 Conv sets
        private string GenerateUniqueSystemName(string type)
        {
            object[] enterArgs = { "GenerateUniqueSystemName(String^ type)" };
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", enterArgs);

            // Bases uniqueness on the local _p25ConvSets list, not on BaseSet.P25ConvSets, with
            // the given type as prefix.
            string uniqueName = CommonFunctionalities.GetUniqueName(_p25ConvSets, type, 3);

            object[] exitArgs = { "GenerateUniqueSystemName(String^ type)" };
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", exitArgs);
            return uniqueName;
        }

        //This methods Generates the order for the newly added functions
        private string GenerateOrder()
        {
            object[] enterArgs = { "GenerateOrder()" };
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", enterArgs);

            // The next order is the local list count plus one, padded to at least two digits: an
            // empty list gives "01", nine entries give "10", and 99 give "100", because PadLeft
            // never shortens.
            int nextOrder = _p25ConvSets.Count + 1;
            string order = nextOrder.ToString();
            order = order.PadLeft(2, '0');

            object[] exitArgs = { "GenerateOrder()" };
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSetsGridViewModel", exitArgs);
            return order;
        }

        
        #endregion
        private void SetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Refreshing HasSets here also triggers the IsP25ConvCountReached notification raised
            // in its getter.
            RaisePropertyChanged("HasSets");
        }

        private void AsyncUseGlobal()
        {
            // The progress bar and the selection handoff are set up on the calling thread before
            // the work starts.
            ProgressBar.ShowProgressBar(BaseSet.GetNewProgbarViewModel("Using Global P25 Conventional Set(s)"));
            BaseSet.SelectedP25ConvSets = HighLightedP25ConvSets;
            // The task is started without a continuation, so this method neither waits for it nor
            // stops the progress bar or resets SelectedP25ConvSets itself.
            Task.Factory.StartNew<string>(this.BaseSet.AsyncUseGlobalP25ConvSet);
        }
    }
}
