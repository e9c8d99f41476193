/*
 * A finite-state machine for one FillEngine, built from the host's own methods.
 * InitializeActionLists binds host steps into wrapped action lists, and InitializeStates wires
 * them into transitions keyed by the fsmInput numbers. Requests run from Active through Sending
 * and Receiving and back to Active. A timeout while sending or receiving is resolved by the host's
 * decision methods rather than by the machine itself, and the same host instance supplies every
 * action and decision.
 */
namespace TorteMex.FillLoaderEngine
{
    using System;
    using TorteMex.Utility.StateMachine;
    using TorteMex.Utility.Threading;

    using SM_FN = TorteMex.Utility.StateMachine.StateBase.SM_ActionFunction;
    using SM_DF = TorteMex.Utility.StateMachine.StateBase.SM_DecisionFunction;

    /// <summary>
    /// Drives a FillEngine: bring the protocol up, go active, then per request send, wait for the
    /// send result, wait for a matching response (or a timeout, retried while retries remain),
    /// report it, and finally shut the protocol down. An action that throws is passed to
    /// FatalityCallback.
    /// </summary>
    public class FillEngineStateMachine : PPC_StateMachine<FillEngine>
    {
        public static class fsmInput
        {
            /// <summary>
            /// These numbers are the transition keys. Each must stay distinct, because a transition
            /// is found by input number within its state.
            /// </summary>
            public const int InitEngine = 0, IsReady = 1, IsNotReady = 2, GoActive = 3, GoInactive = 4,
                DoNewRequest = 5, CheckSent = 6, CheckRcvResp = 7, TimeoutOccurred = 8,
                TerminateEngine = 9, TerminateComplete = 10;
        }

        public FillEngineStateMachine(FillEngine host) : base(host, "FILL_ENGINE_SM") { }

        public AsyncCaller.FatalityDel FatalityCallback { get; set; }

        /// <summary>
        /// Each field holds one combined, exception-guarded action list; the transitions capture
        /// these delegates when InitializeStates runs.
        /// </summary>
        private SM_FN al_Init, al_Ready, al_ReadyAgain, al_NotReady, al_Active, al_Inactive, al_NewRequest,
            al_Sent, al_SendFailed, al_Response, al_Retry, al_CommsLost, al_Terminate;

        private StateBase st_Uninit, st_Initializing, st_Ready, st_Active, st_Sending, st_Receiving, st_Terminating;

        /// <summary>
        /// Joins the steps into one action that reports an exception instead of ending the
        /// machine's thread.
        /// </summary>
        private SM_FN Steps(params SM_FN[] steps)
        {
            // Steps run in the order given, and a step that throws skips the rest. For example, if
            // InitializeProtocol throws, StartTimerForInitialize is never called.
            SM_FN all = (SM_FN)Delegate.Combine(steps);
            return () =>
            {
                try { all(); }
                catch (Exception e)
                {
                    // The callback is copied to a local first, so if it is cleared between the
                    // null check and the call, this does not throw.
                    AsyncCaller.FatalityDel fatal = FatalityCallback;
                    if (fatal != null) fatal(e.Message, e.StackTrace);
                }
            };
        }

        /// <summary>
        /// InitializeStates reads these fields when it builds its transitions, so they must be set
        /// before it runs; a field that is still null at that point leaves its transition without
        /// an action.
        /// </summary>
        protected override void InitializeActionLists()
        {
            FillEngine h = m_stateMachineHost;
            al_Init = Steps(h.InitializeProtocol, h.StartTimerForInitialize);
            al_Ready = Steps(h.KillTimer, h.ReportReadyStatus);
            al_ReadyAgain = Steps(h.ReportReadyStatus);
            al_NotReady = Steps(h.KillTimer, h.ReportNotReadyStatus);
            al_Active = Steps(h.ReportActive);
            al_Inactive = Steps(h.ReportInactive);
            // ReportNewRequest comes first, so the request is reported even if a later step throws
            // and stops the list. Both timers are running before SendCurrent is called.
            al_NewRequest = Steps(h.ReportNewRequest, h.ClearProtocol, h.StartTimerForSend, h.StartLifeTimer, h.SendCurrent);
            al_Sent = Steps(h.StartTimerForReceive, h.ReportAdvance, h.ReportSendComplete);
            // A failed send closes the request the same way a response does: both timers are
            // killed and a response is reported, after the send-complete report.
            al_SendFailed = Steps(h.KillTimer, h.KillLifeTimer, h.ReportSendComplete, h.ReportResponse);
            al_Response = Steps(h.KillTimer, h.KillLifeTimer, h.ReportResponse);
            al_Retry = Steps(h.KillTimer, h.KillLifeTimer, h.RetryCurrentRequest);
            al_CommsLost = Steps(h.KillTimer, h.KillLifeTimer, h.ReportCommsLost);
            al_Terminate = Steps(h.KillTimer, h.KillLifeTimer, h.ShutdownEngine);
        }

