/*
 * Attribute naming a model field and the radio type or set of radio types it applies to.
 */
using System;
using RPM2_Utilities;

namespace RPM2_Model
{
    class FieldAttribute : Attribute
    {
        public string FieldName { get; set; }
        public Radios SupportedRadio { get; set; }
        public ErrorHandlingForRadios SupportedRadios { get; set; }
    }
}
