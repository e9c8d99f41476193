/*
 * Groups the portable radio system keys and scan keys under one options element. SetDefaultValues,
 * which the constructor runs, builds new child models and at once calls AssignReferenceOnID to
 * give them this parent and the personality and to run their rules.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class PortableRadioKeyPadsModel : OptionsBase
    {
        #region _init

        private PortableRadioSystemKeysModel _systemKeys;        

        private PortableRadioScanKeysModel _scanKeys;

        /// <summary>
        /// Initialize portable radio keypad options.
        /// </summary>
        public PortableRadioKeyPadsModel()
        {
            ElementName = "Portable Radio Keypad Options";
            OptionType = ViewModelEnum.PortableRadioKeyPadOption;
            SetDefaultValues(); 
        }

        #endregion

        [CompareNodeItemData("Scan", "")]
        [CompareProperty("Portable Radio System Keys", 4, true, "Name")]
        public PortableRadioScanKeysModel ScanKeys
        {
            get { return this._scanKeys; }
            // The setter only stores the model; a newly assigned child gets no parent or
            // personality until AssignReferenceOnID runs again.
            set
            {
                this._scanKeys = value;
            }
        }

        [CompareNodeItemData("System", "")]
        [CompareProperty("Portable Radio Scan Keys", 3, true, "Name")]
        public PortableRadioSystemKeysModel SystemKeys
        {
            get { return this._systemKeys; }
            set
            {
                this._systemKeys = value;
            }
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            this._systemKeys = new PortableRadioSystemKeysModel();
            this._scanKeys = new PortableRadioScanKeysModel();
            // Without this call the newly built children would stay unlinked to this parent until
            // something else ran AssignReferenceOnID.
            this.AssignReferenceOnID();
        }

        /// <summary>
        /// Assigns the reference to child.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // Both children are linked before either runs its reference pass and rules. The fields
            // are used directly, so they must be non-null, as SetDefaultValues leaves them.
            this._scanKeys.CurrentPersonalityModel = this.CurrentPersonalityModel;
            this._systemKeys.CurrentPersonalityModel = this.CurrentPersonalityModel;
            this._systemKeys.ParentModel = this;
            this._scanKeys.ParentModel = this;
            _systemKeys.AssignReferenceOnID();
            _scanKeys.AssignReferenceOnID();
            this._systemKeys.RunBusinessRule();
            this._scanKeys.RunBusinessRule();
        }
    }
}
