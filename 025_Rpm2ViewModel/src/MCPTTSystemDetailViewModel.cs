/*
 * Shows the detail view of one MCPTT system. It builds or rebuilds the MCPTTSystem view model from
 * two kinds of aggregator message: a hyperlink message carrying the model as an object, or an
 * MCPTTSystem. The Closing handler is attached once per activation and detaches itself after it
 * runs, and the Activated handler attaches it again.
 */
using System;
using System.ComponentModel.Composition;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class MCPTTSysHyperlinkEA
    {
        object _sys;
        public MCPTTSysHyperlinkEA(object sys)
        {
            _sys = sys;
        }

        public object MCPTTSys { get { return _sys; } }
    }

    [Export(typeof(MCPTTSystemDetailViewModel))]
    public class MCPTTSystemDetailViewModel : ViewModelBase, IHandle<MCPTTSysHyperlinkEA>, IHandle<MCPTTSystem>
    {
        MCPTTSystem _mCPTTSystem;

        public MCPTTSystemDetailViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
            // Removing before adding keeps exactly one Closing subscription per activation, even
            // after Closing has detached itself.
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }

        public MCPTTSystemDetailViewModel()
            : base()
        {
            AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }

        public virtual void Handle(MCPTTSysHyperlinkEA message)
        {
            // Rebuilds through MCPTTSystemData, so the view is notified. Handle(MCPTTSystem)
            // writes the field directly and raises no notice.
            MCPTTSystemModel m = message.MCPTTSys as MCPTTSystemModel;

            if (_mCPTTSystem == null)
                MCPTTSystemData = new MCPTTSystem(m);
            else if (!_mCPTTSystem.Equals(message.MCPTTSys as MCPTTSystem))
                MCPTTSystemData = new MCPTTSystem(m);
        }

        public virtual void Handle(MCPTTSystem message)
        {
            MCPTTSystemModel m = message.CurrentMCPTTSystemModel;

            if (_mCPTTSystem == null)
                _mCPTTSystem = new MCPTTSystem(m);
            else if (!_mCPTTSystem.Equals((object)message.CurrentMCPTTSystemModel as ConvSystem))
                _mCPTTSystem = new MCPTTSystem(m);
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public MCPTTSystem MCPTTSystemData
        {
            get { return _mCPTTSystem; }
            set
            {
                _mCPTTSystem = value;
                NotifyOfPropertyChange("MCPTTSystemData");
            }
        }

        public void SystemNameChanged()
        {
            // The breadcrumb update is published only while this view is active.
            if(IsActive)
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.E20_Data_Percolate_Up);
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            // Skipped if no Handle call has set MCPTTSystemData before deactivation.
            if (MCPTTSystemData != null)
                MCPTTSystemData.ViewModelDeactivate();
        }

        public void RunBRule()
        {
            // Needs a prior Handle call to have set MCPTTSystemData.
            MCPTTSystemData.RunBRule();
        }

        /// <summary>
        /// Actions taken when closing the hosting window  
        /// </summary>
        void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // Failures are logged and rethrown, and the finally block detaches Closing either
                // way.
                MCPTTSystemData.RevertNameIfError();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.MCPTTSystemDetailViewModel, "MCPTTSystemDetailViewModel", "Closing()", ex.Message, ex.StackTrace);
                throw;
            }
            finally
            {
                AttemptingDeactivation -= Closing;
            }
        }
    }
}
