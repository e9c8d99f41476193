/*
 * Code-behind for the network options screen that ties the view to the lifetime of its view model.
 * On Loaded, it finds the view model with Caliburn.Micro's ViewModelLocator and subscribes Closing
 * to AttemptingDeactivation. Closing unsubscribes, calls ViewModelDeactivate and clears the
 * DataContext, and it logs any exception instead of letting it propagate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace RPM2_View.Views.Options
{
    public partial class NetworkOptionsView : UserControl
    {
        private NetworkOptionsViewModel _currentScreenViewModel;

        public NetworkOptionsView()
        {
            InitializeComponent();
            this.Loaded += NetworkOptionsView_Loaded;
        }

        private void NetworkOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            _currentScreenViewModel = Caliburn.Micro.ViewModelLocator.LocateForView(this) as NetworkOptionsViewModel;
            _currentScreenViewModel.AttemptingDeactivation += Closing;
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (_currentScreenViewModel != null)
                {
                    // The view unsubscribes before deactivating, so this handler will not run
                    // again for the same view model.
                    _currentScreenViewModel.AttemptingDeactivation -= Closing;
                    _currentScreenViewModel.ViewModelDeactivate();
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.NetworkOptions, "Network Options View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }
    }
}
