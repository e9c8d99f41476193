namespace RPM2_View.Views.Options
{
    using Caliburn.Micro;
    using Infragistics.Documents.Excel;
    using Infragistics.Documents.Report;
    using Infragistics.Documents.Report.Report;
    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.DataPresenter.ExcelExporter;
    using RPM2_Utilities;
    using RPM2_View.CustomControl;
    using RPM2_ViewModel;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for AnalogVehicularOptionsView.xaml
    /// </summary>
    public partial class AnalogVehicularOptionsView : UserControl
    {
        AnalogVehicularOptionsViewModel vm;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogVehicularOptionsView" /> class.
        /// </summary>
        public AnalogVehicularOptionsView()
        {
            this.InitializeComponent();
            this.Loaded += this.AnalogVehicularOptionsView_Loaded;
        }

        /// <summary>
        /// Analogs the vehicular options view_ loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void AnalogVehicularOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model is looked up on Loaded rather than in the constructor, and is cast
            // directly, so a locator result of another type throws here.
            this.vm = (AnalogVehicularOptionsViewModel)ViewModelLocator.LocateForView(this);
            // Subscribing on every Loaded can attach the handler more than once if the control is
            // loaded again before Closing runs.
            this.vm.AttemptingDeactivation += this.Closing;
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// Closings the specified closing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="closing">The <see cref="DeactivationEventArgs" /> instance containing the event data.</param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // The sender is used instead of the field so the handler is removed from the
                // object that actually raised the event.
                var vm = sender as AnalogVehicularOptionsViewModel;
               
                if (vm != null)
                {
                    // Unsubscribing first keeps a repeated deactivation from running the teardown
                    // twice.
                    vm.AttemptingDeactivation -= this.Closing;
                    vm.ViewModelDeactivate();
                    // Clearing DataContext drops bindings to the deactivated view model.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so a failed teardown does not stop the screen
                // from closing.
                Logger.Error(Logger.ScreenType.Configuration, "Analog Vehicular Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Restricting spaces in the text box.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs" /> instance containing the event data.</param>
        private void txt_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Prevents from typing space, when key happens to be space
            if (e.Key == System.Windows.Input.Key.Space)
            {
                // Marking the key handled in the preview stage stops the space before the text box
                // inserts it; pasted text is not filtered.
                e.Handled = true;
            }
        }
    }
}
