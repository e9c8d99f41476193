/*
 * Holds the collection of zone/group key rows for one personality option and wires each row into
 * the personality. AssignReferenceOnID gives every row the current personality and this model as
 * its parent. It then has the row resolve its zone and channel references and run its validation.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// This model stores Zone/Group Keys Option Model Data
    /// </summary>   
    public class ZoneGroupKeysOptionsModel : OptionsBase
    {
        #region fields
        private System.Collections.ObjectModel.ObservableCollection<ChildDataElementModel> _zoneGroupKeysItems;
        #endregion

        #region Constructor
        public ZoneGroupKeysOptionsModel()
        {
            ElementName = "Zone/Group Keys";           
        }
        #endregion

        #region Methods

        public override void SetDefaultValues()
        {
            // The constructor does not call this, so the collection stays null until
            // SetDefaultValues or the setter runs. AssignReferenceOnID's foreach would throw
            // NullReferenceException on a null collection.
            _zoneGroupKeysItems = new System.Collections.ObjectModel.ObservableCollection<ChildDataElementModel>();
        }

        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            foreach(ChildDataElementModel zoneItem in ZoneGroupKeysItems)
            {
                // The personality is assigned first because the row's lookups and validations are
                // skipped while it is null. References are resolved before RunBusinessRule so that
                // validation sees the resolved objects.
                zoneItem.CurrentPersonalityModel = CurrentPersonalityModel;
                zoneItem.ParentModel = this;
                zoneItem.AssignReferenceOnID();
                zoneItem.RunBusinessRule();
            }
        }
        #endregion
        #region properties
        [CompareProperty("Zone/Group Keys Items", 1, false, "", "", false)]
        [Field(FieldName = "Zone/Group Keys Items", SupportedRadios = (ErrorHandlingForRadios)2047)]
        public System.Collections.ObjectModel.ObservableCollection<ChildDataElementModel> ZoneGroupKeysItems
        {
            get { return _zoneGroupKeysItems; }
            set { _zoneGroupKeysItems = value; }
        }
        #endregion
    }
}
