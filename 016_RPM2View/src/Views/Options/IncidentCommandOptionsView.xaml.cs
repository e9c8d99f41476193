#region using
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_Utilities;
using RPM2_ViewModel;
using Caliburn.Micro;
using Infragistics.Windows.Editors;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DataPresenter;

#endregion

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for IncidentCommandOptionsView.xaml
    /// </summary>
    public partial class IncidentCommandOptionsView : UserControl
    {
        #region << [ Declaration ] >>
        // Declarations
        private IncidentCommandOptionsViewModel vm;

        #endregion << [ Declaration ] >>

        #region << [ Constructor ] >>

        // Constructor <see cref="IncidentCommandOptionsView"/>
        public IncidentCommandOptionsView()
        {
            // Loaded is subscribed here because the XAML does not wire it.
            InitializeComponent();
            // The handler indexes FieldCollection[0] on both grids and reads the view model's
            // selections, so it needs the locator's view model and a loaded visual tree.
            Loaded += ICSOptionsView_Loaded;
        }
        #endregion << [ Constructor ] >>

        #region << [ Data Handling ] >>

        /// <summary>
        /// Incident Command Options View Model Loaded Event
        /// </summary>
        private void ICSOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            // View Model initialization
            this.vm = (IncidentCommandOptionsViewModel)ViewModelLocator.LocateForView(this);

            // closing event handler
            this.vm.AttemptingDeactivation += Closing;

            //set the focus
            RPMFocusManager.SetFocus();

            // Collapse the first column
            this.ApplianceGrid.FieldCollection[0].Visibility = System.Windows.Visibility.Collapsed;

            // Collapse the Duplicate Button
            this.ApplianceGrid.BtnDuplicate.Visibility = Visibility.Collapsed;

            // clear the appliance collection
            if (this.vm.SelectedAppliance.Count > 0)
            {
                // Stale selections from an earlier visit are dropped so the appliance grid opens
                // with nothing selected; the count check skips clearing an empty collection.
                this.vm.SelectedAppliance.Clear();
            }

            // Collapse the first column
            this.SeatGrid.FieldCollection[0].Visibility = System.Windows.Visibility.Collapsed;

            // Collapse the Duplicate Button
            this.SeatGrid.BtnDuplicate.Visibility = Visibility.Collapsed;

            // clear the Seat collection
            if (this.vm.SelectedSeat.Count > 0)
            {
                // Seat selections are reset the same way as appliances, for the same reason.
                this.vm.SelectedSeat.Clear();
            }
        }

        /// <summary>
        /// Incident Command Options Model Closing Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Closing(object sender, DeactivationEventArgs e)
        {
            // Any teardown failure is logged rather than propagated to the deactivation caller.
            try
            {
                // A sender of another type yields null here and cleanup is skipped.
                var itemToUnsubscribe = sender as IncidentCommandOptionsViewModel;
                if (itemToUnsubscribe != null)
                {
                    // unsubscribe close event
                    itemToUnsubscribe.AttemptingDeactivation -= Closing;

                    // close view model
                    itemToUnsubscribe.ViewModelDeactivate();

                    //make sure we really let it go
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // The log entry names this view so the failing screen can be identified.
                Logger.Error(Logger.ScreenType.ConfigOptions, "Incident Command Options View",
                    ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        #endregion << [ Data Handling ] >>

        #region Validation

        /// <summary>
        /// To avoid space as a position in textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is suppressed in the PAR volume, PAR timer and trigger timer boxes.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Updating cell value changing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ICSSensorTableGrid_CellChanged(object sender, CellChangedEventArgs e)
        {
            // Cells outside the Name column are committed to the record on every change rather
            // than only when the edit ends; numeric editors and the Name column are left to the
            // grid's normal commit.
            if (e.Cell.Field.Name != "Name" && e.Editor.GetType() != typeof(XamNumericEditor))
            {
                // The true argument passes through to the grid's SetCellValue with the edited
                // value taken straight from the editor.
                e.Cell.Record.SetCellValue(e.Cell.Field, e.Editor.Value, true);
            }
        }

        #endregion
    }
}
