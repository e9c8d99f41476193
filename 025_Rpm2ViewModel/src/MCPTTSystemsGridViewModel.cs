/*
 * Drives the grid of MCPTT systems in a personality: adding, deleting, duplicating and importing
 * systems, and publishing a clicked system. The system collection itself lives in the injected
 * SystemsViewModel, while the selection is shared with CurrentPersonalityModel whenever one
 * exists. Duplication and import first check the personality's system limit. They then copy a
 * snapshot of the selection on a background task that hands each new system to the UI thread
 * through the dispatcher, and a continuation on the UI scheduler stops the progress bar and
 * reports failures. HasSystems is raised after each change because its getter also refreshes the
 * two count properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_Model;
using static RPM2_Utilities.Translator;
using System.Windows;
using System.Threading;
using System.ComponentModel.Composition;
using RPM2_RadioOperations;
using System.Windows.Threading;
using Microsoft.Win32;
using AACComponent;
namespace RPM2_ViewModel
{
    [Export(typeof(MCPTTSystemsGridViewModel))]
    public class MCPTTSystemsGridViewModel : ViewModelBase, IHandle<ViewScreenType>, ImportExport
    {
        #region Initialize Common objects

        // Object of the IDockAwareWindowManagers.
        private readonly IDockAwareWindowManagers _windowManager;
        //Instantiate systems ViewModel.
        private SystemsViewModel _systemsViewModel;
        // Flag to show the limitted view
        private bool _showLimittedGridView;
        // Selected System
        private MCPTTSystem _selectedSytem;

        /// <summary>
        /// Fallback selection, used only when CurrentPersonalityModel is null; the SelectedSystems
        /// setter writes both this field and the model's collection.
        /// </summary>
        private ObservableCollection<object> _selectedSystems;
        /// <summary>
        /// This is the holder for the MCPTT system list
        /// </summary>
        private ObservableCollection<object> _mCPTTSystemsList;
        #endregion
        #region Constructor's

        /// <summary>
        /// Only stores the SystemsViewModel. Unlike the personality constructor, it sets no
        /// selection, window manager or grid view flag.
        /// </summary>
        public MCPTTSystemsGridViewModel(IRPMEventAggregator eventAggregator, IDockAwareWindowManagers windowManager, SystemsViewModel systemsViewModel)
        {
            _systemsViewModel = systemsViewModel;
        }
        /// <summary>
        /// Starts with an empty selection and the limited grid view, and raises HasSystems so
        /// bindings read the initial counts.
        /// </summary>
        public MCPTTSystemsGridViewModel(PersonalityModel personality, SystemsViewModel systemsViewModel, IDockAwareWindowManagers windowManager) :
            base(personality, windowManager)
        {
            _mCPTTSystemsList = new ObservableCollection<object>();
            _windowManager = windowManager;
            _systemsViewModel = systemsViewModel;
            SelectedSystems = new ObservableCollection<object>();
            ShowLimittedGridView = true;
            NotifyOfPropertyChange("HasSystems");
        }
        /// <summary>
        /// Constructor used for design-time Grid view.
        /// </summary>
        public MCPTTSystemsGridViewModel()
        {
            // Takes the SystemsViewModel from the current personality view model when one is
            // registered. Otherwise _systemsViewModel stays null, and members that read it, such
            // as MCPTTSystemsList, throw NullReferenceException.
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                var persViewModel = PersonalityDistributor._currentPersViewModel;
                _systemsViewModel = persViewModel.sytemsMainView;
            }
        }

        #endregion
        #region Studio Operations

        /// <summary>
        /// This method Navigates the User to the MCPTT System Screen view
        /// </summary>
        /// <param name="message"></param>
        public virtual void Handle(ViewScreenType message)
        {
            // Both the add screen and the delete screen messages switch back to the limited grid;
            // any other ViewScreenType leaves the view unchanged.
            if (message == ViewScreenType.SYSTEM_ADD_SCREEN)
            {
                ShowLimittedGridView = true;
            }
            else if (message == ViewScreenType.SYSTEM_DELETE_SCREEN)
            {
                ShowLimittedGridView = true;
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();
        }

        /// <summary>
        /// AddMCPTTSystem method to create a new MCPTT System.
        /// </summary>
        public void AddMCPTTSystem()
        {
            try
            {
                Object system = null;

                // The systems model's events are unsubscribed while CreateSystem runs, so its
                // handlers are not invoked by the creation itself, and they are subscribed again
                // straight after.
                CurrentPersonalityModel.SystemsModel.UnSubscribeEvents();

                system=_systemsViewModel.CreateSystem("MCPTT");

                CurrentPersonalityModel.SystemsModel.SubscribeEvents();

                RaisePropertyChanged("HasSystems");

                // A count of exactly one means this call created the first MCPTT system, so the
                // toolbar is initialised for the MCPTT system view.
                if (_systemsViewModel.MCPTTSystemsList.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.MCPTT_SYSTEM_VIEW));
                }

                return;
          }
          catch (Exception ex)
          {
              Logger.Error(Logger.ScreenType.SYSTEMS_LIST_SCREEN, "MCPTTSystemsGridViewModel", "AddMCPTTSystem()", ex.Message, ex.StackTrace);
              throw;
          }

       }

        /// <summary>
        /// Method to load the MCPTT system screen to show the details based on the user's selection.
        /// </summary>
        /// <param name="clicked"></param>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                // A clicked item that is not an MCPTTSystem leaves SelectedSystem null. The next
                // line then throws, and the exception is logged and rethrown.
                SelectedSystem = clicked as MCPTTSystem;
                (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).Level4Name = SelectedSystem.CurrentSystemModel.Name;
                // IsEventAttached is true only while the SYSTEM_NAME_EDIT message is published, so
                // only subscribers handling that message see it set.
                CurrentPersonalityModel.IsEventAttached = true;
                _eventAggregator.Publish(ViewModelEnum.SYSTEM_NAME_EDIT);
                CurrentPersonalityModel.IsEventAttached = false;
                // The system object itself is then published, and SelectedSystem is cleared so the
                // grid keeps no lingering selection.
                _eventAggregator.Publish(SelectedSystem);
                SelectedSystem = null;
            }
            catch (Exception e)
            {
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.SYSTEMS_LIST_SCREEN, "MCPTTSystemsGridViewModel", "HyperLinkClick(Object^ clicked)", e.Message, e.StackTrace);
                throw;
            }
        }


        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            // Appends ten translated column titles, in a fixed order, to the caller's list. A null
            // list is left untouched and the method returns false.
            var isHeaderAdded = false;

            if (pHeader != null)
            {
                pHeader.Add(Translate.Translate("Name").ToString());
                pHeader.Add(Translate.Translate("Type").ToString());
                pHeader.Add(Translate.Translate("LngName").ToString());
                pHeader.Add(Translate.Translate("VoiceAnnunciation").ToString());
                pHeader.Add(Translate.Translate("MCPTTProvider").ToString());
                pHeader.Add(Translate.Translate("AuthUsername").ToString());
                pHeader.Add(Translate.Translate("AuthDomain").ToString());
                pHeader.Add(Translate.Translate("AuthPassword").ToString());
                pHeader.Add(Translate.Translate("NtwOptions").ToString());
                pHeader.Add(Translate.Translate("EnableMan").ToString());

                isHeaderAdded = true;
            }

            return isHeaderAdded;
         }

        /// <summary>
        /// Unsubscribe to events so that we do not get
        /// event calls when navigating to the Deatiled Viieveiw
        /// </summary>
        public string AsyncDeactivate()
        {
            // Runs on a background task. Every system is deactivated with true, and the bulk
            // unsubscribe of MCPTTSystem subscribers happens only when the list had at least one
            // entry. The result is always null.
            bool bAnyOperationPerformed = false;
            foreach (var set in MCPTTSystemsList)
            {
                ((MCPTTSystem)set).ViewModelDeactivate(true);
                bAnyOperationPerformed = true;
            }


            if (bAnyOperationPerformed)
            {
                _eventAggregator.BulkUnSubscribe("MCPTTSystem");

            }

          return null;
        }
        /// <summary>
        /// This will be called on completion of unsubscribe
        /// </summary>
        /// <param name="value"></param>
        public void AsyncDeactivateEnd(Task<string> value)
        {
        }
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();

            // TaskScheduler.FromCurrentSynchronizationContext needs a synchronization context, so
            // this must be called on the UI thread. The continuation then runs back on that
            // thread, and only when AsyncDeactivate ran to completion.
            var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            var token = CancellationToken.None;

            Task<string>.Factory.StartNew(() =>
                AsyncDeactivate()
            ).ContinueWith(antecedent =>
                AsyncDeactivateEnd(antecedent), token, TaskContinuationOptions.OnlyOnRanToCompletion, scheduler);
        }

        #endregion
        /// <summary>
        /// This method retrieves the selected set
        /// </summary>
        /// <returns></returns>
        public override ObservableCollection<Object> GetSelectedSets()
        {
            return SelectedSystems;
        }
        /// <summary>
        /// This method displays the message on User trying to import/duplicate without selecting sets
        /// </summary>
        /// <returns></returns>
        public override Object DispNoSetSelectedErrMsg()
        {

            // Returns the translation result as the object Translate gives, without the ToString
            // call used elsewhere in this class.
            return Translate.Translate("NoMCPTTSelected");
        }
        /// <summary>
        /// Adds a new data set.  The return value is the added set data object.	</summary>
        /// <returns>
        /// The data set object added	</returns>
        public virtual Object AddData()
        {
            AddMCPTTSystem();
            // Returns the last element of MCPTTSystemsList after the add. If the list is still
            // empty, the index is -1 and the indexer throws.
            return MCPTTSystemsList[MCPTTSystemsList.Count - 1];
        }

        /// <summary>
        /// Imports the data from the Personality ViewModel into the View Model
        /// </summary>
        /// <param name="data"></param>
        public virtual void CompleteImport(Object data)
        {
            try
            {
                // The argument must be a PersonalityModel; otherwise the cast throws, and the
                // exception is logged and rethrown.
                var importedModel = ((PersonalityModel)data);
                // Get a list of the Systems , type MCPTT from the PersonalityViewModel
                var personalitySystems = importedModel.GetSystems<MCPTTSystemModel>();

                // Each imported MCPTT model is wrapped and added to the shared selection, which
                // DuplicateSystems then reads as the set of systems to import.
                foreach (var pSys in personalitySystems)
                {
                    // Wrap the model with a view model and add it to the MCPTT Systems in the ViewBase for duplication
                     SelectedSystems.Add(new MCPTTSystem(pSys));
                }

                // Call the duplicate method to perform the import operation
                DuplicateSystems(true);

                // Remove the imported systems from the imported model
                foreach (MCPTTSystemModel dupSys in personalitySystems)
                {
                    importedModel.RemoveSystem<MCPTTSystemModel>(dupSys, true);
                }
                // DuplicateSystems returns as soon as its background task is queued. That task
                // works on its own copy of the selection, so clearing SelectedSystems here does
                // not change which systems are imported.
                SelectedSystems.Clear();
            }
            catch (Exception e)
            {
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.SYSTEMS_LIST_SCREEN, "MCPTTSystemsGridViewModel", "CompleteImport()", e.Message, e.StackTrace);
                throw;
            }
        }
        #region Methods

        public void DeleteSystems()
        {
            try
            {
                // Without an AAC license the delete is refused with a message before any
                // confirmation is asked.
                if (AACUtility.Instance.CheckForLicense() == false)
                {
                    RPMMessageBox.Show(Translate.Translate("AACSysDel").ToString(), "AAC Delete",
                        MessageBoxButton.OK);
                    return;
                }
                // The progress bar spans the whole delete loop. When the user declines, nothing is
                // deleted, but the code below still runs.
                if (_systemsViewModel.DeleteConfirmationDialogHandle() == true)
                {
                    ProgressBar.ShowProgressBar("Deleting Selected System(s)");
                    foreach (var system in SelectedSystems)
                    {
                        _systemsViewModel.DeleteSystem(system);
                    }
                    ProgressBar.StopProgressbar();
                }

                // Raised on every path that reaches here, including a declined confirmation, so
                // the count properties refresh through the HasSystems getter.
                RaisePropertyChanged("HasSystems");

                // When no MCPTT systems remain, PERSONALITY_VIEW is published.
                if (_systemsViewModel.MCPTTSystemsList.Count == 0)
                {
                    _eventAggregator.Publish(ViewModelEnum.PERSONALITY_VIEW);
                }
            }
            catch (Exception e)
            {
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.SYSTEMS_LIST_SCREEN, "MCPTTSystemsGridViewModel", "DeleteSystems()", e.Message, e.StackTrace);
                throw;
            }
        }
        
       /// <summary>
        /// This method starts the duplicate sets task.
        /// </summary>
        public void DuplicateSystems(bool bImportOperation)
        {
            // The start time is logged only outside an import, matching the end-time log in
            // AsyncDuplicateEnd.
            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime startTime = DateTime.Now;
                Logger.Log(RPMLogType.perfomance, "MCPTT system duplicate start time : ", startTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }

            // A null or empty selection makes the method return without a message, a task or a
            // progress bar.
            if (SelectedSystems != null && SelectedSystems.Count > 0)
            {
                int systemCount = CommonFunctionalities.MaxSystemCount;
                int otherCount;

                if (bImportOperation)
                {
                    // With overwrite, the selection plus the count returned by GetOtherSystemCount
                    // must fit the limit. Without overwrite, the whole SystemsList plus the
                    // selection must fit. For example, with a limit of 8, 6 existing systems and 3
                    // selected, 6 + 3 = 9 exceeds 8, so the limit message is shown and nothing is
                    // copied.
                    otherCount = CurrentPersonalityModel.GetOtherSystemCount(ModelSystemType.MCPTTSYS);
                    if ((ImportViewModel._overwrite && SelectedSystems.Count > systemCount) ||
                        (ImportViewModel._overwrite && (SelectedSystems.Count + otherCount) > systemCount) ||
                        (!ImportViewModel._overwrite && CurrentPersonalityModel.SystemsList.Count >= systemCount) ||
                        (!ImportViewModel._overwrite && (CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count > systemCount)))
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }
                }
                else
                {
                    // A plain duplicate always adds new systems, so the existing count plus the
                    // selection must stay within the limit. A personality already at the limit is
                    // refused even for one selected system.
                    if (CurrentPersonalityModel.SystemsList.Count >= systemCount ||
                        SelectedSystems.Count > systemCount ||
                        CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count > systemCount)
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }
                }
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var token = CancellationToken.None;
                // The selection is copied to a list before the task starts because callers such as
                // CompleteImport clear SelectedSystems right after this method returns.
                var systemsToDuplicate = SelectedSystems.ToList<Object>();

                // light-weight thread for the background task
                Task<string>.Factory.StartNew(() =>
                    AsyncDuplicateSets(systemsToDuplicate)
                ).ContinueWith(antecedent =>
                    AsyncDuplicateEnd(antecedent), token, TaskContinuationOptions.None, scheduler);


                // The progress bar is shown only after the task has been queued and is stopped in
                // AsyncDuplicateEnd; its text differs only between import and plain duplicate.
                if (bImportOperation)
                    ProgressBar.ShowProgressBarInUIThread("Importing MCPTT System(s)");
                else
                    ProgressBar.ShowProgressBarInUIThread("Duplicating Selected MCPTT System(s)");
            }
        }


        /// <summary>
        /// This method defaults the old behaviour of duplicate method rather then Import
        /// </summary>
        public void DuplicateSystems()
        {
            // Parameterless overload that duplicates the current selection as a plain copy rather
            // than an import.
            DuplicateSystems(false);
        }
        #endregion

        #region Properties
        public ObservableCollection<object> MCPTTSystemsList
        {
            // The grid binds to the SystemsViewModel's own collection, so systems added through
            // _systemsViewModel.AddSystem appear without any copying here.
            get { return _systemsViewModel.MCPTTSystemsList; }
        }

        public ObservableCollection<object> SelectedSystems
        {
            get 
            { 
                // Prefers the personality's shared selection; the private field is read only when
                // there is no current personality model.
                if (CurrentPersonalityModel != null)
                    return CurrentPersonalityModel.SelectedSystems;
                else
                    return _selectedSystems;
            }
            set
            {
                // Both stores receive the value, so reads still return it if
                // CurrentPersonalityModel is later null.
                if (CurrentPersonalityModel != null)
                {
                    CurrentPersonalityModel.SelectedSystems = value;
                    _selectedSystems = value;
                }
                else
                    _selectedSystems = value;
            }
        }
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

        public MCPTTSystem SelectedSystem
        {
            get
            {
                return _selectedSytem;
            }

            set
            {
                // Setting this raises no change notification; it only holds the clicked system for
                // the duration of HyperLinkClick.
                _selectedSytem = value;
            }
        }
        public bool HasSystems
        {
            get
            {
                // Reading HasSystems also raises notifications for MCPTTSystemMaxCount and
                // IsSystemsCountReached, which is why the methods here raise HasSystems after each
                // add, delete or duplicate.
                NotifyOfPropertyChange(() => MCPTTSystemMaxCount);
                NotifyOfPropertyChange(() => IsSystemsCountReached);
                return (_systemsViewModel.MCPTTSystemsList.Count > 0);
            }

        }

        public int MCPTTSystemMaxCount
        {
            get
            {
                var platformLimit = 0;
                // The result is the MCPTT systems already present plus the room left under the
                // overall limit. With a limit of 8 and 5 systems, 2 of them MCPTT, the room is 8 -
                // 5 = 3, so the result is 2 + 3 = 5. A null list on either side gives 0.
                if (CurrentPersonalityModel.GetSystems<MCPTTSystemModel>() != null && CurrentPersonalityModel.SystemsList != null)
                {
                    // Note: this property is limiting the first set creation. It is also used to get the max
                    // count during import. So this must always return the right count.
                    platformLimit = CommonFunctionalities.MaxSystemCount - CurrentPersonalityModel.SystemsList.Count;

                    return CurrentPersonalityModel.GetSystems<MCPTTSystemModel>().Count + platformLimit;
                }
                else
                    return 0;
            }
        }
        public bool IsSystemsCountReached
        {
            get
            {
                // Returns false once SystemsList holds MaxSystemCount or more systems, and true
                // otherwise, including when SystemsList is null.
                if(CurrentPersonalityModel.SystemsList != null  && CurrentPersonalityModel.SystemsList.Count >= CommonFunctionalities.MaxSystemCount)
                    return false;
                else
                    return true;
            }
        }
        #endregion

        #region Async Tasks

        public string AsyncDuplicateSets()
        {
            //Cast the systems to override first as the selected systems will be replaced with the duplicate and we will loose the rference to overriden systems
            return AsyncDuplicateSets(SelectedSystems.ToList<Object>());
        }

        private string AsyncDuplicateSets(List<Object> systemsToOverride)
        {
            StringBuilder errorMsg = null;


            // Every element must be an MCPTTSystem. Any other type makes the foreach cast throw,
            // which faults the task, and AsyncDuplicateEnd reports it.
            foreach (MCPTTSystem ecd in systemsToOverride)
            {
                var mcpttSystems = CurrentPersonalityModel.GetSystems<MCPTTSystemModel>();

                // A generated name is taken first, for the plain duplicate case. During an import
                // it is replaced by the imported name, or regenerated when that name is taken and
                // overwrite is off.
                var uniqueName = _systemsViewModel.GenerateUniqueSystemName("MCPTT");
                MCPTTSystemModel overrideEcdModel = null;

                #region Find if system with same name exist and set overrideEcdModel.

                if (ImportViewModel.ImportInitiated)
                {
                    uniqueName = ecd.Name;

                    // Example: importing a system named Alpha while Alpha already exists marks the
                    // existing one as overrideEcdModel. Without overwrite, the copy gets a freshly
                    // generated name; with overwrite, the existing system is updated below
                    // instead.
                    var existingSystem = mcpttSystems.Where(x => x.Name == ecd.Name).FirstOrDefault();
                    if (existingSystem != null)
                    {
                        overrideEcdModel = existingSystem;
                        if (!ImportViewModel._overwrite)
                        {
                            uniqueName = _systemsViewModel.GenerateUniqueSystemName("MCPTT");
                        }
                    }
                   
                }

                #endregion
                #region if for any setting other than overwrite, continue to next view models. For over write setting do the necessary shallow copy
                // With overwrite on and a same-named system found, the imported settings are
                // copied onto the existing system and the loop moves on without adding a copy.
                // overrideEcdModel is set only during an import, so outside one this block never
                // skips a system.
                if (ImportViewModel.ImportInitiated && !ImportViewModel.ImportInitiated || ImportViewModel._overwrite)
                {
                    if (overrideEcdModel != null)
                    {
                        if (ImportViewModel.ImportInitiated && ImportViewModel._overwrite)
                        {
                            // override the original settings with that of the import file's setting.
                            ImportBase.SetOverrideProperty(new MCPTTSystem(overrideEcdModel), new MCPTTSystem(ecd.CurrentMCPTTSystemModel), (this.GetType()));
                        }
                        continue;
                    }
                }
                #endregion

                // Deep copy the selected set
                var duplicateSystem = CurrentPersonalityModel.DuplicateSystem<MCPTTSystemModel>(ecd.CurrentMCPTTSystemModel
                                                        , "MCPTT", ImportViewModel.ImportInitiated);
                // The copy is attached to this personality's event aggregator and to the shared
                // voice annunciation utility before it is wrapped and shown.
                duplicateSystem.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;

                duplicateSystem.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;


                //Assign a new name (without overriding for all modes, but in overrite mode assign it to the overriden system.
                if (ImportViewModel.ImportInitiated)
                {
                   // uniqueName is applied only during an import; outside one, the copy keeps the
                   // name DuplicateSystem gave it.
                   duplicateSystem.Name = uniqueName ; 
                }

                // Wrap the model with a view model
                var system = new MCPTTSystem(duplicateSystem);

                // Dispatcher.Invoke below blocks this worker until AddSystem has run on the UI
                // thread. Systems are therefore added in selection order, each one before the next
                // pass starts.
                system.Type = SystemType.MCPTTSYS;

                //Add to the grid. A Dispatcher call is required here as this tasked is run in a different thread.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(_systemsViewModel.AddSystem), system);

            }
            if (errorMsg != null)
                return errorMsg.ToString();
            else
                return null;
        }
        /// <summary>
        /// This will be called on completion of the duplicate task
        /// </summary>
        /// <param name="value"></param>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            // Events are resubscribed here, on the UI thread after the task completes. This runs
            // whether the task ran to completion or failed.
            CurrentPersonalityModel.SystemsModel.SubscribeEvents();
            ProgressBar.StopProgressBarInUIThread();
            if (value.IsFaulted)
            {
                // GetBaseException unwraps the task's AggregateException to the exception thrown
                // inside AsyncDuplicateSets, and that inner message is both logged and shown.
                var baseException = value.Exception.GetBaseException();
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.SYSTEMS_LIST_SCREEN, "MCPTTSystemsGridViewModel", "AsyncDuplicateSets()", baseException.Message, baseException.StackTrace);
                RPMMessageBox.Show(baseException.Message, "Radio Personality Manager 2", MessageBoxButton.OK);
            }

            // Raising HasSystems here refreshes the grid state and both count properties once all
            // copies are in.
            RaisePropertyChanged("HasSystems");
            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime endTime = DateTime.Now;
                Logger.Log(RPMLogType.perfomance, "MCPTT system duplicate end time : ", endTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }

        }
        #endregion
    }
}
