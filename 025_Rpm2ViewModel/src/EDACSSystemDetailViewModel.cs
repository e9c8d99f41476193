/*
 * Shows one EDACS system that arrives as an event-aggregator message and drives that system's
 * scan-list commands. EDACSSysHyperlinkEA carries the system as a plain object. Handle wraps it in
 * a new EDACSSystem and exposes it as EDACSSystemData, which the command methods, button state and
 * deactivation code then use. A Closing handler is attached to AttemptingDeactivation, detaches
 * itself after running, and is attached again on each activation, so at most one copy is attached
 * at a time. Whether the add button is enabled depends on the scan type in SystemScanOptionsModel
 * and on whether the held system still has selected systems not being scanned.
 */
using System;
using System.ComponentModel.Composition;
using Caliburn;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System.Runtime;
using System.Yaml;
using System.Yaml.Serialization;
namespace RPM2_ViewModel
{
    /// <summary>
    /// Message passed through the event aggregator; the payload is stored as object, and Handle
    /// casts it to EDACSSystemModel.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class EDACSSysHyperlinkEA
    {
        object _sys;
        public EDACSSysHyperlinkEA(object sys)
        {
            _sys = sys;
        }
        public object EDACSSys
        {
            get { return _sys; }
        }
    }
    /// <summary>
    /// Exported through MEF under its own type.
    /// </summary>
    [Export(typeof(EDACSSystemDetailViewModel))]
    public class EDACSSystemDetailViewModel : ViewModelBase, IHandle<EDACSSysHyperlinkEA>
    {
        #region Variables
        EDACSSystem pEDACSSystem;
        string _tooltipforDisable;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="personality">Personality Model</param>
        /// <param name="windowManager">WindowManager</param>
        public EDACSSystemDetailViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            //TNPM Memory Leak Start
            this.AttemptingDeactivation += Closing;
            // Removing before adding keeps a single Closing subscription, whether or not Closing
            // already detached itself on the last deactivation.
            this.Activated += (s, e) => { this.AttemptingDeactivation -= Closing; this.AttemptingDeactivation += Closing; };
            //TNPM Memory Leak End
        }
        /// <summary>
        /// Same wiring as above; no system is held until Handle runs.
        /// </summary>
        public EDACSSystemDetailViewModel()
        {
            pEDACSSystem = null;
            //TNPM Memory Leak Start
            this.AttemptingDeactivation += Closing;
            this.Activated += (s, e) => { this.AttemptingDeactivation -= Closing; this.AttemptingDeactivation += Closing; };
            //TNPM Memory Leak End
        }
        #endregion

        #region Handle
        /// <summary>
        /// A new wrapper is built when none is held, or when the held wrapper's Equals reports the
        /// payload, cast to EDACSSystem, as different; otherwise the current wrapper is kept. The
        /// payload is cast to EDACSSystemModel for the wrapper, so a payload of any other type
        /// reaches the EDACSSystem constructor as null. Null messages are ignored.
        /// </summary>
        public virtual void Handle(EDACSSysHyperlinkEA message)
        {
            if (message != null)
            {
                EDACSSystemModel tempEdacsSys = message.EDACSSys as EDACSSystemModel;

                if (pEDACSSystem == null)
                {
                    EDACSSystemData = new EDACSSystem(tempEdacsSys);
                }
                else if (!pEDACSSystem.Equals(message.EDACSSys as EDACSSystem))
                {
                    EDACSSystemData = new EDACSSystem(tempEdacsSys);
                }
            }
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Publishes the scan-list breadcrumb update only while this screen is active, so name
        /// edits made while it is inactive send nothing.
        /// </summary>
        public void SystemNameChanged()
        {
            if (IsActive)
            {
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.ScanList);
            }
        }
        /// <summary>
        /// These three commands forward to the held wrapper and need Handle to have supplied a
        /// system first, because EDACSSystemData starts out null.
        /// </summary>
        public void AddToScanList()
        {
            pEDACSSystem.AddToScanList();
        }
        public void RemoveFromScanList()
        {
            pEDACSSystem.RemoveFromScanList();
        }
        public void ApplyToAllSytemsFunc()
        {
            pEDACSSystem.ApplyToAllSytemsFunc();
        }
        #endregion

