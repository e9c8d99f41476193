/*
 * Code-behind for the P25 networks page. On load it finds its view model through Caliburn.Micro,
 * hooks the view model's deactivation and empties the selected networks. On deactivation it
 * unhooks, detaches and removes the networks grid, and clears its data context. Selection changes
 * either clear the active row's system ID or push the view model's Name back into
 * cmbCreateWANList. The name box keeps focus while it has a validation error, unless focus moves
 * to a button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using RPM2_ViewModel;
using RPM2_Utilities;
using Infragistics.Windows.DataPresenter;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for P25NetworksView.xaml
    /// </summary>
    public partial class P25NetworksView : UserControl
    {
        /// <summary>
        /// Looked up again by several handlers, so it is set by whichever of Loaded or a selection
        /// change runs first.
        /// </summary>
        P25NetworksViewModel p25NetworksVM = null;

        public P25NetworksView()
        {
            InitializeComponent(); 
            this.Loaded += new RoutedEventHandler(P25NetworksView_Loaded);
            // Hides the first field of both grids.
            p25NetworksDataGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            p25UnlicensedNetworksDataGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
        }

        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            p25NetworksVM = (P25NetworksViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            // A combo selection change clears the system ID of the active network row, if a row is
            // active.
            if (p25NetworksDataGrid.xamDataGrid1.ActiveDataItem != null)
                ((P25NetworkViewModel)p25NetworksDataGrid.xamDataGrid1.ActiveDataItem).ClearSysIDValue();
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (p25NetworksVM != null)
                {
                    p25NetworksVM.AttemptingDeactivation -= Closing;
                    p25NetworksVM.ViewModelDeactivate();
                }

                // The grid's data is detached and the grid removed from grdP25NetWork; the
                // Contains check keeps a second close from calling UnregisterName on a name that
                // is no longer registered, which would throw.
                p25NetworksDataGrid.DataSource = null;

                if (grdP25NetWork.Children.Contains(p25NetworksDataGrid))
                {
                    grdP25NetWork.UnregisterName("p25NetworksDataGrid");
                    grdP25NetWork.Children.Remove(p25NetworksDataGrid);
                }

                this.DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.VIEW, "P25 Networks View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        private void P25NetworksView_Loaded(object sender, RoutedEventArgs e)
        {
            p25NetworksVM = (P25NetworksViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            if (p25NetworksVM != null)
            {
                p25NetworksVM.AttemptingDeactivation += Closing;
                // Emptying SelectedNetworks makes the selection start empty each time the view
                // loads.
                if (p25NetworksVM.SelectedNetworks != null && p25NetworksVM.SelectedNetworks.Count > 0)
                    p25NetworksVM.SelectedNetworks.Clear();

                // Setname gets focus first, and on a non-global page the later call moves focus on
                // to cmbCreateWANList.
                Setname.Focus();
                if (!p25NetworksVM.IsGlobalPage)
                    cmbCreateWANList.Focus();
            }
            RPMFocusManager.SetFocus();
        }

        private void cmbCreateWANList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles, so e.Source may be a nested ComboBox; SetComboThread acts
            // only on the box named cmbCreateWANList.
            ComboBox combo = e.Source as ComboBox;

            if (combo != null)
            {
                SetComboThread(combo);
            }
        }


        private void SetComboThread(ComboBox comboBox)
        {
            if (comboBox.DataContext != null)
            {
                if (p25NetworksVM == null)
                    p25NetworksVM = (P25NetworksViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);

                if (comboBox.Name == "cmbCreateWANList")
                {
                    // Name is written back only when an item past the first is selected, or the
                    // first is selected and Name is set; for example SelectedIndex -1 (no
                    // selection), or 0 with a null Name, leaves the box untouched.
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && p25NetworksVM.Name != null))
                    {
                        comboBox.SelectedValue = p25NetworksVM.Name;
                    }
                }
            }
        }

        private void Setname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Focus moving to a button is let through, so the button can be clicked even while the
            // name is invalid.
            if (e.NewFocus != null && e.NewFocus is Button)
            {
                e.Handled = false;
                return;
            }

            TextBox tb = sender as TextBox;
            // The check waits for ApplicationIdle so that validation of the edited text has run;
            // if the box still has an error, focus returns to it with its text selected.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                if (Validation.GetHasError(tb))
                {
                    e.Handled = true;
                    tb.Focus();
                    tb.SelectAll();
                }
            }), DispatcherPriority.ApplicationIdle);
        }
    }
}
