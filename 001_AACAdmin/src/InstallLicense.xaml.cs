/*
 * Shows the installation-code dialog for a view model supplied by the caller and closes when that
 * view model raises RequestCloseInstallDialog.
 */
using AACAdmin.ViewModels;
using System;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for InstallLicense.xaml: the installation code of a license.</summary>
    public partial class InstallLicense : Window
    {
        public InstallLicense(InstallUpdateLicenseViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;
            this.viewModel.RequestCloseInstallDialog += this.viewModel_RequestCloseInstallDialog;
            DataContext = this.viewModel;
        }

        private void viewModel_RequestCloseInstallDialog(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // The view model comes from outside and may outlive this window, so the handler is
            // removed to keep a later close request from reaching a closed window.
            this.viewModel.RequestCloseInstallDialog -= this.viewModel_RequestCloseInstallDialog;
        }

        private InstallUpdateLicenseViewModel viewModel;
    }
}
