namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// A protocol that sends typed commands over a settable transport.
    /// </summary>
    public interface IFillProtocol2 : IFillProtocol
    {
        /// <summary>
        /// commandType is a plain int, so callers pass the protocol's own command codes.
        /// </summary>
        void ProtocolSend(int commandType, byte[] payload);

        void ProtocolSend_A(int commandType, byte[] payload);

        /// <summary>
        /// Lets the transport be replaced after construction, which the base interface does not
        /// allow.
        /// </summary>
        void SetTransport(IFillTransport transportToUse);
    }
}
