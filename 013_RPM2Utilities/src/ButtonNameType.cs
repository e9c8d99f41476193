using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Values run from 0 upward in declaration order, so inserting or reordering a member shifts
    /// every later value; anything that stores or compares the integer would then point at a
    /// different button.
    /// </summary>
    public enum ButtonNameType
    {
        [Description("Top Side Button")]
        TOP_SIDE = 0,
        [Description("Middle Side Button")]
        MID_SIDE,
        [Description("Bottom Side Button")]
        BOT_SIDE,
        [Description("Emergency")]
        EMERGENCY,
        [Description("Key 0")]
        Key0,
        [Description("Key 1")]
        Key1,
        [Description("Key 2 / Up")]
        Key2,
        [Description("Key 3")]
        Key3,
        [Description("Key 4 / Left")]
        Key4,
        [Description("Key 5 / Select")]
        Key5,
        [Description("Key 6 / Right")]
        Key6,
        [Description("Key 7")]
        Key7,
        [Description("Key 8 / Down")]
        Key8,
        [Description("Key 9")]
        Key9,
        [Description("Key Hash")]
        KeyHash,
        /// <summary>
        /// The member name says asteroid while the label shows Asterisk; only the label reaches the
        /// user, so renaming the member would break code that refers to it by name.
        /// </summary>
        [Description("Key Asterisk")]
        KeyAsteroid,
        [Description("Key PF1")]
        KeyPF1,
        [Description("Key PF2")]
        KeyPF2,
        [Description("Key PF3")]
        KeyPF3,
        [Description("Key Up")]
        KeyNavUp,
        [Description("Key Down")]
        KeyNavDown,
        [Description("Key RSM Option")]
        KeyFRSMOption,
    }
}
