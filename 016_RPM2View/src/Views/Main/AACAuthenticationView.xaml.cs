using RPM2_View.Helper;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for AACAuthenticationView.xaml
    /// </summary>
    public partial class AACAuthenticationView : RPMCustomWindow
    {
        /// <summary>
        /// Initialize the AACAuthentication Window
        /// </summary>
        public AACAuthenticationView()
        {
            InitializeComponent();
            ResizeMode = ResizeMode.NoResize;
            EnabledCloseButton = true;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
        /// <summary>
        /// Focus after Window Loaded
        /// </summary>
        /// <param name="sender">object of the sender</param>
        /// <param name="e">object of the events</param>
        private void RPMCustomWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The password box gets focus at once, so the user can type without clicking.
            TxtAACPassword.Focus();
        }

        /// <summary>
        /// Preview Key down event
        /// </summary>
        /// <param name="sender">object of the sender</param>
        /// <param name="e">object of the event</param>
        private void TxtAACPassword_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Enter acts as OK and Escape as Cancel; marking the key handled stops the
                // password box from also processing it.
                if (e.Key == System.Windows.Input.Key.Return)
                {
                    // The real button is passed as sender so the click handler sees the same
                    // source as a mouse click.
                    AACOK_Click(Btnok, new RoutedEventArgs());
                    e.Handled = true;
                }
                if (e.Key == System.Windows.Input.Key.Escape)
                {
                    AACCancel_Click(BtnCancel, new RoutedEventArgs());
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// OK hands the typed password to the view model and closes with OK. Marked handled, so
        /// the OK button's name convention does not run the view model's Btnok a second time.
        /// </summary>
        private void AACOK_Click(object sender, RoutedEventArgs e)
        {
            var vm = (RPM2_ViewModel.AACAuthenticationViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            vm.AACPassword = TxtAACPassword.Password;
            vm.Btnok();
            e.Handled = true;
        }

        private void AACCancel_Click(object sender, RoutedEventArgs e)
        {
            ((RPM2_ViewModel.AACAuthenticationViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this)).BtnCancel();
            e.Handled = true;
        }
    }
}
