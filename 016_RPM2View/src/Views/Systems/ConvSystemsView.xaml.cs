/*
 * Code-behind for the conventional systems screen, which holds a summary grid and a detailed grid.
 * The constructor sets up both grids and routes their hyperlink clicks to the ConvSystemsViewModel
 * found for this view. When the view is loaded, it subscribes Closing to the view model's
 * AttemptingDeactivation event, clears any earlier selection, and binds the visibility of the
 * detailed grid's Mobile and Portable columns to one flag. Cleanup in Closing depends on that
 * subscription, so Loaded must run first.
 */
namespace RPM2_View.Views.Systems
{
    using Caliburn.Micro;
    using RPM2_View.CustomControl;
    using Infragistics.Windows.DataPresenter;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for ConvSystemsView.xaml
    /// </summary>
    public partial class ConvSystemsView : UserControl
    {
        #region Constructors and Destructor

        public ConvSystemsView()
        {
            this.InitializeComponent();
            // The column indices refer to positions in each grid's fields and depend on their
            // order. Column 1 is shown as the hyperlink and column 0 is hidden.
            this.ConvFreqSystemGrid.HyperLinkColumnIndex = new int[] { 1 };
            this.ConvFreqSystemGrid.FieldCollection[0].Visibility = Visibility.Collapsed;

            this.ConvFreqSystemGridDetailed.HyperLinkColumnIndex = new int[] { 1 };
            this.ConvFreqSystemGridDetailed.FieldCollection[0].Visibility = Visibility.Collapsed;

            // Only the detailed grid gets FreezColumnIndex, for its first four columns, 0 to 3.
            this.ConvFreqSystemGridDetailed.FreezColumnIndex = new int[] { 0, 1, 2, 3 };
            this.Loaded += new RoutedEventHandler(this.ConvSystemsView_Loaded);
            // Both grids share one handler, which finds the grid that was clicked by walking up
            // from the sender.
            ConvFreqSystemGrid.HyperlinkClick += SystemGrid_HyperlinkClick;
            ConvFreqSystemGridDetailed.HyperlinkClick += SystemGrid_HyperlinkClick;
        }

        #endregion Constructors and Destructor

        #region Methods

