/*
 * Holds a fixed pair of values, a clear flag and a Radios value, which the constructor sets once
 * and read-only properties expose.
 */
using RPM2_Utilities;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// This class represents the event agregator when overrides are in place
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Property)]
    public class OverridesEventAgregator
    {
        private bool _isValueClear;
        private Radios _radioType;

        /// <summary>
        /// Both values can only be set here because neither property has a setter, so changing
        /// either one needs a new instance.
        /// </summary>
        public OverridesEventAgregator(bool isValueClear, Radios radioType)
        {
            _isValueClear = isValueClear;
            _radioType = radioType;
        }

        public bool IsValueClear
        {
            get { return _isValueClear; }
        }

        public Radios RadioType
        {
            get { return _radioType; }
        }
    }
}
