using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.IO;
using System.Linq;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The "Global" document: the sets and lists kept as files in the shared folder the preferences name
    /// (CommonFunctionalities.DefaultGlobalSetDir). They are held in a personality of their own, whose sets
    /// view model (GlobalSetsViewModelObj) and list view model (GlobalListsViewModelObj) run in global-page
    /// mode, so that adding, copying, deleting or saving there works on the files. The shell opens the one
    /// instance at start; personalities read it when they make a set or list global or use a global one.
    /// </summary>
    public partial class GlobalViewModel : Conductor<object>, IHandle<FileWatcherEventAgg>, IHandle<ViewModelEnum>
    {
        private static GlobalViewModel _instance;

        private static readonly string[] SetExtensions = { ".cvx", ".trx", ".icx", ".pcx", ".dcx", ".pgx", ".phx", ".eigx", ".egx" };
        private static readonly string[] ListExtensions = { ".slx", ".wanx", ".ulx" };

        /// <summary>The global document's own aggregator; the file watcher publishes on it.</summary>
        public IRPMEventAggregator _eventAggregator;
        public RPM2FileWatcher _rPM2FileWatcher;
        public ErrorsPanelViewModel _errPanelVM1;
        public PersonalityModel _personalityModel;
        public PersonalityViewModel _personalityViewModel;
        /// <summary>Set once the folder has been read; the shell loads it on the first visit of the tab.</summary>
        public bool _isGlobalSetsLoaded;

        private readonly HandleErrorsPanelList _errorList;
        private readonly IDockAwareWindowManagers _windowManager;

        public static GlobalViewModel Instance
        {
            get { return _instance ?? (_instance = new GlobalViewModel()); }
        }

        private GlobalViewModel()
        {
            // The view models below make themselves the distributor's current ones; an open personality
            // stays current.
            PersonalityViewModel currentViewModel = PersonalityDistributor._currentPersViewModel;
            PersonalityModel currentModel = PersonalityDistributor._currentPersModel;
            DisplayName = "Global";
            _windowManager = IoC.Get<IDockAwareWindowManagers>();
            RPMEventAggregator eventAggregator = new RPMEventAggregator();
            _eventAggregator = eventAggregator;
            _errorList = new HandleErrorsPanelList();
            _errorList._eventAggregator = eventAggregator;
            _errorList.IsGlobalSets = true;
            _errPanelVM1 = new ErrorsPanelViewModel();
            _errPanelVM1.SetHandleErrorsPanelList(_errorList);

            _personalityModel = new PersonalityModel(eventAggregator);
            PersonalitySynopsisViewModel synopsis = new PersonalitySynopsisViewModel(_personalityModel, _windowManager, eventAggregator, _errorList, _errPanelVM1);
            _personalityModel.PersonalitySynopsisModel = synopsis;
            // The containers the global lists are read into.
            _personalityModel.CreateList<P25WanListGridModel>(ModelListType.P25WAN);
            _personalityModel.CreateList<SiteListGridModel>(ModelListType.SITEALIAS);
            _personalityModel.CreateList<UserAliasListGridModel>(ModelListType.USERALIAS);
            // "All" radios, so that the radio check of a new global set has a selection to work with.
            synopsis.SelectedRadios.Add("All");
            synopsis.IsGlobalSetPage = true;
            _personalityModel.IsGlobalPage = true;
            _personalityViewModel = new PersonalityViewModel(synopsis, _errPanelVM1, _errorList, eventAggregator);
            eventAggregator.CurrentPersonalityViewModel = _personalityViewModel;
            PersonalityDistributor._currentPersModel = _personalityModel;

            _personalityViewModel.baseSetViewModel = new BaseSetsViewModel(_personalityModel, _windowManager) { IsGlobalPage = true };
            _personalityViewModel.BaseListItems = new BaseList(_personalityModel, _windowManager) { IsGlobalPage = true };

            string dir = CommonFunctionalities.DefaultGlobalSetDir;
            if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
            {
                _rPM2FileWatcher = new RPM2FileWatcher(dir, "", _eventAggregator);
            }
            _eventAggregator.Subscribe(this);
            if (currentViewModel != null)
            {
                PersonalityDistributor._currentPersViewModel = currentViewModel;
                PersonalityDistributor._currentPersModel = currentModel;
            }
        }

        private PersonalityModel Model => _personalityModel;
        private PersonalityViewModel Pvm => _personalityViewModel;

        /// <summary>The global sets; the copy-from-global paths read the group and trunk sets from its model.</summary>
        public BaseSetsViewModel GlobalSetsViewModelObj => _personalityViewModel.baseSetViewModel;

        /// <summary>The global P25 WAN, site and user alias lists.</summary>
        public BaseList GlobalListsViewModelObj => _personalityViewModel.BaseListItems;

        public HandleErrorsPanelList ErrorList => _errorList;

        /// <summary>Set by the errors panel while it opens a page.</summary>
        public bool IsFromErrorPanelClick { get; set; }

        private static T Page<T>(ref T page, Func<T> make) where T : class
        {
            return page ?? (page = make());
        }

        // The grids of the global sets and lists; made on first use, since a personality's make-global
        // marks the global grid's sets or list view model before the global tab may have been opened.
        public TrunkSetsGridViewModel tFSetsGridView => Page(ref Pvm.tFSetsGridView, () => new TrunkSetsGridViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj });
        public ConventionalSetsGridViewModel cfsIndexGridView => Page(ref Pvm.cfsIndexGridView, () => new ConventionalSetsGridViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj });
        public P25ConvSetsGridViewModel p25CfsIndexGridView => Page(ref Pvm.p25CfsIndexGridView, () => new P25ConvSetsGridViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj });
        public P25GroupSetGridViewModel p25GroupSetGridViewModel => Page(ref Pvm.p25GroupSetGridViewModel, () => new P25GroupSetGridViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj });
        public DefaultChannelIDENSetGridViewModel idenSetsGridView => Page(ref Pvm.DefaultChannelIDENSetGridViewModel, () => new DefaultChannelIDENSetGridViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj });
        public EDACSGroupSetGridViewModel edacsGroupSetsGridView => Page(ref Pvm.eDACSGroupSetGridViewModel, () => new EDACSGroupSetGridViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj });
        public EdacsIpGroupSetGridViewModel edacsIpGroupSetsGridView => Page(ref Pvm.edacsIpGroupSetGridViewModel, () => new EdacsIpGroupSetGridViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj });
        public IndividualCallSetGridViewModel individualCallSetsGridView => Page(ref Pvm.individualCallSetGridViewModel, () => new IndividualCallSetGridViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj });
        public PhoneCallSetGridViewModel phoneCallSetsGridView => Page(ref Pvm.pPCSIndexGridView, () => new PhoneCallSetGridViewModel(Model, _windowManager) { BaseSet = GlobalSetsViewModelObj });
        public P25WanListGridViewModel WANGridViewModel => Page(ref Pvm.p25WanListGridViewModel, () => new P25WanListGridViewModel(Model, _windowManager) { BaselistItem = GlobalListsViewModelObj });
        public SiteListOptionsGridViewModel SiteListGridViewModel => Page(ref Pvm.siteList, () => new SiteListOptionsGridViewModel(Model, _windowManager) { Baselist = GlobalListsViewModelObj });
        public UserAliasListGridViewModel AliasListGridViewModel => Page(ref Pvm.userAliasList, () => new UserAliasListGridViewModel(Model, _windowManager) { Baselist = GlobalListsViewModelObj });

        /// <summary>Mirrors the view's ShowDeleteConfirmation setting for the delete prompts.</summary>
        public void SetShowDeleteConfirmtatus(bool show)
        {
            CommonFunctionalities.ShowDeleteConfirmation = show;
        }

        /// <summary>Opens the import wizard for the global screen shown.</summary>
        public void ImportClick() { ImportViewModel.ShowImport(ActiveItem, _windowManager, "ViewGlobalImportExport"); }

        /// <summary>The header's Make Global, Make Local, Use Global and Delete run the like-named action of the screen shown.</summary>
        public void MakeGlobalClick() { PersonalityPanelViewModel.RunScreenAction(ActiveItem, "MakeGlobal"); }
        public void MakeLocalClick() { PersonalityPanelViewModel.RunScreenAction(ActiveItem, "MakeLocal"); }
        public void UseGlobalClick() { PersonalityPanelViewModel.RunScreenAction(ActiveItem, "UseGlobal"); }
        public void DeleteClick() { PersonalityPanelViewModel.RunScreenAction(ActiveItem, "Delete"); }

        /// <summary>Exports the global screen shown to a CSV file, as the personality panel does.</summary>
        public void ExportClick()
        {
            ViewModelEnum screenType;
            if (ActiveItem == null || !Enum.TryParse(ActiveItem.GetType().Name, out screenType))
                screenType = ViewModelEnum.PersonalityPanelViewModel;
            var export = new ExportToCSVFile();
            export.GetActivePageEvent += (sender, e) => e.ActiveScreenViewModel = ActiveItem as IViewModelBase;
            export.HandleExportToCSVFile(screenType);
        }

        /// <summary>
        /// Reads every global set and list file of the shared folder into this document, and starts
        /// watching the folder if nothing watches it yet.
        /// </summary>
        public void LoadGlobalSets()
        {
            string dir = CommonFunctionalities.DefaultGlobalSetDir;
            if (string.IsNullOrEmpty(dir))
                return;
            InGlobalContext(() =>
            {
                GlobalSetsViewModelObj.LoadGlobalSetsFromPersonalityChange();
                GlobalListsViewModelObj.LoadGlobalListsFromDir();
            });
            if (_rPM2FileWatcher == null && Directory.Exists(dir))
                _rPM2FileWatcher = new RPM2FileWatcher(dir, "", _eventAggregator);
            _isGlobalSetsLoaded = true;
        }

        /// <summary>Refreshes the page shown, after another tab may have changed what it shows.</summary>
        public void RefreshGlobalDetailedPage()
        {
            (ActiveItem as PropertyChangedBase)?.Refresh();
        }

        /// <summary>
        /// A set or list file of the shared folder came, went or was renamed outside this document (a
        /// personality made it global, another program wrote it): a new file is read in, a gone one is
        /// taken out. A changed file is read only if its set or list is not here yet.
        /// </summary>
        public virtual void Handle(FileWatcherEventAgg message)
        {
            if (!_isGlobalSetsLoaded || message == null || message.WatcherChangeType == null)
                return;
            string change = message.WatcherChangeType.ToString();
            InGlobalContext(() =>
            {
                if (change == "Deleted" || change == "Renamed")
                    RemoveFromDocument(change == "Renamed" ? message.OldFullPath : message.FullPath);
                if (change != "Deleted")
                    ReadIntoDocument(message.FullPath);
            });
        }

        private void ReadIntoDocument(string path)
        {
            string ext = Path.GetExtension(path).ToLower();
            if (SetExtensions.Contains(ext))
                GlobalSetsViewModelObj.LoadNewGlobalSet(path);
            else if (ListExtensions.Contains(ext))
                GlobalListsViewModelObj.LoadNewGlobalList(path);
        }

        /// <summary>Takes the set or list of a file that is gone out of the document.</summary>
        private void RemoveFromDocument(string path)
        {
            string ext = Path.GetExtension(path).ToLower();
            string name = Path.GetFileNameWithoutExtension(path).ToUpper();
            if (SetExtensions.Contains(ext))
            {
                var set = SetsOfFile(ext).OfType<BaseSetViewModel>().FirstOrDefault(s => s.Name == name);
                if (set != null)
                    GlobalSetsViewModelObj.RemoveSet(set);
            }
            else if (ListExtensions.Contains(ext))
            {
                BaseList lists = GlobalListsViewModelObj;
                if (ext == ".wanx" && (lists.SelectedP25WANList = lists.P25WANLists.OfType<P25NetworksViewModel>().FirstOrDefault(l => l.Name == name)) != null)
                    lists.DeleteList(Model.GetList<P25WanListGridModel>(ModelListType.P25WAN), ListType.P25WAN);
                else if (ext == ".slx" && (lists.SelectedSiteList = lists.SiteLists.OfType<SiteList>().FirstOrDefault(l => l.Name == name)) != null)
                    lists.DeleteList(Model.GetList<SiteListGridModel>(ModelListType.SITEALIAS), ListType.SITEALIAS);
                else if (ext == ".ulx" && (lists.SelectedUserAliasList = lists.UserAliasLists.OfType<AliasList>().FirstOrDefault(l => l.Name == name)) != null)
                    lists.DeleteList(Model.GetList<UserAliasListGridModel>(ModelListType.USERALIAS), ListType.USERALIAS);
            }
        }

        private System.Collections.IEnumerable SetsOfFile(string ext)
        {
            BaseSetsViewModel sets = GlobalSetsViewModelObj;
            switch (ext)
            {
                case ".cvx": return sets.ConvFreqSetsList;
                case ".trx": return sets.TrunkSets;
                case ".icx": return sets.IndividualCallSets;
                case ".pcx": return sets.P25ConvSets;
                case ".dcx": return sets.IdenSets;
                case ".pgx": return sets.P25GroupSets;
                case ".phx": return sets.PhoneCallSets;
                case ".eigx": return sets.EdacsIpGroupSets;
                default: return sets.EDACSGroupSets;
            }
        }

        /// <summary>
        /// Runs the action with the distributor pointed at the global personality, as the set and list
        /// view models made there read it, and points it back afterwards.
        /// </summary>
        private void InGlobalContext(System.Action action)
        {
            PersonalityViewModel persViewModel = PersonalityDistributor._currentPersViewModel;
            PersonalityModel persModel = PersonalityDistributor._currentPersModel;
            PersonalitySynopsisViewModel synopsis = PersonalityDistributor.CurrentPersonalitySynopsisVM;
            PersonalityDistributor._currentPersViewModel = _personalityViewModel;
            PersonalityDistributor._currentPersModel = _personalityModel;
            PersonalityDistributor.CurrentPersonalitySynopsisVM = _personalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;
            try
            {
                action();
            }
            finally
            {
                PersonalityDistributor._currentPersViewModel = persViewModel;
                PersonalityDistributor._currentPersModel = persModel;
                PersonalityDistributor.CurrentPersonalitySynopsisVM = synopsis;
            }
        }
    }
}
