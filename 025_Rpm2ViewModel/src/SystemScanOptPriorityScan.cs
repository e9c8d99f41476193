/*
 * Empty class with only a constructor that takes no arguments.
 */
namespace RPM2_ViewModel
{
    public class SystemScanOptPriorityScan
    {
        public SystemScanOptPriorityScan()
        {
        }
    }
}
