/*
 * Drives the detail page for one EDACS group set by wrapping a clicked EdacsGroupSetModel in an
 * EDACSGroupSet, and each of its child models in an EDACSGroup linked back to that set. The
 * hyperlink handler builds this wrapper, and the page's editing, save and cancel commands all act
 * on it; save and cancel go through BaseSet as a BaseSetsViewModel. The _validationflag field is
 * raised only while the wrapper is being populated, and it decides how the EDACSGroupSetData
 * setter raises change notification. On a non-global page, deactivation hands group and set
 * teardown to a background task, and Dispose detaches the Closing handler and the event aggregator
 * subscription.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
	/// <summary>
	/// Exported to MEF under its own concrete type; the IHandle interfaces let the event aggregator
	/// deliver hyperlink and view-mode messages here.
	/// </summary>
	[Export(typeof(EDACSGroupSetDetailedPageViewModel))]
	public class EDACSGroupSetDetailedPageViewModel : ViewModelBase, IHandle<EDACSGroupSetHyperlinkEA>, IHandle<ViewScreenType>, IDisposable
	{
		/// <summary>
		/// Stays null until the first hyperlink message is handled; the command methods below
		/// dereference it directly.
		/// </summary>
		private EDACSGroupSet _eDACSGroupSetData;
		private bool _showListView;
		/// <summary>
		/// Set to true only while Handle rebuilds the wrapper, which switches the EDACSGroupSetData
		/// setter to NotifyOfPropertyChange.
		/// </summary>
		private bool _validationflag;
		private object _baseSetsViewmodel;
		/// <summary>
		/// Hooks Closing to AttemptingDeactivation so an erroneous name is reverted when the page
		/// deactivates; ReleaseResources removes the hook again.
		/// </summary>
		public EDACSGroupSetDetailedPageViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager) : base(personality, windowManager)
		{
			this.AttemptingDeactivation += Closing;
		}

		/// <summary>
		/// Registers the same Closing hook as the other constructor, with entry and exit tracing.
		/// </summary>
		public EDACSGroupSetDetailedPageViewModel()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "EDACSGroupSetDetailedPageViewModel()" });

			this.AttemptingDeactivation += Closing;

			Logger.TraceExitMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "EDACSGroupSetDetailedPageViewModel()" });
		}

		/// <summary>
		/// Rebuilds the wrapper only when there is none or the clicked model differs from the
		/// current one; otherwise the existing groups and selections are kept untouched.
		/// </summary>
		public virtual void Handle(EDACSGroupSetHyperlinkEA message)
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "Handle(EDACSGroupSet^ message)" });
				// Clearing the wrapper on the global set page forces a full rebuild, even when the
				// same set is clicked again.
				if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
				{
					this.EDACSGroupSetData = null;
				}
				//If the current groupset model doesn't match the which user clicks, then issue the instance again
				var edacsGroupSetModels = message.EDACSGroupSet as EdacsGroupSetModel;
				if (EDACSGroupSetData == null || !edacsGroupSetModels.Equals(EDACSGroupSetData.CurrentEdacsGroupSetModel))
				{
					// Both flags stay raised while the wrapper and its groups are filled, and are
					// lowered together once population ends.
					_validationflag = true;
					this.EDACSGroupSetData = new EDACSGroupSet(message.EDACSGroupSet as EdacsGroupSetModel);
					this.EDACSGroupSetData._validationflag = true;
					this.EDACSGroupSetData.TypeOfSet = "EDSG";
					this.EDACSGroupSetData.BaseSet = this.BaseSet;
					this.EDACSGroupSetData.Scope = edacsGroupSetModels.Scope;
					// A new collection is filled in the model's list order, so group N in the view
					// matches item N of ListOfChannelOrGroup.
					this.EDACSGroupSetData.EDACSGroups = new ObservableCollection<object>();

					foreach (var datamodel in EDACSGroupSetData.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
					{
						// A child with no personality takes the set's personality; every child is
						// re-parented to the set model.
						if (datamodel.CurrentPersonalityModel == null)
						{
							datamodel.CurrentPersonalityModel = this.EDACSGroupSetData.CurrentPersonalityModel;
						}

						datamodel.ParentModel = EDACSGroupSetData.CurrentEdacsGroupSetModel;
						var _edacsGroup1 = new EDACSGroup(datamodel as EdacsGroupModel);
						_edacsGroup1.BaseSet = this.BaseSet;
						// Order is the one-based list position written with four digits, e.g.
						// index 0 gives "0001" and index 11 gives "0012".
						_edacsGroup1.Order = (EDACSGroupSetData.CurrentEdacsGroupSetModel.ListOfChannelOrGroup.IndexOf(datamodel) + 1).ToString("0000");
						// Subscribes the set's IsGroupIdPresent handler to the group's event, so
						// the set can answer group-id queries raised by its groups.
						_edacsGroup1.IsGroupIdPresent += EDACSGroupSetData.IsGroupIdPresent;
						_edacsGroup1.ParentObject = EDACSGroupSetData;
						this.EDACSGroupSetData.EDACSGroups.Add(_edacsGroup1);
					}
					//Update the SelectedGroup on each channel
					if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
					{
						// Each held selection is matched by Order against the new child list and
						// replaced with the matching child model; a selection with no matching
						// Order keeps its previous object.
						foreach (var datamodel in EDACSGroupSetData.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
						{
							if (EDACSGroupSetData.SelectedEmergencyHomeGroupData != null && ((ChildDataElementModel)EDACSGroupSetData.SelectedEmergencyHomeGroupData).Order.Equals(datamodel.Order))
							{
								EDACSGroupSetData.SelectedEmergencyHomeGroupData = datamodel;
							}
							if (EDACSGroupSetData.SelectedPriority1GroupData != null && ((ChildDataElementModel)EDACSGroupSetData.SelectedPriority1GroupData).Order.Equals(datamodel.Order))
							{
								EDACSGroupSetData.SelectedPriority1GroupData = datamodel;
							}
							if (EDACSGroupSetData.SelectedPriority2GroupData != null && ((ChildDataElementModel)EDACSGroupSetData.SelectedPriority2GroupData).Order.Equals(datamodel.Order))
							{
								EDACSGroupSetData.SelectedPriority2GroupData = datamodel;
							}
							if (EDACSGroupSetData.SelectedPriorityTalkGroupData != null && ((ChildDataElementModel)EDACSGroupSetData.SelectedPriorityTalkGroupData).Order.Equals(datamodel.Order))
							{
								EDACSGroupSetData.SelectedPriorityTalkGroupData = datamodel;
							}
						}
					}
					_validationflag = false;
					this.EDACSGroupSetData._validationflag = false;
					// When navigation came from the error panel, the base sets view is told to
					// select this set; BaseSet must be a BaseSetsViewModel here.
					if (GlobalViewModel.Instance.IsFromErrorPanelClick)
					{
						var baseSetVM = BaseSet as BaseSetsViewModel;
						baseSetVM.SelectedSet = this.EDACSGroupSetData;
					}
				}
				Logger.TraceExitMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "Handle(EDACSGroupSet^ message)" });
			}
			catch (Exception exception)
			{
				Logger.Error(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "Handle(EDACSGroupSetHyperlinkEA^ message)", exception.Message, exception.StackTrace });
				// Rethrows after logging, so the caller still sees the original exception and
				// stack.
				throw;
			}
		}

		/// <summary>
		/// Any ViewScreenType other than ListView or DictionaryView leaves ShowListView as it was.
		/// </summary>
		public virtual void Handle(ViewScreenType message)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "Handle(ViewScreenType message)" });

			if (message == ViewScreenType.ListView)
			{
				this.ShowListView = false;
			}
			else if (message == ViewScreenType.DictionaryView)
			{
				this.ShowListView = true;
			}
			Logger.TraceExitMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "Handle(ViewScreenType message)" });
		}

		/// <summary>
		/// Undoes the constructor's event hook and removes this instance from the event aggregator;
		/// reached only through Dispose(true).
		/// </summary>
		private void ReleaseResources()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "~EDACSGroupSetDetailedPageViewModel()" });
            AttemptingDeactivation -= Closing;
            _eventAggregator.Unsubscribe(this);
			Logger.TraceExitMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "~EDACSGroupSetDetailedPageViewModel()" });
		}

		/// <summary>
		/// Returns null before any hyperlink message has been handled.
		/// </summary>
		public override ViewModelBase GetSelectedSet()
		{
			return EDACSGroupSetData;
		}

		/// <summary>
		/// The message text comes from the translator under the key NoEDACSGrpSetChannelSelected.
		/// </summary>
		public override object DispNoSetChnSelectedErrMsg()
		{
			return Translate.Translate("NoEDACSGrpSetChannelSelected");
		}

		public EDACSGroupSet EDACSGroupSetData
		{
			get
			{
				return _eDACSGroupSetData;
			}

			set
			{
				_eDACSGroupSetData = value;
				// During a rebuild, notification goes through NotifyOfPropertyChange; at all other
				// times, through RaisePropertyChanged with the property name.
				if (_validationflag)
					NotifyOfPropertyChange(() => EDACSGroupSetData);
				else
					RaisePropertyChanged("EDACSGroupSetData");
			}
		}

		/// <summary>
		/// These commands forward to the wrapper without a null check, so they need a set to have
		/// been loaded first.
		/// </summary>
		public void CreateGroup()
		{
			this.EDACSGroupSetData.AddGroup();
		}

		public void DeleteGroup()
		{
			this.EDACSGroupSetData.RemoveGroup();
		}

		public void DuplicateGroup()
		{
			this.EDACSGroupSetData.DuplicateGroup();
		}

		public void DeleteGroups()
		{
			this.EDACSGroupSetData.RemoveGroups();
		}

		public void DuplicateGroups()
		{
			this.EDACSGroupSetData.DuplicateGroups();
		}

		public void MoveUpGroup()
		{
			this.EDACSGroupSetData.MoveUpGroup();
		}

		public void MoveDownGroup()
		{
			this.EDACSGroupSetData.MoveDownGroup();
		}

		public void ResetOrder()
		{
			this.EDACSGroupSetData.ResetOrder();
		}

		/// <summary>
		/// Kept out of YAML serialization, like the other view-only properties marked this way.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool ShowListView
		{
			get
			{
				return this._showListView;
			}

			set
			{
				this._showListView = value;
				NotifyOfPropertyChange(() => ShowListView);
			}
		}


		public void SetNameChanged()
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "SetNameChanged()" });
				// Breadcrumb updates are published only while the page is active, the level-four
				// set name before the level-three set type.
				if (this.IsActive)
				{
					this._eventAggregator.Publish(LevelFourBreadCrumUpdate.UpdateSetName);
					this._eventAggregator.Publish(LevelThreeBreadCrumUpdate.EdacsGroupSet);
				}

				Logger.TraceExitMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "SetNameChanged()" });
			}
			catch (Exception exception)
			{
				Logger.Error(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "SetNameChanged", exception.Message, exception.StackTrace }); ;
				throw;
			}
		}


		/// <summary>
		/// Both id commands forward to the wrapper, which decides how the selected group's id
		/// changes.
		/// </summary>
		public void IncrementGrpId()
		{
			EDACSGroupSetData.IncrementGrpId();
		}

		public void DecrementGrpId()
		{
			EDACSGroupSetData.DecrementGrpId();
		}


		/// <summary>
		///  Saves the edited global set and reports the folder it was saved in.
		/// </summary>
		public void SaveEDACSGroupSet()
		{
			try
			{
				if (this.EDACSGroupSetData != null)
				{
					if (EDACSGroupSetData.IsEdited)
					{
						RPM2_Utilities.ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
						try
						{
							((BaseSetsViewModel)BaseSet).SaveGlobalSet(this.EDACSGroupSetData);
						}
						finally
						{
							RPM2_Utilities.ProgressBar.StopProgressbar();
						}
						// The folder reported is always DefaultGlobalSetDir, not a path returned
						// by the save.
						RPMMessageBox.Show(@" File saved successfully " + "at\n" + RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
					}
				}

			}
			catch (Exception exception)
			{
				Logger.Error(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "SaveEDACSGroupSet()", exception.Message, exception.StackTrace }); ;
				throw;
			}
		}

		/// <summary>
		///  Discards the unsaved changes of the edited global set.
		/// </summary>
		public void CancelEDACSGroupSet()
		{
			try
			{
				if (this.EDACSGroupSetData != null)
				{
					if (EDACSGroupSetData.IsEdited)
					{
						ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
						try
						{
							((BaseSetsViewModel)BaseSet).CancelGlobalSet(this.EDACSGroupSetData);
						}
						finally
						{
							ProgressBar.StopProgressbar();
						}
						// For a set named Fleet this checks DefaultGlobalSetDir\Fleet.egx; when it
						// is absent, the user is sent to the template page instead of the
						// synopsis.
						if (!File.Exists(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir + "\\" + this.EDACSGroupSetData.Name + ".egx"))
						{
							RPMMessageBox.Show("The newly created Global Set is Deleted.", "Global Cancel", System.Windows.MessageBoxButton.OK);
							_eventAggregator.Publish(ViewModelEnum.GlobalTemplatePage);
						}
						else
						{
							RPMMessageBox.Show(@" File reverted successfully " + "at\n" + RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
							_eventAggregator.Publish(ViewModelEnum.PersonalitySynopsis);
						}											
					}
				}

			}
			catch (Exception exception)
			{
				Logger.Error(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "CancelEDACSGroupSet()", exception.Message, exception.StackTrace }); ;
				throw;
			}
		}

		/// <summary>
		/// Runs on a pool thread and deactivates every group before the set; the bulk unsubscribe
		/// of "EDACSGroup" happens only when at least one group existed. It always returns null.
		/// </summary>
		public string AsyncDeactivate()
		{
            bool IsGroups = false;
            foreach (EDACSGroup eDACSGroup in EDACSGroupSetData.EDACSGroups)
            {
                eDACSGroup.ViewModelDeactivate(true); // call deactivate on all groups before group set
                IsGroups = true;
            }
            if (IsGroups)
            {
                this._eventAggregator.BulkUnSubscribe("EDACSGroup");
            }
            this.EDACSGroupSetData.ViewModelDeactivate(); // Call deactivate on group set.

            return null;
		}

		/// <summary>
		/// Continuation target for AsyncDeactivate; it runs on the captured synchronization context
		/// only after the task completes normally.
		/// </summary>
		public void AsyncDeactivateEnd(Task<string> value)
		{
		}

        /// <summary>
        /// True when the active radio ID equals any of the listed radio IDs or is an XL type, e.g.
        /// an XG50P gives true through De Morgan on the negated conjunction.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                return !(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.ID_XG100P_Radio) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.XG100M)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.XG50P) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.XG50M)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.APX7000XE)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.XTL5000P3K_700)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.CEDX196)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.XTL5000M3K_700)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(RPM2_Utilities.Radios.DVP700)
                    && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }


        /// <summary>
        /// Without a BaseSet the page counts as non-global; otherwise BaseSet must be a
        /// BaseSetsViewModel.
        /// </summary>
        public bool IsPageGlobal
        {
            get
            {
                if (this.BaseSet != null)
                {
                    return ((BaseSetsViewModel)this.BaseSet).IsGlobalPage;
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public object BaseSet
        {
            get
            {
                return this._baseSetsViewmodel;
            }

            set
            {
                this._baseSetsViewmodel = value;
            }
        }

        /// <summary>
        /// On a global page, neither the base deactivation nor the group teardown runs.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            if (!IsPageGlobal)
            {
                base.ViewModelDeactivate();
                CancellationToken ct = CancellationToken.None;
                // FromCurrentSynchronizationContext throws when the calling thread has no
                // synchronization context, so this must run on the UI thread.
                Task<string> taskRan = Task.Factory.StartNew<string>(AsyncDeactivate);
                taskRan.ContinueWith(AsyncDeactivateEnd
                                      , ct
                                      , TaskContinuationOptions.OnlyOnRanToCompletion
                                      , TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

		/// <summary>
		/// Runs on AttemptingDeactivation and needs EDACSGroupSetData to be loaded; failures are
		/// logged and rethrown.
		/// </summary>
		private void Closing(Object sender, DeactivationEventArgs closing)
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "Closing(Object ^sender,DeactivationEventArgs ^closing )" });

				this.EDACSGroupSetData.RevertNameIfError();
				Logger.TraceExitMethod(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "Closing(Object ^sender,DeactivationEventArgs ^closing )" });
			}
			catch (Exception exception)
			{
				Logger.Error(Logger.ScreenType.WorkSpace, "EDACSGroupSetDetailedPageViewModel", new object[] { "Closing()", exception.Message, exception.StackTrace });
				throw;
			}
		}

		/// <summary>
		/// Only the disposing path does work; a false argument releases nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if ((disposing == true))
			{
				ReleaseResources();
			}
		}

		/// <summary>
		/// Sealed so subclasses extend cleanup through Dispose(bool); SuppressFinalize skips any
		/// finalizer once resources are released.
		/// </summary>
		public override sealed void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
