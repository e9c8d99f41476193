using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Each value repeats the code of the same-named member of CH721SystemKeys, so the knob entries
    /// can be matched to those keys by number.
    /// </summary>
    public enum CH721KnobKeys
    {
        //for the Group, System, and Zone knobs to use the UP/DOWN options since they are defined with deliberate overlaps in keycodes.
        [Description("GRP UP")]
        GRPUP = 0xD8,
        [Description("SYS UP")]
        SYSUP = 0xD6,
        [Description("ZONE UP")]
        ZONEUP = 0x42,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("None")] None = 217,
        [Description("Scan Fast")] ScanFast = 218,
        [Description("SYSTEM")] SYSTEM = 219,
    }
}
