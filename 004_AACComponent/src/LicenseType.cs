/*
 * License kinds; None is the first member, value zero, so it is the default.
 */
namespace AACComponent
{
    public enum LicenseType
    {
        None,
        PC,
        Master,
        Distribution,
        ReadOnly
    }
}
