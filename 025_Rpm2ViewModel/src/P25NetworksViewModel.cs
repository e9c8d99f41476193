/*
 * Keeps one list of P25 wide area network entries for a personality or a global set. Licensed
 * entries live in P25Networks and unlicensed ones in UnlicensedNetworks, both backed by the
 * ListItem and UnlicensedNetworks collections of a P25NetworksModel. Add, duplicate and remove
 * first change the personality model through CurrentPersonalityModel and then mirror the result in
 * the view-model collections, and the two collections together are capped at P25WANsCountLimit
 * (512). Licensed duplication and import copy entries on a pool task, hand each new entry to
 * UpdateWanList on the UI thread, and finish in AsyncDuplicateEnd on the UI scheduler. License
 * changes re-evaluate which entries may be edited, collection changes refresh the count,
 * error-count changes recompute InComplete, and global lists are saved to and reverted from .wanx
 * files in the default global-set directory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Yaml.Serialization;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Handle(NameHolder) and Handle(P25NetworkViewModel) receive messages published on the event
    /// aggregator: the first adopts a rename record that matches this list, and the second
    /// refreshes the recorded count when the message is one of this list's licensed entries.
    /// </summary>
    [DefaultMember("Item")]
    public class P25NetworksViewModel : GlobalModelBase, IHandle<NameHolder>, IHandle<P25NetworkViewModel>,
        ImportExport
    {
        #region declarations
        public NameHolder _nameHolder;

        public string activeRadioType;

        /// <summary>
        /// Raised through RaiseIsNameUnique; a subscriber rejects a name by setting Valid to false
        /// on the arguments.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidStringEventArgs> IsNameUnique;

        private string _itemsCount;

        private ICommand _addCommand;

        private ICommand _duplicateCommand;

        private ICommand _removeCommand;

        private PropVsRadioCollection _propertyVsRadioColl;

        /// <summary>
        /// Reentrancy guard for viewModel_PropertyChanged, because reassigning sibling names there
        /// raises further Name changes.
        /// </summary>
        private bool propertyChangedProcessing;

        private bool _hasP25Networks;

        /// <summary>
        /// Last value written through the P25NetworksCount setter; the getter does not read it and
        /// counts the backing model's items instead.
        /// </summary>
        private int _p25NetworksCount;

        private BaseSetsViewModel _baseSetsViewmodel;

        private bool _isEnableToolBarButtons;

        /// <summary>
        /// Raised by OnAdd or OnAddUnlicensed when the count reads limit plus one; an import run
        /// through OnDuplicate(true) is then refused.
        /// </summary>
        private bool _isImportWANCountabove512;

        /// <summary>
        /// Licensed entries; the P25Networks getter swaps this field for a copy truncated to the
        /// first 512 items when it grows past the limit.
        /// </summary>
        private ObservableCollection<P25NetworkViewModel> _p25Networks;

        /// <summary>
        /// Current grid selection and the source for duplicate and remove; CompleteImport fills it
        /// directly with the imported entries.
        /// </summary>
        private ObservableCollection<P25NetworkViewModel> _selectedNetworks;

        /// <summary>
        /// Unlicensed entries, counted together with _p25Networks against the shared 512 limit.
        /// </summary>
        private ObservableCollection<P25NetworkViewModel> _unlicensedNetworks;

        /// <summary>
        /// Read and written by Name only while CurrentP25NetworksModel is null; once a model is
        /// attached, Name goes through the model's Name.
        /// </summary>
        private string _name;

        private bool _scope;

        /// <summary>
        /// Cached error state; CheckInComplete and RaiseErrorsChangedChild flip it and publish this
        /// instance only when it no longer matches the error count.
        /// </summary>
        private bool _inComplete;

        private P25NetworkViewModel _selectedWAN;

        private P25NetworksViewModel _selectedP25NetworksItem;

        /// <summary>
        /// Backing list model. Name, P25NetworksCount, ItemsCount and the add methods read through
        /// it, so those members need it to be set.
        /// </summary>
        private P25NetworksModel _currentP25NetworkModel;

        /// <summary>
        /// True only after the parameterless constructor, which is used when a saved personality is
        /// opened; the first non-empty assignment to P25Networks prunes orphaned models and clears
        /// it.
        /// </summary>
        private bool _openOldPers;

        private bool _isCreateEnable;

        private IDockAwareWindowManagers _windowManager;

        /// <summary>
        /// Last name that the Name setter normalised and recorded before its uniqueness check;
        /// RevertNameIfError and NameChangeValidation restore names from it.
        /// </summary>
        private string _noErrName;

        /// <summary>
        /// Only the model constructor creates this collection, and every read of SelectedWanLists
        /// clears and refills it.
        /// </summary>
        private ObservableCollection<object> _selectedWanLists;

        /// <summary>
        /// Backing store of P25WANList; GetChannelsList refills it from the model.
        /// </summary>
        private ObservableCollection<object> _wanLists;

        /// <summary>
        /// Set together with _itemsCountExceededMsg when an add finds the list already past its
        /// limit; exposed through IsItemsCountExceeded and ItemsCountExceededMsg.
        /// </summary>
        private bool _itemsCountExceeded;

        private string _itemsCountExceededMsg;
        #endregion

        #region Constructor
        /// <summary>
        /// Copies a whole list: it gives the copy a new NameHolder and unique ID, rebuilds each
        /// licensed entry of copySite against the new holder, carries the selection over by
        /// position and copies the parent's errors under the new guid.
        /// </summary>
        public P25NetworksViewModel(P25NetworksViewModel copySite, string name)
            : base(copySite)
        {
            // Any failure disposes the base part and rethrows, so the caller never receives a
            // half-built copy.
            try
            {
                // Marks the object as being duplicated while it is built; it is reset to false
                // once the entries, the selection and the subscriptions are in place.
                IsSetDuplicate = true;

                var nameHolder = new NameHolder();
                _nameHolder = nameHolder;

                nameHolder.@object = this;
                // A new copy has no previous name yet, so renames made before the list is saved
                // compare against an empty string.
                _nameHolder._prviousName = "";
                _nameHolder._currentName = name;

                //Setting the unique ID for this viewmodel
                string uniqueID = CommonFunctionalities.GenerateUniqueID();
                // The same fresh ID goes to the view model and to its NameHolder, so error entries
                // and rename messages for the copy can be matched to it rather than to copySite.
                _guid = uniqueID;
                _nameHolder._guid = uniqueID;



                _p25NetworksCount = copySite._p25NetworksCount;

                // Points the error panel record at this instance (element, name, guid) before any
                // errors are copied or renamed.
                SetDefaultErrorFields();
                // PersonalityDistributor._currentPersViewModel must be non-null when this
                // constructor runs.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                this.Name = name;
                _p25Networks = new ObservableCollection<P25NetworkViewModel>();
                #region load from existing model

                // Each licensed entry is rebuilt through P25NetworkViewModel's copying constructor
                // and bound to this list's NameHolder, so the copies follow this list's renames
                // rather than the source's.
                foreach (P25NetworkViewModel vm in copySite._p25Networks)
                {
                    var val = new P25NetworkViewModel(vm, _nameHolder, vm.Name);
                    _p25Networks.Add(val);
                }
                #endregion

                // Errors recorded under the source guid are copied to this instance, and then the
                // error panel shows the new name.
                CopyErrorFromParent(copySite._guid, this);
                UpdateNameInErrorPanel(this.Name);

                try
                {
                    // The selection is carried over by position, because the copies were added in
                    // the source's order. For example, with source entries A, B, C and B selected,
                    // IndexOf returns 1 and the copy at index 1 is selected. Any failure here is
                    // only logged.
                    if (copySite._selectedWAN != null)
                    {
                        if (copySite._p25Networks != null && copySite._p25Networks.Count > 0 &&
                            copySite._p25Networks.Contains(copySite._selectedWAN))
                        {
                            _selectedWAN = _p25Networks[copySite._p25Networks.IndexOf(copySite._selectedWAN)];
                        }
                    }
                }
                catch (Exception ex)
                {
                    RPMShellViewModel.Log(GetType().FullName, ex);
                }
                _selectedNetworks = new ObservableCollection<P25NetworkViewModel>();
                SubscribeEvents();
                // The setter only records the value and raises IsP25NetworksCountReached; the
                // count that is displayed is read from the model.
                P25NetworksCount = copySite._p25Networks.Count;



                IsEdited = true;
                IsSetDuplicate = false;
                // Skipped while a personality comparison is being built.
                if (!PersonalityDistributor.IsFromPersComp)
                {
                    AACUtility.Instance.LicensesChanged += licenseManager_LicensesChanged;
                    P25Networks.CollectionChanged += Publish_P25NeworkCollectionChanged;
                }
            }
            catch (Exception)
            {
                // This calls the base implementation directly, so this class's Dispose override
                // and ReleaseNetworks do not run on a partly built object; the exception is then
                // rethrown unchanged.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Builds an empty list. With IsGlobalPage it becomes a scoped global set with creation and
        /// modification stamps and fresh collections; otherwise it binds to the current personality
        /// model.
        /// </summary>
        public P25NetworksViewModel([MarshalAs(UnmanagedType.U1)] bool IsGlobalPage)
        {
            try
            {
                //Setting the unique name for the namHolder object
                var nameHolder = new NameHolder();
                _nameHolder = nameHolder;

                nameHolder.@object = this;
                // _guid and _name are not assigned anywhere in this constructor, so the holder
                // gets whatever values the field initialisers or the base constructor left.
                _nameHolder._guid = _guid;
                _nameHolder._currentName = this._name;

                if (IsGlobalPage)
                {
                    this.IsGlobalPage = true;
                    this.Scope = true;
                    IsEdited = true;
                    // Stamps are stored as the short date, two spaces, then the short time, all in
                    // the current culture.
                    CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                    ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                    InitializeObject();
                }
                else
                {
                    // A non-global list takes the personality model currently open in
                    // PersonalityDistributor.
                    CurrentPersonalityModel = PersonalityDistributor._currentPersModel;


                    //Setting the unique name for the namHolder object
                    var namHolder = new NameHolder();
                    // Replaces the holder created above with a new one that carries the same
                    // values.
                    _nameHolder = namHolder;
                    namHolder.@object = this;
                    _nameHolder._guid = _guid;
                    _nameHolder._currentName = this._name;
                }
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Wraps an existing list model, passed in as option. SelectedWanLists uses this
        /// constructor and then adds one entry view model per model item.
        /// </summary>
        public P25NetworksViewModel(PersonalityModel personality, ListChildModel option,
            IDockAwareWindowManagers windowManager)
            : base(personality, option, windowManager)
        {
            try
            {
                //Setting the unique name for the namHolder object
                var nameHolder = new NameHolder();
                _nameHolder = nameHolder;
                nameHolder.@object = this;
                _nameHolder._guid = _guid;
                _nameHolder._currentName = this._name;

                _p25Networks = new ObservableCollection<P25NetworkViewModel>();
                // Created only here; the SelectedWanLists getter clears and refills this
                // collection on every read.
                _selectedWanLists = new ObservableCollection<object>();
                _windowManager = windowManager;

                // The `as` cast yields null when option is not a P25NetworksModel, and members
                // that read the model then fail.
                CurrentP25NetworksModel = option as P25NetworksModel;
                CurrentElement = CurrentP25NetworksModel;

                _selectedNetworks = new ObservableCollection<P25NetworkViewModel>();
                IsCreateEnable = true;
                // InitializeObject replaces the collections created just above with new empty ones
                // and overrides the windowManager argument with
                // PersonalityDistributor._windowManager.
                InitializeObject();
                _itemsCountExceeded = false;
                _itemsCountExceededMsg = String.Empty;
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Runs when a saved personality is opened. It registers itself as the synopsis WAN holder
        /// and the personality's temporary name holder, finds or creates the P25WAN list model, and
        /// names the list if it has no name.
        /// </summary>
        public P25NetworksViewModel()
        {
            try
            {
                //Setting the unique name for the namHolder object
                var nameHolder = new NameHolder();
                _nameHolder = nameHolder;
                nameHolder.@object = this;
                _nameHolder._guid = _guid;
                _nameHolder._currentName = this._name;

                // Lets the first non-empty assignment to P25Networks remove model items that no
                // loaded view model refers to.
                _openOldPers = true;
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null)
                {
                    PersonalityDistributor.CurrentPersonalitySynopsisVM.WANObjectHolder = this;
                }

                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    PersonalityDistributor._currentPersViewModel.P25WanTempNameHolder = _nameHolder;
                }

                // Gets the personality's P25WAN grid model, which holds the list models in
                // ListCollection.
                var network = CurrentPersonalityModel.CreateList<P25WanListGridModel>(ModelListType.P25WAN);
                if (network != null)
                {
                    // With no list model yet, one is added and adopted; with exactly one, that one
                    // is adopted. With two or more, neither branch runs and no model is attached.
                    if (network.ListCollection != null && network.ListCollection.Count == 0)
                    {
                        P25NetworksModel networksModel =
                            CurrentPersonalityModel.AddList<P25NetworksModel>(network) as P25NetworksModel;
                        _currentP25NetworkModel = networksModel;
                        CurrentElement = networksModel;
                        // Name reads the model's name here, so P25LS001 is assigned only when that
                        // name is null. The list-level default is P25LS001, whereas entries get
                        // P25NW-prefixed names.
                        if (Name == null)
                        {
                            Name = "P25LS" + "001";
                        }
                    }
                    else if (network.ListCollection != null && network.ListCollection.Count == 1)
                    {
                        var networkModel = network.ListCollection[0] as P25NetworksModel;
                        _currentP25NetworkModel = networkModel;
                        CurrentElement = networkModel;
                        if (Name == null)
                        {
                            Name = "P25LS" + "001";
                        }
                    }
                }

                InitializeObject();
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Empties both collections from the front, disposing each entry before removing it. The
        /// count handler stays attached during the loop and runs on every removal until
        /// UnSubscribeEvents detaches it.
        /// </summary>
        private void ReleaseNetworks()
        {
            if (_p25Networks.Count > 0)
            {
                do
                {
                    _p25Networks[0]?.Dispose();
                    _p25Networks.RemoveAt(0);
                } while (_p25Networks.Count > 0);
            }

            if (_unlicensedNetworks.Count > 0)
            {
                do
                {
                    _unlicensedNetworks[0]?.Dispose();
                    _unlicensedNetworks.RemoveAt(0);
                } while (_unlicensedNetworks.Count > 0);
            }

            UnSubscribeEvents();
            // Both collections are empty at this point, so the recorded count becomes 0.
            P25NetworksCount = (_unlicensedNetworks.Count + _p25Networks.Count);
            RaisePropertyChanged(() => P25NetworksCount);
        }

        /// <summary>
        /// Only a message about one of this list's licensed entries refreshes the recorded count;
        /// any other P25NetworkViewModel message is ignored.
        /// </summary>
        public virtual void Handle(P25NetworkViewModel message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainScreen, "P25NetworksViewModel",
                @"Handle(P25NetworkViewModel^ wan)");
            if (P25Networks != null && P25Networks.Contains(message))
            {
                P25NetworksCount = P25Networks.Count + UnlicensedNetworks.Count;
            }
            Logger.TraceExitMethod(Logger.ScreenType.MainScreen, "P25NetworksViewModel",
                @"Handle(P25NetworkViewModel^ wan)");
        }

        public virtual void Handle(NameHolder message)
        {
            // Adopts the broadcast holder only when it equals this instance's holder, and then
            // shows its current name in the error panel.
            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
                _errorPanelFields.Name = message._currentName;
            }
        }

        protected virtual void raise_IsNameUnique(Object sender, ValidStringEventArgs e)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a call through null.
            EventHandler<ValidStringEventArgs> handler = IsNameUnique;
            if (handler != null) handler(sender, e);
        }

        /// <summary>
        /// Attached to CollectionChanged of both collections, so every add or remove in either
        /// collection records the new combined total.
        /// </summary>
        public void Publish_P25NeworkCollectionChanged(object Sender, NotifyCollectionChangedEventArgs e)
        {
            P25NetworksCount = (_unlicensedNetworks.Count + _p25Networks.Count);
        }

        public void OnDuplicate()
        {
            // Duplicates the current selection without the import checks.
            OnDuplicate(false);
        }

        /// <summary>
        /// Needs IsGlobalSetModified and a non-empty selection. An import batch already flagged as
        /// over the limit is refused. Otherwise the total must be below 512 and the total plus the
        /// selection at most 512: 500 existing and 12 selected give 512 and go ahead, while 13
        /// selected give 513 and are refused.
        /// </summary>
        public void OnDuplicate([MarshalAs(UnmanagedType.U1)] bool bImportOperation)
        {
            if (IsGlobalSetModified())
            {
                if (_selectedNetworks != null && _selectedNetworks.Count > 0)
                {
                    if (bImportOperation && IsImportWANCountabove512)
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate(("TryToExceedEntriesLimit512")),
                            "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    else if ((_p25Networks.Count + _unlicensedNetworks.Count) < P25WANsCountLimit &&
                             ((_p25Networks.Count + _unlicensedNetworks.Count + _selectedNetworks.Count) <=
                              P25WANsCountLimit))
                    {
                        // A default CancellationToken is never cancelled, so only
                        // OnlyOnRanToCompletion governs the continuation: AsyncDuplicateEnd runs
                        // on the UI scheduler when AsyncDuplicateWanItems returns without
                        // throwing, and that method catches its own exceptions.
                        CancellationToken canceltoken = new CancellationToken();
                        // FromCurrentSynchronizationContext throws when there is no
                        // synchronization context, so this method has to be called on the UI
                        // thread.
                        TaskScheduler uischeduler = TaskScheduler.FromCurrentSynchronizationContext();
                        // The selection is snapshotted here, before CompleteImport clears it.
                        List<P25NetworkViewModel> viewModels = _selectedNetworks.ToList();
                        Task.Factory.StartNew<string>(() => AsyncDuplicateWanItems(viewModels)).ContinueWith(AsyncDuplicateEnd,
                            canceltoken, TaskContinuationOptions.OnlyOnRanToCompletion, uischeduler);
                        // The progress bar is shown after the task is queued, and
                        // AsyncDuplicateEnd stops it.
                        if (bImportOperation)
                        {
                            ProgressBar.ShowProgressBarInUIThread(("Importing P25 WAN(s)"));
                        }
                        else
                        {
                            ProgressBar.ShowProgressBarInUIThread(("Duplicating Selected P25 WAN(s)"));
                        }
                    }
                    else
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate(("TryToExceedEntriesLimit512")),
                            "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.MainScreen, "P25 Networks",
                            "OnDuplicate()",
                            Translator.Translate.Translate(("TryToExceedEntriesLimit512")));
                    }
                }
            }
        }
        /// <summary>
        /// Adds two cells to a set summary row, the list name and the translated list header; it
        /// returns false only when given a null list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddSetData(List<String> pSetData)
        {
            bool bReturn = false;
            if (pSetData != null)
            {
                pSetData.Add(this.Name);
                pSetData.Add(Translator.Translate.Translate(("P25WanListHeader")));
                bReturn = true;
            }
            return bReturn;
        }
        /// <summary>
        /// Adds the list name and an empty second cell, so this row lines up with the two-cell rows
        /// of the set summary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddChannelSetData(List<String> pChannelSetData)
        {
            bool bReturn = false;
            if (pChannelSetData != null)
            {
                pChannelSetData.Add(this.Name);
                pChannelSetData.Add(string.Empty);
                bReturn = true;
            }
            return bReturn;
        }
        /// <summary>
        /// The three headers match the order that AddChannelData writes: name, WACN and system ID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddChannelGridHeader(List<String> pChannelHeader)
        {
            bool bReturn = false;
            if (pChannelHeader != null)
            {
                pChannelHeader.Add(Translator.Translate.Translate(("P25WANName")));
                pChannelHeader.Add(Translator.Translate.Translate(("WACNHxBas10")));
                pChannelHeader.Add(Translator.Translate.Translate(("SysIdHxBas10")));
                bReturn = true;
            }
            return bReturn;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddChannelData(ViewModelBase pChannel, List<String> pChannelData)
        {
            bool bReturn = false;
            // The direct cast throws InvalidCastException for a channel that is not a
            // P25NetworkViewModel; a null channel casts to null and the method returns false.
            P25NetworkViewModel vm = (P25NetworkViewModel)pChannel;

            if (vm != null && pChannelData != null)
            {
                pChannelData.Add(vm.Name);
                pChannelData.Add(vm.WacnHexBase);
                pChannelData.Add(vm.SystemIDHexBase);
                bReturn = true;
            }
            return bReturn;
        }

        /// <summary>
        /// Rebuilds P25WANList from the model's licensed items and wraps each in a new view model,
        /// so views from an earlier call are no longer in the list. It needs InitializeObject to
        /// have created P25WANList.
        /// </summary>
        public override ObservableCollection<object> GetChannelsList()
        {
            P25WANList.Clear();
            foreach (P25NetworkModel model in CurrentP25NetworksModel.ListItem)
            {
                P25WANList.Add(new P25NetworkViewModel(model));
            }
            return P25WANList;
        }

        /// <summary>
        /// Adds one licensed entry for the importer. P25NetworksCount reads the model, so the check
        /// sees the count after OnAdd. For example, with 511 entries before the call, OnAdd adds
        /// the 512th, the count equals the limit, the setter is bumped and the new entry is
        /// returned. Above the limit, null means no usable entry.
        /// </summary>
        public virtual object AddData()
        {
            OnAdd();
            if (P25NetworksCount < P25WANsCountLimit)
            {
                return P25Networks[P25Networks.Count - 1];
            }
            else if (P25NetworksCount == P25WANsCountLimit)
            {
                P25NetworksCount = P25NetworksCount + 1;
                return P25Networks[P25Networks.Count - 1];
            }
            else
            {
                P25NetworksCount = P25NetworksCount + 1;
                return null;
            }
        }

        public virtual void CompleteImport(object data)
        {
            // data must be a PersonalityViewModel, because the direct casts throw otherwise. The
            // imported list's over-limit flag is copied first so that OnDuplicate(true) can refuse
            // the batch.
            IsImportWANCountabove512 = ((PersonalityViewModel)data).p25Networks.IsImportWANCountabove512;

            _selectedNetworks.Clear();
            // The imported licensed entries become the selection that OnDuplicate copies from.
            foreach (P25NetworkViewModel wan in ((PersonalityViewModel)data).p25Networks.P25Networks)
            {
                _selectedNetworks.Add(wan);
            }
            // The source list is disposed right after duplication starts. AsyncDuplicateWanItems
            // runs asynchronously on a copy of _selectedNetworks taken before it starts. It still
            // reads values from those view models after this point.
            OnDuplicate(true);
            ((PersonalityViewModel)data).p25Networks?.Dispose();
            // After the run is queued, nothing stays selected.
            _selectedNetworks.Clear();
        }

        public void ListNameChanged()
        {
            // Updates the breadcrumb only while this screen is active.
            if (IsActive)
            {
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.P25WANScreen);
            }
        }

        /// <summary>
        /// Marks the list as a global set for all radio types and stamps the creation and
        /// modification times; false leaves everything unchanged.
        /// </summary>
        public void SetGlobal([MarshalAs(UnmanagedType.U1)] bool isGlobal)
        {
            if (isGlobal)
            {
                IsGlobalPage = true;
                this.Scope = true;
                CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                RadioTypeForGS = "All";
            }
        }

        public void ExportP25Wan()
        {
        }

        public void ImportP25Wan(P25NetworkViewModel viewModel)
        {
            // Entries that cannot be edited are dropped without a message.
            if (viewModel.IsEditable)
            {
                // The entry gets this list's duplicate-name check before its Name is assigned to
                // itself, so its setter runs again with the check attached.
                viewModel.IsNameUnique += viewModel_IsNameUnique;
                viewModel.Name = viewModel.Name;
                P25Networks.Add(viewModel);
                P25NetworksCount = (_unlicensedNetworks.Count + _p25Networks.Count);
                RaisePropertyChanged(() => P25NetworksCount);
                RaisePropertyChanged(() => IsEnableToolBarButtons);
                // Goes to the WAN screen when the model count is positive, otherwise back to the
                // personality screen.
                if (P25NetworksCount > 0)
                {
                    _eventAggregator.Publish(ViewModelEnum.P25WideAreaNetwork);
                }
                else
                {
                    _eventAggregator.Publish(ViewModelEnum.Personality);
                }
            }
        }

        /// <summary>
        /// An empty list gets P25NW001. Otherwise both collections are merged and passed to
        /// CommonFunctionalities.GetUniqueName with the P25NW prefix and 3, so unlicensed names are
        /// taken into account too.
        /// </summary>
        public string GenerateUniqueName()
        {
            var commonFunctionalities = new CommonFunctionalities();
            string name = "P25NW";
            if (P25Networks.Count <= 0 && UnlicensedNetworks.Count <= 0)
            {
                name += "001";
            }
            else
            {
                var collection = new ObservableCollection<object>();
                foreach (P25NetworkViewModel network in P25Networks)
                {
                    collection.Add(network);
                }
                if (UnlicensedNetworks.Count > 0)
                {
                    foreach (P25NetworkViewModel network in UnlicensedNetworks)
                    {
                        collection.Add(network);
                    }
                }
                name = CommonFunctionalities.GetUniqueName(collection, name, 3);
            }
            return name;
        }

        /// <summary>
        /// Removes the selected licensed entries. With isFromP25WanList it first confirms with the
        /// user and shows a progress bar; without it, it removes straight away. It returns false
        /// only when a referenced entry stops the removal.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool OnRemove([MarshalAs(UnmanagedType.U1)] bool isFromP25WanList)
        {
            if (_selectedNetworks != null && _selectedNetworks.Count > 0)
            {
                bool confirmed = true;
                if (isFromP25WanList)
                {
                    // On a personality page, a list still scoped to a global set must be made
                    // local: Yes to that question clears Scope and continues, No cancels. An
                    // unscoped list gets a plain reference warning instead.
                    if (!IsGlobalPage)
                    {
                        if (Scope && RPMMessageBox.Show(Translator.Translate.Translate(("RefDelMakeLocalMsg")),
                                Translator.Translate.Translate(("DeleteHeader")),
                                MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Scope = false;
                        }
                        else if (Scope || RPMMessageBox.Show(Translator.Translate.Translate(("WANRefDelMsg")),
                                     Translator.Translate.Translate(("DeleteHeader")),
                                     MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                        {
                            confirmed = false;
                        }
                    }
                    else
                    {
                        if (!IsGlobalPage && !IsGlobalSetModified())
                        {
                            return false;
                        }
                        // On the global page a single confirmation is asked.
                        if (RPMMessageBox.Show(Translator.Translate.Translate(("AreYouSureRefDelMsg")),
                                Translator.Translate.Translate(("DeleteHeader")),
                                MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                        {
                            confirmed = false;
                        }
                    }
                    if (confirmed)
                    {
                        ProgressBar.ShowProgressBar(Translator.Translate.Translate(("DeleteP25WAN")));
                    }
                }
                if (confirmed)
                {
                    // The count handler is detached for the batch so that each Remove does not
                    // recount; it is reattached afterwards and the count is refreshed once at the
                    // end.
                    P25Networks.CollectionChanged -= Publish_P25NeworkCollectionChanged;
                    var observables = new ObservableCollection<P25NetworkViewModel>();
                    int count = 0;
                    if (0 < _selectedNetworks.Count)
                    {
                        // Every selected entry is disposed before any removal from the
                        // collections. An entry that cannot be edited is removed only when no
                        // system, set or option refers to it by name; the first one that is
                        // referred to stops the method with a message and returns false.
                        do
                        {
                            var vm = _selectedNetworks[count];
                            {
                                if (vm != null)
                                {
                                    if (vm.IsEditable)
                                    {
                                        observables.Add(vm);
                                        vm.Dispose();
                                    }
                                    else
                                    {
                                        if (IsP25NetworkReferencedInOther(vm))
                                        {
                                            if (isFromP25WanList)
                                            {
                                                ProgressBar.StopProgressbar();
                                            }
                                            RPMMessageBox.Show(Translator.Translate.Translate(("P25WANDelWithAAC")));
                                            return false;
                                        }
                                        observables.Add(vm);
                                        vm.Dispose();
                                    }
                                }
                            }
                            count = count + 1;
                        } while (count < _selectedNetworks.Count);
                    }
                    if (observables != null && observables.Count > 0)
                    {
                        foreach (P25NetworkViewModel vm in observables)
                        {
                            // UIUpdateRequired is raised around each removal of a pair: the view
                            // model from P25Networks, then its model item from the personality.
                            CommonFunctionalities.UIUpdateRequired = true;
                            P25Networks.Remove(vm);
                            CurrentPersonalityModel.RemoveListItems<P25NetworkModel>(CurrentP25NetworksModel,
                                vm.CurrentP25NetworkModel);
                            CommonFunctionalities.UIUpdateRequired = false;
                        }
                        IsEdited = true;
                    }
                    P25Networks.CollectionChanged += Publish_P25NeworkCollectionChanged;
                    if (isFromP25WanList)
                    {
                        ProgressBar.StopProgressbar();
                    }
                }
            }
            // This runs even when nothing was selected or the user declined, so the count and
            // toolbar state are always refreshed in those cases.
            P25NetworksCount = (_unlicensedNetworks.Count + _p25Networks.Count);
            RaisePropertyChanged(() => P25NetworksCount);
            NotifyOfPropertyChange(("IsP25NetworksCountReached"));
            RaisePropertyChanged(() => IsEnableToolBarButtons);
            return true;
        }

        public void OnRemove()
        {
            // Removes the selection with the confirmation prompts.
            OnRemove(true);
        }

        /// <summary>
        /// Needs the global page or IsGlobalSetModified. The room check uses the model counts with
        /// &lt;=, and the new entry gets a generated P25NW name, is marked editable, is added and
        /// then selected.
        /// </summary>
        public void OnAdd()
        {
            if (IsGlobalPage || IsGlobalSetModified())
            {
                if (CurrentP25NetworksModel.UnlicensedNetworks.Count + CurrentP25NetworksModel.ListItem.Count <= P25WANsCountLimit)
                {
                    P25NetworkModel m_Model;
                    // During import the item is created through the overload with false and an
                    // empty string, and error-panel updates are switched off until the entry is in
                    // the list.
                    if (ImportViewModel.ImportInitiated)
                    {
                        CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                        m_Model =
                            CurrentPersonalityModel.AddListItem<P25NetworkModel>(
                                CurrentP25NetworksModel, false, "");
                    }
                    else
                    {
                        m_Model = CurrentPersonalityModel.AddListItem<P25NetworkModel>(CurrentP25NetworksModel);
                    }
                    m_Model.ParentModel = CurrentP25NetworksModel;
                    P25NetworkViewModel m_ViewModel = new P25NetworkViewModel(m_Model);
                    m_ViewModel.SetGlobal(IsGlobalPage);
                    m_ViewModel.ParentObject = this;
                    m_ViewModel.Name = GenerateUniqueName();
                    if (m_ViewModel.Name == null)
                    {
                        return;
                    }
                    // A new entry made by hand starts with WACN and system ID set to 0; during
                    // import the values the model was created with are left for the importer.
                    if (!ImportViewModel.ImportInitiated)
                    {
                        m_ViewModel.SystemIDHexBase = "0";
                        m_ViewModel.WacnHexBase = "0";
                    }
                    m_ViewModel.IsEditable = true;
                    m_ViewModel.IsNameUnique += viewModel_IsNameUnique;
                    AddP25Network(m_ViewModel);
                    if (ImportViewModel.ImportInitiated)
                        CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                    SelectedWAN = m_ViewModel;
                    NotifyOfPropertyChange(() => IsP25NetworksCountReached);
                }
                else
                {
                    // Once the list is past its limit, the over-limit flags and message are set
                    // only when the count reads exactly 513.
                    if (P25NetworksCount == (P25WANsCountLimit + 1))
                    {
                        this._itemsCountExceeded = true;
                        _itemsCountExceededMsg = Translator.Translate.Translate(("TryToExceedEntriesLimit512"));
                        IsImportWANCountabove512 = true;
                    }
                }

                // The count is recorded again only while it is below the limit; the setter itself
                // only raises IsP25NetworksCountReached.
                if (P25NetworksCount < P25WANsCountLimit)
                {
                    P25NetworksCount = (_unlicensedNetworks.Count + _p25Networks.Count);
                }
                RaisePropertyChanged(() => P25NetworksCount);
                RaisePropertyChanged(() => IsEnableToolBarButtons);
                NotifyOfPropertyChange(() => P25NetworksCount);
            }
        }

        /// <summary>
        /// Works like OnAdd, but the model item is created through AddUnLicensedNetwork, WACN and
        /// system ID always start at 0, import makes no difference, and the entry goes into
        /// UnlicensedNetworks.
        /// </summary>
        public void OnAddUnlicensed()
        {
            if (IsGlobalPage || IsGlobalSetModified())
            {
                if (CurrentP25NetworksModel.UnlicensedNetworks.Count + CurrentP25NetworksModel.ListItem.Count <= P25WANsCountLimit)
                {
                    P25NetworkModel m_Model =
                        CurrentPersonalityModel.AddUnLicensedNetwork<P25NetworkModel>(
                            CurrentP25NetworksModel, true, "") as P25NetworkModel;
                    m_Model.ParentModel = CurrentP25NetworksModel;
                    P25NetworkViewModel m_ViewModel = new P25NetworkViewModel(m_Model);
                    m_ViewModel.SetGlobal(IsGlobalPage);
                    m_ViewModel.ParentObject = this;
                    m_ViewModel.Name = GenerateUniqueName();
                    if (m_ViewModel.Name == null)
                    {
                        return;
                    }
                    m_ViewModel.SystemIDHexBase = "0";
                    m_ViewModel.WacnHexBase = "0";
                    m_ViewModel.IsEditable = true;
                    m_ViewModel.IsNameUnique += viewModel_IsNameUnique;
                    AddUnlicensedNetwork(m_ViewModel);
                    SelectedWAN = m_ViewModel;
                    NotifyOfPropertyChange(() => IsP25NetworksCountReached);
                }
                else
                {
                    if (P25NetworksCount == (P25WANsCountLimit + 1))
                    {
                        this._itemsCountExceeded = true;
                        _itemsCountExceededMsg = Translator.Translate.Translate(("TryToExceedEntriesLimit512"));
                        IsImportWANCountabove512 = true;
                    }
                }

                if (P25NetworksCount < P25WANsCountLimit)
                {
                    P25NetworksCount = (_unlicensedNetworks.Count + _p25Networks.Count);
                }
                RaisePropertyChanged(() => P25NetworksCount);
                RaisePropertyChanged(() => IsEnableToolBarButtons);
                NotifyOfPropertyChange(() => P25NetworksCount);
                NotifyOfPropertyChange(() => UnlicensedNetworks);
            }
        }

        /// <summary>
        /// Removes the selected unlicensed entries after the same scope and confirmation prompts as
        /// OnRemove. There is no reference check here, so every non-null selected entry is disposed
        /// and removed from the collection and from the model.
        /// </summary>
        public void OnRemoveUnlicensed()
        {
            if (_selectedNetworks != null && _selectedNetworks.Count > 0)
            {
                bool confirmed = true;
                // On a personality page, Yes to the make-local question clears Scope and
                // continues, No cancels, and an unscoped list gets the reference warning.
                if (!IsGlobalPage)
                {
                    if (Scope && RPMMessageBox.Show(Translator.Translate.Translate(("RefDelMakeLocalMsg")),
                            Translator.Translate.Translate(("DeleteHeader")),
                            MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        Scope = false;
                    }
                    else if (Scope || RPMMessageBox.Show(Translator.Translate.Translate(("WANRefDelMsg")),
                            Translator.Translate.Translate(("DeleteHeader")),
                            MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        confirmed = false;
                    }
                }
                else
                {
                    if (!IsGlobalPage && !IsGlobalSetModified())
                    {
                        return;
                    }
                    if (RPMMessageBox.Show(Translator.Translate.Translate(("AreYouSureRefDelMsg")),
                            Translator.Translate.Translate(("DeleteHeader")),
                            MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        confirmed = false;
                    }
                }
                if (confirmed)
                {
                    ProgressBar.ShowProgressBar(Translator.Translate.Translate(("DeleteP25WAN")));
                    // Detached for the batch and reattached after it, so the count is recomputed
                    // once below.
                    UnlicensedNetworks.CollectionChanged -= Publish_P25NeworkCollectionChanged;
                    var observables = new ObservableCollection<P25NetworkViewModel>();
                    int count = 0;
                    if (0 < _selectedNetworks.Count)
                    {
                        do
                        {
                            var vm = _selectedNetworks[count];
                            {
                                if (vm != null)
                                {
                                    observables.Add(vm);
                                    vm.Dispose();
                                }
                            }
                            count = count + 1;
                        } while (count < _selectedNetworks.Count);
                    }
                    if (observables != null && observables.Count > 0)
                    {
                        foreach (P25NetworkViewModel vm in observables)
                        {
                            CommonFunctionalities.UIUpdateRequired = true;
                            UnlicensedNetworks.Remove(vm);
                            CurrentPersonalityModel.RemoveUnlicensedNetwork<P25NetworkModel>(CurrentP25NetworksModel,
                                vm.CurrentP25NetworkModel);
                            CommonFunctionalities.UIUpdateRequired = false;
                        }
                        IsEdited = true;
                    }
                    UnlicensedNetworks.CollectionChanged += Publish_P25NeworkCollectionChanged;
                    ProgressBar.StopProgressbar();
                }
            }
            P25NetworksCount = (_unlicensedNetworks.Count + _p25Networks.Count);
            RaisePropertyChanged(() => P25NetworksCount);
            NotifyOfPropertyChange(() => IsP25NetworksCountReached);
            RaisePropertyChanged(() => IsEnableToolBarButtons);
        }

        /// <summary>
        /// Duplicates the selection into UnlicensedNetworks synchronously on the UI thread, unlike
        /// OnDuplicate. It needs at least one existing unlicensed entry and applies the same limit
        /// rule as OnDuplicate to the current total plus the selection.
        /// </summary>
        public void OnDuplicateUnlicensed()
        {
            if (IsGlobalSetModified())
            {
                if (_unlicensedNetworks != null && _unlicensedNetworks.Count > 0)
                {
                    if ((_unlicensedNetworks.Count + _p25Networks.Count) < P25WANsCountLimit &&
                        ((_p25Networks.Count + _selectedNetworks.Count + _unlicensedNetworks.Count) <=
                         P25WANsCountLimit))
                    {
                        foreach (P25NetworkViewModel vm in SelectedNetworks)
                        {
                            // Each selected entry's model is duplicated through
                            // DuplicateUnlicensedNetwork first, and the new view model wraps the
                            // returned model.
                            var newVm = new P25NetworkViewModel(
                                CurrentPersonalityModel.DuplicateUnlicensedNetwork<P25NetworkModel>(
                                    CurrentP25NetworksModel, vm.CurrentP25NetworkModel, false, "") as
                                    P25NetworkModel);

                            if (vm.IsGlobalPage)
                            {
                                newVm.IsGlobalPage = true;
                                newVm.Scope = true;
                                newVm.IsEdited = true;
                                newVm.CreatedDate = DateTime.Now.ToShortDateString() + "  " +
                                                    DateTime.Now.ToShortTimeString();
                                newVm.ModifiedDate = DateTime.Now.ToShortDateString() + "  " +
                                                     DateTime.Now.ToShortTimeString();
                                newVm.RadioTypeForGS = "All";
                            }
                            newVm.duplicateflag = true;
                            newVm._addedRadioBandSplitCollection = vm._addedRadioBandSplitCollection;
                            // Each name is generated before its entry is added, and the previous
                            // copy is already in _unlicensedNetworks, so copies made in one batch
                            // get distinct names.
                            newVm.Name = this.GenerateUniqueName();
                            // The copy takes the source's WACN and system ID hex values, its
                            // editability and its radio type.
                            newVm.WacnHexBase = vm.WacnHex;
                            newVm.SystemIDHexBase = vm.SystemIdHex;
                            newVm.IsEditable = vm.IsEditable;
                            newVm.IsNameUnique += viewModel_IsNameUnique;
                            newVm.activeRadioType = vm.activeRadioType;
                            newVm.ParentObject = this;
                            _unlicensedNetworks.Add(newVm);
                        }
                        NotifyOfPropertyChange(() => IsP25NetworksCountReached);
                        if (P25NetworksCount < P25WANsCountLimit)
                        {
                            P25NetworksCount = (_p25Networks.Count + _unlicensedNetworks.Count);
                        }
                        RaisePropertyChanged(() => P25NetworksCount);
                        RaisePropertyChanged(() => IsEnableToolBarButtons);
                        NotifyOfPropertyChange(() => P25NetworksCount);
                        NotifyOfPropertyChange(() => UnlicensedNetworks);
                    }
                    else
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate(("TryToExceedEntriesLimit512")),
                            "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.MainScreen, "P25 Networks",
                            "OnDuplicate()",
                            Translator.Translate.Translate(("TryToExceedEntriesLimit512")));
                    }
                }
            }
        }

        /// <summary>
        /// Compares the proposed name with every other licensed entry, ignoring case by
        /// upper-casing both sides. Only senders in _p25Networks are checked; any other sender gets
        /// Valid = true. For example, p25nw002 clashes with an existing P25NW002.
        /// </summary>
        public void viewModel_IsNameUnique(Object sender, ValidStringEventArgs e)
        {
            e.Valid = true;
            if (_p25Networks.Contains((P25NetworkViewModel)sender))
            {
                int index = 0;
                if (0 < _p25Networks.Count)
                {
                    do
                    {
                        P25NetworkViewModel p25NetworkViewModel = _p25Networks[index];
                        if (p25NetworkViewModel != sender && String.Compare(e.Name.ToUpper(), p25NetworkViewModel.Name.ToUpper(), StringComparison.InvariantCulture) == 0)
                        {
                            // While a personality is opening, a clash renames the existing entry
                            // with GenerateUniqueName and the scan goes on; otherwise the first
                            // clash rejects the name and ends the scan.
                            if (PersonalityDistributor._currentPersViewModel.OpenInProgress)
                            {
                                p25NetworkViewModel.Name = GenerateUniqueName();
                            }
                            else
                            {
                                e.Valid = false;
                                break;
                            }
                        }
                        ++index;
                    } while (index < _p25Networks.Count);
                }
            }
        }

        /// <summary>
        /// Recomputes whether entries may be created and which licensed entries may be edited. On
        /// the global page everything is allowed. On a personality page creation needs a wildcard
        /// license or at least one licensed WACN.
        /// </summary>
        public void RefereshP25WANForAAC()
        {
            if (IsGlobalPage)
            {
                IsCreateEnable = true;
            }
            else
            {
                if (AACUtility.Instance.IsWildCardLicenseExist)
                {
                    IsCreateEnable = true;
                }
                else
                {
                    IsCreateEnable = (AACUtility.Instance.AACWacnList.Count > 0) ? true : false;
                }
            }
            // Only the licensed model items are re-evaluated; the unlicensed collection keeps its
            // editability.
            if (CurrentP25NetworksModel != null && CurrentP25NetworksModel.ListItem != null)
            {
                if (0 < CurrentP25NetworksModel.ListItem.Count)
                {
                    int count = 0;
                    do
                    {
                        var model = CurrentP25NetworksModel.ListItem[count] as P25NetworkModel;
                        if (IsGlobalPage)
                        {
                            model.IsEditable = true;
                        }
                        else
                        {
                            // An item becomes editable with a wildcard license, or when its WACN
                            // or system ID is empty or it has an error. Otherwise its hex WACN and
                            // system ID are converted and checked for the Create privilege.
                            if (AACUtility.Instance.IsWildCardLicenseExist)
                            {
                                model.IsEditable = true;
                            }
                            else if (!String.IsNullOrEmpty(model.WacnHexBase) && !String.IsNullOrEmpty(model.SystemIDHexBase) &&
                                     !model.HasError)
                            {
                                string tempWacn = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(model.WacnHexBase);
                                string tempSystemID = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(model.SystemIDHexBase);

                                model.IsEditable = AACUtility.Instance.CheckP25NetworkPrivilege(tempWacn, tempSystemID, P25NetworkPrivilege.Create);
                            }
                            else
                            {
                                model.IsEditable = true;
                            }
                        }
                        ++count;
                    } while (count < CurrentP25NetworksModel.ListItem.Count);
                }
            }
        }

        /// <summary>
        /// Reverts an edited global list through the base list's CancelGlobalList. Any exception is
        /// only shown to the user.
        /// </summary>
        public void CancelGlobalWAN()
        {
            try
            {
                if (IsEdited)
                {
                    ProgressBar.ShowProgressBar(Translator.Translate.Translate(("GlobalUserAliasListDeleteMsg")));
                    var list = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
                    ((BaseList)Baselist).SelectedP25WANList = SelectedP25NetworksItem;
                    ((BaseList)Baselist).CancelGlobalList( list, ListType.P25WAN);
                    // The file name is built from the list name, for example <global
                    // dir>\P25LS001.wanx.
                    string filename = CommonFunctionalities.DefaultGlobalSetDir + "\\" + Name + ".wanx";
                    ProgressBar.StopProgressbar();
                    // No file under the current name after the cancel means the list is gone, so
                    // the user is told and the WAN screen is republished; an existing file means
                    // it was reverted.
                    if (!File.Exists(filename))
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate(("WanListDeletMsg")), "Global Cancel", MessageBoxButton.OK);
                        _eventAggregator.Publish(ViewModelEnum.P25WideAreaNetwork);
                    }
                    else
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate(("WANListFileRevertedSuccess")) + "\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                RPMMessageBox.Show(ex.Message, "Radio Personality Manager 2", MessageBoxButton.OK);
            }
        }

        public void SetNameChanged()
        {
            // An empty Name falls back to the holder's previous name, otherwise the holder's
            // current name is taken. Only _name changes, and Name returns it only while no model
            // is attached.
            if (string.IsNullOrEmpty(Name))
                _name = _nameHolder._prviousName;
            else
                _name = _nameHolder._currentName;

            if (IsActive)
            {
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.P25WANScreen);
            }
        }

        public void OpenNameChangePopUp()
        {
            // Opens a modal rename dialog with both the old and new names prefilled with the
            // current name.
            var viewModel =
                new NameChangePopUpViewModel(Translator.Translate.Translate(("WANListNameChange")))
                {
                    ScreenType = ViewModelEnum.P25WideAreaNetwork,
                    SelectedP25WANList = this,
                    OldName = this.Name,
                    NewName = this.Name
                };

            _windowManager.ShowDialog(viewModel);
        }

        /// <summary>
        /// Uses this list's guid for both the parent and the child guid with no child object, so
        /// error entries point at the list itself.
        /// </summary>
        public void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = Translator.Translate.Translate(("P25Networks"));
            _errorPanelFields.Name = _name;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = Guid;
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.Field = string.Empty;
            _errorPanelFields.Detail = string.Empty;
            _errorPanelFields.ControlName = string.Empty;
            _errorPanelFields.RadioType = String.Empty;
        }

        /// <summary>
        /// P25Networks and UnlicensedNetworks must already exist, which InitializeObject ensures;
        /// replacing either collection afterwards leaves the handler on the old one.
        /// </summary>
        public void SubscribeEvents()
        {
            AACUtility.Instance.LicensesChanged += licenseManager_LicensesChanged;
            P25Networks.CollectionChanged += Publish_P25NeworkCollectionChanged;
            UnlicensedNetworks.CollectionChanged += Publish_P25NeworkCollectionChanged;
            IsErrorCountChanged += ErrCountChanged;
        }

        /// <summary>
        /// Each -= removes one attachment of the handler, so every SubscribeEvents call needs its
        /// own UnSubscribeEvents.
        /// </summary>
        public void UnSubscribeEvents()
        {
            AACUtility.Instance.LicensesChanged -= licenseManager_LicensesChanged;
            P25Networks.CollectionChanged -= Publish_P25NeworkCollectionChanged;
            UnlicensedNetworks.CollectionChanged -= Publish_P25NeworkCollectionChanged;
            IsErrorCountChanged -= ErrCountChanged;
        }

        public void ErrCountChanged(Object sender, EventArgs e)
        {
            CheckInComplete();
        }

        /// <summary>
        /// Publishes only on a change of state. For example, going from 0 to 2 errors flips
        /// _inComplete to true and publishes once, while going from 2 to 3 errors publishes
        /// nothing; InComplete is raised in both cases.
        /// </summary>
        public void CheckInComplete()
        {
            bool hasErrors = null != _errors && _errors.Count > 0;
            if (_inComplete != hasErrors)
            {
                _inComplete = !_inComplete;
                _eventAggregator.Publish(this);
            }
            RaisePropertyChanged(() => InComplete);
        }

        /// <summary>
        /// Uses the same change-of-state logic as CheckInComplete when a child reports that its
        /// errors changed.
        /// </summary>
        public void RaiseErrorsChangedChild(String propname)
        {
            bool hasErrors = null != _errors && _errors.Count > 0;
            if (_inComplete != hasErrors)
            {
                _inComplete = !_inComplete;
                _eventAggregator.Publish(this);
            }
            RaisePropertyChanged(() => InComplete);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RaiseIsNameUnique(string name)
        {
            // With no subscriber the result is whatever Valid value the arguments were constructed
            // with.
            var validStringEventArgs = new ValidStringEventArgs(name);
            raise_IsNameUnique(this, validStringEventArgs);
            return validStringEventArgs.Valid;
        }

        // ReSharper disable once InconsistentNaming
        public void SaveGlobalWANList()
        {
            // Wraps SaveGlobalWAN in a progress bar, a success message and a republish of the WAN
            // screen; any exception is shown in a message box.
            try
            {
                ProgressBar.ShowProgressBar(("Saving Selected Global WAN(s)"));
                SaveGlobalWAN();
                ProgressBar.StopProgressbar();
                RPMMessageBox.Show(("  File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir), "Radio Personality Manager 2", MessageBoxButton.OK);
                _eventAggregator.Publish(ViewModelEnum.P25WideAreaNetwork);
            }
            catch (Exception ex)
            {
                RPMMessageBox.Show(ex.Message, "Radio Personality Manager 2", MessageBoxButton.OK);
            }
        }

        public void SaveGlobalWAN()
        {
            // Other global screens are asked to update before this list is written.
            RPMShellViewModel.RaiseUpdateGlobal();
            // Nothing is written when either the global directory or Name is empty.
            if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !String.IsNullOrEmpty(Name))
            {
                string GlobalSerializeFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + Name +
                                                 ".wanx";
                ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                // IsEdited is cleared before the serializer runs, not after it.
                IsEdited = false;
                var serializer = new YAMLPersSerializer();
                // Only a successful write copies the file's last write time into both this view
                // model and its model.
                if (serializer.GlobalSetYAMLSerialization(this, GlobalSerializeFilePath, false))
                {
                    DateTime fileWriteTime = File.GetLastWriteTime(GlobalSerializeFilePath);
                    GsFileDateTime = fileWriteTime;
                    var modelLastWriteTime = File.GetLastWriteTime(GlobalSerializeFilePath);
                    CurrentP25NetworksModel.GsFileDateTime = modelLastWriteTime;
                }
            }
        }

        /// <summary>
        /// Handles a selection change in the global-list picker. Picking a global list offers to
        /// link it into this personality; picking anything else clears the current list back to a
        /// local one.
        /// </summary>
        public void AddGlobalList(object eventArgs)
        {
            if (eventArgs is System.Windows.Controls.SelectionChangedEventArgs e)
            {
                foreach (var removedItmes in e.AddedItems)
                {
                    if (removedItmes is P25NetworksViewModel Screen)
                    {
                        // Picking the list that is already linked ends the handler, including any
                        // further added items.
                        if ((Name == (Screen).Name && Scope))
                        {
                            return;
                        }

                        string str;
                        // Licensed entries without a wildcard license get the AAC make-local
                        // warning; otherwise the plain reference warning is shown.
                        if (_p25Networks.Count > 0 && !AACUtility.Instance.IsWildCardLicenseExist)
                        {
                            str = "AACWithMakeLocalSiteMsg";
                        }
                        else
                        {
                            str = "RefDelMakeLocalSiteMsg";
                        }

                        if (RPMMessageBox.Show(Translator.Translate.Translate(str),
                                Translator.Translate.Translate(("DeleteHeader")), MessageBoxButton.YesNo) ==
                            MessageBoxResult.Yes)
                        {
                            ((BaseList)Baselist).SelectedP25WANList = Screen;
                            (Baselist as BaseList).FileName = Screen.Name;
                            // On success, the list update is published on the UI thread so the
                            // other screens can refresh.
                            bool added = ((BaseList)Baselist).AddGlobalList(CurrentPersonalityModel,
                                    CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN),
                                    ListType.P25WAN);
                            if (added)
                            {
                                _eventAggregator.PublishOnUIThreadAsync(
                                    ViewModelEnum.P25WANGlobalSetListUpdate);
                            }
                        }
                    }
                    else
                    {
                        // If entries exist the user confirms first; declining skips to the next
                        // added item.
                        if (this._p25Networks.Count != 0)
                        {
                            string str1;
                            if (_p25Networks.Count > 0 && !AACUtility.Instance.IsWildCardLicenseExist)
                            {
                                str1 = "AACWithMakeLocalSiteMsg";
                            }
                            else
                            {
                                str1 = "RefDelMakeLocalSiteMsg";
                            }
                            var confirmed = RPMMessageBox.Show(Translator.Translate.Translate((str1)),
                                Translator.Translate.Translate((("DeleteHeader"))),
                                MessageBoxButton.YesNo) ==
                                       MessageBoxResult.Yes;
                            if (!confirmed)
                            {
                                continue;
                            }
                        }

                        // SelectedWanLists builds new wrappers on every read, but each wrapper
                        // holds the personality's own list model, so clearing its ListItem and
                        // UnlicensedNetworks empties the real list.
                        if (SelectedWanLists.Count > 0)
                        {
                            var selectedWanList = SelectedWanLists[0] as P25NetworksViewModel;
                            // Entries are removed from the end and disposed one by one before the
                            // model collections are cleared.
                            while (selectedWanList.P25Networks != null && selectedWanList.P25Networks.Count > 0)
                            {
                                var vm = selectedWanList.P25Networks[selectedWanList.P25Networks.Count - 1];
                                selectedWanList.P25Networks.Remove(vm);
                                vm?.Dispose();
                            }
                            selectedWanList.CurrentP25NetworksModel.ListItem.Clear();

                            while (selectedWanList.UnlicensedNetworks != null && selectedWanList.UnlicensedNetworks.Count > 0)
                            {
                                var vm = selectedWanList.UnlicensedNetworks[selectedWanList.UnlicensedNetworks.Count - 1];
                                selectedWanList.UnlicensedNetworks.Remove(vm);
                                vm?.Dispose();
                            }
                            selectedWanList.CurrentP25NetworksModel.UnlicensedNetworks.Clear();

                            string str2 = "P25LS";
                            // The emptied list becomes local and gets the default list name
                            // P25LS001.
                            selectedWanList.Scope = false;
                            selectedWanList.Name = str2 + "001";

                            _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.P25WANGlobalSetListUpdate);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether anything else in the personality refers to the entry, matching by name
        /// only, and returns at the first match. It checks P25 trunk systems (selected WAN and
        /// preferred system tables), the two other system types that carry a P25Wan, individual
        /// call sets, site lists and programmable individual calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsP25NetworkReferencedInOther(P25NetworkViewModel p25WAN)
        {
            var trunkSystems = CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>();
            foreach (P25TrunkSystemModel system in trunkSystems)
            {
                if (system.SelectedWAN != null && system.SelectedWAN.Name == p25WAN.Name)
                {
                    return true;
                }
                if (system.PreferredSysTableList != null)
                {
                    foreach (PreferredSysTableModel preferredSysTableModel in system.PreferredSysTableList)
                    {
                        if (preferredSysTableModel.P25WAN != null && preferredSysTableModel.P25WAN.Name == p25WAN.Name)
                        {
                            return true;
                        }
                    }
                }
            }
            var beOnSystems = CurrentPersonalityModel.GetSystems<BeOnSystemModel>();
            foreach (BeOnSystemModel system in beOnSystems)
            {
                if (system.P25Wan != null && system.P25Wan.Name == p25WAN.Name)
                {
                    return true;
                }
            }
            var p25ConvSystems = CurrentPersonalityModel.GetSystems<P25ConvSystemModel>();
            foreach (P25ConvSystemModel system in p25ConvSystems)
            {
                if (system.P25Wan != null && system.P25Wan.Name == p25WAN.Name)
                {
                    return true;
                }
            }
            var individualCallSets = CurrentPersonalityModel.GetSets<IndividualCallModel>();
            foreach (IndividualCallModel set in individualCallSets)
            {
                if (set.SelectedP25Wan != null && set.SelectedP25Wan.Name == p25WAN.Name)
                {
                    return true;
                }
            }
            var siteListGridModel = CurrentPersonalityModel.GetList<SiteListGridModel>(ModelListType.SITEALIAS);
            if (siteListGridModel != null)
            {
                foreach (SiteListModel model in siteListGridModel.ListCollection)
                {
                    if (model != null && model.ListItem != null)
                    {
                        foreach (SiteModel siteModel in model.ListItem)
                        {
                            if (siteModel.SelectedP25Wan != null && siteModel.SelectedP25Wan.Name == p25WAN.Name)
                            {
                                return true;
                            }
                        }
                    }
                    // The break ends the loop after the first site list in ListCollection, so only
                    // that list's sites are checked.
                    break;
                }
            }
            var individualCallOptions = CurrentPersonalityModel.GetOption<ProgrammableIndividualCallOptionsModel>
                (ViewModelEnum.ProgrammableIndividualCallOptions);
            if (individualCallOptions != null)
            {
                foreach (ProgrammableIndividualCallModel individualcall in individualCallOptions.IndividualCalls)
                {
                    if (individualcall.SelectedP25Wan != null && individualcall.SelectedP25Wan.Name == p25WAN.Name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the entry without checking names or counts; OnAdd checks the limit before calling
        /// this.
        /// </summary>
        public void AddP25Network(P25NetworkViewModel viewModel)
        {
            _p25Networks.Add(viewModel);
        }

        /// <summary>
        /// Adds the entry without any check; OnAddUnlicensed checks the limit before calling this.
        /// </summary>
        public void AddUnlicensedNetwork(P25NetworkViewModel viewModel)
        {
            _unlicensedNetworks.Add(viewModel);
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            // On personality pages, the subscriptions registered under this class's name are
            // dropped from the aggregator.
            if (!IsGlobalPage)
            {
                _eventAggregator.BulkUnSubscribe(("P25NetworksViewModel"));
            }
            // Each licensed entry is deactivated on a pool thread. The scheduler is captured here,
            // so this method must run on the UI thread.
            CancellationToken canceltoken = new CancellationToken();
            TaskScheduler uischeduler = TaskScheduler.FromCurrentSynchronizationContext();
            Task.Factory.StartNew<string>(AsyncDeactivate).ContinueWith(AsyncDeactivateEnd, canceltoken,
                TaskContinuationOptions.OnlyOnRanToCompletion, uischeduler);
        }

        [CompareProperty("P25 Wide Area Network List", CompareAttributes.ListNameIsContent, false, "", "Name", false)]
        public ObservableCollection<P25NetworkViewModel> P25Networks
        {
            // When the field holds more than 512 items it is replaced by a new collection holding
            // the items at indices 0 to 511. For example, with 515 items the last three drop out
            // of the list. The new collection does not carry the CollectionChanged handlers
            // attached by SubscribeEvents.
            get
            {
                if (_p25Networks.Count > P25WANsCountLimit)
                {
                    var observableCollection = new ObservableCollection<P25NetworkViewModel>();
                    foreach (P25NetworkViewModel wan in _p25Networks)
                    {
                        if (_p25Networks.IndexOf(wan) > 511)
                        {
                            break;
                        }
                        observableCollection.Add(wan);
                    }
                    _p25Networks = observableCollection;
                }
                return _p25Networks;
            }
            set
            {
                _p25Networks = value;
                // For an opened personality, the first non-empty assignment removes from the model
                // every licensed item whose RefID matches no assigned view model's model, then
                // clears _openOldPers so the pruning happens once.
                if (value != null && value.Count > 0 && _openOldPers)
                {
                    bool found = false;
                    var listToBRemoved = new ObservableCollection<P25NetworkModel>();
                    foreach (P25NetworkModel model in CurrentP25NetworksModel.ListItem)
                    {
                        foreach (P25NetworkViewModel wan in _p25Networks)
                        {
                            if ((wan.CurrentP25NetworkModel).RefID == model.RefID)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            listToBRemoved.Add(model);
                        }
                        found = false;
                    }
                    // The collected items are removed from the last one backwards.
                    int count = listToBRemoved.Count - 1;
                    if (count >= 0)
                    {
                        do
                        {
                            CurrentPersonalityModel.RemoveListItems<P25NetworkModel>(CurrentP25NetworksModel, listToBRemoved[count]);
                            count = count - 1;
                        } while (count >= 0);
                    }
                    _openOldPers = false;
                }
                NotifyOfPropertyChange(() => P25Networks);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> P25WANCollection
        {
            // Returns a new snapshot of the licensed entries as objects on every read, so changes
            // to the snapshot do not reach the list.
            get
            {
                var observableCollection = new ObservableCollection<object>();
                foreach (P25NetworkViewModel wan in _p25Networks)
                {
                    observableCollection.Add(wan);
                }
                return observableCollection;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> P25WANList
        {
            get { return _wanLists; }
            set
            {
                _wanLists = value;
                NotifyOfPropertyChange(() => P25WANList);
            }
        }

        public ObservableCollection<P25NetworkViewModel> UnlicensedNetworks
        {
            // Replacing the collection does not move the CollectionChanged handler that
            // SubscribeEvents attached to the old one.
            get { return _unlicensedNetworks; }
            set
            {
                _unlicensedNetworks = value;
                NotifyOfPropertyChange(() => UnlicensedNetworks);
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ICommand AddCommand
        {
            get { return _addCommand; }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ICommand DuplicateCommand
        {
            get { return _duplicateCommand; }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ICommand RemoveCommand
        {
            get { return _removeCommand; }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<P25NetworkViewModel> SelectedNetworks
        {
            // Setting the selection also refreshes the toolbar state, because
            // IsEnableToolBarButtons depends on it.
            get { return _selectedNetworks; }
            set
            {
                _selectedNetworks = value;
                RaisePropertyChanged(() => SelectedNetworks);
                RaisePropertyChanged(() => IsEnableToolBarButtons);
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasP25Networks
        {
            // Goes through the P25Networks getter, so its truncation to 512 items applies here.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (P25Networks.Count > 0)
                {
                    _hasP25Networks = true;
                }
                else
                {
                    _hasP25Networks = false;
                }
                return _hasP25Networks;
            }
        }

        public int P25NetworksCount
        {
            // Counts the model's licensed and unlicensed items, so this needs
            // CurrentP25NetworksModel. The setter only stores the value and raises
            // IsP25NetworksCountReached.
            get { return CurrentP25NetworksModel.ListItem.Count + (CurrentP25NetworksModel.UnlicensedNetworks.Count); }
            set
            {
                _p25NetworksCount = value;
                NotifyOfPropertyChange(() => IsP25NetworksCountReached);
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25NetworksCountReached
        {
            // True while the combined view-model count is below 512 and false from 512 on, so it
            // works as an add-allowed flag: 511 gives true and 512 gives false.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (P25Networks != null && (_unlicensedNetworks.Count + _p25Networks.Count) >= 512)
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
        public bool IsEnableToolBarButtons
        {
            // The toolbar buttons are enabled when at least one entry is selected.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (SelectedNetworks.Count > 0)
                {
                    _isEnableToolBarButtons = true;
                }
                else
                {
                    _isEnableToolBarButtons = false;
                }
                return _isEnableToolBarButtons;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsImportWANCountabove512
        {
            // A plain flag without change notification; OnAdd, OnAddUnlicensed and CompleteImport
            // set it, and OnDuplicate reads it.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isImportWANCountabove512; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _isImportWANCountabove512 = value; }
        }
        [DefaultValue(true)]
        public bool IsCreateEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isCreateEnable; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _isCreateEnable = value;
                NotifyOfPropertyChange(() => IsCreateEnable);
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int P25WANsCountLimit
        {
            // The fixed combined limit for licensed and unlicensed entries.
            get { return 512; }
        }

        [CompareProperty("Name", CompareAttributes.ListName, false, "", "", false)]
        public string Name
        {
            // Reads the model's name once a model is attached; before that it reads _name.
            get
            {
                if (CurrentP25NetworksModel != null)
                {
                    return CurrentP25NetworksModel.Name;
                }
                else
                {
                    return _name;
                }
            }
            set
            {
                string previousName = null;
                // The edited state is captured before the rename so that NameChangeValidation can
                // restore an unedited list to unedited.
                bool isEdited = IsEdited;
                if (CurrentP25NetworksModel != null)
                {
                    // Together the two checks mean null or empty. A whitespace-only value such as
                    // three spaces passes through and is trimmed to an empty string below.
                    if ((string.IsNullOrEmpty(value)) && (string.IsNullOrWhiteSpace(value)))
                    {
                        value = CurrentP25NetworksModel.Name;
                    }

                    // Outside import, setting the current name again does nothing. The comparison
                    // runs before normalising, so " p25ls001" goes on and becomes P25LS001.
                    if (!ImportViewModel.ImportInitiated && value == CurrentP25NetworksModel.Name)
                    {
                        return;
                    }

                    if (value != null)
                    {
                        value = value.ToUpper().Trim();
                    }

                    // The normalised value is recorded before the base list's uniqueness check.
                    _noErrName = value;

                    var baseList = Baselist as BaseList;
                    // Outside import, a name the base list rejects leaves the model and the holder
                    // unchanged and raises no notification.
                    if (!ImportViewModel.ImportInitiated && baseList != null && !baseList.IsNameUnique(this, value))
                    {
                        return;
                    }

                    var nameholder = _nameHolder;
                    if (nameholder != null)
                    {
                        // previousName keeps the holder's earlier previous name so that
                        // NameChangeValidation can put it back. The holder then takes the model's
                        // current name as previous and the new value as current.
                        if (nameholder._prviousName != null)
                        {
                            previousName = _nameHolder._prviousName;
                        }
                        if (_currentP25NetworkModel != null)
                        {
                            _nameHolder._prviousName = _currentP25NetworkModel.Name;
                        }
                        _nameHolder._guid = Guid;
                        _nameHolder._currentName = value;
                    }
                    // A rename on the global page, outside loading, may involve the saved .wanx
                    // file.
                    if (baseList != null && baseList.IsGlobalPage && !IsLoadingGlobalPage)
                    {
                        if (ImportViewModel.ImportInitiated == false)
                        {
                            bool previousFileExists = true;
                            var name = _nameHolder;
                            // previousFileExists stays true when the holder has no previous name.
                            if (name != null && name._prviousName != null)
                            {
                                previousFileExists = File.Exists(CommonFunctionalities.DefaultGlobalSetDir + "\\" +
                                                   _nameHolder._prviousName +
                                                   ".wanx");
                            }
                            // NameChangeValidation handles only a real rename of a saved list:
                            // both names are set and differ, the old name passes
                            // RaiseIsNameUnique, it is in a supported language, and its file
                            // exists. Any other case just sets the model name.
                            if ((_currentP25NetworkModel.Name != null) &&
                                !(string.IsNullOrEmpty(_nameHolder._currentName)) &&
                                !(String.IsNullOrEmpty(_nameHolder._prviousName))
                                && name?._prviousName != name?._currentName
                                && RaiseIsNameUnique(_currentP25NetworkModel.Name) &&
                                CommonFunctionalities.IsInSupportedLanguage(_nameHolder._prviousName) && previousFileExists)
                            {
                                NameChangeValidation(value, isEdited, previousName);
                            }
                            else
                            {
                                _currentP25NetworkModel.Name = value;
                            }
                        }
                        else
                        {
                            _currentP25NetworkModel.Name = value;
                        }
                    }
                    else
                    {
                        _currentP25NetworkModel.Name = value;
                    }
                }
                else
                {
                    _name = value;
                }


                // Change notifications are raised during import, without a base list, or when the
                // base list accepts the name.
                var baseList2 = Baselist as BaseList;
                if (ImportViewModel.ImportInitiated || baseList2 == null || (baseList2).IsNameUnique(this, value))
                {
                    // _validationflag picks which of the base class's two notification helpers
                    // raises the Name change.
                    if (_validationflag == false)
                    {
                        RaisePropertyChanged(() => Name);
                    }
                    else
                    {
                        NotifyOfPropertyChange(() => Name);
                    }
                    NotifyOfPropertyChange(() => SelectedWAN);
                    NotifyOfPropertyChange(() => InComplete);
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Reads the error collection live instead of the cached _inComplete.
                return null != _errors && _errors.Count > 0;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25NetworkViewModel SelectedWAN
        {
            get { return _selectedWAN; }
            set
            {
                _selectedWAN = value;
                NotifyOfPropertyChange(("SelectedWAN"));
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25NetworksViewModel SelectedP25NetworksItem
        {
            get { return _selectedP25NetworksItem; }
            // SelectedWAN is notified too, so bindings that go through the selected list refresh.
            set
            {
                _selectedP25NetworksItem = value;
                NotifyOfPropertyChange(("SelectedP25NetworksItem"));
                NotifyOfPropertyChange(() => SelectedWAN);
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public GlobalSetsPersonality GlobalSetsObj
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// DefaultValue(false) declares the default of a property that otherwise just passes
        /// through to the base Scope.
        /// </summary>
        [DefaultValue(false)]
        public override bool Scope
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return base.Scope; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { base.Scope = value; }
        }

        public void RevertNameIfError()
        {
            // Restores the last normalised name; Closing calls this when the screen deactivates.
            if (Name != _noErrName)
            {
                Name = _noErrName;
            }
        }

        public P25NetworksModel CurrentP25NetworksModel
        {
            // Plain accessor with no change notification; callers that swap the model raise
            // notifications themselves.
            get { return _currentP25NetworkModel; }
            set { _currentP25NetworkModel = value; }
        }

        public override ObservableCollection<object> GetSelectedSets()
        {
            // Rebuilt on every call, because the SelectedWanLists getter recreates its wrappers.
            return SelectedWanLists;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddDetailedSetGridHeader(List<String> pHeader)
        {
            // Adds two headers, Name and Type, for the detailed set grid.
            bool bReturn = false;
            if (pHeader != null)
            {
                pHeader.Add(Translator.Translate.Translate(("Name")));
                pHeader.Add(Translator.Translate.Translate(("Type")));
                bReturn = true;
            }
            return bReturn;
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedWanLists
        {
            get
            {
                // Every read clears and rebuilds the collection: one new list view model per list
                // model in the personality's P25WAN grid, each filled with new view models for its
                // licensed items. Each wrapper goes through the model constructor, so it runs
                // InitializeObject and SubscribeEvents.
                _selectedWanLists.Clear();
                var list = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
                if (list != null)
                {
                    var ListCollectionCount = list.ListCollection.Count;
                    for (int i = 0; i < ListCollectionCount; i++)
                    {
                        var networksListModel = list.ListCollection[i] as P25NetworksModel;
                        _selectedWanLists.Add(
                            new P25NetworksViewModel(CurrentPersonalityModel, networksListModel, this._windowManager));
                        (_selectedWanLists[i] as P25NetworksViewModel).CurrentP25NetworksModel = networksListModel;
                        foreach (P25NetworkModel networksModel in networksListModel.ListItem)
                        {
                            (_selectedWanLists[i] as P25NetworksViewModel).P25Networks.Add(new P25NetworkViewModel(networksModel));
                        }
                    }
                }
                return _selectedWanLists;
            }
        }

        [DefaultValue("0")]
        public string ItemsCount
        {
            get
            {
                // Counts licensed model items only, without the unlicensed ones; the setter stores
                // a value that this getter does not read.
                int itemscount = CurrentP25NetworksModel.ListItem.Count;
                return itemscount.ToString();
            }
            set { _itemsCount = value; }
        }

        public bool IsItemsCountExceeded
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _itemsCountExceeded; }
        }

        public string ItemsCountExceededMsg
        {
            get { return _itemsCountExceededMsg; }
        }
        /// <summary>
        /// Runs on a pool thread from ViewModelDeactivate. The entries' aggregator subscriptions
        /// are dropped only if at least one entry was deactivated.
        /// </summary>
        public string AsyncDeactivate()
        {
            bool isUnsubscribed = false;
            foreach (P25NetworkViewModel model in P25Networks)
            {
                model.ViewModelDeactivate(true);
                isUnsubscribed = true;
            }
            if (isUnsubscribed)
            {
                _eventAggregator.BulkUnSubscribe("P25NetworkViewModel");
            }
            return null;
        }

        public void AsyncDeactivateEnd(Task<string> value)
        {
        }
        #endregion

        #region Private methods
        [return: MarshalAs(UnmanagedType.U1)]
        private bool OnCanAdd(object parameter)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool OnCanDuplicate(object parameter)
        {
            // Duplicate is allowed only with a non-empty selection.
            return _selectedNetworks != null && _selectedNetworks.Count > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool OnCanRemove(object parameter)
        {
            // Remove is allowed only with a non-empty selection.
            return _selectedNetworks != null && _selectedNetworks.Count > 0;
        }

        /// <summary>
        /// Replaces every collection with a new empty one, dropping anything a constructor put in
        /// earlier. It takes the window manager from PersonalityDistributor and attaches the
        /// handlers to the new collections, so it must come before any use of P25Networks,
        /// UnlicensedNetworks or the count handler.
        /// </summary>
        private void InitializeObject()
        {
            _p25Networks = new ObservableCollection<P25NetworkViewModel>();
            _unlicensedNetworks = new ObservableCollection<P25NetworkViewModel>();
            _wanLists = new ObservableCollection<object>();
            _selectedNetworks = new ObservableCollection<P25NetworkViewModel>();
            _windowManager = PersonalityDistributor._windowManager;
            P25NetworksCount = _unlicensedNetworks.Count + _p25Networks.Count;
            NotifyOfPropertyChange(() => P25NetworksCount);
            SubscribeEvents();
            NotifyOfPropertyChange(("IsEnableToolBarButtons"));
        }

        private void viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // When an entry's Name changes, every other licensed entry's name is assigned to
            // itself so that its setter runs again. The flag ignores the Name changes this raises
            // until the pass ends, and finally resets it even on an exception.
            if (!propertyChangedProcessing)
            {
                propertyChangedProcessing = true;
                try
                {
                    if (String.Compare(e.PropertyName, ("Name"), StringComparison.Ordinal) == 0)
                    {
                        P25NetworkViewModel network = null;
                        for (int count = 0; count < _p25Networks.Count; count++)
                        {
                            network = _p25Networks[count];
                            {
                                if (network != sender)
                                {
                                    network.Name = network.Name;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    propertyChangedProcessing = false;
                }
            }
        }

        private void licenseManager_LicensesChanged(object sender, EventArgs e)
        {
            // A change in licenses recomputes create permission and per-entry editability.
            RefereshP25WANForAAC();
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            RevertNameIfError();
        }

        // ReSharper disable once InconsistentNaming
        private void NameChangeValidation(string value, bool iseditedList, string previousName)
        {
            // Asks how to apply the rename of a saved global list. Yes keeps this list and gives a
            // renamed copy the new name. No renames this list in place and moves its file. Any
            // other answer restores the holder and keeps the old name. Exceptions are only logged.
            try
            {
                var viewModel = new P25WanListGridViewModel(CurrentPersonalityModel, _windowManager)
                {
                    BaselistItem = Baselist as BaseList
                };

                var renameResult = RPMMessageBox.Show(
                    string.Format(Translator.Translate.Translate(("SetListRenaming")), "List"),
                    "Global WAN List Save", MessageBoxButton.YesNo);
                if (renameResult == MessageBoxResult.Yes)
                {
                    var nameholder = _nameHolder;
                    if (nameholder != null)
                    {
                        // On Yes the holder gets its earlier names back and _noErrName returns to
                        // the old name, because this list keeps its name while the copy takes the
                        // new one.
                        _noErrName = nameholder._prviousName;
                        nameholder._prviousName = previousName;
                        _nameHolder._currentName = _name;
                    }
                    viewModel.SelectedP25NetWorksCollection.Clear();
                    viewModel.SelectedP25NetWorksCollection.Add(this);
                    // Duplicates only this list through the grid view model, then refreshes the
                    // index page and names the resulting RenamingList with the new value.
                    viewModel.AsyncDuplicateSets();
                    if (viewModel.BaselistItem is BaseList resultList)
                    {
                        resultList.PublishIndexPage(ListType.P25WAN);
                    }
                    if (viewModel.RenamingList != null)
                    {
                        (viewModel.RenamingList).CurrentP25NetworksModel.Name = value;
                    }

                    if (!iseditedList)
                    {
                        IsEdited = false;
                    }
                    viewModel.SelectedP25NetWorksCollection.Clear();
                }
                else if (renameResult == MessageBoxResult.No)
                {
                    // On No the model takes the new name and is saved through the base list. Then
                    // the file under the old name is deleted, for example <dir>\P25LS001.wanx
                    // after a rename to P25LS002.
                    CurrentP25NetworksModel.Name = value;
                    ProgressBar.ShowProgressBar(("Saving Selected Global WAN List(s)"));
                    var str = ".wanx";
                    GlobalSetFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" +
                                        _nameHolder._prviousName + str;
                    viewModel.SelectedP25Networks = this;
                    (viewModel.BaselistItem as BaseList).SaveGlobalList( ListType.P25WAN);
                    if (File.Exists(GlobalSetFilePath))
                    {
                        CommonFunctionalities.DeleteFile(GlobalSetFilePath);
                    }
                    ProgressBar.StopProgressbar();
                }
                else
                {
                    var nameholder = _nameHolder;
                    if (nameholder != null)
                    {
                        nameholder._prviousName = previousName;
                        _nameHolder._currentName = _name;
                    }

                    // On cancel the model name is not changed and _noErrName goes back to _name.
                    _noErrName = _name;
                    if (!iseditedList)
                    {
                        IsEdited = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.MainScreen, "P25NetworksViewModel",
                    "NameChangeValidation(System::String ^ value, bool iseditedList, System::String^ previousName)",
                    ex.Source);
            }
        }

        internal override void UpdateDataErrorDictionary()
        {
            // Each call replaces the earlier lists: ListItem is registered with P25NetworksCount,
            // and Name with SelectedP25NetworksItem.
            _dataErrors[("ListItem")] = new List<string>();
            _dataErrors[("ListItem")].Add(("P25NetworksCount"));

            _dataErrors[("Name")] = new List<string>();
            _dataErrors[("Name")].Add(("SelectedP25NetworksItem"));
        }

        /// <summary>
        /// Runs on a pool thread and copies the snapshot of editable entries into this list's model
        /// and view models. It collects the WACN and system ID of entries that cannot be edited
        /// into an error text, which it returns, and returns null otherwise.
        /// </summary>
        internal string AsyncDuplicateWanItems(List<P25NetworkViewModel> viewModels)
        {
            string result = null;
            try
            {
                StringBuilder ErrStrBuilder = null;
                bool nameExistinList = false;
                bool nameExistinADd = false;
                // The selection was snapshotted before the task started, because it is modified on
                // the UI thread while this loop runs on a pool thread.
                foreach (P25NetworkViewModel vm in viewModels)
                {
                    if (vm.IsEditable)
                    {
                        // The model item is duplicated first, and ImportInitiated is passed along
                        // so the personality model can treat import copies differently.
                        P25NetworkModel m_Model =
                            CurrentPersonalityModel.DuplicateListItem<P25NetworkModel>(CurrentP25NetworksModel,
                                vm.CurrentP25NetworkModel, ImportViewModel.ImportInitiated) as P25NetworkModel;

                        P25NetworkViewModel m_ViewModel = new P25NetworkViewModel(m_Model);

                        if (ImportViewModel.ImportInitiated)
                        {
                            vm.Name.Trim();
                            // A source without a name gives its copy a generated name instead.
                            if (string.IsNullOrEmpty(vm.Name))
                            {
                                CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                                m_ViewModel.Name = this.GenerateUniqueName();
                                CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                                m_ViewModel.IsNameUnique += viewModel_IsNameUnique;
                            }
                            else
                            {
                                nameExistinList = false;
                                // During import, a copy whose name is already in the list is
                                // skipped, and the flag leads to a single message after the loop.
                                foreach (P25NetworkViewModel viewModel in P25Networks)
                                {
                                    if (viewModel.Name == vm.Name)
                                    {
                                        nameExistinList = true;
                                        nameExistinADd = true;
                                        break;
                                    }
                                }
                                if (!nameExistinList)
                                {
                                    m_ViewModel.duplicateflag = true;
                                    m_ViewModel._addedRadioBandSplitCollection = vm._addedRadioBandSplitCollection;
                                    m_ViewModel.WacnHexBase = vm.WacnHex;
                                    m_ViewModel.SystemIDHexBase = vm.SystemIdHex;
                                    m_ViewModel.IsEditable = vm.IsEditable;
                                    m_ViewModel.IsNameUnique += viewModel_IsNameUnique;
                                    m_ViewModel.activeRadioType = vm.activeRadioType;
                                    // Dispatcher.Invoke blocks until UpdateWanList has run on the
                                    // UI thread, so the next iteration's name check and
                                    // GenerateUniqueName already see this entry.
                                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<P25NetworkViewModel>(UpdateWanList), m_ViewModel);
                                }
                            }
                        }
                        else
                        {
                            // A copy of a global entry becomes a scoped global entry for all radio
                            // types, with new stamps.
                            if (vm.IsGlobalPage)
                            {
                                m_ViewModel.IsGlobalPage = true;
                                m_ViewModel.Scope = true;
                                m_ViewModel.IsEdited = true;
                                m_ViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                                m_ViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                                m_ViewModel.RadioTypeForGS = "All";
                            }
                            m_ViewModel.duplicateflag = true;
                            m_ViewModel._addedRadioBandSplitCollection = vm._addedRadioBandSplitCollection;
                            // Outside import every copy gets a fresh unique name rather than the
                            // source's name.
                            m_ViewModel.Name = this.GenerateUniqueName();
                            m_ViewModel.WacnHexBase = vm.WacnHex;
                            m_ViewModel.SystemIDHexBase = vm.SystemIdHex;
                            m_ViewModel.IsEditable = vm.IsEditable;
                            m_ViewModel.IsNameUnique += viewModel_IsNameUnique;
                            m_ViewModel.activeRadioType = vm.activeRadioType;
                            m_ViewModel.ParentObject = this;
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<P25NetworkViewModel>(UpdateWanList), m_ViewModel);
                        }
                    }
                    else
                    {
                        if (ErrStrBuilder == null)
                        {
                            ErrStrBuilder = new StringBuilder();
                        }
                        // For example, WACN 1 and system ID 2 add the line "WACN - 1 , SystemID -
                        // 2" after a blank line.
                        ErrStrBuilder.AppendLine("\nWACN - " + vm.WacnHex + " , SystemID - " + vm.SystemIdHex);
                    }
                }
                if (nameExistinADd == true)
                {
                    RPMMessageBox.Show("One or more wide area network name(s) already exists. Unable to add them to the list.");
                }
                if (ErrStrBuilder != null)
                {
                    // The translated heading is placed in front of the collected lines.
                    ErrStrBuilder.Insert(0, Translator.Translate.Translate(("P25WanAacDup")) + "\n");
                    RPMMessageBox.Show(ErrStrBuilder.ToString(), "RPM 2", MessageBoxButton.OK);
                }
                RaisePropertyChanged(() => IsEnableToolBarButtons);

                if (ErrStrBuilder != null)
                {
                    result = ErrStrBuilder.ToString();
                }
                else
                {
                    result = null;
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(GetType().FullName, ex);
            }
            return result;
        }

        /// <summary>
        /// Runs on the UI scheduler only after the task completed normally, so reading value.Result
        /// does not throw here. It stops both progress bars and shows any returned error text under
        /// its own heading.
        /// </summary>
        internal void AsyncDuplicateEnd(Task<string> value)
        {
            string Dupmessage = null;
            try
            {
                ProgressBar.StopProgressBarInUIThread();
                ProgressBar.StopProgressbar();
                if (value.Result != null)
                {
                    Dupmessage = value.Result.ToString();
                    Dupmessage = Dupmessage.Insert(0, Translator.Translate.Translate(("AADsiteDuplicate")) + "\n");
                    RPMMessageBox.Show(Dupmessage.ToString(), "AAC Duplicate", MessageBoxButton.OK);
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(GetType().FullName, ex);
            }
        }

        /// <summary>
        /// Called on the UI thread through Dispatcher.Invoke. It adds the entry, refreshes the
        /// count and the limit flag, and clears duplicateflag once the entry is in the list.
        /// </summary>
        internal void UpdateWanList(P25NetworkViewModel list)
        {
            try
            {
                P25Networks.Add(list);
                NotifyOfPropertyChange(() => IsP25NetworksCountReached);
                P25NetworksCount = _unlicensedNetworks.Count + _p25Networks.Count;
                list.duplicateflag = false;
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(GetType().FullName, ex);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Releases the entries and handlers first; the finally block makes the base dispose
            // run even when ReleaseNetworks throws.
            if (disposing)
            {
                try
                {
                    ReleaseNetworks();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Without disposing, only the base cleanup runs and the entries are left alone.
                base.Dispose(false);
            }
        }
        #endregion
    }
}
