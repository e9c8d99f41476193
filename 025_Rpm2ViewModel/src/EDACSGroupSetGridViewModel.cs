/*
 * Backs the EDACS group set grid. It takes add, delete, duplicate, global/local and save/revert
 * actions on the selected rows and passes them to the shared BaseSetsViewModel, which owns the
 * EDACSGroupSets collection. The selection lives in SelectedSets, which uses the current
 * personality model's selection when one exists, so the actions read the same list the grid
 * writes. Duplication and import share one path: DuplicateEDACSGroupSet checks the set limit,
 * snapshots the selection and runs AsyncDuplicateSets on a worker. AsyncDuplicateEnd then runs on
 * the UI context to stop the progress bar and report. Toolbar state and the add limit reach the UI
 * through the event aggregator and property notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Windows;
using Caliburn.Micro;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_Model;
using System.Threading;
using System.Reflection;
using System.Globalization;
using System.Threading.Tasks;
using System.Collections.Specialized;
using System.Yaml.Serialization;
namespace RPM2_ViewModel
{
    /// <summary>
    /// Grid view model for EDACS group sets. It is exported for composition, reacts to
    /// ViewScreenType messages, and supports import through AddData and CompleteImport.
    /// </summary>
    [DefaultMember("Item")]
    [Export(typeof(EDACSGroupSetGridViewModel))]
    public class EDACSGroupSetGridViewModel : BaseSetViewModel, IHandle<ViewScreenType>, RPM2_Utilities.ImportExport
    {
        readonly IDockAwareWindowManagers _windowManager;
        /// <summary>
        /// The shared sets view model. The grid collection, the unique name generator, the
        /// add/remove calls and the global-set operations used below all go through it, so it must
        /// be assigned before any action method runs.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewmodel;

        /// <summary>
        /// The sets view model of the personality (as the other set grids).
        /// </summary>
        public BaseSetsViewModel BaseSet
        {
            get { return _baseSetsViewmodel; }
            set { _baseSetsViewmodel = value; }
        }
        /// <summary>
        /// Holds the duplicated sets whose source had Scope true while this page is not the global
        /// set page. AsyncDuplicateSets refills it on the worker, and AsyncDuplicateEnd later hands
        /// it to MakeGlobalOfDuplicate.
        /// </summary>
        private ObservableCollection<Object> modelColl = new ObservableCollection<Object>();
        /// <summary>
        /// Backing field for SelectedSets. MakeGlobal, MakeLocal and UseGlobalSet check this field
        /// directly rather than the property.
        /// </summary>
        private ObservableCollection<Object> _selectedSets;
        private EDACSGroupSet _selectedSet;
        private Boolean _showLimittedGridView;
        /// <summary>
        /// Constructor Initializes CurrentPersonalityModel, and registers to personality creation complete event.
        /// </summary>
        /// <param name="personality">New personality created</param>
        /// <param name="windowManager">Reference to IWindowManager</param>
        public EDACSGroupSetGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            // The assignment goes through the SelectedSets setter. When a personality model is
            // present, the setter also makes this collection the personality model's selection.
            SelectedSets = new ObservableCollection<Object>();
        }

        /// <summary>
        /// Parameterless constructor. It assigns no selection collection, so SelectedSets reads
        /// null until one is assigned, unless a personality model is present.
        /// </summary>
        public EDACSGroupSetGridViewModel()
        {
        }

        /// <summary>
        /// Called only from Dispose(true). It stops this instance from receiving event aggregator
        /// messages, such as ViewScreenType, after disposal.
        /// </summary>
        private void DisposeManagedResources()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "~EDACSGroupSetGridViewModel()");
            // Without this unsubscribe the aggregator would keep delivering messages to a disposed
            // instance.
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "~EDACSGroupSetGridViewModel()");
        }

        /// <summary>
        /// Switches between the normal and the limited grid view.
        /// </summary>
        /// <param name="message">Requested view type</param>
        /// 
        public virtual void Handle(ViewScreenType message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "Handle(ViewScreenType message)");
            // Any other ViewScreenType value leaves the current grid mode unchanged.
            if (message == ViewScreenType.NormalView)
            {
                ShowLimittedGridView = false;
            }
            else if (message == ViewScreenType.LimittedView)
            {
                ShowLimittedGridView = true;
            }
            Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "Handle(ViewScreenType message)");
        }

        /// <summary>
        /// Adds new EDACSGroupSet to EDACSGroupSets collection.
        /// </summary>
        public void AddEDACSGroupSet()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "AddEDACSGroupSet()");

                // BaseSet creates the new set in the shared collection. The selection is then
                // cleared so no previously selected row stays highlighted alongside the new one.
                BaseSet.OnAdd(RPMDataType.EDACSGroupSet);
                SelectedSets.Clear();

                // Raising HasSets also raises IsEDACSGroupSetCountReached, because the HasSets
                // getter notifies that property each time it is read.
                RaisePropertyChanged("HasSets");

                if (BaseSet.EDACSGroupSets.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.EdacsGroupSetOperation));
                }

                // With exactly one set the full toolbar is published. With none, only the add
                // operation is offered. Larger counts publish nothing here.
                if (BaseSet.EDACSGroupSets.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.EdacsGroupSetOperation));
                }
                else if (BaseSet.EDACSGroupSets.Count == 0)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.NoEdacsGroupSetOperationAddOnly));
                }

                Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "AddEDACSGroupSet()");
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "AddEDACSGroupSet()", e.Message, e.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// Deletes EDACSGroupSet(s) from EDACSGroupSets collection.
        /// If user has selected more than one item in the data grid, all selected items are removed.
        /// </summary>
        public void DeleteEDACSGroupSet()
        {
            try
            {
                // The start and end times are logged only when personality time logging is
                // enabled, so a delete can be measured.
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime strtTime = DateTime.Now;
                    Logger.Log(RPMLogType.TimeLog, "EADCS set delete start time : ", strtTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
                Logger.TraceEnterMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DeleteEDACSGroupSet()");

                // Nothing happens when there is no selection, apart from the trace and time log.
                if (SelectedSets != null && SelectedSets.Count > 0)
                {
                    // Tracks a grid position used after the removals to choose which row becomes
                    // selected next. It stays -1 if no position is found.
                    int deletedItemIndex = -1;

                    // The user is asked to confirm first. When they decline, nothing is removed,
                    // but HasSets is still raised below.
                    if (BaseSet.DeleteConfirmationDialogHandle())
                    {
                        StringBuilder nonEditableSetNames = null;
                        ProgressBar.ShowProgressBar("Deleting Selected Set(s)");
                        // Works from a separate list of the editable selected sets. Removing sets
                        // can change the bound selection, and the loop would otherwise run over a
                        // collection that is changing.
                        List<EDACSGroupSet> temp_SelectedSets = new List<EDACSGroupSet>();
                        foreach (EDACSGroupSet item in SelectedSets)
                        {
                            if (item.IsEditable)
                                temp_SelectedSets.Add(item);
                        }
                        foreach (EDACSGroupSet set in temp_SelectedSets)
                        {
                            if (set.IsEditable)
                            {
                                Logger.Info(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DeleteEDACSGroupSet()", "EDACS Group Set ", set.Name, " is deleted");
                                // Before the set is removed, each of its channels or groups is
                                // pointed back at the current personality model.
                                foreach (ChildDataElementModel channel in set.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
                                {
                                    channel.CurrentPersonalityModel = CurrentPersonalityModel;
                                }
                                BaseSet.RemoveSet(set);
                            }
                            else
                            {
                                if (nonEditableSetNames == null)
                                {
                                    nonEditableSetNames = new StringBuilder();
                                }
                                nonEditableSetNames.AppendLine("\nSet Name - " + set.Name);
                            }
                            // IndexOf gives -1 for a set that is no longer in the collection. The
                            // tracked index moves up to the set's current position when that is
                            // not below it, and otherwise steps down by one.
                            if (deletedItemIndex <= BaseSet.EDACSGroupSets.IndexOf(set))
                            {
                                deletedItemIndex = BaseSet.EDACSGroupSets.IndexOf(set);
                            }
                            else
                            {
                                deletedItemIndex--;
                            }
                        }
                        ProgressBar.StopProgressbar();
                        // The names of non-editable sets are shown under a translated heading,
                        // which is inserted at the start of the builder.
                        if (nonEditableSetNames != null)
                        {
                            nonEditableSetNames.Insert(0, Translate.Translate("AACSetDeleteEDACSgroup").ToString() + "\n");
                            RPMMessageBox.Show(nonEditableSetNames.ToString(), "AAC Delete", MessageBoxButton.OK);
                        }


                        // If the tracked index is past the end, for example 5 when only 5 sets
                        // remain, the last remaining set is selected. Otherwise the set now at
                        // that index is selected. When the grid is empty, the selection is left as
                        // it is.
                        if (deletedItemIndex != -1)
                        {
                            // Deleted element from last
                            if (deletedItemIndex >= BaseSet.EDACSGroupSets.Count)
                            {
                                if (BaseSet.EDACSGroupSets.Count > 0)
                                {
                                    SelectedSets.Clear();
                                    SelectedSets.Add(BaseSet.EDACSGroupSets[BaseSet.EDACSGroupSets.Count - 1]);
                                }
                            }
                            else
                            {
                                SelectedSets.Clear();
                                SelectedSets.Add(BaseSet.EDACSGroupSets[deletedItemIndex]);
                            }
                        }
                    }
                    RaisePropertyChanged("HasSets");
                    // When the grid becomes empty, the add-only toolbar state is published.
                    if (BaseSet.EDACSGroupSets.Count == 0)
                    {
                        _eventAggregator.Publish(ViewModelEnum.NoEdacsGroupSetOperationAddOnly);
                    }
                }
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime endTime = DateTime.Now;
                    Logger.Log(RPMLogType.TimeLog, "EADCS set delete end time : ", endTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
                Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DeleteEDACSGroupSet()");

            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DeleteEDACSGroupSet()", e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Shared entry point for both UI duplication and import. bImportOperation chooses which
        /// limit checks apply and which progress text is shown.
        /// </summary>
        public void DuplicateEDACSGroupSet(bool bImportOperation)
        {
            // The time log is skipped during an import, so the import's own timing is not split
            // into per-type entries.
            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime strtTime = DateTime.Now;
                Logger.Log(RPMLogType.TimeLog, "EADCS set duplicate start time : ", strtTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }
            Logger.TraceEnterMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()");

            if (SelectedSets != null && SelectedSets.Count > 0)
            {
                // The cap comes from CommonFunctionalities.MaxSystemCount. For example, with a cap
                // of 512, a grid of 500 sets and 20 selected, 520 > 512, so the user is warned and
                // nothing is copied. On the global set page none of these checks apply.
                int maxEdacsGrpSetCount = CommonFunctionalities.MaxSystemCount;
                if (bImportOperation == true)
                {
                    // When overwriting on import, existing sets can be replaced in place, so only
                    // the number of incoming sets is checked against the cap.
                    if (!IsPageGlobal && ImportViewModel._overwrite == true && SelectedSets.Count > maxEdacsGrpSetCount)
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToEcdEDACSGSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()", "EDACS Groupset duplicate is done");
                        Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()");
                        return;
                    }
                    // When not overwriting, each incoming set adds one. The total is checked both
                    // against the grid collection and against the sets stored in the personality
                    // model.
                    if (!IsPageGlobal && ImportViewModel._overwrite == false && (SelectedSets.Count + EDACSGroupSets.Count) > maxEdacsGrpSetCount)
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToEcdEDACSGSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()", "EDACS Groupset duplicate is done");
                        Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()");
                        return;
                    }
                    if (!IsPageGlobal && ImportViewModel._overwrite == false && ((CurrentPersonalityModel.GetSets<EdacsGroupSetModel>().Count + SelectedSets.Count) > maxEdacsGrpSetCount))
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToEcdEDACSGSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()", "EDACS Groupset duplicate is done");
                        Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()");
                        return;
                    }
                }
                else
                {
                    // Plain duplication adds one new set per selected set, so the selection count
                    // plus the current grid count must stay within the cap.
                    if (!IsPageGlobal && ((SelectedSets.Count + EDACSGroupSets.Count) > maxEdacsGrpSetCount))
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToEcdEDACSGSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()", "EDACS Groupset duplicate is done");
                        Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()");
                        return;
                    }
                }
                // The copying runs on a worker thread. The continuation is bound to the UI
                // synchronization context, so AsyncDuplicateEnd can touch bindings and show
                // message boxes; it runs whether the worker finished or faulted.
                var context = CancellationToken.None;
                // A copy of the selection is taken on the UI thread before the worker starts, so
                // later clears or changes to SelectedSets do not affect the sets being copied.
                List<object> setsToDuplicate = SelectedSets.ToList<object>();
                Task.Factory.StartNew<string>(() => this.AsyncDuplicateSets(setsToDuplicate)).ContinueWith(this.AsyncDuplicateEnd, context, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                // The progress bar is shown after the work is queued. AsyncDuplicateEnd stops it
                // whether the worker succeeds or fails.
                if (bImportOperation == true)
                {
                    ProgressBar.ShowProgressBarInUIThread("Importing Selected EDACS Group Set(s)");
                }
                else
                {
                    ProgressBar.ShowProgressBarInUIThread("Duplicating Selected EDACS Group Set(s)");
                }
            }
            // HasSets is raised here even while the duplicate is still running. AsyncDuplicateEnd
            // raises the count flag again once the copy is done.
            RaisePropertyChanged("HasSets");
            Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()");
        }
        /// <summary>
        /// Parameterless overload for the UI duplicate action. It always takes the non-import path.
        /// </summary>
        public void DuplicateEDACSGroupSet()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()");

            DuplicateEDACSGroupSet(false);

            Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()");

        }

        /// <summary>
        /// Handler for hyper link clicks on the data grid. Change to edit view.
        /// </summary>
        public void HyperLinkClick(Object clicked)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "HyperLinkClick(Object ^clicked)");

                // The clicked item must be an EDACSGroupSet. Any other type throws an
                // InvalidCastException, which is logged and rethrown.
                this.SelectedSet = (EDACSGroupSet)clicked;
                BaseSet.HyperLinkClick(clicked);

                Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "HyperLinkClick(Object ^clicked)");
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "HyperLinkClick()", e.Message, e.StackTrace);
                throw;
            }
        }

        public void MakeGlobal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetsGridViewModel", "MakeGlobal()");

                // The guard reads the backing field, while the selection handed to BaseSet is the
                // SelectedSets property, which can be the personality model's collection.
                ObservableCollection<Object> _selectedSets = this._selectedSets;

                if (_selectedSets != null && _selectedSets.Count > 0)
                {
                    // BaseSet reads the selection from SelectedEdacsGroupSets during MakeGlobal.
                    // The property is reset to null afterwards, so the selection is only visible
                    // to BaseSet for this call.
                    BaseSet.SelectedEdacsGroupSets = SelectedSets;
                    BaseSet.MakeGlobal(SetType.EGROUP);
                    BaseSet.SelectedEdacsGroupSets = null;
                }

                Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetsGridViewModel", "MakeGlobal()");
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "MakeGlobal()", e.Message, e.StackTrace);
                throw;
            }
        }
        public void MakeLocal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetsGridViewModel", "MakeLocal()");

                ObservableCollection<Object> _selectedSets = this._selectedSets;

                if (_selectedSets != null && _selectedSets.Count > 0)
                {
                    // Same hand-over pattern as MakeGlobal. The selection is assigned, used for
                    // the local conversion, and then cleared from BaseSet.
                    BaseSet.SelectedEdacsGroupSets = SelectedSets;
                    BaseSet.MakeLocal(SetType.EGROUP);
                    BaseSet.SelectedEdacsGroupSets = null;
                }

                Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetsGridViewModel", "MakeLocal()");
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "MakeLocal()", e.Message, e.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Use global EDACS groupset.
        /// </summary>
        public void UseGlobalSet()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetsGridViewModel", "UseGlobalSet()");

                ObservableCollection<Object> _selectedSets = this._selectedSets;

                if (_selectedSets != null && _selectedSets.Count > 0)
                {
                    // The work runs on a worker through AsyncUseGlobal. This method returns before
                    // the global sets are applied.
                    AsyncUseGlobal();
                }

                Logger.TraceExitMethod(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetsGridViewModel", "UseGlobalSet()");
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "UseGlobalSet()", e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Saves each edited set in the selection to the global set folder, then clears the
        /// selection. Every selected item must be a BaseSetViewModel, or the casts throw.
        /// </summary>
        public void SaveGlobalSets()
        {
            try
            {
                // Unsubscribe to the global viewmodel
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);

                // Nothing is saved when the selection is empty or missing. The global view model
                // is still subscribed again in the finally block.
                if (SelectedSets != null && SelectedSets.Count > 0)
                {
                    Boolean HasEditedSet = false;
                    // This first pass only finds out whether any set is edited, so the progress
                    // bar is shown only when there is something to save.
                    foreach (BaseSetViewModel setViewModel in SelectedSets)
                    {
                        if (setViewModel.IsEdited == true)
                        {
                            HasEditedSet = true;
                            break;
                        }
                        HasEditedSet = false;
                    }
                    int count = 0;
                    if (HasEditedSet == true)
                    {
                        ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    }

                    foreach (Object baseSetViewModel in SelectedSets)
                    {
                        if (((BaseSetViewModel)baseSetViewModel).IsEdited == true)
                        {
                            // Only edited sets are saved. The count decides whether a singular or
                            // plural message is shown, and whether any message is shown at all.
                            BaseSet.SaveGlobalSet(baseSetViewModel);
                            count++;
                        }
                    }
                    if (HasEditedSet == true)
                    {
                        ProgressBar.StopProgressbar();
                    }
                    if (count > 0)
                    {
                        String bodyMessage = "";
                        if (count == 1)
                        {
                            bodyMessage = "  File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            bodyMessage = " Files are saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        RPMMessageBox.Show(bodyMessage, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    SelectedSets.Clear();
                }

            }
            catch (Exception e)
            {
                // The progress bar is stopped before the error is logged and rethrown, so it does
                // not stay open after a failure.
                ProgressBar.StopProgressbar();
                Logger.Error(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "SaveGlobalSets()", e.Message, e.StackTrace);
                throw;
            }
            finally
            {
                // Subscribe to global viewmodel
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }

        }

        /// <summary>
        /// Reverts each edited set in the selection through BaseSet.CancelGlobalSet. Unlike the
        /// save, the progress bar is shown whenever the selection is not empty, even if nothing is
        /// edited.
        /// </summary>
        public void CancelGlobalSets()
        {
            try
            {
                if (SelectedSets != null && SelectedSets.Count > 0)
                {
                    int count = 0;
                    ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                    foreach (Object baseSetViewModel in SelectedSets)
                    {
                        if (((BaseSetViewModel)baseSetViewModel).IsEdited == true)
                        {
                            BaseSet.CancelGlobalSet(baseSetViewModel);
                            count++;
                        }
                    }
                    ProgressBar.StopProgressbar();
                    if (count > 0)
                    {
                        String bodyMessage = "";
                        if (count == 1)
                        {
                            // One reverted set gives the singular message. Two or more give the
                            // plural. Zero gives no message.
                            bodyMessage = " File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            bodyMessage = " Files are reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        RPMMessageBox.Show(bodyMessage, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    // Clear selections
                    SelectedSets.Clear();
                    RaisePropertyChanged("HasSets");
                }
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "CancelGlobalSets()", e.Message, e.StackTrace);
                throw;
            }
        }

        #region PROPERTIES

        /// <summary>
        /// Fills the detailed grid header with six translated column titles, in display order. A
        /// null list adds nothing and returns false.
        /// </summary>
        public override Boolean AddDetailedSetGridHeader(List<string> pHeader)
        {
            Boolean retVal = false;
            if (pHeader != null)
            {
                pHeader.Add(Translate.Translate("Name").ToString());
                pHeader.Add(Translate.Translate("Type").ToString());
                pHeader.Add(Translate.Translate("EHGrp").ToString());
                pHeader.Add(Translate.Translate("priotalkgrp").ToString());
                pHeader.Add(Translate.Translate("Priority1Group").ToString());
                pHeader.Add(Translate.Translate("Priority2Group").ToString());
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Lets the base set logic work on this grid's selection without knowing its concrete type.
        /// </summary>
        public override ObservableCollection<Object> GetSelectedSets()
        {
            return SelectedSets;
        }

        public override Object DispNoSetSelectedErrMsg()
        {
            return Translate.Translate("NoEDACSGrpSetSelected");
        }

        /// <summary>
        /// EDACSGroupSet property exposed for binding
        /// </summary>
        public ObservableCollection<EDACSGroupSet> EDACSGroupSets
        {
            get
            {
                // There is no local copy. The grid binds straight to the collection owned by
                // BaseSet, so BaseSet must be set before this property is read.
                return BaseSet.EDACSGroupSets;
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> SelectedSets
        {
            // When a personality model exists, it owns the selection, so this grid and the other
            // code that uses the personality model see the same collection.
            get
            {
                if (CurrentPersonalityModel != null)
                    return CurrentPersonalityModel.SelectedSets;
                return _selectedSets;
            }
            set
            {
                // The setter writes the value to the personality model, when there is one, and
                // always to the backing field.
                if (CurrentPersonalityModel!=null)
                {
                    CurrentPersonalityModel.SelectedSets = value;
                    _selectedSets = value;
                }
                else
                {
                    _selectedSets = value;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public EDACSGroupSet SelectedSet
        {
            get
            {
                return _selectedSet;
            }
            set
            {
                _selectedSet = value;
            }
        }

        /// <summary>
        /// HasSets property exposed for binding
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean HasSets
        {
            get
            {
                // Each read of HasSets also refreshes IsEDACSGroupSetCountReached. Raising HasSets
                // after adds or deletes therefore updates both bindings.
                this.NotifyOfPropertyChange("IsEDACSGroupSetCountReached");
                return BaseSet.EDACSGroupSets.Count > 0;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsEDACSGroupSetCountReached
        {
            get
            {
                // On the global set page this is always true. On a personality page it turns false
                // only once the personality holds 512 or more EGROUP sets, for example false at
                // 512 and true at 511.
                if ((BaseSet.IsGlobalPage == true))
                {
                    return true;
                }
                else if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.EGROUP) >= 512 && BaseSet.IsGlobalPage != true)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean ShowLimittedGridView
        {
            get
            {
                return _showLimittedGridView;
            }
            set
            {
                _showLimittedGridView = value;
                NotifyOfPropertyChange("ShowLimittedGridView");
            }
        }

        /// <summary>
        /// Property indicating whether the EDACS GroupSet is Global Set page
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsPageGlobal
        {
            get
            {
                // Treated as a personality page when BaseSet is not yet assigned.
                if (BaseSet != null)
                {
                    return BaseSet.IsGlobalPage;
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsSupportedRadioType
        {
            get
            {
                // True when the active radio ID matches one of the listed Radios values, or when
                // CommonFunctionalities.IsXLType accepts it. Reading it requires a current
                // personality model with a synopsis and an active band split.
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32((Radios.JALVELIN_XL_185P_800MHZ)))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32((Radios.JALVELIN_XL_200P_VHF_30W)))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32((Radios.JALVELIN_XL_200P_VHF_50W)))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32((Radios.JALVELIN_XL_200P_UHF_25W)))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32((Radios.JALVELIN_XL_200P_700_800MHZ)))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32((Radios.JALVELIN_OTAR_UHF_25W)))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32((Radios.JALVELIN_OTAR_MOTOROLA_UHF_25W)))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32((Radios.JALVELIN_XG_25L_P_VHF_136_174MHZ)))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32((Radios.JALVELIN_XG_25L_P_UHF_380_470MHZ)))
                    || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }
        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Public overload that takes its own snapshot of the current selection before copying.
        /// </summary>
        public String AsyncDuplicateSets()
        {
            return this.AsyncDuplicateSets(SelectedSets.ToList<object>());
        }

        private String AsyncDuplicateSets(List<object> dupCopy)
        {
            // A fresh collection for each run, so AsyncDuplicateEnd only sees the sets made global
            // by this duplicate.
            modelColl = new ObservableCollection<Object>();
            StringBuilder nonEditableSetNames = null;
            foreach (EDACSGroupSet selectedSet in dupCopy)
            {
                // The personality's set models are read again for each selected set. This list is
                // searched by name to find an existing set during import.
                List<EdacsGroupSetModel> models = CurrentPersonalityModel.GetSets<EdacsGroupSetModel>();
                if (selectedSet.IsEditable)
                {
                    // A unique name is always generated. It is applied to the new model only on
                    // import, when the source has no name match or overwrite is off. Otherwise
                    // DuplicateSet provides the name.
                    String name = BaseSet.generate_UniqueName("EDSG");
                    EdacsGroupSetModel originalModel = null;
                    if (ImportViewModel.ImportInitiated)
                    {
                        // On import the imported name is kept. If a set with that name already
                        // exists and overwrite is off, a new unique name is used instead.
                        name = selectedSet.Name;
                        foreach (EdacsGroupSetModel model in models)
                        {
                            if (model.Name == selectedSet.Name)
                            {
                                originalModel = model;
                                if (ImportViewModel._overwrite == false)
                                {
                                    name = BaseSet.generate_UniqueName("EDSG");
                                }
                                break;
                            }
                        }
                    }
                    // This branch is taken only for an import with overwrite on and an existing
                    // set of the same name. That set is updated in place and no new set is added.
                    if (ImportViewModel.ImportInitiated && (!ImportViewModel.ImportInitiated || ImportViewModel._overwrite) && originalModel != null)
                    {
                        //update the updated data only
                        foreach (EdacsGroupModel group in selectedSet.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
                        {
                            bool updated = false;
                            foreach (EdacsGroupModel model in originalModel.ListOfChannelOrGroup)
                            {
                                // Groups are matched by Order. The wrappers for the matching
                                // existing and imported groups are passed to
                                // ImportBase.SetOverrideProperty.
                                if (group.Order == model.Order)
                                {
                                    ImportBase.SetOverrideProperty(new EDACSGroup(model), new EDACSGroup(group));
                                    updated = true;
                                    break;
                                }
                            }
                            // An imported group with no Order match is duplicated into the
                            // existing set model through DuplicateChannel.
                            if (!updated)
                            {
                                EdacsGroupModel model = CurrentPersonalityModel.DuplicateChannel<EdacsGroupModel>(originalModel, group, ImportViewModel.ImportInitiated) as EdacsGroupModel;
                            }
                        }
                        // After its groups, the set-level properties of the existing set are
                        // overridden from the imported set model. The duplicate channel references
                        // are then reassigned on the updated model.
                        ImportBase.SetOverrideProperty(new EDACSGroupSet(originalModel), new EDACSGroupSet(selectedSet.CurrentEdacsGroupSetModel));
                        originalModel.AssignDuplicateChannelReference();
                        continue;
                    }

                    // Builds a new set model from the source set's model. On import, the name
                    // chosen above replaces the one produced by DuplicateSet.
                    EdacsGroupSetModel model1 = CurrentPersonalityModel.DuplicateSet<EdacsGroupModel>(selectedSet.CurrentEdacsGroupSetModel, "EDSG", ImportViewModel.ImportInitiated) as EdacsGroupSetModel;
                    if (ImportViewModel.ImportInitiated) model1.Name = name;
                    EDACSGroupSet newSet = new EDACSGroupSet(model1);

                    // The new set is wired for name uniqueness checks, the set type and the owning
                    // BaseSet before it is added.
                    newSet.IsNameUnique += BaseSet.viewModel_IsNameUnique;
                    newSet.TypeOfSet = "EDSG";
                    newSet.BaseSet = BaseSet;
                    // On the global set page a new set starts as edited, so the save and revert
                    // actions pick it up.
                    if (BaseSet.IsGlobalPage == true)
                    {
                        newSet.IsEdited = true;
                    }
                    if (_nameHolder != null)
                        _nameHolder._currentName = newSet.Name;

                    // The grid collection is bound to the UI, so the add is marshalled to the
                    // dispatcher. Invoke blocks this worker until the UI thread has added the set.
                    Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, BaseSet.AddSet, newSet);
                    // Copies of sets with Scope true are collected here and made global after the
                    // worker finishes, but only when this is not the global set page.
                    if (selectedSet.Scope == true)
                    {
                        if (this.IsGlobalSetPage == false)
                        {
                            modelColl.Add(newSet);
                        }
                    }
                    Logger.Info(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "DuplicateEDACSGroupSet()", "EDACS Groupset ", newSet.Name, "is created by duplicate");
                }
                else
                {
                    // Non-editable sets are skipped. Their names are gathered so the caller can
                    // list them.
                    if (nonEditableSetNames == null)
                    {
                        nonEditableSetNames = new StringBuilder();
                    }
                    nonEditableSetNames.AppendLine("\nSet Name - " + selectedSet.Name);
                }
            }

            // The result is null when every selected set was editable. Otherwise it is the list of
            // names, which AsyncDuplicateEnd shows to the user.
            if (nonEditableSetNames != null)
            {
                return nonEditableSetNames.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// End of async operation. Hides the Progress Bar
        /// </summary>
        public void AsyncDuplicateEnd(Task<String> value)
        {
            // modelColl is read here only after the worker has finished, because this continuation
            // runs once the task has completed or faulted.
            if (value.IsFaulted)
            {
                // GetBaseException unwraps the AggregateException of the task, so the log shows
                // the real error from the worker.
                Exception baseException = value.Exception.GetBaseException();
                Logger.Error(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "AsyncDuplicateSets()", baseException.Message, baseException.StackTrace);
            }
            ProgressBar.StopProgressBarInUIThread();
            // Sets gathered by the worker are made global here on the UI context. This happens
            // even after a fault, for the sets added before the failure.
            if (BaseSet != null && modelColl.Count > 0)
            {
                BaseSet.MakeGlobalOfDuplicate(modelColl);
            }
            // Result is non-null only when some selected sets were not editable. Their names are
            // listed under a translated heading. A faulted task has no result.
            if (!value.IsFaulted && value.Result != null)
            {
                String strMessage = value.Result.ToString();
                strMessage = strMessage.Insert(0, Translate.Translate("AACSetDuplicateEDACSgroup").ToString() + "\n");
                RPMMessageBox.Show(strMessage.ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }
            // The grid's set count may have changed, so the add-limit flag is refreshed.
            NotifyOfPropertyChange("IsEDACSGroupSetCountReached");
            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime endTime = DateTime.Now;
                Logger.Log(RPMLogType.TimeLog, "EADCS set duplicate end time : ", endTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Runs on a worker from ViewModelDeactivate. Each set's view model is deactivated, and the
        /// EDACSGroupSet bulk unsubscribe is only done when there was at least one set. It always
        /// returns null.
        /// </summary>
        public string AsyncDeactivate()
        {
            bool hasEDACSSets = false;
            foreach (var item in EDACSGroupSets)
            {
                item.ViewModelDeactivate(true);
                hasEDACSSets = true;
            }
            if (hasEDACSSets)
            {
                this._eventAggregator.BulkUnSubscribe("EDACSGroupSet");
            }
            return null;
        }

        /// <summary>
        /// Continuation for AsyncDeactivate. It is scheduled only when the worker finished without
        /// a fault, and it does nothing.
        /// </summary>
        public void AsyncDeactivateEnd(Task<String> value)
        {
        }

        /// <summary>
        /// data must be a PersonalityModel holding the imported sets. Each set is wrapped as an
        /// EDACSGroupSet, put in the selection, and duplicated in import mode.
        /// </summary>
        public virtual void CompleteImport(Object data)
        {
            try
            {
                List<EdacsGroupSetModel> edacsModels = ((PersonalityModel)data).GetSets<EdacsGroupSetModel>();
                SelectedSets.Clear();
                foreach (var item in edacsModels)
                {
                    SelectedSets.Add(new EDACSGroupSet(item));
                }
                // The duplicate work runs asynchronously, so the loop below and the Clear of the
                // selection can run before the background copy has finished. The background copy
                // works from a snapshot of the selection taken before it starts.
                DuplicateEDACSGroupSet(true);
                // The imported set models are then removed from the import personality, and the
                // selection is cleared again.
                foreach (var item in edacsModels)
                {
                    ((PersonalityModel)data).RemoveSet<EdacsGroupSetModel>(item);
                }
                SelectedSets.Clear();
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.EDACSGroupSet, "EDACSGroupSetGridViewModel", "CompleteImport()", e.Message, e.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Event handler for changes in data grid
        /// </summary>
        private void SetsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            // A collection change re-raises HasSets, which in turn refreshes the add-limit flag.
            RaisePropertyChanged("HasSets");
        }
        #endregion


        #region HELPER METHODS

        /// <summary>
        /// Adds a set through the normal add path and returns the last item of the grid collection,
        /// which is taken to be the new set.
        /// </summary>
        public virtual Object AddData()
        {
            AddEDACSGroupSet();
            return this.EDACSGroupSets[this.EDACSGroupSets.Count - 1];
        }
        #endregion
        /// <summary>
        /// Creates a ProgressBar thread and calls AsyncUseGlobal. AsyncCallback executes when the async operation completes. 
        /// </summary>
        private void AsyncUseGlobal()
        {
            // The selection is handed to BaseSet and stays assigned there while
            // BaseSet.AsyncUseGlobalEdacsGrpSet runs on a worker. No continuation is attached
            // here.
            ProgressBar.ShowProgressBar(BaseSet.GetNewProgbarViewModel("Using Global EDACS Group Set(s)"));
            BaseSet.SelectedEdacsGroupSets = SelectedSets;
            Task.Factory.StartNew<string>(BaseSet.AsyncUseGlobalEdacsGrpSet);
        }

        public override void ViewModelDeactivate()
        {
            // On the global set page deactivation is skipped completely, including the base
            // deactivation.
            if (IsGlobalSetPage)
            {
                return;
            }
            base.ViewModelDeactivate();
            var context = CancellationToken.None;
            // The per-set deactivation runs on a worker. The empty continuation is bound to the UI
            // context and runs only on success.
            Task.Factory.StartNew<string>(this.AsyncDeactivate).ContinueWith(this.AsyncDeactivateEnd, context, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
        }

        protected override void Dispose(bool disposing)
        {
            // Managed cleanup, the aggregator unsubscribe, runs only for an explicit dispose.
            // base.Dispose(true) runs even if that cleanup throws.
            if (disposing)
            {
                try
                {
                    DisposeManagedResources();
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
    //End of class EDACSGroupSetGridViewModel
}