        /// <summary>
        /// A double-click on a system's link opens that system: the grid around the clicked cell
        /// has put the row's system in its HyperLinkSelectedObject.
        /// </summary>
        private void SystemGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            // If the sender has no RPMDataGrid ancestor, grid is null and the click is ignored.
            // The ?. below also drops the click when the located view model is not a
            // ConvSystemsViewModel.
            RPMDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(RPMDataGrid), false) as RPMDataGrid;
            if (grid != null)
                (ViewModelLocator.LocateForView(this) as RPM2_ViewModel.ConvSystemsViewModel)?.HyperLinkClick(grid.HyperLinkSelectedObject);
        }

        /// <summary>
        /// Conventional Systems Loaded Method
        /// </summary>
        /// <param name="sender"> sender as object </param>
        /// <param name="e"> RoutedEvent Args </param>
        private void ConvSystemsView_Loaded(object sender, RoutedEventArgs e)
        {
            var convSystemsViewModel = ViewModelLocator.LocateForView(this) as RPM2_ViewModel.ConvSystemsViewModel;

            if (convSystemsViewModel != null)
            {
                // Removing the handler before adding it keeps a single subscription even if Loaded
                // fires again. Without this, Closing would run once for each extra load.
                convSystemsViewModel.AttemptingDeactivation -= Closing;
                convSystemsViewModel.AttemptingDeactivation += Closing;

                // Each load starts the view with no systems selected.
                if (convSystemsViewModel.SelectedSystems.Count > 0)
                {
                    convSystemsViewModel.SelectedSystems.Clear();
                }
            }

            // Source takes the DataContext object as it is now. If DataContext is later replaced,
            // this binding still reads the earlier object.
            var visibilityBindingMob = new Binding()
                                    {
                                        Converter = new BooleanToVisibilityConverter(),
                                        Source = this.DataContext,
                                        Path = new PropertyPath("SystemsViewModelObject.ControlVisibilityOfTxPowerLevel"),
                                        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                                    };

            // The Mobile columns are shown when the flag is true. The Portable group below uses
            // the inverse converter, so the two groups swap visibility. One Binding instance is
            // applied to every matching field, and names for which the first layout returns no
            // field are skipped.
            foreach (var item in new[] { "Mobile_VHFLow", "Mobile_VHFHigh", "Mobile_UHFLow", "Mobile_UHFHigh", "Mobile_700Low", "Mobile_700High", "Mobile_800Low", "Mobile_800High", "Mobile_900Low", "Mobile_900High" })
            {
                if (this.ConvFreqSystemGridDetailed.RPMGenericGrid.FieldLayouts[0].Fields[item] != null)
                {
                    BindingOperations.SetBinding(this.ConvFreqSystemGridDetailed.RPMGenericGrid.FieldLayouts[0].Fields[item], FieldItem.VisibilityProperty, visibilityBindingMob);
                }
            }

            var visibilityBindingPort = new Binding()
            {
                Converter = new RPM2_View.Converters.InverseBoolToVisibilityConverter(),
                Source = this.DataContext,
                Path = new PropertyPath("SystemsViewModelObject.ControlVisibilityOfTxPowerLevel"),
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };

            foreach (var item in new[] { "Portable_VHFLow", "Portable_VHFHigh", "Portable_UHFLow", "Portable_UHFHigh", "Portable_700Low", "Portable_700High", "Portable_800Low", "Portable_800High", "Portable_900Low", "Portable_900High" })
            {
                if (this.ConvFreqSystemGridDetailed.RPMGenericGrid.FieldLayouts[0].Fields[item] != null)
                {
                    BindingOperations.SetBinding(this.ConvFreqSystemGridDetailed.RPMGenericGrid.FieldLayouts[0].Fields[item], FieldItem.VisibilityProperty, visibilityBindingPort);
                }
            }

            // Column resizing is turned off on the detailed grid only.
            this.ConvFreqSystemGridDetailed.xamDataGrid1.FieldSettings.AllowResize = false;
        }

        /// <summary>
        /// Status Closing Handler
        /// </summary>
        /// <param name="sender"> sender as object </param>
        /// <param name="closing"> DeactivationEventArgs argument</param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            // Any exception during teardown is logged as a popup and does not propagate back to
            // the deactivation.
            try
            {
                // The sender is the view model that raised AttemptingDeactivation.
                RPM2_ViewModel.ConvSystemsViewModel conSystemsViewmodel = sender as RPM2_ViewModel.ConvSystemsViewModel;
                if (conSystemsViewmodel != null)
                {
                    conSystemsViewmodel.ViewModelDeactivate();
                }

                // The DataSource is cleared before the grid is removed. The Contains check means a
                // grid that has already been removed is not unregistered or removed again.
                this.ConvFreqSystemGrid.DataSource = null;
                if (this.grdConSysView.Children.Contains(this.ConvFreqSystemGrid))
                {
                    this.grdConSysView.UnregisterName("ConvFreqSystemGrid");
                    this.grdConSysView.Children.Remove(this.ConvFreqSystemGrid);
                }

                this.ConvFreqSystemGridDetailed.DataSource = null;
                if (this.grdConSysView.Children.Contains(this.ConvFreqSystemGridDetailed))
                {
                    this.grdConSysView.UnregisterName("ConvFreqSystemGridDetailed");
                    this.grdConSysView.Children.Remove(this.ConvFreqSystemGridDetailed);
                }

                // DataContext is cleared last, after both grids have been detached.
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.Popup, "Conventional Systems View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// KeyDown event to prevent space
        /// </summary>
        /// <param name="sender">as source</param>
        /// <param name="e">as KeyEventArgs</param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Space is marked handled during the preview phase, so handlers later in the
            // route do not act on that key. All other keys pass through unchanged.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        #endregion Methods
    }
}
