namespace RPM2_ViewModel
{
    /// <summary>
    /// What the ID override panel asked for; UpdateOverride acts on it.
    /// </summary>
    public enum OverrideAction
    {
        Back,
        Specify,
        Ok,
        Refresh,
        OverrideSelectionClosed,
        None,
        Add,
        Clear
    }
}
