namespace TorteMex.FillLoaderEngine
{
    using System;

    /// <summary>
    /// remotely callable interface for driving application to use to manage a programming session
    /// </summary>
    public interface IProgrammingSession : IDisposable
    {
        void Start();

        void Start_A();

        /// <summary>
        /// Runs the given script rather than the default request sequence.
        /// </summary>
        void StartMultiSession(FillScript script);

        void StartMultiSession_A(FillScript script);

        /// <summary>
        /// statusSink receives progress and cursor updates from the session.
        /// </summary>
        void Initialize(IStatusDisplay statusSink);

        void Initialize_A(IStatusDisplay statusSink);

        void Abort();

        void Abort_A();

        void Shutdown();

        void Shutdown_A();
    }
}
