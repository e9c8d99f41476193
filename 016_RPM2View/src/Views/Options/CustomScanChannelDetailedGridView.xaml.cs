/*
 * Code-behind for a WPF user control that wraps a grid of custom scan channels. It hides some of
 * the grid's own controls and its first column, and sends move up/down clicks on to the grid. On
 * Loaded it finds its Caliburn.Micro view model, subscribes to that model's AttemptingDeactivation
 * event, sets focus and empties the selected channel list. When the view model attempts
 * deactivation, Closing unsubscribes, deactivates the view model and drops the DataContext,
 * logging any exception instead of throwing it.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using RPM2_View.CustomControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Interactivity;

namespace RPM2_View.Views.Options
{
    public partial class CustomScanChannelDetailedGridView : UserControl
    {
        /// <summary>
        /// Set on Loaded; Closing falls back to the event sender when this is still null.
        /// </summary>
        private CustomScanChannelDetailedGridViewModel vmCustomScanDetailedOptions;
        public CustomScanChannelDetailedGridView()
        {
            this.InitializeComponent();
            // Collapsed right after InitializeComponent, so the browse button, combo editor,
            // export button and first field never appear on this screen.
            CustomScanChannelDetailedGrid.BrowseButtonVisibility = Visibility.Collapsed;
            CustomScanChannelDetailedGrid.MoreComboEditorVisibility = Visibility.Collapsed;
            CustomScanChannelDetailedGrid.BtnExport.Visibility = Visibility.Collapsed;
            CustomScanChannelDetailedGrid.FieldCollection[0].Visibility = Visibility.Collapsed;                     

            this.Loaded += new RoutedEventHandler(CustomScanChannelDetailedGridView_Loaded);
           
        }
       
        private void MoveDown_Click(object sender, RoutedEventArgs e)
        {           
            // Delegates to the grid's own handler, so the row reordering logic stays in the grid
            // control.
            CustomScanChannelDetailedGrid.BtnMoveDown_Click(sender, e);
        }

        private void MoveUp_Click(object sender, RoutedEventArgs e)
        {              
            CustomScanChannelDetailedGrid.BtnMoveUp_Click(sender, e);
        }

        void CustomScanChannelDetailedGridView_Loaded(object sender, RoutedEventArgs e)
        {
            vmCustomScanDetailedOptions = ViewModelLocator.LocateForView(this) as CustomScanChannelDetailedGridViewModel;
            // Pairs with the removal in Closing, which detaches this handler once the view model
            // deactivates.
            vmCustomScanDetailedOptions.AttemptingDeactivation += new System.EventHandler<DeactivationEventArgs>(Closing);
            RPMFocusManager.SetFocus();
            // Any selection left over from an earlier visit is emptied, so the grid opens with no
            // channels selected; the Count check only skips Clear on an empty list.
            if (vmCustomScanDetailedOptions.CustomScanData.SelectedCustomScanChannels.Count > 0)
            {
                    vmCustomScanDetailedOptions.CustomScanData.SelectedCustomScanChannels.Clear();
            }
        }
        
        void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                // If Loaded never stored the view model, the sender raising AttemptingDeactivation
                // is used, so cleanup still runs.
                if (vmCustomScanDetailedOptions == null)
                {
                    vmCustomScanDetailedOptions = sender as CustomScanChannelDetailedGridViewModel;
                }
                if (vmCustomScanDetailedOptions != null)
                {
                    // A new delegate for the same target and method removes the earlier one,
                    // because delegate equality compares target and method.
                    vmCustomScanDetailedOptions.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    vmCustomScanDetailedOptions.ViewModelDeactivate();

                    // Clearing DataContext detaches this view's bindings from the deactivated view
                    // model.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Teardown errors are logged under the Options screen type and swallowed, so
                // deactivation is not interrupted by this view.
                Logger.Error(Logger.ScreenType.Options, "Custom Scan Channel Detailed Grid View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        private void Setname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (Validation.GetHasError((DependencyObject)sender))
            {
                // Queued at ApplicationIdle priority, so it runs after the focus change has been
                // processed; it then selects all the text in the box holding the invalid value.
                Dispatcher.CurrentDispatcher.BeginInvoke(delegate()
                {
                    e.Handled = true;
                    (sender as TextBox).SelectAll();
                }, DispatcherPriority.ApplicationIdle, null);
            }
        }
    }
}
