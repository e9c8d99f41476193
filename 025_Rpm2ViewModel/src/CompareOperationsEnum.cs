namespace RPM2_ViewModel
{
    /// <summary>
    /// Compare order slot of a collection compared by its own rule.
    /// </summary>
    internal static class CompareOperationsEnum
    {
        public const int COLLECTION_CUSTOM_COMPARE = 10;
    }
}
