/*
 * Drives the grid screen that lists the EDACSIP systems of the current personality and lets the
 * user add, delete, duplicate, import and open them. The system list lives in the shared
 * SystemsViewModel, and the selection lives in the personality model whenever one is set. This
 * class mostly routes user commands to those objects and raises change notifications for the grid.
 * Duplication and import copy systems on a worker task and hand each new system to the UI thread
 * through the dispatcher. A continuation then stops the progress bar and resubscribes model
 * events. Deactivation tears down each system view model on a worker task in the same way.
 */
using RPM2_Utilities;
using Caliburn.Micro;
using RPM2_Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Yaml.Serialization;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;

namespace RPM2_ViewModel
{
    /// <summary>
    /// MEF export keyed on the concrete type, so an importer asks for EDACSIPSystemsGridViewModel
    /// itself rather than for one of the interfaces it implements.
    /// </summary>
    [Export(typeof(EDACSIPSystemsGridViewModel))]
    [DefaultMember("Item")]

    public class EDACSIPSystemsGridViewModel : ErrorModelBase, IHandle<ViewScreenType>, IHandle<EDACSIPSystem>, ImportExport
    {
        /// <summary>
        /// Window manager used by Morecomboclick to open the scan dialog; the same instance is also
        /// handed to the base class.
        /// </summary>
        private readonly IDockAwareWindowManagers _windowManager;
        /// <summary>
        /// Fallback selection store. SelectedSystems reads it only when no personality model is
        /// set, and its setter also mirrors the value here when one is set.
        /// </summary>
        private ObservableCollection<object> _selectedSystems;
        /// <summary>
        /// Shared owner of the system lists; add, delete, name generation and EDACSIPSystemsList
        /// all go through it. The parameterless constructor leaves it unset.
        /// </summary>
        private SystemsViewModel _systemsViewModel;
        /// <summary>
        /// Backing field of SelectedSystem; HyperLinkClick sets it only for the span of one click.
        /// </summary>
        private EDACSIPSystem _selectedSytem;
        /// <summary>
        /// Backing field of ShowLimittedGridView: true for the compact grid, false once the master
        /// screen is requested.
        /// </summary>
        private bool _showLimittedGridView;

        /// <summary>
        /// Main constructor: stores the collaborators, starts with an empty selection and the
        /// limited grid, and notifies HasSystems so bound controls read the initial count.
        /// </summary>
        public EDACSIPSystemsGridViewModel(PersonalityModel personality, SystemsViewModel systemsViewModel, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)

