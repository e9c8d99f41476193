/*
 * An empty class: instances carry no data beyond their type.
 */
namespace RPM2_ViewModel
{
    public class SystemScanOptionsEA
    {
        public SystemScanOptionsEA()
        {
        }

    }
}
