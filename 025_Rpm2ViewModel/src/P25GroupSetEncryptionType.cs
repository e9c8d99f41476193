/*
 * Holds a name and an enable flag for data binding.
 */
namespace RPM2_ViewModel
{
    public class P25GroupSetEncryptionType : ViewModelBase
    {
        #region FIELDS
        private string _name;
        private bool _isEnable;
        #endregion // FIELDS

        #region PROPERTIES
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                _isEnable = value;
                // Called on each assignment; Name's setter has no such call, so bound views are
                // not told of Name changes.
                this.NotifyOfPropertyChange("IsEnable");
            }
        }
        #endregion // PROPERTIES
    }
}
