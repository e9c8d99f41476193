/*
 * Declares a disposable byte transport that writes buffers, opens and closes in plain and _A
 * forms, changes a TransportParams setting from an untyped value, and reports to an
 * ITransportStatus sink.
 */
namespace TorteMex.FillLoaderEngine
{
    using System;

    /// <summary>
    /// The Transport interface.
    /// </summary>
    public interface IFillTransport : IDisposable
    {
        ITransportStatus StatusClient { get; set; }

        void Write(byte[] dataOut, int dataLength);

        void Open();

        void Open_A();

        void Close();

        void Close_A();

        void ChangeCommParam(TransportParams paramEnum, object newValue);

        long GetAdjustedTimeout(int initialTimeout);
    }
}
