using System.Collections.ObjectModel;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// View model of the license report window: the licenses the report lists, and the one
    /// selected in the main window.
    /// </summary>
    public sealed class LicenseReportViewModel : ViewModel
    {
        private ObservableCollection<LicenseViewModel> licenses;
        private LicenseViewModel selectedLicense;

        public LicenseReportViewModel(ObservableCollection<LicenseViewModel> licenses, LicenseViewModel selectedLicense)
        {
            this.licenses = licenses;
            this.selectedLicense = selectedLicense;
        }

        public ObservableCollection<LicenseViewModel> Licenses
        {
            get
            {
                return licenses;
            }
        }

        public LicenseViewModel SelectedLicense
        {
            get
            {
                return selectedLicense;
            }

            set
            {
                selectedLicense = value;
                RaisePropertyChanged("SelectedLicense");
            }
        }
    }
}
