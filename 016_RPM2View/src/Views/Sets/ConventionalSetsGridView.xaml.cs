/*
 * Code-behind for a view that shows conventional sets in two grids, a limited one and a detailed
 * one, and wires them to a ConventionalSetsGridViewModel found through Caliburn's
 * ViewModelLocator. The constructor sets up columns and hides toolbar controls on both grids, then
 * routes their hyperlink clicks to one handler. Loaded locates the view model, picks help pages
 * and columns by whether the page is global, and hooks AttemptingDeactivation to Closing, which
 * detaches both grids and the data context. A combo selection change in a grid row is re-applied
 * from that row's set at idle priority.
 */
using Caliburn.Micro; using Infragistics.Documents.Excel; using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DataPresenter; using Microsoft.Win32; using RPM2_Utilities; using
RPM2_ViewModel; using System; using System.Collections.Generic; using System.Collections.ObjectModel;
using System.Linq; using System.Windows; using System.Windows.Controls; using System.Windows.Input; using
System.Windows.Media; using Application = System.Windows.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Threading.Tasks; using System.Threading; using System.Windows.Threading;
using RPM2_View.CustomControl;
namespace RPM2_View.Views.Sets { public partial class ConventionalSetsGridView : UserControl { private
ConventionalSetsGridViewModel vm;
// ShowLimittedGridView as a DependencyProperty
public static readonly DependencyProperty ShowLimittedGridViewProperty =
        DependencyProperty.Register("ShowLimittedGridView", typeof(bool), typeof(ConventionalSetsGridView),
        new UIPropertyMetadata(false));

    /// <summary>
    /// CLR wrapper over ShowLimittedGridViewProperty; reads and writes go straight through GetValue
    /// and SetValue, so bindings and styles see the same value, which defaults to false.
    /// </summary>
    public bool ShowLimittedGridView
    {
        get => (bool)GetValue(ShowLimittedGridViewProperty);
        set => SetValue(ShowLimittedGridViewProperty, value);
    }

    public ConventionalSetsGridView()
    {
        // InitializeComponent has to run before the grid fields are touched, since it creates
        // ConvFrqGridLimitted and ConvFrqGridDetailed. Both grids then get column 1 as the
        // hyperlink column and column 0 hidden.
        Logger.TraceEnterMethod(Logger.ScreenType.Zones, nameof(ConventionalSetsGridView), new object[]
        { nameof(ConventionalSetsGridView) + "()" }); InitializeComponent(); ConvFrqGridLimitted.HyperLinkColumnIndex
        = new int[] { 1 }; ConvFrqGridLimitted.FieldCollection[0].Visibility = Visibility.Hidden;
        ConvFrqGridLimitted.MoveDownButtonVisibility = Visibility.Collapsed;
        ConvFrqGridLimitted.MoveUpButtonVisibility = Visibility.Collapsed;
        ConvFrqGridLimitted.BrowseButtonVisibility = Visibility.Collapsed;
        ConvFrqGridLimitted.UpdateOrderButtonVisibility = Visibility.Collapsed;
        ConvFrqGridLimitted.MoreComboEditorVisibility = Visibility.Collapsed;
        ConvFrqGridDetailed.HyperLinkColumnIndex = new int[] { 1 };
        // Only the detailed grid freezes columns 0 to 3, so they stay in view while its other
        // columns scroll sideways.
        ConvFrqGridDetailed.FreezColumnIndex = new int[] { 0, 1, 2, 3 };
        ConvFrqGridDetailed.FieldCollection[0].Visibility = Visibility.Hidden;
        ConvFrqGridDetailed.MoveDownButtonVisibility = Visibility.Collapsed;
        ConvFrqGridDetailed.MoveUpButtonVisibility = Visibility.Collapsed;
        ConvFrqGridDetailed.BrowseButtonVisibility = Visibility.Collapsed;
        ConvFrqGridDetailed.UpdateOrderButtonVisibility = Visibility.Collapsed;
        ConvFrqGridDetailed.MoreComboEditorVisibility = Visibility.Collapsed;
        // Both grids share one click handler, which finds the clicked grid from the sender.
        ConvFrqGridLimitted.HyperlinkClick += SetGrid_HyperlinkClick;
        ConvFrqGridDetailed.HyperlinkClick += SetGrid_HyperlinkClick;
        // The view model is looked up in Loaded, not in the constructor, and Closing undoes the
        // subscription made there.
        Logger.TraceExitMethod(Logger.ScreenType.Zones, nameof(ConventionalSetsGridView), new object[] {
        nameof(ConventionalSetsGridView) + "()" }); Loaded += ConventionalSetsGridView_Loaded; }

