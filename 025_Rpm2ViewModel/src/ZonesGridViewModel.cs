/*
 * Keeps a grid of Zone view models in step with the zone list of the current personality model,
 * and handles adding, deleting, duplicating and importing zones. ResetOrder makes the grid the
 * master order: it rebuilds the model's ZonesList from the grid and gives each zone a 1-based
 * Order. The zone cap comes from the active radio type: 250 when IsZonesCntSupportedRadio is true,
 * 50 otherwise. SetExceededZoneError flags model zones past the fiftieth. Duplication and import
 * copying run on a background task. New grid items are added through the WPF dispatcher, and a
 * continuation on the caller's synchronization context stops the progress bar.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Exported to MEF under its own type. The members in the ImportExport region serve the
    /// ImportExport interface this class implements.
    /// </summary>
    [Export(typeof(ZonesGridViewModel))]
    public class ZonesGridViewModel : ErrorModelBase, ImportExport
    {
        #region Fields

        /// <summary>
        /// Set by HyperLinkClick to the zone whose details are being opened.
        /// </summary>
        private Zone _selectedZone;
        /// <summary>
        /// Holds the grid's multi-selection. DeleteZones and DuplicateZones read it when they are
        /// called, and CompleteImport fills it for the length of one import.
        /// </summary>
        private ObservableCollection<object> _selectedZones;
        /// <summary>
        /// Each item is expected to be a Zone. ResetOrder copies this list's order into the
        /// personality model's ZonesList.
        /// </summary>
        private ObservableCollection<object> _zonesList;
        /// <summary>
        /// Recomputed from ZonesList.Count on every read of HasZones, so it is never a lasting
        /// cache.
        /// </summary>
        private bool _hasZones;
        /// <summary>
        /// Set to true when AddZones refuses a new zone at the cap. Nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool _isZoneCountAbove50 = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ZonesGridViewModel" /> class.
        /// </summary>
        public ZonesGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            // If any step fails, the instance is disposed before the exception is rethrown to the
            // caller.
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "ZonesGridViewModel(void)");

                // Both collections must exist before SetExceededZoneError runs, because it reads
                // _zonesList.
                _selectedZones = new ObservableCollection<object>();
                _zonesList = new ObservableCollection<object>();

                // The grid is still empty here, so SetExceededZoneError only updates the model
                // flags and sends no per-zone notifications.
                SetExceededZoneError();
                NotifyOfPropertyChange(() => HasZones);

                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "ZonesGridViewModel(void)");
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Takes its personality and event aggregator from
        /// PersonalityDistributor._currentPersViewModel and registers itself there as the zones
        /// view. Unlike the other constructor, it subscribes to the aggregator.
        /// </summary>
        public ZonesGridViewModel()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "ZonesGridViewModel(void)");

                PersonalityDistributor._currentPersViewModel.zones = this;

                _selectedZones = new ObservableCollection<object>();
                _zonesList = new ObservableCollection<object>();
                IRPMEventAggregator eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                this._eventAggregator = eventAggregator;
                // Subscribing lets Handle(AddedRadioBandSplitDefinitionsViewModel) below receive
                // band split messages.
                eventAggregator.Subscribe(this);

                SetExceededZoneError();
                NotifyOfPropertyChange(() => HasZones);

                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "ZonesGridViewModel(void)");
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates one blank zone in the personality model, wraps it in a Zone, appends it to the
        /// grid and renumbers. It does nothing except show a message when the cap is reached.
        /// </summary>
        public void AddZones()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::AddZones()");
                Zone objZone = null;
                RPM2_Model.ZoneModel objZoneModel = null;

                // The cap is not enforced while an import is running. Example: on a non-XL radio
                // with 50 zones, MaxZones is 50 and 50 >= 50, so the user gets the limit message
                // and no zone is added.
                if (_zonesList.Count >= MaxZones && !ImportViewModel.ImportInitiated)
                {
                    if (!ImportViewModel.ImportInitiated)
                    {
                        if (IsZonesCntSupportedRadio == true)
                        {
                            RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToEcdZoneLmtforSuppRadios").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        }
                        else
                        {
                            RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToExceedZonesLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        }

                    }

                    // Set on the refusal path only, even though nothing was added.
                    IsZoneCountAbove50 = true;

                    Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "Zone", "ResetOrder()");
                    return;
                }

                Logger.Debug(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", ZonesList.Count.ToString());

                // The zone model is created through the personality model first; the grid wrapper
                // is built around it afterwards.
                objZoneModel = CurrentPersonalityModel.AddZone<RPM2_Model.ZoneModel>("ZONE");
                objZoneModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                objZone = new Zone(objZoneModel);

                ZonesList.Add(objZone);

                // Tells the UI to re-read IsZoneKnobsCountReached after the new zone is added.
                NotifyOfPropertyChange("IsZoneKnobsCountReached");

                // Raising HasZones also raises IsZonesCountReached and ZonesCollectionCount
                // through the HasZones getter.
                RaisePropertyChanged("HasZones");
                // A count of 1 after adding means this was the first zone, so the view and toolbar
                // switch from the blank-zone state to the zone state.
                if (ZonesList.Count == 1)
                {
                    _eventAggregator.Publish(ViewModelEnum.ZoneItem);
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.ZoneItem));
                }
                if (ZonesList.Count == 0)
                {
                    _eventAggregator.Publish(ViewModelEnum.ZoneBlankItem);
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.ZoneBlankItem));
                }
                // Puts the new model at the end of the model's ZonesList and gives it Order equal
                // to the grid count.
                ResetOrder();

                Logger.Info(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "Zone " + objZone.Name + "is added");
                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::AddZones()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.EXCEPTION, "ZonesGridViewModel", "AddZones()" + ex.Message + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Removes every selected zone from the personality model and from the grid, then disposes
        /// it. Asks for confirmation first when that preference is on. Elapsed time is logged when
        /// time logging is enabled.
        /// </summary>
        public void DeleteZones()
        {
            Zone qZone = null;

            try
            {
                if (CommonFunctionalities.PersTimeLoggingEnable == true)
                {
                    DateTime time = DateTime.Now;
                    Logger.Log(RPMLogType.TIMELOG, "Zone delete start time : ", time.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                Logger.TraceEnterMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::DeleteZones()");

                // With no selection, the method skips straight to the notification, renumbering
                // and blank-state check below.
                if (_selectedZones != null && _selectedZones.Count > 0)
                {
                    if (DeleteConfirmationDialogHandle() == true)
                    {
                        ProgressBar.ShowProgressBar("Deleting Selected Zone(s)");

                        foreach (Zone zone in _selectedZones)
                        {
                            qZone = zone;
                            // Each zone is removed from the model first, then from the grid, then
                            // disposed.
                            CurrentPersonalityModel.RemoveZone<ZoneModel>(qZone.CurrentZoneModel);
                            ZonesList.Remove(qZone);
                            if (qZone != null)
                            {
                                qZone.Dispose();
                            }

                            Logger.Info(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "Zone is deleted");
                        }

                        ProgressBar.StopProgressbar();
                    }
                }

                // Runs even when nothing was deleted, so the counts and the order are always
                // refreshed.
                RaisePropertyChanged("HasZones");
                ResetOrder();
                // Once the last zone is gone, the view switches to the blank-zone item.
                if (ZonesList.Count == 0)
                    _eventAggregator.Publish(ViewModelEnum.ZoneBlankItem);


                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::DeleteZones()");

                if (CommonFunctionalities.PersTimeLoggingEnable == true)
                {
                    DateTime time = DateTime.Now;
                    Logger.Log(RPMLogType.TIMELOG, "Zone delete end time : ", time.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.EXCEPTION, "ZonesGridViewModel", "DeleteZones()" + ex.Message + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// bImportOperation is true only when called from CompleteImport. It chooses which cap
        /// checks run, whether knob counts are checked, and the progress bar text.
        /// </summary>
        public void DuplicateZones(bool bImportOperation)
        {
            Zone qZones = null;

            try
            {
                if (CommonFunctionalities.PersTimeLoggingEnable == true && ImportViewModel.ImportInitiated == false)
                {
                    DateTime time = DateTime.Now;
                    Logger.Log(RPMLogType.TIMELOG, "Zone duplicate start time : ", time.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                Logger.TraceEnterMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::DuplicateZones()");

                // The cap is checked against the model's zone count, not the grid count.
                int zonesCount = CurrentPersonalityModel.GetZones<RPM2_Model.ZoneModel>().Count;

                if (_selectedZones != null && _selectedZones.Count > 0)
                {
                    if (bImportOperation != true)
                    {
                        // The empty branch means the duplicate may go ahead. Example: cap 50, 48
                        // zones, 3 selected gives 51 > 50, so the limit message is shown and the
                        // method returns.
                        if (zonesCount < MaxZones && (zonesCount + _selectedZones.Count) <= MaxZones)
                        {
                        }
                        else
                        {
                            if (IsZonesCntSupportedRadio == true)
                            {
                                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToEcdZoneLmtforSuppRadios").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);

                                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "Zone", "ResetOrder()");
                            }
                            else
                            {
                                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToExceedZonesLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);

                                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "Zone", "ResetOrder()");
                            }

                            return;
                        }
                    }
                    else if (MaxZones == 50)
                    {
                        // Both halves of this test check the same sum, so the overwrite flag does
                        // not change the result. The import is refused when existing plus incoming
                        // zones exceed 50.
                        if ((true == ImportViewModel._overwrite) && ((zonesCount + _selectedZones.Count) > MaxZones)
                            || ((false == ImportViewModel._overwrite) && ((zonesCount + _selectedZones.Count) > MaxZones)))
                        {
                            RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToExceedZonesLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                            return;
                        }
                    }
                    else if (MaxZones == 250)
                    {
                        // Same test as above for the 250 cap. Example: 240 existing plus 20
                        // imported is 260 > 250, so the import is refused.
                        if ((true == ImportViewModel._overwrite) && ((zonesCount + _selectedZones.Count) > MaxZones)
                            || ((false == ImportViewModel._overwrite) && ((zonesCount + _selectedZones.Count) > MaxZones)))
                        {
                            RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToEcdZoneLmtforSuppRadios").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                            return;
                        }
                    }

                    // On import, the first incoming zone with more knobs than its MaxZoneKnobs
                    // shows a message and stops the whole import before anything is copied.
                    if (bImportOperation == true)
                    {
                        foreach (Zone zone in _selectedZones)
                        {
                            qZones = zone;

                            if (qZones.CurrentZoneModel.KnobList != null
                                && qZones.CurrentZoneModel.KnobList.Count > qZones.MaxZoneKnobs)
                            {
                                if (qZones.IsZoneCntSupportedRadio == true)
                                {
                                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToEcdKnobLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                                }
                                else
                                {
                                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToEcdKnobLmtdaytona").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                                }

                                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::DuplicateZones()",
                                                       "Zones Knob collection Count is greater than" + qZones.MaxZoneKnobs);
                                return;
                            }
                        }
                    }

                    // This token is never signalled, so it never cancels the continuation below.
                    CancellationToken cancelTask = new CancellationToken();
                    cancelTask = new CancellationToken(false);

                    // The copy runs on a background task, and the continuation is scheduled on the
                    // UI synchronization context so that AsyncDuplicateEnd can stop the progress
                    // bar on that thread. The continuation runs whether the task completes or
                    // faults, so an exception in AsyncDuplicateSets is logged there and the
                    // progress bar is still stopped.
                    List<object> qSelSets = _selectedZones.ToList();
                    Task.Factory.StartNew(() => AsyncDuplicateSets(qSelSets)).ContinueWith((taskValue) =>
                                                                           AsyncDuplicateEnd(taskValue), cancelTask, TaskContinuationOptions.None,
                                                                           TaskScheduler.FromCurrentSynchronizationContext());

                    // The continuation is posted to the current synchronization context, so on the
                    // UI thread it cannot run before this method returns. The progress bar shown
                    // here is therefore stopped later by AsyncDuplicateEnd.
                    if (bImportOperation == false)
                    {
                        ProgressBar.ShowProgressBarInUIThread("Duplicating Selected Zone(s)");
                    }
                    else
                    {
                        ProgressBar.ShowProgressBarInUIThread("Importing Selected Zone(s)");
                    }
                }

                // Logged even when nothing was selected or nothing was copied.
                Logger.Info(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "Duplicate Zone is created");
                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::DuplicateZones()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.EXCEPTION, "ZonesGridViewModel", "DuplicateZones()" + ex.Message + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Entry point for a plain duplicate from the UI, not an import.
        /// </summary>
        public void DuplicateZones()
        {
            DuplicateZones(false);
        }

        /// <summary>
        /// Returns the 1-based position a zone appended now would get. Example: 3 zones gives 4. It
        /// changes nothing.
        /// </summary>
        public int GenerateOrder()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::GenerateOrder()");

            int newOrder = _zonesList.Count + 1;

            Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::GenerateOrder()");

            return newOrder;
        }

        /// <summary>
        /// Makes the grid order the master order for the personality model's ZonesList and for each
        /// zone's Order. Add, delete and band split changes all rely on this, together with
        /// SetExceededZoneError, to keep the flags tied to position.
        /// </summary>
        public void ResetOrder()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::ResetOrder()");
                // The loop runs over a snapshot, while IndexOf reads the live list to find each
                // zone's position.
                List<object> zoneListClone = _zonesList.ToList();
                CurrentPersonalityModel.ZonesList.Clear();
                foreach (Zone zone in zoneListClone)
                {
                    int listIndex = _zonesList.IndexOf(zone);
                    CurrentPersonalityModel.ZonesList.Add(zone.CurrentZoneModel);
                    // Order is 1-based. Example: the zone at index 1 gets Order 2.
                    zone.Order = listIndex + 1;
                }
                // The exceeded flags depend on each zone's index, so they are recomputed after the
                // new order is set.
                SetExceededZoneError();
                NotifyOfPropertyChange(() => MaxZones);
                NotifyOfPropertyChange(() => IsZonesCountReached);

                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::ResetOrder()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.EXCEPTION, "ZonesGridViewModel", "ResetOrder" + ex.Message + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Opens the detail view for the clicked zone. If clicked is not a Zone, SelectedZone
        /// becomes null, and the next line throws; the exception is logged and rethrown.
        /// </summary>
        public void HyperLinkClick(Object clicked)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::HyperLinkClick(Object)");

                SelectedZone = clicked as Zone;

                (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).Level4Name = SelectedZone.CurrentZoneModel.Name;

                // IsEventAttached is true only while the navigation message is published, and is
                // cleared before the zone model itself is published.
                CurrentPersonalityModel.IsEventAttached = true;
                _eventAggregator.Publish(ViewModelEnum.ZoneDetailsItem);
                CurrentPersonalityModel.IsEventAttached = false;

                _eventAggregator.Publish(SelectedZone.CurrentZoneModel);

                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::HyperLinkClick(Object)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.EXCEPTION, "ZonesGridViewModel", "HyperLinkClick(Object ^clicked)" + ex.Message + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Event handler wired to each duplicated zone's IsNameUnique event. It sets e.Valid to
        /// false when another grid zone already has the requested name. The comparison is
        /// culture-invariant and case-sensitive.
        /// </summary>
        public void viewModel_IsNameUnique(Object sender, ValidStringEventArgs e)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::viewModel_IsNameUnique(Object^, ValidStringEventArgs^);");

                e.Valid = true;
                Logger.Debug(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "Zone " + e.Name + " is Unique");

                Zone zoneRet = null;
                for (int i = 0; i < _zonesList.Count; i++)
                {
                    zoneRet = _zonesList[i] as Zone;
                    // The sender is skipped so a zone never clashes with its own current name.
                    // Example: renaming a zone to "ZONE0001" while another zone holds "ZONE0001"
                    // makes e.Valid false.
                    if (zoneRet != sender)
                    {
                        if (string.Compare(e.Name, zoneRet.Name, StringComparison.InvariantCulture) == 0)
                        {
                            e.Valid = false;
                            Logger.Debug(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "Zone " + e.Name + " is not Unique");
                            break;
                        }
                    }
                }

                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::viewModel_IsNameUnique(Object^, ValidStringEventArgs^);");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.EXCEPTION, "ZonesGridViewModel", "viewModel_IsNameUnique()" + ex.Message + ex.StackTrace);
                throw;
            }
        }

        #endregion

        #region ImportExport Methods

        /// <summary>
        /// Appends nine column headers in this fixed order and returns true. A null list is left
        /// alone and the method returns false. Two of the headers are literal text, not translated.
        /// </summary>
        public override Boolean AddDetailedSetGridHeader(List<string> pHeader)
        {
            Boolean retStatus = false;

            if (pHeader != null)
            {
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Name").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("Type").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("LngName").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("VoiceAnnunciation").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("BeonProfile").ToString());
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("IgnoreChannelKnob").ToString());
                pHeader.Add("Emergency System");
                pHeader.Add("Emergency Channel");
                pHeader.Add(RPM2_Utilities.Translator.Translate.Translate("UseWhenTrkSys").ToString());

                retStatus = true;
            }

            return retStatus;
        }

        public override ObservableCollection<object> GetSelectedSets()
        {
            // Returns the live selection collection, not a copy.
            return SelectedZones;
        }

        public override object DispNoSetSelectedErrMsg()
        {
            return RPM2_Utilities.Translator.Translate.Translate("NoZonesSelected");
        }

        /// <summary>
        /// Adds a zone and returns the last grid item. When AddZones refuses at the cap, which only
        /// happens outside an import, the list already holds at least MaxZones items, so the
        /// previous last zone is returned.
        /// </summary>
        public virtual object AddData()
        {
            AddZones();
            return ZonesList[ZonesList.Count - 1];
        }

        /// <summary>
        /// data must be a PersonalityModel, or the cast throws. Each of its zones is wrapped and
        /// selected, copied through DuplicateZones(true), and then removed from data. The selection
        /// is cleared at the end.
        /// </summary>
        public virtual void CompleteImport(object data)
        {
            try
            {
                List<RPM2_Model.ZoneModel> importZonesModel = ((PersonalityModel)data).GetZones<RPM2_Model.ZoneModel>();

                foreach (var item in importZonesModel)
                {
                    _selectedZones.Add(new Zone(item));
                }

                // The copy itself runs on a background task over a snapshot of the selection. The
                // removal and the clear below can therefore run before the copy has finished.
                DuplicateZones(true);

                foreach (var item in importZonesModel)
                {
                    ((PersonalityModel)data).RemoveZone<ZoneModel>(item, true);
                }

                _selectedZones.Clear();

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.EXCEPTION, "ZonesGridViewModel", "CompleteImport()" + ex.Message + ex.StackTrace);
                throw;
            }
        }

        #endregion

        #region Asynchronous Methods

        /// <summary>
        /// Public overload that copies whatever is selected at the moment of the call.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            return AsyncDuplicateSets(_selectedZones.ToList());
        }

        // The loop runs over a snapshot taken before the task starts, because CompleteImport
        // clears _selectedZones once DuplicateZones returns, which can happen before this task runs.
        private string AsyncDuplicateSets(List<object> qSelSets)
        {
            StringBuilder nameCombined = null;
            // Counts the zones created in this run. Creation stops after 250 copies, whatever
            // MaxZones is.
            int SelectedCountZone = 1;

            foreach (Zone set in qSelSets)
            {
                Zone qSetToCopy = set;

                List<RPM2_Model.ZoneModel> zoneCollection = CurrentPersonalityModel.GetZones<RPM2_Model.ZoneModel>();

                // Outside an import this name is never applied, so the copy keeps whatever name
                // DuplicateZone gives it.
                string Name = generate_UniqueName();
                RPM2_Model.ZoneModel qExistingZone = null;
                // On import, an incoming zone is matched to an existing zone by exact name. With
                // overwrite off, the incoming zone gets a fresh unique name and becomes a new
                // zone. With overwrite on, it keeps its name and the existing zone is updated.
                if (ImportViewModel.ImportInitiated)
                {
                    Name = qSetToCopy.Name;
                    foreach (RPM2_Model.ZoneModel zone in zoneCollection)
                    {
                        if (zone.Name == qSetToCopy.Name)
                        {
                            qExistingZone = zone;
                            if (ImportViewModel._overwrite == false)
                            {
                                Name = generate_UniqueName();
                            }

                            break;
                        }
                    }
                }

                // qExistingZone can only be set during an import, so only an import with overwrite
                // on reaches the merge below.
                if (ImportViewModel.ImportInitiated != true
                                      || (ImportViewModel.ImportInitiated == true && ImportViewModel._overwrite == true))
                {
                    if (qExistingZone != null)
                    {
                        if (ImportViewModel.ImportInitiated != true)
                        {
                            continue;
                        }

                        if (ImportViewModel._overwrite == false)
                        {
                            continue;
                        }

                        // Passes new wrappers of the existing and the incoming zone model to
                        // ImportBase.SetOverrideProperty at zone level, before the knobs are
                        // merged.
                        ImportBase.SetOverrideProperty(new Zone(qExistingZone), new Zone(qSetToCopy.CurrentZoneModel));

                        // Knobs are merged one by one. An incoming knob whose Order equals an
                        // existing knob's Order, or where both Orders are blank, overrides that
                        // knob. Any other knob is appended. Example: existing "1","2" and incoming
                        // "2","3" means "2" is overridden and "3" is added.
                        foreach (ZoneKnobModel knob in qSetToCopy.CurrentZoneModel.KnobList)
                        {
                            bool overwrite = false;
                            // The limit is checked before any matching, so once the existing zone
                            // holds MaxZoneKnobs knobs, the remaining incoming knobs are neither
                            // matched nor added.
                            if (qExistingZone.KnobList.Count >= qSetToCopy.MaxZoneKnobs)
                            {
                                break;
                            }

                            foreach (ZoneKnobModel knobs in qExistingZone.KnobList)
                            {
                                if ((knob.Order == knobs.Order)
                                    || ((string.IsNullOrEmpty(knob.Order) || string.IsNullOrWhiteSpace(knob.Order))
                                   && (string.IsNullOrEmpty(knobs.Order) || string.IsNullOrWhiteSpace(knobs.Order))))
                                {
                                    ImportBase.SetOverrideProperty(new ZonesKnob(knobs), new ZonesKnob(knob));
                                    overwrite = true;
                                    break;
                                }
                            }
                            if (!overwrite)
                                CurrentPersonalityModel.DuplicateKnob<ZoneKnobModel>(qExistingZone, knob, ImportViewModel.ImportInitiated);
                        }

                        // An overwritten zone is updated in place, so no new zone is created for
                        // it.
                        continue;
                    }
                }

                if (SelectedCountZone <= 250)
                {
                    RPM2_Model.ZoneModel copiedZoneModel = CurrentPersonalityModel.DuplicateZone<RPM2_Model.ZoneModel>(qSetToCopy.CurrentZoneModel, "ZONE", ImportViewModel.ImportInitiated);
                    copiedZoneModel.ZoneEventAggregator = this.CurrentPersonalityModel.PersonalityEventAggregator;
                    copiedZoneModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    // During an import, the copy takes the name chosen above: the original name,
                    // or a fresh unique one.
                    if (ImportViewModel.ImportInitiated)
                    {
                        copiedZoneModel.Name = Name;
                    }

                    Zone qDuplicatedSet = new Zone(copiedZoneModel);

                    // Lets edits to the copy's name be checked against the other grid zones.
                    qDuplicatedSet.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    qDuplicatedSet.LongName = qSetToCopy.LongName;
                    qDuplicatedSet.ItemsCount = qSetToCopy.ItemsCount;
                    ObservableCollection<object> outZonesCollObj = this.ZonesList;
                    // The grid collection is bound in WPF and this code runs on a background task,
                    // so the add is invoked synchronously on the dispatcher thread.
                    System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(outZonesCollObj.Add), qDuplicatedSet);

                    SelectedCountZone++;
                }
            }

            if (nameCombined != null)
                return nameCombined.ToString();
            else
                return null;
        }
        /// <summary>
        /// Runs on the UI context whether the copy task succeeded or faulted.
        /// </summary>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            if (value.IsFaulted)
            {
                // A fault is logged here and not rethrown, so a failed copy shows up only in the
                // log.
                Exception ex = value.Exception.GetBaseException();
                Logger.Error(Logger.ScreenType.EXCEPTION, "ZonesGridViewModel", "AsyncDuplicateSets()" + ex.Message + ex.StackTrace);
            }
            // Close the wait cursor
            ProgressBar.StopProgressBarInUIThread();

            // Makes the UI re-read HasZones, which in turn raises the count properties.
            RaisePropertyChanged("HasZones");

            // Matches the start-time entry in DuplicateZones, which is also skipped during an
            // import.
            if (RPM2_Utilities.CommonFunctionalities.PersTimeLoggingEnable == true && ImportViewModel.ImportInitiated == false)
            {
                DateTime time = DateTime.Now;
                RPM2_Utilities.Logger.Log(RPMLogType.TIMELOG, "Zone duplicate end time : ", time.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Runs on a background task. It calls ViewModelDeactivate(true) on every grid item, so
        /// each item must derive from ErrorModelBase. Zone subscriptions are bulk-removed only if
        /// at least one zone exists.
        /// </summary>
        public string AsyncDeactivate()
        {
            bool entered = false;
            foreach (var zone in ZonesList)
            {
                ((ErrorModelBase)zone).ViewModelDeactivate(true);
                entered = true;
            }

            if (entered == true)
                _eventAggregator.BulkUnSubscribe("Zone");

            return null;
        }

        public void AsyncDeactivateEnd(Task<string> value)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The base deactivation runs first, then the zones are deactivated in the background.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            CancellationToken cancelTask = new CancellationToken();
            cancelTask = new CancellationToken(false);

            // OnlyOnRanToCompletion means a faulted deactivation never reaches the continuation,
            // so its exception stays unobserved on the task.
            Task.Factory.StartNew(AsyncDeactivate).ContinueWith((taskValue) =>
            AsyncDeactivateEnd(taskValue), cancelTask, TaskContinuationOptions.OnlyOnRanToCompletion,
            TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// A band split change can change the active radio type, and with it
        /// IsZonesCntSupportedRadio. The exceeded flags are therefore recomputed after the base
        /// class has handled the message.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            base.Handle(message);
            SetExceededZoneError();
        }
        #endregion

        #region Supporting Methods

        /// <summary>
        /// Flags the model zones at index 50 and above as exceeding the count, but only on radios
        /// where IsZonesCntSupportedRadio is false. All other zones are cleared. Example: 60 zones
        /// on a non-XL radio flag zones 51 to 60; on an XL-type radio none are flagged.
        /// </summary>
        public void SetExceededZoneError()
        {
            Boolean value = true;
            try
            {
                var zonesColl = CurrentPersonalityModel.GetZones<RPM2_Model.ZoneModel>();

                if (zonesColl != null)
                {
                    for (var indx = 0; indx < zonesColl.Count; indx++)
                    {
                        if (indx < 50)
                        {
                            // value is always true here, so this only clears a flag that is
                            // currently set.
                            if (zonesColl[indx].IsZonesCountExceeded == value)
                            {
                                zonesColl[indx].IsZonesCountExceeded = false;
                            }

                        }
                        else
                        {
                            if (IsZonesCntSupportedRadio == false)
                            {
                                zonesColl[indx].IsZonesCountExceeded = true;
                            }
                            else
                            {
                                zonesColl[indx].IsZonesCountExceeded = false;
                            }
                        }

                        ObservableCollection<object> localZonesColl = _zonesList;
                        if (localZonesColl != null)
                        {
                            // Grid items are paired with model zones by index, so the per-zone
                            // notification is sent only when both lists have the same non-zero
                            // length.
                            if (localZonesColl.Count > 0 && (localZonesColl.Count == zonesColl.Count))
                            {
                                Zone err1 = _zonesList[indx] as Zone;
                                err1.NotifyOfPropertyChange(() => err1.IsZonesCountExceeded);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.EXCEPTION, "ZonesGridViewModel", "SetExceededZoneError()" + ex.Message + ex.StackTrace);
                throw;
            }
        }

        #endregion

        #region Properties

        [CompareNodeItemData("", "")]
        public ObservableCollection<object> ZonesList
        {
            get
            {
                return _zonesList;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean HasZones
        {
            // Reading this property also raises IsZonesCountReached and ZonesCollectionCount. That
            // is how RaisePropertyChanged("HasZones") refreshes all three properties.
            get
            {
                if (ZonesList.Count > 0)
                {
                    _hasZones = true;
                    NotifyOfPropertyChange(() => IsZonesCountReached);
                    NotifyOfPropertyChange(() => ZonesCollectionCount);
                }
                else
                {
                    _hasZones = false;
                    NotifyOfPropertyChange(() => IsZonesCountReached);
                    NotifyOfPropertyChange(() => ZonesCollectionCount);
                }
                return _hasZones;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsZoneCountAbove50
        {
            get
            {
                return _isZoneCountAbove50;
            }

            set
            {
                _isZoneCountAbove50 = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsZonesCountReached
        {
            get
            {
                if (ZonesList != null)
                {
                    if (ZonesList.Count >= MaxZones)
                        return false;
                }
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedZones
        {
            get
            {
                return _selectedZones;
            }
            // Replaces the collection that DeleteZones, DuplicateZones and GetSelectedSets read
            // the next time they are called.
            set
            {
                _selectedZones = value;
                RaisePropertyChanged("SelectedZones");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Zone SelectedZone
        {
            get { return _selectedZone; }

            set
            {
                _selectedZone = value;
                NotifyOfPropertyChange(() => SelectedZone);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public String ZonesCollectionCount
        {
            get
            {
                if (_zonesList != null && _zonesList.Count > 0)
                {
                    return "(" + Convert.ToString(_zonesList.Count) + ")";
                }
                return "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsZonesCntSupportedRadio
        {
            get
            {
                Radios bluegrass_XL = Radios.XL50Bluegrass;
                Radios gang_charger_XL = Radios.XL50GangCharger;

                return (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                       || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(bluegrass_XL)
                       || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(gang_charger_XL));
            }
        }

        public Int32 MaxZones
        {
            get
            {
                return IsZonesCntSupportedRadio ? 250 : 50;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true when delete confirmation is off in the preferences, or when the user
        /// answers Yes. Any other answer returns false, and DeleteZones then deletes nothing.
        /// </summary>
        private Boolean DeleteConfirmationDialogHandle()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::DeleteConfirmationDialogHandle()");

            MessageBoxResult dialogConfirmatationResult;
            string dispMsg = RPM2_Utilities.Translator.Translate.Translate("AreYouSureSetDelMsg").ToString();

            Boolean dialogHandled = false;
            var synopsisModel = CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;
            if (synopsisModel.IsDeleteConfirmEnabledInPreference == true)
            {
                synopsisModel.DeleteCheckFlag = false;
                if ((dialogConfirmatationResult = synopsisModel.DeleteConfirmShow(dispMsg))
                    == MessageBoxResult.Yes)
                {
                    dialogHandled = true;
                    Logger.Debug(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "DeleteConfirmationDialogHandle -> Yes clicked");
                }
            }
            else
            {
                dialogHandled = true;
                Logger.Debug(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "DeleteConfirmationDialogHandle -> No clicked");
            }

            Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::DeleteConfirmationDialogHandle()");
            return dialogHandled;
        }

        /// <summary>
        /// Returns "ZONE0001" when there is no personality model or it has no zones. Otherwise it
        /// copies the model's ZonesList into a new collection and passes it to
        /// CommonFunctionalities.GetUniqueName with the "ZONE" prefix and 4.
        /// </summary>
        private string generate_UniqueName()
        {
            String name = null;

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::generate_UniqueName()");

                CommonFunctionalities cmnFuncs = new CommonFunctionalities();
                name = "ZONE";
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.ZonesList.Count > 0)
                {
                    Logger.Debug(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "Zone Count " + ZonesList.Count.ToString());

                    ObservableCollection<object> zonesObs = new ObservableCollection<object>();
                    foreach (object ele in CurrentPersonalityModel.ZonesList)
                    {
                        zonesObs.Add(ele);
                    }
                    name = CommonFunctionalities.GetUniqueName(zonesObs, name, 4);
                }
                else
                {
                    name = name + "0001";
                }

                Logger.Info(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel", "Zone Unique name is generated" + name);

                Logger.TraceExitMethod(Logger.ScreenType.SYSTEM_WINDOW, "ZonesGridViewModel::generate_UniqueName()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.EXCEPTION, "ZonesGridViewModel", "generate_UniqueName()" + ex.Message + ex.StackTrace);
                throw;
            }

            return name;
        }

        #endregion
    }

}
