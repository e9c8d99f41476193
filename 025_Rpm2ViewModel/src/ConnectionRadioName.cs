/*
 * Pairs a radio name with an Active flag for a list of radios. Only Active announces its changes,
 * through the base NotifyOfPropertyChange, so setting RadioName alone does not refresh a bound
 * view.
 */
namespace RPM2_ViewModel
{
    using System.Runtime.InteropServices;

    public class ConnectionRadioName : ViewModelBase
    {
        // Fields
        private bool _active;
        public bool _validationflag;
        private string _radioName;

        // Properties
        public bool Active
        {
            get { return this._active; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._active = value;
                base.NotifyOfPropertyChange("Active");
            }
        }

        public string RadioName
        {
            get { return this._radioName; }
            set { this._radioName = value; }
        }
    }
}
