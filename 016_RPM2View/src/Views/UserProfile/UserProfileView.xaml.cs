/*
 * Code-behind for the user profile view: it focuses the speaker check box on creation and filters
 * keys and typed text in numeric text boxes. Spaces are always blocked and a second numeric-keypad
 * decimal point is refused. Front-light brightness accepts only digits, and back-light time
 * accepts only digits or dots.
 */
using Infragistics.Windows.Editors;
using Microsoft.Win32;
using RPM2_Utilities;
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace RPM2_View.Views.UserProfile
{
    /// <summary>
    /// Interaction logic for UserProfile.xaml
    /// </summary>
    public partial class UserProfileView : UserControl
    {
        public UserProfileView()
        {
            InitializeComponent();
            chkSpeaker.Focus();
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
            if (e.Key == Key.Decimal)
            {
                // Key.Decimal is the keypad point; the sender must be a TextBox, and the key is
                // refused once the text already holds a dot.
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                }
            }
        }

        //To allow only digits in Brghtness of front light
        private void txtFrontBrightness_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Matches any non-digit, so input containing one is rejected, for example "7" passes
            // and "7a" does not.
            Regex r = new Regex("[^0-9]");

            if (r.Matches(e.Text).Count == 0)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        //To allow only digits or a decimal point in back light time
        private void txtFBT_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            String pattern = e.Text;
            Regex r = new Regex("[^0-9]");
            Regex r1 = new Regex("[^.]");
            // Input passes when it is all digits or all dots, so "5" and "." pass but "5." and "a"
            // are rejected.
            if (r.Matches(pattern).Count == 0 || r1.Matches(pattern).Count == 0)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
