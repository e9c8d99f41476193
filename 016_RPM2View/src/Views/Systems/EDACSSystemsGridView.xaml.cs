/*
 * Code-behind for a systems user control with a limited RPMDataGrid and a detailed RPMDataGrid.
 * The constructor sets link and frozen columns and hides field 0 in both grids. Loaded gets the
 * view model from Caliburn.Micro's ViewModelLocator, subscribes Closing once to
 * AttemptingDeactivation, empties SelectedSystems, and binds mobile and portable TX power columns
 * to one view model flag. Closing then deactivates the view model, clears and removes both grids,
 * and drops the DataContext. Link clicks in either grid send the row's object to the view model's
 * HyperLinkClick.
 */
using Caliburn.Micro;
using Infragistics.Documents.Excel;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Helpers;
using Infragistics.Windows.Themes;
using RPM2_Utilities;
using RPM2_View.CustomControl;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Interaction logic for EDACSSystemsGridView.xaml
    /// </summary>
    public partial class EDACSSystemsGridView : UserControl
    {
        /// <summary>
        /// Filled in Loaded and used by Closing. It is null when the located view model is some
        /// other type, and Closing then skips deactivation.
        /// </summary>
        private EDACSSystemsGridViewModel viewModel = null;
        public EDACSSystemsGridView()
        {
            InitializeComponent();
            EDACSSystemLimitedGrid.HyperLinkColumnIndex = new int[] { 1 };
            EDACSSystemDetailedGrid.HyperLinkColumnIndex = new int[] { 1 };
            EDACSSystemDetailedGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            // The detailed grid fixes column indexes 0 through 4 (five columns) while the rest
            // scroll sideways.
            EDACSSystemDetailedGrid.FreezColumnIndex = new int[] { 0, 1, 2, 3, 4 };
            EDACSSystemLimitedGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            // Setup waits for Loaded, which is where the view model and DataContext are read.
            Loaded += EDACSSystemsGridView_Loaded;
            EDACSSystemLimitedGrid.HyperlinkClick += SystemGrid_HyperlinkClick;
            EDACSSystemDetailedGrid.HyperlinkClick += SystemGrid_HyperlinkClick;
        }

        /// <summary>
        /// A double-click on a system's link opens that system: the grid around the clicked cell
        /// has put the row's system in its HyperLinkSelectedObject.
        /// </summary>
        private void SystemGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            // The handler climbs from the clicked element to its RPMDataGrid, which holds the
            // clicked row's object. If there is no grid ancestor, or the view model is not this
            // type, the call is skipped.
            RPMDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(RPMDataGrid), false) as RPMDataGrid;
            if (grid != null)
                (ViewModelLocator.LocateForView(this) as EDACSSystemsGridViewModel)?.HyperLinkClick(grid.HyperLinkSelectedObject);
        }

        private void EDACSSystemsGridView_Loaded(object sender, RoutedEventArgs e)
        {
            viewModel = ViewModelLocator.LocateForView(this) as EDACSSystemsGridViewModel;
            if (viewModel != null)
            {
                // The detach-then-attach pair keeps a single subscription even when Loaded fires
                // again.
                viewModel.AttemptingDeactivation -= Closing;
                viewModel.AttemptingDeactivation += Closing;
                // Each load starts with an empty selection.
                if (viewModel.SelectedSystems.Count > 0)
                {
                    viewModel.SelectedSystems.Clear();
                }
            }

            {
                // Enable - disable TX Power level
                Binding binding = new Binding();
                binding.Converter = new BooleanToVisibilityConverter();
                // The source is captured as the DataContext at load time, and the path reaches the
                // TX power visibility flag under SystemsViewModelObject.
                binding.Source = this.DataContext;
                binding.Path = new System.Windows.PropertyPath("SystemsViewModelObject.ControlVisibilityOfTxPowerLevel");
                binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                string[] lstColoumMobile = { "Mobile_VHFLow", "Mobile_VHFHigh", "Mobile_UHFLow", "Mobile_UHFHigh", "Mobile_700Low", "Mobile_700High", "Mobile_800Low", "Mobile_800High" };
                foreach (string colmun in lstColoumMobile)
                {
                    // Only fields that the first layout returns for a name get the binding;
                    // missing columns are passed over.
                    if (EDACSSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[colmun] != null)
                    {
                        // The same Binding object is reused for every mobile column.
                        BindingOperations.SetBinding(EDACSSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[colmun], Field.VisibilityProperty, binding);
                    }
                }

                // Inverse toggle
                Binding inverseBinding = new Binding();
                // The inverse converter on the same flag makes the portable columns show when the
                // mobile ones are hidden, and the reverse.
                inverseBinding.Converter = new Converters.InverseBoolToVisibilityConverter();
                inverseBinding.Source = this.DataContext;
                inverseBinding.Path = new System.Windows.PropertyPath("SystemsViewModelObject.ControlVisibilityOfTxPowerLevel");
                inverseBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                string[] lstColPortable = { "Portable_VHFLow", "Portable_VHFHigh", "Portable_UHFLow", "Portable_UHFHigh", "Portable_700Low", "Portable_700High", "Portable_800Low", "Portable_800High" };
                foreach (string colmun in lstColPortable)
                {
                    if (EDACSSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[colmun] != null)
                    {
                        BindingOperations.SetBinding(EDACSSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[colmun], Field.VisibilityProperty, inverseBinding);
                    }
                }

            }
            this.EDACSSystemDetailedGrid.xamDataGrid1.FieldSettings.AllowResize = false;
        }

        /// <summary>
        /// This handles Txt PreviewKeyDown.
        /// </summary>
        private void txt_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            //Check if space key is pressed.
            if (e.Key == Key.Space)
            {
                // Handling Space here keeps the key from reaching the text box, so spaces cannot
                // be entered.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Windows closing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(Object sender, DeactivationEventArgs closing)
        {
            // Failures in the teardown are logged, not thrown, and the remaining steps are
            // skipped.
            try
            {
                if (viewModel != null)
                {
                    viewModel.ViewModelDeactivate();
                }

                // Data is detached first. The Contains test keeps a second Closing from
                // unregistering and removing the grid again.
                EDACSSystemLimitedGrid.DataSource = null;
                if (grdEDACSSysView.Children.Contains(EDACSSystemLimitedGrid))
                {
                    // The name scope entry goes before the grid is removed from the panel.
                    grdEDACSSysView.UnregisterName("EDACSSystemLimitedGrid");
                    grdEDACSSysView.Children.Remove(EDACSSystemLimitedGrid);
                }

                EDACSSystemDetailedGrid.DataSource = null;
                if (grdEDACSSysView.Children.Contains(EDACSSystemDetailedGrid))
                {
                    grdEDACSSysView.UnregisterName("EDACSSystemDetailedGrid");
                    grdEDACSSysView.Children.Remove(EDACSSystemDetailedGrid);
                }

                // The DataContext is cleared last, after the grids are gone.
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged under the view screen type.
                Logger.Error(Logger.ScreenType.View, "Edacs Systems Grid View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
    }
}
