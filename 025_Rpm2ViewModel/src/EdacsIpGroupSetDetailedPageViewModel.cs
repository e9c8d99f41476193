/*
 * Backs the detail page for one group set. It waits for an EdacsIpGroupSetHyperlinkEA message that
 * carries a set model, wraps that model in an EdacsIpGroupSet and builds one EdacsIpGroup view
 * model for each child element. It then forwards the page's group commands to that wrapper.
 * EdacsIpGroupSetData is the state that the commands, save, cancel, closing and deactivation all
 * read, so each of those paths expects a message to have filled it first. Save and cancel go
 * through BaseSet, cast to BaseSetsViewModel. Deactivation on a non-global page tears the groups
 * down on a background task, and Dispose removes the event-aggregator subscription and the Closing
 * handler.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using RPM2_Utilities;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using RPM2_Model;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.IO;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Exported to the composition container under its own type, so importers must ask for this
    /// concrete class.
    /// </summary>
    [Export(typeof(EdacsIpGroupSetDetailedPageViewModel))]  
    public class EdacsIpGroupSetDetailedPageViewModel : ViewModelBase, IHandle<EdacsIpGroupSetHyperlinkEA>, IHandle<RPM2_Utilities.ViewScreenType>, IDisposable
    {
        /// <summary>
        /// Stays null until a hyperlink message brings a model. On a global set page it is cleared
        /// again each time such a message arrives.
        /// </summary>
        EdacsIpGroupSet _edacsIpGroupSetData;
        bool _showListView;
        /// <summary>
        /// True only while Handle(EdacsIpGroupSetHyperlinkEA) rebuilds the set. During that window
        /// the EdacsIpGroupSetData setter raises NotifyOfPropertyChange instead of
        /// RaisePropertyChanged.
        /// </summary>
        bool _validationflag;
        /// <summary>
        /// Has to hold a BaseSetsViewModel by the time IsPageGlobal, SaveEdacsIpGroupSet or
        /// CancelEdacsIpGroupSet run, because each of them casts it to that type.
        /// </summary>
        object _baseSetsViewmodel;

        /// <summary>
        /// Hooks Closing to AttemptingDeactivation so the set can revert an invalid name when the
        /// screen tries to deactivate.
        /// </summary>
        public EdacsIpGroupSetDetailedPageViewModel(PersonalityModel personality, 
            IDockAwareWindowManagers windowManager) : base(personality, windowManager)
        {
            this.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
        }

        /// <summary>
        /// Used when no personality or window manager is supplied. It wires the same Closing
        /// handler as the other constructor.
        /// </summary>
        public EdacsIpGroupSetDetailedPageViewModel()
        {

			const string methodName = "EdacsIpGroupSetDetailedPageViewModel()";

			Logger.TraceEnterMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            this.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
			const string methodName2 = "EdacsIpGroupSetDetailedPageViewModel()";
			Logger.TraceEnterMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

        /// <summary>
        /// Undoes the subscriptions made at construction. Removing a new delegate instance works
        /// because C# delegate equality compares target and method.
        /// </summary>
        private void Cleanup()
        {
            const string methodName = "EdacsIpGroupSetDetailedPageViewModel()";
			Logger.TraceEnterMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            _eventAggregator.Unsubscribe(this);
            this.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
           	const string methodName2 = "EdacsIpGroupSetDetailedPageViewModel()";
			Logger.TraceEnterMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

        /// <summary>
        /// The notification path depends on _validationflag, which lets a rebuild in progress
        /// notify in a different way than a later user-driven replacement.
        /// </summary>
        public EdacsIpGroupSet EdacsIpGroupSetData
        {
            get => _edacsIpGroupSetData;
            set
            {
                _edacsIpGroupSetData = value;
                if (_validationflag)
                    this.NotifyOfPropertyChange("EdacsIpGroupSetData");
                else
                    this.RaisePropertyChanged("EdacsIpGroupSetData");
            }
        }

        /// <summary>
        /// Excluded from YAML serialization, as are the other page-state properties below.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
		public bool ShowListView
        {
             get => _showListView;
             set
            {
                _showListView = value;
                this.NotifyOfPropertyChange("ShowListView");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsPageGlobal
        {
            // Throws InvalidCastException if BaseSet holds any other type.
            get => ((BaseSetsViewModel)BaseSet).IsGlobalPage;
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsSupportedRadioType
        {
            // Returns true when the active radio ID equals any of the nine listed Radios values or
            // IsXLType accepts it. For example, an ID equal to Radios.XA makes one != test false,
            // so the && chain fails and the getter returns true. An ID matching none of them, with
            // IsXLType false, returns false.
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XG_100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XG75M_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.ID_XL185P_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XL_Plus) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XV_5000) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.X_TS_SIM) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XA) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != System.Convert.ToInt32(Radios.XTL_5000) &&
                    !CommonFunctionalities.IsXLType( CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    return false;

                return true;
            }
        }
        /// <summary>
        /// A rebuild copies this value onto the set wrapper and onto every group element. It
        /// therefore has to be assigned before the hyperlink message arrives for those objects to
        /// receive it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
		public object BaseSet
        {
            get => _baseSetsViewmodel;
            set
            {
                _baseSetsViewmodel = value;
            }
        }

        /// <summary>
        /// CurrentPersonality hides the list view and MasterPersonality shows it. Any other screen
        /// type leaves ShowListView as it was.
        /// </summary>
        public virtual void Handle(ViewScreenType message)
        {
            const string methodName = "Handle(ViewScreenType message)";
            Logger.TraceEnterMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel),methodName);

            if (message == ViewScreenType.CurrentPersonality)
                ShowListView = false;
            else if (message == ViewScreenType.MasterPersonality)
                ShowListView = true;
			const string methodName2 = "Handle(ViewScreenType message)";
            Logger.TraceExitMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }
        /// <summary>
        /// Rebuilds the set wrapper from the model carried by the message. Any exception is logged
        /// and rethrown.
        /// </summary>
        public virtual void Handle(EdacsIpGroupSetHyperlinkEA message)
        {
            const string methodName = "Handle(EdacsIpGroupSet^ message)";
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
                // Clearing the data on a global set page makes the check below see null, so a
                // global page rebuilds on every message, even for the same model.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                    EdacsIpGroupSetData = null;
                
                // A payload that is not an EdacsIpGroupSetModel gives null here, and then nothing
                // is rebuilt.
                EdacsIpGroupSetModel v = message.EdacsIpGroupSet as EdacsIpGroupSetModel;

                // A rebuild happens only when a model came with the message and either there is
                // no data or the model is a different one. For the same model, the existing group
                // view models and their state are kept.
                if (v != null && (EdacsIpGroupSetData == null ||
                    !v.Equals(EdacsIpGroupSetData.CurrentIPEdacsGroupSetModel)))
                {
                    // Both this page's flag and the wrapper's flag stay raised until the rebuild
                    // finishes. Property changes made during construction are therefore notified
                    // through the validation-time path.
                    _validationflag = true;         
                    EdacsIpGroupSetData = new EdacsIpGroupSet(v);
                    EdacsIpGroupSetData._validationflag = true;
                    EdacsIpGroupSetData.TypeOfSet = "EIPGS";
                    EdacsIpGroupSetData.BaseSet = BaseSet;
                    EdacsIpGroupSetData.Scope = v.Scope;
                    // A fresh collection replaces the previous group view models instead of
                    // reusing them.
                    EdacsIpGroupSetData.EdacsIpGroups = new ObservableCollection<object>();
                    foreach (ChildDataElementModel cde in EdacsIpGroupSetData.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
                    {
                        // A child with no personality model inherits the set's, so every element
                        // is built with one.
                        if (cde.CurrentPersonalityModel == null)
                            cde.CurrentPersonalityModel = EdacsIpGroupSetData.CurrentPersonalityModel;
                        cde.ParentModel = EdacsIpGroupSetData.CurrentIPEdacsGroupSetModel;
                        EdacsIpGroup element = new EdacsIpGroup(cde as EdacsIpGroupModel); 
                        element.BaseSet = BaseSet;
                        // Order is the child's 1-based position, padded to four digits. For
                        // example, the third child has index 2, which gives "0003". IndexOf
                        // returns the first match, so the value depends on where the element sits
                        // in ListOfChannelOrGroup.
                        element.Order = ((EdacsIpGroupSetData.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup.IndexOf(cde)) + 1).ToString("0000");
                        // The element raises IsGroupIdPresent and the parent set's handler answers
                        // it. This lets each element check group IDs against the whole set.
                        element.IsGroupIdPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(EdacsIpGroupSetData.IsGroupIdPresent);
                        element.ParentObject = EdacsIpGroupSetData;
                        EdacsIpGroupSetData.EdacsIpGroups.Add(element);

                    }

                    // On a global page, each selected group (emergency home, priority 1, priority
                    // 2, priority talk) is re-pointed to the list element whose Order is equal.
                    // For example, a priority 1 selection with Order "0002" is replaced by the
                    // child whose Order is "0002". Every child is cast to EdacsIpGroupModel, so
                    // any other child type throws here.
                    if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                    {
                        foreach (DataElementModel cde in EdacsIpGroupSetData.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
                        {
                            if (EdacsIpGroupSetData.SelectedEmergencyHomeGroupData != null && ((EdacsIpGroupModel)EdacsIpGroupSetData.SelectedEmergencyHomeGroupData).Order.Equals(((EdacsIpGroupModel)cde).Order))
                                EdacsIpGroupSetData.SelectedEmergencyHomeGroupData = cde as EdacsIpGroupModel;
                            if (EdacsIpGroupSetData.SelectedPriority1GroupData != null && ((EdacsIpGroupModel)EdacsIpGroupSetData.SelectedPriority1GroupData).Order.Equals(((EdacsIpGroupModel)cde).Order))
                                EdacsIpGroupSetData.SelectedPriority1GroupData = cde as EdacsIpGroupModel;
                            if (EdacsIpGroupSetData.SelectedPriority2GroupData != null && ((EdacsIpGroupModel)EdacsIpGroupSetData.SelectedPriority2GroupData).Order.Equals(((EdacsIpGroupModel)cde).Order))
                                EdacsIpGroupSetData.SelectedPriority2GroupData = cde as EdacsIpGroupModel;
                            if (EdacsIpGroupSetData.SelectedPriorityTalkGroupData != null && ((EdacsIpGroupModel)EdacsIpGroupSetData.SelectedPriorityTalkGroupData).Order.Equals(((EdacsIpGroupModel)cde).Order))
                                EdacsIpGroupSetData.SelectedPriorityTalkGroupData = cde as EdacsIpGroupModel;
                        }
                    }
                    

                    // Clears the flag first and then raises the three dependent properties, so
                    // bindings re-read them against the finished set.
                    _validationflag = false;
                    EdacsIpGroupSetData.NotifyOfPropertyChange("IsPriorityTalkGrpEnable");
                    EdacsIpGroupSetData.NotifyOfPropertyChange("IsPriorityTalkGroupTimerTooltipEnabled");
                    EdacsIpGroupSetData.NotifyOfPropertyChange("IsBacklightEnable");
                }
                // The wrapper's flag is cleared even when no rebuild happened, so later edits are
                // not treated as a rebuild.
                if (EdacsIpGroupSetData != null)
                    EdacsIpGroupSetData._validationflag = false;
                const string methodName2 = "Handle(EdacsIpGroupSet^ message)";
                Logger.TraceEnterMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
            }
            catch (Exception e)
            {
                // The log entry holds the handler name, the exception message and the stack trace.
                // The bare throw rethrows with the original stack intact.
                dynamic[] logvalues = {
                    "Handle(EdacsIpGroupSetHyperlinkEA^ message)",
                    e.Message,
                    e.StackTrace
                };
                Logger.Error(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), logvalues);
                throw;
            }
        }

        /// <summary>
        /// Returns the current wrapper, which is null before the first message or after a global
        /// page clears it.
        /// </summary>
        public override ViewModelBase GetSelectedSet()
        {
            return EdacsIpGroupSetData;
        }
        public override object DispNoSetChnSelectedErrMsg()
        {
			// The text comes from the translator's "NoEdacsIpGrpSetChannelSelected" key.
			return RPM2_Utilities.Translator.Translate.Translate("NoEdacsIpGrpSetChannelSelected");
        }


        /// <summary>
        /// Publishes the breadcrumb updates only while this screen is active. Level four is
        /// published before level three.
        /// </summary>
        public void SetNameChanged()
        {
            const string methodName = "SetNameChanged()";
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
                if (IsActive)
                {
                    _eventAggregator.Publish(LevelFourBreadCrumUpdate.UpdateUserInput);
                    _eventAggregator.Publish(LevelThreeBreadCrumUpdate.RenameIPGS);
                }
                const string methodName2 = "SetNameChanged()";
                Logger.TraceEnterMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
            }
            catch (Exception e)
            {
                dynamic[] logvalues = {
                    "SetNameChanged()",
                    e.Message,
                    e.StackTrace
                };
                Logger.Error(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), logvalues);
                throw;
            }
        }

        /// <summary>
        /// This command, and each group command after it, forwards directly to EdacsIpGroupSetData.
        /// They throw NullReferenceException if no hyperlink message has filled it.
        /// </summary>
        public void MoveUpGroup()
        {
            const string methodName = "MoveUpGroup()";
            Logger.TraceExitMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            EdacsIpGroupSetData.MoveUpGroup();
            const string methodName2 = "MoveUpGroup()";
            Logger.TraceExitMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

        public void MoveDownGroup()
        {
                const string methodName = "MoveDownGroup()";
                Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            EdacsIpGroupSetData.MoveDownGroup();
            const string methodName2 = "MoveDownGroup()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

        public void DuplicateGroup()
        {
            const string methodName = "DuplicateGroup()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            EdacsIpGroupSetData.DuplicateGroup();
            const string methodName2 = "DuplicateGroup()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

        public void CreateGroup()
        {
            const string methodName = "CreateGroup()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            // Maps the page's CreateGroup action onto the wrapper's AddGroup.
            EdacsIpGroupSetData.AddGroup();
           const string methodName2 = "CreateGroup()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

        public void DeleteGroup()
        {
            const string methodName = "DeleteGroup()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            // Maps DeleteGroup onto the singular RemoveGroup. DeleteGroups below maps onto
            // RemoveGroups.
            EdacsIpGroupSetData.RemoveGroup();
            const string methodName2 = "DeleteGroup()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

        public void IncrementGrpId()
        {
            const string methodName = "IncrementGrpId()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            EdacsIpGroupSetData.IncrementGrpId();
            const string methodName2 = "IncrementGrpId()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

        public void DecrementGrpId()
        {
            const string methodName = "DecrementGrpId()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            EdacsIpGroupSetData.DecrementGrpId();
            const string methodName2 = "DecrementGrpId()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

        public void DeleteGroups()
        {
            const string methodName = "DeleteGroups()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            EdacsIpGroupSetData.RemoveGroups();
            const string methodName2 = "DeleteGroups()";
            Logger.TraceExitMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

        public void DuplicateGroups()
        {
            const string methodName = "DuplicateGroups()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            EdacsIpGroupSetData.DuplicateGroups();
            const string methodName2 = "DuplicateGroups()";
            Logger.TraceExitMethod (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

        public void ResetOrder()
        {
            const string methodName = "ResetOrder()";
            Logger.TraceExitMethod  (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
            // The resulting order lives in the wrapper. The Order strings assigned during a
            // rebuild are computed separately, from list positions.
            EdacsIpGroupSetData.ResetOrder();
            const string methodName2 = "ResetOrder()";
            Logger.TraceExitMethod  (Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
        }

		/// <summary>
		/// Does nothing unless a set is loaded and marked edited. The progress bar is stopped in
		/// finally, so a failing SaveGlobalSet still closes it. The success box appears only if the
		/// save returns normally. Exceptions are logged and rethrown.
		/// </summary>
		public void SaveEdacsIpGroupSet()
        {
            try
            {
                if (EdacsIpGroupSetData != null && EdacsIpGroupSetData.IsEdited)
                {
					RPM2_Utilities.ProgressBar.ShowProgressBar ("Saving Selected Global Set(s)");
                    try
                    {
                        ((BaseSetsViewModel)BaseSet).SaveGlobalSet(EdacsIpGroupSetData);
                    }
                    finally
                    {
                        RPM2_Utilities.ProgressBar.StopProgressbar ();
                    }
					// The message reports DefaultGlobalSetDir as the place where the file was
					// saved.
					RPMMessageBox.Show(" File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            }
            catch (Exception e)
            {
                dynamic[] logvalues = {
                    "SaveEdacsIpGroupSet()",
                    e.Message,
                    e.StackTrace
                };
                Logger.Error(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), logvalues);
                throw;
            }
        }

        /// <summary>
        /// Runs only for a loaded set that is marked edited. After CancelGlobalSet it checks the
        /// global set directory for "&lt;Name&gt;.eigx" to choose the outcome.
        /// </summary>
        public void CancelEdacsIpGroupSet()
        {
            try
            {
                if (EdacsIpGroupSetData != null && EdacsIpGroupSetData.IsEdited)
                {
					RPM2_Utilities.ProgressBar.ShowProgressBar ("Deleting unsaved Global Set(s)");
                    try
                    {
                        ((BaseSetsViewModel)BaseSet).CancelGlobalSet(EdacsIpGroupSetData);
                    }
                    finally
                    {
                        RPM2_Utilities.ProgressBar.StopProgressbar ();
                    }
                    // The file name is built from Name as it stands after CancelGlobalSet. For
                    // example, Name "Alpha" checks DefaultGlobalSetDir + "\Alpha.eigx". If the
                    // file is missing, the set is reported deleted and the list view is shown.
                    // Otherwise the set is reported reverted and the detail view is shown.
                    if (!File.Exists(CommonFunctionalities.DefaultGlobalSetDir + @"\" + EdacsIpGroupSetData.Name + ".eigx"))
                    {
                        RPMMessageBox.Show("The newly created Global Set is Deleted.", "Global Cancel", MessageBoxButton.OK);
                        _eventAggregator.Publish(ViewModelEnum.EdacsIpGroupSetListView);
                    }
                    else
                    {
                        RPMMessageBox.Show(" File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);
                        _eventAggregator.Publish(ViewModelEnum.EdacsIpGroupSetDetailedView);
                    }
		        }
            }
            catch (Exception e)
            {
                dynamic[] logvalues = {
                    "CancelEdacsIpGroupSet()",
                    e.Message,
                    e.StackTrace
                };
                Logger.Error(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), logvalues);
                throw;
            }
        }
        /// <summary>
        /// Global pages skip this entirely. Otherwise the base deactivation runs, and then
        /// AsyncDeactivate runs as a background task. FromCurrentSynchronizationContext throws when
        /// the calling thread has no synchronization context, so this has to be called from the UI
        /// thread.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            if (!IsPageGlobal)
            {
                base.ViewModelDeactivate();
                var uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var source = CancellationToken.None;
                // The continuation is scheduled on the UI scheduler and runs only if the task ran
                // to completion. A faulted or cancelled AsyncDeactivate skips AsyncDeactivateEnd.
                Task.Factory.StartNew<string>(
                    AsyncDeactivate)
                    .ContinueWith(AsyncDeactivateEnd, source, TaskContinuationOptions.OnlyOnRanToCompletion, uiScheduler);
            }
        }

        /// <summary>
        /// Runs on a task, not on the UI thread. It deactivates every group element with true, then
        /// the set wrapper last, and returns null because nothing reads the task result.
        /// </summary>
        public string AsyncDeactivate()
        {
            bool isgrpsubmgunSubscribed = false;

            // Every item in the collection is cast to EdacsIpGroup, so any other item type throws
            // here.
            foreach (EdacsIpGroup element in EdacsIpGroupSetData.EdacsIpGroups)
            {
                element.ViewModelDeactivate(true);
                isgrpsubmgunSubscribed = true;
            }

            // The bulk unsubscribe for "EdacsIpGroup" runs only if the set had at least one group.
            // An empty set skips it.
            if (isgrpsubmgunSubscribed)
                _eventAggregator.BulkUnSubscribe("EdacsIpGroup");

            EdacsIpGroupSetData.ViewModelDeactivate();
            return null;
        }

        /// <summary>
        /// Continuation target for ViewModelDeactivate. It has no work to do on the UI thread once
        /// the task has completed.
        /// </summary>
        public void AsyncDeactivateEnd(Task<string> value)
        {
        }

        /// <summary>
        /// Asks the set to revert its name if it is in error before the screen deactivates. It
        /// dereferences EdacsIpGroupSetData, so it throws if no set has been loaded.
        /// </summary>
        void Closing(object sender, DeactivationEventArgs closing)
        {
            const string methodName = "Closing(Object ^sender,DeactivationEventArgs ^closing )";
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName);
                EdacsIpGroupSetData.RevertNameIfError();
                const string methodName2 = "Closing(Object ^sender,DeactivationEventArgs ^closing )";
                Logger.TraceExitMethod(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), methodName2);
            }
            catch (Exception e)
            {
                dynamic[] logvalues = {
                    "Closing()",
                    e.Message,
                    e.StackTrace
                };
                Logger.Error(Logger.ScreenType.TreeView, nameof( EdacsIpGroupSetDetailedPageViewModel), logvalues);
                throw;
            }
        }

        #region IDisposable Support
        /// <summary>
        /// Only disposing == true calls Cleanup. The false path does nothing because this class
        /// holds only managed subscriptions.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Cleanup();
            }
        }

        /// <summary>
        /// Sealed, so subclasses extend disposal through Dispose(bool). SuppressFinalize skips
        /// finalization once cleanup has run.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
