namespace RPM2_ViewModel
{
    /// <summary>
    /// Resource keys whose names the site list screen translates (used through nameof).
    /// </summary>
    public enum TranslationResources
    {
        SiteListNameChange,
        Name,
        Type,
        P25WAN
    }
}
