using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Class containing ReadPersonalityView.
    /// </summary>
    public partial class ReadPersonalityView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadPersonalityView"/> class.
        /// </summary>
        public ReadPersonalityView()
        {
            InitializeComponent();
            Loaded += ReadPersonalityViewModel_Loaded;

            // Listen for any changes in the grid.
            grdConnectionList.Records.CollectionChanged += Records_CollectionChanged;

            // Runs once before any selection exists, so the hint around the personalities group
            // shows from the start; the collection handler skips this because IsLoaded is still
            // false here.
            ValidateError();
        }

        /// <summary>
        /// Handles the items collection change in grid.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Prevent this being called before control is loaded.
            if (IsLoaded)
            {
                // When personality list is refreshed move focus back to grid unless active dialog.
                FocusGrid();

                // Re-checks after the list refresh, once FocusGrid may have re-selected the
                // current connection.
                ValidateError();
            }
        }

        /// <summary>
        /// Handles the Loaded event of the ReadPersonalityViewModel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ReadPersonalityViewModel_Loaded(object sender, RoutedEventArgs e)
        {
            // Selects the record matching the view model's current connection, so the grid shows
            // it as selected on first display.
            FocusGrid();
        }

        /// <summary>
        /// Handles the Checked event of the Connection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Connection_Checked(object sender, RoutedEventArgs e)
        {
            ((RPM2_ViewModel.ReadPersonalityViewModel)ViewModelLocator.LocateForView(this)).FilterConnection();

            // The read and remove-all buttons depend only on checked personalities, but the filter
            // may have replaced the list.
            ToggleReadSelection();

            // Keep grid selection in sync with option buttons.
            foreach (DataRecord item in grdConnectionList.Records)
            {
                // Matching is by ConnectionName only, so every record with the same name gets
                // selected.
                if (((RPM2_ViewModel.RadioConnection)item.DataItem).ConnectionName ==
                    ((RPM2_ViewModel.ReadPersonalityViewModel)ViewModelLocator.LocateForView(this)).SelectedConnection.ConnectionName)
                {
                    // Records are only ever selected here, never deselected; clearing the old
                    // selection is left to the grid.
                    item.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Handles the SelectedItemsChanged event of the grdConnectionList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs"/> instance containing the event data.</param>
        private void grdConnectionList_SelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
        {
            XamDataGrid grid = (XamDataGrid)sender;

            // ActiveDataItem is null when selection is cleared or lands on no data row; then the
            // view model and hint are left unchanged.
            if (((RPM2_ViewModel.RadioConnection)grid.ActiveDataItem) != null)
            {
                ((RPM2_ViewModel.ReadPersonalityViewModel)ViewModelLocator.LocateForView(this))
                    .ConnectionSelectionChanged(((RPM2_ViewModel.RadioConnection)grid.ActiveDataItem));

                ToggleReadSelection();

                // Must follow ToggleReadSelection, because ValidateError reads
                // btnReadSelected.IsEnabled to choose the personality hint.
                ValidateError();
            }
        }

        /// <summary>
        /// Handle selection change so we can toggle read button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        public void Checked(object sender, RoutedEventArgs e)
        {
            // Shared by Checked and Unchecked of each row checkbox; the order matters for the same
            // reason as in the grid selection handler.
            ToggleReadSelection();
            ValidateError();
        }

        /// <summary>
        /// Handle remove button click, passing datacontext item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        public void ButtonRemoveClick(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            // The button's DataContext may no longer be in PersonalityList after a refresh, so a
            // click on a stale row is ignored.
            if (((RPM2_ViewModel.ReadPersonalityViewModel)ViewModelLocator.LocateForView(this)).PersonalityList.Contains(button.DataContext))
            {
                ((RPM2_ViewModel.ReadPersonalityViewModel)ViewModelLocator.LocateForView(this)).ClickRemove(button.DataContext);
            }

            // Called whether or not the item was removed, so the grid selection is restored after
            // the click.
            FocusGrid();
        }

        /// <summary>
        /// Handle activate button click, passing datacontext item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        public void ButtonActivateClick(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            // Same stale-row guard as in ButtonRemoveClick.
            if (((RPM2_ViewModel.ReadPersonalityViewModel)ViewModelLocator.LocateForView(this)).PersonalityList.Contains(button.DataContext))
            {
                ((RPM2_ViewModel.ReadPersonalityViewModel)ViewModelLocator.LocateForView(this)).ClickActivate(button.DataContext);
            }

            // Restores the grid selection as for remove.
            FocusGrid();
        }

        /// <summary>
        /// Toggle read button activation.
        /// </summary>
        private void ToggleReadSelection()
        {
            // Only zero versus non-zero matters; the loop stops at the first checked item, so this
            // is never more than 1.
            int numberChecked = 0;

            // A null list counts as nothing checked and disables both buttons.
            if (((RPM2_ViewModel.ReadPersonalityViewModel)ViewModelLocator.LocateForView(this))._persList != null)
            {
                foreach (RPM2_ViewModel.ReadRadioPersonalityInfo pers in ((RPM2_ViewModel.ReadPersonalityViewModel)ViewModelLocator.LocateForView(this))._persList)
                {
                    if (pers.CheckedPersName)
                    {
                        numberChecked++;
                        break;
                    }
                }
            }

            btnReadSelected.IsEnabled = btnRemoveAll.IsEnabled = numberChecked > 0 ? true : false;
            // Disabled buttons are also dimmed to 0.6 opacity.
            btnReadSelected.Opacity = btnRemoveAll.Opacity = numberChecked > 0 ? 1 : 0.6;
        }

        /// <summary>
        /// Validates the checkbox selection and grid records selection
        /// and throws an error color around personalities group when a mandatory selection is missing
        /// </summary>
        private void ValidateError()
        {
            // Radio or Personality is not selected  
            rectNameGroup.ToolTip = string.Empty;

            // A missing radio selection takes priority, so the personality hint appears only once
            // a record is selected.
            if (grdConnectionList.SelectedItems.Records.Count == 0)
            {
                rectNameGroup.ToolTip = RPM2_Utilities.Translator.Translate.Translate("OneRadioSelectionMust").ToString();
            }
            else if (!btnReadSelected.IsEnabled)
            {
                rectNameGroup.ToolTip = RPM2_Utilities.Translator.Translate.Translate("OnePersonalitySelectionMust").ToString();
            }

            // The rectangle is shown exactly when a hint text was set and hidden when the tooltip
            // is empty.
            rectNameGroup.Visibility = (rectNameGroup.ToolTip != null && rectNameGroup.ToolTip.ToString() == string.Empty)
                                                    ? Visibility.Collapsed
                                                    : Visibility.Visible;
        }

        /// <summary>
        /// Focuses the grid.
        /// </summary>
        private void FocusGrid()
        {
            // After open or update personality, ensure Grid is not empty
            if (this.grdConnectionList != null && this.grdConnectionList.Records.Count > 0)
            {
                // Focus Radio Connection Grid as default
                foreach (DataRecord item in grdConnectionList.Records)
                {
                    if (((RPM2_ViewModel.RadioConnection)item.DataItem).ConnectionName ==
                        ((RPM2_ViewModel.ReadPersonalityViewModel)ViewModelLocator.LocateForView(this)).SelectedConnection.ConnectionName)
                    {
                        item.IsSelected = true;
                    }
                }
            }
        }
    }
}
