/*
 * Holds one read-only Boolean, ClearReference, which is set through the constructor and stays
 * false with the parameterless one; the type is marked to be skipped by YAML serialization.
 */
using System;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class P25NetworksEventAggregator
    {
        private Boolean _clearReference;
        public P25NetworksEventAggregator([MarshalAs(UnmanagedType.U1)] Boolean clearReference)
        {
            _clearReference = clearReference;
        }

        public P25NetworksEventAggregator()
        {

        }

        public Boolean ClearReference
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _clearReference;
            }
        }
    }
}
