/*
 * Code-behind for the custom scan list grid. It hides the grid's first field, passes index 2 as
 * the link column, and routes link clicks to the view model's HyperLinkClick with the row object
 * the grid recorded. Loaded finds the CustomScanGridViewModel, subscribes to its
 * AttemptingDeactivation and empties SelectedCustomScans. Closing removes that subscription,
 * deactivates the view model and drops the DataContext, logging any exception. Move up/down clicks
 * go on to the grid's own handlers.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using RPM2_View.CustomControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.Helpers;
using System.Windows.Interactivity;
using System.Windows.Threading;


namespace RPM2_View.Views.Options
{
    public partial class CustomScanGridView : UserControl
    {
        /// <summary>
        /// Kept in a field so Closing unsubscribes from the same instance Loaded subscribed to.
        /// </summary>
        private CustomScanGridViewModel vmCustomScanOptions;
        public CustomScanGridView()
        {
            this.InitializeComponent();
            this.CustomScanGrid.RPMGenericGrid.FieldLayouts[0].Fields[0].Visibility = Visibility.Collapsed;
            // Only column index 2, the third column, is given to the grid as a link column.
            this.CustomScanGrid.HyperLinkColumnIndex = new int[] { 2 };
           
            this.Loaded += new RoutedEventHandler(CustomScanGridView_Loaded);
            // Attached once in the constructor, not on Loaded, so reloading the control does not
            // add it again.
            CustomScanGrid.HyperlinkClick += CustomScanGrid_HyperlinkClick;
        }

        /// <summary>
        /// A double-click on a list's link opens that list: the grid has put the row's list in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void CustomScanGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (ViewModelLocator.LocateForView(this) as CustomScanGridViewModel)?.HyperLinkClick(CustomScanGrid.HyperLinkSelectedObject);
        }

        private void CustomScanGridView_Loaded(object sender, RoutedEventArgs e)
        {
            vmCustomScanOptions = ViewModelLocator.LocateForView(this) as CustomScanGridViewModel;            
            vmCustomScanOptions.AttemptingDeactivation += new System.EventHandler<DeactivationEventArgs>(Closing);
            // Clears any selection kept from an earlier visit, so the grid starts with nothing
            // selected.
            if (vmCustomScanOptions.SelectedCustomScans.Count > 0)
            {
                vmCustomScanOptions.SelectedCustomScans.Clear();
            }           
        }

        void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                // Falls back to the sender when Loaded never stored the view model.
                if (vmCustomScanOptions == null)
                {
                    vmCustomScanOptions = sender as CustomScanGridViewModel;
                }
                if (vmCustomScanOptions != null)
                {
                    // Removes the Loaded subscription; a new delegate with the same target and
                    // method compares equal.
                    vmCustomScanOptions.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    vmCustomScanOptions.ViewModelDeactivate();

                    // Detaches bindings from the view model that has just been deactivated.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Options, "Custom Scan Grid View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        private void MoveDown_Click(object sender, RoutedEventArgs e)
        {
            
           
            // Row reordering is done by the grid; this only passes the click on.
            this.CustomScanGrid.BtnMoveDown_Click(sender, e);
        }

        private void MoveUp_Click(object sender, RoutedEventArgs e)
        {
           
            this.CustomScanGrid.BtnMoveUp_Click(sender, e);
        }
    }
}
