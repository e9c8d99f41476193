/*
 * Drives the grid of individual call sets on a personality or global page. It reads and changes
 * the set collection owned by a shared BaseSetsViewModel, and keeps the current selection either
 * in the personality model or in a local field. Adding and deleting run on the UI thread.
 * Duplication and import copy sets on a worker task: each new set is handed back to the UI thread,
 * and a continuation on the UI thread finishes the work. Save, revert, make-global and make-local
 * actions pass the selection on to the base sets view model. The parameterless constructor reads
 * the current personality view model from PersonalityDistributor, so that must be set first, and
 * Dispose undoes its aggregator subscription.
 */
using Caliburn.Micro;

using Microsoft.VisualBasic.CompilerServices;

using RPM2_Model;

using RPM2_Utilities;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Exported to MEF under its own concrete type, so importers must ask for
    /// IndividualCallSetGridViewModel itself. It receives ViewScreenType messages from the event
    /// aggregator, which switch the grid between its full and limited layouts.
    /// </summary>
    [Export(typeof(IndividualCallSetGridViewModel))]
    [DefaultMember("Item")]
    public class IndividualCallSetGridViewModel : BaseSetViewModel, IHandle<ViewScreenType>, ImportExport
    {

        #region PRIVATE_FIELDS

        private readonly IDockAwareWindowManagers _windowManager;

        /// <summary>
        /// Shared owner of the set collections. Several members use it without a null check, so it
        /// must be set, by the parameterless constructor or through BaseSet, before they run.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewmodel;

        /// <summary>
        /// Selection used while there is no CurrentPersonalityModel. The SelectedSets setter also
        /// copies any new selection into this field. MakeGlobal, MakeLocal and UseGlobalSet test
        /// this field, not the property, before they act.
        /// </summary>
        private ObservableCollection<object> _selectedSets;

        /// <summary>
        /// Holds the set last passed to HyperLinkClick, or null if the clicked object was not an
        /// IndividualCallSet.
        /// </summary>
        private IndividualCallSet _selectedSet;

        /// <summary>
        /// True shows the limited grid layout. Handle sets it from ViewScreenType messages.
        /// </summary>
        private bool _showLimittedGridView;

        private IndividualCallSetModel _currentICallSetModel;

        /// <summary>
        /// Duplicates made from sets whose Scope is true. The worker in AsyncDuplicateSets fills it
        /// and AsyncDuplicateEnd reads it on the UI thread. Each duplicate run starts it again as a
        /// new collection.
        /// </summary>
        private ObservableCollection<object> modelColl = new ObservableCollection<object>();

        #endregion

        #region PROPERTIES 

        /// <summary>
        /// Exposes the shared collection. With no base sets view model, each call returns a new
        /// empty collection, so anything added to that result is lost and bindings see no changes.
        /// </summary>
        public ObservableCollection<object> IndividualCallSets
        {
            get
            {
                if (_baseSetsViewmodel != null)
                {
                    return _baseSetsViewmodel.IndividualCallSets;
                }
                else
                {
                    return new ObservableCollection<object>();
                }
            }
        }

        /// <summary>
        /// Kept out of YAML serialization. When a personality model exists, the selection lives
        /// there, so other views using that model see the same collection. The setter writes both
        /// places.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSets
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
        /// Plain storage with no change notification, so bindings do not refresh when this value is
        /// reassigned.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public IndividualCallSet SelectedSet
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

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSets
        {
            get
            {
                // Reading HasSets also announces IsIndividualCallSetCountReached. Each time a
                // binding re-reads HasSets, after a collection change or an explicit
                // RaisePropertyChanged("HasSets"), the limit flag is refreshed as well.
                NotifyOfPropertyChange("IsIndividualCallSetCountReached");

                return (_baseSetsViewmodel.IndividualCallSets.Count > 0);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsIndividualCallSetCountReached
        {
            get
            {
                // Returns false only when a personality is loaded, it already holds 15 or more
                // ICALL sets, and the page is not global. For example, 15 sets on a personality
                // page give false, 14 give true, and any count on the global page gives true. With
                // no personality model the second and third tests are skipped and the result is
                // true.
                if ((CurrentPersonalityModel != null) && (CurrentPersonalityModel.GetSetsCount(ModelSetType.ICALL) >= 15) && (!_baseSetsViewmodel.IsGlobalPage))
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
        public bool ShowLimittedGridView
        {
            get
            {
                return this._showLimittedGridView;
            }
            set
            {
                this._showLimittedGridView = value;
                // Notifies on every assignment, even when the value is unchanged.
                NotifyOfPropertyChange("ShowLimittedGridView");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            get
            {
                return _baseSetsViewmodel.IsGlobalPage;
            }
        }

        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// The base constructor takes the personality and window manager. This constructor neither
        /// sets _baseSetsViewmodel nor subscribes to the aggregator, so BaseSet must be assigned
        /// before the members that use it. If CurrentPersonalityModel is already non-null here, the
        /// new empty collection also replaces the personality's selection.
        /// </summary>
        public IndividualCallSetGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {

            this.SelectedSets = new ObservableCollection<object>();


        }

        /// <summary>
        /// Takes its event aggregator and base sets view model from
        /// PersonalityDistributor._currentPersViewModel. That object must exist before this
        /// constructor runs, or the first dereference throws.
        /// </summary>
        public IndividualCallSetGridViewModel()
        {
            try
            {

                Logger.TraceEnterMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "IndividualCallSetGridViewModel()");

                // The aggregator must be assigned before Subscribe below, because Subscribe is
                // called on this field.
                this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                this._baseSetsViewmodel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
                this.SelectedSets = new ObservableCollection<object>();
                // After this call, Handle receives ViewScreenType messages until
                // ReleaseSubscriptions runs.
                this._eventAggregator.Subscribe(this);

                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "IndividualCallSetGridViewModel()");

                this._baseSetsViewmodel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;

                // Ties HasSets, and through it IsIndividualCallSetCountReached, to every add,
                // remove or reset in the shared collection.
                _baseSetsViewmodel.IndividualCallSets.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(SetsCollection_Changed);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #endregion

        #region PRIVATE_METHODS

        private void SetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged("HasSets");
        }

        /// <summary>
        /// Called from Dispose(true). It removes this instance from the aggregator so Handle
        /// receives no more messages.
        /// </summary>
        private void ReleaseSubscriptions()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "~IndividualCallSetGridViewModel()");

            this._eventAggregator.Unsubscribe(this);

            Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "~IndividualCallSetGridViewModel()");
        }

        /// <summary>
        /// Passes the selection to the base sets view model through
        /// BaseSet.SelectedIndividualCallSets, then runs AsyncUseGlobalICallSet on a pool thread.
        /// No continuation is attached, so this method returns before that work finishes.
        /// </summary>
        private void AsyncUseGlobal()
        {
            RPM2_Utilities.ProgressBar.ShowProgressBar(BaseSet.GetNewProgbarViewModel("Using Global ICall Set(s)"));

            BaseSet.SelectedIndividualCallSets = SelectedSets;

            System.Threading.Tasks.Task.Factory.StartNew<string>(BaseSet.AsyncUseGlobalICallSet);
        }

        #endregion

        #region PUBLIC_METHODS

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual void Handle(ViewScreenType message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "Handle(ViewScreenType message)");

            // REGULAR selects the full grid and CONVENTIONAL the limited one. Any other value
            // leaves the layout as it is.
            if (message == ViewScreenType.REGULAR)
            {
                this.ShowLimittedGridView = false;
            }
            else if (message == ViewScreenType.CONVENTIONAL)
            {
                this.ShowLimittedGridView = true;
            }

            Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "Handle(ViewScreenType message)");
        }

        /// <summary>
        /// Adds a set through AddIndividualCallSet and returns the last item of the shared
        /// collection, which is taken to be the new set. If the collection is empty afterwards, the
        /// index of -1 throws ArgumentOutOfRangeException.
        /// </summary>
        public virtual object AddData()
        {
            object set_obj = null;

            try
            {
                this.AddIndividualCallSet();
                set_obj = this._baseSetsViewmodel.IndividualCallSets[this._baseSetsViewmodel.IndividualCallSets.Count - 1];
            }
            catch (Exception ex)
            {
                throw;
            }

            return set_obj;
        }


        /// <summary>
        /// The argument must be a PersonalityModel, or the cast throws InvalidCastException. Every
        /// ICALL set model it contains is wrapped as an IndividualCallSet and put into the
        /// selection. Then the selection goes through the import path of
        /// DuplicateIndividualCallSet.
        /// </summary>
        public virtual void CompleteImport(object data)
        {

            try
            {
                List<IndividualCallSetModel> list_icallSetModel = ((PersonalityModel)data).GetSets<IndividualCallSetModel>();

                this.SelectedSets.Clear();
                foreach (IndividualCallSetModel model in list_icallSetModel)
                    this.SelectedSets.Add(new IndividualCallSet(model));

                this.DuplicateIndividualCallSet(true);
                // Clearing here does not affect the running duplicate, because
                // DuplicateIndividualCallSet gave the worker its own copy of the selection before
                // returning.
                this.SelectedSets.Clear();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds one new set, clears the selection and refreshes HasSets. It then publishes toolbar
        /// messages that depend on how many sets remain. Exceptions are logged and shown in a
        /// message box instead of being passed to the caller.
        /// </summary>
        public void AddIndividualCallSet()
        {
            try
            {

                Logger.TraceEnterMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "AddIndividualCallSet()");

                // The base sets view model performs the add, given RPMDataType.WCALL.
                this._baseSetsViewmodel.OnAdd(RPMDataType.WCALL);

                this.SelectedSets.Clear();
                this.RaisePropertyChanged("HasSets");

                // Exactly one set means the collection was empty before this add, so the add-check
                // toolbar message is published.
                if (this._baseSetsViewmodel.IndividualCallSets.Count == 1)
                {
                    this._eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.INDIVIDUALCALLSET_ADD_CHECK));
                }

                if (this._baseSetsViewmodel.IndividualCallSets.Count == 1)
                {
                    this._eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.INDIVIDUALCALLSET_ADD_CHECK));
                }
                else if (this._baseSetsViewmodel.IndividualCallSets.Count == 0)
                {
                    this._eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.INDIVIDUALCALLSET_CLEAR_TOOLBAR));
                }

                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "AddIndividualCallSet()");
            }
            catch (Exception ex)
            {

                Logger.Error(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "AddIndividualCallSet()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "AddIndividualCallSet()");
                RPMMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Deletes the selected sets after the user confirms. A set is removed only if it and every
        /// call in it are editable, and the names of any others are reported. Afterwards one
        /// remaining set near the deleted ones becomes the selection. Exceptions are logged and
        /// shown rather than rethrown.
        /// </summary>
        public void DeleteIndividualCallSet()
        {
            try
            {

                // Start and end times are logged only when personality time logging is on.
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime timeTracker = DateTime.Now;
                    Logger.Log(RPMLogType.Info, "ICALL set delete start time : ", timeTracker.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                Logger.TraceEnterMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DeleteIndividualCallSet()");

                // With an empty or null selection nothing is deleted, and HasSets is not raised.
                if (SelectedSets != null && SelectedSets.Count > 0)
                {
                    int indexSelectedItem = -1;

                    // If the user declines, the deletion loop is skipped, but HasSets is still
                    // raised below and the empty-toolbar check still runs.
                    if (_baseSetsViewmodel.DeleteConfirmationDialogHandle())
                    {
                        System.Text.StringBuilder message = null;
                        ProgressBar.ShowProgressBar("Deleting Selected Set(s)");

                        foreach (IndividualCallSet icallset in SelectedSets)
                        {
                            // A single call that is not editable makes the whole set undeletable.
                            bool isAllcallsEditable = true;
                            foreach (IndividualCall call in icallset.IndividualCalls)
                            {
                                if (!call.IsEditable)
                                {
                                    isAllcallsEditable = false;
                                }
                            }
                            // Every child element of the set is pointed at the current personality
                            // model before the set may be removed.
                            foreach (ChildDataElementModel cde in icallset.CurrentICallSetModel.ListOfChannelOrGroup)
                            {
                                cde.CurrentPersonalityModel = CurrentPersonalityModel;
                            }

                            if (icallset.IsEditable && isAllcallsEditable)
                            {
                                Logger.Info(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DeleteIndividualCallSet()", "Individual Call Set ", icallset.Name, " is deleted");
                                this._baseSetsViewmodel.RemoveSet(icallset);
                            }

                            else
                            {
                                // Created only on the first skipped set, so a null builder after
                                // the loop means every selected set was deletable.
                                if (message == null)
                                {
                                    message = new System.Text.StringBuilder();
                                }
                                message.AppendLine(string.Format("\nSet Name - {0}", icallset.Name));
                            }
                            // Tracks the highest position seen so far. When a later set reports a
                            // lower position, or -1 once it has been removed, the tracked value
                            // steps back by one instead. For example, kept sets at positions 1 and
                            // then 3 leave the value at 3.
                            if (indexSelectedItem <= this._baseSetsViewmodel.IndividualCallSets.IndexOf(icallset))
                            {
                                indexSelectedItem = this._baseSetsViewmodel.IndividualCallSets.IndexOf(icallset);
                            }
                            else
                            {
                                indexSelectedItem--;
                            }
                        }
                        ProgressBar.StopProgressbar();

                        if (message != null)
                        {
                            // A translated header is put in front of the list of skipped set
                            // names.
                            message.Insert(0, Translator.Translate.Translate("AACSetDeleteIcall").ToString() + "\n");
                            RPMMessageBox.Show(message.ToString(), "AAC Delete", MessageBoxButton.OK);
                        }
                        if ((indexSelectedItem != -1))
                        {
                            // If the tracked position is still inside the collection, the set
                            // there is selected. For example, position 2 with four sets left
                            // selects the third set.
                            if ((indexSelectedItem < _baseSetsViewmodel.IndividualCallSets.Count))
                            {
                                SelectedSets.Clear();
                                SelectedSets.Add(_baseSetsViewmodel.IndividualCallSets[indexSelectedItem] as IndividualCallSet);
                            }
                            else
                            {
                                // If the position is past the end, the last remaining set is
                                // selected instead. For example, position 3 with three sets left
                                // selects the set at index 2.
                                if (_baseSetsViewmodel.IndividualCallSets.Count > 0)
                                {
                                    SelectedSets.Clear();
                                    SelectedSets.Add(_baseSetsViewmodel.IndividualCallSets[_baseSetsViewmodel.IndividualCallSets.Count - 1] as IndividualCallSet);
                                }
                            }
                        }
                    }
                    this.RaisePropertyChanged("HasSets");

                    if (this._baseSetsViewmodel.IndividualCallSets.Count == 0)
                    {
                        // Here the enum value itself is the published message, not an
                        // InitializeToolBarEA wrapper.
                        this._eventAggregator.Publish(ViewModelEnum.INDIVIDUALCALLSET_CLEAR_TOOLBAR);
                    }
                }

                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime endTime = DateTime.Now;
                    Logger.Log(RPMLogType.Info, "ICALL set delete end time : ", endTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DeleteIndividualCallSet()");
            }
            catch (Exception ex)
            {

                Logger.Error(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DeleteIndividualCallSet()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DeleteIndividualCallSet()");
                RPMMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Copies the selected sets, either as a user duplicate or as the last step of an import.
        /// It first checks the ICALL limit, then hands the work to a worker task. The global page
        /// skips the limit.
        /// </summary>
        public void DuplicateIndividualCallSet([MarshalAs(UnmanagedType.U1)] bool bImportOperation)
        {
            try
            {
                // The duplicate start time is logged only when time logging is on and no import is
                // in progress, the same rule that guards the end time in AsyncDuplicateEnd.
                if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
                {
                    DateTime timeTracker = DateTime.Now;
                    Logger.Log(RPMLogType.Info, "ICALL set duplicate start time : ", timeTracker.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                Logger.TraceEnterMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DuplicateIndividualCallSet()");

                if ((SelectedSets != null) && (SelectedSets.Count > 0))
                {
                    int maxICALLCount = CommonFunctionalities.MaxICALLCount;

                    if (bImportOperation)
                    {
                        // In an import that overwrites, only the number of incoming sets is
                        // compared with the limit. Otherwise existing plus incoming sets are
                        // compared. For example, with a limit of 15, 12 existing sets and 4
                        // incoming: an overwriting import passes, and a non-overwriting one is
                        // refused because 16 > 15.
                        if (!(IsPageGlobal) && (((ImportViewModel._overwrite) && (SelectedSets.Count > maxICALLCount)) || ((!ImportViewModel._overwrite) && ((CurrentPersonalityModel.GetSets<IndividualCallSetModel>().Count + SelectedSets.Count) > maxICALLCount))))
                        {
                            RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdIndvSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                            Logger.Debug(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DuplicateIndividualCallSet()", "Indivitual Call Set limit is exceed:15");
                            Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DuplicateIndividualCallSet()");
                            return;
                        }
                    }
                    else
                    {
                        // A user duplicate always adds to the existing sets. For example, 14
                        // existing sets and 2 selected make 16, which a limit of 15 refuses.
                        if (!(IsPageGlobal) && ((CurrentPersonalityModel.GetSets<IndividualCallSetModel>().Count + SelectedSets.Count) > maxICALLCount))
                        {
                            RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdIndvSetLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                            Logger.Debug(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DuplicateIndividualCallSet()", "Indivitual Call Set limit is exceed:15");
                            Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DuplicateIndividualCallSet()");
                            return;
                        }
                    }
                    // A default token never cancels. The continuation runs on the UI
                    // synchronisation context, whether duplication finished normally or faulted.
                    // This method must therefore be called on the UI thread.
                    System.Threading.CancellationToken cT = new System.Threading.CancellationToken();
                    List<object> setsToDuplicate = SelectedSets.ToList();
                    System.Threading.Tasks.Task.Factory.StartNew<string>(() => AsyncDuplicateSets(setsToDuplicate)).ContinueWith(AsyncDuplicateEnd, cT, System.Threading.Tasks.TaskContinuationOptions.None, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                    // The bar is shown after the task has started. The continuation that stops it
                    // is queued to this same UI thread.
                    if (bImportOperation)
                        ProgressBar.ShowProgressBarInUIThread(Translator.Translate.Translate("ImportICallSet").ToString());
                    else
                        ProgressBar.ShowProgressBarInUIThread(Translator.Translate.Translate("DuplicateICallSet").ToString());
                }

                // Raised whether or not anything was copied. The duplicates are added later from
                // the worker, so the count read now may not include them yet.
                this.RaisePropertyChanged("HasSets");

                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DuplicateIndividualCallSet()");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Command entry point for a user duplicate. Unlike the overload, it logs an exception and
        /// shows it in a message box instead of rethrowing it.
        /// </summary>
        public void DuplicateIndividualCallSet()
        {
            try
            {

                Logger.TraceEnterMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DuplicateIndividualCallSet()");

                DuplicateIndividualCallSet(false);

                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DuplicateIndividualCallSet()");
            }
            catch (Exception ex)
            {

                Logger.Error(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DuplicateIndividualCallSet()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DuplicateIndividualCallSet()");
                RPMMessageBox.Show(ex.Message);
            }
        }

        public void HyperLinkClick(Object clicked)
        {
            try
            {

                Logger.TraceEnterMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "HyperLinkClick(Object ^clicked)");

                // A clicked object that is not an IndividualCallSet leaves SelectedSet null, but
                // the original object is still passed on.
                SelectedSet = clicked as IndividualCallSet;
                _baseSetsViewmodel.HyperLinkClick(clicked);

                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "HyperLinkClick(Object ^clicked)");
            }
            catch (Exception ex)
            {

                Logger.Error(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "HyperLinkClick(Object ^clicked)", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "HyperLinkClick(Object ^clicked)");
                RPMMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Makes the selected sets global. The selection is handed over through
        /// BaseSet.SelectedIndividualCallSets only for the duration of the base call, then reset to
        /// null. An empty selection does nothing.
        /// </summary>
        public void MakeGlobal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "MakeGlobal()");

                System.Collections.ObjectModel.ObservableCollection<object> selectedItems = _selectedSets;
                if ((selectedItems != null) && (selectedItems.Count > 0))
                {
                    BaseSet.SelectedIndividualCallSets = SelectedSets;
                    _baseSetsViewmodel.MakeGlobal(SetType.ICALL);
                    BaseSet.SelectedIndividualCallSets = null;
                }

                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "MakeGlobal()");
            }
            catch (Exception ex)
            {

                Logger.Error(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "MakeGlobal", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "MakeGlobal");
                RPMMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The same handover as MakeGlobal, but asks the base sets view model to make the selected
        /// ICALL sets local.
        /// </summary>
        public void MakeLocal()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "MakeLocal()");

                System.Collections.ObjectModel.ObservableCollection<object> selectedItems = _selectedSets;
                if ((selectedItems != null) && (selectedItems.Count > 0))
                {
                    BaseSet.SelectedIndividualCallSets = SelectedSets;
                    _baseSetsViewmodel.MakeLocal(SetType.ICALL);
                    BaseSet.SelectedIndividualCallSets = null;
                }

                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "MakeLocal()");
            }
            catch (Exception ex)
            {

                Logger.Error(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "MakeLocal", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "MakeLocal");
                RPMMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Starts the asynchronous use-global work only when the selection is not empty. The method
        /// returns while that work is still running.
        /// </summary>
        public void UseGlobalSet()
        {
            try
            {

                Logger.TraceEnterMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "UseGlobalSet()");

                System.Collections.ObjectModel.ObservableCollection<object> selectedItems = _selectedSets;
                if ((selectedItems != null) && (selectedItems.Count > 0))
                {
                    AsyncUseGlobal();
                }


                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "UseGlobalSet()");
            }
            catch (Exception ex)
            {

                Logger.Error(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "UseGlobalSet", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "UseGlobalSet");
                RPMMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Saves each selected global set that has unsaved edits, and reports how many were saved.
        /// GlobalViewModel.Instance is taken off its aggregator for the duration, so it gets no
        /// messages while sets are saved. Both the normal path and the catch path subscribe it
        /// again.
        /// </summary>
        public void SaveGlobalSets()
        {
            bool progressShown = false;
            try
            {
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);

                if ((this.SelectedSets != null) && (this.SelectedSets.Count > 0))
                {
                    int modifiedSetCount = 0;
                    string msg = "";
                    bool firstSet = true;

                    foreach (object set in this.SelectedSets)
                    {
                        // Every selected item must be a BaseSetViewModel, or the cast throws and
                        // control goes to the catch block.
                        if (((BaseSetViewModel)set).IsEdited)
                        {
                            this._baseSetsViewmodel.SaveGlobalSet(set);
                            modifiedSetCount++;
                            // The bar is shown after the first save has already been made, and
                            // only if at least one set was edited.
                            if (firstSet)
                            {
                                ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                                // Lets the catch block stop a bar that is still showing when a
                                // later save fails.
                                progressShown = true;
                                firstSet = false;
                            }
                        }
                    }
                    if (!firstSet)
                    {
                        ProgressBar.StopProgressbar();
                        progressShown = false;
                    }

                    if (modifiedSetCount > 0)
                    {
                        msg = "";
                        // One saved set gives the singular message. For example, three selected
                        // sets with two edited give two saves and the plural message.
                        if (modifiedSetCount == 1)
                        {
                            msg = "  File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            msg = " Files are saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }

                        RPMMessageBox.Show(msg, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    // The selection is cleared even when nothing was edited.
                    this.SelectedSets.Clear();

                }
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }
            catch (Exception ex)
            {
                if (progressShown)
                    ProgressBar.StopProgressbar();
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
                RPMMessageBox.Show(ex.Message, "Radio Personality Manager 2", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Reverts each selected global set that has unsaved edits, reports how many were reverted,
        /// clears the selection and refreshes HasSets. Unlike SaveGlobalSets, it leaves the global
        /// view model's aggregator subscription alone.
        /// </summary>
        public void CancelGlobalSets()
        {
            try
            {
                if ((this.SelectedSets != null) && (this.SelectedSets.Count > 0))
                {
                    int modifiedSetCount = 0;
                    string msg = "";
                    bool firstSet = true;

                    foreach (object set in this.SelectedSets)
                    {
                        // As in SaveGlobalSets, each selected item must be a BaseSetViewModel, and
                        // sets without edits are skipped.
                        if (((BaseSetViewModel)set).IsEdited)
                        {
                            this._baseSetsViewmodel.CancelGlobalSet(set);
                            modifiedSetCount++;
                            if (firstSet)
                            {
                                ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                                firstSet = false;
                            }
                        }
                    }
                    if (!firstSet)
                        ProgressBar.StopProgressbar();
                    if (modifiedSetCount > 0)
                    {
                        msg = "";
                        if (modifiedSetCount == 1)
                        {
                            msg = " File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            msg = " Files are reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }

                        RPMMessageBox.Show(msg, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    this.SelectedSets.Clear();
                    this.RaisePropertyChanged("HasSets");

                }
            }
            catch (Exception ex)
            {
                RPMMessageBox.Show(ex.Message, "Radio Personality Manager 2", MessageBoxButton.OK);
            }
        }

        #endregion

        #region OVERRIDES
        /// <summary>
        /// Appends the translated Name and Type column titles and returns true. A null list is left
        /// untouched and gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            Boolean flagRetVal = false;

            if (null != pHeader)
            {
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Name").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Type").ToString());
                flagRetVal = true;
            }

            return flagRetVal;
        }

        public override System.Collections.ObjectModel.ObservableCollection<object> GetSelectedSets()
        {
            return SelectedSets;
        }

        /// <summary>
        /// Returns whatever the translator gives for the key, as an object, not converted to a
        /// string.
        /// </summary>
        public override object DispNoSetSelectedErrMsg()
        {
            return Translator.Translate.Translate("NoICALLSetSelected");
        }

        /// <summary>
        /// Runs on a pool thread started by ViewModelDeactivate. Every set in the shared collection
        /// is deactivated. The bulk unsubscribe happens only if there was at least one set. The
        /// result is always null.
        /// </summary>
        public string AsyncDeactivate()
        {
            bool isSetDeact = false;
            foreach (IndividualCallSet item in IndividualCallSets)
            {
                item.ViewModelDeactivate(true);
                isSetDeact = true;
            }
            //Release the ICall set event register
            if (isSetDeact)
                _eventAggregator.BulkUnSubscribe("IndividualCallSet");
            return null;
        }

        /// <summary>
        /// Runs on the UI thread only after AsyncDeactivate completes successfully, and does
        /// nothing.
        /// </summary>
        public void AsyncDeactivateEnd(System.Threading.Tasks.Task<string> value)
        {

        }

        #endregion

        #region Import/Export
        /// <summary>
        /// Copies the current selection on the calling thread and runs the duplicate work there,
        /// without a progress bar or continuation.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            return AsyncDuplicateSets(SelectedSets.ToList());
        }

        // A snapshot of the selection, taken on the UI thread before the task starts, is
        // iterated, because the selection can change on the UI thread while this worker runs.
        private string AsyncDuplicateSets(List<object> selection)
        {
            // Stays null unless a set is skipped, so a null result means every selected set was
            // copied.
            System.Text.StringBuilder message = null;
            // A new collection for each run, so duplicates from an earlier run are not made global
            // twice.
            modelColl = new ObservableCollection<object>();

            // Every item must be an IndividualCallSet. Any other item throws, which faults the
            // task, and AsyncDuplicateEnd then shows the message.
            foreach (IndividualCallSet icallset in selection)
            {
                // The personality's current sets are read again on each pass, so later passes see
                // what the model holds after earlier ones.
                List<IndividualCallSetModel> existingSets = CurrentPersonalityModel.GetSets<IndividualCallSetModel>();

                bool isAllcallsEditable = true;
                foreach (IndividualCall call in icallset.IndividualCalls)
                {
                    if (!call.IsEditable)
                    {
                        isAllcallsEditable = false;
                    }
                }

                // Same editability rule as deletion: the set and every call in it must be
                // editable, or the set's name goes into the returned message.
                if (icallset.IsEditable && isAllcallsEditable)
                {
                    string setName = _baseSetsViewmodel.generate_UniqueName("ICALL");
                    IndividualCallSetModel existingSet = null;

                    // During an import the incoming name is kept. If a set with that name exists
                    // and overwrite is off, a fresh unique name is generated instead. For example,
                    // importing "A" when "A" exists gives a generated name without overwrite, and
                    // a merge into "A" with overwrite.
                    if (ImportViewModel.ImportInitiated)
                    {
                        setName = icallset.Name;
                        foreach (IndividualCallSetModel model in existingSets)
                        {
                            if (model.Name == icallset.Name)
                            {
                                existingSet = model;
                                if (!ImportViewModel._overwrite)
                                {
                                    setName = _baseSetsViewmodel.generate_UniqueName("ICALL");
                                }
                                break;
                            }
                        }
                    }

                    // Merge path. The incoming set's properties are copied onto the existing set.
                    // Each incoming call is matched by CallName, with two blank names counting as
                    // a match. A matched call is overridden and an unmatched one is duplicated
                    // into the existing set. No new set is created.
                    if (ImportViewModel.ImportInitiated && ImportViewModel._overwrite && (existingSet != null))
                    {
                        ImportBase.SetOverrideProperty(existingSet, icallset.CurrentICallSetModel);

                        // The foreach casts each child element to IndividualCallModel, so any
                        // other element type throws.
                        foreach (IndividualCallModel importedCall in icallset.CurrentICallSetModel.ListOfChannelOrGroup)
                        {
                            bool isCallFound = false;
                            foreach (IndividualCallModel existingCall in existingSet.ListOfChannelOrGroup)
                            {
                                if ((importedCall.CallName == existingCall.CallName) ||
                                    (string.IsNullOrWhiteSpace(importedCall.CallName) && string.IsNullOrWhiteSpace(existingCall.CallName)))
                                {
                                    ImportBase.SetOverrideProperty(new IndividualCall(existingCall), new IndividualCall(importedCall));
                                    isCallFound = true;
                                    break;
                                }
                            }

                            if (!isCallFound)
                            {
                                CurrentPersonalityModel.DuplicateChannel<IndividualCallModel>(existingSet, importedCall, ImportViewModel.ImportInitiated);
                            }
                        }
                        continue;
                    }

                    // The model's isErrorUIUpdateNeeded flag is off only while DuplicateSet runs
                    // and is turned back on right after it.
                    CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                    IndividualCallSetModel newSetModel = CurrentPersonalityModel.DuplicateSet<IndividualCallSetModel>(icallset.CurrentICallSetModel, "ICALL", ImportViewModel.ImportInitiated) as IndividualCallSetModel;
                    CurrentPersonalityModel.isErrorUIUpdateNeeded = true;

                    // Only the first call of a non-empty duplicate is passed to
                    // ValidateUnitIdForOpenPers.
                    if (newSetModel.ListOfChannelOrGroup.Count > 0)
                    {
                        ((IndividualCallModel)newSetModel.ListOfChannelOrGroup[0]).ValidateUnitIdForOpenPers();
                    }

                    // Reached with overwrite on only when no set with the imported name exists, so
                    // the duplicate takes the imported name. In every other case it keeps the name
                    // DuplicateSet gave it.
                    if (ImportViewModel.ImportInitiated && ImportViewModel._overwrite)
                    {
                        newSetModel.Name = setName;
                    }

                    IndividualCallSet newSet = new IndividualCallSet(newSetModel);
                    // Name edits on the new set are checked for uniqueness by the base sets view
                    // model.
                    newSet.IsNameUnique += new EventHandler<ValidStringEventArgs>(_baseSetsViewmodel.viewModel_IsNameUnique);
                    newSet.TypeOfSet = "ICALL";
                    if (IsPageGlobal)
                    {
                        // On the global page a duplicate starts out edited, so a later
                        // SaveGlobalSets or CancelGlobalSets will act on it when it is selected.
                        newSet.IsEdited = true;
                    }

                    // The shared collection is changed only on the UI thread. Invoke blocks this
                    // worker until AddSet has finished, so sets are added in selection order.
                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action<object>(_baseSetsViewmodel.AddSet), newSet);

                    // Duplicates of sets whose Scope is true, made outside the global set page,
                    // are collected here. The continuation then makes them global.
                    if (icallset.Scope && !IsGlobalSetPage)
                    {
                        modelColl.Add(newSet);
                    }

                    Logger.Info(Logger.ScreenType.UNKNOWN, "IndividualCallSetGridViewModel", "DuplicateIndividualCallSet()", "IndividualCall Set", setName, "is added by Duplicate.");
                }
                else
                {
                    if (message == null)
                    {
                        message = new System.Text.StringBuilder();
                    }
                    message.AppendLine(string.Format("\nSet Name - {0}", icallset.Name));
                }
            }

            if (message != null)
            {
                return message.ToString();
            }
            return null;
        }

        public void AsyncDuplicateEnd(System.Threading.Tasks.Task<string> value)
        {
            // This runs on the UI thread once the duplicate task has finished. The progress bar
            // is stopped first; a fault is reported and ends here, otherwise scoped duplicates are
            // made global and any skipped names are reported.
            ProgressBar.StopProgressBarInUIThread();

            // GetBaseException removes the AggregateException wrapper, so the message shown is the
            // original error. The method returns before the limit flag is refreshed.
            if (value.IsFaulted)
            {
                RPMMessageBox.Show(value.Exception.GetBaseException().Message);
                return;
            }

            // The worker has finished by now, so the modelColl it filled can be read here on the
            // UI thread.
            if ((_baseSetsViewmodel != null) && (modelColl.Count > 0))
            {
                _baseSetsViewmodel.MakeGlobalOfDuplicate(modelColl);
            }

            // The task result is the list of skipped names built by AsyncDuplicateSets. Null means
            // every set was copied.
            if (value.Result != null)
            {
                string message = value.Result.ToString();
                message = message.Insert(0, Translator.Translate.Translate("AACSetDuplicateIcall").ToString() + "\n");
                RPMMessageBox.Show(message.ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }

            // Refreshes the limit flag after the new sets have been added.
            NotifyOfPropertyChange("IsIndividualCallSetCountReached");

            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime endTime = DateTime.Now;
                Logger.Log(RPMLogType.Info, "ICALL set duplicate end time : ", endTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        public IndividualCallSetModel CurrentICallSetModel
        {
            get
            {
                return _currentICallSetModel;
            }
        }

        public ObservableCollection<ChildDataElementModel> IndiVidualCallModelList
        {
            get
            {
                return CurrentICallSetModel.ListOfChannelOrGroup;
            }
            set
            {
                CurrentICallSetModel.ListOfChannelOrGroup = value;
            }
        }
        /// <summary>
        /// Calls viewmodel deactivate only when the view is not global
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // On the global page this method does nothing: neither the base deactivation nor the
            // per-set deactivation runs.
            if (!IsPageGlobal)
            {
                base.ViewModelDeactivate();

                // The base deactivation runs first, then the per-set deactivation on a pool
                // thread. FromCurrentSynchronizationContext throws InvalidOperationException when
                // the calling thread has no synchronization context, so this must be called from
                // the UI thread.
                System.Threading.Tasks.Task.Factory.StartNew<string>(AsyncDeactivate).ContinueWith(AsyncDeactivateEnd, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskContinuationOptions.OnlyOnRanToCompletion,
                System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            }
        }

        public BaseSetsViewModel BaseSet
        {
            get
            {
                return _baseSetsViewmodel;
            }
            // Replacing the base sets view model does not move the CollectionChanged handler
            // attached in the parameterless constructor, which stays on the old collection.
            set
            {
                _baseSetsViewmodel = value;
            }
        }


        #endregion

        #region DISPOSE

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // With disposing true, the aggregator subscription is released first. The finally
            // block makes sure the base disposal still runs if that throws. With disposing false,
            // only the base disposal runs.
            if (disposing)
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
    }
}
