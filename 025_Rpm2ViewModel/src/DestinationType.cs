namespace RPM2_ViewModel
{
    /// <summary>
    /// Whether a canned message has a destination.
    /// </summary>
    public enum DestinationType
    {
        noDest,
        specifiedDest
    }
}
