/*
 * Holds the list of knob entries for the portable radio knob options. AssignReferenceOnID gives
 * each entry the personality model and this object as its parent, then has the entry resolve its
 * ID references and run its rules. The model must be set on an entry before it resolves, because
 * entry lookups skip work while it is null. The constructor does not create the list, so
 * SetDefaultValues or the setter must supply one before AssignReferenceOnID enumerates it.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// PortableRadioKnob Model
    /// </summary>
    public class PortableRadioKnobOptionsModel : OptionsBase
    {
        #region Private Fields

        private ObservableCollection<ChildDataElementModel> _systemGroupList;

        #endregion Private Fields

        #region Constructor(s)

        /// <summary>
        /// PortableRadioKnobOptionsModel Constructor
        /// </summary>
        public PortableRadioKnobOptionsModel()
        {
            ElementName = "Portable Radio Knob Options";
        }

        #endregion Constructor(s)

        #region Public Properties

        /// <summary>
        /// System Group List
        /// </summary>
        [CompareProperty("Protable Radio Knob Options", 1, serialize: false, unwrappedName: "Order")]
        public ObservableCollection<ChildDataElementModel> SystemGroupList
        {
            get
            {
                return _systemGroupList;
            }
            set
            {
                _systemGroupList = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// SetDefaultValues
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // This replaces any existing list with an empty one, discarding its entries.
            _systemGroupList = new ObservableCollection<ChildDataElementModel>();
        }

        /// <summary>
        /// AssignReferenceOnID
        /// </summary>
        public override void AssignReferenceOnID()
        {
            foreach (var model in SystemGroupList)
            {
                model.CurrentPersonalityModel = CurrentPersonalityModel;
                model.ParentModel = this;
                // Resolution comes before RunBusinessRule, so validation sees the restored
                // selections.
                model.AssignReferenceOnID();
                model.RunBusinessRule();
            }
		}

		#endregion Public Methods
		
		/// <summary>
		/// RunBusinessRule
		/// </summary>
		public override void RunBusinessRule()
		{
			base.RunBusinessRule();			
		}
	}
}
