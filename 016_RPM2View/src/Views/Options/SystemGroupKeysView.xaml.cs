/*
 * Code-behind for the system group keys grid. The constructor hides the grid's first field and its
 * toolbar and wires a help button that opens desktop.chm. On Loaded it locates the view model,
 * subscribes to AttemptingDeactivation and HideEvent, clears earlier selections and sets focus
 * through RPMFocusManager. HideEvent commits any cell edit and clears the active record. Closing
 * unhooks the deactivation handler, deactivates the view model and drops the DataContext.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for SystemGroupKeysView.xaml
    /// </summary>
    public partial class SystemGroupKeysView
    {
        private RPM2_ViewModel.SystemGroupKeysViewModel vm;

        public SystemGroupKeysView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(SystemGroupKeysView_Loaded);
            btnDesktopHelp.Click += new RoutedEventHandler(btnDesktopHelp_Click);
            SystemGroupGrid.FieldCollection[0].Visibility = System.Windows.Visibility.Hidden;
            SystemGroupGrid.ToolBarBorder.Visibility = Visibility.Hidden;
        }

        private void SystemGroupKeysView_HideEvent(object sender, EventArgs e)
        {
            // Ends the edit in progress and accepts its value, so a pending cell edit is written
            // before the row is deselected.
            SystemGroupGrid.xamDataGrid1.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
            SystemGroupGrid.xamDataGrid1.ActiveRecord = null;
        }

        private void btnDesktopHelp_Click(object sender, RoutedEventArgs e)
        {
            // The help file path comes from CommonFunctionalities.HelpFilePath, with no parent
            // control passed.
            System.Windows.Forms.Help.ShowHelp(null, (RPM2_Utilities.CommonFunctionalities.HelpFilePath("desktop.chm")));
        }

        /// <summary>
        /// Initializes the required data for the SystemGroup Keys page.
        /// </summary>
        private void SystemGroupKeysView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = (RPM2_ViewModel.SystemGroupKeysViewModel)ViewModelLocator.LocateForView(this);
            if (vm != null)
            {    // attaching the close event.
                vm.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
            }
            // clearing the previously selected values
            if (vm.SelectedSystemGroup.Count > 0)
            {
                vm.SelectedSystemGroup.Clear();
            }
            // Focus is set after the selections are cleared.
            RPM2_Utilities.RPMFocusManager.SetFocus();
            (ViewModelLocator.LocateForView(this) as RPM2_ViewModel.SystemGroupKeysViewModel).HideEvent += new EventHandler(SystemGroupKeysView_HideEvent);
        }//--SystemGroupKeysView_Loaded

        /// <summary>
        /// event to handle space bar action in setup-- option -- fixed volume textbox.
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels before the textbox handles the key, so marking Space handled
            // keeps a space from being typed.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// UnSubscribe the events to avoid any memory leaks.
        /// </summary>
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    // A new delegate for the same method and target compares equal, so this
                    // removes the Loaded subscription.
                    vm.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    vm.ViewModelDeactivate();
                }
                // Clearing DataContext makes the bindings let go of the view model.
                this.DataContext = null;
            }
            catch (Exception ex)
            { RPM2_Utilities.Logger.Error(Logger.ScreenType.Window, "System Group Keys View", ex.Message.ToString(), ex.StackTrace.ToString()); }
        }
    }
}
