using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// True is 0 and False is 1, so casting a bool or comparing the value numerically gives the
    /// opposite meaning of the name.
    /// </summary>
    public enum CustomMenuItemDisplay
    {
        [Description("True")]
        True,

        [Description("False")]
        False,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("Protected")] Protected = 2,
    }
}
