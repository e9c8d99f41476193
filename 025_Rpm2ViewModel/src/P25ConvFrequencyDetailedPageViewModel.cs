/*
 * Backs a page that shows one P25 conventional set and its channels, switching between list and
 * detail views. Messages from the shared event aggregator drive it: a hyperlink message rebuilds
 * SelectedP25ConvSet and a channel view model for each entry of the set model, and a
 * ViewScreenType message flips ShowListView. Channel edit actions are forwarded to the selected
 * set, logging and rethrowing any failure. Save and cancel of a global set go through the BaseSet
 * object, which must be a BaseSetsViewModel. When a non-global page deactivates, the channel view
 * models are shut down on a task and their subscriptions dropped.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Only the parameterless constructor subscribes this instance to the aggregator, so an
    /// instance made through the personality constructor is not subscribed by this class to
    /// ViewScreenType or P25ConSetHyperlinkEA messages.
    /// </summary>
    public class P25ConvFrequencyDetailedPageViewModel : ViewModelBase, IHandle<ViewScreenType>, IHandle<P25ConSetHyperlinkEA>
    {
        #region Properties

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public Boolean IsPageGlobal
        {
            get
            {
                // Read from BaseSet on every access. The cast throws InvalidCastException if
                // BaseSet holds another type and NullReferenceException if it is null.
                // ViewModelDeactivate uses this value to skip teardown on global pages.
                return ((BaseSetsViewModel)BaseSet).IsGlobalPage;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public Boolean ShowListView
        {
            get
            {
                return showListView;
            }
            set
            {
                showListView = value;
                NotifyOfPropertyChange("ShowListView");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public P25ConvSetViewModel SelectedP25ConvSet
        {
            get
            {
                return selectedP25ConvSet;
            }
            set
            {
                selectedP25ConvSet = value;
                // _validationflag is true only while Handle(P25ConSetHyperlinkEA) is rebuilding
                // the set, and during that window NotifyOfPropertyChange is raised instead of
                // RaisePropertyChanged.
                if (!_validationflag)
                {
                    RaisePropertyChanged(nameof(SelectedP25ConvSet));
                }
                else
                {
                    NotifyOfPropertyChange("SelectedP25ConvSet");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public Boolean IsActiveRadioType
        {
            get
            {
                Boolean isActive;

                // True unless the active radio ID of the current personality equals one of the ten
                // listed Radios values. It is recomputed on every read and raises no change
                // notification, so bindings see a new value only when they read it again.
                if ((PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.DVRS40)) &&
                    (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Kepler)) &&
                    (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Pre51V2)) &&
                    (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Pre51V1)) &&
                    (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.RelorV4)) &&
                    (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.RelorV3)) &&
                    (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XIR_H)) &&
                    (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Pre7100)) &&
                    (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XTLH)) &&
                    (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.MCMicroV3)))
                {
                    isActive = true;
                }
                else
                {
                    isActive = false;
                }
                return isActive;
            }
        }

        /// <summary>
        /// Held as Object and handed unchanged to each set and channel view model built in
        /// Handle(P25ConSetHyperlinkEA). IsPageGlobal and the save and cancel methods cast it to
        /// BaseSetsViewModel.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public Object BaseSet
        {
            get
            {
                return _baseSetsViewmodel;
            }
            set
            {
                _baseSetsViewmodel = value;
            }
        }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Set true around the rebuild in Handle(P25ConSetHyperlinkEA) to choose the notification
        /// path in the SelectedP25ConvSet setter.
        /// </summary>
        private bool _validationflag = false;
        private bool showListView = false;
        /// <summary>
        /// Null until the first hyperlink message that triggers a rebuild; the channel actions,
        /// AsyncDeactivate and Closing all read it.
        /// </summary>
        private P25ConvSetViewModel selectedP25ConvSet = null;
        private NameHolder _nameHolder = null;
        private Object _baseSetsViewmodel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// This constructor will be used from Bulk Cloner to avoid wrong UI initialization.
        /// </summary>
        public P25ConvFrequencyDetailedPageViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            AttemptingDeactivation += Closing;
            // Closing removes itself after each run, so every activation removes it and then adds
            // it again; removing first keeps a single subscription if it is still attached.
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }

        public P25ConvFrequencyDetailedPageViewModel()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", "P25ConvFrequencyDetailedPageViewModel(void)");
            // Requires PersonalityDistributor._currentPersViewModel to be set before construction,
            // because the aggregator is taken from that personality view model.
            _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            _nameHolder = new NameHolder();
            // Subscribing here is what routes ViewScreenType and P25ConSetHyperlinkEA messages to
            // the Handle methods below.
            _eventAggregator.Subscribe(this);
            AttemptingDeactivation += Closing;
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
            Logger.TraceExitMethod(Logger.ScreenType.Personality,
                                   "P25ConvFrequencyDetailedPageViewModel",
                                   "P25ConvFrequencyDetailedPageViewModel(void)");
        }

        #endregion Constructors

        #region Event Handlers

        /// <summary>
        /// To Subscribe the Checklist EA to set the currrent child vm as auto scroll page
        /// </summary>
        /// <param name="message"></param>
        public virtual void Handle(P25ConSetHyperlinkEA message)
        {
            P25ConvSetModel tempSetModel = null;
            IEnumerator<ChildDataElementModel> enumerator = null;
            ChildDataElementModel dataElementModel = null;
            IEnumerator<ChildDataElementModel> enumerator1 = null;
            ChildDataElementModel dataElementModel1 = null;
            P25ConvChannelViewModel p25ConvChannelViewModel = null;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", "Handle(P25ConvSetViewModel^ message)");
                // On the global set page the selection is cleared first, so the test below passes
                // and the set view model is rebuilt even when the same set model arrives again.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    SelectedP25ConvSet = null;
                }
                tempSetModel = message.P25ConSet as P25ConvSetModel;
                // Otherwise a rebuild happens only when nothing is selected or the incoming model
                // is not Equals to the one behind the current selection. A repeat of the same
                // model keeps the existing channel view models.
                if (SelectedP25ConvSet == null || !(message.P25ConSet as P25ConvSetModel).Equals(SelectedP25ConvSet.CurrentP25ConvSetModel))
                {
                    // Both flags are set true before the assignment so the setter takes the
                    // NotifyOfPropertyChange path. They are cleared only after both channel loops
                    // finish.
                    _validationflag = true;
                    SelectedP25ConvSet = new P25ConvSetViewModel(message.P25ConSet as P25ConvSetModel);
                    SelectedP25ConvSet._validationflag = true;
                    SelectedP25ConvSet.TypeOfSet = TypeOfSetEnum.P25CONV.ToString();
                    SelectedP25ConvSet.BaseSet = this.BaseSet;
                    SelectedP25ConvSet.Scope = tempSetModel.Scope;
                    SelectedP25ConvSet.P25ConvChannels = new ObservableCollection<Object>();
                    // Walks the set model's ListOfChannelOrGroup in order. Each element gets the
                    // set's personality model and the set model as its parent only where those are
                    // still null, so existing links are never overwritten.
                    enumerator = SelectedP25ConvSet.CurrentP25ConvSetModel.ListOfChannelOrGroup.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        dataElementModel = enumerator.Current;
                        if (dataElementModel.CurrentPersonalityModel == null)
                        {
                            dataElementModel.CurrentPersonalityModel = SelectedP25ConvSet.CurrentPersonalityModel;
                        }
                        // The as cast yields null for an element that is not a
                        // P25ConvChannelModel, and that null is what the channel view model
                        // constructor receives.
                        p25ConvChannelViewModel = new P25ConvChannelViewModel(dataElementModel as P25ConvChannelModel);
                        p25ConvChannelViewModel.ParentObject = SelectedP25ConvSet;
                        p25ConvChannelViewModel.BaseSet = this.BaseSet;
                        // Order is copied from the model, so each channel view model shows the
                        // same position as its element.
                        p25ConvChannelViewModel.Order = dataElementModel.Order;
                        if (dataElementModel.ParentModel == null)
                        {
                            dataElementModel.ParentModel = tempSetModel;
                        }
                        // Appended in enumeration order to the collection created above, so the
                        // list mirrors ListOfChannelOrGroup one to one.
                        SelectedP25ConvSet.P25ConvChannels.Add(p25ConvChannelViewModel);
                    }
                    /// Iterating the list of channels to assign to drop down selected items.
                    /// 
                    if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                    {
                        enumerator1 = SelectedP25ConvSet.CurrentP25ConvSetModel.ListOfChannelOrGroup.GetEnumerator();
                        while (enumerator1.MoveNext())
                        {
                            dataElementModel1 = enumerator1.Current;
                            if (SelectedP25ConvSet.Priority1ChannelData != null && (SelectedP25ConvSet.Priority1ChannelData as P25ConvChannelModel).Order.Equals((dataElementModel1 as P25ConvChannelModel).Order))
                            {
                                SelectedP25ConvSet.Priority1ChannelData = (dataElementModel1 as P25ConvChannelModel);
                            }
                            if (SelectedP25ConvSet.Priority2ChannelData != null && (SelectedP25ConvSet.Priority2ChannelData as P25ConvChannelModel).Order.Equals((dataElementModel1 as P25ConvChannelModel).Order))
                            {
                                SelectedP25ConvSet.Priority2ChannelData = (dataElementModel1 as P25ConvChannelModel);
                            }
                        }
                    }
                    _validationflag = false;
                    SelectedP25ConvSet._validationflag = false;
                    // When the flow started from an error panel click, the owning
                    // BaseSetsViewModel's SelectedSet is also pointed at the new set view model.
                    if (GlobalViewModel.Instance.IsFromErrorPanelClick == true)
                    {
                        BaseSetsViewModel tempBaseSetsViewModel = this.BaseSet as BaseSetsViewModel;
                        tempBaseSetsViewModel.SelectedSet = SelectedP25ConvSet;
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", "Handle(P25ConvSetViewModel^ message)");
            }
            catch (Exception ex)
            {
                // Logs the method label, message and stack trace. The bare throw then rethrows the
                // same exception with its original stack, so callers still see the failure.
                String[] inputs = { ("Handle(P25ConSetHyperlinkEA^ message)"), ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
        }

        public virtual void Handle(ViewScreenType message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", "Handle(ViewScreenType message)");
            // Only these two screen types change ShowListView; any other message leaves it as it
            // is.
            if (message == ViewScreenType.P25_DETAIL_SCREEN)
            {
                ShowListView = false;
            }
            else if (message == ViewScreenType.P25_LIST_SCREEN)
            {
                ShowListView = true;
            }
            Logger.TraceExitMethod(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", "Handle(ViewScreenType message)");
        }

        #endregion Event Handlers

        #region Methods

        public override ViewModelBase GetSelectedSet()
        {
            // Returns null until a hyperlink message has built a set view model.
            return SelectedP25ConvSet;
        }

        public override Object DispNoSetChnSelectedErrMsg()
        {
            return Translate.Translate("NoP25CFSetChannelSelected");
        }

        /// <summary>
        /// Adds new channel to the Selected P25 Conv set.
        /// </summary>
        public void CreateChannel()
        {
            try
            {
                // Each channel action below forwards to the matching operation of
                // SelectedP25ConvSet. On failure it logs under its own method label and rethrows.
                SelectedP25ConvSet.AddChannel();
            }
            catch (Exception ex)
            {
                String[] inputs = { "CreateChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
        }

        /// <summary>
        /// Deletes selected channel of the Selected P25 Conv set.
        /// </summary>
        public void DeleteChannel()
        {
            try
            {
                SelectedP25ConvSet.RemoveChannel();
            }
            catch (Exception ex)
            {
                String[] inputs = { "DeleteChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
        }

        /// <summary>
        /// Deletes multiple selected channels of the Selected P25 Conv set.
        /// </summary>
        public void DeleteChannels()
        {
            try
            {
                SelectedP25ConvSet.RemoveChannels();
            }
            catch (Exception ex)
            {
                String[] inputs = { "DeleteChannels()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
        }

        /// <summary>
        /// Duplicates single selected channels of the Selected P25 Conv set.
        /// </summary>
        public void DuplicateChannel()
        {
            try
            {
                SelectedP25ConvSet.DuplicateChannel();
            }
            catch (Exception ex)
            {
                String[] inputs = { "DuplicateChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
        }

        /// <summary>
        /// Duplicates multiple selected channels of the Selected P25 Conv set.
        /// </summary>  
        public void DuplicateChannels()
        {
            try
            {
                SelectedP25ConvSet.DuplicateChannels();
            }
            catch (Exception ex)
            {
                String[] inputs = { "DuplicateChannels()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
        }

        /// <summary>
        /// Moves up the selected channel of the Selected P25 Conv set.
        /// </summary>
        public void MoveUpChannel()
        {
            try
            {
                SelectedP25ConvSet.MoveUpChannel();
            }
            catch (Exception ex)
            {
                String[] inputs = { "MoveUpChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
        }

        /// <summary>
        /// Moves down the selected channel of the Selected P25 Conv set.
        /// </summary>
        public void MoveDownChannel()
        {
            try
            {
                SelectedP25ConvSet.MoveDownChannel();
            }
            catch (Exception ex)
            {
                String[] inputs = { "MoveDownChannel()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
        }

        /// <summary>
        /// Resets the order of channels of the Selected P25 Conv set.
        /// </summary>
        public void ResetOrder()
        {
            try
            {
                SelectedP25ConvSet.ResetOrder(true);
            }
            catch (Exception ex)
            {
                String[] inputs = { "ResetOrder()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
        }

        /// <summary>
        /// Updates the breadcrumb when the name of Selected P25 Conv set gets changed.
        /// </summary>
        public void SetNameChanged()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", "SetNameChanged()");
            // Breadcrumb updates are published only while this screen is active, level four before
            // level three; an inactive page publishes nothing.
            if (IsActive)
            {
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.SetSelected);
                _eventAggregator.Publish(LevelThreeBreadCrumUpdate.SetSelected);
            }
            Logger.TraceExitMethod(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", "SetNameChanged()");
        }

        /// <summary>
        /// Functionality to be performed while saving the cloned Default Identifier Set use in Communication System.
        /// </summary>
        public void SaveDefaultIdenSet()
        {
            try
            {
                // Only a selected set with IsEdited true is saved. An unedited or missing set
                // leaves the method with no message shown.
                P25ConvSetViewModel tempSelSet = selectedP25ConvSet;
                if (tempSelSet != null && tempSelSet.IsEdited)
                {
                    ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    try
                    {
                        ((BaseSetsViewModel)BaseSet).SaveGlobalSet(selectedP25ConvSet);
                    }
                    finally
                    {
                        // The progress bar is stopped in finally, so a failing save does not leave
                        // it showing. The exception then reaches the outer catch and the success
                        // box is skipped.
                        ProgressBar.StopProgressbar();
                    }
                    RPMMessageBox.Show(" File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            }
            catch (Exception ex)
            {
                String[] inputs = { "SaveDefaultIdenSet()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
        }

        /// <summary>
        /// Functionality to be performed while cancelling the saving of the cloned Default Identifier Set use in Communication System.
        /// </summary>
        public void CancelDefaultIdenSet()
        {
            try
            {
                // As on the save path, only an edited selection is cancelled, and the progress bar
                // is stopped even when CancelGlobalSet throws.
                P25ConvSetViewModel tempSelSet = selectedP25ConvSet;
                if (tempSelSet != null && tempSelSet.IsEdited)
                {
                    ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                    try
                    {
                        ((BaseSetsViewModel)BaseSet).CancelGlobalSet(selectedP25ConvSet);
                    }
                    finally
                    {
                        ProgressBar.StopProgressbar();
                    }

                    // After the cancel, the presence of a .pcx file named after the set decides
                    // the outcome. For a set named Ops the check is DefaultGlobalSetDir\Ops.pcx.
                    // If that file is absent, the set is reported as deleted and DefaultGIS_Close
                    // is published; otherwise the file is reported as reverted.
                    if (!File.Exists(CommonFunctionalities.DefaultGlobalSetDir + "\\" + selectedP25ConvSet.Name + ".pcx"))
                    {
                        RPMMessageBox.Show("The newly created Global Set is Deleted.",
                                  "Global Cancel",
                                  MessageBoxButton.OK);

                        _eventAggregator.Publish(ViewModelEnum.DefaultGIS_Close);
                    }
                    else
                        RPMMessageBox.Show(" File reverted successfully " + "at\n" +
                                  CommonFunctionalities.DefaultGlobalSetDir,
                                  "Radio Personality Manager 2",
                                  MessageBoxButton.OK);
                }
            }
            catch (Exception ex)
            {
                String[] inputs = { "CancelDefaultIdenSet()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
        }

        /// <summary>
        /// Changes the Talk around status of all channels to Allowed
        /// </summary>
        public void AllowTalkaroundAllChannels()
        {
            selectedP25ConvSet.ChangeTalkaroundStatusAllChannels(true);
        }

        /// <summary>
        /// Changes the Talk around status of all channels to Disallowed
        /// </summary>
        public void DisallowTalkaroundAllChannels()
        {
            selectedP25ConvSet.ChangeTalkaroundStatusAllChannels(false);
        }

        #endregion Methods

        /// <summary>
        /// This is to implement new Framework.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // Global pages skip teardown altogether, so their channel view models stay active and
            // subscribed.
            if (!IsPageGlobal)
            {
                base.ViewModelDeactivate();
                // A default token can never be cancelled; it only fills the ContinueWith
                // parameter.
                CancellationToken ct = new CancellationToken();
                // AsyncDeactivate runs through Task.Factory.StartNew on the current task
                // scheduler, normally the thread pool. AsyncDeactivateEnd is scheduled on the
                // calling synchronization context and runs only when the first task ran to
                // completion, so a faulted AsyncDeactivate skips it.
                // FromCurrentSynchronizationContext throws InvalidOperationException when the
                // caller has no synchronization context, so this must be called from a thread that
                // has one, such as the UI thread.
                Task.Factory.StartNew<string>(AsyncDeactivate).ContinueWith(AsyncDeactivateEnd,
                                                                            ct,
                                                                            TaskContinuationOptions.OnlyOnRanToCompletion,
                                                                            TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        public string AsyncDeactivate()
        {
            // Turns true as soon as one channel view model is deactivated, so an empty channel
            // list skips BulkUnSubscribe. For example, three channels give three
            // ViewModelDeactivate(true) calls followed by one BulkUnSubscribe.
            Boolean isSubscriberToReset = false;

            IEnumerator<Object> enumerator = SelectedP25ConvSet.P25ConvChannels.GetEnumerator();
            while (enumerator.MoveNext())
            {
                (enumerator.Current as P25ConvChannelViewModel).ViewModelDeactivate(true);
                isSubscriberToReset = true;
            }

            if (isSubscriberToReset)
            {
                // Called once with the P25ConvChannelViewModel type name after all channels are
                // deactivated, not once per channel.
                _eventAggregator.BulkUnSubscribe("P25ConvChannelViewModel");
            }

            // The set view model is deactivated last, after its channels; the null return value
            // carries no result.
            SelectedP25ConvSet.ViewModelDeactivate();
            return null;
        }

        /// <summary>
        /// This will be executed after AsyncDeactivate() function. Use for closing Progress bar.
        /// </summary>
        /// <param name="value">The value.</param>
        public void AsyncDeactivateEnd(Task<string> value)
        {
        }

        /// <summary>
        /// Handler for AttemptingDeactivation that calls RevertNameIfError on the selected set
        /// before the page goes away; any error is logged and rethrown.
        /// </summary>
        private void Closing(Object sender, DeactivationEventArgs closing)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", "Closing(Object ^sender,DeactivationEventArgs ^closing )");
                SelectedP25ConvSet.RevertNameIfError();
                Logger.TraceExitMethod(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", "Closing(Object ^sender,DeactivationEventArgs ^closing )");
            }
            catch (Exception ex)
            {
                String[] inputs = { "CancelDefaultIdenSet()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Personality, "P25ConvFrequencyDetailedPageViewModel", inputs);
                throw;
            }
            finally
            {
                // Detached in finally whether or not the revert threw, so it runs once per
                // activation; the Activated handlers attach it again.
                AttemptingDeactivation -= Closing;
            }
        }
    }

    /// <summary>
    /// Wraps a set object for the aggregator. Handle(P25ConSetHyperlinkEA) expects P25ConSet to be
    /// a P25ConvSetModel, since the as cast there yields null for any other type.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Assigned)]
    public class P25ConSetHyperlinkEA
    {
        public P25ConSetHyperlinkEA(Object set)
        {
            _set = set;
        }

        public Object P25ConSet
        {
            get { return _set; }
        }

        private Object _set;
    }
}
