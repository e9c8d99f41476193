/*
 * Holds one system object, typed as Object, as a payload object, fixed at construction.
 */
using System;

namespace RPM2_ViewModel
{
    [global::System.Yaml.Serialization.YamlSerialize(global::System.Yaml.Serialization.YamlSerializeMethod.Never)]
    public class SystemDeleteEventAggregator
    {
        private Object _system;

        public SystemDeleteEventAggregator(Object system)
        {
            _system = system;
        }

        /// <summary>
        /// Read-only; returns the reference passed to the constructor.
        /// </summary>
        public Object System { get { return _system; } }
    }
}
