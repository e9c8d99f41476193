namespace RPM2_RadioOperations
{
    /// <summary>
    /// A RadioConnectionDelegate call carries one of these values to say what happened to the
    /// connection.
    /// </summary>
    public enum RadioConnectionOperation
    {
        Removed,
        Added,
        Refreshed,
        // Names the view models use for these members.
        Add = Added,
        Remove = Removed,
        RefreshRequired = Refreshed
    }
}
