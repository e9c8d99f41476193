/*
 * Drives the detail page for one conventional set and its channels. Event aggregator messages feed
 * it. A set hyperlink message rebuilds SelectedConvSet with one channel view model per channel, a
 * screen-type message toggles ShowListView, and a name holder is kept only when its set type is
 * CONV. The channel commands (add, remove, duplicate, move, reorder, talkaround) forward to
 * SelectedConvSet, so a set must have been received first. Save and cancel act only on an edited
 * set, through BaseSet cast to BaseSetsViewModel. On non-global pages, deactivation tears down
 * channels on a separate task, and the Closing handler reverts a faulty set name and unhooks
 * itself.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using Caliburn.Micro;
using System.Yaml.Serialization;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace RPM2_ViewModel
{   
    #region Hyperlink Event Aggegator Classes
    /// <summary>
    /// Message payload that opens a set on this page; the set travels as an untyped object and
    /// Handle(ConSetHyperlinkEA) casts it to ConvSetModel.
    /// </summary>
    [YamlSerialize()]
    public class ConSetHyperlinkEA
    {
        /// <summary>
        /// Stored exactly as passed to the constructor, with no null or type check.
        /// </summary>
        private object _set;

        public ConSetHyperlinkEA(object set)
        {
            _set = set;
        }

        public object ConSet
        {
            get { return _set; }
        }      
    }
    #endregion  //Hyperlink Event Aggegator Classes

    /// <summary>
    /// Concrete Channel Model
    /// </summary>
    public class ConvFrequencyDetailedPageViewModel : ViewModelBase,
                                                                 Caliburn.Micro.IHandle<ViewScreenType>,
                                                                 Caliburn.Micro.IHandle<ConSetHyperlinkEA>,
                                                                 Caliburn.Micro.IHandle<NameHolder>
    {
        #region Private Members
        /// <summary>
        /// Backing field for ShowListView; true selects the list layout, false the simple layout.
        /// </summary>
        private bool showListView;
        /// <summary>
        /// Backing field of SelectedConvSet; SaveSet and CancelSet read it directly, while the
        /// other members go through the property.
        /// </summary>
        private ConvSetViewModel selectedConvSet;
        
        #endregion  //Private Members                
         
        #region Construcotr Destructor

        /// <summary>
        /// Constorctor
        /// </summary>
        /// <param name="personality"></param>
        public ConvFrequencyDetailedPageViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
           : base(personality, windowManager)
        {
            // Hooks Closing so a deactivation attempt reverts a set name left in error; Closing
            // removes itself in its finally block.
            AttemptingDeactivation += Closing;
            // On every activation the handler is removed and then added, so it is restored after
            // Closing unhooked itself, and repeated activations never leave two subscriptions.
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }

        /// <summary>
        /// Only traces entry and exit; unlike the other constructor it does not hook Closing, so
        /// instances built this way do not revert names on deactivation.
        /// </summary>
        public ConvFrequencyDetailedPageViewModel()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel,
                                     "ConvFrequencyDetailedPageViewModel",
                                      new object[] { "ConvFrequencyDetailedPageViewModel(void)" });
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel,
                                  "ConvFrequencyDetailedPageViewModel",
                                   new Object[] { "ConvFrequencyDetailedPageViewModel(void)" });
        }
        #endregion  //Construcotr Destructor

        /// <summary>
        /// Last name holder received whose set type is CONV; holders of other set types leave it
        /// unchanged.
        /// </summary>
        NameHolder _nameHolder;
        //This Event Agrregator is to verify the set type.
        public virtual void Handle(NameHolder message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel,
                                    "ConvFrequencyDetailedPageViewModel",
                                     new object[] { "Handle(NameHolder^ nameHolder)" });

            //This is the ConventionalFrequencyViewModel...
            if (message._setType == SetType.CONV)
            {
                _nameHolder = message;
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel,
                                    "ConvFrequencyDetailedPageViewModel",
                                     new object[] { "Handle(NameHolder^ nameHolder)" });
        }

        #region Event Aggregator Handlers

        /// <summary>
        /// Conventional Set Hyperlink Handler from Set Detail Page
        /// </summary>
        /// <param name="message"></param>
        public virtual void Handle(ConSetHyperlinkEA message)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel,
                                                        "ConvFrequencyDetailedPageViewModel",
                                                          new object[] { "Handle(ConvSetViewModel^ message)" });

                // On a global set page the current set is dropped, so the check below always
                // builds a new set view model, even when the same model arrives again.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null
                    && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)                
                    SelectedConvSet = null;

                // Cast with as; the rebuild below reads Convset.Scope, so the payload is expected
                // to be a ConvSetModel.
                ConvSetModel Convset = message.ConSet as ConvSetModel;
                // A rebuild happens only when no set is selected or a different model arrives;
                // resending the current model on a non-global page keeps the existing set view
                // model and its channel view models.
                if (SelectedConvSet == null ||
                      !(Convset.Equals(SelectedConvSet.CurrentConvSetModel)))
                {
                    SelectedConvSet = new ConvSetViewModel(message.ConSet as ConvSetModel);
                    // Raised for the whole build of the new set and lowered once the channels and
                    // priority references are in place.
                    SelectedConvSet._validationflag = true;
                    SelectedConvSet.TypeOfSet = "CONV";
                    SelectedConvSet.BaseSet = BaseSet;
                    SelectedConvSet.Scope = Convset.Scope;
                    // A fresh collection replaces any content from construction and is then filled
                    // with one channel view model per entry of the set model.
                    SelectedConvSet.ConvChannels = new ObservableCollection<object>();//==> This is just assignment is not enough.                  

                    DataElementModel convSetData;
                    ConvChannelViewModel convChannelVM;

                    // Entries are visited in list order, so the channel view models keep the
                    // model's order.
                    foreach (ChildDataElementModel conventionalSetData in SelectedConvSet.CurrentConvSetModel.ListOfChannelOrGroup)
                    {
                        convSetData = conventionalSetData;
                        // Entries without a personality inherit the set's personality; entries
                        // that already have one keep it.
                        if(convSetData.CurrentPersonalityModel == null)
                        {
                            convSetData.CurrentPersonalityModel = SelectedConvSet.CurrentPersonalityModel;
                        }
                        // Every entry's parent is reset to this set model, whatever it held
                        // before.
                        conventionalSetData.ParentModel = SelectedConvSet.CurrentConvSetModel;
                        // Each entry is cast with as to ConvChannelModel before wrapping.
                        convChannelVM = new ConvChannelViewModel(convSetData as ConvChannelModel);
                        convChannelVM.ParentObject = selectedConvSet;
                        convChannelVM.BaseSet = BaseSet;
                        // Order is the entry's one-based list position, padded to four digits: the
                        // third entry (index 2) gives 2 + 1 = 3, formatted "0003".
                        convChannelVM.Order = (SelectedConvSet.CurrentConvSetModel.ListOfChannelOrGroup.IndexOf((ChildDataElementModel)convSetData) + 1).ToString("0000");
                        SelectedConvSet.ConvChannels.Add(convChannelVM);
                    }

                    //=============================================================
                    //To Synchronize Channel instance with that of the Assignment.
                    //this has to be done after collecting the Channels
                    //=============================================================
                    // check if opened page is a Global Set Page and try to sync
                    if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null
                        && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                    {
                        // Global set pages only: each of the alternate-PTT, priority 1 and
                        // priority 2 references held by the set is replaced by the list entry with
                        // the same Order. Afterwards they point at the same model instances that
                        // the new channel view models wrap.
                        foreach (ChildDataElementModel _childDataElement in SelectedConvSet.CurrentConvSetModel.ListOfChannelOrGroup)
                        {
                            convSetData = _childDataElement;

                            if (SelectedConvSet.SelectedAlternatePTTChannelData != null &&
                                (SelectedConvSet.SelectedAlternatePTTChannelData as ConvChannelModel).Order.Equals((convSetData as ConvChannelModel).Order))
                            {
                                SelectedConvSet.SelectedAlternatePTTChannelData = convSetData;
                            }
                            if (SelectedConvSet.SelectedPriority1ChannelData != null &&
                                (SelectedConvSet.SelectedPriority1ChannelData as ConvChannelModel).Order.Equals((convSetData as ConvChannelModel).Order))
                            {
                                SelectedConvSet.SelectedPriority1ChannelData = convSetData;
                            }
                            if (SelectedConvSet.SelectedPriority2ChannelData != null &&
                                (SelectedConvSet.SelectedPriority2ChannelData as ConvChannelModel).Order.Equals((convSetData as ConvChannelModel).Order))
                            {
                                SelectedConvSet.SelectedPriority2ChannelData = convSetData;
                            }
                        }
                    }

                    // Lowered only after both passes; an exception in between leaves it raised and
                    // is logged and rethrown below.
                    SelectedConvSet._validationflag = false;

                    // When navigation came from a click in the error panel, the owning sets view
                    // model's selection is moved to the new set; BaseSet must be a
                    // BaseSetsViewModel here, or VM is null.
                    if (GlobalViewModel.Instance.IsFromErrorPanelClick)
                    {                        
                        BaseSetsViewModel VM = this.BaseSet as BaseSetsViewModel;
                        VM.SelectedSet = this.SelectedConvSet;
                    }
                }

                Logger.TraceExitMethod(Logger.ScreenType.ViewModel,
                                        "ConvFrequencyDetailedPageViewModel",
                                         new Object[] { "Handle(ConvSetViewModel^ message)" });
            }
            catch (System.Exception ex)
            {
                // Logs method name, message and stack trace, then rethrows with the original
                // stack; the command methods below follow the same pattern.
                string[] ErrorDesc = { "Handle(ConSetHyperlinkEA^ message)", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }

        /// <summary>
        /// Handles the Change in View Screen Type Message
        /// </summary>
        /// <param name="message"></param>
        public virtual void Handle(ViewScreenType message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel,
                                     "ConvFrequencyDetailedPageViewModel",
                                      new object[] { "Handle(ViewScreenType message)" });

            // Screen types other than these two leave ShowListView unchanged.
            if (message == ViewScreenType.VIEW_SIMPLE_SCREEN)
            {
                ShowListView = false;
            }
            else if (message == ViewScreenType.VIEW_ADVANCED_LIST_SCREEN)
            {
                ShowListView = true;
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel,
                                   "ConvFrequencyDetailedPageViewModel",
                                    new Object[] { "Handle(ViewScreenType message)" });
        }
        #endregion //Event Aggregator Handlers

        #region Local Functions

        /// <summary>
        /// Gives base class code the current set; null until a set hyperlink message has been
        /// handled.
        /// </summary>
        public override ViewModelBase GetSelectedSet()
        {
            return SelectedConvSet;
        }

        /// <summary>
        /// Returns the translated text for the key NoCFSetChannelSelected.
        /// </summary>
        public override object DispNoSetChnSelectedErrMsg()
        {
            return RPM2_Utilities.Translator.Translate.Translate("NoCFSetChannelSelected");
        }

        /// <summary>
        /// Creates a Channel
        /// </summary>
        public void CreateChannel()
        {
            try
            {
                // Like each command below, this forwards to SelectedConvSet and throws if no set
                // has been received; the exception is logged and rethrown.
                SelectedConvSet.OnAdd();
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "CreateChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }

        /// <summary>
        /// Deletes a Channel
        /// </summary>
        public void DeleteChannel()
        {
            try
            {
                SelectedConvSet.OnRemove(null);
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "DeleteChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }

        public void DeleteChannels()
        {
            try
            {
                // Removes channels through the set's own RemoveChannels routine rather than
                // OnRemove.
                SelectedConvSet.RemoveChannels();
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "DeleteChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }

        /// <summary>
        /// Duplicates a Channel
        /// </summary>
        public void DuplicateChannel()
        {
            try
            {
                SelectedConvSet.OnDuplicate(null);
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "DuplicateChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }

        /// <summary>
        /// Duplicates Channels
        /// </summary>
        public void DuplicateChannels()
        {
            try
            {
                // Forwards to the set's own multi-channel duplicate routine.
                SelectedConvSet.DuplicateChannels();
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "DuplicateChannels()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }

        /// <summary>
        /// Move UpChannel a Channel
        /// </summary>
        public void MoveUpChannel()
        {
            try
            {
                SelectedConvSet.OnMoveUp(null);
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "MoveDownChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }

        /// <summary>
        /// Move DownChannel a Channel
        /// </summary>
        public void MoveDownChannel()
        {
            try
            {
                SelectedConvSet.OnMoveDown(null);
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "MoveDownChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }

        public void ResetOrder()
        {
            try
            {
                // Delegates the renumbering entirely to the set view model.
                SelectedConvSet.ResetOrder(true);
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "MoveDownChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }

        #region Set Name Changed
        /// <summary>
        /// Updates the bread crumb with current set name
        /// </summary>
        public void SetNameChanged()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel,
                                    "ConvFrequencyDetailedPageViewModel",
                                      new Object[] { "SetNameChanged()" });

            // Both breadcrumb levels are updated only while this page is active, so name edits on
            // an inactive page leave the breadcrumbs alone.
            if (IsActive)
            {
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.CONV_FREQ_DETAILED);
                _eventAggregator.Publish(LevelThreeBreadCrumUpdate.CONVFREQ);
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel,
                                    "ConvFrequencyDetailedPageViewModel",
                                     new Object[] { "SetNameChanged()" });

        }
        #endregion//Set Name Changed

        public void SaveSet()
        {
            try
            {
                // Nothing happens unless a set is selected and marked edited; unedited sets are
                // neither saved nor confirmed.
                if (selectedConvSet != null && selectedConvSet.IsEdited)
                {
                    // The progress bar is stopped whether or not SaveGlobalSet throws; an
                    // exception is then logged and rethrown.
                    ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    try
                    {
                        ((BaseSetsViewModel)BaseSet).SaveGlobalSet(selectedConvSet);
                    }
                    finally
                    {
                        ProgressBar.StopProgressbar();
                    }
                    // Reached only when SaveGlobalSet returned without throwing; the message names
                    // the default global set directory.
                    RPMMessageBox.Show(" File saved successfully " +"at\n"+ CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);                   
                }
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "SaveSet()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }

        public void CancelSet()
        {
            try
            {
                // Same guard as SaveSet: only an edited, selected set is cancelled.
                if (selectedConvSet != null && selectedConvSet.IsEdited)
                {
                    ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                    try
                    {
                        ((BaseSetsViewModel)BaseSet).CancelGlobalSet(selectedConvSet);
                    }
                    finally
                    {
                        ProgressBar.StopProgressbar();
                    }
                    // The set's file decides the outcome, e.g. a set named Alpha is looked up as
                    // DefaultGlobalSetDir\Alpha.cvx. If it is missing, the set was newly created
                    // and is now gone, so the page navigates back to the conventional frequency
                    // sets view. If present, the file was reverted.
                    if (!File.Exists(CommonFunctionalities.DefaultGlobalSetDir + "\\" + selectedConvSet.Name + ".cvx"))
                    {
                        RPMMessageBox.Show("The newly created Global Set is Deleted.", "Global Cancel", MessageBoxButton.OK);
                        _eventAggregator.Publish(ViewModelEnum.Conv_Freq_SetsViewModel_Selected);
                    }
                    else
                    {
                        RPMMessageBox.Show(" File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }                    
                }
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "CancelSet()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }

        public void AllowTalkaroundAllChannels()
        {
            try
            {
                // true allows talkaround on every channel of the set;
                // DisallowTalkaroundAllChannels passes false for the opposite.
                SelectedConvSet.ChangeTalkaroundStatusAllChannels(true);
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "AllowTalkaroundAllChannels()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }        

        public void DisallowTalkaroundAllChannels()
        {
            try
            {
                SelectedConvSet.ChangeTalkaroundStatusAllChannels(false);
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "DisallowTalkaroundAllChannels()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
        }        

        /// <summary>
        /// Runs on the task started by ViewModelDeactivate: deactivates every channel view model,
        /// then the set itself, and returns null as the task result.
        /// </summary>
        public String AsyncDeactivate()
        {
            // Becomes true only when at least one channel exists, so an empty channel list skips
            // the bulk unsubscribe.
            bool allValidationsDone = false;

            // Each entry must be a ConvChannelViewModel, as built by the hyperlink handler.
            foreach(var channelVM in SelectedConvSet.ConvChannels)
            {
                (channelVM as ConvChannelViewModel).ViewModelDeactivate(true);
                allValidationsDone = true;
            }

            if(allValidationsDone)
            {
                // Drops, in one call, the aggregator subscriptions registered under
                // ConvChannelViewModel, after the channels have been deactivated individually.
                _eventAggregator.BulkUnSubscribe("ConvChannelViewModel");
            }

            // The set is deactivated after its channels.
            SelectedConvSet.ViewModelDeactivate();

            return null;
        }

        /// <summary>
        /// Continuation of the deactivation task, run on the captured synchronization context and
        /// only after a successful run; it takes no action.
        /// </summary>
        public void AsyncDeactivateEnd(Task<String> value)
        {            
        }

        #endregion //Local Functions

        #region Local Properties

        [YamlSerialize()]
        public bool ShowListView
        {
            get
            {
                return this.showListView;
            }

            set
            {
                this.showListView = value;
                // Raises the change notice on every assignment, even when the value is unchanged.
                NotifyOfPropertyChange("ShowListView");
            }
        }

        [YamlSerialize()]
        public ConvSetViewModel SelectedConvSet
        {
            get
            {
                return selectedConvSet;
            }

            set
            {
                selectedConvSet = value;
                // Notifies on every assignment, including the reset to null on global set pages.
                NotifyOfPropertyChange("SelectedConvSet");
            }
        }


        /// <summary>
        /// Reflects the owning sets view model's IsGlobalPage; false when no BaseSet is assigned,
        /// and BaseSet must be a BaseSetsViewModel otherwise.
        /// </summary>
        [YamlSerialize()]
        public bool IsPageGlobal
        {
            get
            {
                if (BaseSet != null)
                {
                    return ((BaseSetsViewModel)BaseSet).IsGlobalPage;
                }
                return false;
            }
        }

        public override void ViewModelDeactivate()
        {
            // Global pages skip deactivation entirely, including the base deactivation.
            if (!this.IsPageGlobal)
            {
                // Base deactivation runs synchronously; channel and set teardown then runs on a
                // separate task.
                base.ViewModelDeactivate();
                CancellationToken cancelToken = CancellationToken.None;
                // FromCurrentSynchronizationContext needs the calling thread to have a
                // synchronization context, such as the UI thread; without one it throws
                // InvalidOperationException.
                Task.Factory.StartNew(AsyncDeactivate).
                       ContinueWith(AsyncDeactivateEnd, cancelToken, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <summary>
        /// Owning sets view model; SaveSet, CancelSet, IsPageGlobal and the error-panel path cast
        /// it to BaseSetsViewModel.
        /// </summary>
        [YamlSerialize()]
        public object BaseSet { get; set; }

        #endregion //Local Properties

        #region Close
        /// <summary>
        /// Deactivation-attempt handler: reverts the set's name if it is in error and then always
        /// unhooks itself, so it runs at most once per activation; with no set selected it throws
        /// after logging.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel,
                                       "ConvFrequencyDetailedPageViewModel",
                                        new object[] { "Closing(Object ^sender,DeactivationEventArgs ^closing )" });
               
                SelectedConvSet.RevertNameIfError();
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel,
                                       "ConvFrequencyDetailedPageViewModel",
                                       new object[] { "Closing(Object ^sender,DeactivationEventArgs ^closing )" });
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "Closing()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvFrequencyDetailedPageViewModel", ErrorDesc);
                throw;
            }
            finally
            {
                // The Activated handler added in the constructor hooks it again on the next
                // activation.
                AttemptingDeactivation -= Closing;
            }
        }
        #endregion
    }
}
