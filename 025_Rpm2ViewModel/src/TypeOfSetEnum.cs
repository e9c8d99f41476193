namespace RPM2_ViewModel
{
    /// <summary>
    /// Kinds of set named by TypeOfSet text.
    /// </summary>
    public enum TypeOfSetEnum
    {
        P25CONV
    }
}
