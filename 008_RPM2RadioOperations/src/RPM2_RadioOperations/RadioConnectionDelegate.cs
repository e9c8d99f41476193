/*
 * Callback for a connection change: operation, connection type, removed radio name and automatic
 * flag.
 */
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    public delegate void RadioConnectionDelegate(RadioConnectionOperation connectionOperation, RadioConnType radioType, string removedRadio, bool automaticConnection);
}
