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
        // Other names of these members.
        Add = Added,
        Remove = Removed,
        RefreshRequired = Refreshed
    }
}
