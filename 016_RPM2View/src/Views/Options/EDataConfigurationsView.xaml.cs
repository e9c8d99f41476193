/*
 * Code-behind for an options view that hosts the EDataConfigOptsDataGrid grid. The constructor
 * hides the grid's first field and hooks Loaded, and the move up/down buttons pass their clicks to
 * the grid's own handlers. On load the view resolves its Caliburn.Micro view model, empties
 * SelectedEDataConfigs, sets focus and subscribes to AttemptingDeactivation. Closing then
 * unsubscribes, calls ViewModelDeactivate and clears DataContext so the view and model can be
 * released, logging any exception instead of throwing.
 */
namespace RPM2_View.Views.Options
{
    using RPM2_Utilities;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Caliburn.Micro;
    using RPM2_ViewModel;

    public partial class EDataConfigurationsView : UserControl
    {
        /// <summary>
        /// Captured at load time so that Closing can detach from the same instance; Closing does
        /// nothing while it is null.
        /// </summary>
        private EDataConfigurationsViewModel eDataConfigVMLocator;
        public EDataConfigurationsView()
        {
            InitializeComponent();
            this.Loaded += EDataConfigurationsView_Loaded;

            // Index 0 requires the grid to define at least one field; the first column is
            // collapsed, not removed, so it stays in FieldCollection.
            EDataConfigOptsDataGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The reordering itself is done by the grid's BtnMoveDown_Click; this handler only
        /// forwards the sender and event args.
        /// </summary>
        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
        {
            EDataConfigOptsDataGrid.BtnMoveDown_Click(sender, e);
        }

        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
        {
            EDataConfigOptsDataGrid.BtnMoveUp_Click(sender, e);
        }
        private void EDataConfigurationsView_Loaded(object sender, RoutedEventArgs e)
        {
            EDataConfigurationsViewModel eData_view_model = (EDataConfigurationsViewModel)ViewModelLocator.LocateForView(this);
            // Any earlier selection is emptied, so each load of the view starts with nothing
            // selected.
            if (eData_view_model.SelectedEDataConfigs.Count > 0)
                eData_view_model.SelectedEDataConfigs.Clear(); // This is to clear the lists.

            RPMFocusManager.SetFocus();

            this.eDataConfigVMLocator = (EDataConfigurationsViewModel)ViewModelLocator.LocateForView(this); //For locator change
            if (this.eDataConfigVMLocator != null)
                this.eDataConfigVMLocator.AttemptingDeactivation += Closing;
        }

        /// <summary>
        /// Call After Closing Form - To Clear Objects and Enable Garbage
        /// Collector To Destroy This View and the Model Associated With It.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (this.eDataConfigVMLocator != null)
                {
                    // Detaching first drops the model's reference to this view's handler, so a
                    // later deactivation does not call Closing again.
                    this.eDataConfigVMLocator.AttemptingDeactivation -= Closing;
                    this.eDataConfigVMLocator.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Teardown errors are logged with the view name and stack trace and not rethrown,
                // so they do not reach whatever raised AttemptingDeactivation.
                Logger.Error
                (
                Logger.ScreenType.Form_Main,
                "EData Configurations View",
                ex.Message.ToString(),
                ex.StackTrace.ToString()
                );
            }
        }
    }
}
