/// <summary>
/// Button record: off/on image strings, x/y position, name, flipped flag, two transition values.
/// </summary>
internal class CEclipseButton
{
    public string m_lpszImageOff;
    public string m_lpszImageOn;
    public double m_xLoc;
    public double m_yLoc;
    public string m_strName;
    public bool m_bFlipped;
    public uint m_koffToKon;
    public uint m_konToKoff;
}
