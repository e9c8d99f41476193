/*
 * Handles event-aggregator messages. A band-split change re-raises notifications for
 * radio-dependent properties. Messages about networks, individual call sets and P25 conventional
 * sets rerun the matching selection logic only when the published object equals the current
 * selection. Handle(BaseSystem) re-evaluates IsUseSysSecKeyEnabled.
 */
using System;
using System.Windows;

using Caliburn.Micro;

using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Includes functionality for handling events across other ViewModels being subscribed to
    /// </summary>
    partial class P25ConvSystem : 
        IHandle<P25NetworkViewModel>,
        IHandle<IndividualCallSet>,
        IHandle<P25ConvSetViewModel>,
        IHandle<BaseSystem>,
        IHandle<AddedRadioBandSplitDefinitionsViewModel>
    {
        #region Public methods

        public override void Handle(AddedRadioBandSplitDefinitionsViewModel def)
        {
            // Base-class properties are re-triggered first; the names below are this class's
            // properties whose values depend on the active radio, encryption or AAC state.
            ReTriggerBaseProperty(def);

            //Resending the bandsplit Properties.
            NotifyOfPropertyChange("IsXLRadio");
            NotifyOfPropertyChange("IsKeystoreEnabled");
            NotifyOfPropertyChange("IsP25WANEditable");
            NotifyOfPropertyChange("EnableManufactureID"); 
            NotifyOfPropertyChange("IsUnitRegEnabled");
            NotifyOfPropertyChange("IsAllowAthuEnabled");
            NotifyOfPropertyChange("IsEditable");
            NotifyOfPropertyChange("IsVAOptEnable");
            NotifyOfPropertyChange("IsEnableBackLightLED");
            NotifyOfPropertyChange("IsSupportedRadioType");
            NotifyOfPropertyChange("IsTalkArndIndEnable");
            NotifyOfPropertyChange("IsMDCIDEnable");
            NotifyOfPropertyChange("IsEDataConfigEnabled");
            NotifyOfPropertyChange("EnableLCDDisplay");
            NotifyOfPropertyChange("IsEmergencyDisplay");
            NotifyOfPropertyChange("IsEmergencyAudioEnable");
            NotifyOfPropertyChange("IsCGSelEnable");
            NotifyOfPropertyChange("IsConfirmedTXEnable");
            NotifyOfPropertyChange("IsXLPClientVRModeEnable");
            NotifyOfPropertyChange("EnableRadioAndMiscInfoIcon");
            NotifyOfPropertyChange("IsSysDefKeyEnabled");
            NotifyOfPropertyChange("UnitRegistration");
            NotifyOfPropertyChange("EnableAllowMessageSend");
            NotifyOfPropertyChange("IsUseSysSecKeyEnabled");
            NotifyOfPropertyChange("KeystoreList");
            NotifyOfPropertyChange("SelectedKeystore");
            NotifyOfPropertyChange("KeystoreToolTip");
        }

        public virtual void Handle(BaseSystem BaseSystem)
        {
            // Any published system re-evaluates this flag, since it depends on the ESK selection
            // as well as the key and encryption.
            NotifyOfPropertyChange("IsUseSysSecKeyEnabled");
        }

        public virtual void Handle(P25NetworkViewModel set)
        {
            // Only the chosen network is handled; the collection handler, called with null
            // arguments, re-binds it by name or clears it.
            if (set.Equals(this._p25Wan))
            {
                P25NetworksCollection_Changed(null, null);
            }
        }

        public virtual void Handle(IndividualCallSet set)
        {
            // Re-assigning the current set reruns the ICallSet setter, which pushes its model
            // again and re-notifies the name and scope.
            if (set.Equals(this.ICallSet))
            {
                this.ICallSet = set;
            }
        }

        public virtual void Handle(P25ConvSetViewModel set)
        {
            // Raised for the whole reassignment so the P25ConvSet setter notifies through
            // NotifyOfPropertyChange and the frequency helpers make no changes; it is lowered
            // afterwards.
            _validationFlag = true;

            if (set.Equals(this.P25ConvSet))
            {
                this.P25ConvSet = set;
            }

            _validationFlag = false;
        }

        #endregion Public methods
    }
}
