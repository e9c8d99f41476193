/*
 * Runs queued callbacks one at a time on a single background worker thread. AddInvocation puts a
 * delegate and its input into two parallel FIFO lists under a shared mutex, and an auto-reset
 * event wakes Executioner, which drains the lists in order and calls each delegate with its input.
 * Exceptions other than thread abort or disposal go to the fatality callback as a message and
 * stack trace. Close, Abort and Dispose all end in Close, which stops the loop, wakes the worker
 * and releases the queues and handles.
 */
namespace TorteMex.Utility.Threading
{
    using System;
    using System.Threading;
    using System.Collections.Generic;
    using System.Globalization;

    public class AsyncCaller : IDisposable
    {
        public delegate void AsyncDel(AsyncInput a);

        /// <summary>
        /// Receives the exception message and stack trace of a failure in queuing or in the worker
        /// loop.
        /// </summary>
        public delegate void FatalityDel(String msg, String stack);

        #region Properties

        protected Thread executeThread;

        protected ThreadStart executeThreadStart;

        /// <summary>
        /// Kept in step with inputQueue: each AddInvocation appends to both, and the worker removes
        /// both heads together, so the Nth delegate pairs with the Nth input.
        /// </summary>
        protected LinkedList<AsyncDel> delegateQueue = new LinkedList<AsyncDel>();

        protected LinkedList<AsyncInput> inputQueue = new LinkedList<AsyncInput>();

        protected Mutex queueMutex;

        protected AutoResetEvent newInputQueued;

        protected String name;

        protected FatalityDel fatalityDelegate;

        public FatalityDel FatalityDelegate
        {
            get { return fatalityDelegate; }
            set { fatalityDelegate = value; }
        }

        public String Name
        {
            get { return name; }
        }

        /// <summary>
        /// Read by the worker thread and cleared by Close from another thread, so each access goes
        /// through the lock.
        /// </summary>
        private bool Run
        {
            get { lock (m_locker) { return m_run; } }
            set { lock (m_locker) { m_run = value; } }
        }

        private bool m_run = true;
        private Object m_locker = new Object();
        #endregion

        /// <summary>
        /// The worker starts before the constructor returns and waits on the event for the first
        /// invocation.
        /// </summary>
        public AsyncCaller(String hostName, FatalityDel fatal)
        {
            fatalityDelegate = fatal;
            name = hostName;

            queueMutex = new Mutex();
            newInputQueued = new AutoResetEvent(false);
            executeThreadStart = new ThreadStart(Executioner);

            executeThread = new Thread(executeThreadStart);
            executeThread.IsBackground = true; //so that the thread will be terminated when application ends
            executeThread.CurrentCulture = new CultureInfo("en-US", false);
            executeThread.Start();
        }

        public void Close()
        {
            Run = false;

            if (newInputQueued != null)
            { 
                // Run is cleared before this Set so the woken worker sees the flag and leaves its
                // loop instead of waiting again.
                newInputQueued.Set();
                newInputQueued.Close();
            }

            if (queueMutex != null)
            {
                queueMutex.Close();
            }

            if (executeThread != null && executeThread.ExecutionContext == null)
            {
                executeThread.Abort();
                executeThread = null;
            }

            if (delegateQueue != null)
            {
                delegateQueue.Clear();
                delegateQueue = null;
            }

            if (inputQueue != null)
            {
                inputQueue.Clear();
                inputQueue = null;
            }

            newInputQueued = null;
            queueMutex = null;
            fatalityDelegate = null;

        }

        public void AddInvocation(AsyncDel newDelegate, AsyncInput newInput)
        {
            try
            {
                // After Close the mutex is null, so later invocations are dropped without error.
                if (queueMutex != null)
                {
                    queueMutex.WaitOne();

                    inputQueue.AddLast(newInput);
                    delegateQueue.AddLast(newDelegate);

                    queueMutex.ReleaseMutex();

                    // Several Sets before the worker wakes collapse into one signal, which is why
                    // the worker drains every queued entry per wake.
                    newInputQueued.Set();
                }
            }
            catch (ThreadAbortException)
            {

            }
            catch (ObjectDisposedException)
            {

            }
            catch (Exception e)
            {
                if (fatalityDelegate != null)
                {
                    fatalityDelegate(e.Message, e.StackTrace);
                }
            }

        }

        public void Abort()
        {
            Close();
        }

        public void Executioner()
        {
            try
            {

                while (Run)
                {
                    if (newInputQueued != null)
                    {
                        newInputQueued.WaitOne();

                        if (queueMutex != null)
                        {
                            queueMutex.WaitOne();
                            int count = inputQueue.Count;
                            queueMutex.ReleaseMutex();

                            // Count is re-read after each removal, so entries added while draining
                            // are also run before the worker waits again.
                            while (count > 0)
                            {
                                queueMutex.WaitOne();

                                AsyncInput input = inputQueue.First.Value;
                                AsyncDel del = delegateQueue.First.Value;
                                inputQueue.RemoveFirst();
                                delegateQueue.RemoveFirst();
                                count = inputQueue.Count;
                                // The mutex is released before the delegate runs so callers of
                                // AddInvocation are not blocked by a slow callback.
                                queueMutex.ReleaseMutex();

                                // A null input removes the pair without calling its delegate.
                                if (input != null)
                                {
                                    del(input);
                                }
                            }
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {

            }
            catch (ObjectDisposedException)
            {

            }
            catch (Exception e)
            {
                // A delegate that throws ends the loop, so the worker thread exits after this
                // report and later invocations are not run.
                if (fatalityDelegate != null)
                {
                    fatalityDelegate(e.Message, e.StackTrace);
                }
            }

        }

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!this.disposed)
            {
                // Prevent execution of code if called multiple times
                this.disposed = true;

                if (disposing)
                {
                    Close();

                    delegateQueue = null;
                    inputQueue = null;
                    fatalityDelegate = null;

                }
            }
        }

        #endregion

    }

}
