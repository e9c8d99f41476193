using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Caliburn.Micro;
using RPM2_View.CustomControl;
using RPM2_Utilities;
using RPM2_View.Converters;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Interaction logic for P25TrunkSystemsGridView.xaml
    /// </summary>
    public partial class P25TrunkSystemsGridView : UserControl
    {
        #region "Data Members"
        RPM2_ViewModel.P25TrunkSystemsGridViewModel p25TrunkSystemsGridVM;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public P25TrunkSystemsGridView()
        {
            InitializeComponent();

            P25TrnkSystemGrid.HyperLinkColumnIndex = new int[] { 1 }; // P25 Trunk System

            // Hiding the System RPMDataGridRadSys column as it is not needed in this screen.
            P25TrnkSystemGrid.FieldCollection[0].Visibility = System.Windows.Visibility.Collapsed;

            // Hiding the + next to the grid. This is not needed to get more columns from the models that are not being used.
            P25TrnkSystemGrid.MoreComboEditorVisibility = Visibility.Collapsed;

            P25TrnkSystemDetailedGrid.HyperLinkColumnIndex = new int[] { 1 }; // P25 Trunk System

            // Hiding the System RPMDataGridRadSys column as it is not needed in this screen.
            P25TrnkSystemDetailedGrid.FieldCollection[0].Visibility = System.Windows.Visibility.Collapsed;
            P25TrnkSystemDetailedGrid.FreezColumnIndex = new int[] { 0, 1, 2, 3 };
            // Hiding the + next to the grid. This is not needed to get more columns from the models that are not being used.
            P25TrnkSystemDetailedGrid.MoreComboEditorVisibility = Visibility.Collapsed;

            Loaded += P25TrunkSystemsGridView_Loaded;
            P25TrnkSystemGrid.HyperlinkClick += SystemGrid_HyperlinkClick;
            P25TrnkSystemDetailedGrid.HyperlinkClick += SystemGrid_HyperlinkClick;
        }
        /// <summary>
        /// A double-click on a system's link opens that system: the grid around the clicked cell
        /// has put the row's system in its HyperLinkSelectedObject.
        /// </summary>
        private void SystemGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            RPMDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(RPMDataGrid), false) as RPMDataGrid;
            if (grid != null)
                (ViewModelLocator.LocateForView(this) as RPM2_ViewModel.P25TrunkSystemsGridViewModel)?.HyperLinkClick(grid.HyperLinkSelectedObject);
        }

        /// <summary>
        /// Hooks the view model and binds the visibility of the power level columns.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void P25TrunkSystemsGridView_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once for the same view, so the view model is looked up
            // again on each load and the field is refreshed.
            p25TrunkSystemsGridVM = (RPM2_ViewModel.P25TrunkSystemsGridViewModel)ViewModelLocator.LocateForView(this);
            if (p25TrunkSystemsGridVM != null)
            {
                // Removing the handler before adding it keeps Closing attached only once, even
                // when Loaded runs several times.
                p25TrunkSystemsGridVM.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                p25TrunkSystemsGridVM.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);

                // Any selection left over from an earlier visit is cleared so the grid opens with
                // nothing selected.
                if (p25TrunkSystemsGridVM.SelectedSystems != null && p25TrunkSystemsGridVM.SelectedSystems.Count > 0)
                    p25TrunkSystemsGridVM.SelectedSystems.Clear();
            }

            // Mobile power level columns are shown when the TX power level setting is on.
            Binding objBinding = new Binding();
            // Mobile columns follow the setting directly: when it is true they are visible, and
            // when it is false they are collapsed.
            objBinding.Converter = new System.Windows.Controls.BooleanToVisibilityConverter();
            // The source is the DataContext as it stands at load time. If the DataContext is
            // replaced later, these bindings keep pointing at the old object.
            objBinding.Source = this.DataContext;
            objBinding.Path = new System.Windows.PropertyPath("SystemsViewModelObject.ControlVisibilityOfTxPowerLevel");
            objBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            string[] strModeColumns = { "Mobile_VHFLow", "Mobile_VHFHigh", "Mobile_UHFLow", "Mobile_UHFHigh" , "Mobile_700Low","Mobile_700High",
                                          "Mobile_800Low","Mobile_800High","Mobile_900Low","Mobile_900High"};
            foreach (string str in strModeColumns)
            {
                // Only fields present in the first field layout are bound. A name missing from the
                // layout is skipped rather than failing.
                if (P25TrnkSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[str] != null)
                {
                    P25TrnkSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[str].SetBinding(Infragistics.Windows.DataPresenter.FieldItem.VisibilityProperty, objBinding);
                }
            }

            // A new Binding object is created here instead of reusing the first one, because the
            // portable columns need the opposite converter.
            objBinding = new Binding();
            // Portable columns are the inverse of the mobile ones, so exactly one of the two sets
            // is shown at any time.
            objBinding.Converter = new InverseBoolToVisibilityConverter();
            objBinding.Source = this.DataContext;
            objBinding.Path = new System.Windows.PropertyPath("SystemsViewModelObject.ControlVisibilityOfTxPowerLevel");
            objBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            string[] strPortableColumns = { "Portable_VHFLow", "Portable_VHFHigh", "Portable_UHFLow", "Portable_UHFHigh","Portable_700Low","Portable_700High",
                                          "Portable_800Low","Portable_800High","Portable_900Low","Portable_900High"};
            foreach (string str in strPortableColumns)
            {
                if (P25TrnkSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[str] != null)
                {
                    P25TrnkSystemDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[str].SetBinding(Infragistics.Windows.DataPresenter.FieldItem.VisibilityProperty, objBinding);
                }
            }
            // Column resizing is switched off on the detailed grid only; the simple grid keeps its
            // own settings.
            P25TrnkSystemDetailedGrid.xamDataGrid1.FieldSettings.AllowResize = false;

        }

        private void HWANwtwork_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (p25TrunkSystemsGridVM == null)
            {
                // This handler can run before Loaded has set the view model, so it resolves it on
                // demand.
                p25TrunkSystemsGridVM = (RPM2_ViewModel.P25TrunkSystemsGridViewModel)ViewModelLocator.LocateForView(this);
            }
            if (p25TrunkSystemsGridVM != null)
            {
                //To clear Combo box values of other grids when one grid value is changing.
                if (P25TrnkSystemGrid.xamDataGrid1.ActiveDataItem != null)
                {
                    RPM2_ViewModel.P25TrunkSystem p25TrunkSys = P25TrnkSystemGrid.xamDataGrid1.ActiveDataItem as RPM2_ViewModel.P25TrunkSystem;

                    if (p25TrunkSys != null)
                    {
                        // The view model's list entry is cleared, found by IndexOf on the active
                        // row. If the row is not in the list, IndexOf returns -1 and the indexer
                        // throws.
                        ((RPM2_ViewModel.P25TrunkSystem)p25TrunkSystemsGridVM.P25TrunkSystemsList[p25TrunkSystemsGridVM.P25TrunkSystemsList.IndexOf(p25TrunkSys)]).ClearHomeP25WANAACFields();

                    }
                }
                else if (P25TrnkSystemDetailedGrid.xamDataGrid1.ActiveDataItem != null)
                {
                    RPM2_ViewModel.P25TrunkSystem P25TrunkSys = P25TrnkSystemDetailedGrid.xamDataGrid1.ActiveDataItem as RPM2_ViewModel.P25TrunkSystem;

                    if (P25TrunkSys != null)
                    {

                        ((RPM2_ViewModel.P25TrunkSystem)p25TrunkSystemsGridVM.P25TrunkSystemsList[p25TrunkSystemsGridVM.P25TrunkSystemsList.IndexOf(P25TrunkSys)]).ClearHomeP25WANAACFields();

                    }

                }
            }

        }

        private void WANwtwork_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unlike the handler above, this one does nothing if Loaded has not yet set the view
            // model.
            if (p25TrunkSystemsGridVM != null)
            {
                //To clear Combo box values of other grids when one grid value is changing.
                if (P25TrnkSystemGrid.xamDataGrid1.ActiveDataItem != null)
                {
                    // A direct cast is used here, so an active row that is not a P25TrunkSystem
                    // throws instead of being skipped.
                    RPM2_ViewModel.P25TrunkSystem p25TrunkSys = (RPM2_ViewModel.P25TrunkSystem)P25TrnkSystemGrid.xamDataGrid1.ActiveDataItem;

                    ((RPM2_ViewModel.P25TrunkSystem)p25TrunkSystemsGridVM.P25TrunkSystemsList[p25TrunkSystemsGridVM.P25TrunkSystemsList.IndexOf(p25TrunkSys)]).ClearP25WANAACFields();

                }
                else if (P25TrnkSystemDetailedGrid.xamDataGrid1.ActiveDataItem != null)
                {
                    RPM2_ViewModel.P25TrunkSystem P25TrunkSys = (RPM2_ViewModel.P25TrunkSystem)P25TrnkSystemDetailedGrid.xamDataGrid1.ActiveDataItem;
                    ((RPM2_ViewModel.P25TrunkSystem)p25TrunkSystemsGridVM.P25TrunkSystemsList[p25TrunkSystemsGridVM.P25TrunkSystemsList.IndexOf(P25TrunkSys)]).ClearP25WANAACFields();
                }
            }
        }
        /// <summary>
        /// Blocks the space key in the text box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Swallowing the key in PreviewKeyDown stops a space from ever reaching the text box.
            if (e.Key == Key.Space) e.Handled = true;
        }

        /// <summary>
        /// Closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (p25TrunkSystemsGridVM != null)
                {
                    // The view model is deactivated first, while the grids are still attached to
                    // it.
                    p25TrunkSystemsGridVM.ViewModelDeactivate();
                }
                if (!closing.WasClosed)
                    return;
                // Detaching the data source before removing the grid releases its hold on the
                // list.
                P25TrnkSystemGrid.DataSource = null;
                if (grdP25TrnkSysView.Children.Contains(P25TrnkSystemGrid))
                    {
                    // The name is unregistered before the grid is removed, so the name scope does
                    // not keep a reference to it.
                    grdP25TrnkSysView.UnregisterName("P25TrnkSystemGrid");
                    grdP25TrnkSysView.Children.Remove(P25TrnkSystemGrid);
                    }
                P25TrnkSystemDetailedGrid.DataSource = null;
                if (grdP25TrnkSysView.Children.Contains(P25TrnkSystemDetailedGrid))
                {
                    grdP25TrnkSysView.UnregisterName("P25TrnkSystemDetailedGrid");
                    grdP25TrnkSysView.Children.Remove(P25TrnkSystemDetailedGrid);
                }
                // Clearing the DataContext drops the bindings set up in Loaded, which use it as
                // their source.
                this.DataContext = null;

            }
            catch (Exception ex)
            {
                // Errors during teardown are logged and swallowed, so closing always goes ahead.
                Logger.Error(Logger.ScreenType.Forms, "P25 Trunk Systems Grid View", ex.Message.ToString(), ex.StackTrace.ToString());

            }
        }
    }
}
