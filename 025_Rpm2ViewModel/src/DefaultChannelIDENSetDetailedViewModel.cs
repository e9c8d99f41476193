/*
 * Drives the screen that shows one default-channel IDEN set, either as a grid or as a detail view.
 * The screen reacts to event aggregator messages. ViewScreenType switches ShowListView,
 * IdenSetHyperlinkEA builds a new IdenSetViewModel with one IdenElementViewModel per channel or
 * group, and NameHolder keeps the last IDEN name holder. Channel commands, saving and cancelling
 * are delegated to SelectedIDENSet, with BaseSet cast to BaseSetsViewModel for the global-set file
 * operations. While a handler runs, _validationflag makes property setters use
 * NotifyOfPropertyChange instead of RaisePropertyChanged. Deactivation off the global page tears
 * down the element view models on a background task, and a Closing handler reverts an invalid set
 * name once per activation.
 */
using RPM2_Model;
using Caliburn.Micro;
using System;
using System.Collections.ObjectModel;
using RPM2_Utilities;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_ViewModel
{
    public class DefaultChannelIDENSetDetailedViewModel : ViewModelBase,
        IHandle<ViewScreenType>,
                                                            IHandle<IdenSetHyperlinkEA>,
                                                            IHandle<NameHolder>
    {
        #region Properties

        public NameHolder _nameHolder;
        /// <summary>
        /// Set true only for the duration of the message handlers; selects which notification
        /// method the setters use.
        /// </summary>
        bool _validationflag = false;
        /// <summary>
        /// Holds a boxed bool: false for the grid view, true for the detail view.
        /// </summary>
        ValueType showListView;
        IdenSetViewModel selectedIDENSet;
        /// <summary>
        /// Untyped, but IsPageGlobal, SaveDefaultIdenSet and CancelDefaultIdenSet cast it to
        /// BaseSetsViewModel, so anything else makes those throw InvalidCastException.
        /// </summary>
        object _baseSetsViewmodel;

        #region Serializable Properties

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ValueType ShowListView
        {
            get { return showListView; }
            set
            {
                showListView = value;

                if (_validationflag)

                    NotifyOfPropertyChange("ShowListView");
                else
                    RaisePropertyChanged("ShowListView");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsPageGlobal
        {
            // False when no BaseSet is assigned; otherwise taken from the BaseSetsViewModel's
            // IsGlobalPage.
            get
            {
                if (BaseSet != null)
                    return ((BaseSetsViewModel)BaseSet).IsGlobalPage;
                else
                    return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("IDEN Name", 1, true, "Name", "", false)]
        public IdenSetViewModel SelectedIDENSet
        {
            get { return selectedIDENSet; }
            set
            {
                selectedIDENSet = value;
                if (_validationflag)
                    NotifyOfPropertyChange("SelectedIDENSet");
                else
                    RaisePropertyChanged("SelectedIDENSet");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public object BaseSet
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

        #endregion Serializable Properties

        #endregion Properties

        #region Constructor
        /// <summary>
        /// Removing before adding in Activated keeps Closing subscribed at most once, since
        /// removing an absent handler does nothing and Closing detaches itself after running.
        /// </summary>
        public DefaultChannelIDENSetDetailedViewModel(PersonalityModel personality,
            IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            this.AttemptingDeactivation += Closing;
            this.Activated += (s, e) => { this.AttemptingDeactivation -= Closing; this.AttemptingDeactivation += Closing; };
        }

        public DefaultChannelIDENSetDetailedViewModel()
        {
            this.AttemptingDeactivation += Closing;
            this.Activated += (s, e) => { this.AttemptingDeactivation -= Closing; this.AttemptingDeactivation += Closing; };
        }
        #endregion

        #region IHandle Interface
        /// <summary>
        /// Only IDEN-type name holders are stored; messages for other set types are ignored.
        /// </summary>
        public virtual void Handle(NameHolder message)
        {
            if (message._setType == SetType.IDEN)
            {
                _nameHolder = message;
            }
        }
        /// <summary>
        /// Rebuilds the selected set when there is none or when the message's model is not Equals
        /// to the current one, so repeating a hyperlink to the same set keeps the existing view
        /// models.
        /// </summary>
        public virtual void Handle(IdenSetHyperlinkEA message)
        {
            try
            {
                _validationflag = true;

                #region Performance Tuning - IDEN SET Initilization of default/ST1701 global Sets
                // On the global set page, clearing the selection forces a fresh IdenSetViewModel
                // on every hyperlink.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage == true)
                {
                    this.SelectedIDENSet = null;
                }
                #endregion
                
                // The as-cast gives null if IdenSet is not a DefaultChannelIdenSetModel; the
                // Equals call below needs it non-null whenever a set is already selected.
                var tempModel = message.IdenSet as DefaultChannelIdenSetModel;

                if (SelectedIDENSet == null ||
                    tempModel.Equals(this.SelectedIDENSet.CurrentIdenSetModel) == false)
                {
                    SelectedIDENSet = new IdenSetViewModel(message.IdenSet as RPM2_Model.DefaultChannelIdenSetModel);

                    SelectedIDENSet._validationflag = true;

                    SelectedIDENSet.TypeOfSet = "IDEN";

                    selectedIDENSet.BaseSet = this.BaseSet;

                    selectedIDENSet.Scope = tempModel.Scope;

                    SelectedIDENSet.IdenChannels = new ObservableCollection<Object>();

                    // First pass: each channel or group gets the set's personality if it has none,
                    // and the set model as its parent. The element view models created in the
                    // second pass depend on this.
                    foreach (var x in SelectedIDENSet.CurrentIdenSetModel.ListOfChannelOrGroup)
                    {
                        if (x.CurrentPersonalityModel == null)
                        {
                            x.CurrentPersonalityModel = SelectedIDENSet.CurrentPersonalityModel;
                        }
                        x.ParentModel = this.SelectedIDENSet.CurrentIdenSetModel;
                    }

                    // Second pass: each model is wrapped in an IdenElementViewModel that shares
                    // BaseSet and points back to the selected set, in list order.
                    foreach (var model in SelectedIDENSet.CurrentIdenSetModel.ListOfChannelOrGroup)
                    {
                        IdenElementViewModel data = new IdenElementViewModel(model
                            as DefaultChannelIdenElementModel);

                        data.BaseSet = BaseSet;
                        data.ParentObject = SelectedIDENSet;
                        SelectedIDENSet.IdenChannels.Add(data);
                    }
                }
                SelectedIDENSet._validationflag = false;

                _validationflag = false;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.INDIVIDUALSCREEN, "DefaultChannelIDENSetDetailedViewModel", "Handle(IdenSetHyperlinkEA^ message)", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Only the grid and detail screen types change ShowListView; any other value leaves it
        /// unchanged.
        /// </summary>
        public virtual void Handle(ViewScreenType message)
        {
            _validationflag = true;
            if (message == ViewScreenType.DEFAULTIDENSETSETGRIDVIEW)
            {
                ShowListView = false;
            }
            else if (message == ViewScreenType.DEFAULTIDENSETSETDETAILVIEW)
            {
                ShowListView = true;
            }
            _validationflag = false;
        }
        #endregion

        #region Other methods

        public override ViewModelBase GetSelectedSet()
        {
            return SelectedIDENSet;
        }

        public override object DispNoSetChnSelectedErrMsg()
        {
            return Translator.Translate.Translate("NoDefaultIDENSetChannelSelected");
        }

        /// <summary>
        /// This and the following channel commands need SelectedIDENSet to be non-null; each logs
        /// any exception with its own method name and rethrows it.
        /// </summary>
        public void CreateChannel()
        {
            try
            {
                SelectedIDENSet.OnAdd();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.INDIVIDUALSCREEN, "DefaultChannelIDENSetDetailedViewModel", "CreateChannel()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        public void DeleteChannel()
        {
            try
            {
                SelectedIDENSet.OnRemove(null);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.INDIVIDUALSCREEN, "DefaultChannelIDENSetDetailedViewModel", "DeleteChannel()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        public void DeleteChannels()
        {
            try
            {
                SelectedIDENSet.RemoveChannels();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.INDIVIDUALSCREEN, "DefaultChannelIDENSetDetailedViewModel", "DeleteChannels()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void DuplicateChannel()
        {
            try
            {
                SelectedIDENSet.OnDuplicate(null);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.INDIVIDUALSCREEN, "DefaultChannelIDENSetDetailedViewModel", "DuplicateChannel()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void DuplicateChannels()
        {
            try
            {
                SelectedIDENSet.DuplicateChannels();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.INDIVIDUALSCREEN, "DefaultChannelIDENSetDetailedViewModel", "DuplicateChannels()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Publishes the level-four breadcrumb update before the level-three one, and only while
        /// the screen is active.
        /// </summary>
        public void SetNameChanged()
        {
            if (IsActive == true)
            {
                _eventAggregator.Publish((LevelFourBreadCrumUpdate.IdenSetName));
                _eventAggregator.Publish((LevelThreeBreadCrumUpdate.IdenSet));
            }
        }

        /// <summary>
        /// Does nothing unless a set is selected and edited; the progress bar is stopped before the
        /// success message box is shown.
        /// </summary>
        public void SaveDefaultIdenSet()
        {
            try
            {
                if ((selectedIDENSet != null && selectedIDENSet.IsEdited) == true)
                {
                    ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");

                    // With no BaseSet the save is skipped and no success message is shown.
                    if (BaseSet != null)
                        ((BaseSetsViewModel)BaseSet).SaveGlobalSet(selectedIDENSet);

                    ProgressBar.StopProgressbar();


                    if (BaseSet != null)
                        RPMMessageBox.Show(" File saved successfully " + "at" + "\n" + CommonFunctionalities.DefaultGlobalSetDir + "",
                            "Radio Personality Manager 2",
                        System.Windows.MessageBoxButton.OK);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.INDIVIDUALSCREEN, "DefaultChannelIDENSetDetailedViewModel", "SaveDefaultIdenSet()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The existence of DefaultGlobalSetDir\&lt;Name&gt;.dcx after CancelGlobalSet decides the
        /// outcome. If it is missing, the set is treated as new and deleted and
        /// DefaultIDENSetModelSetCancelClick is published; otherwise the file is reported as
        /// reverted and DefaultIDENSetModelSetRevert is published. Unlike the other commands,
        /// exceptions here are logged and not rethrown.
        /// </summary>
        public void CancelDefaultIdenSet()
        {
            try
            {
                if ((selectedIDENSet != null && selectedIDENSet.IsEdited) == true)
                {
                    ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");

                    ((BaseSetsViewModel)BaseSet).CancelGlobalSet(selectedIDENSet);

                    ProgressBar.StopProgressbar();

                    // added if condition - for not shwoing message when cancel is clicked on new global IDEN set
                    if (!System.IO.File.Exists(CommonFunctionalities.DefaultGlobalSetDir + @"\" + selectedIDENSet.Name + ".dcx"))
                    {
                        RPMMessageBox.Show("The newly created Global Set is Deleted.", "Global Cancel",
                        System.Windows.MessageBoxButton.OK);

                        _eventAggregator.Publish(ViewModelEnum.DefaultIDENSetModelSetCancelClick);
                    }
                    else
                    {
                        RPMMessageBox.Show(" File reverted successfully " + "at" + "\n" + CommonFunctionalities.DefaultGlobalSetDir + "",
                        "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);

                        _eventAggregator.Publish(ViewModelEnum.DefaultIDENSetModelSetRevert);
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.INDIVIDUALSCREEN, "DefaultChannelIDENSetDetailedViewModel", "CancelDefaultIdenSet()", ex.Message, ex.StackTrace);
            }
        }

        public void ResetOrder()
        {
            try
            {
                SelectedIDENSet.ResetOrder(null);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.INDIVIDUALSCREEN, "DefaultChannelIDENSetDetailedViewModel", "ResetOrder()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Runs on the task started by ViewModelDeactivate. Each element view model is deactivated
        /// with true, and the bulk unsubscribe by type name happens only if at least one element
        /// existed. The set itself is then deactivated. The null return is only the task result
        /// passed to AsyncDeactivateEnd.
        /// </summary>
        public string AsyncDeactivate()
        {
            bool unSubscribe = false;

            foreach (var x in SelectedIDENSet.IdenChannels)
            {
                ((IdenElementViewModel)x).ViewModelDeactivate(true);
                unSubscribe = true;
            }

            if (unSubscribe)
                _eventAggregator.BulkUnSubscribe("IdenElementViewModel");

            SelectedIDENSet.ViewModelDeactivate();
            return null;

        }
        /// <summary>
        /// Continuation target scheduled on the UI synchronization context; it runs only if
        /// AsyncDeactivate completed without fault or cancellation, and it does no work.
        /// </summary>
        public void AsyncDeactivateEnd(System.Threading.Tasks.Task<string> value)
        {

        }
        #endregion

        #region Overrides
        public override void ViewModelDeactivate()
        {
            // On a global page nothing is deactivated, not even the base. Otherwise the caller
            // must have a current synchronization context, or
            // TaskScheduler.FromCurrentSynchronizationContext throws InvalidOperationException.
            if (IsPageGlobal == false)
            {
                base.ViewModelDeactivate();
                var context = System.Threading.CancellationToken.None;
                System.Threading.Tasks.Task.Factory.StartNew(
                                () => AsyncDeactivate()).ContinueWith(x => AsyncDeactivateEnd(x),
                                context,
                                System.Threading.Tasks.TaskContinuationOptions.OnlyOnRanToCompletion,
                                System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
        #endregion

        /// <summary>
        /// Runs once per activation: the handler detaches itself in finally even if
        /// RevertNameIfError throws, and Activated attaches it again.
        /// </summary>
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (SelectedIDENSet != null)
                    SelectedIDENSet.RevertNameIfError();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.INDIVIDUALSCREEN, "DefaultChannelIDENSetDetailedViewModel", "Closing()", ex.Message, ex.StackTrace);
                throw;
            }
            finally
            {
                this.AttemptingDeactivation -= Closing;
            }
        }
    }
}
