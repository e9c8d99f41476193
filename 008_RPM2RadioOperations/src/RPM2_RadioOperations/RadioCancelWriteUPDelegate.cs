/*
 * Callback that carries a sender and the upName of a cancelled write.
 */
namespace RPM2_RadioOperations
{
    public delegate void RadioCancelWriteUPDelegate(object sender, string upName);
}
