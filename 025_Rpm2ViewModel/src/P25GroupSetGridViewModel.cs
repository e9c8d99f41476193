/*
 * Backs a grid of P25 group sets: it adds, deletes, duplicates, imports and moves sets between
 * local and global scope, and it saves or reverts edited global sets. The set collection and most
 * of the real work live in a shared BaseSetsViewModel assigned through BaseSet, and these methods
 * check the current selection before delegating to it. The selection is SelectedSets, which
 * resolves to the current personality model's selection when one exists and to a local collection
 * otherwise. Duplication and import run AsyncDuplicateSets on a worker task, which adds new sets
 * on the UI thread through the dispatcher and queues sets for global promotion in modelColl, which
 * AsyncDuplicateEnd handles back on the UI thread. Toolbar state and collection removals are
 * broadcast through the event aggregator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;
using System.Windows.Threading;

// ReSharper disable InconsistentNaming
namespace RPM2_ViewModel
{
    /// <summary>
    /// To implement P25GroupSet Grid related functionalities
    /// </summary>
    [Export(typeof(P25GroupSetGridViewModel)), DefaultMember("Item")]
    public partial class P25GroupSetGridViewModel : BaseSetViewModel, IHandle<ViewScreenType>, ImportExport
    {
        /// <summary>
        /// Class label passed to the Logger trace, info and error calls in this class; the
        /// FUNCTION_NAME_ constants below are the matching method labels.
        /// </summary>
        private const string CLASSNAME = "P25GroupSetGridViewModel";
        /// <summary>
        /// Used as the trace label by ReleaseSubscriptions, which is reached from Dispose(true).
        /// </summary>
        private const string FUNCTION_NAME_DESTRUCTOR = "~P25GroupSetGridViewModel()";
        private const string FUNCTION_NAME_HANDLE = "Handle(ViewScreenType message)";
        private const string FUNCTION_NAME_COMPLETE_IMPORT = "CompleteImport()";
        private const string FUNCTION_NAME_ADD_P25_GROUP_SET = "AddP25GroupSet()";
        private const string FUNCTION_NAME_DELETE_P25_GROUPSET = "DeleteP25GroupSet()";
        private const string FUNCTION_NAME_DUPLICATE_P25_GROUPSET = "DuplicateP25GroupSet()";
        /// <summary>
        /// The enter and exit traces of HyperLinkClick use this label, while its error log uses the
        /// _ERROR label below.
        /// </summary>
        private const string FUNCTION_NAME_HYPERLINK_CLICK = "HyperLinkClick(Object ^clicked)";
        private const string FUNCTION_NAME_HYPERLINK_CLICK_ERROR = "HyperLinkClick()";
        private const string FUNCTION_NAME_MAKE_GLOBAL = "MakeGlobal()";
        private const string FUNCTION_NAME_MAKE_LOCAL = "MakeLocal()";
        private const string FUNCTION_NAME_USE_GLOBAL_SET = "UseGlobalSet()";
        private const string FUNCTION_NAME_SAVE_GLOBAL_PRSET = "SaveGlobalSets()";
        private const string FUNCTION_NAME_CANCEL_GLOBAL_PRSET = "CancelGlobalSets()";

        #region ||    ||    ||    private    ||    ||    ||    ||

        /// <summary>
        /// List of P25Grp entries stored in the set
        /// </summary>
        public List<string> _p25GroupsChecked;

        /// <summary>
        /// _windowManager
        /// </summary>
        private readonly IDockAwareWindowManagers _windowManager;
        /// <summary>
        /// Shared store holding the P25GroupSets collection and most set operations, assigned
        /// through BaseSet. AddData, AddP25GroupSet, P25GroupSets, HasSets and IsPageGlobal
        /// dereference it without a null check, so it must be assigned before any of them runs.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewmodel;

        /// <summary>
        /// List of selected sets.
        /// </summary>
        private ObservableCollection<object> _selectedSets;

        /// <summary>
        /// The selected set
        /// </summary>
        private P25GroupSet _selectedSet;

        /// <summary>
        /// Backing field for ShowLimittedGridView, changed by Handle.
        /// </summary>
        private bool _showLimittedGridView;

        #endregion

        /// <summary>
        /// Duplicated sets that are to be made global
        /// </summary>
        private ObservableCollection<object> modelColl;

        #region ||    ||    ||    public     ||    ||    ||    ||

        /// <summary>
        /// P25GroupSetGridViewModel, Overloaded constructor 
        /// </summary>
        /// <param name="personality">Holds details like Personality model, eventhandlers cps, Min,max rpm sizes etc</param>
        public P25GroupSetGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            // Starts empty so that AsyncDuplicateEnd has a collection to read; each
            // AsyncDuplicateSets run replaces it with a fresh one.
            modelColl = new ObservableCollection<object>();
            try
            {

                // Goes through the SelectedSets setter, so when CurrentPersonalityModel is already
                // available the personality's selection is replaced as well as the local field.
                SelectedSets = new ObservableCollection<object>();
                _p25GroupsChecked = new List<string>();
            }
            catch
            {
                // On failure the base cleanup runs for the half-built instance, and the original
                // exception is then rethrown to the caller.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// P25GroupSetGridViewModel, Constructor
        /// </summary>
        public P25GroupSetGridViewModel()
        {
            // Same setup as the other constructor, but no personality or window manager is passed
            // to the base.
            modelColl = new ObservableCollection<object>();
            try
            {
                SelectedSets = new ObservableCollection<object>();
                _p25GroupsChecked = new List<string>();
                if (_baseSetsViewmodel != null)
                    _baseSetsViewmodel.P25GroupSets.CollectionChanged += SetsCollection_Changed;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Unsubscribes this instance from the event aggregator.
        /// </summary>
        private void ReleaseSubscriptions()
        {

            Logger.TraceEnterMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DESTRUCTOR);
            // Removes this instance from the event aggregator so that it no longer receives
            // ViewScreenType messages through IHandle.
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DESTRUCTOR);
        }

        /// <summary>
        /// Handles the ViewScreenType.
        /// </summary>
        /// <param name="message">The message.</param>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual void Handle(ViewScreenType message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_HANDLE);
            // Maps the two layout messages onto ShowLimittedGridView: full format sets it to false
            // and limited format sets it to true. Any other ViewScreenType value leaves it
            // unchanged.
            if (message == ViewScreenType.fullFormat)
            {
                //This is same because View logic is to show limited grid if its made invisible
                 ShowLimittedGridView= false;
            }
            else if (message == ViewScreenType.limittedFormat)
            {
                 ShowLimittedGridView= true;
            }
            Logger.TraceExitMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_HANDLE);
        }

        /// <summary>
        /// Adds P25Group Set
        /// </summary>
        public virtual object AddData()
        {
            // Returns the last entry of P25GroupSets after the add, which is the new set only as
            // long as OnAdd appends it at the end.
            AddP25GroupSet();
            return _baseSetsViewmodel.P25GroupSets[_baseSetsViewmodel.P25GroupSets.Count - 1];
        }

        /// <summary>
        /// Completes the import.
        /// </summary>
        /// <param name="data"></param>
        public virtual void CompleteImport(object data)
        {
            try
            {
                // data must be a PersonalityModel; any other type makes this cast throw
                // InvalidCastException, which is logged and rethrown below.
                List<P25GroupSetModel> sets = ((PersonalityModel)data).GetSets<P25GroupSetModel>();
                // The imported models are wrapped as P25GroupSet view models and placed in the
                // selection, because DuplicateP25GroupSet works from SelectedSets.
                SelectedSets.Clear();
                foreach (P25GroupSetModel set in sets)
                    SelectedSets.Add(new P25GroupSet(set));

                // With true, an overwriting import counts only the incoming sets against the
                // limit, and the progress text says importing. The call takes a snapshot of the
                // selection and returns before the copying finishes on the worker task.
                DuplicateP25GroupSet(true);
                // The worker task copies from the snapshot, so removing the sets from the source
                // model and clearing SelectedSets right afterwards does not change what it
                // processes.
                foreach (P25GroupSetModel set in sets)
                    ((PersonalityModel)data).RemoveSet<P25GroupSetModel>(set);

                SelectedSets.Clear();
            }
            catch (System.Exception ex)
            {
                // Logs the message and stack trace and then rethrows, so the caller still sees the
                // failure. The same log-and-rethrow pattern wraps most of the other public
                // operations in this class.
                Logger.Error(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_COMPLETE_IMPORT, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Adds a new set.
        /// </summary>
        public void AddP25GroupSet()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_ADD_P25_GROUP_SET);

                // OnAdd creates the set in the shared store; the selection is cleared afterwards
                // so that no earlier rows stay selected.
                _baseSetsViewmodel.OnAdd(RPMDataType.P25GroupSet);
                SelectedSets.Clear();
                // Re-reading HasSets also raises a change for IsP25GroupSetCountReached; see the
                // HasSets getter.
                NotifyOfPropertyChange("HasSets");

                //Enabling or disabling toolbar buttons
                if (_baseSetsViewmodel.P25GroupSets.Count == 1)
                {
                    // A count of exactly one after an add means the grid was empty before, so the
                    // P25 group set toolbar buttons are enabled.
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.P25GrpSetToolBarEnable));
                }

                if (_baseSetsViewmodel.P25GroupSets.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.P25GrpSetToolBarEnable));
                }
                else if (_baseSetsViewmodel.P25GroupSets.Count == 0)
                {
                    // Disable is published only if the collection is still empty after the add.
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.P25GrpSetToolBarDisable));
                }

                Logger.TraceExitMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_ADD_P25_GROUP_SET);
            }
            catch (System.Exception ex)
            {
                Logger.Error(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_ADD_P25_GROUP_SET, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Deletes the P25Grp set.
        /// 
        /// </summary>
        public void DeleteP25GroupSet()
        {
            try
            {
                DateTime nowStart;
                // Start and end times go to the time log only when PersTimeLoggingEnable is on,
                // formatted with the invariant culture as hours, minutes, seconds and
                // milliseconds.
                if(CommonFunctionalities.PersTimeLoggingEnable)
                {
                    nowStart = DateTime.Now;
                    Logger.Log(RPMLogType.TimeLog, "P25Group set delete start time : ",
                                                   nowStart.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                Logger.TraceEnterMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DELETE_P25_GROUPSET);

                StringBuilder message2Disp = null;
                // With no selection the method does nothing.
                if (SelectedSets != null && SelectedSets.Count > 0)
                {
                    message2Disp = new StringBuilder();
                    // items gathers the sets that may be deleted, and deletedsets gathers the sets
                    // that are kept because something else references them.
                    ObservableCollection<object> items = new ObservableCollection<object>();
                    ObservableCollection<object> deletedsets = new ObservableCollection<object>();
                    // On a local page each selected set is checked with IsP25GrpReferencedInOther.
                    // Referenced sets are reported by name and dropped from the selection, and the
                    // rest become deletion candidates.
                    if (!IsGlobalSetPage)
                    {
                        foreach (P25GroupSet globalP25GrpSet in SelectedSets)
                        {
                            bool isP25GrpRefOthr = false;

                            isP25GrpRefOthr = BaseSet.IsP25GrpReferencedInOther(globalP25GrpSet);

                            if (isP25GrpRefOthr)
                            {
                                // Builds a comma-separated name list, for example "A" and then "A,
                                // B", which is formatted into the translated SetDeleteRestrictMsg
                                // text and shown once.
                                if (message2Disp.Length == 0)
                                    message2Disp.Append(globalP25GrpSet.Name);
                                else
                                    message2Disp.Append(", " + globalP25GrpSet.Name);

                                deletedsets.Add(globalP25GrpSet);
                            }
                            else
                            {
                                items.Add(globalP25GrpSet);
                            }
                        }
                        if(message2Disp.Length > 0)
                        {
                            RPMMessageBox.Show(string.Format(Translate.Translate("SetDeleteRestrictMsg").ToString(),
                            message2Disp.ToString()), "Delete Global Set", MessageBoxButton.OK);

                        }

                        // Removal from SelectedSets waits until the foreach over SelectedSets has
                        // ended, because changing a collection while enumerating it throws.
                        foreach (P25GroupSet globalP25GrpSets in deletedsets)
                        {
                            SelectedSets.Remove(globalP25GrpSets);
                        }
                    }
                    else
                    {
                        // On the global set page there is no reference check, and items is the
                        // selection itself, not a copy.
                        items = SelectedSets;
                    }


                    // setIndex tracks where focus goes after the deletion; -1 means there is no
                    // target.
                    int setIndex = -1;
                    if (items.Count > 0)
                    {
                        // The confirmation dialog gates the removal. If it returns false nothing
                        // is removed, but HasSets is still raised and the empty-toolbar check
                        // below still runs.
                        if (_baseSetsViewmodel.DeleteConfirmationDialogHandle())
                        {
                            StringBuilder anotherMsgDisp = null;
                            ProgressBar.ShowProgressBar("Deleting Selected Set(s)");

                            // Only editable sets are carried into this separate list. The removal
                            // loop iterates this list rather than items, which on the global page
                            // is SelectedSets itself.
                            List<P25GroupSet> toBeDeletedItems = new List<P25GroupSet>();
                            foreach (P25GroupSet item in items)
                            {
                                if (item.IsEditable)
                                {
                                    toBeDeletedItems.Add(item);
                                }
                            }

                            foreach (P25GroupSet deleteP25GrpSet in toBeDeletedItems)
                            {
                                if (deleteP25GrpSet.IsEditable)
                                {
                                    Logger.Info(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DELETE_P25_GROUPSET, "P25 Group Set ", deleteP25GrpSet.Name, " is deleted");

                                    // RemoveSet in the shared store performs the actual removal.
                                    _baseSetsViewmodel.RemoveSet(deleteP25GrpSet);
                                }
                                else
                                {
                                    if (anotherMsgDisp == null)
                                        anotherMsgDisp = new StringBuilder();

                                    anotherMsgDisp.AppendLine(string.Format("\nSet Name - {0}", deleteP25GrpSet.Name));
                                }

                                // Keeps the highest index that IndexOf reports after each removal.
                                // When a lookup comes back lower than the kept value, the kept
                                // value steps back by one instead.
                                if (setIndex <= _baseSetsViewmodel.P25GroupSets.IndexOf(deleteP25GrpSet))
                                {
                                    setIndex = _baseSetsViewmodel.P25GroupSets.IndexOf(deleteP25GrpSet);
                                }
                                else
                                    setIndex -= 1;

                            }

                            ProgressBar.StopProgressbar();

                            if (anotherMsgDisp != null)
                            {
                                anotherMsgDisp.Insert(0, Translate.Translate("AACSetDeleteP25group").ToString() + "\n");

                                RPMMessageBox.Show(
                                    anotherMsgDisp.ToString(),
                                    "AAC Delete",
                                    MessageBoxButton.OK);
                            }

                            //To set the last focus
                            if (setIndex != -1)
                            {
                                // Focus goes to the set now at setIndex. If setIndex is past the
                                // end, for example 5 with five sets left at indices 0 to 4, the
                                // last set is selected instead. With no sets left, the selection
                                // is not touched.
                                if (setIndex < _baseSetsViewmodel.P25GroupSets.Count)
                                {
                                    SelectedSets.Clear();
                                    SelectedSets.Add(_baseSetsViewmodel.P25GroupSets[setIndex]);
                                }
                                else if (_baseSetsViewmodel.P25GroupSets.Count > 0)
                                {
                                    SelectedSets.Clear();
                                    SelectedSets.Add(_baseSetsViewmodel.P25GroupSets[_baseSetsViewmodel.P25GroupSets.Count - 1]);
                                }
                            }

                        }
                        // Raised whether or not the user confirmed, so the grid re-reads HasSets
                        // and, through its getter, IsP25GroupSetCountReached.
                        RaisePropertyChanged("HasSets");

                        //Enabling or disabling toolbar buttons
                        if (_baseSetsViewmodel.P25GroupSets.Count == 0)
                        {
                            // Disable is published only when the store is now empty; enabling is
                            // handled by AddP25GroupSet.
                            _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.P25GrpSetToolBarDisable));
                        }

                    }

                    if(CommonFunctionalities.PersTimeLoggingEnable)
                    {
                        DateTime nowEnd = DateTime.Now;
                        Logger.Log(RPMLogType.TimeLog, "P25Group set delete end time : ",
                                                        nowEnd.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                    }

                    Logger.TraceExitMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DELETE_P25_GROUPSET);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Error(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DELETE_P25_GROUPSET, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Duplicate selected p25 grp set.
        /// </summary>
        public void DuplicateP25GroupSet()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DUPLICATE_P25_GROUPSET);
            // With false, the sets already in the personality always count toward the limit, and
            // the progress text says duplicating.
            DuplicateP25GroupSet(false);
            Logger.TraceExitMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DUPLICATE_P25_GROUPSET);
        }

        /// <summary>
        /// Duplicates the selected p25 grp sets; an import runs through here too.
        /// </summary>
        public void DuplicateP25GroupSet(bool bImportOperation)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DUPLICATE_P25_GROUPSET);
            if (SelectedSets != null && SelectedSets.Count > 0)
            {
                // An import that overwrites counts only the incoming sets; otherwise the existing
                // sets count too. Global pages are not limited.
                int setCount = SelectedSets.Count;
                // Worked example: 3 selected sets with 10 sets already in the personality give a
                // setCount of 13, unless this is an overwriting import, where it stays 3.
                if (!bImportOperation || !ImportViewModel._overwrite)
                    setCount += CurrentPersonalityModel.GetSets<P25GroupSetModel>().Count;
                // When the count exceeds MaxSystemCount, the whole operation stops before any set
                // is copied, so a selection is never partly duplicated.
                if (!IsPageGlobal && setCount > CommonFunctionalities.MaxSystemCount)
                {
                    RPMMessageBox.Show(Translate.Translate("TryToEcdP25GSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    Logger.TraceExitMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DUPLICATE_P25_GROUPSET);
                    return;
                }
                // The snapshot is taken here, before CompleteImport clears the selection.
                List<object> selectedSetsList = SelectedSets.ToList();
                // The copying runs on a task. AsyncDuplicateEnd is scheduled on the
                // synchronization context captured here, so this method must be called on a thread
                // that has one. TaskContinuationOptions.None lets the continuation run after both
                // success and fault.
                Task.Factory.StartNew<string>(() => AsyncDuplicateSets(selectedSetsList)).ContinueWith(AsyncDuplicateEnd, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                // The progress bar is shown once the task has started, and AsyncDuplicateEnd stops
                // it.
                ProgressBar.ShowProgressBarInUIThread(bImportOperation ? "Importing P25 Group Set(s)" : "Duplicating Selected P25 Group Set(s)");
            }
            Logger.TraceExitMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DUPLICATE_P25_GROUPSET);
        }

        /// <summary>
        /// Hyperlink gets clicked.
        /// </summary>
        /// <param name="clicked">The clicked.</param>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_HYPERLINK_CLICK);
                // The as cast yields null when clicked is not a P25GroupSet, so SelectedSet
                // becomes null while the click is still forwarded to the shared store.
                SelectedSet = clicked as P25GroupSet;

                _baseSetsViewmodel.HyperLinkClick(clicked);

                Logger.TraceExitMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_HYPERLINK_CLICK);
            }
            catch (System.Exception ex)
            {
                Logger.Error(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_HYPERLINK_CLICK_ERROR, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Make Global
        /// </summary>
        public void MakeGlobal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_MAKE_GLOBAL);
                // The emptiness check reads the _selectedSets field, while the selection handed on
                // below is the SelectedSets property, which on a personality page returns
                // CurrentPersonalityModel.SelectedSets.
                ObservableCollection<object> selectedP25GroupSets = _selectedSets;
                if (selectedP25GroupSets != null && selectedP25GroupSets.Count > 0)
                {
                    // The selection is parked on BaseSet.SelectedP25GroupSets only for the
                    // MakeGlobal call and cleared afterwards. If MakeGlobal throws, the clearing
                    // line is skipped and the selection stays parked.
                    BaseSet.SelectedP25GroupSets = SelectedSets;
                    // This flag is set on the BaseSet of the grid held by the
                    // GlobalViewModel.Instance singleton, reached through that singleton rather
                    // than through this instance's own BaseSet.
                    GlobalViewModel.Instance.p25GroupSetGridViewModel.BaseSet.IsP25GrpSetMakeGlobal = true;
                    _baseSetsViewmodel.MakeGlobal(SetType.P25GROUP);
                    BaseSet.SelectedP25GroupSets = null;
                }
                Logger.TraceExitMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_MAKE_GLOBAL);
            }
            catch (System.Exception ex)
            {
                Logger.Error(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_MAKE_GLOBAL, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Make Local
        /// </summary>
        public void MakeLocal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_MAKE_LOCAL);
                ObservableCollection<object> selectedP25GroupSets = _selectedSets;
                if (selectedP25GroupSets != null && selectedP25GroupSets.Count > 0)
                {
                    // Same temporary hand-off as MakeGlobal, but without setting the make-global
                    // flag.
                    BaseSet.SelectedP25GroupSets = SelectedSets;
                    _baseSetsViewmodel.MakeLocal(SetType.P25GROUP);
                    BaseSet.SelectedP25GroupSets = null;
                }
                Logger.TraceExitMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_MAKE_LOCAL);
            }
            catch (System.Exception ex)
            {
                Logger.Error(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_MAKE_LOCAL, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Use Global Set
        /// </summary>
        public void UseGlobalSet()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_USE_GLOBAL_SET);
                ObservableCollection<object> selectedP25GroupSets = _selectedSets;
                if (selectedP25GroupSets != null && selectedP25GroupSets.Count > 0)
                {
                    // Starts the work in the background and returns at once; see AsyncUseGlobal.
                    AsyncUseGlobal();
                }
                Logger.TraceExitMethod(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_USE_GLOBAL_SET);
            }
            catch (System.Exception ex)
            {
                Logger.Error(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_USE_GLOBAL_SET, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Save Global Sets
        /// </summary>
        public void SaveGlobalSets()
        {
            try
            {
                // GlobalViewModel.Instance is taken off the event aggregator while saving, and the
                // finally block puts it back even if saving fails, so it receives no published
                // messages in between.
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);

                if (SelectedSets != null && SelectedSets.Count > 0)
                {
                    int numOfGlobalsSaved = 0;

                    bool numOfGlobalsToBeSaved = false;

                    // The first pass only decides whether any selected set is edited, so that the
                    // progress bar appears only when there is something to save. Each selected
                    // item must be a BaseSetViewModel, or the foreach cast throws.
                    foreach (BaseSetViewModel selectedSet in SelectedSets)
                    {
                        if (selectedSet.IsEdited)
                        {
                            numOfGlobalsToBeSaved = true;
                            break;
                        }
                    }

                    if (numOfGlobalsToBeSaved)
                        ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");

                    foreach (BaseSetViewModel selectedSet in SelectedSets)
                    {
                        if (selectedSet.IsEdited)
                        {
                            // Only edited sets are saved and counted; unedited ones are skipped
                            // without notice.
                            _baseSetsViewmodel.SaveGlobalSet(selectedSet);
                            numOfGlobalsSaved++;
                        }
                    }

                    if (numOfGlobalsToBeSaved)
                        ProgressBar.StopProgressbar();

                    // A message is shown only when at least one set was saved. It uses singular
                    // wording for exactly one set and plural wording otherwise, and both versions
                    // name DefaultGlobalSetDir.
                    if (numOfGlobalsSaved > 0)
                    {
                        string str = "";
                        if (numOfGlobalsSaved == 1)
                        {
                            str = "  File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;

                        }
                        else
                        {
                            str = " Files are saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }

                        RPMMessageBox.Show(str, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }

                    // The selection is cleared after saving, whether or not anything was saved.
                    SelectedSets.Clear();
                }
            }
            catch (System.Exception ex)
            {
                // Stops the progress bar on failure, even if it had not been shown.
                ProgressBar.StopProgressbar();
                Logger.Error(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_SAVE_GLOBAL_PRSET, ex.Message, ex.StackTrace);
                throw;
            }
            finally
            {
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }
        }

        /// <summary>
        /// Cancel Global Sets
        /// </summary>
        public void CancelGlobalSets()
        {
            try
            {
                if (SelectedSets != null && SelectedSets.Count > 0)
                {
                    int numOfGlobalsReverted = 0;

                    // Unlike in SaveGlobalSets, the progress bar is shown here even when no
                    // selected set is edited.
                    ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");

                    foreach (BaseSetViewModel selectedSet in SelectedSets)
                    {
                        if (selectedSet.IsEdited)
                        {
                            // CancelGlobalSet is applied to each edited set; unedited sets are
                            // left alone and not counted.
                            _baseSetsViewmodel.CancelGlobalSet(selectedSet);
                            numOfGlobalsReverted++;
                        }
                    }

                    ProgressBar.StopProgressbar();

                    if (numOfGlobalsReverted > 0)
                    {
                        string str = "";
                        if (numOfGlobalsReverted == 1)
                        {
                            str = " File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;

                        }
                        else
                        {
                            str = " Files are reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }

                        RPMMessageBox.Show(str, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }

                    SelectedSets.Clear();

                    // Raised after the selection is cleared, so the grid re-reads whether any sets
                    // remain.
                    RaisePropertyChanged("HasSets");
                }
            }
            catch (System.Exception ex)
            {
                Logger.Error(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_CANCEL_GLOBAL_PRSET, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Adds the P25G set grid header.
        /// </summary>
        /// <param name="pHeader">The p header.</param>
        /// <returns>true if added else false</returns>
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            bool retvalue = false;
            // A null list returns false and adds nothing. Otherwise eleven translated column
            // titles are appended in this fixed order after whatever pHeader already holds, and
            // true is returned.
            if (pHeader != null)
            {
                pHeader.Add(Translate.Translate("Name").ToString());
                pHeader.Add(Translate.Translate("Type").ToString());
                pHeader.Add(Translate.Translate("EHGrp").ToString());
                pHeader.Add(Translate.Translate("Priority1Group").ToString());
                pHeader.Add(Translate.Translate("Priority2Group").ToString());
                pHeader.Add(Translate.Translate("DynamicGroup").ToString());
                pHeader.Add(Translate.Translate("PriTalkGroup").ToString());
                pHeader.Add(Translate.Translate("MultiGroup").ToString());
                pHeader.Add(Translate.Translate("SysIdHxBas10").ToString());
                pHeader.Add(Translate.Translate("AGrpId").ToString());
                pHeader.Add(Translate.Translate("ConvEmerHomeSys").ToString());
                retvalue = true;
            }
            return retvalue;
        }

        /// <summary>
        /// Get Selected Set
        /// </summary>
        /// <returns></returns>
        public override ObservableCollection<object> GetSelectedSets()
        {
            // Returns the same collection that the SelectedSets getter resolves to, not a copy.
            return SelectedSets;
        }

        /// <summary>
        /// Display error message when select set is invalid
        /// </summary>
        /// <returns></returns>
        public override object DispNoSetSelectedErrMsg()
        {
            // Returns the translator's result as an object without showing it.
            return Translate.Translate("NoP25GrpSetSelected");
        }

        /// <summary>
        /// Gets the P25 group sets.
        /// </summary>
        /// <value>The P25 group sets.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public
            ObservableCollection<P25GroupSet>
            P25GroupSets
        {
            get
            {
                // Passes the shared store's collection straight through, so adds and removals made
                // there appear here without extra notification.
                return _baseSetsViewmodel.P25GroupSets;
            }
        }

        /// <summary>
        /// Gets or sets the selected sets.
        /// </summary>
        /// <value>The selected sets.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public
            ObservableCollection<object>
            SelectedSets
        {
            get
            {
                ////In Default Page this CurrentPersonalityModel will be null
                ////In Default Page we use _selectedSets and it is viewmodel class)
                ////In Non-Default Page We Will point selectedsets to currentPeersonality.SelectedSets(also Model Class)
                if (CurrentPersonalityModel != null)
                    return CurrentPersonalityModel.SelectedSets;

                // With no personality model, the local field is the selection.
                return _selectedSets;
            }
            set
            {
                //In Default Page this CurrentPersonalityModel will be null
                //In Default Page we use _selectedSets
                //In Non-Default Page We Will set currentPeersonality.SelectedSets
                if (CurrentPersonalityModel != null)
                {
                    // The model and the field receive the same collection reference.
                    CurrentPersonalityModel.SelectedSets = value;
                    _selectedSets = value; //To create nonGlobal selectedset back if not already created for edit scenario
                }
                else
                    _selectedSets = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected set.
        /// </summary>
        /// <value>The selected set.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25GroupSet SelectedSet
        {
            get { return _selectedSet; }
            set { _selectedSet = value; }
        }

        /// <summary>
        /// Checks whetehr the sets is there or not
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has sets; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSets
        {
            get
            {
                // Every read of HasSets also raises a change for IsP25GroupSetCountReached, so the
                // two bound properties refresh together; raising HasSets triggers both.
                NotifyOfPropertyChange("IsP25GroupSetCountReached");
                return _baseSetsViewmodel.P25GroupSets.Count > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether system grp set count reached.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if system grp set count reached; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25GroupSetCountReached
        {
            get
            {
                // Returns false only when a personality model is loaded, it already holds 512 or
                // more P25 group sets, and the page is not global. In every other case, including
                // when there is no personality model, it returns true. For example, 511 sets give
                // true and 512 give false.
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.P25GROUP) >= 512 && !_baseSetsViewmodel.IsGlobalPage)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Gets or sets the show limited grid view.
        /// </summary>
        /// <value>
        /// The show limited grid view.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowLimittedGridView
        {
            get { return _showLimittedGridView; }
            set
            {
                _showLimittedGridView = value;
                NotifyOfPropertyChange(() => ShowLimittedGridView);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is page global].
        /// </summary>
        /// <value><c>true</c> if [is page global]; otherwise, <c>false</c>.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            get
            {
                // Page scope comes from the shared store; the limit check in DuplicateP25GroupSet
                // and the IsEdited marking in AsyncDuplicateSets both read it.
                return _baseSetsViewmodel.IsGlobalPage;
            }

        }

        /// <summary>
        /// Gets or sets the P25GroupsChecked
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> P25GroupsChecked
        {
            get
            {
                return _p25GroupsChecked;
            }

            set
            {
                _p25GroupsChecked = value;
            }
        }

        /// <summary>
        /// Main part of displaying Progress bar with the help of a thread.
        /// </summary>
        /// <returns></returns>
        public string AsyncDuplicateSets()
        {
            // Copies the current selection into a list and runs the same duplication synchronously
            // on the calling thread, with no progress bar and no AsyncDuplicateEnd.
            return AsyncDuplicateSets(SelectedSets.ToList());
        }

        private string AsyncDuplicateSets(List<object> selectedSetsList)
        {
            StringBuilder anotherMsgDisp = null;
            // A fresh collection for each run, so sets queued by an earlier run are not promoted
            // again. AsyncDuplicateEnd reads this field after the task ends.
            modelColl = new ObservableCollection<object>();

            foreach (P25GroupSet selectedSet in selectedSetsList)
            {
                List<P25GroupSetModel> modelList = CurrentPersonalityModel.GetSets<P25GroupSetModel>();

                if (selectedSet.IsEditable)
                {
                    // The default name is a fresh unique name with the P25G prefix; an import uses
                    // ImportViewModel.ImportInitiated, not the bImportOperation flag. For example,
                    // importing a set named Ops when no Ops exists keeps the name Ops. If Ops
                    // exists and overwrite is off, the set gets a generated name. If Ops exists
                    // and overwrite is on, it is merged into the existing Ops below instead.
                    string proposedName = _baseSetsViewmodel.generate_UniqueName("P25G");
                    P25GroupSetModel _matchingImportedSet = null;
                    if (ImportViewModel.ImportInitiated) //Import Initiated
                    {
                        {
                            proposedName = selectedSet.Name;
                            foreach (P25GroupSetModel _modelListEntry in modelList)
                            {
                                if (_modelListEntry.Name == selectedSet.Name)
                                {
                                    _matchingImportedSet = _modelListEntry;
                                    if (!ImportViewModel._overwrite)
                                    {
                                        proposedName = _baseSetsViewmodel.generate_UniqueName("P25G");
                                    }
                                    break; //Break once matching set found
                                }
                            }
                        }
                    }
                    // Overwrite merge: entries are paired by Order. Each incoming entry with a
                    // matching Order goes through SetOverrideProperty with the existing entry
                    // first, and each incoming entry without a match is appended to the existing
                    // set. The set-level override is applied next, and continue skips creating a
                    // new set.
                    if (ImportViewModel.ImportInitiated && ImportViewModel._overwrite)
                    {
                        if (_matchingImportedSet != null)
                        {
                            foreach (P25GroupModel p25GrpModels in selectedSet.CurrentP25GroupSetModel.ListOfChannelOrGroup)
                            {
                                bool isMatched = false;
                                foreach (P25GroupModel matchedP25GrpModels in _matchingImportedSet.ListOfChannelOrGroup)
                                {
                                    if (p25GrpModels.Order == matchedP25GrpModels.Order)
                                    {
                                        ImportBase.SetOverrideProperty(new P25Group(matchedP25GrpModels), new P25Group(p25GrpModels));
                                        isMatched = true;
                                        break;
                                    }
                                }
                                if (!isMatched)
                                {
                                    //Add new P25 Group Entry at the end of the list
                                    CurrentPersonalityModel.DuplicateChannel<P25GroupModel>(_matchingImportedSet, p25GrpModels, ImportViewModel.ImportInitiated);
                                }
                            }
                            // using nongloblal set as object to set the override flag in both global and nonglobal-models:
                            ImportBase.SetOverrideProperty(new P25GroupSet(_matchingImportedSet), new P25GroupSet(selectedSet.CurrentP25GroupSetModel));
                            continue;
                        }
                    }

                    // Otherwise the set is copied through the personality model's DuplicateSet
                    // with the P25G prefix, and during an import the copy is renamed to
                    // proposedName afterwards.
                    P25GroupSetModel modifiedP25GroupSet = CurrentPersonalityModel.DuplicateSet<P25GroupModel>(
                        selectedSet.CurrentP25GroupSetModel, "P25G", ImportViewModel.ImportInitiated) as P25GroupSetModel;
                    if (ImportViewModel.ImportInitiated)
                    {
                        modifiedP25GroupSet.Name = proposedName;
                    }

                    P25GroupSet duplicateP25GroupSet = new P25GroupSet(modifiedP25GroupSet);
                    // The new view model is wired to the store's uniqueness check, tagged P25G and
                    // pointed at this grid's BaseSet before it is added.
                    duplicateP25GroupSet.IsNameUnique += _baseSetsViewmodel.viewModel_IsNameUnique;
                    duplicateP25GroupSet.TypeOfSet = "P25G";

                    duplicateP25GroupSet.BaseSet = BaseSet;

                    //If global page, then isEdited = true because it should enable Save/Cancel Options
                    if (IsPageGlobal)
                        duplicateP25GroupSet.IsEdited = true;

                    // This runs on a worker task, so AddSet is marshalled to the UI thread with a
                    // blocking Dispatcher.Invoke. The store's collection therefore changes only on
                    // the UI thread, and the loop waits for each add to finish.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                                                                    new Action<object>(_baseSetsViewmodel.AddSet), duplicateP25GroupSet);

                    // Copies of sets whose Scope is true, made on a local page, are queued here,
                    // and AsyncDuplicateEnd passes them to MakeGlobalOfDuplicate after the task
                    // ends.
                    if (selectedSet.Scope && !IsGlobalSetPage)
                    {
                        modelColl.Add(duplicateP25GroupSet);
                    }

                    //Write Log
                    Logger.Info(Logger.ScreenType.Cps, CLASSNAME, FUNCTION_NAME_DUPLICATE_P25_GROUPSET, "P25 Groupset ", duplicateP25GroupSet.Name,
                                       "is created by duplicate");
                }
                else
                {
                    // Non-editable sets are skipped and their names collected. The returned text
                    // becomes the task result shown by AsyncDuplicateEnd, and it is null when
                    // every set was editable.
                    if (anotherMsgDisp == null)
                        anotherMsgDisp = new StringBuilder();

                    anotherMsgDisp.AppendLine(string.Format("\nSet Name - {0}", selectedSet.Name));
                }
            }

            if (anotherMsgDisp != null)
                return anotherMsgDisp.ToString();

            return null;
        }

        /// <summary>
        /// End of Duplicate procedure.
        /// </summary>
        /// <param name="value">null.</param>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            // Runs on the captured UI context after success or fault. A fault is logged with its
            // innermost exception, and processing continues so the progress bar is still stopped.
            if (value.IsFaulted)
            {
                Exception baseException = value.Exception.GetBaseException();
                Logger.Error(Logger.ScreenType.Cps, CLASSNAME, "AsyncDuplicateSets()", baseException.Message, baseException.StackTrace);
            }
            ProgressBar.StopProgressBarInUIThread();
            // Queued copies are handed on even after a fault, covering the sets the task queued
            // before it failed.
            if (_baseSetsViewmodel != null && modelColl.Count > 0)
            {
                _baseSetsViewmodel.MakeGlobalOfDuplicate(modelColl);
            }
            // A faulted task has no result; it was logged above.
            if (!value.IsFaulted && value.Result != null)
            {
                string detailedMessage = value.Result.ToString();
                // The translated AACSetDuplicateP25group heading is prepended to the list of
                // skipped set names.
                detailedMessage = detailedMessage.Insert(0, Translate.Translate("AACSetDuplicateP25group").ToString() + "\n");

                RPMMessageBox.Show(

                    detailedMessage.ToString(),
                    "AAC Duplicate",
                    MessageBoxButton.OK);
            }

            // Refreshes HasSets and the count limit after every duplication or import, whatever
            // its outcome.
            RaisePropertyChanged("HasSets");
            NotifyOfPropertyChange(() => IsP25GroupSetCountReached);
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // Only local pages deactivate; on the global set page this call does nothing, not even
            // base.ViewModelDeactivate.
            if (!IsGlobalSetPage)
            {
                base.ViewModelDeactivate();

                CancellationToken taskToken = CancellationToken.None;
                TaskFactory taskFactory = new TaskFactory();

                // AsyncDeactivate runs on a task. Its continuation is registered only for
                // successful completion on the captured UI context, so calling this needs a
                // synchronization context.
                taskFactory.StartNew(AsyncDeactivate).ContinueWith(AsyncDeactivateEnd, taskToken,
                                                                     TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <summary>
        /// Gets or sets the base set model.
        /// </summary>
        /// <value>The base set model.</value>
        public BaseSetsViewModel BaseSet
        {
            get { return _baseSetsViewmodel; }
            set { _baseSetsViewmodel = value; }
        }

        #region private methods

        /// <summary>
        /// Call it to deactivate the models before it fails
        /// </summary>
        /// <returns></returns>
        public string AsyncDeactivate()
        {
            bool isEventSubscribed = false;
            // Deactivates each set view model off the UI thread. The bulk unsubscribe under the
            // P25GroupSet key runs only when at least one set existed.
            foreach (P25GroupSet item in P25GroupSets)
            {
                item.ViewModelDeactivate(true);
                isEventSubscribed = true;
            }
            if (isEventSubscribed)
            {
                _eventAggregator.BulkUnSubscribe("P25GroupSet");
            }
            return null;
        }

        /// <summary>
        /// Methods to call after deactivate end
        /// </summary>
        /// <param name="value">null.</param>
        public void AsyncDeactivateEnd(Task<string> value)
        {
            // Empty completion handler that only receives the continuation.
            return;
        }

        /// <summary>
        /// Sets collections changed.
        /// </summary>
        /// <param name="Sender">The sender.</param>
        /// <param name="e">The NotifyCollectionChangedEventArgs.</param>
        private void SetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // A removal publishes ConvHomeP25GroupSet, and every change re-raises HasSets.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                _eventAggregator.Publish(new ConvHomeP25GroupSet());
            }
            RaisePropertyChanged("HasSets");
        }

        /// <summary>
        /// Asynchronous use global.
        /// </summary>
        private void AsyncUseGlobal()
        {
            // The progress bar is shown first, and the method returns as soon as the task below is
            // started, without waiting for it.
            ProgressBar.ShowProgressBar(BaseSet.GetNewProgbarViewModel("Using Global P25 Group Set(s)"));

            TaskFactory UseGlobalTaskFactory = new TaskFactory();
            // The selection is handed to the store before AsyncUseGlobalP25GrpSet starts. Unlike
            // in MakeGlobal, it is not reset here, because that work runs after this method
            // returns.
            BaseSet.SelectedP25GroupSets = SelectedSets;

            UseGlobalTaskFactory.StartNew(_baseSetsViewmodel.AsyncUseGlobalP25GrpSet);
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="isDisposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool isDisposing)
        {
            // When disposing, subscriptions are released first, and the base disposal sits in
            // finally so it runs even if unsubscribing throws. The false path skips the aggregator
            // and only calls the base.
            if(isDisposing)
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
        #endregion

        #endregion
    }
}
