/*
 * Runs the grid of phone call sets for a personality: adding, deleting, duplicating, importing,
 * and moving sets between local and global scope. Most storage and bookkeeping is handed to the
 * shared BaseSetsViewModel held in _baseSetsViewmodel. The grid's selection lives in SelectedSets,
 * which reads and writes through CurrentPersonalityModel when one is loaded, and most commands act
 * on whatever that collection holds when they run. Duplication and import run AsyncDuplicateSets
 * on a worker task that hands each new set to the UI dispatcher, and AsyncDuplicateEnd then
 * finishes on the UI thread to stop the progress bar, promote scoped copies to global and refresh
 * HasSets and IsPhoneCallSetCountReached. Event-aggregator messages switch the grid between its
 * limited and full layouts.
 */
using RPM2_Model;
using System.Collections.ObjectModel;
using System.Windows;
using System;
using System.Collections.Generic;
using static RPM2_Utilities.Translator;
using System.Windows.Threading;
using System.Linq;
using RPM2_Utilities;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using System.Yaml.Serialization;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Specialized;
using System.Runtime.ExceptionServices;
using System.Windows.Controls;
using ProgressBar = RPM2_Utilities.ProgressBar;


namespace RPM2_ViewModel
{
    /// <summary>
    /// Exported through MEF under its own concrete type, so an importer must ask for
    /// PhoneCallSetGridViewModel itself rather than a base type or interface.
    /// </summary>
    [DefaultMember("Item")]
    [Export(typeof(PhoneCallSetGridViewModel))]
    public class PhoneCallSetGridViewModel : BaseSetViewModel, IHandle<ViewScreenType>, ImportExport
    {
        private readonly IDockAwareWindowManagers _windowManager;
        #region Attributes
        /// <summary>
        /// Shared sets view model that owns PhoneCallSets and performs adds, removals, saves and
        /// scope changes. Only the parameterless constructor or the BaseSet setter assigns it, so
        /// it stays null after the other constructor until BaseSet is set.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewmodel;
        /// <summary>
        /// Selection store used by the SelectedSets getter only when no personality model is
        /// loaded. The setter also writes it when a model is loaded. MakeGlobal, MakeLocal and
        /// UseGlobalSet test this field rather than the property.
        /// </summary>
        private ObservableCollection<Object> _selectedSets;
        /// <summary>
        /// Set most recently opened through HyperLinkClick. CompleteImport calls ResetOrder on it
        /// after an import.
        /// </summary>
        private PhoneCallSet _selectedSet;
        private Boolean _showLimittedGridView;
        PhoneCallSetModel _currentPCallSetModel;
        #endregion
        /// <summary>
        /// Passes the personality to the base class only. This constructor neither subscribes to
        /// the aggregator nor assigns _baseSetsViewmodel, so BaseSet must be set before any command
        /// that touches PhoneCallSets runs.
        /// </summary>
        public PhoneCallSetGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            SelectedSets = new ObservableCollection<object>();
        }



        /// <summary>
        /// Reads the static PersonalityDistributor._currentPersViewModel, so it can only be built
        /// after a current personality view model exists; otherwise the member access throws
        /// NullReferenceException.
        /// </summary>
        public PhoneCallSetGridViewModel()
        {
            _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            _baseSetsViewmodel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
            SelectedSets = new ObservableCollection<Object>();
            // Subscribing here is what lets Handle receive ViewScreenType messages; rpv removes
            // the subscription on dispose.
            _eventAggregator.Subscribe(this);
            _baseSetsViewmodel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
            // Any add or remove in the shared PhoneCallSets collection, including one made from
            // another view, raises a HasSets change on this grid.
            _baseSetsViewmodel.PhoneCallSets.CollectionChanged += new NotifyCollectionChangedEventHandler(SetsCollection_Changed);

        }

        /// <summary>
        /// Grid-edit mode shows the full grid and detail-edit mode the limited one; any other
        /// screen type leaves the flag unchanged.
        /// </summary>
        virtual public void Handle(ViewScreenType message)
        {
            if (message == ViewScreenType.EditGridViewMode)
                ShowLimittedGridView = false;
            else if (message == ViewScreenType.EditDetailViewMode)
                ShowLimittedGridView = true;
        }

