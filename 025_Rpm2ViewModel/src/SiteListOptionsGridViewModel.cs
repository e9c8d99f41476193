/*
 * Manages a grid of site lists: either those of one open personality, or the global lists kept as
 * .slx files in the global set directory. IsGlobalPage, read from the shared BaseList, chooses
 * which. _baselist holds the shared state (SiteLists, SelectedSiteLists, SelectedSiteList), and
 * many operations set SelectedSiteList and then call a BaseList method. Duplication runs on a
 * thread-pool task that adds each copy through the UI dispatcher, and AsyncDuplicateEnd closes the
 * progress bar. Global lists are read and written with YAMLPersSerializer, and personality lists
 * marked global are checked against their files by last write time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Serves as the view model for both the personality site-list page and the global site-list
    /// page; Dispose(true) only unsubscribes this instance from the event aggregator.
    /// </summary>
    public class SiteListOptionsGridViewModel : ViewModelBase, ImportExport, IDisposable
    {
        /// <summary>
        /// The personality's SITEALIAS grid model; it is passed as the model argument to BaseList
        /// calls such as AddList, DeleteList, CancelGlobalList and UseGlobalList.
        /// </summary>
        SiteListGridModel _currentSiteListModel;
        public SiteListGridModel CurrentSiteListModel {
            get { return _currentSiteListModel; }
        }

        /// <summary>
        /// Set viewmodel properties
        /// </summary>
        /// <param name="personality">PersonalityModel</param>
        /// <param name="windowManager"></param>
        public SiteListOptionsGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            // When the personality's options do not yet contain the MenuSiteListsActive key, a
            // SITEALIAS list is created, so that one exists before GetList fetches it below.
            if (!CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.MenuSiteListsActive))
            {
                CurrentPersonalityModel.CreateList<SiteListGridModel>(ModelListType.SITEALIAS);
            }

            this._currentSiteListModel = personality.GetList<SiteListGridModel>(ModelListType.SITEALIAS);
            // This empty collection becomes BaseList.SiteLists only when Lists is first read while
            // no BaseList exists; if Baselist is assigned before that, this collection is never
            // used.
            this._siteList = new ObservableCollection<object>();
            this._dockAwareWindowManager = windowManager;
            // Lets LoadGlobalSiteListsFromDir show its loading progress bar, which it does only on
            // the global page.
            _isToShowLoadingProgessBar = true;
        }

        /// <summary>
        /// Builds a standalone instance: a fresh SITEALIAS list is created on
        /// CurrentPersonalityModel and then detached from it by clearing the list's
        /// CurrentPersonalityModel, IsGlobalPage is assigned false, and entry and exit are traced.
        /// Unlike the other constructor it also creates _selectedLists and keeps no window manager.
        /// </summary>
        public SiteListOptionsGridViewModel()
        {
            object[] param = { "SiteListOptionsGridViewModel()" };
            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
            
            this._currentSiteListModel = CurrentPersonalityModel.CreateList<SiteListGridModel>(ModelListType.SITEALIAS);
            _currentSiteListModel.CurrentPersonalityModel = null;
            IsGlobalPage = false;
            _siteList = new ObservableCollection<object>();
            _selectedLists = new ObservableCollection<object>();
            _isToShowLoadingProgessBar = true;

            object[] param1 = { "SiteListOptionsGridViewModel()" };
            Logger.TraceExitMethod(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param1);
        }
        
        #region Private Data Members
        SiteList _selectedList;
        ObservableCollection<object> _selectedLists;
        ObservableCollection<object> _siteList;
        bool _isToShowLoadingProgessBar;
        /// <summary>
        /// The first selected list during a personality-page duplication, kept while its WAN list
        /// reference is checked and possibly cleared.
        /// </summary>
        SiteList _importSiteList;
        bool _isGlobalPage;
        /// <summary>
        /// These back the IsMakeGlobalSelectionSiteList, IsMakeLocalSelectionSiteList and
        /// IsMakeGlobalLocalSelectionSiteList properties; writing the fields directly, as
        /// FindGlobalLocalOperationSiteList and CopySiteLists do, raises no change notification.
        /// </summary>
        bool _selection_only_make_global;
        bool _selection_only_make_local;
        bool _selection_mixed_global_local;
        /// <summary>
        /// Shared list state, created on the first read of Lists when null or supplied through
        /// Baselist; SelectedList and IsGlobalPage dereference it without a null check.
        /// </summary>
        BaseList _baselist;
        /// <summary>
        /// Backs RenamingList, which AsyncDuplicateSets sets to each list it creates.
        /// </summary>
        SiteList _renamingList;
        #endregion

        #region Methods to common load the site list grid page
        /// <summary>
        /// Deactivate the UI
        /// </summary>
        void DeactivateUI()
        {
            // Called from Dispose(true); after this the instance no longer receives event
            // aggregator messages.
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Raised by RaiseIsNameUnique to ask subscribers whether a name may be used; subscribers
        /// answer by setting Valid on the shared arguments.
        /// </summary>
        public virtual event EventHandler<ValidStringEventArgs> IsNameUnique;
        protected virtual void raise_IsNameUnique(object sender, ValidStringEventArgs e)
        {
            // The delegate is copied to a local first, so the null check and the call use the same
            // value even if a subscriber detaches in between.
            EventHandler<ValidStringEventArgs> handler = IsNameUnique;
            if (handler != null) { handler(sender, e); }
        }

        /// <summary>
        /// Returns Valid as left by the handlers; when several are attached they run in
        /// subscription order on the same arguments, so the last one to write Valid decides.
        /// </summary>
        public bool RaiseIsNameUnique(string name)
        {
            ValidStringEventArgs args = new ValidStringEventArgs(name);
            raise_IsNameUnique(this, args);
            return args.Valid;
        }

        /// <summary>
        /// Returns site list selected in the UI.
        /// </summary>
        /// <returns>Selected Obeservablecollection</returns>
        public override ObservableCollection<object> GetSelectedSets()
        {
            // On the global page only the lists picked in the grid count as the selection; on the
            // personality page the whole Lists collection is returned.
            if (IsGlobalPage)
            {
                return SelectedLists;
            }
            else
            {
                return Lists;
            }
        }

        /// <summary>
        /// Dialog to create new Site List.
        /// </summary>
        public void AddSiteList(SiteList viewModel)
        {
            // Adds an already built SiteList straight into BaseList.SiteLists, without going
            // through BaseList.AddList, then refreshes the bound properties; the count text and
            // the limit flag are refreshed only on the global page.
            object[] param;
            try
            {
                _baselist.SiteLists.Add(viewModel);
                RaisePropertyChanged("Lists");
                RaisePropertyChanged("HasSiteList");
                if (IsGlobalPage)
                {
                    NotifyOfPropertyChange("SitesCountForGlobal");
                    RaisePropertyChanged("IsSitelistsCountReached");
                }

                // Lists returns the same BaseList.SiteLists collection that just grew, so
                // HasSiteList is read after the add and the menu event follows the new count.
                if (HasSiteList)
                {
                    _eventAggregator.Publish(ViewModelEnum.MenuSiteListsActive);
                }
                else
                {
                    _eventAggregator.Publish(ViewModelEnum.MenuSiteListsDeActive);
                }
                
                param = new object[] { "AddSiteList()", "Site List Option", viewModel.Name, "is added." };
                Logger.Info(Logger.ScreenType.Global, "SiteListOptionsGridViewModel", param);
            }
            catch (Exception e)
            {
                // The message and stack trace are logged, then throw; rethrows the original
                // exception with its stack intact; the other catch blocks in this class follow the
                // same log-and-rethrow pattern.
                param = new object[] { "AddSiteList()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Creates a new list through BaseList.AddList on the SITEALIAS grid model. On the global
        /// page, the menu state is published asynchronously on the UI thread and the count
        /// properties are refreshed. On the personality page, the detailed page is opened for
        /// Lists[0], which requires Lists to be non-empty after the add.
        /// </summary>
        public void AddSiteList()
        {
            _baselist.AddList(CurrentSiteListModel, ListType.SITEALIAS);
            RaisePropertyChanged("Lists");
            RaisePropertyChanged("HasSiteList");
            if (IsGlobalPage)
            {
                // MenuSiteListsDeActive is chosen only when no list is left after the add.
                ViewModelEnum viewModelEnum = (HasSiteList == false) ? ViewModelEnum.MenuSiteListsDeActive : ViewModelEnum.MenuSiteListsActive;
                _eventAggregator.PublishOnUIThreadAsync(viewModelEnum);
            }

            if (!IsGlobalPage)
            {
                HyperLinkClick(Lists[0]);
            }
            else
            {
                RaisePropertyChanged("IsSitelistsCountReached");
                NotifyOfPropertyChange("SitesCountForGlobal");
            }
        }

        /// <summary>
        /// Delete site list in the UILayouts.
        /// </summary>
        public void DeleteSiteList()
        {
            // Deletes the selected lists after a license check and a confirmation dialog. On the
            // global page each selected list is deleted and disposed. On the personality page, a
            // list holding any non-editable site is not deleted and a message is shown instead. A
            // menu state event is published afterwards, even when the dialog was declined, but not
            // after the license message, which returns early.
            object[] param;
            try
            {
                param = new object[] { "DeleteSiteList()" };
                Logger.TraceEnterMethod(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                // Reading Lists creates the BaseList when none exists yet, so this check fails
                // only if BaseList.SiteLists itself is null.
                if (Lists != null)
                {
                    bool check = true;

                    // Without a license the whole deletion is refused before the confirmation
                    // dialog is shown.
                    if (!AACUtility.Instance.CheckForLicense())
                    {
                        string message = Translate.Translate("AACSysDel").ToString();
                        RPMMessageBox.Show(message, "AAC Delete", MessageBoxButton.OK);
                        return;
                    }
                    else
                    {
                        // Nothing is deleted when the confirmation dialog returns false, but the
                        // menu state below is still published.
                        if (_baselist.DeleteConfirmationDialogHandle())
                        {
                            ProgressBar.ShowProgressBar(Translate.Translate("DeleteSiteList").ToString());
                            if (IsGlobalPage)
                            {
                                // The progress bar shown above covers only this global-page loop;
                                // it is stopped before the personality-page branch runs.
                                foreach (SiteList li in SelectedLists)
                                {
                                    // Added for Xml Serializer YAML file
                                    foreach (DataElementModel model in li.CurrentSiteListModel.ListItem)
                                        model.CurrentPersonalityModel = CurrentPersonalityModel;

                                    // DeleteList takes no list argument, so the list to remove is
                                    // handed over by making it BaseList.SelectedSiteList first;
                                    // saving, cancelling and the global operations below use the
                                    // same handover.
                                    _baselist.SelectedSiteList = li;
                                    _baselist.DeleteList(CurrentSiteListModel, ListType.SITEALIAS);
                                    if (li != null)
                                    {
                                        ((IDisposable)li).Dispose();
                                    }
                                }
                            }
                            ProgressBar.StopProgressbar();
                            if (!IsGlobalPage)
                            {
                                foreach (SiteList list in SelectedLists)
                                {
                                    foreach (var model in list.SiteCollection)
                                    {
                                        // A single non-editable site is enough to block deletion
                                        // of its list.
                                        if (!((Site)model).IsEditable)
                                        {
                                            check = false;
                                            break;
                                        }

                                    }
                                    if (check == true)
                                    {
                                        _baselist.SelectedSiteList = list;
                                        _baselist.DeleteList(CurrentSiteListModel, ListType.SITEALIAS);
                                        // SelectedList reads BaseList.SelectedSiteList, which was
                                        // just set to this list, so the deleted list is what gets
                                        // disposed here.
                                        SiteList selected = this.SelectedList;
                                        if (selected != null)
                                        {
                                            ((IDisposable)selected).Dispose();
                                        }
                                        RaisePropertyChanged("Lists");
                                    }
                                    else
                                    {
                                        // The message is shown once for each blocked list.
                                        RPMMessageBox.Show("No privelege to delete the list.");
                                    }
                                }
                                if(check == true)
                                    Lists.Clear();
                            }
                            NotifyOfPropertyChange("HasSiteList");
                            NotifyOfPropertyChange("IsSitelistsCountReached");
                            NotifyOfPropertyChange("SitesCountForGlobal");
                        }

                        // Computed after the deletions. On the global page the event follows the
                        // remaining count, while the personality page always publishes
                        // MenuSiteListsActive asynchronously.
                        ViewModelEnum viewModelEnum = (Lists.Count == 0) ? ViewModelEnum.MenuSiteListsDeActive : ViewModelEnum.MenuSiteListsActive;
                        if (IsGlobalPage)
                            _eventAggregator.Publish(viewModelEnum);
                        else
                        {
                            _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.MenuSiteListsActive);
                        }
                    }
                }

                param = new object[] { "DeleteSiteList()" };
                Logger.TraceExitMethod(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
            }
            catch (Exception e)
            {
                param = new object[] { "DeleteSiteList()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Gets unique name for the set.
        /// </summary>
        /// <returns></returns>
        public string generate_UniqueName()
        {
            // Builds a name with the prefix STEL. With no lists the result is STEL01; otherwise
            // CommonFunctionalities.GetUniqueName picks one, given the current lists, the prefix
            // and the value 4.
            CommonFunctionalities objFunctionalities = new CommonFunctionalities();
            string prefix = "STEL";
            string name = null;
            if (this.Lists.Count > 0)
            {
                ObservableCollection<object> obsColl = new ObservableCollection<object>();
                foreach (SiteList model in Lists)
                {
                    object list = model;
                    obsColl.Add(model);
                }
                name = RPM2_Utilities.CommonFunctionalities.GetUniqueName(obsColl, prefix, 4);
            }
            else
                name = prefix + "01";

            return name;
        }

        /// <summary>
        /// Handler for a SiteList's IsNameUnique event: the sender is the list being renamed and
        /// e.Name is the proposed name. Valid starts true and changes only when the sender is in
        /// Lists. Both names are upper-cased before comparing, so stel01 and STEL01 clash. A
        /// non-null sender of any type other than SiteList throws InvalidCastException at the cast.
        /// </summary>
        public void viewModel_IsNameUnique(object sender, ValidStringEventArgs e)
        {
            e.Valid = true;
            if (Lists.Contains((SiteList)sender))
            {
                for (int i = 0; i < Lists.Count; i++)
                {
                    SiteList model = (SiteList)Lists[i];
                    if (model != sender && string.Compare(e.Name.ToUpper(), model.Name.ToUpper(), StringComparison.InvariantCulture) == 0)
                    {
                        // While a personality is being opened, a clash does not fail. Instead the
                        // other, already present list gets a freshly generated name and the scan
                        // goes on, so the incoming name is kept.
                        if (PersonalityDistributor._currentPersViewModel.OpenInProgress)
                        {
                            model.Name = generate_UniqueName();
                        }
                        else
                        {
                            // Outside an open, the first clash marks the name invalid and ends the
                            // scan.
                            e.Valid = false;
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region Top and Detailed page HyperLink
        /// <summary>
        /// HyperlinkClick method invoked on link click.
        /// </summary>
        /// <param name="clicked">Clicked Object</param>
        public void HyperLinkClick(object clicked)
        {
            // Opens the detailed page for the clicked list. The selection and the synopsis
            // Level4Name are set first. The view change is then published with IsEventAttached
            // true, and the list's model is published in a SiteListHyperlinkEA with the flag back
            // to false, so the flag is true only during the first publish. The as cast gives null
            // for anything that is not a SiteList, and reading its model then throws, which is
            // logged and rethrown.
            object[] param;
            try
            {
                SelectedList = clicked as SiteList;
                (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).Level4Name = SelectedList.CurrentSiteListModel.Name;
                CurrentPersonalityModel.IsEventAttached = true;
                _eventAggregator.Publish(ViewModelEnum.SiteListOptionsDetailedPageView);

                CurrentPersonalityModel.IsEventAttached = false;
                _eventAggregator.Publish(new SiteListHyperlinkEA(SelectedList.CurrentSiteListModel));
            }
            catch (Exception e)
            {
                param = new object[] { "HyperLinkClick(Object^ clicked)", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Displays error message if no Site List is selected.
        /// </summary>
        /// <returns>Error Message</returns>
        public override object DispNoSetSelectedErrMsg()
        {
            // Returns the object from Translate for the NoSiteListSelected key without calling
            // ToString, unlike the header texts below.
            return Translate.Translate("NoSiteListSelected");
        }

        /// <summary>
        /// Method to add Site List detailed page header.
        /// </summary>
        /// <param name="pHeader">header to be added</param>
        /// <returns>bool</returns>
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            // Appends three translated headers in the order Name, Type, P25WAN and returns true; a
            // null list gets nothing and the method returns false.
            bool retVal = false;
            if (pHeader != null)
            {
                pHeader.Add(Translate.Translate("Name").ToString());
                pHeader.Add(Translate.Translate("Type").ToString());
                pHeader.Add(Translate.Translate("P25WAN").ToString());

                retVal = true;
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Creates a list through AddSiteList() and returns the last entry of BaseList.SiteLists,
        /// which is where the created list is read from; on the personality page AddSiteList also
        /// opens Lists[0].
        /// </summary>
        public virtual object AddData()
        {
            AddSiteList();
            return _baselist.SiteLists[_baselist.SiteLists.Count - 1];
        }

        /// <summary>
        /// Finishes an import, where data must be the imported PersonalityModel. Its SITEALIAS
        /// lists are wrapped as SiteList objects in SelectedLists and handed to
        /// DuplicateSiteList(true). They are then removed from the imported personality, and the
        /// selection is cleared. The copying runs on a background task, so this method can return
        /// before it ends.
        /// </summary>
        public virtual void CompleteImport(object data)
        {
            object[] param;
            try
            {
                // A data object that is not a PersonalityModel throws InvalidCastException here.
                SiteListGridModel siteList = ((PersonalityModel)data).GetList<SiteListGridModel>(ModelListType.SITEALIAS);
                foreach (SiteListModel model in siteList.ListCollection)
                {
                    SelectedLists.Add(new SiteList(model));
                }

                // Set duplicate as true for overwriting the existing denormalized set names.
                DuplicateSiteList(true);

                // Removal walks from the last index down, so removing an entry from ListCollection
                // does not shift the indexes still to be visited.
                for (int i = siteList.ListCollection.Count - 1; i >= 0; i--)
                {
                    ((PersonalityModel)data).RemoveList<P25NetworksModel>(siteList, siteList.ListCollection[i]);
                }
                SelectedLists.Clear();
            }
            catch (Exception e)
            {
                param = new object[] { "CompleteImport()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Duplicates Site List
        /// </summary>
        public void DuplicateSiteList()
        {
            // Duplicates outside an import; only the progress text and the per-list site limit
            // depend on this flag, while the naming in AsyncDuplicateSets follows
            // ImportViewModel.ImportInitiated.
            DuplicateSiteList(false);
        }

        /// <summary>
        /// Duplicates Site List
        /// </summary>
        public void DuplicateSiteList(bool bImportOperation)
        {
            object[] param;
            try
            {
                // With no selection, null or empty, nothing happens at all.
                if (SelectedLists != null && SelectedLists.Count > 0)
                {
                    // Do not copy if site list exceeds 3000 (RPM limit)
                    if ((this.Lists.Count + SelectedLists.Count) > 3000 && IsGlobalPage)
                    {
                        // The global page holds at most 3000 lists: with 2999 lists and 2
                        // selected, the sum 3001 is refused, while 2998 and 2 are allowed.
                        RPMMessageBox.Show(Translate.Translate("TryToExceedGlobalSiteListLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }
                    // Do not copy if trying to copy more than 1 sitelist on personality setup screen
                    if (SelectedLists.Count > 1 && !IsGlobalPage)
                    {
                        // The personality page duplicates one list at a time; selecting two or
                        // more is refused.
                        RPMMessageBox.Show(Translate.Translate("TryToExceedSiteListLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }

                    if (!IsGlobalPage)
                    {
                        // Only the first selection is used, which the check above guarantees is
                        // the only one. If it refers to a WAN list, that reference is compared
                        // with the personality's P25WAN lists, or with a .wanx file in the global
                        // set directory when the personality has none.
                        _importSiteList = SelectedLists[0] as SiteList;
                        // Get wanlist based on importing sitelist.
                        if (_importSiteList != null && _importSiteList.SelectedWanList != null)
                        {
                            // The personality's P25WAN grid. The branches below treat a null grid,
                            // a null ListCollection and an empty one as having no WAN lists.
                            P25WanListGridModel wanList = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);

                            // Wan list count exist
                            if (wanList != null && wanList.ListCollection != null && wanList.ListCollection.Count > 0)
                            {
                                foreach (var model in wanList.ListCollection)
                                {
                                    // Each personality WAN list whose name differs from the
                                    // referenced one asks the question again. Answering No at any
                                    // of them aborts the duplication; Yes clears the WAN reference
                                    // on the list and on every Site in it.
                                    if ((model as P25NetworksModel).Name != _importSiteList.SelectedWanList)
                                    {
                                        MessageBoxResult result = RPMMessageBox.Show(Translate.Translate("WanListNotMatch").ToString(), MessageBoxButton.YesNo);
                                        if (result != MessageBoxResult.Yes)
                                        {
                                            return;
                                        }
                                        else
                                        {
                                            _importSiteList.SelectedWanList = null;
                                            foreach (var siteObj in _importSiteList.SiteCollection)
                                            {
                                                if (siteObj is Site)
                                                {
                                                    (siteObj as Site).SelectedP25Wan = null;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            else if (!System.IO.File.Exists(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + _importSiteList.SelectedWanList + ".wanx"))
                            {
                                // No .wanx file with that name exists, so the user may abort, or
                                // go on with the WAN reference left in place.
                                MessageBoxResult result = RPMMessageBox.Show(Translate.Translate("WanListNotExist").ToString(), MessageBoxButton.YesNo);
                                if (result != MessageBoxResult.Yes)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                // The file exists, so the user is told the WAN list will be filled
                                // in from it.
                                RPMMessageBox.Show(Translate.Translate("WanListwillPopulate").ToString());
                                // && binds tighter than ||, so this reads: no grid, or a grid
                                // whose non-null collection is empty. A P25WAN list is then
                                // created and BaseList.AddGlobalList is called with FileName set
                                // to the referenced WAN list name.
                                if (wanList == null || wanList.ListCollection != null && wanList.ListCollection.Count == 0)
                                {
                                    P25WanListGridModel wanListGrid = CurrentPersonalityModel.CreateList<P25WanListGridModel>(ModelListType.P25WAN);
                                    _baselist.FileName = _importSiteList.CurrentSiteListModel.SelectedWanList;
                                    _baselist.AddGlobalList(CurrentPersonalityModel, null, ListType.P25WAN);
                                }

                                for (int i = 0; i < _importSiteList.CurrentSiteListModel.ListItem.Count; i++)
                                {
                                    SiteModel model = _importSiteList.CurrentSiteListModel.ListItem[i] as SiteModel;
                                    Site siteObj = new Site(model);
                                    if (siteObj != null)
                                    {
                                        siteObj.SelectedP25WanName = model.WANName;
                                    }
                                }
                            }
                        }
                    }

                    // During an import, any list with more than 3000 sites stops the whole import
                    // before the task starts: 3000 sites pass, 3001 do not.
                    foreach (SiteList li in SelectedLists)
                    {
                        if (bImportOperation && li.SiteCollection.Count > 3000)
                        {
                            RPMMessageBox.Show(Translate.Translate("TryToExceedSitesLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                            return;
                        }
                    }

                    // A default CancellationToken can never be cancelled, so the continuation is
                    // always scheduled.
                    CancellationToken task = new CancellationToken();
                    // The work runs on the thread pool. The continuation runs on the captured
                    // SynchronizationContext, so this call has to be made from the UI thread, or
                    // FromCurrentSynchronizationContext throws InvalidOperationException.
                    // AsyncDuplicateEnd runs whether the task completed or faulted, and it is what
                    // stops the progress bar shown below.
                    // The snapshot is taken here, before CompleteImport clears the selection.
                    List<object> SelectedParam = SelectedLists.ToList<object>();
                    Task.Factory.StartNew<string>(() => AsyncDuplicateSets(SelectedParam)).ContinueWith(AsyncDuplicateEnd, task, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());

                    // perform the thread based on bImportOperation
                    if (bImportOperation)
                    {
                        // Only the progress text differs between an import and a plain
                        // duplication.
                        ProgressBar.ShowProgressBarInUIThread("Importing Site List(s)");
                    }
                    else
                    {
                        ProgressBar.ShowProgressBarInUIThread("Duplicating Selected Site List(s)");
                    }

                    // These notifications run right after the task starts, before any copy has
                    // been added; AsyncDuplicateEnd raises them again once the copies are in
                    // place.
                    NotifyOfPropertyChange("IsSitelistsCountReached");
                    NotifyOfPropertyChange("SitesCountForGlobal");
                }
            }
            catch (Exception e)
            {
                param = new object[] { "DuplicateSiteList()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Dispatcher.Invoke runs AsyncDuplicateOfGlobalSiteList on the UI thread and blocks the
        /// caller until it returns, so the lists' Scope flags are settled before this method
        /// returns.
        /// </summary>
        public void DuplicateOfGlobalSiteList(ObservableCollection<object> siteListCollection)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<ObservableCollection<object>>(AsyncDuplicateOfGlobalSiteList), siteListCollection);
        }

        /// <summary>
        /// Writes each named list to &lt;global set dir&gt;\&lt;Name&gt;.slx, for example
        /// STEL01.slx. An existing file is never overwritten: the list is skipped and its name is
        /// added to strErrMessage. A list is also skipped when the directory setting or the list
        /// name is empty.
        /// </summary>
        public void AsyncDuplicateOfGlobalSiteList(ObservableCollection<object> siteListCollection)
        {
            object[] param;
            StringBuilder strErrMessage = null;
            foreach (SiteList siteList in siteListCollection)
            {
                if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(siteList.Name))
                {
                    string fileDir = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + siteList.Name + ".slx";
                    bool notexsist = false;
                    if (File.Exists(fileDir))
                    {
                        if (strErrMessage == null)
                        {
                            strErrMessage = new StringBuilder();
                        }
                        strErrMessage.AppendLine(string.Format("\nSite List Name - {0}", siteList.Name));
                        continue;
                    }
                    else
                    {
                        notexsist = true;
                    }

                    // Scope is set before serializing and is set back to false when
                    // GlobalSetYAMLSerialization reports failure, which leaves that list local.
                    siteList.Scope = true;
                    YAMLPersSerializer serializer = new YAMLPersSerializer();
                    if (!serializer.GlobalSetYAMLSerialization(siteList, fileDir, false))
                        siteList.Scope = false;

                    param = new object[] { "MakeGlobalOfDuplicate()", "Created Global Set: ", siteList.Name };
                    Logger.Info(Logger.ScreenType.Global, "SiteListGridViewModel", param);
                }
            }
        }

        /// <summary>
        /// Public entry point that snapshots SelectedLists at call time and runs the duplication
        /// synchronously on the calling thread.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            return AsyncDuplicateSets(SelectedLists.ToList<object>());
        }

        /// <summary>
        /// Copies each given list. Outside an import, every list becomes a new copy named by
        /// generate_UniqueName. During an import with overwrite on, a list that finds an existing
        /// target has its sites merged into that target, and every other list becomes a new copy.
        /// When started from DuplicateSiteList this runs on a pool thread, so adding each copy to
        /// SiteLists goes through the dispatcher.
        /// </summary>
        private string AsyncDuplicateSets(List<object> SelectedParam)
        {
            SiteList list;
            SiteListModel newSite = null;
            int iDuplicateCount;
            string uniqueName;
            SiteListModel overrideSiteList = null;
            Site demOverrideSite;
            StringBuilder strErrMessage = null;
            object currentschannelSet;
            SiteModel originalSet;
            Site originalSite;
            SiteModel demoOverrideSite;

            SiteListGridModel SiteListGridModel = CurrentPersonalityModel.GetList<SiteListGridModel>(ModelListType.SITEALIAS);
            ObservableCollection<object> scopeEnabledList = new ObservableCollection<object>();
            var obsSiteListColl = new ObservableCollection<ListChildModel>();
            // The static overwrite flag is switched on for the whole run, so imported lists that
            // find a target are merged into it rather than renamed. The flag stays set after this
            // method returns.
            ImportViewModel._overwrite = true;

            foreach (SiteList li in SelectedParam)
            {
                obsSiteListColl = SiteListGridModel.ListCollection;
                // A name is generated anew on each pass, after the previous copy was added, so
                // each pass sees the current Lists.
                uniqueName = generate_UniqueName();
                overrideSiteList = null;
                // During an import the imported name is kept. On the global page the target is the
                // existing list with exactly that name, while on the personality page the first
                // existing list is the target, whatever its name.
                if (ImportViewModel.ImportInitiated)
                {
                    uniqueName = li.Name;
                    foreach (var existingList in obsSiteListColl)
                    {
                        currentschannelSet = existingList;
                        if (IsGlobalPage)
                        {
                            if ((((SiteListModel)currentschannelSet)).Name == li.Name)
                            {
                                overrideSiteList = (SiteListModel)currentschannelSet;
                                // when overwrite is true don't change the uniqueName , if false then changes are need on it.
                                if (ImportViewModel._overwrite)
                                    break;
                                else
                                {
                                    uniqueName = generate_UniqueName();
                                    break;
                                }
                            }
                        }
                        else
                        {
                            overrideSiteList = (SiteListModel)currentschannelSet;
                            // when overwrite is true don't change the uniqueName , if false then changes are need on it. 
                            if (ImportViewModel._overwrite)
                                break;
                            else
                            {
                                uniqueName = generate_UniqueName();
                                break;
                            }
                        }
                    }
                }
                // if override operarion and overwrite is true then no need to duplicate list item , extentend validation is possible.
                if (ImportViewModel.ImportInitiated == false || !(ImportViewModel.ImportInitiated == true && ImportViewModel._overwrite == false) || overrideSiteList == null)
                {
                    if (ImportViewModel.ImportInitiated && ImportViewModel._overwrite == true && overrideSiteList != null)
                    {
                        // ImportBase.SetOverrideProperty receives fresh SiteList wrappers of the
                        // existing target and of the imported list, in that order.
                        ImportBase.SetOverrideProperty(new SiteList(overrideSiteList), new SiteList(li.CurrentSiteListModel));
                        // for finding the items in the set count.
                        iDuplicateCount = Convert.ToInt32(overrideSiteList.ListItem.Count);
                        // iDuplicateCount starts at the target's current item count and caps the
                        // merge: with a limit of 5 and 3 existing sites, only 2 unmatched imported
                        // sites are appended and later ones are dropped.
                        foreach (var channel in li.CurrentSiteListModel.ListItem)
                        {
                            originalSet = (SiteModel)channel;
                            bool isGSortDemoChannel = false;
                            // Matching sites by name happens only on the global page; on the
                            // personality page every imported site takes the append path.
                            if (IsGlobalPage)
                            {
                                foreach (var originalSite1 in overrideSiteList.ListItem)
                                {
                                    demoOverrideSite = (SiteModel)originalSite1;
                                    // A site matches when the names are equal, or when both names
                                    // are null, empty or whitespace. A matched site is updated
                                    // through SetOverrideProperty instead of being appended.
                                    if ((originalSet.Name == demoOverrideSite.Name) || !((!(string.IsNullOrEmpty(originalSet.Name)) && !(string.IsNullOrWhiteSpace(originalSet.Name))) || (!(string.IsNullOrEmpty(demoOverrideSite.Name)) && !(string.IsNullOrWhiteSpace(demoOverrideSite.Name)))))
                                    {
                                        demOverrideSite = new Site(demoOverrideSite);
                                        demOverrideSite.ParentObject = li;
                                        originalSite = new Site(originalSet);
                                        originalSite.ParentObject = li;
                                        ImportBase.SetOverrideProperty(demOverrideSite, originalSite);
                                        isGSortDemoChannel = true;
                                        break;
                                    }
                                }
                            }
                            if (isGSortDemoChannel)
                            {
                                continue;
                            }
                            else
                            {
                                if (iDuplicateCount < RPM2_Utilities.CommonFunctionalities.MaxSiteListChannelCount)
                                {
                                    iDuplicateCount = iDuplicateCount + 1;
                                    CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                                    CurrentPersonalityModel.DuplicateListItem<SiteModel>(overrideSiteList, channel, ImportViewModel.ImportInitiated);
                                    CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                                }
                            }
                        }
                        // When the imported list has sites, ValidateNameForOpenPers is called on
                        // its first one only.
                        if (li.CurrentSiteListModel.ListItem.Count > 0)
                        {
                            ((SiteModel)li.CurrentSiteListModel.ListItem[0]).ValidateNameForOpenPers();
                        }
                        // A SiteList wrapper of the merged target is created with this BaseList.
                        // On the global page it is marked edited and given created and modified
                        // stamps, each made of the short date, two spaces and the short time. The
                        // loop then moves on to the next list without making a new copy.
                        SiteList duplicateSiteList = new SiteList(overrideSiteList);
                        duplicateSiteList.Baselist = this._baselist;
                        // Update personality if Global operation
                        if (IsGlobalPage)
                        {
                            duplicateSiteList.IsEdited = true;
                            duplicateSiteList.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            duplicateSiteList.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        }
                        continue;
                    }
                }
                // New-copy path: the personality duplicates the model with the prefix STEL, with
                // error UI updates switched off during the copy. The result is cast with as, so a
                // null from DuplicateList would throw on the next ListItem access.
                CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                newSite = CurrentPersonalityModel.DuplicateList<SiteListModel>(ModelListType.SITEALIAS, li.CurrentSiteListModel, "STEL" , ImportViewModel.ImportInitiated) as SiteListModel;
                CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                if (newSite.ListItem.Count > 0)
                {
                    ((SiteModel)newSite.ListItem[0]).ValidateNameForOpenPers();
                }

                newSite.Name = uniqueName;
                // Copies longer than MaxSiteListChannelCount are cut from the end: with 5 items
                // and a limit of 3, i starts at 4 and items 4 and 3 are removed, leaving exactly
                // 3.
                if (newSite.ListItem.Count > RPM2_Utilities.CommonFunctionalities.MaxSiteListChannelCount)
                {
                    int i = newSite.ListItem.Count - 1;
                    if (i >= RPM2_Utilities.CommonFunctionalities.MaxSiteListChannelCount)
                    {
                        do
                        {
                            CurrentPersonalityModel.RemoveListItems<SiteModel>(newSite, newSite.ListItem[i]);
                            i--;
                        } while (i >= RPM2_Utilities.CommonFunctionalities.MaxSiteListChannelCount);
                    }
                }
                // During an import the copy takes the source model's name, replacing the name
                // chosen above.
                if (ImportViewModel.ImportInitiated)
                {
                    newSite.Name = li.CurrentSiteListModel.Name;
                }
                list = new SiteList(newSite);

                // Global copies are marked edited, which is what SaveGlobalSiteLists and
                // CancelGlobalSiteLists look for when choosing which selected lists to act on.
                if (IsGlobalPage)
                {
                    list.IsEdited = true;
                    list.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                    list.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                }
                list.Baselist = _baselist;
                // The add is run on the UI dispatcher with Invoke, which waits until it is done
                // before the loop continues on this pool thread.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(_baselist.AddList), list);
                RenamingList = list;
                if (li.Scope == true && IsGlobalPage == false)
                {
                    scopeEnabledList.Add(list);
                }
                if (list != null)
                {
                    ((IDisposable)list).Dispose();
                }
                object[] param = { "DuplicateSiteList()", "Iden Set ", li.Name, " is duplicated" };
                Logger.Info(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
            }

            if (strErrMessage != null)
            {
                return strErrMessage.ToString();
            }
            return null;
        }

        /// <summary>
        /// Continuation of the duplication task on the UI context. A faulted task is only logged,
        /// using the root exception from its AggregateException, and not rethrown, so the progress
        /// bar is still closed and the menu updated. MenuSiteListsActive is published only when the
        /// count is exactly 1, and MenuSiteListsDeActive only at 0; other counts publish nothing.
        /// </summary>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            if (value.IsFaulted)
            {
                Exception baseException = value.Exception.GetBaseException();
                object[] param = { "AsyncDuplicateSets()", baseException.Message, baseException.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
            }

            ProgressBar.StopProgressBarInUIThread();
            if (Lists.Count == 1)
                _eventAggregator.Publish(ViewModelEnum.MenuSiteListsActive);
            else if (Lists.Count == 0)
                _eventAggregator.Publish(ViewModelEnum.MenuSiteListsDeActive);

            NotifyOfPropertyChange("IsSitelistsCountReached");
            NotifyOfPropertyChange("SitesCountForGlobal");
        }

        /// <summary>
        /// Save Global Site Lists
        /// </summary>
        public void SaveGlobalSiteLists()
        {
            try
            {
                // The global screen stops receiving events while saving and is subscribed again
                // at the end, even if a save throws.
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);
                // Saves each selected list that is edited, through BaseList.SaveGlobalList with
                // that list as SelectedSiteList; unedited selected lists are skipped. The user is
                // told whether one file or several were saved, and the selection is cleared
                // afterwards.
                if (SelectedLists != null && SelectedLists.Count > 0)
                {
                    int savedCount = 0;
                    int index = 0;
                    bool bIsEdited = false;
                    foreach (var siteList in SelectedLists)
                    {
                        if (((SiteList)siteList).IsEdited == true)
                        {
                            bIsEdited = true;
                            break;
                        }
                        else
                        {
                            bIsEdited = false;
                        }
                    }
                    // bIsEdited is used when at least one of the site list is edited, so then only progressbar will be visible.
                    if (bIsEdited)
                    {
                        ProgressBar.ShowProgressBar("Saving Selected Global Site List(s)");
                    }

                    int i;
                    object selectedModel;
                    for (i = 0; i < SelectedLists.Count; i++)
                    {
                        selectedModel = SelectedLists[i];
                        int locIndex;
                        if (i > 0)
                        {
                            locIndex = i - 1;
                        }
                        else
                        {
                            locIndex = i;
                        }
                        index = locIndex;
                        if (selectedModel != null)
                        {
                            SiteList siteList = (SiteList)selectedModel;
                            // This is the same IsEdited test as the scan above, so savedCount
                            // counts exactly the lists written.
                            if (siteList != null && siteList.IsEdited)
                            {
                                _baselist.SelectedSiteList = siteList;
                                _baselist.SaveGlobalList(ListType.SITEALIAS);
                                savedCount += 1;
                            }
                        }
                    }
                    ProgressBar.StopProgressbar();

                    // With one list saved the singular text is used, with two or more the plural
                    // one, and with none no message appears.
                    if (savedCount > 0)
                    {
                        string strMessage = "";
                        if (savedCount == 1)
                        {
                            strMessage = " File saved successfully " + "at\n" + RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            strMessage = " Files are saved successfully " + "at\n" + RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        RPMMessageBox.Show(strMessage, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }

                    SelectedLists.Clear();
                }
            }
            catch (Exception e)
            {
                // The progress bar is closed before rethrowing, so a failed save does not leave it
                // on screen.
                ProgressBar.StopProgressbar();
                object[] param = { "SaveGlobalSiteLists()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
            finally
            {
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }

        }

        /// <summary>
        /// Discard Global Site Lists
        /// </summary>
        public void CancelGlobalSiteLists()
        {
            object[] param;
            try
            {
                // Reverts each edited selected list through BaseList.CancelGlobalList and leaves
                // unedited ones alone. Unlike saving, this shows the progress bar whenever there
                // is a selection. The selection is cleared before the summary message, which
                // appears only when at least one list was reverted.
                if (SelectedLists != null && SelectedLists.Count > 0)
                {
                    int cancelledCount = 0;
                    ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                    foreach (var siteList in SelectedLists)
                    {
                        if (((SiteList)siteList).IsEdited)
                        {
                            _baselist.SelectedSiteList = (SiteList)siteList;
                            _baselist.CancelGlobalList(CurrentSiteListModel, ListType.SITEALIAS);
                            cancelledCount += 1;
                        }
                    }
                    ProgressBar.StopProgressbar();
                    SelectedLists.Clear();
                    if (cancelledCount > 0)
                    {
                        string message = "";
                        if (cancelledCount == 1)
                        {
                            message = " File reverted successfully " + "at\n" + RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            message = " Files are reverted successfully " + "at\n" + RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir;
                        }

                        RPMMessageBox.Show(message, "Radio Personality Manager 2", MessageBoxButton.OK);

                    }
                    NotifyOfPropertyChange("HasSiteList");
                    NotifyOfPropertyChange("SitesCountForGlobal");
                }
            }
            catch (Exception e)
            {
                param = new object[] { "CancelGlobalSiteLists()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Discard Global Site Lists
        /// </summary>
        public void CancelGlobalSiteList(object @object)
        {
            // Reverts one global list. If its .slx file exists, the list is refilled in place from
            // the file; otherwise the list is removed from SiteLists and disposed. A non-SiteList
            // argument makes globalSiteList null, and the Name check then throws.
            try
            {
                SiteList globalSiteList = @object as SiteList;
                if (!String.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !String.IsNullOrEmpty(globalSiteList.Name))
                {
                    // The path has the form <global set dir>\<Name>.slx, the same form used when
                    // lists are written.
                    string sslPath = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + globalSiteList.Name + ".slx";
                    object sl = null;
                    SiteList o = null;
                    if (File.Exists(sslPath))
                    {
                        // OpenInProgress is true only while the file is read; while it is set,
                        // viewModel_IsNameUnique resolves name clashes by renaming instead of
                        // rejecting.
                        PersonalityDistributor._currentPersViewModel.OpenInProgress = true;
                        YAMLPersSerializer obj = new YAMLPersSerializer();
                        sl = obj.GlobalSetYAMLDeSerialization(sslPath);
                        PersonalityDistributor._currentPersViewModel.OpenInProgress = false;
                        SiteList ogsl = sl as SiteList;
                        // Errors recorded for the list are removed before it is rebuilt.
                        PersonalityDistributor._currentPersViewModel._errHandle.RemoveErrorFromList(globalSiteList.Guid);

                        //To Subscribe IsNameUnique event
                        globalSiteList.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                        globalSiteList.Name = ogsl.Name;

                        globalSiteList.Scope = true;
                        globalSiteList.SelectedWanList = ogsl.SelectedWanList;
                        // The current sites are disposed before the collection is cleared. Each
                        // site from the file is then copied, with this list's name holder, into a
                        // new Site, so the sites added are new objects rather than the file copy's
                        // own; that copy is disposed at the end.
                        foreach (var model in globalSiteList.SiteCollection)
                        {
                            var disposeModel = model as IDisposable;
                            if (disposeModel != null)
                            {
                                disposeModel.Dispose();
                            }
                        }
                        globalSiteList.SiteCollection.Clear();

                        foreach (Site site in ogsl.SiteCollection)
                        {
                            Site sol = new Site(site, globalSiteList._nameHolder, site.Name);
                            sol.SelectedP25Wan = site.SelectedP25Wan;
                            globalSiteList.SiteCollection.Add(sol);
                        }
                        globalSiteList.SiteCollection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(globalSiteList.Sites_Changed);
                        globalSiteList.ItemsCount = Convert.ToString((globalSiteList.SiteCollection.Count));

                        // The file's last write time is stored; VerifyPersonalityGlobalOptions
                        // later compares it with the file to spot outside changes.
                        DateTime lastModDT = File.GetLastWriteTime(sslPath);
                        globalSiteList.GsFileDateTime = lastModDT;

                        // IsEdited is cleared both before and after
                        // RunGlobalSiteListBussinessRules, so the reverted list ends up unedited
                        // even if the rules mark it as changed.
                        globalSiteList.IsEdited = false;
                        globalSiteList.RunGlobalSiteListBussinessRules();
                        globalSiteList.IsEdited = false;

                        PersonalityDistributor._currentPersViewModel._errHandle.RemoveErrorFromList(ogsl.Guid);
                        foreach (var o1 in ogsl.SiteCollection)
                        {
                            object dm = o1;
                            var disposeOgsl = o1 as IDisposable;
                            if (disposeOgsl != null)
                            {
                                disposeOgsl.Dispose();
                            }
                        }

                        o = ogsl;
                        if (o != null)
                        {
                            o.Dispose();
                        }
                    }
                    else
                    {
                        // No file exists: the list's errors are removed, its sites are disposed,
                        // and the list is taken out of SiteLists and disposed.
                        PersonalityDistributor._currentPersViewModel._errHandle.RemoveErrorFromList(globalSiteList._errorPanelFields.Guid);
                        foreach (var model in globalSiteList.SiteCollection)
                        {
                            var disposeModel = model as IDisposable;
                            if (disposeModel != null)
                            {
                                disposeModel.Dispose();
                            }
                        }

                        _baselist.SiteLists.Remove(globalSiteList);

                        SiteList slObj = globalSiteList;
                        if (slObj != null)
                        {
                            ((IDisposable)slObj).Dispose();
                        }
                        string sslPathLocal = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + globalSiteList.Name + ".slx";

                        if (File.Exists(sslPathLocal))
                        {
                            RPM2_Utilities.CommonFunctionalities.DeleteFile(sslPathLocal);
                        }
                    }
                }
                NotifyOfPropertyChange("IsSitelistsCountReached");
                NotifyOfPropertyChange("SitesCountForGlobal");
            }
            catch (Exception e)
            {
                object[] param = { "CancelGlobalSiteList()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }


        /// <summary>
        /// Load Global Site Lists at app start up
        /// </summary>
        public void LoadGlobalSiteListsFromDir()
        {
            object[] param;
            try
            {
                // OpenInProgress stays true for the whole load, so viewModel_IsNameUnique resolves
                // name clashes between loaded lists by renaming.
                PersonalityDistributor._currentPersViewModel.OpenInProgress = true;
                if (_isToShowLoadingProgessBar && IsGlobalPage)
                {
                    ProgressBar.ShowProgressBar("Loading Global Site List(s)");
                }
                string[] extensions = { "slx" };
                string fullPath;
                // A missing global set directory is created first; nothing is created when the
                // setting is empty.
                if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !Directory.Exists(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir))
                {
                    Directory.CreateDirectory(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir);
                }
                string[] files = CommonFunctionalities.GetGlobalSetFileNames(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, extensions);
                // SiteLists is emptied before loading, so the grid ends with one entry per file
                // read.
                _baselist.SiteLists.Clear();
                for (int i = 0; i < files.Length; i++)
                {
                    // Each list's name is its file name without the extension, upper-cased:
                    // stel01.slx becomes STEL01, whatever name the file itself holds.
                    fullPath = Path.GetFileNameWithoutExtension(Path.GetFileName(files[i])).ToUpper();
                    YAMLPersSerializer obj = new YAMLPersSerializer();
                    object dm = obj.GlobalSetYAMLDeSerialization(files[i]);
                    // A file that does not deserialize to a SiteList gives null here; the Name
                    // assignment then throws and ends the whole load.
                    SiteList sl = dm as SiteList;
                    sl.Name = fullPath;
                    sl.RunGlobalSiteListBussinessRules();
                    sl.IsEdited = false;
                    _baselist.SiteLists.Add(sl);
                }

                PersonalityDistributor._currentPersViewModel.OpenInProgress = false;
                if (IsGlobalPage)
                {
                    NotifyOfPropertyChange("IsSitelistsCountReached");
                    NotifyOfPropertyChange("SitesCountForGlobal");

                    // The progress bar is stopped only on the global page, the only page where
                    // this method shows it.
                    ProgressBar.StopProgressbar();
                }
            }
            catch (Exception e)
            {
                param = new object[] { "LoadGlobalSiteListsFromDir()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }

        }

        /// <summary>
        /// To Make Global Site List
        /// </summary>
        public void MakeGlobalSiteList(object data)
        {
            object[] param;
            try
            {
                // The selection is set to data. Only when data is a SiteList is the global view
                // model's BaseList flagged with IsSiteMakeGlobal and BaseList.MakeGlobalList run
                // on it. The menu is made active in either case.
                SelectedList = data as SiteList;
                if (SelectedList != null)
                {
                    GlobalViewModel.Instance.SiteListGridViewModel.Baselist.IsSiteMakeGlobal = true;
                    _baselist.MakeGlobalList(ListType.SITEALIAS);
                } 
                _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.MenuSiteListsActive);
            }
            catch (Exception e)
            {
                param = new object[] { "MakeGlobalSiteList()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// To Copy Global Site List
        /// </summary>
        public void MakeLocalSiteList(object data)
        {
            object[] param;
            try
            {
                // Same handover as the other operations: data becomes SelectedSiteList and
                // BaseList.MakeLocalList works on it, followed by the menu state and a log entry.
                param = new object[] { "MakeLocal()" };
                Logger.TraceEnterMethod(Logger.ScreenType.Global, "BaseSetsViewModel", param);
                SelectedList = data as SiteList;

                _baselist.MakeLocalList(ListType.SITEALIAS);

                _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.MenuSiteListsActive);
                param = new object[] { "MakeLocalSiteList()", "Made Local Set: ", SelectedList.Name };
                Logger.Info(Logger.ScreenType.Global, "MakeLocalSiteList", param);
                param = new object[] { "MakeLocal()" };
                Logger.TraceExitMethod(Logger.ScreenType.Global, "BaseSetsViewModel", param);
            }
            catch (Exception e)
            {
                param = new object[] { "MakeLocalSiteList()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// To Copy Global Site List
        /// </summary>
        public void UseGlobalSiteList(object data)
        {
            object[] param;
            try
            {
                param = new object[] { "UseGlobalSiteList()" };
                Logger.TraceEnterMethod(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                // Only the first selected list is used: it is made the selection,
                // BaseList.UseGlobalList runs on it, and its detailed page is opened.
                if (SelectedLists != null && SelectedLists.Count > 0)
                {
                    //currently single selection only.
                    SelectedList = (SiteList)(SelectedLists[0]);
                    _baselist.UseGlobalList(CurrentSiteListModel, ListType.SITEALIAS);
                    _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.MenuSiteListsActive);
                    HyperLinkClick(SelectedLists[0]);

                }
                param = new object[] { "UseGlobalSiteList()" };
                Logger.TraceExitMethod(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
            }
            catch (Exception e)
            {
                param = new object[] { "UseGlobalSiteList()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        public void FindGlobalLocalOperationSiteList()
        {
            object[] param = { "FindGlobalLocalOperationSiteList()" };
            Logger.TraceEnterMethod(Logger.ScreenType.Global, "SiteListOptionsGridViewModel", param);
            // All three flags are reset through their fields, without notifications. Exactly one
            // of the first two is then set through its property, according to the selected list's
            // Scope; with no selected list, all stay false.
            _selection_only_make_global = false;
            _selection_only_make_local = false;
            _selection_mixed_global_local = false;

            if (SelectedList != null)
            {
                if (SelectedList.Scope == true)
                {
                    IsMakeGlobalSelectionSiteList = true;
                }
                else
                {
                    IsMakeLocalSelectionSiteList = true;
                }

                if (this.IsMakeGlobalSelectionSiteList && this.IsMakeLocalSelectionSiteList)
                {
                    IsMakeGlobalLocalSelectionSiteList = true;
                }
            }
        }

        public bool IsValidateFileNameGlobalSiteList(string Name)
        {
            object[] param = { "IsValidateFileNameGlobalSiteList(Name)" };
            Logger.TraceEnterMethod(Logger.ScreenType.Global, "SiteListOptionsGridViewModel", param);

            return false;
        }

        /// <summary>
        /// Export Global Site Lists
        /// </summary>
        public void MakeGlobalSites(object obj)
        {
            // Writes a list to <global set dir>\<Name>.slx as a global set. If any site has a WAN
            // assigned, the list's SelectedWanList becomes the name of the current personality's
            // P25 network model. Scope, the radio type and both date stamps are set before
            // writing. On failure Scope is reset; on success the file's write time is stored for
            // later change checks. Unlike AsyncDuplicateOfGlobalSiteList, no check for an existing
            // file is made here.
            object[] param;
            try
            {
                // A non-SiteList argument throws InvalidCastException, which is logged and
                // rethrown.
                SiteList sitelist = (SiteList)obj;
                string fileDir = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + sitelist.Name + ".slx";
                Site originalSite = null;
                P25NetworkViewModel currentP25WanModel;

                foreach (var site in sitelist.SiteCollection)
                {
                    originalSite = (Site)site;
                    if (originalSite.SelectedP25Wan != null)
                    {
                        currentP25WanModel = originalSite.SelectedP25Wan;
                        sitelist.SelectedWanList = PersonalityDistributor._currentPersViewModel.p25Networks.Name;
                        originalSite.SelectedP25Wan = currentP25WanModel;
                    }
                }
                sitelist.Scope = true;
                sitelist.RadioTypeForGS = (string)PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadioType;
                sitelist.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                sitelist.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                YAMLPersSerializer serializer = new YAMLPersSerializer();
                if (!serializer.GlobalSetYAMLSerialization(sitelist, fileDir, false))
                    sitelist.Scope = false;
                else
                {
                    DateTime lastModDT = File.GetLastWriteTime(fileDir);
                    sitelist.GsFileDateTime = lastModDT;
                }
            }
            catch (Exception e)
            {
                param = new object[] { "MakeGlobalSites()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Load Global Site List
        /// </summary>
        public void LoadNewGlobalSiteList(string fullPath)
        {
            // Loads one .slx file into the grid. An existing list whose name equals the name
            // stored in the file is disposed and replaced, and the detailed page is then pointed
            // at the new list; otherwise the list is simply added. Missing files and other
            // extensions are ignored, and the extension test is case-insensitive.
            object[] param;
            try
            {
                if (File.Exists(fullPath))
                {
                    List<string> allowedExtensions = new List<string>();
                    allowedExtensions.Add(".slx");

                    var extension = Path.GetExtension(Path.GetFileName(fullPath)).ToLower();
                    bool overrideList = false;
                    if (allowedExtensions.Contains(extension))
                    {
                        FileInfo fileInfo = new FileInfo(fullPath);
                        PersonalityDistributor._currentPersViewModel.OpenInProgress = true;
                        string fileName = Path.GetFileNameWithoutExtension(Path.GetFileName(fullPath)).ToUpper();
                        YAMLPersSerializer obj = new YAMLPersSerializer();
                        object dm = obj.GlobalSetYAMLDeSerialization(fullPath);
                        SiteList sl = dm as SiteList;
                        PersonalityDistributor._currentPersViewModel.OpenInProgress = false;
                        foreach (SiteList li in Lists)
                        {
                            if (li.Name == sl.Name)
                            {
                                foreach (var model in li.SiteCollection)
                                {
                                    var disposeModel = model as IDisposable;
                                    if (disposeModel != null)
                                    {
                                        disposeModel.Dispose();
                                    }
                                }
                                overrideList = true;
                                _baselist.SiteLists.Remove(li);
                                SiteList liObj = li;
                                if (li != null)
                                {
                                    ((IDisposable)li).Dispose();
                                }
                                // Leaving the loop right after removing from SiteLists is
                                // required: Lists is that same collection, and continuing the
                                // foreach after a change would throw InvalidOperationException.
                                break;
                            }
                        }
                        // The upper-cased file name replaces the stored name, as in
                        // LoadGlobalSiteListsFromDir.
                        sl.Name = fileName;
                        sl.RunGlobalSiteListBussinessRules();
                        sl.IsEdited = false;
                        _baselist.SiteLists.Add(sl);

                        if (overrideList)
                        {
                            // When the current personality has a detailed page view model, it is
                            // switched to the replacement, so it no longer holds the disposed
                            // list.
                            SiteListOptionsDetailedPageViewModel sites = PersonalityDistributor._currentPersViewModel.sites;
                            if (sites != null)
                            {
                                sites.SelectedSiteList = sl;
                            }

                        }
                    }
                    NotifyOfPropertyChange("IsSitelistsCountReached");
                    NotifyOfPropertyChange("SitesCountForGlobal");
                }
            }
            catch (Exception e)
            {
                param = new object[] { "LoadNewGlobalSiteList()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Refills an existing personality list in place from a copy read from a global file, then
        /// disposes the copy, so the caller must not use siteListCopy afterwards. dirName is the
        /// path of that .slx file, and its last write time becomes GsFileDateTime.
        /// </summary>
        public void CopySiteLists(SiteList siteList, SiteList siteListCopy, string dirName)
        {
            object[] param;
            try
            {
                PersonalityDistributor._currentPersViewModel._errHandle.RemoveErrorFromList(siteList.Guid);
                siteList.Name = siteListCopy.Name;
               // Wan list is dependency for site list. First we need to copy WanList before set the selectedWanList in site list.
                if (siteListCopy.SelectedWanList != null)
                {
                    // The field behind IsMakeGlobalSelectionSiteList is true only while
                    // AddGlobalWanList runs; it is set directly, so no change notification is
                    // raised.
                    _selection_only_make_global = true;
                    siteList.SelectedWanList = siteListCopy.SelectedWanList;
                    if (siteList.SelectedWanList != null)
                    {
                        // The WAN grid view model is created on demand when the personality does
                        // not have one yet.
                        if (PersonalityDistributor._currentPersViewModel.p25WanListGridViewModel == null)
                            PersonalityDistributor._currentPersViewModel.p25WanListGridViewModel = new P25WanListGridViewModel();
                        // OverWrite scope and IsEditable for the wanList imported from GlobalSiteList for the switch scenarion because WanList will already exits
                        // need t mention whether to override or not in the Pers version of the wanmodel.
                        PersonalityDistributor._currentPersViewModel.p25WanListGridViewModel.AddGlobalWanList(siteListCopy.SelectedWanList, true);
                    }
                    _selection_only_make_global = false;
                }
                siteList.SelectedSites = new ObservableCollection<object>();

                Site siteObj = null;
                object o;
                // Clears the site items
                if (siteList.SiteCollection != null)
                {
                    // Sites are removed one at a time from the front rather than with foreach,
                    // which would throw when the collection changes under it, and each removed
                    // site is disposed.
                    while (siteList.SiteCollection.Count > 0)
                    {
                        o = siteList.SiteCollection[0];
                        siteList.SiteCollection.Remove(o);
                        object dm = o;
                        var disposeModel = o as IDisposable;
                        if (disposeModel != null)
                        {
                            disposeModel.Dispose();
                        }
                    }
                }
                // Each copied site is a new Site built with this list's name holder, and it keeps
                // the source site's WAN.
                foreach (var model1 in siteListCopy.SiteCollection)
                {
                    Site site = (Site)model1;
                    siteObj = new Site(site, siteList._nameHolder, site.Name);
                    siteObj.SelectedP25Wan = site.SelectedP25Wan; 
                    siteList.SiteCollection.Add(siteObj);
                }
                // The refilled list is global, holds its site count as ItemsCount text and starts
                // unedited.
                siteList.Scope = true;
                siteList.ItemsCount = Convert.ToString((siteList.SiteCollection.Count));

                DateTime lastModDT = File.GetLastWriteTime(dirName);
                siteList.GsFileDateTime = lastModDT;

                siteList.IsEdited = false;

                // Remove the Global Site List data.  We now have the Personality data set loaded.
                PersonalityDistributor._currentPersViewModel._errHandle.RemoveErrorFromList(siteListCopy.Guid);
                SiteList slCopy = siteListCopy;
                if (slCopy != null)
                {
                    slCopy.Dispose();
                }
            }
            catch (Exception e)
            {
                param = new object[] { "CopySiteLists()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Adds Global Site List when selected
        /// </summary>
        public void AddGlobalSiteList(object eventArgs)
        {
            // Handles a SelectionChangedEventArgs. An added item that is not a SiteList creates a
            // new local list through AddSiteList(). A SiteList already in Lists under the same
            // name with Scope set ends the whole handler, so any later added items are ignored.
            // Otherwise the item becomes the selection and BaseList.AddGlobalList adds it. Only on
            // success are the properties, menu state and progress bar updated, and the detailed
            // page opened on an active personality page.
            object[] param;
            try
            {
                // An argument that is not a SelectionChangedEventArgs gives null, and reading
                // AddedItems then throws, which is logged and rethrown.
                System.Windows.Controls.SelectionChangedEventArgs args = eventArgs as System.Windows.Controls.SelectionChangedEventArgs;
                SiteList sitelist = null;
                foreach (object item in args.AddedItems)
                {
                    sitelist = item as SiteList;
                    if (sitelist == null)
                    {
                        AddSiteList();
                    }
                    else
                    {
                        foreach (SiteList li in Lists)
                        {
                            if (li.Name == ((SiteList)item).Name && li.Scope)
                            {
                                return;
                            }
                        }

                        _baselist.SelectedSiteList = sitelist;
                        if (_baselist.AddGlobalList(CurrentPersonalityModel, CurrentSiteListModel, ListType.SITEALIAS))
                        {
                            RaisePropertyChanged("Lists");
                            RaisePropertyChanged("HasSiteList");
                            if (HasSiteList)
                            {
                                _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.MenuSiteListsActive);
                            }
                            else
                            {
                                _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.MenuSiteListsDeActive);
                            }
                            if (!IsGlobalPage)
                            {
                                if (!IsGlobalPage && IsActive)
                                {
                                    HyperLinkClick(Lists[0]);
                                }
                            }
                            // The progress bar is stopped only after a successful add.
                            ProgressBar.StopProgressbar();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                param = new object[] { "AddGlobalSiteList()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }

        }

        /// <summary>
        /// Checks each global-scope list of the opened personality against its .slx file. A file
        /// counts as changed when its last write time differs from GsFileDateTime. A missing file,
        /// or a changed file whose list holds a non-editable site, makes the list local, with one
        /// summary message per group. A changed file without such sites leads to a Yes/No question:
        /// Yes refills the list from the file, and No keeps the local copy.
        /// </summary>
        public void VerifyPersonalityGlobalOptions()
        {
            object[] param;
            try
            {
                if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir))
                {
                    object sl = null;
                    SiteList csitelist = null;

                    ObservableCollection<SiteList> sitelistCollection = new ObservableCollection<SiteList>();
                    ObservableCollection<SiteList> sitelistCollectionNotFound = new ObservableCollection<SiteList>();
                    ObservableCollection<SiteList> sitelistCollectionLicense = new ObservableCollection<SiteList>();

                    YAMLPersSerializer obj = new YAMLPersSerializer();

                    string sslPath = "";
                    bool overriden = false;
                    MessageBoxResult msgBoxResult = MessageBoxResult.Yes;
                    foreach (SiteList li in Lists)
                    {
                        if (li.Scope == true)
                        {
                            sslPath = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + li.Name + ".slx";
                            if (File.Exists(sslPath))
                            {
                                DateTime lastModDT = File.GetLastWriteTime(sslPath);
                                // Any difference counts as a change, including an older file time;
                                // equal times leave the list alone.
                                if (li.GsFileDateTime != lastModDT)
                                {
                                    bool bIsContainWanRef = false;
                                    if (li.SiteCollection.Count > 0)
                                    {
                                        foreach (var tempSiteObj in li.SiteCollection)
                                        {
                                            Site tempSite = (Site)tempSiteObj;
                                            // A site that is not editable puts the whole list in
                                            // the license group, and the file is not read for that
                                            // list.
                                            if (!tempSite.IsEditable)
                                            {
                                                bIsContainWanRef = true;
                                                break;
                                            }
                                        }

                                        if (bIsContainWanRef)
                                        {
                                            sitelistCollectionLicense.Add(li);
                                            continue;
                                        }
                                    }
                                    sitelistCollection.Add(li);
                                }
                            }
                            else
                            {
                                sitelistCollectionNotFound.Add(li);
                            }
                        }
                    }

                    if (sitelistCollection.Count > 0)
                    {
                        string allSitelistNames = null;
                        StringBuilder msg = new StringBuilder();
                        StringBuilder msg1 = new StringBuilder();
                        msg.AppendLine("The following Global Site List are modified:");
                        msg1.AppendLine("The following Global Site List are modified:");
                        foreach (SiteList global in sitelistCollection)
                        {
                            sslPath = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + global.Name + ".slx";
                            PersonalityDistributor._currentPersViewModel.OpenInProgress = true;
                            // Each changed file is read with OpenInProgress on, as in the other
                            // global loads.
                            sl = obj.GlobalSetYAMLDeSerialization(sslPath);
                            PersonalityDistributor._currentPersViewModel.OpenInProgress = false;
                            csitelist = sl as SiteList;
                            // IsUseGlobalOperation stays set while the file copy's WAN reference
                            // is compared with the personality's WAN networks.
                            PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsUseGlobalOperation = true;
                            // wanlist should be ready before calling the sitelist for proper validation.
                            if (csitelist != null && csitelist.SelectedWanList != null)
                            {
                                if (PersonalityDistributor._currentPersViewModel.p25WanListGridViewModel != null && PersonalityDistributor._currentPersViewModel.p25WanListGridViewModel.P25Networks.Count > 0)
                                {
                                    foreach (var p25Wan in PersonalityDistributor._currentPersViewModel.p25WanListGridViewModel.P25Networks)
                                    {
                                        P25NetworksViewModel wanObj = p25Wan as P25NetworksViewModel;
                                        // A matching global-scope WAN only clears the copy's
                                        // SelectedWanList. Any other personality WAN also clears
                                        // every site's WAN in the copy and sets overriden. That
                                        // flag picks the WAN-mismatch text and, after Yes, leaves
                                        // the list local.
                                        if (wanObj.Scope == true && wanObj.Name == csitelist.SelectedWanList)
                                        {
                                            csitelist.SelectedWanList = null;
                                        }
                                        else
                                        {
                                            csitelist.SelectedWanList = null;
                                            foreach (var siteObj in csitelist.SiteCollection)
                                            {
                                                ((Site)siteObj).SelectedP25Wan = null;
                                            }
                                            overriden = true;
                                        }
                                    }
                                }
                            }
                            PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsUseGlobalOperation = false;

                            // Scope is cleared before asking, so answering No leaves the list
                            // local; Yes sets it again below unless overriden is set.
                            global.Scope = false;
                            allSitelistNames = allSitelistNames + global.Name + ", ";

                            if (!String.IsNullOrEmpty(allSitelistNames))
                            {
                                allSitelistNames = allSitelistNames.Remove(allSitelistNames.Length - 2);
                                msg.AppendLine("Global Site List  - " + allSitelistNames);
                                msg1.AppendLine("Global Site List  - " + allSitelistNames);
                            }
                            msg.AppendLine("on clicking ‘Yes’, the modified Global list will be reloaded;");
                            msg.AppendLine("on clicking ‘No’, the local copy of the list will be used in the personality.");

                            msg1.AppendLine("P25 WAN List and WANs in the Global Site List selected in the Personality do not match.");
                            msg1.AppendLine("Clicking “Yes” will change the Site List to Local and Site List data except WAN References will be copied to the personality");
                            msg1.AppendLine("Clicking “NO” will make the Site List as local and no changes would be made on the Site List data.");

                            //For open personality , if the lists are editabled , then a message box
                            //appears asking user choice if they want to override the site list with global set

                            if (overriden)
                                msgBoxResult = RPMMessageBox.Show(msg1.ToString(), "Global/Local",
                                    MessageBoxButton.YesNo);
                            else
                                msgBoxResult = RPMMessageBox.Show(msg.ToString(), "Global/Local",
                                    MessageBoxButton.YesNo);
                            if (msgBoxResult == MessageBoxResult.Yes)
                            {
                                CopySiteLists(global, csitelist, sslPath);
                                global.Scope = ((overriden == true) ? false : true);

                                var o = sl;
                                var disposeM = sl as IDisposable;
                                if (disposeM != null)
                                {
                                    disposeM.Dispose();
                                }
                            }
                            else
                            {
                                // No keeps the local copy; only the error entries of the copy read
                                // from the file are removed.
                                foreach (SiteList li in Lists)
                                {
                                    PersonalityDistributor._currentPersViewModel._errHandle.RemoveErrorFromList(((SiteList)sl)._errorPanelFields.Guid);

                                }
                            }
                        }
                    }

                    // Lists whose file changed and which hold non-editable sites become local
                    // without a question, and their names are joined into one message.
                    if (sitelistCollectionLicense.Count > 0)
                    {
                        StringBuilder msg = new StringBuilder();
                        msg.AppendLine("License restrictions prevent the following sets from being imported; using Local copy for each:");

                        string allSitelistNames = null;
                        foreach (SiteList li in sitelistCollectionLicense)
                        {
                            li.Scope = false;
                            allSitelistNames = allSitelistNames + li.Name + ", ";
                        }
                        if (!String.IsNullOrEmpty(allSitelistNames))
                        {
                            // The last two characters, the closing comma and space, are cut, so
                            // lists A and B are shown as A, B.
                            allSitelistNames = allSitelistNames.Remove(allSitelistNames.Length - 2);
                            msg.AppendLine("Global Site List - " + allSitelistNames);
                        }
                        RPMMessageBox.Show(msg.ToString(), "Global/Local", MessageBoxButton.OK);
                    }

                    // Global lists whose file is missing become local and are reported in one
                    // message.
                    if (sitelistCollectionNotFound.Count > 0)
                    {
                        StringBuilder msg1 = new StringBuilder();
                        msg1.AppendLine("The following Global Lists are not found; using Local copy for each:");

                        string allSitelistNames1 = null;
                        foreach (SiteList li in sitelistCollectionNotFound)
                        {
                            li.Scope = false;
                            allSitelistNames1 = allSitelistNames1 + li.Name + ", ";
                        }
                        if (!String.IsNullOrEmpty(allSitelistNames1))
                        {
                            allSitelistNames1 = allSitelistNames1.Remove(allSitelistNames1.Length - 2);
                            msg1.AppendLine("Global Site List - " + allSitelistNames1);
                        }
                        RPMMessageBox.Show(msg1.ToString(), "Global/Local", MessageBoxButton.OK);
                    }
                }
            }
            catch (Exception e)
            {
                param = new object[] { "VerifyPersonalityGlobalOptions()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Refreshes the personality's lists from their .slx files without asking. A list with a
        /// site that has a WAN and is not editable goes to the license group, whatever its Scope. A
        /// global-scope list whose file exists is refilled through CopySiteLists, and one whose
        /// file is missing goes to the not-found group. Lists in either group are made local.
        /// </summary>
        public void LoadPersonalityGlobalSiteLists()
        {
            object[] param;
            try
            {
                if (!String.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir))
                {
                    string sslPath = "";
                    ObservableCollection<object> sitelistCollection = new ObservableCollection<object>();
                    ObservableCollection<object> sitelistCollectionLicense = new ObservableCollection<object>();

                    YAMLPersSerializer obj = new YAMLPersSerializer();

                    foreach (SiteList li in Lists)
                    {
                        var containeWanref = false;
                        foreach (Site site in li.SiteCollection) 
                        {
                            // A site puts its list in the license group only when it both has a
                            // WAN and is not editable, whereas VerifyPersonalityGlobalOptions
                            // tests editability alone.
                            if ((site.SelectedP25Wan != null) && (site.IsEditable == false))
                            {
                                containeWanref = true;
                                break;
                            }
                        }
                        if(containeWanref == false)
                        {
                            if (li.Scope == true)
                            {
                                sslPath = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + li.Name + ".slx";
                                if (File.Exists(sslPath))
                                {
                                    // Unlike VerifyPersonalityGlobalOptions, the file is read
                                    // without comparing its write time and without setting
                                    // OpenInProgress.
                                    object sl = obj.GlobalSetYAMLDeSerialization(sslPath);
                                    SiteList csitelist = sl as SiteList;
                                    CopySiteLists(li, csitelist, sslPath);
                                    object DM = sl;
                                    var disposeM = sl as IDisposable;
                                    if (disposeM != null)
                                    {
                                        disposeM.Dispose();
                                    }
                                }
                                else
                                {
                                    sitelistCollection.Add(li);
                                }
                            }
                        }
                        else
                        {
                            sitelistCollectionLicense.Add(li);
                        }

                        if (sitelistCollection.Count > 0)
                        {
                            StringBuilder msg = new StringBuilder();
                            msg.AppendLine("The following Global Site List are not found; using Local copy for each: ");
                            string allSitelistNames = null;
                            foreach (SiteList siteList in sitelistCollection)
                            {
                                siteList.Scope = false;
                                allSitelistNames = allSitelistNames + siteList.Name + ", ";
                            }
                            if (!String.IsNullOrEmpty(allSitelistNames))
                            {
                                allSitelistNames = allSitelistNames.Remove(allSitelistNames.Length - 2);
                                msg.AppendLine("Global Site List - " + allSitelistNames);
                            }
                            RPMMessageBox.Show(msg.ToString());
                        }
                        if (sitelistCollectionLicense.Count > 0)
                        {
                            StringBuilder msg = new StringBuilder();
                            msg.AppendLine("License restrictions prevent the following lists from being imported; using Local copy for each:");
                            string allSitelistNames = null;
                            foreach (SiteList sitelist in sitelistCollectionLicense)
                            {
                                sitelist.Scope = false;
                                allSitelistNames = allSitelistNames + sitelist.Name + ", ";
                            }
                            if (!String.IsNullOrEmpty(allSitelistNames))
                            {
                                allSitelistNames = allSitelistNames.Remove(allSitelistNames.Length - 2);
                                msg.AppendLine("Global Site List - " + allSitelistNames);
                            }
                            RPMMessageBox.Show(msg.ToString());

                        }
                    }
                }
            }
            catch (Exception e)
            {
                param = new object[] { "LoadPersonalityGlobalSiteLists()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "SiteListOptionsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Override ViewModelDeactivate
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // Only the personality page is torn down on deactivation: the base deactivation runs,
            // each list is deactivated, subscriptions are removed in bulk by the lists' type name,
            // and Lists is emptied. The global page keeps its lists and subscriptions.
            if (!IsGlobalPage)
            {
                base.ViewModelDeactivate();
                bool didSomething = false;
                foreach (var list in Lists)
                {
                    ((SiteList)list).ViewModelDeactivate(true);
                    didSomething = true;
                }

                // didSomething is true only when the loop saw a list, which guarantees that
                // Lists[0] exists for the type name.
                if (didSomething)
                    _eventAggregator.BulkUnSubscribe(Lists[0].GetType().Name);
                Lists.Clear();
            }
        }

        #region Disposable

        /// <summary>
        /// Dispose function used to cleanup the resources used in the application. 
        /// </summary> 
        protected virtual void Dispose(bool disposing)
        {
            // Only the managed branch does any work, unsubscribing from the event aggregator; a
            // call with false releases nothing.
            if (disposing)
            {
                DeactivateUI();
            }
        }

        //Dispose function used to cleanup thie managed resources used in the application. 
        public sealed override void Dispose()
        {
            //Invoke the disposable pattern. True indicates that Dispose explicitly called
            this.Dispose(true);
            GC.SuppressFinalize(this);   // on that statement tells the garbage collector not to bother to run the object's finalizer.
        }

        #endregion

        #region Bindable Properties
        /// <summary>
        /// YamlSerializeMethod.Never keeps this derived value out of YAML output, and the other
        /// properties carrying the same attribute are excluded the same way. Reading Lists here may
        /// create the BaseList.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSiteList
        {
            get { return Lists.Count > 0; }
        }


        /// <summary>
        /// Proxy for BaseList.SelectedSiteLists: it is null while no BaseList exists, and a set is
        /// then dropped, which is why SaveGlobalSiteLists and DuplicateSiteList check for null.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedLists
        {
            get
            {
                if (_baselist != null)
                    return _baselist.SelectedSiteLists;
                else
                    return null;
            }
            set
            {
                if (_baselist != null)
                    _baselist.SelectedSiteLists = value;
            }
        }

        /// <summary>
        /// Proxy for BaseList.SelectedSiteList with no null check, so it needs _baselist; unlike
        /// SelectedLists, setting it raises a change notification.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public SiteList SelectedList
        {
            get
            {
                return _baselist.SelectedSiteList;
            }
            set
            {
                _baselist.SelectedSiteList = value;
                NotifyOfPropertyChange("SelectedList");
            }
        }

        /// <summary>
        /// Gets and sets the Lists.
        /// </summary>
        [CompareProperty("Site List", 2, false, "", "Name", false)]
        public ObservableCollection<object> Lists
        {
            // Creates the BaseList on first read and gives it _siteList from the constructor.
            // After that, BaseList.SiteLists is returned, so once the Baselist setter runs, Lists
            // shows the new BaseList's collection.
            get
            {
                if (_baselist == null)
                {
                    _baselist = new BaseList();
                    _baselist.SiteLists = _siteList;
                    return _siteList;
                }
                else
                    return _baselist.SiteLists;
            }

        }

        /// <summary>
        /// True only for radios whose active band split ID passes one of the three
        /// CommonFunctionalities radio checks or equals one specific Radios value; the current
        /// personality's synopsis is read on every call.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSiteListSupported
        {
            get
            {
                if (CommonFunctionalities.IsUnityMobile(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID) || CommonFunctionalities.IsXLPortable(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID) || CommonFunctionalities.IsXLMobile(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID) 
                    || PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.OPENSKY800MHz))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Read from BaseList, so it needs _baselist and follows whatever page mode BaseList holds.
        /// </summary>
        public bool IsGlobalPage
        {
            get
            {
                return _baselist.IsGlobalPage;
            }
            set
            {
                _isGlobalPage = value;
                NotifyOfPropertyChange("IsGlobalPage");
            }
        }

        /// <summary>
        /// The setter notifies through the lambda overload, so the notified name follows the
        /// property name.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMakeLocalSelectionSiteList
        {
            get { return _selection_only_make_local; }
            set
            {
                _selection_only_make_local = value;
                NotifyOfPropertyChange(() => IsMakeLocalSelectionSiteList);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMakeGlobalSelectionSiteList
        {
            get { return _selection_only_make_global; }
            set
            {
                _selection_only_make_global = value;
                NotifyOfPropertyChange(() => IsMakeGlobalSelectionSiteList);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMakeGlobalLocalSelectionSiteList
        {
            get { return _selection_mixed_global_local; }
            set
            {
                _selection_mixed_global_local = value;
                NotifyOfPropertyChange(() => IsMakeGlobalLocalSelectionSiteList);
            }
        }

        /// <summary>
        /// Count text in parentheses: 12 lists give (12), and no lists give an empty string.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SitesCountForGlobal
        {
            get
            {
                if (Lists != null && Lists.Count > 0)
                {
                    return "(" + Convert.ToString(Lists.Count) + ")";
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// True from 3000 lists up, the same limit DuplicateSiteList enforces on the global page:
        /// 2999 gives false and 3000 gives true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSitelistsCountReached
        {
            get
            {
                if (Lists != null && Lists.Count >= 3000)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Replacing the BaseList swaps all shared list and selection state at once and raises no
        /// notification.
        /// </summary>
        public BaseList Baselist
        {
            get { return _baselist; }
            set { _baselist = value; }
        }

        /// <summary>
        /// Holds the list most recently created by AsyncDuplicateSets.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public SiteList RenamingList
        {
            get { return _renamingList; }
            set
            {
                _renamingList = value;
                NotifyOfPropertyChange("SelectedUserAliasLists");
            }
        }

        #endregion
    }
}
