/*
 * Holds one public boolean field, _IsConvEmerHomeSys, with no logic around it.
 */
namespace RPM2_ViewModel
{
    public class ConvHomeP25GroupSet
    {
        public bool _IsConvEmerHomeSys;
    }
}
