namespace RPM2_Utilities
{
    /// <summary>
    /// Single kinds are powers of two, so they can be combined with bitwise OR. The type has no
    /// Flags attribute, so combinations print by name only where a member for them is defined.
    /// </summary>
    public enum AddedRadioCollectionType
    {
        RADIO_INIT = 1,
        RADIO_ADD = 2,
        RADIO_DELETE = 4,
        RADIO_SELECTED = 8,
        RADIO_MODIFIED = 16,
        RADIO_EFBCHANGED = 32,
        /// <summary>
        /// 34 = RADIO_ADD (2) | RADIO_EFBCHANGED (32).
        /// </summary>
        RADIO_ADD_AND_EFBCHANGED = 34,
        /// <summary>
        /// 36 = RADIO_DELETE (4) | RADIO_EFBCHANGED (32).
        /// </summary>
        RADIO_DELETE_AND_EFBCHANGED = 36
    };
}
