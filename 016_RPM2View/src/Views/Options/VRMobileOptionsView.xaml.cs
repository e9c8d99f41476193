using System.Windows.Controls;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for VRMobileOptionsView.xaml
    /// </summary>
    public partial class VRMobileOptionsView : UserControl
    {
        public VRMobileOptionsView()
        {
            InitializeComponent();
        }
    }
}
