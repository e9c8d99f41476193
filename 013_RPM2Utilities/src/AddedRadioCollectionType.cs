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
        RADIO_DELETE_AND_EFBCHANGED = 36,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        ActiveRadioChanged = 37,
        AddedChanged = 38,
        AddedUnchanged = 39,
        BSDelCmbChanged = 40,
        BSDelEffBSChanged = 41,
        BSDeletedEffBSUnch = 42,
        btwn = 43,
        CustomDefinition = 44,
        CUSTOMPROGRAMMABLEMENU = 45,
        Global = 46,
        LOCK = 47,
        LOCKPersonality = 48,
        Newfile = 49,
        Personality = 50,
        Standard = 51,
    };
}
