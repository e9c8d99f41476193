/*
 * Stores one selected VR mobile configuration and exposes it as three boolean properties, each
 * true only while its own value is the one selected. Setting any of them also re-runs the business
 * rules of the External IO options in the current personality model.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.ComponentModel;

namespace RPM2_Model
{
    public class VRMobileOptionsModel : OptionsBase
    {
        /// <summary>
        /// Single source for all three boolean properties, so at most one of them reads true at a
        /// time.
        /// </summary>
        private VRMobileOptionsConfig _vrMobileOptionsConfig;

        public VRMobileOptionsModel()
        {
            ElementName = "VR Mobile Options";
            SetDefaultValues();
        }

        public override void SetDefaultValues()
        {
            _vrMobileOptionsConfig = VRMobileOptionsConfig.None;
        }

        [CompareProperty("None Enabled", 1)]
        [DefaultValue(false)]
        public bool IsNoneEnabled
        {
            get
            {
                return _vrMobileOptionsConfig == VRMobileOptionsConfig.None;
            }
            set
            {
                // Assigning false changes nothing; a choice is cleared only by setting another
                // option to true.
                if (value)
                {
                    _vrMobileOptionsConfig = VRMobileOptionsConfig.None;
                }
                ValidateExternalIOOptions();
            }
        }

        [CompareProperty("EVRS Capable Enabled", 2)]
        [DefaultValue(false)]
        public bool IsEVRSCapableEnabled
        {
            get
            {
                return _vrMobileOptionsConfig == VRMobileOptionsConfig.EVRS;
            }
            set
            {
                if (value)
                {
                    _vrMobileOptionsConfig = VRMobileOptionsConfig.EVRS;
                }
                ValidateExternalIOOptions();
            }
        }

        [CompareProperty("AVRS Capable Enabled", 3)]
        [DefaultValue(false)]
        public bool IsAVRSCapableEnabled
        {
            get
            {
                return _vrMobileOptionsConfig == VRMobileOptionsConfig.AVRS;
            }
            set
            {
                if (value)
                {
                    _vrMobileOptionsConfig = VRMobileOptionsConfig.AVRS;
                }
                ValidateExternalIOOptions();
            }
        }
        private void ValidateExternalIOOptions()
        {
            // Returns without action when no personality model is attached or it holds no External
            // IO options.
            ExternalIOOptionsModel externalIOOptionsModel = CurrentPersonalityModel?.GetOption<ExternalIOOptionsModel>(ViewModelEnum.External_IOOptions);
            if (externalIOOptionsModel == null)
            {
                return;
            }
            externalIOOptionsModel.RunBusinessRule();
        }
    }
}
