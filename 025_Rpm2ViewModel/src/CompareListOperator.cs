namespace RPM2_ViewModel
{
    /// <summary>
    /// Compare order slot of a list compared item by item in order.
    /// </summary>
    internal static class CompareListOperator
    {
        public const int ListItemsByOrder = 10;
    }
}
