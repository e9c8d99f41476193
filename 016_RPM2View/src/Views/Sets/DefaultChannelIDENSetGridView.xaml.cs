/*
 * Code-behind for the list of default channel IDEN sets. The constructor hides most of the
 * RPMDataGrid's buttons and makes column 1 a link. Loaded finds the view model, picks help pages
 * and columns by whether the page is global, and subscribes Closing to deactivation. Closing later
 * undoes this and detaches the grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace RPM2_View.Views.Sets
{
    public partial class DefaultChannelIDENSetGridView : UserControl
    {
        /// <summary>
        /// Set in Loaded; stays null if the locator gives no view model of this type, which the key
        /// filter and Closing check.
        /// </summary>
        private RPM2_ViewModel.DefaultChannelIDENSetGridViewModel viewModel;

        public DefaultChannelIDENSetGridView()
        {
            InitializeComponent();
            // Column index 1 holds the links that SetGrid_HyperlinkClick responds to.
            DefaultChanLimitted.HyperLinkColumnIndex = new int[] { 1 };
            DefaultChanLimitted.FieldCollection[0].Visibility = Visibility.Collapsed;
            DefaultChanLimitted.MoveDownButtonVisibility = Visibility.Collapsed;
            DefaultChanLimitted.MoveUpButtonVisibility = Visibility.Collapsed;
            DefaultChanLimitted.BrowseButtonVisibility = Visibility.Collapsed;
            DefaultChanLimitted.UpdateOrderButtonVisibility = Visibility.Collapsed;
            DefaultChanLimitted.MoreComboEditorVisibility = Visibility.Collapsed;
            Loaded += DefaultChannelIDENSetGridView_Loaded;
            DefaultChanLimitted.HyperlinkClick += SetGrid_HyperlinkClick;
        }

        /// <summary>
        /// A double-click on a set's link opens that set: the grid has put the row's set in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void SetGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (Caliburn.Micro.ViewModelLocator.LocateForView(this) as DefaultChannelIDENSetGridViewModel)?.HyperLinkClick(DefaultChanLimitted.HyperLinkSelectedObject);
        }

        /// <summary>
        /// Attached through a style's EventSetter, so it fires for every element that style applies
        /// to. On global pages it swallows certain punctuation keys, some only when Shift alone is
        /// held.
        /// </summary>
        private void EightCharControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (viewModel != null && viewModel.IsPageGlobal)
            {
                bool shift = Keyboard.Modifiers == ModifierKeys.Shift;
                if (e.Key == Key.Oem5 || e.Key == Key.Oem2 || e.Key == Key.Divide || e.Key == Key.Multiply
                    || (shift && e.Key == Key.Oem1)
                    || (shift && e.Key == Key.D8)
                    || (shift && e.Key == Key.Oem2)
                    || (shift && e.Key == Key.Oem7)
                    || (shift && e.Key == Key.OemComma)
                    || (shift && e.Key == Key.OemPeriod)
                    || (shift && e.Key == Key.Oem5))
                {
                    e.Handled = true;
                }
            }
        }

        private void DefaultChannelIDENSetGridView_Loaded(object sender, RoutedEventArgs e)
        {
            viewModel = Caliburn.Micro.ViewModelLocator.LocateForView(this) as DefaultChannelIDENSetGridViewModel;
            if (viewModel != null)
            {
                viewModel.AttemptingDeactivation += Closing;
                // The non-global help pages are set first and replaced below for global pages, so
                // each load ends with one matching pair.
                DefaultChanLimitted.DeleteHelpString = "Delete_IDEN.htm";
                DefaultChanLimitted.DuplicateHelpString = "Copy_IDEN.htm";
                if (viewModel.IsPageGlobal)
                {
                    DefaultChanLimitted.DeleteHelpString = "Delete_Globalset.htm";
                    DefaultChanLimitted.DuplicateHelpString = "Duplicate_Globalset.htm";
                    // Global pages hide field index 3 and show the grid's own Save and Cancel
                    // buttons.
                    DefaultChanLimitted.FieldCollection[3].Visibility = Visibility.Collapsed;
                    DefaultChanLimitted.BtnSave.Visibility = Visibility.Visible;
                    DefaultChanLimitted.BtnCancel.Visibility = Visibility.Visible;
                }
                if (viewModel.HighLightedIdenSets.Count > 0)
                {
                    // Any highlighted sets are cleared on each load.
                    viewModel.HighLightedIdenSets.Clear();
                }
            }
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (viewModel != null)
                {
                    // Unsubscribed first so the handler runs once per subscription made in Loaded.
                    viewModel.AttemptingDeactivation -= Closing;
                    viewModel.ViewModelDeactivate();
                }
                // The grid loses its data source and leaves LimittedGridView along with its
                // registered name. DataContext is then cleared, and any exception is only logged.
                DefaultChanLimitted.DataSource = null;
                if (LimittedGridView.Children.Contains(DefaultChanLimitted))
                {
                    LimittedGridView.UnregisterName("DefaultChanLimitted");
                    LimittedGridView.Children.Remove(DefaultChanLimitted);
                }
                DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.View, "Default Channel IDEN Set Grid View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }
    }
}
