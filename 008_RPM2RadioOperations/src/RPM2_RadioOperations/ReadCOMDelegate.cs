/*
 * Callback for reading over a COM port, returning status and errorMessage through ref.
 */
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    public delegate void ReadCOMDelegate(string eename, int PortNo, string name, bool isRequireSound, Radios radioName, ref bool status, ref string errorMessage, string esn);
}
