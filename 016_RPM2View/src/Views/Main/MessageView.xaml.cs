/*
 * A centered, fixed-size message dialog whose buttons write the user's choice back to its
 * MessageViewModel: Yes and No set both the standard MessageBoxResult and the custom
 * MessageBoxResultCustom, Yes-to-all and No-to-all set only the custom one, and OK and Cancel only
 * the standard one. Loading, activation and mouse entry each run ActivateOwnerWindow, which
 * restores a minimized main window and resizes two known Global/Local messages. The key handler
 * lets only Left, Right and Tab through and moves a blue highlight style between buttons as focus
 * moves, using the view model's Yes, OK and Cancel flags to decide which buttons to restyle.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_View.Helper;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for MessageView.xaml
    /// </summary>
    public partial class MessageView : RPMCustomWindow
    {
        /// <summary>
        /// All three handlers attached here route to ActivateOwnerWindow, so its checks rerun
        /// whenever the dialog loads, gains activation or the pointer enters it.
        /// </summary>
        public MessageView()
        {
            InitializeComponent();
            ResizeMode = ResizeMode.NoResize;
            EnabledCloseButton = true;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.Loaded += MessageView_Loaded;
            this.MouseEnter += MessageView_MouseEnter;
            this.Activated += MessageView_Activated;
        }

        private void MessageView_Activated(object sender, EventArgs e)
        {
            ActivateOwnerWindow();
        }

        private void MessageView_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ActivateOwnerWindow();
        }

        private void MessageView_Loaded(object sender, RoutedEventArgs e)
        {
            ActivateOwnerWindow();

            // When Yes is shown it takes initial keyboard focus ahead of OK, and the other buttons
            // get the plain style, so the focused button is the only one left with its markup
            // style.
            RPM2_ViewModel.MessageViewModel _MessageViewModel = this.DataContext as RPM2_ViewModel.MessageViewModel;
            if (_MessageViewModel != null && _MessageViewModel.YesButton)
            {
                btnYes.Focus();
                System.Windows.Input.Keyboard.Focus(btnYes);
                btnNo.SetResourceReference(StyleProperty, "BasicButtonStyle");
                btnCancel.SetResourceReference(StyleProperty, "BasicButtonStyle");
            }
            else if (_MessageViewModel != null && _MessageViewModel.OkButton)
            {
                btnOk.Focus();
                System.Windows.Input.Keyboard.Focus(btnOk);
                btnCancel.SetResourceReference(StyleProperty, "BasicButtonStyle");
            }
        }

        /// <summary>
        /// The view model is found through the Caliburn.Micro locator, the window is closed, and
        /// only then are the results written; the local reference keeps the view model reachable
        /// after Close. If the lookup or cast throws, the exception is dropped before Close runs,
        /// so the dialog stays open with no result set. The other click handlers follow the same
        /// pattern.
        /// </summary>
        public void YesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                RPM2_ViewModel.MessageViewModel messageVM = (RPM2_ViewModel.MessageViewModel)ViewModelLocator.LocateForView(this);
                this.Close();
                messageVM.Result = System.Windows.MessageBoxResult.Yes;
                messageVM.Result1 = MessageBoxResultCustom.Yes;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Only the custom result is set; the standard Result keeps whatever value it held before.
        /// </summary>
        public void YesToAllClick(object sender, RoutedEventArgs e)
        {
            try
            {
                RPM2_ViewModel.MessageViewModel messageVM = (RPM2_ViewModel.MessageViewModel)ViewModelLocator.LocateForView(this);
                this.Close();
                messageVM.Result1 = MessageBoxResultCustom.YesToAll;
            }
            catch (Exception) { }
        }

        public void NoClick(object sender, RoutedEventArgs e)
        {
            try
            {
                RPM2_ViewModel.MessageViewModel messageVM = (RPM2_ViewModel.MessageViewModel)ViewModelLocator.LocateForView(this);
                this.Close();
                messageVM.Result = System.Windows.MessageBoxResult.No;
                messageVM.Result1 = MessageBoxResultCustom.No;
            }
            catch (Exception) { }
        }

        public void NoToAllClick(object sender, RoutedEventArgs e)
        {
            try
            {
                RPM2_ViewModel.MessageViewModel messageVM = (RPM2_ViewModel.MessageViewModel)ViewModelLocator.LocateForView(this);
                this.Close();
                messageVM.Result1 = MessageBoxResultCustom.NoToAll;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Only the standard Result is written here, as in CancelClick; Result1 is left unchanged.
        /// </summary>
        public void OKClick(object sender, RoutedEventArgs e)
        {
            try
            {
                RPM2_ViewModel.MessageViewModel messageVM = (RPM2_ViewModel.MessageViewModel)ViewModelLocator.LocateForView(this);
                this.Close();
                messageVM.Result = System.Windows.MessageBoxResult.OK;
            }
            catch (Exception) { }
        }

        public void CancelClick(object sender, RoutedEventArgs e)
        {
            try
            {
                RPM2_ViewModel.MessageViewModel messageVM = (RPM2_ViewModel.MessageViewModel)ViewModelLocator.LocateForView(this);
                this.Close();
                messageVM.Result = System.Windows.MessageBoxResult.Cancel;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Brings a minimized main window back to normal and to the front; setting Topmost to true
        /// and straight back to false raises it above other windows without leaving it pinned on
        /// top.
        /// </summary>
        public void ActivateOwnerWindow()
        {
            if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
            {
                Application.Current.MainWindow.WindowState = WindowState.Normal;
                Application.Current.MainWindow.Activate();
                Application.Current.MainWindow.Topmost = true;
                Application.Current.MainWindow.Topmost = false;
                Application.Current.MainWindow.Focus();
            }

            RPM2_ViewModel.MessageViewModel messageVM = this.DataContext as RPM2_ViewModel.MessageViewModel;
            // Only for a dialog whose DisplayName is "Global/Local": the message is checked for
            // two translated strings, and a match raises the minimum height to 210 or 165 and
            // activates this dialog again. Other messages keep their height.
            if (messageVM != null && messageVM.DisplayName == "Global/Local")
            {
                if (messageVM.ShowMessage.Contains(Translator.Translate.Translate("GlobalSetModified").ToString()))
                {
                    this.MinHeight = 210;
                    Activate();
                }
                else if (messageVM.ShowMessage.Contains(Translator.Translate.Translate("GlobalNotFoundMsg").ToString()))
                {
                    this.MinHeight = 165;
                    Activate();
                }
            }
        }

        /// <summary>
        /// Restyles the buttons before WPF moves focus: the button expected to receive focus next
        /// gets BlueButtonStyle and the one being left gets BasicButtonStyle. Marking Left or Right
        /// handled stops focus from moving past the first or last button.
        /// </summary>
        private void RPMCustomWindow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            RPM2_ViewModel.MessageViewModel _MessageViewModel = this.DataContext as RPM2_ViewModel.MessageViewModel;

            if(e.Key == System.Windows.Input.Key.Left || e.Key == System.Windows.Input.Key.Right
                    || e.Key == System.Windows.Input.Key.Tab)
            {
                if (btnYes.IsFocused || btnOk.IsFocused)
                {
                    // Left from Yes or OK is swallowed so focus stays on it.
                    if (e.Key == System.Windows.Input.Key.Left)
                    {
                        e.Handled = true;
                    }
                    else if (_MessageViewModel.OkButton && !_MessageViewModel.CancelButton)
                    {
                        // With OK and no Cancel, Right and Tab are swallowed too, so focus cannot
                        // leave OK.
                        e.Handled = true;
                    }
                    else
                    {
                        // Moving right: the left button loses its highlight and No is marked as
                        // next. From OK with a Cancel button, Cancel is highlighted as well; from
                        // Yes, Cancel is reset.
                        if (btnYes.IsFocused)
                        {
                            btnYes.SetResourceReference(StyleProperty, "BasicButtonStyle");
                            if (_MessageViewModel.CancelButton)
                            {
                                btnCancel.SetResourceReference(StyleProperty, "BasicButtonStyle");
                            }
                        }
                        else
                        {
                            btnOk.SetResourceReference(StyleProperty, "BasicButtonStyle");
                            if (_MessageViewModel.CancelButton)
                            {
                                btnCancel.SetResourceReference(StyleProperty, "BlueButtonStyle");
                            }
                        }

                        btnNo.SetResourceReference(StyleProperty, "BlueButtonStyle");
                    }
                }
                else if (btnNo.IsFocused || btnCancel.IsFocused)
                {
                    // Right or Tab from No or Cancel. With no Cancel button, or with Cancel
                    // already focused, Right is swallowed, while Tab is let through with No and
                    // Cancel reset to the plain style.
                    if (e.Key == System.Windows.Input.Key.Right || e.Key == System.Windows.Input.Key.Tab)
                    {
                        if (!_MessageViewModel.CancelButton || btnCancel.IsFocused)
                        {
                            if (e.Key == System.Windows.Input.Key.Right)
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                btnNo.SetResourceReference(StyleProperty, "BasicButtonStyle");
                                btnCancel.SetResourceReference(StyleProperty, "BasicButtonStyle");
                            }
                        }
                        else
                        {
                            // From No with a Cancel button present, the highlight moves off the
                            // first button and No onto Cancel.
                            if (_MessageViewModel.YesButton)
                            {
                                btnYes.SetResourceReference(StyleProperty, "BasicButtonStyle");
                            }
                            else if (_MessageViewModel.OkButton)
                            {
                                btnOk.SetResourceReference(StyleProperty, "BasicButtonStyle");
                            }

                            btnNo.SetResourceReference(StyleProperty, "BasicButtonStyle");
                            btnCancel.SetResourceReference(StyleProperty, "BlueButtonStyle");
                        }
                    }
                    else if (e.Key == System.Windows.Input.Key.Left)
                    {
                        // Left from Cancel highlights the button before it: No when Yes is shown,
                        // otherwise OK.
                        if (btnCancel.IsFocused)
                        {
                            if (_MessageViewModel.YesButton)
                            {
                                btnYes.SetResourceReference(StyleProperty, "BasicButtonStyle");
                                btnNo.SetResourceReference(StyleProperty, "BlueButtonStyle");
                            }
                            else if (_MessageViewModel.OkButton)
                            {
                                btnOk.SetResourceReference(StyleProperty, "BlueButtonStyle");
                            }

                            btnCancel.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        }
                        else
                        {
                            // Left from No moves the highlight back to Yes.
                            btnNo.SetResourceReference(StyleProperty, "BasicButtonStyle");
                            btnYes.SetResourceReference(StyleProperty, "BlueButtonStyle");
                            if (_MessageViewModel.CancelButton)
                            {
                                btnCancel.SetResourceReference(StyleProperty, "BasicButtonStyle");
                            }
                        }
                    }
                }
                else
                {
                    // No button has focus, so focus is put on OK, or on Yes when OK is not shown,
                    // and highlighted; the key event is not marked handled.
                    if (_MessageViewModel.OkButton)
                    {
                        btnOk.Focus();
                        System.Windows.Input.Keyboard.Focus(btnOk);
                        btnOk.SetResourceReference(StyleProperty, "BlueButtonStyle");
                    }
                    else if (_MessageViewModel.YesButton)
                    {
                        btnYes.Focus();
                        System.Windows.Input.Keyboard.Focus(btnYes);
                        btnYes.SetResourceReference(StyleProperty, "BlueButtonStyle");
                    }
                }
            }
            else
            {
                // Every other key is marked handled and no style changes.
                e.Handled = true;
            }
        }
    }
}
