/// <summary>
/// Item with an integer id, four text lines and five voice strings numbered two through six.
/// </summary>
internal class CWpaItem
{
    public int m_id;
    public string m_strLine1;
    public string m_strLine2;
    public string m_strLine3;
    public string m_strLine4;
    public string m_strVoice2;
    public string m_strVoice3;
    public string m_strVoice4;
    public string m_strVoice5;
    public string m_strVoice6;
}
