/*
 * Holds one flag saying whether a trunked system was deleted; it starts false.
 */
namespace RPM2_ViewModel
{
    public class SystemsDeleteAndScanOptions
    {
        public SystemsDeleteAndScanOptions()
        {
            _isTrunkedSystemDeleted = false;
        }
        bool _isTrunkedSystemDeleted;
        /// <summary>
        /// Plain setter with no change notification.
        /// </summary>
        public bool IsTrunkedSystemDeleted
        {
            get { return _isTrunkedSystemDeleted; }
            set
            {
                _isTrunkedSystemDeleted = value;
            }
        }

    }
}
