/*
 * Code-behind for an options panel that shows a system-group grid. On load it finds its view model
 * through Caliburn.Micro's ViewModelLocator, clears any group selection left from an earlier
 * showing, and subscribes to the model's deactivation and hide events. Hiding commits any pending
 * grid edit. Deactivation tears the model down and detaches the DataContext.
 */
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for PortableRadioKnobOptionsView.xaml
    /// </summary>
    public partial class PortableRadioKnobOptionsView : UserControl
    {
        PortableRadioKnobOptionsViewModel vm;
        public PortableRadioKnobOptionsView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PortableRadioKnobOptionsView_Loaded);
            // This runs right after InitializeComponent, once the child grid exists, so its first
            // field and toolbar are hidden before the panel is first shown.
            SystemGroupGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            SystemGroupGrid.ToolBarBorder.Visibility = Visibility.Collapsed;
        }
        private void PortableRadioKnobOptionsView_HideEvent(object sender, EventArgs e)
        {
            // The edit is committed before the active record is cleared, so a half-typed cell is
            // accepted rather than dropped.
            SystemGroupGrid.xamDataGrid1.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
            SystemGroupGrid.xamDataGrid1.ActiveRecord = null;
        }
        void PortableRadioKnobOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = (PortableRadioKnobOptionsViewModel)ViewModelLocator.LocateForView(this);
            if (vm.SelectedSystemGroup.Count > 0)
            {
                vm.SelectedSystemGroup.Clear();
            }
            vm.AttemptingDeactivation += Closing;
            RPM2_Utilities.RPMFocusManager.SetFocus();
            ((PortableRadioKnobOptionsViewModel)ViewModelLocator.LocateForView(this)).HideEvent += PortableRadioKnobOptionsView_HideEvent;
        }
        void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                // If Loaded never ran, the field is still null, so the model raising the event is
                // used instead.
                if (vm == null)
                {
                    vm = sender as PortableRadioKnobOptionsViewModel;
                }
                if (vm != null)
                {
                    // Removing this handler first means the model no longer calls back into this
                    // view through this event.
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so it does not escape this handler.
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.PopUp, "Portable Radio Knob Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }

        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is marked handled at the preview stage, so any text box wired to this handler
            // never receives a space.
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }
    }
}
