/*
 * Shows a fixed-size, centered confirmation window with Update, Clear and Cancel buttons and keeps
 * their looks in step with keyboard movement. The constructor gives Update focus and puts Clear
 * and Cancel on the basic style. The KeyDown handler then reacts only to Left, Right and Tab,
 * swapping the blue and basic styles so the blue one follows focus. It marks every other key as
 * handled.
 */
using RPM2_View.Helper;
using System.Windows;
using System.Windows.Input;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for UpdateClearConfirmView.xaml
    /// </summary>
    public partial class UpdateClearConfirmView : RPMCustomWindow
    {
        public UpdateClearConfirmView()
        {
            InitializeComponent();

            this.ResizeMode = ResizeMode.NoResize;
            this.EnabledCloseButton = true;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // Both logical and keyboard focus go to Update, so the first arrow or Tab press lands
            // in the btnUpdate.IsFocused branch.
            btnUpdate.Focus();
            Keyboard.Focus(btnUpdate);

            btnClear.SetResourceReference(StyleProperty, "BasicButtonStyle");
            btnCancel.SetResourceReference(StyleProperty, "BasicButtonStyle");
        }

        /// <summary>
        /// Utility methd to handle arrow key navigation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RPMCustomWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // The buttons run Update, Clear, Cancel from left to right. IsFocused still names the
            // button that held focus when the key was pressed, so each branch styles the button
            // the key moves to.
            if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Tab)
            {
                if (btnUpdate.IsFocused)
                {
                    if (e.Key == Key.Left)
                    {
                        // Do not navigate
                        e.Handled = true;
                        // Left on the leftmost button is swallowed, so neither focus nor styles
                        // change.
                        return;
                    }

                    btnUpdate.SetResourceReference(StyleProperty, "BasicButtonStyle");
                    btnClear.SetResourceReference(StyleProperty, "BlueButtonStyle");
                    return;
                }

                if (btnClear.IsFocused)
                {
                    if (e.Key == Key.Right || e.Key == Key.Tab)
                    {
                        btnClear.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        btnCancel.SetResourceReference(StyleProperty, "BlueButtonStyle");
                        return;
                    }
                    else if (e.Key == Key.Left)
                    {
                        btnUpdate.SetResourceReference(StyleProperty, "BlueButtonStyle");
                        btnClear.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        return;
                    }
                }
                else if (btnCancel.IsFocused)
                {
                    // Right on Cancel, the rightmost button, is swallowed in the same way.
                    if (e.Key == Key.Right)
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (e.Key == Key.Left)
                    {
                        btnCancel.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        btnClear.SetResourceReference(StyleProperty, "BlueButtonStyle");
                        return;
                    }
                    else if (e.Key == Key.Tab)
                    {
                        // After Tab from Cancel, no button in the row keeps the blue style.
                        btnCancel.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        btnUpdate.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        return;
                    }
                }
                else
                {
                    // When none of the three holds focus, Update is made blue and focused again.
                    // The key is not marked handled, so it keeps routing.
                    btnUpdate.SetResourceReference(StyleProperty, "BlueButtonStyle");
                    btnUpdate.Focus();
                    Keyboard.Focus(btnUpdate);
                }
            }

            else
            {
                // Consume any other key
                e.Handled = true;
            }
        }
    }
}
