using RPM2_Utilities;

namespace RPM2.Tests.Options
{
    /// <summary>
    /// Radio IDs the ICS sensor tests switch between: BK and SA are XL radios, whose ICS warning and
    /// critical errors count, ML and AL are radios those errors do not apply to.
    /// </summary>
    enum MfGroupSystem
    {
        BK = (int)Radios.ID_XL200_Radio,
        SA = (int)Radios.ID_XL200M_Radio,
        ML = (int)Radios.ID_XG100P_Radio,
        AL = (int)Radios.ID_XG75M_Radio
    }
}
