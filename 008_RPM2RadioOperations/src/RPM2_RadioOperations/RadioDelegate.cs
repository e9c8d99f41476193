/*
 * Untyped callback passing a sender and a write-visibility value, both as objects.
 */
namespace RPM2_RadioOperations
{
    public delegate void RadioDelegate(object sender, object writeVisibility);
}
