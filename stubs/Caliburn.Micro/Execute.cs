// Stands in for Caliburn.Micro's Execute (3.x API): runs actions on the UI thread. The UI context is
// handed in by BootstrapperBase; without one (no UI, as under Mono) actions run on the calling thread.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Caliburn.Micro
{
    public static class Execute
    {
        static SynchronizationContext uiContext;
        static Thread uiThread;

        internal static void SetUIContext(SynchronizationContext context)
        {
            uiContext = context;
            uiThread = Thread.CurrentThread;
        }

        static bool OnUI => uiContext == null || Thread.CurrentThread == uiThread;

        public static void OnUIThread(Action action)
        {
            if (OnUI) action();
            else uiContext.Send(_ => action(), null);
        }

        /// <summary>Runs at once on the UI thread, else queues it there; the task ends with the action.</summary>
        public static Task OnUIThreadAsync(Action action)
        {
            var done = new TaskCompletionSource<object>();
            Action run = () =>
            {
                try { action(); done.SetResult(null); }
                catch (Exception e) { done.SetException(e); }
            };
            if (OnUI) run();
            else uiContext.Post(_ => run(), null);
            return done.Task;
        }
    }
}
