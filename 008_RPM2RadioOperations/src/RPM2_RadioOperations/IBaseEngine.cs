
/*
 * Contract that gives an engine one read-write Connection, named XGConnection.
 */
namespace RPM2_RadioOperations
{
    public interface IBaseEngine
    {
        Connection XGConnection { get;set; }
    }
}
