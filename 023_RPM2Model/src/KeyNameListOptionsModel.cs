/*
 * Holds the key names list as a collection of rows and drives their checks. RunBusinessRule
 * re-runs the rules of every row. AssignReferenceOnID gives each row the personality and this
 * parent before wiring and checking it, so duplicate checks in the rows can reach the list.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using RPM2_Utilities;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_Model
{
    public class KeyNameListOptionsModel : OptionsBase
    {
        private ObservableCollection<ChildDataElementModel> _keyNamesList;

        /// <summary>
        /// The constructor leaves the list null. SetDefaultValues or the setter must assign it
        /// before RunBusinessRule or AssignReferenceOnID runs, because both iterate it.
        /// </summary>
        public KeyNameListOptionsModel()
        {
            ElementName = "Key Names List Options";
            OptionType = ViewModelEnum.KeyNameListOptionsEnum;
        }
        [CompareProperty("Keynames List Options", 1, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> KeyNamesListOptionsList
        {
            get { return _keyNamesList; }
            set { _keyNamesList = value; }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _keyNamesList = new ObservableCollection<ChildDataElementModel>();
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            foreach (ChildDataElementModel keynameitem in _keyNamesList)
            {
                keynameitem.RunBusinessRule();
            }
        }

        public override void AssignReferenceOnID()
        {
            foreach (ChildDataElementModel keynameitem in KeyNamesListOptionsList)
            {
                keynameitem.CurrentPersonalityModel = CurrentPersonalityModel;
                keynameitem.ParentModel = this;
                keynameitem.AssignReferenceOnID();
                keynameitem.RunBusinessRule();
            }
        }
    }
}
