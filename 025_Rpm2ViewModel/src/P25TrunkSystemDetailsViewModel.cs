/*
 * Shows and edits one P25 trunk system. Hyperlink messages arrive through the event aggregator,
 * and the model they carry is wrapped in a P25TrunkSystem and exposed as P25TrunkSystemData, to
 * which most commands delegate. The add button's state and its tooltip are computed together from
 * the scan options and the current data. On deactivation, Closing reverts an erroneous name and
 * then detaches itself, and Activated attaches it again.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Serialization;
using System.Yaml.Serialization;
using Caliburn.Micro;
using System.Windows;

namespace RPM2_ViewModel
{
    /// <summary>
    /// A message that hands a trunk system object to subscribers; the payload is typed as object
    /// and is excluded from YAML serialization.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class P25TrunkSysHyperlinkEA
    {
        private object _sys;
        public P25TrunkSysHyperlinkEA(object sys)
        {
            _sys = sys;
        }
        public object P25TrunkSys
        {
            get { return _sys; }
        }        
    }
    
    [DefaultMember("Item")]
    [Export(typeof(P25TrunkSystemDetailsViewModel))]
    public class P25TrunkSystemDetailsViewModel : ErrorModelBase, IHandle<P25TrunkSysHyperlinkEA>
    {
        private string _tooltipforDisable;
        public P25TrunkSystemDetailsViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {            
            AttemptingDeactivation += Closing;
            // Removing the handler before adding it keeps exactly one Closing subscription,
            // however many times the view is activated, since Closing detaches itself after each
            // deactivation attempt.
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }

        public P25TrunkSystemDetailsViewModel()
        {
            // Only when a current personality view model exists does this instance take its event
            // aggregator and subscribe, which is what routes hyperlink messages to Handle.
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _eventAggregator.Subscribe(this);
            }

            AttemptingDeactivation += Closing;            
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }
        
       
        public virtual void Handle(P25TrunkSysHyperlinkEA message)
        {
           
            if(message != null)
            {
                var message_p25trunkmodel = message.P25TrunkSys as RPM2_Model.P25TrunkSystemModel;
                // The first message wraps the model in a new P25TrunkSystem. Later messages
                // replace the data with a fresh wrapper unless the current data equals the payload
                // read as a view-model P25TrunkSystem.
                if (_P25TrunkSystem == null)
                { 
                    // The property is assigned, so a P25TrunkSystemData change notification
                    // is raised.
                    this.P25TrunkSystemData = new RPM2_ViewModel.P25TrunkSystem(message_p25trunkmodel);
                }
                else if (!(_P25TrunkSystem).Equals(message.P25TrunkSys as RPM2_ViewModel.P25TrunkSystem))
                {
                    this.P25TrunkSystemData = new P25TrunkSystem(message_p25trunkmodel);
                }
            }
        }
        
        
        
        public void SystemNameChanged()
        {
            // The breadcrumb rename is published only while the view is active; changes made while
            // it is inactive publish nothing.
            if (IsActive)
            {
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.P25TrunkSysNameChanged);
            }
        }
        
        public void AddToScanList()
        {
            P25TrunkSystemData.AddToScanList();
        }
        
        public void RemoveFromScanList()
        {
            P25TrunkSystemData.RemoveFromScanList();
        }


        private P25TrunkSystem _P25TrunkSystem;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25TrunkSystem P25TrunkSystemData
        {
            get { return _P25TrunkSystem; }
            set
            {
                _P25TrunkSystem = value;
                NotifyOfPropertyChange("P25TrunkSystemData");
            }
        }

        public void ApplyToAllSytemsFunc()
        {
            _P25TrunkSystem.ApplyToAllSytemsFunc();           
        }
        
        public void ApplyToAllSytemsFuncValue()
        {
            // ApplyToAllP25Sys is set only on a Yes answer; No leaves the flag as it was.
            if (RPMMessageBox.Show(Translator.Translate.Translate("RadioTextLinkPopMsg").ToString(), "Radio Personality Manager 2", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                _P25TrunkSystem.ApplyToAllP25Sys = true;
            }
        }
        
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            P25TrunkSystemData.ViewModelDeactivate();
        }
        
        public bool AddButtonEnable
        {
            // The getter both computes the state and stores the matching text in
            // _tooltipforDisable, so ToolTipForAddDisable is current only after this getter has
            // run. Starting from true, the scan type decides; a null or empty list of selected
            // unscanned systems, or a shown scan info icon, forces false. Example: ScanType
            // "ProScan", two selected unscanned systems and no icon give true.
            get
            {
                _tooltipforDisable = "Add System Scan will be enable when 'Scan Type' is 'ProScan' or 'WideArea'";
                var ret = true;
                SystemScanOptionsModel systemScanOption = CurrentPersonalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.SystemScanOptionsViewModel);
                if (systemScanOption != null)
                {
                    ret = systemScanOption.ScanType.Equals("ProScan") || systemScanOption.ScanType.Equals("Wide Area");
                }               

                if (P25TrunkSystemData.SelectedSystemsNotBeingScanned == null || P25TrunkSystemData.SelectedSystemsNotBeingScanned.Count == 0)
                {
                    _tooltipforDisable = "Systems Protected by Security Key will be disabled";
                    ret = false;
                }
                
                if (this._P25TrunkSystem.ShowSystemScanInfoIcon)
                    ret = false;

                return ret;
            }
            set
            {
                // The assigned value is ignored; writing any value just makes bindings re-read the
                // button state and then its tooltip.
                NotifyOfPropertyChange("AddButtonEnable");
                NotifyOfPropertyChange("ToolTipForAddDisable");
            }
        }
        public string ToolTipForAddDisable
        {
            get
            {
                return _tooltipforDisable;
            }
        }
        
        /// <summary>
        /// Both network links publish the same navigation request for the wide area scan options
        /// view.
        /// </summary>
        public void HomeP25WANetworkLink()
        {
            _eventAggregator.Publish(ViewModelEnum.WideAreaScanOptionsViewModel);
        }
        public void P25WANetworkLink()
        {
            _eventAggregator.Publish(ViewModelEnum.WideAreaScanOptionsViewModel);
        }
        
        public void AddButtonDisableMethod(List<object> p25scntrunk)
        {
            _P25TrunkSystem.RoamingSysNotScann(p25scntrunk);
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                try
                {
                    // A name in error is reverted before the view closes; any failure is logged
                    // and rethrown to the deactivation attempt.
                    P25TrunkSystemData.RevertNameIfError();
                }
                catch (Exception ex)
                {
                    Logger.Error(Logger.ScreenType.ModelView, "P25TrunkSystemDetailsViewModel", "Closing()", ex.Message, ex.StackTrace);
                    throw;
                }
            }
            finally
            {
                // This runs even when the revert throws, so the handler never stays attached after
                // an attempt.
                AttemptingDeactivation -= Closing;
            }
        }
    }
}
