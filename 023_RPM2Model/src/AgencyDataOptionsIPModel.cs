/*
 * Holds the agency settings for an options element: an agency count kept as a string, a collection
 * of child agency elements, and a default fleet selection. The constructor names the element and
 * resets defaults, so the count starts at "0". Setting the default fleets value copies it into
 * every child's SelectedFleets, but only once a personality model is attached and the value is
 * non-empty. AssignReferenceOnID and RunBusinessRule each run the base logic first, then cascade
 * to every child agency.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RPM2_Model
{
    /// <summary>
    /// Contains the Agency settings properties used by edacsIp trunked system
    /// </summary>
    public class AgencyDataOptionsIPModel : OptionsBase
    {
        #region Private Fields 

        private string _noOfAgencies;

        private ObservableCollection<ChildDataElementModel> _noOfAgenciesSource;

        private string _defaultAllFleets;

        #endregion

        #region DataContext

        public AgencyDataOptionsIPModel()
        {
            this.ElementName = "Agency Data - EDACS IP";
            this.SetDefaultValues();
        }

        #endregion

        #region Helper Methods

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _noOfAgencies = "0";
        }

        #endregion

        #region Public Properties

        [CompareProperty("Number of Agencies", 1)] 
        [DefaultValue("0")]
        public string NoOfAgencies
        {
            get { return _noOfAgencies; }
            set { _noOfAgencies = value; }
        }

        [CompareProperty("Agencies", 3, indexPropertyName: "Index")]
        public ObservableCollection<ChildDataElementModel> AgencyNumberSource
        {
            get
            {
                // Created lazily so the getter never returns null, even after the setter is given
                // null, which lets the loops below run over an empty collection.
                if (_noOfAgenciesSource == null)
                    _noOfAgenciesSource = new ObservableCollection<ChildDataElementModel>();
                return _noOfAgenciesSource;
            }
            set { _noOfAgenciesSource = value; }
        }

        [CompareProperty("Default All Fleets", 2)]
        [DefaultValue("")]
        public string DefaultAllFleets
        {
            get { return _defaultAllFleets; }
            set
            {
                this._defaultAllFleets = value;

                // A null or empty value, or no attached personality model, leaves the children's
                // fleet selections unchanged.
                if (CurrentPersonalityModel != null && !string.IsNullOrEmpty(_defaultAllFleets))
                {
                    // The foreach casts each child to FleetIPModel.
                    foreach (FleetIPModel chileModel in this.AgencyNumberSource)
                    {
                        chileModel.SelectedFleets = value;
                    }
                }
            }
        }

        #endregion

        #region Public methods

        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();

            // Each child gets the shared personality model and this parent before resolving its
            // own references.
            foreach (ChildDataElementModel agency in AgencyNumberSource)
            {
                agency.CurrentPersonalityModel = this.CurrentPersonalityModel;
                agency.ParentModel = this;
                agency.AssignReferenceOnID();
            }
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // Base rules run before any child's rules.
            foreach (ChildDataElementModel agency in AgencyNumberSource)
            {
                agency.RunBusinessRule();
            }
        }

        #endregion
    }
}
