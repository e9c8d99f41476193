/// <summary>
/// Pairs an icon index with an integer option value, both signed ints.
/// </summary>
internal class CProgrammableStatusIconOption
{
    public int m_nIconIndex;
    public int m_nOptionValue;
}
