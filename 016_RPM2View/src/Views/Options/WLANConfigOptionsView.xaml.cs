using System.Windows.Controls;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for WLANConfigOptionsView.xaml
    /// </summary>
    public partial class WLANConfigOptionsView : UserControl
    {
        public WLANConfigOptionsView()
        {
            InitializeComponent();
        }
    }
}
