/*
 * Holds the agency count, stored as a string, and a collection of child agency elements for the
 * EDACS agency data page. The constructor sets the element name and resets the count to "0".
 * Reference assignment and business rules run on the base first and then cascade into every
 * element of Agencies.
 */
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Collections.ObjectModel;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class AgencyDataOptionsModel : OptionsBase
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="AgencyDataOptionsModel"/> class.
        /// </summary>
        public AgencyDataOptionsModel()
        {
            ElementName = "Agency Data - EDACS";
            SetDefaultValues();

        }
        #endregion

        #region Variables
        string _noOfAgencies;
        ObservableCollection<ChildDataElementModel> _agencies;
        #endregion

        #region Methods

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            _noOfAgencies = "0";
        }

        #endregion

        #region Properties
        [CompareProperty("Number Of Agencies", 1)]
        [DefaultValue("0")]
        public string NoOfAgencies
        {
            get { return _noOfAgencies; }
            set { _noOfAgencies = value; }
        }

        [CompareProperty("Agencies", 2, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> Agencies
        {
            get
            {
                // The collection is created on first read, so the loops below never see null. If
                // the setter is given null, the next read replaces it with a new empty collection.
                if (_agencies == null)
                {
                    _agencies = new ObservableCollection<ChildDataElementModel>();
                }
                return _agencies;
            }
            set { _agencies = value; }
        }


        #endregion

        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            foreach (ChildDataElementModel model in Agencies)
            {
                // Each child receives the personality and this parent before its own
                // AssignReferenceOnID runs, so it can resolve its references against them.
                model.CurrentPersonalityModel = CurrentPersonalityModel;
                model.ParentModel = this;
                model.AssignReferenceOnID();
            }
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            foreach (ChildDataElementModel model in Agencies)
            {
                model.RunBusinessRule();
            }
        }
    }
}
