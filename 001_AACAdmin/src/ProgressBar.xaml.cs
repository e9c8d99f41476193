/*
 * Progress window that starts the view model's DoWork once its content is drawn and refuses every
 * close until the view model raises RequestCloseProgressDialog.
 */
using AACAdmin.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for ProgressBar.xaml: shown while a license install/update runs in the background.</summary>
    public partial class ProgressBar : Window
    {
        public ProgressBar(InstallUpdateLicenseViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;
            this.viewModel.RequestCloseProgressDialog += this.viewModel_RequestCloseProgressDialog;
            DataContext = this.viewModel;
        }

        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            // Started here rather than in the constructor so the window is already on screen when
            // the work begins.
            this.viewModel.DoWork();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Stays open until the background work reports its end.
            e.Cancel = !this.isDone;
        }

        private void viewModel_RequestCloseProgressDialog(object sender, EventArgs e)
        {
            // The handler is removed and isDone set before Close, because OnClosing cancels any
            // close while isDone is false, including one from the user.
            this.viewModel.RequestCloseProgressDialog -= this.viewModel_RequestCloseProgressDialog;
            this.isDone = true;
            this.Close();
        }

        private bool isDone;
        private InstallUpdateLicenseViewModel viewModel;
    }
}