    private void EightCharControl1_KeyDown(object sender, KeyEventArgs e)
    {
        var vm = ViewModelLocator.LocateForView(this) as ConventionalSetsGridViewModel;
        if (vm.IsPageGlobal)
        {
            // On a global page these keys are swallowed: the \ and / main keys and numpad / and *.
            // With Shift as the only modifier, the keys that give : * ? " < > | on a US layout are
            // swallowed as well. Shift+Ctrl+8 still passes because Keyboard.Modifiers must equal
            // Shift exactly, and pages that are not global accept every key.
            if (e.Key == Key.Oem5 || e.Key == Key.Oem2 || e.Key == Key.Divide || e.Key ==
                Key.Multiply || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1) ||
                (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) || (Keyboard.Modifiers ==
                ModifierKeys.Shift && e.Key == Key.Oem2) || (Keyboard.Modifiers == ModifierKeys.Shift &&
                e.Key == Key.Oem7) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma)
                || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) ||
                (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem5))
                e.Handled = true;
        }
    }

    /// <summary>
    /// A double-click on a set's link opens that set: the grid around the clicked cell has put
    /// the row's set in its HyperLinkSelectedObject.
    /// </summary>
    private void SetGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
    {
        // The visual tree is walked up from the sender to the enclosing RPMDataGrid. If none is
        // found the click is ignored, and the ?. also ignores it when no matching view model is
        // found.
        RPMDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(RPMDataGrid), false) as RPMDataGrid;
        if (grid != null)
            (ViewModelLocator.LocateForView(this) as ConventionalSetsGridViewModel)?.HyperLinkClick(grid.HyperLinkSelectedObject);
    }

    private void ConventionalSetsGridView_Loaded(object sender, RoutedEventArgs e)
    {
        // The view model is kept in the field so that Closing unsubscribes from the same instance.
        vm = ViewModelLocator.LocateForView(this) as ConventionalSetsGridViewModel;
        if (vm != null)
            vm.AttemptingDeactivation += Closing;
        // The default help pages are set first and replaced below on a global page, so both grids
        // carry one pair or the other.
        ConvFrqGridLimitted.DeleteHelpString = "Delete_CF.htm"; ConvFrqGridLimitted.DuplicateHelpString =
            "Copy_CF.htm"; ConvFrqGridDetailed.DeleteHelpString = "Delete_CF.htm";
        ConvFrqGridDetailed.DuplicateHelpString = "Copy_CF.htm";
        // Save and Cancel are made visible only on global pages; on other pages they keep whatever
        // the XAML gives them. Column index 3 is hidden on both grids here.
        if (vm != null && vm.IsPageGlobal)
        {
            ConvFrqGridLimitted.DeleteHelpString = "Delete_Globalset.htm";
            ConvFrqGridLimitted.DuplicateHelpString = "Duplicate_Globalset.htm";
            ConvFrqGridDetailed.DeleteHelpString = "Delete_Globalset.htm";
            ConvFrqGridDetailed.DuplicateHelpString = "Duplicate_Globalset.htm";
            // hiding Pri 2 Channel on globalset page
            ConvFrqGridLimitted.FieldCollection[3].Visibility = Visibility.Hidden; ConvFrqGridDetailed.
                FieldCollection[3].Visibility = Visibility.Hidden; ConvFrqGridLimitted.BtnSave.Visibility =
                Visibility.Visible; ConvFrqGridLimitted.BtnCancel.Visibility = Visibility.Visible;
            ConvFrqGridDetailed.BtnSave.Visibility = Visibility.Visible; ConvFrqGridDetailed.BtnCancel.
                Visibility = Visibility.Visible;
        }
        // Highlights left from an earlier visit are cleared each time the view loads.
        if (vm != null && vm.HighLightedConvSets.Count > 0)
            vm.HighLightedConvSets.Clear();
        // Column resizing is turned off on the detailed grid only, after the other settings are in
        // place.
        ConvFrqGridDetailed.xamDataGrid1.FieldSettings.AllowResize = false;

    }

    /// <summary>
    /// Runs when the view model is about to deactivate. It unsubscribes first, so a repeated
    /// deactivation does not run it twice, and then lets the view model clean up.
    /// </summary>
    private void Closing(object sender, DeactivationEventArgs closing)
    {
        if (vm != null)
        {
            vm.AttemptingDeactivation -= Closing; vm.ViewModelDeactivate();
        }
        try
        {
            // Each grid is cut from its data before its name is unregistered and it is taken out
            // of its panel. The Contains check turns a second run into a no-op. Any exception is
            // logged with message and stack trace and not rethrown.
            ConvFrqGridLimitted.DataSource = null; if (LimittedGridView.Children.Contains( ConvFrqGridLimitted
                )) { LimittedGridView.UnregisterName("ConvFrqGridLimitted"); LimittedGridView.Children.Remove
                        (ConvFrqGridLimitted); }
            ConvFrqGridDetailed.DataSource = null; if (DetailedGridView.Children.Contains(
                ConvFrqGridDetailed)) { DetailedGridView.UnregisterName("ConvFrqGridDetailed");
            DetailedGridView.Children.Remove(ConvFrqGridDetailed); }
            // The DataContext is cleared last, dropping the view's link to the view model.
            this.DataContext = null;
        }
        catch (Exception ex)
        { Logger.Error(Logger.ScreenType.Zones, "Conventional Sets Grid View", new object[] { ex.Message.ToString(),
                ex.StackTrace.ToString() }); }
    }
    private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // e.Source is used rather than sender, so the combo that changed is taken even when the
        // event reaches this handler from an enclosing element.
        var comboBox = e.Source as ComboBox;
        if (comboBox != null)
        {
            // Posted at ApplicationIdle so the re-apply runs after the current selection change
            // and its bindings have finished, not inside them.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => {
                SetComboThread(comboBox); }), DispatcherPriority.ApplicationIdle, null);
        }
    }

    private void SetComboThread(ComboBox comboBox)
    {
        if (comboBox != null && comboBox.DataContext != null)
        {
            // The combo sits in a grid row, so its DataContext is the row's DataRecord and
            // DataItem is that row's ConvSetViewModel.
            ConvSetViewModel vObj = (ConvSetViewModel)((DataRecord)comboBox.DataContext).DataItem;
            if (vObj != null)
            {
                if (comboBox.Name == "cmbPriority1Channelgrid")
                {
                    // && binds tighter than ||, so the stored channel is re-applied when an item
                    // past the first is selected, or when the first is selected and the set holds
                    // a channel. With SelectedIndex -1 nothing happens, and index 0 with a null
                    // SelectedPriority1ChannelData leaves the combo as it is.
                    if (comboBox.SelectedIndex > 0 || comboBox.SelectedIndex == 0 && vObj.
                        SelectedPriority1ChannelData != null)
                    {
                        comboBox.SelectedValue = vObj.SelectedPriority1ChannelData;
                    }
                }
                // The second priority channel combo and the alternate PTT combo follow the same
                // rule, matched by their XAML names.
                if (comboBox.Name == "cmbPriority2Channelgrid")
                {
                    if (comboBox.SelectedIndex > 0 || comboBox.SelectedIndex == 0 && vObj.
                        SelectedPriority2ChannelData != null)
                    {
                        comboBox.SelectedValue = vObj.SelectedPriority2ChannelData;
                    }
                }
                if (comboBox.Name == "cmbAlternatePTT")
                {
                    if (comboBox.SelectedIndex > 0 || comboBox.SelectedIndex == 0 && vObj.
                        SelectedAlternatePTTChannelData != null)
                    {
                        comboBox.SelectedValue = vObj.SelectedAlternatePTTChannelData;
                    }
                }
            }
        }
    }
}
 }
