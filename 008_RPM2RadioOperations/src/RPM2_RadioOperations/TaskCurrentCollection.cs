using System.Threading;
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    /// <summary>
    /// One running radio job in ConnectionManager.Taskcollection: its cancellation source, the
    /// transport kind, the USB transport id and the progress last reported for it.
    /// </summary>
    public class TaskCurrentCollection
    {
        public CancellationTokenSource Taskcancel;
        public RadioConnType radtype;
        public int radID;
        public RadioTaskAsyncExProgress Progress;

        public TaskCurrentCollection(CancellationTokenSource cancel, RadioConnType type)
        {
            Taskcancel = cancel;
            radtype = type;
        }
    }
}
