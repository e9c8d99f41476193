/*
 * Declares a disposable fill protocol that reports to an IProtocolStatus sink, exposes its
 * ProtocolType and transport, and initializes, sends and shuts down in plain and _A forms.
 */
namespace TorteMex.FillLoaderEngine
{
    using System;

    /// <summary>
    /// The protocol interface.
    /// </summary>
    public interface IFillProtocol : IDisposable
    {
        IProtocolStatus StatusClient { get; set; }

        ProtocolType Protocol { get; }

        IFillTransport XPort { get; }

        long GetAdjustedTimeout(int initialTimeout);

        void Send(byte[] dataToSend, int dataLength);

        void Send_A(byte[] dataToSend, int dataLength);

        void Initialize();

        void Initialize_A();

        void Shutdown();

        void Shutdown_A();
    }
}
