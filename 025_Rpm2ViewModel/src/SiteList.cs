/*
 * Acts as the view model for one site list: it wraps a SiteListModel and keeps an observable
 * collection of Site view models alongside the model's ListItem entries. Sites are added, deleted,
 * duplicated on a worker thread, imported from another personality and validated for name clashes
 * through each site's IsNameUnique event. Renaming and WAN list selection can touch global set
 * files on disk and ask the user to confirm. Item counts and the incomplete state are pushed to
 * the UI through property notifications and published on the event aggregator. The aggregator also
 * delivers Site, NameHolder and file watcher messages back to this list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using Caliburn.Micro;
using System.Yaml.Serialization;
using RPM2_Model;
using RPM2_Utilities;
using System.Windows.Threading;
using System.Threading.Tasks;
using System.Threading;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Handles events and notifications for a list of sites.
    /// </summary>
    public class SiteList : GlobalModelBase, IHandle<Site>, IHandle<NameHolder>, IHandle<FileWatcherEventAgg>
    {
        /// <summary>
        /// Reset to false by the default constructor and by AddSite; AddData treats a true value as
        /// "nothing was added" and returns null.
        /// </summary>
        bool _limitExceeded = false;
        /// <summary>
        /// Wraps an existing model, for example one loaded from a file, without registering a new
        /// list with the personality model.
        /// </summary>
        public SiteList(SiteListModel sitelist)
            : base(sitelist)
        {
            // If any step throws, the catch disposes the base part and rethrows, so a half-built
            // list does not keep base resources.
            try
            {
                _currentSiteListModel = sitelist;
                //Cross verify whether the selected wan is present or not 
                //and refresh the event accordingly

                sitelist.ValidateSelectedWanList();
                // _sites is empty here, so the count text stored below is always "0".
                _sites = new ObservableCollection<object>();
                _selectedSites = new ObservableCollection<object>();
                _nameHolder = new NameHolder();
                _nameHolder._guid = _guid;
                _nameHolder._currentName = _currentSiteListModel.Name;
                _itemsCount = Convert.ToString(_sites.Count);
                _itemsCountExceeded = false;
                _itemsCountExceededMsg = string.Empty;
                _tempSelectedWanList = String.Empty;
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// The flag argument only picks this overload; it takes its personality model from
        /// PersonalityDistributor and creates no SiteListModel.
        /// </summary>
        public SiteList(bool flag)
        {
            try
            {
                CurrentPersonalityModel = PersonalityDistributor._currentPersModel;
                _nameHolder = new NameHolder();
                // The name holder points back at this list so that code receiving it through the
                // aggregator can find its owner.
                _nameHolder.@object = this;
                _nameHolder._guid = _guid;
                _nameHolder._currentName = _siteListName;
                _sites = new ObservableCollection<object>();
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Builds a duplicate of copySite under a new name and a freshly generated guid, with
        /// copies of every site attached to the new name holder.
        /// </summary>
        public SiteList(SiteList copySite, string name)
            : base(copySite)
        {

            try
            {
                // Raised for the whole copy and lowered at the end, so setters run below can tell
                // that a duplicate is being built.
                IsSetDuplicate = true;
                _nameHolder = new NameHolder();
                _nameHolder._prviousName = "";
                _nameHolder._currentName = name;
                _nameHolder.@object = this;
                string guid = CommonFunctionalities.GenerateUniqueID();
                _guid = guid;
                _nameHolder._guid = guid;
                _itemsCount = copySite._itemsCount;
                _wanList = copySite._wanList;

                // Runs after the guid is set, so the error panel record carries the new list's
                // guid rather than the source's.
                SetDefaultErrorFields();

                // Setting selected Personality to make sure if the Personality is swapped, then list is read the context correctly.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                Name = name;
                // The WAN list is pushed through the setter only on the global set page; elsewhere
                // only the copied _wanList field holds it.
                if (IsGlobalSetPage)
                {
                    SelectedWanList = copySite._wanList; //Setting the value after the list is being added
                }
                _sites = new ObservableCollection<object>();
                foreach (Site site in copySite._sites)
                {
                    // Each copied site gets the new name holder, and its name check is wired to
                    // this list so clashes are looked up among the copies.
                    Site v_tempSite = new Site(site, _nameHolder, site.Name);
                    v_tempSite.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    _sites.Add(v_tempSite);
                }
                try
                {

                    // The selected site is carried over by position: the copy at the same index as
                    // the source's selected site becomes selected. For example, source selection
                    // at index 2 selects _sites[2] here.
                    if (copySite._selectedSite != null)
                    {
                        if (copySite._sites != null && copySite._sites.Count != 0 && copySite._sites.Contains(copySite._selectedSite))
                        {
                            _selectedSite = (Site)_sites[copySite._sites.IndexOf(copySite._selectedSite)];
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure while mapping the selection only loses the selection; it is
                    // written to the console and the copy goes on.
                    System.Console.WriteLine(ex.Source);
                }
                _selectedSites = new ObservableCollection<object>();
                // Needs _eventAggregator, which was set above from the current personality view
                // model.
                SubscribeEvents();
                int count = copySite._sites.Count;
                ItemsCount = count.ToString();
                // A new copy starts out marked as edited.
                IsEdited = true;
                IsSetDuplicate = false;
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Creates a brand-new, empty site list and registers a new SiteListModel with the current
        /// personality model.
        /// </summary>
        public SiteList()
        {
            _limitExceeded = false;
            try
            {
                //Deliberately not passing nameholder reference here to consider nameholder change after AddList
                _nameHolder = new NameHolder();
                _nameHolder.@object = this;
                _nameHolder._guid = _guid;
                _nameHolder._currentName = _siteListName;  
                // The synopsis view model is told which object is currently being worked on.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null)
                {
                    PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder = this;
                }
                // CreateList returns the personality's site list group, and AddList creates a new
                // SiteListModel inside it; if the group is null no model is created and
                // CurrentSiteListModel stays null.
                SiteListGridModel v_sitesListGroup = CurrentPersonalityModel.CreateList<SiteListGridModel>(ModelListType.SITEALIAS);
                if (v_sitesListGroup != null)
                {
                    SiteListModel v_currentSiteListModel = CurrentPersonalityModel.AddList<SiteListModel>(v_sitesListGroup) as SiteListModel;
                    _currentSiteListModel = v_currentSiteListModel;
                    //To Handle New List creation by CurrentPersonalityModel
                    v_currentSiteListModel.CurrentPersonalityModel = null;
                    //To Handle duplicate ListItem adding in old boardlist model
                    CurrentElement = _currentSiteListModel;
                }
                // The aggregator is taken only when a personality view model exists, and the name
                // holder is parked there as TempNameHolder until the list is added.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                    PersonalityDistributor._currentPersViewModel.TempNameHolder = _nameHolder;
                }
                _sites = new ObservableCollection<object>();
                _selectedSites = new ObservableCollection<object>();
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Raised to ask the owner of this list whether a list name is unique; handlers set Valid
        /// on the event args.
        /// </summary>
        virtual public event EventHandler<ValidStringEventArgs> IsNameUnique;

        /// <summary>
        /// Invokes the handlers only when at least one is attached; with none, the args keep
        /// whatever Valid value they were created with.
        /// </summary>
        protected virtual void raise_IsNameUnique(object value0, ValidStringEventArgs value1)
        {
            if (IsNameUnique != null)
                IsNameUnique(value0, value1);
        }

        /// <summary>
        /// To deallocate objects
        /// </summary>
        private void ReleaseSites()
        {
            // Events are unsubscribed first, so removing the sites below does not fire
            // Sites_Changed and does not leave this list registered with the aggregator.
            UnSubscribeEvents();
            // Sites are removed from the front one at a time and each one that is IDisposable is
            // disposed before removal, until the collection is empty.
            if (_sites.Count > 0)
            {
                do
                {
                    IDisposable iChoiceHelp = _sites[0] as IDisposable;
                    if (iChoiceHelp != null)
                    {
                        iChoiceHelp.Dispose();
                    }
                    _sites.RemoveAt(0);

                } while (_sites.Count > 0);
            }
        }
        /// <summary>
        /// Method to handle File Watcher Event Aggregator event for WAN list
        /// </summary>
        /// <param name="message">Message is the object which posts
        /// the FileWatcher event arguments on file path changed</param>
        /// <returns></returns>
        virtual public void Handle(FileWatcherEventAgg message)
        {
            // The current personality view model is swapped for the one owning this list's
            // aggregator while the message is handled, then restored at the end.
            PersonalityViewModel temPViewModel = PersonalityDistributor._currentPersViewModel;
            RPMEventAggregator eventAggregator = _eventAggregator as RPMEventAggregator;
            PersonalityDistributor._currentPersViewModel = eventAggregator.CurrentPersonalityViewModel as PersonalityViewModel;

            // Only changes to files with the .wanx extension are acted on; all other file events
            // leave the list untouched.
            if (Path.GetExtension((message).FullPath) == ".wanx")
            {
                SiteListModel _currentSiteListModel = this._currentSiteListModel;
                if (_currentSiteListModel != null && _currentSiteListModel.SelectedWanList != null)
                {

                    if (message.WatcherChangeType != null)
                    {
                        string fileAction = message.WatcherChangeType.ToString();
                        string wanFileName = null;
                        // The WAN list name is the part before the first dot, so "NET1.wanx" gives
                        // "NET1".
                        var wanFileNameSplit = message.FileName.Split('.');
                        if (wanFileNameSplit.Length > 0)
                        {
                            wanFileName = wanFileNameSplit[0];
                        }
                        // When the file of the selected WAN list is deleted, the selection and its
                        // loaded WAN data are cleared.
                        if (fileAction == "Deleted" && _currentSiteListModel.SelectedWanList == wanFileName)
                        {
                            SelectedWanList = null;
                            _currentSiteListModel.SelectedWanListforWAN = null;
                        }
                    }
                    // Reassigning the model's value runs the setter again so the view refreshes
                    // from the current model state.
                    SelectedWanList = _currentSiteListModel.SelectedWanList;
                    if (message.WatcherChangeType != null)
                    {
                        string fileAction = message.WatcherChangeType.ToString();
                        // Reassigning ItemsCount to itself raises the ItemsCount and
                        // IsSitesCountReached notifications without changing the count.
                        if (fileAction == "Deleted" || fileAction == "Changed")
                        {
                            ItemsCount = ItemsCount;
                        }
                    }
                }
            }
            // Restores the personality view model saved at the start of this method.
            PersonalityDistributor._currentPersViewModel = temPViewModel;
        }
        /// <summary>
        /// Takes over a published name holder that belongs to this list
        /// </summary>
        /// <param name="message"></param>
        virtual public void Handle(NameHolder message)
        {
            // Only a name holder equal to this list's own is taken over; the error panel then
            // shows the holder's current name.
            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
                _errorPanelFields.Name = message._currentName;
            }
        }


        /// <summary>
        /// Recounts the sites when a published site belongs to this list.
        /// </summary>
        virtual public void Handle(Site message)
        {
            if (_sites.Contains(message))
            {
                ItemsCount = Convert.ToString(_sites.Count);
            }
        }

        /// <summary>
        /// Name check for sites in this list. Names are compared in upper case, so "site1" and
        /// "SITE1" clash. A site never clashes with itself, and a sender that is not in this list
        /// is always reported valid.
        /// </summary>
        public void viewModel_IsNameUnique(object sender, ValidStringEventArgs e)
        {
            e.Valid = true;
            if (_sites.Contains((Site)sender))
            {
                for (int i = 0; i < _sites.Count; i++)
                {
                    Site n = (Site)_sites[i];
                    if (n != sender && String.Compare(e.Name.ToUpper(), n.Name.ToUpper(), StringComparison.InvariantCulture) == 0)
                    {
                        // While a personality is being opened, a clash is resolved by giving the
                        // existing site a generated name instead of rejecting the new one.
                        if (PersonalityDistributor._currentPersViewModel.OpenInProgress)
                            n.Name = generate_UniqueName();
                        else
                        {
                            // Outside of opening, the first clash marks the name invalid and stops
                            // the search.
                            e.Valid = false;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to generate unique name for a Site.
        /// </summary>
        /// <returns></returns>
        public string generate_UniqueName()
        {
            // Names are "SITE" followed by a four-digit number; an empty list always gives
            // "SITE0001".
            string strSuffix = "SITE";
            string uniqueName = "";

            if (SiteCollection.Count > 0)
            {
                // The helper searches the current sites for a free name, bounded by the site limit
                // passed in.
                uniqueName = CommonFunctionalities.GetUniqueName(SiteCollection, strSuffix, 4, CommonFunctionalities.MaxSiteListChannelCount);
            }
            else
            {
                uniqueName = strSuffix + "0001";
            }
            return uniqueName;
        }

        /// <summary>
        /// Publishes this list on the aggregator only when the incomplete state flips. For example,
        /// _inComplete false with two errors sets it true and publishes once; a second call with
        /// the same errors only raises the InComplete notification.
        /// </summary>
        public void RaiseErrorsChangedChild(string propname)
        {
            if ((this._inComplete == true) != ((null != _errors) && (_errors.Count > 0)))
            {
                _inComplete = (null != _errors) && (_errors.Count > 0);
                _eventAggregator.Publish(this);
            }
            RaisePropertyChanged("InComplete");
        }
        /// <summary>
        /// Asks this list's owner whether the given name is free and returns the Valid value the
        /// handlers left on the args.
        /// </summary>
        public bool RaiseIsNameUnique(String name)
        {
            var val = new ValidStringEventArgs(name);
            raise_IsNameUnique(this, val);
            return val.Valid;
        }



        #region Functions

        /// <summary>
        /// To add a new site
        /// </summary>
        public void AddSite()
        {
            // Sites are added only when IsGlobalSetModified allows the change.
            if (IsGlobalSetModified())
            {
                // Compares the model's item count against the limit; when the check fails the else
                // branch only records the exceeded state.
                if (CurrentSiteListModel.ListItem.Count <= CommonFunctionalities.MaxSiteListChannelCount)
                {
                    SiteModel sitemodel;
                    // During an import the item is added with extra arguments, and error UI
                    // updates are switched off until the site is in the collection.
                    if (!ImportViewModel.ImportInitiated)
                    {
                        sitemodel = CurrentPersonalityModel.AddListItem<SiteModel>(this.CurrentSiteListModel);
                    }
                    else
                    {
                        CurrentPersonalityModel.isErrorUIUpdateNeeded = false; // Import Optimization
                        sitemodel = CurrentPersonalityModel.AddListItem<SiteModel>(this.CurrentSiteListModel, false, "");
                    }
                    Site v_site = new Site(sitemodel);

                    v_site.ParentObject = this;
                    v_site.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    _limitExceeded = false;
                    // The unique name is generated after the name check is wired, so the new name
                    // passes through viewModel_IsNameUnique.
                    v_site.Name = generate_UniqueName();

                    if (!ImportViewModel.ImportInitiated)
                    {
                        // Sites created by the user start with zero site and RFSS ids and no WAN;
                        // imported sites keep the values from their model.
                        v_site.SiteIdHexBase = "0";
                        v_site.RFSSIDHexBase = "0";
                        v_site.SelectedP25Wan = null;
                    }
                    // Adding to _sites fires Sites_Changed, which also refreshes ItemsCount.
                    _sites.Add(v_site);
                    if (ImportViewModel.ImportInitiated)
                    {
                        CurrentPersonalityModel.isErrorUIUpdateNeeded = true; // Import Optimization
                    }
                    // The new site becomes the selected one in the view.
                    SelectedSite = v_site;
                    var count = _sites.Count;
                    ItemsCount = count.ToString();
                    RaisePropertyChanged("IsSitesCountReached");
                }
                else
                {
                    // When the limit is reached, only the exceeded flag and the translated message
                    // are set. No site is added, and AddData then returns null.
                    _itemsCountExceeded = true;
                    _itemsCountExceededMsg = RPM2_Utilities.Translator.Translate.Translate("TryToExceedSitesLimit").ToString();
                }
            }
        }

        /// <summary>
        /// Same flip-detection as RaiseErrorsChangedChild; it is the handler used when the error
        /// count changes.
        /// </summary>
        public void CheckInComplete()
        {
            if ((_inComplete == true) != ((null != _errors) && (_errors.Count > 0)))
            {
                _inComplete = ((null != _errors) && (_errors.Count > 0));
                _eventAggregator.Publish(this);
            }
            RaisePropertyChanged("InComplete");
        }

        /// <summary>
        /// To Subscribe for events
        /// </summary>
        public void SubscribeEvents()
        {

            // Each subscription here is matched by a removal in UnSubscribeEvents; calling this
            // twice without unsubscribing attaches the handlers twice.
            _sites.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Sites_Changed);
            IsErrorCountChanged += new EventHandler(ErrCountChanged);
            // Requires a non-null _eventAggregator, unlike UnSubscribeEvents which skips a null
            // one.
            _eventAggregator.Subscribe(this);

        }

        /// <summary>
        /// To UnSubscribe for events
        /// </summary>
        public void UnSubscribeEvents()
        {
            // Removal works with a new delegate because delegates compare equal when they have the
            // same target and method.
            _sites.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Sites_Changed);
            IsErrorCountChanged -= new EventHandler(ErrCountChanged);
            _eventAggregator?.Unsubscribe(this);
        }
        /// <summary>
        /// Fills the error panel record that identifies this list as the source of its errors, with
        /// no child object or field selected.
        /// </summary>
        public void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Site List";
            _errorPanelFields.Name = this.Name;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            var v_SiteListOptionsGridViewModel = PersonalityDistributor._currentPersViewModel.siteList;
            // On the global page the errors apply to all radio types; otherwise the radio type is
            // left empty.
            if (v_SiteListOptionsGridViewModel != null && (v_SiteListOptionsGridViewModel).IsGlobalPage)
            {
                _errorPanelFields.RadioType = "All";
            }
            else
            {
                _errorPanelFields.RadioType = "";
            }
        }

        /// <summary>
        /// Recomputes the incomplete state whenever the error count changes.
        /// </summary>
        public void ErrCountChanged(object sender, EventArgs e)
        {
            CheckInComplete();
        }

        /// <summary>
        /// Keeps the count text in step with every add, remove or reset of _sites.
        /// </summary>
        public void Sites_Changed(object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ItemsCount = Convert.ToString(_sites.Count);
        }

        /// <summary>
        /// Re-runs validation on every site by assigning each checked property to itself, which
        /// runs its setter again. Events of the list and of each site are off during this so the
        /// reassignments do not cascade.
        /// </summary>
        public void RunBusinessRules()
        {
            UnSubscribeEvents();
            for (int cnt = 0; cnt < _sites.Count; cnt++)
            {
                Site v_site = (Site)_sites[cnt];
                v_site.UnSubscribeEvents();

                v_site.SiteIdHex = v_site.SiteIdHex;
                v_site.RFSSIdHex = v_site.RFSSIdHex;
                v_site.SelectedP25Wan = v_site.SelectedP25Wan;
                v_site.CheckInComplete();
                v_site.SubscribeEvents();
            }
            // Handlers are attached again only after every site has been rechecked.
            SubscribeEvents();
            ItemsCount = ItemsCount;
        }

        /// <summary>
        /// Appends three cells for this list to a set grid row: name, translated list type and WAN
        /// list name. Returns false and adds nothing when the row is null.
        /// </summary>
        public override bool AddSetData(List<String> pSetData)
        {
            bool v_retVal = false;
            if (pSetData != null)
            {
                pSetData.Add(Name);
                pSetData.Add(RPM2_Utilities.Translator.Translate.Translate("SiteListOption").ToString());
                P25WanListGridModel _p25WanListModel = CurrentPersonalityModel.CreateList<P25WanListGridModel>(ModelListType.P25WAN);
                // Outside the global set page, when the personality has WAN lists, the name of its
                // first WAN list is shown; otherwise the selected WAN list name is used.
                if (!IsGlobalSetPage && _p25WanListModel != null && _p25WanListModel.ListCollection != null && _p25WanListModel.ListCollection.Count > 0)
                {
                    System.Collections.IList v_select_wan_list = _p25WanListModel.ListCollection;
                    pSetData.Add(((DataElementModel)v_select_wan_list[0]).Name);
                }
                else
                    pSetData.Add(SelectedWanList);

                v_retVal = true;
            }
            return v_retVal;
        }

        /// <summary>
        /// Adds the list name followed by two empty cells to the channel set row.
        /// </summary>
        public override bool AddChannelSetData(List<String> pChannelSetData)
        {
            bool v_retVal = false;

            if (pChannelSetData != null)
            {
                pChannelSetData.Add(Name);
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                v_retVal = true;
            }
            return v_retVal;
        }
        #endregion //Functions
        /// <summary>
        /// Method to Add GridHeader data for Channel Grid
        /// </summary>
        /// <param name="pChannelHeader"></param>
        /// <returns></returns>
        public override bool AddChannelGridHeader(List<String> pChannelHeader)
        {
            // These four headers line up with the four cells AddChannelData writes for each site.
            bool v_retVal = false;
            if (pChannelHeader != null)
            {
                pChannelHeader.Add(RPM2_Utilities.Translator.Translate.Translate("SiteName").ToString());
                pChannelHeader.Add(RPM2_Utilities.Translator.Translate.Translate("WANetwork").ToString());
                pChannelHeader.Add(RPM2_Utilities.Translator.Translate.Translate("SITE_ID").ToString());
                pChannelHeader.Add(RPM2_Utilities.Translator.Translate.Translate("RFSS_ID").ToString());
                v_retVal = true;
            }
            return v_retVal;

        }

        public override bool AddChannelData(ViewModelBase pChannel, List<string> pChannelData)
        {
            bool v_retVal = false;
            // The cast throws for an object that is not a Site; a null channel becomes null and
            // the method returns false.
            Site v_site = (Site)pChannel;
            if (v_site != null && pChannelData != null)
            {
                pChannelData.Add(v_site.Name);

                pChannelData.Add(v_site.SelectedP25WanName);

                // Ids are shown in upper case with a "0x" prefix, so "1a" becomes "0x1A".
                pChannelData.Add(string.Format("0x{0}", v_site.SiteIdHex.ToUpper()));
                pChannelData.Add(string.Format("0x{0}", v_site.RFSSIdHex.ToUpper()));
                v_retVal = true;
            }
            return v_retVal;
        }
        public override ObservableCollection<object> GetChannelsList()
        {
            // SiteCollection is cleared and refilled with new Site wrappers built from the model
            // items, each joined to this list as AddSite joins a new one; the old wrappers are
            // disposed. The returned reference is the live backing collection, not a copy.
            foreach (object v_oldSite in SiteCollection)
                (v_oldSite as IDisposable)?.Dispose();
            SiteCollection.Clear();
            foreach (var site in CurrentSiteListModel.ListItem)
            {
                SiteModel v_siteModel = (SiteModel)site;
                Site v_site = new Site(v_siteModel);
                v_site.ParentObject = this;
                v_site.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                SiteCollection.Add(v_site);
            }
            return SiteCollection; // As reference type
        }

        /// <summary>
        /// Adds one site and returns it, or null when nothing was added.
        /// </summary>
        public virtual object AddData()
        {
            // The count before the add is what tells a refused add apart from a successful one.
            int countBefore = _sites.Count;
            AddSite();
            var count = SiteCollection.Count; //View to Present. 
            ItemsCount = count.ToString();
            // This returns null when no site was added. Otherwise it returns the last site in the
            // list, which is the newly added one.
            return _limitExceeded || _sites.Count == countBefore ? null : _sites[_sites.Count - 1];
        }
        /// <summary>
        /// The data argument must be a PersonalityViewModel whose site list has at least one
        /// selected list, or the casts and index throw.
        /// </summary>
        public virtual void CompleteImport(object data)
        {
            // The sites of the first selected list in the importing personality are duplicated
            // into this list. DuplicateSites runs asynchronously on a copy of the selection, so
            // that list is disposed and the selection cleared while the background copy may still
            // be reading those sites.
            SelectedSites = ((SiteList)(((PersonalityViewModel)data).siteList.SelectedLists[0])).SiteCollection;
            DuplicateSites(true);
            int count = SiteCollection.Count;
            ItemsCount = count.ToString();
            // The imported list is disposed right after the duplicate is started.
            IDisposable importedList = (SiteList)(((PersonalityViewModel)data).siteList.SelectedLists[0]);
            if (importedList != null)
            {
                importedList.Dispose();
            }
            SelectedSites.Clear();
        }

        /// <summary>
        /// Performs the Delete operation on the Selected Sites
        /// </summary>
        public void DeleteSites()
        {
            // The exit trace is written only when IsGlobalSetModified allows the delete.
            Logger.TraceEnterMethod(Logger.ScreenType.SiteListOptionsDetailed, "SiteListOptionsDetailedPageView", "DeleteSites()");
            if (IsGlobalSetModified() == true)
            {
                if (SelectedSites != null && SelectedSites.Count > 0)
                {
                    StringBuilder deleteWarningBuilder = null;
                    ProgressBar.ShowProgressBar(RPM2_Utilities.Translator.Translate.Translate("DeleteSelectedSites").ToString());
                    foreach (Site site in SelectedSites)
                    {
                        // Only sites allowed to be deleted are removed; the rest are gathered into
                        // one warning shown after the loop.
                        if (site.IsDeleteDuplicateAllowed)
                        {
                            // The UI update flag is raised only around the removal from the view
                            // collection and the model.
                            CommonFunctionalities.UIUpdateRequired = true;
                            SiteCollection.Remove(site);
                            bool removed = CurrentPersonalityModel.RemoveListItems<SiteModel>(this.CurrentSiteListModel, site.CurrentSiteModel);
                            CommonFunctionalities.UIUpdateRequired = false;
                            // The using block with an empty body disposes the removed site when it
                            // is IDisposable.
                            using (site as IDisposable)
                            {
                                ;
                            }
                            continue;
                        }
                        // The builder is created on the first refused site, so its presence later
                        // means at least one site was kept.
                        if (deleteWarningBuilder == null)
                        {
                            deleteWarningBuilder = new StringBuilder();
                        }
                        if (site.SelectedP25WANData != null)
                        {
                            // Only refused sites with WAN data add a line naming the site and its
                            // WACN and system id.
                            deleteWarningBuilder.AppendLine(string.Format("\nSite Name - {0}, WA Network ( WACN - {1} , SystemID - {2} )", site.Name, site.SelectedP25WANData.WacnHexBase, site.SelectedP25WANData.SystemIDHexBase));
                        }
                    }
                    ProgressBar.StopProgressbar();
                    RaisePropertyChanged("IsSitesCountReached");
                    if (deleteWarningBuilder != null)
                    {
                        // The translated header is put in front of the collected lines before the
                        // message box is shown.
                        deleteWarningBuilder.Insert(0, RPM2_Utilities.Translator.Translate.Translate("AADsiteDelete").ToString() + "\n");
                        RPMMessageBox.Show(deleteWarningBuilder.ToString(), "AAC Delete", MessageBoxButton.OK);
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.SiteListOptionsDetailed, "SiteListOptionsDetailedPageView", "DeleteSites()");
            }
        }

        /// <summary>
        /// Performs the Duplicate operation on the Selected Sites
        /// </summary>
        public void DuplicateSites(bool bImportOperation)
        {
            // Nothing happens unless IsGlobalSetModified allows the change and at least one site
            // is selected.
            if (IsGlobalSetModified() == true)
            {
                if (SelectedSites != null && SelectedSites.Count > 0) 
                {
                    int totalcount = SiteCollection.Count;
                    // Both the selection alone and the selection added to the current sites must
                    // stay within the limit. For example, 10 sites and 5 selected go ahead only if
                    // 15 does not exceed CommonFunctionalities.MaxSiteListChannelCount; otherwise
                    // the limit message is shown.
                    if (SelectedSites.Count <= CommonFunctionalities.MaxSiteListChannelCount && (SelectedSites.Count + totalcount) <= CommonFunctionalities.MaxSiteListChannelCount)
                    {
                        CancellationToken ct = CancellationToken.None;
                        // The copy runs on a worker thread, and each new site is added through the
                        // dispatcher. The end handler runs on the UI context and only when the
                        // task ran to completion, so a faulted task shows no warning.
                        // The selection is copied here, before CompleteImport clears it.
                        List<object> selectedSites = _selectedSites.ToList<object>();
                        // The continuation scheduler is taken from the calling thread, so this
                        // must be called on the UI thread.
                        Task.Factory.StartNew<string>(() => this.AsyncDuplicateSiteItems(selectedSites)).ContinueWith(this.AsyncDuplicateEnd, ct, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
                        // The progress text depends on whether an import or a user duplicate
                        // started the copy.
                        if (bImportOperation)
                        {
                            ProgressBar.ShowProgressBarInUIThread(RPM2_Utilities.Translator.Translate.Translate("ImportingSites").ToString());
                        }
                        else
                        {
                            ProgressBar.ShowProgressBarInUIThread(RPM2_Utilities.Translator.Translate.Translate("DuplicateSelectedSites").ToString());
                        }
                    }
                    else
                    {
                        RPMMessageBox.Show((RPM2_Utilities.Translator.Translate.Translate("TryToExceedEntriesLimit512")).ToString(), @"Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Parameterless form used for a user-started duplicate.
        /// </summary>
        public void DuplicateSites()
        {
            DuplicateSites(false);
        }

        #region GenerateUniqueName
        /// <summary>
        /// Generate Unique Site Name. 
        /// </summary>
        /// <returns> Unique Unique Site String Name. </returns>
        public string GenerateUniqueName()
        {
            // Same scheme as generate_UniqueName, but it passes a copy of the sites to the helper
            // and calls it without the limit argument.
            CommonFunctionalities v_tempcommonobj = new CommonFunctionalities();
            string strSuffix = "SITE";
            string uniqueName = "";

            if (SiteCollection.Count > 0)
            {
                ObservableCollection<object> _siteCollection = new ObservableCollection<object>();
                foreach (Site v_site in SiteCollection)
                {
                    _siteCollection.Add(v_site);
                }
                uniqueName = CommonFunctionalities.GetUniqueName(_siteCollection, strSuffix, 4);
            }
            else
            {
                uniqueName = strSuffix + "0001";
            }
            return uniqueName;
        }
        #endregion //GenerateUniqueName

        /// <summary>
        /// Reassigning Name and SelectedWanList to themselves runs their setters again before the
        /// sites are rechecked.
        /// </summary>
        public void RunGlobalSiteListBussinessRules()
        {
            Name = Name;
            SelectedWanList = SelectedWanList;
            RunBusinessRules();
        }
        /// <summary>
        /// Holds the maximum number of sites have reached or not
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSitesCountReached
        {
            get
            {
                // Returns true while more sites can be added and false once the count reaches the
                // limit. Reading SiteCollection here can also trim the collection.
                if (SiteCollection != null && _sites.Count >= CommonFunctionalities.MaxSiteListChannelCount)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Decides if the Field has valid value or not.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                // True whenever the error list holds at least one entry; a null list counts as
                // complete.
                return this._errors == null ? false : this._errors.Count > 0;
            }
        }

        /// <summary>
        /// Property to hold ObservableCollection of Sites .
        /// </summary>
        [CompareProperty("Site Collection", 2, false, "", "Name", false)]
        public ObservableCollection<object> SiteCollection
        {
            get
            {
                // When _sites holds more items than the limit, only the items at index 0 to 511
                // are kept and the trimmed collection replaces _sites.
                if (_sites.Count > CommonFunctionalities.MaxSiteListChannelCount)
                {
                    ObservableCollection<object> v_listGridCollection = new ObservableCollection<object>();
                    foreach (Site v_Site in _sites)
                    {
                        if (_sites.IndexOf(v_Site) > 511)
                        {
                            break;
                        }
                        v_listGridCollection.Add(v_Site);
                    }
                    _sites = v_listGridCollection;
                }
                return _sites;
            }
            set
            {
                // Replacing the collection does not move the CollectionChanged handler attached by
                // SubscribeEvents.
                _sites = value;
                NotifyOfPropertyChange(() => SiteCollection);
            }

        }

        /// <summary>
        /// Property to hold Selected Site.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Site SelectedSite
        {
            get
            {
                return this._selectedSite;
            }
            set
            {
                // Stores the site the view has selected; no validation runs.
                _selectedSite = value;
                NotifyOfPropertyChange(() => SelectedSite);
            }
        }

        /// <summary>
        /// Property to hold Selected Sites.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSites
        {
            get
            {
                return _selectedSites;
            }
            set
            {
                // The view binds its multi-selection here; delete and duplicate read from it.
                _selectedSites = value;
                RaisePropertyChanged("SelectedSites");
            }
        }

        /// <summary>
        /// Retrieves the count of sites
        /// </summary>

        [System.ComponentModel.DefaultValue("0")]
        public string ItemsCount
        {
            get
            {
                // The getter always counts the model's items; the stored _itemsCount is not read
                // back.
                int ItemsCount = CurrentSiteListModel.ListItem.Count;
                return (ItemsCount.ToString());
            }
            set
            {
                // Assigning any value, even the current one, raises the ItemsCount and
                // IsSitesCountReached notifications.
                _itemsCount = value;
                RaisePropertyChanged("ItemsCount");
                NotifyOfPropertyChange(() => IsSitesCountReached);
            }
        }

        [System.ComponentModel.DefaultValue("")]
        [CompareProperty("Name", 1, false, "", "", false)]
        public string Name
        {
            get
            {
                // Without a model the name is kept in _siteListName.
                if (CurrentSiteListModel != null)
                {
                    return CurrentSiteListModel.Name;
                }
                else
                {
                    return _siteListName;
                }
            }
            set
            {
                // Accepted names are upper-cased and trimmed, for example " north " becomes
                // "NORTH", and must pass the BaseList uniqueness check unless an import is
                // running.
                string oldNameWhenOpen = null;
                bool isEditedList = IsEdited;
                if (CurrentSiteListModel != null)
                {
                    // A null or empty value falls back to the model's current name.
                    if (string.IsNullOrEmpty(value) && string.IsNullOrWhiteSpace(value))
                    {
                        value = CurrentSiteListModel.Name;
                    }
                    // A pending revert swallows exactly one assignment and clears itself.
                    if (_isSiteListReverted)
                    {
                        _isSiteListReverted = false;
                        return;
                    }
                    // Outside an import, setting the same name as the model's returns before any
                    // work; during an import the value is always processed.
                    if (!ImportViewModel.ImportInitiated)
                    {
                        if (value == CurrentSiteListModel.Name)
                        {
                            return;
                        }
                    }
                    if (value != null)
                    {
                        value = value.ToUpper().Trim();
                    }
                    // The last name that reached this point is what RevertNameIfError restores.
                    _noErrName = value;
                    BaseList baseList = Baselist as BaseList;
                    if (ImportViewModel.ImportInitiated || baseList == null || baseList.IsNameUnique(this, value))
                    {
                        if (_nameHolder != null)
                        {
                            if (_nameHolder._prviousName != null)
                            {
                                //Hold Previous name 
                                oldNameWhenOpen = _nameHolder._prviousName;
                            }

                            //Hold this value to compare the nextName value
                            if (_currentSiteListModel != null)
                            {
                                // The name holder's previous name becomes the model's name before
                                // this change, and its current name becomes the new value.
                                _nameHolder._prviousName = _currentSiteListModel.Name;
                            }
                            _nameHolder._guid = Guid;
                            _nameHolder._currentName = value;
                        }

                        // On the global page, outside a page load and import, renaming a list
                        // whose file exists may go through NameChangeValidation instead of a plain
                        // rename.
                        if (baseList != null && baseList.IsGlobalPage && !IsLoadingGlobalPage)
                        {
                            if (!ImportViewModel.ImportInitiated)
                            {
                                bool isExists= true;
                                if(_nameHolder != null && _nameHolder._prviousName != null)
                                {
                                    // The previous name's file is looked for as "<previous
                                    // name>.slx" in the default global set folder; without a
                                    // previous name the check counts as found.
                                    isExists = File.Exists(CommonFunctionalities.DefaultGlobalSetDir + @"\" + _nameHolder._prviousName + ".slx");
                                }
                                // Every condition must hold: both names set and different, the
                                // name free, the previous name in a supported language and its
                                // file present.
                                if (_currentSiteListModel.Name != null &&
                                	!String.IsNullOrEmpty(_nameHolder._currentName) &&
                                	!String.IsNullOrEmpty(_nameHolder._prviousName) &&
                                	_nameHolder._prviousName != _nameHolder._currentName &&
                                	RaiseIsNameUnique(_currentSiteListModel.Name) &&
                                	CommonFunctionalities.IsInSupportedLanguage(_nameHolder._prviousName) && isExists)
                                {
                                    NameChangeValidation(value, isEditedList, oldNameWhenOpen);
                                }
                                else
                                    _currentSiteListModel.Name = value;
                            }
                            else
                                _currentSiteListModel.Name = value;
                        }
                        else
                            _currentSiteListModel.Name = value;
                        // The notification path depends on _validationflag; InComplete is
                        // refreshed in both cases.
                        if (_validationflag)
                            NotifyOfPropertyChange(() => Name);
                        else
                            RaisePropertyChanged("Name");
                        NotifyOfPropertyChange(() => InComplete);
                    }
                }
                else
                {
                    // Before a model exists, the name is only stored locally and no validation
                    // runs.
                    _siteListName = value;
                }
            }

        }

        /// <summary>
        /// This flag determines whether To show SitelistOptions in Configuration. once editor is opened, this dictionary cannot be changed.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSiteListSupported
        {
            get
            {
                // True for XL-type radios and for the three radio ids listed here.
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) 
				|| CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XGP100D 
				|| CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG75P
				|| CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100DS;
            }
        }

        /// <summary>
        /// Selected Wan List
        /// </summary>
        public String SelectedWanList
        {
            get
            {
                // Reads straight from the model, which must not be null here.
                if (_currentSiteListModel.SelectedWanList != null)
                {
                    return _currentSiteListModel.SelectedWanList;
                }
                return null;
            }
            set
            {
                // A value equal to the last one accepted is ignored.
                if (value != _tempSelectedWanList)
                {
                    MessageBoxResult v_msgRes = MessageBoxResult.Yes;
                    String v_PageName = "";
                    if (CurrentPersonalityModel.GetActivePage() != null)
                        v_PageName = (CurrentPersonalityModel.GetActivePage()).ToString();

                    // On the site list detail page in a global set, changing a WAN list that is
                    // already set asks for confirmation when any site uses WAN data; any answer
                    // other than Yes leaves everything unchanged.
                    if (v_PageName == "RPM2_ViewModel.SiteListOptionsDetailedPageViewModel" && _currentSiteListModel.SelectedWanList != null && value != _currentSiteListModel.SelectedWanList && IsGlobalSetPage)
                    {
                        foreach (var site in SiteCollection)
                        {
                            if (((Site)site).SelectedP25WANData != null)
                            {
                                v_msgRes = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("RefDelMsg").ToString(), RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), MessageBoxButton.YesNo);
                                break;
                            }
                        }
                        if (v_msgRes != MessageBoxResult.Yes)
                        {
                            return;
                        }
                    }

                    // Recorded before the change check, so setting the same value again is ignored
                    // even if the change below did not go through.
                    _tempSelectedWanList = value;
                    if (IsGlobalListModified(_currentSiteListModel.SelectedWanList, value))
                    {

                        if (_currentSiteListModel.ListItem != null)
                        {
                            // On the global set page, when the list really changes or has no WAN
                            // data loaded, every site's WAN selection is cleared.
                            if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage
                                && (_currentSiteListModel.SelectedWanList != value || _currentSiteListModel.SelectedWanListforWAN == null))
                            {
                                foreach (SiteModel sModel in _currentSiteListModel.ListItem)
                                {
                                    sModel.SelectedP25Wan = null;
                                }
                            }
                            else
                            {
                                // Otherwise each site's WAN is reassigned, and the list is marked
                                // edited when a site that had a WAN has none afterwards.
                                foreach (SiteModel siteMoel in _currentSiteListModel.ListItem)
                                {
                                    P25NetworkModel tempwanref = siteMoel.SelectedP25Wan;

                                    if (siteMoel.SelectedP25Wan == null)
                                    {
                                        siteMoel.SelectedP25Wan = siteMoel.SelectedP25Wan;
                                    }

                                    if (tempwanref != null)
                                    {
                                        if (siteMoel.SelectedP25Wan == null && !IsEdited)
                                            IsEdited = true;
                                    }
                                }
                            }
                        }
                        // The model is updated only after the sites have been handled.
                        _currentSiteListModel.SelectedWanList = value;
                        if (_validationflag)
                            NotifyOfPropertyChange(() => SelectedWanList);
                        else
                            RaisePropertyChanged("SelectedWanList");
                    }
                }
            }
        }

        /// <summary>
        /// Selected Wan List
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25NetworksModel SelectedWanListforWAN
        {
            get
            {
                // Exposes the model's WAN data for the selected list; read-only here.
                return _currentSiteListModel.SelectedWanListforWAN;
            }

        }
        /// <summary>
        /// To get the Global sets Object
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public GlobalSetsPersonality GlobalSetsObj
        {
            get
            {
                // Gives access to the shared GlobalSetsPersonality instance.
                return GlobalSetsPersonality.Instance;
            }
        }


        /// <summary>
        /// To Display the List of WAN options in Details Page
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<String> SourceofWanList
        {
            get
            {
                ObservableCollection<String> tmpWanList = new ObservableCollection<String>();
                // Rebuilt on every read from the .wanx files in the default global set folder,
                // shown without the extension; Directory.GetFiles throws if the folder is missing.
                string[] wanfiles = Directory.GetFiles(CommonFunctionalities.DefaultGlobalSetDir, "*.wanx");
                for (int i = 0; i < wanfiles.Length; i++)
                {
                    var path = wanfiles[i];
                    tmpWanList.Add(Path.GetFileNameWithoutExtension(path));
                }
                return tmpWanList;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSiteListReverted
        {
            get
            {
                // When true, the next Name assignment is ignored and the flag is cleared.
                return _isSiteListReverted;
            }
            set
            {
                _isSiteListReverted = value;
            }
        }

        /// <summary>
        /// Property to hold Scope.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool Scope
        {
            get
            {
                // Passes straight through to the base class.
                return base.Scope;
            }
            set
            {
                base.Scope = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SiteListPrefix
        {
            // Always "STEL01".
            get { return "STEL" + "01"; }
        }

        /// <summary>
        /// Reverts the Traditional Paging Name Validation
        /// </summary>
        public void RevertNameIfError()
        {
            // Assigns the last accepted name back when the shown name differs from it.
            if (Name != _noErrName)
            {
                Name = _noErrName;
            }
        }

        public SiteListModel CurrentSiteListModel
        {
            get
            {
                // Plain access to the wrapped model; most members here read it without a null
                // check.
                return _currentSiteListModel;
            }
            set
            {
                _currentSiteListModel = value;
            }

        }

        override public void ViewModelDeactivate()
        {
            // Adds nothing to the base deactivation.
            base.ViewModelDeactivate();    
        }

        /// <summary>
        /// Set by AddSite when an add is refused because of the site limit.
        /// </summary>
        public bool IsItemsCountExceeded
        {
            get
            {
                // Sites Limit is the only errors this property allows for site list 
                // however when Aliaslist gets implemented same can be used as errors for aliaslist
                return _itemsCountExceeded;

            }
        }

        public string ItemsCountExceededMsg
        {
            get
            {
                // Sites Limit is the only errors this property allows for site list 
                // however when Aliaslist gets implemented same can be used as errors for aliaslist
                return _itemsCountExceededMsg;

            }
        }

        internal override void UpdateDataErrorDictionary()
        {
            // Errors reported on the model's ListItem are shown on the ItemsCount field.
            _dataErrors["ListItem"] = new List<string>();
            _dataErrors["ListItem"].Add("ItemsCount");
        }

        #region Private Member variables

        /// <summary>
        /// Public and not serialized; it holds the previous and current names and the guid used
        /// while renaming.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public NameHolder _nameHolder;
        private string _itemsCount;
        private Site _selectedSite;
        private ObservableCollection<object> _selectedSites;
        /// <summary>
        /// The backing store for SiteCollection.
        /// </summary>
        private ObservableCollection<Object> _sites;
        private bool _inComplete;
        private bool _isSiteListReverted;
        private string _siteListName;
        private bool _scope;
        private string _wanList;
        private P25NetworksViewModel _selectedWanListforWAN;
        /// <summary>
        /// Last name that passed the Name setter, used by RevertNameIfError and changed by
        /// NameChangeValidation.
        /// </summary>
        private string _noErrName;
        private RPM2_Model.SiteListModel _currentSiteListModel;
        private bool _itemsCountExceeded; // Sites count exceeded
        private string _itemsCountExceededMsg;
        /// <summary>
        /// Last WAN list value the SelectedWanList setter acted on.
        /// </summary>
        private string _tempSelectedWanList;
        #endregion
        /// <summary>
        /// Handles renaming a global site list whose file exists. Yes duplicates the list under the
        /// new name and renames the copy. No renames in place, saves under the new name and deletes
        /// the old file. Any other answer restores the name holder. Exceptions are logged, not
        /// rethrown.
        /// </summary>
        private void NameChangeValidation(string value, bool iseditedList,string previousName)
        {
            try
            {
                // A temporary grid view model is built to reuse its duplicate and save operations
                // on this list.
                SiteListOptionsGridViewModel siteListOptionsGridViewModel = new SiteListOptionsGridViewModel(CurrentPersonalityModel, _dockAwareWindowManager);
                BaseList baseList = Baselist as BaseList;
                siteListOptionsGridViewModel.Baselist = baseList;
                var persmsgbox = RPMMessageBox.Show(string.Format(RPM2_Utilities.Translator.Translate.Translate("SetListRenaming").ToString(), "List"), "Global Site List Save", MessageBoxButton.YesNo);
                if (persmsgbox == MessageBoxResult.Yes)
                {
                    //To Handle Duplicate Site List Previous Name 
                    //Previously from the Else part the previousName value is set as null inside the AsyncDuplicateSets method.
                    //which is not the case. that reason the previous name is null.
                    //To Resolve that we are storing the previous name to AsyncDuplicateSets
                    if (_nameHolder != null)
                    {
                        // The name holder gets back the name from before the edit so the duplicate
                        // is made from the saved list.
                        _noErrName = _nameHolder._prviousName;
                        _nameHolder._prviousName = previousName;
                        _nameHolder._currentName = _siteListName;
                    }
                    
                    siteListOptionsGridViewModel.SelectedLists.Clear();
                    siteListOptionsGridViewModel.SelectedLists.Add(this);
                    // Runs with this list as the only selection; the selection is cleared again
                    // afterwards.
                    siteListOptionsGridViewModel.AsyncDuplicateSets();
                    siteListOptionsGridViewModel.Baselist.PublishIndexPage(ListType.SITEALIAS);
                    if (siteListOptionsGridViewModel.RenamingList != null)
                    {
                        // The copy created by the duplicate, when there is one, gets the new name.
                        siteListOptionsGridViewModel.RenamingList._currentSiteListModel.Name = value;
                    }
                    // A list that was not edited before the rename is marked unedited again.
                    if (!iseditedList)
                    {
                        IsEdited = false;
                    }
                    siteListOptionsGridViewModel.SelectedLists.Clear();
                }
                else if (persmsgbox == MessageBoxResult.No)
                {
                    
                    // The save uses the new name, and the file of the previous name is deleted
                    // afterwards if it still exists.
                    _currentSiteListModel.Name = value;
               
                    ProgressBar.ShowProgressBar("Saving Selected Global Site List(s)");
                    var fileExtention = ".slx";
                    // The old file path is built from the previous name before the save.
                    GlobalSetFilePath = CommonFunctionalities.DefaultGlobalSetDir + @"\" + _nameHolder._prviousName + fileExtention;
                    siteListOptionsGridViewModel.SelectedList = this;
                    siteListOptionsGridViewModel.Baselist.SaveGlobalList(ListType.SITEALIAS);
                    ProgressBar.StopProgressbar();
                    if (File.Exists(GlobalSetFilePath))
                        CommonFunctionalities.DeleteFile(GlobalSetFilePath);
                }
                else
                {
                    // Restores the previous name and resets the current and last accepted names to
                    // _siteListName.
                    if (_nameHolder != null)
                    {
                        _nameHolder._prviousName = previousName;
                        _nameHolder._currentName = _siteListName;
                    }
                    _noErrName = _siteListName;
                    if (!iseditedList)
                    {
                        IsEdited = false;
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.Error(Logger.ScreenType.SiteList, "AliasList", "NameChangeValidation(System::String ^ value, bool iseditedList, System::String^ previousName)", exp.Source);
            }
        }
        #region NonClassMethods
        /// <summary>
        /// Runs on a worker thread. It duplicates each allowed selected site while the limit holds
        /// and returns warning text for sites it skipped, or null when none were skipped or an
        /// exception occurred.
        /// </summary>
        private string AsyncDuplicateSiteItems(List<object> selectedSites)
        {
            SiteModel siteModel = null;
            Site site = null;
            Exception exception = null;
            string returnMessage;
            try
            {
                StringBuilder duplicateWarningBuilder = null;
                // The selection was copied before the task started, so changes to it from the UI
                // thread do not break this loop. The 512 limit is checked again for each site
                // because the site count grows as copies are added.
                foreach (Site selectedSite in selectedSites)
                {
                    if (_sites.Count < CommonFunctionalities.MaxSiteListChannelCount && selectedSite.IsDeleteDuplicateAllowed)
                    {
                        // The model item is duplicated first and then wrapped in a new Site joined
                        // to this list, as AddSite does.
                        siteModel = CurrentPersonalityModel.DuplicateListItem<SiteModel>(CurrentSiteListModel, selectedSite.CurrentSiteModel, ImportViewModel.ImportInitiated) as SiteModel;
                        site = new Site(siteModel);
                        site.ParentObject = this;
                        site.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                        // Error UI updates are off only while the generated name is set.
                        CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                        site.Name = generate_UniqueName();
                        CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                        // Invoke blocks this thread until UpdateSiteList has added the site on the
                        // UI thread, so the next limit check sees the new count.
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<Site>(UpdateSiteList), site);
                    }
                    else
                    {
                        if (duplicateWarningBuilder == null)
                        {
                            duplicateWarningBuilder = new StringBuilder();
                        }
                        // Skipped sites with no WAN data still create the builder but add no line,
                        // so the message can be only the header.
                        if (selectedSite.SelectedP25WANData != null)
                        {
                            duplicateWarningBuilder.AppendLine(string.Format("\nSite Name - {0}, WA Network ( WACN - {1} , SystemID - {2} ))", selectedSite.Name, selectedSite.SelectedP25WANData.WacnHexBase, selectedSite.SelectedP25WANData.SystemIDHexBase));                        
                        }
                    }
                }
                if (duplicateWarningBuilder != null)
                {
                    returnMessage = duplicateWarningBuilder.ToString();
                }
                else
                {
                    returnMessage = null;
                }
            }
            catch (Exception exception2)
            {
                exception = exception2;
                Logger.Error(Logger.ScreenType.SiteList, "SiteList", "AsyncDuplicateSiteItems()", exception.Source);
                // On failure null is returned, so the end handler shows no message.
                return null;
            }
            return returnMessage;
        }
        /// <summary>
        /// Runs on the UI context after the copy finishes; it stops the progress bar and shows the
        /// collected warning under a translated header.
        /// </summary>
        private void AsyncDuplicateEnd(Task<string> value)
        {
            try
            {
                ProgressBar.StopProgressBarInUIThread();
                ProgressBar.StopProgressbar();
                // Result does not block here because the continuation runs only after the task ran
                // to completion.
                if (value.Result != null)
                {
                    string value2 = value.Result.ToString();
                    value2 = value2.Insert(0, RPM2_Utilities.Translator.Translate.Translate("AADsiteDuplicate").ToString() + "\n");
                    RPMMessageBox.Show(value2.ToString(), "AAC Duplicate", MessageBoxButton.OK);
                }
            }
            catch (Exception exception)
            {
                Logger.Error(Logger.ScreenType.SiteList, "SiteList", "AsyncDuplicateEnd(Task<String^>^ value)", exception.Source);
            }
        }
        /// <summary>
        /// Runs on the UI thread through the dispatcher; adding also fires Sites_Changed.
        /// </summary>
        private void UpdateSiteList(Site list)
        {
            try
            {
                // Appends the new site to the end of the view collection.
                _sites.Add(list);
                NotifyOfPropertyChange(() => IsSitesCountReached);
                int count = _sites.Count;
                ItemsCount = count.ToString();
            }
            catch (Exception exception)
            {
                Logger.Error(Logger.ScreenType.SiteList, "SiteList", "UpdateSiteList(Site^ list)", exception.Source);
            }
        }
        #endregion
        #region IDisposable Members
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The base part is disposed in the finally block even if releasing the sites
                // throws.
                try
                {
                    ReleaseSites();
                }
                finally
                {
                    base.Dispose(true);
                }

            }
            else
            {
                // When called from a finalizer, the sites are not touched and only the base part
                // is released.
                base.Dispose(false);
            }
        }
        #endregion

    }
}
