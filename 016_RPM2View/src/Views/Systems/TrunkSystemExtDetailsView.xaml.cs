/*
 * Code-behind that only loads its XAML content through InitializeComponent and adds no behaviour
 * of its own.
 */
using System.Windows.Controls;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Interaction logic for TrunkSystemExtDetailsView.xaml
    /// </summary>
    public partial class TrunkSystemExtDetailsView : UserControl
    {
        public TrunkSystemExtDetailsView()
        {
            this.InitializeComponent();
        }
    }
}
