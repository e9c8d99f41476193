/*
 * Code-behind for a WPF user control whose constructor only loads the layout declared in its XAML
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for ZoneGroupKeysOptionsView.xaml
    /// </summary>
    public partial class ZoneGroupKeysOptionsView : UserControl
    {
        public ZoneGroupKeysOptionsView()
        {
            // Builds the elements from the markup, so named controls stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
