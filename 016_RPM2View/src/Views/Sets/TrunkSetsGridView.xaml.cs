/*
 * Code-behind for a WPF control that shows trunk sets in two RPMDataGrid instances, a detailed
 * grid and a limited grid, and passes user actions to a TrunkSetsGridViewModel obtained from
 * ViewModelLocator. The constructor only configures the grids and hooks events. Loaded then finds
 * the view model, subscribes to its AttemptingDeactivation and adjusts both grids when
 * IsPageGlobal is set. Grid event handlers re-sync combo boxes, activate right-clicked rows,
 * filter keys and refresh sort positions. Closing runs only after Loaded has subscribed it; it
 * unsubscribes, deactivates the view model and detaches both grids from their panels and data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;
using System.Windows.Input;
using Infragistics.Windows.Controls;
using System.Windows.Threading;
using RPM2_ViewModel;
using Caliburn.Micro;
using RPM2_View.CustomControl;

namespace RPM2_View.Views.Sets
{
    public partial class TrunkSetsGridView : UserControl
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Set in Loaded and read by the key filter and Closing. It stays null until Loaded runs,
        /// so both of those check it first.
        /// </summary>
        private TrunkSetsGridViewModel trunkSetGridvm;

        public TrunkSetsGridView()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, "TrunkSetsGridView", "TrunkSetsGridView()");
            InitializeComponent();
            // Column 1 of both grids is the hyperlink column that raises HyperlinkClick. Only the
            // detailed grid also gets FreezColumnIndex 0, 1 and 2.
            TrunkFrqGridDetailed.HyperLinkColumnIndex = new int[] { 1 };
            TrunkFrqGridDetailed.FreezColumnIndex = new int[] { 0, 1, 2 };
            TrunkFrqGridLimitted.HyperLinkColumnIndex = new int[] { 1 };
            // Field 0 is hidden but stays in the collection, so index 3 used in Loaded still
            // counts it.
            TrunkFrqGridDetailed.FieldCollection[0].Visibility = Visibility.Hidden;
            TrunkFrqGridLimitted.FieldCollection[0].Visibility = Visibility.Hidden;
            this.TrunkFrqGridDetailed.MoveDownButtonVisibility = System.Windows.Visibility.Collapsed;
            this.TrunkFrqGridDetailed.MoveUpButtonVisibility = System.Windows.Visibility.Collapsed;
            this.TrunkFrqGridLimitted.MoveDownButtonVisibility = System.Windows.Visibility.Collapsed;
            this.TrunkFrqGridLimitted.MoveUpButtonVisibility = System.Windows.Visibility.Collapsed;
            this.TrunkFrqGridDetailed.BrowseButtonVisibility = System.Windows.Visibility.Collapsed;
            this.TrunkFrqGridLimitted.BrowseButtonVisibility = System.Windows.Visibility.Collapsed;
            this.TrunkFrqGridLimitted.BtnExport.Visibility = Visibility.Hidden;
            this.TrunkFrqGridDetailed.UpdateOrderButtonVisibility = System.Windows.Visibility.Collapsed;
            this.TrunkFrqGridLimitted.UpdateOrderButtonVisibility = System.Windows.Visibility.Collapsed;
            this.TrunkFrqGridDetailed.BtnExport.Visibility = Visibility.Hidden;
            // Both grids share one handler, which works out which grid was clicked from the
            // sender.
            TrunkFrqGridLimitted.HyperlinkClick += SetGrid_HyperlinkClick;
            TrunkFrqGridDetailed.HyperlinkClick += SetGrid_HyperlinkClick;
            // All view-model work waits for Loaded; the constructor only touches the grids.
            Loaded += TrunkSetsGridView_Loaded;
            Logger.TraceExitMethod(Logger.ScreenType.Sets, "TrunkSetsGridView", "TrunkSetsGridView()");

        }
        /// <summary>
        /// A double-click on a set's link opens that set: the grid around the clicked cell has put
        /// the row's set in its HyperLinkSelectedObject.
        /// </summary>
        private void SetGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            // Walks up from the clicked element to the enclosing RPMDataGrid, so one handler
            // serves either grid. The view model is located again here rather than read from the
            // field, and the ?. skips the call when the locator gives null or another type.
            RPMDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(RPMDataGrid), false) as RPMDataGrid;
            if (grid != null)
                (ViewModelLocator.LocateForView(this) as TrunkSetsGridViewModel)?.HyperLinkClick(grid.HyperLinkSelectedObject);
        }

        /// <summary>
        /// On TrunkSetsGridView_Loaded getting the instance of TrunkSetsGridViewModel
        /// and then register the closing event in it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrunkSetsGridView_Loaded(object sender, RoutedEventArgs e)
        {
            // The direct cast throws if the locator returns a different type; a null result falls
            // through to the check below.
            trunkSetGridvm = (TrunkSetsGridViewModel)ViewModelLocator.LocateForView(this);
            if (trunkSetGridvm != null)
            {
                trunkSetGridvm.AttemptingDeactivation += Closing;

                // In global mode, field 3 is hidden in both grids and their Save and Cancel
                // buttons are shown.
                if (trunkSetGridvm.IsPageGlobal)
                {
                    TrunkFrqGridLimitted.FieldCollection[3].Visibility = Visibility.Hidden;
                    TrunkFrqGridDetailed.FieldCollection[3].Visibility = Visibility.Hidden;
                    TrunkFrqGridLimitted.BtnSave.Visibility = Visibility.Visible;
                    TrunkFrqGridLimitted.BtnCancel.Visibility = Visibility.Visible;
                    TrunkFrqGridDetailed.BtnSave.Visibility = Visibility.Visible;
                    TrunkFrqGridDetailed.BtnCancel.Visibility = Visibility.Visible;

                }

                // Empties any highlighted sets left in the view model, so rows start unhighlighted
                // on each load.
                if (trunkSetGridvm.HighLightedTrunkSets.Count > 0)
                {
                    trunkSetGridvm.HighLightedTrunkSets.Clear();
                }
            }
            // Outside the null check, so column resizing in the detailed grid is switched off even
            // when no view model was found.
            TrunkFrqGridDetailed.xamDataGrid1.FieldSettings.AllowResize = false;
        }

        #endregion
        #region  Change Events
       
        /// <summary>
        /// This methos is to perform the required action when comboBox selection
        /// changes, this is required for the combo boxes on grid.
        /// </summary>
        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores events raised by non-combo sources and combos whose text is empty.
            ComboBox combobox = e.Source as ComboBox;
            if (combobox != null && !string.IsNullOrEmpty(combobox.Text))
            {
                // Queued at ApplicationIdle so the reset runs after higher-priority work has
                // finished, including the selection change now in progress.
                Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
                {
                    SetComboThread(combobox);
                }), DispatcherPriority.ApplicationIdle, null);
            }
        }
        /// <summary>
        /// This Method sets the selected index ompbo box.
        /// </summary>
        /// <param name="comboBox"></param>
        private void SetComboThread(ComboBox comboBox)
        {

            if (comboBox.DataContext != null)
            {
                // Inside a grid cell, the combo's DataContext is the DataRecord, and its DataItem
                // is the row's TrunkSetViewModel. The casts throw if either is something else.
                TrunkSetViewModel setViewModel = (TrunkSetViewModel)((DataRecord)comboBox.DataContext).DataItem;

                if (setViewModel != null)
                {
                    // Each named combo maps to one property: 2 to CcLimit, 3 to BaudRate, 1 to
                    // BandWidth. The property is written back when SelectedIndex is above 0, or is
                    // 0 with a non-null property. Example: SelectedIndex -1 or 0 with BaudRate
                    // null leaves the combo as it is.
                    if (comboBox.Name == "combRelativeSource2")
                    {
                        if (comboBox.SelectedIndex > 0 ||
                            (comboBox.SelectedIndex == 0 && setViewModel.CcLimit != null))
                        {
                            comboBox.SelectedValue = setViewModel.CcLimit;
                        }
                    }
                    if (comboBox.Name == "combRelativeSource3")
                    {
                        if (comboBox.SelectedIndex > 0 ||
                            (comboBox.SelectedIndex == 0 && setViewModel.BaudRate != null))
                        {
                            comboBox.SelectedValue = setViewModel.BaudRate;
                        }
                    }
                    if (comboBox.Name == "combRelativeSource1")
                    {
                        if (comboBox.SelectedIndex > 0 ||
                            (comboBox.SelectedIndex == 0 && setViewModel.BandWidth != null))
                        {
                            comboBox.SelectedValue = setViewModel.BandWidth;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This is the method to make the right selected row initial record when
        /// right mouse button is clicked instead on mouse move.
        /// </summary>
        private void TunkFrqGrid_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
                Logger.TraceEnterMethod(Logger.ScreenType.Sets, "TrunkSetsGridView", "TrunkSetsGridView()");

                // Climbs from the clicked element to its row presenter; a right-click outside any
                // row gives null and changes nothing.
                DataRecordPresenter record = (Infragistics.Windows.Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject,
                    typeof(DataRecordPresenter), false)) as DataRecordPresenter;

                if (null != record)
                {
                    // Makes the right-clicked row the active record before any context action uses
                    // the active record.
                    record.IsActive = true;
                    Logger.Debug(Logger.ScreenType.Sets, "TrunkSetsGridView", "TrunkSetsGridView()", "Record is active");
                }

                Logger.TraceExitMethod(Logger.ScreenType.Sets, "TrunkSetsGridView", "TunkFrqGrid_MouseRightButtonDown(object sender, MouseButtonEventArgs e)");
           
        }
        #endregion
        #region Dependency Property

        public bool ShowLimittedGridView
        {
            get { return (bool)GetValue(ShowLimittedGridViewProperty); }
            set { SetValue(ShowLimittedGridViewProperty, value); }
        }

        /// <summary>
        /// Registered with default false and read and written through the ShowLimittedGridView
        /// wrapper above.
        /// </summary>
        public static readonly DependencyProperty ShowLimittedGridViewProperty = DependencyProperty.Register("ShowLimittedGridView", typeof(bool), typeof(TrunkSetsGridView), new UIPropertyMetadata(false));

        #endregion
        #region Begin Events

        private int _trunkSetsCount;
        /// <summary>
        /// A plain CLR property with no change notification, so bindings will not see values set
        /// after they first read it.
        /// </summary>
        public int TrunkSetsCount
        {
            get
            {
                return _trunkSetsCount;
            }
            set
            {
                _trunkSetsCount = value;
            }
        }
        /// <summary>
        /// Method to handle the "/" and "*" alphanumeric values in the text in the specific grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EightCharControl1_KeyDown(object sender, KeyEventArgs e)
        {
            // Filtering applies only in global mode, and only once Loaded has found the view
            // model.
            if (trunkSetGridvm != null && (trunkSetGridvm.IsPageGlobal))
            {
                // Blocks the listed keys by marking them handled. The Shift cases compare
                // Modifiers for equality, so they match only when Shift is the sole modifier;
                // Ctrl+Shift with the same key gets through.
                if (e.Key == Key.Oem5 || e.Key == Key.Oem2 || e.Key == Key.Divide || e.Key == Key.Multiply ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem5))
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Method to refresh the sort position of a record in the grid when it is reinitialized
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrunkFrqGridLimitted_InitializeRecordDirect(object sender, Infragistics.Windows.DataPresenter.Events.InitializeRecordEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, "TrunkSetsGridView", "TrunkFrqGridLimitted_InitializeRecordDirect(object sender, Infragistics.Windows.DataPresenter.Events.InitializeRecordEventArgs e)");

            // Only when an existing record is initialized again is it moved to where the current
            // sort places it; first-time initialization is left alone.
            if (e.ReInitialize)
            {
                e.Record.RefreshSortPosition();
            }

            Logger.TraceExitMethod(Logger.ScreenType.Sets, "TrunkSetsGridView", "TrunkFrqGridLimitted_InitializeRecordDirect(object sender, Infragistics.Windows.DataPresenter.Events.InitializeRecordEventArgs e)");
        }
        private void TrunkFrqGridLimitted_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, "TrunkSetsGridView", "TrunkFrqGridLimitted_Loaded(object sender, RoutedEventArgs e)");
            // Gives the limited grid keyboard focus once it is loaded.
            TrunkFrqGridLimitted.Focus();
            Logger.TraceExitMethod(Logger.ScreenType.Sets, "TrunkSetsGridView", "TrunkFrqGridLimitted_Loaded(object sender, RoutedEventArgs e)");
        }
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (trunkSetGridvm != null)
                {
                    // Unsubscribes first so the view model holds no reference back to this view,
                    // then lets it deactivate.
                    trunkSetGridvm.AttemptingDeactivation -= Closing;
                    trunkSetGridvm.ViewModelDeactivate();
                }

                // Clearing both data sources detaches the grids from the view model's collections
                // before they are removed.
                TrunkFrqGridDetailed.DataSource = null;
                TrunkFrqGridLimitted.DataSource = null;
                // The Contains checks make the unregister-and-remove step run once per grid;
                // unregistering a name that is not registered throws.
                if (LimittedGridView.Children.Contains(TrunkFrqGridLimitted))
                {
                    LimittedGridView.UnregisterName("TrunkFrqGridLimitted");
                    LimittedGridView.Children.Remove(TrunkFrqGridLimitted);
                }
                if (DetailedGridView.Children.Contains(TrunkFrqGridDetailed))
                {
                    DetailedGridView.UnregisterName("TrunkFrqGridDetailed");
                    DetailedGridView.Children.Remove(TrunkFrqGridDetailed);
                }
                // Clearing DataContext cuts the last binding link between this view and its view
                // model.
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failure here does not stop the
                // deactivation that raised the event.
                Logger.Error(Logger.ScreenType.Sets, "Trunk Sets Grid View", ex.Message.ToString(),
                                       ex.StackTrace.ToString());
            }

        }
        #endregion
    }
}
