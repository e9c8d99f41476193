/*
 * Holds a low and a high frequency and a map from frequency to a list of strings. The class and
 * all three properties are marked never to be YAML-serialized.
 */
using System.Collections.Generic;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class FrequencyRange
    {
        public FrequencyRange(double lowFreq, double highFreq)
        {            
            _lowFreq = lowFreq;
            _highFreq = highFreq;
            // The map always starts empty, but the Data setter can replace it with another
            // instance or with null, so readers cannot assume it is non-null.
            _freqstat = new Dictionary<double, List<string>>();
        }

        #region properties

        double _lowFreq;
        double _highFreq;
        Dictionary<double, List<string>> _freqstat;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public double LowFreq
        {
            get { return _lowFreq; }
            set { _lowFreq = value; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public double HighFreq
        {
            get { return _highFreq; }
            set { _highFreq = value; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Dictionary<double, List<string>> Data
        {
            get { return _freqstat; }
            set { _freqstat = value; }
        }

        #endregion
    }
}