        #region Override Function
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            // Skipped if no system was ever received, because EDACSSystemData is then null.
            if (EDACSSystemData != null)
            {
                EDACSSystemData.ViewModelDeactivate();
            }
        }
        #endregion

        #region Properties
        [YamlSerialize(YamlSerializeMethod.Never)]
        public EDACSSystem EDACSSystemData
        {
            get
            {
                return pEDACSSystem;
            }
            set
            {
                pEDACSSystem = value;
                NotifyOfPropertyChange("EDACSSystemData");
            }
        }
        /// <summary>
        /// The getter also sets the tooltip text, so ToolTipForAddDisable is only current after
        /// this getter has run. With no scan options the button defaults to enabled; otherwise the
        /// scan type must be "ProScan" or "Wide Area". A held system with no selected systems left
        /// to scan disables the button in either case and switches the tooltip.
        /// </summary>
        public bool AddButtonEnable
        {
            get
            {
                _tooltipforDisable = "Add System Scan will be enable when 'Scan Type' is 'ProScan' or 'WideArea'";
                SystemScanOptionsModel sysScanOptions = CurrentPersonalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.SystemScanOptions);
                bool retVal = true;
                if (sysScanOptions != null)
                {
                    retVal = sysScanOptions.ScanType.Equals("ProScan") || sysScanOptions.ScanType.Equals("Wide Area");
                }

                if (EDACSSystemData != null)
                {
                    if (EDACSSystemData.SelectedSystemsNotBeingScanned.Count == 0)
                    {
                        _tooltipforDisable = "Systems Protected by Security Key will be disabled";
                        retVal = false;
                    }
                }
                return retVal;
            }
            // The assigned value is ignored; setting the property only tells bindings to reread
            // both it and the tooltip.
            set
            {
                NotifyOfPropertyChange("AddButtonEnable");
                NotifyOfPropertyChange("ToolTipForAddDisable");
            }
        }
       
        /// <summary>
        /// Null until AddButtonEnable is first read.
        /// </summary>
        public string ToolTipForAddDisable
        {
            get
            {
                return _tooltipforDisable;
            }
        }
        //HardCoding the 'TLE1000 C2 VHF/UHF' and 'TLE1000 C2 800/900' for MCC7500 USA
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                bool retVal;
                // True for the nine MCC7500 radio IDs listed here, or for any ID that IsXLType
                // accepts; false otherwise.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MCC7500_TLE1000C2_VHFUHF
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MCC7500_TLE1000C2_800900
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MCC7500_SWDEMB_VHFUHF
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MCC7500_SWDEMB_800900
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MCC7500_SWDEMB_MOB_VHFUHF
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MCC7500_SWDEMB_MOB_800900
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MCC7500_TLE1000C2_MOB_VHFUHF
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MCC7500_TLE1000C2_MOB_800900
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MCC7500_WTP_800900
                    && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    retVal = false;
                }
                else
                {
                    retVal = true;
                }

                return retVal;
            }
        }
        #endregion

        #region private function
        //TNPM Memory Leak 
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            // On each deactivation attempt, asks the held system to revert its name if that name
            // is in error. Failures are logged with their message and stack trace and then
            // rethrown. The finally block detaches this handler in every case, leaving the
            // Activated handler to attach it again.
            try
            {
                try
                {
                    if (EDACSSystemData != null)
                    {
                        EDACSSystemData.RevertNameIfError();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(Logger.ScreenType.Edacs, "EDACSSystemDetailViewModel", new object[]{"Closing", ex.Message, ex.StackTrace});
                    throw;
                }
            }
            finally
            {
                this.AttemptingDeactivation -= Closing;
            }
        }
        #endregion
    }
}
