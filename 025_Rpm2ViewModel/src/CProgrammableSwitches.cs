/// <summary>
/// Holds a single integer count of switches and nothing else.
/// </summary>
internal class CProgrammableSwitches
{
    public int m_NumSwitches;
}
