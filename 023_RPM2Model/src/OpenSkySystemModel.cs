/*
 * Marks a system as OpenSky with element name "Personality". Its event unregistration only defers
 * to the base, and additional-string validation asks the personality to refresh this element's
 * error details.
 */
using System;

namespace RPM2_Model
{
    public class OpenSkySystemModel : SystemModel
    {
        public OpenSkySystemModel()
        {
            Type = ModelSystemType.OPENSKYSYS;
            ElementName = "Personality";
        }

        internal override void UnRegisterEvent(DataElementModel model, Action method)
        {
            base.UnRegisterEvent(model, method);
        }

        internal override void ValidateAdditionalString()
        {
            if(CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }
    }
}
