using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Values run from 0 in declaration order. Only the integer is stored, so appending a member is
    /// the only change that keeps existing files reading back the same tone.
    /// </summary>
    public enum ConfigurableAlertToneID
    {
        // changing any of these integer values will require modification
        // of anything that stores a settings file, as the current serialization
        // method only stores the integer value which is then read back and cast
        // as the ConfigurableAlertToneID enum.
        //
        // using Description to display indexed vs enum names in the property grid

        [Description("Low Battery")]
        TONEID_LOWBAT = 0,
        [Description("Keypad Actuation")]
        TONEID_UITONE_KEYPRESS,
        [Description("PTT Disabled")]
        TONEID_PTTDISABLED,
        [Description("Carrier Control Timeout")]
        TONEID_CARRIERCONTROL,
        [Description("Man Down Warning")]
        TONEID_MANDOWNWARNING,
        [Description("Analog Call Grant")]
        TONEID_CALL_PLACED,
        [Description("Delayed Call Grant")]
        TONEID_AUTOKEY,
        [Description("Call Queued")]
        TONEID_ORGCALL_QUEUED,
        [Description("System Busy")]
        TONEID_SYSTEM_BUSY,
        [Description("Missed Individual Call")]
        TONEID_REC_ICALL,
        [Description("Emergency Check In Timeout")]
        TONEID_CALL_ALERT,
        [Description("Encryption Key Unavailable")]
        TONEID_ZEROKEYS_WARN,
        [Description("Encrypted Delayed Call Grant")]
        TONEID_AUTOKEY_DIGV,
        [Description("Unencrypted Call Grant")]
        TONEID_DIGV_UNENC_CALL_PLACED,
        [Description("Encrypted Call Grant")]
        TONEID_DIGV_ENC_CALL_PLACED,
        [Description("Emergency Receive")]
        TONEID_EMERGENCY_RECEIVED,
        [Description("Acknowledge Individual Call")]
        TONEID_REC_ACK_ICALL,
        [Description("Call Alert Success")]
        TONEID_PAGE_TX_SUCCESS,
        [Description("Emergency Alarm Success")]
        TONEID_EMER_ALARM_ACK,
        [Description("Emergency Alarm Tx Failure")]
        TONEID_EMER_ALARM_NACK,
        [Description("Talk Around Indication Tone")]
        TONEID_TALK_AROUND_CALL_PLACED,
        [Description("OTAR Rekey Success")]
        TONEID_OTAR_REKEY_SUCCESS,
        [Description("OTAR Rekey Failure")]
        TONEID_OTAR_REKEY_FAILURE,
        [Description("Call Denied")]
        TONEID_CALL_DENIED,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("RADSVCCALL")] RADSVCCALL = 24,
    }
}
