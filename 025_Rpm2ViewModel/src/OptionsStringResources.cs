/*
 * Keeps the External IO option texts as internal string constants, usable only inside this
 * assembly and compiled into each place that uses them, so a match depends on the exact characters
 * of each text, including case and spacing.
 */
namespace RPM2_ViewModel
{
    /// <summary>
    /// The option texts of the External IO screen. They are the values the model stores and compares
    /// (ExternalIOOptionsModel tests the same literals), so they are not translated.
    /// </summary>
    internal static class OptionsStringResources
    {
        public const string ALARMENABLE1 = "Alarm Enable 1";
        public const string ALARMENABLE2 = "Alarm Enable 2";
        public const string ALARMENABLE3 = "Alarm Enable 3";
        public const string AUXENABLE1 = "Aux Enable 1";
        public const string AUXENABLE2 = "Aux Enable 2";
        public const string AUXENABLE3 = "Aux Enable 3";
        public const string AUXIALIARY1 = "Auxiliary 1";
        public const string AUXIALIARY2 = "Auxiliary 2";
        public const string AUXIALIARY3 = "Auxiliary 3";
        /// <summary>
        /// Holds the same text as AUXIALIARY1, so a value stored through either constant equals the
        /// other in any string comparison.
        /// </summary>
        public const string AUXILIARY_1 = "Auxiliary 1";
        /// <summary>
        /// Holds the same text as AUXIALIARY2; either constant matches a value stored through the
        /// other.
        /// </summary>
        public const string AUXILIARY_2 = "Auxiliary 2";
        public const string CMDMUTE = "Command Mute";
        public const string CUSTOM = "Custom";
        public const string DISABLED = "Disabled";
        /// <summary>
        /// Has no number, so "Emergency" never equals "Emergency 1" to "Emergency 3" in an exact
        /// comparison.
        /// </summary>
        public const string EMERGENCY = "Emergency";
        public const string EMERGENCY1 = "Emergency 1";
        public const string EMERGENCY2 = "Emergency 2";
        public const string EMERGENCY3 = "Emergency 3";
        public const string EMERGENCYCHECKIN = "Emergency Check-In";
        /// <summary>
        /// The timer number follows "Timer" with no space, unlike the other numbered texts such as
        /// "Emergency 1". A stored value must use this same form to match.
        /// </summary>
        public const string EMERGENCY_CHECKIN_TIMER1 = "Emergency Check-In Timer1";
        public const string EMERGENCY_CHECKIN_TIMER2 = "Emergency Check-In Timer2";
        public const string EMERGENCY_CHECKIN_TIMER3 = "Emergency Check-In Timer3";
        public const string ENCRYPTION_ENABLED = "Encryption Enabled";
        public const string ENCRYPTION_RECEIVED = "Encryption Received";
        public const string EXTERNAION_SPEAKER = "External Speaker";
        public const string EXTERNALMUTE = "External Mute";
        public const string EXTERNAL_IO_OPTIONS = "External IO Options";
        public const string EXT_TX_INDICATOR = "External Tx Indicator";
        public const string HIGH = "High";
        public const string HOOKSWITCH = "Hookswitch";
        public const string ICALL_ALARM1 = "I-Call Alarm 1";
        public const string ICALL_ALARM2 = "I-Call Alarm 2";
        public const string ICALL_ALARM3 = "I-Call Alarm 3";
        public const string INVHOOKSWITCH = "Inverted Hookswitch";
        public const string LOW = "Low";
        public const string NORMALTXINH = "Normal Tx Inhibit";
        public const string NO_FUNCTION = "No Function";
        public const string PRIVATE = "Private";
        /// <summary>
        /// The constant PTT stores the longer text "Alternative PTT", not "PTT".
        /// </summary>
        public const string PTT = "Alternative PTT";
        public const string PUBLICADDRESS = "Public Address";
        /// <summary>
        /// C# identifiers cannot begin with a digit, hence the THE_ prefix on constants whose texts
        /// start with one.
        /// </summary>
        public const string THE_1SEC_PULSE = "1 Sec Pulse";
        public const string THE_3SEC_PULSE = "3 Sec Pulse";
        public const string THE_8SEC_PULSE = "8 Sec Pulse";
        public const string UNIT_A = "Unit A";
        public const string UNIT_B = "Unit B";
    }
}
