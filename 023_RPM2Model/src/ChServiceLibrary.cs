namespace RPM2_Model.ChServiceLibrary
{
    /// <summary>
    /// Radio sub-class types; the P25 conventional channel passes UMTS_STANDARD_BAND as the
    /// control word of BusinessRules.setupNpspacControl, which does not read it.
    /// </summary>
    public enum RadioSubClassTypes
    {
        UMTS_STANDARD_BAND
    }
}
