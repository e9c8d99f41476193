namespace RPM2_ViewModel
{
    /// <summary>
    /// Compare order slots of properties shown always or by default.
    /// </summary>
    internal static class CompareUIVisibility
    {
        public const int Always = 10;
        public const int Default = 11;
    }
}
