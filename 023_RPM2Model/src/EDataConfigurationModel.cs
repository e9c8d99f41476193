/*
 * Keeps the list of encrypted-data configuration rows and links each row to this option and the
 * current personality. AssignReferenceOnID gives every row the shared CurrentPersonalityModel and
 * a ParentModel reference, then runs the row's own linking and business rule. The rows' validators
 * are silent without a personality, so this is the point where they first report errors.
 * SetDefaultValues starts the list empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Caliburn.Micro;
using System.Collections.ObjectModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

using static RPM2_Utilities.Translator;
using System.Runtime.CompilerServices;


namespace RPM2_Model
{
    /// <summary>
    /// Class for Encrypted Data Configuration 
    /// </summary>
    public class EDataConfigurationModel : OptionsBase
    {
        #region Private Members

        /// <summary>
        /// Rows are typed as the base ChildDataElementModel; ValidateName casts them to
        /// DataElementModel.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _eDataConfigs;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public EDataConfigurationModel() : base()
        {
            ElementName = "Encrypted Data Configuration";
        }
        #endregion

        #region Properties

        /// <summary>
        /// Property method to set or return Encrypted Data Configuration tabs
        /// </summary>
        [CompareProperty(propertyDescription: "Encrypted Data Configuration", propertyorder: (int)DataConfigOptionSeqNo.EDataConfigs, isvalueCompareType: false, modulename: "", datacontext: "Name", subOptionValue: false)]
        public ObservableCollection<ChildDataElementModel> EDataConfigs
        {
            get
            {
                return _eDataConfigs;
            }
            set
            {
                _eDataConfigs = value;
            }
        }
        #endregion

        #region Methods


        /// <summary>
        /// Assigns parent model value
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();

            // Iterates _eDataConfigs directly, so the list must already be set by SetDefaultValues
            // or the EDataConfigs setter.
            foreach (ChildDataElementModel eData in _eDataConfigs)
            {
                // Set before RunBusinessRule because the row validators skip every check while
                // CurrentPersonalityModel is null.
                eData.CurrentPersonalityModel = this.CurrentPersonalityModel;
                eData.ParentModel = this;
                eData.AssignReferenceOnID();
                eData.RunBusinessRule();
            }
        }

        /// <summary>
        /// Set default values
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            // Replaces any existing list with a new empty one.
            _eDataConfigs = new ObservableCollection<ChildDataElementModel>();
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
        }

        /// <summary>
        /// Validate name of the each element
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="eData"></param>
        public override void ValidateName<T>(T eData)
        {
            if (CurrentPersonalityModel != null)
            {
                // Unlike the row version, this uses the option's own list and passes the option
                // itself as the element.
                List<DataElementModel> rxParams =
                EDataConfigs.Cast<DataElementModel>().ToList();
                CurrentPersonalityModel.ValidateDataElementName(this, rxParams, (int)BusinessRuleElements.EDataConfig);
            }
        }
        #endregion
    }

}
