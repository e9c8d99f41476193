/*
 * Code-behind for the detail page of an individual call set; it shows the set's IndividualCalls in
 * one grid and tidies up when the view model deactivates. The constructor shapes the grid and
 * subscribes to Loaded and to the grid's global-set check. Loaded finds the
 * IndividualCallSetDetailedPageViewModel, binds the grid and hooks AttemptingDeactivation to
 * Closing, which unhooks it and detaches the grid. Move up and move down let the grid reorder rows
 * and then have the view model reset the order. A combo change in a row is re-applied from that
 * row's call at idle priority.
 */
using Caliburn.Micro; using Microsoft.Win32; using RPM2_Utilities; using RPM2_ViewModel; using System; using System.Collections;
using System.Collections.Generic; using System.Collections.ObjectModel; using System.Windows; using System.Windows.Controls; using System.Windows.Input;
using System.Windows.Media; using Infragistics.Windows.DataPresenter.Events; using System.Windows.Interactivity; using System.IO; using System.Text;
using System.Threading.Tasks; using System.Threading; using Application = System.Windows.Application; using DataGrid = Infragistics.Windows.DataPresenter.XamDataGrid;
using Infragistics.Windows.DataPresenter; using System.Windows.Threading;
namespace RPM2_View.Views.Sets { public partial class IndividualCallSetDetailedPageView : UserControl {
private IndividualCallSetDetailedPageViewModel vm;
/// <summary>
/// After InitializeComponent the grid's Browse and more-combo controls are collapsed and Export is
/// hidden. Column 0 is hidden, column 9 is shown, and columns 0 to 2 are frozen so they stay in
/// view while the rest scroll sideways.
/// </summary>
public IndividualCallSetDetailedPageView() { Logger.TraceEnterMethod(Logger.ScreenType.Zones, nameof(IndividualCallSetDetailedPageView), new object[] {
nameof(IndividualCallSetDetailedPageView) + "()" }); InitializeComponent(); IndividualCallDetailedPageView.
BrowseButtonVisibility = Visibility.Collapsed; IndividualCallDetailedPageView.MoreComboEditorVisibility =
Visibility.Collapsed; IndividualCallDetailedPageView.BtnExport.Visibility = Visibility.Hidden;
IndividualCallDetailedPageView.FieldCollection[0].Visibility = Visibility.Hidden;
IndividualCallDetailedPageView.FieldCollection[9].Visibility = Visibility.Visible;
IndividualCallDetailedPageView.FreezColumnIndex = new[] { 0, 1, 2 }; Loaded +=
IndividualCallSetDetailedPageView_Loaded; IndividualCallDetailedPageView.GlobalsetCheckGridHandler +=
IndividualCallDetailedPageView_GlobalsetCheckGridHandler; Logger.TraceExitMethod(Logger.ScreenType.Zones, nameof(IndividualCallSetDetailedPageView), new object[] {
nameof(IndividualCallSetDetailedPageView) + "()" }); } ~IndividualCallSetDetailedPageView() {
// The finalizer removes the handler that the constructor added to the grid.
IndividualCallDetailedPageView.GlobalsetCheckGridHandler -=
IndividualCallDetailedPageView_GlobalsetCheckGridHandler; }

    /// <summary>
    /// Each time the grid raises this event, its IsGlobalset flag is refreshed from
    /// IsGlobalSetModified on the view model's set data.
    /// </summary>
    private void IndividualCallDetailedPageView_GlobalsetCheckGridHandler(object sender, RoutedEventArgs e)
    { IndividualCallDetailedPageView.IsGlobalset = ((IndividualCallSetDetailedPageViewModel)
        ViewModelLocator.LocateForView(this)).IndividualCallSetData.IsGlobalSetModified(); }

    private void IndividualCallSetDetailedPageView_Loaded(object sender, RoutedEventArgs e)
    {
        Logger.TraceEnterMethod(Logger.ScreenType.Zones, nameof(IndividualCallSetDetailedPageView), new object[]
        { nameof(IndividualCallSetDetailedPageView) + "_Loaded(object sender, RoutedEventArgs e)" });
        // Focus goes to the set name box first. The view model is kept in the field so that
        // Closing unsubscribes from the same instance.
        Setname.Focus(); vm = ViewModelLocator.LocateForView(this) as IndividualCallSetDetailedPageViewModel;
        if (vm != null) vm.AttemptingDeactivation += Closing;
        // Any selection left from an earlier visit is cleared before the grid is bound.
        if (vm != null && vm.IndividualCallSetData != null && vm.IndividualCallSetData.
            SelectedIndividualCalls != null && vm.IndividualCallSetData.SelectedIndividualCalls.Count > 0)
        {
            vm.IndividualCallSetData.SelectedIndividualCalls.Clear();
        }
        if (vm != null && vm.IndividualCallSetData != null)
        {
            // The grid is bound only when the set data exists; otherwise it keeps whatever source
            // it had.
            IndividualCallDetailedPageView.DataSource = vm.IndividualCallSetData.IndividualCalls;
        }
        RPMFocusManager.SetFocus(); Logger.TraceExitMethod(Logger.ScreenType.Zones, nameof(
            IndividualCallSetDetailedPageView), new object[] { nameof(IndividualCallSetDetailedPageView) +
            "_Loaded(object sender, RoutedEventArgs e)" });
        //Hiding the Wan Name Column in individual Call Globalset detail page
        if (vm != null && vm.IndividualCallSetData != null && vm.IndividualCallSetData.IsGlobalSetPage)
        {
            IndividualCallDetailedPageView.FieldCollection["SelectedP25WanName"].Visibility = Visibility.Hidden;
        }
        //Freezing issue fixed by resetting the AllowResize property
        IndividualCallDetailedPageView.xamDataGrid1.FieldSettings.AllowResize = false;

    }

