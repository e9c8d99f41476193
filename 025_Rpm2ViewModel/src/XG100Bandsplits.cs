namespace RPM2_ViewModel
{
    /// <summary>
    /// The band splits of an XG-100 system.
    /// </summary>
    public enum XG100Bandsplits
    {

    }
}
