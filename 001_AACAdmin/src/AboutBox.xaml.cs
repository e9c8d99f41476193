/*
 * Shows the About window bound to a new AboutViewModel; the view model cannot reach the window, so
 * it raises RequestCloseView and the handler here closes the window.
 */
using AACAdmin.ViewModels;
using System;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for AboutBox.xaml</summary>
    public partial class AboutBox : Window
    {
        public AboutBox()
        {
            InitializeComponent();

            AboutViewModel viewModel = new AboutViewModel();
            viewModel.RequestCloseView += this.viewModel_RequestCloseView;
            DataContext = viewModel;
        }

        private void viewModel_RequestCloseView(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