        {
            try
            {
                _windowManager = windowManager;
                _systemsViewModel = systemsViewModel;
                // Assigning through the property also writes into
                // CurrentPersonalityModel.SelectedSystems when the base class already holds a
                // personality model.
                SelectedSystems = new ObservableCollection<object>();

                ShowLimittedGridView = true;
                NotifyOfPropertyChange("HasSystems");
            }
            catch (Exception)
            {
                // If setup throws, the base part is disposed before the exception reaches the
                // caller.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Parameterless constructor: it sets only the selection. _systemsViewModel and
        /// _windowManager stay null, and ShowLimittedGridView stays false.
        /// </summary>
        public EDACSIPSystemsGridViewModel()
        {
            try
            {
                SelectedSystems = new ObservableCollection<object>();
                NotifyOfPropertyChange("HasSystems");
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
             
        }

        ///<summary>
        /// Handles the OnActivate event of the EDACSIP systems grid view model.
        ///</summary>
        ///<returns> void </returns>
        protected override void OnActivate()
        {
            base.OnActivate();
        }

        /// <summary>
        /// Any EDACSIPSystem message is answered by publishing this grid view model itself on the
        /// event aggregator.
        /// </summary>
        public virtual void Handle(EDACSIPSystem pEDACSIPSystem)
        {
            _eventAggregator.Publish(this);
        }

        /// <summary>
        /// GOTOMASTER switches to the full grid and BACKTOCONTROLS switches back to the limited
        /// one; every other screen type leaves the layout as it is.
        /// </summary>
        public virtual void Handle(ViewScreenType message)
        {
            if (message == ViewScreenType.iScreenType_GOTOMASTER)
            {
                ShowLimittedGridView = false;
            }
            else if (message == ViewScreenType.iScreenType_BACKTOCONTROLS)
            {
                ShowLimittedGridView = true;
            }
        }

        /// <summary>
        /// Part of ImportExport: creates one system, then returns the last entry of
        /// EDACSIPSystemsList, which is taken as the system just created.
        /// </summary>
        public virtual object AddData()
        {
            AddEDACSIPSystem();
            return (_systemsViewModel.EDACSIPSystemsList[_systemsViewModel.EDACSIPSystemsList.Count - 1]);
        }

        /// <summary>
        /// Import path: wraps every EDACSIP model of the import personality in data and puts those
        /// wrappers into the selection. It then runs the duplicate routine in import mode, so they
        /// are copied into the current personality. data must be a PersonalityModel; anything else
        /// throws at the cast, and the error is logged and rethrown.
        /// </summary>
        public virtual void CompleteImport(object data)
        {
            try
            {
                List<EDACSIPSystemModel> EDACSIPSystems = ((PersonalityModel)data).GetSystems<EDACSIPSystemModel>();
                foreach (EDACSIPSystemModel edacsipSys in EDACSIPSystems)
                {
                    // Selection entries are EDACSIPSystem wrappers, which is the form
                    // DuplicateEDACSIPSystems and AsyncDuplicateSets enumerate.
                    SelectedSystems.Add(new EDACSIPSystem(edacsipSys));
                }

                // The duplication runs on a worker task, so the imported systems are removed from
                // the import personality and the selection is cleared before the copies are
                // finished. DuplicateEDACSIPSystems takes a snapshot of the selection before the
                // task starts.
                DuplicateEDACSIPSystems(true);
                foreach (EDACSIPSystemModel edacsipSys in EDACSIPSystems)
                {
                    ((PersonalityModel)data).RemoveSystem<EDACSIPSystemModel>(edacsipSys, true);
                }
                SelectedSystems.Clear();
            }
            catch (Exception e)
            {
                // Same pattern as every handler here: log the method name, message and stack
                // trace, then rethrow so the caller still sees the failure.
                object[] loggerMessage = { "CompleteImport()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.iScreenType_EDACSIPSystemGridView, "EDACSIPSystemsGridViewModel", loggerMessage);
                throw;
            }

        }

        ///<summary>
        /// System will be created in PersonalityModel, add into view model and personality synopsis view model.
        ///</summary>
        ///<returns> void </returns>
        public void AddEDACSIPSystem()
        {
            try
            {
                // Model events are off during CreateSystem and turned back on right after. If
                // CreateSystem throws, the SubscribeEvents call is skipped and events stay off.
                CurrentPersonalityModel.SystemsModel.UnSubscribeEvents();

                _systemsViewModel.CreateSystem("EDACSIPSYS");

                CurrentPersonalityModel.SystemsModel.SubscribeEvents();
               // Raising HasSystems makes a bound view re-read its getter, which in turn notifies
               // EDACSIPSystemsMaxCount and IsSystemsCountReached, so one call refreshes all
               // three.
               RaisePropertyChanged("HasSystems");

                // A count of exactly one means this was the first EDACSIP system, so the toolbar
                // is reinitialised for the system root of the controls tree.
                if (_systemsViewModel.EDACSIPSystemsList.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.ControlsTree_SystemRoot));
                }
            }
            catch (Exception e)
            {
                object[] loggerMessage = { "AddEDACSIPSystem()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.iScreenType_EDACSIPSystemGridView, "EDACSIPSystemsGridViewModel", loggerMessage);
                throw;
            }

        }

        ///<summary>
        /// Deletes the user selected EDACSIP system/s.
        ///</summary>
        ///<returns> void </returns>
        public void DeleteEDACSIPSystems()
        {
            try
            {
                // Timing lines go to the performance log only when personality time logging is on.
                // Times use HH:mm:ss.fff in the invariant culture, e.g. 14:03:07.215.
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    System.DateTime now = System.DateTime.Now;
                    Logger.Log(RPM2_Utilities.RPMLogType.Performance, "EADCSIP system delete start time : ", now.ToString("HH:mm:ss.fff",
                        System.Globalization.CultureInfo.InvariantCulture));
                }

                // Without the license the user gets a message and nothing is deleted. This return,
                // like the next one, skips the HasSystems refresh and the end-time log.
                if (!AACUtility.Instance.CheckForLicense())
                {
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("AACSysDel").ToString(), "AAC Delete", MessageBoxButton.OK);
                    return;
                }


                // If IsOpenSkySysDelete reports true for the current selection, the whole delete
                // is refused, not only part of it.
                if (IsOpenSkySysDelete(SelectedSystems))
                {
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("OpenSkyDelErrMsg").ToString(), "", MessageBoxButton.OK);
                    return;
                }

                // Systems are deleted only after the user confirms. On cancel the method still
                // refreshes HasSystems and may publish the empty-tree message below.
                if (_systemsViewModel.DeleteConfirmationDialogHandle())
                {
                    RPM2_Utilities.ProgressBar.ShowProgressBar("Deleting Selected System(s)");
                    // Each selected entry is passed in turn to SystemsViewModel.DeleteSystem on
                    // the calling thread, between showing and stopping the progress bar.
                    foreach (object system in SelectedSystems)
                     {
                         _systemsViewModel.DeleteSystem(system);
                   }
                    RPM2_Utilities.ProgressBar.StopProgressbar();                  
                }
                RaisePropertyChanged("HasSystems");

                // Once the EDACSIP list is empty, ViewModelEnum.ControlsTree is published. This
                // also happens when the list was already empty or the user cancelled.
                if (_systemsViewModel.EDACSIPSystemsList.Count == 0)
                {
                    _eventAggregator.Publish(ViewModelEnum.ControlsTree);
                }

                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    System.DateTime now = System.DateTime.Now;
                    Logger.Log(RPM2_Utilities.RPMLogType.Performance, "EADCSIP system delete end time : ", now.ToString("HH:mm:ss.fff",
                        System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            catch (Exception e)
            {
                object[] loggerMessage = { "DeleteEDACSIPSystems()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.iScreenType_EDACSIPSystemGridView, "EDACSIPSystemsGridViewModel", loggerMessage);
                throw;
            }
        }

        ///<summary>
        /// Duplicates the user selected EDACSIP system/s.
        ///</summary>
        ///<returns> void </returns>
        public void DuplicateEDACSIPSystems([MarshalAs(UnmanagedType.U1)] bool bImportOperation)
        {
            Exception eout = null;
            try
            {
                // The start time is logged only for a user duplicate, never while an import is
                // running.
                if (((CommonFunctionalities.PersTimeLoggingEnable == true) && (ImportViewModel.ImportInitiated == false)))
                {
                    System.DateTime now = System.DateTime.Now;
                    Logger.Log(RPM2_Utilities.RPMLogType.Performance, "EADCSIP system duplicate start time : ", now.ToString("HH:mm:ss.fff",
                        System.Globalization.CultureInfo.InvariantCulture));
                }
                // A null or empty selection does nothing: no task, no progress bar, no message.
                if (SelectedSystems != null && SelectedSystems.Count > 0)
                {
                    // systmsLmt caps the size of CurrentPersonalityModel.SystemsList, which holds
                    // systems of all types.
                    int systmsLmt = CommonFunctionalities.MaxSystemCount;
                    if (bImportOperation == true)
                    {
                        int otherSystemCount = CurrentPersonalityModel.GetOtherSystemCount(ModelSystemType.EASYS);
                        // For an import with overwrite, the selection alone and the selection plus
                        // otherSystemCount must each fit in the limit. For an import without
                        // overwrite, the personality must be below the limit and its size plus the
                        // selection must fit. Example with a limit of 10 and 8 systems present:
                        // importing 2 passes (8 < 10, 8 + 2 = 10), importing 3 fails (11 > 10).
                        if (((ImportViewModel._overwrite == false) || (SelectedSystems.Count <= systmsLmt))
                            && ((ImportViewModel._overwrite == false) || ((SelectedSystems.Count + otherSystemCount) <= systmsLmt))
                            && ((ImportViewModel._overwrite == true) || (CurrentPersonalityModel.SystemsList.Count < systmsLmt))
                            && ((ImportViewModel._overwrite == true) || ((CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count) <= systmsLmt)))
                        {
                        }
                        else
                        {
                            RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                            return;
                        }
                    }
                    else if ((CurrentPersonalityModel.SystemsList.Count < systmsLmt)
                        && (SelectedSystems.Count <= systmsLmt)
                        && ((CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count) <= systmsLmt))
                    {
                    }
                    else
                    {
                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }
                    // With CancellationToken.None, neither continuation can be cancelled once the
                    // task is started.
                    System.Threading.CancellationToken cancelToken = System.Threading.CancellationToken.None;
                    System.Collections.Generic.List<object> systemsSnapshot = SelectedSystems.ToList<object>();
                    System.Func<string> func = () => AsyncDuplicateSets(systemsSnapshot);
                    // The copies are made on a worker task. AsyncDuplicateEnd runs back on the UI
                    // context, and only if the task completed without fault. If AsyncDuplicateSets
                    // throws, AsyncDuplicateFailed stops the progress bar and resubscribes events.
                    System.Threading.Tasks.Task<string> dupTask = System.Threading.Tasks.Task.Factory.StartNew<string>(func);
                    dupTask.ContinueWith(
                        (new System.Action<System.Threading.Tasks.Task<string>>
                        (AsyncDuplicateEnd)),
                        cancelToken, System.Threading.Tasks.TaskContinuationOptions.OnlyOnRanToCompletion, 
                        System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                    dupTask.ContinueWith(
                        (new System.Action<System.Threading.Tasks.Task<string>>
                        (AsyncDuplicateFailed)),
                        cancelToken, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted,
                        System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                    // The progress bar is requested after the task has started; AsyncDuplicateEnd
                    // or AsyncDuplicateFailed stops it.
                    if (bImportOperation == true)
                    {
                        RPM2_Utilities.ProgressBar.ShowProgressBarInUIThread("Importing EDACSIP System(s)");
                    }
                    else
                    {
                        RPM2_Utilities.ProgressBar.ShowProgressBarInUIThread("Duplicating Selected EDACSIP System(s)");
                    }
                }
            }
            catch (Exception e)
            {
                eout = e;
                object[] loggerMessage = { "DuplicateEDACSIPSystems()", eout.Message, eout.StackTrace };
                Logger.Error(Logger.ScreenType.iScreenType_EDACSIPSystemGridView, "EDACSIPSystemsGridViewModel", loggerMessage);
                throw;
            }

        }
        /// <summary>
        /// Overload that always runs a normal duplicate, never an import.
        /// </summary>
        public void DuplicateEDACSIPSystems()
        {
            DuplicateEDACSIPSystems(false);
        }
        ///<summary>
        /// To launch the site associated with the EDCSIP system.
        ///</summary>
        ///<returns> void </returns>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                // clicked is cast with as, so anything that is not an EDACSIPSystem leaves
                // SelectedSystem null. The next line then throws, and the error is logged and
                // rethrown.
                SelectedSystem = clicked as EDACSIPSystem;
                ((object)CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).Level4Name = SelectedSystem.CurrentSystemModel.Name;
                // IsEventAttached is set just around the site-list publish and cleared straight
                // after it.
                CurrentPersonalityModel.IsEventAttached = true;
                _eventAggregator.Publish(ViewModelEnum.ControlsTree_SiteList);
                CurrentPersonalityModel.IsEventAttached = false;


                // The hyperlink event carries the model of the clicked system. SelectedSystem is
                // then cleared, so it holds a value only during the click.
                _eventAggregator.Publish(new EDACSIPSysHyperlinkEA(SelectedSystem.CurrentEDACSIPSystemModel));
                SelectedSystem = null;
            }
            catch (Exception e)
            {
                object[] loggerMessage = { "HyperLinkClick(Object^ clicked)", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.iScreenType_EDACSIPSystemGridView, "EDACSIPSystemsGridViewModel", loggerMessage);
                throw;
            }
        }

        public void Morecomboclick(object message)
        {
            // The scan dialog gets the full systems list and the live selection. It opens as a
            // modal dialog without a taskbar entry, and only when LoadSystemList returns true.
            SystemScanViewModel obj = new SystemScanViewModel(_systemsViewModel.SystemsList, SelectedSystems);
            Dictionary<string, object> d = new Dictionary<string, object>();
            d.Add("ShowInTaskbar", false);
            if (obj.LoadSystemList())
                _windowManager.ShowDialog(obj, null, d);
        }

        /// <summary>
        /// Public form that snapshots the current selection and duplicates it on the calling
        /// thread, without a task or continuations.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            return AsyncDuplicateSets(SelectedSystems.ToList<object>());
        }

        /// <summary>
        /// Worker-task body of the duplicate and import flow. For each wrapper it does one of two
        /// things. During an overwriting import that finds a same-named system, it overwrites that
        /// system. Otherwise it creates a copy through CurrentPersonalityModel.DuplicateSystem and
        /// adds it to SystemsViewModel on the UI thread.
        /// </summary>
        private string AsyncDuplicateSets(System.Collections.Generic.List<object> systems)
        {

            // The list is a snapshot of the selection, so later changes to SelectedSystems made
            // from the UI thread do not disturb this loop.
            List<EDACSIPSystem> newSystems = new List<EDACSIPSystem>();
            System.Text.StringBuilder stringBuilder = null;
            foreach (EDACSIPSystem system in systems)
            {
                // The EDACSIP models are read afresh on each pass rather than once before the
                // loop.
                List<EDACSIPSystemModel> edacsipsystems = CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>();
                // A generated name is prepared up front. Outside an import it is not applied, so a
                // plain duplicate keeps whatever name DuplicateSystem gives it.
                string sysnm = _systemsViewModel.GenerateUniqueSystemName("EDIP");
                EDACSIPSystemModel edacsipSys = null;
                
                    // During import the imported name is kept by default. If an existing EDACSIP
                    // system has the same name, it is remembered in edacsipSys. Without overwrite
                    // the copy then gets a fresh generated name. Example: importing a system named
                    // A while an A exists gives the copy a generated name, but with overwrite the
                    // name A is kept and edacsipSys points at the existing A.
                    if (ImportViewModel.ImportInitiated == true)
                    {

                        sysnm = system.Name;

                        foreach (EDACSIPSystemModel temp in edacsipsystems)
                        {
                            if (temp.Name == system.Name)
                            {

                                edacsipSys = temp;
                                if (ImportViewModel._overwrite == false)
                                    sysnm = _systemsViewModel.GenerateUniqueSystemName("EDIP");
                                break;
                            }
                        }
                    }
                
              
                
                // For an overwriting import that found a match, SetOverrideProperty writes the
                // imported system's properties onto the existing one, and continue skips creating
                // a new system.
                if (ImportViewModel.ImportInitiated == true)
                {
                    if (((ImportViewModel.ImportInitiated == true) && (ImportViewModel._overwrite == true)))
                    {
                        if (edacsipSys != null)
                        {

                            if (((ImportViewModel.ImportInitiated == true) && (ImportViewModel._overwrite == true)))
                            {
                                ImportBase.SetOverrideProperty(new EDACSIPSystem(edacsipSys), new EDACSIPSystem(system.CurrentEDACSIPSystemModel), this.GetType());
                            }
                            continue;
                        }
                    }
                }
                   
                

                    // The import flag is passed through to DuplicateSystem. The new model is then
                    // wired to the personality's event aggregator and the shared voice
                    // annunciation utility.
                    EDACSIPSystemModel newEDACSIPSys = CurrentPersonalityModel.DuplicateSystem<EDACSIPSystemModel>(system.CurrentEDACSIPSystemModel, "EDIP", ImportViewModel.ImportInitiated);
                    newEDACSIPSys.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                    newEDACSIPSys.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                    // Only imports override the name; a plain duplicate keeps the name from
                    // DuplicateSystem.
                    if (ImportViewModel.ImportInitiated == true)
                    {
                        newEDACSIPSys.Name = sysnm;
                    }


                   EDACSIPSystem sys = new EDACSIPSystem(newEDACSIPSys);
                    sys.Type = SystemType.EASYS;
                   // Invoke blocks this worker until AddSystem has run on the UI thread, where
                   // collections bound to WPF controls have to be changed.
                   Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                       new System.Action<object>(_systemsViewModel.AddSystem),
                       sys);

                    // The property is assigned to itself so that its setter runs once the wrapper
                    // has been added.
                    sys.ProVoiceEncType = sys.ProVoiceEncType;
                    newSystems.Add(sys);
                
               
            }

            // After every copy exists, an import reassigns each new system's scan priority system
            // to itself, so that setter runs only once all imported systems are present.
            if(ImportViewModel.ImportInitiated==true)
            { foreach (EDACSIPSystem system in newSystems)
                  {
                    system.SelectedEdacsIpScanPrioritySystem= system.SelectedEdacsIpScanPrioritySystem;
                 }
            }
            if (stringBuilder != null)
                return stringBuilder.ToString();
            return null;
        }

        /// <summary>
        /// Success continuation, run on the UI context captured when the task was started. It
        /// resubscribes model events, stops the progress bar and refreshes HasSystems, then logs
        /// the end time unless an import is running.
        /// </summary>
        public void AsyncDuplicateEnd(System.Threading.Tasks.Task<string> value)
        {
            CurrentPersonalityModel.SystemsModel.SubscribeEvents();
            RPM2_Utilities.ProgressBar.StopProgressBarInUIThread();
            RaisePropertyChanged("HasSystems");
            if (((CommonFunctionalities.PersTimeLoggingEnable == true) && (ImportViewModel.ImportInitiated == false)))
            {
                System.DateTime now = System.DateTime.Now;
                Logger.Log(RPM2_Utilities.RPMLogType.Performance, "EADCSIP system duplicate end time : ", now.ToString("HH:mm:ss.fff",
                                System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Error continuation on the UI context. GetBaseException unwraps the task's
        /// AggregateException to the innermost exception. After the same cleanup as the success
        /// path, that exception is logged and its message shown to the user.
        /// </summary>
        private void AsyncDuplicateFailed(System.Threading.Tasks.Task<string> value)
        {
            Exception e = value.Exception.GetBaseException();
            CurrentPersonalityModel.SystemsModel.SubscribeEvents();
            RPM2_Utilities.ProgressBar.StopProgressBarInUIThread();
            RaisePropertyChanged("HasSystems");
            object[] loggerMessage = { "AsyncDuplicateSets()", e.Message, e.StackTrace };
            Logger.Error(Logger.ScreenType.iScreenType_EDACSIPSystemGridView, "EDACSIPSystemsGridViewModel", loggerMessage);
            RPMMessageBox.Show(e.Message, "Radio Personality Manager 2", MessageBoxButton.OK);
        }

        /// <summary>
        /// Builds the column headers of the detailed set grid in display order and returns true.
        /// When pHeader is null it adds nothing and returns false. Headers are appended, so entries
        /// already in the list stay in front.
        /// </summary>
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            string hdr;
            bool bRetValue = false;
            if (pHeader != null)
            {
                // Summary tab
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Name").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Type").ToString());
		 pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Site").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EDACSSys_LID").ToString());
		 pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("TrnkFreqSet").ToString());
		 pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EDACSIPgrpSet").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("LngName").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("VoiceAnnunciation").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("BackLED").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("AlrtTones").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("MobRadioOptOne").ToString());
                // XL radio types get a delay column right after each of the four option columns,
                // e.g. MobRadioOptOne followed by MobOptOneDelay.
                if (CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("MobOptOneDelay").ToString());
                }
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("MobRadioOptTwo").ToString());
                if (CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("MobOptTwoDelay").ToString());
                }
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("PortRadioOptOne").ToString());
                if (CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("PortOptOneDelay").ToString());
                }
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("PortRadioOptTwo").ToString());
                if (CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("PortOptTwoDelay").ToString());
                }
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("PwrLvl").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("PhoneCallSet").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("ICallSet").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("ConvPriority").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("ConvPriorityChannel").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("ConvPriorityTX").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("FailsoftChannel").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("SecKey").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Pow").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("ProScan").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EDGDataLID").ToString());
                // Each vocoder header joins two translated parts with a colon and a space.
                hdr = RPM2_Utilities.Translator.Translate.Translate("Vocoder").ToString();
                hdr += ": " + RPM2_Utilities.Translator.Translate.Translate("None").ToString(); pHeader.Add(hdr);
                hdr = RPM2_Utilities.Translator.Translate.Translate("Vocoder").ToString();
                hdr += ": " + RPM2_Utilities.Translator.Translate.Translate("ProVoc").ToString(); pHeader.Add(hdr);
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("SysEncryp").ToString());

                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("ICallPhoneVoiceMode").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("ICallPhoneKeyID").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("KeyBank").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EDACSSite").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EDACSLID").ToString());

                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("RadioTxtLinkIPAddr").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("RadioTxtLinkUDPPort").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("RadioTxtLinkLID").ToString());

                // P2Scans tab
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("listSystesmNotBeingScanned").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("listSystesmBeingScanned").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("cmbSystemScanPriority").ToString());

                // Per Data settings tab
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EmerDis").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EmerAudio").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("TimerOptions").ToString());

                // For MC50, APX2000 and XTL1500 the eight band headers are fixed English text;
                // every other radio uses translated keys. Both branches add eight columns, so the
                // column count does not depend on this choice.
                if ( this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Type_MC50) &&
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Type_APX2000) &&
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Type_XTL1500))
                {
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("VHFLow").ToString());
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("VHFHigh").ToString());
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("UHFLow").ToString());
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("UHFHigh").ToString());
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("SevenMLow").ToString());
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("SevenMHigh").ToString());
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EightMLow").ToString());
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EightMHigh").ToString());
                }
                else
                {
                    pHeader.Add("Mobile VHF Low");
                    pHeader.Add("Mobile VHF High");
                    pHeader.Add("Mobile UHF Low");
                    pHeader.Add("Mobile UHF High");
                    pHeader.Add("Mobile 700 MHz Low");
                    pHeader.Add("Mobile 700 MHz High");
                    pHeader.Add("Mobile 800 MHz Low");
                    pHeader.Add("Mobile 800 MHz High");
                }
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EnableMan").ToString());

                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("SystemIndex").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("KeystoreName").ToString());
                bRetValue = true;
            }
            return bRetValue;
        }

        /// <summary>
        /// Returns the live selection collection, not a copy, so a caller that changes it changes
        /// this view model's selection.
        /// </summary>
        public override ObservableCollection<object> GetSelectedSets()
        {
            return SelectedSystems;
        }

        /// <summary>
        /// Returns the translated no-selection message as the object the translator gives back,
        /// without converting it to a string.
        /// </summary>
        public override object DispNoSetSelectedErrMsg()
        {
            return RPM2_Utilities.Translator.Translate.Translate("NoEDACSIPSystemSelected");
        }

        /// <summary>
        /// Runs on a worker task started by ViewModelDeactivate. It deactivates every system view
        /// model in the list with argument true. Only if the list was non-empty does it drop all
        /// aggregator subscriptions registered under "EDACSIPSystem" in one bulk call. The task
        /// result is null.
        /// </summary>
        public string AsyncDeactivate()
        {

            bool bEvntUnSubscribe=false;
            foreach (EDACSIPSystem system in EDACSIPSystemsList)
            {
                system.ViewModelDeactivate(true);
                bEvntUnSubscribe = true;
            }

            if (bEvntUnSubscribe)
            {
                _eventAggregator.BulkUnSubscribe("EDACSIPSystem");
            }

            return null;
        }
        /// <summary>
        /// Continuation for the deactivate task. It does nothing and is attached only for
        /// successful completion.
        /// </summary>
        public void AsyncDeactivateEnd(System.Threading.Tasks.Task<string> value)
        {

        }

        /// <summary>
        /// The base deactivation runs synchronously first. Per-system teardown follows on a worker
        /// task, so this method returns before that teardown is done.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            CancellationToken cancelToken = CancellationToken.None;

                Func<string> func = new Func<string>(AsyncDeactivate);
                Task.Factory.StartNew<string>(func).ContinueWith(
                    (new Action<Task<string>>
                    (AsyncDeactivateEnd)),
                    cancelToken, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
        }


        /// <summary>
        /// Pass-through to the list owned by SystemsViewModel. Like the other properties marked
        /// YamlSerialize Never, it is left out of YAML serialization.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> EDACSIPSystemsList
        {
            get
            {
                return _systemsViewModel.EDACSIPSystemsList;
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public SystemsViewModel SystemsViewModelObject
        {
            get
            {
                return _systemsViewModel;
            }
        }

        /// <summary>
        /// Besides telling whether any EDACSIP system exists, every read notifies
        /// EDACSIPSystemsMaxCount and IsSystemsCountReached. So RaisePropertyChanged("HasSystems")
        /// elsewhere refreshes those two as well once the view reads it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSystems
        {
            [return: MarshalAs(UnmanagedType.U1)] get
            {
                if (_systemsViewModel.EDACSIPSystemsList.Count > 0)
                {
                    NotifyOfPropertyChange("EDACSIPSystemsMaxCount");
                    NotifyOfPropertyChange("IsSystemsCountReached");
                    return true;
                }
                else
                {
                    NotifyOfPropertyChange("EDACSIPSystemsMaxCount");
                    NotifyOfPropertyChange("IsSystemsCountReached");
                    return false;
                }
            }
        }

        /// <summary>
        /// Number of EDACSIP systems the grid could hold: the current EDACSIP count plus the slots
        /// still free in the whole personality. Example with MaxSystemCount 10 and 7 systems in
        /// total, 3 of them EDACSIP: 3 + (10 - 7) = 6. Returns 0 when either list is null.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int EDACSIPSystemsMaxCount
        {
            get
            {
                if (this.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>() != null && this.CurrentPersonalityModel.SystemsList != null)
                {
                    int remaningSystemCount = CommonFunctionalities.MaxSystemCount - this.CurrentPersonalityModel.SystemsList.Count;
                    return CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().Count + remaningSystemCount;
                }
                return 0;
            }
        }

        /// <summary>
        /// True while the personality holds fewer systems than MaxSystemCount, and also when
        /// SystemsList is null; false at or above the limit.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSystemsCountReached
        {
            [return: MarshalAs(UnmanagedType.U1)] get
            {
                if (this.CurrentPersonalityModel.SystemsList != null)
                {
                    if (this.CurrentPersonalityModel.SystemsList.Count < CommonFunctionalities.MaxSystemCount)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }                
                return true;
            }
        }

        /// <summary>
        /// The personality model's collection takes precedence whenever one is set; the local field
        /// is read only without a personality model. With a personality model, the setter writes
        /// both, so they hold the same object.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSystems
        {
             get
            {
                if (this.CurrentPersonalityModel != null)
                {
                    return CurrentPersonalityModel.SelectedSystems;
                }
                else
                {
                    return _selectedSystems;
                }
            }
             set
             {
                 if (this.CurrentPersonalityModel != null)
                 {
                     CurrentPersonalityModel.SelectedSystems = value;
                     _selectedSystems = value;
                 }
                 else
                 {
                     _selectedSystems = value;
                 }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public EDACSIPSystem SelectedSystem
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
        /// The setter notifies on every assignment, even when the value does not change.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowLimittedGridView
        {
            [return: MarshalAs(UnmanagedType.U1)] get
            {
                return _showLimittedGridView;
            }
            [param: MarshalAs(UnmanagedType.U1)] set
            {
                _showLimittedGridView = value;
                NotifyOfPropertyChange("ShowLimittedGridView");
            }
           
        }

        /// <summary>
        /// True for the listed radio IDs and for any radio that IsXLType accepts; false for every
        /// other radio.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Type_XG25) ||
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Type_XTL1500) ||
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Type_XTL2500) ||
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Type_XTL5000) ||
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Type_APX7000) ||
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Type_APX750000Z850) ||
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Type_APX6000) ||
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Type_APX7000L) ||
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Type_XG75) ||
                    CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return true;
                }
                return false;
            }
        }

    }
}
