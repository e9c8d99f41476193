/*
 * Declares lookup of a script's requests by integer ID or command text, enumeration as ID–Request
 * pairs, and settable start and abort request IDs.
 */
namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// Interface for Fill Script Object Implementations
    /// </summary>
    public interface IFillScript
    {
        Request GetRequestByID(int reqID);

        Request GetRequestByCommandText(string command);

        System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<int, Request>> GetEnumerator();

        int NumberOfRequests { get; }

        int StartRequestID { get; set; }

        int AbortEntryPoint { get; set; }
    }
}
