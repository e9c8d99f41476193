/// <summary>
/// Six strings: group, mode name, mode command, off/on images, voice.
/// </summary>
internal class CWmmItem
{
    public string m_pGroupName;
    public string m_pModeName;
    public string m_pModeCommand;
    public string m_pImageOff;
    public string m_pImageOn;
    public string m_pVoice;
}
