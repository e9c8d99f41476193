/*
 * Backs a grid of EDACS IP group sets in a personality, handling add, delete, duplicate, import
 * and global/local scope actions on the sets the user has selected. The selection lives in
 * SelectedSets, which reads through to the current personality model's shared selection when one
 * exists, and most actions hand that selection to the BaseSet sets view model, which owns the set
 * collection. Duplication copies the selection on the UI thread and builds the copies on a worker
 * task. Each copy is added to BaseSet through the application dispatcher, and AsyncDuplicateEnd
 * then finishes on the UI context by stopping the progress bar and reporting skipped sets or a
 * fault. Import reuses the duplicate path, and deactivation deactivates every set on a worker task
 * before bulk-unsubscribing their events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Documents;
using System.Yaml.Serialization;

using Caliburn.Micro;
using System.Threading.Tasks;
using System.Threading;

using RPM2_Utilities;
using RPM2_ViewModel;

using RPM2_Model;

namespace RPM2_ViewModel
{
    #region Edacs IP Group Set Grid ViewModel
    /// <summary>
    /// Exported for MEF composition under its own type. It receives ViewScreenType messages through
    /// the event aggregator to switch between the full and the limited table view, and it takes
    /// part in import through AddData and CompleteImport.
    /// </summary>
    [Export(typeof(EdacsIpGroupSetGridViewModel))]
    [DefaultMember("Item")]
    public class EdacsIpGroupSetGridViewModel : BaseSetViewModel, IHandle<ViewScreenType>, ImportExport
    {
        #region Data Members
        /// <summary>
        /// Backing field for SelectedSets. It is read only when there is no current personality
        /// model, but the setter writes it in both cases so it keeps the last assigned collection.
        /// </summary>
        private ObservableCollection<Object> _selectedSets;
        /// <summary>
        /// Holds the copies made by the latest duplicate run whose source set had Scope true while
        /// the page was not global. AsyncDuplicateSets replaces it at the start of each run, and
        /// AsyncDuplicateEnd passes it to BaseSet.MakeGlobalOfDuplicate.
        /// </summary>
        private ObservableCollection<Object> modelColl = new ObservableCollection<Object>();
        private BaseSetsViewModel _baseSetsViewmodel;

        /// <summary>
        /// The sets view model of the personality (as the other set grids).
        /// </summary>
        public BaseSetsViewModel BaseSet
        {
            get { return _baseSetsViewmodel; }
            set { _baseSetsViewmodel = value; }
        }
        private EdacsIpGroupSet _selectedSet;
        /// <summary>
        /// Backs ShowLimittedGridView, which Handle sets from ViewScreenType messages.
        /// </summary>
        private bool _showLimittedGridView;//for table mode
        #endregion

        #region Constructor
        /// <summary>
        /// The personality and window manager go to the base view model. If creating the selection
        /// throws, the instance disposes itself, which unsubscribes it from the event aggregator,
        /// before the exception is rethrown.
        /// </summary>
        public EdacsIpGroupSetGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            this.modelColl = new ObservableCollection<Object>();
            try
            {
                // Because the SelectedSets setter writes through to CurrentPersonalityModel when
                // it is present, this also replaces the personality's shared selection with an
                // empty collection.
                SelectedSets = new ObservableCollection<object>();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Leaves BaseSet null, so every member that reads BaseSet or EdacsIpGroupSets throws
        /// NullReferenceException until BaseSet is assigned.
        /// </summary>
        public EdacsIpGroupSetGridViewModel()
        {
        }
        #endregion

        #region Public Methods
        private void UnsubscribeEvents()
        {
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Runs the shared add verification and then asks BaseSet to add one set of this type. It
        /// clears the selection and raises HasSets, which also refreshes the count-limit property
        /// through its getter. Any failure is logged with its stack trace and rethrown to the
        /// caller.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public void AddEdacsIpGroupSet()
        {
            CommonFunctionalities commonfunction = new CommonFunctionalities();
            commonfunction.AddNewSetsFunVerification(RPMDataType.EdacsIpGroupSet);

            try
            {
                BaseSet.OnAdd(RPM2_Utilities.RPMDataType.EdacsIpGroupSet);
                SelectedSets.Clear();
                RaisePropertyChanged("HasSets");
                // A count of exactly one means the grid has just gained its first set, so the
                // toolbar is initialized for this grid view.
                if (BaseSet.EdacsIpGroupSets.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.EdacsIpGroupSetGridView));
                }
                if (BaseSet.EdacsIpGroupSets.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.EdacsIpGroupSetGridView));
                }
                else if (BaseSet.EdacsIpGroupSets.Count == 0)
                {
                    // A count of zero after the add means no set exists, so the toolbar is reset
                    // to the empty view.
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.Null));
                }
            }
            catch (Exception exp)
            {
                object[] param = { "AddEdacsIpGroupSet()", exp.Message, exp.StackTrace };
                Logger.Error(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Deletes the selected Edacs IP Group Sets.
        /// </summary>
        public void DeleteEdacsIpGroupSet()
        {
            // Start and end times are logged only while personality time logging is enabled. They
            // use the invariant culture so that the timestamp format does not depend on the user's
            // locale.
            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                DateTime start = DateTime.Now;
                string timeStart = start.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
                Logger.Log(RPMLogType.Timelog, "EADCSIP set delete start time : ", timeStart);
            }
            object[] param = { "DeleteEdacsIpGroupSet()" };
            Logger.TraceEnterMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
            // With a null or empty selection, nothing is deleted and only the trace and timing
            // lines are written.
            if (SelectedSets != null && SelectedSets.Count > 0)
            {
                EdacsIpGroupSet edacsGrpSet;
                int bestSelectedSetIndex = -1;
                // If the user declines the confirmation, no set is removed, but HasSets is still
                // raised below.
                if (BaseSet.DeleteConfirmationDialogHandle())
                {
                    StringBuilder sb = null;
                    ProgressBar.ShowProgressBar("Deleting Selected Set(s)");
                    // The selection is copied to a list so that removing sets does not alter the collection being iterated.
                    List<EdacsIpGroupSet> setList = new List<EdacsIpGroupSet>();
                    // Only sets whose IsEditable is true are queued for removal.
                    foreach (EdacsIpGroupSet edacsGroupSet in SelectedSets)
                    {
                        if (edacsGroupSet.IsEditable)
                        {
                            setList.Add(edacsGroupSet);
                        }
                    }
                    foreach (EdacsIpGroupSet ipEdacsGrpSet in setList)
                    {
                        edacsGrpSet = ipEdacsGrpSet;

                        if (edacsGrpSet.IsEditable)
                        {
                            object[] paramList = { "DeleteEdacsIpGroupSet()", "EDACS IP Group Set " + edacsGrpSet.Name + " is deleted" };
                            Logger.Info(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", paramList);

                            if (edacsGrpSet != null)
                            {
                                // Each set is disposed before BaseSet removes it from the
                                // personality.
                                edacsGrpSet.Dispose();
                            }
                            BaseSet.RemoveSet(edacsGrpSet);
                        }
                        else
                        {
                            if (sb == null)
                            {
                                sb = new StringBuilder();
                            }
                            sb.AppendLine(string.Format("\nSet Name - {0}", edacsGrpSet.Name));
                        }

                        // Tracks where the selection should land after the deletions. A set whose
                        // index is at or above the current value becomes the new value; otherwise
                        // the value is lowered by one. For example, with the value at 3 and the
                        // next set at index 1, the value becomes 2.
                        if (bestSelectedSetIndex <= BaseSet.EdacsIpGroupSets.IndexOf(edacsGrpSet))
                        {
                            bestSelectedSetIndex = BaseSet.EdacsIpGroupSets.IndexOf(edacsGrpSet);
                        }
                        else
                        {
                            bestSelectedSetIndex--;
                        }
                    }
                    ProgressBar.StopProgressbar();

                    if (sb != null)
                    {
                        // The translated heading is placed before the list of set names that were
                        // not deleted, and the combined text is shown in one message box.
                        sb.Insert(0, Translator.Translate.Translate("AACSetDeleteEdacsIpGroup").ToString() + "\n");
                        RPMMessageBox.Show(sb.ToString(), "AAC Delete", MessageBoxButton.OK);
                    }

                    // The remaining set at the tracked index is selected. If that index is past
                    // the end, the last remaining set is selected instead. A value of -1 leaves
                    // the selection as it is.
                    if (bestSelectedSetIndex != -1)
                    {
                        if (bestSelectedSetIndex < BaseSet.EdacsIpGroupSets.Count)
                        {
                            SelectedSets.Clear();
                            SelectedSets.Add(BaseSet.EdacsIpGroupSets[bestSelectedSetIndex]);
                        }
                        else
                        {
                            if (BaseSet.EdacsIpGroupSets.Count > 0)
                            {
                                SelectedSets.Clear();
                                SelectedSets.Add(BaseSet.EdacsIpGroupSets[BaseSet.EdacsIpGroupSets.Count - 1]);
                            }
                        }
                    }
                }
                RaisePropertyChanged("HasSets");
                if (BaseSet.EdacsIpGroupSets.Count == 0)
                {
                    // Publishes ViewModelEnum.Null directly as the message, so it reaches handlers
                    // of ViewModelEnum rather than handlers of InitializeToolBarEA.
                    _eventAggregator.Publish(ViewModelEnum.Null);
                }
            }

            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                DateTime end = DateTime.Now;
                string timeEnd = end.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
                Logger.Log(RPMLogType.Timelog, "EADCSIP set delete end time : ", timeEnd);
            }

            object[] paramExit = { "EdacsIpGroupSet()" };
            Logger.TraceExitMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", paramExit);
        }

        /// <summary>
        /// Duplicates the selected Edacs IP Groupsets.
        /// </summary>
        /// <param name="bImportOperation">True when called for an import</param>
        public void DuplicateEdacsIpGroupSet(bool bImportOperation)
        {
            // Timing is not logged while an import is running, so import duplicates do not add
            // timing lines.
            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime start = DateTime.Now;
                string timeStart = start.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
                Logger.Log(RPMLogType.Timelog, "EADCSIP set duplicate start time : ", timeStart);
            }

            CommonFunctionalities commonfunction = new CommonFunctionalities();
            commonfunction.AddNewSetsFunVerification(RPMDataType.EdacsIpGroupSet);

            object[] param = { "DuplicateEdacsIpGroupSet()" };
            Logger.TraceEnterMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
            if (SelectedSets != null && SelectedSets.Count > 0)
            {
                // The limit comes from CommonFunctionalities.MaxSystemCount. None of the checks
                // below applies on a global page.
                int edacsIPGroupSetMaxCount = CommonFunctionalities.MaxSystemCount;
                if (bImportOperation)
                {
                    // For an import with overwrite, only the selection itself must fit under the
                    // limit. Without overwrite, the selection plus the sets already in the grid
                    // must fit, and so must the selection plus the personality's set models. For
                    // example, with a limit of 10, 4 existing sets and 7 imported sets, the import
                    // is refused without overwrite (11 > 10) and allowed with overwrite (7 <= 10).
                    if ((!IsPageGlobal && ImportViewModel._overwrite && SelectedSets.Count > edacsIPGroupSetMaxCount) ||
                        (!IsPageGlobal && !ImportViewModel._overwrite && SelectedSets.Count + BaseSet.EdacsIpGroupSets.Count > edacsIPGroupSetMaxCount) ||
                        (!IsPageGlobal && !ImportViewModel._overwrite && (CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>().Count + SelectedSets.Count) > edacsIPGroupSetMaxCount))
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdEdacsIpSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);

                        object[] paramDuplicate = { "DuplicateEdacsIpGroupSet()", "Edacs Ip Groupset duplicate is done" };
                        Logger.Debug(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", paramDuplicate);

                        object[] paramTrace = { "DuplicateEdacsIpGroupSet()" };
                        Logger.TraceExitMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", paramTrace);
                        // Returning here skips the HasSets notification at the end of the method,
                        // and nothing is duplicated.
                        return;
                    }
                }
                else
                {
                    // An ordinary duplicate is refused when the selection plus the existing grid
                    // sets would exceed the limit. For example, with a limit of 10, 8 existing
                    // sets and 3 selected sets, 11 > 10 and the duplicate is refused.
                    if (!IsPageGlobal && (SelectedSets.Count + BaseSet.EdacsIpGroupSets.Count > edacsIPGroupSetMaxCount))
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdEdacsIpSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);

                        object[] paramDuplicate = { "DuplicateEdacsIpGroupSet()", "Edacs Ip Groupset duplicate is done" };
                        Logger.Debug(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", paramDuplicate);

                        object[] paramTrace = { "DuplicateEdacsIpGroupSet()" };
                        Logger.TraceExitMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", paramTrace);
                        return;
                    }
                }

                CancellationToken token = CancellationToken.None;
                // The copy runs on a worker thread. The continuation is scheduled on the captured
                // UI context and runs whether the task completes or faults, so the progress bar is
                // always stopped.
                List<object> setsToDuplicate = SelectedSets.ToList<object>();
                Task<string> startProcessing = Task.Factory.StartNew<string>(() => AsyncDuplicateSets(setsToDuplicate));
                // TaskScheduler.FromCurrentSynchronizationContext throws when the calling thread
                // has no synchronization context, so this method must be called from the UI
                // thread.
                startProcessing.ContinueWith(AsyncDuplicateEnd, token, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                if (bImportOperation)
                {
                    // The progress bar is shown after the task has started. Its text depends on
                    // whether the call comes from an import.
                    ProgressBar.ShowProgressBarInUIThread("Importing Selected EDACS IP Group Set(s)");
                }
                else
                {
                    ProgressBar.ShowProgressBarInUIThread("Duplicating Selected EDACS IP Group Set(s)");
                }
            }
            // This is raised as soon as the worker starts, before any copy has been added. The
            // limit property is refreshed again later in AsyncDuplicateEnd.
            RaisePropertyChanged("HasSets");

            object[] paramDuplicateSet = { "DuplicateEdacsIpGroupSet()" };
            Logger.TraceExitMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", paramDuplicateSet);
        }
        /// <summary>
        /// Overload for an ordinary duplicate. It passes false so that the non-import limit check
        /// applies.
        /// </summary>
        public void DuplicateEdacsIpGroupSet()
        {
            object[] param = { "DuplicateEdacsIpGroupSet()" };
            Logger.TraceEnterMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
            DuplicateEdacsIpGroupSet(false);

            object[] paramExit = { "DuplicateEdacsIpGroupSet()" };
            Logger.TraceExitMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", paramExit);
        }
        /// <summary>
        /// Routed Event, On Hyper Link Click in the Grid.
        /// </summary>
        /// <param name="clicked">Clicked set</param>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                // The cast throws InvalidCastException when clicked is not an EdacsIpGroupSet. In
                // that case SelectedSet is left unchanged, and the error is logged and rethrown.
                SelectedSet = (EdacsIpGroupSet)clicked;
                BaseSet.HyperLinkClick(clicked);
            }
            catch (Exception exp)
            {
                object[] param = { "HyperLinkClick()", exp.Message, exp.StackTrace };
                Logger.Error(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Any ViewScreenType other than GridView and LimitedView leaves the current mode
        /// unchanged.
        /// </summary>
        public virtual void Handle(ViewScreenType message)
        {
            if (message == ViewScreenType.GridView)
            {
                ShowLimittedGridView = false;
            }
            else if (message == ViewScreenType.LimitedView)
            {
                ShowLimittedGridView = true;
            }
        }

        /// <summary>
        /// This function built the tablemode header list.
        /// </summary>
        /// <param name="pHeader">Header List pointer</param>
        /// <returns>Success/Failure</returns>
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            // The six translated column headings are appended in display order. The method returns
            // false, adding nothing, only when pHeader is null.
            bool bRet = false;

            if (pHeader != null)
            {
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Name").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Type").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EHGrp").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Priority1Group").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Priority2Group").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("priotalkgrp").ToString());
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Returns the translated message that is shown when an action needs a selection and none
        /// exists.
        /// </summary>
        public override object DispNoSetSelectedErrMsg()
        {
            return RPM2_Utilities.Translator.Translate.Translate("NoEdacsIpGrpSetSelected");
        }

        public override ObservableCollection<Object> GetSelectedSets()
        {
            return SelectedSets;
        }

        /// <summary>
        /// Returns the last entry of EdacsIpGroupSets after the add. If the collection is empty,
        /// the index -1 makes the indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public virtual object AddData()
        {
            AddEdacsIpGroupSet();
            return BaseSet.EdacsIpGroupSets[BaseSet.EdacsIpGroupSets.Count - 1];
        }

        /// <summary>
        /// data must be a PersonalityModel, or the cast throws InvalidCastException. Each imported
        /// set model is wrapped in a set view model and placed in the selection, and the selection
        /// is then run through the import duplicate path.
        /// </summary>
        public virtual void CompleteImport(Object data)
        {
            var Sets = ((RPM2_Model.PersonalityModel)data).GetSets<RPM2_Model.EdacsIpGroupSetModel>();
            SelectedSets.Clear();
            foreach (RPM2_Model.EdacsIpGroupSetModel model in Sets)
            {
                SelectedSets.Add(new EdacsIpGroupSet(model));
            }

            // The duplicate runs asynchronously on a copy of the selection taken before it starts,
            // so the removals and Clear below do not change the sets being duplicated.
            DuplicateEdacsIpGroupSet(true);

            // The imported set models are removed from the source personality once the duplicate
            // has been started.
            foreach (RPM2_Model.EdacsIpGroupSetModel model in Sets)
            {
                ((RPM2_Model.PersonalityModel)data).RemoveSet<RPM2_Model.EdacsIpGroupSetModel>(model);
            }
            // Business rules are run again on every EDACS IP group set model in the current
            // personality.
            foreach (EdacsIpGroupSetModel edacsIpGrpSetModel in CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>())
            {
                edacsIpGrpSetModel.RunBusinessRule();
            }
            SelectedSets.Clear(); ;
        }

        /// <summary>
        /// The selection is lent to BaseSet through SelectedEdacsIpGroupSets for the length of the
        /// call and reset to null afterwards. Errors are logged and rethrown.
        /// </summary>
        public void MakeGlobal()
        {
            try
            {
                object[] param = { "MakeGlobal()" };
                Logger.TraceEnterMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
                if (_selectedSets != null)
                {
                    if (_selectedSets.Count > 0)
                    {
                        BaseSet.SelectedEdacsIpGroupSets = SelectedSets;
                        BaseSet.MakeGlobal(SetType.EAGROUP);
                        BaseSet.SelectedEdacsIpGroupSets = null;
                    }
                }
                object[] param2 = { "MakeGlobal()" };
                Logger.TraceExitMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param2);
            }
            catch (Exception exp)
            {
                object[] param = { "MakeGlobal()", exp.Message, exp.StackTrace };
                Logger.Error(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// When the selection is not empty, this hands off to AsyncUseGlobal. It returns as soon as
        /// the worker task has been started.
        /// </summary>
        public void UseGlobalSet()
        {
            try
            {
                object[] param = { "UseGlobalSet()" };
                Logger.TraceEnterMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
                if (_selectedSets != null)
                {
                    if (_selectedSets.Count > 0)
                    {
                        AsyncUseGlobal();
                    }
                }
                object[] param2 = { "UseGlobalSet()" };
                Logger.TraceExitMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param2);
            }
            catch (Exception exp)
            {
                object[] param = { "UseGlobalSet()", exp.Message, exp.StackTrace };
                Logger.Error(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Mirrors MakeGlobal: the selection is lent to BaseSet through SelectedEdacsIpGroupSets
        /// for the MakeLocal call and then reset to null.
        /// </summary>
        public void MakeLocal()
        {
            try
            {
                object[] param = { "MakeLocal()" };
                Logger.TraceEnterMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
                if (SelectedSets != null)
                {
                    if (SelectedSets.Count > 0)
                    {
                        BaseSet.SelectedEdacsIpGroupSets = SelectedSets;
                        BaseSet.MakeLocal(SetType.EAGROUP);
                        BaseSet.SelectedEdacsIpGroupSets = null;
                    }
                }
                object[] param2 = { "MakeLocal()" };
                Logger.TraceExitMethod(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param2);
            }
            catch (Exception exp)
            {
                object[] param = { "MakeLocal()", exp.Message, exp.StackTrace };
                Logger.Error(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// A first pass checks whether any selected set is edited, so that the progress bar is
        /// shown only when there is work to do. A second pass saves each edited set through BaseSet
        /// and counts them. For example, with 3 sets selected and 2 of them edited, the progress
        /// bar is shown, 2 saves run and the plural message is displayed. The selection is cleared
        /// afterwards even when nothing was saved.
        /// </summary>
        public void SaveGlobalSets()
        {
            try
            {
                // The global view model stops receiving events while the saves run and is
                // subscribed again afterwards, even if a save throws.
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);
                if (SelectedSets != null)
                {
                    if (SelectedSets.Count > 0)
                    {
                        int savedCounter = 0;
                        string savedMsg = "";
                        bool isPresent = false;

                        foreach (var setViewModel in SelectedSets)
                        {
                            // Each selected item is cast to BaseSetViewModel, and the cast throws
                            // InvalidCastException for any other type.
                            if (((BaseSetViewModel)setViewModel).IsEdited)
                            {
                                isPresent = true;
                                break;
                            }
                        }

                        if (isPresent == true)
                        {
                            ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                        }

                        foreach (var setViewModel in SelectedSets)
                        {
                            if (((BaseSetViewModel)setViewModel).IsEdited)
                            {
                                BaseSet.SaveGlobalSet(setViewModel);
                                savedCounter++;
                            }
                        }
                        if (isPresent == true)
                        {
                            ProgressBar.StopProgressbar();
                        }
                        if (savedCounter > 0)
                        {
                            if (savedCounter == 1)
                            {
                                savedMsg = "  File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                            }
                            else
                            {
                                savedMsg = " Files are saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                            }
                            RPMMessageBox.Show(savedMsg, "Radio Personality Manager 2", MessageBoxButton.OK);
                        }

                        SelectedSets.Clear();
                    }
                }
            }
            catch (Exception exp)
            {
                // The progress bar is stopped before the error is logged and rethrown. The finally
                // block then subscribes the global view model again.
                ProgressBar.StopProgressbar();
                object[] param = { "SaveGlobalSets()", exp.Message, exp.StackTrace };
                Logger.Error(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
                throw;
            }
            finally
            {
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }
        }

        /// <summary>
        /// Reverts each edited set in the selection through BaseSet and counts the reverts. The
        /// progress bar is started after the first revert, not before it. Exceptions are shown in a
        /// message box and not rethrown. The selection is then cleared and HasSets is raised.
        /// </summary>
        public void CancelGlobalSets()
        {
            try
            {
                if (SelectedSets != null)
                {
                    if (SelectedSets.Count > 0)
                    {
                        int cancelCounter = 0;
                        string cancelMsg = "";
                        Boolean isFirstChange = true;
                        foreach (var setViewModel in SelectedSets)
                        {
                            if (((BaseSetViewModel)setViewModel).IsEdited)
                            {
                                BaseSet.CancelGlobalSet(setViewModel);
                                cancelCounter++;
                                if (isFirstChange == true)
                                {
                                    ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                                    isFirstChange = false;
                                }
                            }
                        }
                        if (isFirstChange == false)
                        {
                            ProgressBar.StopProgressbar();
                        }
                        if (cancelCounter > 0)
                        {
                            if (cancelCounter == 1)
                            {
                                cancelMsg = " File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                            }
                            else
                            {
                                cancelMsg = " Files are reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                            }
                            RPMMessageBox.Show(cancelMsg, "Radio Personality Manager 2", MessageBoxButton.OK);
                        }

                        SelectedSets.Clear();
                        RaisePropertyChanged("HasSets");
                    }
                }
            }
            catch (Exception exp)
            {
                RPMMessageBox.Show(exp.Message, "Radio Personality Manager 2", MessageBoxButton.OK);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads the current personality's shared selection when a personality is present, and this
        /// instance's own collection otherwise. The setter updates both when a personality is
        /// present, so they point to the same collection.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<System.Object> SelectedSets
        {
            get
            {
                return CurrentPersonalityModel != null ? CurrentPersonalityModel.SelectedSets : this._selectedSets;
            }
            set
            {
                if (CurrentPersonalityModel != null)
                {
                    CurrentPersonalityModel.SelectedSets = value;
                    this._selectedSets = value;
                }
                else
                {
                    this._selectedSets = value;
                }
            }
        }

        /// <summary>
        /// Exposes BaseSet's collection directly, so it throws NullReferenceException when BaseSet
        /// is null.
        /// </summary>
        public ObservableCollection<EdacsIpGroupSet> EdacsIpGroupSets
        {
            get { return BaseSet.EdacsIpGroupSets; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public EdacsIpGroupSet SelectedSet
        {
            get { return this._selectedSet; }
            set { this._selectedSet = value; }
        }

        /// <summary>
        /// The getter also raises the change notification for IsEdacsIpGroupSetCountReached. Every
        /// HasSets refresh that the view reads therefore makes the view re-read the limit property
        /// as well.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSets
        {
            get
            {
                NotifyOfPropertyChange("IsEdacsIpGroupSetCountReached");
                return BaseSet.EdacsIpGroupSets.Count > 0;
            }
        }
        /// <summary>
        ///Returns True if channel count is under Global/local max count
        ///otherwise returns False 
        ///</summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEdacsIpGroupSetCountReached
        {
            // Returns true when more sets may be added. It is always true on a global page. It is
            // false once the personality holds 512 or more EAGROUP sets, so 511 gives true and 512
            // gives false. It is also true when BaseSet or the personality is null.
            get
            {
                if (BaseSet != null && BaseSet.IsGlobalPage)
                {
                    return true;
                }

                if (BaseSet != null && CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.EAGROUP) >= 512)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Returns false when BaseSet is not yet assigned.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            get
            {
                if (BaseSet != null)
                    return BaseSet.IsGlobalPage;

                return false;
            }
        }

        /// <summary>
        /// Returns true when the active radio ID equals one of the listed radio enum values or when
        /// CommonFunctionalities.IsXLType accepts it. It throws NullReferenceException if there is
        /// no current personality model.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsSupportedRadioType
        {
            get
            {
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75A))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX_2000H))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX_4000H))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX_6000H))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX_2500H))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX_4500H))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX_6500H))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX_series))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTL_series))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTL_ASTRO))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTS_300))
                     || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTS_900))
                     || (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)));
            }
        }

        /// <summary>
        /// The setter raises the change notification on every assignment, even when the value does
        /// not change.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowLimittedGridView//for table mode
        {
            get
            {
                return _showLimittedGridView;
            }
            set
            {
                _showLimittedGridView = value;
                NotifyOfPropertyChange(() => ShowLimittedGridView);
            }
        }
        #endregion

        /// <summary>
        /// Public overload that copies the selection at the time of the call and runs the duplicate
        /// synchronously on the caller's thread.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            return AsyncDuplicateSets(SelectedSets.ToList<object>());
        }

        // The copy of the selection is taken on the UI thread before the task starts, because
        // this runs off the UI thread while the shared selection may change.
        private string AsyncDuplicateSets(List<object> tmpSelectedList)
        {
            // Collects the names of sets that were skipped because they are not editable. A null
            // return means none were skipped, and AsyncDuplicateEnd then shows no list.
            StringBuilder errors = null;
            // Replaced at the start of every run, so AsyncDuplicateEnd sees only the copies from
            // this run.
            modelColl = new ObservableCollection<Object>();

            foreach (EdacsIpGroupSet selectedSet in tmpSelectedList)
            {
                EdacsIpGroupSet duplicatedSet = null;
                if (selectedSet.IsEditable)
                {
                    // Outside an import, every copy gets a newly generated name with the "EIPGS"
                    // prefix.
                    string newEdacsGroupsetName = BaseSet.generate_UniqueName("EIPGS");

                    EdacsIpGroupSetModel existingEdacsIpGrpSetModel = null;

                    // During an import, the source name is kept. If the personality already has a
                    // set with that name, that set is remembered, and without overwrite a
                    // generated name is used instead so that the names do not clash.
                    if (ImportViewModel.ImportInitiated)
                    {
                        newEdacsGroupsetName = selectedSet.Name;
                        List<EdacsIpGroupSetModel> edacsIpGroupSetModelList = CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>();
                        foreach (EdacsIpGroupSetModel edacsIpGrpSetModel in edacsIpGroupSetModelList)
                        {
                            if (edacsIpGrpSetModel.Name == selectedSet.Name)
                            {
                                existingEdacsIpGrpSetModel = edacsIpGrpSetModel;
                                if (!ImportViewModel._overwrite)
                                {
                                    newEdacsGroupsetName = BaseSet.generate_UniqueName("EIPGS");
                                }
                                break;
                            }
                        }
                    }

                    // When importing with overwrite onto an existing set of the same name, the
                    // existing set is merged into rather than copied. Given the outer check, the
                    // nested conditions reduce to import together with overwrite.
                    if (ImportViewModel.ImportInitiated)
                    {
                        if (!(ImportViewModel.ImportInitiated) || ((ImportViewModel.ImportInitiated)
                            && (ImportViewModel._overwrite)))
                        {
                            if (existingEdacsIpGrpSetModel != null)
                            {
                                if ((!ImportViewModel.ImportInitiated) || ((ImportViewModel.ImportInitiated)
                                && (ImportViewModel._overwrite)))
                                {
                                    foreach (EdacsIpGroupModel edacsIpGrpModel in selectedSet.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
                                    {
                                        Boolean overWriteChannel = false;
                                        foreach (EdacsIpGroupModel existingChannel in existingEdacsIpGrpSetModel.ListOfChannelOrGroup)
                                        {
                                            // Channels are matched by ChannelName. For example, if
                                            // the existing set has A and B and the imported set
                                            // has B and C, the properties of the existing B are
                                            // overridden from the imported B, and C is duplicated
                                            // into the existing set.
                                            if (edacsIpGrpModel.ChannelName == existingChannel.ChannelName)
                                            {
                                                RPM2_Utilities.ImportBase.SetOverrideProperty(new EdacsIpGroup(existingChannel), new EdacsIpGroup(edacsIpGrpModel));

                                                overWriteChannel = true;
                                                break;
                                            }
                                        }

                                        if (overWriteChannel == false)
                                        {
                                            EdacsIpGroupModel edacsIpGrpModel1 = CurrentPersonalityModel.DuplicateChannel<EdacsIpGroupModel>(existingEdacsIpGrpSetModel,
                                            edacsIpGrpModel, ImportViewModel.ImportInitiated) as EdacsIpGroupModel;
                                        }
                                    }
                                    // After the channels, the set-level properties are overridden
                                    // from the imported set and the duplicated channel references
                                    // are reassigned.
                                    RPM2_Utilities.ImportBase.SetOverrideProperty(new EdacsIpGroupSet(existingEdacsIpGrpSetModel),
                                        new EdacsIpGroupSet(selectedSet.CurrentIPEdacsGroupSetModel));
                                    existingEdacsIpGrpSetModel.AssignDuplicateChannelReference();
                                    // A merged set creates no new set, so it is not added to
                                    // BaseSet, not queued for MakeGlobalOfDuplicate and not logged
                                    // as created.
                                    continue;
                                }
                            }
                        }
                    }

                    // In every other case, the set model is duplicated in the current personality
                    // and the copy is renamed to the name chosen above.
                    EdacsIpGroupSetModel edacsGrpSetModel = CurrentPersonalityModel.DuplicateSet<EdacsIpGroupSetModel>(selectedSet.CurrentIPEdacsGroupSetModel, "EIPGS",
                        ImportViewModel.ImportInitiated) as EdacsIpGroupSetModel;
                    edacsGrpSetModel.Name = newEdacsGroupsetName;
                    duplicatedSet = new EdacsIpGroupSet(edacsGrpSetModel);

                    // The copy uses BaseSet's handler to check that its name is unique whenever
                    // the name is validated.
                    duplicatedSet.IsNameUnique += new EventHandler<ValidStringEventArgs>(BaseSet.viewModel_IsNameUnique);
                    duplicatedSet.TypeOfSet = "EIPGS";

                    // When a name holder exists, it is given the copy's final name.
                    if (_nameHolder != null)
                    {
                        _nameHolder._currentName = duplicatedSet.Name;
                    }

                    // On a global page, the copy is marked as edited so that SaveGlobalSets and
                    // CancelGlobalSets treat it as unsaved.
                    if (BaseSet.IsGlobalPage == true)
                    {
                        duplicatedSet.IsEdited = true;
                    }

                    // Dispatcher.Invoke blocks this worker until BaseSet.AddSet has run on the UI
                    // thread. The bound collection therefore changes only on that thread, and
                    // copies are added in selection order.
                    Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<Object>(BaseSet.AddSet), duplicatedSet);
                    // A copy of a set with Scope true is queued for MakeGlobalOfDuplicate, but
                    // only when the page is not the global set page.
                    if (selectedSet.Scope == true)
                    {
                        if (IsGlobalSetPage == false)
                        {
                            modelColl.Add(duplicatedSet);
                        }
                    }

                    object[] param = { "DuplicateEdacsIpGroupSet()", "EDACS IP Groupset " + duplicatedSet.Name + "is created by duplicate" };
                    Logger.Info(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", param);
                }
                else
                {
                    if (errors == null)
                    {
                        errors = new StringBuilder();
                    }
                    // Each skipped set adds one line of the form "Set Name - <name>" to the
                    // report.
                    errors.AppendLine(string.Format("\nSet Name - {0}", selectedSet.Name));
                }
            }
            if (errors != null)
            {
                return errors.ToString();
            }
            return null;
        }

        /// <summary>
        /// Runs on the UI context whether the worker completed or faulted. It stops the progress
        /// bar and passes any queued copies to BaseSet.MakeGlobalOfDuplicate. A fault is unwrapped
        /// to its base exception, logged and shown. Otherwise, a non-null result is shown with a
        /// translated heading in front of it. Result is read only when the task did not fault, so
        /// reading it does not rethrow.
        /// </summary>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            ProgressBar.StopProgressBarInUIThread();

            if (BaseSet != null && modelColl.Count > 0)
            {
                BaseSet.MakeGlobalOfDuplicate(modelColl);
            }

            if (value.IsFaulted)
            {
                Exception exp = value.Exception.GetBaseException();
                object[] paramError = { "AsyncDuplicateEnd()", exp.Message, exp.StackTrace };
                Logger.Error(Logger.ScreenType.Main, "EdacsIpGroupSetGridViewModel", paramError);
                RPMMessageBox.Show(exp.Message, "Radio Personality Manager 2", MessageBoxButton.OK);
            }
            else if (value.Result != null)
            {
                string error = value.Result.ToString();
                error = error.Insert(0, Translator.Translate.Translate("AACSetDuplicateEdacsIpGroup").ToString() + "\n");
                RPMMessageBox.Show(error.ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }
            // Re-evaluates the limit now that the copies have been added.
            NotifyOfPropertyChange(() => IsEdacsIpGroupSetCountReached);
            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime end = DateTime.Now;
                string timeEnd = end.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
                Logger.Log(RPMLogType.Timelog, "EADCSIP set duplicate end time : ", timeEnd);
            }
        }
        /// <summary>
        /// Deactivates every set in the grid and, only when at least one set existed,
        /// bulk-unsubscribes the event handlers registered for the "EdacsIpGroupSet" key. It always
        /// returns null.
        /// </summary>
        public string AsyncDeactivate()
        {
            bool bDeactivated = false;
            foreach (var set in EdacsIpGroupSets)
            {
                set.ViewModelDeactivate(true);
                bDeactivated = true;
            }
            if (bDeactivated)
            {
                _eventAggregator.BulkUnSubscribe("EdacsIpGroupSet");
            }
            return null;
        }
        /// <summary>
        /// Continuation for the deactivation task that does no further work.
        /// </summary>
        public void AsyncDeactivateEnd(Task<string> value)
        {
        }

        /// <summary>
        /// Runs only for a non-global page. The base view model is deactivated first, and then the
        /// per-set deactivation runs on a worker task. The continuation is scheduled only for a
        /// task that completes successfully.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            if (IsGlobalSetPage == false)//if it is not global set page
            {
                base.ViewModelDeactivate();

                CancellationToken token = CancellationToken.None;
                Task<string> startProcessing = Task.Factory.StartNew<string>(AsyncDeactivate);
                startProcessing.ContinueWith(AsyncDeactivateEnd, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        #region Event Handlers

        /// <summary>
        /// Raises HasSets so that the view re-reads both HasSets and, through its getter,
        /// IsEdacsIpGroupSetCountReached.
        /// </summary>
        private void SetsCollection_Changed(Object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged("HasSets");
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Shows a progress bar, lends the selection to BaseSet and starts
        /// BaseSet.AsyncUseGlobalEAGrpSet on a worker task. No continuation is attached, and the
        /// task is not awaited here.
        /// </summary>
        private void AsyncUseGlobal()
        {
            ProgressBar.ShowProgressBar(BaseSet.GetNewProgbarViewModel("Using Global EA Group Set(s)"));
            BaseSet.SelectedEdacsIpGroupSets = SelectedSets;
            Task<string> startProcessing = Task.Factory.StartNew<string>(BaseSet.AsyncUseGlobalEAGrpSet);
        }
        #endregion
        /// <summary>
        /// When disposing, this view model is unsubscribed from the event aggregator, and the
        /// finally block makes sure the base disposal runs even if unsubscribing throws. The
        /// non-disposing path calls only the base disposal.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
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
    #endregion
}
