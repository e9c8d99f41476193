/*
 * Code-behind for the XL200PortableOptionsView user control; its constructor only loads the XAML
 * layout.
 */
using System.Windows.Controls;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for XL200PortableOptionsView.xaml
    /// </summary>
    public partial class XL200PortableOptionsView : UserControl
    {
        public XL200PortableOptionsView()
        {
            // Builds the controls declared in the paired XAML; without this call the control stays
            // empty.
            InitializeComponent();
        }
    }
}
