using RPM2_View.Helper;

namespace RPM2_View.Views.Progress
{
    /// <summary>
    /// Interaction logic for ProgressBarView.xaml
    /// </summary>
    public partial class ProgressBarView : RPMCustomWindow
    {
        /// <summary>
        /// This window only hosts the bar1 progress bar. Everything else comes from
        /// RPMCustomWindow.
        /// </summary>
        public ProgressBarView()
        {
            InitializeComponent();
        }
    }
}
