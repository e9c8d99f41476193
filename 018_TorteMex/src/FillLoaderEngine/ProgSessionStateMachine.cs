/*
 * A state machine for a ProgrammingSession: it steps through initializing each engine, running a
 * fill script one request at a time, and shutting the engines down. Host decision methods pick the
 * branch at each choice state. Every transition, its actions and its decisions come from the same
 * host. Engine activation is switched on demand, so when a request needs a different engine, the
 * active one is deactivated first. Shutdown loops one engine at a time until AreAllEnginesShutdown
 * returns true.
 */
namespace TorteMex.FillLoaderEngine
{
    using TorteMex.Utility.StateMachine;

    using SM_FN = TorteMex.Utility.StateMachine.StateBase.SM_ActionFunction;
    using SM_DF = TorteMex.Utility.StateMachine.StateBase.SM_DecisionFunction;

    /// <summary>
    /// The Input members take the values 0 to 10 in declaration order and are used as long
    /// transition keys, so none of them can clash with the automatic key -1.
    /// </summary>
    public static class PSessionSMState
    {
        public enum Input
        {
            InitReq,
            EngineRdy,
            EngineInitFail,
            StartReq,
            EngActivated,
            EngInactive,
            ReqResult,
            SendComplete,
            EngCommsLost,
            AbortReq,
            ShutdownReq
        }
    }

    /// <summary>
    /// Drives a ProgrammingSession: initialize every engine, then walk the fill script (a request's
    /// preconditions, the engine it needs, its result deciding the next request) until the END
    /// request or a fatal result, and shut the engines down on request. The states marked "choice"
    /// only hold automatic (-1) transitions, taken at once.
    /// </summary>
    public class ProgSessionStateMachine : PPC_StateMachine<ProgrammingSession>
    {
        public ProgSessionStateMachine(ProgrammingSession host) : base(host, "PROG_SESSION_SM") { }

        /// <summary>
        /// This negative key marks the automatic transitions; no Input member has a negative value.
        /// </summary>
        private const int Auto = -1;

        private SM_FN al_Init, al_InitProgress, al_Ready, al_InitNext, al_InitFail, al_ReadyInitFail, al_NextReq,
            al_PrecondFail, al_Submit, al_Activate, al_Deactivate, al_Advance, al_Complete, al_CommsLost, al_Abort,
            al_Uninit, al_UninitProgress, al_Shutdown;

        private StateBase st_Uninit, st_Initializing, st_InitCheck, st_Ready, st_NextReq, st_CheckPrecond,
            st_EvalPrecond, st_Submit, st_SwitchEngine, st_DeactForSwitch, st_Activating, st_Processing, st_Result,
            st_SessionEnd, st_Deactivating, st_ShuttingDown, st_ShutdownCheck;

        protected override void InitializeActionLists()
        {
            ProgrammingSession h = m_stateMachineHost;
            // Building the list with += runs the steps in the order they are added, so here
            // InitializeEngine runs before ReportInitProgress.
            al_Init = new SM_FN(h.InitializeEngine);
            al_Init += h.ReportInitProgress;
            al_InitProgress = h.ReportInitProgress;
            al_Ready = h.ReportReadyStatus;
            al_InitNext = h.InitNextEngine;
            al_InitFail = h.ReportSessionInitFailure;
            al_ReadyInitFail = new SM_FN(h.UninitProgress);
            al_ReadyInitFail += h.ReportSessionInitFailure;
            al_NextReq = h.GetNextRequest;
            // A failed precondition is reported first, and then GetConditionalNextRequest picks
            // the request the state machine goes back to in PS_NEXT_REQUEST.
            al_PrecondFail = new SM_FN(h.ReportPreconditionFailure);
            al_PrecondFail += h.GetConditionalNextRequest;
            al_Submit = h.SubmitCurrentRequest;
            al_Activate = h.ActivateEngine;
            al_Deactivate = h.DeactivateEngine;
            // Every result reported in PS_PROCESSING also marks the session as not done, until
            // al_Complete marks all requests processed.
            al_Advance = new SM_FN(h.ReportAdvance);
            al_Advance += h.MarkSessionNotDone;
            al_Complete = new SM_FN(h.MarkAllReqsProcessed);
            al_Complete += h.ReportCompletion;
            al_CommsLost = h.ReportSessionCommsLost;
            // The abort entry point of the script is taken at once; a reply to the request in
            // flight no longer counts.
            al_Abort = new SM_FN(h.SettingAbortState);
            al_Abort += h.GetNextRequest;
            al_Uninit = h.UninitNextEngine;
            al_UninitProgress = h.UninitProgress;
            al_Shutdown = h.ReportShutdown;
        }

