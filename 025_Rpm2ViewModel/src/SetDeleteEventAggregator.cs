/*
 * Holds a collection of channels, typed as Object, as a payload object; the collection reference
 * is stored as given.
 */
using System;
using System.Collections.ObjectModel;

namespace RPM2_ViewModel
{
    [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
    public class SetDeleteEventAggregator
    {
        private ObservableCollection<Object> _channels;

        public SetDeleteEventAggregator(ObservableCollection<Object> channels)
        {
            _channels = channels;
        }

        /// <summary>
        /// The collection is shared, so later changes to it are seen through Channels.
        /// </summary>
        public ObservableCollection<Object> Channels { get { return _channels; } }
    }
}
