/*
 * Manages the P25 WAN lists shown in one grid, both on a personality page and on the global-set
 * page, where each list is kept as a .wanx YAML file in DefaultGlobalSetDir. The lists, the
 * selected list and the multi-selection are all held by one shared BaseList object in
 * _baseListItem, and the P25Networks, SelectedP25Networks and SelectedP25NetWorksCollection
 * properties only forward to it. Commands add, delete, duplicate, import, save, cancel and verify
 * lists, and move them between the personality and the global files. Duplication runs
 * AsyncDuplicateSets and then AsyncDuplicateEnd: on a worker thread with a UI continuation, or
 * inline during import. After each change the class publishes BaseP25WAN, DEL_BaseP25WAN or
 * BaseP25WANGlobal on the event aggregator, so other screens learn whether any list exists.
 */
using System.ComponentModel.Composition;
using System.Yaml.Serialization;
using System.IO;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    using RPM2_Utilities;
    using static RPM2_Utilities.Translator;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    /// <summary>
    /// Takes part in import through AddData, which creates one list per imported item, and
    /// CompleteImport, which copies a whole imported personality's lists into the current one.
    /// </summary>
    public class P25WanListGridViewModel : ViewModelBase, ImportExport
    {

        [YamlSerialize(YamlSerializeMethod.Never)]
        public NameHolder _nameHolder;

        /// <summary>
        /// Set to true at the start of the VerifyPersonalityGlobalOptions checks and back to false
        /// when they finish, so other code can tell that the verification pass is running.
        /// </summary>
        public bool IsUseGlobalOperation = false;

        private P25NetworksViewModel _selectedP25NetWorks;
        private ObservableCollection<object> _selectedP25NetWorksCollection;
        /// <summary>
        /// Seed collection. It is handed to a new BaseList only when P25Networks is first read
        /// while no BaseList exists; after that the grid uses BaseList.P25WANLists.
        /// </summary>
        private ObservableCollection<object> _p25Networks;

        private bool _isGlobalPage = false;
        private bool _isToShowLoadingProgessBar;
        /// <summary>
        /// Grid-level model in the personality that owns every P25NetworksModel this view model
        /// adds, removes or duplicates.
        /// </summary>
        private P25WanListGridModel _currentP25WanListModel;

        /// <summary>
        /// Shared BaseList that holds the lists and the selections. It is stored as object and cast
        /// with as at each use, so any access before it is set gets null back from the cast.
        /// </summary>
        private object _baseListItem;

        /// <summary>
        /// Receives each list created by AsyncDuplicateSets, one after another, so it ends up
        /// holding the last one created.
        /// </summary>
        private P25NetworksViewModel _renamingList;


        /// <summary>
        /// Initializes a new instance of the <see cref="P25WanListGridViewModel"/> class.
        /// </summary>
        public P25WanListGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
             : base(personality, windowManager)
        {
            _p25Networks = new ObservableCollection<object>();
            // Both constructors get the grid model for the P25WAN list type from the personality
            // before any list operation can run.
            _currentP25WanListModel = CurrentPersonalityModel.CreateList<P25WanListGridModel>(ModelListType.P25WAN);
            _isToShowLoadingProgessBar = true;
            // Only this constructor subscribes the instance to the event aggregator; the
            // parameterless one does not.
            _eventAggregator.Subscribe(this);
            _selectedP25NetWorksCollection = new ObservableCollection<object>();
        }

        public P25WanListGridViewModel()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "P25WanListGridViewModel()" });
            _currentP25WanListModel = CurrentPersonalityModel.CreateList<P25WanListGridModel>(ModelListType.P25WAN);
            _p25Networks = new ObservableCollection<object>();
            _selectedP25NetWorksCollection = new ObservableCollection<object>();
            _isToShowLoadingProgessBar = true;
            // The setter stores _isGlobalPage and raises a change notice, but the getter reads the
            // current synopsis view model instead.
            IsGlobalPage = false;
            Logger.TraceExitMethod(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "P25WanListGridViewModel()" });
        }

        /// <summary>
        /// Method to determin a unique name
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Valid string event args</param>
        public void IsNameUnique(object sender, ValidStringEventArgs e)
        {
            // Starts out valid, and marks the name invalid only when sender is one of the grid's
            // lists and another list already has the same name, ignoring case. For example,
            // renaming a list to "p25ls001" while "P25LS001" exists sets Valid to false. A sender
            // that is not in P25Networks is always accepted.
            e.Valid = true;

            if (P25Networks.Contains((P25NetworksViewModel)sender))
            {
                for (int i = 0; i < P25Networks.Count; i++)
                {
                    P25NetworksViewModel p25ListAddr = (P25NetworksViewModel)P25Networks[i];
                    // The reference check skips the list being renamed, so keeping its own current
                    // name stays valid. Both names are upper-cased first, so the comparison
                    // ignores case.
                    if (p25ListAddr != sender && (string.Compare(e.Name.ToUpper(), p25ListAddr.Name.ToUpper(), StringComparison.InvariantCulture) == 0))
                    {
                        e.Valid = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a ready-made list view model, such as one read from a .wanx file. The uniqueness
        /// handler is attached before any name is generated or set, so later renames of this list
        /// are checked against the grid.
        /// </summary>
        public void AddP25WanList(P25NetworksViewModel p25WAN)
        {
            p25WAN.IsNameUnique += new EventHandler<ValidStringEventArgs>(IsNameUnique);
            if (string.IsNullOrEmpty(p25WAN.Name))
                p25WAN.Name = this.GenerateUniqueName();

            p25WAN.RefereshP25WANForAAC();
            P25Networks.Add(p25WAN);

            RaisePropertyChanged("P25Networks");
            RaisePropertyChanged("HasP25NetWorksCollection");

            // The bracketed count label is only shown on the global page, so it is refreshed only
            // there.
            if (IsGlobalPage)
                NotifyOfPropertyChange(() => WANsCountForGlobal);

            Logger.Info(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "AddP25WanList(P25NetworksViewModel^ p25WAN)", "P25WAN List Option", p25WAN.Name, "is added." });
        }


        /// <summary>
        /// Creates a new empty list through BaseList.AddList. On a personality page that already
        /// has a list, with no import running, the guard lets nothing through, so this path adds at
        /// most one list to a personality.
        /// </summary>
        public void AddP25WanList()
        {
            try
            {
                if (ImportViewModel.ImportInitiated || IsGlobalPage || P25Networks.Count == 0)
                {
                    (_baseListItem as BaseList).AddList(CurrentP25WanListModel, ListType.P25WAN);

                    RaisePropertyChanged("P25Networks");
                    RaisePropertyChanged("HasP25NetWorksCollection");
                    RaisePropertyChanged("IsWANListCountReached");
                    // Tells listeners whether the grid now has lists: DEL_BaseP25WAN while it is
                    // still empty, BaseP25WAN otherwise.
                    _eventAggregator.PublishOnUIThreadAsync(!HasP25NetWorksCollection ? ViewModelEnum.DEL_BaseP25WAN : ViewModelEnum.BaseP25WAN);

                    // On a personality page the first list is opened at once through
                    // HyperLinkClick; on the global page only the count label is refreshed.
                    if (!IsGlobalPage)
                        HyperLinkClick(P25Networks[0]);
                    else
                        NotifyOfPropertyChange(() => WANsCountForGlobal);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "AddP25WanList()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Handles a selection change in which global lists are picked for the personality. Each
        /// added item that is not a list view model creates a new empty list. For a real list,
        /// DEL_BaseP25WAN origin adds the global copy with no prompt, while BaseP25WANGlobal origin
        /// asks the user first, because accepting replaces the current list.
        /// </summary>
        public void AddGlobalP25WANList(object eventArgs, ViewModelEnum origin)
        {
            try
            {
                SelectionChangedEventArgs e = eventArgs as SelectionChangedEventArgs;
                P25NetworksViewModel selectedWanListVM = null;
                foreach (object newScanList in e.AddedItems)
                {
                    selectedWanListVM = newScanList as P25NetworksViewModel;
                    if (selectedWanListVM == null)
                    {
                        AddP25WanList();
                        continue;
                    }

                    foreach (P25NetworksViewModel globalWanListVM in P25Networks)
                    {
                        // Returns instead of continuing, so once a global list of the same name is
                        // found, later items in AddedItems are not processed either.
                        if (globalWanListVM.Name == selectedWanListVM.Name && globalWanListVM.Scope)
                            return;
                    }

                    if (origin == ViewModelEnum.DEL_BaseP25WAN)
                    {
                        AddGlobalWanList(selectedWanListVM.Name, false);
                    }
                    else if (origin == ViewModelEnum.BaseP25WANGlobal)
                    {
                        // Chooses the confirmation text. For example, with one existing list and
                        // no wildcard license the key is "AACWithMakeLocalSiteMsg"; with no lists,
                        // or when the license exists, it is "RefDelMakeLocalSiteMsg".
                        string msg = (P25Networks.Count > 0 && !AACUtility.Instance.IsWildCardLicenseExist) ? "AACWithMakeLocalSiteMsg" : "RefDelMakeLocalSiteMsg";
                        if (RPMMessageBox.Show(Translate.Translate(msg).ToString(),Translate.Translate("ChangeHeader").ToString(), System.Windows.MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            // The currently selected list is checked with reference verification
                            // on. If it is blocked, the method stops before the global list is
                            // added.
                            if (CheckForAACRestriction(SelectedP25Networks, true))
                                return;

                            AddGlobalWanList(selectedWanListVM.Name, false);
                            // After the replacement, a P25NetworksEventAggregator(true) message is
                            // published.
                            _eventAggregator.Publish(new P25NetworksEventAggregator(true));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WANGlobal, "P25WanListGridViewModel", new object[] { "AddGlobalP25WANList()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Returns true, after showing one message, at the first network whose IsEditable is false.
        /// When IsToVerifyReferences is set, a non-editable network that
        /// IsP25NetworkReferencedInOther reports as unreferenced is skipped, so only a referenced
        /// one blocks. Otherwise the message depends on whether the personality panel is opening. A
        /// null list, a null network collection or an empty one returns false.
        /// </summary>
        public bool CheckForAACRestriction(P25NetworksViewModel selectedNetwork, bool IsToVerifyReferences)
        {
            try
            {
                // The Count check keeps an empty network collection from reaching the loop, so
                // such lists are never blocked.
                if (selectedNetwork != null && selectedNetwork.P25Networks != null && selectedNetwork.P25Networks.Count > 0)
                {
                    foreach (P25NetworkViewModel p25network in selectedNetwork.P25Networks)
                    {
                        if (!p25network.IsEditable)
                        {
                            if (IsToVerifyReferences)
                            {
                                if (!selectedNetwork.IsP25NetworkReferencedInOther(p25network))
                                    continue;

                                RPMMessageBox.Show(Translate.Translate("P25WANDelWithAAC").ToString());
                            }
                            else if (PersonalityDistributor._currentPersViewModel.IsPersonalityPanelOpening)
                            {
                                RPMMessageBox.Show(Translate.Translate("P25WANRestrictedFromGlobalOnOpening").ToString());
                            }
                            else
                            {
                                RPMMessageBox.Show(Translate.Translate("P25WANRestrictedFromGlobal").ToString());
                            }
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "CheckForAACRestriction()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Loads one .wanx file into the grid. A list with the same stored name is replaced at its
        /// old position; otherwise the loaded list is appended. Anything that does not exist, does
        /// not have that extension or does not deserialize to a P25NetworksViewModel is ignored
        /// without a message.
        /// </summary>
        public void LoadNewGlobalWANList(string fullPath)
        {
            P25NetworksViewModel p25List, copyList;
            try
            {
                if (File.Exists(fullPath))
                {
                    List<string> wanxExtnsion = new List<string>();
                    wanxExtnsion.Add(".wanx");
                    // The extension is lower-cased before the check, so "List.WANX" is accepted as
                    // well as "List.wanx".
                    string p25ListName, extension = Path.GetExtension(Path.GetFileName(fullPath)).ToLower();
                    if (wanxExtnsion.Contains(extension))
                    {
                        var fileInfo = new FileInfo(fullPath);
                        // The list name is taken from the file name and upper-cased. For example,
                        // a path ending in "myWan.wanx" gives "MYWAN", and that name replaces the
                        // one stored inside the file.
                        p25ListName = Path.GetFileNameWithoutExtension(Path.GetFileName(fullPath)).ToUpper();
                        var serializer = new YAMLPersSerializer();
                        var loadedObject = serializer.GlobalSetYAMLDeSerialization(fullPath);
                        // The type is matched by its full name as a string, so only this exact
                        // view model type is accepted and a derived type is not.
                        if (loadedObject.GetType().ToString() == "RPM2_ViewModel.P25NetworksViewModel")
                        {
                            copyList = loadedObject as P25NetworksViewModel;
                            int duplicatePos = -1;
                            foreach (object obj in P25Networks)
                            {
                                p25List = (P25NetworksViewModel)obj;
                                // Matching uses the name stored inside the file, before the rename
                                // to the file name. A renamed file therefore replaces the list it
                                // was saved from.
                                if (p25List.Name == copyList.Name)
                                {
                                    // Every network view model of the replaced list is disposed,
                                    // and then the list itself, before the new list takes its
                                    // place.
                                    foreach (P25NetworkViewModel loadedP25Network in p25List.P25Networks)
                                    {
                                        IDisposable disposableNetwork = loadedP25Network;
                                        if (disposableNetwork != null)
                                            disposableNetwork.Dispose();
                                    }
                                    // The index is read before Remove, so Insert can put the
                                    // loaded list back in the same row; -1 means no match, and the
                                    // list is appended.
                                    duplicatePos = P25Networks.IndexOf(p25List);
                                    P25Networks.Remove(p25List);
                                    if (p25List != null)
                                        ((IDisposable)p25List).Dispose();
                                    break;
                                }
                            }
                            // The error panel's radio type comes from the RadioTypeForGS value
                            // saved in the file.
                            copyList._errorPanelFields.RadioType = copyList.RadioTypeForGS;
                            copyList.Name = p25ListName;
                            // A freshly loaded list matches its file, so it is marked unedited and
                            // the save and cancel commands skip it.
                            copyList.IsEdited = false;
                            if (duplicatePos != -1)
                                P25Networks.Insert(duplicatePos, copyList);
                            else
                                P25Networks.Add(copyList);

                            copyList.RefereshP25WANForAAC();
                            NotifyOfPropertyChange(() => WANsCountForGlobal);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "LoadNewGlobalWANList()", ex.Message, ex.StackTrace });
                throw;
            }
        }


        /// <summary>
        /// Applies the first list of the multi-selection to the personality through
        /// BaseList.UseGlobalList and then opens it. With an empty or missing selection, only the
        /// trace entries are written.
        /// </summary>
        public void UseGlobalWANList(object data)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.BaseP25WANGlobal, "P25WanListGridViewModel", new object[] { "UseGlobalWANList()" });

                if (SelectedP25NetWorksCollection != null && SelectedP25NetWorksCollection.Count > 0)
                {
                    SelectedP25Networks = (P25NetworksViewModel)SelectedP25NetWorksCollection[0];
                    (_baseListItem as BaseList).UseGlobalList(CurrentP25WanListModel, ListType.P25WAN);
                    _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.BaseP25WAN);
                    HyperLinkClick(SelectedP25NetWorksCollection[0]);
                }

                Logger.TraceExitMethod(Logger.ScreenType.BaseP25WANGlobal, "P25WanListGridViewModel", new object[] { "UseGlobalWANList()" });
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "UseGlobalWANList()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Turns a list into a global one: it sets Scope, records the radio type of the current
        /// synopsis, and writes the YAML file. Created and modified dates get the same current date
        /// and time, joined by two spaces. If the write fails, Scope goes back to false.
        /// </summary>
        public void MakeGlobalWANList(GlobalModelBase globalModelBaseObj, string fileName)
        {
            globalModelBaseObj.Scope = true;
            globalModelBaseObj.RadioTypeForGS = (string)PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadioType;
            globalModelBaseObj.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
            globalModelBaseObj.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
            // On success, the file's last-write time is stored in GsFileDateTime.
            // VerifyPersonalityGlobalOptions later compares it for exact equality with the file's
            // time to detect outside edits.
            if (new YAMLPersSerializer().GlobalSetYAMLSerialization(globalModelBaseObj, fileName, false))
            {
                DateTime lastModified = File.GetLastWriteTime(fileName);
                globalModelBaseObj.GsFileDateTime = lastModified;
            }
            else
                globalModelBaseObj.Scope = false;
        }


        /// <summary>
        /// Marks the global WAN grid's BaseList with IsWanMakeGlobal before asking this grid's
        /// BaseList to make the selected list global.
        /// </summary>
        public void MakeGlobalWANList(object data)
        {
            try
            {
                SelectedP25Networks = data as P25NetworksViewModel;
                if (SelectedP25Networks != null)
                {
                    (GlobalViewModel.Instance.WANGridViewModel.BaselistItem as BaseList).IsWanMakeGlobal = true;
                    (_baseListItem as BaseList).MakeGlobalList(ListType.P25WAN);
                }
                // Published even when data is not a list view model and nothing was made global.
                _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.BaseP25WAN);

                Logger.TraceExitMethod(Logger.ScreenType.BaseP25WANGlobal, "P25WanListGridViewModel", new object[] { "MakeGlobalWANList()" });
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "MakeGlobalWANList()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Makes the given list local through BaseList.MakeLocalList and publishes BaseP25WAN. The
        /// info log line reads the selected list's Name.
        /// </summary>
        public void MakeLocalWANList(object data)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "MakeLocalWANList()" });

                SelectedP25Networks = data as P25NetworksViewModel;
                (_baseListItem as BaseList).MakeLocalList(ListType.P25WAN);
                _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.BaseP25WAN);
                Logger.Info(Logger.ScreenType.BaseP25WANGlobal, "P25WanListGridViewModel", new object[] { "MakeLocalWANList()", "Make Local WANList: ", SelectedP25Networks.Name });
                Logger.TraceExitMethod(Logger.ScreenType.BaseP25WANGlobal, "P25WanListGridViewModel", new object[] { "MakeLocalWANList()" });
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "MakeLocalWANList()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Fills P25list from the models held by P25listCopy. It appends one new view model per
        /// licensed item and per unlicensed network to the existing collections; it does not
        /// replace them. P25listCopy is disposed at the end, so callers must not use it afterwards.
        /// </summary>
        public void CopyP25WANLists(P25NetworksViewModel P25list, P25NetworksViewModel P25listCopy, String dirName)
        {
            P25list.Name = P25listCopy.Name;
            P25list.Scope = true;

            foreach (ChildDataElementModel conventional in P25listCopy.CurrentP25NetworksModel.ListItem)
            {
                P25NetworkViewModel sliceCopy = new P25NetworkViewModel((P25NetworkModel)conventional);
                P25list.P25Networks.Add(sliceCopy);
            }

            foreach (P25NetworkModel unlicensedCoveyModel in P25listCopy.CurrentP25NetworksModel.UnlicensedNetworks)
            {
                P25NetworkViewModel unlicensedCoveyViewModel = new P25NetworkViewModel(unlicensedCoveyModel);
                P25list.UnlicensedNetworks.Add(unlicensedCoveyViewModel);
            }

            P25list.RefereshP25WANForAAC();
            // The count covers both kinds of network. For example, 3 licensed and 2 unlicensed
            // give 5.
            P25list.P25NetworksCount = P25list.P25Networks.Count + P25list.UnlicensedNetworks.Count;
            // dirName is read as a file path. The view model and its model both get that file's
            // last-write time, which is the value the verification pass compares later.
            DateTime lastModified = File.GetLastWriteTime(dirName);
            P25list.GsFileDateTime = lastModified;

            // added for lazy loading
            DateTime lastModifiedDate = File.GetLastWriteTime(dirName);
            P25list.CurrentP25NetworksModel.GsFileDateTime = lastModifiedDate;
            P25list.IsEdited = false;
            if (P25listCopy != null)
                ((IDisposable)P25listCopy).Dispose();
        }




        /// <summary>
        /// Replaces the target's network collection with fresh view models built from
        /// copy.P25WANCollection, each using the target's _nameHolder. Scope is set to true, the
        /// count is updated and the file timestamp is stored. VerifyPersonalityGlobalOptions uses
        /// this to pull a changed global file into a personality list; copy is disposed at the end.
        /// </summary>
        public void CopyP25Networks(P25NetworksViewModel p25Networks, P25NetworksViewModel copy, String dirName)
        {
            p25Networks.Name = copy.Name;
            p25Networks.Scope = true;
            ObservableCollection<P25NetworkViewModel> p25NetworkCollections = new ObservableCollection<P25NetworkViewModel>();
            foreach (P25NetworkViewModel p25NetworkViewModel in copy.P25WANCollection)
            {
                P25NetworkViewModel copyViewModel = new P25NetworkViewModel(p25NetworkViewModel, p25Networks._nameHolder, p25NetworkViewModel.Name);
                p25NetworkCollections.Add(copyViewModel);
            }
            // The whole collection is swapped rather than appended to, so networks the target held
            // before are dropped. The count then reflects only the copied networks, with no
            // unlicensed ones.
            p25Networks.P25Networks = p25NetworkCollections;
            p25Networks.P25NetworksCount = p25Networks.P25Networks.Count;
            DateTime lastModified = File.GetLastWriteTime(dirName);
            p25Networks.GsFileDateTime = lastModified;
            p25Networks.IsEdited = false;
            p25Networks.RefereshP25WANForAAC();
            if (copy != null)
                ((IDisposable)copy).Dispose();
        }


        /// <summary>
        /// Deletes the selected list, in one of two ways. On a personality page, after the user
        /// confirms, the single selected list is emptied through its own remove methods and dropped
        /// only when removal succeeds. On the global page, every list in the multi-selection is
        /// removed from the grid and deleted through BaseList.DeleteList.
        /// </summary>
        public void DeleteSelectedP25WANList()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "DeleteSelectedP25WANList()" });
                bool deleted = true;
                int seek;
                int startPos;
                ObservableCollection<P25NetworkViewModel> p25WanListSelected = new ObservableCollection<P25NetworkViewModel>();
                ObservableCollection<P25NetworkViewModel> unlicensedWanListSelected = new ObservableCollection<P25NetworkViewModel>();
                if (!IsGlobalPage)
                {
                    P25NetworksViewModel newSelectedList;
                    // A null SelectedP25Networks skips the prompt and every step inside, so only
                    // the trace entries are written.
                    if (SelectedP25Networks != null && RPMMessageBox.Show(Translate.Translate("WANListDelMakeLocalSiteMsg").ToString(), Translate.Translate("DeleteHeader").ToString(), System.Windows.MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        RPM2_Utilities.ProgressBar.ShowProgressBar(Translate.Translate("DeleteP25WANList").ToString());
                        newSelectedList = SelectedP25Networks;
                        // A view model is added for every licensed and unlicensed model item, so
                        // the removal steps below see every stored network.
                        foreach (ChildDataElementModel licensedP25Orth in SelectedP25Networks.CurrentP25NetworksModel.ListItem)
                        {
                            P25NetworkViewModel licensedP25OrthViewModel = new P25NetworkViewModel((P25NetworkModel)licensedP25Orth);
                            SelectedP25Networks.P25Networks.Add(licensedP25OrthViewModel);
                        }

                        foreach (ChildDataElementModel unLicensedP25Orth in SelectedP25Networks.CurrentP25NetworksModel.UnlicensedNetworks)
                        {
                            P25NetworkViewModel unLicensedP25OrthViewModel = new P25NetworkViewModel((P25NetworkModel)unLicensedP25Orth);
                            SelectedP25Networks.UnlicensedNetworks.Add(unLicensedP25OrthViewModel);
                        }
                        SelectedP25Networks.RefereshP25WANForAAC();
                        // When the list has no licensed networks, both removal steps are skipped,
                        // even for unlicensed networks, and deleted stays true. The list is then
                        // deleted directly.
                        if (newSelectedList.P25Networks != null && newSelectedList.P25Networks.Count > 0)
                        {
                            startPos = 0;
                            while (startPos < newSelectedList.P25Networks.Count)
                            {
                                p25WanListSelected.Add(newSelectedList.P25Networks[startPos]);
                                startPos++;
                            }

                            seek = 0;
                            while (seek < newSelectedList.UnlicensedNetworks.Count)
                            {
                                unlicensedWanListSelected.Add(newSelectedList.UnlicensedNetworks[seek]);
                                seek++;
                            }
                            // Unlicensed networks are removed first, with SelectedNetworks holding
                            // all of them. Then the licensed ones are removed with
                            // OnRemove(false), whose result decides whether the list itself is
                            // deleted.
                            newSelectedList.SelectedNetworks = unlicensedWanListSelected;
                            newSelectedList.OnRemoveUnlicensed();

                            newSelectedList.SelectedNetworks = p25WanListSelected;
                            deleted = newSelectedList.OnRemove(false);
                        }
                        // A false result from OnRemove keeps the list, its model and the grid
                        // unchanged.
                        if (deleted)
                        {
                            if (newSelectedList != null)
                                ((IDisposable)newSelectedList).Dispose();
                            // The whole grid collection is cleared. The personality-page add path
                            // keeps a personality at one list.
                            P25Networks.Clear();
                            CurrentPersonalityModel.RemoveList<P25NetworksModel>(CurrentP25WanListModel, newSelectedList.CurrentP25NetworksModel);
                            NotifyOfPropertyChange(() => HasP25NetWorksCollection);
                            NotifyOfPropertyChange(() => IsWANListCountReached);
                        }
                        // The progress bar is stopped and BaseP25WAN is published whether or not
                        // the deletion happened.
                        RPM2_Utilities.ProgressBar.StopProgressbar();
                        _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.BaseP25WAN);
                    }
                }
                else if (SelectedP25NetWorksCollection != null && SelectedP25NetWorksCollection.Count > 0)
                {
                    if (RPMMessageBox.Show(Translate.Translate("AreYouSureRefDelMsg").ToString(), Translate.Translate("DeleteHeader").ToString(), System.Windows.MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        RPM2_Utilities.ProgressBar.ShowProgressBar(Translate.Translate("DeleteP25WANList").ToString());
                        for (int i = 0; i < SelectedP25NetWorksCollection.Count; i++)
                        {
                            P25NetworksViewModel deleteList = (P25NetworksViewModel)SelectedP25NetWorksCollection[i];
                            // Each licensed and unlicensed item gets the current personality model
                            // attached before BaseList.DeleteList runs for its list.
                            foreach (DataElementModel p25Network in deleteList.CurrentP25NetworksModel.ListItem)
                            {
                                p25Network.CurrentPersonalityModel = CurrentPersonalityModel;
                            }
                            foreach (DataElementModel p25Network in deleteList.CurrentP25NetworksModel.UnlicensedNetworks)
                            {
                                p25Network.CurrentPersonalityModel = CurrentPersonalityModel;
                            }
                            // Each list is removed from the grid and then set as BaseList's
                            // selected list, because DeleteList acts on that selected list.
                            P25Networks.Remove(deleteList);
                            (_baseListItem as BaseList).SelectedP25WANList = deleteList;
                            (_baseListItem as BaseList).DeleteList(CurrentP25WanListModel, ListType.P25WAN);
                            if (deleteList != null)
                                ((IDisposable)deleteList).Dispose();
                        }
                        RPM2_Utilities.ProgressBar.StopProgressbar();
                        _eventAggregator.Publish(new P25NetworksEventAggregator(true));
                        NotifyOfPropertyChange(() => HasP25NetWorksCollection);
                        NotifyOfPropertyChange(() => IsWANListCountReached);
                        NotifyOfPropertyChange(() => WANsCountForGlobal);
                        // DEL_BaseP25WAN is published when the last list is gone, and BaseP25WAN
                        // while any list remains.
                        _eventAggregator.PublishOnUIThreadAsync((P25Networks.Count <= 0) ? ViewModelEnum.DEL_BaseP25WAN : ViewModelEnum.BaseP25WAN);
                    }
                }

                Logger.TraceExitMethod(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "DeleteSelectedP25WANList()" });
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "DeleteSelectedP25WANList()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Opens a list. On the global page, a list opened for the first time has its own
        /// IsGlobalPage set and its AAC state refreshed once; later opens skip that work.
        /// </summary>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                SelectedP25Networks = clicked as P25NetworksViewModel;
                // This needs clicked to be a list view model, because the cast result is read
                // without a null check.
                if (IsGlobalPage && !SelectedP25Networks.IsGlobalPage)
                {
                    SelectedP25Networks.IsGlobalPage = true;
                    SelectedP25Networks.RefereshP25WANForAAC();
                }
                _eventAggregator.Publish(ViewModelEnum.BaseP25WANGlobal);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "HyperLinkClick()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Generates a unique name for p25 list option.
        /// </summary>
        /// <returns>Generated Unique Name</returns>
        public String GenerateUniqueName()
        {
            // An empty grid gives "P25LS001". Otherwise the prefix and 3 are passed to
            // CommonFunctionalities.GetUniqueName together with the existing lists.
            String p25WANListName = "P25LS";

            // Check for uniqueness, id exists generate unique and assign
            String name = P25Networks.Count > 0 ? CommonFunctionalities.GetUniqueName(P25Networks, p25WANListName, 3) : p25WANListName + "001";

            return name;
        }

        /// <summary>
        /// The global page works on the user's multi-selection. A personality page always works on
        /// all of its lists.
        /// </summary>
        public override ObservableCollection<object> GetSelectedSets()
        {
            if (IsGlobalPage) return SelectedP25NetWorksCollection;

            return P25Networks;
        }

        /// <summary>
        /// Adds the translated Name and Type columns and returns true. A null header list returns
        /// false and nothing is added.
        /// </summary>
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            var bRes = false;
            if (pHeader != null)
            {
                pHeader.Add(Translate.Translate("Name").ToString());
                pHeader.Add(Translate.Translate("Type").ToString());
                bRes = true;
            }
            return bRes;
        }

        /// <summary>
        /// Returns the translated object itself, not a string.
        /// </summary>
        public override object DispNoSetSelectedErrMsg()
        {
            return Translate.Translate("NoP25WANListSelected");
        }

        /// <summary>
        /// Add ID object for Import operations
        /// </summary>
        /// <returns>P25 SingleideentifierViewModel object</returns>
        public virtual object AddData()
        {
            // During import, each call creates one list through AddP25WanList and returns the last
            // element of the grid, which is the list just added.
            AddP25WanList();
            return P25Networks[P25Networks.Count - 1];
        }

        /// <summary>
        /// Copies every P25 WAN list model of an imported personality into this one. Each model is
        /// wrapped in a view model in the multi-selection, and DuplicateP25WANList(true) copies
        /// them inline. The source models are then removed from the imported personality and the
        /// selection is cleared.
        /// </summary>
        public virtual void CompleteImport(object data)
        {
            try
            {
                P25WanListGridModel importParentModel = (data as PersonalityModel).GetList<P25WanListGridModel>(ModelListType.P25WAN);
                if (importParentModel != null)
                {
                    int i;
                    // The count is read once before the loop. Using i as the index into the
                    // selection assumes the selection was empty on entry.
                    int connvSiteCount = importParentModel.ListCollection.Count;

                    for (i = 0; i < connvSiteCount; i++)
                    {
                        P25NetworksModel p25SiteModel = importParentModel.ListCollection[i] as P25NetworksModel;
                        SelectedP25NetWorksCollection.Add(new P25NetworksViewModel((data as PersonalityModel), p25SiteModel, _dockAwareWindowManager));
                        ((P25NetworksViewModel)SelectedP25NetWorksCollection[i]).CurrentP25NetworksModel = p25SiteModel;
                    }

                    // The import flag makes the duplication run at once on this thread, so the
                    // source models are still present when the copies are made.
                    DuplicateP25WANList(true);

                    int j;
                    // Walks from the last index down, so removing an entry does not shift the
                    // entries still to be visited.
                    for (j = importParentModel.ListCollection.Count - 1; j >= 0; j--)
                    {
                        (data as PersonalityModel).RemoveList<P25NetworksModel>(importParentModel, importParentModel.ListCollection[j]);
                    }

                    // The selection is cleared so the wrapped import lists do not stay selected
                    // after the import.
                    SelectedP25NetWorksCollection.Clear();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "CompleteImport()", ex.Message, ex.StackTrace });
                throw;
            }
        }



        /// <summary>
        /// Command entry for the duplicate button; it always takes the non-import path.
        /// </summary>
        public void DuplicateP25WANList()
        {
            DuplicateP25WANList(false);
        }

        public void DuplicateP25WANList(bool bImportOperation)
        {
            try
            {
                if (SelectedP25NetWorksCollection != null && SelectedP25NetWorksCollection.Count > 0)
                {
                    // A personality page may end up with only one list. For example, 1 existing
                    // list plus 1 selected gives 2, so the limit message is shown and nothing is
                    // copied.
                    if (!IsGlobalPage && (P25Networks.Count + SelectedP25NetWorksCollection.Count) > 1)
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToExceedLocalP25WANListLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }
                    // No page may go past 512 lists. For example, 510 existing plus 3 selected
                    // gives 513, so the copy is refused.
                    if ((P25Networks.Count + SelectedP25NetWorksCollection.Count) > 512)
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToExceedP25WANListLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }
                    // With CancellationToken.None, the continuation cannot be cancelled; it always
                    // runs after the copy, whether the copy succeeded or faulted.
                    CancellationToken cancellationToken = CancellationToken.None;

                    // Outside import the copy runs on a worker thread and the continuation runs on
                    // the thread that called this method, so the progress bar shown below is
                    // already up while the copy runs.
                    if (!bImportOperation)
                        Task.Factory.StartNew<string>(AsyncDuplicateSets).ContinueWith(AsyncDuplicateEnd, cancellationToken, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                    //1. The continuation also runs when the first task faulted, so the progress bar is
                    //	 stopped; it then shows no result, as we won't have final network lists.
                    //3. At this point we only can act in UI thread, not on the task thread where the return value of
                    //   AsyncCopyLists is. It's not UI so we can't act on it there.

                    if (bImportOperation)
                    {
                        // During import, the copy runs inline on the calling thread. Its string
                        // result is wrapped in a completed task so the same end handler stops the
                        // progress bar and publishes the messages.
                        RPM2_Utilities.ProgressBar.ShowProgressBarInUIThread("Importing P25 WAN List(s)");
                        AsyncDuplicateEnd(Task.FromResult(AsyncDuplicateSets()));
                    }
                    else
                    {
                        RPM2_Utilities.ProgressBar.ShowProgressBarInUIThread("Duplicating Selected P25 WAN List(s)");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "DuplicateP25WANList()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Runs the global-file writes on the application dispatcher and waits for them, because
        /// AsyncDuplicateSets may call this from a worker thread.
        /// </summary>
        public void DuplicateOfGlobalP25WANList(ObservableCollection<object> wanListCollection)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<ObservableCollection<object>>(AsyncDuplicateOfGlobalP25WANList), wanListCollection);
        }

        /// <summary>
        /// Writes each given list to its own .wanx file in the global directory, but only when no
        /// file of that name exists yet; existing files are left untouched. Lists without a name,
        /// or any list when no global directory is set, are skipped.
        /// </summary>
        public void AsyncDuplicateOfGlobalP25WANList(ObservableCollection<object> wanListCollection)
        {
            P25NetworksViewModel vm;
            StringBuilder existingWanListNames = null;
            ObservableCollection<object> createdP25WanList = new ObservableCollection<object>();

            foreach (object obj in wanListCollection)
            {
                vm = (P25NetworksViewModel)obj;
                if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(vm.Name))
                {
                    // The path is built from the directory and the list name. For example, a list
                    // named "P25LS002" is written to "<dir>\P25LS002.wanx".
                    string fileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + vm.Name + ".wanx";
                    if (!File.Exists(fileName))
                    {
                        // Scope is set before serializing, so the file holds a global list. It
                        // goes back to false when the write fails.
                        vm.Scope = true;
                        if (!new YAMLPersSerializer().GlobalSetYAMLSerialization(vm, fileName, false))
                            vm.Scope = false;

                        Logger.Info(Logger.ScreenType.BaseP25WANGlobal, "P25WanListGridViewModel", new object[] { "AsyncDuplicateOfGlobalP25WANList()", "Created P25 WAN List: ", vm.Name });
                        continue;
                    }
                    else
                    {
                        if (existingWanListNames == null)
                            existingWanListNames = new StringBuilder();

                        existingWanListNames.AppendLine("\nP25 WAN List Name - " + vm.Name);
                        createdP25WanList.Add(vm);
                    }
                }
            }
        }

        /// <summary>
        /// Does the copy behind duplication and import. For each selected list it either merges the
        /// imported list into an existing model (import with overwrite) or creates a new model
        /// through DuplicateList. A new model is capped at 512 items, wrapped in a view model and
        /// added to the grid on the UI thread. Global lists copied onto a personality page are also
        /// written out as global files at the end.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            P25NetworksViewModel retSet;
            // ToList takes a snapshot, so lists added to the selection while the loop runs are not
            // visited.
            List<object> selectedP25Networks = SelectedP25NetWorksCollection.ToList();
            P25WanListGridModel wanListGridModel = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
            ObservableCollection<ListChildModel> groupLists;
            ObservableCollection<object> createdP25WanList = new ObservableCollection<object>();

            StringBuilder sbNames = null;
            // The shared overwrite flag is set to true before the loop and is not reset afterwards
            // in this method.
            if (!ImportViewModel._overwrite)
                ImportViewModel._overwrite = true;

            foreach (P25NetworksViewModel p25Network in selectedP25Networks)
            {
                groupLists = wanListGridModel.ListCollection;
                // A generated name is the default. During import it is replaced by the imported
                // list's own name below.
                string newName = GenerateUniqueName();
                P25NetworksModel existingP25Network = null;

                // During import the code looks for the model to merge into. On the global page
                // that is the first model with the same name; on a personality page it is simply
                // the first model in the grid, whatever its name.
                if (ImportViewModel.ImportInitiated)
                {
                    newName = p25Network.Name;
                    foreach (P25NetworksModel p25NetworkModel in groupLists)
                    {
                        if (IsGlobalPage && p25NetworkModel.Name == p25Network.Name)
                        {
                            existingP25Network = p25NetworkModel;
                            if (ImportViewModel._overwrite)
                                break;

                            newName = GenerateUniqueName();
                            break;
                        }
                        else if (!IsGlobalPage)
                        {
                            existingP25Network = p25NetworkModel;
                            if (ImportViewModel._overwrite)
                                break;

                            newName = GenerateUniqueName();
                            break;
                        }
                    }
                }

                // The condition reduces to import running with overwrite on. When no target model
                // was found, control falls through to the normal duplicate path.
                if (ImportViewModel.ImportInitiated && (!ImportViewModel.ImportInitiated || ImportViewModel._overwrite))
                {
                    if (existingP25Network != null)
                    {
                        if (!ImportViewModel.ImportInitiated)
                            continue;

                        if (!ImportViewModel._overwrite)
                            continue;

                        // List-level properties are passed to SetOverrideProperty with a view
                        // model over the existing model first and one over the imported model
                        // second.
                        ImportBase.SetOverrideProperty(new P25NetworksViewModel(CurrentPersonalityModel, existingP25Network, _dockAwareWindowManager), new P25NetworksViewModel(CurrentPersonalityModel, p25Network.CurrentP25NetworksModel, _dockAwareWindowManager));
                        // The running item count starts at the existing list's size and grows with
                        // each appended item. Appending stops at MaxSiteListChannelCount. For
                        // example, with 3 existing items and a limit of 4, only the first item
                        // that does not overwrite another is appended.
                        int totalChannelCount = Convert.ToInt32(existingP25Network.ListItem.Count);
                        foreach (P25NetworkModel p25NetworkModel in p25Network.CurrentP25NetworksModel.ListItem)
                        {
                            bool isOverwriten = false;
                            // First check by name and numerical.. overwrite
                            if (IsGlobalPage)
                            {
                                foreach (P25NetworkModel conModel in existingP25Network.ListItem)
                                {
                                    // An imported item overwrites an existing one when the names
                                    // are equal, or when both names are null, empty or whitespace.
                                    if ((p25NetworkModel.Name == conModel.Name) || ((string.IsNullOrEmpty(p25NetworkModel.Name) || string.IsNullOrWhiteSpace(p25NetworkModel.Name)) && (string.IsNullOrEmpty(conModel.Name) || string.IsNullOrWhiteSpace(conModel.Name))))
                                    {
                                        ImportBase.SetOverrideProperty(new P25NetworkViewModel(conModel), new P25NetworkViewModel(p25NetworkModel));
                                        isOverwriten = true;
                                        break;
                                    }
                                }

                                // On the global page, items that overwrite in place do not count
                                // toward the limit. On a personality page nothing is matched by
                                // name, so every item is appended, subject to the limit.
                                if (isOverwriten)
                                    continue;
                            }


                            if (totalChannelCount < CommonFunctionalities.MaxSiteListChannelCount)
                            {
                                totalChannelCount++;
                                // Error UI updates are turned off around each DuplicateListItem
                                // call and turned back on right after it.
                                CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                                CurrentPersonalityModel.DuplicateListItem<P25NetworkModel>(existingP25Network, p25NetworkModel, true);
                                CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                            }
                        }

                        // Only the first imported item's name is checked through
                        // ValidateNameForOpenPers.
                        if (p25Network.CurrentP25NetworksModel.ListItem.Count > 0)
                        {
                            ((P25NetworkModel)p25Network.CurrentP25NetworksModel.ListItem[0]).ValidateNameForOpenPers();
                        }

                        // The merged model gets a fresh view model that is wired for name checks
                        // and linked to the BaseList. It is not added to P25Networks here; on the
                        // global page it is marked edited, stamped with the current date and time,
                        // and set global.
                        P25NetworksViewModel overwriteP25Networks = new P25NetworksViewModel(CurrentPersonalityModel, existingP25Network, _dockAwareWindowManager);
                        overwriteP25Networks.IsNameUnique += new EventHandler<ValidStringEventArgs>(IsNameUnique);
                        overwriteP25Networks.Baselist = this.BaselistItem;
                        if (IsGlobalPage)//if global then copy is the tmp
                        {
                            overwriteP25Networks.IsEdited = true;
                            overwriteP25Networks.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            overwriteP25Networks.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            overwriteP25Networks.SetGlobal(IsGlobalPage);
                        }
                        continue;
                    }
                }

                // Error UI updates are turned off while DuplicateList copies the source model
                // under the "P25LS" prefix.
                CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                P25NetworksModel newP25NetworksModel = CurrentPersonalityModel.DuplicateList<P25NetworksModel>(ModelListType.P25WAN, p25Network.CurrentP25NetworksModel, "P25LS", ImportViewModel.ImportInitiated) as P25NetworksModel;
                CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                if (newP25NetworksModel.ListItem.Count > 0)
                {
                    ((P25NetworkModel)newP25NetworksModel.ListItem[0]).ValidateNameForOpenPers();
                }
                // The generated name is applied first. During import it is then replaced by the
                // source model's name.
                newP25NetworksModel.Name = newName;
                // Items at index 512 and above are removed from the end. For example, 515 items
                // lose indices 514, 513 and 512, which leaves 512.
                if (newP25NetworksModel.ListItem.Count > 512)
                {
                    for (int j = newP25NetworksModel.ListItem.Count - 1; j >= 512; j--)
                    {
                        CurrentPersonalityModel.RemoveListItems<P25NetworkModel>(newP25NetworksModel, newP25NetworksModel.ListItem[j]);
                    }
                }
                if (ImportViewModel.ImportInitiated)
                {
                    newP25NetworksModel.Name = p25Network.CurrentP25NetworksModel.Name;
                }

                // The new model gets a view model with the same wiring as the overwrite path. On
                // the global page it is also marked edited, stamped with the current date and
                // time, and set global.
                retSet = new P25NetworksViewModel(CurrentPersonalityModel, newP25NetworksModel, _dockAwareWindowManager);
                retSet.IsNameUnique += new EventHandler<ValidStringEventArgs>(IsNameUnique);
                retSet.Baselist = this.BaselistItem;
                if (IsGlobalPage)
                {
                    retSet.IsEdited = true;
                    retSet.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                    retSet.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                    retSet.SetGlobal(IsGlobalPage);
                }

                // The add goes through the dispatcher because this method may run on a worker
                // thread. Invoke waits until it is done, so the grid already holds the list when
                // RenamingList is set.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>((_baseListItem as BaseList).AddList), retSet);
                RenamingList = retSet;
                // Only lists that were global and are copied onto a personality page are
                // collected, so they can be written out as global files afterwards.
                if (p25Network.Scope && !IsGlobalPage)
                    createdP25WanList.Add(retSet);

                Logger.Info(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "AsyncDuplicateSets()", "P25 WAN List ", p25Network.Name, " is duplicated" });
            }
            // Runs once after all lists are processed, with the collected lists.
            DuplicateOfGlobalP25WANList(createdP25WanList);
            NotifyOfPropertyChange(() => HasP25NetWorksCollection);
            NotifyOfPropertyChange(() => IsWANListCountReached);
            NotifyOfPropertyChange(() => WANsCountForGlobal);
            if (sbNames != null)
                return sbNames.ToString();

            return null;
        }

        /// <summary>
        /// Finishes a duplication on the UI thread, either as the continuation or through a direct
        /// call during import. A faulted copy is logged by its base exception. The progress bar is
        /// stopped in every case.
        /// </summary>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            // IsFaulted is checked before anything reads Result, because reading Result on a
            // faulted task would throw again.
            if (value.IsFaulted)
            {
                Exception baseException = value.Exception.GetBaseException();
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "AsyncDuplicateSets()", baseException.Message, baseException.StackTrace });
            }
            RPM2_Utilities.ProgressBar.StopProgressBarInUIThread();
            // With exactly one list, a personality page opens it and BaseP25WAN is published. With
            // none, DEL_BaseP25WAN is published. With two or more lists, nothing is published.
            if (P25Networks.Count == 1)
            {
                if (!IsGlobalPage)
                    HyperLinkClick(P25Networks[0]);

                _eventAggregator.Publish(ViewModelEnum.BaseP25WAN);
            }
            else if (P25Networks.Count == 0)
            {
                _eventAggregator.Publish(ViewModelEnum.DEL_BaseP25WAN);
            }

            // A message is shown only for a task that completed without fault and returned a
            // string.
            if (!value.IsFaulted && value.Result != null)
            {
                string result = value.Result.ToString();
                result.Insert(0, Translate.Translate("AACListDuplicateP25WAN").ToString() + "\n");
                RPMMessageBox.Show(result.ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Returns the first value from order up to totalCount that is not already in orderValues,
        /// or -1 when there is none. For example, with {2, 3} taken and order 2, a total of 4 gives
        /// 4 and a total of 3 gives -1. An order above the total, such as 5 with a total of 4,
        /// returns -1 at once.
        /// </summary>
        public int GenerateOrder(List<int> orderValues, int totalCount, int order)
        {
            if (order <= totalCount)
            {
                while (orderValues.Contains(order))
                {
                    order++;
                    if (order > totalCount)
                        return (-1);
                }
                return order;
            }
            else
                return (-1);
        }

        /// <summary>
        /// Writes one list to "&lt;dir&gt;\&lt;Name&gt;.wanx". Nothing is written when the global
        /// directory or the name is empty.
        /// </summary>
        public void SaveGlobalWANList(object obj)
        {
            try
            {
                P25NetworksViewModel p25ListToSave = obj as P25NetworksViewModel;
                if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(p25ListToSave.Name))
                {
                    string fileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25ListToSave.Name + ".wanx";
                    // The modified date and the cleared edit flag are set before serializing, so
                    // the file holds them.
                    p25ListToSave.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                    p25ListToSave.IsEdited = false;
                    // Only a successful write updates the stored file timestamps on the view model
                    // and its model.
                    if (new YAMLPersSerializer().GlobalSetYAMLSerialization(p25ListToSave, fileName, false))
                    {
                        DateTime lastModifiedDate = File.GetLastWriteTime(fileName);
                        p25ListToSave.GsFileDateTime = lastModifiedDate;
                        // added for Lazy Loading
                        DateTime lastWriteTime = File.GetLastWriteTime(fileName);
                        p25ListToSave.CurrentP25NetworksModel.GsFileDateTime = lastWriteTime;
                    }
                }

                // The progress bar is stopped even when nothing was written, so a bar shown by the
                // caller is always closed.
                RPM2_Utilities.ProgressBar.StopProgressbar();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "SaveGlobalWANList()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Saves every edited list in the multi-selection through each list's SaveGlobalWAN,
        /// reports how many files were saved, and then clears the selection. The selection is also
        /// cleared when nothing needed saving.
        /// </summary>
        public void SaveGlobalWANList()
        {
            try
            {
                // Global notifications are paused while saving and restored at the end, even
                // after an exception.
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);
                if (SelectedP25NetWorksCollection != null && SelectedP25NetWorksCollection.Count > 0)
                {
                    int tobesaveCount = 0;
                    bool IsToEnableProgBar = false;
                    foreach (object ele in SelectedP25NetWorksCollection)
                    {
                        // The loop stops at the first edited list, so the flag is true when any
                        // selected list is edited. Only then is the progress bar shown.
                        IsToEnableProgBar = (ele as P25NetworksViewModel).IsEdited;
                        if (IsToEnableProgBar)
                            break;
                    }
                    if (IsToEnableProgBar)
                        RPM2_Utilities.ProgressBar.ShowProgressBar("Saving Selected Global WAN(s)");

                    foreach (object trackRadio in SelectedP25NetWorksCollection)
                    {
                        P25NetworksViewModel p25ListToSave = trackRadio as P25NetworksViewModel;
                        if (p25ListToSave.IsEdited)
                        {
                            p25ListToSave.SaveGlobalWAN();
                            tobesaveCount += 1;
                        }
                    }

                    if (IsToEnableProgBar)
                        RPM2_Utilities.ProgressBar.StopProgressbar();

                    // The text depends on the count. For example, 1 saved list gets the singular
                    // sentence and 2 or more get the plural one, followed by the directory.
                    if (tobesaveCount > 0)
                    {
                        RPMMessageBox.Show((tobesaveCount == 1 ? "  File saved successfully " : " Files are saved successfully ") + "at\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                    }

                    SelectedP25NetWorksCollection.Clear();
                }
            }
            catch (Exception ex)
            {
                // The progress bar is stopped here too, so a failure partway through the save does
                // not leave it showing.
                RPM2_Utilities.ProgressBar.StopProgressbar();
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "SaveGLobalWANList()", ex.Message, ex.StackTrace });
                throw;
            }
            finally
            {
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }
        }

        /// <summary>
        /// Reads every .wanx file in the global directory and appends each P25NetworksViewModel it
        /// finds through AddP25WanList. Unlike LoadNewGlobalWANList, it does not check for lists
        /// already in the grid.
        /// </summary>
        public void LoadGlobalWANList()
        {
            try
            {
                string[] globalGridDetails = CommonFunctionalities.GetGlobalSetFileNames(CommonFunctionalities.DefaultGlobalSetDir, new string[] { "wanx" });
                RPM2_Utilities.ProgressBar.ShowProgressBar("Loading Global WAN(s)");
                for (int i = 0; i < globalGridDetails.Length; i++)
                {
                    string grpListName = Path.GetFileNameWithoutExtension(Path.GetFileName(globalGridDetails[i])).ToUpper();
                    var serializer = new YAMLPersSerializer();
                    var loadedObject = serializer.GlobalSetYAMLDeSerialization(globalGridDetails[i]);
                    // Objects of any other type are skipped without a message.
                    if (loadedObject.GetType().ToString() == "RPM2_ViewModel.P25NetworksViewModel")
                    {
                        P25NetworksViewModel copyList = loadedObject as P25NetworksViewModel;
                        copyList.IsEdited = false;
                        // Goes through AddP25WanList(vm), so each loaded list is wired for name
                        // checks and still gets a generated name when the file held none.
                        this.AddP25WanList(copyList);
                    }
                }
                RPM2_Utilities.ProgressBar.StopProgressbar();
                NotifyOfPropertyChange(() => WANsCountForGlobal);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "LoadGlobalWANList()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Works only on the global page. It reverts each edited list in the multi-selection
        /// through BaseList.CancelGlobalList, then reports how many were reverted and clears the
        /// selection. Unedited lists are left alone.
        /// </summary>
        public void CancelGlobalWANList()
        {
            try
            {
                if (IsGlobalPage && SelectedP25NetWorksCollection != null && SelectedP25NetWorksCollection.Count > 0)
                {
                    RPM2_Utilities.ProgressBar.ShowProgressBar(Translate.Translate("DeleteUnsaveP25WANList").ToString());
                    int revertedCount = 0;
                    for (int i = 0; i < SelectedP25NetWorksCollection.Count; i++)
                    {
                        P25NetworksViewModel listToDelete = (P25NetworksViewModel)SelectedP25NetWorksCollection[i];
                        if (listToDelete.IsEdited)
                        {
                            (_baseListItem as BaseList).SelectedP25WANList = listToDelete;
                            (_baseListItem as BaseList).CancelGlobalList(CurrentP25WanListModel, ListType.P25WAN);
                            revertedCount += 1;
                            // A per-list change notice makes each reverted list's count column
                            // refresh.
                            listToDelete.NotifyOfPropertyChange(() => listToDelete.P25NetworksCount);
                        }
                    }

                    NotifyOfPropertyChange(() => WANsCountForGlobal);
                    RPM2_Utilities.ProgressBar.StopProgressbar();

                    if (revertedCount > 0)
                    {
                        // Picks the singular or plural translation by the count, followed by a new
                        // line and the directory.
                        RPMMessageBox.Show("" + (revertedCount == 1 ? Translate.Translate("WANListFileRevertedSuccess") : Translate.Translate("WANListFilesRevertedSuccess")) + Environment.NewLine + "" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                    }
                    SelectedP25NetWorksCollection.Clear();
                    NotifyOfPropertyChange(() => HasP25NetWorksCollection);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "CancelGlobalWANList()", ex.Message, ex.StackTrace });
                throw;
            }
        }


        /// <summary>
        /// Adds the named global list to the grid through BaseList.AddGlobalList. If a global list
        /// with that name is already in the grid, nothing happens. The AAC notice is shown only
        /// when isAACPopUpRequired is set, lists already exist and no wildcard license exists.
        /// </summary>
        public void AddGlobalWanList(string WanListName, bool isAACPopUpRequired)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "AddGlobalWanList()" });

                bool islocal = false;
                P25NetworksViewModel copy = null;
                foreach (P25NetworksViewModel p25WANListLocals in P25Networks)
                {
                    if (p25WANListLocals.Name == WanListName && p25WANListLocals.Scope)
                    {
                        copy = p25WANListLocals;
                        islocal = true;
                        break;
                    }
                }

                if (!islocal)
                {
                    if (P25Networks.Count > 0 && !AACUtility.Instance.IsWildCardLicenseExist && isAACPopUpRequired)
                        RPMMessageBox.Show(Translate.Translate("P25WANlistAACMsg").ToString());

                    // On this path copy is still null, so BaseList gets a null selected list and
                    // the file name it should load.
                    RPM2_Utilities.ProgressBar.ShowProgressBar(Translate.Translate("SelectGlobalP25WANlist").ToString());
                    (_baseListItem as BaseList).SelectedP25WANList = copy;
                    (_baseListItem as BaseList).FileName = WanListName;
                    bool isAdded = (_baseListItem as BaseList).AddGlobalList(CurrentPersonalityModel, CurrentP25WanListModel, ListType.P25WAN);
                    RPM2_Utilities.ProgressBar.StopProgressbar();
                    _eventAggregator.Publish(ViewModelEnum.BaseP25WANGlobal);
                    Logger.TraceExitMethod(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "AddGlobalWanList()" });
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "AddGLobalWanList()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Checks every global list of the personality against its .wanx file. A missing file makes
        /// the list local. A file whose time differs from the stored one is reloaded into the list,
        /// unless the list or the reloaded file has non-editable networks, in which case the list
        /// becomes local. Each group gets one message naming its lists.
        /// </summary>
        public void VerifyPersonalityGlobalOptions()
        {
            try
            {
                if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                {
                    IsUseGlobalOperation = true;
                    P25NetworksViewModel p25List;
                    ObservableCollection<P25NetworksViewModel> modifiedGloList = new ObservableCollection<P25NetworksViewModel>();
                    ObservableCollection<P25NetworksViewModel> notFoundGloList = new ObservableCollection<P25NetworksViewModel>();
                    ObservableCollection<P25NetworksViewModel> aacRestrictedGloList = new ObservableCollection<P25NetworksViewModel>();
                    StringBuilder existingList;
                    StringBuilder notfoundList;
                    StringBuilder aacRestricted;
                    object loadedObject;
                    P25NetworksViewModel copyList;
                    bool isUpadateModel = false;
                    string gloName = "", filePath = "";

                    YAMLPersSerializer serializer = new YAMLPersSerializer();

                    // 3.14 - Only check for global .WANX options
                    foreach (object ele in P25Networks)
                    {
                        p25List = (P25NetworksViewModel)ele;
                        // 3.14 - Only check for global if WAN is, in fact - made global.
                        if (p25List.Scope)
                        {
                            filePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25List.Name + ".wanx";
                            // A list whose file no longer exists goes to the not-found group,
                            // whatever its timestamp.
                            if (File.Exists(filePath))
                            {
                                DateTime lastWriteTime = File.GetLastWriteTime(filePath);
                                // Exact equality with the stored time means no change; any
                                // difference, earlier or later, counts as a modification.
                                if (p25List.GsFileDateTime != lastWriteTime)
                                {
                                    // A year of 1 is the default DateTime, so a list that was
                                    // never stamped does not trigger the prompt. The flag is
                                    // reassigned for each modified list, so the last one decides
                                    // for the whole group.
                                    isUpadateModel = p25List.GsFileDateTime.Year != 1;
                                    bool isAACRestricted = false;
                                    // A list that already holds any non-editable network goes to
                                    // the AAC group and is not reloaded.
                                    if (p25List.P25Networks != null && p25List.P25Networks.Count > 0)
                                    {
                                        foreach (P25NetworkViewModel p25Network in p25List.P25Networks)
                                        {
                                            if (!p25Network.IsEditable)
                                            {
                                                isAACRestricted = true;
                                                break;
                                            }
                                        }

                                        if (isAACRestricted)
                                        {
                                            aacRestrictedGloList.Add(p25List);
                                            continue;
                                        }
                                    }
                                    modifiedGloList.Add(p25List);
                                }
                            }
                            else
                                notFoundGloList.Add(p25List);
                        }
                    }

                    if (modifiedGloList.Count > 0)
                    {
                        existingList = new StringBuilder();
                        // 3.20 - New pop-up that warns the settings are being changed to local and external use is not permitted
                        existingList.AppendLine(Translate.Translate("GlobalModifiedMsg1").ToString());
                        gloName = null;
                        foreach (P25NetworksViewModel conv in modifiedGloList)
                        {
                            // When the prompt will be shown, scopes are cleared first, and
                            // CopyP25Networks sets them back to true only for lists that are
                            // reloaded. Declining the prompt therefore leaves those lists local.
                            if (isUpadateModel)
                                conv.Scope = false;
                            gloName = gloName + conv.Name + ", ";
                        }
                        // 3.20 - Remove trailing comma
                        if (!string.IsNullOrEmpty(gloName))
                        {
                            // Removes the trailing ", ". For example, "A, B, " becomes "A, B".
                            gloName = gloName.Remove(gloName.Length - 2);
                            // 3.20 - New pop-up that gives the user more information about what was modified during the verification process
                            existingList.AppendLine(Translate.Translate("GlobalModifiedMsg2").ToString() + gloName); ;
                        }
                        // 3.20 - Final statement
                        existingList.AppendLine(Translate.Translate("GlobalModifiedMsg3").ToString());
                        existingList.AppendLine(Translate.Translate("GlobalModifiedMsg4").ToString());

                        // 3.20 - Do not show the message if user is turning off global properties
                        MessageBoxResult msg = isUpadateModel ? RPMMessageBox.Show(existingList.ToString(), "Global/Local", System.Windows.MessageBoxButton.YesNo) : MessageBoxResult.Yes;
                        // Without a prompt, the result counts as Yes and the lists are reloaded.
                        if (msg == MessageBoxResult.Yes)
                        {
                            foreach (P25NetworksViewModel conv in modifiedGloList)
                            {
                                filePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + conv.Name + ".wanx";
                                loadedObject = serializer.GlobalSetYAMLDeSerialization(filePath);
                                copyList = loadedObject as P25NetworksViewModel;
                                // The reloaded copy is treated as a non-global-page list before
                                // its AAC refresh. Its check runs without reference verification,
                                // so each restricted copy shows its own message and its list
                                // becomes local.
                                copyList.IsGlobalPage = false;
                                copyList.RefereshP25WANForAAC();
                                if (!CheckForAACRestriction(copyList, false))
                                {
                                    CopyP25Networks(conv, copyList, filePath);
                                }
                                else
                                    conv.Scope = false;

                                // The deserialized object is disposed once the reload attempt for
                                // that list is finished.
                                IDisposable disposableObject = loadedObject as IDisposable;
                                if (disposableObject != null)
                                    disposableObject.Dispose();
                            }
                        }
                    }

                    if (aacRestrictedGloList.Count > 0)
                    {
                        aacRestricted = new StringBuilder();
                        aacRestricted.AppendLine(Translate.Translate("GlobalModifiedAACMsg").ToString());
                        gloName = null;
                        foreach (P25NetworksViewModel conv in aacRestrictedGloList)
                        {
                            // Lists with non-editable networks become local, and all of their
                            // names are listed in one message.
                            conv.Scope = false;
                            gloName = gloName + conv.Name + ", ";
                        }
                        // 3.20 - Remove trailing comma
                        if (!string.IsNullOrEmpty(gloName))
                        {
                            gloName = gloName.Remove(gloName.Length - 2);
                            // 3.20 - New pop-up that gives the user more information about what was modified during the verification process
                            aacRestricted.AppendLine(Translate.Translate("GlobalModifiedMsg2").ToString() + gloName); ;
                        }
                        RPMMessageBox.Show(aacRestricted.ToString(), "Global/Local", System.Windows.MessageBoxButton.OK);
                    }

                    if (notFoundGloList.Count > 0)
                    {
                        notfoundList = new StringBuilder();
                        notfoundList.AppendLine(Translate.Translate("GlobalNotFoundMsg").ToString());
                        gloName = null;
                        foreach (P25NetworksViewModel conv in notFoundGloList)
                        {
                            // Lists whose file is missing become local, and all of their names are
                            // listed in one message.
                            conv.Scope = false;
                            gloName = gloName + conv.Name + ", ";
                        }
                        // 3.20 - Remove trailing comma
                        if (!string.IsNullOrEmpty(gloName))
                        {
                            gloName = gloName.Remove(gloName.Length - 2);
                            // 3.20 - New pop-up that gives the user more information about what was modified during the verification process
                            notfoundList.AppendLine(Translate.Translate("GlobalModifiedMsg2").ToString() + gloName); ;
                        }
                        RPMMessageBox.Show(notfoundList.ToString(), "Global/Local", System.Windows.MessageBoxButton.OK);
                    }
                    // The flag is cleared only after all three groups are handled.
                    IsUseGlobalOperation = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseP25WAN, "P25WanListGridViewModel", new object[] { "VerifyPersonalityGlobalOptions()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Makes local every global individual call set of the current personality that has a call
        /// pointing to the given network. A null base set, a missing set list or an empty set list
        /// leaves everything unchanged.
        /// </summary>
        public void MakeReferenceAsLocal(P25NetworkViewModel p25WAN)
        {
            if (PersonalityDistributor._currentPersViewModel.baseSetViewModel != null && PersonalityDistributor._currentPersViewModel.baseSetViewModel.IndividualCallSets != null && PersonalityDistributor._currentPersViewModel.baseSetViewModel.IndividualCallSets.Count > 0)
            {
                foreach (object individualCallSetObj in PersonalityDistributor._currentPersViewModel.baseSetViewModel.IndividualCallSets)
                {
                    IndividualCallSet individualCallSet = (IndividualCallSet)individualCallSetObj;
                    if (individualCallSet != null && individualCallSet.Scope && individualCallSet.IndividualCalls != null && individualCallSet.IndividualCalls.Count > 0)
                    {
                        foreach (IndividualCall individualCall in individualCallSet.IndividualCalls)
                        {
                            // The break ends the search within one set after its first match,
                            // while later sets are still checked.
                            if (individualCall.SelectedP25Wan != null && individualCall.SelectedP25Wan.Equals(p25WAN))
                            {
                                individualCallSet.Scope = false;
                                break;
                            }
                        }
                    }
                }
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #region - Properties

        /// <summary>
        /// Gets a value indicating whether P25WAN has collection.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasP25NetWorksCollection
        {
            get
            {
                // True as soon as the grid holds any list.
                return (P25Networks.Count > 0) ? true : false;
            }
        }

        public ObservableCollection<object> P25Networks
        {
            get
            {
                // The first read with no BaseList creates one and hands it the seed collection.
                // Every later read returns BaseList.P25WANLists, so setting BaselistItem changes
                // which collection this returns.
                object p25Wanlist = this._baseListItem;
                if (p25Wanlist == null)
                {
                    var _list = new BaseList();
                    _baseListItem = _list;
                    _list.P25WANLists = this._p25Networks;
                    return _p25Networks;
                }
                return (p25Wanlist as BaseList).P25WANLists;
            }
            set
            {
                // The backing field is used only when a BaseList is first created on read.
                _p25Networks = value;

                // Setting an empty collection also removes the first list model from the
                // personality's grid model. A null value or a non-empty one only replaces the
                // field.
                if (value != null && value.Count == 0)
                {
                    P25NetworksModel copiedP25List;
                    if (CurrentP25WanListModel.ListCollection[0] != null)
                    {
                        copiedP25List = CurrentP25WanListModel.ListCollection[0] as P25NetworksModel;
                    }
                    else
                    {
                        copiedP25List = null;
                    }
                    if (copiedP25List != null)
                    {
                        CurrentPersonalityModel.RemoveList<P25NetworksModel>(CurrentP25WanListModel, copiedP25List);
                    }
                }
                NotifyOfPropertyChange(() => this.P25Networks);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedP25NetWorksCollection
        {
            get
            {
                // Returns null while no BaseList exists, and the setter then does nothing, which
                // is why callers check this property for null.
                if (BaselistItem != null)
                    return (BaselistItem as BaseList).SelectedWanLists;

                return null;
            }
            set
            {
                if (BaselistItem != null)
                    (BaselistItem as BaseList).SelectedWanLists = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25NetworksViewModel SelectedP25Networks
        {
            get
            {
                // This needs a BaseList to exist. Reading P25Networks first creates one.
                return (_baseListItem as BaseList).SelectedP25WANList;
            }
            set
            {
                (_baseListItem as BaseList).SelectedP25WANList = value;
                NotifyOfPropertyChange(() => this.SelectedP25Networks);
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsWANListCountReached.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsWANListCountReached
        {
            get
            {
                int gridCount;
                // True from 512 lists up. For example, 511 gives false and 512 gives true.
                gridCount = P25Networks.Count >= 512 ? 1 : 0;
                return gridCount != 0;
            }
        }

        public bool IsGlobalPage
        {
            get
            {
                // The value comes from the current personality synopsis, so it follows whichever
                // page is showing, and is false when there is no synopsis.
                return PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage;
            }
            set
            {
                _isGlobalPage = value;
                NotifyOfPropertyChange(() => this.IsGlobalPage);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public GlobalSetsPersonality GlobalSetsObj
        {
            get { return null; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string WANsCountForGlobal
        {
            get
            {
                // For example, 3 lists give "(3)", and an empty grid gives an empty string.
                return (P25Networks != null && P25Networks.Count > 0) ? ("(" + Convert.ToString(P25Networks.Count) + ")") : string.Empty;
            }
        }

        public P25WanListGridModel CurrentP25WanListModel
        {
            get { return _currentP25WanListModel; }
            set { _currentP25WanListModel = value; }
        }

        public object BaselistItem
        {
            get { return _baseListItem; }
            set
            {
                // Uses the same field that the P25Networks getter fills when it creates a
                // BaseList, so every forwarding property follows the new object.
                _baseListItem = value;
                NotifyOfPropertyChange("BaselistItem");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25NetworksViewModel RenamingList
        {
            get { return this._renamingList; }

            set
            {
                _renamingList = value;
                NotifyOfPropertyChange("SelectedUserAliasLists");
            }
        }

        #endregion

    }
}
