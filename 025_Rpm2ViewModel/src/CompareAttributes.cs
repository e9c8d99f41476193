namespace RPM2_ViewModel
{
    /// <summary>
    /// Compare order slots of a list and of its name.
    /// </summary>
    internal static class CompareAttributes
    {
        public const int ListNameIsContent = 10;
        public const int ListName = 11;
    }
}
