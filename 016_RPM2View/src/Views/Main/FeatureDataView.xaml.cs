/*
 * A fixed-size window, centred on the screen, that finds its FeatureDataViewModel through
 * Caliburn.Micro once it is loaded and copies the saved EnableWIFI setting into that view model's
 * IsWiFiEnabled.
 */
using Infragistics.Windows.Editors;
using RPM2_Utilities;
using RPM2_View.Helper;
using RPM2_View.Properties;
using RPM2_ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for View.xaml
    /// </summary>
    public partial class FeatureDataView : RPMCustomWindow
    {
        /// <summary>
        /// FeatureDataViewModel object instance to set the View.
        /// </summary>
        private FeatureDataViewModel _featureDataVM;

        //Constructor for the View
        public FeatureDataView()
        {
            InitializeComponent();
            this.ResizeMode = ResizeMode.NoResize;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.EnabledCloseButton = true;
            // The view model lookup waits for Loaded, so it runs after construction and
            // InitializeComponent.
            this.Loaded += FeatureDataView_Loaded;
        }
        #region "Event Loaded"
        //Loaded event implementation.
        private void FeatureDataView_Loaded(object sender, RoutedEventArgs e)
        {
            // The located view model is cached, so later Loaded events reuse the same instance and
            // skip the lookup.
            if (_featureDataVM == null)
                _featureDataVM = (FeatureDataViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            // A null lookup result passes the cast and skips the setting; the setting is re-read
            // on every Loaded event.
            if (_featureDataVM != null)
                _featureDataVM.IsWiFiEnabled = Settings.Default.EnableWIFI;
        }
        #endregion"
        
    }

}
