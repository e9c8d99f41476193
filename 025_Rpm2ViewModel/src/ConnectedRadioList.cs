/*
 * Holds one entry of a connection list: a radio name string paired with its RadioConnType. Both
 * are plain get/set properties, so assigning either one raises no change notice.
 */
namespace RPM2_ViewModel
{
    using RPM2_Utilities;
    using System.Runtime.CompilerServices;

    public class ConnectedRadioList
    {
        // Fields
        private string _connectedRadioName;
        private RadioConnType _connectionType;

        // Properties
        public string ConnectedRadioName
        {
            get { return this._connectedRadioName; }
            set { this._connectedRadioName = value; }
        }

        public RadioConnType ConnectionType
        {
            get { return this._connectionType; }
            set { this._connectionType = value; }
        }
    }
}
