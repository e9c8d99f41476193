using System.Windows;
using System.Windows.Controls;
using RPM2_View.Helper;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for VAManagementView.xaml
    /// </summary>
    public partial class VAManagementView : RPMCustomWindow
    {
        public VAManagementView()
        {
            InitializeComponent();            
            this.Loaded += VAManagementView_Loaded;
        }

        private void VAManagementView_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears the path each time the window loads.
            txtPath.Text = "";
        }
    }
}
