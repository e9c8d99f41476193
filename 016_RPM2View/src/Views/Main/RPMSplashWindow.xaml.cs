using System.Windows;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for RPMSplashWindow.xaml
    /// </summary>
    public partial class RPMSplashWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RPMSplashWindow"/> class.
        /// </summary>
        public RPMSplashWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Splash window set up call.
        /// </summary>
        public void LoadComplete()
        {
            // Ends this window's dispatcher loop; the splash must therefore run on its own
            // dispatcher thread, or the main UI would stop too.
            this.Dispatcher.InvokeShutdown();
        }
    }
}
