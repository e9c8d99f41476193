/*
 * Code-behind for a fixed-size, screen-centered dialog where the user enters override values for
 * several ID fields and applies each one to all entries before a save. Each field applies its
 * value when Return is pressed in its text box or when its button is clicked, through the view
 * model's matching ApplyToAll method. The view model is found with ViewModelLocator on Loaded and
 * cached for the key and button handlers, while the cancel, override and close-button handlers
 * look it up again. The outcome reaches the caller through the view model's Result: No for cancel
 * or the title-bar close, Yes only after CloseCheck passes. When the view model signals
 * deactivation, Closing detaches and deactivates it.
 */
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_View.Helper;
using RPM2_ViewModel;

namespace RPM2_View.Views.Main
{
    public partial class OverrideLIDAndSaveAsView : RPMCustomWindow
    {
        /// <summary>
        /// Assigned in the Loaded handler and still null before it, which is why the Return-key
        /// handlers test it before calling the view model.
        /// </summary>
        OverrideLIDAndSaveAsViewModel _overrideLidVm ;

        public OverrideLIDAndSaveAsView()
        {
            InitializeComponent();
            ResizeMode = ResizeMode.NoResize;
            EnabledCloseButton = true;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            CloseButtonClick +=new RoutedEventHandler(OverrideLIDAndSaveAsView_CloseButtonClick);
            Loaded += new RoutedEventHandler(OverrideLIDAndSaveAsView_Loaded);
        }

        void OverrideLIDAndSaveAsView_Loaded(object sender, RoutedEventArgs e)
        {
            _overrideLidVm = ViewModelLocator.LocateForView(this) as OverrideLIDAndSaveAsViewModel;
            // Subscribing here lets Closing run the cleanup when the view model deactivates;
            // Closing removes this subscription again.
            _overrideLidVm.AttemptingDeactivation += Closing;
        }

        void OverrideLIDAndSaveAsView_CloseButtonClick(object sender, RoutedEventArgs e)
        {
            OverrideLIDAndSaveAsViewModel vm = ViewModelLocator.LocateForView(this) as OverrideLIDAndSaveAsViewModel;
            // Closing through the title-bar button counts as a cancel, so the caller sees No just
            // as it would after CancelClick.
            vm.Result = MessageBoxResult.No;
        }

        /// <summary>
        /// Cancel the override lid and save as
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param> 
        public void CancelClick(object sender, RoutedEventArgs e)
        {
            // Any exception during the lookup, the close or setting Result is logged with its
            // stack trace instead of being passed on to the caller.
            try
            {
                var overrideLidVm = ViewModelLocator.LocateForView(this) as OverrideLIDAndSaveAsViewModel;
                Close();
                overrideLidVm.Result = MessageBoxResult.No;
            }
            catch (System.Exception ex)
            {
                Logger.Error(Logger.ScreenType.MAIN, "Override LID and Save As View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Dialog result set to Yes 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OverrideLIDClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var overrideLidVm = ViewModelLocator.LocateForView(this) as OverrideLIDAndSaveAsViewModel;
                // Yes is reported only when CloseCheck returns true; otherwise the window stays
                // open with its entered values so the user can correct them.
                if (overrideLidVm.CloseCheck())
                {
                    Close();
                    overrideLidVm.Result = MessageBoxResult.Yes;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Error(Logger.ScreenType.MAIN, "Override LID and Save As View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking Space as handled stops it from being typed, which keeps spaces out of each
            // text box wired to this handler.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void txt_P25ConvSysUnitIDKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            // Return is marked handled so the key press is not processed further as a routed event
            // once the value has been applied.
            e.Handled = true;
            if (_overrideLidVm != null)
            {
                _overrideLidVm.P25ConvUnitIdApplyToAll();
            }
            // Opening this group's expander shows the entries the value was just applied to, even
            // if the user had collapsed it.
            expdrP25Conv.IsExpanded = true;
        }

        private void txt_EdacsLidKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            e.Handled = true;
            if (_overrideLidVm != null)
            {
                _overrideLidVm.EdacsLIDApplyToAll();
            }
            expdrEdacsLID.IsExpanded = true;
        }

        private void txt_EdacsIpLidKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            e.Handled = true;
            if (_overrideLidVm != null)
            {
                _overrideLidVm.EdacsIpLIDApplyToAll();
            }
            expdrEdacsIpLID.IsExpanded = true;
        }

        private void txt_P25TrnkUnitIDKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            e.Handled = true;
            if (_overrideLidVm != null)
            {
                _overrideLidVm.P25TrunkUnitIdApplyToAll();
            }
            expdrP25Trunk.IsExpanded = true;
        }

        private void txt_BeonUnitIDKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            e.Handled = true;
            if (_overrideLidVm != null)
            {
                _overrideLidVm.BeOnHomeUnitIdApplyToAll();
            }
            expdrBeOn.IsExpanded = true;
        }

        private void txt_ConvMdcIDKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            e.Handled = true;
            if (_overrideLidVm != null)
            {
                _overrideLidVm.ConvMDCIDApplyToAll();
            }
            expdrConvMcdId.IsExpanded = true;
        }

        private void txt_P25ConvMdcIDKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            e.Handled = true;
            if (_overrideLidVm != null)
            {
                _overrideLidVm.P25ConvMDCIDApplyToAll();
            }
            // The MDC ID and the unit ID handler above both open expdrP25Conv, so the two fields
            // share one expander.
            expdrP25Conv.IsExpanded = true;
        }

        private void txt_IndivRSIKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            e.Handled = true;
            if (_overrideLidVm != null)
            {
                _overrideLidVm.IndivRSIApplyToAll();
            }
            expdrIndivRSI.IsExpanded = true;
        }

        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                if (_overrideLidVm != null)
                {
                    // Removing the handler first keeps the view model's event from holding this
                    // view and from running this cleanup a second time. Clearing DataContext then
                    // detaches the window's bindings from the deactivated view model.
                    _overrideLidVm.AttemptingDeactivation -= Closing;
                    _overrideLidVm.ViewModelDeactivate();
                    DataContext = null;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Error(Logger.ScreenType.VIEW, "Override LID And Saveas View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Each Apply button does the same as pressing Return in the matching text box, but it
        /// leaves that group's expander as it is.
        /// </summary>
        private void btnApplyBeOnUnitId_Click(object sender, RoutedEventArgs e)
        {
            _overrideLidVm.BeOnHomeUnitIdApplyToAll();
        }

        private void btnApplyEdacsLID_Click(object sender, RoutedEventArgs e)
        {
            _overrideLidVm.EdacsLIDApplyToAll();
        }

        private void btnApplyEdacsIpLID_Click(object sender, RoutedEventArgs e)
        {
            _overrideLidVm.EdacsIpLIDApplyToAll();
        }

        private void btnApplyP25TrunkUnitId_Click(object sender, RoutedEventArgs e)
        {
            _overrideLidVm.P25TrunkUnitIdApplyToAll();
        }

        private void btnApplyConvMDCID_Click(object sender, RoutedEventArgs e)
        {
            _overrideLidVm.ConvMDCIDApplyToAll();
        }

        private void btnApplyP25ConvMDCID_Click(object sender, RoutedEventArgs e)
        {
            _overrideLidVm.P25ConvMDCIDApplyToAll();
        }

        private void btnApplyP25ConvUnitId_Click(object sender, RoutedEventArgs e)
        {
            _overrideLidVm.P25ConvUnitIdApplyToAll();
        }

        private void btnApplyIndivRSI_Click(object sender, RoutedEventArgs e)
        {
            _overrideLidVm.IndivRSIApplyToAll();
        }
    }
}
