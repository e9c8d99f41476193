/*
 * A bindable holder for a list of code strings, a serial number, a current code, a path name and a
 * selected code. Every setter raises RaisePropertyChanged with no equality check, so assigning the
 * same value again still notifies. The constructor starts Codes as an empty collection, so
 * bindings never see null unless null is assigned later. Replacing Codes notifies, while adding or
 * removing items is reported by the ObservableCollection itself. SelectedCode is a separate string
 * and is never checked against the contents of Codes.
 */
using System.Collections.ObjectModel;
using Caliburn.Micro;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
   public class CodeCollection : ViewModelBase
    {
        #region Attributes
        private ObservableCollection<string> _codes;
        private int _sNo;
        private string _code;
        private string _pathName;
        private string _selectedCode;
        #endregion

        #region constructors
        public CodeCollection()
        {        
            _codes = new ObservableCollection<string>();          
          
        }
        #endregion


        #region Property
        public ObservableCollection<string> Codes
        {
            get { return _codes; }
            set
            {
                _codes = value;
                RaisePropertyChanged("Codes");
            }

        }
        public int SNo
        {
            get { return _sNo; }
            set
            {
                _sNo = value;
                RaisePropertyChanged("SNo");
            }

        }
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged("Code");
            }

        }
        public string PathName
        {
            get { return _pathName; }
            set
            {
                _pathName = value;
                RaisePropertyChanged("PathName");
            }
        }
        public string SelectedCode
        {
            get { return _selectedCode; }
            set
            {
                _selectedCode = value;
                RaisePropertyChanged("SelectedCode");
            }
        }
        #endregion
    }
}
