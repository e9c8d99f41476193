using Jalvelin.PersonalityComparer.ModelComparer;
using System.Collections.ObjectModel;

namespace RPM2_Model
{
    /// <summary>
    /// Contains the Programmable Phone Call Collection (Analog & Digital)
    /// </summary>
    public class ProgrammablePhoneCallOptionsModel : OptionsBase
    {
        private string _selectedProgramCallNumber;

        /// <summary>
        /// Sets the Program Call Options
        /// </summary>
        [CompareProperty("Prgrammable Phone Call Options", 3, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> IprogrammablePhoneCallOptions
        {
            // The list is created on first read, so iteration never sees null.
            get
            {
                if (_ipProgrammablePhoneCallOptions == null)
                {
                    _ipProgrammablePhoneCallOptions = new ObservableCollection<ChildDataElementModel>();
                }
                return _ipProgrammablePhoneCallOptions;
            }
            set
            {
                _ipProgrammablePhoneCallOptions = value;
            }
        }

        /// <summary>
        /// Sets the No of Phone Calls.
        /// </summary>
        [CompareProperty("Call Space Reserved", 1)]
        public string SelectedProgramPhoneCallNumber
        {
            get
            {
                return _selectedProgramCallNumber;
            }
            set
            {
                _selectedProgramCallNumber = value;
            }
        }

        /// <summary>
        /// Intilzed the Program Call Option
        /// </summary>
        public ProgrammablePhoneCallOptionsModel()
        {
            ElementName = "Programmable Phone Call Options";
        }

        /// <summary>
        /// Sets Default Values for Program Phone Call Collection.
        /// </summary>
        public override void SetDefaultValues()
        {
            // The list is replaced without copying, so any existing entries are dropped.
            _ipProgrammablePhoneCallOptions = new ObservableCollection<ChildDataElementModel>();
            
        }

        private ObservableCollection<ChildDataElementModel> _ipProgrammablePhoneCallOptions;

        
        /// <summary>
        /// Assign Reference based on ID
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // Each phone call gets its personality and parent before its references are resolved
            // and its rules run. The validators do nothing until the personality model is set.
            foreach (var analogPhone in this.IprogrammablePhoneCallOptions)
            {
                analogPhone.CurrentPersonalityModel = this.CurrentPersonalityModel;
                analogPhone.ParentModel = this;
                analogPhone.AssignReferenceOnID();
                analogPhone.RunBusinessRule();
            }
        }
    }
}
