/*
 * Delivers a conventional P25 system to a detail view model through the event aggregator and
 * forwards that view model's actions to a P25ConvSystem built from it. The parameterless
 * constructor subscribes to the current personality's aggregator, so Handle receives each
 * P25ConSysHyperlinkEA message and builds a new P25ConvSystem unless the held one equals the
 * incoming system. Apply-to-all, deactivation and name-revert calls all go to that held instance,
 * which must be set first.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using Microsoft.VisualBasic;
using System.Data.Linq;
using System.ComponentModel.Composition;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using RPM2_Model;
using System.Windows;
using System.Data.OleDb;
using System.Windows.Automation;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The system travels as a plain object, and Handle casts it to P25ConvSystemModel.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class P25ConSysHyperlinkEA
    {
        object _sys;

        public P25ConSysHyperlinkEA(object sys)
        {
            _sys = sys; 
        }

        public object P25ConSys
        {
            get { return _sys; }
        }
    }


    [Export(typeof(P25ConvSystemDetailViewModel))]
    public class P25ConvSystemDetailViewModel : ViewModelBase, IHandle<P25ConSysHyperlinkEA>
    {
        private P25ConvSystem _p25ConvSystem;
        bool ApplyData = false;

        
        public P25ConvSystemDetailViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base( personality, windowManager)
        {
            // Hooked here and on each activation and unhooked in Closing, so the name check runs
            // on the first deactivation attempt after each activation.
            AttemptingDeactivation += Closing;
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }

        public P25ConvSystemDetailViewModel() 
        {
            // With no current personality view model, this instance is not subscribed and receives
            // no hyperlink messages.
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                IRPMEventAggregator iRPMEventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                this._eventAggregator = iRPMEventAggregator;
                iRPMEventAggregator.Subscribe(this);
            }
        }

        public virtual void Handle(P25ConSysHyperlinkEA message)
        {
            P25ConvSystemModel P25Conv = message.P25ConSys as P25ConvSystemModel;

            // The first message always builds the wrapper; later ones replace it only when the
            // held system does not equal the incoming one, so repeated messages for the same
            // system keep its state.
            if (_p25ConvSystem == null)
            {
                _p25ConvSystem = new P25ConvSystem(P25Conv);
            }
            else if (!_p25ConvSystem.Equals(message.P25ConSys as ConvSystem))
            {
                _p25ConvSystem = new P25ConvSystem(P25Conv);
            }
        }

        public void SystemNameChanged()
        {
            // Publishing only while active stops hidden detail views from changing the breadcrumb
            // title.
            if (IsActive)
            {
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.Title);
            }
        }
        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25ConvSystem P25ConvSystemData
        {
            set
            {
                _p25ConvSystem = value;
            }
            get
            {
                return _p25ConvSystem;
            }
        }

      

        /// <summary>
        /// Both apply-to-all methods need _p25ConvSystem already set, by Handle or the property
        /// setter.
        /// </summary>
        public void ApplyToAllSytemsFunc()
        {
            _p25ConvSystem.ApplyToAllSytemsFunc();
        }

        public void ApplyToAllSytemsFuncValue()
        {
            MessageBoxResult result = RPMMessageBox.Show(Translator.Translate.Translate("RadioTextLinkPopMsg").ToString(), "Radio Personality Manager 2", MessageBoxButton.YesNo);
            ApplyData = true;

            // Yes sets ApplyToAllP25Sys; No leaves it unchanged, and ApplyData returns to false
            // either way.
            if (result == MessageBoxResult.Yes)
            {
                _p25ConvSystem.ApplyToAllP25Sys = true;
            }
            ApplyData = false;

        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            // Base deactivation runs before the system data's own, and P25ConvSystemData must not
            // be null here.
            P25ConvSystemData.ViewModelDeactivate();
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            AttemptingDeactivation -= Closing;

            // This runs on the first deactivation attempt after each activation, before the view
            // model closes.
            P25ConvSystemData.RevertNameIfError();
        }

    }
}
