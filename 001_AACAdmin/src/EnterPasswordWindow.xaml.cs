/*
 * Password prompt whose view model depends on the mode: SecurityDevice gets a
 * SecurityDeviceViewModel, and the other two modes get a PasswordViewModel. Either view model
 * closes the dialog and shows message boxes through events, but only the PasswordViewModel can
 * also ask to refocus the password box. The password box always gets focus when the window first
 * renders.
 */
using AACAdmin.ViewModels;
using System;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for EnterPasswordWindow.xaml: the dongle, security keys admin or security device password.</summary>
    public partial class EnterPasswordWindow : Window
    {
        /// <summary>
        /// Says which password the dialog asks for; it selects the view model type and, for
        /// PasswordViewModel, its mode.
        /// </summary>
        public enum DialogMode
        {
            Dongle,
            SecurityKeys,
            SecurityDevice
        }

        public EnterPasswordWindow(LicenseViewModel license, DialogMode mode)
        {
            InitializeComponent();

            if (mode == DialogMode.SecurityDevice)
            {
                SecurityDeviceViewModel securityDeviceViewModel = new SecurityDeviceViewModel(license);
                securityDeviceViewModel.RequestCloseEnterPasswordDialog += this.viewModel_RequestCloseDialog;
                securityDeviceViewModel.RequestShowMessageBox += this.viewModel_RequestShowMessageBox;
                DataContext = securityDeviceViewModel;
            }
            else
            {
                // Dongle maps to EnterDialog and SecurityKeys to EnterSecurityKeyAdminDialog.
                PasswordViewModel passwordViewModel = new PasswordViewModel(license, (mode == DialogMode.SecurityKeys) ? PasswordViewModelMode.EnterSecurityKeyAdminDialog : PasswordViewModelMode.EnterDialog);
                passwordViewModel.RequestCloseEnterPasswordDialog += this.viewModel_RequestCloseDialog;
                passwordViewModel.RequestFocusPassword += this.viewModel_RequestFocusPassword;
                passwordViewModel.RequestShowMessageBox += this.viewModel_RequestShowMessageBox;
                DataContext = passwordViewModel;
            }
        }

        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            this.passwordBoxPassword.Focus();
        }

        private void viewModel_RequestCloseDialog(object sender, EventArgs e)
        {
            this.Close();
        }

        private void viewModel_RequestFocusPassword(object sender, EventArgs e)
        {
            this.passwordBoxPassword.Focus();
            // Selecting the existing text lets the user retype the password without clearing it
            // first.
            this.passwordBoxPassword.SelectAll();
        }

        private void viewModel_RequestShowMessageBox(object sender, MessageBoxEventArgs e)
        {
            // The pressed button goes back to the view model in e.Result; the main window's title
            // is the caption.
            e.Result = MessageBox.Show(this, e.Message, Application.Current.MainWindow.Title, e.Buttons, e.Image);
        }
    }
}
