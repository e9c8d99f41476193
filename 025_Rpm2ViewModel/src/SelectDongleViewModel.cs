/*
 * Dialog view model that lets the user pick one security key from a list supplied by the caller,
 * and reports OK or Cancel. The constructor keeps the caller's collection reference and preselects
 * its first key only when the list holds more than one. Result starts as Cancel, so a dialog
 * closed any other way reports Cancel. Both button methods write the result field directly and
 * then call TryClose(true). The caller is expected to read Result and SelectedDongle after the
 * dialog closes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Windows;

namespace RPM2_ViewModel
{
    [YamlSerialize]
    public class SelectDongleViewModel : ViewModelBase
    {
        #region data members

        private ObservableCollection<AACSecurityKey> _dongleList;
        private AACSecurityKey _selectedDongle;
        private MessageBoxResult result;

        #endregion data members

        #region constructors

        public SelectDongleViewModel(ObservableCollection<AACSecurityKey> dongleList)
        {            
            DisplayName = Translate.Translate("SelectDongle").ToString();            
            _dongleList = dongleList;

            // With exactly one key, SelectedDongle stays null until the user picks it. A null list
            // throws here.
            if (dongleList.Count > 1)
            {
                SelectedDongle = _dongleList[0];
            }

            result = MessageBoxResult.Cancel;
        }

        #endregion constructors

        #region properties

        [YamlSerialize]
        public ObservableCollection<AACSecurityKey> DongleList
        {
            get
            {
                return _dongleList;
            }
        }

        [YamlSerialize]
        public AACSecurityKey SelectedDongle
        {
            get
            {
                return _selectedDongle;
            }
            set
            {
                _selectedDongle = value;
                NotifyOfPropertyChange("SelectedDongle");
            }
        }

        [YamlSerialize]
        public MessageBoxResult Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
                NotifyOfPropertyChange("Result");
            }
        }

        #endregion properties

        #region events

        public void btnOk()
        {
            // Writes the field, not the property, so no Result change notification is raised
            // before closing.
            result = MessageBoxResult.OK;
            TryClose(true);
        }

        public void btnCance1()
        {
            // The dialog is closed with true even on cancel; only Result tells the two buttons
            // apart.
            result = MessageBoxResult.Cancel;
            TryClose(true);            
        }
        #endregion events

    }
}
