/*
 * Code-behind for a screen with two grids of EDACS group sets, a limited one and a detailed one,
 * which share their setup and handlers. The constructor sets up the columns of both grids and
 * wires the link clicks and the Loaded event. Loaded finds the view model, adapts both grids for
 * global pages and subscribes Closing to the view model's deactivation. A combo box change in a
 * grid cell is deferred to idle time and then reset from the row's record. Closing detaches the
 * grids and clears their data.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Threading;
using RPM2_ViewModel;
using Caliburn.Micro;
using RPM2_View.CustomControl;
using System.Windows.Controls.Primitives;
using RPM2_Utilities;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Controls.Events;


namespace RPM2_View.Views.Sets
{
    /// <summary>
    /// Interaction logic for EDACSGroupSetGridView.xaml
    /// </summary>
    public partial class EDACSGroupSetGridView : UserControl
    {
        /// <summary>
        /// Set in Loaded and read by the key handler and Closing. It stays null until Loaded finds
        /// a view model of this type, so keys typed before then are not filtered.
        /// </summary>
        private EDACSGroupSetGridViewModel viewModel;

        public EDACSGroupSetGridView()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RPM2, "EDACSGroupSetGridView", "EDACSGroupSetGridView()");
            this.InitializeComponent();
            // Both grids hide their first field, show column 1 as the link that opens a set, and
            // send link clicks to one handler. Only the detailed grid freezes columns 0 through 3.
            Field fieldCheckbox = EDACSGroupSetGridLimitted.FieldCollection[0];
            fieldCheckbox.Visibility = Visibility.Hidden;
            EDACSGroupSetGridLimitted.HyperLinkColumnIndex = new int[] { 1 };

            Field field = EDACSGroupSetGridDetailed.FieldCollection[0];
            field.Visibility = Visibility.Hidden;
            EDACSGroupSetGridDetailed.HyperLinkColumnIndex = new int[] { 1 };
            EDACSGroupSetGridDetailed.FreezColumnIndex = new int[] { 0 , 1 , 2 , 3 };
            this.Loaded += EDACSGroupSetGridView_Loaded;
            EDACSGroupSetGridLimitted.HyperlinkClick += SetGrid_HyperlinkClick;
            EDACSGroupSetGridDetailed.HyperlinkClick += SetGrid_HyperlinkClick;
            Logger.TraceExitMethod(Logger.ScreenType.RPM2, "EDACSGroupSetGridView", "EDACSGroupSetGridView()");
        }

        /// <summary>
        /// A double-click on a set's link opens that set: the grid around the clicked cell has put
        /// the row's set in its HyperLinkSelectedObject.
        /// </summary>
        private void SetGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            // If no enclosing RPMDataGrid is found, the click is ignored. If the view model is of
            // another type, the null-conditional call does nothing.
            RPMDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(RPMDataGrid), false) as RPMDataGrid;
            if (grid != null)
                (ViewModelLocator.LocateForView(this) as EDACSGroupSetGridViewModel)?.HyperLinkClick(grid.HyperLinkSelectedObject);
        }

        private void EDACSGroupSetGridView_Loaded(object sender, RoutedEventArgs e)
        {
            // Because of the as cast, a view model of another type leaves the field null. That
            // skips the subscription and the global-page setup, but resizing is still turned off
            // below.
            viewModel = ViewModelLocator.LocateForView(this) as EDACSGroupSetGridViewModel;
            if (viewModel != null)
            {
                viewModel.AttemptingDeactivation += Closing;
                // On a global page, the field at index 3 is hidden and the save and cancel buttons
                // are shown in both grids.
                if (viewModel.IsPageGlobal)
                {
                    Field checkboxField = EDACSGroupSetGridLimitted.FieldCollection[3];
                    checkboxField.Visibility = Visibility.Hidden;

                    Field checkboxFieldDetailed = EDACSGroupSetGridDetailed.FieldCollection[3];
                    checkboxFieldDetailed.Visibility = Visibility.Hidden;

                    EDACSGroupSetGridLimitted.BtnSave.Visibility = Visibility.Visible;
                    EDACSGroupSetGridLimitted.BtnCancel.Visibility = Visibility.Visible;
                    EDACSGroupSetGridDetailed.BtnSave.Visibility = Visibility.Visible;
                    EDACSGroupSetGridDetailed.BtnCancel.Visibility = Visibility.Visible;
                }
                // A selection kept from earlier use of the view model is dropped each time the
                // view loads.
                if (viewModel.SelectedSets.Count > 0)
                {
                    viewModel.SelectedSets.Clear();
                }

            }
            EDACSGroupSetGridDetailed.xamDataGrid1.FieldSettings.AllowResize = false;
        }

        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = e.Source as ComboBox;

            if (cb != null)
            {
                // Queued at ApplicationIdle so the reset runs after the selection change and the
                // work already pending, not inside this event.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => SetComboThread(cb, e)), DispatcherPriority.ApplicationIdle);
            }
        }


        /// <summary>
        /// Only on global pages, this swallows the pipe, slash, divide and multiply keys and the
        /// listed Shift combinations. On other pages every key passes.
        /// </summary>
        private void EightCharControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (viewModel != null)
            {
                if (viewModel.IsPageGlobal)
                {
                    if (e.Key == Key.OemPipe || e.Key == Key.Oem2 || e.Key == Key.Divide || e.Key == Key.Multiply || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPipe))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        private void SetComboThread(ComboBox comboBox, SelectionChangedEventArgs e)
        {
            if (comboBox.DataContext != null)
            {
                // The cell's DataContext is the row's DataRecord, and its DataItem is that row's
                // set. A DataContext of any other type would throw here.
                EDACSGroupSet record = (EDACSGroupSet)((DataRecord)comboBox.DataContext).DataItem;

                if (record != null)
                {

                    // The combo's name picks which of the record's four group values is written
                    // back. The reset runs when an item past the first is selected, or when the
                    // first item is selected and the record holds a value. For example,
                    // SelectedIndex 2 with record value G sets SelectedValue to G. An index of -1,
                    // or index 0 with a null value, changes nothing.
                    if (comboBox.Name == "cmbhomeemergrid")
                    {
                        if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && record.SelectedEmergencyHomeGroupData != null))
                        {
                            comboBox.SelectedValue = record.SelectedEmergencyHomeGroupData;

                        }
                    }

                    if (comboBox.Name == "cmbpr1grid")
                    {
                        if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && record.SelectedPriority1GroupData != null))
                        {
                            comboBox.SelectedValue = record.SelectedPriority1GroupData;
                        }
                    }

                    if (comboBox.Name == "cmbpr2grid")
                    {
                        if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && record.SelectedPriority2GroupData != null))
                        {
                            comboBox.SelectedValue = record.SelectedPriority2GroupData;
                        }
                    }


                    if (comboBox.Name == "cmbprtlkgrid")
                    {
                        if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && record.SelectedPriorityTalkGroupData != null))
                        {
                            comboBox.SelectedValue = record.SelectedPriorityTalkGroupData;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// This method is called when we move to other screen and page navigates to same page then we need to free all resources and grid items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            // Any failure during teardown is logged with its stack trace and then swallowed.
            try
            {

                if (viewModel != null)
                {
                    // Unsubscribing first stops a later deactivation from running this method
                    // again for the same view model.
                    viewModel.AttemptingDeactivation -= Closing;
                    viewModel.ViewModelDeactivate();
                }

                // Data sources are cleared first. Each grid's name is then unregistered before the
                // grid is removed, so no name entry is left pointing at a removed grid.
                EDACSGroupSetGridDetailed.DataSource = null;
                EDACSGroupSetGridLimitted.DataSource = null;
                if (LimittedGridView.Children.Contains(EDACSGroupSetGridLimitted))
                {
                    LimittedGridView.UnregisterName("EDACSGroupSetGridLimitted");
                    LimittedGridView.Children.Remove(EDACSGroupSetGridLimitted);
                }
                if (DetailedGridView.Children.Contains(EDACSGroupSetGridDetailed))
                {
                    DetailedGridView.UnregisterName("EDACSGroupSetGridDetailed");
                    DetailedGridView.Children.Remove(EDACSGroupSetGridDetailed);
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.RPM2, "EDACS Group Set Grid View", ex.Message.ToString(), ex.StackTrace.ToString());
            }

        }

    }
}
