/*
 * Code-behind that only builds this control's content from its XAML and adds no logic of its own.
 */
using System.Windows.Controls;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Interaction logic for TrunkSystemDetailsView.xaml
    /// </summary>
    public partial class TrunkSystemDetailsView : UserControl
    {
        public TrunkSystemDetailsView()
        {
            this.InitializeComponent();
        }
    }
}
