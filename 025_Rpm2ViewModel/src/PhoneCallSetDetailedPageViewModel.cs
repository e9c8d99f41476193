/*
 * Backs the detailed page for one phone call set. When a set hyperlink message arrives, it wraps
 * the selected PhoneCallSetModel in a PhoneCallSet that holds one PhoneCall wrapper per child
 * model. Screen-type messages switch the list view on or off, and the button methods pass their
 * work to the loaded set or, for save and cancel, to BaseSet cast to BaseSetsViewModel. BaseSet
 * must be assigned before a set is loaded, because it is copied into every wrapper and cast when
 * used. Deactivation of a non-global page runs each call's deactivation on a background task,
 * closing reverts a bad name, and Dispose undoes the subscriptions.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Yaml.Serialization;

using Caliburn.Micro;

using RPM2_Model;

using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    [Export(typeof(PhoneCallSetDetailedPageViewModel))]
    public class PhoneCallSetDetailedPageViewModel : ViewModelBase, IHandle<PhoneSetHyperlinkEA>, IHandle<ViewScreenType>, IDisposable
    {
        #region Private

        private PhoneCallSet phoneCallSetData;
        private bool showListView;
        /// <summary>
        /// Set to true only while Handle(PhoneSetHyperlinkEA) runs. The PhoneCallSetData setter
        /// reads it to choose which change notification to raise.
        /// </summary>
        private bool Validationflag;
        /// <summary>
        /// Held as object and cast to BaseSetsViewModel wherever it is used, so any other type
        /// causes an InvalidCastException at that point.
        /// </summary>
        private object BaseSetsViewmodel;

        #endregion

        #region constructor

        public PhoneCallSetDetailedPageViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            // Closing reverts a name error when the page deactivates. Unregister removes this
            // handler again.
            AttemptingDeactivation += Closing;
            // Uses the aggregator the base constructor leaves in _eventAggregator. Subscribing is
            // what routes the two IHandle message types to this instance.
            _eventAggregator.Subscribe(this);
        }

        public PhoneCallSetDetailedPageViewModel()
        {
            #region Constructor

            // Takes the aggregator from the current personality view model, which must already be
            // set. Otherwise this line throws a NullReferenceException.
            IRPMEventAggregator eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            this._eventAggregator = eventAggregator;
            eventAggregator.Subscribe(this);
            AttemptingDeactivation += Closing;

            #endregion Constructor
        }

        #endregion constructor

        #region Event Handlers

        #region Loading From site tree

        /// <summary>
        /// This event handler is called when a hyper link for a SET is cliked/selected from site tree pane.
        /// This function loads the content of the respective SET into PhoneCallSetData.
        /// It uses this value to show details of a SET.
        /// </summary>
        /// <param name="message"></param>
        public virtual void Handle(PhoneSetHyperlinkEA message)
        {
            try
            {
                // Makes the setter use NotifyOfPropertyChange during loading. The flag is cleared
                // again after a successful load.
                this.Validationflag = true;

                if (PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    // Clearing the set on the global set page makes the check below rebuild
                    // whenever a set arrives, even when the same set is picked again.
                    PhoneCallSetData = null;
                }

                // The as cast yields null when the message carries another type, and in that case
                // nothing is rebuilt.
                PhoneCallSetModel Selected_Phonecallset = message.PhoneSet as PhoneCallSetModel;

                // The set is rebuilt only when a set came with the message and either nothing is
                // loaded or a different set was picked. Choosing the same set again keeps the
                // existing call wrappers and their edits.
                if (Selected_Phonecallset != null && (PhoneCallSetData == null || !Selected_Phonecallset.Equals(this.phoneCallSetData.CurrentPCallSetModel)))
                {
                    this.PhoneCallSetData = new PhoneCallSet(Selected_Phonecallset);
                    // The wrapper's own flag stays true while its calls are filled in and is reset
                    // once the loop ends.
                    this.PhoneCallSetData._validationflag = true;
                    this.PhoneCallSetData.TypeOfSet = "PHONE";
                    // The same BaseSet reference is handed to the set and to every call wrapper,
                    // so it must be assigned before this message is handled.
                    phoneCallSetData.BaseSet = BaseSet;
                    phoneCallSetData.Scope = Selected_Phonecallset.Scope;
                    this.PhoneCallSetData.PhoneCalls = new ObservableCollection<object>();
                    // Each child becomes a PhoneCall wrapper. A child with no personality takes
                    // the set's, and a child with no parent is tied to the selected set model.
                    foreach (ChildDataElementModel phonecall in this.PhoneCallSetData.CurrentPCallSetModel.ListOfChannelOrGroup)
                    {
                        if (phonecall.CurrentPersonalityModel == null)
                        {
                            phonecall.CurrentPersonalityModel = this.PhoneCallSetData.CurrentPersonalityModel;
                        }
                        var temp = new PhoneCall(phonecall as PhoneCallModel);
                        temp.BaseSet = this.BaseSet;
                        // Copying Order keeps each wrapper at its model's position, for example a
                        // call at order 3 stays third.
                        temp.Order = phonecall.Order;
                        temp.ParentObject = this.PhoneCallSetData;
                        if(phonecall.ParentModel == null)
                        {
                            phonecall.ParentModel = Selected_Phonecallset;
                        }
                        this.PhoneCallSetData.PhoneCalls.Add(temp);
                    }

                    this.PhoneCallSetData._validationflag = false;
                }

                this.Validationflag = false;
            }
            catch (Exception ex)
            {
                // Logs the method name, message and stack trace, then rethrows so the caller still
                // sees the failure.
                Logger.Error(Logger.ScreenType.MainModule, "PhoneCallSetDetailedPageViewModel",
                    new object[] { "Handle(PhoneSetHyperLinkEA ^ message)", ex.Message, ex.StackTrace });
                throw;
            }
        }

        #endregion Loading From site tree

        #region Handling Screen Navigation

        public virtual void Handle(ViewScreenType message)
        {
            // Any other screen type leaves ShowListView unchanged.
            if (message == ViewScreenType.GlobalSetNoSelected)
            {
                this.ShowListView = false;
            }
            else if (message == ViewScreenType.GlobalSetListView)
            {
                this.ShowListView = true;
            }
        }

        #endregion Handling Screen Navigation

        #endregion Event Handlers

        public override ViewModelBase GetSelectedSet()
        {
            // Returns null until a set has been loaded.
            return this.phoneCallSetData;
        }


        public override object DispNoSetChnSelectedErrMsg()
        {
            return Translate.Translate("NoPhoneCallSetChannelSelected");
        }

        #region Button Functions

        /// <summary>
        /// Invokes AddCall method to add a call to phoneCallSetData
        /// </summary>
        public void CreateCall()
        {
            // This and the other button methods assume a set is loaded. With no set they throw a
            // NullReferenceException.
            this.phoneCallSetData.AddCall();
        }

        /// <summary>
        /// Invokes RemoveCalls method to remove a range of calls from phoneCallSetData
        /// </summary>
        public void DeleteCalls()
        {
            this.phoneCallSetData.RemoveCalls();
        }

        /// <summary>
        /// Invokes DuplicateCalls method to duplicate a range of calls from phoneCallSetData
        /// </summary>
        public void DuplicateCalls()
        {
            this.phoneCallSetData.DuplicateCalls();
        }

        /// <summary>
        /// Invokes ResetOrder method to reset order of calls in phoneCallSetData
        /// </summary>
        public void ResetOrder()
        {
            this.phoneCallSetData.ResetOrder();
        }

        public void SetNameChanged()
        {
            // Breadcrumbs are refreshed only while the page is active, level four first and then
            // level three.
            if (IsActive)
            {
                //Update bread crumb
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.RelagateSet);
                _eventAggregator.Publish(LevelThreeBreadCrumUpdate.RelagateSet);
            }
        }

        /// <summary>
        ///  save global set data
        /// </summary>
        public void SaveSet()
        {
            try
            {
                // Nothing is saved or shown unless a set is loaded and has edits.
                if (this.PhoneCallSetData != null && this.PhoneCallSetData.IsEdited)
                {
                    ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    ((BaseSetsViewModel)this.BaseSet).SaveGlobalSet(this.PhoneCallSetData);
                    ProgressBar.StopProgressbar();
                    RPMMessageBox.Show(" File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.MainModule, "PhoneCallSetDetailedPageViewModel",
                             new object[] { "SaveSet()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        ///  revert unsaved global set data
        /// </summary>
        public void CancelSet()
        {
            try
            {
                if (this.PhoneCallSetData != null && this.PhoneCallSetData.IsEdited)
                {
                    ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                    ((BaseSetsViewModel)this.BaseSet).CancelGlobalSet(this.PhoneCallSetData);
                    ProgressBar.StopProgressbar();
                    // After cancelling, the code checks for DefaultGlobalSetDir\Name.phx. If the
                    // file is missing, the set was never saved, so it is treated as deleted and
                    // the view moves to the default global sets. Otherwise the set was reverted
                    // and the details page is shown again.
                    if (!System.IO.File.Exists(string.Concat(CommonFunctionalities.DefaultGlobalSetDir, "\\", this.PhoneCallSetData.Name, ".phx")))
                    {
                        RPMMessageBox.Show("The newly created Global Set is Deleted.", "Global Cancel", MessageBoxButton.OK);
                        _eventAggregator.Publish(ViewModelEnum.DefaultGlobalSets);
                    }
                    else
                    {
                        RPMMessageBox.Show(" File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);
                        _eventAggregator.Publish(ViewModelEnum.PhoneCallSetDetails);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.MainModule, "PhoneCallSetDetailedPageViewModel",
                       new object[] { "CancelSet()", ex.Message, ex.StackTrace });
                throw;
            }
        }
        #endregion Button Functions

        // implementing AsyncDeactivate to avoid UI blocking at the time of deactivation in a modual window containing lots of data
        public string AsyncDeactivate()
        {
            // Runs on a background task started by ViewModelDeactivate. The flag records whether
            // at least one call was deactivated, so the bulk unsubscribe by the PhoneCall type
            // name happens only when the set has calls.
            bool isPhonecallDeactivating = false;
            foreach (PhoneCall member in this.phoneCallSetData.PhoneCalls)
            {
                member.ViewModelDeactivate(true);
                isPhonecallDeactivating = true;
            }
            if (isPhonecallDeactivating)
            {
                this._eventAggregator.BulkUnSubscribe(nameof(PhoneCall));
            }

            this.phoneCallSetData.ViewModelDeactivate();
            // The null result only exists to satisfy the Task<string> continuation.
            return null;
        }

        /// <summary>
        /// Scheduled on the UI context and runs only when AsyncDeactivate completed without fault
        /// or cancellation.
        /// </summary>
        public void AsyncDeactivateEnd(Task<string> value)
        {

        }

        #region Properties

        [YamlSerialize(YamlSerializeMethod.Never)]
        public PhoneCallSet PhoneCallSetData
        {
            get
            {
                return phoneCallSetData;
            }
            set
            {
                phoneCallSetData = value;
                // While Validationflag is true, the setter raises NotifyOfPropertyChange.
                // Otherwise it falls back to RaisePropertyChanged with the property name.
                if (Validationflag)
                    NotifyOfPropertyChange(() => PhoneCallSetData);
                else
                    RaisePropertyChanged("PhoneCallSetData");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowListView
        {
            get
            {
                return showListView;
            }
            set
            {
                showListView = value;
                NotifyOfPropertyChange(() => ShowListView);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            // Casts BaseSet each time it is read. A null BaseSet leads to a
            // NullReferenceException.
            get { return ((BaseSetsViewModel)BaseSet).IsGlobalPage; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public object BaseSet
        {
            get { return BaseSetsViewmodel; }
            set { BaseSetsViewmodel = value; }
        }
        #endregion

        public override void ViewModelDeactivate()
        {
            // Global pages skip deactivation entirely. Otherwise the base deactivation runs first
            // and the per-call work is moved off the calling thread.
            if (this.IsPageGlobal == false)
            {
                base.ViewModelDeactivate();
                var token = CancellationToken.None;
                // TaskScheduler.FromCurrentSynchronizationContext needs a synchronization context,
                // so this method must be called from the UI thread or it throws an
                // InvalidOperationException.
                Task.Factory.StartNew(this.AsyncDeactivate).ContinueWith(this.AsyncDeactivateEnd, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        #region Closing

        /// <summary>
        /// this function handles the logu for the nameerror on deactivation of detailed page(global set page)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                // The null-conditional call makes closing the page before any set is loaded do
                // nothing.
                phoneCallSetData?.RevertNameIfError();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.MainModule, "PhoneCallSetDetailedPageViewModel",
                    new object[] { "Closing()", ex.Message, ex.StackTrace });
                throw;
            }
        }
        #endregion Closing


        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path unsubscribes; there is no finalizer work.
            if (disposing)
            {
                Unregister();
            }
        }

        #region Usubscribe events
        /// <summary>
        /// unsubscribe events
        /// </summary>
        private void Unregister()
        {
            #region Unregister
            AttemptingDeactivation -= Closing;
            // After this call the instance stops receiving set hyperlink and screen-type messages.
            this._eventAggregator.Unsubscribe(this);
            #endregion
        }
        #endregion

        /// <summary>
        /// Sealed, so subclasses extend cleanup by overriding Dispose(bool) instead.
        /// </summary>
        public override sealed void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Members
    }
}
