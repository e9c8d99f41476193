/*
 * Backs the grid of conventional frequency sets in a personality or on the global sets page, and
 * hands most set work to BaseSet, which holds the set list and the selection. HighLightedConvSets
 * is the shared selection: each read points BaseSet.SelectedConvSets at the personality's
 * SelectedSets, so commands work on the same collection. Duplication runs AsyncDuplicateSets on a
 * pool thread, adds each copy on the UI thread through the Dispatcher, and then runs
 * AsyncDuplicateEnd on the UI context to stop the progress bar, make scoped copies global,
 * navigate and report skipped sets. Import reuses this path: CompleteImport loads the incoming
 * sets into the selection and calls DuplicateConv(true).
 */
using System;
using System.ComponentModel.Composition;
using System.Text;
using System.Windows;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using System.Threading.Tasks;
using System.Threading;
using System.IO;
using System.Globalization;

namespace RPM2_ViewModel
{
    [Export(typeof(ConventionalSetsGridViewModel))]
    public partial class ConventionalSetsGridViewModel : BaseSetViewModel, IHandle<ViewScreenType>, ImportExport
    {
        /// <summary>
        /// Backing delegate for eGridDataChangedDelegateHandler. The synchronized add and remove
        /// accessors change it, and raise_eGridDataChangedDelegateHandler reads it once.
        /// </summary>
        private EventHandler rpa = null;
        /// <summary>
        /// Held as a boxed ValueType. The constructor and Handle only ever store bool values in it.
        /// </summary>
        private ValueType showLimittedGridView;
        private bool isDefaultFrequenciesSelected;
        //Members
        ObservableCollection<ConvSetViewModel> _convFreqSetsList;
        /// <summary>
        /// Backing field for SelectedSets. CompleteImport fills it with the incoming sets and
        /// empties it again.
        /// </summary>
        ObservableCollection<Object> _selectedSets;
        /// <summary>
        /// Sets the default flags and an empty selection. If any step throws, Dispose(true) runs
        /// before the exception is rethrown, so a half-built instance still releases what it has.
        /// </summary>
        public ConventionalSetsGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            // Assigned outside the try so that modelColl is never null. AsyncDuplicateEnd reads
            // modelColl.Count even if no duplicate has run yet.
            modelColl = new ObservableCollection<object>();
            try
            {
                _convFreqSetsList = new ObservableCollection<ConvSetViewModel>();
                IsDefaultFrequenciesSelected = true;
                ShowLimittedGridView = true;
                SelectedSets = new ObservableCollection<Object>();
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Takes BaseSet from the current personality view model and listens for changes to its set
        /// list.
        /// </summary>
        public ConventionalSetsGridViewModel()
        {
            modelColl = new ObservableCollection<object>();
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "ConventionalSetsGridViewModel(): BaseSetViewModel()");
                // BaseSet must be assigned before the subscription below. ConvFreqSetsList reads
                // BaseSet, and with no BaseSet it would throw a NullReferenceException.
                BaseSet = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
                _convFreqSetsList = new ObservableCollection<ConvSetViewModel>();

                // Every add or remove in the set list raises HasSets through
                // SetsCollection_Changed, and reading HasSets in turn refreshes
                // IsConvCountReached.
                ConvFreqSetsList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(SetsCollection_Changed);

                Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "ConventionalSetsGridViewModel(): BaseSetViewModel()");
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }


