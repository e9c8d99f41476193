/*
 * Represents the set that groups phone calls and is tagged with the PHONE set type. Its business
 * rules run the base rules and then check the set's name against the other phone call sets in the
 * personality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_Model
{
    [Serializable]
    public class PhoneCallSetModel : SetModel
    {
        public PhoneCallSetModel()
        {
            ElementName = "Phone Call";
            Type = ModelSetType.PHONE;
        }

        /// <summary>
        /// The empty override means no base defaults are applied for this set.
        /// </summary>
        public override void SetDefaultValues()
        {
        }

        /// <summary>
        /// To Execute the Business Rule
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            this.ValidateName(this);
        }

        /// <summary>
        /// Validate Name 
        /// </summary>
        /// <typeparam name="T">Generic Type</typeparam>
        /// <param name="phoneCallSet">Phone Call Model</param>
        public override void ValidateName<T>(T phoneCallSet)
        {
            if (this.CurrentPersonalityModel == null)
            {
                return;
            }

            // Every PhoneCallSetModel in the personality, this one included, is passed as
            // DataElementModel to the shared name check, along with the value 8.
            List<DataElementModel> datalementList = this.CurrentPersonalityModel.GetSets<PhoneCallSetModel>().Cast<DataElementModel>().ToList();
            this.CurrentPersonalityModel.ValidateDataElementName(this, datalementList, 8);
        }

        /// <summary>
        /// Validate Additional String 
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (this.CurrentPersonalityModel != null)
            {
                this.CurrentPersonalityModel.RaiseUpdateErrorDetails(this);
            }
        }
    }
}
