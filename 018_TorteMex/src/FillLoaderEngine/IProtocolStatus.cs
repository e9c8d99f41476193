/*
 * Declares the callbacks a protocol raises to its status sink. These cover readiness or failure to
 * get ready, received bytes, send results, shutdown and fatal errors, each in a plain and an _A
 * form.
 */
namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// remotely callable interface for classes to use to update the driving application
    /// </summary>
    public interface IProtocolStatus
    {
        void ProtocolReady();

        void ProtocolReady_A();

        void ProtocolNotReady(EngineInitFailure reason, string infoText);

        void ProtocolNotReady_A(EngineInitFailure reason, string infoText);

        void ReceivedData(byte[] bufferData, int dataLength);

        void ReceivedData_A(byte[] bufferData, int dataLength);

        void SendComplete(ProtocolSendResult result, string infoText);

        void SendComplete_A(ProtocolSendResult result, string infoText);

        void ShutdownComplete();

        void ShutdownComplete_A();

        void FatalError(string infoText);

        void FatalError_A(string infoText);

        /// <summary>
        /// This is the only member with no _A form, and it returns a string instead of reporting an
        /// event.
        /// </summary>
        string LastReceivedDataString();
    }
}
