/*
 * Code-behind for a view with two custom data grids of P25 conventional systems, a summary grid
 * and a detailed grid. The constructor sets up both grids and sends hyperlink clicks from either
 * one to the view model. On Loaded it looks up the view model, attaches the deactivation handler,
 * clears any earlier selection and binds the visibility of the detailed grid's mobile and portable
 * power-level columns to one boolean property. When the view model deactivates, Closing takes the
 * view apart: it clears the grids' data, removes them from the panel and drops the DataContext.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using RPM2_ViewModel;
using Caliburn.Micro;
using RPM2_View.CustomControl;
using System.Collections.Generic;
using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Interaction logic for P25ConvSystemsGridView.xaml
    /// </summary>
    public partial class P25ConvSystemsGridView : UserControl
    {
        #region Private Data Member
        private P25ConvSystemsGridViewModel vm;
        #endregion

        #region Contractors
        public P25ConvSystemsGridView()
        {
            InitializeComponent();
            // Column 1 is the hyperlink column and field 0 is hidden in both grids. The detailed
            // grid also freezes its first five columns, indexes 0 to 4.
            this.P25ConvSystemGrid.HyperLinkColumnIndex = new int[] { 1 };
            this.P25ConvSystemGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            this.P25ConvSystemGrid.MoreComboEditorVisibility = Visibility.Collapsed;
            this.P25ConvSystemDetailedGrid.HyperLinkColumnIndex = new int[] { 1 };
            this.P25ConvSystemDetailedGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            this.P25ConvSystemDetailedGrid.MoreComboEditorVisibility = Visibility.Collapsed;
            this.P25ConvSystemDetailedGrid.FreezColumnIndex = new int[] { 0, 1, 2, 3, 4 };
            //Load Event
            this.Loaded += P25ConvSystemsGridView_Loaded;
            P25ConvSystemGrid.HyperlinkClick += SystemGrid_HyperlinkClick;
            P25ConvSystemDetailedGrid.HyperlinkClick += SystemGrid_HyperlinkClick;
        }
        #endregion
        /// <summary>
        /// A double-click on a system's link opens that system: the grid around the clicked cell
        /// has put the row's system in its HyperLinkSelectedObject.
        /// </summary>
        private void SystemGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            // Both grids share this handler, so the code walks up the visual tree from the sender
            // to find which RPMDataGrid was clicked. If the sender is not inside one, nothing
            // happens.
            RPMDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(RPMDataGrid), false) as RPMDataGrid;
            if (grid != null)
                (ViewModelLocator.LocateForView(this) as P25ConvSystemsGridViewModel)?.HyperLinkClick(grid.HyperLinkSelectedObject);
        }

        #region View Load event
        /// <summary>
        /// Show Selected P25 Conv Systems View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void P25ConvSystemsGridView_Loaded(object sender, RoutedEventArgs e)
        {
            // This lookup happens on load rather than in the constructor, and vm is later used by
            // Closing.
            vm = (P25ConvSystemsGridViewModel)ViewModelLocator.LocateForView(this);
            if (vm != null)
            {
                // Loaded can fire again each time the control re-enters the visual tree. Removing
                // the handler before adding it keeps Closing attached only once.
                vm.AttemptingDeactivation -= Closing;
                vm.AttemptingDeactivation += Closing;
                // Clearing here stops a selection from an earlier visit carrying over when the
                // view is shown again.
                if (vm.SelectedSystems.Count > 0)
                {
                    vm.SelectedSystems.Clear();
                }
            }
            // Source is the DataContext captured at this moment, so later DataContext changes are
            // not followed by these bindings.
            Binding TxLevel = new Binding();
            TxLevel.Converter = new System.Windows.Controls.BooleanToVisibilityConverter();
            TxLevel.Source = DataContext;
            TxLevel.Path = new PropertyPath("SystemsViewModelObject.ControlVisibilityOfTxPowerLevel");
            TxLevel.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            Binding _portableTxLevel = new Binding();
            // Same source and path as TxLevel, but through a different converter,
            // Converters.InverseBoolToVisibilityConverter. This binding drives the portable
            // columns, while TxLevel drives the mobile ones.
            _portableTxLevel.Converter = new Converters.InverseBoolToVisibilityConverter();
            _portableTxLevel.Source = DataContext;
            _portableTxLevel.Path = new PropertyPath("SystemsViewModelObject.ControlVisibilityOfTxPowerLevel");
            _portableTxLevel.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            //Mobile
            var orbitLegacyMobileFieldName = new string[] { "Mobile_VHFLow", "Mobile_VHFHigh", "Mobile_UHFLow", "Mobile_UHFHigh", "Mobile_700Low", "Mobile_700High", "Mobile_800Low", "Mobile_800High", "Mobile_900Low", "Mobile_900High" };
            foreach (var f in orbitLegacyMobileFieldName)
            {
                // The null check skips any of these names that the first field layout does not
                // contain, so a missing column is not bound.
                if (P25ConvSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[f] != null)
                {
                    BindingOperations.SetBinding(P25ConvSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[f], FieldItem.VisibilityProperty, TxLevel);
                }
            }
            //Portable
            var orbitLegacyPortableFieldName = new string[] { "Portable_VHFLow", "Portable_VHFHigh", "Portable_UHFLow", "Portable_UHFHigh", "Portable_700Low", "Portable_700High", "Portable_800Low", "Portable_800High", "Portable_900Low", "Portable_900High" };
            foreach (var f in orbitLegacyPortableFieldName)
            {
                if (P25ConvSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[f] != null)
                {
                    BindingOperations.SetBinding(P25ConvSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[f], FieldItem.VisibilityProperty, _portableTxLevel);
                }
            }
            // Resizing is turned off on the detailed grid's inner data grid only.
            P25ConvSystemDetailedGrid.xamDataGrid1.FieldSettings.AllowResize = false;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Cleaning The View on deactivatwe the viewModel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            // Errors during teardown are logged instead of thrown back into the view model's
            // deactivation.
            try
            {
                if (vm != null)
                {
                    // The view model is deactivated before the grids lose their data sources.
                    vm.ViewModelDeactivate();
                }
                P25ConvSystemGrid.DataSource = null;
                // Each grid's name is unregistered before it leaves the panel. The Contains checks
                // make a repeated call skip both steps once the grid is gone.
                if (grdP25ConSysView.Children.Contains(P25ConvSystemGrid))
                {
                    grdP25ConSysView.UnregisterName("P25ConvSystemGrid");
                    grdP25ConSysView.Children.Remove(P25ConvSystemGrid);
                }
                P25ConvSystemDetailedGrid.DataSource = null;
                if (grdP25ConSysView.Children.Contains(P25ConvSystemDetailedGrid))
                {
                    grdP25ConSysView.UnregisterName("P25ConvSystemDetailedGrid");
                    grdP25ConSysView.Children.Remove(P25ConvSystemDetailedGrid);
                }
                // Clearing the DataContext detaches the view's remaining bindings from the view
                // model.
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.WPF, "P25 Conv Systems Grid View",
                ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // During preview the Space key is marked as handled, so the element the event is
            // routed to never sees it. Other keys pass through unchanged.
            if (e.Key == Key.Space)
                e.Handled = true;
        }
        #endregion
    }
}
