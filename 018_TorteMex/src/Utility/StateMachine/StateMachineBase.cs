namespace TorteMex.Utility.StateMachine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Globalization;
    using System.Reflection;

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public abstract class PPC_StateMachine<HostType> : IDisposable
    {
        protected HostType m_stateMachineHost;

        protected string m_shortName;

        protected StateBase m_currentState;

        protected int m_currentInputID;

        protected object m_currentInputObject;

        protected LinkedList<StateInputBase> m_inputQueue = new LinkedList<StateInputBase>();

        protected Mutex m_queueMutex;

        protected Mutex m_stateExecuteMutex;

        protected AutoResetEvent m_newInputQueued;

        protected Thread m_executeThread;

        protected abstract void InitializeStates();

        protected abstract void DisposeActionLists();

        protected abstract void InitializeActionLists();

        private bool Run
        {
            get { lock (m_locker){ return m_run; } }
            set { lock (m_locker) { m_run = value; } }
        }

        private bool m_run = true;
        private Object m_locker = new Object();

        #region Constructors

        /// <summary>
        /// Runs from the base constructor, so subclass field initializers have already run but the
        /// subclass constructor body has not. States are built after the action lists, and the
        /// thread starts only after the mutexes and event exist.
        /// </summary>
        public PPC_StateMachine(HostType host, String shortName)
        {
            m_shortName = shortName;
            m_stateMachineHost = host;

            /*
            * First, initialize the action lists
            */
            InitializeActionLists();

            /*
             * Initialize the states
             */
            InitializeStates();

            /*
             * Create the queue mutex,
             * the new input auto reset event,
             * the State input mutex,
             * and the Execute Thread.
             */
            m_queueMutex = new Mutex();
            m_stateExecuteMutex = new Mutex();
            m_newInputQueued = new AutoResetEvent(false);

            // The thread first processes input -1, so InitializeStates must set m_currentState; if
            // it is null, the exception is swallowed in SMExecute and the thread ends.
            m_executeThread = new Thread(SMExecute);
            m_executeThread.IsBackground = true;
            // A fixed culture keeps formatting and parsing in actions the same on every machine.
            m_executeThread.CurrentCulture = new CultureInfo("en-US", false);

            // Start the execute thread
            m_executeThread.Start();
        }

        #endregion

        /// <summary>
        /// Queues a state input to be executed. Data from this input 
        /// will be cleaned up using a callback
        /// </summary>
        /// <param name="inputID">the ID or Type of input recieved</param>
        /// <param name="dataObject">Generic data object received</param>
        public virtual void AsyncStateInput(Int32 inputID, Object dataObject)
        {
            // Only the enqueue runs on a thread-pool thread, so two calls made back to back may be
            // queued in either order.
            StateBase.SM_StateInputDelegate stateInputDelegate = new StateBase.SM_StateInputDelegate(QueueStateInput);
            // The delegate is passed as the async state so the callback can call EndInvoke on it.
            stateInputDelegate.BeginInvoke(inputID, dataObject, InputCleanupCallback, stateInputDelegate);
        }

        /// <summary>
        /// Processes a state input immediately. Data is cleaned up after this call.
        /// </summary>
        /// <param name="inputID">the ID or Type of input recieved</param>
        public void SyncStateInput(Int32 inputID, Object dataObject)
        {
            // Runs on the caller's thread. It is serialized with queued inputs only by
            // m_stateExecuteMutex, not by the queue.
            StateBase.SM_StateInputDelegate stateInputDelegate = new StateBase.SM_StateInputDelegate(ExecuteStateInput);
            stateInputDelegate.Invoke(inputID, dataObject);
        }

        /// <summary>
        /// Queues the input in a FIFO for processing by a thread
        /// </summary>
        /// <param name="inputID">input to queue</param>
        /// <param name="dataObject">Additional data object to store</param>
        protected void QueueStateInput(Int32 inputID, Object dataObject)
        {
            m_queueMutex.WaitOne();
            m_inputQueue.AddLast(new StateInputBase(inputID, dataObject));
            m_queueMutex.ReleaseMutex();
            // Signalled after releasing the mutex. Several Sets before a wait count as one wake,
            // which is why SMExecute drains the whole queue per wake.
            m_newInputQueued.Set();
        }

        /// <summary>
        /// Processes a state input. Stays within the state machine, until the transition returns null.
        /// </summary>
        /// <param name="inputID">Input to process</param>
        protected void ExecuteStateInput(Int32 inputID, Object dataObject)
        {
            m_stateExecuteMutex.WaitOne();
            try
            {
            Transition currTransition = null;
            Int32 currProcessInput = inputID;

            // These stay set after processing, so they always describe the latest input, sync or
            // async.
            m_currentInputID = inputID;
            m_currentInputObject = dataObject;

            StateBase prevState = m_currentState;

            // The first pass uses the given input and later passes use -1, so a state can define
            // an automatic follow-on transition. The loop ends when a pass leaves the state
            // unchanged. A cycle of -1 transitions between states never returns.
            do
            {
                // Release state, from last iteration
                prevState = m_currentState;

                if (m_currentState.GetTransition(currProcessInput, out currTransition))
                {

                    Boolean decision = true;
                    // A missing decision function counts as true.
                    if (currTransition.DecisionFunction != null)
                    {
                        decision = currTransition.DecisionFunction();
                    }

                    // TRUE
                    if (decision)
                    {
                        if (currTransition.TrueActionFunction != null)
                        {
                            currTransition.TrueActionFunction();
                        }

                        // A null target keeps the current state, which also ends the loop.
                        if (currTransition.TrueTransitionState != null)
                        {
                            m_currentState = currTransition.TrueTransitionState;
                        }

                    }
                    // False
                    else
                    {
                        if (currTransition.FalseActionFunction != null)
                        {
                            currTransition.FalseActionFunction();
                        }

                        if (currTransition.FalseTransitionState != null)
                        {
                            m_currentState = currTransition.FalseTransitionState;
                        }
                    }
                }

                currProcessInput = -1;
            } while (m_currentState != prevState);
            }
            finally
            {
                m_stateExecuteMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Cleanup on complete call back.
        /// </summary>
        /// <param name="ar"></param>
        private static void InputCleanupCallback(IAsyncResult ar)
        {

            StateBase.SM_StateInputDelegate stateInputDelegate = (StateBase.SM_StateInputDelegate)ar.AsyncState;
            stateInputDelegate.EndInvoke(ar);

        }

        /// <summary>
        /// This method is ran by a thread in constant operation to process input
        /// </summary>
        public void SMExecute()
        {
            try
            {
                // Lets the initial state follow its -1 transitions before any queued input.
                ExecuteStateInput(-1, null);

                while (Run)
                {
                    m_newInputQueued.WaitOne();

                    m_queueMutex.WaitOne();
                    int count = m_inputQueue.Count;
                    m_queueMutex.ReleaseMutex();

                    while (count > 0)
                    {
                        // The queue mutex stays held while the input executes, so QueueStateInput
                        // from other threads blocks until it finishes. Mutex is reentrant, so an
                        // action on this thread can still queue input.
                        m_queueMutex.WaitOne();
                        StateInputBase input = m_inputQueue.First.Value;
                        m_inputQueue.RemoveFirst();
                        // Re-reading the count picks up inputs added during this pass.
                        count = m_inputQueue.Count;
                        try
                        {
                            ExecuteStateInput(input.ID, input.DataObject);
                        }
                        catch (ThreadAbortException)
                        {
                            throw;
                        }
                        catch (ObjectDisposedException)
                        {
                            throw;
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.TraceError(ex.ToString());
                        }
                        finally
                        {
                            m_queueMutex.ReleaseMutex();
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
            catch (Exception)
            {

            }

        }

        #region Properties

        /// <summary>
        /// the ID of the current processing input, that is currently being asynchronously processed
        /// </summary>
        public Int32 CurrentInputID
        {
            get { return m_currentInputID; }
        }

        /// <summary>
        /// the data Object associated with the current processing input
        /// </summary>
        public Object CurrentInputObject
        {
            get { return m_currentInputObject; }
        }

        #endregion

        #region Dispose

        public void Dispose()
        { 
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;

        protected bool Disposed
        {
            get { return disposed; }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            { 
                // Prevent execution of code if called multiple times
                this.disposed = true;

                // Cleared before the Set below, so the woken thread sees false when it re-checks
                // the loop condition.
                Run = false;

                if (disposing)
                {
                    // Get rid of managed resources
                    if (m_newInputQueued != null)
                    {
                        m_newInputQueued.Set();
                        m_newInputQueued.Close();
                    }

                    if (m_queueMutex != null)
                    {
                        m_queueMutex.Close();
                    }

                    if (m_executeThread != null)
                    {
                        // Join returns true if the thread ended within one second. Otherwise the
                        // thread is aborted.
                        Boolean endedInTime = m_executeThread.Join(1000);
                        if (!endedInTime)
                        {
                            m_executeThread.Abort();
                        }

                        m_executeThread = null;
                    }

                    if (m_stateExecuteMutex != null)
                    {
                        m_stateExecuteMutex.Close();
                        m_stateExecuteMutex = null;
                    }

                    if (m_inputQueue != null)
                    {
                        m_inputQueue.Clear();
                        m_inputQueue = null;
                    }

                    m_newInputQueued = null;
                    m_queueMutex = null;

                    // Let the subclass dispose of their action lists
                    DisposeActionLists();
                }
            }
        }

        #endregion
    }
}
