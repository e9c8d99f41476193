/*
 * Code-behind for the P25 VR options screen. The constructor hides the grid's first field and its
 * toolbar. On Loaded, the view finds its view model through Caliburn's ViewModelLocator and
 * subscribes to its AttemptingDeactivation event. When that event fires, Closing unsubscribes,
 * deactivates the view model and clears the DataContext, logging any exception. The view also
 * blocks the Space key in text boxes and closes the header drop-downs when the content scrolls.
 */
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for P25VROptionsView.xaml
    /// </summary>
    public partial class P25VROptionsView : UserControl
    {
        P25VROptionsViewModel vm;
        public P25VROptionsView()
        {
            InitializeComponent();
            this.Loaded += P25VROptionsView_Loaded;
            // Collapses the grid's first field so that column is never shown.
            P25VRGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            P25VRGrid.ToolBarBorder.Visibility = Visibility.Collapsed;
        }
        void P25VROptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = ViewModelLocator.LocateForView(this) as P25VROptionsViewModel;
            vm.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
        }

        void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // The handler is removed before deactivating, so later deactivation attempts
                    // on this view model no longer reach this view.
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                    // Clearing the DataContext drops this view's bindings to the view model it
                    // just deactivated.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.User, "P25 VR Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels before the text box sees the key, so marking Space handled
            // keeps it from being typed.
            if (e.Key == Key.Space)
                e.Handled = true;

        }

        private void ScrollViewer_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Each of the three header drop-downs is closed if open, so no popup is left open
            // while the content under it scrolls.
            if (cmboVRModeHeader.IsDropDownOpen)
            {
                cmboVRModeHeader.IsDropDownOpen = false;
            }
            if (P25VREnableMethodHeader.IsDropDownOpen)
            {
                P25VREnableMethodHeader.IsDropDownOpen = false;
            }
            if (VRBBandHeader.IsDropDownOpen)
            {
                VRBBandHeader.IsDropDownOpen = false;
            }
        }
    }
}
