/*
 * Untyped callback for a radio action, passing the sender and radio type as objects.
 */
namespace RPM2_RadioOperations
{
    public delegate void RadioActionDelegate(object sender, object radioType);
    
}
