/*
 * Code-behind for a confirmation window that shows either a Yes/No pair or a single OK button,
 * records the clicked answer in its view model and may switch off a saved setting. The Loaded
 * handler looks up the view model, then picks which buttons show, which one gets focus and which
 * one gets the blue style. Each click handler looks up the view model again, closes the window and
 * writes Result. The key handler keeps the blue style on the Yes or No button as focus moves, and
 * blocks most other keys.
 */
using Caliburn.Micro;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Input;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// DeleteConfirmWindowView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DeleteConfirmWindowView : Helper.RPMCustomWindow
    {
        public DeleteConfirmWindowView()
        {
            InitializeComponent();
            ResizeMode = ResizeMode.NoResize;
            EnabledCloseButton = true;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // The button layout depends on the view model's ShowYeNoButton, so it is applied once
            // the window has loaded.
            this.Loaded += DeleteConfirmWindowView_Loaded;
        }

        private void DeleteConfirmWindowView_Loaded(object sender, RoutedEventArgs e)
        {
            // The direct cast throws if the located object is not a DeleteConfirmWindowViewModel,
            // and unlike the click handlers nothing here catches it.
            DeleteConfirmWindowViewModel viewmodel = (DeleteConfirmWindowViewModel)ViewModelLocator.LocateForView(this);
            if (viewmodel.ShowYeNoButton)
            {
                btnYes.Visibility = Visibility.Visible;
                btnNo.Visibility = Visibility.Visible;
                btnOk.Visibility = Visibility.Collapsed;
                // Focus sets logical focus and Keyboard.Focus sets keyboard focus, so Return and
                // Space act on Yes from the start.
                btnYes.Focus();
                Keyboard.Focus(btnYes);
                // Yes starts in the blue style to match its focus, and KeyDown moves that style
                // after this.
                btnYes.SetResourceReference(StyleProperty, "BlueButtonStyle");
                btnNo.SetResourceReference(StyleProperty, "BasicButtonStyle");
            }
            else
            {
                btnOk.Visibility = Visibility.Visible;
                btnNo.Visibility = Visibility.Collapsed;
                btnYes.Visibility = Visibility.Collapsed;
                btnOk.Focus();
                Keyboard.Focus(btnOk);
                btnOk.SetResourceReference(StyleProperty, "BlueButtonStyle");
            }
        }

        public void NoClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                DeleteConfirmWindowViewModel viewmodel = (DeleteConfirmWindowViewModel)ViewModelLocator.LocateForView(this);
                // Exceptions are swallowed, so a failure in the lookup or in Close leaves Result
                // unassigned.
                this.Close();
                viewmodel.Result = MessageBoxResult.No;


                // The setting is only ever switched off: a ticked box stores false, and an
                // unticked box leaves the stored value as it was.
                if (viewmodel.DeleteCheckBox)
                {
                    Properties.Settings.Default.ShowDeleteConfirmation = !viewmodel.DeleteCheckBox;
                }
            }
            catch (Exception)
            {
            }
        }

        public void YesClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                DeleteConfirmWindowViewModel viewmodel = (DeleteConfirmWindowViewModel)ViewModelLocator.LocateForView(this);
                this.Close();
                viewmodel.Result = MessageBoxResult.Yes;

                // Yes handles the checkbox the same way as No, so the box takes effect whichever
                // answer is chosen.
                if (viewmodel.DeleteCheckBox)
                {
                    Properties.Settings.Default.ShowDeleteConfirmation = !viewmodel.DeleteCheckBox;
                }
            }
            catch (Exception)
            {
            }
        }

        public void OKClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The OK path sets Result but never reads DeleteCheckBox.
                DeleteConfirmWindowViewModel viewmodel = (DeleteConfirmWindowViewModel)ViewModelLocator.LocateForView(this);
                this.Close();
                viewmodel.Result = MessageBoxResult.OK;
            }
            catch (Exception)
            {
            }
        }


        private void RPMCustomWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Space or Return on the focused checkbox toggles it here. Such a key then misses the
            // arrow/Tab branch and reaches the final else, which marks it handled.
            if (e.Key == Key.Space || e.Key == Key.Return)
            {
                if (ckShowDeleteConfirmation.IsFocused)
                {
                    if (ckShowDeleteConfirmation.IsChecked == true)
                    {
                        ckShowDeleteConfirmation.IsChecked = false;
                    }
                    else
                    {
                        ckShowDeleteConfirmation.IsChecked = true;
                    }
                }
            }
            //Tab button or Arrow button(Right, Left)
            if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Tab)
            {
                if (ckShowDeleteConfirmation.IsFocused)
                {
                    // On the checkbox, Left is blocked, while Right or Tab puts the blue style on
                    // Yes.
                    if (e.Key == Key.Left)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        btnYes.SetResourceReference(StyleProperty, "BlueButtonStyle");
                    }
                }
                else if (btnOk.IsFocused)
                {
                    // OK is the only visible button in this mode, so arrows and Tab are swallowed
                    // and focus stays on it.
                    e.Handled = true;
                }
                else if (btnYes.IsFocused)
                {
                    if (e.Key == Key.Right || e.Key == Key.Tab)
                    {
                        btnYes.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        btnNo.SetResourceReference(StyleProperty, "BlueButtonStyle");
                    }
                    else if (e.Key == Key.Left)
                    {
                        // Left from Yes leaves neither button in the blue style.
                        btnYes.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        btnNo.SetResourceReference(StyleProperty, "BasicButtonStyle");
                    }
                }
                else if (btnNo.IsFocused)
                {
                    // On No, Right is blocked, Tab clears both styles and Left gives Yes the blue
                    // style again.
                    if (e.Key == Key.Right)
                    {
                        e.Handled = true;
                    }
                    else if (e.Key == Key.Tab)
                    {
                        btnYes.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        btnNo.SetResourceReference(StyleProperty, "BasicButtonStyle");
                    }
                    else if (e.Key == Key.Left)
                    {
                        btnYes.SetResourceReference(StyleProperty, "BlueButtonStyle");
                        btnNo.SetResourceReference(StyleProperty, "BasicButtonStyle");
                    }
                }
            }
            else
            {
                // Every key other than Left, Right or Tab, including Space and Return, is marked
                // handled here.
                e.Handled = true;
            }
        }
    }
}
