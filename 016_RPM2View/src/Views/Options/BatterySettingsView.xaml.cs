/*
 * Code-behind for the battery settings control; it only builds the content defined in XAML and
 * wires no view model or events of its own.
 */
using Caliburn.Micro;
using RPM2_ViewModel;
using RPM2_Utilities;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for BatterySettingsView.xaml
    /// </summary>
    public partial class BatterySettingsView : UserControl
    {
        public BatterySettingsView()
        {
            InitializeComponent();
        }
     }
}
