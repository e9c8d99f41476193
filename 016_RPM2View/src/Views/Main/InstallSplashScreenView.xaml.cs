/*
 * A fixed-size, centered splash window that, when loaded, gets its view model from the
 * Caliburn.Micro view model locator and copies the saved EnableWIFI setting into the view model's
 * IsWiFiEnabled.
 */
using Caliburn.Micro;
using RPM2_View.Helper;
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for InstallSplashScreenView.xaml
    /// </summary>
    public partial class InstallSplashScreenView : RPMCustomWindow
    {
        RPM2_ViewModel.InstallSplashScreenViewModel _InstallSplashScreenVM;
        public InstallSplashScreenView()
        {
            InitializeComponent();
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            EnabledCloseButton = true;
            this.Loaded += InstallSplashScreenView_Loaded;
        }

        private void InstallSplashScreenView_Loaded(object sender, RoutedEventArgs e)
        {
            // The located view model is cached in the field, so a later Loaded event reuses it;
            // the second check skips the setting copy if the locator yields null.
            if (_InstallSplashScreenVM == null)
            {
                _InstallSplashScreenVM = (RPM2_ViewModel.InstallSplashScreenViewModel)ViewModelLocator.LocateForView(this);
            }

            if (_InstallSplashScreenVM != null)
            {
                _InstallSplashScreenVM.IsWiFiEnabled = Properties.Settings.Default.EnableWIFI;
            }
        }
    }
}
