/*
 * Backs the grid of EDACS trunked systems for the current personality: it adds, deletes,
 * duplicates and imports EDACS systems, builds the detailed grid's column headers and reports
 * count limits to bindings. The system list itself lives in a shared SystemsViewModel and the
 * selection lives on the current PersonalityModel, so this class mostly forwards work to them and
 * raises change notifications. Duplicate and import start AsyncDuplicateSets on a background task
 * that adds each copy through the UI dispatcher. AsyncDuplicateEnd then runs on the UI context to
 * stop the progress bar, resubscribe events and log any failure. Deactivation also runs on a
 * background task, and screen-type messages switch the grid between its limited and full layouts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Yaml.Serialization;


using Caliburn.Micro;

using RPM2_Model;
using RPM2_Utilities;

using System.Windows;
using System.Windows.Threading;
using System.Runtime.InteropServices;

namespace RPM2_ViewModel
{
     /// <summary>
     /// Exported through MEF under its own concrete type, so importers must ask for
     /// EDACSSystemsGridViewModel itself. It handles screen-type and EDACSSystem messages and takes
     /// part in import through ImportExport.
     /// </summary>
     [Export(typeof(EDACSSystemsGridViewModel))]

    [DefaultMember("Item")]

    public class EDACSSystemsGridViewModel : ErrorModelBase, IHandle<ViewScreenType>, IHandle<EDACSSystem>, ImportExport
    {
        #region  Methods
        /// <summary>
        /// Window manager used to show the system-scan dialog as a modal window.
        /// </summary>
        private readonly IDockAwareWindowManagers _windowManager;
        private ObservableCollection<object> _edacsSystemsList;
        ObservableCollection<object> _selectedSystems;
        /// <summary>
        /// Shared view model that owns the EDACS system list, creates and deletes systems and
        /// generates unique names. Most members here read it, so they need it to be set.
        /// </summary>
        SystemsViewModel _systemsViewModel;
        /// <summary>
        /// Set only for the length of a hyperlink click, then cleared again.
        /// </summary>
        private EDACSSystem _selectedSytem;
        /// <summary>
        /// True shows the limited grid layout. The constructor that receives dependencies starts it
        /// as true, and ViewScreenType messages change it afterwards.
        /// </summary>
        private bool _showLimittedGridView;


        /// <summary>
        /// Constructor used when the dependencies are passed in. The personality and window manager
        /// go to the base class, and the selection is set through SelectedSystems, so it lands on
        /// the current personality model when one exists.
        /// </summary>
        public EDACSSystemsGridViewModel(PersonalityModel personality, SystemsViewModel systemsViewModel, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            try
            {
                _edacsSystemsList = new ObservableCollection<object>();
                _windowManager = windowManager;
                _systemsViewModel = systemsViewModel;
                SelectedSystems = new ObservableCollection<object>();
                ShowLimittedGridView = true;
                NotifyOfPropertyChange(() => HasSystems);
            }
            catch (Exception)
            {
                // Disposes the half-built instance before rethrowing, so a failed construction
                // does not leave base-class resources behind.
                Dispose(true);
                throw;
            }


        }
        /// <summary>
        /// Parameterless constructor. It takes the SystemsViewModel from the distributor's current
        /// personality view model, and leaves _systemsViewModel null if there is none. The
        /// grid-view flag keeps its default of false here.
        /// </summary>
        public EDACSSystemsGridViewModel()
        {
            try
            {
                // With no current personality view model, _systemsViewModel stays null, and every
                // member that reads it needs it set later.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    SystemsViewModel systemsViewModel = PersonalityDistributor._currentPersViewModel.sytemsMainView;
                    this._systemsViewModel = systemsViewModel;
                }
                SelectedSystems = new ObservableCollection<object>();
                NotifyOfPropertyChange(() => HasSystems);
            }
            catch (Exception)
            {
                Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Every EDACSSystem message, whatever its content, makes this view model publish itself on
        /// the event aggregator. The argument is not read.
        /// </summary>
        public virtual void Handle(EDACSSystem pEDACSSystem)
        {
            _eventAggregator.Publish(this);
        }
        //Handle scren type change events
        public virtual void Handle(ViewScreenType message)
        {
            //change gridview layout based on view
            if (message == ViewScreenType.RADIO_SCREEN)
            {
                // The radio screen uses the full layout. Only these two screen types change the
                // flag, and any other message leaves it as it is.
                ShowLimittedGridView = false;
            }
            else if (message == ViewScreenType.DETAILED_GRIDVIEW)
            {
                ShowLimittedGridView = true;
            }
        }
        #endregion

        #region Process messages
        protected override void OnActivate()
        {


            base.OnActivate();
        }
        #endregion

        #region ImportExport

        /// <summary>
        /// Import hook that creates one blank EDACS system and returns it. It takes the last list
        /// entry, so it relies on CreateSystem appending the new system at the end.
        /// </summary>
        public virtual object AddData()
        {
            AddEDACSSystem();
            return _systemsViewModel.EDACSSystemsList[_systemsViewModel.EDACSSystemsList.Count - 1];
        }
        /// <summary>
        /// Import hook. Data must be a PersonalityModel holding the imported systems, or the cast
        /// throws and the error is logged and rethrown. Each EDACS model is wrapped and put into
        /// the shared selection, duplicated in import mode, and then removed from the source
        /// personality.
        /// </summary>
        public virtual void CompleteImport(object data)

        {
            try
            {
                List<EDACSSystemModel> SystemList = ((PersonalityModel)data).GetSystems<EDACSSystemModel>();

                foreach (EDACSSystemModel item in SystemList)
                {
                    // Fills the shared selection, so DuplicateEDACSSystems sees exactly the
                    // imported systems. Anything already selected is duplicated along with them.
                    SelectedSystems.Add(new EDACSSystem(item));
                }

                // Duplication only starts a background task and returns at once. The source
                // systems are removed and the selection is cleared before the copies exist, so
                // the task works on a copy of the selection taken before it starts.
                this.DuplicateEDACSSystems(true);
                foreach (EDACSSystemModel item in SystemList)
                {
                   ((PersonalityModel)data).RemoveSystem<EDACSSystemModel>(item, true);
                }
                SelectedSystems.Clear();

            }
            catch (Exception exception)
            {

                Object[] args = new Object[3];
                args[0] = "CompleteImport()";
                args[1] = exception.Message;
                args[2] = exception.StackTrace;
                Logger.Error(Logger.ScreenType.EDACSSYSTEMMDT, "EDACSSystemsGridViewModel", args);
                // Rethrown after logging so the calling import can see the failure.
                throw;
            }

        }
        #endregion

        #region Private methods
        /// <summary>
        /// Creates one EDACS system through the shared SystemsViewModel. System-model events are
        /// unsubscribed during creation and resubscribed afterwards. When this makes the list reach
        /// exactly one system, the toolbar is told that EDACS systems now exist.
        /// </summary>
        public void AddEDACSSystem()
        {
            try
            {

                CurrentPersonalityModel.SystemsModel.UnSubscribeEvents();
                // The argument selects the EDACS kind of system for CreateSystem.
                _systemsViewModel.CreateSystem("EDACSSYS");
                CurrentPersonalityModel.SystemsModel.SubscribeEvents();
                // Raising HasSystems also makes its getter re-announce EDACSSystemsMaxCount and
                // IsSystemsCountReached once a binding re-reads it.
                RaisePropertyChanged("HasSystems");
                // A count of exactly 1 means the list went from empty to non-empty, so the toolbar
                // is initialised only on that first add.
                if (_systemsViewModel.EDACSSystemsList.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.HasEDACSSystens));
                }
            }
            catch (Exception exception)
            {
                Object[] args = new Object[3];
                args[0] = "AddEDACSSystem()";
                args[1] = exception.Message;
                args[2] = exception.StackTrace;
                Logger.Error(Logger.ScreenType.EDACSSYSTEMMDT, "EDACSSystemsGridViewModel", args);
                throw;
            }

        }

        /// <summary>
        /// Deletes every selected EDACS system after three checks in turn: the license check, a
        /// refusal when an OpenSky system is selected, and the user's confirmation. The first two
        /// stop with a message box. A cancelled confirmation still refreshes HasSystems and the
        /// no-systems notice.
        /// </summary>
        public void DeleteEDACSSystems()
        {
            Object SelectedSystemObject = null;
            Exception exception = null;
            try
            {
                // Timing logs are written only when personality time logging is enabled, with
                // times formatted invariantly to the millisecond.
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime startTime = DateTime.Now;
                    Logger.Log(RPMLogType.Debug, "EDACS system delete start time : ", startTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                // Without the license the whole delete is refused, even for systems that need no
                // license.
                if (!AACUtility.Instance.CheckForLicense())
                {
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("AACSysDel").ToString(), "AAC Delete", MessageBoxButton.OK);

                    return;
                }
                //checks if opensky system is selected for delete
                if (IsOpenSkySysDelete(SelectedSystems))
                {
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("OpenSkyDelErrMsg").ToString(), "", MessageBoxButton.OK);
                    return;
                }

                // Deleting happens only if the user confirms in the shared dialog. The progress
                // bar wraps the whole loop.
                if (_systemsViewModel.DeleteConfirmationDialogHandle())
                {
                    RPM2_Utilities.ProgressBar.ShowProgressBar("Deleting Selected System(s)");
                    foreach (Object setObject in SelectedSystems)
                    {
                        SelectedSystemObject = setObject;
                        _systemsViewModel.DeleteSystem(SelectedSystemObject);
                    }
                    RPM2_Utilities.ProgressBar.StopProgressbar();
                }

                RaisePropertyChanged("HasSystems");
                // Once the last EDACS system is gone, other views are told that there are no
                // systems left.
                if (_systemsViewModel.EDACSSystemsList.Count == 0)
                {
                    _eventAggregator.Publish(ViewModelEnum.HasNOSystens);
                }
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime endTime = DateTime.Now;
                    Logger.Log(RPMLogType.Debug, "EDACS system delete end time : ", endTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
            }
            catch (Exception exp)
            {
                exception = exp;
                Object[] args = new Object[3];
                args[0] = "DeleteEDACSSystems()";
                args[1] = exception.Message;
                args[2] = exception.StackTrace;
                Logger.Error(Logger.ScreenType.EDACSSYSTEMMDT, "EDACSSystemsGridViewModel", args);
                throw;

            }
        }

        /// <summary>
        /// Duplicates the selected systems, or adds them as imported systems when bImportOperation
        /// is true. It checks the system-count limit first and then starts AsyncDuplicateSets on a
        /// background task. With an empty or null selection it does nothing beyond the optional
        /// timing log. It must be called on the UI thread, because
        /// TaskScheduler.FromCurrentSynchronizationContext throws when there is no synchronization
        /// context.
        /// </summary>
        public void DuplicateEDACSSystems([MarshalAs(UnmanagedType.U1)] bool bImportOperation)
        {
            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime startTime = DateTime.Now;
                Logger.Log(RPMLogType.Debug, "EDACS system duplicate start time : ", startTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }
            if (SelectedSystems != null && SelectedSystems.Count > 0)
            {
                int maxCount = CommonFunctionalities.MaxSystemCount;
                // Snapshot handed to the background task, so it keeps its own list whatever later
                // happens to the shared selection.
                List<object> systemsToDuplicate = SelectedSystems.ToList<object>();
                if (bImportOperation)
                {

                    // Count of other systems as returned for the TRUNKED type. It is used only in
                    // the overwrite limit check.
                    int OtherCount = CurrentPersonalityModel.GetOtherSystemCount(ModelSystemType.TRUNKED);
                    // With overwrite on, the selection alone and the selection plus OtherCount
                    // must each fit within maxCount. With overwrite off, the personality must be
                    // below maxCount and the existing plus selected systems must fit. For example,
                    // with maxCount 10, overwrite off, 8 existing and 3 selected, 8 + 3 = 11 is
                    // over the limit, so the message box is shown.
                    if ((!ImportViewModel._overwrite || SelectedSystems.Count <= maxCount) &&
                       (!ImportViewModel._overwrite || (SelectedSystems.Count + OtherCount) <= maxCount) &&
                       (ImportViewModel._overwrite || CurrentPersonalityModel.SystemsList.Count < maxCount) &&
                       (ImportViewModel._overwrite || (CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count) <= maxCount))
                    {
                        //All the systems will add in import scenario
                        var context = System.Threading.CancellationToken.None;

                        // The continuation runs whether or not AsyncDuplicateSets succeeds, so the
                        // progress bar is always stopped and events are resubscribed.
                        Task.Factory.StartNew(() => AsyncDuplicateSets(systemsToDuplicate))
                           .ContinueWith(AsyncDuplicateEnd, context, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                        // Shown after the task starts. The continuation on the UI context stops
                        // it.
                        RPM2_Utilities.ProgressBar.ShowProgressBarInUIThread("Importing EDACS System(s)");
                    }
                    else
                    {
                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                }
                else
                {
                    // Plain duplication needs room for at least one more system, a selection no
                    // bigger than the limit, and existing plus selected within the limit. For
                    // example, with a limit of 10, 6 existing and 4 selected gives exactly 10,
                    // which passes.
                    if ((CurrentPersonalityModel.SystemsList.Count < maxCount) && (SelectedSystems.Count <= maxCount) && ((CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count) <= maxCount))
                    {
                        var context = System.Threading.CancellationToken.None;

                        Task.Factory.StartNew(() => AsyncDuplicateSets(systemsToDuplicate))
                           .ContinueWith(AsyncDuplicateEnd, context, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                        RPM2_Utilities.ProgressBar.ShowProgressBarInUIThread("Duplicating Selected EDACS System(s)");
                    }
                    else
                    {
                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Parameterless overload for plain duplication from the UI, not import.
        /// </summary>
        public void DuplicateEDACSSystems()
        {
            DuplicateEDACSSystems(false);
        }
        /// <summary>
        /// Opens the detail view for a clicked system. It sets the level-4 name on the synopsis to
        /// the system's name, publishes a navigation message and then a hyperlink message carrying
        /// the system's model, and finally clears SelectedSystem. A click object that is not an
        /// EDACSSystem turns into null through 'as', so the failure is logged and rethrown.
        /// </summary>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                SelectedSystem = clicked as EDACSSystem;
                (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).Level4Name = SelectedSystem.CurrentSystemModel.Name;
                _eventAggregator.Publish(ViewModelEnum.GoToSystemView);
                _eventAggregator.Publish(new EDACSSysHyperlinkEA(SelectedSystem.CurrentEDACSSystemModel));
                SelectedSystem = null;
            }
            catch (Exception exception)
            {
                Object[] args = new Object[3];
                args[0] = "HyperLinkClick(Object^ clicked)";
                args[1] = exception.Message;
                args[2] = exception.StackTrace;
                Logger.Error(Logger.ScreenType.EDACSSYSTEMMDT, "EDACSSystemsGridViewModel", args);
                throw;
            }
        }
        /// <summary>
        /// Opens the system-scan dialog over all systems with the current selection, kept out of
        /// the taskbar. The dialog is shown only when LoadSystemList reports success.
        /// </summary>
        public void Morecomboclick(object message)
        {
            SystemScanViewModel systemScanViewModel = new SystemScanViewModel(_systemsViewModel.SystemsList, SelectedSystems);
            Dictionary<string, object> options = new Dictionary<string, object>();
            options.Add("ShowInTaskbar", false);
            if (systemScanViewModel.LoadSystemList())
            {
                _windowManager.ShowDialog(systemScanViewModel, null, options);
            }
        }
        /// <summary>
        /// Public overload that duplicates a snapshot of the current selection on the calling
        /// thread.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            return AsyncDuplicateSets(SelectedSystems.ToList<object>());
        }

        /// <summary>
        /// Worker for duplicate and import, run on a background task. For each system it either
        /// copies the imported values over a same-named existing system (import with overwrite), or
        /// creates a duplicate model, wraps it and adds it to the shared list through the UI
        /// dispatcher. It returns null.
        /// </summary>
        private string AsyncDuplicateSets(List<object> edacsSystemList)
        {
            EDACSSystem duplicateSetObj = null;
            EDACSSystemModel duplicatedSet = null;
            EDACSSystem selectedSetObject = null;
            string generateName = null;
            EDACSSystemModel overrideSetModel = null;
            StringBuilder extraInformation = null;

            // edacsSystemList is the copy of the selection taken before the task started, so the
            // loop is not affected if the shared collection changes meanwhile.
            List<EDACSSystem> DuplicatedSet = new List<EDACSSystem>();
            foreach (object set in edacsSystemList)
            {
                selectedSetObject = (EDACSSystem)set;
                // Re-read on every pass so that systems added in earlier passes count in the name
                // comparison below.
                List<EDACSSystemModel> EDACSSystemList = this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>();
                generateName = _systemsViewModel.GenerateUniqueSystemName("EDSY");
                overrideSetModel = null;
                // During import the copy keeps its source name. If a system with that name already
                // exists, it becomes the overwrite target, and without overwrite the copy gets a
                // fresh unique name instead. Only the first name match is used.
                if (ImportViewModel.ImportInitiated)
                {
                    generateName = selectedSetObject.Name;
                    foreach (EDACSSystemModel item in EDACSSystemList)
                    {
                        if (item.Name == selectedSetObject.Name)
                        {
                            overrideSetModel = item;

                            if (!ImportViewModel._overwrite)
                            {
                                generateName = _systemsViewModel.GenerateUniqueSystemName("EDSY");
                            }
                            break;

                        }
                    }
                }
                // When overwriting and a same-named system exists, its properties are set from the
                // imported system and no new system is created for this item.
                if (ImportViewModel.ImportInitiated && ImportViewModel.ImportInitiated && ImportViewModel._overwrite)
                {
                    if (overrideSetModel != null)
                    {
                        if (ImportViewModel.ImportInitiated && ImportViewModel._overwrite)
                        {
                            ImportBase.SetOverrideProperty(new EDACSSystem(overrideSetModel), new EDACSSystem(selectedSetObject.CurrentEDACSSystemModel), GetType());
                            continue;
                        }
                    }
                }

                // The third argument tells DuplicateSystem whether this is an import.
                duplicatedSet = CurrentPersonalityModel.DuplicateSystem<EDACSSystemModel>(selectedSetObject.CurrentEDACSSystemModel, "EDSY", ImportViewModel.ImportInitiated);
                duplicatedSet.SystemEventAggregator = this.CurrentPersonalityModel.PersonalityEventAggregator;
                duplicatedSet.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                // Only imports replace the model's name with the kept or generated one. Plain
                // duplicates keep the name DuplicateSystem gave them.
                if (ImportViewModel.ImportInitiated)
                {
                    duplicatedSet.Name = generateName;
                }
                duplicateSetObj = new EDACSSystem(duplicatedSet);
                duplicateSetObj.Type = SystemType.TRUNKED;

                // Adding goes through the UI dispatcher because the shared list is bound to the
                // UI. Invoke waits until the add has finished before the loop continues.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(_systemsViewModel.AddSystem), duplicateSetObj);
                duplicateSetObj.ProVoiceEncType = duplicateSetObj.ProVoiceEncType;

                DuplicatedSet.Add(duplicateSetObj);

            }

            // Runs only after every imported copy has been added, so the whole imported set is in
            // the list when each item's scan priority system is assigned again.
            if (ImportViewModel.ImportInitiated)
            {
                foreach (EDACSSystem item in DuplicatedSet)
                {
                   //ResPriority
                    item.SelectedEdacsScanPrioritySystem = item.SelectedEdacsScanPrioritySystem;
                }
            }

            if (extraInformation != null)
            {
                return extraInformation.ToString();
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Runs on the UI thread after a duplicate, whether or not it succeeded. It resubscribes
        /// personality events, stops the progress bar and logs any failure.
        /// </summary>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            CurrentPersonalityModel.SystemsModel.SubscribeEvents();
            RPM2_Utilities.ProgressBar.StopProgressBarInUIThread();
            if (value.IsFaulted)
            {
                Exception exception = value.Exception.GetBaseException();
                Object[] args = new Object[3];
                args[0] = "AsyncDuplicateSets()";
                args[1] = exception.Message;
                args[2] = exception.StackTrace;
                Logger.Error(Logger.ScreenType.EDACSSYSTEMMDT, "EDACSSystemsGridViewModel", args);
            }
            // Refreshes HasSystems and, through its getter, the count properties once the new
            // systems are in the list.
            RaisePropertyChanged("HasSystems");

            // 107782 Performance logging details. Ignore performance logging for import systems.
            if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
            {
                DateTime startTime = DateTime.Now;
                Logger.Log(RPMLogType.Debug, "EADCS system duplicate end time : ", startTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Appends the detailed grid's column headers in display order and returns true. With a
        /// null list it adds nothing and returns false. XL-type radios get a delay column after
        /// each mobile and portable option column. Mobile XL, XTS and XTL radios get fixed English
        /// band labels instead of the translated ones.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            string convPriorityChannel;
            string strVocoder;
            bool headersAdded = false;
            if (pHeader != null)
            {
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Name").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Type").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Site").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EDACSSys_LID").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("TrnkFreqSet").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EDACSgrpSet").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("LngName").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("VoiceAnnunciation").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("BackLED").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("AlrtTones").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("MobRadioOptOne").ToString());
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("MobOptOneDelay").ToString());
                }
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("MobRadioOptTwo").ToString());
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("MobOptTwoDelay").ToString());
                }

                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("PortRadioOptOne").ToString());
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("PortOptOneDelay").ToString());
                }
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("PortRadioOptTwo").ToString());
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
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
                // Each vocoder column header is the translated "Vocoder" label joined by ": " to
                // the translated vocoder name.
                convPriorityChannel = RPM2_Utilities.Translator.Translate.Translate("Vocoder").ToString();
                convPriorityChannel = convPriorityChannel + ": " + RPM2_Utilities.Translator.Translate.Translate("None").ToString();
                pHeader.Add(convPriorityChannel);
                //addition of Vocoder colmumn
                strVocoder = RPM2_Utilities.Translator.Translate.Translate("Vocoder").ToString();
                strVocoder = strVocoder + ": " + RPM2_Utilities.Translator.Translate.Translate("ProVoc").ToString();
                pHeader.Add(strVocoder);
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("SysEncryp").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("ICallPhoneVoiceMode").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("ICallPhoneKeyNumber").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("KeyBank").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("RadioTxtLinkIPAddr").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("RadioTxtLinkUDPPort").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("RadioTxtLinkLID").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("listSystesmNotBeingScanned").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("listSystesmBeingScanned").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("cmbSystemScanPriority").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EmerDis").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("EmerAudio").ToString());
                // Three mobile radio IDs take the fixed mobile band labels below, and every other
                // radio takes the translated band headers.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Mobile_XL) &&
                  CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Mobile_XTS) &&
                  CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Mobile_XTL))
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
                headersAdded = true;
            }
            return headersAdded;
        }
        /// <summary>
        /// Exposes the shared selection, so callers can change the same collection the grid uses.
        /// </summary>
        public override ObservableCollection<object> GetSelectedSets()
        {
            return SelectedSystems;
        }

        /// <summary>
        /// Returns the translated object as it comes, without turning it into a string.
        /// </summary>
        public override object DispNoSetSelectedErrMsg()
        {
            return RPM2_Utilities.Translator.Translate.Translate("NoEDACSSystemSelected");
        }

        #endregion

        #region Asynchronous Methods

        /// <summary>
        /// Background part of deactivation. It deactivates each EDACS system, and bulk-unsubscribes
        /// the EDACSSystem handlers only when there was at least one system. Always returns null.
        /// </summary>
        public string AsyncDeactivate()
        {
            bool entered = false;

            foreach (EDACSSystem edacsSystem in EDACSSystemsList)
            {
                edacsSystem.ViewModelDeactivate(true);
                entered = true;
            }
            if (entered)
            {
                _eventAggregator.BulkUnSubscribe("EDACSSystem");
            }
            return null;

        }
        public void AsyncDeactivateEnd(Task<string> value)
        {

        }
        #endregion
        #region Properties

        /// <summary>
        /// Live view of the list owned by the shared SystemsViewModel, not a copy.
        /// </summary>
        public ObservableCollection<object> EDACSSystemsList
        {
            get
            {
                return _systemsViewModel.EDACSSystemsList;
            }
        }
        public SystemsViewModel SystemsViewModelObject
        {
            get
            {
                return _systemsViewModel;
            }
        }
        /// <summary>
        /// Reading this property also raises change notifications for EDACSSystemsMaxCount and
        /// IsSystemsCountReached, so refreshing HasSystems keeps those bindings current too.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSystems
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (_systemsViewModel.EDACSSystemsList.Count > 0)
                {
                    NotifyOfPropertyChange(() => EDACSSystemsMaxCount);
                    NotifyOfPropertyChange(() => IsSystemsCountReached);

                    return true;
                }
                NotifyOfPropertyChange(() => EDACSSystemsMaxCount);
                NotifyOfPropertyChange(() => IsSystemsCountReached);

                return false;
            }
        }
        /// <summary>
        /// The number of EDACS systems the personality could hold: the EDACS systems it has now
        /// plus the free slots. For example, with a maximum of 10, 7 systems in all and 3 of them
        /// EDACS, 10 - 7 = 3 free slots, and 3 + 3 = 6. It returns 0 when either list is null.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int EDACSSystemsMaxCount
        {
            get
            {
                if (CurrentPersonalityModel.GetSystems<EDACSSystemModel>() != null && CurrentPersonalityModel.SystemsList != null)
                {
                    int mdtSysCount = CommonFunctionalities.MaxSystemCount - CurrentPersonalityModel.SystemsList.Count;
                    return (CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Count + mdtSysCount);
                }
                return 0;
            }
        }
        /// <summary>
        /// Returns false once the personality holds MaxSystemCount or more systems, and true
        /// otherwise, including when SystemsList is null.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSystemsCountReached
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count >= CommonFunctionalities.MaxSystemCount)
                {
                    return false;
                }
                return true;

            }

        }

        /// <summary>
        /// When a current personality model exists, the selection is stored on it and shared with
        /// it. Otherwise it stays in the local field. The setter writes to both places so the local
        /// copy matches.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSystems
        {
            get
            {
                if( CurrentPersonalityModel != null)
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

        [YamlSerialize(YamlSerializeMethod.Never)]
        public EDACSSystem SelectedSystem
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
        /// The setter always raises the change notification, even when the value does not change.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowLimittedGridView
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _showLimittedGridView;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _showLimittedGridView = value;
                NotifyOfPropertyChange(() => ShowLimittedGridView);
            }
        }
        /// <summary>
        /// True for the listed radio IDs and for any XL-type radio.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.GTR_8000) ||
                                 CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Mobile_XTL) ||
                                 CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTS5000_M3) ||
                                 CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTS5000_M3_700_800) ||
                                 CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTL5000_M3) ||
                                 CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTS2500_M3_700_800) ||
                                 CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Charlotte_UHF_VHF) ||
                                 CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.St_Paul_700_800_Petite) ||
                                 CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.St_Paul_UHF_VHF_Petite) ||
                                 CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return true;
                }
                return false;
            }
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Runs the base deactivation first, then deactivates the systems on a background task. The
        /// continuation runs on the calling UI context only if that task completes without fault or
        /// cancellation.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            var context = System.Threading.CancellationToken.None;

            Task.Factory.StartNew(AsyncDeactivate)
               .ContinueWith(AsyncDeactivateEnd, context, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
        }
        #endregion
    }

}
