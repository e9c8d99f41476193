namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// remotely callable status interface for classes to use in updating the driving application
    /// </summary>
    public interface IProgSessionStatus
    {
        void ProgSessionReady();

        void ProgSessionReady_A();

        /// <summary>
        /// result tells callers why the session ended; info carries extra text for display.
        /// </summary>
        void ProgSessionComplete(ProgSessionCompleteResult result, string info);

        void ProgSessionComplete_A(ProgSessionCompleteResult result, string info);

        void ShutdownComplete();

        void ShutdownComplete_A();

        /// <summary>
        /// Reported when the session cannot initialize, instead of ProgSessionReady.
        /// </summary>
        void SessionInitializeFailure(EngineInitFailure reason);

        void SessionInitializeFailure_A(EngineInitFailure reason);

        void FatalError(string infoText);

        void FatalError_A(string infoText);
    }
}
