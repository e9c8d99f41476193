/*
 * Wraps a conventional channel view model as the payload of a frequency-set event, holding the
 * reference passed to the constructor.
 */
using ManagedRadioConn;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public class ConvFreqSetEvent
    {
        private ConvChannelViewModel _convChannel;
        
        /// <summary>
        /// Event for setting conventional frequency
        /// </summary>
        /// <param name="convChannel"></param>
        public ConvFreqSetEvent(ConvChannelViewModel convChannel)
        {
            _convChannel = convChannel;
        }

        /// <summary>
        /// Marked never to be serialized to YAML, so the channel is left out when the event is
        /// serialized.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ConvChannelViewModel ConvChannel
        {
            get { return _convChannel; }
            set { _convChannel = value; }
        }
    }
}
