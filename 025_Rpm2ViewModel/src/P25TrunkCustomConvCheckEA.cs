/*
 * Message that carries one IsSystem flag, fixed when it is constructed and readable only.
 */
namespace RPM2_ViewModel
{
    public class P25TrunkCustomConvCheckEA
    {
        private bool _isSystem;

        public P25TrunkCustomConvCheckEA(bool isSystem)
        {
            this._isSystem = isSystem;
        }

        public bool IsSystem
        {
            get
            {
                return _isSystem;
            }
        }
    }
}
