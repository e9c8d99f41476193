/*
 * Code-behind for the detailed zones grid view, which hides parts of the shared grid control,
 * finds its view model when loaded and releases both on deactivation. The constructor only
 * configures the grid. Loaded locates the view model, subscribes Closing to its
 * AttemptingDeactivation event and clears leftover knob selections. Closing deactivates the view
 * model, drops the grid's data source and takes the grid out of its panel. The move buttons
 * forward their clicks to the grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RPM2_Utilities;
using RPM2_ViewModel;
using Infragistics.Windows.DataPresenter.Events;
using Caliburn.Micro;

namespace RPM2_View.Views.Zones
{
    /// <summary>
    ///  Displays the zones grid with the actual unified zones view. The view is populated from the Detailed Data obatined from the SF.
    ///  This view has some interactions with the Limited grid
    ///  View for Zones and has more information about the zone 
    ///  than the limited view.
    /// </summary>
    public partial class ZonesDetailedGridView : UserControl
    {
        #region Variable Definitions
        /// <summary>
        /// Set on each Loaded and stays null if the locator returns null; Closing checks for that.
        /// </summary>
        ZonesDetailedGridViewModel zonesDetailedGridVM;
        #endregion
        #region Public methods
        /// <summary>
        ///  This section describes the methods used in the Detailed UI file
        /// </summary>
        public ZonesDetailedGridView()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Zones, "ZonesDetailedGridView", new object[] { "ZonesDetailedGridView" });
            InitializeComponent();
            Loaded += ZonesDetailedGridView_Loaded;
            ZonesDetailedGrid.BrowseButtonVisibility = Visibility.Collapsed;
            ZonesDetailedGrid.MoreComboEditorVisibility = Visibility.Collapsed;
            ZonesDetailedGrid.BtnExport.Visibility = Visibility.Collapsed;
            // Hides the first field column by indexing FieldCollection directly, so a field must
            // already exist once InitializeComponent has run.
            ZonesDetailedGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            Logger.TraceExitMethod(Logger.ScreenType.Zones, "ZonesDetailedGridView", new object[] { "ZonesDetailedGridView" });
        }
        /// <summary>
        /// MoveDown Button click method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveDown_Click(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Zones, "ZonesDetailedGridView", new object[] { "MoveDown_Click" });
            // Forwards to the grid's own move-down handler with the same sender and arguments.
            ZonesDetailedGrid.BtnMoveDown_Click(sender, e);
            Logger.TraceExitMethod(Logger.ScreenType.Zones, "ZonesDetailedGridView", new object[] { "MoveDown_Click" });
        }
        /// <summary>
        /// MoveUp Button click method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveUp_Click(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Zones, "ZonesDetailedGridView", new object[] { "MoveUp_Click" });
            ZonesDetailedGrid.BtnMoveUp_Click(sender, e);
            Logger.TraceExitMethod(Logger.ScreenType.Zones, "ZonesDetailedGridView", new object[] { "MoveUp_Click" });
        }
        #endregion

        #region Events Definition
        private void ZonesDetailedGridView_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Zones, "ZonesDetailedGridView", new object[] { "ZonesDetailedGridView_Loaded" });
            zonesDetailedGridVM = (ZonesDetailedGridViewModel)ViewModelLocator.LocateForView(this);

            if (zonesDetailedGridVM != null)
            {
                // Removing before adding keeps a single subscription when Loaded fires again, so
                // one deactivation does not run Closing twice.
                zonesDetailedGridVM.AttemptingDeactivation -= Closing;
                zonesDetailedGridVM.AttemptingDeactivation += Closing;

                // ZoneData may be null here; knobs still selected from an earlier visit are
                // cleared.
                if (zonesDetailedGridVM.ZoneData !=null &&  zonesDetailedGridVM.ZoneData.SelectedKnobs.Count > 0)
                {
                    zonesDetailedGridVM.ZoneData.SelectedKnobs.Clear();
                }
            }
            Setname.Focus();
            RPMFocusManager.SetFocus();
            Logger.TraceExitMethod(Logger.ScreenType.Zones, "ZonesDetailedGridView", new object[] { "ZonesDetailedGridView_Loaded" });
            // The inner RPMGenericGrid may be null, so deferred scrolling with scroll tips is set
            // only when it exists.
            if (ZonesDetailedGrid.RPMGenericGrid != null)
                ZonesDetailedGrid.RPMGenericGrid.ScrollingMode = Infragistics.Windows.DataPresenter.ScrollingMode.DeferredWithScrollTips;
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {

                if (zonesDetailedGridVM != null)
                {
                    zonesDetailedGridVM.ViewModelDeactivate();
                }

                ZonesDetailedGrid.DataSource = null;

                if (grdZonesDetailedView.Children.Contains(ZonesDetailedGrid))
                {
                    // The name is unregistered before the child is removed so the panel's name
                    // scope no longer refers to the grid; the Contains check skips both steps if
                    // Closing runs again.
                    grdZonesDetailedView.UnregisterName("ZonesDetailedGrid");
                    grdZonesDetailedView.Children.Remove(ZonesDetailedGrid);
                }
                this.DataContext = null;

            }
            catch (Exception ex)
            {
                // Any cleanup failure is logged with its stack trace and swallowed, so no
                // exception leaves this handler.
                Logger.Error(Logger.ScreenType.DPDMAindow, "Zone Detailed Grid View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
        #endregion
    }
}
