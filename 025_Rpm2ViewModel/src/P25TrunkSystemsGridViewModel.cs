/*
 * View model behind a grid of P25 trunked systems in the current personality. It owns no system
 * list of its own: rows come from the shared SystemsViewModel, and the selection lives in the
 * PersonalityModel whenever one is current. Adding, deleting, duplicating and importing systems
 * all go through SystemsViewModel and PersonalityModel, and each is checked against
 * CommonFunctionalities.MaxSystemCount. Duplication and import copy the selection on a worker
 * thread, marshal each new row onto the UI dispatcher, and then finish in a continuation on the UI
 * synchronization context. The class also supplies the column headers for the detailed grid, and
 * when it is deactivated it deactivates every system row in the background.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Globalization;
using System.Text;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Threading.Tasks;
using System.Threading;

namespace RPM2_ViewModel
{
    /// <summary>
    /// MEF exports this type under its own class type. It receives ViewScreenType messages through
    /// IHandle to switch between the simple and limited grid, and it implements ImportExport
    /// through AddData and CompleteImport.
    /// </summary>
    [Export(typeof(P25TrunkSystemsGridViewModel))]
    [DefaultMember("Item")]
    public class P25TrunkSystemsGridViewModel : ErrorModelBase, IHandle<ViewScreenType>, ImportExport
    {

        #region Variables
        /// <summary>
        /// Excluded from YAML serialization. Only the parameterless constructor creates this list,
        /// so it stays null when the three-argument constructor is used.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> UneditableP25Trunkystems;

        /// <summary>
        /// Set once in either constructor. Morecomboclick uses it to open the scan dialog modally.
        /// </summary>
        readonly IDockAwareWindowManagers _windowManager;

        private ObservableCollection<object> _p25TrunkSystemsList;     
        private ObservableCollection<object> _selectedSystems;
        private SystemsViewModel _systemsViewModel;
        private P25TrunkSystem _selectedSytem;
        /// <summary>
        /// False means the full grid. Handle switches it when the view mode changes.
        /// </summary>
        private bool _showLimittedGridView = false;
       
        #endregion Variables


        #region Constructor

        /// <summary>
        /// Takes its collaborators directly rather than from PersonalityDistributor. Unlike the
        /// parameterless constructor, it does not subscribe to the event aggregator.
        /// </summary>
        public P25TrunkSystemsGridViewModel(PersonalityModel personality, SystemsViewModel systemsViewModel, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            
                    // The flag turns false only after the last step succeeds. If any earlier step
                    // throws, the finally block calls Dispose(true) and the exception still
                    // propagates to the caller.
                    bool IsExceptionOccured = true;
                    try
                    {
                        _p25TrunkSystemsList = new ObservableCollection<object>();
                        _windowManager = windowManager;

                        // Goes through the SelectedSystems setter. If a CurrentPersonalityModel
                        // already exists, this replaces that model's selection with an empty
                        // collection.
                        SelectedSystems = new ObservableCollection<object>();
            
                        _systemsViewModel = systemsViewModel;
                        NotifyOfPropertyChange("HasSystems");
                        IsExceptionOccured = false;
                    }
                    finally
                    {
                        if (IsExceptionOccured)
                            Dispose(true);
                    }

        }

        /// <summary>
        /// Pulls the event aggregator, window manager and SystemsViewModel from
        /// PersonalityDistributor._currentPersViewModel when that is set. Otherwise they stay
        /// unset, and members that dereference _systemsViewModel, such as P25TrunkSystemsList and
        /// HasSystems, cannot be used.
        /// </summary>
        public P25TrunkSystemsGridViewModel()
        {
                    bool IsExceptionOccured = true;
                    try
                    {
                        if (PersonalityDistributor._currentPersViewModel != null)
                        {
                            _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                            // Subscribing is what routes ViewScreenType messages to Handle on this
                            // instance.
                            _eventAggregator.Subscribe(this);
                            _windowManager = PersonalityDistributor._currentPersViewModel.perSynop.WindowManager;
                            _systemsViewModel = PersonalityDistributor._currentPersViewModel.sytemsMainView;
                        }

                        SelectedSystems = new ObservableCollection<object>();
            
                        NotifyOfPropertyChange("HasSystems");

                        UneditableP25Trunkystems = new List<string>();
                        IsExceptionOccured = false;
                    }
                    finally
                    {
                        if (IsExceptionOccured)
                            Dispose(true);
                    }
      
        }

        #endregion Constructor


        #region Properties

        /// <summary>
        /// Returns SystemsViewModel's collection itself, so rows added or removed there show up in
        /// this grid without copying.
        /// </summary>
        public ObservableCollection<object> P25TrunkSystemsList
        {
            get
            {
                return _systemsViewModel.P25TrunkSystemsList;
            }
        }

        public SystemsViewModel SystemsViewModelObject
        {
            get { return _systemsViewModel; }
        }

        /// <summary>
        /// Reading this also raises change notices for P25TrunkSystemsMaxCount and
        /// IsSystemsCountReached. Whenever a binding re-reads HasSystems after a system is added,
        /// deleted or duplicated, those two values refresh as well.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSystems
        {
            get
            {
                if (_systemsViewModel.P25TrunkSystemsList.Count > 0)
                {
                    NotifyOfPropertyChange("P25TrunkSystemsMaxCount");
                    NotifyOfPropertyChange("IsSystemsCountReached");
                    return true;
                }
                else
                {
                    NotifyOfPropertyChange("P25TrunkSystemsMaxCount");
                    NotifyOfPropertyChange("IsSystemsCountReached");
                    return false;
                }
            }

        }
        /// <summary>
        /// The P25 systems already present plus the slots still free for any type. For example,
        /// with a limit of 10 and 7 systems of which 3 are P25, the result is 3 + (10 - 7) = 6. If
        /// either list is null, the result is 0.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int P25TrunkSystemsMaxCount
        {
            get
            {
                if (CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>() != null && CurrentPersonalityModel.SystemsList != null)
                {
                    // This is negative if the personality already holds more systems than the
                    // limit, and then the result falls below the current P25 count.
                    int iOtherType = CommonFunctionalities.MaxSystemCount - CurrentPersonalityModel.SystemsList.Count;
                    return CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>().Count + iOtherType;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns false once the personality holds MaxSystemCount systems or more. It returns true
        /// otherwise, including when SystemsList is null.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSystemsCountReached
        {
            get
            {
                if (CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count >= CommonFunctionalities.MaxSystemCount)
                    return false;
                else
                    return true;
            }
        }
       
        /// <summary>
        /// When a CurrentPersonalityModel exists, the selection is stored on it and shared with
        /// other views. The setter then writes both places so the local copy matches. Without a
        /// model, only the local field is used.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSystems
        {
            get
            {
                if (CurrentPersonalityModel != null)
                    return CurrentPersonalityModel.SelectedSystems;
                else
                    return _selectedSystems;
            }
            set
            {
                if (CurrentPersonalityModel != null)
                {
                    CurrentPersonalityModel.SelectedSystems = value;
                    _selectedSystems = value;
                }
                else
                    _selectedSystems = value;
               
            }
        }
        /// <summary>
        /// The row last clicked as a hyperlink. HyperLinkClick sets it and clears it again within
        /// the same call.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25TrunkSystem SelectedSystem
        {
            get
            {
                return _selectedSytem;
            }
            set
            {
                _selectedSytem = value;
            }
        }        
      

        /// <summary>
        /// Notifies on every assignment, even when the value is unchanged.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowLimittedGridView
        {
            get
            {
                return _showLimittedGridView;
            }
            set
            {
                _showLimittedGridView = value;
                NotifyOfPropertyChange("ShowLimittedGridView");
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// SIMPLE_VIEW selects the full grid and LIMITTED_VIEW the limited one. Any other
        /// ViewScreenType leaves the current mode as it is.
        /// </summary>
        public virtual void Handle(ViewScreenType message)
        {
            if(message == ViewScreenType.SIMPLE_VIEW)
            {
                ShowLimittedGridView = false;
            }
            else if(message == ViewScreenType.LIMITTED_VIEW)
            {
                ShowLimittedGridView = true;
            }
        }
        protected override void OnActivate()
        {
            base.OnActivate();
        }

        /// <summary>
        /// Creates one new P25 trunk system through SystemsViewModel. While it is created, events
        /// from the personality's systems model are unsubscribed, then they are subscribed again.
        /// </summary>
        public void AddP25TrunkSystem()
        {
            try
            {

                CurrentPersonalityModel.SystemsModel.UnSubscribeEvents();
                _systemsViewModel.CreateSystem("P25TRUNK");
                CurrentPersonalityModel.SystemsModel.SubscribeEvents();

                RaisePropertyChanged("HasSystems");

                // A count of exactly 1 means this call created the first P25 system. Only then is
                // the toolbar for this grid view asked to initialize.
                if(this._systemsViewModel.P25TrunkSystemsList.Count == 1)
                {
                    this._eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.P25TrunkSystemsGridView));  
                }
                NotifyOfPropertyChange("HasSystems");
            }
            catch (Exception ex)
            {
                // The log entry carries the method name, message and stack trace. A bare throw
                // keeps the original stack trace for the caller.
                object[] param = new object[3];
                param[0] = "AddP25TrunkSystem()";
                param[1] = ex.Message;
                param[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.Scr02, "P25TrunkSystemsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Deletes every selected system after a license check, an OpenSky check and a user
        /// confirmation. Each system's preferred-system-table entries are removed from its model
        /// before the system itself is deleted.
        /// </summary>
        public void DeleteSystems()
        {

            StringBuilder DelSysInfo = null;
            object system = null;
            Exception exc = null;
            try
            {
                PreferredSysTable PreferredSysTbl = null;
                // The start and end timestamps are logged only when performance logging is on.
                // They use invariant culture and millisecond precision.
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime iDelEndTime = DateTime.Now;
                    Logger.Log(RPMLogType.Performance, "P25Trunk system delete start time : ", iDelEndTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                 #region AAC Connect
                // Without a license, only a message is shown and nothing is deleted.
                if (AACUtility.Instance.CheckForLicense() == false)
                {
                    RPMMessageBox.Show(Translate.Translate("AACSysDel").ToString(), "AAC Delete", MessageBoxButton.OK);

                }
                else
                {
                // If IsOpenSkySysDelete reports the selection, the method returns before the
                // confirmation dialog, so nothing is deleted and no end time is logged.
                if (IsOpenSkySysDelete(SelectedSystems))
                {
                    RPMMessageBox.Show(Translate.Translate("OpenSkyDelErrMsg").ToString(),
                                      "", MessageBoxButton.OK);
                    return;
                }
                #endregion

                //Prepared AAC message
                DelSysInfo = null;
                // Only the deletion loop depends on the user confirming. The HasSystems refresh,
                // the empty-grid notice and the end-time log below run either way once the license
                // check passes.
                if (_systemsViewModel.DeleteConfirmationDialogHandle())
                   {
                    ProgressBar.ShowProgressBar("Deleting Selected System(s)");
                    foreach (object obj in SelectedSystems)
                    {
                        system = obj;
                        // Each selected item must be a P25TrunkSystem. Any other type gives null
                        // here, and the next line throws, which is logged and rethrown.
                        P25TrunkSystem P25system = system as P25TrunkSystem;

                        if (P25system.PTable != null && P25system.PTable.Count > 0)
                        {
                            foreach (PreferredSysTable machmod in P25system.PTable)
                            {

                                PreferredSysTbl = machmod;
                                // Removes the child PreferredSysTableModel from the owning system
                                // model's PreferredSysTableList.
                                CurrentPersonalityModel.RemoveChildElement<PreferredSysTableModel>(PreferredSysTbl.CurrentPreferredSysTableModel, P25system.CurrentP25TrunkSystemModel.PreferredSysTableList);
                            }
                        }
                        if (P25system.IsDeleteDuplicateAllowed)
                        {
                        _systemsViewModel.DeleteSystem(system);
                        }
                    else
                    {
                            _systemsViewModel.DeleteSystem(system);

                    }
                }
                    ProgressBar.StopProgressbar();
                }
                if (DelSysInfo != null)
                {
                    DelSysInfo.Insert(0, Translate.Translate("AACSysDelete").ToString() + "\n");
                    RPMMessageBox.Show(DelSysInfo.ToString(), "AAC Delete", MessageBoxButton.OK);
                }
                RaisePropertyChanged("HasSystems");
                // Once the last P25 system is gone, this grid's ViewModelEnum is published so
                // listeners can update for an empty grid.
                if (_systemsViewModel.P25TrunkSystemsList.Count == 0)
                {
                    _eventAggregator.Publish(ViewModelEnum.P25TrunkSystemsGridView);
                }
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime iDelEndTime = DateTime.Now;
                    Logger.Log(RPMLogType.Performance, "P25Trunk system delete end time : ", iDelEndTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                #region AAC Disconnect
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logged and rethrown. If the failure happens inside the loop, the StopProgressbar
                // call after it is not reached.
                exc = ex;
                object[] param = new object[3];
                param[0] = "DeleteSystems()";
                param[1] = ex.Message;
                param[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.Scr02, "P25TrunkSystemsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// Checks the system-count limit, then copies the selection on a worker thread. The false
        /// path duplicates systems inside the personality; the true path is called by
        /// CompleteImport with the imported systems. An empty or null selection does nothing beyond
        /// the optional start-time log.
        /// </summary>
        public void DuplicateSystems(bool bImportOperation)
        {            
            int iMaxSysLmt = 0;
            int iReqCountLmt = 0;
           
            try
            {
                // During an import, the start and end times are not logged.
                if(CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
                {
                    DateTime iDuplicateStartTime = DateTime.Now;
                    Logger.Log(RPMLogType.Performance, "P25Trunk system duplicate start time : ", iDuplicateStartTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
                
                if(SelectedSystems != null && SelectedSystems.Count > 0)
                {                    
                    iMaxSysLmt = CommonFunctionalities.MaxSystemCount;

                    if(bImportOperation)
                    {                      
                        
                        // Counts the personality's systems that are not P25 trunk systems, for the
                        // overwrite branch of the limit check.
                        var iOtherSysCount = CurrentPersonalityModel.GetOtherSystemCount(ModelSystemType.P25TRKSYS);
                        // With overwrite, the import needs selected ≤ limit and selected +
                        // other-type count ≤ limit. Without overwrite, it needs existing < limit
                        // and existing + selected ≤ limit. For example, with a limit of 10, 8
                        // existing systems and 3 imports without overwrite, 8 + 3 = 11 fails and
                        // the limit message is shown.
                        if((!ImportViewModel._overwrite || SelectedSystems.Count <= iMaxSysLmt) && (!ImportViewModel._overwrite || (SelectedSystems.Count + iOtherSysCount) <= iMaxSysLmt)
                        && (ImportViewModel._overwrite || CurrentPersonalityModel.SystemsList.Count < iMaxSysLmt) && (ImportViewModel._overwrite || (CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count) <= iMaxSysLmt))
                        {                            
                            // The selection is copied on the calling thread. CompleteImport clears
                            // SelectedSystems right after this method returns, while the worker
                            // may still be running.
                            List<object> items = SelectedSystems.ToList();
                            // The continuation runs AsyncDuplicateEnd on the synchronization
                            // context captured here, so this method has to be called from the UI
                            // thread. OnlyOnRanToCompletion skips it if the task faults or is
                            // cancelled. AsyncDuplicateSets catches its own exceptions, so the
                            // task normally completes.
                            var tsk = Task.Factory.StartNew(() =>
                            {
                                return(AsyncDuplicateSets(items));
                            }).ContinueWith(antecedent => 
                            {                                
                                AsyncDuplicateEnd(antecedent);
                            }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
                             
                            // The progress bar is started after the task is queued and stopped by
                            // AsyncDuplicateEnd.
                            ProgressBar.ShowProgressBarInUIThread("Importing P25 Trunked System(s)");                            
                        }
                        else
                         {
                             RPMMessageBox.Show(Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                         }
                    }
                    else
                    {
                                              
                        // Rejects the request if the personality is already at the limit, the
                        // selection alone exceeds it, or the sum exceeds it. For example, with a
                        // limit of 10, 9 existing plus 1 selected gives 10, which is allowed,
                        // while 9 plus 2 is refused.
                        if(CurrentPersonalityModel.SystemsList.Count >= iMaxSysLmt || SelectedSystems.Count > iMaxSysLmt
                                 || CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count > iMaxSysLmt )
                        {
                            RPMMessageBox.Show(Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        }
                        else
                        {
                            // This overload reads SelectedSystems on the worker thread when the
                            // task starts, not at the time of this call.
                            var tsk = Task.Factory.StartNew(() =>
                            {
                                return(AsyncDuplicateSets());
                            }).ContinueWith(antecedent => 
                            {                                
                                AsyncDuplicateEnd(antecedent);
                            }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
                            
                            ProgressBar.ShowProgressBarInUIThread("Duplicating Selected P25 Trunked System(s)");
                        }
                    }
                }
            }
            catch(Exception exc)
            {
                 object[] param = new object[3];
                 param[0] = "DuplicateSystems()";
                 param[1] = exc.Message;
                 param[2] = exc.StackTrace;
                 Logger.Error(Logger.ScreenType.Scr02, "P25TrunkSystemsGridViewModel", param);                
                throw;
            }
        }
     
        /// <summary>
        /// Duplicates without import handling. It is equivalent to DuplicateSystems(false).
        /// </summary>
        public void DuplicateSystems()
        {
            DuplicateSystems(false);
        }

        /// <summary>
        /// Relies on AddP25TrunkSystem putting the new system at the end of P25TrunkSystemsList.
        /// The last entry is returned as the added item.
        /// </summary>
        public virtual object AddData()
        {
            this.AddP25TrunkSystem();
            return this.P25TrunkSystemsList[this.P25TrunkSystemsList.Count - 1];
        }
        
        /// <summary>
        /// The imported systems are staged in SelectedSystems, duplicated into the current
        /// personality, removed from the source personality, and then the selection is cleared.
        /// DuplicateSystems finishes its work asynchronously while the clearing happens right away,
        /// so DuplicateSystems snapshots the selection with ToList before the worker starts.
        /// </summary>
        public virtual void CompleteImport(object data)
        {
            try
            {
                // data must be a PersonalityModel. Any other type yields null here, and the call
                // throws, which is logged and rethrown.
                List<P25TrunkSystemModel> list = (data as PersonalityModel).GetSystems<P25TrunkSystemModel>();

                foreach(P25TrunkSystemModel systemRef in list)
                {
                    // Each imported model is wrapped in a new P25TrunkSystem so DuplicateSystems
                    // can treat it like a grid selection.
                    SelectedSystems.Add(new P25TrunkSystem(systemRef));
                }

                DuplicateSystems(true);

                // Runs right after DuplicateSystems returns, which may be before the worker has
                // finished copying these systems.
                foreach(P25TrunkSystemModel ret in list)
                {
                    (data as PersonalityModel).RemoveSystem<P25TrunkSystemModel>(ret, true);
                }
                SelectedSystems.Clear();
            }
            catch(Exception exc)
            {
                object[] param = new object[3];
                param[0] = "CompleteImport()";
                param[1] = exc.Message;
                param[2] = exc.StackTrace;
                Logger.Error(Logger.ScreenType.Scr02, "P25TrunkSystemsGridViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// When started by DuplicateSystems(false), this runs on the worker thread.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            // The selection is snapshotted so later changes to SelectedSystems do not affect the
            // loop.
            return AsyncDuplicateSets(SelectedSystems.ToList());
        }

        /// <summary>
        /// Copies each item into the current personality, or overwrites a same-named system during
        /// an import with overwrite. It returns null when nothing was skipped, or else one text
        /// line per locked system that was not duplicated. Every item must be a P25TrunkSystem;
        /// otherwise the cast throws, and the exception is logged and null is returned.
        /// </summary>
        private string AsyncDuplicateSets(List<object> items)
        {
            try
            {
            // copiedSystem survives between iterations. It is only read when duplicateSystem is
            // non-null, and in that case it was set in the same iteration.
            P25TrunkSystem  copiedSystem = null, newSystem = null;

            StringBuilder dupSysInfo = null;
            List<P25TrunkSystem> itemList = new List<P25TrunkSystem>();

            List<P25TrunkSystemModel> systemList;

            foreach (P25TrunkSystem system in items)
            {
                #region Pre-Operations
             
                    // Re-read on every iteration, because systems added by earlier iterations are
                    // already in the personality and count when names are compared.
                    systemList = CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>();
                    string strName = _systemsViewModel.GenerateUniqueSystemName("P25T");
                    P25TrunkSystemModel systemRef = null;
                    P25TrunkSystemModel duplicateSystem = null;

                    // Outside an import, or for an item that is not editable, the system always
                    // gets a freshly generated unique P25T name and is duplicated.
                    if (system.IsEditable && ImportViewModel.ImportInitiated)
                    {
                        strName = system.Name;
                        // The first existing P25 system whose name equals the imported one counts
                        // as the match.
                        foreach (P25TrunkSystemModel ret in systemList)
                        {
                            if (ret.Name == system.Name)
                            {
                                duplicateSystem = ret;
                                break;
                            }
                        }
                        if (duplicateSystem != null)
                        {
                            systemRef = duplicateSystem;
                            copiedSystem = new P25TrunkSystem(systemRef);
                            // Without overwrite, a name clash gets a generated unique name, and
                            // the import is added as a new system.
                            if (!ImportViewModel._overwrite)
                            {
                                strName = _systemsViewModel.GenerateUniqueSystemName("P25T");
                            }
                        }
                    }
                #endregion Pre-Operations

                #region DuplicateOperation 
                // A new system is created unless this is an import with overwrite and a same-named
                // system was found. In that case the existing system is updated instead.
                if (!ImportViewModel.ImportInitiated || (ImportViewModel.ImportInitiated && !ImportViewModel._overwrite) || duplicateSystem == null)
                {

                        // The model copy gets the personality's event aggregator and the voice
                        // annunciation singleton before it is wrapped for the grid. Outside an
                        // import, it keeps the name DuplicateSystem gave it.
                        P25TrunkSystemModel newRef = CurrentPersonalityModel.DuplicateSystem<P25TrunkSystemModel>(system.CurrentP25TrunkSystemModel, "P25T", ImportViewModel.ImportInitiated);
                        newRef.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                        newRef.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                        if (ImportViewModel.ImportInitiated)
                        {
                            newRef.Name = strName;
                        }
                        newSystem = new P25TrunkSystem(newRef);

                        newSystem.Type = SystemType.P25TRKSYS;

                        // Only systems that allow delete and duplicate are added to the grid.
                        // Locked ones are reported in the returned text instead.
                        if (newSystem.IsDeleteDuplicateAllowed)
                        {
                            // Dispatcher.Invoke runs AddSystem on the UI thread and blocks this
                            // worker until the row is added, so rows appear in selection order.
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(_systemsViewModel.AddSystem), newSystem);

                            itemList.Add(newSystem);
                        }
                        else
                        {
                            //System is locked .Hence not duplicated
                            if (dupSysInfo == null)
                                dupSysInfo = new StringBuilder();

                            // The report line includes the WAN's WACN and system ID when
                            // SelectedWAN is set, plus the home WAN's when that is also set. If
                            // only the home WAN exists, only that is listed; otherwise only the
                            // name appears.
                            if (system.SelectedWAN != null)
                            {
                                dupSysInfo.AppendLine("\nSystem Name - " + system.Name + ", Wide Area Network ( WACN - " + system.SelectedWAN.WacnHexBase + " , SystemID - " + system.SelectedWAN.SystemIDHexBase + " )" + (system.SelectedHomeWAN != null ? ", Home Wide Area Network ( WACN - " + system.SelectedHomeWAN.WacnHexBase + " , SystemID - " + system.SelectedHomeWAN.SystemIDHexBase + ")" : ""));
                            }
                            else if (system.SelectedHomeWAN != null)
                            {
                                dupSysInfo.AppendLine("\nSystem Name - " + system.Name + ", Home Wide Area Network ( WACN - " + system.SelectedHomeWAN.WacnHexBase + " , SystemID - " + system.SelectedHomeWAN.SystemIDHexBase + ")");
                            }
                            else
                            {
                                dupSysInfo.AppendLine("\nSystem Name - " + system.Name);
                            }
                        }

                }
                else
                {
                    // ImportBase.SetOverrideProperty receives the wrapper of the existing system,
                    // the imported system and this view model's type, and no new system is
                    // created.
                    ImportBase.SetOverrideProperty(copiedSystem, system, GetType());
                }
                #endregion DuplicateOperation
            }

            // The setters run again only after the whole batch has been added, and only for newly
            // added systems, not for overwritten ones.
            if (ImportViewModel.ImportInitiated)
            {
                //Importing of TRK system mismatches Field names if the system has Priority System assigned
                foreach (P25TrunkSystem system in itemList)
                {
                    // Any value other than the empty string, null included, is assigned back to
                    // itself.
                    if (system.SelectedCustomScanName != "")
                        system.SelectedCustomScanName = system.SelectedCustomScanName;
                    var p25system = system;
                    if ((p25system != null) && (!string.IsNullOrEmpty(p25system.SelectedScanPrioritySystemName)))
                        p25system.SelectedScanPrioritySystemName = p25system.SelectedScanPrioritySystemName;
                }
            }

            if (dupSysInfo != null)
                return dupSysInfo.ToString();
            else
                return null;
            }
            catch (Exception exc)
            {
                object[] param = new object[3];
                param[0] = "AsyncDuplicateSets()";
                param[1] = exc.Message;
                param[2] = exc.StackTrace;
                Logger.Error(Logger.ScreenType.Scr02, "P25TrunkSystemsGridViewModel", param);
                // Returns null instead of rethrowing, so the task still completes and
                // AsyncDuplicateEnd still runs, showing no message.
                return null;
            }

        }

        /// <summary>
        /// Runs on the UI thread as the continuation of the duplication task. It re-subscribes
        /// systems-model events and stops the progress bar first, so both happen even when a
        /// locked-system report is shown.
        /// </summary>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            CurrentPersonalityModel.SystemsModel.SubscribeEvents();
            
            ProgressBar.StopProgressBarInUIThread();
            
            // Result does not block here, because this continuation only runs after the task
            // completed.
            if (value.Result != null)
            {
                string sampleStr = value.Result.ToString();
                // A translated heading is placed before the lines about systems that could not be
                // duplicated.
                sampleStr = sampleStr.Insert(0, Translate.Translate("AACSysDuplicate").ToString() + "\n");
                RPMMessageBox.Show(sampleStr.ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }
            
            RaisePropertyChanged("HasSystems");

            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime iDuplicateEndTime = DateTime.Now;
                Logger.Log(RPMLogType.Performance, "P25Trunk system duplicate end time : ", iDuplicateEndTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }
        }        


        /// <summary>
        /// Opens the detail view for the clicked row. It sets the synopsis Level4Name and publishes
        /// the navigation message with IsEventAttached true, then publishes the hyperlink event for
        /// that system's model. Failures, including a click on anything that is not a
        /// P25TrunkSystem, are logged with only the exception source and are not rethrown.
        /// </summary>
        public void HyperLinkClick(Object clicked )
        {
            try
            {
                SelectedSystem = clicked as P25TrunkSystem;
                (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).Level4Name = SelectedSystem.CurrentSystemModel.Name;
                // IsEventAttached is true only while the P25TrunkSystemSVS navigation message is
                // published, and it is reset before the hyperlink event.
                CurrentPersonalityModel.IsEventAttached = true;
                _eventAggregator.Publish(ViewModelEnum.P25TrunkSystemSVS);
                CurrentPersonalityModel.IsEventAttached = false;
                _eventAggregator.Publish(new P25TrunkSysHyperlinkEA(SelectedSystem.CurrentP25TrunkSystemModel));
                // Clears the selection again, so SelectedSystem is null outside this call.
                SelectedSystem = null;
            }
            catch (Exception ex)
            {
                object[] param = new object[2];
                param[0] = "HyperLinkClick()";
                param[1] = ex.Source;
                Logger.Error(Logger.ScreenType.Scr01, "P25TrunkSystemsGridViewModel", param);
            }
        }

        /// <summary>
        /// Opens the system scan dialog, kept out of the taskbar, for all systems and the current
        /// selection. The dialog is shown only if LoadSystemList returns true. The message argument
        /// is not used.
        /// </summary>
        public void Morecomboclick(Object message)
        {            
            Dictionary<string, object> settings = new Dictionary<string, object>();
            SystemScanViewModel win = new SystemScanViewModel(_systemsViewModel.SystemsList, SelectedSystems);
            settings.Add("ShowInTaskbar", false);

            if (win.LoadSystemList())
            {
                _windowManager.ShowDialog(win, null, settings);
            }
        }

        //grid supported for deatil view 
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            // A null list adds nothing and returns false. Otherwise every header is appended in
            // order and true is returned.
            bool isAdded = false;
            if (pHeader != null)
            {
                pHeader.Add(Translate.Translate("Name").ToString());
                pHeader.Add(Translate.Translate("Type").ToString());
                pHeader.Add(Translate.Translate("WANW").ToString());
                pHeader.Add(Translate.Translate("Unitid").ToString());
                pHeader.Add(Translate.Translate("BackLED").ToString());
                pHeader.Add(Translate.Translate("AlrtTones").ToString());
                pHeader.Add(Translate.Translate("MobRadioOptOne").ToString());
                // For XL radio types, a delay column follows each of the four mobile and portable
                // option columns, giving four extra columns.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    pHeader.Add(Translate.Translate("MobOptOneDelay").ToString());
                pHeader.Add(Translate.Translate("MobRadioOptTwo").ToString());
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    pHeader.Add(Translate.Translate("MobOptTwoDelay").ToString());
                pHeader.Add(Translate.Translate("PortRadioOptOne").ToString());
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    pHeader.Add(Translate.Translate("PortOptOneDelay").ToString());
                pHeader.Add(Translate.Translate("PortRadioOptTwo").ToString());
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    pHeader.Add(Translate.Translate("PortOptTwoDelay").ToString());
                pHeader.Add(Translate.Translate("PwrLvl").ToString());
                pHeader.Add(Translate.Translate("TrnkFreqSet").ToString());
                pHeader.Add(Translate.Translate("P25GrpSet").ToString());
                pHeader.Add(Translate.Translate("DefIDENSet").ToString());
                pHeader.Add(Translate.Translate("CustomScanList").ToString());
                pHeader.Add(Translate.Translate("lblHWANwtwork").ToString());
                pHeader.Add(Translate.Translate("VoiceAnnunciation").ToString());
                pHeader.Add(Translate.Translate("PhoneCallSet").ToString());
                pHeader.Add(Translate.Translate("ICallSet").ToString());
                pHeader.Add(Translate.Translate("LngName").ToString());
                pHeader.Add(Translate.Translate("ConvPriority").ToString());
                pHeader.Add(Translate.Translate("SecKey").ToString());
                pHeader.Add(Translate.Translate("Pow").ToString());
                pHeader.Add(Translate.Translate("LCDDisplay").ToString());              
                
                //Trunk attribute popup
                pHeader.Add(Translate.Translate("SysNAC").ToString());
                pHeader.Add(Translate.Translate("RFSSID").ToString());
                pHeader.Add(Translate.Translate("SiteID").ToString());
                pHeader.Add(Translate.Translate("FNELID").ToString());
                pHeader.Add(Translate.Translate("EncyType").ToString());
                pHeader.Add(Translate.Translate("txtSysDfltKey").ToString());
                pHeader.Add(Translate.Translate("txtICallKeyNum").ToString());
                pHeader.Add(Translate.Translate("txtPCallKeyNum").ToString()); 
                pHeader.Add(Translate.Translate("txtAllCallKeyNum").ToString());
                //p25con popup
                pHeader.Add(Translate.Translate("chkEnable").ToString());
                pHeader.Add(Translate.Translate("chkAuthnFne").ToString());
                pHeader.Add(Translate.Translate("UnitRegis").ToString());
                pHeader.Add(Translate.Translate("chkSysDetermined").ToString());
                pHeader.Add(Translate.Translate("TimerOptions").ToString());               
                //carphone popup
                pHeader.Add(Translate.Translate("VidaProvisioningCapable").ToString());
                pHeader.Add(Translate.Translate("RadioLogin").ToString());
                pHeader.Add(Translate.Translate("Pass").ToString());
                pHeader.Add(Translate.Translate("ChkEnableP25ConventionalFallback").ToString());
                pHeader.Add(Translate.Translate("MaximumTimeBetweenLCWs").ToString());
                pHeader.Add(Translate.Translate("MinimumNumberOfLCWs").ToString());
                pHeader.Add(Translate.Translate("CFBFrequencySet").ToString());//CFB frequency         

                pHeader.Add(Translate.Translate("PrefSysCount").ToString());//Preffered sys count
                pHeader.Add(Translate.Translate("ScanSysCount").ToString());//Scan sys count
                pHeader.Add(Translate.Translate("rdBtnFixedProScan").ToString());
                pHeader.Add(Translate.Translate("rdBtnDynamicProScan").ToString());

                pHeader.Add(Translate.Translate("rdBtnEnhancedCC").ToString());
                pHeader.Add(Translate.Translate("txtBandHuntFreqStart").ToString());
                pHeader.Add(Translate.Translate("txtBandHuntFreqEnd").ToString());
                pHeader.Add(Translate.Translate("RadioTxtLinkIPAddr").ToString());
                pHeader.Add(Translate.Translate("RadioTxtLinkUDPPort").ToString());
                pHeader.Add(Translate.Translate("EmerDis").ToString());
                pHeader.Add(Translate.Translate("EmerAudio").ToString());
                pHeader.Add(Translate.Translate("SenAlarm").ToString());
                pHeader.Add(Translate.Translate("chkEmerUserOnlyClr").ToString());
                pHeader.Add(Translate.Translate("chkCCTxRequest").ToString());
                pHeader.Add(Translate.Translate("chkVDOCCapable").ToString());
                pHeader.Add(Translate.Translate("chkTDMACapable").ToString());
                pHeader.Add(Translate.Translate("chkHVDTDMACapable").ToString());
                pHeader.Add(Translate.Translate("chkVRActivation").ToString());
                pHeader.Add(Translate.Translate("chkLinearSimulcast").ToString());
                pHeader.Add(Translate.Translate("chkAvoidFailsoft").ToString());
                pHeader.Add(Translate.Translate("chkKeyBackOnAnn").ToString());
                pHeader.Add(Translate.Translate("ConTX").ToString());
                pHeader.Add(Translate.Translate("RefProScAdjList").ToString());
                pHeader.Add(Translate.Translate("AdaptiveFilter").ToString());
                pHeader.Add(Translate.Translate("chkInBandAliasCapable").ToString());

                // The three listed radio IDs get fixed English band headers. All other radios get
                // translated ones. Both branches add ten columns, so later columns keep the same
                // position.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.IntlAstroXL) 
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.IntlSpectraXL)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.AstroSpectra))
                {
                pHeader.Add(Translate.Translate("VHFLow").ToString());
                pHeader.Add(Translate.Translate("VHFHigh").ToString());
                pHeader.Add(Translate.Translate("UHFLow").ToString());
                pHeader.Add(Translate.Translate("UHFHigh").ToString());
                pHeader.Add(Translate.Translate("SevenMLow").ToString());
                pHeader.Add(Translate.Translate("SevenMHigh").ToString());
                pHeader.Add(Translate.Translate("EightMLow").ToString());
                pHeader.Add(Translate.Translate("EightMHigh").ToString());
                pHeader.Add(Translate.Translate("NineMLow").ToString());
                pHeader.Add(Translate.Translate("NineMHigh").ToString());
                }
                else
                {
                    pHeader.Add("Mobile VHF Low");//"VHFLow"
                    pHeader.Add("Mobile VHF High");//"VHFHigh"
                    pHeader.Add("Mobile UHF Low");//"UHFLow"
                    pHeader.Add("Mobile UHF High");//"UHFHigh"
                    pHeader.Add("Mobile 700 MHz Low");//"7Low"
                    pHeader.Add("Mobile 700 MHz High");//"7High"
                    pHeader.Add("Mobile 800 MHz Low");//"800Low"
                    pHeader.Add("Mobile 800 MHz High");//"800High"
                    pHeader.Add("Mobile 900 MHz Low");//"900Low"
                    pHeader.Add("Mobile 900 MHz High");//"900High"
                }
                
                pHeader.Add(Translate.Translate("listSystesmNotBeingScanned").ToString());//listSystem
                pHeader.Add(Translate.Translate("listSystesmBeingScanned").ToString());//listSelectedSystem
                pHeader.Add(Translate.Translate("cmbSystemScanPriority").ToString()); //cmbSystemScanPriority
                pHeader.Add(Translate.Translate("RadioUnitMonitor").ToString());
                pHeader.Add(Translate.Translate("BandHuntSpacing25").ToString());
                pHeader.Add(Translate.Translate("BandHuntSpacing5").ToString());
                pHeader.Add(Translate.Translate("BandHuntSpacing625").ToString());
                pHeader.Add(Translate.Translate("BeOnRoamingSys").ToString());
                pHeader.Add(Translate.Translate("EDataConfig").ToString());
                pHeader.Add(Translate.Translate("SystemIndex").ToString());
                pHeader.Add(Translate.Translate("KeystoreName").ToString());
                pHeader.Add(Translate.Translate("ConfirmedUnmuteDelay").ToString());
                pHeader.Add(Translate.Translate("DataInhibit").ToString());
                pHeader.Add(Translate.Translate("SystemNameToggleWithSiteName").ToString());
                pHeader.Add(Translate.Translate("RTTRetryLabel").ToString());
                pHeader.Add(Translate.Translate("ERTTRetryLabel").ToString());
                pHeader.Add(Translate.Translate("DefAllSysNever").ToString());
                pHeader.Add(Translate.Translate("TGDenied").ToString());
                pHeader.Add(Translate.Translate("EmerRegistration").ToString());
                isAdded = true;
            }
            return isAdded;
        }

        //Return the collection stored in PersonalityModel
        public override ObservableCollection<object> GetSelectedSets()
        {
            // When CurrentPersonalityModel is null, this is the local _selectedSystems collection
            // instead.
            return SelectedSystems;
        }

        //To get the error message which should display at first when no set is selected in the  gridview

        public override object DispNoSetSelectedErrMsg()
        {
            // Returns the translated value itself rather than its string form.
            return Translate.Translate("NoP25SystemSelected");
        }

        #region Actions
        /// <summary>
        /// The base class deactivates first. Row deactivation then runs on a worker thread, and its
        /// continuation is scheduled on the caller's synchronization context, so this must run on
        /// the UI thread.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
                CancellationToken token = CancellationToken.None;

                var tsk = Task.Factory.StartNew(() =>
                {
                    return (AsyncDeactivate());
                }).ContinueWith(antecedent =>
                {
                    AsyncDeactivateEnd(antecedent);
                }, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext()); 
        }

        /// <summary>
        /// Deactivates every row. Only if at least one row existed is the bulk unsubscribe for
        /// "P25TrunkSystem" subscribers issued; an empty list leaves subscriptions alone. Each
        /// entry must be a P25TrunkSystem.
        /// </summary>
        public string AsyncDeactivate()
        {
            bool anyModelActivated = false;

            foreach (P25TrunkSystem trunkSystem in P25TrunkSystemsList)
            {
                trunkSystem.ViewModelDeactivate(true);
                anyModelActivated = true;
            }
            if(anyModelActivated)
                _eventAggregator.BulkUnSubscribe("P25TrunkSystem");
            return null;    //To satisfy Task meth 
        }

        /// <summary>
        /// Runs on the UI thread after AsyncDeactivate completes and does nothing further.
        /// </summary>
        public void AsyncDeactivateEnd(Task<string> value)
        {            
        }
        #endregion Actions
        #endregion Methods
    }
}
