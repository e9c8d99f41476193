/*
 * Two message classes that each hold one object handed to the constructor and return it through a
 * getter-only CustomScan property, so the object they carry cannot be replaced after construction.
 */
using System;
using RPM2_Model;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Marked with YamlSerialize Never, like its property, so the YAML serializer skips both; the
    /// delete variant below has no such attribute.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class CustomScanEventAggregator
    {
        private Object _customScan;
        public CustomScanEventAggregator(Object customScan)
        {
            _customScan = customScan;
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Object CustomScan
        {
            get
            {
                return (_customScan);
            }
        }
    }

    public class CustomScanDeleteEventAggregator
    {
        private Object _customScan;
        public CustomScanDeleteEventAggregator(Object customScan)
        {
            _customScan = customScan;
        }

        public Object CustomScan
        {
            get
            {
                return (_customScan);
            }
        }
    }
}
