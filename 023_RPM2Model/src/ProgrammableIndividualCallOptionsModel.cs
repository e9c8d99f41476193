/*
 * Holds a personality's individual call entries, together with the reserved call space and the
 * WHC-G callback setting. AssignReferenceOnID gives each entry this model's personality and sets
 * this model as its parent before the entry resolves its references and runs its rules. The
 * entries' validators and their Order value depend on both. Changing the reserved call space
 * revalidates every individual call set in the personality.
 */
using System.Collections.Generic;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Collections.ObjectModel;
using System.Linq;

namespace RPM2_Model
{
    /// <summary>
    /// Contains the Programmable Individual Call Collection.
    /// </summary>
    public class ProgrammableIndividualCallOptionsModel : OptionsBase
    {
        private string _selectedCallNumber;

        private bool _isWHCGCallback;


        /// <summary>
        /// Initilises the Model.
        /// </summary>
        public ProgrammableIndividualCallOptionsModel()
        {
            ElementName = "Programmable Individual Call Options";
        }

        /// <summary>
        /// Sets the Default Values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Replaces the list with an empty one and does not call the base SetDefaultValues.
            _individualCalls = new ObservableCollection<ChildDataElementModel>();
        }

        private ObservableCollection<ChildDataElementModel> _individualCalls;

        /// <summary>
        /// Sets the Program Call Options
        /// </summary>
        [CompareProperty("Individual Calls", 3, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> IndividualCalls
        {
            get
            {
                // Created on first read, so callers never get a null list.
                if (_individualCalls == null)
                {
                    _individualCalls = new ObservableCollection<ChildDataElementModel>();
                }
                return _individualCalls;
            }
            set
            {
                _individualCalls = value;
            }
        }

        /// <summary>
        /// Assign Reference based on ID
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // Personality and parent must be set before AssignReferenceOnID and RunBusinessRule,
            // because the entry's checks skip without a personality and its Order reads the
            // parent.
            foreach (var analogPhone in this.IndividualCalls)
            {
                analogPhone.CurrentPersonalityModel = this.CurrentPersonalityModel;
                analogPhone.ParentModel = this;
                analogPhone.AssignReferenceOnID();
                analogPhone.RunBusinessRule();

            }
        }

        /// <summary>
        /// Sets Call Count
        /// </summary>
        [CompareProperty("Call Space Reserved", 1)]
        public string SelectedIndividualCallNumber
        {
            get
            {
                return _selectedCallNumber;
            }
            set
            {
                _selectedCallNumber = value;
                ValidateICallSetCount();
            }
        }

        [CompareProperty("WHC-G Callback Disable", 2)]
        public bool IsWHCGCallback
        {
            get
            {
                return _isWHCGCallback;
            }
            set
            {
                _isWHCGCallback = value;
            }
        }
        /// <summary>
        /// Validates Call Count for Private Call sets.
        /// </summary>
        public void ValidateICallSetCount()
        {
            // Does nothing until a personality is attached.
            if (this.CurrentPersonalityModel != null)
            {
                List<IndividualCallSetModel> lstIcsm = this.CurrentPersonalityModel.GetSets<IndividualCallSetModel>();

                lstIcsm.ForEach(a =>
                {
                    // Every element of each set's ListOfChannelOrGroup must be an
                    // IndividualCallModel, or the cast throws.
                    a.ListOfChannelOrGroup.ToList().ForEach(b =>
                    {
                        ((IndividualCallModel)b).ValidateAdditionalString();
                    });
                });

                // Set-level validation runs only after every entry in every set has been
                // revalidated.
                lstIcsm.ForEach(a => a.ValidateChildElementsForParent());
            }
        }
    }
}
