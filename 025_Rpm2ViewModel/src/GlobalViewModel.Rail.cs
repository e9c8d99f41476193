/*
 * Routes the Global tab's rail through one table. Pages maps each ViewModelEnum to an action, and
 * HandleScreen and Handle look it up and run it. Section and grid entries go through Show, which
 * points the PersonalityDistributor statics at this tab's personality, activates the page and
 * raises Level1Changed or Level2Changed. Detailed pages go through ShowDetail, whose name
 * assignment is the only path that can raise Level3Changed. Only Set and Option trigger the
 * one-time folder load.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using System;
using System.Collections.Generic;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The rail of the Global tab: "Global Sets" and "Global Options" (the lists), each set and list grid
    /// named as the view names its entries, and the detailed page of a set or list. A page opens when the
    /// view asks for it (HandleScreen), when its rail entry is clicked, or when a page of this document
    /// publishes its ViewModelEnum on the global aggregator. The Level events carry the ViewModelEnum the
    /// view selects its rail entry by.
    /// </summary>
    public partial class GlobalViewModel
    {
        /// <summary>
        /// Show writes this field directly to clear it, so clearing never raises Level3Changed.
        /// Only the property setter raises that event.
        /// </summary>
        private string _level3DisplayName = string.Empty;
        /// <summary>
        /// Holds the ViewModelEnum of the rail entry last shown. It is also the sender passed to
        /// Level3Changed.
        /// </summary>
        private ViewModelEnum _activeScreenType;
        /// <summary>
        /// Filled on the first read of Pages, so the action table is built once per instance.
        /// </summary>
        private Dictionary<ViewModelEnum, System.Action> _pages;
        /// <summary>
        /// Created lazily by GlobalSetsPage and reused on every later visit.
        /// </summary>
        private GlobalSetsViewModel _globalSetsPage;

        /// <summary>
        /// Each Level event has the ViewModelEnum as sender and EventArgs.Empty as arguments.
        /// Level1 fires for the two sections, Level2 for grids, and Level3 for a detailed page's
        /// name.
        /// </summary>
        public event EventHandler<EventArgs> Level1Changed;
        public event EventHandler<EventArgs> Level2Changed;
        public event EventHandler<EventArgs> Level3Changed;

        /// <summary>Name of the set or list shown on a detailed page.</summary>
        public string Level3DisplayName
        {
            get { return _level3DisplayName; }
            set
            {
                // The change test runs before the write, and the property notification fires on
                // every set. Setting "A" twice raises Level3Changed once.
                bool changed = _level3DisplayName != value;
                _level3DisplayName = value;
                NotifyOfPropertyChange(() => Level3DisplayName);
                // Setting "" after "A" raises no event, because only a real change to a non-empty
                // name counts.
                if (changed && !string.IsNullOrEmpty(value)) Level3Changed?.Invoke(_activeScreenType, EventArgs.Empty);
            }
        }

        public ViewModelEnum ActiveScreenType
        {
            get { return _activeScreenType; }
            // Notifies on every set, even when the value is unchanged.
            set { _activeScreenType = value; NotifyOfPropertyChange(() => ActiveScreenType); }
        }

        /// <summary>Opens the page of a rail section or entry; other values are ignored.</summary>
        public void HandleScreen(ViewModelEnum screen)
        {
            System.Action page;
            // Reading Pages here builds the table on first use. A value with no entry leaves the
            // active page as it is.
            if (Pages.TryGetValue(screen, out page)) page();
        }

        /// <summary>
        /// Virtual, so a derived class can reroute published values. A value published on the
        /// aggregator ends the same way as a click.
        /// </summary>
        public virtual void Handle(ViewModelEnum message)
        {
            HandleScreen(message);
        }

        private void Show(object screen, ViewModelEnum level, EventHandler<EventArgs> levelEvent)
        {
            // Points the shared distributor statics at this tab's personality before activation. A
            // page that reads them while activating therefore sees the global personality, not one
            // left there earlier, such as by the GlobalSetsViewModel constructor.
            PersonalityDistributor._currentPersViewModel = _personalityViewModel;
            PersonalityDistributor._currentPersModel = _personalityModel;
            ActivateItem(screen);
            ActiveScreenType = level;
            // Cleared through the field, not the property, so no Level3Changed fires. The
            // notification after it still refreshes bindings.
            _level3DisplayName = string.Empty;
            NotifyOfPropertyChange(() => Level3DisplayName);
            // Raised last, after ActiveScreenType is set, so a handler reads the new rail entry.
            levelEvent?.Invoke(level, EventArgs.Empty);
        }

        /// <summary>A detailed page, named after the set (or the list given) it shows.</summary>
        private void ShowDetail(object screen, ViewModelEnum railItem, string listName = null)
        {
            // Unlike Show, this leaves the distributor statics alone and raises neither
            // Level1Changed nor Level2Changed.
            ActivateItem(screen);
            ActiveScreenType = railItem;
            // The name is the list name given, else the selected set's name, else empty.
            // SiteDetail with no site list selected passes null, so the selected set's name is
            // used if there is one.
            Level3DisplayName = listName ?? GlobalSetsViewModelObj.SelectedSet?.Name ?? string.Empty;
        }

        /// <summary>The folder is read when a section of the tab is first shown.</summary>
        private void LoadOnce() { if (!_isGlobalSetsLoaded) LoadGlobalSets(); }

        /// <summary>The "Global Sets" page: every set file of the shared folder in one grid (GlobalSetsViewModel).</summary>
        public void Set() { LoadOnce(); Show(GlobalSetsPage, ViewModelEnum.SetsByConvChannelUserPlans, Level1Changed); }

        /// <summary>
        /// Made on the first visit of the sets page. Its constructor points the distributor at a personality
        /// of its own; the one current before is put back, and Show points it at the global one.
        /// </summary>
        private GlobalSetsViewModel GlobalSetsPage
        {
            get
            {
                if (_globalSetsPage == null)
                {
                    // Only the view model static is saved and restored. _currentPersModel keeps
                    // whatever the constructor leaves, and Show overwrites both statics right
                    // after the page is returned.
                    PersonalityViewModel persViewModel = PersonalityDistributor._currentPersViewModel;
                    _globalSetsPage = new GlobalSetsViewModel();
                    PersonalityDistributor._currentPersViewModel = persViewModel;
                }
                return _globalSetsPage;
            }
        }
        /// <summary>The lists have no page of their own; "Global Options" opens the first, the P25 WAN lists.</summary>
        public void Option() { LoadOnce(); Show(WANGridViewModel, ViewModelEnum.GlobalOptionsUserPlan, Level1Changed); }

        /// <summary>
        /// Each grid entry shows its grid with Level2Changed and the same ViewModelEnum that Pages
        /// maps to it. HandleScreen with that value and a click therefore end alike. None of these
        /// calls LoadOnce.
        /// </summary>
        public void l1() { Show(cfsIndexGridView, ViewModelEnum.WideAreaScanGlobalTxSetsUserPlan, Level2Changed); }
        public void l2() { Show(idenSetsGridView, ViewModelEnum.AdvancedConvGlobalCCSetsUserPlan, Level2Changed); }
        public void l3() { Show(edacsGroupSetsGridView, ViewModelEnum.WideAreaTrunkingGroupListUserPlan, Level2Changed); }
        public void l4() { Show(edacsIpGroupSetsGridView, ViewModelEnum.WideAreaTrunkingGlobalIDENSetsUserPlan, Level2Changed); }
        public void l5() { Show(individualCallSetsGridView, ViewModelEnum.Level5WideareaTrunkingMotorolaGroupListUserPlan, Level2Changed); }
        public void l6() { Show(p25GroupSetGridViewModel, ViewModelEnum.IndivCallAliasesUserPlan, Level2Changed); }
        public void l7() { Show(p25CfsIndexGridView, ViewModelEnum.WideAreaVotingGlobalTxSetsUserPlan, Level2Changed); }
        public void l8() { Show(phoneCallSetsGridView, ViewModelEnum.P25PhoneCallPlanUserPlan, Level2Changed); }
        public void l9() { Show(tFSetsGridView, ViewModelEnum.WideAreaQuietGlobalTxSetsUserPlan, Level2Changed); }
        /// <summary>
        /// Reached from both GlobalP25WANOptionsUserPlan and P25WideAreaNetwork. It shows the same
        /// grid as Option but raises Level2Changed instead of Level1Changed.
        /// </summary>
        public void l10() { Show(WANGridViewModel, ViewModelEnum.GlobalP25WANOptionsUserPlan, Level2Changed); }
        public void SiteListOptions() { Show(SiteListGridViewModel, ViewModelEnum.SiteListOptionsUserPlan, Level2Changed); }
        public void UserAliasList() { Show(AliasListGridViewModel, ViewModelEnum.UserAliasListUserPlan, Level2Changed); }

        /// <summary>
        /// Each detail method passes its Pvm field by reference to Page with a factory. The factory
        /// builds the page with BaseSet set to GlobalSetsViewModelObj. The page is shown under its
        /// grid's rail entry, so ConvDetail reuses l1's WideAreaScanGlobalTxSetsUserPlan.
        /// </summary>
        private void ConvDetail() { ShowDetail(Page(ref Pvm.cfsDetailedPage, () => new ConvFrequencyDetailedPageViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj }), ViewModelEnum.WideAreaScanGlobalTxSetsUserPlan); }
        private void IdenDetail() { ShowDetail(Page(ref Pvm.DefaultChannelIDENSetDetailedPageViewModel, () => new DefaultChannelIDENSetDetailedViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj }), ViewModelEnum.AdvancedConvGlobalCCSetsUserPlan); }
        private void EdacsDetail() { ShowDetail(Page(ref Pvm.eDACSGroupSetDetailedPageViewModel, () => new EDACSGroupSetDetailedPageViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj }), ViewModelEnum.WideAreaTrunkingGroupListUserPlan); }
        private void EdacsIpDetail() { ShowDetail(Page(ref Pvm.edacsIpGroupSetDetailedPageViewModel, () => new EdacsIpGroupSetDetailedPageViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj }), ViewModelEnum.WideAreaTrunkingGlobalIDENSetsUserPlan); }
        private void ICallDetail() { ShowDetail(Page(ref Pvm.individualCallSetDetailedPageViewModel, () => new IndividualCallSetDetailedPageViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj }), ViewModelEnum.Level5WideareaTrunkingMotorolaGroupListUserPlan); }
        private void P25GroupDetail() { ShowDetail(Page(ref Pvm.p25GroupSetDetailedPageViewModel, () => new P25GroupSetDetailedPageViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj }), ViewModelEnum.IndivCallAliasesUserPlan); }
        private void P25ConvDetail() { ShowDetail(Page(ref Pvm.P25CfsDetailedPage, () => new P25ConvFrequencyDetailedPageViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj }), ViewModelEnum.WideAreaVotingGlobalTxSetsUserPlan); }
        private void PhoneDetail() { ShowDetail(Page(ref Pvm.pPCSDetailedPageViewModel, () => new PhoneCallSetDetailedPageViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj }), ViewModelEnum.P25PhoneCallPlanUserPlan); }
        private void TrunkDetail() { ShowDetail(Page(ref Pvm.tfsDetailedPage, () => new TrunkFrequencyDetailedPageViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj }), ViewModelEnum.WideAreaQuietGlobalTxSetsUserPlan); }
        /// <summary>
        /// The two list pages get Baselist instead of BaseSet. They are named after the selected
        /// site or alias list, falling back as ShowDetail does when none is selected.
        /// </summary>
        private void SiteDetail() { ShowDetail(Page(ref Pvm.sites, () => new SiteListOptionsDetailedPageViewModel(Model, _windowManager) { Baselist = GlobalListsViewModelObj }), ViewModelEnum.SiteListOptionsUserPlan, GlobalListsViewModelObj.SelectedSiteList?.Name); }
        private void AliasDetail() { ShowDetail(Page(ref Pvm.alias, () => new UserAliasListDetailedPageViewModel(Model, _windowManager) { Baselist = GlobalListsViewModelObj }), ViewModelEnum.UserAliasListUserPlan, GlobalListsViewModelObj.SelectedUserAliasList?.Name); }

        /// <summary>
        /// Built on first access. Several values share one action, such as
        /// Enum_ConvSetListViewModel and ConventionalFrequency both running ConvDetail. Index
        /// initializers assign, so a repeated key would replace the earlier action rather than
        /// throw.
        /// </summary>
        private Dictionary<ViewModelEnum, System.Action> Pages => _pages ?? (_pages = new Dictionary<ViewModelEnum, System.Action>
            {
                [ViewModelEnum.SetsByConvChannelUserPlans] = Set,
                [ViewModelEnum.GlobalOptionsUserPlan] = Option,
                [ViewModelEnum.WideAreaScanGlobalTxSetsUserPlan] = l1,
                [ViewModelEnum.AdvancedConvGlobalCCSetsUserPlan] = l2,
                [ViewModelEnum.WideAreaTrunkingGroupListUserPlan] = l3,
                [ViewModelEnum.WideAreaTrunkingGlobalIDENSetsUserPlan] = l4,
                [ViewModelEnum.Level5WideareaTrunkingMotorolaGroupListUserPlan] = l5,
                [ViewModelEnum.IndivCallAliasesUserPlan] = l6,
                [ViewModelEnum.WideAreaVotingGlobalTxSetsUserPlan] = l7,
                [ViewModelEnum.P25PhoneCallPlanUserPlan] = l8,
                [ViewModelEnum.WideAreaQuietGlobalTxSetsUserPlan] = l9,
                [ViewModelEnum.GlobalP25WANOptionsUserPlan] = l10,
                [ViewModelEnum.P25WideAreaNetwork] = l10,
                [ViewModelEnum.SiteListOptionsUserPlan] = SiteListOptions,
                [ViewModelEnum.UserAliasListUserPlan] = UserAliasList,
                [ViewModelEnum.SiteList] = SiteListOptions,
                [ViewModelEnum.UserAliasList] = UserAliasList,
                [ViewModelEnum.Enum_ConvSetListViewModel] = ConvDetail,
                [ViewModelEnum.ConventionalFrequency] = ConvDetail,
                [ViewModelEnum.Enum_IdenSetListViewModel] = IdenDetail,
                [ViewModelEnum.DefaultChannelIden] = IdenDetail,
                [ViewModelEnum.Enum_EDACSGroupSetListViewModel] = EdacsDetail,
                [ViewModelEnum.EdacsGroup] = EdacsDetail,
                [ViewModelEnum.Enum_EDACSIPGroupSetListViewModel] = EdacsIpDetail,
                [ViewModelEnum.EdacsIpGroup] = EdacsIpDetail,
                [ViewModelEnum.Enum_IndiviualCallSetListViewModel] = ICallDetail,
                [ViewModelEnum.IndividualCall] = ICallDetail,
                [ViewModelEnum.Enum_P25GroupSetListViewModel] = P25GroupDetail,
                [ViewModelEnum.P25Group] = P25GroupDetail,
                [ViewModelEnum.Enum_P25ConvSetListViewModel] = P25ConvDetail,
                [ViewModelEnum.P25ConventionalFrequency] = P25ConvDetail,
                [ViewModelEnum.Enum_PhoneCallSetListViewModel] = PhoneDetail,
                [ViewModelEnum.PhoneCall] = PhoneDetail,
                [ViewModelEnum.Enum_THoppingSetListViewModel] = TrunkDetail,
                [ViewModelEnum.TrunkedFrequency] = TrunkDetail,
                [ViewModelEnum.SiteListOptionsDetailedPageView] = SiteDetail,
                [ViewModelEnum.OperationHyperLinkHandling] = AliasDetail,
            });
    }
}
