/*
 * Wraps a boolean that is fixed at construction and exposed read-only through IsSystem.
 */
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The attribute tells the YAML serializer never to write these instances.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class EventConvEmerOptions
    {
        private bool _isSystem;

        public EventConvEmerOptions(bool isSystem)
        {
            _isSystem = isSystem;
        }

        public bool IsSystem
        {
            get
            {
                return _isSystem;
            }
        }
    }
}
