using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_Model
{
    /// <summary>
    /// Holds the fleet number chosen for the agency data element; it adds no validation of its own
    /// beyond what the base model runs.
    /// </summary>
    public class FleetModel : ChildDataElementModel
    {
        #region Properties

        private string _selectedNumber;

        /// <summary>
        /// The number is compared as text, and its default matches the empty string set in
        /// SetDefaultValues.
        /// </summary>
        [CompareProperty("Number", 2, false)]
        [DefaultValue("")]
        public string SelectedNumber
        {
            get { return _selectedNumber; }
            set { _selectedNumber = value; }
        }

        #endregion Properties

        public FleetModel()
        {
            // Set before SetDefaultValues so the element name is in place for anything the base
            // defaults touch.
            ElementName = "Agency Data - EDACS";

            SetDefaultValues();
        } //end of constructor

        #region Methods

        /// <summary>
        /// Sets Default Values for properties of the model.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            _selectedNumber = string.Empty;
        } //End of SetDefaultValues Method

        /// <summary>
        /// Runs the business rules for Fleet model.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
        } //end of RunBusinessRule

        #endregion Methods
    } //end of FleetModel
} //end namespace RPM2_Model
