/*
 * Shows one P25 group set on its detailed page. It wraps a P25GroupSetModel, received through the
 * event aggregator, in a P25GroupSet view model that holds one P25Group child for each group
 * entry. Handle(P25GroupSetHyperlinkEA) must run before any command, because every group command
 * calls straight through to P25GroupSetData. Saving and cancelling work on global set files
 * through the BaseSetsViewModel held in BaseSet. On deactivation the children are torn down on a
 * background task. Dispose removes the Closing handler and the aggregator subscription.
 */
using System;
using System.Linq;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_Model;
using System.ComponentModel.Composition;
using static RPM2_Utilities.Translator;
using System.Threading;
using System.Threading.Tasks;
using System.IO;

namespace RPM2_ViewModel
{
    #region HyperLinkclassofP25GroupSet
    /// <summary>
    /// Message that carries a group set to the detailed page; the handler casts its payload to
    /// P25GroupSetModel, and it is kept out of YAML serialization.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class P25GroupSetHyperlinkEA
    {
        #region Private Vairables

        /// <summary>
        /// Payload given to the constructor; it is only read after that, through P25GroupSet.
        /// </summary>
        object _set;

        #endregion

        #region Constructors

        public P25GroupSetHyperlinkEA(object set)
        {
            _set = set;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// P25GroupSet property.
        /// </summary>
        public object P25GroupSet
        {
            get { return _set; }      
        }

        #endregion
    }
    #endregion
    /// <summary>
    /// ViewModel class for the group set screen.
    /// </summary>
    [Export(typeof(P25GroupSetDetailedPageViewModel))]
    public class P25GroupSetDetailedPageViewModel : ViewModelBase, IHandle<P25GroupSetHyperlinkEA>,
        IHandle<ViewScreenType>,IDisposable
    {
        #region Private Variables
        
        /// <summary>
        /// Current wrapper; it stays null until the first hyperlink message is handled, and the
        /// commands and deactivation code need it to be set.
        /// </summary>
        P25GroupSet _p25GroupSetData;
        bool _showListView;
        /// <summary>
        /// True while Handle rebuilds the wrapper; the P25GroupSetData setter reads it to choose
        /// how it raises its change notification.
        /// </summary>
        bool _validationflag;
        /// <summary>
        /// Backing field for BaseSet, which hides the inherited member with new, so code that goes
        /// through a ViewModelBase reference sees the inherited BaseSet rather than this field.
        /// </summary>
        object _baseSetsViewmodel;

        #endregion

        #region Constructors
        
        /// <summary>
        /// Constructor that hooks the deactivation handler.
        /// </summary>
        public P25GroupSetDetailedPageViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            // Closing runs on every deactivation attempt to revert an invalid set name; this
            // constructor does not subscribe to the aggregator, so an instance built through it
            // does not receive the Handle messages.
            AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(this.Closing);  
        }

        // Default constructor to subscribe
        public P25GroupSetDetailedPageViewModel()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.GUI, "P25GroupSetDetailedPageViewModel", "P25GroupSetDetailedPageViewModel()");
            // Subscribing lets both Handle overloads receive published messages;
            // ReleaseSubscriptions undoes this on Dispose.
            this._eventAggregator.Subscribe(this);
            AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(this.Closing);
            Logger.TraceExitMethod(Logger.ScreenType.GUI, "P25GroupSetDetailedPageViewModel", "P25GroupSetDetailedPageViewModel()");
        }

        #endregion

        #region Functions

        #region Overridable Function

        public virtual void Handle(P25GroupSetHyperlinkEA message)
        {
            P25GroupSetModel _grpset = null;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.GUI,
                "P25GroupSetDetailedPageViewModel", "Handle(P25GroupSet^ message)");
                _validationflag = true;
                // On the global set page the current wrapper is cleared, so the check below always
                // rebuilds it, even when the same model arrives again.
                if(PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    P25GroupSetData = null;
                }                          
                // The as cast gives null when the payload is not a P25GroupSetModel.
                _grpset = message.P25GroupSet as P25GroupSetModel;
                // Rebuilds only when there is no wrapper or it wraps a different model; sending
                // the same model again keeps the existing children and selections.
                if (P25GroupSetData == null || !_grpset.Equals(P25GroupSetData.CurrentP25GroupSetModel))
                {
                    _validationflag = true;
                    // Because _validationflag is true here, the setter raises its notification
                    // with NotifyOfPropertyChange.
                    P25GroupSetData = new P25GroupSet(_grpset);
                    // The wrapper's own flag is raised for the whole build and is lowered after
                    // ControlIsEnableSubGroupOfMG.
                    P25GroupSetData._validationflag = true;
                    P25GroupSetData.TypeOfSet = "P25G";
                    P25GroupSetData.BaseSet = this.BaseSet;
                    P25GroupSetData.Scope = _grpset.Scope;
                    P25GroupSetData.P25Groups = new System.Collections.ObjectModel.ObservableCollection<object>();
                    // One P25Group child is created for each model entry, in list order.
                    foreach (ChildDataElementModel groupItem in P25GroupSetData.CurrentP25GroupSetModel.ListOfChannelOrGroup)
                    {
                        // An entry without a personality inherits the set's personality before it
                        // is wrapped.
                        if (groupItem.CurrentPersonalityModel == null)
                        {
                            groupItem.CurrentPersonalityModel = P25GroupSetData.CurrentPersonalityModel;
                        }
                        P25Group p25GroupObj = new P25Group(groupItem as P25GroupModel);
                        p25GroupObj.BaseSet = this.BaseSet;
                        // Order is the 1-based position, padded to four digits: the third entry,
                        // at index 2, gives "0003".
                        p25GroupObj.Order = (P25GroupSetData.CurrentP25GroupSetModel.ListOfChannelOrGroup.IndexOf(groupItem) + 1).ToString("0000");
                        // Attaches the set's IsGroupIdPresent to each child, so the children can
                        // reach the set's handler.
                        p25GroupObj.IsGroupIdPresent += P25GroupSetData.IsGroupIdPresent;
                        p25GroupObj.ParentObject = P25GroupSetData;

                        // Entries without a parent are linked back to the set model they came
                        // from.
                        if(groupItem.ParentModel == null)
                        {
                            groupItem.ParentModel = _grpset;
                        }

                        P25GroupSetData.P25Groups.Add(p25GroupObj);
                    }

                    // On the global page, each selected group reference is swapped for the entry
                    // in this list that has the same Order string, so the selections point at
                    // objects in this set's own list. Priority 1 is only swapped when its name is
                    // neither empty nor "Selected". Each selection must be a P25GroupModel, or the
                    // cast throws.
                    if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                    {
                        foreach (ChildDataElementModel _grpItem in P25GroupSetData.CurrentP25GroupSetModel.ListOfChannelOrGroup)
                        {
                            if (P25GroupSetData.SelectedEmergencyHomeGroupData != null && ((P25GroupModel)P25GroupSetData.SelectedEmergencyHomeGroupData).Order.Equals(((P25GroupModel)_grpItem).Order))
                            {
                                P25GroupSetData.SelectedEmergencyHomeGroupData = _grpItem;
                            }
                            if (P25GroupSetData.SelectedPriority1GroupData != null && P25GroupSetData.SelectedPriority1GroupName != "Selected" && !string.IsNullOrEmpty(P25GroupSetData.SelectedPriority1GroupName) && ((P25GroupModel)P25GroupSetData.SelectedPriority1GroupData).Order.Equals(((P25GroupModel)_grpItem).Order))
                            {
                                P25GroupSetData.SelectedPriority1GroupData = _grpItem;
                            }
                            if (P25GroupSetData.SelectedPriority2GroupData != null && ((P25GroupModel)P25GroupSetData.SelectedPriority2GroupData).Order.Equals(((P25GroupModel)_grpItem).Order))
                            {
                                P25GroupSetData.SelectedPriority2GroupData = _grpItem;
                            }
                            if (P25GroupSetData.SelectedPriorityTalkGroupData != null && ((P25GroupModel)P25GroupSetData.SelectedPriorityTalkGroupData).Order.Equals(((P25GroupModel)_grpItem).Order))
                            {
                                P25GroupSetData.SelectedPriorityTalkGroupData = _grpItem;
                            }
                            if (P25GroupSetData.SelectedDynamicGroupData != null && ((P25GroupModel)P25GroupSetData.SelectedDynamicGroupData).Order.Equals(((P25GroupModel)_grpItem).Order))
                            {
                                P25GroupSetData.SelectedDynamicGroupData = _grpItem;
                            }
                            if (P25GroupSetData.SelectedMultiGroupData != null && ((P25GroupModel)P25GroupSetData.SelectedMultiGroupData).Order.Equals(((P25GroupModel)_grpItem).Order))
                            {
                                P25GroupSetData.SelectedMultiGroupData = _grpItem;
                            }
                        }
                    }
                    // Called only after the children and selections are in place.
                    P25GroupSetData.ControlIsEnableSubGroupOfMG();
                    _validationflag = false;
                    P25GroupSetData._validationflag = false;
                    // When the page was reached by a click in the error panel, the rebuilt set is
                    // also made the selected set of the BaseSetsViewModel.
                    if (GlobalViewModel.Instance.IsFromErrorPanelClick)
                    {
                        var _baseset = this.BaseSet as BaseSetsViewModel;
                        _baseset.SelectedSet = P25GroupSetData;
                    }
                }
               // Reset here as well, because the rebuild branch may have been skipped.
               _validationflag = false;
               Logger.TraceExitMethod(Logger.ScreenType.GUI,
               "P25GroupSetDetailedPageViewModel", "Handle(P25GroupSet^ message)");
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so the caller still sees it.
                Logger.Error(Logger.ScreenType.Default, "P25GroupSetDetailedPageViewModel", "Handle(P25GroupSetHyperlinkEA^ message)", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Handle View message to check weather its list view or detail view.
        /// </summary>
        /// <param name="message">ViewScreenType type id.</param>
        public virtual void Handle(ViewScreenType message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.GUI, "P25GroupSetDetailedPageViewModel", "Handle(ViewScreenType message)");
            // Only these two values change the view; any other ViewScreenType leaves ShowListView
            // as it is.
            if (message == ViewScreenType.AnalogConvManual)
            {
                ShowListView = false;
            }
            else if (message == ViewScreenType.AnalogConvList)
            {
                ShowListView = true;
            }
            Logger.TraceExitMethod(Logger.ScreenType.GUI, "P25GroupSetDetailedPageViewModel", "Handle(ViewScreenType message)");
        }
        #endregion

        #region Commands

        /// <summary>
        /// Command to Create a new Group.
        /// </summary>
        public void CreateGroup()
        {
            // This command and the group commands below it only forward to P25GroupSetData, which
            // Handle must have set.
            P25GroupSetData.AddGroup();
        }

        /// <summary>
        /// Command to Insert a Group entry.
        /// </summary>
        public void Insert()
        {
            P25GroupSetData.InsertGroup();
        }

        /// <summary>
        /// This function is used to Delete the Group.
        /// </summary>
        public void DeleteGroup()
        {
            P25GroupSetData.RemoveGroup();
        }

        /// <summary>
        /// This function is used to Duplicate the Group.
        /// </summary>
        public void DuplicateGroup()
        {
            P25GroupSetData.DuplicateGroup();
        }

        /// <summary>
        /// This function is used to Delete the multiple Groups  from the Group.
        /// </summary>
        public void DeleteGroups()
        {
            P25GroupSetData.RemoveGroups();
        }

        /// <summary>
        /// This function is used to Duplicate multiple Groups  from the Group.
        /// </summary>
        public void DuplicateGroups()
        {
            P25GroupSetData.DuplicateGroups();
        }

        /// <summary>
        /// This function will move up the group.
        /// </summary>
        public void MoveUpGroup()
        {
            P25GroupSetData.MoveUpGroup();
        }

        /// <summary>
        /// This function will move Down the group.
        /// </summary>
        public void MoveDownGroup()
        {
            P25GroupSetData.MoveDownGroup();
        }

        // reset order
        public void ResetOrder()
        {
            // Forwards with true; that argument is the only difference from calling ResetOrder
            // directly on the set.
            P25GroupSetData.ResetOrder(true);
        }

        /// <summary>
        /// Anything needs to be called when set name is changed should be included in this function
        /// </summary>
        public void SetNameChanged()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.GUI, "P25GroupSetDetailedPageViewModel", "SetNameChanged()");
                // Breadcrumb updates are published only while this page is active, level four
                // first and then level three.
                if (this.IsActive)
                {
                    _eventAggregator.Publish(LevelFourBreadCrumUpdate.P25Grp); // for breadcrumb
                    _eventAggregator.Publish(LevelThreeBreadCrumUpdate.P25Grp); // for breadcrumb
                }
                
                Logger.TraceExitMethod(Logger.ScreenType.GUI, "P25GroupSetDetailedPageViewModel", "SetNameChanged()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Default, "P25GroupSetDetailedPageViewModel", "SetNameChanged()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This function increments group Id.
        /// </summary>
        public void IncrementGrpId()
        {
            P25GroupSetData.IncrementGrpId();
        }

        /// <summary>
        /// This function decrements group Id.
        /// </summary>
        public void DecrementGrpId()
        {
            P25GroupSetData.DecrementGrpId();
        }

        /// <summary>
        /// This function saves the P25GroupSet for IsGlobal as true in XmlFile
        /// </summary>
        public void SaveP25GroupSet()
        {
            try
            {
                // Only an edited set is saved; an unedited set, or no set at all, is a silent
                // no-op.
                if (this.P25GroupSetData != null && this.P25GroupSetData.IsEdited)
                {
                    ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    // Clears the grid view's IsP25GrpSetMakeGlobal flag before the save runs.
                    GlobalViewModel.Instance.tFSetsGridView.BaseSet.IsP25GrpSetMakeGlobal = false;
                    // The finally block stops the progress bar even if the save throws; the
                    // exception then goes to the outer catch, is logged and rethrown, and the
                    // success message is skipped.
                    try
                    {
                        ((BaseSetsViewModel)this.BaseSet).SaveGlobalSet(this.P25GroupSetData);
                    }
                    finally
                    {
                        ProgressBar.StopProgressbar();
                    }
                    RPMMessageBox.Show(" File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Default, "P25GroupSetDetailedPageViewModel", "SaveP25GroupSet()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This function detete the unsaved new GlobalSet And reload the GlobalSet for the edited Global Set
        /// </summary>
        public void CancelP25GroupSet()
        {
            try
            {
                // As with saving, only an edited set is cancelled.
                if (this.P25GroupSetData != null && this.P25GroupSetData.IsEdited)
                {
                    ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                    try
                    {
                        ((BaseSetsViewModel)this.BaseSet).CancelGlobalSet(this.P25GroupSetData);
                    }
                    finally
                    {
                        ProgressBar.StopProgressbar();
                    }
                    // The file left afterwards shows which case applied: for a set named Ops it
                    // checks DefaultGlobalSetDir\Ops.pgx. If the file is absent, the set was new
                    // and is now deleted, so the global set view is shown. If it is present, the
                    // set was reverted and the page closes.
                    if (!File.Exists(CommonFunctionalities.DefaultGlobalSetDir + @"\" + this.P25GroupSetData.Name + ".pgx"))
                    {
                        RPMMessageBox.Show("The newly created Global Set is Deleted.", "Global Cancel", System.Windows.MessageBoxButton.OK);
                        _eventAggregator.Publish(ViewModelEnum.GlobalSetView);
                    }
                    else
                    {
                        RPMMessageBox.Show(" File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                        _eventAggregator.Publish(ViewModelEnum.Close);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Default, "P25GroupSetDetailedPageViewModel", "CancelP25GroupSet()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Runs on a worker task started by ViewModelDeactivate. Each child is deactivated with
        /// true. BulkUnSubscribe for "P25Group" is called once, and only if there was at least one
        /// child. The set itself is deactivated last. The null result only feeds the continuation.
        /// </summary>
        public string AsyncDeactivate()
        {
            bool _bsub = false;
            foreach (P25Group ea in P25GroupSetData.P25Groups)
            {
                ea.ViewModelDeactivate(true);
                _bsub = true;
            }

            if (_bsub)
                _eventAggregator.BulkUnSubscribe("P25Group");
            P25GroupSetData.ViewModelDeactivate();
            return null;
        }

        /// <summary>
        /// Continuation scheduled on the UI context; it runs only when AsyncDeactivate finishes
        /// without a fault or cancellation, and it does nothing.
        /// </summary>
        public void AsyncDeactivateEnd(Task<string> value)
        {

        }

        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// Property to hold the P25GroupSet Data;
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25GroupSet P25GroupSetData
        {
            get { return _p25GroupSetData; }
            set 
            { 
                _p25GroupSetData = value;
                // During Handle's rebuild the expression-based NotifyOfPropertyChange is used; at
                // other times it is RaisePropertyChanged with the property name.
                if (_validationflag) this.NotifyOfPropertyChange(() => P25GroupSetData);
                else this.RaisePropertyChanged("P25GroupSetData");
            }
        }

        /// <summary>
        /// Property to hold list view status.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowListView
        {
            get { return _showListView; }
            set 
            { 
                _showListView = value;
                this.NotifyOfPropertyChange(() => ShowListView);
            }
        }

        /// <summary>
        /// Property to check whether the page for Global mode or detailed page
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            get
            {
                // Needs BaseSet to hold a BaseSetsViewModel; with any other object the cast
                // throws, and with null it throws as well.
                return ((BaseSetsViewModel)this.BaseSet).IsGlobalPage;
            }
            
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public new object BaseSet
        {
            get { return _baseSetsViewmodel; }
            set { _baseSetsViewmodel = value; }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// deactivation-event
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // On the global page the base deactivation is skipped, and only the child teardown
            // below runs.
            if (!IsPageGlobal)
                base.ViewModelDeactivate();

            // A default CancellationToken never cancels, so only the task's outcome decides
            // whether the continuation runs; FromCurrentSynchronizationContext must be called on a
            // thread that has a synchronization context, such as the UI thread.
            CancellationToken _token = new CancellationToken();
            Task.Factory.StartNew(() => AsyncDeactivate()).ContinueWith(value => AsyncDeactivateEnd(value), _token,
                TaskContinuationOptions.OnlyOnRanToCompletion,
                TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void Closing(object sender,DeactivationEventArgs closing)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.GUI, "P25GroupSetDetailedPageViewModel", "Closing(Object ^sender,DeactivationEventArgs ^closing )");
               
                // Raised by AttemptingDeactivation; it needs P25GroupSetData to be set, and any
                // failure is logged and rethrown.
                this.P25GroupSetData.RevertNameIfError();
               
                Logger.TraceExitMethod(Logger.ScreenType.GUI, "P25GroupSetDetailedPageViewModel", "Closing(Object ^sender,DeactivationEventArgs ^closing )");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Default, "P25GroupSetDetailedPageViewModel", "Closing()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Work is done only when disposing is true; there is no finalizer, so Dispose() is the
        /// only caller.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseSubscriptions();

            }

        }
        private void ReleaseSubscriptions()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.GUI, "P25GroupSetDetailedPageViewModel", "~P25GroupSetDetailedPageViewModel()");
            // A new delegate for the same target and method compares equal, so this removes the
            // handler added in the constructor.
            this.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(this.Closing);          
            this._eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.GUI, "P25GroupSetDetailedPageViewModel", "~P25GroupSetDetailedPageViewModel()");
        }
        /// <summary>
        /// Sealed so that subclasses extend cleanup through Dispose(bool) instead.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
        #endregion

        /// <summary>
        /// Gives the base class the current wrapper, which is null before the first hyperlink
        /// message.
        /// </summary>
        public override ViewModelBase GetSelectedSet()
        {
            return P25GroupSetData;
        }

        public override object DispNoSetChnSelectedErrMsg()
        {
            // Returns the translated text for the NoP25GrpSetChannelSelected key.
            return Translate.Translate("NoP25GrpSetChannelSelected");
        }

    }
}
