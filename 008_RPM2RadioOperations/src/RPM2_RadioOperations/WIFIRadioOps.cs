/*
 * Callback raised with the serial number of a WIFI radio whose state changed.
 */
namespace RPM2_RadioOperations
{
    public delegate void WIFIRadioStateChangedDelegate(string radioSerialNumber);
}
