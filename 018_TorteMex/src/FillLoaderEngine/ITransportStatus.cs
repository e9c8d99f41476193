namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// remotely callable interface for classes to use to update the driving application
    /// </summary>
    public interface ITransportStatus
    {
        void TransportNotReady(EngineInitFailure reason, string infoText);

        void TransportNotReady_A(EngineInitFailure reason, string infoText);

        void ReceivedData(byte[] dataIn, int dataLength);

        void ReceivedData_A(byte[] dataIn, int dataLength);

        /// <summary>
        /// remoteAddr names the remote end once the transport connects.
        /// </summary>
        void TransportReady(string remoteAddr);

        void TransportReady_A(string remoteAddr);

        void ShutdownComplete();

        void ShutdownComplete_A();

        void FatalError(string infoText);

        void FatalError_A(string infoText);
    }
}
