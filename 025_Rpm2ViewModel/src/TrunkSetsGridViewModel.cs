/*
 * Backs the grid of trunk frequency sets, both inside a personality and on the global-set page.
 * The highlighted selection is held in SelectedSets, which uses the current PersonalityModel's
 * collection whenever one exists. Most grid commands go through the shared BaseSetsViewModel: the
 * selection is put into BaseSet.SelectedTrunkSets for the call and set back to null afterwards.
 * Duplicating and importing run AsyncDuplicateSets on a worker task, and AsyncDuplicateEnd
 * finishes on the UI thread by stopping the progress bar, making collected copies global and
 * listing sets that were skipped. Screen-mode messages from the event aggregator switch the grid
 * between limited and full layout, and changes to the base trunk-set collection refresh HasSets.
 */
namespace RPM2_ViewModel
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using Caliburn.Micro;

    using RPM2_Model;

    using RPM2_Utilities;

    #endregion

    /// <summary>
    /// Class declared to handle Trunk Sets Grid View
    /// </summary>
    [DefaultMember("Item")]
    public class TrunkSetsGridViewModel : BaseSetViewModel, IHandle<ViewScreenType>, ImportExport
    {
        #region Fields

        /// <summary>
        /// The _base sets viewmodel
        /// </summary>
        private BaseSetsViewModel _baseSetsViewmodel;

        /// <summary>
        /// The show limitted grid view
        /// </summary>
        private bool showLimittedGridView;

        /// <summary>
        /// The is default frequencies selected
        /// </summary>
        private bool isDefaultFrequenciesSelected;

        /// <summary>
        /// Selected trunk set
        /// </summary>
        private TrunkSetViewModel selectedTrunkSet;

        /// <summary>
        /// The selected sets
        /// </summary>
        private ObservableCollection<object> _selectedSets;

        /// <summary>
        /// The highlighted trunk set
        /// </summary>
        private ObservableCollection<object> highLightedTrunkSets;

        /// <summary>
        /// Gets or sets the model collection.
        /// </summary>
        /// <value>The model collection.</value>
        private ObservableCollection<object> modelColl;


        #endregion

        #region Constructor and Initialization 
        /// <summary>
        /// Parameterized Constructor of the TrunkSetsGridViewModel Class
        /// </summary>        
        public TrunkSetsGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            // Starts empty so that AsyncDuplicateEnd can read its Count even if no duplicate run
            // has replaced it yet.
            this.modelColl = new ObservableCollection<object>();
            // New grids start with default frequencies selected and with the limited layout that
            // Handle also uses for NormalMode.
            this.IsDefaultFrequenciesSelected = true;
            this.ShowLimittedGridView = true;

            // The SelectedSets setter is used, so if CurrentPersonalityModel is already set, the
            // personality's shared selection is replaced by this empty collection as well.
            this.SelectedSets = new ObservableCollection<object>();
        }

       

        /// <summary>
        /// Constructor of the TrunkSetsGridViewModel Class
        /// </summary>
        public TrunkSetsGridViewModel()
        {
            // Starts empty so that AsyncDuplicateEnd can read its Count before any duplicate run
            // replaces it.
            this.modelColl = new ObservableCollection<object>();

            Logger.TraceEnterMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "TrunkSetsGridViewModel(void)");
            // Subscribing the events of IHandle<ViewScreenType> interface
            this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            // The aggregator comes from the current personality view model, and registering this
            // instance is what routes ViewScreenType messages into Handle.
            this._eventAggregator.Subscribe(this);
            // Getting trunkSetsgrid collection from PersonalityDistributor class
            this._baseSetsViewmodel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
            // The TrunkSets property reads BaseSet.TrunkSets, so this is the collection the grid
            // shows; any add or remove raises HasSets through SetsCollection_Changed.
            this._baseSetsViewmodel.TrunkSets.CollectionChanged += this.SetsCollection_Changed;
            // ShowLimittedGridView is not set here, so it stays false (the full layout) until a
            // NormalMode message arrives.
            this.IsDefaultFrequenciesSelected = true;
            Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "TrunkSetsGridViewModel(void)");
        }
        #endregion

        #region Handling Screen-Changed

        /// <summary>
        /// Screen change handler
        /// </summary>     
        /// <param name="message">Screen chnaged to type</param>
        public virtual void Handle(ViewScreenType message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "Handle(ViewScreenType)");

            // SingleMode switches to the full grid and NormalMode to the limited one; any other
            // screen type leaves the current layout unchanged.
            if (message == ViewScreenType.SingleMode)
            {
                this.ShowLimittedGridView = false;
            }
            else if (message == ViewScreenType.NormalMode)
            {
                this.ShowLimittedGridView = true;
            }

            Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "Handle(ViewScreenType)");
        }

     
        #endregion

        #region Grid

        /// <summary>
        /// Add all the element names of the protected capabilities class to the grid header
        /// </summary>
        /// <param name="pHeader"> Referee of header collection where it is written</param>
        /// <returns>true if the values are added successfully to the provided collection, false otherwise</returns>
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            // Stays false only when no list is passed, and in that case nothing is added.
            bool returnValue = false;

            if (pHeader != null)
            {
                // Six translated headings are appended after any entries the caller already put in
                // the list, always in this fixed order.
                pHeader.Add(Translator.Translate.Translate("Name").ToString());
                pHeader.Add(Translator.Translate.Translate("Type").ToString());
                pHeader.Add(Translator.Translate.Translate("BanSptMhz").ToString());
                pHeader.Add(Translator.Translate.Translate("CCLim").ToString());
                pHeader.Add(Translator.Translate.Translate("EDACSbw").ToString());
                pHeader.Add(Translator.Translate.Translate("SigBaudRt").ToString());
                returnValue = true;
            }

            return returnValue;
        }

        #endregion

        #region Virtual functions

        /// <summary>
        /// Gets the selected sets.
        /// </summary>
        /// <returns></returns>
        public override ObservableCollection<object> GetSelectedSets()
        {
            // Returns the live selection collection itself, not a copy, so callers that change it
            // change the grid's selection.
            return this.HighLightedTrunkSets;
        }
      
        #region IImportExport Functions

        /// <summary>
        /// Disp the no set selected err MSG.
        /// </summary>
        /// <returns></returns>
        public override object DispNoSetSelectedErrMsg()
        {
            // Only builds and returns the translated text; showing it is left to the caller.
            return Translator.Translate.Translate("ExportP25Trunk");
        }

        /// <summary>
        /// Adds the data.
        /// </summary>
        /// <returns></returns>
        public virtual object AddData()
        {
            // The new set is added through BaseSet.OnAdd, and the toolbar events are published
            // there.
            this.AddTrunkSets();
            // The last entry of TrunkSets is taken as the set just added; if the collection were
            // still empty, index -1 would throw ArgumentOutOfRangeException.
            return this.TrunkSets[this.TrunkSets.Count - 1];
        }

        /// <summary>
        /// Completes the import.
        /// </summary>
        /// <param name="data">The data.</param>
        public virtual void CompleteImport(object data)
        {            
            try
            {
                // data must be a PersonalityModel; any other type throws InvalidCastException,
                // which the catch below logs and rethrows.
                List<TrunkSetModel> trunkSetCopyList = ((PersonalityModel)data).GetSets<TrunkSetModel>();

                // The imported sets are wrapped as view models and become the highlighted
                // selection, because DuplicateTrunk copies whatever is highlighted.
                this.HighLightedTrunkSets.Clear();
                foreach (TrunkSetModel trunkSetModel in trunkSetCopyList)
                {
                    this.HighLightedTrunkSets.Add(new TrunkSetViewModel(trunkSetModel));
                }

                // Because the duplication runs asynchronously, this call returns before the
                // copying is done; the removal and clearing below may run while the worker is
                // still copying, but it works from a snapshot taken before it started.
                this.DuplicateTrunk(true);
                // The imported set models are removed from the import personality one by one after
                // duplication has started.
                foreach (TrunkSetModel trunkSetModel in trunkSetCopyList)
                {
                    ((PersonalityModel)data).RemoveSet<TrunkSetModel>(trunkSetModel);
                }

                // Clearing afterwards leaves no imported wrappers selected in the grid.
                this.HighLightedTrunkSets.Clear();

                // On the global page, the global instance's trunk grid has its default-frequencies
                // flag turned back on; a null instance or grid is skipped.
                if (this.IsPageGlobal)
                {
                    GlobalViewModel global = GlobalViewModel.Instance;
                    if (null != global)
                    {
                        TrunkSetsGridViewModel trunkSetGridViewModel = global.tFSetsGridView;
                        if (null != trunkSetGridViewModel)
                        {
                            trunkSetGridViewModel.IsDefaultFrequenciesSelected = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "CompleteImport()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion IImportExport Functions

        /// <summary>
        /// Add the Trunked Set interacting with the data access layer
        /// </summary>
        public void AddTrunkSets()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "AddTrunkSets()");
                // Creation of the new P25 trunk set is handed to BaseSet; this method only
                // refreshes bindings and the toolbar afterwards.
                this.BaseSet.OnAdd(RPMDataType.P25Trunk);
                // HasSets is raised so the grid's empty or filled state follows the new count, and
                // its getter also raises IsTrunkCountReached.
                this.NotifyOfPropertyChange("HasSets");

                // A count of exactly 1 means the grid has just gained its first set, so the
                // toolbar is told a P25 trunk set is available. A count of 0 publishes
                // NoTrunkFreqSet. Counts of 2 or more publish nothing.
                if (this.BaseSet.TrunkSets.Count == 1)
                {
                    this._eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.P25TrunkSetAvailable));
                    Logger.Info(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "AddTrunkSets()", "One Trunk set added");
                }
                else if (this.BaseSet.TrunkSets.Count == 0)
                {
                    this._eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.NoTrunkFreqSet));
                    Logger.Info(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "AddTrunkSets()", "NoTrunkFreqSet");
                }

                Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "AddTrunkSets()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "AddTrunkSets()", ex.Message, ex.StackTrace);
                throw;
            }        
        }

        /// <summary>
        /// Deletes the selected sets.
        /// </summary>
        public void DeleteTrunk()
        {
            try
            {
                // Optional timing log, paired with the end-time entry near the end of the method.
                if (CommonFunctionalities.PersTimeLoggingEnable == true)
                {
                    DateTime dtNow = DateTime.Now;
                    Logger.Log(RPMLogType.Info, "Trunk set delete start time : ", dtNow.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }


                Logger.TraceEnterMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DeleteTrunk()");
                //// Checking whether the given set is empty and the operation is delete
                if (this.HighLightedTrunkSets != null && this.HighLightedTrunkSets.Count > 0)
                {
                    // refNames collects the names of sets that cannot be deleted, listToDelete the
                    // candidates, and listRefToTrunk the sets that must leave the selection.
                    StringBuilder refNames = new StringBuilder();
                    ObservableCollection<object> listToDelete = new ObservableCollection<object>();
                    ObservableCollection<object> listRefToTrunk = new ObservableCollection<object>();

                    // On a personality page, each selected set is checked for use elsewhere. For
                    // example, if A, B and C are selected and only B is referenced, the message
                    // names "B", B is dropped from the selection, and only A and C go on to
                    // deletion; with B and C referenced the text is "B, C".
                    if (!this.IsGlobalSetPage)
                    {
                        foreach (TrunkSetViewModel item in this.HighLightedTrunkSets)
                        {
                            bool isReferenced = false;
                            isReferenced = this.BaseSet.IsTrunkSetReferencedInOther(item);
                            if (isReferenced)
                            {
                                if (refNames.Length == 0)
                                {
                                    refNames.Append(item.Name);
                                }
                                else
                                {
                                    refNames.Append(", " + item.Name);
                                }

                                listRefToTrunk.Add(item);
                            }
                            else
                            {
                                listToDelete.Add(item);
                            }
                        }

                        // One message covers all referenced sets, with the comma-joined names put
                        // into the translated format string.
                        if (refNames.Length > 0)
                            RPMMessageBox.Show(string.Format(Translator.Translate.Translate("SetDeleteRestrictMsg").ToString(), refNames.ToString()),"Delete Global Set", MessageBoxButton.OK);

                        // Removing from HighLightedTrunkSets changes the shared selection, so the
                        // referenced sets are no longer highlighted after this call.
                        foreach (TrunkSetViewModel item in listRefToTrunk)
                        {
                            this.HighLightedTrunkSets.Remove(item);
                        }
                    }
                    else
                    {
                        // On the global-set page there is no reference check, and listToDelete
                        // becomes the selection collection itself rather than a copy.
                        listToDelete = this.HighLightedTrunkSets;
                    }

                    // The && short-circuits, so the confirmation dialog only appears when there is
                    // at least one candidate; nothing is removed unless the user confirms.
                    if (listToDelete.Count > 0 && this.BaseSet.DeleteConfirmationDialogHandle())
                    {
                        // Created only when the first non-editable set is found, so a null value
                        // means every candidate could be deleted.
                        StringBuilder nameForNotDelAAC = null;
                        RPM2_Utilities.ProgressBar.ShowProgressBar(Translator.Translate.Translate("DeleteSetsProgressMsg").ToString());

                        // Editable sets are removed through BaseSet; non-editable ones are kept
                        // and their names collected for a single message after the loop.
                        foreach (TrunkSetViewModel selecedSelItem in listToDelete)
                        {
                            if (selecedSelItem.IsEditable)
                            {
                                Logger.Info(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DeleteTrunk()", "Trunk Set ", selecedSelItem.Name, " is deleted");
                                foreach (ChildDataElementModel item in selecedSelItem.CurrentTrunkSetModel.ListOfChannelOrGroup)
                                {
                                    // Each channel or group of the set is pointed at this grid's
                                    // personality model before the set is removed.
                                    item.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                }

                                this.BaseSet.RemoveSet(selecedSelItem);                           
                            }
                            else
                            {
                                if (nameForNotDelAAC == null)
                                    nameForNotDelAAC = new StringBuilder();

                                // Each name line begins with a newline, so each skipped set adds a
                                // blank line followed by "Set Name - <name>".
                                nameForNotDelAAC.AppendLine(String.Format("\nSet Name - {0}", selecedSelItem.Name));
                            } 
                        }

                        // The progress bar is stopped before any message box, so the message is
                        // not hidden behind it.
                        RPM2_Utilities.ProgressBar.StopProgressbar();

                        if (nameForNotDelAAC != null)
                        {
                            // The translated heading goes in front of the collected names,
                            // followed by a line break.
                            nameForNotDelAAC.Insert(0, Translator.Translate.Translate("AACSetDeleteTrunk").ToString() + "\n");
                            RPMMessageBox.Show(nameForNotDelAAC.ToString(),"AAC Delete", MessageBoxButton.OK);
                        } 
                    }

                    // Raised even when the user cancelled or nothing was removed; the HasSets
                    // getter also refreshes IsTrunkCountReached.
                    this.RaisePropertyChanged("HasSets");               

                    // Once the last trunk set is gone, the bare NoTrunkFreqSet value is published,
                    // not wrapped in InitializeToolBarEA as AddTrunkSets does.
                    if (this.BaseSet.TrunkSets.Count == 0)
                        this._eventAggregator.Publish(ViewModelEnum.NoTrunkFreqSet);
                }

                if (CommonFunctionalities.PersTimeLoggingEnable == true)
                {
                    DateTime dtNow = DateTime.Now;
                    Logger.Log(RPMLogType.Info, "Trunk set delete end time : ", dtNow.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                    
                }

                Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DeleteTrunk()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DeleteTrunk()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Duplicates the specified trunk set with its trunk channels
        /// </summary>
        /// <param name="bImportOperation">if set to <c>true</c> [b import operation].</param>
        public void DuplicateTrunk(bool bImportOperation)
        {
            try
            {
                // The start time is logged only for a plain duplicate; during an import the
                // matching end-time entry in AsyncDuplicateEnd is skipped as well.
                if(CommonFunctionalities.PersTimeLoggingEnable == true && ImportViewModel.ImportInitiated == false)
                {
                    DateTime dtNow = DateTime.Now;
                    Logger.Log(RPMLogType.Info, "Trunk set duplicate start time : ", dtNow.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));                                              
                }

                Logger.TraceEnterMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DuplicateTrunk(bool bImportOperation)");

                if (this.HighLightedTrunkSets != null && this.HighLightedTrunkSets.Count > 0)
                {                    
                    // The limit comes from CommonFunctionalities.MaxSystemCount; the global page
                    // is exempt from both checks below.
                    int maxValue = CommonFunctionalities.MaxSystemCount;

                    if (bImportOperation)
                    {
                        // During an import with overwrite, only the number of imported sets is
                        // checked against the limit. Without overwrite, the grid count plus the
                        // imported count and the personality's trunk count plus the imported count
                        // are both checked. With a limit of 10, 8 sets already present and 3 to
                        // import, overwrite off gives 11 > 10 and the import is refused, while
                        // overwrite on compares only 3 and goes ahead.
                        if ((false == this.IsPageGlobal)
                                    && (((true == ImportViewModel._overwrite) && (this.HighLightedTrunkSets.Count > maxValue))
                                        || ((false == ImportViewModel._overwrite)
                                            && (((this.TrunkSets.Count + this.HighLightedTrunkSets.Count) > maxValue)
                                                 || ((this.CurrentPersonalityModel.GetSets<TrunkSetModel>().Count + this.HighLightedTrunkSets.Count) > maxValue)))))
                        {                         
                            // Refusal happens before any task starts, so no set is copied and the
                            // selection is left as it was.
                            RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                            Logger.Debug(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DuplicateTrunk(bool bImportOperation)", "Trunk Set count is exceed the limit");
                            Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DuplicateTrunk(bool bImportOperation)");
                            return;
                        }
                    }
                    else if ((false == IsPageGlobal) && (TrunkSets.Count + HighLightedTrunkSets.Count) > maxValue)
                    {
                        // A plain duplicate is refused when the grid count plus the number of
                        // highlighted sets would pass the limit, e.g. 9 + 2 = 11 > 10.
                        RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DuplicateTrunk(bool bImportOperation)", "Trunk Set count is exceed the limit");
                        Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DuplicateTrunk(bool bImportOperation)");
                        return;
                    }

                    // CancellationToken.None means the continuation cannot be cancelled.
                    CancellationToken token = CancellationToken.None;
                    // The worker gets a snapshot list, so later changes to the shared selection,
                    // such as CompleteImport clearing it, do not affect the copy loop.
                    List<object> highLightedSets = this.HighLightedTrunkSets.ToList();
                    Task<string> t1 = Task<string>.Factory.StartNew(() => this.AsyncDuplicateSets(highLightedSets));
                    // FromCurrentSynchronizationContext needs a synchronization context on the
                    // calling thread, so this method must be called from the UI thread.
                    // TaskContinuationOptions.None lets AsyncDuplicateEnd run even when the worker
                    // faults.
                    t1.ContinueWith(this.AsyncDuplicateEnd, token, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());

                    // The progress bar is shown after the task has already started, and
                    // AsyncDuplicateEnd stops it on the UI thread.
                    if (bImportOperation)
                        RPM2_Utilities.ProgressBar.ShowProgressBarInUIThread("Importing Trunked Frequency Set(s)");
                    else
                        RPM2_Utilities.ProgressBar.ShowProgressBarInUIThread("Duplicating Selected Trunked Frequency Set(s)");                  

                    // Raised now and again in AsyncDuplicateEnd, because the sets are only added
                    // once the worker has run.
                    this.NotifyOfPropertyChange("IsTrunkCountReached");
                }

                Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DuplicateTrunk(bool bImportOperation)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DuplicateTrunk()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Duplicates the specified trunk set with its trunk channels
        /// </summary>
        public void DuplicateTrunk()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DuplicateTrunk()");
            // The parameterless form is the non-import path: it uses the plain set-limit check,
            // the "Duplicating" progress text and timing logs.
            this.DuplicateTrunk(false);
            Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "DuplicateTrunk()");
        }

        /// <summary>
        /// Makes the global.
        /// </summary>
        public void MakeGlobal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "MakeGlobal()");
                if (this.HighLightedTrunkSets != null && this.HighLightedTrunkSets.Count > 0)
                {
                    // BaseSet.MakeGlobal reads the sets to convert from SelectedTrunkSets, so that
                    // property is filled only for this call and reset to null afterwards.
                    this.BaseSet.SelectedTrunkSets = this.HighLightedTrunkSets;
                    // The flag is set on the BaseSet of the global instance's trunk grid, so
                    // GlobalViewModel.Instance and its tFSetsGridView must both be non-null here.
                    GlobalViewModel.Instance.tFSetsGridView.BaseSet.IsTrunkSetMakeGlobal = true;
                    this.BaseSet.MakeGlobal(SetType.P25TrunkSet);
                    this.BaseSet.SelectedTrunkSets = null;
                }

                Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "MakeGlobal()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "MakeGlobal()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Makes the local.
        /// </summary>
        public void MakeLocal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "MakeLocal()");
                if (this.HighLightedTrunkSets != null && this.HighLightedTrunkSets.Count > 0)
                {
                    // Works like MakeGlobal: the selection is passed through
                    // BaseSet.SelectedTrunkSets only for the call to BaseSet.MakeLocal.
                    this.BaseSet.SelectedTrunkSets = this.HighLightedTrunkSets;
                    this.BaseSet.MakeLocal(SetType.P25TrunkSet);
                    this.BaseSet.SelectedTrunkSets = null;
                }

                Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "MakeLocal()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "MakeLocal()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Useglobals the set.
        /// </summary>
        public void UseGlobalSet()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "UseGlobalSet()");
                if (this.HighLightedTrunkSets != null && this.HighLightedTrunkSets.Count > 0)
                {
                    // AsyncUseGlobal returns as soon as its task is started, so errors raised
                    // inside that task are not caught by the catch below.
                    this.AsyncUseGlobal();
                }

                Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "UseGlobalSet()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "UseGlobalSet()", ex.Message, ex.StackTrace);
                throw;
            }           
        }


        /// <summary>
        /// Hyper link click
        /// </summary>
        /// <param name="clicked">Clicked object</param>
        public void HyperLinkClick(object clicked)
        {
            TrunkChannelViewModel _trunkSetChannel = null;
            PersonalitySynopsisViewModel personalitySynopsisVM = null;
            
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "HyperLinkClick(Object^)");
                // Any argument that is not a TrunkSetViewModel gives null here; on the global
                // page, the band-split check that follows would then throw NullReferenceException,
                // which is logged and rethrown.
                this.SelectedTrunkSet = clicked as TrunkSetViewModel;

                // check band split is valid one or not by using already saved bandsplit
                if (this.IsPageGlobal && !PersonalityDistributor.CurrentPersonalitySynopsisVM.IsBandsplitValid(this.SelectedTrunkSet.TxMinFreq + " - " + this.SelectedTrunkSet.TxMaxFreq))
                {
                    // opens the bandsplit wizard if it is not yet added.
                    if (PersonalityDistributor.CurrentPersonalitySynopsisVM.OkRadiosButtonClick())
                    {
                        // Reached only when the saved band splits do not cover the set's "min -
                        // max" transmit range and the user finished the radio/band-split wizard.
                        personalitySynopsisVM = PersonalityDistributor.CurrentPersonalitySynopsisVM;
                        // The first effective band split of the chosen radio type becomes the
                        // set's band split.
                        this.SelectedTrunkSet.BandSplit = personalitySynopsisVM.ActiveRadioTypeBandSplit.EffectiveBandSplit[0];
                        this.SelectedTrunkSet.RadioTypeForGS = (string)personalitySynopsisVM.SelectedRadioType;
                        if (personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel != null && personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                        {
                            double TxHigh = personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;
                            // Each limit is stored as text: the double's culture-dependent
                            // ToString followed by CommonFunctionalities.FrequencyDecimalNotation.
                            SelectedTrunkSet.TxMaxFreq = TxHigh.ToString() + CommonFunctionalities.FrequencyDecimalNotation;

                            double TxLow = personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                            SelectedTrunkSet.TxMinFreq = TxLow.ToString() + CommonFunctionalities.FrequencyDecimalNotation;

                            double RxHigh = personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl;
                            SelectedTrunkSet.RxMaxFreq = RxHigh.ToString() + CommonFunctionalities.FrequencyDecimalNotation;

                            double RxLow = personalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl;
                            SelectedTrunkSet.RxMinFreq = RxLow.ToString() + CommonFunctionalities.FrequencyDecimalNotation;
                        }

                        // Bind all the channels based on newly band split addition.
                        foreach (TrunkChannelModel item in this.SelectedTrunkSet.CurrentTrunkSetModel.ListOfChannelOrGroup)
                        {
                            // A new channel view model is built for each channel model so the new
                            // limits can be written onto it.
                            _trunkSetChannel = new TrunkChannelViewModel(item);
                            _trunkSetChannel.RadioTypeForTrunkGS = this.SelectedTrunkSet.RadioTypeForGS;
                            // The (int) casts truncate, so a limit such as 851.5 becomes 851 in
                            // the numeric fields, while the sTx/sRx fields keep the full text.
                            _trunkSetChannel.txMin = (int)Convert.ToDouble(this.SelectedTrunkSet.TxMinFreq);
                            _trunkSetChannel.txMax = (int)Convert.ToDouble(this.SelectedTrunkSet.TxMaxFreq);
                            _trunkSetChannel.rxMin = (int)Convert.ToDouble(this.SelectedTrunkSet.RxMinFreq);
                            _trunkSetChannel.rxMax = (int)Convert.ToDouble(this.SelectedTrunkSet.RxMaxFreq);
                            _trunkSetChannel.sTxMin = this.SelectedTrunkSet.TxMinFreq;
                            _trunkSetChannel.sTxMax = this.SelectedTrunkSet.TxMaxFreq;
                            _trunkSetChannel.sRxMin = this.SelectedTrunkSet.RxMinFreq;
                            _trunkSetChannel.sRxMax = this.SelectedTrunkSet.RxMaxFreq;
                            _trunkSetChannel.txLowDbl = (int)Convert.ToDouble(this.SelectedTrunkSet.TxMinFreq);
                            _trunkSetChannel.txHighDbl = (int)Convert.ToDouble(this.SelectedTrunkSet.TxMaxFreq);
                            // TxFreq and RxFreq are assigned their own values so they pass through
                            // their setters again once the limits above are set.
                            _trunkSetChannel.TxFreq = _trunkSetChannel.TxFreq;
                            _trunkSetChannel.RxFreq = _trunkSetChannel.RxFreq;
                        }
                        
                        // Marks the set as edited, which is the flag SaveGlobalSets and
                        // CancelGlobalSets use to decide what to save or revert.
                        this.SelectedTrunkSet.IsEdited = true;
                    }
                    else
                    {
                        // The user cancelled the wizard, so the editor is not opened.
                        return;
                    }
                }

                // BaseSet.HyperLinkClick sees a selection holding only the clicked set, and the
                // property is reset to null once it returns.
                this.BaseSet.SelectedTrunkSets = new ObservableCollection<object>();
                this.BaseSet.SelectedTrunkSets.Add(clicked);
                this.BaseSet.HyperLinkClick(clicked);
                this.BaseSet.SelectedTrunkSets = null;
                Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "HyperLinkClick(Object^)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "HyperLinkClick()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Saves the global sets.
        /// </summary>
        public void SaveGlobalSets()
        {
            try
            {
                // The global view model stops receiving aggregator events while saving; the
                // finally block subscribes it again even if an exception is thrown.
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);

                if (this.HighLightedTrunkSets != null && this.HighLightedTrunkSets.Count > 0)
                {
                    bool showProgbar = false;
                    int savedSetsCount = 0;

                    // Stops at the first edited set, so the progress bar is shown only when at
                    // least one set will be saved.
                    foreach (BaseSetViewModel item in this.HighLightedTrunkSets)
                    {
                        if (item.IsEdited)
                        {
                            showProgbar = true;
                            break;
                        }
                        else
                        {
                            showProgbar = false;
                        }
                    }

                    if (showProgbar)
                    {
                        RPM2_Utilities.ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    }

                    foreach (var item in this.HighLightedTrunkSets)
                    {
                        if (((BaseSetViewModel)item).IsEdited)
                        {
                            // Only sets marked IsEdited are saved; the rest are counted neither as
                            // saved nor as failed.
                            this.BaseSet.SaveGlobalSet(item);
                            savedSetsCount++;
                        }
                    }

                    if (showProgbar)
                    {
                        RPM2_Utilities.ProgressBar.StopProgressbar();
                    }

                    if (savedSetsCount > 0)
                    {
                        string savedTrunkSetStatus = "";
                        // The wording depends on the count (one file or several), and the text
                        // names the default global-set folder.
                        if (savedSetsCount == 1)
                        {
                            savedTrunkSetStatus = "  File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            savedTrunkSetStatus = " Files are saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }

                        RPMMessageBox.Show(savedTrunkSetStatus, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }

                    // The selection is cleared whether or not anything was saved.
                    this.HighLightedTrunkSets.Clear();
                }
            }
            catch (Exception ex)
            {
                // Stopping the progress bar here keeps it from staying on screen after a failed
                // save.
                RPM2_Utilities.ProgressBar.StopProgressbar();
                Logger.Error(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "SaveGlobalSets()", ex.Message, ex.StackTrace);
                throw;
            }
            finally
            {
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }
        }

        /// <summary>
        /// Cancels the global sets.
        /// </summary>
        public void CancelGlobalSets()
        {
            try
            {
                if (this.HighLightedTrunkSets != null && this.HighLightedTrunkSets.Count > 0)
                {
                    int revertedSetsCount = 0;

                    // Unlike SaveGlobalSets, the progress bar is shown even when no selected set
                    // is edited.
                    RPM2_Utilities.ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");

                    foreach (var item in this.HighLightedTrunkSets)
                    {
                        if (((BaseSetViewModel)item).IsEdited)
                        {
                            // Only edited sets are handed to BaseSet.CancelGlobalSet and counted
                            // as reverted.
                            this.BaseSet.CancelGlobalSet(item);
                            revertedSetsCount++;
                        }
                    }

                    RPM2_Utilities.ProgressBar.StopProgressbar();

                    if (revertedSetsCount > 0)
                    {
                        string revertTrunkSetStatus = "";
                        if (revertedSetsCount == 1)
                        {
                            revertTrunkSetStatus = " File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            revertTrunkSetStatus = " Files are reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }

                        RPMMessageBox.Show(revertTrunkSetStatus, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }

                    // After reverting, the selection is cleared and HasSets raised, since
                    // cancelling may change the set collection.
                    this.HighLightedTrunkSets.Clear();
                    this.RaisePropertyChanged("HasSets");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Programming, "ConventionalSetsGridViewModel", "CancelGlobalSets()", ex.Message, ex.StackTrace);
                throw;
            }
        }
      

        /// <summary>
        /// Deactivtes the asynchronous.
        /// </summary>
        /// <returns></returns>
        public string AsyncDeactivate()
        {
            // canDeactivated becomes true only if there is at least one trunk set. With an empty
            // collection no bulk unsubscribe happens, and the method always returns null.
            bool canDeactivated = false;
            foreach (TrunkSetViewModel trunk in this.TrunkSets)
            {
                trunk.ViewModelDeactivate(true);
                canDeactivated = true;
            }

            if (canDeactivated)
            {
                // Once every trunk set view model is deactivated, all aggregator subscriptions
                // grouped under "TrunkSetViewModel" are dropped in one call.
                _eventAggregator.BulkUnSubscribe("TrunkSetViewModel");
            }

            return null;
        }

        /// <summary>
        /// Deactivtes the asynchronous end.
        /// </summary>
        /// <param name="value">The value.</param>
        public void AsyncDeactivateEnd(Task<string> value)
        {
        }

        #region Properties

        /// <summary>
        /// Gets or sets the trunk sets.
        /// </summary>
        /// <value>The trunk sets.</value>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public ObservableCollection<object> TrunkSets
        {
            // A pass-through to BaseSet.TrunkSets, so reading it before BaseSet is assigned throws
            // NullReferenceException.
            get { return this.BaseSet.TrunkSets; }
        }

        /// <summary>
        /// Gets or sets the selected trunk set.
        /// </summary>
        /// <value>
        /// The selected trunk set.
        /// </value>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public TrunkSetViewModel SelectedTrunkSet
        {
            get { return this.selectedTrunkSet; }
            set { this.selectedTrunkSet = value; }
        }

        /// <summary>
        /// Gets or sets the high lighted trunk sets.
        /// </summary>
        /// <value>The high lighted trunk sets.</value>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public ObservableCollection<object> HighLightedTrunkSets
        {
            get
            {
                // Another name for SelectedSets, so both properties always refer to the same
                // collection and storage rules.
                return this.SelectedSets;
            }
            set
            {
                this.SelectedSets = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show limitted grid view].
        /// </summary>
        /// <value><c>true</c> if [show limitted grid view]; otherwise, <c>false</c>.</value>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool ShowLimittedGridView
        {
            get
            {
                return this.showLimittedGridView;
            }

            set
            {
                this.showLimittedGridView = value;
                // Raised on every assignment, even when the value does not change.
                this.NotifyOfPropertyChange("ShowLimittedGridView");
            }
        }

        /// <summary>
        /// Indicates no Set/Group defined
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool HasSets
        {
            get
            {
                // Reading HasSets also raises IsTrunkCountReached, so each HasSets notification
                // refreshes both bindings.
                this.NotifyOfPropertyChange("IsTrunkCountReached");
                return this.TrunkSets.Count > 0;
            }
        }

        /// <summary>
        /// Indicates trunk count is reached to maximum
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsTrunkCountReached
        {
            get
            {
                // Returns false only when a personality is loaded, it already holds 512 or more
                // trunk sets, and the page is not global. For example, 512 sets gives false and
                // 511 gives true; with no personality, or on the global page, the result is always
                // true.
                if ((this.CurrentPersonalityModel != null) && (this.CurrentPersonalityModel.GetSetsCount(ModelSetType.TRUNK) >= 512) && (BaseSet.IsGlobalPage == false))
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
        /// IsPageGlobal
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            get
            {
                // Reports false when BaseSet is not yet assigned, rather than throwing.
                return (this.BaseSet != null ? this.BaseSet.IsGlobalPage : false);
            }
        }

        /// <summary>
        /// Defualt freqs checked or not
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsDefaultFrequenciesSelected
        {
            get { return this.isDefaultFrequenciesSelected; }
            set
            {
                this.isDefaultFrequenciesSelected = value;
                this.NotifyOfPropertyChange("IsDefaultFrequenciesSelected");
            }
        }

        /// <summary>
        /// Selected sets
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSets
        {
            get
            {
                // When a personality is loaded, its own selection collection is returned and the
                // local field is ignored.
                if (this.CurrentPersonalityModel != null)
                {
                    return CurrentPersonalityModel.SelectedSets;
                }
                else
                {
                    return this._selectedSets;
                }
            }

            set
            {
                if (this.CurrentPersonalityModel != null)
                {
                    // Writing to both stores keeps the local field in step, so the same collection
                    // is still returned if the personality is later cleared.
                    CurrentPersonalityModel.SelectedSets = value;
                    this._selectedSets = value;
                }
                else
                {
                    this._selectedSets = value;
                }

                // Raised on every assignment, including the empty collection set by the
                // constructor.
                this.NotifyOfPropertyChange("SelectedSets");
            }
        }

        /// <summary>
        /// Set base sets view model
        /// </summary>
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

        #region DuplicateTrunk

        /// <summary>
        /// It duplicate the selected trunk sets available in high lighted trunk sets collection
        /// It interacts with the data access layer to duplicate the given grid view element
        /// and gets refreshed with the new sets after duplicating
        /// </summary>
        /// <returns>returns string</returns>
        public string AsyncDuplicateSets()
        {
            // DuplicateTrunk runs the copy on a worker thread; it returns null when every selected
            // set was duplicated, otherwise the list of names that were skipped because they are
            // not editable.
            // Works on a snapshot of the highlighted sets, so changes to the shared selection
            // while this loop runs do not break the enumeration.
            return this.AsyncDuplicateSets(this.HighLightedTrunkSets.ToList());
        }

        private string AsyncDuplicateSets(List<object> _tempHighLightedSets)
        {
            // Stays null unless a non-editable set is found, and the method's null result depends
            // on that.
            StringBuilder nameForNotDup = null;
            // Each run replaces the collection, so AsyncDuplicateEnd sees only the copies made by
            // this run.
            modelColl = new ObservableCollection<object>();
            foreach (TrunkSetViewModel _selectedHighLightedTrunkSet in _tempHighLightedSets)
            {
                // The personality's trunk sets are read again for each selected set, and this list
                // is searched for name matches during an import.
                List<TrunkSetModel> setModelList = CurrentPersonalityModel.GetSets<TrunkSetModel>();

                if (_selectedHighLightedTrunkSet.IsEditable)
                {
                    // Outside an import, every copy gets a freshly generated unique name.
                    String setName = this.BaseSet.generate_UniqueName("TRUNK");
                    TrunkSetModel existingTrunkSet = null;
                    // During an import, the imported name is kept and any existing set with that
                    // name is remembered. For example, importing "T1" when "T1" exists: with
                    // overwrite, the set is merged into the existing "T1"; without it, the copy
                    // gets a newly generated name.
                    if (ImportViewModel.ImportInitiated == true)
                    {
                        setName = _selectedHighLightedTrunkSet.Name;

                        foreach (var trunkSetModel in setModelList)
                        {
                            if (trunkSetModel.Name == _selectedHighLightedTrunkSet.Name)
                            {
                                existingTrunkSet = trunkSetModel;
                                if (ImportViewModel._overwrite == false)
                                {
                                    setName = this.BaseSet.generate_UniqueName("TRUNK");
                                }

                                break;
                            }
                        }
                    }

                    // The overwrite path: the imported set is merged into the existing set of the
                    // same name instead of being added as a new set.
                    if (ImportViewModel.ImportInitiated == true && ImportViewModel.ImportInitiated == true && ImportViewModel._overwrite == true && existingTrunkSet != null)
                    {
                        if (ImportViewModel.ImportInitiated == true && ImportViewModel._overwrite == true)
                        {
                            if (IsPageGlobal)
                            {
                                // On the global page, the imported radio type, the "min - max"
                                // band split and the global synopsis are carried over before the
                                // merge.
                                _selectedHighLightedTrunkSet.CurrentTrunkSetModel.SelectedRadioforGlobal = _selectedHighLightedTrunkSet.RadioTypeForGS;
                                _selectedHighLightedTrunkSet.CurrentTrunkSetModel.BandSplit = _selectedHighLightedTrunkSet.TxMinFreq + " - " + _selectedHighLightedTrunkSet.TxMaxFreq;
                                existingTrunkSet.GlobalPersonalitySynopsis = _selectedHighLightedTrunkSet.CurrentTrunkSetModel.GlobalPersonalitySynopsis;
                            }

                            TrunkChannelModel duplicatedTrunkChlModel = null;
                            // Channels are matched by Order. For example, with imported orders 1,
                            // 2, 3 and existing orders 1, 2, channels 1 and 2 overwrite the
                            // existing ones and channel 3 is duplicated into the existing set.
                            foreach (TrunkChannelModel trunkChannelModel in _selectedHighLightedTrunkSet.CurrentTrunkSetModel.ListOfChannelOrGroup)
                            {
                                bool bOrderMatch = false;
                                foreach (TrunkChannelModel tempChannelModel in existingTrunkSet.ListOfChannelOrGroup)
                                {
                                    if (trunkChannelModel.Order == tempChannelModel.Order)
                                    {
                                        ImportBase.SetOverrideProperty(new TrunkChannelViewModel(tempChannelModel), new TrunkChannelViewModel(trunkChannelModel));
                                        bOrderMatch = true;
                                        break;
                                    }
                                }

                                if (!bOrderMatch)
                                {
                                    duplicatedTrunkChlModel = CurrentPersonalityModel.DuplicateChannel<TrunkChannelModel>(existingTrunkSet, trunkChannelModel, ImportViewModel.ImportInitiated) as TrunkChannelModel;
                                }
                            }

                            // After the channels, the set-level properties of the imported set are
                            // written onto the existing one.
                            ImportBase.SetOverrideProperty(new TrunkSetViewModel(existingTrunkSet), new TrunkSetViewModel(_selectedHighLightedTrunkSet.CurrentTrunkSetModel));
                            existingTrunkSet.AssignDuplicateChannelReference();
                        }

                        // Merged sets skip the add below, so they never enter modelColl and are
                        // not passed to MakeGlobalOfDuplicate.
                        continue;
                    }
                    else
                    {
                        // A new copy of the set model is made through the personality, passing
                        // whether an import is in progress.
                        TrunkSetModel _trunkSetToDuplicate = CurrentPersonalityModel.DuplicateSet<TrunkChannelModel>(_selectedHighLightedTrunkSet.CurrentTrunkSetModel, "TRUNK", ImportViewModel.ImportInitiated) as TrunkSetModel;
                        if (ImportViewModel.ImportInitiated == true)
                        {
                            // During an import the copy takes setName, which is the imported name
                            // or, on a name clash without overwrite, a generated one.
                            _trunkSetToDuplicate.Name = setName;
                        }

                        TrunkSetViewModel _trunkSetDuplicated = new TrunkSetViewModel(_trunkSetToDuplicate);
                        // Hooks the new view model into BaseSet's name-uniqueness check, so later
                        // renames are validated against the other sets.
                        _trunkSetDuplicated.IsNameUnique += new EventHandler<ValidStringEventArgs>(this.BaseSet.viewModel_IsNameUnique);
                        _trunkSetDuplicated.TypeOfSet = "TRUNK";

                        // On the global page the copy is marked edited so it can be saved, and its
                        // radio type and band split come from the source view model if set,
                        // otherwise from the source model's global synopsis.
                        if (IsPageGlobal)
                        {
                            _trunkSetDuplicated.IsEdited = true;
                            if (_selectedHighLightedTrunkSet.RadioTypeForGS != null)
                            {
                                _trunkSetDuplicated.RadioTypeForGS = _selectedHighLightedTrunkSet.RadioTypeForGS;
                                _trunkSetDuplicated.BandSplit = _selectedHighLightedTrunkSet.BandSplit;
                            }
                            else if (_selectedHighLightedTrunkSet.CurrentTrunkSetModel != null && _selectedHighLightedTrunkSet.CurrentTrunkSetModel.GlobalPersonalitySynopsis != null)
                            {
                                _trunkSetDuplicated.RadioTypeForGS = Convert.ToString(_selectedHighLightedTrunkSet.CurrentTrunkSetModel.GlobalPersonalitySynopsis.SelectedRadioType);
                                _trunkSetDuplicated.BandSplit = _selectedHighLightedTrunkSet.TxMinFreq + " - " + _selectedHighLightedTrunkSet.TxMaxFreq;
                            }
                        }

                        // Dispatcher.Invoke runs BaseSet.AddSet on the UI thread and waits for it,
                        // so the worker never changes the bound collection directly.
                        System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(this.BaseSet.AddSet), _trunkSetDuplicated);
                        //if the set has been added and the scope is true we add it to the list. The overwritten is already in the collection so we should only aappend new if scope.                      
                        if (_selectedHighLightedTrunkSet.Scope == true)
                        {
                            // Copies of sets with Scope true are collected only on personality
                            // pages, for AsyncDuplicateEnd to make global.
                            if (!IsGlobalSetPage)
                            {
                                modelColl.Add(_trunkSetDuplicated);
                            }
                        }
                    }
                }
                else
                {
                    if (nameForNotDup == null)
                        nameForNotDup = new StringBuilder();

                    // Each line begins with a newline, matching the layout of the delete message.
                    nameForNotDup.AppendLine(String.Format("\nSet Name - {0}", _selectedHighLightedTrunkSet.Name));
                }
            }

            // null means no selected set was skipped; otherwise the collected names are returned.
            if (nameForNotDup != null)
            {
                return nameForNotDup.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Called when duplicated trunk ends.
        /// </summary>
        /// <param name="value">The value.</param>
        public void AsyncDuplicateEnd(Task<string> value)
        { 
            // Runs on the UI thread once AsyncDuplicateSets has finished, whether or not it threw,
            // so the progress bar is always stopped here.
            if (value.IsFaulted)
            {
                // GetBaseException unwraps the AggregateException so the log shows the original
                // error.
                Exception baseException = value.Exception.GetBaseException();
                Logger.Error(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "AsyncDuplicateSets()", baseException.Message, baseException.StackTrace);
            }
            // Stopped before any message box is shown, including after a fault.
            RPM2_Utilities.ProgressBar.StopProgressBarInUIThread();
            // Copies collected by the worker are made global here; DuplicatedSetNamesMsg is reset
            // to empty first.
            if (this.BaseSet != null && modelColl.Count > 0)
            {
                this.BaseSet.DuplicatedSetNamesMsg = "";
                this.BaseSet.MakeGlobalOfDuplicate(modelColl);
            }

            // A non-null result is the list of non-editable set names, shown after the translated
            // heading. A faulted task has no result.
            if (!value.IsFaulted && value.Result != null)
            {
                StringBuilder DuplicateTrunk = new StringBuilder(value.Result.ToString());
                DuplicateTrunk.Insert(0, Translator.Translate.Translate("AACSetDuplicateTrunk").ToString() + "\n");
                RPMMessageBox.Show(DuplicateTrunk.ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }

            // The count has changed by now, so the toolbar binding is refreshed.
            this.NotifyOfPropertyChange("IsTrunkCountReached");
            // This end-time entry appears only for plain duplicates, matching the start-time entry
            // in DuplicateTrunk.
            if (CommonFunctionalities.PersTimeLoggingEnable == true && ImportViewModel.ImportInitiated == false)
            {
                DateTime dtNow = DateTime.Now;
                Logger.Log(RPMLogType.Info, "Trunk set duplicate end time : ", dtNow.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));  

            }
        }

        #endregion DuplicateTrunk

        #region ViewAware Implementation
        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // On the global-set page nothing is deactivated, not even the base view model.
            if (!IsGlobalSetPage)
            {
                base.ViewModelDeactivate();
                CancellationToken token = CancellationToken.None;
                // AsyncDeactivate deactivates each trunk set on a worker task; the UI-thread
                // continuation runs only if the task completes without error, and it does nothing.
                Task<string> t1 = Task<string>.Factory.StartNew(this.AsyncDeactivate);
                t1.ContinueWith(this.AsyncDeactivateEnd, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
        #endregion ViewAware Implementation


        #region SetsCollection_Changed

        /// <summary>
        /// Sets the collection_ changed.
        /// </summary>
        /// <param name="Sender">The sender.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs" /> instance containing the event data.</param>
        private void SetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "SetsCollection_Changed(Object^, NotifyCollectionChangedEventArgs^)");
            // Any add, remove or reset of the base trunk sets refreshes HasSets, and through its
            // getter IsTrunkCountReached as well.
            this.RaisePropertyChanged("HasSets");
            Logger.TraceExitMethod(Logger.ScreenType.Programming, "TrunkSetsGridViewModel", "SetsCollection_Changed(Object^, NotifyCollectionChangedEventArgs^)");
        }

        #endregion

        /// <summary>
        /// Done the asynchronous use global.
        /// </summary>
        private void AsyncUseGlobal()
        {
            // The progress bar uses a view model built by BaseSet; no continuation is attached in
            // this method to stop it.
            RPM2_Utilities.ProgressBar.ShowProgressBar(this.BaseSet.GetNewProgbarViewModel("Using Global Trunk Set(s)"));
            // The worker reads the sets from BaseSet.SelectedTrunkSets, and this method does not
            // reset that property afterwards.
            this.BaseSet.SelectedTrunkSets = this.HighLightedTrunkSets;
            // The task is started and not awaited, so UseGlobalSet returns while the global sets
            // are still being applied.
            Task<string> t1 = Task<string>.Factory.StartNew(this.BaseSet.AsyncUseGlobalTrunkSet);
        }
        #endregion Virtual functions
    }
}
