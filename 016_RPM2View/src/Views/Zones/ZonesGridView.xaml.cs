using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace RPM2_View.Views.Zones
{
    /// <summary>
    ///  Displays the zones grid with the limited zones view.
    /// </summary>
    public partial class ZonesGridView : UserControl
    {
        #region Variable Definitions
        private ZonesGridViewModel vm;
        #endregion
        #region Events Definition
        /// <summary>
        ///  Constructor :
        ///  This constructor is used to create an instance of the ZonesGridView class and specifies the type of ViewModel that 
        ///  serves as it's DataContext.
        /// </summary>
        public ZonesGridView()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Zones, "ZonesGridView", new object[] { "ZonesGridView" });
            InitializeComponent();
            // Hides the first column. Column index 2 is shown as a hyperlink.
            ZonesGrid.RPMGenericGrid.FieldLayouts[0].Fields[0].Visibility = Visibility.Collapsed;
            ZonesGrid.HyperLinkColumnIndex = new int[] { 2 };
            Loaded += ZonesGridView_Loaded;
            ZonesGrid.HyperlinkClick += ZonesGrid_HyperlinkClick;
            Logger.TraceExitMethod(Logger.ScreenType.Zones, "ZonesGridView", new object[] { "ZonesGridView" });
        }
        /// <summary>
        /// A double-click on a zone's link opens that zone: the grid has put the row's zone in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void ZonesGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (ViewModelLocator.LocateForView(this) as ZonesGridViewModel)?.HyperLinkClick(ZonesGrid.HyperLinkSelectedObject);
        }

        /// <summary>
        ///  This method is bound to the Loaded event of the view & implements corresponding callbacks
        /// when the view is loaded.
        /// </summary>
        /// <param name="sender"> UIElement which the event is raised</param>
        /// <param name="e">the event name is Loaded</param>
        private void ZonesGridView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = (ZonesGridViewModel)ViewModelLocator.LocateForView(this);

            if (vm != null)
            {
                // Remove before add, so a repeated Loaded event leaves exactly one Closing handler
                // attached.
                vm.AttemptingDeactivation -= Closing;
                vm.AttemptingDeactivation += Closing;

                // Clears the zone selection left from a previous visit. SelectedZones may be null.
                if (vm != null && vm.SelectedZones != null && vm.SelectedZones.Count > 0)
                {
                    vm.SelectedZones.Clear();
                }
            }

        }

        private void MoveDown_Click(object sender, RoutedEventArgs e)
        {
            ZonesGrid.BtnMoveDown_Click(sender, e);
        }


        private void MoveUp_Click(object sender, RoutedEventArgs e)
        {
            ZonesGrid.BtnMoveUp_Click(sender, e);
        }


        /// <summary>
        /// This is the same cleanup as the detailed view, but only the exception message is logged.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    vm.ViewModelDeactivate();
                }

                ZonesGrid.DataSource = null;

                // The grid's parent is grdZonesLimitedView, not the outer grid, so removal and
                // name unregistration use that panel.
                if (grdZonesLimitedView.Children.Contains(ZonesGrid))
                {
                    grdZonesLimitedView.UnregisterName("ZonesGrid");
                    grdZonesLimitedView.Children.Remove(ZonesGrid);
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.DPDMAindow, "ZonesGridView", ex.Message.ToString());
            }
        }

        #endregion
    }
}
