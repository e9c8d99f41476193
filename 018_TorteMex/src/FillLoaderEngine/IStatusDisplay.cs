namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// remotely callable status display interface for the host to implement and pass to Initialize().
    /// </summary>
    public interface IStatusDisplay
    {
        void StartWaitCursor();

        void KillWaitCursor();

        void EnableAbortButton(bool enable);

        /// <summary>
        /// Value and max give the position of a bar, for example 3 of 10 meaning 30 percent.
        /// </summary>
        void OverallProgress(string status, long overallValue, long overallMax);

        /// <summary>
        /// Reports progress of the current single step, separate from the overall bar.
        /// </summary>
        void AtomicProgress(string status, long value, long max);

        void AdvanceOverall();

        void AdvanceAtomic();

        void AppFatalError(string error);

        void AddNotification(string note);

        void ClearNotifications();

        void RemoveNotification(string toRemove);
    }
}
