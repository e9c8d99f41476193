using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Threading;
using System.Yaml.Serialization;


namespace RPM2_ViewModel
{
    /// <summary>
    /// Carries the set as an object. Handle casts it to TrunkSetModel, and the wrapper is never
    /// written by the YAML serializer.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class TrunkSetHyperlinkEA
    {
        private object _set;
        public TrunkSetHyperlinkEA(object set)
        {
            this._set = set;
        }
        public object TrunkSet
        {
            get { return _set; }
        }
    }

    public class TrunkFrequencyDetailedPageViewModel : ViewModelBase,
        IHandle<ViewScreenType>, IHandle<TrunkSetHyperlinkEA>, IHandle<NameHolder>, IDisposable
    {
        private bool showListView;
        private TrunkSetViewModel selectedTrunkSet;
        private NameHolder _nameHolder;
        private BaseSetsViewModel _baseSetsViewmodel;

        /// <summary>
        /// This constructor subscribes to no messages; only the parameterless one does.
        /// </summary>
        public TrunkFrequencyDetailedPageViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            AttemptingDeactivation += Closing;
        }

        public TrunkFrequencyDetailedPageViewModel()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "TrunkFrequencyDetailedPageViewModel(void)");
            // The aggregator is taken from the current personality view model, which must exist
            // before this page is constructed.
            this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            _nameHolder = new NameHolder();
            // Only this constructor subscribes to the three message types handled below.
            // ReleaseSubscriptions undoes the subscription on Dispose.
            this._eventAggregator.Subscribe(this);
            AttemptingDeactivation += Closing;
            Logger.TraceExitMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "TrunkFrequencyDetailedPageViewModel(void)");
        }
        /// <summary>
        /// Releases the event subscriptions of TrunkFrequencyDetailedPageViewModel.
        /// </summary>
        private void ReleaseSubscriptions()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "~TrunkFrequencyDetailedPageViewModel()");
            // Detaching Closing keeps a disposed page from reverting names on a later
            // deactivation.
            AttemptingDeactivation -= Closing;
            this._eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "~TrunkFrequencyDetailedPageViewModel()");
        }

        #region IHandle implementation
        public virtual void Handle(NameHolder message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "Handle(NameHolder^)");
            // NameHolder messages for other set types are ignored. The last TRUNKING message
            // replaces the empty holder made in the constructor.
            if (message._setType == SetType.TRUNK)
                _nameHolder = message;
            Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "Handle(NameHolder^)");
        }
        /// <summary>
        /// Handles the TrunkSetHyperlinkEA that is received when a channel set is selected.
        /// This method sets up all of the values that are going to be used on the detailed 
        /// page and displays it to the user.
        /// </summary>
        /// <param name="message">TrunkSetHyperlinkEA containing the TrunkSetViewModel to display</param>
        public virtual void Handle(TrunkSetHyperlinkEA message)
        {
            ChildDataElementModel currentChild = null;
            TrunkChannelViewModel trunkTempVM = null;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "Handle(TrunkSetViewModel^ message)");
                // On the global set page the selection is cleared first, so even the same set is
                // rebuilt from its model each time it is opened.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage == true)
                {
                    this.SelectedTrunkSet = null;
                }
                // A new view model is built only when no set is shown or the message carries a
                // different model. Otherwise the current channels, their state and the selection
                // are kept as they are.
                if (this.SelectedTrunkSet == null || !(message.TrunkSet as TrunkSetModel).Equals(this.SelectedTrunkSet.CurrentTrunkSetModel))
                {
                    this.SelectedTrunkSet = new TrunkSetViewModel(message.TrunkSet as TrunkSetModel);
                    this.SelectedTrunkSet._validationflag = true;
                    this.SelectedTrunkSet.TypeOfSet = "TRUNK";
                    this.SelectedTrunkSet.BaseSet = this.BaseSet;
                    // The radio type follows the first set selected in BaseSet, so the detail page
                    // matches the current selection. Only with no selection does it come from the
                    // model's SelectedRadioforGlobal. BaseSet must be assigned before any message
                    // arrives, and the first selected item must be a TrunkSetViewModel.
                    if (BaseSet.SelectedTrunkSets != null && BaseSet.SelectedTrunkSets.Count > 0)
                    {
                        this.SelectedTrunkSet.RadioTypeForGS = (this.BaseSet.SelectedTrunkSets[0] as TrunkSetViewModel).RadioTypeForGS;
                    }
                    else
                    {
                        this.SelectedTrunkSet.RadioTypeForGS = this.SelectedTrunkSet.CurrentTrunkSetModel.SelectedRadioforGlobal;
                    }
                    this.SelectedTrunkSet.TrunkChannels = new ObservableCollection<object>();
                    foreach (ChildDataElementModel channelTemp in this.SelectedTrunkSet.CurrentTrunkSetModel.ListOfChannelOrGroup)
                    {
                        currentChild = channelTemp;
                        // The personality and parent are filled in only when missing, so values
                        // already set on the model are kept.
                        if (currentChild.CurrentPersonalityModel == null)
                        {
                            currentChild.CurrentPersonalityModel = SelectedTrunkSet.CurrentPersonalityModel;
                        }
                        trunkTempVM = new TrunkChannelViewModel((object)currentChild as TrunkChannelModel);
                        // Order is the 1-based position in the model list, padded to four digits:
                        // index 0 gives "0001", index 11 gives "0012". IndexOf returns the first
                        // match, so a model instance listed twice gives both entries the same
                        // order.
                        trunkTempVM.Order = (this.SelectedTrunkSet.CurrentTrunkSetModel.ListOfChannelOrGroup.IndexOf(currentChild) + 1).ToString("0000");
                        trunkTempVM.ParentObject = this.SelectedTrunkSet;
                        trunkTempVM.BaseSet = BaseSet;
                        if (currentChild.ParentModel == null)
                        {
                            currentChild.ParentModel = this.SelectedTrunkSet.CurrentTrunkSetModel;
                        }
                        this.SelectedTrunkSet.TrunkChannels.Add(trunkTempVM);
                    }
                    this.SelectedTrunkSet._validationflag = false;

                    //777 - Check for Error
                    if (GlobalViewModel.Instance.IsFromErrorPanelClick)
                    {
                        BaseSetsViewModel baseSetVM = this.BaseSet;
                        baseSetVM.SelectedSet = this.SelectedTrunkSet;
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "Handle(TrunkSetViewModel^ message)");
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so the publisher still sees the failure.
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "Handle(TrunkSetHyperlinkEA^ message)", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Handles the ViewScreenType that is received when the Channel List Button
        /// is clicked.  This will display the TrunkListPageViewModel or the 
        /// TrunkDetailedPageViewModel depending on what message is received.
        /// </summary>
        /// <param name="message">ViewScreenType containing the ViewScreenType to display</param>
        public virtual void Handle(ViewScreenType message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "Handle(ViewScreenType)");
            // Any other ViewScreenType leaves ShowListView unchanged.
            if (message == ViewScreenType.TRUNKDETAILED)
                this.ShowListView = false;
            else if (message == ViewScreenType.TRUNKLIST)
                this.ShowListView = true;
            Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "Handle(ViewScreenType)"); 
        }


        
        /// <summary>
        /// This method return the Selected TrunkSet View Model.
        /// We use it on base class to access this page's selected trunkset viewmodel.
        /// </summary>
        /// <returns></returns>
        public override ViewModelBase GetSelectedSet()
        {
            // Returns null until a set has been shown.
            return this.SelectedTrunkSet;
        }

        /// <summary>
        /// This Method return  "No Trunk Channel Selected" Error message
        /// </summary>
        /// <returns></returns>
        public override object DispNoSetChnSelectedErrMsg()
        {
            return Translate.Translate("ExportP25TrunkChan");
        }

        /// <summary>
        /// This method creates a new Channel in the TrunkChannelGrid.  It creates a new TrunkChannelModel
        /// to save within the TrunkSetModel with all of the default values we have specified and creates a
        /// TrunkChannelViewModel to display that channel within the grid.
        /// </summary>
        public void CreateChannel()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "CreateChannel()");
                // These channel commands delegate to the shown set and need one. With none, the
                // NullReferenceException is logged and rethrown.
                this.SelectedTrunkSet.OnAdd();
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "CreateChannel()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "CreateChannel()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This method deletes the selected TrunkChannelViewModel(s) in the TrunkChannelGrid.
        /// It removes the corresponding TrunkChannelModel(s) and the TrunkChannelViewModel(s).
        /// </summary>
        public void DeleteChannel()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DeleteChannel()");
                this.SelectedTrunkSet.OnRemove(null);
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DeleteChannel()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DeleteChannel()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This method duplicates the selected TrunkChannelViewModel(s) in the TrunkChannelGrid.
        /// It duplicates the corresponding TrunkChannelModel(s) and the TrunkChannelViewModel(s).
        /// The newly duplicated channel(s) is added to the end of the grid.
        /// </summary>
        public void DuplicateChannel()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DuplicateChannel()");
                this.SelectedTrunkSet.OnDuplicate(null);
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DuplicateChannel()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DuplicateChannel()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This method deletes all of the TrunkChannelViewModel(s) and TrunkChannelModel(s) in the TrunkChannelGrid.
        /// </summary>
        public void DeleteChannels()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DeleteChannels()"); 
                this.SelectedTrunkSet.RemoveChannels();
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DeleteChannels()"); 
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DeleteChannels()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This method duplicates all of the TrunkChannelViewModel(s) and the TrunkChannelModel(s) in the TrunkChannelGrid.
        /// The newly duplicated channel(s) is added to the end of the list.
        /// </summary>
        public void DuplicateChannels()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DuplicateChannels()"); 
                this.SelectedTrunkSet.DuplicateChannels();
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DuplicateChannels()"); 
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "DuplicateChannels()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This method moves the selected TrunkChannelViewModel(s) up in the TrunkChannelGrid.
        /// The order is also updated after the moving up is complete.
        /// </summary>
        public void MoveUpChannel()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "MoveUpChannel()");
                this.SelectedTrunkSet.OnMoveUp(null);
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "MoveUpChannel()"); 
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "MoveUpChannel()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This method moves the selected TrunkChannelViewModel(s) down in the TrunkChannelGrid.
        /// The order is also updated after moving down is complete.
        /// </summary>
        public void MoveDownChannel()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "MoveDownChannel()");
                this.SelectedTrunkSet.OnMoveDown(null);
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "MoveDownChannel()"); 
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "MoveDownChannel()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This method resets the order text box on the detailed page.  It will set the order text box
        /// to NOT readonly (the user will be able to edit it) and disable the clear order button.
        /// </summary>
        public void ResetOrder()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "ResetOrder()"); 
                // Passes true to the set's ResetOrder.
                this.selectedTrunkSet.ResetOrder(true);
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "ResetOrder()"); 
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "ResetOrder()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void SetNameChanged()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "SetNameChanged()");
            // Breadcrumb updates are published only while this page is active, so an inactive page
            // never changes the breadcrumbs.
            if (this.IsActive)
            {
                this._eventAggregator.Publish(LevelFourBreadCrumUpdate.TF_CHANGE);
                this._eventAggregator.Publish(LevelThreeBreadCrumUpdate.TF_CHANGE);
            }
            Logger.TraceExitMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "SetNameChanged()"); 
        }

        /// <summary>
        /// Saves the TrunkSetModel for this TrunkSetViewModel.  That means that we will be
        /// letting the model know about any changes that we have made to the TrunkSetViewModel
        /// regarding new TrunkChannelModels, changes to name, etc...
        /// </summary>
        public void SaveTrunkSet()
        {
            try
            {
                // Nothing is saved and no message is shown when no set is shown or the set is
                // unedited.
                if (this.SelectedTrunkSet != null && this.SelectedTrunkSet.IsEdited)
                {                    
                    ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    // The make-global flag on the grid's base set is cleared before the save.
                    GlobalViewModel.Instance.tFSetsGridView.BaseSet.IsTrunkSetMakeGlobal = false;

                    try
                    {
                        BaseSet.SaveGlobalSet(this.SelectedTrunkSet);
                    }
                    finally
                    {
                        ProgressBar.StopProgressbar();
                    }
                    RPMMessageBox.Show(" File saved successfully " + "at\n" + 
                        CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", 
                        MessageBoxButton.OK);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "SaveTrunkSet()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Cancels the TrunkSetModel for this TrunkSetViewModel.  
        /// Setting the data to the model and returning to the list.
        /// </summary>
        public void CancelTrunkSet()
        {
            try
            {
                // Cancel acts only on an edited set. An unedited set is left alone and no message
                // is shown.
                if (this.SelectedTrunkSet != null && this.SelectedTrunkSet.IsEdited)
                {                  
                    ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");

                    try
                    {
                        BaseSet.CancelGlobalSet(this.SelectedTrunkSet);
                    }
                    finally
                    {
                        ProgressBar.StopProgressbar();
                    }
					// After the cancel, the set's file decides the outcome. For Name "North" the
					// check is DefaultGlobalSetDir + "\North.trx". No file means the set was new
					// and is gone, so the page publishes TrunkFrequencyDetailedEnum. An existing
					// file means the set was reverted.
					if (!System.IO.File.Exists(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir
						+ @"\" + this.SelectedTrunkSet.Name + ".trx"))
					{
						RPMMessageBox.Show("The newly created Global Set is Deleted.", "Global Cancel", MessageBoxButton.OK);
						this._eventAggregator.Publish(ViewModelEnum.TrunkFrequencyDetailedEnum);
					}
					else
					{
						RPMMessageBox.Show(" File reverted successfully " + "at\n" +
						CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);
					}
                }
            }
            catch(Exception ex)
            {
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "CancelTrunkSet()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Runs on a thread pool thread started by ViewModelDeactivate. It returns a string only so
        /// that it fits Task&lt;string&gt; for ContinueWith, and the value is always null.
        /// SelectedTrunkSet must not be null.
        /// </summary>
        public string AsyncDeactivate() //777 - making this method string returning to work with ContinueWith
        {
            bool result = false;
            foreach (TrunkChannelViewModel tempVM in this.SelectedTrunkSet.TrunkChannels)
            {
                tempVM.ViewModelDeactivate(true);
                result = true;
            }
            // BulkUnSubscribe is called only when at least one channel was deactivated. With an
            // empty channel list only the set itself is deactivated.
            if (result)
                this._eventAggregator.BulkUnSubscribe(typeof(TrunkChannelViewModel).Name);
            this.SelectedTrunkSet.ViewModelDeactivate();
            return null;
        }

        public void AsyncDeactivateEnd(Task<string> value)
        {

        }

        /// <summary>
        /// Page state that is never written by the YAML serializer.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowListView
        {
            get { return showListView; }
            set
            {
                showListView = value;
                this.NotifyOfPropertyChange("ShowListView");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public TrunkSetViewModel SelectedTrunkSet
        {
            get { return selectedTrunkSet; }
            set
            {
                selectedTrunkSet = value;
                this.NotifyOfPropertyChange("SelectedTrunkSet");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            // Read through on each access with no change notification. A change on the synopsis
            // view model does not refresh bindings.
            get { return PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage; }
        }

        public BaseSetsViewModel BaseSet
        {
            get { return _baseSetsViewmodel; }
            set { _baseSetsViewmodel = value; }
        }

        public override void ViewModelDeactivate()
        {
            // On the global set page deactivation does nothing, and neither the base deactivation
            // nor the channel deactivation runs.
            if (!this.IsPageGlobal)
            {
                base.ViewModelDeactivate();
                CancellationToken token = CancellationToken.None;
                // TaskScheduler.FromCurrentSynchronizationContext throws InvalidOperationException
                // when the calling thread has no synchronization context. This method must
                // therefore be called on the UI thread. The continuation runs only when
                // AsyncDeactivate ran to completion, and CancellationToken.None means it cannot be
                // cancelled.
                Task.Factory.StartNew<string>(AsyncDeactivate).ContinueWith(AsyncDeactivateEnd, token,
                    TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "Closing(Object,DeactivationEventArgs)");
                // Runs on AttemptingDeactivation and needs a shown set. Any exception is logged
                // and rethrown to the deactivation caller.
                this.SelectedTrunkSet.RevertNameIfError();
                Logger.TraceExitMethod(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "Closing(Object,DeactivationEventArgs)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.TrunkFrequency, "TrunkFrequencyDetailedPageViewModel", "Closing()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Dispose(false) releases nothing; only the subscriptions are released, and only when
        /// disposing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseSubscriptions();
            }
        }

        /// <summary>
        /// Sealed, so subclasses extend cleanup through Dispose(bool).
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion //Public methods
    }
}