    /// <summary>
    /// Unsubscribes first, so a repeated deactivation does not run this twice. It then detaches the
    /// grid from its data, unregisters its name, removes it from its panel and clears the
    /// DataContext. The Contains check turns a second removal into a no-op, and any exception is
    /// logged and not rethrown.
    /// </summary>
    private void Closing(object sender, DeactivationEventArgs closing)
    { try { if (vm != null) { vm.AttemptingDeactivation -= Closing; vm.ViewModelDeactivate(); }
    IndividualCallDetailedPageView.DataSource = null; if (IndividualCallDetailedView.Children.Contains(
        IndividualCallDetailedPageView)) { IndividualCallDetailedView.UnregisterName(
            "IndividualCallDetailedPageView"); IndividualCallDetailedView.Children.Remove(
            IndividualCallDetailedPageView); } this.DataContext = null; } catch (Exception ex)
    { Logger.Error(Logger.ScreenType.Zones, "Individual Call Set Detailed View", new object[] { ex.Message.
        ToString(), ex.StackTrace.ToString() }); } } private void Setname_KeyDown(object sender, KeyEventArgs e) {
    // On a global page this swallows the \ and / main keys and numpad / and *. With Shift as the
    // only modifier it also swallows the keys that give : * ? " < > | on a US layout; other pages
    // accept every key.
    var vm = ViewModelLocator.LocateForView(this) as IndividualCallSetDetailedPageViewModel;
    if (vm.IsPageGlobal) { if (e.Key == Key.Oem5 || e.Key == Key.Oem2 || e.Key == Key.Divide || e.Key ==
        Key.Multiply || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1) || (Keyboard.Modifiers ==
        ModifierKeys.Shift && e.Key == Key.D8) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2) ||
        (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7) || (Keyboard.Modifiers == ModifierKeys.Shift &&
        e.Key == Key.OemComma) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) ||
        (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem5)) e.Handled = true; } }

    private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
    {
        Logger.TraceEnterMethod(Logger.ScreenType.Zones, nameof(IndividualCallSetDetailedPageView), new object[]
        { nameof(DetailedMoveDown_Click) +
            "(object sender, RoutedEventArgs e)" }); IndividualCallDetailedPageView.BtnMoveDown_Click(sender, e);
        // ResetOrder is called after the grid has moved the row, so it runs on the rows in their
        // new positions.
        vm.ResetOrder(); Logger.TraceExitMethod(Logger.ScreenType.Zones, nameof(IndividualCallSetDetailedPageView),
        new object[] { nameof(DetailedMoveDown_Click) +
            "(object sender, RoutedEventArgs e)" });
    }
    private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
    {
        Logger.TraceEnterMethod(Logger.ScreenType.Zones, nameof(IndividualCallSetDetailedPageView), new object[]
        { nameof(DetailedMoveUp_Click) + "(object sender, RoutedEventArgs e)" });
        // As with move down, the view model resets the order only after the grid's move.
        IndividualCallDetailedPageView.BtnMoveUp_Click(sender, e); vm.ResetOrder(); Logger.TraceExitMethod(
            Logger.ScreenType.Zones, nameof(IndividualCallSetDetailedPageView), new object[] { nameof(
            DetailedMoveUp_Click) + "(object sender, RoutedEventArgs e)" });
    }
    private void DetailedInsert_Click(object sender, RoutedEventArgs e)
    {
        Logger.TraceEnterMethod(Logger.ScreenType.Zones, nameof(IndividualCallSetDetailedPageView), new object[]
        { nameof(DetailedInsert_Click) + "(object sender, RoutedEventArgs e)" });
        // Insertion is handed to the grid's InsertRow with the same sender and arguments.
        IndividualCallDetailedPageView.InsertRow(sender, e); Logger.TraceExitMethod(Logger.ScreenType.Zones,
        nameof(IndividualCallSetDetailedPageView), new object[] { nameof(DetailedInsert_Click) +
        "(object sender, RoutedEventArgs e)" });
    }

    private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var comboBox = e.Source as ComboBox;
        if (comboBox != null)
        {
            // Posted at ApplicationIdle so the re-apply runs after the current selection change
            // and its bindings finish.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => { SetComboThread(comboBox); }),
            DispatcherPriority.ApplicationIdle, null);
        }
    }
    private void SetComboThread(ComboBox comboBox)
    {
        IndividualCall vObj = null;
        // Without a DataContext there is no row and nothing is done; otherwise the context is the
        // row's DataRecord, whose DataItem is the IndividualCall.
        if (comboBox.DataContext != null)
        {
            vObj = (IndividualCall)((Infragistics.Windows.DataPresenter.DataRecord)comboBox.DataContext).DataItem;
        }
        if (vObj != null)
        {
            // FireRaisePropertyChange is switched off for the write below and back on after it, so
            // whatever that flag governs is paused while the combo is reset.
            vObj.FireRaisePropertyChange = false;
            if (comboBox.Name == "combCallDisplay")
            {
                // With && binding tighter than ||, Display is re-applied when an item past the
                // first is selected, or when the first is selected and Display is non-null. Index
                // -1 is left alone.
                if (comboBox.SelectedIndex > 0 || comboBox.SelectedIndex == 0 && vObj.Display != null)
                {
                    comboBox.SelectedValue = vObj.Display;
                }
            }
            vObj.FireRaisePropertyChange = true;
        }
    }
}
 }