        /// <summary>
        /// The PersonalityModel screen selects the full grid (false), and the ConventionalSets
        /// screen selects the limited grid (true). Any other screen type leaves the current value
        /// as it is.
        /// </summary>
        public virtual void Handle(ViewScreenType message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "Handle(ViewScreenType message)");
            if (message != ViewScreenType.PersonalityModel)
            {
                if (message == ViewScreenType.ConventionalSets)
                {
                    ShowLimittedGridView = true;
                }
            }
            else
            {
                ShowLimittedGridView = false;
            }
            Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "Handle(ViewScreenType message)");
        }
        
        /// <summary>
        /// Explicit accessors keep the handler list in rpa. With MethodImplOptions.Synchronized,
        /// instance accessors lock on this object, so concurrent subscribe and unsubscribe calls
        /// are serialized.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public event EventHandler eGridDataChangedDelegateHandler
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                rpa = (EventHandler)Delegate.Combine(rpa, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                rpa = (EventHandler)Delegate.Remove(rpa, value);
            }
        }
        protected void raise_eGridDataChangedDelegateHandler(Object value0, EventArgs value1)
        {
            // The handler list is copied to a local first. A remove on another thread between the
            // null check and the call then cannot leave a null delegate to invoke.
            EventHandler eh = rpa;
            if (eh != null)
                eh(value0, value1);
        }
        /// <summary>
        /// Adds one new set through BaseSet.OnAdd and refreshes HasSets. When that set is the first
        /// one in the list, it also asks the toolbar to initialize for the grid. Exceptions are
        /// logged with their message and stack trace and then rethrown.
        /// </summary>
        public void AddConvFreqSet()
        {
            try
            {
                object[] prefixStr = new object[1];
                prefixStr[0] = "AddConvFreqSet()";
                Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", prefixStr);
                BaseSet.OnAdd(RPMDataType.ConventionalSet);
                NotifyOfPropertyChange("HasSets");
                // For example, adding to an empty list gives a count of 1 and publishes the
                // toolbar event. The next add gives 2 and publishes nothing.
                if (BaseSet.ConvFreqSetsList.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.StaticConventionalSetsGridViewModel));
                }
                Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "AddConvFreqSet()");
            }
            catch (Exception ex)
            {
                object[] logArray = new object[3];
                logArray[0] = "AddConvFreqSet()";
                logArray[1] = ex.Message;
                logArray[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", logArray);
                throw;
            }
        }

        /// <summary>
        /// The command path for a user duplicate, as opposed to an import.
        /// </summary>
        public void DuplicateConv()
        {
            DuplicateConv(false);
        }

        /// <summary>
        /// Checks the set limit, then starts the copy on a pool thread and returns without waiting.
        /// With no highlighted sets it only traces.
        /// </summary>
        public void DuplicateConv(bool bImportOperation)
        {
            object[] prefixStr = new object[1];
            prefixStr[0] = "DuplicateConv()";
            Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", prefixStr);
            // The timing log is skipped while an import runs, so imports produce no duplicate
            // start entries.
            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime dateandTime = DateTime.Now;
                Logger.Log(RPMLogType.GeneralLog, "Conv set duplicate start time : ", dateandTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }
            if (HighLightedConvSets != null && HighLightedConvSets.Count > 0)
            {
                // An import that overwrites counts only the incoming sets; otherwise the existing
                // sets count too. Global pages are not limited.
                int setCount = HighLightedConvSets.Count;
                if (!bImportOperation || !ImportViewModel._overwrite)
                {
                    setCount += CurrentPersonalityModel.GetSets<ConvSetModel>().Count;
                }
                // For example, if the limit were 12, with 10 existing sets and 3 highlighted,
                // setCount is 13. The message is shown and nothing is copied. On an overwrite
                // import only the 3 incoming sets are counted.
                if (!IsPageGlobal && setCount > CommonFunctionalities.MaxSystemCount)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdCSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", prefixStr);
                    return;
                }
                // TaskScheduler.FromCurrentSynchronizationContext captures the calling thread's
                // context, so this method must be called on the UI thread. With
                // TaskContinuationOptions.None, AsyncDuplicateEnd also runs after a faulted copy,
                // which is where the progress bar is stopped.
                Task.Factory.StartNew<string>(AsyncDuplicateSets).ContinueWith(AsyncDuplicateEnd, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                ProgressBar.ShowProgressBarInUIThread(bImportOperation ? "Importing Conventional Frequency Set(s)" : "Duplicating Selected Conventional Frequency Set(s)");
            }
            Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", prefixStr);
        }


        /// <summary>
        /// Asks for confirmation, removes each highlighted set through BaseSet, then picks the next
        /// view from how many sets remain. HasSets is raised even when the user cancels the
        /// confirmation.
        /// </summary>
        public void DeleteConv()
        {
            Exception ex = null;
            try
            {
                object[] prefixStr = new object[1];
                prefixStr[0] = "DeleteConv()";
                Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", prefixStr);

                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime dateandTime = DateTime.Now;
                    Logger.Log(RPMLogType.GeneralLog, "Conv set delete start time : ", dateandTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                if (HighLightedConvSets != null && HighLightedConvSets.Count > 0)
                {
                    if (BaseSet.DeleteConfirmationDialogHandle())
                    {
                        // The progress bar covers only the removal loop and is stopped before
                        // navigation is published.
                        ProgressBar.ShowProgressBar(Translator.Translate.Translate("DeleteSetsProgressMsg").ToString());
                        foreach (ConvSetViewModel convSet in HighLightedConvSets)
                        {
                            BaseSet.RemoveSet(convSet);
                        }
                        ProgressBar.StopProgressbar();
                        // If sets remain, the view returns to the grid. If the last one was
                        // deleted, the view goes to the set edit view instead.
                        if (BaseSet.ConvFreqSetsList.Count > 0)
                        {
                            _eventAggregator.Publish(ViewModelEnum.StaticConventionalSetsGridViewModel);
                        }
                        else
                        {
                            _eventAggregator.Publish(ViewModelEnum.ConventionalSetEditViewModel);
                        }
                    }
                    RaisePropertyChanged("HasSets");
                }
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime dateandTime = DateTime.Now;
                    Logger.Log(RPMLogType.GeneralLog, "Conv set delete end time : ", dateandTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "DeleteConv()");
            }
            catch (Exception ex2)
            {
                ex = ex2;
                object[] logArray = new object[3];
                logArray[0] = "DeleteConv()";
                logArray[1] = ex.Message;
                logArray[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", logArray);
                throw;
            }
        }
        /// <summary>
        /// BaseSet.MakeGlobal works on BaseSet's own selection. The HighLightedConvSets read in the
        /// guard below points that selection at the personality's current selection first.
        /// </summary>
        public void MakeGlobal()
        {
            object[] prefixStr;
            try
            {
                prefixStr = new object[1];
                prefixStr[0] = "MakeGlobal()";
                Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", prefixStr);
                if (HighLightedConvSets != null && HighLightedConvSets.Count > 0)
                {
                    BaseSet.MakeGlobal(SetType.CONV);
                }
                Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "MakeGlobal()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "MakeGlobal()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Mirrors MakeGlobal, calling BaseSet.MakeLocal with the same guard and the same error
        /// logging.
        /// </summary>
        public void MakeLocal()
        {
            object[] prefixStr;
            try
            {
                prefixStr = new object[1];
                prefixStr[0] = "MakeLocal()";
                Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", prefixStr);
                if (HighLightedConvSets != null && HighLightedConvSets.Count > 0)
                {
                    BaseSet.MakeLocal(SetType.CONV);
                }
                Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "MakeLocal()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "MakeLocal()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Starts the use-global operation on the highlighted sets through AsyncUseGlobal. An empty
        /// selection does nothing.
        /// </summary>
        public void UseGlobalSet()
        {
            object[] prefixStr;
            try
            {
                prefixStr = new object[1];
                prefixStr[0] = "UseGlobalSet()";
                Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", prefixStr);
                if (HighLightedConvSets != null && HighLightedConvSets.Count > 0)
                {
                    AsyncUseGlobal();
                }
                Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "UseGlobalSet()");
            }
            catch (Exception ex)
            {
                object[] logArray = new object[3];
                logArray[0] = "UseGlobalSet()";
                logArray[1] = ex.Message;
                logArray[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", logArray);
                throw;
            }
        }
        /// <summary>
        /// On the global page, a set whose Tx range is not a valid bandsplit first needs a radio
        /// chosen in the synopsis. If the user confirms, the set's bandsplit, radio type and
        /// frequency limits are rewritten and it is marked edited. If the user declines, nothing
        /// opens. Otherwise BaseSet.HyperLinkClick opens the set.
        /// </summary>
        public void HyperLinkClick(object clicked)
        {
            ConvChannelViewModel convChannel = null;
            Exception ex = null;
            try
            {
                object[] prefixStr = new object[1];
                prefixStr[0] = "HyperLinkClick(Object^ clicked)";
                Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", prefixStr);
                SelectedConvSet = clicked as ConvSetViewModel;
                // The range text is TxMinFreq, " - ", then TxMaxFreq. For example, "136.000" and
                // "174.000" give "136.000 - 174.000". A clicked object that is not a
                // ConvSetViewModel leaves SelectedConvSet null, and this line then throws.
                if (IsPageGlobal && !PersonalityDistributor.CurrentPersonalitySynopsisVM.IsBandsplitValid(SelectedConvSet.TxMinFreq + " - " + SelectedConvSet.TxMaxFreq))
                {
                    if (PersonalityDistributor.CurrentPersonalitySynopsisVM.OkRadiosButtonClick())
                    {
                        PersonalitySynopsisViewModel personalitySynopsisVM = PersonalityDistributor.CurrentPersonalitySynopsisVM;
                        // Only the first entry of the active radio type's effective bandsplit is
                        // used.
                        SelectedConvSet.BandSplit = personalitySynopsisVM.ActiveRadioTypeBandSplit.EffectiveBandSplit[0];
                        SelectedConvSet.RadioTypeForGS = (String)personalitySynopsisVM.SelectedRadioType;
                        // Frequency limits are replaced only when the synopsis has a model
                        // bandsplit definition. Otherwise the set keeps its old Tx and Rx strings.
                        if (personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel != null && personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                        {
                            SelectedConvSet.TxMaxFreq = (personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl).ToString() + CommonFunctionalities.FrequencyDecimalNotation;
                            SelectedConvSet.TxMinFreq = (personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl).ToString() + CommonFunctionalities.FrequencyDecimalNotation;
                            SelectedConvSet.RxMaxFreq = (personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl).ToString() + CommonFunctionalities.FrequencyDecimalNotation;
                            SelectedConvSet.RxMinFreq = (personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl).ToString() + CommonFunctionalities.FrequencyDecimalNotation;
                        }
                        foreach (ConvChannelModel chModel in SelectedConvSet.CurrentConvSetModel.ListOfChannelOrGroup)
                        {
                            convChannel = new ConvChannelViewModel(chModel);
                            convChannel.RadioTypeForGS = SelectedConvSet.RadioTypeForGS;
                            convChannel.txMin = (int)Convert.ToDouble(SelectedConvSet.TxMinFreq);
                            convChannel.txMax = (int)Convert.ToDouble(SelectedConvSet.TxMaxFreq);
                            convChannel.rxMin = (int)Convert.ToDouble(SelectedConvSet.RxMinFreq);
                            convChannel.rxMax = (int)Convert.ToDouble(SelectedConvSet.RxMaxFreq);
                            convChannel.sTxMin = SelectedConvSet.TxMinFreq;
                            convChannel.sTxMax = SelectedConvSet.TxMaxFreq;
                            convChannel.sRxMin = SelectedConvSet.RxMinFreq;
                            convChannel.sRxMax = SelectedConvSet.RxMaxFreq;
                            convChannel.txLowDbl = (int)Convert.ToDouble(SelectedConvSet.TxMinFreq);
                            convChannel.txHighDbl = (int)Convert.ToDouble(SelectedConvSet.TxMaxFreq);
                            // Assigning each frequency to itself calls its setter again, after the
                            // limits above are already in place.
                            convChannel.TxFreq = convChannel.TxFreq;
                            convChannel.RxFreq = convChannel.RxFreq;
                        }
                        // IsEdited is the flag that SaveGlobalSets and CancelGlobalSets use to
                        // decide which sets to save or revert.
                        SelectedConvSet.IsEdited = true;
                    }
                    else
                    {
                        return;
                    }
                }
                BaseSet.HyperLinkClick(clicked);
                Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "HyperLinkClick(Object^ clicked)");
            }
            catch (Exception ex2)
            {
                ex = ex2;
                object[] logArray = new object[3];
                logArray[0] = "HyperLinkClick()";
                logArray[1] = ex.Message;
                logArray[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", logArray);
                throw;
            }
        }

        /// <summary>
        /// Saves each highlighted set that is marked edited, reports how many were saved, and
        /// empties the selection. GlobalViewModel is unsubscribed from the aggregator for the whole
        /// run.
        /// </summary>
        public void SaveGlobalSets()
        {
            bool errorOccured;
            try
            {
                // GlobalViewModel stops receiving aggregator events while sets are saved and is
                // subscribed again at the end, even if a save throws.
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);
                if (HighLightedConvSets != null && HighLightedConvSets.Count > 0)
                {
                    int count = 0;
                    errorOccured = false;
                    // Despite its name, errorOccured ends up true exactly when at least one
                    // highlighted set is edited. It is not an error flag. It decides whether the
                    // progress bar is shown and whether grid listeners are told about the change.
                    foreach (ConvSetViewModel convSet in HighLightedConvSets)
                    {
                        if (convSet.IsEdited)
                        {
                            errorOccured = true;
                            break;
                        }
                        errorOccured = false;
                    }
                    if (errorOccured)
                    {
                        ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    }
                    // The inner finally stops the progress bar even when a save throws. The
                    // exception then reaches the outer catch, is logged and is rethrown.
                    try
                    {
                        foreach (ConvSetViewModel convSet in HighLightedConvSets)
                        {
                            if (convSet.IsEdited)
                            {
                                BaseSet.SaveGlobalSet(convSet);
                                count++;
                            }
                        }
                    }
                    finally
                    {
                        if (errorOccured)
                        {
                            ProgressBar.StopProgressbar();
                        }
                    }

                    // If Atleast single set is getting saved then show the popup message
                    if (count > 0)
                    {
                        String lblText = "";
                        // For example, three highlighted sets with two of them edited give two
                        // saves, a count of 2 and the plural message.
                        if (count == 1)
                        {
                            lblText = "  File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            lblText = " Files are saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;

                        }

                        RPMMessageBox.Show(lblText, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    // The selection is cleared even when no set was edited and nothing was saved.
                    HighLightedConvSets.Clear();
                    if (errorOccured)
                    {
                        // Grid listeners are notified with null event args, and only when at least
                        // one edited set was saved.
                        raise_eGridDataChangedDelegateHandler(this, null);
                    }
                }

            }

            catch (Exception ex)
            {
                object[] logArray = new object[3];
                logArray[0] = "SaveGlobalSets()";
                logArray[1] = ex.Message;
                logArray[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", logArray);
                throw;
            }
            finally
            {
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }
        }

        /// <summary>
        /// Reverts each highlighted edited set through BaseSet.CancelGlobalSet, reports the count,
        /// clears the selection and refreshes HasSets. No aggregator unsubscribe happens here.
        /// </summary>
        public void CancelGlobalSets()
        {
            try
            {
                if (HighLightedConvSets != null && HighLightedConvSets.Count > 0)
                {
                    int count = 0;
                    foreach (ConvSetViewModel convSet in HighLightedConvSets)
                    {
                        if (convSet.IsEdited)
                        {
                            // The progress bar is shown once for each edited set. StopProgressbar
                            // after the loop runs whatever the count was.
                            ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                            BaseSet.CancelGlobalSet(convSet);
                            count++;
                        }
                    }
                        
                    ProgressBar.StopProgressbar();

                    // If Atleast single set is getting reverted then show the popup message
                    if (count > 0)
                    {
                        String lblText = "";
                        if (count == 1)
                        {
                            lblText = " File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            lblText = " Files are reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;

                        }

                        RPMMessageBox.Show(lblText, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    HighLightedConvSets.Clear();
                    RaisePropertyChanged("HasSets");
                }

            }

            catch (Exception ex)
            {
                object[] logArray = new object[3];
                logArray[0] = "CancelGlobalSets()";
                logArray[1] = ex.Message;
                logArray[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", logArray);
                throw;
            }
        }
        

        /// <summary>
        /// Appends 11 translated column titles after anything already in the list, in the order
        /// written here. A null list adds nothing and returns false.
        /// </summary>
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            bool retVal = false;

            if (pHeader != null)
            {
                pHeader.Add(Translator.Translate.Translate("Name").ToString());
                pHeader.Add(Translator.Translate.Translate("Type").ToString());
                pHeader.Add(Translator.Translate.Translate("BanSptMhz").ToString());
                pHeader.Add(Translator.Translate.Translate("Pri1Cha").ToString());
                pHeader.Add(Translator.Translate.Translate("Pri2Cha").ToString());
                pHeader.Add(Translator.Translate.Translate("AlterPTTCha").ToString());
                pHeader.Add(Translator.Translate.Translate("DataCCT").ToString());
                pHeader.Add(Translator.Translate.Translate("VotScan").ToString());
                pHeader.Add(Translator.Translate.Translate("ShStroVotCh").ToString());
                pHeader.Add(Translator.Translate.Translate("VotThre").ToString());
                pHeader.Add(Translator.Translate.Translate("RSSIdt").ToString());

                retVal = true;
            }
            return retVal;
        }

        
        /// <summary>
        /// Reading HighLightedConvSets also syncs BaseSet's selection, so callers get the same
        /// collection BaseSet acts on.
        /// </summary>
        public override ObservableCollection<Object> GetSelectedSets()
        {
            return HighLightedConvSets;
        }


        public override Object DispNoSetSelectedErrMsg()
        {
            return Translator.Translate.Translate("NoCFSetSelected");
        }

        /// <summary>
        /// Adds a set and returns the last entry of the list, which is the new set when OnAdd
        /// appends it at the end. An empty list after the add would make the index -1 and throw.
        /// </summary>
        public virtual Object AddData()
        {
            AddConvFreqSet();
            return ConvFreqSetsList[ConvFreqSetsList.Count - 1];
        }

        /// <summary>
        /// data must be a PersonalityModel, or the cast throws InvalidCastException. Each incoming
        /// set is wrapped twice, as separate view models in SelectedSets and in
        /// HighLightedConvSets, and the duplicate path copies the highlighted ones.
        /// </summary>
        public virtual void CompleteImport(Object data)
        {
            object[] logArray;
            try
            {
                ConventionalSetsGridViewModel cvsGridView;
                List<ConvSetModel> Conv = ((PersonalityModel)data).GetSets<ConvSetModel>(); 

                SelectedSets.Clear(); 
                HighLightedConvSets.Clear(); 

                foreach (ConvSetModel convModel in Conv) 
                { 
                    SelectedSets.Add(new ConvSetViewModel(convModel)); 
                    HighLightedConvSets.Add(new ConvSetViewModel(convModel)); 
                } 

                // Returns as soon as the background copy has started, or straight away if the
                // limit check refuses the copy. The incoming sets are removed from data in either
                // case.
                DuplicateConv(true);


                foreach (ConvSetModel convModel in Conv) 
                { 
                    ((PersonalityModel)data).RemoveSet<ConvSetModel>(convModel); 
                }

                SelectedSets.Clear();

                // After an import on the global page, the global index grid is reset so default
                // frequencies are selected again.
                if (IsPageGlobal)
                {
                    GlobalViewModel globalVM = GlobalViewModel.Instance;
                    if (globalVM != null)
                    {
                        cvsGridView = globalVM.cfsIndexGridView;
                        if (cvsGridView != null)
                        {
                            cvsGridView.IsDefaultFrequenciesSelected = true;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                logArray = new object[3];
                logArray[0] = "CompleteImport()";
                logArray[1] = ex.Message;
                logArray[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", logArray);
                throw;
            }
        }

        #region Properties

        /// <summary>
        /// There is no own storage: the grid binds straight to BaseSet's list, so the getter throws
        /// while BaseSet is null.
        /// </summary>
        public ObservableCollection<ConvSetViewModel> ConvFreqSetsList
        {
            get
            {
                return BaseSet.ConvFreqSetsList;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> SelectedSets
        {
            get { return _selectedSets; }
            set { _selectedSets = value; NotifyOfPropertyChange("SelectedSets"); }
        }

        /// <summary>
        /// The getter has a side effect. When a personality is loaded, it points
        /// BaseSet.SelectedConvSets at the personality's SelectedSets, so any read syncs the two.
        /// Without a personality, BaseSet's collection is used alone.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> HighLightedConvSets
        {
            get
            {
                // Accessing from Instances 
                if (CurrentPersonalityModel != null)
                {
                    BaseSet.SelectedConvSets = CurrentPersonalityModel.SelectedSets;
                    return BaseSet.SelectedConvSets;
                }
                else // TDD
                {
                    return BaseSet.SelectedConvSets;
                }

            }
            set
            {
                //HighLightedConvSets From Instances
                if (CurrentPersonalityModel != null)
                {
                    // The personality keeps the selection, and BaseSet is pointed at that same
                    // instance.
                    CurrentPersonalityModel.SelectedSets = value;
                    BaseSet.SelectedConvSets = CurrentPersonalityModel.SelectedSets;
                }

                else // TDD
                {
                    BaseSet.SelectedConvSets = value;
                }
            }            
        }

        /// <summary>
        /// Set by HyperLinkClick to the clicked set. Only plain storage happens here.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ConvSetViewModel SelectedConvSet
        {
            get { return selectedConvSet; }
            set { selectedConvSet = value; }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public Boolean HasSets
        {
            // Each read also raises IsConvCountReached, so its binding refreshes whenever HasSets
            // is read again.
            get
            {
                NotifyOfPropertyChange("IsConvCountReached");
                return ConvFreqSetsList.Count > 0;
            }
        }
        #region IsConvCountReached added for maximum conv sets

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ValueType ShowLimittedGridView
        {
            get { return showLimittedGridView; }
            set { showLimittedGridView = value ; NotifyOfPropertyChange("ShowLimittedGridView"); }
        }

        /// <summary>
        /// Despite the name, the value is false when the limit is reached. With a personality, 512
        /// or more sets on a non-global page gives false. 511 sets, any count on the global page,
        /// or no personality gives true.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public Boolean IsConvCountReached
        {
            get
            {
                if (CurrentPersonalityModel != null)
                {
                    if (CurrentPersonalityModel.GetSetsCount(ModelSetType.CONV) >= 512 && !BaseSet.IsGlobalPage)
                    {
                        return false;
                    }
                }
                return true;
            }
        }


        #endregion
        /// <summary>
        /// Mirrors BaseSet.IsGlobalPage. It decides the set-limit exemption, the bandsplit check in
        /// HyperLinkClick and the import reset.
        /// </summary>
        public Boolean IsPageGlobal
        {
            get {
                return BaseSet.IsGlobalPage; 
            }
        }
        #region Default Frequency Calc
        /// <summary>
        /// Raises a change notification on every set, even when the value is unchanged.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public Boolean IsDefaultFrequenciesSelected
        {
            get { return isDefaultFrequenciesSelected; }
            set
            {
                isDefaultFrequenciesSelected = value;
                NotifyOfPropertyChange("IsDefaultFrequenciesSelected");
            }
        }
        #endregion
        #endregion

        #region Private members

        #region Variables

        ConvSetViewModel selectedConvSet;
        /// <summary>
        /// Collects the copies whose source set had Scope on a non-global set page.
        /// AsyncDuplicateEnd passes them to BaseSet.MakeGlobalOfDuplicate, and each duplicate run
        /// replaces the collection.
        /// </summary>
        ObservableCollection<Object> modelColl;
        BaseSetsViewModel _baseSetsViewmodel;

        /// <summary>
        /// The sets view model of the personality (as the other set grids).
        /// </summary>
        public BaseSetsViewModel BaseSet
        {
            get { return _baseSetsViewmodel; }
            set { _baseSetsViewmodel = value; }
        }

        #endregion


        #region Duplicate

        /// <summary>
        /// Runs on a pool thread. The selection is snapshotted with ToList, so later changes to it
        /// do not affect this run. Editable sets are copied, or merged on an overwrite import. Sets
        /// that are not editable are listed in the returned text, which is null when none were
        /// skipped.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            List<Object> selectedSetObjs = HighLightedConvSets.ToList<Object>();

            modelColl = new ObservableCollection<object>();

            StringBuilder stringBuilder = null;
            foreach (ConvSetViewModel selectedSet in selectedSetObjs)
            {
                // The sets are fetched again for each selected set, so name matching sees copies
                // added earlier in the same run.
                List<ConvSetModel> convSets = CurrentPersonalityModel.GetSets<ConvSetModel>();

                if (selectedSet.IsEditable)
                {
                    // A unique name is generated first. During an import it is replaced by the
                    // incoming name unless that name already exists without overwrite.
                    string newName = BaseSet.generate_UniqueName("CONV");
                    ConvSetModel existsSetModel = null;
                    if (ImportViewModel.ImportInitiated)
                    {
                        newName = selectedSet.Name;
                        foreach (ConvSetModel convSetModel in convSets)
                        {
                            // The first set with the same name wins. For example, importing "A"
                            // when "A" exists keeps "A" and merges into it on overwrite. Without
                            // overwrite, the copy gets a fresh unique name.
                            if (convSetModel.Name == selectedSet.Name)
                            {
                                existsSetModel = convSetModel;
                                if (!ImportViewModel._overwrite)
                                {
                                    newName = BaseSet.generate_UniqueName("CONV");
                                }
                                break;
                            }

                        }
                    }
                    // The overwrite merge changes the existing set in place and creates no new
                    // set.
                    if (ImportViewModel.ImportInitiated && ImportViewModel._overwrite && existsSetModel != null)
                    {
                        if (IsPageGlobal)
                        {
                            existsSetModel.GlobalPersonalitySynopsis = selectedSet.CurrentConvSetModel.GlobalPersonalitySynopsis;
                        }
                        foreach (ConvChannelModel convChannelModel in selectedSet.CurrentConvSetModel.ListOfChannelOrGroup)
                        {
                            bool updated = false;
                            foreach (ConvChannelModel existChannelModel in existsSetModel.ListOfChannelOrGroup)
                            {
                                // Channels are matched by Order. An incoming channel with Order 3
                                // overwrites the existing one with Order 3, while Order 7 with no
                                // match is duplicated into the existing set.
                                if (convChannelModel.Order == existChannelModel.Order)
                                {
                                    ImportBase.SetOverrideProperty(new ConvChannelViewModel(existChannelModel), new ConvChannelViewModel(convChannelModel));
                                    updated = true;
                                    break;
                                }
                            }
                            if (!updated)
                            {
                                ConvChannelModel ch = CurrentPersonalityModel.DuplicateChannel<ConvChannelModel>(existsSetModel, convChannelModel, (ImportViewModel.ImportInitiated)) as ConvChannelModel;
                            }
                        }
                        ImportBase.SetOverrideProperty(new ConvSetViewModel(existsSetModel), new ConvSetViewModel(selectedSet.CurrentConvSetModel));
                        // Runs once, after every incoming channel has been merged or added.
                        existsSetModel.AssignDuplicateChannelReference();
                        // The merged set is not added to modelColl and is not logged as a
                        // duplicate.
                        continue;
                    }
                    // The "as" cast gives null for a result that is not a ConvSetModel, and the
                    // next line would then throw.
                    ConvSetModel setModel = CurrentPersonalityModel.DuplicateSet<ConvChannelModel>(selectedSet.CurrentConvSetModel, "CONV", (ImportViewModel.ImportInitiated)) as ConvSetModel;

                    setModel.Name = newName;
                    ConvSetViewModel setViewModel = new ConvSetViewModel(setModel);
                    setViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(BaseSet.viewModel_IsNameUnique);


                    setViewModel.TypeOfSet = "CONV";
                    setViewModel.BaseSet = BaseSet;

                    // On the global page, new copies count as unsaved, so SaveGlobalSets and
                    // CancelGlobalSets act on them.
                    if (BaseSet.IsGlobalPage)
                        setViewModel.IsEdited = true;
                    if (_nameHolder != null)
                    {
                        //Name is not updating when the Overwrite the same data
                        _nameHolder._currentName = setViewModel.Name;
                    }

                    // Invoke blocks this pool thread until BaseSet.AddSet has run on the UI
                    // thread, so the bound list and its CollectionChanged handlers are changed on
                    // the UI thread.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<Object>(BaseSet.AddSet), setViewModel);
                    if (selectedSet.Scope && !IsGlobalSetPage)
                        modelColl.Add(setViewModel);
                    object[] infoArray = new object[4];
                    infoArray[0] = "DuplicateConv()";
                    infoArray[1] = "Conventional Frequency ";
                    infoArray[2] = setViewModel.Name;
                    infoArray[3] = "is added by Duplicate";
                    Logger.Info(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", infoArray);
                    continue;
                }


                // The builder is created only for the first skipped set, which keeps the null
                // return for the case where none were skipped.
                if (stringBuilder == null)
                {
                    stringBuilder = new StringBuilder();
                }

                // AppendLine after the leading "\n" puts a blank line before each skipped name in
                // the message.
                stringBuilder.AppendLine(string.Format("\nSet Name - {0}", selectedSet.Name));

            }

            if (stringBuilder != null)
            {
                return stringBuilder.ToString();
            }
            return null;
        }

        /// <summary>
        /// Runs on the UI context after the copy finishes, even if it failed. A fault is logged,
        /// not rethrown.
        /// </summary>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            if (value.IsFaulted)
            {
                Exception baseException = value.Exception.GetBaseException();
                object[] logArray = { "AsyncDuplicateSets()", baseException.Message, baseException.StackTrace };
                Logger.Error(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", logArray);
            }
            // The progress bar is stopped before the global conversion and the navigation below.
            ProgressBar.StopProgressBarInUIThread();
            if (BaseSet != null && modelColl.Count > 0)
            {
                BaseSet.DuplicatedSetNamesMsg = "";
                // The message is cleared first, then the scoped copies are made global.
                BaseSet.MakeGlobalOfDuplicate(modelColl);
            }

            // With exactly one set, the view goes to the grid, and with none it goes to the edit
            // view. Two or more publish nothing.
            if (BaseSet.ConvFreqSetsList.Count == 1)
            {
                _eventAggregator.Publish(ViewModelEnum.StaticConventionalSetsGridViewModel);
            }
            else if(BaseSet.ConvFreqSetsList.Count == 0)
            {
                _eventAggregator.Publish(ViewModelEnum.ConventionalSetEditViewModel);
            }

            // Result is the list of skipped set names from AsyncDuplicateSets; null means nothing
            // was skipped. A faulted task has no result.
            if (!value.IsFaulted && value.Result != null)
            {
                string nameHolder = value.Result.ToString();
                // The translated header is put in front of the list of skipped set names.
                nameHolder = nameHolder.Insert(0, Translator.Translate.Translate("AACSetDuplicateTrunk").ToString() + "\n");


                RPMMessageBox.Show(nameHolder.ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }

            // Refreshes the limit binding, since the set count may have changed.
            NotifyOfPropertyChange("IsConvCountReached");
            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime dateandTime = DateTime.Now;
                Logger.Log(RPMLogType.GeneralLog, "Conv set duplicate end time : ", dateandTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }


        }

        #endregion

        #region Deactivate

        /// <summary>
        /// Does nothing on the global set page. Otherwise base deactivation runs first, and each
        /// set's view model is deactivated on a pool thread.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            if (!IsGlobalSetPage)
            {
                base.ViewModelDeactivate();
                CancellationToken ct = CancellationToken.None;
                // With OnlyOnRanToCompletion, AsyncDeactivateEnd runs only when AsyncDeactivate
                // succeeds. Its body is empty.
                Task.Factory.StartNew<string>(AsyncDeactivate).ContinueWith(AsyncDeactivateEnd, ct, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <summary>
        /// Runs on a pool thread and deactivates every set view model. zonesDeleted is true exactly
        /// when the list is non-empty, and the bulk unsubscribe happens only then.
        /// </summary>
        public string AsyncDeactivate()
        {
            Boolean zonesDeleted = false;
            foreach (ConvSetViewModel convSetViewModel in ConvFreqSetsList)
            {
                convSetViewModel.ViewModelDeactivate(true);
                zonesDeleted = true;
            }

            if (zonesDeleted)
            {
                // Common for both ConvSet and DigitalSet Instances
                _eventAggregator.BulkUnSubscribe("ConvSetViewModel");
            }
            return null;
        }

        public void AsyncDeactivateEnd(Task<string> value)
        {

        }

        #endregion

        #region Set Name Generator
        // Generate unique system name
        private string GenerateUniqueSystemName(String type)
        {
            // Only traces entry and exit and returns type unchanged, so "CONV" gives "CONV".
            object[] prefixStr;
            prefixStr = new object[1];
            prefixStr[0] = "GenerateUniqueSystemName(String^ type)";
            Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", prefixStr);
            Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "GenerateUniqueSystemName(String^ type)");
            return type;
        }
        // Order
        private string GenerateOrder()
        {
            string str;
            Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "GenerateOrder()");
            // The order is the local list count plus one, padded to two digits. 0 gives "01" and 9
            // gives "10". PadLeft never trims, so 99 gives "100".
            str = (this._convFreqSetsList.Count + 1).ToString();
            str = str.PadLeft(2, '0');
            Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "GenerateOrder()");
            return str;
        }

        #endregion

        #region Events

        /// <summary>
        /// Only the parameterless constructor hooks this handler. It raises HasSets for every kind
        /// of change to the list.
        /// </summary>
        void SetsCollection_Changed(Object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
            RaisePropertyChanged("HasSets");
            Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "ConventionalSetsGridViewModel", "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
        }
        #endregion

        #region UseGlobalSet

        /// <summary>
        /// Shows the progress bar, points BaseSet at the current selection, then runs
        /// AsyncUseGlobalConvSet on a pool thread. No continuation is attached here, so this method
        /// returns at once.
        /// </summary>
        private void AsyncUseGlobal()
        {
            ProgressBar.ShowProgressBar(BaseSet.GetNewProgbarViewModel("Using Global Conventional Set(s)"));
            BaseSet.SelectedConvSets = HighLightedConvSets;
            Task.Factory.StartNew(() => BaseSet.AsyncUseGlobalConvSet());
        }
        #endregion
        #endregion

    }
}
