/*
 * Carries one boolean fixed at construction and exposed read-only, since SCFile has no setter.
 */
namespace RPM2_ViewModel
{
    public class SCFileEvent
    {
        private bool _scFile;
        public SCFileEvent(bool scFile)
        {
            _scFile = scFile;
        }
        public bool SCFile
        {
            get
            {
                return _scFile;
            }
        }
    }
}
