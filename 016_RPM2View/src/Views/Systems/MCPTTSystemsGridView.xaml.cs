/*
 * Code-behind for a grid of MCPTT systems. The constructor sets up the embedded grid's columns and
 * wires the load and hyperlink events. On load, the view finds its view model and subscribes to
 * its deactivation, which tears the grid down. Hyperlink clicks look up the view model again,
 * while Closing deactivates the one cached at load.
 */
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_Utilities;
using RPM2_View.CustomControl;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Systems
{
    public partial class MCPTTSystemsGridView : UserControl
    {
        private MCPTTSystemsGridViewModel _currentScreenViewModel;
        #region Constructor
        public MCPTTSystemsGridView()
        {
            InitializeComponent();
            // Column 1 is the link column that raises HyperlinkClick. Column 0 is hidden, and
            // columns 0 to 3 stay frozen while scrolling.
            MCPTTSystemGridDetailed.HyperLinkColumnIndex = new int[] { 1 };
            MCPTTSystemGridDetailed.FieldCollection[0].Visibility = Visibility.Collapsed;
            MCPTTSystemGridDetailed.FreezColumnIndex = new int[] { 0, 1, 2, 3 };
            MCPTTSystemGridDetailed.MoreComboEditor.Visibility = System.Windows.Visibility.Collapsed;
             this.Loaded += new RoutedEventHandler(MCPTTSystemDetailView_Loaded);
             MCPTTSystemGridDetailed.HyperlinkClick += SystemGrid_HyperlinkClick;
        }
        #endregion

        /// <summary>
        /// A double-click on a system's link opens that system: the grid has put the row's system in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void SystemGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (ViewModelLocator.LocateForView(this) as MCPTTSystemsGridViewModel)?.HyperLinkClick(MCPTTSystemGridDetailed.HyperLinkSelectedObject);
        }

        #region Load
        private void MCPTTSystemDetailView_Loaded(object sender, RoutedEventArgs e)
        {
            _currentScreenViewModel = ViewModelLocator.LocateForView(this) as MCPTTSystemsGridViewModel;
            if (_currentScreenViewModel != null)
            {
                // Removing before adding keeps a single subscription even if Loaded fires again,
                // as it can when the control is reattached.
                _currentScreenViewModel.AttemptingDeactivation -= Closing;
                _currentScreenViewModel.AttemptingDeactivation += Closing;
                // Clears any selection left from an earlier visit, so the screen opens with
                // nothing selected.
                if (_currentScreenViewModel.SelectedSystems.Count > 0)
                {
                    _currentScreenViewModel.SelectedSystems.Clear();
                }
            }
            MCPTTSystemGridDetailed.xamDataGrid1.FieldSettings.AllowResize = false;
        }
        #endregion
        #region Preview Key
        private void txt_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Marking Space handled in the tunnelling preview phase stops it from reaching the
            // control beneath.
            if (e.Key == Key.Space)
                e.Handled = true;
        }
        #endregion
        #region Close
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (_currentScreenViewModel != null)
                {
                    _currentScreenViewModel.ViewModelDeactivate();
                }
                // Clears the grid's data source and the view's DataContext so neither keeps the
                // closed screen's data reachable.
                MCPTTSystemGridDetailed.DataSource = null;
                if (grdMCPTTSysView.Children.Contains(MCPTTSystemGridDetailed))
                {
                    // Unregistering the name first means the name scope no longer points at the
                    // grid being removed.
                    grdMCPTTSysView.UnregisterName("MCPTTSystemGridDetailed");
                    grdMCPTTSysView.Children.Remove(MCPTTSystemGridDetailed);
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // Teardown failures are logged, not rethrown, so deactivation is not interrupted.
                Logger.Error(Logger.ScreenType.UNKW, "MCPTT Systems Grid View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
        #endregion
    }
}
