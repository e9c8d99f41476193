namespace RPM2_Utilities
{
    /// <summary>
    /// Enumeration of dual speaker audio routing modes.
    /// </summary>
    public enum DualSpeakerModeType
    {
        /// <summary>
        /// Enumerated value for default setting for onboard audio routing.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Default")]
        DEFAULT_CROSSOVER = 0,
        /// <summary>
        /// Enumerated value for stereo all-pass onboard audio routing.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stereo All-Pass")]
        ALLPASS = 1,
        /// <summary>
        /// Enumerated value for front speakers only onboard audio routing.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Front Speaker Only")]
        FRONT = 2,
        /// <summary>
        /// Enumerated value for rear speakers only onboard audio routing.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Rear Speaker Only")]
        REAR = 3,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        Normal = 4,
    }
}