        /// <summary>
        /// The long overload takes the Auto key directly; the transition name joins the state name
        /// and the number, so StartReq in PS_READY is named "PS_READY__3".
        /// </summary>
        private static void On(StateBase state, long input, SM_DF decision, SM_FN trueAction, StateBase trueState,
            SM_FN falseAction = null, StateBase falseState = null)
        {
            state.AddTransition(new Transition(input, state.Name + "__" + input, decision, trueAction, trueState, falseAction, falseState));
        }

        private static void On(StateBase state, PSessionSMState.Input input, SM_DF decision, SM_FN trueAction,
            StateBase trueState, SM_FN falseAction = null, StateBase falseState = null)
        {
            // The Input overload casts the enum to long and defers to the overload above.
            On(state, (long)input, decision, trueAction, trueState, falseAction, falseState);
        }

        protected override void InitializeStates()
        {
            ProgrammingSession h = m_stateMachineHost;
            st_Uninit = new StateBase("PS_UNINITIALIZED");
            st_Initializing = new StateBase("PS_INITIALIZING");
            st_InitCheck = new StateBase("PS_INIT_CHECK");               // choice
            st_Ready = new StateBase("PS_READY");
            st_NextReq = new StateBase("PS_NEXT_REQUEST");               // choice
            st_CheckPrecond = new StateBase("PS_CHECK_PRECONDITION");    // choice
            st_EvalPrecond = new StateBase("PS_EVAL_PRECONDITION");      // choice
            st_Submit = new StateBase("PS_SUBMIT");                      // choice
            st_SwitchEngine = new StateBase("PS_SWITCH_ENGINE");         // choice
            st_DeactForSwitch = new StateBase("PS_DEACTIVATING_FOR_SWITCH");
            st_Activating = new StateBase("PS_ACTIVATING");
            st_Processing = new StateBase("PS_PROCESSING");
            st_Result = new StateBase("PS_RESULT");                      // choice
            st_SessionEnd = new StateBase("PS_SESSION_END");             // choice
            st_Deactivating = new StateBase("PS_DEACTIVATING");
            st_ShuttingDown = new StateBase("PS_SHUTTING_DOWN");
            st_ShutdownCheck = new StateBase("PS_SHUTDOWN_CHECK");       // choice

            On(st_Uninit, PSessionSMState.Input.InitReq, null, al_Init, st_Initializing);

            On(st_Initializing, PSessionSMState.Input.EngineRdy, null, al_InitProgress, st_InitCheck);
            On(st_Initializing, PSessionSMState.Input.EngineInitFail, null, al_InitFail, st_Uninit);
            // The state loops until AreAllEnginesInitialized returns true. With two engines,
            // InitReq starts the first; its EngineRdy sends the state to PS_INIT_CHECK, which
            // returns false, so InitNextEngine runs and the state goes back to PS_INITIALIZING.
            // The second EngineRdy then passes the check, and Ready is reported.
            On(st_InitCheck, Auto, h.AreAllEnginesInitialized, al_Ready, st_Ready, al_InitNext, st_Initializing);

            On(st_Ready, PSessionSMState.Input.InitReq, null, al_Ready, null);
            On(st_Ready, PSessionSMState.Input.StartReq, null, al_NextReq, st_NextReq);
            On(st_Ready, PSessionSMState.Input.EngineInitFail, null, al_ReadyInitFail, st_Uninit);
            On(st_Ready, PSessionSMState.Input.EngCommsLost, null, al_CommsLost, null);

            // This starts the request walk. The end marker goes straight to PS_SESSION_END; any
            // other request has its preconditions checked first.
            On(st_NextReq, Auto, h.IsReqEndMarker, null, st_SessionEnd, null, st_CheckPrecond);
            // The state repeats this check while GetNextPreCondition returns true, and each
            // precondition that passes comes back here. Once none remain, the request goes on to
            // PS_SUBMIT.
            On(st_CheckPrecond, Auto, h.GetNextPreCondition, null, st_EvalPrecond, null, st_Submit);
            On(st_EvalPrecond, Auto, h.CheckPrecondition, null, st_CheckPrecond, al_PrecondFail, st_NextReq);
            On(st_Submit, Auto, h.IsReqEngineActive, al_Submit, st_Processing, null, st_SwitchEngine);
            // If a different engine is active, it is deactivated first, and activation waits for
            // its EngInactive. If no engine is active, activation starts at once.
            On(st_SwitchEngine, Auto, h.IsAnEngineActive, al_Deactivate, st_DeactForSwitch, al_Activate, st_Activating);

            On(st_DeactForSwitch, PSessionSMState.Input.EngInactive, null, al_Activate, st_Activating);
            On(st_Activating, PSessionSMState.Input.EngActivated, null, al_Submit, st_Processing);
            // A result is not acted on here; PS_RESULT decides at once whether the session goes
            // on.
            On(st_Processing, PSessionSMState.Input.ReqResult, null, al_Advance, st_Result);
            // AbortReq and EngCommsLost are accepted only in these three waiting states. Comms
            // loss returns the session to PS_READY.
            foreach (StateBase running in new StateBase[] { st_DeactForSwitch, st_Activating, st_Processing })
            {
                On(running, PSessionSMState.Input.AbortReq, null, al_Abort, st_NextReq);
                On(running, PSessionSMState.Input.EngCommsLost, null, al_CommsLost, st_Ready);
            }

            // A fatal session state ends the session; otherwise the next request is fetched and
            // the walk starts again.
            On(st_Result, Auto, h.IsSessionStateFatal, null, st_SessionEnd, al_NextReq, st_NextReq);
            // If IsMultiSession returns true, the session completes with the engine left active.
            // Otherwise the engine is deactivated and completion waits for its EngInactive.
            On(st_SessionEnd, Auto, h.IsMultiSession, al_Complete, st_Ready, al_Deactivate, st_Deactivating);
            On(st_Deactivating, PSessionSMState.Input.EngInactive, null, al_Complete, st_Ready);

            // PS_SHUTTING_DOWN and the choice states are not listed, so a ShutdownReq arriving
            // during shutdown matches no transition.
            foreach (StateBase any in new StateBase[] { st_Uninit, st_Initializing, st_Ready, st_DeactForSwitch,
                st_Activating, st_Processing, st_Deactivating })
            {
                // If every engine is already shut down, shutdown is reported at once. Otherwise
                // the next engine is uninitialized, and the session waits for its report.
                On(any, PSessionSMState.Input.ShutdownReq, h.AreAllEnginesShutdown, al_Shutdown, st_Uninit, al_Uninit, st_ShuttingDown);
            }
            // An engine reports its shutdown as not ready (WasShutdown).
            On(st_ShuttingDown, PSessionSMState.Input.EngineInitFail, null, al_UninitProgress, st_ShutdownCheck);
            // Each engine's report runs this check again, so with three engines the loop goes
            // round three times before ReportShutdown runs.
            On(st_ShutdownCheck, Auto, h.AreAllEnginesShutdown, al_Shutdown, st_Uninit, al_Uninit, st_ShuttingDown);

            // Put this last: it is the state the machine starts in.
            m_currentState = st_Uninit;
        }

        protected override void DisposeActionLists()
        {
            // Clearing the lists releases the delegates bound to the host's methods.
            al_Init = al_InitProgress = al_Ready = al_InitNext = al_InitFail = al_ReadyInitFail = al_NextReq = null;
            al_PrecondFail = al_Submit = al_Activate = al_Deactivate = al_Advance = al_Complete = al_CommsLost = null;
            al_Abort = al_Uninit = al_UninitProgress = al_Shutdown = null;
        }
    }
}
