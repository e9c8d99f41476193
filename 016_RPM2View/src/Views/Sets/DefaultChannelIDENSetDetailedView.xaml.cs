/*
 * Code-behind for the detailed editor of one default channel IDEN set. The constructor sets up the
 * RPMDataGrid, and Loaded then finds the view model through Caliburn's locator and stores it in
 * viewModel. The key filter on the name box, the combo-box correction and the name-box validation
 * all work against the controls and that view model. Closing is subscribed to the view model's
 * AttemptingDeactivation on load. It removes itself, deactivates the view model and detaches the
 * grid from its data and its parent Grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace RPM2_View.Views.Sets
{
    public partial class DefaultChannelIDENSetDetailedView : UserControl
    {
        /// <summary>
        /// Stays null until Loaded runs, or if the locator returns no view model of this type; the
        /// key filter and Closing check for that.
        /// </summary>
        private RPM2_ViewModel.DefaultChannelIDENSetDetailedViewModel viewModel;

        public DefaultChannelIDENSetDetailedView()
        {
            // Must run before the grid setup below, because it is what assigns
            // DefaultChannelIDENGrid; FieldCollection must already hold at least one field here.
            InitializeComponent();
            DefaultChannelIDENGrid.BrowseButtonVisibility = Visibility.Collapsed;
            DefaultChannelIDENGrid.MoreComboEditorVisibility = Visibility.Collapsed;
            DefaultChannelIDENGrid.BtnExport.Visibility = Visibility.Collapsed;
            DefaultChannelIDENGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            DefaultChannelIDENGrid.FreezColumnIndex = new int[] { 0, 1 };
            Loaded += DefaultChannelIDENSetDetailedView_Loaded;
            DefaultChannelIDENGrid.GlobalsetCheckGridHandler += DefaultChannelIDENGrid_GlobalsetCheckGridHandler;
        }

        ~DefaultChannelIDENSetDetailedView()
        {
            DefaultChannelIDENGrid.GlobalsetCheckGridHandler -= DefaultChannelIDENGrid_GlobalsetCheckGridHandler;
        }

        private void DefaultChannelIDENGrid_GlobalsetCheckGridHandler(object sender, RoutedEventArgs e)
        {
            // Recomputes IsGlobalset from the selected set on each grid event, so it needs
            // viewModel and SelectedIDENSet to be set, that is, Loaded to have run.
            DefaultChannelIDENGrid.IsGlobalset = viewModel.SelectedIDENSet.IsGlobalSetModified();
        }

        private void DefaultChannelIDENSetDetailedView_Loaded(object sender, RoutedEventArgs e)
        {
            // The as cast gives null for a missing or differently typed view model; the
            // subscription and clearing are then skipped, but focus and column settings still
            // apply.
            viewModel = Caliburn.Micro.ViewModelLocator.LocateForView(this) as DefaultChannelIDENSetDetailedViewModel;
            if (viewModel != null)
            {
                viewModel.AttemptingDeactivation += Closing;
                if (viewModel.SelectedIDENSet != null
                    && viewModel.SelectedIDENSet.SelectedIdenChannels != null
                    && viewModel.SelectedIDENSet.SelectedIdenChannels.Count > 0)
                {
                    // Empties any selected channels so the editor opens with none selected; a null
                    // or empty list is left untouched.
                    viewModel.SelectedIDENSet.SelectedIdenChannels.Clear();
                }
            }
            RPMFocusManager.SetFocus();
            // Runs after RPMFocusManager.SetFocus, so the set name box is the one left holding
            // keyboard focus.
            Setname.Focus();
            DefaultChannelIDENGrid.xamDataGrid1.FieldSettings.AllowResize = false;
        }

        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox combobox = e.Source as ComboBox;
            if (combobox != null)
            {
                // Deferred to ApplicationIdle so the combo box finishes its own selection handling
                // before SetComboThread writes a value back; it still runs on this UI thread's
                // dispatcher.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => SetComboThread(combobox)), DispatcherPriority.ApplicationIdle);
            }
        }

        private void Setname_KeyDown(object sender, KeyEventArgs e)
        {
            if (viewModel != null && viewModel.IsPageGlobal)
            {
                // Compares for equality, so Shift must be the only modifier held; Shift with Ctrl
                // does not count.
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
                    // Marking the key handled keeps it from reaching the TextBox, so the character
                    // is never typed; this applies only on global pages.
                    e.Handled = true;
                }
            }
        }

        private void SetComboThread(ComboBox comboBox)
        {
            if (comboBox.DataContext != null)
            {
                // Expects the combo's DataContext to be a DataRecord whose DataItem is an
                // IdenElementViewModel; any other type makes the cast throw.
                IdenElementViewModel element = (IdenElementViewModel)((DataRecord)comboBox.DataContext).DataItem;
                if (element != null)
                {
                    // Turns property-change raising off while the selection is restored, so
                    // writing SelectedValue does not fire the element's notifications, then turns
                    // it back on.
                    element.FireRaisePropertyChange = false;
                    // For example, combRelativeSource1 gets SelectedChannelSpacing back and
                    // combRelativeSource2 gets SelectedType; any other name, or a null value,
                    // leaves the selection as it is.
                    if (comboBox.Name == "combRelativeSource1" && element.SelectedChannelSpacing != null)
                    {
                        comboBox.SelectedValue = element.SelectedChannelSpacing;
                    }
                    else if (comboBox.Name == "combRelativeSource2" && element.SelectedType != null)
                    {
                        comboBox.SelectedValue = element.SelectedType;
                    }
                    element.FireRaisePropertyChange = true;
                }
            }
        }

        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
        {
            DefaultChannelIDENGrid.BtnMoveDown_Click(sender, e);
        }

        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
        {
            DefaultChannelIDENGrid.BtnMoveUp_Click(sender, e);
        }

        private void Setname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // When focus moves to a Button, it is let go at once and no validation check is
            // queued.
            if (e.NewFocus != null && e.NewFocus is Button)
            {
                e.Handled = false;
                return;
            }

            TextBox textBox = sender as TextBox;
            // The check runs once the focus change has settled; if the binding reports an error,
            // Focus and SelectAll bring the caret back with the invalid text selected.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                if (Validation.GetHasError(textBox))
                {
                    e.Handled = true;
                    textBox.Focus();
                    textBox.SelectAll();
                }
            }), DispatcherPriority.ApplicationIdle);
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (viewModel != null)
                {
                    // Removed first so this handler runs once per subscription made in Loaded.
                    viewModel.AttemptingDeactivation -= Closing;
                    viewModel.ViewModelDeactivate();
                }
                // Clearing the data source, then removing the grid and its registered name from
                // grd2, then clearing DataContext releases what the view holds.
                DefaultChannelIDENGrid.DataSource = null;
                if (grd2.Children.Contains(DefaultChannelIDENGrid))
                {
                    grd2.UnregisterName("DefaultChannelIDENGrid");
                    grd2.Children.Remove(DefaultChannelIDENGrid);
                }
                DataContext = null;
            }
            catch (Exception ex)
            {
                // Any failure in teardown is logged with message and stack trace and not rethrown,
                // so deactivation goes on.
                Logger.Error(Logger.ScreenType.View, "Default Channel Iden Detailed View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }
    }
}
