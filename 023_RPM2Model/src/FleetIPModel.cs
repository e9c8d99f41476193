/*
 * Child element for an EDACS IP agency entry, holding an index and a fleets string that both
 * default to empty; its business rules run only the base checks.
 */
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;


namespace RPM2_Model
{
    public class FleetIPModel : ChildDataElementModel
    {
        public FleetIPModel()
        {
            ElementName = "Agency Data - EDACS IP";
            SetDefaultValues();
        }

        #region Variable
        string _index;
        private string _selectedFleets;
        #endregion

        #region Properties
        [DefaultValue("")]
        [CompareProperty("Index", 2)]
        public string Index { get { return _index; } set { _index = value; } }

        [DefaultValue("")]
        [CompareProperty("Fleets in Agency", 2)]
        public string SelectedFleets { get { return _selectedFleets; } set { _selectedFleets = value; } }

        #endregion

        #region Methods

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Both strings reset to empty rather than null, matching their DefaultValue
            // attributes; the constructor calls this, so a new instance starts with both empty.
            _index = string.Empty;
            _selectedFleets = string.Empty;
        }

        /// <summary>
        /// Run business rule on the current page for feature rules
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
        }

        #endregion
    }
}
