/*
 * Backs a grid of default-channel IDEN sets and hands storage and most set operations to a shared
 * BaseSetsViewModel assigned through BaseSet. Add, delete, make global or local, use global, save
 * and cancel act on HighLightedIdenSets, whose getter first copies the personality model's
 * selection into the base view model. Duplication and import share one path: DuplicateDefaultIden
 * checks the set limit, copies SelectedSets and runs AsyncDuplicateSets on a background task.
 * AsyncDuplicateEnd then runs on the UI context to stop the progress bar, make global copies of
 * scoped sets, publish toolbar messages and report errors. The modelColl field passes those scoped
 * copies from the worker to that continuation, and BaseSet must be assigned before most members
 * run because they use it without a null check.
 */
namespace RPM2_ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Dynamic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Threading;
    using Caliburn.Micro;
    using RPM2_Model;
    using RPM2_Utilities;
    using System.Yaml.Serialization;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Exported to MEF under its concrete type, so importers ask for
    /// DefaultChannelIDENSetGridViewModel itself rather than an interface.
    /// </summary>
    [Export(typeof(DefaultChannelIDENSetGridViewModel))]
    public class DefaultChannelIDENSetGridViewModel : BaseSetViewModel, IHandle<ViewScreenType>, ImportExport
    {
        #region "Global variables"

        /// <summary>
        /// Local collection created by both constructors. It is read only by
        /// GenerateUniqueSystemName. The IdenSets property returns the base view model's collection
        /// instead.
        /// </summary>
        private ObservableCollection<object> _idenSets;

        /// <summary>
        /// Backing store for SelectedSets: the sets that a duplicate or an import works on.
        /// CancelGlobalSets clears it directly.
        /// </summary>
        private ObservableCollection<object> _selectedSets;

        /// <summary>
        /// Shared sets view model, assigned through BaseSet. It owns the IdenSets collection and
        /// carries out add, remove, save, cancel and the global/local conversions for this grid.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewmodel;

        /// <summary>
        /// The set most recently passed to HyperLinkClick. It is null when the clicked object was
        /// not an IdenSetViewModel.
        /// </summary>
        private IdenSetViewModel selectedIdenSet;

        private DefaultChannelIdenSetModel _currentIdenSetModel;

        /// <summary>
        /// Held as ValueType, so a bool is stored boxed. Every assignment in this class stores
        /// true.
        /// </summary>
        private ValueType showLimittedGridView;

        /// <summary>
        /// View models of new duplicates whose source set had Scope true while the page was not the
        /// global set page. AsyncDuplicateSets fills it on the worker thread and AsyncDuplicateEnd
        /// passes it to MakeGlobalOfDuplicate. Each duplicate run starts it as a new collection.
        /// </summary>
        private ObservableCollection<object> modelColl;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultChannelIDENSetGridViewModel" /> class.
        /// </summary>
        public DefaultChannelIDENSetGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)                                                                                                                                                       
        {
            // Created before anything else so that AsyncDuplicateEnd's Count check never reads a
            // null collection, even if no duplicate has run yet.
            modelColl = new ObservableCollection<object>();

            // If building the collections throws, Dispose(true) runs on the half-built instance
            // and the original exception is rethrown unchanged.
            try
            {
                this._idenSets = new ObservableCollection<object>();
                this.SelectedSets = new ObservableCollection<object>();

                // The limited grid view is on from construction. Handle and AddDefaultIdenSet only
                // set it to true again.
                this.ShowLimittedGridView = true;              
            }
            catch (Exception)
            {
                this.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultChannelIDENSetGridViewModel" /> class.
        /// </summary>
        public DefaultChannelIDENSetGridViewModel()
        {
            // Same setup as the other constructor, without a personality or window manager and
            // without touching SelectedSets, so SelectedSets stays null until it is assigned.
            modelColl = new ObservableCollection<object>();

            try
            {
                this._idenSets = new ObservableCollection<object>();
                if (this._baseSetsViewmodel != null)
                {
                    this._baseSetsViewmodel.IdenSets.CollectionChanged += this.SetsCollection_Changed;
                }
            }
            catch (Exception)
            {
                this.Dispose(true);
                throw;
            }
        }
        #endregion

        #region "Delegate Section"

        /// <summary>
        /// Excluded from YAML serialization, like the other view-only members marked with this
        /// attribute.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public event EventHandler eGridDataChangedDelegateHandler;

        #region "Methods"
        /// <summary>
        /// Receives ViewScreenType messages from the Caliburn event aggregator. GlobalData and
        /// LocalData both set the limited grid view to true. Any other value leaves it unchanged.
        /// </summary>
        public virtual void Handle(ViewScreenType message)
        {
            if (message == ViewScreenType.GlobalData)
                this.ShowLimittedGridView = true;
            else if (message == ViewScreenType.LocalData)
                this.ShowLimittedGridView = true;
        }

        /// <summary>
        /// Add button Click.
        /// </summary>
        public void AddDefaultIdenSet()
        {
            try
            {
                // The base view model creates the new set in its IdenSets. Raising HasSets makes
                // the getter run again, and that getter also raises IsIdenCountReached.
                this._baseSetsViewmodel.OnAdd(RPMDataType.DefaultIdenSet);
                this.NotifyOfPropertyChange("HasSets");
                this.ShowLimittedGridView = true;
                // When the add leaves exactly one set, the toolbar is initialised for the IDEN
                // grid. When it leaves zero, the toolbar is initialised for the channel grid.
                // Larger counts publish nothing.
                if (this._baseSetsViewmodel.IdenSets.Count == 1)
                {
                    this._eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.DefaultIdenSetGridModelView));
                }
                if (this._baseSetsViewmodel.IdenSets.Count == 1)
                {
                    this._eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.DefaultIdenSetGridModelView));
                }
                else if (this._baseSetsViewmodel.IdenSets.Count == 0)
                {
                    this._eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.DefaultChannelGridModelView));
                }
            }
            catch (Exception ex)
            {
                // Each catch block in this class logs the same three values (method label,
                // message, stack trace) to the UI log and then rethrows, so callers still see the
                // failure.
                object[] inputParam = new object[3];
                inputParam[0] = "AddDefaultIdenSet()";
                inputParam[1] = ex.Message;
                inputParam[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                throw;
            }
        }

        /// <summary>
        /// Starts a background duplicate of SelectedSets and returns before it finishes. The work
        /// completes in AsyncDuplicateEnd. bImportOperation is true when CompleteImport calls this,
        /// and it selects the limit check and the progress text.
        /// </summary>
        public void DuplicateDefaultIden(bool bImportOperation)
        {
            Exception exception = null;
            try
            {
                // Timing is logged only when personality time logging is on. The end stamp in the
                // finally block marks when the task was queued, not when duplication completed.
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime DT = DateTime.Now;
                    Logger.Log(RPMLogType.TimeLogging, "IDEN set duplicate start time : ", DT.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                // For a user action, the grid's highlighted sets become the selection. During an
                // import, SelectedSets was already filled by CompleteImport and is kept as is.
                if (!ImportViewModel.ImportInitiated)
                {
                    this.SelectedSets = this.HighLightedIdenSets;
                }

                // A null or empty selection does nothing: no limit check, no task and no progress
                // bar.
                if (this.SelectedSets != null && this.SelectedSets.Count > 0)
                {
                    // Limits apply only off the global page. With overwrite on, the imported count
                    // alone must fit. Otherwise the existing count plus the incoming count must
                    // fit, checked against both the view collection and the model. For example,
                    // with a limit of 10, 8 existing sets and 3 imported without overwrite, 11 >
                    // 10, so the message is shown and nothing is duplicated.
                    int iSetLimit = CommonFunctionalities.MaxSystemCount;
                    if (bImportOperation)
                    {
                        if (!IsPageGlobal)
                        {
                            if ((ImportViewModel._overwrite && this.SelectedSets.Count > iSetLimit) ||
                                (!ImportViewModel._overwrite && this.IdenSets.Count + this.SelectedSets.Count > iSetLimit) ||
                                (!ImportViewModel._overwrite && CurrentPersonalityModel.GetSets<DefaultChannelIdenSetModel>().Count + this.SelectedSets.Count > iSetLimit))
                            {
                                // Returning here skips the task and the progress bar. The finally
                                // block still logs the end time.
                                RPMMessageBox.Show(Translator.Translate.Translate("TryToExceedEntriesSetLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // A plain duplicate only compares the grid's current count plus the
                        // selection with the limit.
                        if (!IsPageGlobal)
                        {
                            if (this.IdenSets.Count + this.SelectedSets.Count > iSetLimit)
                            {
                                RPMMessageBox.Show(Translator.Translate.Translate("TryToExceedEntriesSetLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                                return;
                            }
                        }
                    }

                    // CancellationToken.None means the continuation below cannot be cancelled, so
                    // AsyncDuplicateEnd always runs once the task ends.
                    var cancelTokenSource = CancellationToken.None;
                    var cancelToken = cancelTokenSource;

                    // The duplication runs off the UI thread on a snapshot of the selection. The
                    // continuation runs on the captured UI context whether or not the task
                    // succeeded, so the progress bar is always stopped and errors are shown.
                    List<object> setsToDuplicate = this.SelectedSets.ToList<object>();
                    Task.Factory.StartNew(() =>
                    {
                        return this.AsyncDuplicateSets(setsToDuplicate);
                    }).ContinueWith(x => this.AsyncDuplicateEnd(x), cancelTokenSource, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                    // The progress bar is shown after the task is queued. AsyncDuplicateEnd closes
                    // it through StopProgressBarInUIThread, and the text differs only between
                    // import and duplicate.
                    if (bImportOperation)
                    {
                        ProgressBar.ShowProgressBarInUIThread("Importing Default Channel IDEN Set(s)");
                    }
                    else
                    {
                        ProgressBar.ShowProgressBarInUIThread("Duplicating Selected Default Channel IDEN Set(s)");
                    }
                }
            }
            catch (Exception ex)
            {
                exception = ex;
                object[] inputParam = new object[3];
                inputParam[0] = "DuplicateDefaultIden()";
                inputParam[1] = ex.Message;
                inputParam[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                throw;
            }
            finally
            {
                // In the finally block the end time is logged on normal completion, on the early
                // limit return and on an exception.
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime DT = DateTime.Now;
                    Logger.Log(RPMLogType.TimeLogging, "IDEN set duplicate end time : ", DT.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Parameterless overload that duplicates as a user action rather than an import.
        /// </summary>
        public void DuplicateDefaultIden()
        {
            DuplicateDefaultIden(false);
        }

        /// <summary>
        /// Removes the highlighted sets after the base view model's confirmation dialog.
        /// Non-editable sets are kept and listed in one message afterwards.
        /// </summary>
        public void DeleteDefaultIden()
        {
            StringBuilder pErrors = null;
            IEnumerator<object> _enumerator = null;
            try
            {
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime DT = DateTime.Now;
                    Logger.Log(RPMLogType.TimeLogging, "IDEN set delete start time : ", DT.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                Logger.TraceEnterMethod(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", "DeleteDefaultIden()");
                // With nothing highlighted, no dialog appears and no notification or publish
                // happens.
                if (this.HighLightedIdenSets != null && this.HighLightedIdenSets.Count > 0)
                {
                    // If the user declines, nothing is removed, but HasSets is still raised and
                    // the empty-grid check still runs.
                    if (this._baseSetsViewmodel.DeleteConfirmationDialogHandle())
                    {
                        pErrors = null;
                        ProgressBar.ShowProgressBar("Deleting Selected Set(s)");
                        // An explicit enumerator is used so the finally block below can dispose it
                        // even when RemoveSet throws partway through the loop.
                        _enumerator = this.HighLightedIdenSets.GetEnumerator();

                        try
                        {
                            while (_enumerator.MoveNext())
                            {
                                // Each highlighted item is cast to IdenSetViewModel. Any other
                                // type throws and ends in the catch block.
                                IdenSetViewModel currentIdenSet = (IdenSetViewModel)_enumerator.Current;

                                // Only editable sets are logged and removed. Each locked set adds
                                // a "Set Name - name" line to pErrors instead.
                                if (currentIdenSet.IsEditable)
                                {
                                    object[] inputParam = new object[4];
                                    inputParam[0] = "DeleteDefaultIden()";
                                    inputParam[1] = "Iden Set ";
                                    inputParam[2] = currentIdenSet.Name;
                                    inputParam[3] = " is deleted";
                                    Logger.Info(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);

                                    this._baseSetsViewmodel.RemoveSet(currentIdenSet);
                                }
                                else
                                {
                                    // The builder is created lazily, so pErrors still being null
                                    // after the loop means every highlighted set was editable.
                                    if (pErrors == null)
                                    {
                                        pErrors = new StringBuilder();
                                    }

                                    pErrors.AppendLine(string.Format("\nSet Name - {0}", currentIdenSet.Name));
                                }
                            }
                        }
                        finally
                        {
                            if (_enumerator != null)
                            {
                                _enumerator.Dispose();
                            }
                        }

                        // The progress bar is stopped before the error message box is shown.
                        ProgressBar.StopProgressbar();

                        if (pErrors != null)
                        {
                            // The translated header goes in front of the collected lines. For
                            // example, two locked sets give the header followed by two "Set Name"
                            // lines.
                            pErrors.Insert(0, Translator.Translate.Translate("AACSetDeleteIden").ToString() + "\n");
                            RPMMessageBox.Show(pErrors.ToString(), "AAC Delete", MessageBoxButton.OK);
                        }
                    }

                    this.RaisePropertyChanged("HasSets");

                    // After the last set is removed, the channel grid enum value itself is
                    // published rather than an InitializeToolBarEA message.
                    if (this._baseSetsViewmodel.IdenSets.Count == 0)
                    {
                        this._eventAggregator.Publish(ViewModelEnum.DefaultChannelGridModelView);
                    }
                }

                // On this path the end time is logged only when no exception occurred.
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime DT = DateTime.Now;
                    Logger.Log(RPMLogType.TimeLogging, "IDEN set delete end time : ", DT.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex)
            {
                object[] inputParam = new object[3];
                inputParam[0] = "DeleteDefaultIden()";
                inputParam[1] = ex.Message;
                inputParam[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                throw;
            }
        }

        /// <summary>
        /// Make Iden set global.
        /// </summary>
        public void MakeGlobal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", "MakeGlobal()");
                // Reading HighLightedIdenSets also copies the personality's selection into the
                // base view model, so the MakeGlobal call that follows works on the current
                // selection.
                if (this.HighLightedIdenSets != null && this.HighLightedIdenSets.Count > 0)
                {
                    this._baseSetsViewmodel.MakeGlobal(SetType.IDEN);
                }

                Logger.TraceExitMethod(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", "MakeGlobal()");
            }
            catch (Exception ex)
            {
                object[] inputParam = new object[3];
                inputParam[0] = "MakeGlobal()";
                inputParam[1] = ex.Message;
                inputParam[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                throw;
            }
        }

        /// <summary>
        /// Make Iden set local.
        /// </summary>
        public void MakeLocal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", "MakeLocal()");
                // Same guard and selection sync as MakeGlobal, but the base converts the
                // highlighted sets to local.
                if (this.HighLightedIdenSets != null && this.HighLightedIdenSets.Count > 0)
                {
                    this._baseSetsViewmodel.MakeLocal(SetType.IDEN);
                }

                Logger.TraceExitMethod(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", "MakeLocal()");
            }
            catch (Exception ex)
            {
                object[] inputParam = new object[3];
                inputParam[0] = "MakeLocal()";
                inputParam[1] = ex.Message;
                inputParam[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                throw;
            }
        }

        /// <summary>
        /// Copy Iden set from Global.
        /// </summary>
        public void UseGlobalSet()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", "UseGlobalSet()");
                if (this.HighLightedIdenSets != null && this.HighLightedIdenSets.Count > 0)
                {
                    // AsyncUseGlobal only queues background work, so the exit trace below is
                    // written before the global sets have been applied.
                    this.AsyncUseGlobal();
                }

                Logger.TraceExitMethod(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", "UseGlobalSet()");
            }
            catch (Exception ex)
            {
                object[] inputParam = new object[3];
                inputParam[0] = "UseGlobalSet()";
                inputParam[1] = ex.Message;
                inputParam[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                throw;
            }
        }

        /// <summary>
        /// Using HyperLink Click Method.
        /// </summary>
        /// <param name="clicked">The clicked.</param>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                // The 'as' cast leaves SelectedIdenSet null for other types, but the base view
                // model still receives the original object.
                this.SelectedIdenSet = clicked as IdenSetViewModel;
                this._baseSetsViewmodel.HyperLinkClick(clicked);
            }
            catch (Exception ex)
            {
                object[] inputParam = new object[3];
                inputParam[0] = "HyperLinkClick()";
                inputParam[1] = ex.Message;
                inputParam[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                throw;
            }
        }

        /// <summary>
        /// Save the Edited State of Global Set to local Directory.
        /// </summary>
        public void SaveGlobalSets()
        {
            int i;
            try
            {
                // The global view model is unsubscribed while sets are saved, and subscribed again
                // at the end, even if a save throws.
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);
                // With nothing highlighted, nothing is saved and no message appears. The finally
                // block still restores the subscription.
                if (this.HighLightedIdenSets != null && this.HighLightedIdenSets.Count > 0)
                {
                    int saveCounter = 0;
                    bool bMultiple = false;

                    // bMultiple becomes true as soon as any highlighted set is edited. That
                    // decides whether the progress bar is shown before the loop and whether the
                    // grid-changed event fires at the end.
                    foreach (var item in this.HighLightedIdenSets)
                    {
                        if (((BaseSetViewModel)item).IsEdited)
                        {
                            bMultiple = true;
                            break;
                        }
                        else
                        {
                            bMultiple = false;
                        }
                    }

                    if (bMultiple)
                    {
                        ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    }

                    int iPrevPos = 0;
                    for (i = 0; i < HighLightedIdenSets.Count; i++)
                    {
                        var item = HighLightedIdenSets[i];
                        int j;
                        // j is the index of the previous set (0 for the first). When that set is
                        // unedited, the loop pauses 500 ms before handling the current set. For
                        // example, with [A edited, B unedited, C edited], A is saved without a
                        // pause, B is skipped without a pause, and C waits 500 ms because B is
                        // unedited before it is saved.
                        if (i > 0)
                        {
                            j = i - 1;
                        }
                        else
                        {
                            j = i;
                        }

                        iPrevPos = j;
                        if (((BaseSetViewModel)HighLightedIdenSets[j]).IsEdited == false)
                        {
                            Thread.Sleep(500);
                        }

                        if (((BaseSetViewModel)item).IsEdited)
                        {
                            if (!bMultiple)
                            {
                                ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                                bMultiple = true;
                            }

                            // Only edited sets are saved. saveCounter counts them to pick the
                            // singular or plural message.
                            this._baseSetsViewmodel.SaveGlobalSet(item);
                            saveCounter++;
                        }
                    }

                    // Stopped whether or not the progress bar was shown, so an all-unedited
                    // selection closes nothing visible.
                    ProgressBar.StopProgressbar();

                    if (saveCounter > 0)
                    {
                        var message = string.Empty;
                        // For example, one saved set gives "File saved successfully" and three
                        // give "Files are saved successfully", each followed by the global set
                        // directory.
                        if (saveCounter == 1)
                        {
                            message = " File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            message = " Files are saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }

                        RPMMessageBox.Show(message, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }

                    // Clears the collection the getter returns, which is the personality model's
                    // SelectedSets when a personality is loaded. The next command therefore sees
                    // no selection.
                    this.HighLightedIdenSets.Clear();
                    if (bMultiple)
                    {
                        // The grid-changed event fires with null arguments only when at least one
                        // highlighted set was edited, and only if it has a subscriber.
                        if (this.eGridDataChangedDelegateHandler != null)
                        {
                            this.eGridDataChangedDelegateHandler(this, null);
                        }
                    }
                }  
            }
            catch (Exception ex)
            {
                // Stops the progress bar on failure so it does not stay on screen while the
                // exception propagates.
                ProgressBar.StopProgressbar();
                object[] inputParam = new object[3];
                inputParam[0] = "SaveGlobalSets()";
                inputParam[1] = ex.Message;
                inputParam[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                throw;
            }
            finally
            {
                // Runs on success, on the early path and on an exception, so the global view model
                // is always subscribed again.
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }
        }

        /// <summary>
        /// Revert the Global Set To previous State.
        /// </summary>
        public void CancelGlobalSets()
        {
            // Reverts each edited highlighted set through the base view model. Unedited sets are
            // left alone and are not counted.
            try
            {
                if (this.HighLightedIdenSets != null && this.HighLightedIdenSets.Count > 0)
                {
                    int cancelCounter = 0;
                    foreach (var item in this.HighLightedIdenSets)
                    {
                        if (((BaseSetViewModel)item).IsEdited)
                        {
                            BaseSet.CancelGlobalSet(item);
                            cancelCounter++;
                        }
                    }

                    // No progress bar is shown in this method. The stop call only closes one that
                    // is already open.
                    ProgressBar.StopProgressbar();

                    if (cancelCounter > 0)
                    {
                        var message = string.Empty;
                        if (cancelCounter == 1)
                        {
                            message = " File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            message = " Files are reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }

                        RPMMessageBox.Show(message, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }

                    // Empties the duplicate/import selection list and raises HasSets again, and
                    // that getter also raises IsIdenCountReached.
                    this._selectedSets.Clear();
                    this.RaisePropertyChanged("HasSets");
                }
            }
            catch (Exception ex)
            {
                object[] inputParam = new object[3];
                inputParam[0] = "CancelGlobalSets()";
                inputParam[1] = ex.Message;
                inputParam[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                throw;
            }
        }

        #endregion
    
        #endregion
        /// <summary>
        /// Asynchronous Deactivate
        /// </summary>
        /// <returns>Always null</returns>
        public string AsyncDeactivate()
        {
            // Runs on a background task started by ViewModelDeactivate. Each IdenSets item is cast
            // to IdenSetViewModel and deactivated, and the bulk unsubscribe runs only if at least
            // one set existed.
            bool bSubscribed = false;
            foreach (IdenSetViewModel setVM in this.IdenSets)
            {
                setVM.ViewModelDeactivate(true);
                bSubscribed = true;
            }

            if (bSubscribed)
            {
                this._eventAggregator.BulkUnSubscribe("IdenSetViewModel");
            }

            // The continuation ignores the result, so null is the only value returned.
            return null;
        }

        /// <summary>
        /// Asynchronous Deactivate End
        /// </summary>
        /// <param name="value">Task Result</param>
        public void AsyncDeactivateEnd(Task<string> value)
        {

        }

        #region Protected Overrides
        /// <summary>
        /// Adding Datagrid Header
        /// </summary>
        /// <param name="pHeader">Header of the DataGrid View</param>
        /// <returns>True if added</returns>
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            // Adds the translated "Name" and "Type" headers in that order. A null list adds
            // nothing and returns false.
            bool bSuccess = false;
            if (pHeader != null)
            {
                pHeader.Add(Translator.Translate.Translate("Name").ToString());
                pHeader.Add(Translator.Translate.Translate("Type").ToString());
                bSuccess = true;
            }
            return bSuccess;
        }

        /// <summary>
        /// Getting Selected IDEN Sets
        /// </summary>
        /// <returns></returns>
        public override ObservableCollection<object> GetSelectedSets()
        {
            // Returns the highlighted sets, with the same selection sync into the base view model
            // that the getter performs.
            return this.HighLightedIdenSets;
        }

        /// <summary>
        /// Display No Set Selected Error Message
        /// </summary>
        /// <returns></returns>
        public override dynamic DispNoSetSelectedErrMsg()
        {
            // Returns the translation for the key as dynamic. Callers decide how to show it.
            return Translator.Translate.Translate("NoDefaultIDENSetSelected");
        }

        /// <summary>
        /// Add Default IDEN Set Into Datagrid.
        /// </summary>
        /// <returns>Returns Added Last DefaultIDEN Set</returns>
        public virtual dynamic AddData()
        {
            // Adds a set the same way the Add button does, then returns the last element of
            // IdenSets, which is taken to be the set just added.
            this.AddDefaultIdenSet();
            return this._baseSetsViewmodel.IdenSets[this._baseSetsViewmodel.IdenSets.Count - 1];
        }
        /// <summary>
        /// Handles After Added Default IDEN Set By Import.
        /// </summary>
        public virtual void CompleteImport(dynamic data)
        {
            try
            {
                // data is cast to PersonalityModel, the import source. Each of its IDEN sets is
                // wrapped in a new view model and placed in SelectedSets for
                // DuplicateDefaultIden(true).
                var idenSets = (data as PersonalityModel).GetSets<DefaultChannelIdenSetModel>();
                this.SelectedSets.Clear();

                foreach (DefaultChannelIdenSetModel set in idenSets)
                {
                    this.SelectedSets.Add(new IdenSetViewModel(set));
                }
                // The duplicate works on a copy of SelectedSets made before its task starts, so
                // removing the sets from the source and clearing SelectedSets below does not
                // change the list being duplicated.
                this.DuplicateDefaultIden(true);

                foreach (DefaultChannelIdenSetModel set in idenSets)
                {
                    (data as PersonalityModel).RemoveSet<DefaultChannelIdenSetModel>(set);
                }
                this.SelectedSets.Clear();
            }
            catch (Exception ex)
            {
                object[] inputParam = new object[3];
                inputParam[0] = "CompleteImport()";
                inputParam[1] = ex.Message;
                inputParam[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                throw;
            }
        }
        #endregion

        #region "Properties"

        /// <summary>
        /// Gets Iden Sets.
        /// </summary>
        /// <value>The IDEN sets.</value>
        public ObservableCollection<object> IdenSets
        {
            // No local copy is kept: the grid binds directly to the base view model's collection,
            // so BaseSet must be set before this is read.
            get
            {
                return this._baseSetsViewmodel.IdenSets;
            }
        }

        /// <summary>
        /// Gets or sets the Selected IDEN sets.
        /// </summary>
        /// <value>The selected IDEN sets.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSets
        {
            get
            {
                return this._selectedSets;
            }

            set
            {
                // Replaces the reference and notifies bindings. The previous collection is not
                // cleared.
                this._selectedSets = value;
                this.NotifyOfPropertyChange("SelectedSets");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has IDEN sets.
        /// </summary>
        /// <value><c>true</c> if this instance has IDEN sets; otherwise, <c>false</c>.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSets
        {
            get
            {
                // Raising IsIdenCountReached on every read makes each HasSets refresh also
                // re-check the limit. The value is true when the base view model holds at least
                // one set.
                this.NotifyOfPropertyChange("IsIdenCountReached");
                return this._baseSetsViewmodel.IdenSets.Count > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether another IDEN set may still be added.
        /// </summary>
        /// <value><c>false</c> if the local IDEN set limit is reached; otherwise, <c>true</c>.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsIdenCountReached
        {
            get
            {
                // Returns false only when a personality is loaded, it holds 512 or more IDEN sets,
                // and the page is not global. For example, 512 sets on a local page give false and
                // 511 give true. On a global page the value is always true.
                if (this.CurrentPersonalityModel != null)
                {
                    if (this.CurrentPersonalityModel.GetSetsCount(ModelSetType.IDEN) >=
                        512 && !this._baseSetsViewmodel.IsGlobalPage)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Gets or sets the high lighted IDEN sets.
        /// </summary>
        /// <value>The high lighted IDEN sets.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> HighLightedIdenSets
        {
            get
            {
                // With a personality loaded, every read overwrites the base view model's
                // SelectedIdenSets with the personality's SelectedSets, so the personality is the
                // source of the selection. Without one, the base view model's own collection is
                // returned.
                if (this.CurrentPersonalityModel != null)
                {
                    this._baseSetsViewmodel.SelectedIdenSets = this.CurrentPersonalityModel.SelectedSets;
                    return this._baseSetsViewmodel.SelectedIdenSets;
                }
                else
                {
                    return this._baseSetsViewmodel.SelectedIdenSets;
                }
            }

            set
            {
                // Stores the value in the personality first and then mirrors it into the base view
                // model, keeping both pointing at the same collection.
                if (this.CurrentPersonalityModel != null)
                {
                    this.CurrentPersonalityModel.SelectedSets = value;
                    this._baseSetsViewmodel.SelectedIdenSets = this.CurrentPersonalityModel.SelectedSets;
                }
                else
                {
                    this._baseSetsViewmodel.SelectedIdenSets = value;
                }

                this.NotifyOfPropertyChange("HighLightedIdenSets");
            }
        }

        /// <summary>
        /// Gets or sets the selected IDEN set.
        /// </summary>
        /// <value>The selected IDEN set.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public IdenSetViewModel SelectedIdenSet
        {
            get
            {
                return this.selectedIdenSet;
            }

            set
            {
                // Set by HyperLinkClick and announced so bound views update.
                this.selectedIdenSet = value;
                this.NotifyOfPropertyChange("SelectedIdenSet");
            }
        }

        /// <summary>
        /// Gets or sets the IDEN sets view model.
        /// </summary>
        /// <value>The IDEN sets view model.</value>
        public BaseSetsViewModel BaseSet
        {
            get
            {
                return this._baseSetsViewmodel;
            }

            set
            {
                // Plain assignment without change notification. Most members dereference this
                // value, so it has to be assigned before they are used.
                this._baseSetsViewmodel = value;
            }
        }

        /// <summary>
        /// Gets ShowLimittedGridView.
        /// </summary>
        /// <value>The ShowLimittedGridView.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ValueType ShowLimittedGridView
        {
            get
            {
                return this.showLimittedGridView;
            }

            set
            {
                // Stores the value boxed and notifies bindings of the change.
                this.showLimittedGridView = value;
                this.NotifyOfPropertyChange("ShowLimittedGridView");
            }
        }

        /// <summary>
        /// Gets IsPageGlobal.
        /// </summary>
        /// <value>The IsPageGlobal.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            get
            {
                // Without a base view model the page counts as local, so the local set limits
                // apply.
                if (this.BaseSet != null)
                {
                    return this.BaseSet.IsGlobalPage;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region "Duplicate"

        /// <summary>
        /// Public overload that copies SelectedSets and duplicates on the caller's thread,
        /// returning the error text or null.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            return this.AsyncDuplicateSets(SelectedSets.ToList<object>());
        }

        private string AsyncDuplicateSets(List<object> selectedSets)
        {
            StringBuilder pError = null;

            // Starts a new collection so AsyncDuplicateEnd sees only the sets from this run.
            modelColl = new ObservableCollection<object>();

            // Each object in the copy is cast to IdenSetViewModel by the foreach.
            foreach (IdenSetViewModel currentIden in selectedSets)
            {
                // The model's IDEN sets are read again for each selected set and are used below
                // for name matching during import.
                var idenSets = CurrentPersonalityModel.GetSets<DefaultChannelIdenSetModel>();

                if (currentIden.IsEditable)
                {
                    // Outside an import, each duplicate gets a fresh name built with the "IDEN"
                    // prefix.
                    string strName = this.BaseSet.generate_UniqueName("IDEN");
                    DefaultChannelIdenSetModel duplicateSet = null;
                    // During an import the incoming name is kept and the first existing set with
                    // the same name is looked up. If overwrite is off and such a set exists, a
                    // fresh unique name is used instead. For example, importing "X" while "X"
                    // exists gives a generated name without overwrite and leads to the merge below
                    // with overwrite.
                    if (ImportViewModel.ImportInitiated)
                    {
                        strName = currentIden.Name;
                        foreach (DefaultChannelIdenSetModel set in idenSets)
                        {
                            if (set.Name == currentIden.Name)
                            {
                                duplicateSet = set;
                                break;
                            }
                        }

                        if ((ImportViewModel._overwrite == false) && (duplicateSet != null))
                        {
                            strName = this.BaseSet.generate_UniqueName("IDEN");
                        }
                    }

                    if (ImportViewModel.ImportInitiated)
                    {
                        // Merge branch: reached during an import with overwrite on and a set of
                        // the same name already present. The existing set is updated in place and
                        // no new set is created.
                        if ((ImportViewModel.ImportInitiated == false || ImportViewModel._overwrite == true) && duplicateSet != null)
                        {
                            if (ImportViewModel.ImportInitiated == false)
                            {
                                continue;
                            }
                            if (ImportViewModel._overwrite == false)
                            {
                                continue;
                            }
                            // Elements are matched by Order. A match receives the incoming
                            // element's override properties, and an unmatched incoming element is
                            // copied into the existing set. For example, existing orders {1,2} and
                            // incoming {2,3} update element 2 and add element 3.
                            foreach (DefaultChannelIdenElementModel dupElementModel in currentIden.CurrentIdenSetModel.ListOfChannelOrGroup)
                            {
                                bool dpExists = false;
                                foreach (DefaultChannelIdenElementModel currentIdenElement in duplicateSet.ListOfChannelOrGroup)
                                {
                                    if (dupElementModel.Order == currentIdenElement.Order)
                                    {
                                        RPM2_Utilities.ImportBase.SetOverrideProperty(currentIdenElement, dupElementModel);
                                        dpExists = true;
                                        break;
                                    }
                                }

                                if (dpExists == false)
                                {
                                    var newChannel = CurrentPersonalityModel.DuplicateChannel<DefaultChannelIdenElementModel>(duplicateSet, dupElementModel, ImportViewModel.ImportInitiated) as DefaultChannelIdenElementModel;
                                }
                            }
                            // Set-level properties are copied through new view models wrapping
                            // both models. References are then reassigned, and the loop moves on
                            // without logging or adding to modelColl.
                            RPM2_Utilities.ImportBase.SetOverrideProperty(new IdenSetViewModel(duplicateSet), new IdenSetViewModel(currentIden.CurrentIdenSetModel));
                            duplicateSet.AssignDuplicateChannelReference();
                            continue;
                        }
                    }


                    // Otherwise the personality model creates a copy of the source set. The name
                    // is applied afterwards.
                    DefaultChannelIdenSetModel newSet = CurrentPersonalityModel.DuplicateSet<DefaultChannelIdenElementModel>(currentIden.CurrentIdenSetModel, "IDEN", ImportViewModel.ImportInitiated) as DefaultChannelIdenSetModel;


                    newSet.Name = strName;
                    var newViewModel = new IdenSetViewModel(newSet);
                    // The new view model uses the base view model's handler to validate later
                    // renames.
                    newViewModel.IsNameUnique += this.BaseSet.viewModel_IsNameUnique;
                    // On the global page the created and modified dates are stamped with the short
                    // date and short time, separated by two spaces.
                    if (IsPageGlobal)
                    {
                        newViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        newViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                    }

                    newViewModel.TypeOfSet = "IDEN";

                    // On the global page the copy is marked as edited, so SaveGlobalSets will
                    // write it.
                    if (this.BaseSet.IsGlobalPage == true)
                    {
                        newViewModel.IsEdited = true;
                    }

                    // This runs on a worker thread, so the set is added through a blocking
                    // Dispatcher.Invoke on the UI thread, where the bound collection lives.
                    System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(this.BaseSet.AddSet), newViewModel);

                    // A scoped source duplicated off the global set page is queued so the
                    // continuation can make its copy global.
                    if (currentIden.Scope == true && IsGlobalSetPage == false)
                    {
                        modelColl.Add(newViewModel);
                    }

                    object[] inputParam = new object[4];
                    inputParam[0] = "DuplicateDefaultIden()";
                    inputParam[1] = "Iden Set ";
                    inputParam[2] = currentIden.Name;
                    inputParam[3] = " is duplicated";
                    Logger.Info(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                }
                else
                {
                    if (pError == null)
                        pError = new StringBuilder();

                    pError.AppendLine(String.Format("\nSet Name - {0}", currentIden.Name));
                }
            }

            // Returns the names of the non-editable sets as text, or null when every selected set
            // was editable. AsyncDuplicateEnd checks this value.
            if (pError != null)
            {
                return pError.ToString();
            }

            return null;
        }

        /// <summary>
        /// Runs on the UI synchronization context after the duplicate task ends, whether it
        /// succeeded or failed.
        /// </summary>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            // The progress bar is stopped first, so it closes even if a later step throws.
            ProgressBar.StopProgressBarInUIThread();
            if (this.BaseSet != null)
            {
                // Reading modelColl here is ordered after the worker's writes because the
                // continuation starts only when the task has finished.
                if (modelColl.Count > 0)
                {
                    this.BaseSet.MakeGlobalOfDuplicate(modelColl);
                }
            }
            // Same count rule as adding: exactly one set publishes the IDEN grid value and zero
            // publishes the channel grid value, as enum values rather than toolbar messages.
            if (this.BaseSet.IdenSets.Count == 1)
            {
                this._eventAggregator.Publish(ViewModelEnum.DefaultIdenSetGridModelView);
            }
            else if (this.BaseSet.IdenSets.Count == 0)
            {
                this._eventAggregator.Publish(ViewModelEnum.DefaultChannelGridModelView);
            }

            // A failed run is logged and reported. Value.Result is only read after a successful
            // run.
            if (value.IsFaulted)
            {
                Exception ex = value.Exception.GetBaseException();
                object[] inputParam = new object[3];
                inputParam[0] = "AsyncDuplicateSets()";
                inputParam[1] = ex.Message;
                inputParam[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.UI_Logs, "DefaultChannelIDENSetGridViewModel", inputParam);
                RPMMessageBox.Show(ex.Message, "AAC Duplicate", MessageBoxButton.OK);
            }
            else if (value.Result != null)
            {
                // The translated header is prepended to the list of non-editable set names, in the
                // same way as for delete.
                dynamic error = value.Result.ToString();
                error = error.Insert(0, Translator.Translate.Translate("AACSetDuplicateTrunk").ToString() + "\n");
                RPMMessageBox.Show(error.ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }
            // The set count may have changed, so bindings re-check the limit flag.
            this.NotifyOfPropertyChange("IsIdenCountReached");
        }

        public DefaultChannelIdenSetModel CurrentIdenSetModel
        {
            get
            {
                return this._currentIdenSetModel;
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Deactivation happens only off the global page. The base deactivation runs first, then
        /// AsyncDeactivate on a background task. The continuation runs on the UI context only if
        /// that task completes without a fault, and AsyncDeactivateEnd does nothing.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            if (IsPageGlobal == false)
            {
                base.ViewModelDeactivate();
                var cancelTokenSource = CancellationToken.None;
                Task.Factory.StartNew(() =>
                {
                    return this.AsyncDeactivate();
                }).ContinueWith(x => this.AsyncDeactivateEnd(x), cancelTokenSource, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        #endregion

        #region Model Helper Methods

        /// <summary>
        /// Generate Unique name for the IDEN Set
        /// </summary>
        /// <param name="prefix"></param>
        /// <returns></returns>
        private string GenerateUniqueSystemName(string prefix)
        {
            // Builds the name against this class's own _idenSets collection, not the base view
            // model's sets.
            return CommonFunctionalities.GetUniqueName(this._idenSets, prefix, 3);
        }

        /// <summary>
        /// Returns the first order value from _order upward that is not in orderValues, or -1 if it
        /// would exceed totalCount. For example, with orderValues {3,4}, totalCount 5 and _order 3,
        /// 3 and 4 are taken, so 5 is returned. With totalCount 4 the result is -1. A start above
        /// totalCount returns -1 at once.
        /// </summary>
        private int GenerateOrder(List<int> orderValues, int totalCount, int _order)
        {
            if (_order <= totalCount)
            {
                while (orderValues.Contains(_order))
                {
                    _order++;
                    if (_order > totalCount)
                    {
                        return -1;
                    }
                }
                return _order;
            }
            return -1;
        }
        #endregion

        #region "Events"

        /// <summary>
        /// Identen add remove set
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void SetsCollection_Changed(object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or reset of the watched collection makes HasSets, and through it
            // IsIdenCountReached, refresh.
            this.RaisePropertyChanged("HasSets");
        }

        #endregion

        /// <summary>
        /// Shows a progress bar built by the base view model and copies the current selection into
        /// it. It then queues AsyncUseGlobalIDENSet on a worker. No continuation is attached here,
        /// and this class does not stop the progress bar or observe the task's result.
        /// </summary>
        private void AsyncUseGlobal()
        {
            ProgressBar.ShowProgressBar(BaseSet.GetNewProgbarViewModel("Using Global IDEN Set(s)"));

            BaseSet.SelectedIdenSets = this.HighLightedIdenSets;

            Task.Factory.StartNew(() =>
            {
                return BaseSet.AsyncUseGlobalIDENSet();
            });
        }
    }
}
