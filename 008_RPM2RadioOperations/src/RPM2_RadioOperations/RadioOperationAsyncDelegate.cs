/*
 * Callback that announces a RadioOperation stage with connection type and radio name.
 */
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    public delegate void RadioOperationDelegate(RadioOperation radioOperation, RadioConnType radioType, string radioName);
}
