/*
 * Shows the channels of one custom scan in a detailed grid and forwards grid commands to the scan
 * it shows. Handle(CustomScan) builds that scan's channel rows from a received CustomScan message.
 * It first links every child channel model to the personality and to the scan model, then wraps
 * each one as a CustomScanChannel. The add, delete, duplicate, reorder and edit commands all act
 * on CustomScanData, so they need Handle(CustomScan) to have run first; both constructors leave it
 * null. On deactivation, Closing reverts the scan's name if it is in error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Yaml.Serialization;

using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;

using RPM2_Model;
using RPM2_Utilities;


namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    [Export(typeof(CustomScanChannelDetailedGridViewModel))]
    public class CustomScanChannelDetailedGridViewModel : ErrorModelBase, IHandle<ViewScreenType>, IHandle<CustomScan>
    {
        #region Fields

        /// <summary>
        /// The scan whose channels the grid shows. It stays null until the first Handle(CustomScan)
        /// call, and it is replaced only when a message carries a different scan model.
        /// </summary>
        private CustomScan _customScanData;
        private CustomScanModel _currentCustomScanOptModel;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// The whole body runs inside try/finally, so if any step throws, the half-built view model
        /// is disposed before the exception leaves the constructor.
        /// </summary>
        public CustomScanChannelDetailedGridViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager) :
            base(model, option, windowManager)
        {
            // The flag is set only after the last step succeeds, so the finally block can tell a
            // failed build from a good one.
            bool tempActiveState = false;
            try
            {
                AttemptingDeactivation += Closing;
                // Activation unsubscribes and then resubscribes Closing, so the handler stays
                // attached exactly once even after repeated activations and after Closing has
                // removed itself.
                Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };

                // If the option is not a CustomScanModel, the 'as' cast leaves this field null and
                // no error is raised.
                _currentCustomScanOptModel = option as CustomScanModel;
                CustomScanData = null;

                tempActiveState = true;
            }
            finally
            {
                if (!tempActiveState)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Takes the option model's selected scan from the current personality and uses it as the
        /// current element, so it relies on CurrentPersonalityModel being available before this
        /// runs.
        /// </summary>
        public CustomScanChannelDetailedGridViewModel()
        {
            bool tempActiveState = false;
            try
            {
                // The chained call throws if SelectedCustomScan is not a CustomScanModel, because
                // the cast result is used at once. The finally block then disposes this instance.
                CustomScanModel cscOption = CurrentPersonalityModel.CreateOption<CustomScanOptionModel>(ViewModelEnum.CustomScan).SelectedCustomScan as CustomScanModel;
                _currentCustomScanOptModel = cscOption;
                cscOption.CurrentPersonalityModel = CurrentPersonalityModel;
                CurrentElement = _currentCustomScanOptModel;
                AttemptingDeactivation += Closing;
                Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };

                CustomScanData = null;
                // Uses the event aggregator of the current personality view model when one exists;
                // otherwise _eventAggregator keeps whatever value it had.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                }
                tempActiveState = true;
            }
            finally
            {
                if (!tempActiveState)
                {
                    Dispose(true);
                }
            }
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Rebuilds the grid only when nothing is shown yet or the incoming scan model differs from
        /// the one shown. A repeated message for the same model keeps the existing channel rows and
        /// any selection in them.
        /// </summary>
        public virtual void Handle(CustomScan customScan)
        {
            IEnumerator<ChildDataElementModel> ieChildElements = null;
            CustomScanChannel csChannel = null;

            CustomScanModel model = customScan.CurrentCustomScansModel;
            if (CustomScanData == null || !model.Equals(CustomScanData.CurrentCustomScansModel))
            {
                // Builds a new wrapper around the received model instead of keeping the received
                // CustomScan object, and clears its row collection before the rows are rebuilt.
                CustomScanData = new CustomScan(customScan.CurrentCustomScansModel);
                CustomScanData.CScanCollections.Clear();
                ieChildElements = CustomScanData.CurrentCustomScansModel.ChannelCollections.GetEnumerator();
                // The first pass fills in the personality only where a channel model has none yet,
                // and it always points the channel's parent at this scan model. The second pass
                // can then wrap channel models that are fully linked.
                while (ieChildElements.MoveNext())
                {
                    ChildDataElementModel option = ieChildElements.Current;
                    if (option.CurrentPersonalityModel == null)
                    {
                        option.CurrentPersonalityModel = CustomScanData.CurrentPersonalityModel;
                    }
                    option.ParentModel = CustomScanData.CurrentCustomScansModel;
                }

                ieChildElements = CustomScanData.CurrentCustomScansModel.ChannelCollections.GetEnumerator();
                // Every child is cast to CustomScanChannelModel, so a child of any other type
                // throws here. Each row copies its order from the model and points back at
                // CustomScanData.
                while (ieChildElements.MoveNext())
                {
                    CustomScanChannelModel csChannelModel = (CustomScanChannelModel)ieChildElements.Current;
                    csChannel = new CustomScanChannel(csChannelModel);
                    csChannel.ParentObject = CustomScanData;
                    csChannel.Order = csChannelModel.CScanChannelOrder;
                    CustomScanData.CScanCollections.Add(csChannel);
                }
            }
        }

        public virtual void Handle(ViewScreenType message)
        {

        }

        /// <summary>
        /// These command methods delegate straight to CustomScanData and throw if no scan has been
        /// handled yet.
        /// </summary>
        public void AddCustomScan()
        {
            CustomScanData.AddCustomScanChannels();
        }

        public void DeleteCustomScan()
        {
            CustomScanData.RemoveCustomScanChannels();
        }

        public void DuplicateCustomScan()
        {
            CustomScanData.DuplicateCustomScanChannels();
        }

        public void ResetOrder()
        {
            CustomScanData.ResetOrder();
        }

        /// <summary>
        /// Publishes the breadcrumb name-change event only while this view is active, and only if
        /// an aggregator is set.
        /// </summary>
        public void SetNameChanged()
        {
            if (IsActive)
            {
                IRPMEventAggregator temp = _eventAggregator;
                if (temp != null)
                    temp.Publish(LevelFourBreadCrumUpdate.CurEleNameChange);
            }
        }

        /// <summary>
        /// Clears the chosen system on each selected channel, then raises change notifications for
        /// the system lists and for the hidden-channel flag so the bound controls read them again.
        /// </summary>
        public void EditData()
        {
            foreach (CustomScanChannel channelModel in CustomScanData.SelectedCustomScanChannels)
            {
                channelModel.SelectedSystem = null;
                channelModel.NotifyOfPropertyChange("SystemList");
            }
            CustomScanData.NotifyOfPropertyChange("SystemList");
            CustomScanData.NotifyOfPropertyChange("SystemList2");
            CustomScanData.NotifyOfPropertyChange("IsSelectedChannelHidden");
        }

        [CompareNodeItemData("", "")]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public CustomScan CustomScanData
        {
            get
            {
                return _customScanData;
            }
            set
            {
                _customScanData = value;
            }
        }

        public CustomScanModel CurrentCustomScanOptModel
        {
            get
            {
                return _currentCustomScanOptModel;
            }
        }

        /// <summary>
        /// Clears the first priority system before the system list is reloaded. EditData2 does the
        /// same for the second priority system.
        /// </summary>
        public void EditData1()
        {
            _customScanData.PrioritySelectedSystem1Data = null;

            _customScanData.LoadSystemsList();
        }

        public void EditData2()
        {
            _customScanData.PrioritySelectedSystem2Data = null;
            _customScanData.LoadSystemsList();
        }


        /// <summary>
        /// Deactivates the scan first and then runs the base deactivation. This needs
        /// CustomScanData to be set.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            _customScanData.ViewModelDeactivate();
            base.ViewModelDeactivate();
        }


        #endregion Methods

        #region Event Handler

        /// <summary>
        /// Runs when deactivation is attempted. It detaches itself so that it fires once per
        /// activation, then asks the scan to restore its name if the name is in error, with trace
        /// logging on entry and exit.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            object[] enterArgs = { "Closing(Object ^sender,DeactivationEventArgs ^closing )" };
            Logger.TraceEnterMethod(Logger.ScreenType.Level2, "CustomScanChannelDetailedGridViewModel", enterArgs);
            AttemptingDeactivation -= Closing;
            
            _customScanData.RevertNameIfError();
            
            object[] args = { "Closing(Object ^sender,DeactivationEventArgs ^closing )" }; 
            Logger.TraceExitMethod(Logger.ScreenType.Level2, "CustomScanChannelDetailedGridViewModel", args);
        }
        #endregion
    }
}
