/*
 * Backs the grid of P25 conventional systems: it adds, deletes, duplicates and imports systems,
 * builds the column headers for the detailed text export, and moves to a system's summary view
 * when its hyperlink is clicked. The system list itself lives in the injected SystemsViewModel,
 * and the selection lives in the current personality model when there is one, so other views see
 * the same data. Duplication and import are checked against the system limit and run on a worker
 * thread. That work adds each new system through the UI dispatcher, and AsyncDuplicateEnd then
 * runs on the UI context to resubscribe model events, stop the progress bar and refresh the
 * HasSystems bindings. Deactivation likewise deactivates every system on a worker thread.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Globalization;
using System.Text;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// ViewModel used by the P25 Conv Sets Grid.  This view model handles the following:
    /// a) Initializing the grid view
    /// b) Exposing collections and properties to which the grid binds
    /// c) Providing Commands used by the Grid
    /// d) Handling Direct Ui manipulation 
    /// </summary>
    [Export(typeof(P25ConvSystemsGridViewModel))]
    public class P25ConvSystemsGridViewModel : ViewModelBase, IHandle<ViewScreenType>, IHandle<P25ConvSystem>, ImportExport
    {
        #region **** Private Members

        /// <summary>
        /// Assigned by both constructors; no member shown here reads it.
        /// </summary>
        private readonly IDockAwareWindowManagers _windowManager;
        private ObservableCollection<object> _p25ConvSystemsList = new ObservableCollection<object>();
        /// <summary>
        /// Backing store for SelectedSystems, used on its own only while CurrentPersonalityModel is
        /// null; otherwise it mirrors the last value set.
        /// </summary>
        private ObservableCollection<object> _selectedSystems;
        /// <summary>
        /// Owns the shared P25ConvSystemsList and the create, delete, add and unique-name services
        /// that every command here delegates to.
        /// </summary>
        private SystemsViewModel _systemsViewModel;
        private P25ConvSystem _selectedSytem;
        /// <summary>
        /// Starts false and is set to true by the injecting constructor; the XAML constructor
        /// leaves it false.
        /// </summary>
        private bool _showLimitedGridView;       

        #endregion
        #region **** Constructor

        /// <summary>
        /// Constructor.  Initialize private variables and set-up the collections
        /// </summary>
        public P25ConvSystemsGridViewModel(PersonalityModel personality, SystemsViewModel systemsViewModel, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            _windowManager = windowManager;
            _systemsViewModel = systemsViewModel;
            // Goes through the SelectedSystems setter, so if CurrentPersonalityModel is already
            // available, the personality's shared selection is also replaced by this empty
            // collection.
            SelectedSystems = new ObservableCollection<object>();
            ShowLimitedGridView = true;
            // Reading HasSystems in turn raises change notifications for P25ConvSystemMaxCount and
            // IsSystemsCountReached, so this one notification refreshes all three bindings.
            NotifyOfPropertyChange("HasSystems");
        }

        /// <summary>
        /// XAML Constructor debug purpose only
        /// </summary>
        public P25ConvSystemsGridViewModel()
        {
            // Only when a personality view model is current are the aggregator, window manager and
            // systems view model taken from it; otherwise they stay unset and this instance is not
            // subscribed to any events.
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _eventAggregator.Subscribe(this);
                _windowManager = PersonalityDistributor._currentPersViewModel.perSynop.WindowManager;
                _systemsViewModel = PersonalityDistributor._currentPersViewModel.sytemsMainView;
            }

            SelectedSystems = new ObservableCollection<object>();
            NotifyOfPropertyChange("HasSystems");
        }

        #endregion

        #region IHandle<P25ConvSystem> Members
        
        /// <summary>
        /// Handling Eventaggregator on hyperlinnk click for system type
        /// </summary>
        /// <param name="p25ConvSys"></param>
        public virtual void Handle(P25ConvSystem p25ConvSys)
        {            
            // Ignores the received system and publishes this grid view model itself as the
            // message.
            _eventAggregator.Publish(this);
        }

        #endregion 

        #region IHandle<ViewScreenType> Members

        /// <summary>
        /// IHandle<ViewScreenType> Members
        /// </summary>
        /// <param name="message"></param>
        public virtual void Handle(ViewScreenType message)
        {
            // Any other screen type leaves ShowLimitedGridView as it is.
            if (message == ViewScreenType.VSSyStmTextScreen)
            {
                ShowLimitedGridView = false;
            }
            else if (message == ViewScreenType.VSSysSummaryandGridScreen)
            {
                ShowLimitedGridView = true;
            }
        }

        #endregion

        #region **** Overriden Functions

        /// <summary>
        /// Activates the view model.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
        }

        /// <summary>
        /// Creates a new P25 Conventional System.
        /// </summary>
        public virtual object AddData()
        {
            // The new system is expected to be appended to the shared list, so its last entry is
            // returned as the added data; an empty list after creation would make the index -1 and
            // throw.
            this.AddP25ConvSystem();
            return _systemsViewModel.P25ConvSystemsList[_systemsViewModel.P25ConvSystemsList.Count - 1];
        }

        /// <summary>
        /// Completes the importing of a set of Package from  Package.ZIP
        /// </summary>
        /// <param name="data">The System Model containing the imported document</param>
        public virtual void CompleteImport(object data)
        {
            try
            {
                // The imported personality is read here as a package, separate from
                // CurrentPersonalityModel, and its P25 conventional models become the source of
                // the copies.
                List<P25ConvSystemModel> importedSystemsList = ((PersonalityModel)data).GetSystems<P25ConvSystemModel>();

                foreach (P25ConvSystemModel currentSystem in importedSystemsList)
                {
                    // Each imported model is wrapped and put into the shared selection, because
                    // DuplicateP25ConvSystems works only on SelectedSystems.
                    SelectedSystems.Add(new P25ConvSystem(currentSystem));
                }

                // Passing true applies the import limit rules and the import naming and overwrite
                // handling; the selection is snapshotted inside the call, so the selection can be
                // cleared below while the worker is still copying.
                DuplicateP25ConvSystems(true);
                foreach (P25ConvSystemModel currentSystem in importedSystemsList)
                {
                    ((PersonalityModel)data).RemoveSystem<P25ConvSystemModel>(currentSystem, true);
                }
                // Empties the shared selection so the wrapped imported systems are not left
                // selected in the grid.
                SelectedSystems.Clear();                
            }
            catch (System.Exception e)
            {
                Logger.Error(Logger.ScreenType.Model, "P25ConvSystemsGridViewModel", "CompleteImport()", e.Message, e.StackTrace);
                // The failure is logged and then rethrown to the import caller.
                throw;
            }
        }

        #endregion

        #region **** Command/Methods Implementations


        /// <summary>
        /// Click handler for Add P25 Conv Systemls.
        /// </summary>        
        public void AddP25ConvSystem()
        {
            try
            {
                object newSystem = null;
                // Model events are paused only while CreateSystem runs and are turned back on
                // right after it returns; if CreateSystem throws, SubscribeEvents is not reached.
                CurrentPersonalityModel.SystemsModel.UnSubscribeEvents();
                newSystem = _systemsViewModel.CreateSystem("P25CONV");
                CurrentPersonalityModel.SystemsModel.SubscribeEvents();
                // Re-reading HasSystems also refreshes the max-count and limit-reached bindings.
                this.RaisePropertyChanged("HasSystems");

                //Fix for missing Personality Setting tab after System Creation.
                if (_systemsViewModel.P25ConvSystemsList.Count == 1)
                {
                    // The toolbar is initialized only on the change from zero systems to one;
                    // later additions skip this publish.
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.P25ConvSystemsTree));
                }
            }
            catch (System.Exception e)
            {
                Logger.Error(Logger.ScreenType.Model, "P25ConvSystemsGridViewModel", "AddP25ConvSystem()", e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Delete P25Conv System(s).
        /// </summary>
        public void DeleteP25ConvSystems()
        {
            System.Exception exception = null;
            try
            {
                // The start and end times are written only when performance logging is on; the
                // early returns below skip the end-time entry.
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime currentTime = DateTime.Now;
                    Logger.Log(RPMLogType.Performance, "P25Conv system delete start time : ", currentTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                //Use AACUtility for validating License
                if (!AACUtility.Instance.CheckForLicense()) 
                {
                    // Without a license the delete stops here, before any other check and before
                    // the selection is touched.
                    RPMMessageBox.Show(Translate.Translate("AACSysDel").ToString(), "AAC Delete", System.Windows.MessageBoxButton.OK);
                    return;
                }

                // A selection that involves an OpenSky system blocks the whole delete; nothing is
                // removed, not even the other selected systems.
                bool bIsOpenSkySys = this.IsOpenSkySysDelete(SelectedSystems);

                //AAC Delete Issue . Check for Openskies system exist in the Same personality.
                if (bIsOpenSkySys)
                {
                    RPMMessageBox.Show(Translate.Translate("OpenSkyDelErrMsg").ToString(), "", System.Windows.MessageBoxButton.OK);
                    return;
                }

                // Systems are deleted one at a time only after the user confirms; if the user
                // declines, nothing is deleted, but HasSystems is still refreshed below.
                if (_systemsViewModel.DeleteConfirmationDialogHandle())
                {
                    ProgressBar.ShowProgressBar("Deleting Selected System(s)");
                    foreach (object currentSystem in SelectedSystems)
                    {
                        _systemsViewModel.DeleteSystem(currentSystem);
                    }
                    ProgressBar.StopProgressbar();
                }
                this.RaisePropertyChanged("HasSystems");

                //Un-Subscribe the P25ConvSysViewModel and P25ConvSysToolbarVM after last system is deleted.
                if (_systemsViewModel.P25ConvSystemsList.Count == 0)
                {
                    // Once the last P25 conventional system is gone, the Personality view is
                    // published so that screens tied to these systems can close.
                    _eventAggregator.Publish(ViewModelEnum.Personality);
                }

                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime currentTime = DateTime.Now;
                    Logger.Log(RPMLogType.Performance, "P25Conv system delete end time : ", currentTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
            }
            catch (System.Exception e)
            {
                exception = e;
                Logger.Error(Logger.ScreenType.Model, "P25ConvSystemsGridViewModel", "DeleteP25ConvSystems()", e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Duplicate P25ConvSystem(s).
        /// </summary>
        public void DuplicateP25ConvSystems(bool bImportOperation)
        {
            System.Exception exception = null;
            try
            {
                // The start time is not logged during an import.
                if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
                {
                    DateTime currentTime = DateTime.Now;
                    Logger.Log(RPMLogType.Performance, "P25Conv system duplicate start time : ", currentTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                // An empty or null selection skips all limit checks and duplication; only the
                // end-time log may run.
                if (SelectedSystems != null && SelectedSystems.Count > 0)
                {
                    var maxSystemCount = CommonFunctionalities.MaxSystemCount;

                    if (bImportOperation)
                    {
                        //Limiting the system count while importing multiple systems
                        var otherSysCount = this.CurrentPersonalityModel.GetOtherSystemCount(ModelSystemType.P25CONVSYS);
                        // With overwrite, the selection alone and the selection plus the count
                        // from GetOtherSystemCount must both fit within the maximum. Without
                        // overwrite, the personality must be below the maximum and its count plus
                        // the selection must fit. Example with a maximum of 10 and 8 systems, no
                        // overwrite: importing 2 passes (8 < 10, 10 <= 10), and importing 3 fails
                        // (11 > 10).
                        if ((!ImportViewModel._overwrite || (SelectedSystems.Count <= maxSystemCount)) &&
                            (!ImportViewModel._overwrite || (SelectedSystems.Count + otherSysCount) <= maxSystemCount) &&
                            (ImportViewModel._overwrite || (CurrentPersonalityModel.SystemsList.Count < maxSystemCount)) &&
                            (ImportViewModel._overwrite || ((CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count) <= maxSystemCount)))
                        {
                            var cts = CancellationToken.None;
                            // The selection is copied here, before CompleteImport clears it.
                            var sourceSystems = SelectedSystems.ToList<object>();
                            // The duplication runs on a worker thread. AsyncDuplicateEnd is
                            // scheduled on the calling thread's synchronization context and runs
                            // whether the work completed or faulted, so the progress bar is
                            // stopped and events are resubscribed after a failure too.
                            Task.Factory.StartNew(() => AsyncDuplicateSets(sourceSystems)).ContinueWith(AsyncDuplicateEnd, cts, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                            // The progress bar is shown after the task starts, but the
                            // continuation is posted to this UI context and cannot run before this
                            // method returns, so the bar is always shown before AsyncDuplicateEnd
                            // stops it.
                            ProgressBar.ShowProgressBarInUIThread("Importing P25 Conventional System(s)");
                        }
                        else
                        {
                            // If the limit would be exceeded, the user is told and nothing is
                            // copied or started.
                            RPMMessageBox.Show(Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                            return;
                        }
                    }
                    else
                    {
                        // Same count rule as the import path without overwrite. Example with a
                        // maximum of 512 and 500 systems: duplicating 12 passes (512 <= 512), and
                        // duplicating 13 is refused.
                        if ((CurrentPersonalityModel.SystemsList.Count < maxSystemCount) && (SelectedSystems.Count <= maxSystemCount) &&
                            (CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count) <= maxSystemCount)
                        {
                            var cts = CancellationToken.None;
                            // The no-argument overload takes its snapshot of SelectedSystems on
                            // the worker thread, after the task has started, so it copies whatever
                            // is selected at that moment.
                            Task.Factory.StartNew(() => AsyncDuplicateSets()).ContinueWith(AsyncDuplicateEnd, cts, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                            ProgressBar.ShowProgressBarInUIThread("Duplicating Selected P25 Conventional System(s)");
                        }
                        else
                        {
                            RPMMessageBox.Show(Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                            return;
                        }
                    }
                }

                // This entry is written right after the work is scheduled, not when it finishes;
                // AsyncDuplicateEnd writes another end time once the copies are added, except
                // during an import.
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime currentTime = DateTime.Now;
                    Logger.Log(RPMLogType.Performance, "P25Conv system duplicate end time : ", currentTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
            }
            catch (System.Exception e)
            {
                exception = e;
                Logger.Error(Logger.ScreenType.Model, "P25ConvSystemsGridViewModel", "DuplicateP25ConvSystems(bool)", e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        ///  Duplicate P25Conv System(s).
        /// </summary>
        public void DuplicateP25ConvSystems()
        {
            // Grid command entry point; it only traces the call and delegates with false, so the
            // non-import limit rule and the generated "P25C" names apply.
            Logger.TraceEnterMethod(Logger.ScreenType.UI, "P25ConvSystemsGridViewModel", "DuplicateP25ConvSystems()");
            this.DuplicateP25ConvSystems(false);
            Logger.TraceExitMethod(Logger.ScreenType.UI, "P25ConvSystemsGridViewModel", "DuplicateP25ConvSystems()");
        }

        /// <summary>
        /// Hyperlink Click handler for from Systems view page.
        /// </summary>
        /// <param name="clicked"></param>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                // A clicked item that is not a P25ConvSystem becomes null, and the next line then
                // throws; the error is logged and rethrown by the catch below.
                SelectedSystem = clicked as P25ConvSystem;
                (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).Level4Name = SelectedSystem.CurrentSystemModel.Name;
                // IsEventAttached is true only for the duration of the navigation publish and is
                // reset before the hyperlink message is sent.
                CurrentPersonalityModel.IsEventAttached = true;
                _eventAggregator.Publish(ViewModelEnum.P25ConvSytemsMainSummaryView);
                CurrentPersonalityModel.IsEventAttached = false;
                // The hyperlink message carries the clicked system's model, and SelectedSystem is
                // reset afterwards, so it holds a value only during this handler.
                _eventAggregator.Publish(new P25ConSysHyperlinkEA(SelectedSystem.CurrentP25ConvSystemModel));
                SelectedSystem = null;
            }
            catch (System.Exception e)
            {
                Logger.Error(Logger.ScreenType.Model, "P25ConvSystemsGridViewModel", "HyperLinkClick()", e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Add P25 Conventional System Details Text Header.
        /// </summary>
        /// <returns></returns>
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            // Returns false and adds nothing when no list is given; otherwise it appends the
            // headers in a fixed order and returns true. That gives 56 columns, and 60 for an XL
            // radio type, which adds four delay columns.
            bool bStatus = false;

            if (pHeader != null)
            {
                pHeader.Add(Translate.Translate("Name").ToString());
                pHeader.Add(Translate.Translate("Type").ToString());
                pHeader.Add(Translate.Translate("P25ConvSet").ToString());
                pHeader.Add(Translate.Translate("Unitid").ToString());
                pHeader.Add(Translate.Translate("MDCID").ToString());
                pHeader.Add(Translate.Translate("CustomScanList").ToString());
                pHeader.Add(Translate.Translate("EDataConfig").ToString());
                pHeader.Add(Translate.Translate("ManufID").ToString());
                pHeader.Add(Translate.Translate("LCDDisplay").ToString());
                pHeader.Add(Translate.Translate("VoiceAnnunciation").ToString());
                pHeader.Add(Translate.Translate("BackLED").ToString());
                pHeader.Add(Translate.Translate("AlrtTones").ToString());
                pHeader.Add(Translate.Translate("MobRadioOptOne").ToString());

                // Each delay column follows the option column it belongs to; the same XL test is
                // repeated for all four, so XL headers come out as option, delay, option, delay.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pHeader.Add(Translate.Translate("MobOptOneDelay").ToString());
                }

                pHeader.Add(Translate.Translate("MobRadioOptTwo").ToString());

                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pHeader.Add(Translate.Translate("MobOptTwoDelay").ToString());
                }

                pHeader.Add(Translate.Translate("PortRadioOptOne").ToString());

                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pHeader.Add(Translate.Translate("PortOptOneDelay").ToString());
                }

                pHeader.Add(Translate.Translate("PortRadioOptTwo").ToString());

                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pHeader.Add(Translate.Translate("PortOptTwoDelay").ToString());
                }

                pHeader.Add(Translate.Translate("PwrLvl").ToString());
                pHeader.Add(Translate.Translate("ICallSet").ToString());
                pHeader.Add(Translate.Translate("LngName").ToString());
                pHeader.Add(Translate.Translate("SecKey").ToString());
                pHeader.Add(Translate.Translate("FNELID").ToString());
                pHeader.Add(Translate.Translate("EmeBhvr").ToString());
                pHeader.Add(Translate.Translate("TalkArdInd").ToString());
                pHeader.Add(Translate.Translate("EmerDis").ToString());
                pHeader.Add(Translate.Translate("EmerAudio").ToString());
                pHeader.Add(Translate.Translate("CGSEL").ToString());
                pHeader.Add(Translate.Translate("DTMF").ToString());
                pHeader.Add(Translate.Translate("ConTX").ToString());
                pHeader.Add(Translate.Translate("XLPClientVRMode").ToString());
                pHeader.Add(Translate.Translate("RadioTxtLinkIPAddr").ToString());
                pHeader.Add(Translate.Translate("RadioTxtLinkUDPPort").ToString());
                pHeader.Add(Translate.Translate("Encrypt").ToString());                
                pHeader.Add(Translate.Translate("SysDefKey").ToString());
                pHeader.Add(Translate.Translate("UnitRegis").ToString());
                pHeader.Add(Translate.Translate("TimerMins").ToString());
                pHeader.Add(Translate.Translate("WANwtwork").ToString());
                pHeader.Add(Translate.Translate("Allowmsgsend").ToString());
                pHeader.Add(Translate.Translate("AllowStd").ToString());
                pHeader.Add(Translate.Translate("AllowAthu").ToString());

                //Using bandsplit for checking radio as also Used to find the xl/xls frequencies. 
                //So not using this, menu file is required for showing exact WAN-003 band
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.WAN003) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.VAN001) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.WAN002))
                {
                    pHeader.Add((Translate.Translate("VHFLow").ToString()));
                    pHeader.Add((Translate.Translate("VHFHigh").ToString()));
                    pHeader.Add((Translate.Translate("UHFLow").ToString()));
                    pHeader.Add((Translate.Translate("UHFHigh").ToString()));
                    //Bandplans are not added for VAN-001.
                    pHeader.Add(Translate.Translate("SevenMLow").ToString());
                    pHeader.Add(Translate.Translate("SevenMHigh").ToString());
                    pHeader.Add(Translate.Translate("EightMLow").ToString());
                    pHeader.Add(Translate.Translate("EightMHigh").ToString());
                    pHeader.Add(Translate.Translate("NineMLow").ToString());
                    pHeader.Add(Translate.Translate("NineMHigh").ToString());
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
                    pHeader.Add("Mobile 900 MHz Low");
                    pHeader.Add("Mobile 900 MHz High");
                }

                //Addition of Use System Key and Use security Key in the Detail Set Text Export
                pHeader.Add(Translate.Translate("UseSystemKey").ToString());
                pHeader.Add(Translate.Translate("UseSecurityKey").ToString());

                //Addition of  System Index, Key Store Name and Data Inhibit in the Detailed Set and Print Preview Text Export
                pHeader.Add(Translate.Translate("SystemIndex").ToString());
                pHeader.Add(Translate.Translate("KeystoreName").ToString());
                pHeader.Add(Translate.Translate("DataInhibit").ToString());

                //Addition of RTT Retry, ERTT Retry Label in the Detailed Set and Print Preview Text Export
                pHeader.Add(Translate.Translate("RTTRetryLabel").ToString());
                pHeader.Add(Translate.Translate("ERTTRetryLabel").ToString());

                bStatus = true;
            }

            return bStatus;
        }

        /// <summary>
        /// Get SystemsGrid SelectedSet
        /// </summary>
        /// <returns></returns>
        public override ObservableCollection<object> GetSelectedSets()
        {
            // Returns the shared selection itself, not a copy, so changes made by the caller
            // affect the grid selection.
            return SelectedSystems;
        }

        /// <summary>
        /// Display No Set Selected Error Message
        /// </summary>
        /// <returns>message</returns>
        public override object DispNoSetSelectedErrMsg()
        {
            // Returns the untranslated result of Translate rather than a string, as the base
            // signature requires.
            return Translate.Translate("NoP25ConvSystemSelected");
        }

        /// <summary>
        /// Duplicate Selected P25 Conv Sets
        /// </summary>
        /// <returns></returns>
        public string AsyncDuplicateSets()
        {
            // The work loops over a snapshot of the selection, so the UI thread can change
            // SelectedSystems without breaking the enumeration.
            return AsyncDuplicateSets(SelectedSystems.ToList<object>());
        }

        // During import the snapshot is taken on the UI thread before the task is started, since
        // CompleteImport clears that selection right after.
        private string AsyncDuplicateSets(List<object> clonedCollection)
        {
            StringBuilder errorMessage = null;
            SystemModel duplicatedSystem;
            var duplicatedList = new ObservableCollection<object>();
            List<P25ConvSystem> duplicatedSystemsList = new List<P25ConvSystem>();

            // Each element is cast to P25ConvSystem, so any other object in the snapshot throws
            // InvalidCastException; that faults the task, and AsyncDuplicateEnd logs the error.
            foreach (P25ConvSystem currentSystem in clonedCollection)
            {
                // The system list is read again on each pass so the name match below also sees
                // systems added in earlier passes.
                List<P25ConvSystemModel> p25ConvSystemsList = CurrentPersonalityModel.GetSystems<P25ConvSystemModel>();
                // A unique "P25C" name is generated for every system; outside an import it is not
                // used here, because DuplicateSystem receives the prefix itself.
                string name = _systemsViewModel.GenerateUniqueSystemName("P25C");
                P25ConvSystemModel existingSystem = null;
                // On import the system keeps its own name, unless a system with that name already
                // exists and overwrite is off, in which case it gets a new unique name. Only the
                // first match is used.
                if (ImportViewModel.ImportInitiated)
                {
                    name = currentSystem.Name;
                    foreach (P25ConvSystemModel sys in p25ConvSystemsList)
                    {
                        if (sys.Name == currentSystem.Name)
                        {
                            existingSystem = sys;
                            if (!ImportViewModel._overwrite)
                            {
                                name = _systemsViewModel.GenerateUniqueSystemName("P25C");
                            }
                            break;
                        }
                    }                    
                }

                // With overwrite on and a same-named system found, the imported values are copied
                // onto the existing system and no new system is created for this entry.
                if (ImportViewModel.ImportInitiated && ImportViewModel.ImportInitiated && ImportViewModel._overwrite && existingSystem != null)
                {
                    //Override properties of Imported System to existing(non-persistent) system 
                    ImportBase.SetOverrideProperty(new P25ConvSystem(existingSystem), new P25ConvSystem(currentSystem.CurrentP25ConvSystemModel), (this.GetType()));
                    continue;
                }

                // The last argument tells the model whether this copy is part of an import.
                duplicatedSystem = CurrentPersonalityModel.DuplicateSystem<P25ConvSystemModel>(currentSystem.CurrentP25ConvSystemModel, "P25C", ImportViewModel.ImportInitiated);
                // The copy is given the personality's event aggregator and the shared voice
                // annunciation utility before it is wrapped and added.
                duplicatedSystem.SystemEventAggregator = this.CurrentPersonalityModel.PersonalityEventAggregator;
                duplicatedSystem.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                if (ImportViewModel.ImportInitiated)
                {
                    // The name chosen above replaces the one DuplicateSystem gave the copy, but
                    // only during an import.
                    duplicatedSystem.Name = name;
                }

                P25ConvSystem redoP25ConvSys = new P25ConvSystem(duplicatedSystem);
                // Dispatcher.Invoke runs AddSystem on the UI thread and blocks this worker until
                // it returns, so the bound collection is changed only on the UI thread, and in
                // order.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action<object>(_systemsViewModel.AddSystem), redoP25ConvSys);
                // Systems updated through the overwrite path are not in this list, so the
                // scan-name pass below skips them.
                duplicatedSystemsList.Add(redoP25ConvSys);
            }

            //P25 conventional with invalid rx custom scan is not informing correctly while importing
            //Importing P25conventional system associated scan sets
            if (ImportViewModel.ImportInitiated)
            {
                foreach (var i in duplicatedSystemsList)
                {
                    if (i.SelectedCustomScanName != "")
                    {
                        // Assigning the property its own value runs its setter again now that the
                        // system has been added; an empty scan name is skipped.
                        i.SelectedCustomScanName = i.SelectedCustomScanName;
                    }
                }
            }
            
            // The returned string reaches AsyncDuplicateEnd as the task result, which that method
            // does not read.
            if (errorMessage != null)
                return errorMessage.ToString();

            return null;
        }

        /// <summary>
        /// Async Duplicate End
        /// </summary>  
        /// <param name="value"></param>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            // A fault is logged with its innermost exception and is not rethrown, so the cleanup
            // below still runs and the UI stays usable.
            if (value.IsFaulted)
            {
                Exception baseException = value.Exception.GetBaseException();
                Logger.Error(Logger.ScreenType.Model, "P25ConvSystemsGridViewModel", "AsyncDuplicateSets()", baseException.Message, baseException.StackTrace);
            }
            // Model events are turned back on after every duplicate run, whether it succeeded or
            // failed.
            CurrentPersonalityModel.SystemsModel.SubscribeEvents();
            ProgressBar.StopProgressBarInUIThread();
            // Refreshing HasSystems also makes the limit bindings pick up the new system count.
            this.RaisePropertyChanged("HasSystems");

            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime currentTime = DateTime.Now;
                Logger.Log(RPMLogType.Performance, "P25Conv system duplicate end time : ", currentTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Async Deactivate
        /// </summary>        
        public string AsyncDeactivate()
        {
            // The bulk unsubscribe runs only if the list has at least one system; with an empty
            // list this method does nothing.
            bool bUnSubscribe = false;
            foreach (P25ConvSystem p25conv in P25ConvSystemsList)
            {
                // Runs on a worker thread started by ViewModelDeactivate, and deactivates each
                // wrapped system in list order.
                p25conv.ViewModelDeactivate(true);
                bUnSubscribe = true;
            }
            if (bUnSubscribe)
            {
                // One unsubscribe call is made by the "P25ConvSystem" name, not one per system.
                _eventAggregator.BulkUnSubscribe("P25ConvSystem");
            }
            return null;
        }

        /// <summary>
        /// Async deactivate end
        /// </summary>
        /// <param name="value"></param>
        public void AsyncDeactivateEnd(Task<string> value)
        {

        }

        #endregion
        #region **** Public Properties


        /// <summary>
        /// Property to bind the P25 Conventional Systems collections.  Used by the Systems Node Tree
        /// </summary>
        public ObservableCollection<object> P25ConvSystemsList
        {
            get
            {
                // Exposes the list owned by SystemsViewModel, so the grid and the tree bind to the
                // same collection instance.
                return _systemsViewModel.P25ConvSystemsList;
            }
        }

        /// <summary>
        /// Systems view model.
        /// </summary>
        public SystemsViewModel SystemsViewModelObject
        {
            get
            {
                return _systemsViewModel;
            }
        }

        /// <summary>
        /// Are there any systems defined?
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSystems
        {
            get
            {
                // Both branches raise the same two notifications; only the return value depends on
                // whether the list has any entries.
                if (_systemsViewModel.P25ConvSystemsList.Count > 0)
                {
                    //Notify for SystemCount change
                    NotifyOfPropertyChange("P25ConvSystemMaxCount");
                    NotifyOfPropertyChange("IsSystemsCountReached");
                    return true;
                }
                else
                {
                    //Notify for SystemCount change
                    NotifyOfPropertyChange("P25ConvSystemMaxCount");
                    NotifyOfPropertyChange("IsSystemsCountReached");
                    return false;                   
                }
            }
        }

        /// <summary>
        /// Get P25 Conv Systes Maximum Count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int P25ConvSystemMaxCount
        {
            // The result is the number of P25 conventional systems already present plus the free
            // slots left under the overall limit. Example with a maximum of 512 and 100 systems,
            // 30 of them P25 conventional: 512 - 100 = 412, and 30 + 412 = 442.
            get
            {
                //Limit conv sys to 512 minus avail sys
                if ((this.CurrentPersonalityModel.GetSystems<P25ConvSystemModel>() != null)&&(CurrentPersonalityModel.SystemsList != null))
                {
                    int systemLimiter = CommonFunctionalities.MaxSystemCount - CurrentPersonalityModel.SystemsList.Count;
                    return this.CurrentPersonalityModel.GetSystems<P25ConvSystemModel>().Count + systemLimiter;
                }
                else
                {
                    return 0;
                }               
            }
        }

        /// <summary>
        /// Get P25 Conv Systes Maximum Count flag based on maximum count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSystemsCountReached
        {
            // Returns false once the personality holds the maximum number of systems or more, and
            // true otherwise, including when SystemsList is null.
            get
            {
                if ((CurrentPersonalityModel.SystemsList != null) && (CurrentPersonalityModel.SystemsList.Count >= CommonFunctionalities.MaxSystemCount))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Selected Systems.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSystems
        {
            // While a personality is loaded, the selection is the personality's shared collection
            // rather than this view model's own field.
            get
            {
                if (CurrentPersonalityModel != null)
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
                // Setting the value updates both the personality's selection and the local field,
                // so the field still has a value if the personality is later gone.
                if (CurrentPersonalityModel != null)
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
        
        /// <summary>
        /// Selected System.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25ConvSystem SelectedSystem
        {
            // Plain field access with no change notification; HyperLinkClick sets it and then
            // clears it again.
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
        /// Gets or sets a value indicating whether show limited grid view
        /// Used for new view requirement making hyperlink work as trigger for events published.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowLimitedGridView
        {
            get
            {
                return _showLimitedGridView;
            }
            set
            {
                // Change notification is raised on every set, even when the value is the same.
                _showLimitedGridView = value;
                NotifyOfPropertyChange("ShowLimitedGridView");
            }
        }
        
        #endregion

        #region Helper methods and Properties

        /// <summary>
        /// Notifies the view model of view deactivation and deactivates the systems asynchronously.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // The base deactivation runs first on the calling thread; the per-system deactivation
            // then runs on a worker, and its empty continuation is posted back to the current UI
            // context.
            base.ViewModelDeactivate();

            var cts = CancellationToken.None;
            // TaskScheduler.FromCurrentSynchronizationContext throws InvalidOperationException
            // when the calling thread has no synchronization context, so this must be called from
            // the UI thread.
            Task.Factory.StartNew(() => AsyncDeactivate()).ContinueWith(AsyncDeactivateEnd, cts, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion
    }
}
