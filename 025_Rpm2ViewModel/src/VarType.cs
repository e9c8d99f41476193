namespace RPM2_ViewModel
{
    /// <summary>
    /// Compare order slot of a boolean property.
    /// </summary>
    internal static class VarType
    {
        public const int TypeBool = 10;
    }
}
