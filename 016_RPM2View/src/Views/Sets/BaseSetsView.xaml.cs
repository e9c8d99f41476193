/*
 * Code-behind for a control that shows sets in a grid and passes the grid's actions to a
 * BaseSetsViewModel. The constructor hides some grid controls and sends delete, duplicate, link
 * clicks and add-combo picks to the view model. On Loaded it finds and caches the view model, sets
 * up buttons and columns by whether the page is global, and for pages that aren't global hooks
 * deactivation so Closing can take the grid down. The two combos work as action menus: each pick
 * raises MoreComboBoX and then the combo is set back to its old item, with one shared flag letting
 * the handler skip its own reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RPM2_Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Caliburn.Micro;
using RPM2_ViewModel;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Controls.Events;
using Infragistics.Windows.Editors.Events;
using System.Globalization;
using RPM2_View.Views.Personality;
using System.Windows.Markup;

namespace RPM2_View.Views.Sets
{
    /// <summary>
    /// Interaction logic for BaseSetsView.xaml
    /// </summary>
    public partial class BaseSetsView : UserControl
    {
        /// <summary>
        /// Found on the first Loaded and kept; Closing uses it to deactivate the view model.
        /// </summary>
        private BaseSetsViewModel vm;

        public BaseSetsView()
        {
            InitializeComponent();
            BaseSetGrid.BrowseButtonVisibility = Visibility.Collapsed;
            BaseSetGrid.BtnExport.Visibility = Visibility.Collapsed;
            // Column 1 is drawn as a link, and clicks on it reach SetGrid_HyperlinkClick.
            BaseSetGrid.HyperLinkColumnIndex = new int[] { 1 };
            BaseSetGrid.RPMGenericGrid.FieldLayouts[0].Fields[0].Visibility = System.Windows.Visibility.Collapsed;
            // Loaded can fire more than once, so the handler guards its lookup and its event
            // subscription.
            this.Loaded += BaseSetsView_Loaded;
            BaseSetGrid.HyperlinkClick += SetGrid_HyperlinkClick;
            // The grid's delete and duplicate work on the selected sets of every type ("SETS"); a pick
            // in the add combos adds a set of the type the item's Tag names.
            BaseSetGrid.btnDeleteClickHandler += (sender, e) => (DataContext as BaseSetsViewModel)?.OnRemove("SETS");
            BaseSetGrid.btnDuplicateClickHandler += (sender, e) => (DataContext as BaseSetsViewModel)?.OnDuplicate("SETS");
            MoreComboBoX += (sender, e) =>
            {
                // AddedItems is empty when a combo is set back to null, and a non-ComboBoxItem
                // gives null, so neither case adds a set. The Tag text must match an RPMDataType
                // name, or Enum.Parse throws.
                ComboBoxItem item = e.AddedItems.Count > 0 ? e.AddedItems[0] as ComboBoxItem : null;
                if (item != null && item.Tag != null)
                    (DataContext as BaseSetsViewModel)?.OnAdd((RPMDataType)Enum.Parse(typeof(RPMDataType), item.Tag.ToString()));
            };
        }

        /// <summary>
        /// A double-click on a set's link opens that set: the grid has put the row's set in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void SetGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (ViewModelLocator.LocateForView(this) as BaseSetsViewModel)?.HyperLinkClick(BaseSetGrid.HyperLinkSelectedObject);
        }

        void BaseSetsView_Loaded(object sender, RoutedEventArgs e)
        {
            // When time logging is on, the start and end stamps bracket the Loaded work.
            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                Logger.Log(RPMLogType.UserAction, "Navigating to sets start time : ", System.DateTime.Now.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }
            if (vm == null)
            {
                vm = ViewModelLocator.LocateForView(this) as BaseSetsViewModel;
            }
            if (vm != null && !vm.IsGlobalPage)
            {
                // Removing the handler before adding it keeps repeated Loaded events from
                // subscribing Closing twice.
                vm.AttemptingDeactivation -= Closing;
                vm.AttemptingDeactivation += Closing;
            }
            if (vm != null && vm.IsGlobalPage)
            {
                BaseSetGrid.BtnSave.Visibility = Visibility.Visible;
                BaseSetGrid.BtnCancel.Visibility = Visibility.Visible;
                // Columns are hidden by index, so this depends on the grid's field order: a global
                // page hides field 4 and other pages hide fields 6 and 7.
                BaseSetGrid.FieldCollection[4].Visibility = Visibility.Collapsed;
            }
            else
            {
                BaseSetGrid.FieldCollection[6].Visibility = Visibility.Collapsed;
                BaseSetGrid.FieldCollection[7].Visibility = Visibility.Collapsed;
            }

            // Walks up the tree from a ContentControl through two Grids and compares the type name
            // of the next parent. Inside the personality panel, this turns off that panel's import
            // toolbar. The casts need exactly this parent chain, or they throw.
            if (((Grid)((Grid)((ContentControl)this.Parent).Parent).Parent).Parent.ToString() == "RPM2_View.Views.Personality.PersonalityPanelView")
                ((PersonalityPanelViewModel)ViewModelLocator.LocateForView((PersonalityPanelView)((Grid)((Grid)((ContentControl)this.Parent).Parent).Parent).Parent)).SetImportToolBar = false;

            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                Logger.Log(RPMLogType.UserAction, "Navigating to sets end time : ", System.DateTime.Now.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        private void SetFrqGrid_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right click makes the record under the mouse active, so a context menu acts on
            // that row and not on the one selected before.
            DataRecordPresenter cell = Infragistics.Windows.Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(DataRecordPresenter), false) as DataRecordPresenter;
            if (cell != null)
                cell.IsActive = true;
        }
        /// <summary>
        /// Opens the toggle's own context menu just below the button.
        /// </summary>
        private void ToggleButton_Checked(Object sender, RoutedEventArgs e)
        {
            (sender as System.Windows.Controls.Primitives.ToggleButton).ContextMenu.IsEnabled = true;
            (sender as System.Windows.Controls.Primitives.ToggleButton).ContextMenu.PlacementTarget = (sender as System.Windows.Controls.Primitives.ToggleButton);
            (sender as System.Windows.Controls.Primitives.ToggleButton).ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            (sender as System.Windows.Controls.Primitives.ToggleButton).ContextMenu.IsOpen = true;
        }

        #region Dependency Properties

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static readonly DependencyProperty ShowLimittedGridViewProperty =
            DependencyProperty.Register("ShowLimittedGridView", typeof(Boolean), typeof(BaseSetsView),
            new UIPropertyMetadata(new Boolean()));

        #endregion

        #region propeties

        public Boolean ShowLimittedGridView
        {
            get { return (Boolean)GetValue(ShowLimittedGridViewProperty); }
            set { SetValue(ShowLimittedGridViewProperty, value); }
        }

        #endregion

        /// <summary>
        /// Shared by both combos: false means the next SelectionChanged is the handler's own reset
        /// and must only turn the flag back on.
        /// </summary>
        private bool handleSelection = true;
        public event SelectionChangedEventHandler MoreComboBoX;
        private void SetViewCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.handleSelection)
            {
                if (MoreComboBoX != null)
                {
                    // The first argument is the picked item's text, not the combo.
                    MoreComboBoX(SetViewCombo.SelectedItem.ToString(), e);
                }
                // Reset the combobox back to the old value.
                ComboBox c = sender as ComboBox;
                // Setting SelectedItem below raises SelectionChanged again at once. With the flag
                // false, that call only sets it back to true. For example, picking an item when
                // nothing was selected raises MoreComboBoX, the reset sets the selection to null,
                // and the second call restores the flag.
                this.handleSelection = false;

                if (e.RemovedItems.Count > 0)
                {
                    c.SelectedItem = e.RemovedItems[0];
                }
                else
                {
                    c.SelectedItem = null;
                }
            }
            else
            {
                this.handleSelection = true;
            }
        }
        /// <summary>
        /// Works like SetViewCombo_SelectionChanged for the second combo and shares the same flag.
        /// </summary>
        private void SetViewCombo1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.handleSelection)
            {
                if (MoreComboBoX != null)
                {
                    MoreComboBoX(SetViewCombo1.SelectedItem.ToString(), e);
                }
                // Reset the combobox back to the old value.
                ComboBox c = sender as ComboBox;
                this.handleSelection = false;

                if (e.RemovedItems.Count > 0)
                {
                    c.SelectedItem = e.RemovedItems[0];
                }
                else
                {
                    c.SelectedItem = null;
                }
            }
            else
            {
                this.handleSelection = true;
            }
        }

        private void EightCharControl1_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys that match none of these tests pass through the empty branch. Matching keys are
            // marked handled, so the control never receives them. This covers the listed plain and
            // Shift keys and Ctrl reported with system key V.
            if (!(e.Key == Key.OemPipe)
                && !(e.Key == Key.Oem2)
                && !(e.Key == Key.Divide)
                && !(e.Key == Key.Multiply)
                && !(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemSemicolon)
                && !(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8)
                && !(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2)
                && !(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7)
                && !(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma)
                && !(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod)
                && !(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPipe)
                && !((e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl) && e.SystemKey == Key.V)) // ctrl + v
            {

            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Deactivates the view model, drops the grid's data source, removes the grid and its name
        /// from grd, and clears DataContext. Errors are logged and not thrown again.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                    vm.ViewModelDeactivate();

                BaseSetGrid.DataSource = null;

                // This runs only while the grid is still a child, so a second Closing skips both
                // the unregister and the remove.
                if (grd.Children.Contains(BaseSetGrid))
                {
                    grd.UnregisterName("BaseSetGrid");
                    grd.Children.Remove(BaseSetGrid);
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, under the Base_Sets screen type.
                Logger.Error(Logger.ScreenType.Base_Sets, "BaseSetsView", ex.Message.ToString());
            }
        }
    }
}
