/*
 * Dialog for setting, changing or removing a license's password, driven by a PasswordViewModel
 * built here in ConfigureDialog mode. The view model asks for all window work through events:
 * closing, focusing one of two current-password boxes, and showing message boxes whose answer it
 * reads back.
 */
using AACAdmin.ViewModels;
using System;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for ConfigurePasswordWindow.xaml: set, change or remove a dongle password.</summary>
    public partial class ConfigurePasswordWindow : Window
    {
        public ConfigurePasswordWindow(LicenseViewModel license)
        {
            InitializeComponent();

            this.viewModel = new PasswordViewModel(license, PasswordViewModelMode.ConfigureDialog);
            this.viewModel.RequestCloseConfigurePasswordDialog += this.viewModel_RequestCloseDialog;
            this.viewModel.RequestFocusChangePasswordCurrentPassword += this.viewModel_RequestFocusCurrentPassword;
            // Change and remove each have their own current-password box, hence a separate focus
            // request for each.
            this.viewModel.RequestFocusRemovePasswordCurrentPassword += this.viewModel_RequestFocusRemovePasswordCurrentPassword;
            this.viewModel.RequestShowMessageBox += this.viewModel_RequestShowMessageBox;
            DataContext = this.viewModel;
        }

        private void viewModel_RequestCloseDialog(object sender, EventArgs e)
        {
            this.Close();
        }

        private void viewModel_RequestFocusCurrentPassword(object sender, EventArgs e)
        {
            this.passwordBoxCurrentPassword.Focus();
        }

        private void viewModel_RequestFocusRemovePasswordCurrentPassword(object sender, EventArgs e)
        {
            this.passwordBoxRemovePasswordCurrentPassword.Focus();
        }

        private void viewModel_RequestShowMessageBox(object sender, MessageBoxEventArgs e)
        {
            // The pressed button is stored in e.Result for the view model to read after raising
            // the event; the box is owned by this dialog and takes the main window's title as
            // caption.
            e.Result = MessageBox.Show(this, e.Message, Application.Current.MainWindow.Title, e.Buttons, e.Image);
        }

        private PasswordViewModel viewModel;
    }
}
