/*
 * Groups the keypad layouts for four head types as child models of one options element: CH721
 * system keys, CH721 scan keys, XG25M system keys and HHC731 hand-held keys. SetDefaultValues
 * builds a fresh child of each type and then calls AssignReferenceOnID. That call links each child
 * back to this model as its ParentModel and passes down this model's CurrentPersonalityModel.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class ControlUnitKeypadOptionsModel : OptionsBase
    {
        /// <summary>
        /// The constructor does not create the children, so all four fields stay null until
        /// SetDefaultValues runs or the setters are used.
        /// </summary>
        public ControlUnitKeypadOptionsModel()
        {
            ElementName = "Control Unit Keypad Options";
            OptionType = ViewModelEnum.ControlUnitKeypadOptionsModel;
        }

        private CH721SystemControlHeadModel _cH721SystemKeys;

        [CompareNodeItemData("CH721/SystemKeys")]
        [CompareProperty("CH721 System Control Head", 3, true, "Name")]
        public CH721SystemControlHeadModel CH721SystemKeys
        {
            get
            {
                return _cH721SystemKeys;
            }
            set
            {
                _cH721SystemKeys = value;
            }
        }


        private CH721ScanControlHeadModel _cH721ScanKeys;

        [CompareNodeItemData("CH721/ScanKeys")]
        [CompareProperty("CH721 Scan Control Head", 4, true, "Name")]
        public CH721ScanControlHeadModel CH721ScanKeys
        {
            get
            {
                return _cH721ScanKeys;
            }
            set
            {
                _cH721ScanKeys = value;
            }
        }


        private XG25MSystemControlHeadModel _xG25MSystemKeys;

        [CompareNodeItemData("XG25M/SystemKeys")]
        [CompareProperty("XG25M SystemKeys", 5, true, "Name")]
        public XG25MSystemControlHeadModel XG25MSystemKeys
        {
            get
            {
                return _xG25MSystemKeys;
            }
            set
            {
                _xG25MSystemKeys = value;
            }
        }


        private HHC731HandHeldHeadModel _hHC731SystemKeys;

        [CompareNodeItemData("HHC731/SystemKeys")]
        [CompareProperty("HHC731 Head Held Controller", 6, true, "Name")]
        public HHC731HandHeldHeadModel HHC731SystemKeys
        {
            get
            {
                return _hHC731SystemKeys;
            }
            set
            {
                _hHC731SystemKeys = value;
            }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // The CH721 system and HHC731 constructors shown here apply their own defaults, so
            // those children are already filled in when they are created.
            _cH721SystemKeys = new CH721SystemControlHeadModel();
            _cH721ScanKeys = new CH721ScanControlHeadModel();
            _xG25MSystemKeys = new XG25MSystemControlHeadModel();
            _hHC731SystemKeys = new HHC731HandHeldHeadModel();
            // This call must follow the four assignments, because AssignReferenceOnID dereferences
            // every child.
            AssignReferenceOnID();
        }

        /// <summary>
        /// All four children must be non-null here, or the property access throws
        /// NullReferenceException. The base call runs before the children are updated, so each
        /// child receives CurrentPersonalityModel as it stands after the base call, then runs its
        /// own AssignReferenceOnID.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            CH721SystemKeys.CurrentPersonalityModel = CurrentPersonalityModel;
            CH721SystemKeys.ParentModel = this;
            CH721SystemKeys.AssignReferenceOnID();

            CH721ScanKeys.CurrentPersonalityModel = CurrentPersonalityModel;
            CH721ScanKeys.ParentModel = this;
            CH721ScanKeys.AssignReferenceOnID();

            XG25MSystemKeys.CurrentPersonalityModel = CurrentPersonalityModel;
            XG25MSystemKeys.ParentModel = this;
            XG25MSystemKeys.AssignReferenceOnID();

            HHC731SystemKeys.CurrentPersonalityModel = CurrentPersonalityModel;
            HHC731SystemKeys.ParentModel = this;
            HHC731SystemKeys.AssignReferenceOnID();
        }
    }
}
