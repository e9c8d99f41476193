/// <summary>
/// Band configuration record: label, numeric fields, base frequency string, two byte fields,
/// selection flag, and a nested enum of data index kinds.
/// </summary>
internal class CeDataConfig
{
    public string m_strLabel;
    public int m_lIdenNumber;
    public string m_strBaseFrequency;
    public int m_lZoneBaseFrequency;
    public int m_lNAC;
    public byte m_charEData;
    public byte m_charDataIndex;

    //..Data Members
    //=====================================
    public bool m_fSelected;        // Selected flag.

    //  bandset Data index
    public enum EDataIndex
    {
        /// <summary>
        /// Implicit values run in declaration order, from 0 for eRadioOff to 8 for eOpenSky.
        /// </summary>
        eRadioOff,
        eASTROAuto,
        eIDENAuto,
        eSmartZone,
        eLTR,
        eConventional,
        eEdacs,
        ePassport,
        eOpenSky
    }
}
