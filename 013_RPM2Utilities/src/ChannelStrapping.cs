using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Values follow declaration order from 0, so the order of these four strapping modes sets the
    /// integer each one gets.
    /// </summary>
    public enum ChannelStrapping
    {
        [Description("Follow Digital Voice Options")]
        FollowDigitalVoiceOptions,

        [Description("Always Forced with Global Key")]
        AlwaysForcedwithGlobalKey,

        [Description("Always Forced with no Global Key")]
        AlwaysForcedwithnoGlobalKey,

        [Description("Always Auto select with Global Key")]
        AlwaysAutoselectwithGlobalKey,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("Disable")] Disable = 4,
        [Description("NON STRAPPED")] NON_STRAPPED = 5,

    }
}
