/*
 * Wraps one boolean fixed at construction and returns it boxed as a ValueType, so readers must
 * cast it back to bool; YAML serialization skips it.
 */
using System;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class CalculatePersonalitySizeEA
    {
        private bool _set;

        public CalculatePersonalitySizeEA(bool set)
        {

            _set = set;
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ValueType CalculatePersonalitySize
        {
            get { return _set; }
        }
    }
}
