using System.Collections.Generic;

namespace Jalvelin.RPM.AuditLogger
{
    /// <summary>
    /// The audit entry as the loggers see it (EventViewerLog.LoggerData): its fields, reset and
    /// formatting. RPMLogData implements it.
    /// </summary>
    public interface IRPMLogData
    {
        string Title { get; set; }
        string RadioESN { get; set; }
        string RadioType { get; set; }
        string RadioConnection { get; set; }
        string Action { get; set; }
        List<string> ActionParameters { get; set; }
        string ActivatePersonality { get; set; }
        string Result { get; set; }
        string AACLicenseType { get; set; }
        string AACValidation { get; set; }
        string RadioConnectionStatus { get; set; }
        void ClearFields();
        string PrepareRPMFormat();
    }

    /// <summary>
    /// Marks the data common to every audit entry; no caller reads a member through it.
    /// </summary>
    public interface IRPMLogCommonData
    {
    }
}
