/// <summary>
/// Plain record pairing a text string with an unsigned numeric identifier.
/// </summary>
internal class CAlias
{
    public string m_text;
    public uint m_Id;
}
