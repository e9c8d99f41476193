/*
 * Code-behind for the desktop options screen. It hides the grid's first field and toolbar, and
 * wires a help button that opens a compiled help file. On Loaded it finds DesktopOptionsViewModel,
 * subscribes to its AttemptingDeactivation and HideEvent, empties SelectedSystemGroup and sets
 * focus. HideEvent commits any open cell edit and clears the active record. Closing unsubscribes
 * from deactivation, deactivates the view model and clears DataContext, logging any exception.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;

using Infragistics.Windows.Editors;
namespace RPM2_View.Views.Options
{
    public partial class DesktopOptionsView : UserControl
    {

        DesktopOptionsViewModel vm;
        public DesktopOptionsView()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(DesktopView_Loaded);
            btnDesktopHelp.Click += new RoutedEventHandler(btnDesktopHelp_Click);
            DesktopGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            DesktopGrid.ToolBarBorder.Visibility = Visibility.Collapsed;
        }


        void DesktopView_HideEvent(object sender, EventArgs e)
        {
            // Commits a value still being edited in a cell, so it is kept in the record before the
            // active record is cleared.
            DesktopGrid.xamDataGrid1.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
            DesktopGrid.xamDataGrid1.ActiveRecord = null;
        }
        private void btnDesktopHelp_Click(object sender, RoutedEventArgs e)
        {
            // No parent control is given; the full path comes from HelpFilePath for the named
            // file.
            System.Windows.Forms.Help.ShowHelp(null, CommonFunctionalities.HelpFilePath("desktop.chm"));
        }

        void DesktopView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = ViewModelLocator.LocateForView(this) as DesktopOptionsViewModel;
            vm.AttemptingDeactivation += new System.EventHandler<DeactivationEventArgs>(Closing);
            // Empties any selection kept from an earlier visit.
            if (vm.SelectedSystemGroup.Count > 0)
            {
               
                vm.SelectedSystemGroup.Clear();
               
            }

            RPMFocusManager.SetFocus();

            (ViewModelLocator.LocateForView(this) as DesktopOptionsViewModel).HideEvent += new EventHandler(DesktopView_HideEvent);
        }

        void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking Space handled in the preview stage stops the key from reaching the text box,
            // so a space cannot be typed there.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
        void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // There is no fallback to the sender here: if Loaded never ran, only DataContext
                // is cleared.
                if (vm != null)
                {
                    vm.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    vm.ViewModelDeactivate();
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Desktop, "Desktop Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
    }
}
