/*
 * Gives each side button, emergency button, keypad key and the extra named buttons a fixed integer
 * value, with a Description label as the display text. The first 22 members take implicit values 0
 * to 21 in declaration order, and the added ones continue explicitly from 22 to 32, so no two
 * members share a value.
 */
using System.ComponentModel;

namespace RPM2_Utilities
{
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
        /// <summary>
        /// Implicit numbering puts Key0 at 4, so each digit key KeyN holds N + 4; Key9, for
        /// example, is 13.
        /// </summary>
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
        /// <summary>
        /// KeyFRSMOption lands on 21 by count, so AUX_BUTTON = 22 below continues the sequence
        /// without overlap.
        /// </summary>
        [Description("Key RSM Option")]
        KeyFRSMOption,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("AUX BUTTON")] AUX_BUTTON = 22,
        [Description("FIRST BUTTON")] FIRST_BUTTON = 23,
        [Description("HOLD X16")] HOLD_X16 = 24,
        [Description("P1 LOCK")] P1_LOCK = 25,
        [Description("P1 SET")] P1_SET = 26,
        [Description("P1 UNLOCK")] P1_UNLOCK = 27,
        [Description("SECOND BUTTON")] SECOND_BUTTON = 28,
        [Description("THIRD BUTTON")] THIRD_BUTTON = 29,
        [Description("User Programmable Button 4")] User_Programmable_Button_4 = 30,
        [Description("V DOWN")] V_DOWN = 31,
        [Description("V UP")] V_UP = 32,
    }
}