        /// <summary>
        /// Adds a set through AddPhoneCallSet and returns the last entry of PhoneCallSets, which is
        /// taken to be the new set.
        /// </summary>
        virtual public Object AddData()
        {
            AddPhoneCallSet();
            return _baseSetsViewmodel.PhoneCallSets[(_baseSetsViewmodel.PhoneCallSets.Count - 1)];
        }

        /// <summary>
        /// data must be a PersonalityModel; any other object makes the cast throw
        /// InvalidCastException, which is logged and rethrown. The imported models are wrapped as
        /// PhoneCallSet objects and routed through DuplicatePhoneCallSet(true), so imports follow
        /// the same cap check and name and overwrite rules as a duplicate.
        /// </summary>
        virtual public void CompleteImport(Object data)
        {
            try
            {
                List<PhoneCallSetModel> tempsets = ((PersonalityModel)data).GetSets<PhoneCallSetModel>();
                // Clears the selection first so that only the imported sets are treated as the
                // ones to duplicate.
                SelectedSets.Clear();

                foreach (PhoneCallSetModel pCallsetModel in tempsets)
                {
                    SelectedSets.Add(new PhoneCallSet(pCallsetModel));
                }
                DuplicatePhoneCallSet(true);
                SelectedSets.Clear();
                if (SelectedSet != null)
                {
                    // Runs only when a set has been opened through HyperLinkClick; otherwise
                    // SelectedSet is null and this step is skipped.
                    SelectedSet.ResetOrder();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "CompleteImport()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Appends three translated headers in the fixed order Name, Type, SymCalls. If the list is
        /// null it returns false and adds nothing.
        /// </summary>
        override public Boolean AddDetailedSetGridHeader(List<string> pHeader)
        {
            Boolean ret = false;
            if (pHeader != null)
            {
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Name").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Type").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("SymCalls").ToString());
                ret = true;
            }
            return ret;
        }

        override public ObservableCollection<Object> GetSelectedSets()
        {
            return SelectedSets;
        }

        /// <summary>
        /// Returns the translated text object; showing it is left to the caller.
        /// </summary>
        override public Object DispNoSetSelectedErrMsg()
        {
            return RPM2_Utilities.Translator.Translate.Translate("NoPhoneCallSetSelected");
        }

        public void AddPhoneCallSet()
        {
            try
            {
                // The shared view model creates the set; the grid selection is then cleared, so no
                // set stays selected after an add.
                _baseSetsViewmodel.OnAdd(RPMDataType.PhoneCall);
                SelectedSets.Clear();
                NotifyOfPropertyChange(() => HasSets);
                // A count of exactly one means this add produced the first set, so the toolbar is
                // switched to the phone call set layout.
                if (_baseSetsViewmodel.PhoneCallSets.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.PhoneCallSetViewModel));
                }
                if (_baseSetsViewmodel.PhoneCallSets.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.PhoneCallSetViewModel));
                }
                else if (_baseSetsViewmodel.PhoneCallSets.Count == 0)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.EmptyViewModel));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "AddPhoneCallSet()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// After the user confirms, removes every selected set, disposes those that implement
        /// IDisposable, then reselects a neighbour. newIndex tracks that neighbour. Example: sets
        /// A,B,C,D with B then C selected. B gives newIndex 1 and A,C,D remain; C is now at 1, so
        /// newIndex stays 1 and A,D remain, and D is selected. With D then A selected, D gives 3; A
        /// at 0 is below 3, so newIndex drops to 2. Only B,C remain, 2 is past the end, and the
        /// last set, C, is selected.
        /// </summary>
        public void DeletePhoneCallSet()
        {
            int newIndex = 0;
            try
            {
                // Start and end times are logged only when personality time logging is on,
                // formatted in the invariant culture to milliseconds.
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime startTime = DateTime.Now;
                    Logger.Log(RPMLogType.TIME, "Phonecall set delete start time : ", startTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                if (SelectedSets != null && SelectedSets.Count > 0)
                {
                    // -1 means no set has been removed yet. If the user declines the dialog it
                    // stays -1 and the selection is left as it was.
                    newIndex = -1;
                    if (_baseSetsViewmodel.DeleteConfirmationDialogHandle())
                    {
                        ProgressBar.ShowProgressBar("Deleting Selected Set(s)");
                        foreach (object selectedSet in SelectedSets)
                        {
                            if (newIndex <= _baseSetsViewmodel.PhoneCallSets.IndexOf(selectedSet))
                            {
                                newIndex = _baseSetsViewmodel.PhoneCallSets.IndexOf(selectedSet);
                            }
                            else
                                newIndex--;
                            // Each phone call in the set is pointed at this view's personality
                            // model before the set is removed.
                            foreach (var item in ((PhoneCallSet)selectedSet).CurrentPCallSetModel.ListOfChannelOrGroup)
                            {
                                item.CurrentPersonalityModel = CurrentPersonalityModel;
                            }
                            _baseSetsViewmodel.RemoveSet(selectedSet);
                            IDisposable disposableSet = selectedSet as IDisposable;
                            if (disposableSet != null)
                            {
                                disposableSet.Dispose();
                            }
                        }
                        ProgressBar.StopProgressbar();
                        if (newIndex != -1)
                        {
                            if (newIndex < _baseSetsViewmodel.PhoneCallSets.Count)
                            {
                                SelectedSets.Clear();
                                SelectedSets.Add(_baseSetsViewmodel.PhoneCallSets[newIndex]);
                            }
                            else if (_baseSetsViewmodel.PhoneCallSets.Count > 0)
                            {
                                SelectedSets.Clear();
                                SelectedSets.Add(_baseSetsViewmodel.PhoneCallSets[(_baseSetsViewmodel.PhoneCallSets.Count - 1)]);
                            }
                        }
                    }
                    // Raised even when the user declined the delete, so bindings re-read HasSets
                    // either way.
                    RaisePropertyChanged("HasSets");
                    if (_baseSetsViewmodel.PhoneCallSets.Count == 0)
                    {
                        // When the last set is gone, the bare EmptyViewModel value itself is
                        // published as the message.
                        _eventAggregator.Publish(ViewModelEnum.EmptyViewModel);
                    }
                }
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime endTime = DateTime.Now;
                    Logger.Log(RPMLogType.TIME, "Phonecall set delete end time : ", endTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "DeletePhoneCallSet()", ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Button entry point for a plain duplicate, as opposed to the import path that
        /// CompleteImport uses.
        /// </summary>
        public void DuplicatePhoneCallSet()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "P25ConvSystemsGridViewModel", "DuplicateTrunk()");
            DuplicatePhoneCallSet(false);
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "P25ConvSystemsGridViewModel", "DuplicateTrunk()");

        }

        /// <summary>
        /// Checks the set cap, then starts AsyncDuplicateSets on a worker. Its continuation,
        /// AsyncDuplicateEnd, runs only if the task ran to completion, and it runs on the
        /// synchronization context captured here, so this method must be called on the UI thread.
        /// The start-time log is skipped during an import.
        /// </summary>
        public void DuplicatePhoneCallSet(bool bImportOperation)
        {
            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime strtTime = DateTime.Now;
                Logger.Log(RPMLogType.TIME, "Phonecall set duplicate start time : ", strtTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "DuplicatePhoneCallSet()");
            if (SelectedSets != null && SelectedSets.Count > 0)
            {
                // An import that overwrites counts only the incoming sets; otherwise the existing
                // sets count too. The cap is 15 and global pages are not limited.
                int setCount = SelectedSets.Count;
                if (!bImportOperation || !ImportViewModel._overwrite)
                {
                    setCount += CurrentPersonalityModel.GetSets<PhoneCallSetModel>().Count;
                }
                // Example: 10 existing sets and 6 selected give 16 on a local page, so the limit
                // message is shown and nothing is duplicated. An overwriting import of the same 6
                // sets counts as 6 and goes ahead.
                if (!IsPageGlobal && setCount > 15)
                {
                    RPMMessageBox.Show(Translate.Translate("TryToEcdPhoneCallSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "DuplicatePhoneCallSet()");
                    return;
                }
                Task.Factory.StartNew<string>(AsyncDuplicateSets).ContinueWith(AsyncDuplicateEnd, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
                // The progress bar is shown after the task is queued. Its caption tells an import
                // apart from a duplicate.
                ProgressBar.ShowProgressBarInUIThread(bImportOperation ? "Importing Phone Call Set(s)" : "Duplicating Selected Phone Call Set(s)");
            }
            // Raised straight away, before the worker has added anything; AsyncDuplicateEnd raises
            // it again once the sets exist.
            RaisePropertyChanged("HasSets");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "DuplicatePhoneCallSet()");
        }

        /// <summary>
        /// A click on anything that is not a PhoneCallSet sets SelectedSet to null, and the click
        /// is still passed on to the shared view model.
        /// </summary>
        public void HyperLinkClick(Object clicked)
        {
            try
            {
                SelectedSet = clicked as PhoneCallSet;
                _baseSetsViewmodel.HyperLinkClick(clicked);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "HyperLinkClick()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void MakeGlobal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "MakeGlobal()");
                if (_selectedSets != null && _selectedSets.Count > 0)
                {
                    // The shared view model reads the selection from SelectedPhoneCallSets, so it
                    // is handed over only for this call and cleared afterwards.
                    BaseSet.SelectedPhoneCallSets = SelectedSets;
                    _baseSetsViewmodel.MakeGlobal(SetType.PHONE);
                    BaseSet.SelectedPhoneCallSets = null;
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "MakeGlobal()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "MakeGlobal()", ex.Message, ex.StackTrace);
                throw;
            }
        }


        public void MakeLocal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "MakeLocal()");
                if (_selectedSets != null && _selectedSets.Count > 0)
                {
                    // Same hand-over as MakeGlobal: the selection is exposed only while the shared
                    // view model's MakeLocal runs.
                    BaseSet.SelectedPhoneCallSets = SelectedSets;
                    _baseSetsViewmodel.MakeLocal(SetType.PHONE);
                    BaseSet.SelectedPhoneCallSets = null;
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "MakeLocal()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "MakeLocal()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void UseGlobalSet()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "UseGlobalSet()");
                if (_selectedSets != null && _selectedSets.Count > 0)
                {
                    // Returns as soon as the work is queued; the global sets are applied on a
                    // worker task started by AsyncUseGlobal.
                    AsyncUseGlobal();
                }

                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "UseGlobalSet()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "UseGlobalSet()", ex.Message, ex.StackTrace);
                throw;
            }

        }
        public void SaveGlobalSets()
        {
            try
            {
                // The global view model stops listening while global sets are saved and subscribes
                // again afterwards, even if a save throws.
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);
                if (SelectedSets != null && SelectedSets.Count > 0)
                {
                    int savecount = 0;
                    string msg;
                    bool isprogbarshown = false;
                    // Only sets flagged IsEdited are saved. The progress bar is opened lazily at
                    // the first edited set, so a selection with no edits shows neither a bar nor a
                    // message. An item that is not a BaseSetViewModel makes the cast throw.
                    foreach (var item in SelectedSets)
                    {
                        if (((BaseSetViewModel)item).IsEdited)
                        {
                            if (isprogbarshown == false)
                            {
                                ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                                isprogbarshown = true;
                            }
                            _baseSetsViewmodel.SaveGlobalSet(item);
                            savecount++;
                        }
                    }
                    if (isprogbarshown == true)
                    {
                        ProgressBar.StopProgressbar();
                    }
                    if (savecount > 0)
                    {
                        msg = "";
                        if (savecount == 1)
                        {
                            // Picks singular or plural wording and names the default global set
                            // directory that the files were saved to.
                            msg = "  File saved successfully " + "at" + "\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            msg = " Files are saved successfully " + "at" + "\n" +CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        RPMMessageBox.Show(msg, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    // The selection is cleared after saving, whether or not anything was saved.
                    SelectedSets.Clear();
                }
            }
            catch (Exception ex)
            {
                // Closes the progress bar on any failure before logging and rethrowing, even if
                // the failure happened before the bar was shown.
                ProgressBar.StopProgressbar();
                Logger.Error(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "SaveGlobalSets()", ex.Message, ex.StackTrace);
                throw;
            }
            finally
            {
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }
        }
        /// <summary>
        /// Reverts each edited set in the selection through the shared view model. Unlike
        /// SaveGlobalSets, it opens and closes a progress bar around each reverted set. It then
        /// reports the count, clears the selection and refreshes HasSets.
        /// </summary>
        public void CancelGlobalSets()
        {
            try
            {
                if (SelectedSets != null && SelectedSets.Count > 0)
                {
                    int revertcount = 0;
                    foreach (var item in SelectedSets)
                    {
                        if (((BaseSetViewModel)item).IsEdited)
                        {
                            ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                            _baseSetsViewmodel.CancelGlobalSet(item);
                            revertcount++;
                            ProgressBar.StopProgressbar();
                        }
                    }
                    string msg;
                    if (revertcount > 0)
                    {
                        msg = "";
                        if (revertcount == 1)
                        {
                            msg = " File reverted successfully " + "at" + "\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            msg = " Files are reverted successfully " + "at" + "\n" +CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        RPMMessageBox.Show(msg, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    SelectedSets.Clear();
                    RaisePropertyChanged("HasSets");

                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "PhoneCallSetGridViewModel", "CancelGlobalSets()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Runs on a worker started by ViewModelDeactivate. It deactivates every set in
        /// PhoneCallSets and then bulk-unsubscribes the "PhoneCallSet" key, but only when at least
        /// one set was visited. Each item is cast to PhoneCallSet by the foreach. The null result
        /// exists only to fit Task&lt;string&gt;.
        /// </summary>
        public string AsyncDeactivate()
        {
            bool isunsubscriptionneeded = false;
            foreach (PhoneCallSet pcallset in PhoneCallSets)
            {
                pcallset.ViewModelDeactivate(true);
                isunsubscriptionneeded = true;
            }
            if (isunsubscriptionneeded)
            {
                _eventAggregator.BulkUnSubscribe("PhoneCallSet");
            }
            return null;
        }

        /// <summary>
        /// Empty continuation whose signature matches ContinueWith, so deactivation needs no work
        /// back on the UI thread.
        /// </summary>
        public void AsyncDeactivateEnd(Task<string> value)
        {

        }
        /// <summary>
        /// Returns the shared view model's live collection, not a copy, so changes made through it
        /// affect every view of these sets.
        /// </summary>
        public ObservableCollection<Object> PhoneCallSets
        {
            get
            {
                return _baseSetsViewmodel.PhoneCallSets;
            }
        }

        /// <summary>
        /// While a personality model is loaded, the selection is read from and written to that
        /// model, so each personality keeps its own selection. The setter also keeps _selectedSets
        /// pointing at the same collection.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> SelectedSets
        {
            get
            {
                if (CurrentPersonalityModel != null)
                {
                    return CurrentPersonalityModel.SelectedSets;
                }
                else
                {
                    return _selectedSets;
                }
            }
            set
            {
                if (CurrentPersonalityModel != null)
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

        /// <summary>
        /// Plain property with no change notification, so bindings do not see updates made through
        /// it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public PhoneCallSet SelectedSet
        {
            get { return _selectedSet; }
            set { _selectedSet = value; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean HasSets
        {
            // Reading HasSets also raises a change for IsPhoneCallSetCountReached, so every
            // HasSets notification refreshes both bindings.
            get
            {
                NotifyOfPropertyChange(() => IsPhoneCallSetCountReached);
                if (_baseSetsViewmodel.PhoneCallSets.Count > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }



        /// <summary>
        /// False only when a personality is loaded, it already holds 15 or more phone sets and the
        /// page is not global; otherwise true, including when no personality is loaded. Example: 15
        /// sets on a local page gives false, and 14 gives true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsPhoneCallSetCountReached
        {
            get
            {
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.PHONE) >= 15 && !_baseSetsViewmodel.IsGlobalPage)
                    return false;
                return true;

            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean ShowLimittedGridView
        {
            get { return _showLimittedGridView; }
            // Raises the change on every assignment, even when the value is the same.
            set
            {
                _showLimittedGridView = value;
                NotifyOfPropertyChange(() => ShowLimittedGridView);
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsPageGlobal
        {
            get
            {
                return _baseSetsViewmodel.IsGlobalPage;
            }
        }

        /// <summary>
        /// Runs on a worker. The selection is copied with ToList, so changes made to SelectedSets
        /// on the UI thread do not disturb the loop. During an import the incoming name is kept; if
        /// a set with that name already exists and overwrite is off, a fresh unique "PHONE" name is
        /// generated instead. The null result means AsyncDuplicateEnd shows no AAC message.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            modelColl = new ObservableCollection<Object>();
            foreach (PhoneCallSet PhoneCallSetToDuplicate in SelectedSets.ToList())
            {
                List<PhoneCallSetModel> tempTrunks = CurrentPersonalityModel.GetSets<PhoneCallSetModel>();
                string name = _baseSetsViewmodel.generate_UniqueName("PHONE");
                PhoneCallSetModel existingset = null;
                if (ImportViewModel.ImportInitiated)
                {
                    name = PhoneCallSetToDuplicate.Name;
                    foreach (PhoneCallSetModel temp in tempTrunks)
                    {
                        if (temp.Name == PhoneCallSetToDuplicate.Name)
                        {
                            existingset = temp;
                            if (!ImportViewModel._overwrite)
                            {
                                name = _baseSetsViewmodel.generate_UniqueName("PHONE");
                            }
                            break;
                        }
                    }
                }
                // existingset is only assigned during an import, so in practice this branch
                // handles an overwriting import of a set whose name already exists. The existing
                // set is merged into, and no new set is created.
                if ((!ImportViewModel.ImportInitiated || ImportViewModel._overwrite) && existingset != null)
                {
                    if (ImportViewModel.ImportInitiated && ImportViewModel._overwrite)
                    {
                        foreach (PhoneCallModel channel in PhoneCallSetToDuplicate.CurrentPCallSetModel.ListOfChannelOrGroup)
                        {
                            bool ismatchfound = false;
                            foreach (PhoneCallModel exchannel in existingset.ListOfChannelOrGroup)
                            {
                                // Phone calls are matched by Order. A match has the incoming
                                // values written over the existing call, and a call with no match
                                // is duplicated into the existing set.
                                if (channel.Order == exchannel.Order)
                                {
                                    ImportBase.SetOverrideProperty(new PhoneCall(exchannel), new PhoneCall(channel));
                                    ismatchfound = true;
                                    break;
                                }
                            }
                            if (!ismatchfound)
                            {
                                var channelOrGroup = (CurrentPersonalityModel.DuplicateChannel<PhoneCallModel>(existingset, channel, ImportViewModel.ImportInitiated)) as PhoneCallModel;
                            }
                            // Copies the set-level values from the incoming model onto the
                            // existing one; as written, this runs once for each incoming phone
                            // call.
                            ImportBase.SetOverrideProperty(existingset, PhoneCallSetToDuplicate.CurrentPCallSetModel);
                        }
                    }
                    continue;
                }
                // Creates a copy of the source model inside the current personality. In an
                // overwriting import it then takes the incoming name, which is free because no
                // existing set matched it.
                PhoneCallSetModel duplicate = (CurrentPersonalityModel.DuplicateSet<PhoneCallSetModel>(PhoneCallSetToDuplicate.CurrentPCallSetModel, "PHONE", ImportViewModel.ImportInitiated)) as PhoneCallSetModel;

                if (ImportViewModel.ImportInitiated && ImportViewModel._overwrite)
                {
                    duplicate.Name = name;
                }

                PhoneCallSet duplicateSet = new PhoneCallSet(duplicate);
                // Hooking IsNameUnique lets the shared view model check later renames of the copy
                // against the other sets.
                duplicateSet.IsNameUnique += new EventHandler<ValidStringEventArgs>(_baseSetsViewmodel.viewModel_IsNameUnique);
                duplicateSet.TypeOfSet = "PHONE";
                if (IsPageGlobal)
                {
                    // On the global page the copy is flagged as edited, so SaveGlobalSets and
                    // CancelGlobalSets will include it.
                    duplicateSet.IsEdited = true;
                }
                // Invoke is synchronous: the worker waits until AddSet has run on the UI thread,
                // so the shared collection is only changed there, in selection order.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<Object>(_baseSetsViewmodel.AddSet), duplicateSet);
                // Copies of scoped sources made outside the global set page are collected so that
                // AsyncDuplicateEnd can promote them together after all of them have been added.
                if (PhoneCallSetToDuplicate.Scope)
                {
                    if (!IsGlobalSetPage)
                    {
                        modelColl.Add(duplicateSet);
                    }
                }
            }
            return null;
        }





        /// <summary>
        /// Runs on the UI thread only after AsyncDuplicateSets completes without faulting.
        /// modelColl is replaced at the start of each run, so it holds only this run's scoped
        /// copies.
        /// </summary>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            ProgressBar.StopProgressBarInUIThread();
            if (_baseSetsViewmodel != null)
            {
                if (modelColl.Count > 0)
                {
                    _baseSetsViewmodel.MakeGlobalOfDuplicate(modelColl);
                }
            }

            // Reading Result here does not block, because the task has already completed.
            if (value.Result != null)
            {
                String msg = value.Result.ToString();
                msg = msg.Insert(0, Translate.Translate("AACSetDuplicateIcall").ToString() + "\n");
                RPMMessageBox.Show(msg.ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }

            if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.baseSetViewModel != null)
            {
                // Shows the shared view model's message about duplicated set names, if it has one.
                if (!String.IsNullOrEmpty(PersonalityDistributor._currentPersViewModel.baseSetViewModel.DuplicatedSetNamesMsg))
                {
                    RPMMessageBox.Show(PersonalityDistributor._currentPersViewModel.baseSetViewModel.DuplicatedSetNamesMsg.ToString(), "Global Set", MessageBoxButton.OK);
                }
            }

            RaisePropertyChanged("HasSets");
            // Both the set count and the cap flag have changed, so both bindings are refreshed.
            NotifyOfPropertyChange(() => IsPhoneCallSetCountReached);

            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime endTime = DateTime.Now;
                Logger.Log(RPMLogType.TIME, "Phonecall set duplicate end time : ", endTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        public PhoneCallSetModel CurrentPCallSetModel
        {
            get { return _currentPCallSetModel; }
        }

        public ObservableCollection<ChildDataElementModel> PhoneCallModelList
        {
            get
            {
                return CurrentPCallSetModel.ListOfChannelOrGroup;
            }
            set
            {
                CurrentPCallSetModel.ListOfChannelOrGroup = value;
            }
        }
        /// <summary>
        /// Does nothing on the global page. Otherwise the base deactivation runs first, and then
        /// each set is deactivated on a worker with an empty continuation on the UI thread.
        /// </summary>
        override public void ViewModelDeactivate()
        {

            if (!IsPageGlobal)
            {
                base.ViewModelDeactivate();
                CancellationToken token = CancellationToken.None;
                Task.Factory.StartNew<string>(AsyncDeactivate).ContinueWith(AsyncDeactivateEnd, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
        #region Properties

        /// <summary>
        /// Gets or Sets BaseSet
        /// </summary>
        public BaseSetsViewModel BaseSet
        {
            get { return _baseSetsViewmodel; }
            // Replacing the shared view model redirects every later command and property read; the
            // CollectionChanged hook set up in the constructor is not moved to the new collection.
            set { _baseSetsViewmodel = value; }
        }

        #endregion
        #region Privates
        /// <summary>
        /// Scoped duplicates waiting to be promoted by MakeGlobalOfDuplicate; AsyncDuplicateSets
        /// replaces it at the start of each run.
        /// </summary>
        ObservableCollection<Object> modelColl = new ObservableCollection<Object>();
        /// <summary>
        /// Function notifies that HasSets may have changed when the set collection changes
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void SetsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Raised for every kind of collection change, including add, remove, replace, move and
            // reset.
            RaisePropertyChanged("HasSets");
        }
        #endregion Privates
        /// <summary>
        /// Function handles the progressbar and global set
        /// </summary>
        private void AsyncUseGlobal()
        {
            // The progress bar uses a view model supplied by the shared sets view model. The
            // selection is handed over and AsyncUseGlobalPhoneSet is started without a
            // continuation; unlike MakeGlobal, SelectedPhoneCallSets is not reset here.
            ProgressBar.ShowProgressBar(BaseSet.GetNewProgbarViewModel("Using Global Phone Call Set(s)"));
            BaseSet.SelectedPhoneCallSets = SelectedSets;
            Task.Factory.StartNew<string>(BaseSet.AsyncUseGlobalPhoneSet);
        }
        #region Destructor
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal the aggregator subscription is removed first, and the finally
            // ensures the base dispose runs even if that throws. The finalizer path calls only the
            // base.
            if (disposing)
            {
                try
                {
                    rpv();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
        void rpv()
        {
            // Removes this grid from the aggregator, so Handle stops receiving ViewScreenType
            // messages.
            _eventAggregator.Unsubscribe(this);
        }
    }

    /// <summary>
    /// This class Describes Phone Call Set Hyperlink 
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class PhoneSetHyperlinkEA
    {
        /// <summary>
        /// Set once by the constructor and exposed read-only through PhoneSet.
        /// </summary>
        private Object _set = null;

        /// <summary>
        /// Aggregator message carrying a single set object; it is never YAML-serialized.
        /// </summary>
        public PhoneSetHyperlinkEA(Object set)
        {
            _set = set;
        }

        public Object PhoneSet
        {
            get { return _set; }
        }
    }
}
