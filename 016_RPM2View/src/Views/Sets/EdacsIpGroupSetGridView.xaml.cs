/*
 * Code-behind for a screen with two grids of EDACS IP group sets, a limited one and a detailed
 * one, set up the same way and sharing their handlers. The constructor fixes their columns and
 * wires the link clicks and Loaded. Loaded finds the view model, adapts the grids for global pages
 * and subscribes Closing to deactivation. A combo change in a cell is deferred to idle time, which
 * then writes the row record's stored group back into the combo. Closing unhooks the view model
 * and removes both grids.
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
    /// Interaction logic for EdacsIpGroupSetGridView.xaml
    /// </summary>
    public partial class EdacsIpGroupSetGridView : UserControl
    {
        /// <summary>
        /// Filled in Loaded, or by Closing if Loaded never found one. The key handler ignores this
        /// field and looks the view model up itself.
        /// </summary>
        private EdacsIpGroupSetGridViewModel viewModel;
        public EdacsIpGroupSetGridView()
        {
            this.InitializeComponent();
            // Field 0 is hidden in both grids and column 1 becomes the link column. Only the
            // detailed grid freezes its first four columns.
            Field fieldCheckbox = EdacsIpGroupSetGridLimitted.FieldCollection[0];
            fieldCheckbox.Visibility = Visibility.Hidden;
            EdacsIpGroupSetGridLimitted.HyperLinkColumnIndex = new int[] { 1 };

            Field field = EdacsIpGroupSetGridDetailed.FieldCollection[0];
            field.Visibility = Visibility.Hidden;
            EdacsIpGroupSetGridDetailed.HyperLinkColumnIndex = new int[] { 1 };
            EdacsIpGroupSetGridDetailed.FreezColumnIndex = new int[] { 0, 1, 2, 3 };
            Loaded += EdacsIpGroupSetGridView_Loaded;
            EdacsIpGroupSetGridLimitted.HyperlinkClick += SetGrid_HyperlinkClick;
            EdacsIpGroupSetGridDetailed.HyperlinkClick += SetGrid_HyperlinkClick;
        }



        /// <summary>
        /// A double-click on a set's link opens that set: the grid around the clicked cell has put
        /// the row's set in its HyperLinkSelectedObject.
        /// </summary>
        private void SetGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            // The nearest RPMDataGrid above the clicked element holds the set to open. If none is
            // found, nothing happens.
            RPMDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(RPMDataGrid), false) as RPMDataGrid;
            if (grid != null)
                (ViewModelLocator.LocateForView(this) as EdacsIpGroupSetGridViewModel)?.HyperLinkClick(grid.HyperLinkSelectedObject);
        }

        private void EdacsIpGroupSetGridView_Loaded(object sender, RoutedEventArgs e)
        {
            // The direct cast throws InvalidCastException for a view model of another type, while
            // a null result just skips the block below.
            viewModel = (EdacsIpGroupSetGridViewModel)ViewModelLocator.LocateForView(this);
            if (viewModel != null)
            {
                viewModel.AttemptingDeactivation += Closing;
                // On global pages, the field at index 3 is hidden in both grids and both grids
                // gain visible save and cancel buttons.
                if (viewModel.IsPageGlobal)
                {
                    Field checkboxField = EdacsIpGroupSetGridLimitted.FieldCollection[3];
                    checkboxField.Visibility = Visibility.Hidden;

                    Field checkboxFieldDetailed = EdacsIpGroupSetGridDetailed.FieldCollection[3];
                    checkboxFieldDetailed.Visibility = Visibility.Hidden;

                    EdacsIpGroupSetGridLimitted.BtnSave.Visibility = Visibility.Visible;
                    EdacsIpGroupSetGridLimitted.BtnCancel.Visibility = Visibility.Visible;
                    EdacsIpGroupSetGridDetailed.BtnSave.Visibility = Visibility.Visible;
                    EdacsIpGroupSetGridDetailed.BtnCancel.Visibility = Visibility.Visible;
                }

                // Clears any selection kept by the view model from before, so each load starts
                // with none selected.
                if (viewModel.SelectedSets.Count > 0)
                {
                    viewModel.SelectedSets.Clear();
                }

            }
            // Applied even when no view model was found, so the detailed grid's columns never
            // resize.
            EdacsIpGroupSetGridDetailed.xamDataGrid1.FieldSettings.AllowResize = false;
        }

        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = e.Source as ComboBox;

            if (cb != null)
            {
                // Deferring to ApplicationIdle lets the selection change and pending work finish
                // before the combo is reset from its record.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => SetComboThread(cb)), DispatcherPriority.ApplicationIdle);
            }
        }


        private void EightCharControl1_KeyDown(object sender, KeyEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RPM2, "EdacsIpGroupSetGridView", "EightCharControl1_KeyDown()");
            // The view model is located again on every key press, so filtering works even before
            // Loaded has filled the field.
            EdacsIpGroupSetGridViewModel eDACSGroupSetGridViewModel = (EdacsIpGroupSetGridViewModel)ViewModelLocator.LocateForView(this);
            if (eDACSGroupSetGridViewModel != null)
            {
                if (eDACSGroupSetGridViewModel.IsPageGlobal)
                {
                    // Only when the page is global, the listed keys and Shift combinations are
                    // marked handled and never reach the control.
                    if (e.Key == Key.OemPipe || e.Key == Key.Oem2 || e.Key == Key.Divide || e.Key == Key.Multiply || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPipe))
                    {
                        e.Handled = true;
                    }
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.RPM2, "EdacsIpGroupSetGridView", "EightCharControl1_KeyDown()");
        }

        private void SetComboThread(ComboBox comboBox)
        {
            if (comboBox.DataContext != null)
            {
                // The combo's DataContext must be the grid row's DataRecord. Its DataItem is the
                // EdacsIpGroupSet shown in that row.
                EdacsIpGroupSet record = (EdacsIpGroupSet)((DataRecord)comboBox.DataContext).DataItem;

                if (record != null)
                {

                    // The combo name decides which stored group is reapplied. Here cmbdyngrid
                    // reads SelectedPriorityTalkGroupData. For example, index 0 with a null stored
                    // value leaves the combo alone, while index 3 always takes the record's value.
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


                    if (comboBox.Name == "cmbdyngrid")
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
            try
            {
                // Falls back to locating the view model when Loaded did not set the field, so the
                // unsubscription and deactivation still happen.
                if (viewModel == null)
                {
                    viewModel = (EdacsIpGroupSetGridViewModel)ViewModelLocator.LocateForView(this);
                }
                if (viewModel != null)
                {
                    // Removing the handler before deactivating stops this method from running
                    // twice for the same view model.
                    viewModel.AttemptingDeactivation -= Closing;
                    viewModel.ViewModelDeactivate();
                }
                EdacsIpGroupSetGridDetailed.DataSource = null;
                EdacsIpGroupSetGridLimitted.DataSource = null;
                // Each grid leaves its panel's name scope before it is removed from the panel, and
                // only if it is still a child there. This keeps a repeated call from failing.
                if (LimittedGridView.Children.Contains(EdacsIpGroupSetGridLimitted))
                {
                    LimittedGridView.UnregisterName("EdacsIpGroupSetGridLimitted");
                    LimittedGridView.Children.Remove(EdacsIpGroupSetGridLimitted);
                }
                if (DetailedGridView.Children.Contains(EdacsIpGroupSetGridDetailed))
                {
                    DetailedGridView.UnregisterName("EdacsIpGroupSetGridDetailed");
                    DetailedGridView.Children.Remove(EdacsIpGroupSetGridDetailed);
                }
                // Clearing DataContext last cuts the view's link to the view model once the grids
                // are gone.
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the deactivation carries on.
                Logger.Error(Logger.ScreenType.RPM2, "EdacsIP Group Set Grid View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
    }
}
