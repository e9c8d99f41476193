/*
 * Options screen code-behind that sets focus on load and limits text typed into boxes wired to
 * txtBox_PreviewTextInput to digits and the dot.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_Utilities;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// ProgrammableOptionsView
    /// </summary>
    public partial class ProgrammableOptionsView : UserControl
    {
        public ProgrammableOptionsView()
        {
            InitializeComponent();
            this.Loaded += ProgrammableOptionsView_Loaded;
        }

        private void ProgrammableOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            RPMFocusManager.SetFocus();
        }

        private void CheckIsNumeric(TextCompositionEventArgs e)
        {
            int value;
            // Each composition text is checked on its own: "7" parses and passes, "." is allowed
            // explicitly, and "a" or "-" is marked handled and never reaches the box.
            if (!int.TryParse(e.Text, out value) && !(e.Text == "."))
            {
                e.Handled = true;
            }
        }

        private void txtBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            CheckIsNumeric(e);
        }
    }
}
