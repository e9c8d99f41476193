/*
 * Carries one validation request that DigitalVoiceOptionARC4Key publishes through the event
 * aggregator. It holds a field tag ("KeyNum" or "KeyID"), the key row that raised it and the args
 * whose Valid flag the sender reads back after publishing.
 */
using RPM2_Utilities;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class DigitalVoiceARC4KeyAggregator
    {
        public DigitalVoiceARC4KeyAggregator(string isArcKey, DigitalVoiceOptionARC4Key arc4Key, ValidateSubGroupOfMGEventArgs validateString)
        {
            this._arc4Key = arc4Key;
            this._ValidateString = validateString;
            this._isArcKey = isArcKey;
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public DigitalVoiceOptionARC4Key Arc4Key
        {
            get
            {
                return this._arc4Key;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ValidateSubGroupOfMGEventArgs ValidateString
        {
            get
            {
                return this._ValidateString;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string IsArcKey
        {
            get
            {
                return this._isArcKey;
            }
        }

        /// <summary>
        /// All three fields are set only by the constructor.
        /// </summary>
        private string _isArcKey;
        private DigitalVoiceOptionARC4Key _arc4Key;
        private ValidateSubGroupOfMGEventArgs _ValidateString;
    }
}
