/*
 * Holds one P25ConvChannelViewModel reference, set by the constructor and replaceable through the
 * property.
 */
using System.Windows;

namespace RPM2_ViewModel
{
    public class P25ConvFreqSetEvent
    {
        private P25ConvChannelViewModel _p25ConvChannel;
        public P25ConvFreqSetEvent(P25ConvChannelViewModel p25ConvChannel)
        {
            _p25ConvChannel = p25ConvChannel;
        }

        /// <summary>
        /// Never serializes the channel to YAML, so writing this object out leaves the view model
        /// out.
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public P25ConvChannelViewModel P25ConvChannel { get => _p25ConvChannel; set => _p25ConvChannel = value; }
    }
}
