/*
 * Holds one channel, typed as Object, as a payload object, storing the reference given.
 */
using System;

namespace RPM2_ViewModel
{
    [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
    public class ChannelDeleteEventAggregator
    {
        private Object _channel;

        public ChannelDeleteEventAggregator(Object channel)
        {
            _channel = channel;
        }

        /// <summary>
        /// No setter, so the channel is fixed at construction.
        /// </summary>
        public Object Channel { get { return _channel; } }
    }
}
