/*
 * Keeps the user alias lists, site lists and P25 WAN lists shown on a list page, and moves them
 * between the open personality model and YAML files in the global set directory. Making a list
 * global serializes it to a file named after the list with a .ulx, .slx or .wanx extension.
 * Loading deserializes those files and duplicates them into the personality model. Using or
 * cancelling a global list merges the file's items into the selected list by name. Most operations
 * act on SelectedUserAliasList, SelectedSiteList or SelectedP25WANList, so the caller must set the
 * matching property first, and business rules run with
 * CurrentPersonalityModel.isErrorUIUpdateNeeded switched off around each call.
 */
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_Model;
using Jalvelin.PersonalityComparer.ModelComparer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using System.Windows.Controls.Primitives;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
	#region Class BaseList
	/// <summary>
	/// View model behind the user alias, site and P25 WAN list pages. It holds one observable
	/// collection per list kind plus the selected entry of each, and it serves both a local
	/// personality page and the global set page; IsGlobalPage switches between them. Each public
	/// operation takes a ListType and branches on it, so the three kinds share the same flow but
	/// differ in file extension, model types and some extra WAN handling for site lists.
	/// </summary>
	public class BaseList : ViewModelBase
	{
		#region Private data members
		/// <summary>
		/// When true, AddList marks new lists as global and stamps their dates, DeleteList also
		/// deletes the backing file, and several methods raise the three count properties
		/// afterwards. The constructors start it false.
		/// </summary>
		private bool _isGlobalPage;
		/// <summary>
		/// Base name, without extension, of the .wanx file that AddGlobalList reads for
		/// ListType.P25WAN. CopySiteList and the site branch of AddGlobalList set it to a site
		/// list's SelectedWanList just before calling AddGlobalList for the WAN.
		/// </summary>
		private string _fileName;
		/// <summary>
		/// The three backing collections hold AliasList, SiteList and P25NetworksViewModel objects
		/// typed as Object, so every reader casts with "as". LoadGlobalListsFromDir clears all
		/// three through these fields before it refills them.
		/// </summary>
		private ObservableCollection<Object> _userAliasLists = new ObservableCollection<Object>();
		private AliasList _selectedUserAliasList = null;
		private SiteList _selectedSiteList = null;
		private ObservableCollection<Object> _siteLists = new ObservableCollection<Object>();
		private P25NetworksViewModel _selectedP25WANList = null;
		private ObservableCollection<Object> _p25WANLists = new ObservableCollection<Object>();
		/// <summary>
		/// SaveGlobalList clears this for the length of a save and sets it back afterwards.
		/// LoadGlobalListsFromDir shows its progress bar only when this is true and the page is
		/// global.
		/// </summary>
		private bool _isToShowLoadingProgessBar = true;
		/// <summary>
		/// These three one-shot flags are read by LoadNewGlobalList. When one is set and the model
		/// already holds a list with the file's name, that list's items are replaced with the
		/// file's items and the flag is cleared, so the next refresh keeps the model's own items.
		/// </summary>
		private bool _isWanMakeGlobal;
		private bool _isSitemakeGlobal;
		private bool _isUserAliasmakeGlobal;
		/// <summary>
		/// Multi-selection collections exposed through SelectedSiteLists, SelectedAliasLists and
		/// SelectedWanLists. Only the model-taking constructor creates them.
		/// </summary>
		private ObservableCollection<Object> _selectedSiteLists;
		private ObservableCollection<Object> _selectedAliasLists;
		private ObservableCollection<Object> _selectedWanLists;

		#endregion
		#region public data members
		/// <summary>
		/// Collects one line for each list name that IsValidateFileNameGlobalList rejects.
		/// MakeGlobalList(ListType) replaces it with an empty builder at the start of each call,
		/// then shows it after the header text when it holds anything besides whitespace.
		/// </summary>
		public StringBuilder errMsgInvalidName;
		/// <summary>
		/// Set true while UseGlobalList runs and while AddGlobalList checks a site list's WAN
		/// reference. It is cleared again before those paths continue.
		/// </summary>
		public bool IsUseGlobalOperation = false;
		public ViewModelEnum ActiveScreen;
		#endregion
		#region Constructor
		
		/// <summary>
		/// Creates the three selection collections. SelectedWanLists is set through its property,
		/// so that one raises a change notification. The page starts as local with the loading
		/// progress bar enabled, and the base class's active-page subscription is then removed.
		/// </summary>
		public BaseList(PersonalityModel model, IDockAwareWindowManagers windowManager) :
			base(model, windowManager)
		{
			_selectedSiteLists = new ObservableCollection<Object>();
			_selectedAliasLists = new ObservableCollection<Object>();
			SelectedWanLists = new ObservableCollection<Object>();
			this._isGlobalPage = false;
			this._isToShowLoadingProgessBar = true;
			UnSubscribeGetActivePageEvent();
		}
        
		 /// <summary>
		 /// Sets only the two flags. The selection collections stay null here, and no model or
		 /// window manager is passed to the base class.
		 /// </summary>
		 public BaseList()
		{
			this._isGlobalPage = false;
			this._isToShowLoadingProgessBar = true;
		}
		#endregion

		#region Method Implementation
		/// <summary>
		/// Chooses the page to show for a list kind and publishes it on the UI thread through the
		/// event aggregator. An empty collection selects the BASE page and any entry selects
		/// PAGE_1. For example, SiteLists with 0 entries publishes EB_PAGE_SITE_LIST_BASE, and with
		/// 2 entries it publishes EB_PAGE_SITE_LIST_PAGE_1. Any other ListType publishes nothing.
		/// </summary>
		public void PublishIndexPage(ListType listType)
		{
			if (listType == ListType.SITEALIAS)
			{
				ViewModelEnum viewModelEnum = (SiteLists.Count <= 0) ? ViewModelEnum.EB_PAGE_SITE_LIST_BASE : ViewModelEnum.EB_PAGE_SITE_LIST_PAGE_1;
				_eventAggregator.PublishOnUIThreadAsync(viewModelEnum);
			}

			else if (listType == ListType.USERALIAS)
			{
				ViewModelEnum viewModelEnum = (UserAliasLists.Count <= 0) ? ViewModelEnum.EB_PAGE_USER_ALIAS_LIST_BASE : ViewModelEnum.EB_PAGE_USER_ALIAS_LIST_PAGE_1;
				_eventAggregator.PublishOnUIThreadAsync(viewModelEnum);
			}

			else if (listType == ListType.P25WAN)
			{
				ViewModelEnum viewModelEnum = (P25WANLists.Count <= 0) ? ViewModelEnum.EB_PAGE_P25WAN_LIST_BASE : ViewModelEnum.EB_PAGE_P25WAN_LIST_PAGE_1;
				_eventAggregator.PublishOnUIThreadAsync(viewModelEnum);
			}
		}

		/// <summary>
		/// Replaces the content of userAliasList with the aliases held by copy, which is the
		/// freshly deserialized global file. dirName is the file path whose last write time is
		/// stored on the list model. Both list arguments are dereferenced before any null check, so
		/// neither may be null. copy is disposed at the end and must not be used by the caller
		/// afterwards.
		/// </summary>
		public void CopyUserAliasList(AliasList userAliasList, AliasList copy, string dirName)
		{
			userAliasList.Name = copy.Name;
			userAliasList.Scope = true;
			userAliasList.SelectedAliasCollection = new ObservableCollection<Object>();
			// The first pass asks the personality model to remove each alias's model from the list
			// model and disposes each alias view model. It does not remove them from
			// AliasCollection; the next block does that.
			foreach (UserAlias alias in userAliasList.AliasCollection)
			{
				bool val = CurrentPersonalityModel.RemoveListItems<UserAliasModel>(userAliasList.CurrentUserAliasListModel, alias.CurrentUserAliasModel);
				if (alias != null)
					alias.Dispose();
			}

			// Empties the collection by repeatedly taking index 0 rather than using foreach,
			// because removing from an ObservableCollection during enumeration throws. Each
			// removed entry that implements IDisposable is disposed.
			if (userAliasList.AliasCollection != null)
			{
				while (0 < userAliasList.AliasCollection.Count)
				{
					Object obj = userAliasList.AliasCollection[0];
					userAliasList.AliasCollection.Remove(obj);
					IDisposable o = obj as IDisposable;
					if (o != null)
						o.Dispose();
				}
			}

			// Errors recorded against the list model are cleared and ListItem is emptied, so that
			// after the loop below the model holds exactly the copy's items, in the copy's order.
			CurrentPersonalityModel.RemoveListModelErrors<UserAliasListModel>(userAliasList.CurrentUserAliasListModel);
			userAliasList.CurrentUserAliasListModel.ListItem.Clear();

			// For each model item in the copy, this fills in a missing personality model, wraps
			// the item in a new UserAlias and keeps any existing parent, setting one only when it
			// is null. The alias is then added to both the view collection and the list model.
			// Existing aliases are not matched by name as in the site and WAN copies; everything
			// is rebuilt.
			foreach (ChildDataElementModel items in copy.CurrentUserAliasListModel.ListItem)
			{
				if (items.CurrentPersonalityModel == null)
				{
					items.CurrentPersonalityModel = this.CurrentPersonalityModel;
				}
				UserAliasModel currentModel = items as UserAliasModel;
				UserAlias userAlias;
				userAlias = new UserAlias(currentModel);
				if (currentModel.ParentModel == null)
					currentModel.ParentModel = userAliasList.CurrentUserAliasListModel;

				userAlias.Baselist = this;
				userAlias.ParentObject = userAliasList;
				// Removing the handler before adding it leaves a single IsUnitIdPresent
				// subscription from this list, even if one was already attached to the new alias.
				userAlias.IsUnitIdPresent -= userAliasList.IsUnitIdPresent;
				userAlias.IsUnitIdPresent += userAliasList.IsUnitIdPresent;
				userAliasList.AliasCollection.Add(userAlias);
				userAliasList.CurrentUserAliasListModel.ListItem.Add(userAlias.CurrentUserAliasModel);
			}

			userAliasList.SelectedAliasCollection = new ObservableCollection<Object>();
			// The CollectionChanged handler is attached only after the loop, so the adds above do
			// not reach it through this subscription.
			userAliasList.AliasCollection.CollectionChanged += userAliasList.AliasCollection_Changed;
			// ItemsCount holds the count as text; for example, 4 copied aliases give "4".
			int count = userAliasList.AliasCollection.Count;
			userAliasList.ItemsCount = count.ToString();
			// File.GetLastWriteTime does not throw for a missing path; it returns a fixed
			// placeholder time instead, and that value would then be stored.
			DateTime lastWriteTime = File.GetLastWriteTime(dirName);
			userAliasList.CurrentUserAliasListModel.GsFileDateTime = lastWriteTime;
			// The list now matches its file, so it is marked unedited.
			userAliasList.IsEdited = false;
			if(copy!=null)
				copy.Dispose();
		}

		/// <summary>
		/// Brings p25Wan in line with copy, which was deserialized from the .wanx file, for both
		/// the licensed ListItem networks and UnlicensedNetworks. Model networks whose name is
		/// found in the copy keep their object and RefID and take every other property from the
		/// copy. Networks missing from the copy are removed, and networks only in the copy are
		/// appended. The view collections are then rebuilt, and copy and its child view models are
		/// disposed.
		/// </summary>
		public void CopyP25WanList(P25NetworksViewModel p25Wan, P25NetworksViewModel copy, string dirName)
		{
			p25Wan.Name = copy.Name;
			p25Wan.Scope = true;
			// A snapshot buffer that is refilled four times. The loops below add to or remove from
			// the model lists they are checking, so they iterate over this copy instead of the
			// live collection.
			ObservableCollection<ChildDataElementModel> currentP25WanInGs = new ObservableCollection<ChildDataElementModel>();
			// Asks the personality model to remove each licensed network's model and disposes the
			// view model. The view collection itself is emptied further down.
			foreach (P25NetworkViewModel item in p25Wan.P25Networks)
			{
				bool val = CurrentPersonalityModel.RemoveListItems<P25NetworkModel>(p25Wan.CurrentP25NetworksModel, item.CurrentP25NetworkModel);
				if (item != null)
					item.Dispose();
			}

			// Same as the licensed pass, but through RemoveUnlicensedNetwork for the unlicensed
			// networks.
			foreach (P25NetworkViewModel item in p25Wan.UnlicensedNetworks)
			{
				bool val = CurrentPersonalityModel.RemoveUnlicensedNetwork<P25NetworkModel>(p25Wan.CurrentP25NetworksModel, item.CurrentP25NetworkModel);
				if (item != null)
					item.Dispose();
			}

			// Empties both view collections by repeatedly removing index 0, disposing each removed
			// entry, so neither collection is enumerated while it changes.
			if (p25Wan.P25Networks != null)
			{
				while (0 < p25Wan.P25Networks.Count)
				{
					P25NetworkViewModel items = p25Wan.P25Networks[0];
					p25Wan.P25Networks.Remove(items);
					if (items != null)
						items.Dispose();
				}
			}
		
			if (p25Wan.UnlicensedNetworks != null)
			{
				while (0 < p25Wan.UnlicensedNetworks.Count)
				{
					P25NetworkViewModel items = p25Wan.UnlicensedNetworks[0];
					p25Wan.UnlicensedNetworks.Remove(items);
					if (items != null)
						items.Dispose();
				}
			}

			// These collect the view models that become P25Networks and UnlicensedNetworks at the
			// end of the method.
			ObservableCollection<P25NetworkViewModel> copiedNetworks = new ObservableCollection<P25NetworkViewModel>();
			ObservableCollection<P25NetworkViewModel> copiedUnlicensedNetworks = new ObservableCollection<P25NetworkViewModel>();

			p25Wan.Scope = true;
			CurrentPersonalityModel.RemoveListModelErrors<P25NetworksModel>(p25Wan.CurrentP25NetworksModel);

			// Snapshot of whatever the licensed model list holds after the removals above.
			foreach (ChildDataElementModel tnetwork in p25Wan.CurrentP25NetworksModel.ListItem)
			{
				currentP25WanInGs.Add(tnetwork);
			}

			// First licensed pass, which updates or removes. Each current network is looked up in
			// the copy by exact, case-sensitive name. On a match the copy's properties are written
			// over the existing model object and its own RefID is put back. For example, a local
			// "NET1" with RefID 12 matched by a copied "NET1" with RefID 3 ends with the copy's
			// values and RefID 12. Without a match the network is removed from the list model.
			foreach (ChildDataElementModel tnetwork in currentP25WanInGs)
			{
				bool isLicensedFound = false;

				foreach (ChildDataElementModel c1network in copy.CurrentP25NetworksModel.ListItem)
				{
					if (c1network.CurrentPersonalityModel == null)
					{
						c1network.CurrentPersonalityModel = this.CurrentPersonalityModel;
						c1network.ParentModel = copy.CurrentP25NetworksModel;
					}

					// AssignReferenceOnID runs and a view model is built for every copy item
					// visited before the name test, not only for the one that matches.
					c1network.AssignReferenceOnID();
					P25NetworkViewModel p25No = new P25NetworkViewModel(c1network as P25NetworkModel);
					p25No.CurrentP25NetworkModel.ParentModel = p25Wan.CurrentP25NetworksModel;
					p25No.CurrentP25NetworkModel.CurrentPersonalityModel = p25Wan.CurrentP25NetworksModel.CurrentPersonalityModel;
					if (c1network.Name == tnetwork.Name)
					{
						// CopyPropertiesTo would overwrite RefID too, so the value is saved here
						// and restored right after the copy.
						int refId = (tnetwork as P25NetworkModel).RefID;
						c1network.CopyPropertiesTo(tnetwork);
						(tnetwork as P25NetworkModel).RefID = refId;
						// The view model added here wraps the copy's model item (c1network), not
						// the updated local item tnetwork.
						copiedNetworks.Add(p25No);
						isLicensedFound = true;
						if (p25No != null)
							p25No.Dispose();
						break;
					}
				}

				// Without a same-named network in the copy, the local network is dropped from the
				// list model.
				if (!isLicensedFound)
					CurrentPersonalityModel.RemoveListItems<P25NetworkModel>(p25Wan.CurrentP25NetworksModel, tnetwork);
			}

			// Refreshes the snapshot, which now holds only the networks that survived the first
			// pass.
			currentP25WanInGs.Clear();
			foreach (ChildDataElementModel tnetwork in p25Wan.CurrentP25NetworksModel.ListItem)
			{
				currentP25WanInGs.Add(tnetwork);                
			}

			// The add pass runs only when the copy has more licensed networks than remain locally.
			// For example, with 2 local survivors and 3 copied networks, the loop runs, and any
			// copied network whose name is not in the snapshot is appended as the copy's own model
			// object.
			if (p25Wan.CurrentP25NetworksModel.ListItem.Count < copy.CurrentP25NetworksModel.ListItem.Count)
			{
				foreach (ChildDataElementModel c1network in copy.CurrentP25NetworksModel.ListItem)
				{
					if (c1network.CurrentPersonalityModel == null)
					{
						c1network.CurrentPersonalityModel = this.CurrentPersonalityModel;
					}
					P25NetworkViewModel p25No = new P25NetworkViewModel(c1network as P25NetworkModel);
					p25No.ParentObject = p25Wan;
					p25No.CurrentP25NetworkModel.ParentModel = p25Wan.CurrentP25NetworksModel;
					p25No.CurrentP25NetworkModel.CurrentPersonalityModel = p25Wan.CurrentP25NetworksModel.CurrentPersonalityModel;
					bool isLicensedPresent = false;
					// A name check against the snapshot, not the live list, so networks appended
					// during this loop are not compared with later copy items.
					foreach (ChildDataElementModel tnetwork in currentP25WanInGs)
					{
						if (c1network.Name == tnetwork.Name)
						{
							isLicensedPresent = true;
							break;
						}
					}

					if (!isLicensedPresent)
					{
						c1network.AssignReferenceOnID();
						p25Wan.CurrentP25NetworksModel.ListItem.Add(c1network);
						copiedNetworks.Add(p25No);
						if (p25No != null)
							p25No.Dispose();
					}
				}
			}

			// The same update, remove and add passes are repeated for UnlicensedNetworks. Removal
			// goes through RemoveUnlicensedNetwork, and RefID is kept the same way.
			currentP25WanInGs.Clear();

			foreach (ChildDataElementModel tnetwork in p25Wan.CurrentP25NetworksModel.UnlicensedNetworks)
			{
				currentP25WanInGs.Add(tnetwork);
			}

			foreach (ChildDataElementModel tnetwork in currentP25WanInGs)
			{
				bool isUnlicensedFound = false;

				foreach (ChildDataElementModel c1network in copy.CurrentP25NetworksModel.UnlicensedNetworks)
				{
					if (c1network.CurrentPersonalityModel == null)
					{
						c1network.CurrentPersonalityModel = this.CurrentPersonalityModel;
						c1network.ParentModel = copy.CurrentP25NetworksModel;
					}
					c1network.AssignReferenceOnID();

					P25NetworkViewModel p25No = new P25NetworkViewModel(c1network as P25NetworkModel);
					p25No.CurrentP25NetworkModel.ParentModel = p25Wan.CurrentP25NetworksModel;
					p25No.CurrentP25NetworkModel.CurrentPersonalityModel = p25Wan.CurrentP25NetworksModel.CurrentPersonalityModel;
					if (c1network.Name == tnetwork.Name)
					{
						// Keeps the local unlicensed network's RefID across CopyPropertiesTo, as
						// in the licensed pass.
						int refId = (tnetwork as P25NetworkModel).RefID;
						c1network.CopyPropertiesTo(tnetwork);
						(tnetwork as P25NetworkModel).RefID = refId;
						copiedUnlicensedNetworks.Add(p25No);
						isUnlicensedFound = true;
						if (p25No != null)
							p25No.Dispose();
						break;
					}
				}

				if (!isUnlicensedFound)
					CurrentPersonalityModel.RemoveUnlicensedNetwork<P25NetworkModel>(p25Wan.CurrentP25NetworksModel, tnetwork);
			}

			currentP25WanInGs.Clear();
			
			foreach (ChildDataElementModel tnetwork in p25Wan.CurrentP25NetworksModel.UnlicensedNetworks)
			{
				currentP25WanInGs.Add(tnetwork);
			}

			// The unlicensed add pass runs only when the copy has more unlicensed networks than
			// remain locally.
			if (p25Wan.CurrentP25NetworksModel.UnlicensedNetworks.Count < copy.CurrentP25NetworksModel.UnlicensedNetworks.Count)
			{
				foreach (ChildDataElementModel c1network in copy.CurrentP25NetworksModel.UnlicensedNetworks)
				{
					if (c1network.CurrentPersonalityModel == null)
					{
						c1network.CurrentPersonalityModel = this.CurrentPersonalityModel;
					}
					P25NetworkViewModel p25No = new P25NetworkViewModel(c1network as P25NetworkModel);
					p25No.ParentObject = p25Wan;
					p25No.CurrentP25NetworkModel.ParentModel = p25Wan.CurrentP25NetworksModel;
					p25No.CurrentP25NetworkModel.CurrentPersonalityModel = p25Wan.CurrentP25NetworksModel.CurrentPersonalityModel;
					bool isUnlicensedPresent = false;
					foreach (ChildDataElementModel tnetwork in currentP25WanInGs)
					{
						if (c1network.Name == tnetwork.Name)
						{
							isUnlicensedPresent = true;
							break;
						}
					}

					if (!isUnlicensedPresent)
					{
						c1network.AssignReferenceOnID();
						p25Wan.CurrentP25NetworksModel.UnlicensedNetworks.Add(c1network);
						copiedUnlicensedNetworks.Add(p25No);
						if (p25No != null)
							p25No.Dispose();
					}
				}
			}

			// New collections replace the view lists. SelectedNetworks is recreated empty with its
			// change handler, and the count adds both kinds together; for example, 3 licensed plus
			// 2 unlicensed gives 5.
			p25Wan.P25Networks = copiedNetworks;
			p25Wan.UnlicensedNetworks = copiedUnlicensedNetworks;
			p25Wan.SelectedNetworks = new ObservableCollection<P25NetworkViewModel>();
			p25Wan.SelectedNetworks.CollectionChanged += p25Wan.Publish_P25NeworkCollectionChanged;
			p25Wan.P25NetworksCount = p25Wan.P25Networks.Count + p25Wan.UnlicensedNetworks.Count;

			// Stores the file's last write time on the model and marks the list unedited, since it
			// now reflects the file.
			DateTime lastWriteTime = File.GetLastWriteTime(dirName);
			p25Wan.CurrentP25NetworksModel.GsFileDateTime = lastWriteTime;
			p25Wan.IsEdited = false;

			// Disposes the copy's child view models of both kinds, then the copy itself.
			foreach (Object copiedNetwork in copy.P25Networks)
			{
				IDisposable disposable = copiedNetwork as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}

			foreach (Object p25Networks in copy.UnlicensedNetworks)
			{
				IDisposable o = p25Networks as IDisposable;
				if (o != null)
					o.Dispose();
			}
			if (copy != null)
				copy.Dispose();
		}

		/// <summary>
		/// Merges copy, a site list read from a .slx file, into siteList by site name, following
		/// the licensed pass of CopyP25WanList: matched sites take the copy's properties, unmatched
		/// local sites are removed, and copy-only sites are appended. Unlike the WAN copy, RefID is
		/// not saved and restored here. Before merging, the WAN list named by the copy may be
		/// loaded from the global directory.
		/// </summary>
		public void CopySiteList(SiteList siteList, SiteList copy, string dirName)
		{
			// When the copied site list names a WAN list, this is not the global set page, and the
			// personality has no WAN lists (the grid is null, its collection is null, or it is
			// empty), a WAN grid is created and that WAN's .wanx file is loaded through
			// AddGlobalList, using FileName as the hand-off.
			if (copy.CurrentSiteListModel.SelectedWanList != null)
			{
				if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null)
				{
					if (!(PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage))
					{                        
						P25WanListGridModel tWnetworks = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);                       
						if (tWnetworks == null || (tWnetworks != null && (tWnetworks.ListCollection == null || tWnetworks.ListCollection.Count == 0)))
						{
							CurrentPersonalityModel.CreateList<P25WanListGridModel>(ModelListType.P25WAN);
							this.FileName = copy.CurrentSiteListModel.SelectedWanList;
							AddGlobalList(this.CurrentPersonalityModel, null, ListType.P25WAN);
						}
					}
				}
			}
			siteList.Name = copy.Name;
			siteList.Scope = true;
			siteList.SelectedWanList = copy.SelectedWanList;


			// Removes each site's model through the personality model and disposes the site view
			// models. The next block then empties SiteCollection by repeatedly taking index 0.
			foreach (Site p25Network in siteList.SiteCollection)
			{
				bool removed = CurrentPersonalityModel.RemoveListItems<SiteModel>(siteList.CurrentSiteListModel, p25Network.CurrentSiteModel);
				if (p25Network != null)
					p25Network.Dispose();
			}

			if (siteList.SiteCollection != null)
			{
				while (0 < siteList.SiteCollection.Count)
				{
					Object obj = siteList.SiteCollection[0];
					siteList.SiteCollection.Remove(obj);
					IDisposable o = obj as IDisposable;
					if (o != null)
						o.Dispose();
				}
			}

			ObservableCollection<Object> sites = new ObservableCollection<Object>();
			siteList.Scope = true;
			CurrentPersonalityModel.RemoveListModelErrors<SiteListModel>(siteList.CurrentSiteListModel);

			// Snapshot of the model's sites, because the merge loop removes entries from ListItem
			// directly.
			ObservableCollection<ChildDataElementModel> currentSitesInGs = new ObservableCollection<ChildDataElementModel>();
			foreach (ChildDataElementModel item in siteList.CurrentSiteListModel.ListItem)
			{
				currentSitesInGs.Add(item);
			}

			// Update and remove pass. A local site whose exact name appears in the copy receives
			// every property from the copied site through CopyPropertiesTo. One with no match is
			// removed from ListItem directly, not through RemoveListItems.
			foreach (ChildDataElementModel items in currentSitesInGs)
			{
				bool isFound = false;

				foreach (ChildDataElementModel c1network in copy.CurrentSiteListModel.ListItem)
				{
					if (c1network.CurrentPersonalityModel == null)
					{
						c1network.CurrentPersonalityModel = this.CurrentPersonalityModel;
						c1network.ParentModel = copy.CurrentSiteListModel;
					}
					c1network.AssignReferenceOnID();
					Site p25No = new Site(c1network as SiteModel);
					p25No.CurrentSiteModel.ParentModel = siteList.CurrentSiteListModel;
					p25No.CurrentSiteModel.CurrentPersonalityModel = siteList.CurrentSiteListModel.CurrentPersonalityModel;
					if (c1network.Name == items.Name)
					{
						c1network.CopyPropertiesTo(items);
						sites.Add(p25No);
						isFound = true;
						if (p25No != null)
							p25No.Dispose();
						break;
					}
				}

				if (!isFound)
					siteList.CurrentSiteListModel.ListItem.Remove(items);
			}

			// The snapshot is refreshed to the surviving sites before the add pass.
			currentSitesInGs.Clear();
			foreach (ChildDataElementModel item in siteList.CurrentSiteListModel.ListItem)
			{
				currentSitesInGs.Add(item);
			}

			// The add pass runs only when the copy holds more sites than remain locally. Each
			// copied site whose name is absent from the snapshot gets reference IDs assigned and
			// is appended as the copy's own model object.
			if (siteList.CurrentSiteListModel.ListItem.Count < copy.CurrentSiteListModel.ListItem.Count)
			{
				foreach (ChildDataElementModel c1network in copy.CurrentSiteListModel.ListItem)
				{
					if (c1network.CurrentPersonalityModel == null)
					{
						c1network.CurrentPersonalityModel = this.CurrentPersonalityModel;
					}
					Site p25No = new Site(c1network as SiteModel);
					p25No.ParentObject = siteList;
					p25No.CurrentSiteModel.ParentModel = siteList.CurrentSiteListModel;
					p25No.CurrentSiteModel.CurrentPersonalityModel = siteList.CurrentSiteListModel.CurrentPersonalityModel;
					bool isPresent = false;
					foreach (ChildDataElementModel csID in currentSitesInGs)
					{
						if (c1network.Name == csID.Name)
						{
							isPresent = true;
							break;
						}
					}

					if (!isPresent)
					{
						c1network.AssignReferenceOnID();
						siteList.CurrentSiteListModel.ListItem.Add(c1network);
						sites.Add(p25No);
						if (p25No != null)
							p25No.Dispose();
					}
				}
			}

			// New view collection, empty selection and change handler. ItemsCount holds the count
			// as text, for example "6".
			siteList.SiteCollection = sites;
			siteList.SelectedSites = new ObservableCollection<object>();
			siteList.SiteCollection.CollectionChanged += siteList.Sites_Changed;
			int count = siteList.SiteCollection.Count;
			siteList.ItemsCount = count.ToString();
			DateTime lastWriteTime = File.GetLastWriteTime(dirName);
			siteList.CurrentSiteListModel.GsFileDateTime = lastWriteTime;
			siteList.IsEdited = false;

			// The copy's site view models and the copy itself are disposed; the caller must not
			// reuse them.
			foreach (Object obj in copy.SiteCollection)
			{
				IDisposable disposable = obj as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
			if (copy != null)
				copy.Dispose();
		}

		/// <summary>
		/// Replaces the selected list of the given kind with the content of its same-named global
		/// file, then runs business rules and validation on the result. currentUserAliasListModel
		/// is the grid model for that kind, cast per branch; RemoveList uses it to drop the
		/// temporary list built from the file. The progress bar is stopped in the finally block on
		/// every path, and any exception is logged, not rethrown.
		/// </summary>
		public void UseGlobalList(Object currentUserAliasListModel, ListType listType)
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.BASE_PAGE, "BaseList", "UseGlobalList(UserAliasListGridModel^ currentUserAliasListModel, ListType listType)");
				ProgressBar.ShowProgressBar(RPM2_Utilities.Translator.Translate.Translate("UsingGlobalList").ToString());

				// The two builders collect names for the "not found" messages. Each is created
				// only when a name is appended, so a null builder means nothing to report.
				StringBuilder selNotFoundSets = null, selMultipleWans = null;
				IsUseGlobalOperation = true;
				switch (listType)
				{
					case ListType.P25WAN:
						string p25WANLists;
						// The WAN path is the global directory, a backslash, the list name and
						// ".wanx"; a list named WAN1 maps to <dir>\WAN1.wanx. An empty directory
						// setting or an empty name skips straight to the not-found message.
						if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(SelectedP25WANList.Name))
						{
							p25WANLists = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedP25WANList.Name + ".wanx";

							if (File.Exists(p25WANLists))
							{
								// The confirmation text depends on whether a wildcard license
								// exists. Any answer other than Yes leaves the list unchanged.
								string messageStr;
								if (AACUtility.Instance.IsWildCardLicenseExist == false)
									messageStr = "AACWithMakeLocalSiteMsg";
								else
									messageStr = "RefDelMakeLocalSiteMsg";
								if (System.Windows.MessageBoxResult.Yes == RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate(messageStr).ToString(), RPM2_Utilities.Translator.Translate.Translate("ChangeHeader").ToString(), MessageBoxButton.YesNo))
								{
									// With reference checking on, this returns true (and shows a
									// message) when a non-editable network of the current list is
									// referenced elsewhere, so the operation stops before the file
									// is read.
									if (CheckForAACRestriction(SelectedP25WANList, true))
									{
										ProgressBar.StopProgressbar();
										return;
									}
									// The file is parsed into a model, and the file name without
									// extension is upper-cased for the comparison below.
									var file = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(p25WANLists);
									string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(Path.GetFileName(p25WANLists)).ToUpper();
									P25NetworksModel p25NetworksModel = file as P25NetworksModel;
									p25NetworksModel.CurrentPersonalityModel = CurrentPersonalityModel;
									IsUseGlobalOperation = true;
									if (p25NetworksModel != null)
									{
										// The file's list is wrapped in a view model and checked
										// again without reference checking, so any non-editable
										// network in the file blocks the copy.
										P25NetworksViewModel gsP25NetworksViewModel = new P25NetworksViewModel(CurrentPersonalityModel, p25NetworksModel, null);
										gsP25NetworksViewModel.IsGlobalPage = false;
										gsP25NetworksViewModel.RefereshP25WANForAAC();
										gsP25NetworksViewModel.Baselist = this;
										if (!CheckForAACRestriction(gsP25NetworksViewModel, false))
										{
											// The copy happens only when the list name equals its
											// upper-cased file name, which is built from that same
											// name. A list named "Wan1" reads Wan1.wanx, but
											// "Wan1" is not equal to "WAN1", so nothing is copied.
											if (SelectedP25WANList.Name == fileNameWithoutExtension)
											{
												CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
												// Error UI updates are off during the copy and
												// turned back on before RemoveList drops the
												// temporary list built from the file from the grid.
												CopyP25WanList(SelectedP25WANList, gsP25NetworksViewModel, p25WANLists);
                                            
												CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
												CurrentPersonalityModel.RemoveList<P25NetworksModel>(
													    (currentUserAliasListModel as P25WanListGridModel), gsP25NetworksViewModel.CurrentP25NetworksModel);
                                           
												// Business rules run for each licensed and
												// unlicensed network with error UI updates off for
												// each call. The first licensed network then
												// triggers name validation for the open personality,
												// and the parent list validates its children.
												foreach (ChildDataElementModel child in SelectedP25WANList.CurrentP25NetworksModel.ListItem)
												{
													CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
													child.RunBusinessRule();
													CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
												}
                                            
												foreach (ChildDataElementModel child in SelectedP25WANList.CurrentP25NetworksModel.UnlicensedNetworks)
												{
													CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
													child.RunBusinessRule();
													CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
												}
                                            
												if (SelectedP25WANList.CurrentP25NetworksModel.ListItem.Count > 0)
													((P25NetworkModel)SelectedP25WANList.CurrentP25NetworksModel.ListItem[0]).ValidateNameForOpenPers();
												SelectedP25WANList.CurrentP25NetworksModel.ValidateChildElementsForParent();
											}
										}
									}
								}
							}
							else
							{

								// File missing, or directory or name empty: the network name is
								// queued and shown below under a fixed English header.
								if (selMultipleWans == null)
									selMultipleWans = new StringBuilder();

								selMultipleWans.AppendLine(string.Format("P25 Network Name - {0}", SelectedP25WANList.Name));
							}
						}
						else
						{
							if (selMultipleWans == null)
								selMultipleWans = new StringBuilder();
							selMultipleWans.AppendLine(string.Format("P25 Network Name - {0}", SelectedP25WANList.Name));
						}
						if (selMultipleWans != null)
						{
							selMultipleWans.Insert(0, "The following P25Networks are not found in global options" + "\n");
							RPMMessageBox.Show(selMultipleWans.ToString(), "Use Global Set", MessageBoxButton.OK);
						}

						break;

					case ListType.SITEALIAS:
						// Site lists use ".slx". If the file exists it is read, and its WAN list
						// reference is reconciled before the copy.
						if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(SelectedSiteList.Name))
						{
							string filePath = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedSiteList.Name + ".slx";

							if (File.Exists(filePath))
							{
								var file = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(filePath);
								bool multipleWansSelected = false;
								MessageBoxResult messageBoxResult = MessageBoxResult.Yes;
								SiteListModel siteListModel = file as SiteListModel;
								siteListModel.CurrentPersonalityModel = CurrentPersonalityModel;
								IsUseGlobalOperation = true;

								// Only the first WAN list in the grid is ever examined, because
								// both branches of the loop break. If it is global and has the
								// referenced name, the reference is just cleared. Otherwise the
								// user is asked (only when that WAN's .wanx file exists), and the
								// list's WAN name and every site's SelectedP25Wan are cleared.
								if (file is SiteListModel)
								{
									if (siteListModel != null && siteListModel.SelectedWanList != null)
									{
										bool isCurrentGlobalWANSameAsInGlobalSiteList = false;
										if (File.Exists(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + siteListModel.SelectedWanList + ".wanx"))
											isCurrentGlobalWANSameAsInGlobalSiteList = true;

										P25WanListGridModel p25GridModel = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
										if (p25GridModel != null && p25GridModel.ListCollection != null && p25GridModel.ListCollection.Count > 0)
										{
											foreach (P25NetworksModel p25Networks in p25GridModel.ListCollection)
											{
												if (p25Networks.Scope && p25Networks.Name == siteListModel.SelectedWanList)
												{
													messageBoxResult = MessageBoxResult.Yes;
													siteListModel.SelectedWanList = null;
													break;
												}
												else
												{
													if (isCurrentGlobalWANSameAsInGlobalSiteList)
													{
														messageBoxResult = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("WanListNotMatch").ToString(), MessageBoxButton.YesNo);
														multipleWansSelected = true;
													}

													siteListModel.SelectedWanList = null;
													foreach (SiteModel site in siteListModel.ListItem)
													{
														site.SelectedP25Wan = null;
													}
													break;
												}
											}
										}
										else
										{
											// With no WAN lists in the personality, the user is
											// only told that the WAN list will be populated; the
											// site list still proceeds.
											if (isCurrentGlobalWANSameAsInGlobalSiteList)
											{
												RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("WanListwillPopulate").ToString());
											}
										}
									}
								}

								IsUseGlobalOperation = false;
								// Yes comes from the default or from the prompt; No from the
								// WanListNotMatch prompt stops the copy here.
								if (messageBoxResult == MessageBoxResult.Yes || messageBoxResult == MessageBoxResult.OK)
								{
									string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(Path.GetFileName(filePath)).ToUpper();
									// Same upper-case name condition as the WAN branch: a site
									// list named "Sites" is not copied from Sites.slx.
									if (SelectedSiteList.Name == fileNameWithoutExtension)
									{

										SiteList gsSiteList = new SiteList(siteListModel);

										CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
										CopySiteList(SelectedSiteList, gsSiteList, filePath);
										CurrentPersonalityModel.isErrorUIUpdateNeeded = true;

										CurrentPersonalityModel.RemoveList<SiteListModel>((currentUserAliasListModel as SiteListGridModel), gsSiteList.CurrentSiteListModel);
										// Reference IDs are reassigned before each site's business
										// rules run, then the first site's name is validated and
										// the list checks its children.
										foreach (ChildDataElementModel child in SelectedSiteList.CurrentSiteListModel.ListItem)
										{
											child.AssignReferenceOnID();
											CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
											child.RunBusinessRule();
											CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
										}
										if (SelectedSiteList.CurrentSiteListModel.ListItem.Count > 0)
											((SiteModel)(SelectedSiteList.CurrentSiteListModel.ListItem[0])).ValidateNameForOpenPers();
										SelectedSiteList.CurrentSiteListModel.ValidateChildElementsForParent();



										// The list stays global unless the user was asked about a
										// mismatched WAN, in which case it becomes local.
										SelectedSiteList.Scope = (multipleWansSelected == false) ? true : false;
									}
								}
							}
							else
							{
								if (selNotFoundSets == null)
									selNotFoundSets = new StringBuilder();
								selNotFoundSets.AppendLine(string.Format("\nSite List Name - {0}", SelectedSiteList.Name));
							}
						}
						if (selMultipleWans == null)
							selMultipleWans = new StringBuilder();
						selMultipleWans.AppendLine(string.Format("\nSet Name - {0}", SelectedSiteList.Name));
						Logger.Info(Logger.ScreenType.BASE_PAGE, "BaseList", "UseGlobalSiteList()", "Created Global Sitelist: ", SelectedSiteList.Name);

						
						// Only missing .slx files are reported here. The progress bar is also
						// stopped in this branch, in addition to the finally block.
						if (selNotFoundSets != null)
						{
							selNotFoundSets.Insert(0, "The following sets are not found in global SiteList(s)" + "\n");
							RPMMessageBox.Show(selNotFoundSets.ToString(), "Use Global Sitelist", MessageBoxButton.OK);
						}
						ProgressBar.StopProgressbar();
						break;

					case ListType.USERALIAS:
						// User alias lists use ".ulx" and need no confirmation or restriction
						// check before the copy.
						if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(SelectedUserAliasList.Name))
						{

							string filePath = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedUserAliasList.Name + ".ulx";

							if (File.Exists(filePath))
							{
								var file = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(filePath);
								string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(Path.GetFileName(filePath)).ToUpper();
								UserAliasListModel userAliasListModel = file as UserAliasListModel;
								userAliasListModel.CurrentPersonalityModel = CurrentPersonalityModel;
								AliasList gsUserAliasList = new AliasList(userAliasListModel);
								gsUserAliasList.IsGlobalPage = false;

								// Again, the copy runs only when the list name is already upper
								// case, such as "ALIASES" read from ALIASES.ulx.
								if (SelectedUserAliasList.Name == fileNameWithoutExtension)
								{
									CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
									CopyUserAliasList(SelectedUserAliasList, gsUserAliasList, filePath);
									CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
									CurrentPersonalityModel.RemoveList<UserAliasListModel>(currentUserAliasListModel as UserAliasListGridModel, gsUserAliasList.CurrentUserAliasListModel);
									// Business rules run for each alias, then name and child
									// validation follow, as in the other branches.
									foreach (ChildDataElementModel child in SelectedUserAliasList.CurrentUserAliasListModel.ListItem)
									{
										CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
										child.RunBusinessRule();
										CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
									}
									if (SelectedUserAliasList.CurrentUserAliasListModel.ListItem.Count > 0)
										((UserAliasModel)(SelectedUserAliasList.CurrentUserAliasListModel.ListItem[0])).ValidateNameForOpenPers();
									SelectedUserAliasList.CurrentUserAliasListModel.ValidateChildElementsForParent();
								}
							}
							else
							{
								if (selNotFoundSets == null)
									selNotFoundSets = new StringBuilder();

								// The not-found line uses a translated format string with the list
								// name as its argument.
								selNotFoundSets.AppendLine(string.Format("\n" + RPM2_Utilities.Translator.Translate.Translate("UsingGlobalListMsg1").ToString(), SelectedUserAliasList.Name));
							}
						}
						if (selNotFoundSets != null)
						{
							selNotFoundSets.Insert(0, RPM2_Utilities.Translator.Translate.Translate("UsingGlobalListMsg2").ToString() + "\n");
							RPMMessageBox.Show(selNotFoundSets.ToString(), RPM2_Utilities.Translator.Translate.Translate("UseGlobalList").ToString(), MessageBoxButton.OK);
						}
						break;
					default:
						Logger.Info(Logger.ScreenType.INFO, "BaseList", "UseGlobalList(Object^ currentUserAliasListModel, ListType listType)", "Invalid List type selection");
						break;
				}
				// Cleared on the normal path; an exception skips this line and leaves the flag as
				// it was.
				IsUseGlobalOperation = false;
			}
			catch (System.Exception e)
			{
				Logger.Error(RPM2_Utilities.Logger.ScreenType.EDIT, "BaseList", "UseGlobalLists()", e.Source);
			}
			finally
			{
				ProgressBar.StopProgressbar();
				Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.INFO, "BaseList", "UseGlobalLists()");
			}
		}

		/// <summary>
		/// Make Global List Implementation
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="listType"></param>
		/// <param name="fileName"></param>
		public void MakeGlobalList(Object obj, ListType listType, string fileName)
		{
			// Writes one list view model to fileName as YAML and marks it global. obj must match
			// listType, because a wrong type fails the cast and is only logged by the catch below.
			// When the write succeeds, the file's last write time and path are recorded on the
			// view model and its model. When it fails, Scope is set back to false.
			try
			{
					// Passed to every serializer call here as false.
					bool binaryWrite = false;
				switch (listType)
				{
					case ListType.P25WAN:
						P25NetworksViewModel p25NetworksViewModel = (P25NetworksViewModel)obj;
						if (p25NetworksViewModel != null)
						{
							// Scope is set before writing and reverted only when
							// GlobalSetYAMLSerialization returns false.
							p25NetworksViewModel.Scope = true;
							DateTime updatedCreatedDate = DateTime.Now;
							DateTime updatedModifiedDate = DateTime.Now;
							// Both dates are text: the short date, two spaces, then the short
							// time.
							p25NetworksViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + updatedCreatedDate.ToShortTimeString();
							p25NetworksViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + updatedModifiedDate.ToShortTimeString();
							if (new YAMLPersSerializer().GlobalSetYAMLSerialization(p25NetworksViewModel, fileName, binaryWrite) == false)
								p25NetworksViewModel.Scope = false;
							else
							{
								// The last write time is read after the write, so GsFileDateTime
								// on the view model and the model match the new file.
								DateTime wGsFilelastWriteTime = File.GetLastWriteTime(fileName);
								p25NetworksViewModel.GsFileDateTime = wGsFilelastWriteTime;
								DateTime lastWriteTime = File.GetLastWriteTime(fileName);
								p25NetworksViewModel.CurrentP25NetworksModel.GsFileDateTime = lastWriteTime;
								p25NetworksViewModel.CurrentP25NetworksModel.GlobalFilePath = fileName;
							}
						}
						break;

					case ListType.SITEALIAS:
						SiteList siteList = (SiteList)obj;
						if (siteList != null)
						{
							// If any site refers to a WAN network, the list records the name of
							// the first WAN list in the personality, ListCollection[0], whichever
							// list that site's network came from. For example, with lists W1 and
							// W2 present, SelectedWanList becomes W1.
							foreach (SiteModel ninja in siteList.CurrentSiteListModel.ListItem)
							{
								
								if (ninja.SelectedP25Wan != null)
								{
									P25WanListGridModel p25Wan = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
									if (p25Wan != null && p25Wan.ListCollection != null && p25Wan.ListCollection.Count > 0)
									{
										siteList.SelectedWanList = p25Wan.ListCollection[0].Name;
									}

							   }
							}
							siteList.Scope = true;
							DateTime updatedCreatedDate = DateTime.Now;
							DateTime updatedModifiedDate = DateTime.Now;
							siteList.CreatedDate = DateTime.Now.ToShortDateString() + "  " + updatedCreatedDate.ToShortTimeString();
							siteList.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + updatedModifiedDate.ToShortTimeString();
							if (new YAMLPersSerializer().GlobalSetYAMLSerialization(siteList, fileName, binaryWrite) == false)
								siteList.Scope = false;
							else
							{
								DateTime wGsFilelastWriteTime = File.GetLastWriteTime(fileName);
								siteList.GsFileDateTime = wGsFilelastWriteTime;
								DateTime lastWriteTime = File.GetLastWriteTime(fileName);
								siteList.CurrentSiteListModel.GsFileDateTime = lastWriteTime;
								siteList.CurrentSiteListModel.GlobalFilePath = fileName;
							}
							// The list's rules run after the write whether or not it succeeded.
							// Each site is then reparented to this list and rechecked with error
							// UI updates off.
							siteList.CurrentSiteListModel.RunBusinessRule();
							foreach (SiteModel child in siteList.CurrentSiteListModel.ListItem)
							{
								child.ParentModel = siteList.CurrentSiteListModel;
								child.CurrentPersonalityModel = CurrentPersonalityModel;
								CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
								child.RunBusinessRule();
								CurrentPersonalityModel.isErrorUIUpdateNeeded = true;

							}

							if (siteList.CurrentSiteListModel.ListItem.Count > 0)
								((SiteModel)(siteList.CurrentSiteListModel.ListItem[0])).ValidateNameForOpenPers();
						}
						break;

					case ListType.USERALIAS:
						AliasList aliasList = (AliasList)obj;
						if (aliasList != null)
						{
							// User alias lists follow the WAN flow without any extra WAN or
							// business-rule handling.
							aliasList.Scope = true;
							DateTime updatedCreatedDate = DateTime.Now;
							DateTime updatedModifiedDate = DateTime.Now;
							aliasList.CreatedDate = DateTime.Now.ToShortDateString() + "  " + updatedCreatedDate.ToShortTimeString();
							aliasList.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + updatedModifiedDate.ToShortTimeString();
							if (new YAMLPersSerializer().GlobalSetYAMLSerialization(aliasList, fileName, binaryWrite) == false)
								aliasList.Scope = false;
							else
							{
								DateTime aliasListFilelastWriteTime = File.GetLastWriteTime(fileName);
								aliasList.GsFileDateTime = aliasListFilelastWriteTime;
								DateTime lastWriteTime = File.GetLastWriteTime(fileName);
								aliasList.CurrentUserAliasListModel.GsFileDateTime = lastWriteTime;
								aliasList.CurrentUserAliasListModel.GlobalFilePath = fileName;
							}
						}
						break;

					default:
						break;
				}
			}
			catch (System.Exception e)
			{
				Logger.Error(RPM2_Utilities.Logger.ScreenType.EDIT, "BaseList", "MakeGlobalList(Object^ obj, ListType listType, String^ fileName)", e.Source);
			}
		}

		/// <summary>
		/// Make Global Set
		/// </summary>
		/// <param name="listType"></param>
		public void MakeGlobalList(ListType listType)
		{
			// Makes the selected list of the given kind global by writing it to <dir>\<name>.<ext>
			// through the overload above, unless the name contains characters that the file name
			// check rejects. An existing file needs confirmation before it is overwritten. Lists
			// that are already global are skipped, with a message only for user alias lists.
			// Exceptions stop the progress bar and are logged.
			Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.EDIT, "BaseList", "MakeGlobalList(ListType listType)");
			StringBuilder fileAlreadyExistsMsg = new StringBuilder();
			errMsgInvalidName = new StringBuilder();
			try
			{
				switch (listType)
				{
					case ListType.P25WAN:
						// A WAN list that is already global is skipped without any message.
						if (!SelectedP25WANList.Scope)
						{
							ProgressBar.ShowProgressBar("Make Global WANList");
							if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(SelectedP25WANList.Name))
							{
								// IsValidateFileNameGlobalList returns true for a rejected name,
								// so this branch runs only for names it accepts. A rejected name
								// is added to errMsgInvalidName and shown after the switch.
								if (!IsValidateFileNameGlobalList(SelectedP25WANList.Name))
								{
									string p25WANFile = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedP25WANList.Name + ".wanx";
									// If the file already exists, the user must answer Yes before
									// it is overwritten; otherwise it is written at once.
									if (File.Exists(p25WANFile))
									{
										fileAlreadyExistsMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("FileAlreadyExistGloballist").ToString() + "\n");
										fileAlreadyExistsMsg.AppendLine(string.Format("P25WAN Name - {0}", SelectedP25WANList.Name));
										if (RPMMessageBox.Show(fileAlreadyExistsMsg.ToString(), "Global Options", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
										{
											MakeGlobalList(SelectedP25WANList, ListType.P25WAN, p25WANFile);
											Logger.Info(Logger.ScreenType.EDIT, "P25WanListGridViewModel", "MakeGlobalWANList()", "Created Global Set: ", SelectedP25WANList.Name);
										}
									}
									else
									{
										MakeGlobalList(SelectedP25WANList, ListType.P25WAN, p25WANFile);
										Logger.Info(Logger.ScreenType.EDIT, "P25WanListGridViewModel", "MakeGlobalWANList()", "Created Global Set: ", SelectedP25WANList.Name);
									}
								}
							}
							if (errMsgInvalidName != null)
							{
								if (errMsgInvalidName.ToString().Trim().Length > 0)
								{
									errMsgInvalidName.Insert(0, RPM2_Utilities.Translator.Translate.Translate("GlobalSetInvalid").ToString() + "\n");
									RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);
								}
							}
							ProgressBar.StopProgressbar();
						}
						break;
					case ListType.USERALIAS:
						if (!SelectedUserAliasList.Scope)
						{
							ProgressBar.ShowProgressBar(RPM2_Utilities.Translator.Translate.Translate("MakingGlobalList").ToString());
							if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(SelectedUserAliasList.Name))
							{
								if (!IsValidateFileNameGlobalList(SelectedUserAliasList.Name))
								{
									string ULxFile = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedUserAliasList.Name + ".ulx";
									if (File.Exists(ULxFile))
									{
										fileAlreadyExistsMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("FileAlreadyExistGloballist").ToString() + "\n");
										fileAlreadyExistsMsg.AppendLine(string.Format(RPM2_Utilities.Translator.Translate.Translate("UsingGlobalListMsg1").ToString(), SelectedUserAliasList.Name));
										if (RPMMessageBox.Show(fileAlreadyExistsMsg.ToString(), RPM2_Utilities.Translator.Translate.Translate("GlobOpts").ToString(), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
										{
											MakeGlobalList(SelectedUserAliasList, ListType.USERALIAS, ULxFile);
											Logger.Info(Logger.ScreenType.EDIT, "BaseList", "MakeGlobalList(ListType listType)", "Created Global Set: ", SelectedUserAliasList.Name);
										}
									}
									else
									{
										MakeGlobalList(SelectedUserAliasList, ListType.USERALIAS, ULxFile);
										Logger.Info(Logger.ScreenType.EDIT, "BaseList", "MakeGlobalList(ListType listType)", "Created Global Set: ", SelectedUserAliasList.Name);
									}
								}
							}
							if (errMsgInvalidName != null && errMsgInvalidName.ToString().Trim().Length > 0)
							{
								errMsgInvalidName.Insert(0, RPM2_Utilities.Translator.Translate.Translate("GlobalSetInvalid").ToString() + "\n");
								RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);
							}
							ProgressBar.StopProgressbar();
						}
						else
						{
							RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("MakeGlobalMsg").ToString());
						}
						break;

					case ListType.SITEALIAS:
						// For site lists the progress bar starts before the scope check, and the
						// bar is stopped after the check whichever way it goes.
						ProgressBar.ShowProgressBar(RPM2_Utilities.Translator.Translate.Translate("MakingGlobalList").ToString());
						Logger.TraceEnterMethod(Logger.ScreenType.BASE_PAGE, "BaseList", "MakeGlobalList(ListType listType)");
						StringBuilder errSites = null;

						var globalListObjects = new ObservableCollection<Object>();

						string filePath = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedSiteList.Name + ".slx";
						if (SelectedSiteList != null && !SelectedSiteList.Scope)
						{
							bool bGlobalWANDisplay = false;
							bool bSelectedWAN = false;
							// If any site refers to a WAN network, the first WAN list in the
							// personality must already be global. Otherwise an error is shown and
							// the method returns without writing. For example, one site using a
							// network from a local WAN list blocks the whole operation.
							if (SelectedSiteList.CurrentSiteListModel.ListItem.Count > 0)
							{
								foreach (SiteModel list in SelectedSiteList.CurrentSiteListModel.ListItem)
								{
									if (list.SelectedP25Wan != null)
									{
										bGlobalWANDisplay = true;
										P25WanListGridModel p25GridModel = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
										if (p25GridModel != null && p25GridModel.ListCollection != null && p25GridModel.ListCollection.Count > 0 && ((P25NetworksModel)p25GridModel.ListCollection[0]).Scope)
										{
											bSelectedWAN = true;
											break;
										}
									}
								}
								if (bGlobalWANDisplay == true)
								{
									if (bSelectedWAN == false)
									{
										RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("MakeGloballistErr").ToString(), "Global List", MessageBoxButton.OK);
										ProgressBar.StopProgressbar();
										return;
									}
								}

							}

							if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(SelectedSiteList.Name))
							{

								if (!IsValidateFileNameGlobalList(SelectedSiteList.Name))
								{
									// A new file is written directly. An existing one is queued,
									// and one Yes/No prompt for all queued lists decides whether
									// to overwrite.
									if (!File.Exists(filePath))
									{
										MakeGlobalList(SelectedSiteList, ListType.SITEALIAS, filePath);
										Logger.Info(Logger.ScreenType.BASE_PAGE, "BaseList", "MakeGlobalList(ListType listType)", "Created Global Set: ", SelectedSiteList.Name);
									}
									else
									{
										if (errSites == null)
											errSites = new StringBuilder();

										errSites.AppendLine(string.Format("\nSiteList Name - {0}", SelectedSiteList.Name));
										globalListObjects.Add(SelectedSiteList);
									}
								}
							}

							if (errSites != null)
							{
								errSites.Insert(0, RPM2_Utilities.Translator.Translate.Translate("FileAlreadyExistGlobalOptions").ToString() + "\n");
								if (RPMMessageBox.Show(errSites.ToString(), "Global Site List", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
								{
									foreach (SiteList list in globalListObjects)
									{

										if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(list.Name))
										{
											MakeGlobalList(SelectedSiteList, ListType.SITEALIAS, filePath);
											Logger.Info(Logger.ScreenType.BASE_PAGE, "BaseList", "MakeGlobalList(ListType listType)", "Created Global Set: ", list.Name);
										}
									}
								}
							}

							if (errMsgInvalidName != null && errMsgInvalidName.ToString().Trim().Length > 0)
							{
								errMsgInvalidName.Insert(0, RPM2_Utilities.Translator.Translate.Translate("GlobalSetInvalid").ToString() + "\n");
								RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);

							}
						}
						ProgressBar.StopProgressbar();
						break;
				}
				Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.EDIT, "BaseList", "MakeGlobalList(ListType listType)");
			}
			catch (Exception ex)
			{
				ProgressBar.StopProgressbar();
				Logger.Error(RPM2_Utilities.Logger.ScreenType.EDIT, "BaseList", "MakeGlobalList(ListType listType)", ex.Source);
			}
		}
		/// <summary>
		/// MakeLocal List
		/// </summary>
		/// <param name="listType"></param>
		public void MakeLocalList(ListType listType)
		{
			// Makes the selected list of the given kind local again by clearing its Scope. The
			// global file is left in place, and a message is shown when no list is selected or it
			// is already local. Exceptions are logged, not rethrown.
			Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.EDIT, "BaseList", "MakeLocal(ListType listType)");
			try
			{
				switch (listType)
				{
					case ListType.P25WAN:
						if (SelectedP25WANList != null && SelectedP25WANList.Scope)
						{
							SelectedP25WANList.Scope = false;
						}
						else
						{
							RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("MakeLocalMsg").ToString());
						}
						Logger.Info(Logger.ScreenType.EDIT, "BaseList", "MakeLocal(ListType listType)", "Made Local List: ", SelectedP25WANList.Name);
						Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.EDIT, "BaseList", "MakeLocal(ListType listType)");
						break;
					case ListType.USERALIAS:
						if (SelectedUserAliasList != null && SelectedUserAliasList.Scope)
						{
							SelectedUserAliasList.Scope = false;
						}
						else
						{
							RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("MakeLocalMsg").ToString());
						}
						Logger.Info(Logger.ScreenType.EDIT, "BaseList", "MakeLocal(ListType listType)", "Made Local List: ", SelectedUserAliasList.Name);
						Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.EDIT, "BaseList", "MakeLocal(ListType listType)");
						break;

					case ListType.SITEALIAS:
						if (SelectedSiteList != null && SelectedSiteList.Scope)
						{
							SelectedSiteList.Scope = false;
						}
						else
						{
							RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("MakeLocalMsg").ToString());
						}
						Logger.Info(Logger.ScreenType.EDIT, "BaseList", "MakeLocal(ListType listType)", "Made Local List: ", SelectedSiteList.Name);
						break;
				}
			}
			catch (Exception e)
			{
				Logger.Error(RPM2_Utilities.Logger.ScreenType.EDIT, "BaseList", "MakeLocal(ListType listType)", e.Source);
			}
			Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.EDIT, "BaseList", "MakeLocal(ListType listType)");
		}

		/// <summary>
		/// Add List
		/// </summary>
		public void AddList(Object list)
		{
			// Adds the object to whichever collection matches its runtime type and raises that
			// collection's count text. An object of any other type is ignored.
			AliasList userAliasList = list as AliasList;
			if (userAliasList != null)
			{
				UserAliasLists.Add(userAliasList);
				RaisePropertyChanged("UserAliasListCount");
			}

			SiteList siteAliasList = list as SiteList;
			if (siteAliasList != null)
			{
				SiteLists.Add(siteAliasList);
				RaisePropertyChanged("SiteAliasListCount");
			}

			P25NetworksViewModel p25WanList = list as P25NetworksViewModel;
			if (p25WanList != null)
			{
				P25WANLists.Add(p25WanList);
				RaisePropertyChanged("P25WANListCount");
			}
		}

		/// <summary>
		/// Add List
		/// </summary>
		public void AddList(Object gridModel, ListType listType)
		{
			// Creates a new empty list of the given kind in the personality model and adds its
			// view model to the page. The model is created by AddList with the object ID chosen
			// below. On the global page the new list is global, dated and marked edited. On a
			// local page it becomes the selected list.
			Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.EDIT, "BaseList", "AddList(ListType listType)");
			string ObjectId = string.Empty;

			switch (listType)
			{

				case ListType.SITEALIAS:

					// ObjectId is the fixed identifier passed to the personality model's AddList
					// for site lists; user alias lists and WAN lists pass their own values.
					ObjectId = "STEL";
					SiteListModel siteListModel = CurrentPersonalityModel.AddList<SiteListModel>((SiteListGridModel)gridModel, true, ObjectId) as SiteListModel;
					siteListModel.ListType = ModelListType.SITEALIAS;
					SiteList siteAliasList = new SiteList(siteListModel);
					// The new list's scope follows the page, so a list created on the global page
					// starts as global.
					siteAliasList.Scope = IsGlobalPage;
					if (IsGlobalPage)
					{
						DateTime updatedCreatedDate = DateTime.Now;
						DateTime updatedModifiedDate = DateTime.Now;
						siteAliasList.CreatedDate = DateTime.Now.ToShortDateString() + "  " + updatedCreatedDate.ToShortTimeString();
						siteAliasList.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + updatedModifiedDate.ToShortTimeString();
					}
					siteAliasList.Name = siteAliasList.Name;
					siteAliasList.ItemsCount = siteAliasList.ItemsCount;
					siteAliasList.Baselist = this;
					siteAliasList.IsGlobalPage = IsGlobalPage;
					if (IsGlobalPage)
						siteAliasList.IsEdited = true;
					SiteLists.Add(siteAliasList);
					siteAliasList.Dispose();
					RaisePropertyChanged("SiteLists");
					if (!IsGlobalPage)
						SelectedSiteList = siteAliasList;
					Logger.Info(Logger.ScreenType.INFO, "BaseList", "AddList(ListType listType)", "Site Alias List Option", siteAliasList.Name, "is added.");
					break;

				case ListType.USERALIAS:

					ObjectId = "UASL";
					UserAliasListGridModel userAliasListGridModel = (UserAliasListGridModel)gridModel;
					// The user alias list is created through the grid model's own personality
					// model, not through CurrentPersonalityModel, and it is marked edited on both
					// pages.
					UserAliasListModel userAliasListModel = userAliasListGridModel.CurrentPersonalityModel.AddList<UserAliasListModel>(userAliasListGridModel, true, ObjectId) as UserAliasListModel;
					userAliasListModel.ListType = ModelListType.USERALIAS;
					AliasList userAliasList = new AliasList(userAliasListModel);
					userAliasList.Baselist = this;
					userAliasList.Scope = IsGlobalPage;
					if (IsGlobalPage)
					{
						DateTime updatedCreatedDate = DateTime.Now;
						DateTime updatedModifiedDate = DateTime.Now;
						userAliasList.CreatedDate = DateTime.Now.ToShortDateString() + "  " + updatedCreatedDate.ToShortTimeString();
						userAliasList.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + updatedModifiedDate.ToShortTimeString();
					}
					userAliasList.Name = userAliasList.Name;
					userAliasList.ItemsCount = userAliasList.ItemsCount;
					userAliasList.IsGlobalPage = IsGlobalPage;
					userAliasList.IsEdited = true;
					UserAliasLists.Add(userAliasList);
					RaisePropertyChanged("UserAliasLists");
					if (!IsGlobalPage)
						SelectedUserAliasList = userAliasList;
					Logger.Info(Logger.ScreenType.INFO, "BaseList", "AddList(ListType listType)", "User Alias List Option", userAliasList.Name, "is added.");
					userAliasList.Dispose();

					break;

				case ListType.P25WAN:

					ObjectId = "P25LS";
					P25WanListGridModel p25gridModel = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
					// For WAN lists the gridModel argument is not used. A new grid view model is
					// built, and its CurrentP25WanListModel receives the new list model.
					P25WanListGridViewModel p25WanListGridViewModel = new P25WanListGridViewModel(CurrentPersonalityModel, _dockAwareWindowManager);
					P25NetworksModel p25NetworksModel = CurrentPersonalityModel.AddList<P25NetworksModel>(p25WanListGridViewModel.CurrentP25WanListModel, true, ObjectId) as P25NetworksModel;
					p25NetworksModel.ListType = ModelListType.P25WAN;
					P25NetworksViewModel p25WanList = new P25NetworksViewModel(CurrentPersonalityModel, p25NetworksModel, _dockAwareWindowManager);
					p25WanList.SetGlobal(IsGlobalPage);
					if (IsGlobalPage)
					{
						DateTime updatedCreatedDate = DateTime.Now;
						DateTime updatedModifiedDate = DateTime.Now;
						p25WanList.CreatedDate = DateTime.Now.ToShortDateString() + "  " + updatedCreatedDate.ToShortTimeString();
						p25WanList.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + updatedModifiedDate.ToShortTimeString();
					}
					p25WanList.CurrentP25NetworksModel = p25NetworksModel;
					p25WanList.SelectedP25NetworksItem = p25WanList;
					p25WanList.IsEdited = true;
					p25WanList.Baselist = this;
					p25WanList.IsGlobalPage = IsGlobalPage;
					p25WanList.RefereshP25WANForAAC();
					P25WANLists.Add(p25WanList);
					RaisePropertyChanged("P25WANLists");
					if (!IsGlobalPage)
						SelectedP25WANList = p25WanList;
					Logger.Info(Logger.ScreenType.INFO, "BaseList", "AddList(ListType listType)", "P25 WAN List Option", p25WanList.Name, "is added.");

					break;
			}
			// The count texts are raised only on the global page.
			if (IsGlobalPage)
			{
				RaisePropertyChanged("UserAliasListCount");
				RaisePropertyChanged("P25WANListCount");
				RaisePropertyChanged("SiteAliasListCount");
			}
		}

		/// <summary>
		/// Add Global List Sets
		/// </summary>
		/// <param name="model"></param>
		/// <param name="gridModel"></param>
		/// <param name="listType"></param>
		/// <returns>bool</returns>
		public bool AddGlobalList(PersonalityModel model, Object gridModel, ListType listType)
		{
			// Loads a global list file into the current personality and makes it the page's only
			// entry of that kind, returning true when it was added. The WAN branch reads
			// <dir>\<FileName>.wanx, so FileName must be set first. The site and user alias
			// branches read the selected list's name. A missing file returns false without a
			// message.
			bool result = false;

			Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.INFO, "BaseList", "AddGlobalSet(PersonalityModel^ model, Object^ set)");
			switch (listType)
			{
				case ListType.P25WAN:
					string filePathForWAN = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + FileName + ".wanx";
					if (File.Exists(filePathForWAN))
					{
						var deSerFile = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(filePathForWAN);

						P25NetworksModel gsP25NetworksModel = deSerFile as P25NetworksModel;
						P25WanListGridModel p25GridModel = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
						CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
						// The file's list is duplicated into the personality model with an empty
						// object ID. Every licensed and unlicensed network then gets this
						// personality, fresh reference IDs and a business-rule run.
						P25NetworksModel p25NetworksModel = CurrentPersonalityModel.DuplicateList<P25NetworksModel>(ModelListType.P25WAN, gsP25NetworksModel, string.Empty, true) as P25NetworksModel;

						CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
						//Have to assign Reference ID for all items
						foreach (P25NetworkModel tempNetworkItems in p25NetworksModel.ListItem)
						{
							tempNetworkItems.CurrentPersonalityModel = p25NetworksModel.CurrentPersonalityModel;
							tempNetworkItems.AssignReferenceOnID();
							CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
							tempNetworkItems.RunBusinessRule();
							CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
						}
						foreach (P25NetworkModel tempNetworkItems in p25NetworksModel.UnlicensedNetworks)
						{
							tempNetworkItems.CurrentPersonalityModel = p25NetworksModel.CurrentPersonalityModel;

							tempNetworkItems.AssignReferenceOnID();
							CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
							tempNetworkItems.RunBusinessRule();
							CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
						}
						if (p25NetworksModel.ListItem.Count > 0)
							((P25NetworkModel)(p25NetworksModel.ListItem[0])).ValidateNameForOpenPers();
						P25NetworksViewModel p25WanList = new P25NetworksViewModel(CurrentPersonalityModel, p25NetworksModel, null);
						if (p25WanList != null)
						{
							p25WanList.Name = FileName;

							p25WanList.IsGlobalPage = false;
							DateTime lGsFilelastWriteTime = File.GetLastWriteTime(filePathForWAN);
							p25WanList.GsFileDateTime = lGsFilelastWriteTime;

							DateTime lastWriteTime = File.GetLastWriteTime(filePathForWAN);
							p25NetworksModel.GsFileDateTime = lastWriteTime;
							p25WanList.CurrentP25NetworksModel.RunBusinessRule();
							p25WanList.RefereshP25WANForAAC();
							p25WanList.Baselist = this;
							// Without reference checking, any non-editable network blocks the
							// list. When allowed, it becomes the only WAN list on the page, and
							// grid entry 0 is removed if the grid has more than one. When blocked,
							// entry 0 is removed if it is alone and entry 1 otherwise, so with two
							// entries allowed drops index 0 and blocked drops index 1.
							if (!CheckForAACRestriction(p25WanList, false))
							{
								p25WanList.Scope = true;
								p25WanList.Name = FileName;
								P25WANLists.Clear();
								P25WANLists.Add(p25WanList);
								RaisePropertyChanged("P25WANLists");
								result = true;
								if (p25GridModel.ListCollection.Count > 1)
								{
									CurrentPersonalityModel.RemoveList<P25NetworksModel>(p25GridModel, p25GridModel.ListCollection[0]);
								}
							}
							else
							{
								if (p25GridModel.ListCollection.Count == 1)
								{
									CurrentPersonalityModel.RemoveList<P25NetworksModel>(p25GridModel, p25GridModel.ListCollection[0]);
								}
								else if (p25GridModel.ListCollection.Count > 1)
								{
									CurrentPersonalityModel.RemoveList<P25NetworksModel>(p25GridModel, p25GridModel.ListCollection[1]);
								}
							}
							// The first remaining WAN list's name is validated whether or not the
							// restriction blocked the load.
							if (P25WANLists.Count > 0)
							{
								P25NetworksViewModel vm = P25WANLists[0] as P25NetworksViewModel;
								vm.CurrentP25NetworksModel.ValidateName<P25NetworksModel>(vm.CurrentP25NetworksModel);
							}
						}
					}
					break;


				case ListType.SITEALIAS:

					string filePath = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedSiteList.Name + ".slx";
					if (File.Exists(filePath))
					{
						RPM2_Utilities.ProgressBar.ShowProgressBar(RPM2_Utilities.Translator.Translate.Translate("SelectGlobalSiteist").ToString());
						var deSerFile = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(filePath);
						MessageBoxResult messageBoxResult = MessageBoxResult.Yes;
						SiteListModel scope = deSerFile as SiteListModel;
						SiteListGridModel gSGrid = CurrentPersonalityModel.GetList<SiteListGridModel>(ModelListType.SITEALIAS);
						bool selectedWans = false;
						bool isToAddList = true;

						// WAN reference reconciliation as in UseGlobalList: only the first WAN
						// list in the grid is examined. A mismatch clears the site list's WAN name
						// and each site's network, and sets selectedWans so the loaded list
						// becomes local.
						if (deSerFile is SiteListModel)
						{
							IsUseGlobalOperation = true;
							if (scope != null && scope.SelectedWanList != null)
							{
								bool isGlobalWanAvailable = false;
								if (File.Exists(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + scope.SelectedWanList + ".wanx"))
									isGlobalWanAvailable = true;

								P25WanListGridModel p25GridModel = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
								if (p25GridModel != null && p25GridModel.ListCollection != null && p25GridModel.ListCollection.Count > 0)
								{
									foreach (ListChildModel p25Networks in p25GridModel.ListCollection)
									{
										if (p25Networks.Scope && p25Networks.Name == scope.SelectedWanList)
										{
											messageBoxResult = MessageBoxResult.Yes;
											scope.SelectedWanList = null;
											break;
										}
										else
										{
											if (isGlobalWanAvailable)
											{
												messageBoxResult = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("WanListNotMatch").ToString(), MessageBoxButton.YesNo);
												if (messageBoxResult == MessageBoxResult.Yes)
												{
													RPM2_Utilities.ProgressBar.ShowProgressBar(RPM2_Utilities.Translator.Translate.Translate("SelectGlobalSiteist").ToString());
												}
											}
											scope.SelectedWanList = null;
											foreach (SiteModel site in scope.ListItem)
											{
												site.SelectedP25Wan = null;
											}
											selectedWans = true;
											break;
										}
									}
								}
								else
								{
									// With no WAN lists present and the WAN file available, the
									// user is told it will be loaded, and the progress bar
									// restarts on OK.
									if (isGlobalWanAvailable)
									{
										messageBoxResult = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("WanListwillPopulate").ToString());
										if (messageBoxResult == MessageBoxResult.OK)
										{
											RPM2_Utilities.ProgressBar.ShowProgressBar(RPM2_Utilities.Translator.Translate.Translate("SelectGlobalSiteist").ToString());
										}
									}
								}
							}
							IsUseGlobalOperation = false;
							// Any answer other than Yes or OK, which here means No to the mismatch
							// prompt, skips the load, but the deserialized file is still disposed
							// below.
							isToAddList = (messageBoxResult == MessageBoxResult.Yes || messageBoxResult == MessageBoxResult.OK);
						}

						if (isToAddList)
						{
							// A single existing site list is removed before the file's list is
							// duplicated, so the page ends with one site list.
							if (gSGrid != null && gSGrid.ListCollection.Count == 1)
							{
								CurrentPersonalityModel.RemoveList<SiteListModel>(gSGrid, gSGrid.ListCollection[0]);
							}
							// The WAN name survives to this point only when no WAN lists existed,
							// because both grid branches above clear it. In that case the grid is
							// created and the WAN file is loaded recursively with FileName set to
							// that name.
							if ((deSerFile as SiteListModel).SelectedWanList != null)
							{
								CurrentPersonalityModel.CreateList<P25WanListGridModel>(ModelListType.P25WAN);
								FileName = (deSerFile as SiteListModel).SelectedWanList;
								AddGlobalList(CurrentPersonalityModel, null, ListType.P25WAN);
							}

							SiteListModel siteListModel;
							SiteList siteList;
							CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
							// This is the only branch that duplicates with false as the last
							// argument; the WAN and user alias branches pass true.
							siteListModel = CurrentPersonalityModel.DuplicateList<SiteListModel>(ModelListType.SITEALIAS, deSerFile as SiteListModel, string.Empty, false) as SiteListModel;
							CurrentPersonalityModel.isErrorUIUpdateNeeded = true;

							//Have to assign Reference ID for all items
							foreach (SiteModel list in siteListModel.ListItem)
							{
								// Sites with no network and no stored reference (P25wanRef of 0)
								// are relinked by WANName. The network must have the same name and
								// sit in the list named by SelectedWanList. For example, a site
								// with WANName N1 under list W1 takes N1 from W1 and ignores an N1
								// in W2.
								if ((siteListModel.SelectedWanList != null) && (list.SelectedP25Wan == null) && (list.P25wanRef==0))
								{
									if (!string.IsNullOrEmpty(list.WANName))
									{
										ObservableCollection<ChildDataElementModel> networksCollection = CurrentPersonalityModel.GetNetworks();
										if (networksCollection != null)
										{
											foreach (P25NetworkModel item in networksCollection)
											{
												if (item.Name == list.WANName && item.ParentModel != null)
												{
													if (siteListModel.SelectedWanList == item.ParentModel.Name)
													{
														list.SelectedP25Wan = item;
														break;
													}
												}
											}
										}
									}
								}
								list.CurrentPersonalityModel = siteListModel.CurrentPersonalityModel;
								list.AssignReferenceOnID();
								CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
								list.RunBusinessRule();
								CurrentPersonalityModel.isErrorUIUpdateNeeded = true;

							}
							if (siteListModel.ListItem.Count > 0)
								((SiteModel)(siteListModel.ListItem[0])).ValidateNameForOpenPers();
							siteList = new SiteList(siteListModel);
							// Global unless the WAN reference did not match.
							siteList.Scope = selectedWans == false ? true : false;
							siteList.IsGlobalPage = false;
							DateTime lGsFilelastWriteTime = File.GetLastWriteTime(filePath);
							siteList.GsFileDateTime = lGsFilelastWriteTime;
							DateTime lastWriteTime = File.GetLastWriteTime(filePath);
							siteListModel.GsFileDateTime = lastWriteTime;
							siteList.Name = scope.Name;
							siteList.CurrentSiteListModel.RunBusinessRule();

							// The loaded list replaces everything in SiteLists.
							SiteLists.Clear();
							SiteLists.Add(siteList);
							RaisePropertyChanged("SiteLists");
							result = true;
						}

						IDisposable disposableFile = deSerFile as IDisposable;
						if (disposableFile != null)
							disposableFile.Dispose();
						IDisposable disposableScope = scope as IDisposable;
						if (disposableScope != null)
							disposableScope.Dispose();
					}
					break;

				case ListType.USERALIAS:
					string filePathForUlx = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedUserAliasList.Name + ".ulx";
					if (File.Exists(filePathForUlx))
					{
						RPM2_Utilities.ProgressBar.ShowProgressBar(RPM2_Utilities.Translator.Translate.Translate("SelectGlobalUserAliasList").ToString());
						var deSerFile = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(filePathForUlx);
						if (deSerFile is UserAliasListModel)
						{
							UserAliasListGridModel currentUserAliasListModel = CurrentPersonalityModel.GetList<UserAliasListGridModel>(ModelListType.USERALIAS);
							// A single existing alias list is removed first, so the loaded list is
							// the only one.
							if (currentUserAliasListModel != null && currentUserAliasListModel.ListCollection.Count == 1)
							{
								CurrentPersonalityModel.RemoveList<UserAliasListModel>(currentUserAliasListModel, currentUserAliasListModel.ListCollection[0]);
							}
							UserAliasListModel userAliasListModel;
							CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
							userAliasListModel = CurrentPersonalityModel.DuplicateList<UserAliasListModel>(ModelListType.USERALIAS, deSerFile as UserAliasListModel, string.Empty, true) as UserAliasListModel;
							CurrentPersonalityModel.isErrorUIUpdateNeeded = true;

							//Have to assign Reference ID for all items
							foreach (UserAliasModel list in userAliasListModel.ListItem)
							{
								list.CurrentPersonalityModel = list.CurrentPersonalityModel;
								list.AssignReferenceOnID();
								CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
								list.RunBusinessRule();
								CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
							}
							if (userAliasListModel.ListItem.Count > 0)
								((UserAliasModel)(userAliasListModel.ListItem[0])).ValidateNameForOpenPers();
							// The view model takes the selected list's name and becomes global. It
							// replaces all UserAliasLists entries, and the result is true.
							AliasList userAliasList = new AliasList(userAliasListModel);
							userAliasList.Name = SelectedUserAliasList.Name;
							userAliasList.Scope = true;
							userAliasList.IsGlobalPage = false;
							DateTime lGsFilelastWriteTime = File.GetLastWriteTime(filePathForUlx);
							userAliasList.GsFileDateTime = lGsFilelastWriteTime;
							DateTime lastWriteTime = File.GetLastWriteTime(filePathForUlx);
							userAliasListModel.GsFileDateTime = lastWriteTime;
							userAliasList.CurrentUserAliasListModel.RunBusinessRule();
							UserAliasLists.Clear();
							UserAliasLists.Add(userAliasList);
							RaisePropertyChanged("UserAliasLists");
							result = true;
						}
						IDisposable disposableFile = deSerFile as IDisposable;
						if (disposableFile != null)
							disposableFile.Dispose();
					}

					break;
			}
			return result;
		}

		/// <summary>
		/// Check AAC Restriction on P25 network list
		/// </summary>
		/// <param name="selectedNetwork"></param>
		/// <param name="IsToVerifyReferences"></param>
		/// <returns>bool</returns>
		public bool CheckForAACRestriction(P25NetworksViewModel selectedNetwork, bool IsToVerifyReferences)
		{
			// Returns true after showing a message when the first blocking network is found;
			// otherwise it returns false, including for a null list or an empty or null ListItem.
			// Only licensed networks in ListItem are checked, not UnlicensedNetworks. With
			// IsToVerifyReferences, a non-editable network blocks only when
			// IsP25NetworkReferencedInOther reports a reference; without it, any non-editable
			// network blocks.
			if (selectedNetwork != null && selectedNetwork.CurrentP25NetworksModel != null && selectedNetwork.CurrentP25NetworksModel.ListItem != null && selectedNetwork.CurrentP25NetworksModel.ListItem.Count > 0)
			{
				foreach (P25NetworkModel network in selectedNetwork.CurrentP25NetworksModel.ListItem)
				{
					if (!network.IsEditable)
					{
						if (IsToVerifyReferences)
						{

							if (selectedNetwork.IsP25NetworkReferencedInOther(new P25NetworkViewModel(network)))
							{
								RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("P25WANDelWithAAC").ToString());
								return true;
							}

						}
						else
						{
							RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("P25WANRestrictedFromGlobal").ToString());
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Delete List
		/// </summary>
		/// <param name="gridModel"></param>
		/// <param name="listType"></param>
		public void DeleteList(Object gridModel, ListType listType)
		{
			// Removes the selected list of the given kind from the page and from the personality
			// model, clearing its recorded errors first. On the global page its file in the global
			// directory is deleted as well. The selected property is not cleared afterwards.
			switch (listType)
			{
				case ListType.P25WAN:
					if (IsGlobalPage)
					{
						string filePathForWAN = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedP25WANList.Name + ".wanx";
						if (File.Exists(filePathForWAN))
							RPM2_Utilities.CommonFunctionalities.DeleteFile(filePathForWAN);
					}
					P25WANLists.Remove(SelectedP25WANList);
					P25WanListGridModel p25gridModel = (P25WanListGridModel)gridModel;
					CurrentPersonalityModel.RemoveListModelErrors<P25NetworksModel>(SelectedP25WANList.CurrentP25NetworksModel);
					CurrentPersonalityModel.RemoveList<P25WanListGridModel>(p25gridModel, SelectedP25WANList.CurrentP25NetworksModel);
					Logger.Info(Logger.ScreenType.BASE_PAGE, "BaseList", "DeleteList", "P25Network List", SelectedP25WANList.Name, "is removed.");
					break;

				case ListType.USERALIAS:
					if (IsGlobalPage)
					{
						string filePathForUlx = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedUserAliasList.Name + ".ulx";
						if (File.Exists(filePathForUlx))
							RPM2_Utilities.CommonFunctionalities.DeleteFile(filePathForUlx);
						// On the global page only the selected alias list is removed; on a local
						// page the whole UserAliasLists collection is cleared.
						UserAliasLists.Remove(SelectedUserAliasList);
					}
					else
						UserAliasLists.Clear();
					UserAliasListGridModel userAliasListGridModel = (UserAliasListGridModel)gridModel;
					CurrentPersonalityModel.RemoveListModelErrors<UserAliasListModel>(SelectedUserAliasList.CurrentUserAliasListModel);
					CurrentPersonalityModel.RemoveList<UserAliasListModel>(userAliasListGridModel, SelectedUserAliasList.CurrentUserAliasListModel);
					Logger.Info(Logger.ScreenType.INFO, "BaseList", "DeleteList", "User Alias List", SelectedUserAliasList.Name, "is removed.");
					break;

				case ListType.SITEALIAS:
					if (IsGlobalPage)
					{
						string filePathForSlx = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedSiteList.Name + ".slx";
						if (File.Exists(filePathForSlx))
							RPM2_Utilities.CommonFunctionalities.DeleteFile(filePathForSlx);
					}
					SiteLists.Remove(SelectedSiteList);
					SiteListGridModel siteGridModel= (SiteListGridModel)gridModel;
					CurrentPersonalityModel.RemoveListModelErrors<SiteListModel>(SelectedSiteList.CurrentSiteListModel);
					CurrentPersonalityModel.RemoveList<SiteListGridModel>(siteGridModel, SelectedSiteList.CurrentSiteListModel);
					Logger.Info(Logger.ScreenType.BASE_PAGE, "BaseList", "DeleteList", "Site List", SelectedSiteList.Name, "is removed.");
					// Only the site branch disposes the removed list view model.
					if (SelectedSiteList != null)
						SelectedSiteList.Dispose();
					break;
			}
			if (IsGlobalPage)
			{
				RaisePropertyChanged("UserAliasListCount");
				RaisePropertyChanged("P25WANListCount");
				RaisePropertyChanged("SiteAliasListCount");
			}
		}

		/// <summary>
		/// Delete Confarmation Dialog Handle
		/// </summary>
		public bool DeleteConfirmationDialogHandle()
		{
			// Returns true without asking when delete confirmation is turned off in the settings.
			// Otherwise it returns true only when the synopsis view model's dialog returns Yes, so
			// CurrentPersonalityModel.PersonalitySynopsisModel must be a
			// PersonalitySynopsisViewModel.
			bool isDeleteConfirmed;
			string msg = RPM2_Utilities.Translator.Translate.Translate("AreYouSureSetDelMsg").ToString();
			isDeleteConfirmed = false;
			if (CommonFunctionalities.ShowDeleteConfirmation)
			{
				if ((CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).DeleteConfirmShow(msg) == MessageBoxResult.Yes)
				{
					isDeleteConfirmed = true;
				}
			}
			else
			{
				isDeleteConfirmed = true;
			}
			return isDeleteConfirmed;
		}

		/// <summary>
		/// Save Global List
		/// </summary>
		/// <param name="listType"></param>
		public void SaveGlobalList(ListType listType)
		{
			// Writes the selected list of the given kind back to its file in the global directory
			// and refreshes its recorded file time. The loading progress bar flag is cleared for
			// the duration, so LoadGlobalListsFromDir shows no bar if it runs before the flag is
			// restored.
			RPMShellViewModel.RaiseUpdateGlobal();
			_isToShowLoadingProgessBar = false;
			switch (listType)
			{
				case ListType.P25WAN:
					if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(SelectedP25WANList.Name))
					{
						string GlobalFileLocalationforp25WAN = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedP25WANList.Name + ".wanx";
						SelectedP25WANList.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        // IsEdited is cleared before the write and stays cleared even if the
                        // serializer returns false, in which case the file times are not updated.
                        SelectedP25WANList.IsEdited = false;
						if (new YAMLPersSerializer().GlobalSetYAMLSerialization(SelectedP25WANList, GlobalFileLocalationforp25WAN, false))
						{
							DateTime ggsFilelastWriteTime = File.GetLastWriteTime(GlobalFileLocalationforp25WAN);
							SelectedP25WANList.GsFileDateTime = ggsFilelastWriteTime;
							DateTime gslastWriteTime = File.GetLastWriteTime(GlobalFileLocalationforp25WAN);
							SelectedP25WANList.CurrentP25NetworksModel.GsFileDateTime = gslastWriteTime;
						}
					}
					break;
				case ListType.SITEALIAS:
					if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(SelectedSiteList.Name))
					{
						string GlobalFileLocalationforSiteList = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedSiteList.Name + ".slx";
						SelectedSiteList.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
						SelectedSiteList.IsEdited = false;
						if (new YAMLPersSerializer().GlobalSetYAMLSerialization(SelectedSiteList, GlobalFileLocalationforSiteList, false))
						{			
							DateTime ggsFilelastWriteTime = File.GetLastWriteTime(GlobalFileLocalationforSiteList);
							SelectedSiteList.GsFileDateTime = ggsFilelastWriteTime;
							DateTime gslastWriteTime = File.GetLastWriteTime(GlobalFileLocalationforSiteList);
							SelectedSiteList.CurrentSiteListModel.GsFileDateTime = gslastWriteTime;
							
						}
					}
					break;
				case ListType.USERALIAS:
					if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(SelectedUserAliasList.Name))
					{
						string GlobalFileLocalationforUserAliasList = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedUserAliasList.Name + ".ulx";
						SelectedUserAliasList.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        SelectedUserAliasList.IsEdited = false;
						if (new YAMLPersSerializer().GlobalSetYAMLSerialization(SelectedUserAliasList, GlobalFileLocalationforUserAliasList, false))
						{
							DateTime ggsFilelastWriteTime = File.GetLastWriteTime(GlobalFileLocalationforUserAliasList);
							SelectedUserAliasList.GsFileDateTime = ggsFilelastWriteTime;
							DateTime gslastWriteTime = File.GetLastWriteTime(GlobalFileLocalationforUserAliasList);
							SelectedUserAliasList.CurrentUserAliasListModel.GsFileDateTime = gslastWriteTime;
						}
					}
					break;
			}
			_isToShowLoadingProgessBar = true;
		}

		/// <summary>
		/// Cancel Global List
		/// </summary>
		/// <param name="gridModel"></param>
		/// <param name="listType"></param>
		public void CancelGlobalList(Object gridModel, ListType listType)
		{
			// Discards unsaved changes to the selected global list. If its file exists, the list
			// is rebuilt from the file through the matching Copy method. If not, the list is
			// removed from the page and the model. The site and user alias branches catch and log
			// exceptions; the WAN branch has no try block.
			switch (listType)
			{
				case ListType.SITEALIAS:
					try
					{
						if (SelectedSiteList != null)
						{
							if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(SelectedSiteList.Name))
							{
								string filePath = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedSiteList.Name + ".slx";
								if (File.Exists(filePath))
								{
									var file = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(filePath);
									SiteListModel siteListModel = file as SiteListModel;
									siteListModel.CurrentPersonalityModel = CurrentPersonalityModel;

									SiteList gsSiteList = new SiteList(siteListModel);
									// UIUpdateRequired is true only while the copy runs.
									// Afterwards each site gets fresh reference IDs and a
									// business-rule run, with error UI updates left on.
									RPM2_Utilities.CommonFunctionalities.UIUpdateRequired = true;
									CopySiteList(SelectedSiteList, gsSiteList, filePath);
									RPM2_Utilities.CommonFunctionalities.UIUpdateRequired = false;

									foreach (ChildDataElementModel child in SelectedSiteList.CurrentSiteListModel.ListItem)
									{
										child.AssignReferenceOnID();
										child.RunBusinessRule();
									}
									SelectedSiteList.CurrentSiteListModel.RunBusinessRule();
									SelectedSiteList.CurrentSiteListModel.ValidateChildElementsForParent();

								}
								else
								{
									foreach (Object site in SelectedSiteList.SiteCollection)
									{
										IDisposable disposable = site as IDisposable;

										if (disposable != null)
										{
											disposable.Dispose();
										}
									}

									// Walks backwards so that removing an entry does not shift
									// entries not yet checked. Every entry with the selected
									// list's exact name is removed.
									for (int index = SiteLists.Count - 1; index >= 0; index--)
									{
										if ((SiteLists[index] as SiteList).Name == SelectedSiteList.Name)
										{
											SiteLists.Remove(SiteLists[index] as SiteList);
										}
									}

									SiteListGridModel siteGridModel = (SiteListGridModel)gridModel;
									CurrentPersonalityModel.RemoveList<SiteListModel>(siteGridModel, SelectedSiteList.CurrentSiteListModel);

									if (SelectedSiteList != null)
										SelectedSiteList.Dispose();

									string filePathForSlx = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedSiteList.Name + ".slx";
									if (File.Exists(filePathForSlx))
										RPM2_Utilities.CommonFunctionalities.DeleteFile(filePathForSlx);
								}
							}

						}
					}
					catch (Exception ex)
					{
						Logger.Error(Logger.ScreenType.BASE_PAGE, "BaseList", "CancelGlobalList(Object^ gridModel, ListType listType)", ex.Source);
					}
					break;

				case ListType.USERALIAS:
					try
					{
						if (SelectedUserAliasList != null)
						{
							if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(SelectedUserAliasList.Name))
							{
								string filePath = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedUserAliasList.Name + ".ulx";
								if (File.Exists(filePath))
								{
									var file = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(filePath);
									UserAliasListModel userAliasListModel = file as UserAliasListModel;
									userAliasListModel.CurrentPersonalityModel = CurrentPersonalityModel;
									AliasList gsUserAliasList = new AliasList(userAliasListModel);

									RPM2_Utilities.CommonFunctionalities.UIUpdateRequired = true;
									CopyUserAliasList(SelectedUserAliasList, gsUserAliasList, filePath);
									RPM2_Utilities.CommonFunctionalities.UIUpdateRequired = false;
									// Alias rules run with error UI updates left on, unlike the
									// UseGlobalList path.
									foreach (ChildDataElementModel child in SelectedUserAliasList.CurrentUserAliasListModel.ListItem)
									{
										child.RunBusinessRule();
									}
									SelectedUserAliasList.CurrentUserAliasListModel.ValidateChildElementsForParent();
								}
								else
								{
									foreach (Object user in SelectedUserAliasList.AliasCollection)
									{
										IDisposable o = user as IDisposable;
										if (o != null)
											o.Dispose();
									}

									for (int index = UserAliasLists.Count - 1; index >= 0; index--)
									{
										if ((UserAliasLists[index] as AliasList).Name == SelectedUserAliasList.Name)
										{
											UserAliasLists.Remove(UserAliasLists[index] as AliasList);
										}
									}

									UserAliasListGridModel userAliasListGridModel = (UserAliasListGridModel)gridModel;
									CurrentPersonalityModel.RemoveList<UserAliasListModel>(userAliasListGridModel, SelectedUserAliasList.CurrentUserAliasListModel);

									if (SelectedUserAliasList != null)
										SelectedUserAliasList.Dispose();

									string filePathForUlx = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedUserAliasList.Name + ".ulx";
									if (File.Exists(filePathForUlx))
										RPM2_Utilities.CommonFunctionalities.DeleteFile(filePathForUlx);
								}
							}

						}
					}
					catch (Exception ex)
					{
						Logger.Error(Logger.ScreenType.EDIT, "UserAliasListGridViewModel", "CancelGlobalUserAliasList(Object^ object)", ex.Source);
					}
					break;

				case ListType.P25WAN:
					string filePath1 = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedP25WANList.Name + ".wanx";
					if (File.Exists(filePath1))
					{
						var file = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(filePath1);
						P25NetworksModel p25NetworksModel = file as P25NetworksModel;
						p25NetworksModel.CurrentPersonalityModel = CurrentPersonalityModel;
						P25NetworksViewModel gsP25NetworksViewModel = new P25NetworksViewModel(CurrentPersonalityModel, p25NetworksModel, null);
						gsP25NetworksViewModel.Baselist = this;
						RPM2_Utilities.CommonFunctionalities.UIUpdateRequired = true;
						CopyP25WanList(SelectedP25WANList, gsP25NetworksViewModel, filePath1);
						RPM2_Utilities.CommonFunctionalities.UIUpdateRequired = false;

						// After the WAN copy, rules run for every licensed and unlicensed network,
						// and the list validates its children.
						foreach (ChildDataElementModel child in SelectedP25WANList.CurrentP25NetworksModel.ListItem)
						{
							child.RunBusinessRule();
						}
						foreach (ChildDataElementModel child in SelectedP25WANList.CurrentP25NetworksModel.UnlicensedNetworks)
						{
							child.RunBusinessRule();
						}
						SelectedP25WANList.CurrentP25NetworksModel.ValidateChildElementsForParent();
					}
					else
					{
						foreach (Object wanListItems in SelectedP25WANList.P25Networks)
						{
							IDisposable disposable = wanListItems as IDisposable;
							if (disposable != null)
								disposable.Dispose();
						}

						// Same backward removal of every WAN list with the selected name, as a
						// while loop.
						int wIndex = P25WANLists.Count - 1;
						if (wIndex >= 0)
						{
							while (wIndex >= 0)
							{
								if ((P25WANLists[wIndex] as P25NetworksViewModel).Name == SelectedP25WANList.Name)
								{
									P25WANLists.Remove(P25WANLists[wIndex] as P25NetworksViewModel);

								}
								wIndex--;
							}
						}

						P25WanListGridModel p25GridModel = (P25WanListGridModel)gridModel;
						CurrentPersonalityModel.RemoveList<P25NetworksModel>(p25GridModel, SelectedP25WANList.CurrentP25NetworksModel);

						if (SelectedP25WANList != null)
							SelectedP25WANList.Dispose();

						string filePathForp25 = RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedP25WANList.Name + ".wanx";
						if (File.Exists(filePathForp25))
							RPM2_Utilities.CommonFunctionalities.DeleteFile(filePathForp25);
					}
					break;
			}
			if (IsGlobalPage)
			{
				RaisePropertyChanged("UserAliasListCount");
				RaisePropertyChanged("P25WANListCount");
				RaisePropertyChanged("SiteAliasListCount");
			}
		}

		/// <summary>
		/// Loads all global lists found in the global set directory.
		/// </summary>
		public void LoadGlobalListsFromDir()
		{
			// Rebuilds all three collections from every .slx, .wanx and .ulx file in the global
			// directory, creating the directory if it is missing. Each file becomes one list named
			// after its upper-cased file name. A file that fails to deserialize is logged and
			// skipped. The progress bar appears only on the global page with the loading flag set.
			if (_isToShowLoadingProgessBar && IsGlobalPage)
			{
				ProgressBar.ShowProgressBar(RPM2_Utilities.Translator.Translate.Translate("LoadGlobalUserAliasList").ToString());
			}

			string[] globallistTypes = new String[3] { "slx", "wanx", "ulx" };
			if (!(string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir)) && !(Directory.Exists(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir)))
			{
				Directory.CreateDirectory(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir);
			}

			string[] Files = RPM2_Utilities.CommonFunctionalities.GetGlobalSetFileNames(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, globallistTypes);
			_userAliasLists.Clear();
			_siteLists.Clear();
			_p25WANLists.Clear();

			YAMLPersSerializer serializer = new YAMLPersSerializer();

			Object deserialized = null;
			// For example, files SITES.slx and wan1.wanx produce a site list named "SITES" and a
			// WAN list named "WAN1", in the order GetGlobalSetFileNames returns the files.
			for (int index = 0; index < Files.Length; ++index)
			{
				String name = Path.GetFileNameWithoutExtension(Path.GetFileName(Files[index])).ToUpper();
				try
				{
					deserialized = serializer.GlobalSetYAMLDeSerialization(Files[index]);
				}
				catch (Exception e)
				{
					Logger.Error(Logger.ScreenType.INFO, "BaseList - LoadGlobalListsFromDir", e);
					continue;
				}
				if (deserialized is SiteListModel)
				{
					CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
					// Site lists are duplicated into the personality model with the fixed
					// identifier, and each site then resolves its WAN network from its stored
					// reference ID.
					SiteListModel siteListModel = CurrentPersonalityModel.DuplicateList<SiteListModel>(ModelListType.SITEALIAS, deserialized as SiteListModel, "STEL", true) as SiteListModel;
					CurrentPersonalityModel.isErrorUIUpdateNeeded = true;

					if (siteListModel.ListItem.Count > 0)
						((SiteModel)(siteListModel.ListItem[0])).ValidateNameForOpenPers();
					SiteList siteList = new SiteList(siteListModel);
					foreach (SiteModel list in siteListModel.ListItem)
					{
						list.AssignP25WanOnRefID();
					}
					// IsLoadingGlobalPage is true while the name and rules are applied, and it is
					// cleared after the list is added.
					siteList.IsLoadingGlobalPage = true;
					siteList.Baselist = this;

					siteList.Name = name;
					siteList.RunGlobalSiteListBussinessRules();
					siteList.IsEdited = false;
					siteList.GlobalSetFilePath = Files[index];
					SiteLists.Add(siteList);
					siteList.IsLoadingGlobalPage = false;
				}
				else if (deserialized is P25NetworksModel)
				{
					// A WAN grid and a grid view model are created for each WAN file before
					// duplicating; the new view model is not kept.
					CurrentPersonalityModel.CreateList<P25WanListGridModel>(ModelListType.P25WAN);
					new P25WanListGridViewModel(CurrentPersonalityModel, _dockAwareWindowManager);
					CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
					P25NetworksModel p25NetworksModel = CurrentPersonalityModel.DuplicateList<P25NetworksModel>(ModelListType.P25WAN, deserialized as P25NetworksModel, string.Empty, true) as P25NetworksModel;
					CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
					if (p25NetworksModel.ListItem.Count > 0)
						((P25NetworkModel)(p25NetworksModel.ListItem[0])).ValidateNameForOpenPers();
					P25NetworksViewModel p25WanList = new P25NetworksViewModel(CurrentPersonalityModel, p25NetworksModel, null);
					p25WanList.Baselist = this;
					p25WanList.IsLoadingGlobalPage = true;
					p25WanList.Baselist = this;
					p25WanList.Name = name;
					p25WanList.IsEdited = false;
					_p25WANLists.Add(p25WanList);

					p25WanList.IsLoadingGlobalPage = false;
				}
				else if (deserialized is UserAliasListModel)
				{
					// Alias lists also create their grid first, then duplicate with their fixed
					// identifier.
					CurrentPersonalityModel.CreateList<UserAliasListGridModel>(ModelListType.USERALIAS);
					CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
					UserAliasListModel userAliasListModel = CurrentPersonalityModel.DuplicateList<UserAliasListModel>(ModelListType.USERALIAS, deserialized as UserAliasListModel, "UASL", true) as UserAliasListModel;
					CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
					if (userAliasListModel.ListItem.Count > 0)
						((UserAliasModel)(userAliasListModel.ListItem[0])).ValidateNameForOpenPers();
					AliasList userAliasList = new AliasList(userAliasListModel);
					userAliasList.IsLoadingGlobalPage = true;
					userAliasList.Baselist = this;
					userAliasList.Name = name;
					userAliasList.IsEdited = false;
					UserAliasLists.Add(userAliasList);
					userAliasList.IsLoadingGlobalPage = false;
				}
			}
			if (IsGlobalPage)
			{
				RaisePropertyChanged("UserAliasListCount");
				RaisePropertyChanged("P25WANListCount");
				RaisePropertyChanged("SiteAliasListCount");
				ProgressBar.StopProgressbar();
			}
		}

		/// <summary>
		/// Load New Global Set From Directory - Used to Refresh Page
		/// </summary>
		public void LoadNewGlobalList(string fullPath)
		{
			// Adds or refreshes the list stored in one global file, for example after the file
			// changes on disk. Nothing happens for a missing file or an extension other than .slx,
			// .wanx or .ulx (compared in lower case). Nothing happens either when the personality
			// already holds a list of that kind named like the upper-cased file name. A
			// deserialization failure is logged and ends the method.
			if (File.Exists(fullPath))
			{
				List<String> types = new List<String>();
				types.Add(".slx");
				types.Add(".wanx");
				types.Add(".ulx");

				if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !Directory.Exists(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir))
				{
					Directory.CreateDirectory(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir);
				}

				string extension = Path.GetExtension(Path.GetFileName(fullPath)).ToLower();
				if (types.Contains(extension))
				{
					FileInfo ninfo = new FileInfo(fullPath);
					String name = Path.GetFileNameWithoutExtension(Path.GetFileName(fullPath)).ToUpper();

					// IsAvailable becomes false when the model grid for the file's kind already
					// has a list whose name equals the upper-cased file name. That grid must exist
					// for the extension being loaded.
					bool IsAvailable = true;
					SiteListGridModel gSSite = CurrentPersonalityModel.GetList<SiteListGridModel>(ModelListType.SITEALIAS);
					P25WanListGridModel gSP25wan = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
					UserAliasListGridModel gSUserAlias = CurrentPersonalityModel.GetList<UserAliasListGridModel>(ModelListType.USERALIAS);
					if (extension == ".slx")
					{
						foreach (SiteListModel site in gSSite.ListCollection)
						{
							if (site.Name == name)
							{
								IsAvailable = false;
								break;
							}
						}
					}
					else if (extension == ".wanx")
					{
						foreach (P25NetworksModel item in gSP25wan.ListCollection)
						{
							if (item.Name == name)
							{
								IsAvailable = false;
								break;
							}
						}
					}
					else
					{
						foreach (UserAliasListModel item in gSUserAlias.ListCollection)
						{
							if (item.Name == name)
							{
								IsAvailable = false;
								break;
							}
						}
					}
					if (IsAvailable)
					{

						YAMLPersSerializer serializer = new YAMLPersSerializer();
						object tempDeserializeItem = null;
						try
						{
							tempDeserializeItem = serializer.GlobalSetYAMLDeSerialization(fullPath);
						}
						catch (Exception ee)
						{
							Logger.Error(Logger.ScreenType.INFO, "BaseList - LoadNewGlobalList", ee);
							return;
						}
						if (tempDeserializeItem is SiteListModel)
						{
							bool res = false;

							SiteListModel siteListModel = tempDeserializeItem as SiteListModel;
							siteListModel.CurrentPersonalityModel = CurrentPersonalityModel;

							siteListModel.GlobalFilePath = fullPath;

							CurrentPersonalityModel.RemoveListModelErrors<SiteListModel>(siteListModel);
							if (gSSite.ListCollection.Count > 0)
							{

								// Matching here uses the name stored inside the file, not the file
								// name. A match reuses the existing model and takes the file's
								// sites and WAN name only when IsSiteMakeGlobal is set. Its sites
								// are then reparented, relinked to networks, and rechecked.
								foreach (SiteListModel siteList in gSSite.ListCollection)
								{
									if (siteList.Name != siteListModel.Name)
										continue;

									if (siteList.Name == siteListModel.Name)
									{
										res = true;
										if (IsSiteMakeGlobal)
										{
											siteList.ListItem	= siteListModel.ListItem;
											siteList.SelectedWanList = siteListModel.SelectedWanList;
											IsSiteMakeGlobal = false;
										}

										siteListModel = siteList;
										siteList.GlobalFilePath = fullPath;
										foreach (SiteModel list in siteList.ListItem)
										{
											list.ParentModel = siteListModel;
											list.CurrentPersonalityModel = CurrentPersonalityModel;
											list.AssignP25WanOnRefID();
											CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
											list.RunBusinessRule();
											CurrentPersonalityModel.isErrorUIUpdateNeeded = true;

										}

										if (siteListModel.ListItem.Count > 0)
											((SiteModel)(siteListModel.ListItem[0])).ValidateNameForOpenPers();

										siteListModel.RunBusinessRule();
										siteListModel.ValidateChildElementsForParent();

										break;
									}
								}
								// With no model list of that name, the file's list is duplicated
								// with the fixed site identifier. The stored name is reapplied
								// with IsDuplicating set around the assignment.
								if (!res)
								{
									CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
									SiteListModel tempSiteListModel = CurrentPersonalityModel.DuplicateList<SiteListModel>(ModelListType.SITEALIAS, siteListModel, "STEL", true) as SiteListModel;
									CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
									if (tempSiteListModel.ListItem.Count > 0)
										((SiteModel)(tempSiteListModel.ListItem[0])).ValidateNameForOpenPers();
									foreach (SiteModel tempNetworkItems in tempSiteListModel.ListItem)
									{
										tempNetworkItems.AssignP25WanOnRefID();
									}
									tempSiteListModel.IsDuplicating = true;
									tempSiteListModel.Name = siteListModel.Name;
									tempSiteListModel.IsDuplicating = false;
									siteListModel = tempSiteListModel;
									tempSiteListModel.GlobalFilePath = fullPath;
								}
							}
							else
							{
								CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
								siteListModel = CurrentPersonalityModel.DuplicateList<SiteListModel>(ModelListType.SITEALIAS, siteListModel, "STEL", true) as SiteListModel;
								CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
								if (siteListModel.ListItem.Count > 0)
									((SiteModel)(siteListModel.ListItem[0])).ValidateNameForOpenPers();
								foreach (SiteModel tempNetworkItems in siteListModel.ListItem)
								{
									tempNetworkItems.AssignP25WanOnRefID();
								}
								siteListModel.IsDuplicating = true;
								siteListModel.Name = siteListModel.Name;
								siteListModel.IsDuplicating = false;
								siteListModel.GlobalFilePath = fullPath;
							}

							// The view model replaces a page entry with the same upper-cased name
							// at that entry's index, disposing the old entry and its sites;
							// otherwise it is appended. For example, with [A, B, C] a refreshed B
							// goes back to index 1.
							SiteList siteList1 = new SiteList(siteListModel);
							if (siteList1 != null)
							{
								siteList1.Name = name;
								int index = -1;
								foreach (Object item in SiteLists)
								{
									SiteList item1 = item as SiteList;
									if (item1.Name == siteList1.Name)
									{
										foreach (Object obj in item1.SiteCollection)
										{
											IDisposable disposable = obj as IDisposable;
											if (disposable != null)
												disposable.Dispose();
										}

										res = true;
										index = SiteLists.IndexOf(item1);
										SiteLists.Remove(item);

										IDisposable disposableItem = item as IDisposable;
										if (disposableItem != null)
											disposableItem.Dispose();

										break;
									}
								}

								siteList1.IsEdited = false;
								siteList1.Baselist = this;
								if (index != -1)
									SiteLists.Insert(index, siteList1);
								else
									SiteLists.Add(siteList1);
							}

						}
						else if (tempDeserializeItem is P25NetworksModel)
						{
							bool p25WANfound = false;

							P25NetworksModel p25NetworksModel = tempDeserializeItem as P25NetworksModel;
							p25NetworksModel.CurrentPersonalityModel = CurrentPersonalityModel;

							p25NetworksModel.GlobalFilePath = fullPath;
							CurrentPersonalityModel.RemoveListModelErrors<P25NetworksModel>(p25NetworksModel);

							// WAN matching also uses the name inside the file. IsWanMakeGlobal
							// copies both network lists from the file. Reference IDs, first-name
							// validation, business rules and child validation then run on the
							// chosen model, whether it was matched or is still the deserialized
							// one. An unmatched list is duplicated afterwards.
							if (gSP25wan.ListCollection.Count > 0)
							{
								foreach (P25NetworksModel p25NetworkList in gSP25wan.ListCollection)
								{
									if (p25NetworkList.Name == p25NetworksModel.Name)
									{
										if (IsWanMakeGlobal)
										{
											p25NetworkList.ListItem = p25NetworksModel.ListItem;
											p25NetworkList.UnlicensedNetworks = p25NetworksModel.UnlicensedNetworks;
											IsWanMakeGlobal = false;
										}

										p25WANfound = true;
										p25NetworksModel = p25NetworkList;
										p25NetworkList.GlobalFilePath = fullPath;
										break;
									}
								}
								CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
								p25NetworksModel.AssignReferenceOnID();
								CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
								if (p25NetworksModel.ListItem.Count > 0)
									((P25NetworkModel)(p25NetworksModel.ListItem[0])).ValidateNameForOpenPers();
								p25NetworksModel.RunBusinessRule();
								p25NetworksModel.ValidateChildElementsForParent();
								if (!p25WANfound)
								{
									CurrentPersonalityModel.isErrorUIUpdateNeeded = false;

									P25NetworksModel tempP25WanListModel = CurrentPersonalityModel.DuplicateList<P25NetworksModel>(ModelListType.P25WAN, p25NetworksModel, "P25LS", true) as P25NetworksModel;
									CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
									if (tempP25WanListModel.ListItem.Count > 0)
										((P25NetworkModel)(tempP25WanListModel.ListItem[0])).ValidateNameForOpenPers();
									tempP25WanListModel.IsDuplicating = true;
									tempP25WanListModel.Name = p25NetworksModel.Name;
									tempP25WanListModel.IsDuplicating = false;
									p25NetworksModel = tempP25WanListModel;
									tempP25WanListModel.GlobalFilePath = fullPath;
								}
							}
							else
							{
								CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
								P25NetworksModel tempP25NetworksModel = CurrentPersonalityModel.DuplicateList<P25NetworksModel>(ModelListType.P25WAN, p25NetworksModel, "P25LS", true) as P25NetworksModel;
								CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
								if (tempP25NetworksModel.ListItem.Count > 0)
									((P25NetworkModel)(tempP25NetworksModel.ListItem[0])).ValidateNameForOpenPers();

								tempP25NetworksModel.IsDuplicating = true;
								tempP25NetworksModel.Name = p25NetworksModel.Name;
								tempP25NetworksModel.IsDuplicating = false;
								p25NetworksModel = tempP25NetworksModel;
								tempP25NetworksModel.GlobalFilePath = fullPath;
							}

							// A same-named page entry is replaced in place after its licensed
							// network view models and the entry itself are disposed.
							// WANsCountForGlobal is notified afterwards.
							P25NetworksViewModel p25WanList = new P25NetworksViewModel(CurrentPersonalityModel, p25NetworksModel, _dockAwareWindowManager);

							if (p25WanList != null)
							{
								p25WanList.Name = name;
								int index = -1;
								foreach (Object item in P25WANLists)
								{
									P25NetworksViewModel item1 = item as P25NetworksViewModel;
									if (item1.Name == p25WanList.Name)
									{
										foreach (P25NetworkViewModel item11 in item1.P25Networks)
										{
											IDisposable disposable = item11;
											if (disposable != null)
												disposable.Dispose();
										}

										p25WANfound = true;
										index = P25WANLists.IndexOf(item1);
										P25WANLists.Remove(item1);

										if (item1 != null)
											item1.Dispose();

										break;
									}
								}
								p25WanList.IsEdited = false;
								p25WanList.Baselist = this;
								if (index != -1)
									P25WANLists.Insert(index, p25WanList);
								else
									P25WANLists.Add(p25WanList);

								NotifyOfPropertyChange("WANsCountForGlobal");
							}
						}
						else if (tempDeserializeItem is UserAliasListModel)
						{
							bool aliasListAvailable = false;
							UserAliasListModel userAliasListModel = tempDeserializeItem as UserAliasListModel;
							userAliasListModel.CurrentPersonalityModel = CurrentPersonalityModel;
							userAliasListModel.GlobalFilePath = fullPath;
							CurrentPersonalityModel.RemoveListModelErrors<UserAliasListModel>(userAliasListModel);
							if (gSUserAlias.ListCollection.Count > 0)
							{
								// User alias lists follow the site flow: a match by stored name
								// reuses the model, takes the file's items only when
								// IsUserAliasMakeGlobal is set, and reparents and rechecks each
								// alias. Otherwise the list is duplicated with the fixed alias
								// identifier.
								foreach (UserAliasListModel userAliasModel in gSUserAlias.ListCollection)
								{
									if (userAliasModel.Name != userAliasListModel.Name)
										continue;

									if (userAliasModel.Name == userAliasListModel.Name)
									{
										aliasListAvailable = true;
										if (IsUserAliasMakeGlobal)
										{
											userAliasModel.ListItem = userAliasListModel.ListItem;
											IsUserAliasMakeGlobal = false;
										}

										userAliasListModel = userAliasModel;
										userAliasModel.GlobalFilePath = fullPath;
										foreach (ChildDataElementModel child in userAliasModel.ListItem)
										{
											child.ParentModel = userAliasListModel;
											child.CurrentPersonalityModel = CurrentPersonalityModel;
											CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
											child.RunBusinessRule();
											CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
										}

										if (userAliasListModel.ListItem.Count > 0)
											((UserAliasModel)(userAliasListModel.ListItem[0])).ValidateNameForOpenPers();

										userAliasListModel.RunBusinessRule();
										userAliasListModel.ValidateChildElementsForParent();

										break;
									}
								}
								if (!aliasListAvailable)
								{
									CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
									UserAliasListModel tempUserAliasListModel = CurrentPersonalityModel.DuplicateList<UserAliasListModel>(ModelListType.USERALIAS, userAliasListModel, "UASL", true) as UserAliasListModel;
									CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
									if (tempUserAliasListModel.ListItem.Count > 0)
										((UserAliasModel)(tempUserAliasListModel.ListItem[0])).ValidateNameForOpenPers();

									tempUserAliasListModel.IsDuplicating = true;
									tempUserAliasListModel.Name = userAliasListModel.Name;
									tempUserAliasListModel.IsDuplicating = false;
									userAliasListModel = tempUserAliasListModel;

									tempUserAliasListModel.GlobalFilePath = fullPath;
								}
							}
							else
							{
								CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
								userAliasListModel = CurrentPersonalityModel.DuplicateList<UserAliasListModel>(ModelListType.USERALIAS, userAliasListModel, "UASL", true) as UserAliasListModel;
								CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
								if (userAliasListModel.ListItem.Count > 0)
									((UserAliasModel)(userAliasListModel.ListItem[0])).ValidateNameForOpenPers();

								userAliasListModel.IsDuplicating = true;
								userAliasListModel.Name = userAliasListModel.Name;
								userAliasListModel.IsDuplicating = false;
								userAliasListModel.GlobalFilePath = fullPath;
							}

							AliasList userAliasList = new AliasList(userAliasListModel);

							if (userAliasList != null)
							{
								userAliasList.Name = name;
								int index = -1;
								// A same-named page entry is disposed and replaced at its index,
								// and the two alias count properties are notified.
								foreach (Object item in UserAliasLists)
								{
									AliasList item1 = item as AliasList;
									if (item1.Name == userAliasList.Name)
									{
										foreach (Object item11 in item1.AliasCollection)
										{
											IDisposable disposable = item11 as IDisposable;
											if (disposable != null)
												disposable.Dispose();
										}

										aliasListAvailable = true;
										index = UserAliasLists.IndexOf(item1);
										UserAliasLists.Remove(item1);

										if (item1 != null)
											item1.Dispose();

										break;
									}
								}
								userAliasList.IsEdited = false;
								userAliasList.Baselist = this;
								if (index != -1)
									UserAliasLists.Insert(index, userAliasList);
								else
									UserAliasLists.Add(userAliasList);
								if (userAliasList != null)
									userAliasList.Dispose();

								NotifyOfPropertyChange("UserAliasListCountForGlobal");
								NotifyOfPropertyChange("IsUserAliasCountReached");
							}
						}
						if (IsGlobalPage)
						{
							RaisePropertyChanged("UserAliasListCount");
							RaisePropertyChanged("P25WANListCount");
							RaisePropertyChanged("SiteAliasListCount");
						}
					}
				}
			}
		}

		/// <summary>
		/// IsNameUnique
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="name"></param>
		/// <returns>bool</returns>
		public bool IsNameUnique(Object obj, string name)
		{
			// Returns false when another list of the same kind already uses name, ignoring case
			// through ToUpper. obj's type picks the collection; alias lists are tried first, then
			// site lists, then WAN lists. An object that is not in its collection is first swapped
			// for the last entry with exactly its Name. If no entry has that Name, no comparison
			// is made and the result is true.
			Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.BASE_PAGE, "BaseList", "IsNameUnique(Object^ sender, ValidStringEventArgs^ args)");
			bool result = true;
			AliasList userAliasList = obj as AliasList;
			SiteList siteList = obj as SiteList;
			P25NetworksViewModel p25WanList = obj as P25NetworksViewModel;

			//uaIndex checks whether the object is a part of the list, if not then the original object is assigned 
			int uaIndex = 0;
			if (userAliasList != null && !UserAliasLists.Contains(userAliasList))
			{
				int loop = UserAliasLists.Count;
				while (uaIndex < loop)
				{
					if ((UserAliasLists[uaIndex] as AliasList).Name == userAliasList.Name)
					{
						userAliasList = UserAliasLists[uaIndex] as AliasList;
					}
					uaIndex = uaIndex + 1;
				}
			}

			int suIndex = 0;
			//suIndex checks whether the object is a part of the list, if not then the original object is assigned 
			if (siteList != null && !SiteLists.Contains(siteList))
			{
				int loop = SiteLists.Count;

				while (suIndex < loop)
				{
					if ((SiteLists[suIndex] as SiteList).Name == siteList.Name)
					{
						siteList = (SiteLists[suIndex] as SiteList);
					}
					suIndex = suIndex + 1;
				}
			}

			int p25WeIndex = 0;
			//p25WeIndex checks whether the object is a part of the list, if not then the original object is assigned 
			if (p25WanList != null && !P25WANLists.Contains(p25WanList))
			{
				int loop = P25WANLists.Count;
				while (p25WeIndex < loop)
				{
					if ((P25WANLists[p25WeIndex] as P25NetworksViewModel).Name == p25WanList.Name)
					{
						p25WanList = (P25WANLists[p25WeIndex] as P25NetworksViewModel);
					}
					p25WeIndex++;
				}
			}


			// The comparison skips the entry that is obj itself, so renaming a list to its own
			// name still counts as unique. For example, a second list asking for "north" when
			// "NORTH" exists gets false.
			if (userAliasList != null && UserAliasLists.Contains(userAliasList))
			{
				int count = 0;


				while (count < UserAliasLists.Count)
				{
					userAliasList = UserAliasLists[count] as AliasList;

					//case-insensitivce string comparision
					if (userAliasList != obj && string.Compare(name.ToUpper(), userAliasList.Name.ToUpper(), StringComparison.InvariantCulture) == 0)      
					{
						result = false;
						break;
					}
					count = count + 1;
				}
			}
			else if (siteList != null && SiteLists.Contains(siteList))
			{
				int count = 0;

				while (count < SiteLists.Count)
				{
					siteList = SiteLists[count] as SiteList;
					if (siteList != obj && String.Compare(name.ToUpper(), siteList.Name.ToUpper(), StringComparison.InvariantCulture) == 0)  //case-insensitivce string comparision
					{
						result = false;
						break;
					}
					count = count + 1;
				}
			}
			else if ((p25WanList != null) && P25WANLists.Contains(p25WanList))
			{
				int count = 0;

				while (count < P25WANLists.Count)
				{
					p25WanList = P25WANLists[count] as P25NetworksViewModel;
					if (p25WanList != obj && string.Compare(name.ToUpper(), p25WanList.Name.ToUpper(), StringComparison.InvariantCulture) == 0) //case-insensitivce string comparision
					{
						result = false;
						break;
					}
					count = count + 1;
				}
			}
			Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.BASE_PAGE, "BaseList", "IsNameUnique(Object^ sender, ValidStringEventArgs^ args)");
			return result;
		}

		/// <summary>
		/// LoadGlobalListsFromPersonalityChange
		/// </summary>
		public void LoadGlobalListsFromPersonalityChange()
		{
			// Passes each global file through LoadNewGlobalList, so lists already in the
			// personality model are left alone. An exception that escapes for one file ends the
			// loop for the remaining files and is only logged.
			try
			{
				string[] types = new String[3] { "slx", "wanx", "ulx" };

				if (!(string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir)) && !(Directory.Exists(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir)))
				{
					Directory.CreateDirectory(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir);
				}

				string[] Files = RPM2_Utilities.CommonFunctionalities.GetGlobalSetFileNames(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, types);
				int count = 0;
				while (count < Files.Length)
				{

					LoadNewGlobalList(Files[count]);
					count = count + 1;
				}

			}
			catch (Exception ex)
			{
				Logger.Error(RPM2_Utilities.Logger.ScreenType.INFO, "BaseSetsViewModel - LoadGlobalSetsFromPersonalityChange", ex);
			}
		}

		/// <summary>
		/// IsValidateFileNameGlobalSet
		/// </summary>
		/// <param name="Name"></param>
		/// <returns>bool</returns>
		public bool IsValidateFileNameGlobalList(string Name)
		{
			// Returns true when the name is rejected, so callers proceed on false. A name
			// containing /, :, *, ?, <, >, | or a backslash is rejected and added to
			// errMsgInvalidName, which is created if it is null. For example, "A/B" returns true
			// and appends a line naming A/B, while "Region 1" returns false. A null name makes
			// Regex.IsMatch throw.
			Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.BASE_PAGE, "BaseList", "IsValidateFileNameGlobalSet(Name)");
			bool errorFound = false;
			if ((Regex.IsMatch(Name, @"[//:*?<>|]")) || (Name.Contains(@"\")))
			{
				if (errMsgInvalidName == null)
					errMsgInvalidName = new StringBuilder();
				errMsgInvalidName.AppendLine(string.Format("\nSet\\List Name - {0}", Name));
				errorFound = true;
			}
			Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.BASE_PAGE, "BaseList", "IsValidateFileNameGlobalSet(Name)");
			return errorFound;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Replacing the collection raises a notification, but code elsewhere in this class mostly
		/// adds to or clears the current instance instead.
		/// </summary>
		public ObservableCollection<Object> UserAliasLists
		{
			get { return _userAliasLists; }
			set
			{
				_userAliasLists = value;
				NotifyOfPropertyChange(() => UserAliasLists);


			}
		}

		/// <summary>
		/// Target of most user alias operations here; excluded from YAML serialization, like the
		/// other selected items and the derived count properties.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public AliasList SelectedUserAliasList
		{
			get { return _selectedUserAliasList; }
			set
			{
				_selectedUserAliasList = value;
				NotifyOfPropertyChange(() => SelectedUserAliasList);
			}
		}

		public bool IsGlobalPage
		{
			get { return _isGlobalPage; }
			set
			{
				_isGlobalPage = value;
				NotifyOfPropertyChange(() => IsGlobalPage);

			}
		}

		/// <summary>
		/// These three flags have no change notification. Callers set them before a file refresh,
		/// and LoadNewGlobalList clears each one after using it.
		/// </summary>
		public bool IsWanMakeGlobal
		{
			get { return _isWanMakeGlobal; }
			set { _isWanMakeGlobal = value; }
		}

		public bool IsSiteMakeGlobal
		{
			get { return _isSitemakeGlobal; }
			set { _isSitemakeGlobal = value; }
		}

		public bool IsUserAliasMakeGlobal
		{
			get { return _isUserAliasmakeGlobal; }
			set { _isUserAliasmakeGlobal = value; }
		}

		public ObservableCollection<Object> SiteLists
		{
			get { return _siteLists; }
			set
			{
				_siteLists = value;
				NotifyOfPropertyChange(() => SiteLists);

			}
		}

		/// <summary>
		/// Target of the site list operations; the site branches assume it is set, and several
		/// dereference it without a null check.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public SiteList SelectedSiteList
		{
			get { return _selectedSiteList; }
			set
			{
				_selectedSiteList = value;
				NotifyOfPropertyChange(() => SelectedSiteList);
			}
		}

		public ObservableCollection<Object> P25WANLists
		{
			get { return _p25WANLists; }
			set
			{
				_p25WANLists = value;
				NotifyOfPropertyChange(() => P25WANLists);

			}
		}

		/// <summary>
		/// Target of the WAN list operations; the WAN branches dereference it without a null check.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public P25NetworksViewModel SelectedP25WANList
		{
			get { return _selectedP25WANList; }
			set
			{
				_selectedP25WANList = value;
				NotifyOfPropertyChange(() => SelectedP25WANList);
			}
		}

		/// <summary>
		/// Exposes the shared GlobalSetsPersonality instance; every BaseList returns the same
		/// object.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public GlobalSetsPersonality GlobalSetsObj
		{
			get
			{
				return GlobalSetsPersonality.Instance;
			}
		}



		/// <summary>
		/// Count text for tab headers: "(3)" for 3 lists and an empty string for none. With no
		/// setter, the class raises its change notification by name after adding or removing lists.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public string UserAliasListCount
		{
			get
			{
				return ((UserAliasLists != null) && (UserAliasLists.Count > 0)) ? "(" + System.Convert.ToString(UserAliasLists.Count) + ")" : string.Empty;
			}
		}
		/// <summary>
		/// Same "(n)" or empty format for site lists.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public string SiteAliasListCount
		{
			get
			{
				return ((SiteLists != null) && (SiteLists.Count > 0)) ? "(" + System.Convert.ToString(SiteLists.Count) + ")" : string.Empty;
			}
		}
		/// <summary>
		/// Same "(n)" or empty format for WAN lists.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public string P25WANListCount
		{
			get
			{
				return ((P25WANLists != null) && (P25WANLists.Count > 0)) ? "(" + System.Convert.ToString(P25WANLists.Count) + ")" : string.Empty;
			}
		}

		/// <summary>
		/// Changing the name raises a notification; AddGlobalList reads it as the .wanx base name.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public string FileName
		{
			get { return _fileName; }
			set
			{
				_fileName = value;
				NotifyOfPropertyChange(() => FileName);

			}
		}

		/// <summary>
		/// These selection collections are set only by the model-taking constructor and by their
		/// setters.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<Object> SelectedSiteLists
		{
			get { return _selectedSiteLists; }
			set
			{
				_selectedSiteLists = value;
				NotifyOfPropertyChange(() => SelectedSiteLists);
			}
		}
		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<Object> SelectedAliasLists
		{
			get { return _selectedAliasLists; }
			set
			{
				_selectedAliasLists = value;
				NotifyOfPropertyChange(() => SelectedAliasLists);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<Object> SelectedWanLists
		{
			get { return _selectedWanLists; }
			set
			{
				_selectedWanLists = value;
				NotifyOfPropertyChange(() => SelectedWanLists);
			}
		}

		/// <summary>
		/// Returns the constant 128, shared by all instances.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public static int MaximumSiteItems
		{
			get
			{
				return 128;
            }
		}
		#endregion
	}
	#endregion
}
