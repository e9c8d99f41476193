/*
 * Declares ID validation and license state. Callers check a unit ID or a talkgroup ID against a
 * system's model, fetch the allowed range as a string, test a P25 network privilege, and read or
 * set license fields and a lockout flag.
 */
using RPM2_Utilities;

namespace RPM2_Utilities
{
    /// <summary>
    /// Interface for AAC Utility
    /// </summary>
    public interface IAACUtility
    {

        bool IsUnitIDValidInModel(string addr, string sysId, string unitID);

        string GetUnitIDRangeInModel(string addr, string sysId);       

        bool IsTalkGroupIdValidInModel(string dwWACN, string SystemID, int grpId);

        string GetTalkGroupIdRangeInModel(string dwWACN, string SystemID);

        bool CheckP25NetworkPrivilegeModel(string straddr, string strsysId, int privilege);

        bool IsWildCardLicenseExist { get; }

        int LicenseType { get; set; }

        string LicenseProgId { get; set; }

        string LicenseId { get; set; }

        string LicenseName { get; set; }

        bool PersonalityLockOut { get; set; }

    }
}
