/*
 * Code-behind of an options control whose constructor only builds the elements declared in its
 * XAML.
 */
using System.Windows.Controls;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for AccessoryDeviceOptionsView.xaml
    /// </summary>
    public partial class AccessoryDeviceOptionsView : UserControl
    {
        public AccessoryDeviceOptionsView()
        {
            InitializeComponent();
        }
    }
}
