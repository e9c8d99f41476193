namespace RPM2_ViewModel
{
    /// <summary>
    /// Change codes of RadioCollectionEventAggregator beyond the five it lists.
    /// </summary>
    internal static class RadioCollectionEventType
    {
        public const int PROGRESSBARCHANGED = 6;
    }
}
