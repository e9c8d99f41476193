/*
 * A Caliburn.Micro screen shows the detail of one EDACS IP system. Other screens publish an
 * EDACSIPSysHyperlinkEA message that wraps the chosen system. Handle then stores a new
 * EDACSIPSystem in EDACSIPSystemData when none is held yet or the incoming one differs. The add,
 * remove and apply commands, the deactivation path and the Closing handler all delegate to that
 * data object. AddButtonEnable combines the scan-mode option with the count of selected systems
 * not being scanned, and records the tooltip that explains a disabled button.
 */
using System;
using System.Yaml.Serialization;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The message carries its payload as a plain object, so Handle must cast it back to a system
    /// model.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class EDACSIPSysHyperlinkEA
    {
        private object _sys;

        public EDACSIPSysHyperlinkEA(object sys)
        {
            _sys = sys;
        }

        public object EDACSIPSys => _sys;
    }

    [System.ComponentModel.Composition.Export(typeof(EDACSIPSystemDetailViewModel))]
    public class EDACSIPSystemDetailViewModel : ViewModelBase, IHandle<EDACSIPSysHyperlinkEA>
    {
        public EDACSIPSystemDetailViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            AttemptingDeactivation += Closing;
            // Closing removes itself after each deactivation attempt, so it is added again here on
            // every activation. Removing it first keeps a single subscription when activation
            // repeats.
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }

        // Only for XAML Designer
        public EDACSIPSystemDetailViewModel()
        {
            _pEDACSIPSystem = null;
            AttemptingDeactivation += Closing;
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }

        public void SystemNameChanged()
        {
            // The breadcrumb update is published only while this screen is active.
            if (IsActive) _eventAggregator.Publish(LevelFourBreadCrumUpdate.EDACSIPScanList);
        }

        public virtual void Handle(EDACSIPSysHyperlinkEA message)
        {
            if (message != null)
            {
                // The as cast yields null when the payload is not an EDACSIPSystemModel, and that
                // null is then passed to the EDACSIPSystem constructor.
                var edacsIPSys = message.EDACSIPSys as EDACSIPSystemModel;
                // A data object is rebuilt only when none exists or Equals reports a different
                // system. Redelivering the same system keeps the current object and its state.
                if (_pEDACSIPSystem == null)
                {
                    EDACSIPSystemData = new EDACSIPSystem(edacsIPSys);
                }
                else if (!_pEDACSIPSystem.Equals(message.EDACSIPSys as EDACSSystem))
                {
                    EDACSIPSystemData = new EDACSIPSystem(edacsIPSys);
                }
            }
        }

        public void AddToScanList()
        {
            // These commands dereference EDACSIPSystemData without a null check. Handle must have
            // delivered a system first.
            EDACSIPSystemData.AddToScanList();
        }

        public void RemoveFromScanList()
        {
            EDACSIPSystemData.RemoveFromScanList();
        }

        public void ApplyToAllSytemsFunc()
        {
            EDACSIPSystemData.ApplyToAllSytemsFunc();
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            // The base deactivation runs first, then the system data is deactivated. This call
            // is skipped if no system was ever delivered through Handle.
            if (EDACSIPSystemData != null)
            {
                EDACSIPSystemData.ViewModelDeactivate();
            }
        }

        #region Properties

        private string _tooltipforDisable;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public EDACSIPSystem EDACSIPSystemData
        {
            get { return _pEDACSIPSystem; }
            set { _pEDACSIPSystem = value; NotifyOfPropertyChange("EDACSIPSystemData"); }
        }

        private EDACSIPSystem _pEDACSIPSystem;
        public bool AddButtonEnable
        {
            // The getter is recomputed on every read and overwrites the tooltip text as a side
            // effect, so ToolTipForAddDisable reflects the last read of this property.
            get
            {
                _tooltipforDisable = "Add System Scan will be enable when 'Scan Type' is 'ProScan' or 'WideArea'";
                SystemScanOptionsModel spmodel;
                // With no scan-mode option, the scan-type check is skipped and the value starts as
                // true.
                var val = true;
                spmodel = CurrentPersonalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.ScanMode);
                if (spmodel != null)
                {
                    val = spmodel.ScanType.Equals("ProScan") || spmodel.ScanType.Equals("Wide Area");
                }
                // An empty selection overrides the scan type. For example, ScanType "ProScan" with
                // zero unscanned selected systems returns false and shows the security-key
                // tooltip.
                if (EDACSIPSystemData.SelectedSystemsNotBeingScanned.Count == 0)
                {
                    _tooltipforDisable = "Systems Protected by Security Key will be disabled";
                    val = false;
                }
                return val;
            }
            // ReSharper disable once ValueParameterNotUsed
            set
            {
                // The assigned value is ignored. Any assignment only raises change notifications
                // so that bindings re-read both the flag and its tooltip.
                NotifyOfPropertyChange("AddButtonEnable");
                NotifyOfPropertyChange("ToolTipForAddDisable");
            }
        }

        public string ToolTipForAddDisable => _tooltipforDisable;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // The result is true when the active radio ID equals one of the listed Radios
                // values converted to int, or when CommonFunctionalities.IsXLType accepts that ID.
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                       Convert.ToInt32(Radios.XG25P) ||
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                       Convert.ToInt32(Radios.XG75P) ||
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                       Convert.ToInt32(Radios.ID_XL185P_Radio) ||
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                       Convert.ToInt32(Radios.ID_XL200_Radio) ||
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                       Convert.ToInt32(Radios.ID_XG100P_Radio) ||
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                       Convert.ToInt32(Radios.XL200P136) ||
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                       Convert.ToInt32(Radios.XL200P_900) ||
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                       Convert.ToInt32(Radios.XL185P_900) ||
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                       Convert.ToInt32(Radios.XL200P_800) ||
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                       Convert.ToInt32(Radios.XG75P_136) ||
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                       Convert.ToInt32(Radios.XG75P_VHF) || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }
        #endregion

        #region Control Handlers
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // Any name error is reverted before the screen deactivates. If no system was
                // delivered, nothing is done.
                if (EDACSIPSystemData != null)
                    EDACSIPSystemData.RevertNameIfError();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Secondary, GetType().Name, new object[]
                {
                    "Closing()", ex.Message, ex.StackTrace
                });
                // The rethrow keeps the original stack trace after logging. The finally block
                // still unsubscribes, so the handler runs at most once per activation.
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
