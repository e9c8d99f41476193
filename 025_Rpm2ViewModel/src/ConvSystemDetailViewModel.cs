/*
 * Drives the detail page for one conventional system. A hyperlink message builds a ConvSystem
 * wrapper on the first message, or when the payload differs from the current wrapper. It then
 * switches off the four T99 options when the system has no tone set. Both constructors subscribe
 * to the event aggregator; the parameterless one first borrows the current personality view
 * model's aggregator when there is one. Deactivation, Closing and ApplyToAllSytemsFunc forward to
 * the wrapper, so a system must have been received first.
 */
using RPM2_Utilities;
using RPM2_Model;
using System;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    #region Hyperlink Event Aggegator Classes
    /// <summary>
    /// Message payload that opens a conventional system; the handler casts the untyped system to
    /// ConvSystemModel.
    /// </summary>
    [YamlSerialize()]
    public class ConSysHyperlinkEA
    {
        private Object _sys;

        public ConSysHyperlinkEA(object sys)
        {
            _sys = sys;
        }

        public Object ConSys
        {
            get { return _sys; }
        }
    }
    #endregion  //Hyperlink Event Aggegator Classes

    /// <summary>
    /// Concrete Conventioanl System DetailView Model
    /// </summary>
    [Export(typeof(ConvSystemDetailViewModel))]

    public class ConvSystemDetailViewModel : ViewModelBase, Caliburn.Micro.IHandle<ConSysHyperlinkEA>
    {
        #region Private Members
        /// <summary>
        /// Backing field for ConvSystemData; null until the first hyperlink message.
        /// </summary>
        private ConvSystem _convSystem;       
        #endregion //Private Members

        #region Constructor Destructor

        /// <summary>
        /// Constorctor
        /// </summary>
        /// <param name="personality"></param>
        public ConvSystemDetailViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality,windowManager)
        {
            AttemptingDeactivation += Closing;
            // Re-adds Closing on every activation, after removing it, so exactly one subscription
            // remains.
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
            // Registers this instance so Handle(ConSysHyperlinkEA) receives hyperlink messages.
            this._eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Default Constorctor
        /// </summary>
        public ConvSystemDetailViewModel()
        {
            // Without a current personality view model, the aggregator already held is used.
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            }
            this._eventAggregator.Subscribe(this);
        }
        #endregion //Constructor Destructor

        #region Event Aggregator Handlers

        /// <summary>
        /// Handles Conventioanl System Hyperlink from Set Details 
        /// </summary>
        /// <param name="message"></param>
        public virtual void Handle(ConSysHyperlinkEA message)
        {
            try
            {
                ConvSystemModel SystemModel = message.ConSys as ConvSystemModel;
                // The first message always builds a wrapper; later messages build a new one unless
                // the current wrapper equals the payload.
                if (_convSystem == null)
                {
                    ConvSystemData = new ConvSystem(SystemModel);
                }
                else if (!(_convSystem.Equals(message.ConSys as ConvSystem)))
                {
                    ConvSystemData = new ConvSystem(SystemModel);
                }
                // Assigning through the property raises the property change notice; this check
                // also reads through the property.
                if (ConvSystemData != null)
                {
                    // A null or empty tone set turns off all four T99 options, with the validation
                    // flag raised around the assignments and lowered afterwards.
                    if (string.IsNullOrEmpty(ConvSystemData.ToneSet))
                    {
                        ConvSystemData._validationFlag = true;
                        ConvSystemData.T99Group = false;
                        ConvSystemData.T99Super = false;
                        ConvSystemData.T99IndvDec = false;
                        ConvSystemData.T99QuickCall = false;
                        ConvSystemData._validationFlag = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "Handle(ConSysHyperlinkEA^ message)", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvSystemDetailViewModel", ErrorDesc);
                throw;
            }
        }
        #endregion  //Event Aggregator Handlers

        #region Local Functions
        
        public void SystemNameChanged()
        {
            // The breadcrumb is updated only while this page is active.
            if (IsActive)
            {
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.CONV_SYS_DETAILED);
            }
        }

        #region Local Properties

        [YamlSerialize()]
        public ConvSystem ConvSystemData
        {
            get { return _convSystem; }
            set
            {
                _convSystem = value;
                NotifyOfPropertyChange("ConvSystemData");
            }
        }
        #endregion //Local Properties

        #region Channel Type

        public void Type99DecodeLink()
        {
            // Publishes a navigation request for the T99 decode view model.
            _eventAggregator.Publish(ViewModelEnum.T99DecodeVM_Selected);
        }

        #endregion //Channel Type               

        public void ApplyToAllSytemsFunc()
        {
            try
            {
                // Throws if no system has been received; the exception is logged and rethrown.
                _convSystem.ApplyToAllSytemsFunc();
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "ApplyToAllSystemFunc()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvSystemDetailViewModel", ErrorDesc);
                throw;
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            // Base deactivation runs first, then the wrapper's.
            this.ConvSystemData.ViewModelDeactivate();
        }
        #endregion //Local Functions

        #region Close
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // Reverts the system name if it is in error; the finally block unhooks the
                // handler, which the Activated handler adds back.
                ConvSystemData.RevertNameIfError();
            }
            catch (System.Exception ex)
            {
                string[] ErrorDesc = { "Closing", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.ViewModel, "ConvSystemDetailViewModel", ErrorDesc);
                throw;
            }
            finally
            {
                AttemptingDeactivation -= Closing;
            }
        }
        #endregion
    }
}