        private static void On(StateBase state, int input, SM_DF decision, SM_FN trueAction, StateBase trueState,
            SM_FN falseAction = null, StateBase falseState = null)
        {
            // The transition name is the state name and the input number, so GoActive in FE_READY
            // is named "FE_READY__3".
            state.AddTransition(new Transition(input, state.Name + "__" + input, decision, trueAction, trueState, falseAction, falseState));
        }

        protected override void InitializeStates()
        {
            FillEngine h = m_stateMachineHost;
            st_Uninit = new StateBase("FE_UNINITIALIZED");
            st_Initializing = new StateBase("FE_INITIALIZING");
            st_Ready = new StateBase("FE_READY");
            st_Active = new StateBase("FE_ACTIVE");
            st_Sending = new StateBase("FE_SENDING");
            st_Receiving = new StateBase("FE_RECEIVING");
            st_Terminating = new StateBase("FE_TERMINATING");

            On(st_Uninit, fsmInput.InitEngine, null, al_Init, st_Initializing);
            On(st_Uninit, fsmInput.GoInactive, null, al_Inactive, null);

            On(st_Initializing, fsmInput.IsReady, null, al_Ready, st_Ready);
            On(st_Initializing, fsmInput.IsNotReady, null, al_NotReady, st_Uninit);
            // A timeout while initializing is handled exactly like a not-ready report: the timer
            // is killed and the state returns to FE_UNINITIALIZED.
            On(st_Initializing, fsmInput.TimeoutOccurred, null, al_NotReady, st_Uninit);

            On(st_Ready, fsmInput.InitEngine, null, al_ReadyAgain, null);
            On(st_Ready, fsmInput.GoActive, null, al_Active, st_Active);
            On(st_Ready, fsmInput.GoInactive, null, al_Inactive, null);
            On(st_Ready, fsmInput.IsNotReady, null, al_NotReady, st_Uninit);

            On(st_Active, fsmInput.InitEngine, null, al_ReadyAgain, null);
            On(st_Active, fsmInput.GoActive, null, al_Active, null);
            On(st_Active, fsmInput.GoInactive, null, al_Inactive, st_Ready);
            On(st_Active, fsmInput.IsNotReady, null, al_CommsLost, st_Uninit);

            // A new request is accepted even while another is being sent or awaited; its actions
            // clear the protocol and restart both timers before sending.
            foreach (StateBase busy in new StateBase[] { st_Active, st_Sending, st_Receiving })
            {
                On(busy, fsmInput.DoNewRequest, null, al_NewRequest, st_Sending);
            }

            foreach (StateBase busy in new StateBase[] { st_Sending, st_Receiving })
            {
                // When no response has been received, the false branch passes no action and no
                // state.
                On(busy, fsmInput.CheckRcvResp, h.IsResponseRXd, al_Response, st_Active, null, null);
                // A request that expects the link to drop (a reset) keeps waiting for its reply.
                On(busy, fsmInput.IsNotReady, h.CommsLossOKForCurrentRequest, null, null, al_CommsLost, st_Uninit);
            }

            On(st_Sending, fsmInput.CheckSent, h.WasSendSuccessful, al_Sent, st_Receiving, al_SendFailed, st_Active);
            // A timeout while sending is decided by WasSendSuccessful, just like CheckSent. If it
            // returns true, the state moves to FE_RECEIVING and the receive timer starts; if
            // false, the state returns to FE_ACTIVE with the failure reported.
            On(st_Sending, fsmInput.TimeoutOccurred, h.WasSendSuccessful, al_Sent, st_Receiving, al_SendFailed, st_Active);
            // If IsTimeoutValidResponse is true, the timeout counts as the response. Otherwise
            // al_Retry resends the current request, and the state still returns to FE_ACTIVE.
            On(st_Receiving, fsmInput.TimeoutOccurred, h.IsTimeoutValidResponse, al_Response, st_Active, al_Retry, st_Active);

            // FE_TERMINATING is not listed, so a second TerminateEngine during termination matches
            // no transition.
            foreach (StateBase any in new StateBase[] { st_Uninit, st_Initializing, st_Ready, st_Active, st_Sending, st_Receiving })
            {
                On(any, fsmInput.TerminateEngine, null, al_Terminate, st_Terminating);
            }
            // Completion reuses al_NotReady, which kills the timer again and reports not ready.
            On(st_Terminating, fsmInput.TerminateComplete, null, al_NotReady, st_Uninit);

            // Put this last: it is the state the machine starts in.
            m_currentState = st_Uninit;
        }

        protected override void DisposeActionLists()
        {
            // Clearing the lists drops the delegates and with them the references to the host's
            // methods.
            al_Init = al_Ready = al_ReadyAgain = al_NotReady = al_Active = al_Inactive = al_NewRequest = null;
            al_Sent = al_SendFailed = al_Response = al_Retry = al_CommsLost = al_Terminate = null;
        }
    }
}
