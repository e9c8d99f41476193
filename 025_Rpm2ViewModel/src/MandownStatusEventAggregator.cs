/*
 * Carries a man-down clicked flag whose value is fixed by the constructor, since the property has
 * no setter; the class and its property are marked never to be serialized to YAML.
 */
using System;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [YamlSerializeAttribute(YamlSerializeMethod.Never)]
    public class MandownStatusEventAggregator
    {
        private Boolean _isclicked;

        /// <summary>
        /// constructor for Mandown status event aggregator
        /// </summary>
        /// <param name="isClicked"></param>
        public MandownStatusEventAggregator([MarshalAs(UnmanagedType.U1)] bool isClicked)
        {
            _isclicked = isClicked;
        }

        /// <summary>
        /// isClicked property
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public Boolean IsClicked
        {
            // U1 marshaling, like on the constructor parameter, passes the flag across native
            // interop as a single byte instead of the default four-byte BOOL.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isclicked; }
        }
    }
}
