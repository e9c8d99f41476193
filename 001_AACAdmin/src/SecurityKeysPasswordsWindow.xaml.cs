/*
 * Hosts a security-key password dialog whose logic lives in SecurityKeysPasswordsViewModel, while
 * the window only reacts to that view model's requests. The view model can ask the window to close
 * or to show a message box, and the user's answer is written back into the event args. When the
 * window is built for changing the admin password, the view model can also ask it to focus the
 * current-admin-password box. Initial focus goes to the admin password box after rendering.
 */
using AACAdmin.ViewModels;
using System;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for SecurityKeysPasswordsWindow.xaml</summary>
    public partial class SecurityKeysPasswordsWindow : Window
    {
        public SecurityKeysPasswordsWindow(SecurityKeysPasswordsViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;
            DataContext = this.viewModel;

            this.viewModel.RequestCloseSecurityKeysPasswordsDialog += new EventHandler(this.viewModel_RequestCloseDialog);
            this.viewModel.RequestShowMessageBox += new EventHandler<MessageBoxEventArgs>(this.viewModel_RequestShowMessageBox);
        }

        /// <summary>
        /// Uses the same wiring as the single-argument constructor. isChangingAdmin only decides
        /// whether the request to focus the current admin password box is handled. Without it, that
        /// request reaches no handler from this window.
        /// </summary>
        public SecurityKeysPasswordsWindow(SecurityKeysPasswordsViewModel viewModel, bool isChangingAdmin)
        {
            InitializeComponent();

            this.viewModel = viewModel;
            DataContext = this.viewModel;

            this.viewModel.RequestCloseSecurityKeysPasswordsDialog += new EventHandler(this.viewModel_RequestCloseDialog);
            this.viewModel.RequestShowMessageBox += new EventHandler<MessageBoxEventArgs>(this.viewModel_RequestShowMessageBox);

            if (isChangingAdmin)
            {
                this.viewModel.RequestFocusChangePasswordCurrentAdminPassword += new EventHandler(this.viewModel_RequestFocusAdminCurrentPassword);
            }
        }

        private void viewModel_RequestCloseDialog(object sender, EventArgs e)
        {
            this.Close();
        }

        private void viewModel_RequestFocusAdminCurrentPassword(object sender, EventArgs e)
        {
            this.passwordBoxCurrentAdminEnter.Focus();
        }

        protected override void OnContentRendered(System.EventArgs e)
        {
            base.OnContentRendered(e);

            // Focus is set after rendering because the box must be visible to take keyboard focus.
            this.passwordBoxAdminEnter.Focus();
        }

        private void viewModel_RequestShowMessageBox(object sender, MessageBoxEventArgs e)
        {
            // MessageBox.Show is modal and the event is raised synchronously. The view model can
            // therefore read e.Result as soon as raising the event returns.
            e.Result = MessageBox.Show(this, e.Message, Application.Current.MainWindow.Title, e.Buttons, e.Image);
        }

        private SecurityKeysPasswordsViewModel viewModel;
    }
}
