/*
 * Holds the list of custom scans in a personality, plus the currently selected one.
 * AssignReferenceOnID passes CurrentPersonalityModel to each entry, then has that entry resolve
 * its RefIDs and run its business rules, so the model must be set on this object first.
 * CustomScanModel.ValidateName reads CustomScanList to compare names.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    public class CustomScanOptionModel : OptionsBase
    {
        public CustomScanOptionModel()
        {
            ElementName = "CustomScan";
            OptionType = ViewModelEnum.CustomScan;
        }

        private ObservableCollection<OptionsBase> _customScanList;

        [CompareProperty("Custom Scan",6,false,"","Name")]
        public ObservableCollection<OptionsBase> CustomScanList
        {
            get { return _customScanList; }
            set
            {
                _customScanList = value;
            }
        }
        private OptionsBase _selectedCustomScan;
        public OptionsBase SelectedCustomScan
        {
            get { return _selectedCustomScan; }
            set
            {
                _selectedCustomScan = value;
            }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Assigns the field directly, so after SetDefaultValues the list is a non-null empty
            // collection.
            _customScanList = new ObservableCollection<OptionsBase>();
        }

        public override void AssignReferenceOnID()
        {
            foreach (OptionsBase collection in CustomScanList)
            {
                collection.CurrentPersonalityModel = CurrentPersonalityModel;
                collection.AssignReferenceOnID();
                collection.RunBusinessRule();
            }

        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
        }

    }
}
