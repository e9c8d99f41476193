/*
 * Code-behind for the systems screen, which holds a summary grid and a detailed grid of the same
 * systems. The constructor sets hyperlink and frozen columns and hooks the grids' link clicks and
 * edit-ending events. The add combos raise MoreComboBoX, which asks the view model to create a
 * system, and then snap back to their earlier selection. On Loaded it finds the view model, binds
 * the transmit-power columns to one view-model flag, and hooks deactivation. On deactivation,
 * Closing detaches both grids and clears the DataContext.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using RPM2_Utilities;
using RPM2_ViewModel;
using RPM2_View.CustomControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Interaction logic for SystemsView.xaml
    /// </summary>
    public partial class SystemsView : UserControl
    {
        /// <summary>
        /// Set on Loaded from the view-model locator and read by Closing. It stays null until the
        /// view has loaded once.
        /// </summary>
        SystemsViewModel vm;

        /// <summary>
        /// Shared by both add combos. It is false only while a handler's own reset of SelectedItem
        /// is raising a second SelectionChanged, so that echo is not treated as a new pick.
        /// </summary>
        private bool handleSelection = true;

        public SystemsView()
        {
            this.InitializeComponent();
            // Column index 2 is the link column in both grids. Clicks on it reach
            // SystemGrid_HyperlinkClick.
            this.SystemGrid.HyperLinkColumnIndex = new int[1] { 2 };
            this.SystemsDetailedGrid.HyperLinkColumnIndex = new int[1] { 2 };
            // The first four columns of the detailed grid stay in place when it scrolls sideways.
            this.SystemsDetailedGrid.FreezColumnIndex = new int[4] { 0, 1, 2, 3 };
            // The first field of each grid's first layout is hidden. This relies on
            // InitializeComponent having already created the layouts.
            this.SystemGrid.RPMGenericGrid.FieldLayouts[0].Fields[0].Visibility = Visibility.Hidden;
            this.SystemsDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[0].Visibility = Visibility.Hidden;
            this.Loaded += new RoutedEventHandler(this.SystemsView_Loaded);
            SystemGrid.HyperlinkClick += SystemGrid_HyperlinkClick;
            SystemsDetailedGrid.HyperlinkClick += SystemGrid_HyperlinkClick;
            // A pick in the add combos creates a system of the kind the item's Tag names.
            this.MoreComboBoX += (sender, e) =>
            {
                // Only the first added item counts. A pick that is not a ComboBoxItem, or has no
                // Tag, does nothing. The sender, which is the item's text, is ignored here.
                ComboBoxItem item = e.AddedItems.Count > 0 ? e.AddedItems[0] as ComboBoxItem : null;
                if (item != null && item.Tag != null)
                    (this.DataContext as SystemsViewModel)?.CreateSystems(item.Tag);
            };

            // Both grids share one edit-ending check, so the OpenSky rule applies in the summary
            // and detailed views alike.
            this.SystemGrid.EditHandler += new EventHandler<Infragistics.Windows.DataPresenter.Events.EditModeEndingEventArgs>(this.SystemGrid_EditHandler);
            this.SystemsDetailedGrid.EditHandler += new EventHandler<Infragistics.Windows.DataPresenter.Events.EditModeEndingEventArgs>(this.SystemGrid_EditHandler);
        }

        /// <summary>
        /// A double-click on a system's link opens that system: the grid around the clicked cell
        /// has put the row's system in its HyperLinkSelectedObject.
        /// </summary>
        private void SystemGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            // Walks up from the clicked element to the nearest RPMDataGrid. The view model is
            // looked up again here instead of using vm, so this works even before Loaded has set
            // that field.
            RPMDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(RPMDataGrid), false) as RPMDataGrid;
            if (grid != null)
                (Caliburn.Micro.ViewModelLocator.LocateForView(this) as SystemsViewModel)?.HyperLinkClick(grid.HyperLinkSelectedObject);
        }

        /// <summary>
        /// When a cell in an OpenSkySystem row leaves edit mode, a new value whose text is exactly
        /// "1" or "0" is refused. A translated message appears, the editor gets back the cell's
        /// stored value, and editing ends without accepting the change. For example, typing 1
        /// reverts the cell, while 01 or 2 passes this check.
        /// </summary>
        private void SystemGrid_EditHandler(object sender, Infragistics.Windows.DataPresenter.Events.EditModeEndingEventArgs e)
        {
            object dataItem = e.Cell.Record.DataItem;
            if (dataItem != null && dataItem is OpenSkySystem)  {
                if(e.Editor != null && e.Editor.Value != null && (e.Editor.Value.ToString() == "1" || e.Editor.Value.ToString() == "0"))  {
                    RPMMessageBox.Show(Translator.Translate.Translate("OpenSkyValidation").ToString(), MessageBoxButton.OK);
                    e.Editor.Value = e.Cell.Value;
                    e.Editor.EndEditMode(false, false);
                }              
            }
        }

     /// <summary>
     /// Runs every time the view is loaded. It wires the view model, binds column visibility, shows
     /// the order buttons and sets the first focus, with optional timing logs around the whole
     /// step.
     /// </summary>
     private void SystemsView_Loaded(object sender, RoutedEventArgs e)
        {
            
            System.DateTime dateTime;

            this.vm = (SystemsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            if (vm != null)
            {
                // Removing the handler before adding it means a second Loaded does not subscribe
                // Closing twice.
                vm.AttemptingDeactivation -= new EventHandler<Caliburn.Micro.DeactivationEventArgs>(Closing);
                vm.AttemptingDeactivation += new EventHandler<Caliburn.Micro.DeactivationEventArgs>(Closing);
            }



            // With the timing flag set, a start time and an end time are logged around this
            // handler, formatted as HH:mm:ss.fff in the invariant culture.
            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                dateTime = System.DateTime.Now;
                Logger.Log(RPMLogType.LIGHT, string.Format("Navigating to system start time : "), dateTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }

            

            // The Source is the DataContext as it is at this moment, so a later DataContext change
            // does not redirect the binding. True maps to Visible and false to Collapsed.
            Binding binding1 = new Binding();
            binding1.Converter = new BooleanToVisibilityConverter();
            binding1.Source = this.DataContext;
            binding1.Path = new PropertyPath("ControlVisibilityOfTxPowerLevel");
            binding1.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            // The ten Mobile power columns follow binding1. One Binding instance can be set on
            // several targets.
            string[] visCol = new string[10]
            {
              "Mobile_VHFLow",
              "Mobile_VHFHigh",
              "Mobile_UHFLow",
              "Mobile_UHFHigh",
              "Mobile_700Low",
              "Mobile_700High",
              "Mobile_800Low",
              "Mobile_800High",
              "Mobile_900Low",
              "Mobile_900High"
            };

            foreach (string columnName in visCol)
            {
                // The null check skips any name that the detailed grid's first layout does not
                // have.
                if (SystemsDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[columnName] != null)
                    BindingOperations.SetBinding(SystemsDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[columnName], FieldItem.VisibilityProperty, binding1);
            }

            // The Portable columns read the same ControlVisibilityOfTxPowerLevel flag through the
            // inverse converter, so one flag drives both column sets.
            Binding binding2 = new Binding();
            binding2.Converter = new Converters.InverseBoolToVisibilityConverter();
            binding2.Source = this.DataContext;
            binding2.Path = new PropertyPath("ControlVisibilityOfTxPowerLevel");
            binding2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            string[] visCol2 = new string[10]
            {
              "Portable_VHFLow",
              "Portable_VHFHigh",
              "Portable_UHFLow",
              "Portable_UHFHigh",
              "Portable_700Low",
              "Portable_700High",
              "Portable_800Low",
              "Portable_800High",
              "Portable_900Low",
              "Portable_900High"
            };

            foreach (string columnName in visCol2)
            {
                if (SystemsDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[columnName] != null)
                    BindingOperations.SetBinding(SystemsDetailedGrid.RPMGenericGrid.FieldLayouts[0].Fields[columnName], FieldItem.VisibilityProperty, binding2);
            }

            // Both grids show their order buttons. Column resizing is turned off only in the
            // summary grid.
            this.SystemGrid.BtnUpdateOrder.Visibility = Visibility.Visible;
            this.SystemsDetailedGrid.BtnUpdateOrder.Visibility = Visibility.Visible;
            this.SystemGrid.xamDataGrid1.FieldSettings.AllowResize = new bool?(false);
            // When there are no systems yet, focus goes to the add combo.
            if (this.vm != null && !vm.HasSystems)
            {
                SystemViewCombo1.Focus();
            }          

            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                dateTime = System.DateTime.Now;
                Logger.Log(RPMLogType.LIGHT, string.Format("Navigating system end time : "), dateTime.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }

        }

        /// <summary>
        /// Opens the toggle button's own context menu just below the button, like a drop-down menu.
        /// </summary>
        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            (sender as ToggleButton).ContextMenu.IsEnabled = true;
            (sender as ToggleButton).ContextMenu.PlacementTarget = sender as ToggleButton;
            (sender as ToggleButton).ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            (sender as ToggleButton).ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// The move buttons hand the click, with its original sender, to the grid's own move
        /// handlers.
        /// </summary>
        private void MoveDown_Click(object sender, RoutedEventArgs e) => SystemGrid.BtnMoveDown_Click(sender, e);

        private void MoveUp_Click(object sender, RoutedEventArgs e) => SystemGrid.BtnMoveUp_Click(sender, e);

        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e) => SystemsDetailedGrid.BtnMoveDown_Click(sender, e);

        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e) => SystemsDetailedGrid.BtnMoveUp_Click(sender, e);

        /// <summary>
        /// Raised by both add combos with the picked item's text as the sender. The constructor
        /// turns it into CreateSystems.
        /// </summary>
        public event SelectionChangedEventHandler MoreComboBoX;

        /// <summary>
        /// The combo acts as a menu. For example, picking B while A is selected raises MoreComboBoX
        /// for B, sets the flag to false and reselects A. That reselection runs this handler again,
        /// which only sets the flag back to true.
        /// </summary>
        private void SystemViewCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.handleSelection)
            {
                if (this.MoreComboBoX != null)
                    this.MoreComboBoX(this.SystemViewCombo.SelectedItem.ToString(), e);
                ComboBox comboBox = (ComboBox)sender;
                this.handleSelection = false;
                // With no earlier item, the selection is cleared instead. Clearing also causes one
                // echo event, which resets the flag.
                if (e.RemovedItems.Count > 0)
                    comboBox.SelectedItem = e.RemovedItems[0];
                else
                    comboBox.SelectedItem = null;
            }
            else
                this.handleSelection = true;
        }

        /// <summary>
        /// Same menu behaviour as SystemViewCombo_SelectionChanged, for the second combo. It shares
        /// the same handleSelection flag.
        /// </summary>
        private void SystemViewCombo1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.handleSelection)
            {
                if (this.MoreComboBoX != null)
                    this.MoreComboBoX(this.SystemViewCombo1.SelectedItem.ToString(), e);
                ComboBox comboBox = (ComboBox)sender;
                this.handleSelection = false;
                if (e.RemovedItems.Count > 0)
                    comboBox.SelectedItem = e.RemovedItems[0];
                else
                    comboBox.SelectedItem = null;
            }
            else
                this.handleSelection = true;
        }

        /// <summary>
        /// Blocks the Space key in the text boxes that use this handler.
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        /// <summary>
        /// Runs when the view model tries to deactivate. It tells the view model first, then drops
        /// each grid's data source and takes both grids out of LimittedGrid. Any exception is
        /// logged with its message and not passed on.
        /// </summary>
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    this.vm.ViewModelDeactivate();
                }

                SystemGrid.DataSource = null;

                if (LimittedGrid.Children.Contains(SystemGrid))
                {
                    // The name is removed from the name scope together with the element. The
                    // Contains check makes a second deactivation skip this step.
                    LimittedGrid.UnregisterName("SystemGrid");
                    LimittedGrid.Children.Remove(SystemGrid);
                }

                SystemsDetailedGrid.DataSource = null;

                if (LimittedGrid.Children.Contains(SystemsDetailedGrid))
                {
                    LimittedGrid.UnregisterName("SystemsDetailedGrid");
                    LimittedGrid.Children.Remove(SystemsDetailedGrid);
                }
                // The DataContext is cleared last, after the view model has been told and the
                // grids have been detached.
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.VIEW, "SystemsView", new object[]
                {
            ex.Message.ToString()
                }
                );
            }

        }
    }   
}
