/*
 * Backs the conventional-systems grid: it lists the conventional systems held by a shared
 * SystemsViewModel, adds, deletes, duplicates and imports them, and switches between limited and
 * full grid layouts when ViewScreenType messages arrive from the event aggregator. Duplication and
 * import share one path. The selection is checked against the per-personality system limit, model
 * events are unsubscribed, and copies are made on a background task that hands each new system to
 * the UI thread through the dispatcher. A continuation on the UI context then resubscribes events
 * and stops the progress bar. The selection lives on the current personality model when one
 * exists, otherwise in a local field.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Collections.Generic;
using Caliburn.Micro;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Collections.ObjectModel;
using RPM2_Model;
using System.Windows.Documents;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;

using System.Linq;
using System.Windows.Threading;
using Microsoft.VisualBasic;
using Jalvelin.PersonalityComparer.ModelComparer;


namespace RPM2_ViewModel
{
    /// <summary>
    /// Registered with MEF under its own type, so a container can supply this class wherever
    /// ConvSystemsViewModel is imported.
    /// </summary>
    [Export(typeof(ConvSystemsViewModel))]
    public class ConvSystemsViewModel : ViewModelBase, IHandle<ViewScreenType>, ImportExport
    {
        #region Private Variables
        /// <summary>
        /// Used by Morecomboclick to open the system scan dialog modally.
        /// </summary>
        readonly IDockAwareWindowManagers _windowManager;

        ObservableCollection<Object> _convSystemsList = new ObservableCollection<Object>();

        /// <summary>
        /// Backing store read by SelectedSystems only when CurrentPersonalityModel is null; when a
        /// model exists, the setter writes both this field and the model.
        /// </summary>
        private ObservableCollection<Object> _selectedSystems;

        /// <summary>
        /// Shared owner of ConvSystemsList; it creates, deletes, names and adds the actual systems,
        /// and this class delegates to it.
        /// </summary>
        private SystemsViewModel _systemsViewModel;

        /// <summary>
        /// Holds the clicked system only for the duration of HyperLinkClick, which sets it back to
        /// null at the end.
        /// </summary>
        private ConvSystem _selectedSytem;

        // Indicates whether it shows limitted grid view or full grid view
        private bool _showLimittedGridView = false;
        #endregion Private Variables

        /// <summary>
        /// ConvSystemsViewModel
        /// Details: Used to  initialize a new instance of the SystemsViewModel class. 
        /// </summary>
        /// <param name="personality"></param>
        /// <param name="systemsViewModel"></param>
        /// <param name="windowManager"></param>
        public ConvSystemsViewModel(PersonalityModel personality, SystemsViewModel systemsViewModel,
            IDockAwareWindowManagers windowManager) : base(personality,windowManager)
        {
            _windowManager = windowManager;
            _systemsViewModel = systemsViewModel;
            // With a personality model in place, the SelectedSystems setter stores this new empty
            // collection on that model as well as in the field.
            SelectedSystems = new ObservableCollection<object>();
            // This constructor starts in limited grid view; the default constructor leaves the
            // flag at its initial false.
            ShowLimittedGridView = true;
            // Reading HasSystems also raises ConvSystemMaxCount and IsSystemsCountReached, so this
            // one notification refreshes all three bindings.
            NotifyOfPropertyChange("HasSystems");
        }


        /// <summary>
        /// Default Constructor
        /// </summary>
        public ConvSystemsViewModel()
        {
            // Pub Sub Events to change over grid views and handle section displays
            _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            // Subscribing is what routes ViewScreenType messages to Handle;
            // PersonalityDistributor._currentPersViewModel must already be set, or these lookups
            // throw.
            _eventAggregator.Subscribe(this);
            _windowManager = PersonalityDistributor._currentPersViewModel.perSynop.WindowManager;
            PersonalityViewModel perObj = PersonalityDistributor._currentPersViewModel;
            // Takes the systems view model from the current personality view model, so both share
            // one ConvSystemsList.
            _systemsViewModel = perObj.sytemsMainView;
            SelectedSystems = new ObservableCollection<Object>();
            NotifyOfPropertyChange("HasSystems");
        }

        public virtual void Handle(ViewScreenType message)
        {
            // Summarygridview sets the limited flag to false and Fullgridview sets it to true; any
            // other message value leaves the layout unchanged.
            if (message == ViewScreenType.Summarygridview)
            {
                ShowLimittedGridView = false;
            }
            else if (message == ViewScreenType.Fullgridview)
            {
                ShowLimittedGridView = true;
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();
        }


        /// <summary>
        /// AddData
        /// Details: To add new ConvSystem System
        /// </summary>
        /// <returns></returns>
        public virtual object AddData()
        {
            // Relies on AddConvSystem having appended the new system as the last entry of
            // ConvSystemsList; if creation throws, the exception propagates before this lookup.
            AddConvSystem();
            return _systemsViewModel.ConvSystemsList[_systemsViewModel.ConvSystemsList.Count - 1];
        }

        /// <summary>
        /// CompleteImport
        /// Details: To import the conveintional systems from imported
        /// </summary>
        /// <param name="data"></param>
        public virtual void CompleteImport(object data)
        {
            try
            {
                // If data is not a PersonalityModel, the cast yields null and the following call
                // throws; the catch below logs and rethrows it.
                PersonalityModel impPersonality = data as PersonalityModel;
                foreach (ConvSystemModel system in impPersonality.GetSystems<ConvSystemModel>())
                {
                    // Wraps each imported model in a ConvSystem and places it in the shared
                    // selection, which DuplicateSystems(true) then copies into this personality.
                    SelectedSystems.Add(new ConvSystem(system));
                }

                // Import mode applies the import limit rule and the overwrite-by-name handling in
                // AsyncDuplicateSets; it returns as soon as the background copy is started.
                DuplicateSystems(true);

                // Because DuplicateSystems only starts the copy, this removal from the imported
                // personality can run while copies are still being made.
                foreach (ConvSystemModel system in impPersonality.GetSystems<ConvSystemModel>())
                {
                    impPersonality.RemoveSystem<ConvSystemModel>(system, true);
                }
                // Empties the shared selection so no imported wrappers stay selected in the grid
                // afterwards.
                SelectedSystems.Clear();
            }
            catch (Exception ex)
            {
                // Logs the method name, message and stack trace under the Systems screen, then
                // rethrows with the original stack.
                Object[] param = { "CompleteImport()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Systems, "ConvSystemsViewModel", param);
                throw;
            }
        }

        /// <summary>
        /// AddConvSystem()
        /// Adds a New Conventional System to the Radio
        /// </summary>
        public void AddConvSystem()
        {
            try
            {
                Object newSystem = null;

                // Model events are switched off around CreateSystem and back on after it; if
                // CreateSystem throws, the resubscribe line is skipped and the exception is logged
                // and rethrown.
                CurrentPersonalityModel.SystemsModel.UnSubscribeEvents();
                newSystem = _systemsViewModel.CreateSystem("CONV");
                CurrentPersonalityModel.SystemsModel.SubscribeEvents();

                RaisePropertyChanged("HasSystems");

                // A count of exactly 1 means the first conventional system was just created, so
                // the Systems toolbar is initialized once; DeleteSystems removes it again when the
                // count returns to 0.
                if (_systemsViewModel.ConvSystemsList.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.Systems));
                }
            }
            catch (Exception ex)
            {
                Object[] param = { "AddConvSystem()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Systems, "ConvSystemsViewModel", param);
                throw;
            }

        }

        /// <summary>
        /// DeleteSystem
        /// </summary>
        public void DeleteSystems()
        {
            try
            {
                // The start time is logged here and the end time in the finally block, so an end
                // time is written even after the early returns and on exceptions.
                if (CommonFunctionalities.PersTimeLoggingEnable == true)
                {
                    DateTime now = DateTime.Now;
                    Logger.Log(RPMLogType.Debug, "Conventional system delete start time : ", now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                // to check AAC sys delete
                if (!AACUtility.Instance.CheckForLicense())
                {
                    // Returns before the confirmation dialog, so no system in the selection is
                    // deleted.
                    RPMMessageBox.Show(Translate.Translate("AACSysDel").ToString(), "AAC Delete", MessageBoxButton.OK);
                    return;
                }
                // If IsOpenSkySysDelete returns true for the selection, the whole delete is
                // refused, not just part of it.
                if (IsOpenSkySysDelete(SelectedSystems))
                {
                    RPMMessageBox.Show(Translate.Translate("OpenSkyDelErrMsg").ToString(), "", MessageBoxButton.OK);
                    return;
                }
                // Only a confirmed dialog deletes; on decline the code still falls through to the
                // HasSystems notification and the toolbar check.
                if (_systemsViewModel.DeleteConfirmationDialogHandle())
                {
                    ProgressBar.ShowProgressBar("Deleting Selected System(s)");
                    // Model events stay unsubscribed for the whole batch and are resubscribed once
                    // after the loop, rather than around each single delete.
                    CurrentPersonalityModel.SystemsModel.UnSubscribeEvents();

                    foreach (object sys in SelectedSystems)
                    {
                        _systemsViewModel.DeleteSystem(sys);
                    }

                    CurrentPersonalityModel.SystemsModel.SubscribeEvents();
                    ProgressBar.StopProgressbar();
                }

                RaisePropertyChanged("HasSystems");
                // Mirrors AddConvSystem: when the last conventional system is gone, the toolbar is
                // removed.
                if (_systemsViewModel.ConvSystemsList.Count == 0)
                {
                    _eventAggregator.Publish(ViewModelEnum.RemoveToolBar);
                }
            }
            catch (Exception ex)
            {
                Object[] param = { "DeleteSystems()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Systems, "ConvSystemsViewModel", param);
                throw;
            }
            finally
            {
                if (CommonFunctionalities.PersTimeLoggingEnable == true)
                {
                    DateTime endTime = DateTime.Now;
                    Logger.Log(RPMLogType.Debug, "Conventional system delete end time : ", endTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// bImportOperation chooses the limit rule and the progress message; both modes then share
        /// the same background copy and UI-thread continuation.
        /// </summary>
        public void DuplicateSystems(bool bImportOperation)
        {
            // Timing is logged only outside imports; AsyncDuplicateEnd logs the end time under the
            // same condition.
            if (CommonFunctionalities.PersTimeLoggingEnable == true && ImportViewModel.ImportInitiated == false)
            {
                DateTime now = DateTime.Now;
                Logger.Log(RPMLogType.Debug, "Conventional system duplicate start time : ", now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }

            bool maxNoOfSysExceeded = false;
          

            // A null or empty selection does nothing at all: no message, no task, no change to
            // event subscriptions.
            if (SelectedSystems != null && SelectedSystems.Count > 0)
            {
                // Limit on the total number of systems of all types in one personality.
                int nSysMaxPerPers = CommonFunctionalities.MaxSystemCount;

                if (bImportOperation)
                {
                    // Count returned by GetOtherSystemCount for CONVENTIONAL, used only by the
                    // overwrite checks below.
                    int nOtherSys = CurrentPersonalityModel.GetOtherSystemCount(ModelSystemType.CONVENTIONAL);

                    // With overwrite on, the selection must fit the limit both alone and together
                    // with nOtherSys; with overwrite off, the personality must be below the limit
                    // and its total plus the selection must fit. Example with a limit of 10, 8
                    // systems present and 3 selected, overwrite off: 8 < 10 holds, but 8 + 3 = 11
                    // > 10, so the import is refused.
                    if (!((!ImportViewModel._overwrite || (SelectedSystems.Count <= nSysMaxPerPers)) &&
                        ((!ImportViewModel._overwrite) || (SelectedSystems.Count + nOtherSys <= nSysMaxPerPers)) &&
                        ((ImportViewModel._overwrite) || (CurrentPersonalityModel.SystemsList.Count < nSysMaxPerPers)) &&
                        ((ImportViewModel._overwrite) || (CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count <= nSysMaxPerPers))))
                    {
                        //Disable import operation;
                        maxNoOfSysExceeded = true;
                    }
                }
                else
                {
                    // Duplicate rule: the personality must be below the limit and its total plus
                    // the selection must not exceed it. With a limit of 10 and 7 systems present,
                    // 3 selected gives 10 and is allowed, while 4 selected gives 11 and is
                    // refused.
                    if (!((CurrentPersonalityModel.SystemsList.Count < nSysMaxPerPers) &&
                       (SelectedSystems.Count <= nSysMaxPerPers) &&
                       (((CurrentPersonalityModel.SystemsList.Count) + SelectedSystems.Count) <= nSysMaxPerPers)))
                    {
                        //Disable duplicate operation;
                        maxNoOfSysExceeded = true;
                    }
                }
                

                if (!maxNoOfSysExceeded)
                {
                    // Resubscribed in AsyncDuplicateEnd, which runs on the UI context after the
                    // copy task ends.
                    CurrentPersonalityModel.SystemsModel.UnSubscribeEvents();

                    CancellationToken cancelToken = CancellationToken.None;
                    List<Object> systemsToDuplicate = SelectedSystems.ToList<Object>();
                    // The continuation runs when the copy task ends, whether it ran to completion
                    // or faulted, and is scheduled on the captured UI context, so events are
                    // resubscribed and the progress bar stopped on the UI thread.
                    Task.Factory.StartNew<string>(() => AsyncDuplicateSets(systemsToDuplicate)).ContinueWith(AsyncDuplicateEnd, cancelToken, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                    // The progress bar is shown after the task is started; only the message text
                    // depends on the import flag.
                    if (bImportOperation)
                    {
                        ProgressBar.ShowProgressBarInUIThread("Importing Conventional System(s)");
                    }
                    else
                    {
                        ProgressBar.ShowProgressBarInUIThread("Duplicating Selected Conventional System(s)");
                    }
                }
                else
                {                    
                    // Refusal shows the limit message and leaves everything unchanged; events were
                    // never unsubscribed on this branch.
                    RPMMessageBox.Show(Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    return;
                }
            }
        }

        /// <summary>
        /// Duplicates the current selection using the non-import limit rule.
        /// </summary>
        public void DuplicateSystems()
        {
            DuplicateSystems(false);
        }





        /// <summary>
        /// HyperLinkClick
        /// Navigates to ConvSystem Screen
        /// </summary>
        /// <param name="clicked"></param>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                // clicked must be a ConvSystem; anything else yields null and the next line
                // throws, which is logged and rethrown.
                SelectedSystem = clicked as ConvSystem;
                ((PersonalitySynopsisViewModel)CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = SelectedSystem.CurrentSystemModel.Name;
                // IsEventAttached is true only while the Systems navigation message is published
                // and is cleared before the hyperlink message goes out.
                CurrentPersonalityModel.IsEventAttached = true;
                _eventAggregator.Publish(ViewModelEnum.Systems);
                CurrentPersonalityModel.IsEventAttached = false;
                // Sent after the navigation message, carrying the clicked system's conventional
                // model.
                _eventAggregator.Publish(new ConSysHyperlinkEA(SelectedSystem.CurrentConvSystemModel));
                // Cleared so SelectedSystem holds a value only during this call.
                SelectedSystem = null;
            }
            catch (Exception ex)
            {
                Object[] param = { "HyperLinkClick(Object^ clicked)", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Systems, "ConvSystemsViewModel", param);
                throw;
            }

        }

        /// <summary>
        /// Morecomboclick
        /// Oprn the system scan window
        /// </summary>
        /// <param name="message"></param>
        public void Morecomboclick(Object message)
        {

            // The scan dialog receives every system from SystemsViewModel together with the
            // current selection.
            var viewModel = new SystemScanViewModel(_systemsViewModel.SystemsList, SelectedSystems);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // Window setting passed to the window manager so the dialog gets no taskbar entry.
            dictionary.Add("ShowInTaskbar", false);
            // The dialog is shown modally only when LoadSystemList returns true; otherwise nothing
            // opens.
            if (viewModel.LoadSystemList())
            {
                _windowManager.ShowDialog(viewModel
                    , null, dictionary);
            }

        }

        /// <summary>
        /// AsyncDuplicateSets
        /// Clone the selected systems and set the owner
        /// </summary>
        /// <returns></returns>
        public string AsyncDuplicateSets()
        {
            // The public overload takes its own snapshot of the selection before copying.
            return AsyncDuplicateSets(SelectedSystems.ToList<Object>());
        }

        // The selection is copied on the UI thread before the task starts, because the import path
        // clears SelectedSystems while this task may still be iterating.
        private string AsyncDuplicateSets(List<Object> copiedSystems)
        {
            // Stays empty in this method, so every path ends by returning null.
            string error = string.Empty;

            List<BaseSystem> systemsList = new List<BaseSystem>();

            // Each item must be a ConvSystem; any other object throws an invalid cast inside the
            // task, and AsyncDuplicateEnd logs it.
            foreach (ConvSystem sys in copiedSystems)
            {
                // Read again for each system inside the loop rather than once before it.
                List<ConvSystemModel> existSystems = CurrentPersonalityModel.GetSystems<ConvSystemModel>();

                // A plain duplicate always gets a fresh unique CONV name; imports may replace it
                // below.
                string duplicateName = _systemsViewModel.GenerateUniqueSystemName("CONV");
                ConvSystemModel existSys = null;
                // An import keeps its own name unless a system with that name already exists and
                // overwrite is off. Example: importing Fire when Fire exists gives a new unique
                // name without overwrite, while with overwrite the existing Fire is updated below.
                if (ImportViewModel.ImportInitiated)
                {
                    duplicateName = sys.Name;
                    existSys = existSystems.Where(a => a.Name == sys.Name).FirstOrDefault();
                    if (existSys != null && ImportViewModel._overwrite == false)
                        duplicateName = _systemsViewModel.GenerateUniqueSystemName("CONV");
                }

                // Overwrite path: the imported system's properties are applied to the existing
                // same-named system, no new system is created, and the item is not added to
                // systemsList.
                if (ImportViewModel.ImportInitiated && ImportViewModel.ImportInitiated == true &&
         ImportViewModel._overwrite && existSys != null)
                {
                    ImportBase.SetOverrideProperty(new ConvSystem(existSys), new ConvSystem(sys.CurrentConvSystemModel), this.GetType());
                    continue;
                }

                // The copy is made by the personality model, which is told whether this is an
                // import.
                ConvSystemModel newSys = CurrentPersonalityModel.DuplicateSystem<ConvSystemModel>(sys.CurrentConvSystemModel, "CONV", ImportViewModel.ImportInitiated);

                // Wires the new copy to the personality's event aggregator and the shared voice
                // annunciation instance.
                newSys.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                newSys.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                if (ImportViewModel.ImportInitiated)//check the import operation and set the name
                {
                    newSys.Name = duplicateName;
                }

                ConvSystem tcSys = new ConvSystem(newSys);
                systemsList.Add(tcSys);
                // Dispatcher.Invoke runs AddSystem synchronously on the UI thread, because
                // collections bound to WPF views must be changed there; the loop waits for each
                // add, so systems are added in selection order.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, _systemsViewModel.AddSystem, tcSys);
            }

            //For custom scan set selection in summary grid view
            if (ImportViewModel.ImportInitiated)
            {
                // Assigning the property its own value reruns its setter for each newly added
                // system with a non-empty custom scan name; overwritten systems are not in this
                // list.
                foreach (ConvSystem csys in systemsList)
                {
                    if (csys.SelectedCustomScanName != "")
                    {
                        csys.SelectedCustomScanName = csys.SelectedCustomScanName;
                    }
                }
            }

            if (error.Length > 0)
            {
                return error;
            }

            // Null means the copy finished with no error text collected.
            return null;
        }

        /// <summary>
        /// AsyncDuplicateEnd
        /// To End the copied system 
        /// </summary>
        /// <param name="value"></param>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            // A faulted task's base exception is logged and not rethrown, so the steps below run
            // whether or not the copy succeeded.
            if (value.IsFaulted)
            {
                Exception baseEx = value.Exception.GetBaseException();
                Object[] param = { "AsyncDuplicateSets()", baseEx.Message, baseEx.StackTrace };
                Logger.Error(Logger.ScreenType.Systems, "ConvSystemsViewModel", param);
            }
            // Pairs with the unsubscribe in DuplicateSystems; it runs here so events come back
            // only after every copy has been added.
            CurrentPersonalityModel.SystemsModel.SubscribeEvents();
            ProgressBar.StopProgressBarInUIThread();
            // Through the HasSystems getter this also refreshes ConvSystemMaxCount and
            // IsSystemsCountReached.
            RaisePropertyChanged("HasSystems");
            if (CommonFunctionalities.PersTimeLoggingEnable == true && ImportViewModel.ImportInitiated == false)
            {
                DateTime nowT = DateTime.Now;
                Logger.Log(RPMLogType.Debug, "Conventional system duplicate end time : ", nowT.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }

        }

        #region name of the class
        /// <summary>
        /// Function name   : AddDetailedSetGridHeader
        /// Description     :  Function to add detailed Set Grid Header
        /// </summary>
        /// <param name="pHeader"></param>
        /// <returns></returns>

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            // Returns false and adds nothing when pHeader is null; otherwise it appends every
            // column header in a fixed order and returns true.
            string str;
            string str1;
            bool bIsHeaderAdded = false;
            if (pHeader != null)
            {
                pHeader.Add(Translate.Translate("Name").ToString());
                pHeader.Add(Translate.Translate("Type").ToString());
                pHeader.Add(Translate.Translate("ConSet").ToString());
                pHeader.Add(Translate.Translate("MDCID").ToString());
                pHeader.Add(Translate.Translate("CustomScanList").ToString());
                pHeader.Add(Translate.Translate("LngName").ToString());
                pHeader.Add(Translate.Translate("VoiceAnnunciation").ToString());
                pHeader.Add(Translate.Translate("BackLED").ToString());
                pHeader.Add(Translate.Translate("AlrtTones").ToString());
                pHeader.Add(Translate.Translate("MobRadioOptOne").ToString());
                // XL-type radios get a delay column after each of the four option columns, so they
                // have eight option-related columns where other radios have four.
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
                pHeader.Add(Translate.Translate("PhoneCallSet").ToString());
                pHeader.Add(Translate.Translate("DefSwq").ToString());
                pHeader.Add(Translate.Translate("SecKey").ToString());
                pHeader.Add(Translate.Translate("TalkArdInd").ToString());
                pHeader.Add(Translate.Translate("DTMF").ToString());
                pHeader.Add(Translate.Translate("CGSEL").ToString());
                pHeader.Add(Translate.Translate("DecodeToneTable").ToString());
                pHeader.Add(Translate.Translate("TMuteCtrl").ToString());
                pHeader.Add(Translate.Translate("SprGrp").ToString());
                pHeader.Add(Translate.Translate("Grp").ToString());
                pHeader.Add(Translate.Translate("Indv").ToString());
                pHeader.Add(Translate.Translate("QckCall").ToString());

                // The two vocoder columns are built as the translated Vocoder label joined with ":
                // " to the translated None or ProVoc label.
                str1 = Translate.Translate("Vocoder").ToString();
                str1 = str1 + ": " + Translate.Translate("None").ToString();
                pHeader.Add(str1);

                str = Translate.Translate("Vocoder").ToString();
                str = str + ": " + Translate.Translate("ProVoc").ToString();
                pHeader.Add(str);

                pHeader.Add(Translate.Translate("SysEncryp").ToString());
                pHeader.Add(Translate.Translate("PhCallVoiceMode").ToString());

                pHeader.Add(Translate.Translate("KeyBank").ToString());
                // The three listed radio IDs get fixed, untranslated Mobile band labels, while
                // every other radio gets translated band keys; both branches add ten columns, so
                // the column count does not change.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75P))
         && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75))
         && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200M_Radio)))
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
                // The system index column is always added last.
                pHeader.Add(Translate.Translate("SystemIndex").ToString());
                bIsHeaderAdded = true;
            }
            return bIsHeaderAdded;
        }
        #endregion

        public override ObservableCollection<object> GetSelectedSets()
        {
            // Returns the live selection collection itself, so callers see and change the same
            // instance that the grid uses.
            return SelectedSystems;
        }

        public override object DispNoSetSelectedErrMsg()
        {
            // Returns the translation result as an object; callers handle any conversion to text.
            return Translate.Translate("NoConvystemSelected");
        }

        /// <summary>
        /// AsyncDeactivate - To Deactivate the systems
        /// </summary>
        /// <returns></returns>
        public string AsyncDeactivate()
        {
            bool bSubscribe = false;
            // Runs on a background task; each item must be a ConvSystem and is deactivated with
            // true.
            foreach (ConvSystem item in ConvSystemsList)
            {
                item.ViewModelDeactivate(true);
                bSubscribe = true;
            }
            // The bulk unsubscribe for ConvSystem happens only if at least one system was
            // deactivated, that is, when the list was not empty.
            if (bSubscribe)
                _eventAggregator.BulkUnSubscribe("ConvSystem");
            return null;
        }

        /// <summary>
        /// AsyncDeactivateEnd - To End the systems deactivate
        /// </summary>
        /// <param name="value"></param>
        public void AsyncDeactivateEnd(Task<string> value)
        {

        }

        #region Public Properties
        /// <summary>
        /// ConvSystemsList
        /// Returns the ConvSystems which is collection of the ConSystem Names
        /// </summary>
        public ObservableCollection<Object> ConvSystemsList
        {
            get
            {
                // Returns the collection owned by SystemsViewModel, so systems added or deleted
                // through it appear here without copying.
                return _systemsViewModel.ConvSystemsList;
            }
        }

        /// <summary>
        /// Return the systems view object to access the systemslist
        /// </summary>
        public SystemsViewModel SystemsViewModelObject
        {
            get
            {
                // Gives callers such as views access to the shared systems view model and its
                // lists.
                return _systemsViewModel;
            }
        }

        /// <summary>
        /// HasSystems 
        /// Returns whether it has systems or not
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSystems
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Every read raises ConvSystemMaxCount and IsSystemsCountReached as well, so
                // raising HasSystems refreshes those two bindings.
                if (ConvSystemsList.Count > 0)
                {
                    NotifyOfPropertyChange("ConvSystemMaxCount");
                    NotifyOfPropertyChange("IsSystemsCountReached");
                    return true;
                }
                NotifyOfPropertyChange("ConvSystemMaxCount");
                NotifyOfPropertyChange("IsSystemsCountReached");
                return false;
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public int ConvSystemMaxCount
        {
            get
            {
                // If either list is null, the maximum is reported as 0.
                if (CurrentPersonalityModel.GetSystems<ConvSystemModel>() != null && CurrentPersonalityModel.SystemsList != null)
                {
                    // Free slots are counted against a fixed 512 here, not against
                    // CommonFunctionalities.MaxSystemCount. Example: with 500 systems, 20 of them
                    // conventional, 12 slots remain and the result is 20 + 12 = 32.
                    int remainingMaxSys = 512 - CurrentPersonalityModel.SystemsList.Count;
                    return CurrentPersonalityModel.GetSystems<ConvSystemModel>().Count + remainingMaxSys;
                }
                else
                {
                    return 0;
                }
            }
            
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSystemsCountReached
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // True means the limit has not been reached: with a limit of 10, 9 systems give
                // true and 10 give false; a null SystemsList also gives true.
                if (CurrentPersonalityModel.SystemsList!= null && CurrentPersonalityModel.SystemsList.Count >= CommonFunctionalities.MaxSystemCount)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// SelectedSystems
        /// Handles mulitple selection
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> SelectedSystems
        {
            get
            {
                // The selection is kept on the personality model when one exists, so every view
                // model using that model sees the same collection.
                if (CurrentPersonalityModel != null)
                    return CurrentPersonalityModel.SelectedSystems;
                else
                    return _selectedSystems;
            }
            set
            {
                if (CurrentPersonalityModel != null)
                {
                    // Writes both the model and the field, so the field still holds the last value
                    // if the model later becomes null.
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
        /// SelectedSystem
        /// Returns hyperlinked system
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ConvSystem SelectedSystem
        {
            get { return _selectedSytem; }
            set { _selectedSytem = value; }
        }

        /// <summary>
        /// ShowLimittedGridView
        /// Accessor to show either full gridview or limited gridview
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
                // Raises the change so the bound grid switches between limited and full layout.
                NotifyOfPropertyChange("ShowLimittedGridView");
            }
        }
        #endregion Public Properties

        /// <summary>
        /// ViewModelDeactivate
        /// Deactivates the systems in the background
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // Runs base deactivation first, then deactivates each system off the UI thread; the
            // continuation is scheduled on the UI context only when AsyncDeactivate ran to
            // completion.
            base.ViewModelDeactivate();
            CancellationToken cancelToken = CancellationToken.None;
            Task.Factory.StartNew<string>(AsyncDeactivate).ContinueWith(AsyncDeactivateEnd, cancelToken, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
