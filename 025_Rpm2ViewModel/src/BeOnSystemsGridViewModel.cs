/*
 * Backs the grid of BeOn systems in a personality. The list itself lives in the SystemsViewModel,
 * and the selection lives on the current personality model when one is present. Adding goes
 * through SystemsViewModel.CreateSystem. Deleting first checks a license and a confirmation
 * dialog. Duplicating and importing check the system count limit, then copy each selected system
 * on a worker task, which adds the results on the UI dispatcher and finishes in AsyncDuplicateEnd.
 * Import enters through CompleteImport, which fills the selection from another personality,
 * duplicates with the overwrite rules and then removes the source models. A hyperlink click
 * publishes navigation to the detail view, then publishes the chosen system.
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
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
namespace RPM2_ViewModel 
{
	[Export(typeof(BeOnSystemsGridViewModel))]
	public class BeOnSystemsGridViewModel : ViewModelBase, IHandle<ViewScreenType>, ImportExport {
		
		private readonly IDockAwareWindowManagers _windowManager;		

		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<String> UneditableBeOnsystems;

		private SystemsViewModel _systemsViewModel;

		private bool _showLimittedGridView;
		
		private BeOnSystem _selectedSytem;

		private ObservableCollection<object> _selectedSystems;

		private ObservableCollection<object> _beOnSystemsList;
		
		/// <summary>
		/// Reads through to the SystemsViewModel's list, so _systemsViewModel must be set before
		/// any binding reads this.
		/// </summary>
		public ObservableCollection<object> BeOnSystemsList
		{
			get { return _systemsViewModel.BeOnSystemsList; }
		}
		
		public SystemsViewModel SystemsViewModelObject
		{
			get{return _systemsViewModel;}
		}
		
		/// <summary>
		/// Every read also raises change notifications for BeOnSystemMaxCount and
		/// IsSystemsCountReached, so raising HasSystems refreshes all three bindings.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool HasSystems {
			get {
				if (_systemsViewModel.BeOnSystemsList.Count > 0)
				{
                    NotifyOfPropertyChange("BeOnSystemMaxCount");
                    NotifyOfPropertyChange("IsSystemsCountReached");
					return true;
				}
				else
				{
					NotifyOfPropertyChange("BeOnSystemMaxCount");
					NotifyOfPropertyChange("IsSystemsCountReached");
                    return false;
				}
			}
		}

		/// <summary>
		/// Free slots plus the current BeOn count. For example, with MaxSystemCount 16, 10 systems
		/// in total and 4 of them BeOn: 16 - 10 = 6, and 4 + 6 = 10. Returns 0 when either list is
		/// null.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public int BeOnSystemMaxCount
		{
			get
			{
				if (CurrentPersonalityModel.GetSystems<RPM2_Model.BeOnSystemModel>() != null && CurrentPersonalityModel.SystemsList != null)
				{
					int otherSystemCount = CommonFunctionalities.MaxSystemCount - CurrentPersonalityModel.SystemsList.Count;
					return CurrentPersonalityModel.GetSystems<RPM2_Model.BeOnSystemModel>().Count + otherSystemCount;
				}
				else
					return 0;
            }
		}

        /// <summary>
        /// Returns false once the total system count is at or above MaxSystemCount, and true
        /// otherwise, including when SystemsList is null. With a limit of 16, a count of 16 gives
        /// false and 15 gives true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSystemsCountReached
        {
            get
            {
                if (CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count >= CommonFunctionalities.MaxSystemCount)
                {
                    return false;
                }
                else
                    return true;
            }
        }

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool ShowLimittedGridView {
			get {
				return _showLimittedGridView;
			}
			set {
				_showLimittedGridView = value;
				NotifyOfPropertyChange("ShowLimittedGridView");
			}
		}
		
		/// <summary>
		/// When a personality model is present, the selection is stored on it and the local field
		/// only mirrors it. Otherwise the local field is the selection.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<object> SelectedSystems
		{
			get {
				if(CurrentPersonalityModel != null)
					return CurrentPersonalityModel.SelectedSystems;
				else
					return _selectedSystems;
			}
			set
			{
				if(CurrentPersonalityModel != null)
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
        /// Set by HyperLinkClick only for the length of the publish, then cleared.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public BeOnSystem SelectedSystem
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
        /// Keeps only the systems view model from its arguments.
        /// </summary>
        public BeOnSystemsGridViewModel(RPM2_Utilities.IRPMEventAggregator eventAggregator, IDockAwareWindowManagers windowManager, SystemsViewModel systemsViewModel)
		{
			_systemsViewModel = systemsViewModel;
		}
		
		/// <summary>
		/// SelectedSystems is assigned after the base constructor runs, so it replaces the
		/// personality model's selection whenever CurrentPersonalityModel is already set.
		/// </summary>
		public BeOnSystemsGridViewModel(PersonalityModel personality, SystemsViewModel systemsViewModel, IDockAwareWindowManagers windowManager)
			: base(personality, windowManager) {
			
			_beOnSystemsList = new ObservableCollection<object>();
			
			_windowManager = windowManager;
			
			_systemsViewModel = systemsViewModel;
			
			SelectedSystems = new ObservableCollection<object>();
			ShowLimittedGridView = true;
			NotifyOfPropertyChange("HasSystems");
		}

		/// <summary>
		/// Takes the systems view model from the current personality view model, if there is one.
		/// </summary>
		public BeOnSystemsGridViewModel() {
			if(PersonalityDistributor._currentPersViewModel != null)
			{
				var personalityVM = PersonalityDistributor._currentPersViewModel;
				_systemsViewModel = personalityVM.sytemsMainView;
            }
		}

		/// <summary>
		/// Both messages return the grid to its limited view; any other screen type is ignored.
		/// </summary>
		public virtual void Handle(ViewScreenType message)
		{
			if (message == ViewScreenType.NewButtonClicked)
			{
				ShowLimittedGridView = true;
			}
			else if (message == ViewScreenType.ExitNewMode)
			{
				ShowLimittedGridView = true;
			}
        }


		protected override void OnActivate()
		{
			base.OnActivate();
		}

		
		/// <summary>
		/// Systems model events are unsubscribed around CreateSystem and then subscribed again.
		/// When the list count reaches 1 after adding, the toolbar is initialized for LMR.
		/// </summary>
		public void AddBeOnSystem() {
			try {
                object createSystem = null;
                CurrentPersonalityModel.SystemsModel.UnSubscribeEvents();
                createSystem = _systemsViewModel.CreateSystem("BEON");
                CurrentPersonalityModel.SystemsModel.SubscribeEvents();
                RaisePropertyChanged("HasSystems");
                if(_systemsViewModel.BeOnSystemsList.Count == 1)
                {
                    _eventAggregator.Publish(new InitializeToolBarEA(ViewModelEnum.LMR));
                }
			} catch (Exception exception) {
                Object[] tracingStatusArray = { "AddBeOnSystem()", exception.Message, exception.StackTrace };
                Logger.Error(Logger.ScreenType.Systems, "BeOnSystemsGridViewModel", tracingStatusArray);
                throw;
            }
        }

		/// <summary>
		/// Without a license, a message is shown and the method returns before anything is deleted
		/// or HasSystems is refreshed.
		/// </summary>
		public void DeleteSystems() {
            Exception exception = null;
            try {
				if(CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime currentTime = DateTime.Now;
					Logger.Log(RPMLogType.Debug, "BEON system delete start time : " , currentTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}
				if(!AACUtility.Instance.CheckForLicense())
				{
					RPMMessageBox.Show(Translator.Translate.Translate("AACSysDel").ToString(),"AAC Delete",MessageBoxButton.OK);
					return;
				}
				else
				{
					// Nothing is deleted unless the confirmation dialog returns true. The progress
					// bar brackets the whole deletion loop.
					if(_systemsViewModel.DeleteConfirmationDialogHandle())
					{
						ProgressBar.ShowProgressBar("Deleting Selected System(s)");
						foreach(var systems in SelectedSystems)
						{
							_systemsViewModel.DeleteSystem(systems);
						}
						ProgressBar.StopProgressbar();
					}
				}
				RaisePropertyChanged("HasSystems");
                // Once no BeOn systems remain, the LMRSITE view enum is published.
                if(_systemsViewModel.BeOnSystemsList.Count == 0)
                {
                    _eventAggregator.Publish(ViewModelEnum.LMRSITE);
                }
				if(CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime currentTime = DateTime.Now;
					Logger.Log(RPMLogType.Debug, "BEON system delete end time : " , currentTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}
            } catch (Exception e) {
				exception = e;
                Object[] tracingStatusArray = { "DeleteSystems()", exception.Message, exception.StackTrace };
                Logger.Error(Logger.ScreenType.Systems, "BeOnSystemsGridViewModel", tracingStatusArray);
                throw;
            }
        }

		/// <summary>
		/// Runs on a worker task started by ViewModelDeactivate. Every list entry must be a
		/// BeOnSystem. The flag becomes true as soon as the list has one entry, so the bulk
		/// unsubscribe runs only for a non-empty list.
		/// </summary>
		public string AsyncDeactivate()
		{
			bool isAnyActiveChangesMade = false;
			foreach (BeOnSystem beon in BeOnSystemsList)
			{
				beon.ViewModelDeactivate(true);
				isAnyActiveChangesMade = true;
			}
			if (isAnyActiveChangesMade)
			{
				_eventAggregator.BulkUnSubscribe ("BeOnSystem");
			}
			return null;
		}
		
		public void AsyncDeactivateEnd(System.Threading.Tasks.Task<string> value)
		{
		
		}

        public void DuplicateSystems()
        {
            DuplicateSystems(false);
        }

		/// <summary>
		/// The count limit is checked before any task is started. Only when both SelectedSystems is
		/// non-null and its count is above zero does anything happen.
		/// </summary>
		public void DuplicateSystems(bool bImportOperation)
        {

			if(CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
			{
				DateTime currentTime = DateTime.Now;
				Logger.Log(RPMLogType.Debug, "BEON system duplicate start time : " , currentTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
			}
            if (SelectedSystems != null)
            {
                if (SelectedSystems.Count > 0)
				{
					int systemLimit = CommonFunctionalities.MaxSystemCount;
					if (bImportOperation)
					{
						int bOtherSystemCount = CurrentPersonalityModel.GetOtherSystemCount (ModelSystemType.BEONSYS);
						// With overwrite, the number selected must be within the limit, and so
						// must the number selected plus GetOtherSystemCount for BEONSYS. Without
						// overwrite, the current total must be below the limit and the total plus
						// the number selected must be within it. For example, with a limit of 16,
						// no overwrite, 12 systems and 5 selected, 17 > 16, so the message is
						// shown.
						if ((!ImportViewModel._overwrite || (SelectedSystems.Count <= systemLimit)) && (!ImportViewModel._overwrite || ((SelectedSystems.Count) + bOtherSystemCount <= systemLimit)) && (ImportViewModel._overwrite || (CurrentPersonalityModel.SystemsList.Count < systemLimit)) && (ImportViewModel._overwrite || ((CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count) <= systemLimit)))
						{
							System.Threading.CancellationToken cts = new System.Threading.CancellationToken();
							// The duplication runs on a worker task. Its continuation runs whether the
							// task completed or faulted and is scheduled on the UI synchronization
							// context, so AsyncDuplicateEnd always resubscribes and stops the
							// progress bar.
							List<object> importSetsList = SelectedSystems.ToList();
							// The selection is copied to a list before the task starts, because
							// CompleteImport clears SelectedSystems as soon as this method
							// returns, while the task may still be running.
							System.Threading.Tasks.Task.Factory.StartNew(() => AsyncDuplicateSets(importSetsList)).ContinueWith(AsyncDuplicateEnd, cts,TaskContinuationOptions.None,TaskScheduler.FromCurrentSynchronizationContext());
							ProgressBar.ShowProgressBarInUIThread("Importing BeON System(s)");
						}
						else
						{
							RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdSysLmt").ToString(),"Radio Personality Manager 2",MessageBoxButton.OK);
						}
					}
					else
					{
						// Plain duplication uses the non-overwrite rules. For example, with a
						// limit of 16, 15 systems and 2 selected, 15 is below 16 but 17 exceeds
						// it, so the message is shown.
						if(CurrentPersonalityModel.SystemsList.Count < systemLimit)
						{
							if((SelectedSystems.Count <= systemLimit) && CurrentPersonalityModel.SystemsList.Count + SelectedSystems.Count <= systemLimit)
							{
								System.Threading.CancellationToken cts = new System.Threading.CancellationToken();
								// This overload reads SelectedSystems on the worker thread, at the
								// time the task runs.
								System.Threading.Tasks.Task.Factory.StartNew(AsyncDuplicateSets).ContinueWith(AsyncDuplicateEnd, cts,TaskContinuationOptions.None,TaskScheduler.FromCurrentSynchronizationContext());
								ProgressBar.ShowProgressBarInUIThread("Duplicating Selected BeON System(s)");
							}
							else
							{
								RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdSysLmt").ToString(),"Radio Personality Manager 2",MessageBoxButton.OK);
							}
						}
						else
						{
							RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdSysLmt").ToString(),"Radio Personality Manager 2",MessageBoxButton.OK);
						}
					}
                }
            }
        }

		public string AsyncDuplicateSets() {
			return AsyncDuplicateSets(SelectedSystems.ToList());
		}

		private string AsyncDuplicateSets(List<object> selectedSetsList) {
			// The selection is passed in as a copy, because items are added to the system list
			// through the dispatcher while the loop is running.
			StringBuilder sb = null;
			// Each selected item is cast to BeOnSystem.
			foreach (BeOnSystem s in selectedSetsList) {
				List<BeOnSystemModel> list = CurrentPersonalityModel.GetSystems<BeOnSystemModel>();
				String duplicateSystemName = _systemsViewModel.GenerateUniqueSystemName("BEON");
				BeOnSystemModel currentSystem = null;
				// During import, the imported name is kept by default. If a BeOn model with that
				// name already exists, the model is remembered, and without overwrite a fresh
				// unique name replaces the imported name.
				if (ImportViewModel.ImportInitiated) {
					duplicateSystemName = s.Name;
					foreach (BeOnSystemModel data in list) {
						if (data.Name == s.Name)
						{
							currentSystem = data;
							if(!ImportViewModel._overwrite)
							duplicateSystemName = _systemsViewModel.GenerateUniqueSystemName("BEON");
							break;
						}
					}
				}
				if (ImportViewModel.ImportInitiated)
				{
					if(ImportViewModel.ImportInitiated && ImportViewModel._overwrite)
					{
						// With overwrite and a same-named model, the imported settings are copied
						// onto the existing system and no new system is created.
						if(currentSystem != null)
						{
							if(ImportViewModel.ImportInitiated && ImportViewModel._overwrite)
							{
								ImportBase.SetOverrideProperty (new BeOnSystem(currentSystem), new BeOnSystem(s.CurrentBeOnSystemModel), GetType ());
							}
							continue;
						}
					}
				}
				SystemModel newlyCreatedBeOnSystemModel = null;
				// The duplicate is given the personality's event aggregator and the shared voice
				// annunciation instance before it is wrapped.
				newlyCreatedBeOnSystemModel = CurrentPersonalityModel.DuplicateSystem <BeOnSystemModel> (s.CurrentBeOnSystemModel, "BEON", ImportViewModel.ImportInitiated);
				newlyCreatedBeOnSystemModel.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
				newlyCreatedBeOnSystemModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

				if(ImportViewModel.ImportInitiated)
				{
					newlyCreatedBeOnSystemModel.Name = duplicateSystemName;
				}
				BeOnSystem newlyCreatedBeOnSystem  = new BeOnSystem(newlyCreatedBeOnSystemModel);
				newlyCreatedBeOnSystem.Type = SystemType.BEONSYS;
				// Invoke blocks this worker until the UI thread has added the system, so each
				// system is added before the next one is processed.
				Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<object>(_systemsViewModel.AddSystem), newlyCreatedBeOnSystem); 

			}

			if (sb != null) {
				return sb.ToString ();
			} else {
				return null;
			}
		}

		public void AsyncDuplicateEnd(Task<string> value) {
			// A fault is logged from its base exception and is not rethrown, so the rest of this
			// cleanup still runs.
			if (value.IsFaulted)
			{
				Exception baseException = value.Exception.GetBaseException();
				Object[] tracingStatusArray = { "AsyncDuplicateSets()", baseException.Message, baseException.StackTrace };
				Logger.Error(Logger.ScreenType.Systems, "BeOnSystemsGridViewModel", tracingStatusArray);
			}
			// This restores the systems model event subscription once duplication ends, even
			// after a fault.
			CurrentPersonalityModel.SystemsModel.SubscribeEvents();
			// Raising HasSystems here also refreshes the max count and the limit flags.
			RPM2_Utilities.ProgressBar.StopProgressBarInUIThread();
			RaisePropertyChanged("HasSystems");
			if(CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
			{
				DateTime currentTime = DateTime.Now;
				Logger.Log(RPMLogType.Debug, "BEON system duplicate end time : " , currentTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
			}
		}
		
		public void HyperLinkClick(Object clicked)
		{
			try
			{
				// clicked must be a BeOnSystem; the next line dereferences SelectedSystem.
				SelectedSystem = clicked as BeOnSystem;
				((CurrentPersonalityModel.PersonalitySynopsisModel) as PersonalitySynopsisViewModel).Level4Name = SelectedSystem.CurrentSystemModel.Name;
				// IsEventAttached is true only while the detail navigation is published. The
				// system itself is published afterwards, and BeOnSystemDetailViewModel handles it
				// through IHandle<BeOnSystem>.
				CurrentPersonalityModel.IsEventAttached = true;
				_eventAggregator.Publish(ViewModelEnum.BEONSYSDETAIL);
				CurrentPersonalityModel.IsEventAttached = false;
				_eventAggregator.Publish(SelectedSystem);
				SelectedSystem = null;
			}
			catch(Exception exception)
			{
				Object[] tracingStatusArray = { "HyperLinkClick(Object^ clicked)", exception.Message, exception.StackTrace };
				Logger.Error(Logger.ScreenType.Systems, "BeOnSystemsGridViewModel", tracingStatusArray);
				throw;
			}
		}

		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
            System.Threading.CancellationToken cts = new System.Threading.CancellationToken();
            // Per-system deactivation runs on a worker. Its empty continuation is scheduled on the
            // UI context only if the task ran to completion.
            System.Threading.Tasks.Task.Factory.StartNew(AsyncDeactivate).ContinueWith(AsyncDeactivateEnd, cts,TaskContinuationOptions.OnlyOnRanToCompletion,TaskScheduler.FromCurrentSynchronizationContext());
		}


		/// <summary>
		/// Returns the last entry of BeOnSystemsList after the add.
		/// </summary>
		public virtual object AddData() {
			AddBeOnSystem ();
			return BeOnSystemsList[BeOnSystemsList.Count - 1];
		}

		/// <summary>
		/// data must be a PersonalityModel. Its BeOn models are wrapped into the selection and
		/// duplicated under the import rules, then removed from the source personality, and the
		/// selection is cleared. The worker task keeps its own copy of the selection.
		/// </summary>
		public virtual void CompleteImport(object data) {
			try
			{
				List<BeOnSystemModel> beOnSystemList = ((PersonalityModel)data).GetSystems<BeOnSystemModel>();

				foreach(BeOnSystemModel _BeonModel in beOnSystemList)
					SelectedSystems.Add(new BeOnSystem(_BeonModel));

				DuplicateSystems(true);
				foreach (BeOnSystemModel _importBeOnSystem in beOnSystemList) {
					((PersonalityModel)data).RemoveSystem<BeOnSystemModel> (_importBeOnSystem, true);
				}

				SelectedSystems.Clear ();
			}
			catch(Exception exception)
			{
				Object[] tracingStatusArray = { "CompleteImport()", exception.Message, exception.StackTrace };
				Logger.Error(Logger.ScreenType.Systems, "BeOnSystemsGridViewModel", tracingStatusArray);
				throw;
			}
		}

		/// <summary>
		/// Appends 21 translated headers in a fixed order and returns true. A null list is left
		/// alone, and false is returned.
		/// </summary>
		public override bool AddDetailedSetGridHeader(List<String> pHeader) {
			bool retVal = false;
			if (pHeader != null) {
                pHeader.Add(Translator.Translate.Translate("Name").ToString());
                pHeader.Add(Translator.Translate.Translate("Type").ToString());
                pHeader.Add(Translator.Translate.Translate("BeOnHomeUnitId").ToString());
                pHeader.Add(Translator.Translate.Translate("BeOnHomeWANetwrk").ToString());
                pHeader.Add(Translator.Translate.Translate("LngName").ToString());
                pHeader.Add(Translator.Translate.Translate("VoiceAnnunciation").ToString());
                pHeader.Add(Translator.Translate.Translate("BeOnTrunkSystem").ToString());
                pHeader.Add(Translator.Translate.Translate("ICallSet").ToString());
                pHeader.Add(Translator.Translate.Translate("BeOnNetworkSelection").ToString());
				pHeader.Add (Translator.Translate.Translate("Pass").ToString());
				pHeader.Add (Translator.Translate.Translate("LAS1IPAddrTxt").ToString());
				pHeader.Add (Translator.Translate.Translate("LAS1Port").ToString());
				pHeader.Add (Translator.Translate.Translate("LAS2IPAddrTxt").ToString());
				pHeader.Add (Translator.Translate.Translate("LAS2Port").ToString());
				pHeader.Add (Translator.Translate.Translate("GPSSetTimeInterval").ToString()); 
				pHeader.Add (Translator.Translate.Translate("GPSSetDistanceInterval").ToString());
				pHeader.Add (Translator.Translate.Translate("GPSSetMaxFrequency").ToString());
				pHeader.Add (Translator.Translate.Translate("EnableMan").ToString());
				pHeader.Add (Translator.Translate.Translate("SystemIndex").ToString());
                pHeader.Add(Translator.Translate.Translate("KeystoreName").ToString());
                pHeader.Add(Translator.Translate.Translate("BeONAPLSP").ToString());
                retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Returns the same collection that SelectedSystems exposes, so callers share the live
		/// selection.
		/// </summary>
		public override ObservableCollection<object> GetSelectedSets() {
			return SelectedSystems;
		}

		/// <summary>
		/// Returns the translation object itself, without calling ToString.
		/// </summary>
		public override object DispNoSetSelectedErrMsg() {
			return Translator.Translate.Translate("NoBeOnSystemSelected");
		}
	}	
}
