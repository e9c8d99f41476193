/*
 * Runs a programming session that walks a fill script's requests through one or more fill engines,
 * with a ProgSessionStateMachine deciding each step. Each public command or engine callback
 * records a little state and then feeds one input to the state machine. Each has an _A twin that
 * packs its arguments into an AsyncInput and queues the call on a named AsyncCaller; a private
 * AsyncInput overload unpacks the arguments and calls the plain version. The later regions hold
 * predicates and actions for the state machine, which is built with a reference to this session.
 * Engine readiness lives in a dictionary from engine to bool that init and shutdown walk one
 * engine at a time. The outcome is gathered in sessionState and sent to the status client when the
 * session completes, loses comms, fails to initialize or shuts down.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;

using TorteMex.Utility.Threading;

namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// Acts as the session interface for callers, as the status sink for its engines (each engine's
    /// StatusClient is set to this), and as the query and action target for its state machine.
    /// </summary>
    public class ProgrammingSession : IProgrammingSession, IDisposable, IEngineStatus
    {
        #region Declarations
        /// <summary>
        /// Single-engine form: that engine is both the default and the only entry in
        /// allFillEngines. Only the engine is checked for null; client and fill are stored as
        /// given, and later reporting calls on statusClient do not check it.
        /// </summary>
        public ProgrammingSession(IProgSessionStatus client, IFillEngine engine, IFillScript fill)
        {
            if (engine == null)
            {
                throw new ArgumentNullException(
                    "Must provide a fill engine on programming session creation.");
            }

            // Every session asks for the caller named "ProgrammingSession" and registers
            // ReportFatality as its fatality callback. The static counter below lets Dispose
            // release that name only when no session still holds it.
            asyncCaller = AsyncCallerManager.GetAsyncCaller(
                "ProgrammingSession",
                new AsyncCaller.FatalityDel(ReportFatality));

            ++_asyncCallerRefCount;

            stateMachine = new ProgSessionStateMachine(this);

            // The bool for each engine means "initialized". It starts false, ReportInitProgress
            // sets it true, and UninitProgress sets it back to false.
            allFillEngines = new Dictionary<IFillEngine, bool>();
            allFillEngines.Add(engine, false);
            defaultFillEngine = engine;
            // Setting StatusClient to this is what lets the engine's callbacks, such as
            // EngineReady or RequestResult, reach this session.
            defaultFillEngine.StatusClient = this;
            currentFillEngine = engine;
            engineIsActive = false;
            statusClient = client;
            fillScript = fill;

            // construct with no culture means it uses the current thread's UI culture
            String resourceName = "FillLoaderEngine.StringTable";
            // Used only by ReportInitProgress to fetch the localized "ConnectingToRadio" text.
            resourceMgr = new ResourceManager(resourceName,  Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Multi-engine form. Adding the same engine twice in engines makes Dictionary.Add throw
        /// ArgumentException. Every listed engine gets this session as its StatusClient.
        /// </summary>
        public ProgrammingSession(IProgSessionStatus client, 
            IFillEngine defaultEngine, 
            IEnumerable<IFillEngine> engines, 
            IFillScript fill)
        {
            if (defaultEngine == null)
            {
                throw new ArgumentNullException(
                    "Must provide a default fill engine on programming session creation.");
            }

            asyncCaller = AsyncCallerManager.GetAsyncCaller(
                "ProgrammingSession",
                new AsyncCaller.FatalityDel(ReportFatality));

            ++_asyncCallerRefCount;

            stateMachine = new ProgSessionStateMachine(this);

            allFillEngines = new Dictionary<IFillEngine, bool>();
            foreach (IFillEngine fe in engines)
            {
                allFillEngines.Add(fe, false);
                fe.StatusClient = this;
            }

            defaultFillEngine = defaultEngine;
            // Compares by reference, since == on an interface type does no overloaded comparison,
            // to tell whether the default was already among the listed engines.
            bool isFound = false;
            foreach (IFillEngine fe in allFillEngines.Keys)
            {
                if (fe == defaultFillEngine)
                {
                    isFound = true;
                }
            }

            // Adding the default here puts it into the init and shutdown walks and into the
            // Dispose loop along with the other engines.
            if (isFound == false)
            {
                // if the default was missing from the enumerable, it needs to be added for shutdown
                allFillEngines.Add(defaultFillEngine, false);
            }

            currentFillEngine = defaultFillEngine;
            engineIsActive = false;
            statusClient = client;
            fillScript = fill;

            // construct with no culture means it uses the current thread's UI culture
            String resourceName = "FillLoaderEngine.StringTable";
            resourceMgr = new ResourceManager(resourceName, 
                                              Assembly.GetExecutingAssembly());
        }

        public ResourceManager ResourceMgr
        {
            get
            {
                return resourceMgr;
            }
            set
            {
                resourceMgr = value;
            }
        }

        /// <summary>
        /// Also replaced by Initialize, which stores the display passed to it.
        /// </summary>
        public IStatusDisplay StatusDisplay
        {
            get
            {
                return statusDisplay;
            }
            set
            {
                statusDisplay = value;
            }
        }

        public IFillScript Script
        {
            get
            {
                return fillScript;
            }
            set
            {
                fillScript = value;
            }
        }
        #endregion

        #region IProgrammingSession Members

        /// <summary>
        /// Unlike StartMultiSession, this leaves currentRequest as it is. On a fresh session it is
        /// null, so GetNextRequest begins at the script's StartRequestID; otherwise GetNextRequest
        /// follows the current request's NextRequestID.
        /// </summary>
        public void Start()
        {
            isMultiSession = false;
            numberUserNotifications = 0;   // reset error count
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.StartReq, null);
        }

        /// <summary>
        /// Queues Start on the AsyncCaller thread and returns at once.
        /// </summary>
        public void Start_A()
        {
            AsyncCaller.AsyncDel ad = Start;
            asyncCaller.AddInvocation(ad, new AsyncInput());
        }

        /// <summary>
        /// Unpacks a queued call. The argument count and order must match what the _A method put
        /// into the AsyncInput.
        /// </summary>
        void Start(AsyncInput ai)
        {
            Start();
        }

        /// <summary>
        /// Replaces the script and clears currentRequest, so the next GetNextRequest starts at the
        /// new script's StartRequestID. It also resets the notification count that ReportCompletion
        /// uses to pick a warnings result.
        /// </summary>
        public void StartMultiSession(FillScript script)
        {
            isMultiSession = true;
            Script = script;
            currentRequest = null;
            numberUserNotifications = 0;   // reset error count
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.StartReq, null);
        }

        public void StartMultiSession_A(FillScript script)
        {
            AsyncCaller.AsyncDel ad = StartMultiSession;
            asyncCaller.AddInvocation(ad, new AsyncInput(script));
        }

        void StartMultiSession(AsyncInput ai)
        {
            // ai[0] must hold a FillScript, as packed by StartMultiSession_A; any other type makes
            // the cast throw on the caller thread.
            StartMultiSession((FillScript)ai[0]);
        }


        /// <summary>
        /// Clearing isInitialized first makes ReportInitProgress show 0% until EngineReady sets it
        /// again.
        /// </summary>
        public void Initialize(IStatusDisplay statusSink)
        {
            isInitialized = false;
            statusDisplay = statusSink;
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.InitReq, null);
        }

        public void Initialize_A(IStatusDisplay statusSink)
        {
            AsyncCaller.AsyncDel ad = Initialize;
            // After Dispose, asyncCaller may be null, and then the call is dropped silently.
            if (asyncCaller != null)
            {
                asyncCaller.AddInvocation(ad, new AsyncInput(statusSink));
            }
        }

        void Initialize(AsyncInput ai)
        {
            statusDisplay = (IStatusDisplay)ai[0];
            Initialize((IStatusDisplay)ai[0]);
        }


        /// <summary>
        /// Aborted is stored before AbortReq is sent. A completion report then carries Aborted
        /// unless a later RequestResult overwrites sessionState.
        /// </summary>
        public void Abort()
        {
            sessionState = ProgSessionCompleteResult.Aborted;
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.AbortReq, null);
        }

        public void Abort_A()
        {
            AsyncCaller.AsyncDel ad = Abort;
            asyncCaller.AddInvocation(ad, new AsyncInput());
        }

        void Abort(AsyncInput ai)
        {
            Abort();
        }


        public void Shutdown()
        {
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.ShutdownReq, null);
        }

        public void Shutdown_A()
        {
            AsyncCaller.AsyncDel ad = Shutdown;
            if (asyncCaller != null)
            {
                asyncCaller.AddInvocation(ad, new AsyncInput());
            }
        }

        void Shutdown(AsyncInput ai)
        {
            Shutdown();
        }


        /// <summary>
        /// Maps the engine's response type onto the session result. For example, Warning gives
        /// AllReqsProcessedSomeWarnings, which IsSessionStateFatal lets through. Success gives
        /// AllReqsProcessed, which MarkSessionNotDone turns back into NotDone. Any type not listed
        /// gives GeneralError.
        /// </summary>
        public void RequestResult(RequestResponse response, string responseInfoText)
        {
            switch (response.Type)
            {
                case ResponseType.Warning:
                    sessionState = ProgSessionCompleteResult.AllReqsProcessedSomeWarnings;
                    break;
                case ResponseType.Success:
                    sessionState = ProgSessionCompleteResult.AllReqsProcessed;
                    break;
                case ResponseType.SendFailed:
                    sessionState = ProgSessionCompleteResult.SendFailed;
                    break;
                case ResponseType.Timeout:
                    sessionState = ProgSessionCompleteResult.Timeout;
                    break;
                case ResponseType.CommsLost:
                    sessionState = ProgSessionCompleteResult.CommsLost;
                    break;
                case ResponseType.Abort:
                    sessionState = ProgSessionCompleteResult.Aborted;
                    break;
                case ResponseType.Disabled:
                    sessionState = ProgSessionCompleteResult.Disabled;
                    break;
                default:
                    sessionState = ProgSessionCompleteResult.GeneralError;
                    break;
            }  // end switch

            mostRecentInfo = responseInfoText;

            // Progress uses the current request's ID as the position and the script's request
            // count as the total, so currentRequest must be set when a result arrives.
            if (statusDisplay != null)
                statusDisplay.OverallProgress(responseInfoText,
                                              currentRequest.ID, 
                                              fillScript.NumberOfRequests);

            // The state input goes last, so the state machine sees the updated sessionState and
            // info.
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.ReqResult, null);
        }

        public void RequestResult_A(RequestResponse response, string responseInfoText)
        {
            AsyncCaller.AsyncDel ad = RequestResult;
            if (asyncCaller != null)
            {
                asyncCaller.AddInvocation(ad, new AsyncInput(response, responseInfoText));
            }
        }

        void RequestResult(AsyncInput ai)
        {
            RequestResult((RequestResponse)ai[0], (String)ai[1]);
        }


        /// <summary>
        /// isInitialized must be true before EngineRdy is handled; ReportInitProgress reads it to
        /// mark the current engine initialized in allFillEngines.
        /// </summary>
        public void EngineReady()
        {
            isInitialized = true;
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.EngineRdy, null);
        }

        public void EngineReady_A()
        {
            AsyncCaller.AsyncDel ad = EngineReady;
            if (asyncCaller != null)
            {
                asyncCaller.AddInvocation(ad, new AsyncInput());
            }
        }

        void EngineReady(AsyncInput ai)
        {
            EngineReady();
        }


        /// <summary>
        /// Clears the flag that IsReqEngineActive and IsAnEngineActive read, then tells the state
        /// machine.
        /// </summary>
        public void EngineInactive()
        {
            engineIsActive = false;
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.EngInactive, null);
        }

        public void EngineInactive_A()
        {
            AsyncCaller.AsyncDel ad = EngineInactive;
            if (asyncCaller != null)
            {
                asyncCaller.AddInvocation(ad, new AsyncInput());
            }
        }

        void EngineInactive(AsyncInput ai)
        {
            EngineInactive();
        }


        /// <summary>
        /// The only place engineIsActive becomes true. ActivateEngine just queues GoActive_A and
        /// waits for this callback.
        /// </summary>
        public void EngineActive()
        {
            engineIsActive = true;
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.EngActivated, null);
        }

        public void EngineActive_A()
        {
            AsyncCaller.AsyncDel ad = EngineActive;
            if (asyncCaller != null)
            {
                asyncCaller.AddInvocation(ad, new AsyncInput());
            }
        }

        void EngineActive(AsyncInput ai)
        {
            EngineActive();
        }


        /// <summary>
        /// Stores the send outcome for WasSendSuccessful and the text for the next completion
        /// report before the state machine runs.
        /// </summary>
        public void RequestSentComplete(bool success, string info)
        {
            mostRecentSendSuccessful = success;
            mostRecentInfo = info;
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.SendComplete, null);
        }

        public void RequestSentComplete_A(bool success, string info)
        {
            AsyncCaller.AsyncDel ad = RequestSentComplete;
            if (asyncCaller != null)
            {
                    asyncCaller.AddInvocation(ad, new AsyncInput(success, info));
            }
        }

        void RequestSentComplete(AsyncInput ai)
        {
            RequestSentComplete((bool)ai[0], (String)ai[1]);
        }

        /// <summary>
        /// The stored reason is what ReportSessionInitFailure later relays to the status client.
        /// </summary>
        public void EngineNotReady(EngineInitFailure reason, string info)
        {
            engineInitFailure = reason;  // this is the failure we will relay if main SM state has FatalError()
            mostRecentInfo = info;
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.EngineInitFail, null);
        }

        public void EngineNotReady_A(EngineInitFailure reason, string info)
        {
            AsyncCaller.AsyncDel ad = EngineNotReady;
            if (asyncCaller != null)
            {
                asyncCaller.AddInvocation(ad, new AsyncInput(reason, info));
            }
        }

        void EngineNotReady(AsyncInput ai)
        {
            EngineNotReady((EngineInitFailure)ai[0], (String)ai[1]);
        }


        /// <summary>
        /// Records nothing itself; ReportSessionCommsLost sets the CommsLost result if the state
        /// machine chooses that action.
        /// </summary>
        public void EngineCommsLost()
        {
            stateMachine.AsyncStateInput((int)PSessionSMState.Input.EngCommsLost, null);
        }

        public void EngineCommsLost_A()
        {
            AsyncCaller.AsyncDel ad = EngineCommsLost;
            if (asyncCaller != null)
            {
                asyncCaller.AddInvocation(ad, new AsyncInput());
            }
        }

        void EngineCommsLost(AsyncInput ai)
        {
            EngineCommsLost();
        }


        public void FatalError(string info)
        {
            // tell our status client there's been a fatal error
            // (it may or may not have already been informed via a state machine transition, 
            // so make sure the server is in the loop)
            if (statusClient != null)
            {
                statusClient.FatalError_A(info);
            }

            // make sure engine is shutdown
            if (currentFillEngine != null)
            {
                // Shuts down only the current engine, directly rather than through Shutdown_A, and
                // leaves its flag in allFillEngines unchanged.
                currentFillEngine.Shutdown();
            }
        }
                  
        public void FatalError_A(String strInfo)
        {
            AsyncCaller.AsyncDel ad = FatalError;
            if (asyncCaller != null)
            {
                asyncCaller.AddInvocation(ad, new AsyncInput(strInfo));
            }
        }

        void FatalError(AsyncInput ai)
        {
            FatalError((String)ai[0]);
        }


        #endregion IProgrammingSession Members

        #region IProgSessionStateMachine Interface Helpers
        
        /// <summary>
        /// Moves the current request's precondition enumerator one step. It returns true only if a
        /// further precondition exists. Any exception, including one from a null enumerator, is
        /// read as "no more preconditions".
        /// </summary>
        public bool GetNextPreCondition()
        {
            bool preCondsLeft = false;

            try
            {
                if (currentReqPrecondEnumerator.MoveNext())
                {
                    preCondsLeft = true;
                }
            }
            catch (Exception)  // just return false
            {
                preCondsLeft = false;
            }

            return preCondsLeft;
        }  // GetNextPreCondition()


        /// <summary>
        /// Looks up the request that the current precondition names and tests that request's
        /// received response text. A request with no response text yet, or a null Current, counts
        /// as not satisfied without calling MeetsPrecondition.
        /// </summary>
        public bool CheckPrecondition()
        {
            bool isSatisfied = false;
            if (currentReqPrecondEnumerator.Current != null)
            {
                int requestID = currentReqPrecondEnumerator.Current.RequestID;
                Request req = fillScript.GetRequestByID(requestID);

                if ((!string.IsNullOrEmpty(req.RXdResponse.ResponseText)))
                {
                    isSatisfied = currentReqPrecondEnumerator.Current.MeetsPrecondition(req.RXdResponse.ResponseText);
                }
            }

            return isSatisfied;
        }


        /// <summary>
        /// Request.EndID is the script's end marker. Reaching it is what tells the state machine
        /// the request walk is over.
        /// </summary>
        public bool IsReqEndMarker()
        {
            if (currentRequest.ID == Request.EndID)
            {
                return true;
            }

            return false;

        }  // IsReqEndMarker()


        public bool IsMultiSession()
        {
            return isMultiSession;
    }  // IsMultiSession()


        /// <summary>
        /// Only NotDone and AllReqsProcessedSomeWarnings count as non-fatal; even AllReqsProcessed
        /// is fatal here. For example, a Success response sets AllReqsProcessed, so
        /// MarkSessionNotDone must run before this check or the script stops after that request.
        /// </summary>
        public bool IsSessionStateFatal()
        {
            if ((sessionState == ProgSessionCompleteResult.NotDone) ||
                (sessionState == ProgSessionCompleteResult.AllReqsProcessedSomeWarnings))
            {
                // special case for handling successful multi-session
                return false;
            }

            return true;
        }


        /// <summary>
        /// True only when every flag is true. Both constructors add at least the default engine, so
        /// the dictionary is never empty before Dispose.
        /// </summary>
        public bool AreAllEnginesInitialized()
        {
            bool areAllInited = true;

            foreach (bool isInit in allFillEngines.Values)
            {
                if (isInit == false)
                {
                    areAllInited = false;
                }
            }

            return areAllInited;
        }


        /// <summary>
        /// The reverse check: true only when every engine's flag has gone back to false through
        /// UninitProgress.
        /// </summary>
        public bool AreAllEnginesShutdown()
        {
            bool areAllUninit = true;

            foreach (bool isUninit in allFillEngines.Values)
            {
                if (isUninit == true)
                {
                    areAllUninit = false;
                }
            }

            return areAllUninit;
        }


        /// <summary>
        /// The engine is right only if it is active and is the one the request needs. For example,
        /// with override "B" and current engine named "B" and active, the result is true. With no
        /// override and a current engine that is not the default, it is false even while active.
        /// </summary>
        public bool IsReqEngineActive()
        {
            bool enginesMatch = engineIsActive;   // at least the engine is active

            if (!string.IsNullOrEmpty(currentRequest.EngineOverride))
            {
                enginesMatch &= (currentRequest.EngineOverride == currentFillEngine.Name);   // the active engine is correct engine
            }
            else
            {
                // since there is no specific override for the engine, we must already be using the default
                enginesMatch &= (currentFillEngine == defaultFillEngine);   // the active engine is correct engine
            }

            return (enginesMatch);
        }


        public bool IsAnEngineActive()
    {
            return (engineIsActive);
        }


        public bool WasSendSuccessful()
        {
            return mostRecentSendSuccessful;
        }

        #endregion IProgSessionStateMachine Interface Helpers

        #region IProgramSessionEngineCalls
            /// <summary>
            /// When resourceMgr is null, the text stays empty. The fallback literal is used only
            /// when the resource lookup throws MissingManifestResourceException.
            /// </summary>
            public void ReportInitProgress()
        {           
            // this will report incremental progress during engine init via our engine status interface
            String strInitProgress = "";
            if (resourceMgr != null)
            {
                try
                {
                    strInitProgress = resourceMgr.GetString("ConnectingToRadio");
                }
                catch (MissingManifestResourceException)
                {
                    strInitProgress = "Connecting to Radio...";
                }
            }

            if (statusDisplay != null)
            {
                // After EngineReady, this reports 100% and flags the current engine initialized.
                // Before that, it reports 0%. The flag is set only inside the statusDisplay check,
                // so without a display no engine is ever marked initialized.
                if (isInitialized == true)
                {
                    statusDisplay.AtomicProgress(strInitProgress, 100, 100); // 100% - engine is inited
                    allFillEngines[currentFillEngine] = true;  // part of our check to exit initialize state
                }
                else
                {
                    statusDisplay.AtomicProgress(strInitProgress, 0, 100);            
                }
            }
        }


        /// <summary>
        /// Takes the first engine in dictionary order whose flag is still false, makes it current
        /// and queues its Initialize_A. The flag is not changed here but by ReportInitProgress once
        /// EngineReady arrives. With every flag true, nothing happens and currentFillEngine stays
        /// as it was.
        /// </summary>
        public void InitNextEngine()
        {
            bool foundAnUninitedEngine = false;
            IEnumerator<IFillEngine> engEnumerator = allFillEngines.Keys.GetEnumerator();

            while (engEnumerator.MoveNext() && !foundAnUninitedEngine)
            {
                if (allFillEngines[engEnumerator.Current] == false) // if uninit'ed, fix it
                {
                    currentFillEngine = engEnumerator.Current;
                    currentFillEngine.Initialize_A(statusDisplay);
                    foundAnUninitedEngine = true;
                }
            }
        }


        /// <summary>
        /// Marks the engine last picked by UninitNextEngine as shut down, which moves
        /// AreAllEnginesShutdown toward true.
        /// </summary>
        public void UninitProgress()
        {
            allFillEngines[currentFillEngine] = false;
        }


        /// <summary>
        /// Mirror of InitNextEngine: takes the first engine still flagged initialized, makes it
        /// current and queues Shutdown_A on it.
        /// </summary>
        public void UninitNextEngine()
        {
            bool foundAnInitedEngine = false;

            IEnumerator<IFillEngine> engEnumerator = allFillEngines.Keys.GetEnumerator();
            while (engEnumerator.MoveNext() && !foundAnInitedEngine)
            {
                if (allFillEngines[engEnumerator.Current] == true) // if inited, fix it
                {
                    currentFillEngine = engEnumerator.Current;
                    currentFillEngine.Shutdown_A();
                    foundAnInitedEngine = true;
                }
            }
        }

        /// <summary>
        /// Re-initializes only the current engine and leaves the allFillEngines flags unchanged.
        /// </summary>
        public void InitializeEngine()
        {
            currentFillEngine.Initialize_A(statusDisplay);
        }


        /// <summary>
        /// A request answered with success leaves the session NotDone, so that IsSessionStateFatal
        /// lets the script go on to its next request.
        /// </summary>
        public void MarkSessionNotDone()
        {
            // Only AllReqsProcessed is turned back. The warnings and failure results stay as they
            // are, so IsSessionStateFatal still judges them.
            if (sessionState == ProgSessionCompleteResult.AllReqsProcessed)
            {
                sessionState = ProgSessionCompleteResult.NotDone;
            }
        }

        /// <summary>
        /// A session still NotDone at its end with no notifications has processed every request.
        /// </summary>
        public void MarkAllReqsProcessed()
        {
            // Any notification keeps the state NotDone. For example, two precondition failures
            // give numberUserNotifications 2, so ReportCompletion reports
            // AllReqsProcessedSomeWarnings.
            if ((sessionState == ProgSessionCompleteResult.NotDone) && (numberUserNotifications == 0))
            {
                sessionState = ProgSessionCompleteResult.AllReqsProcessed;
            }
        }

        /// <summary>
        /// mostRecentInfo holds the last text stored by RequestResult, RequestSentComplete or
        /// EngineNotReady. A session still NotDone with notifications is reported as finished with
        /// warnings.
        /// </summary>
        public void ReportCompletion()
        {
            if ((sessionState == ProgSessionCompleteResult.NotDone) && (numberUserNotifications > 0))
            {
                sessionState = ProgSessionCompleteResult.AllReqsProcessedSomeWarnings;
            }

            // tell programming session complete
            statusClient.ProgSessionComplete_A(sessionState, mostRecentInfo);
        }


        public void ReportShutdown()
        {
            statusClient.ShutdownComplete_A();
        }


        public void ReportReadyStatus()
        {
            statusClient.ProgSessionReady_A();
        }


        public void ShutdownEngine()
        {
            currentFillEngine.Shutdown_A();
        }


        /// <summary>
        /// There are three ways to pick the next request. A pending abort jumps once to the
        /// script's AbortEntryPoint and clears the flag. A null current request starts at
        /// StartRequestID. Otherwise the walk follows NextRequestID. The request's precondition
        /// enumerator is then reset, so GetNextPreCondition must be called before Current is read.
        /// The enumerator belongs to the request, so revisiting a request reuses and rewinds it.
        /// </summary>
        public void GetNextRequest()
        {
            if (areStartingAbort)
            {
                currentRequest = fillScript.GetRequestByID(fillScript.AbortEntryPoint);
                areStartingAbort = false;
            }
            else if (currentRequest == null)
            {
                currentRequest = fillScript.GetRequestByID(fillScript.StartRequestID);
            }
            else
            {
                currentRequest = fillScript.GetRequestByID(currentRequest.NextRequestID);
            }

            currentReqPrecondEnumerator = currentRequest.Preconditions;
            currentReqPrecondEnumerator.Reset();
        }

        /// <summary>
        /// Only queues the request on the current engine, so it returns before the engine acts.
        /// ActivateEngine should have picked the right engine first.
        /// </summary>
        public void SubmitCurrentRequest()
        {
            currentFillEngine.PerformRequest_A(currentRequest);
        }


        /// <summary>
        /// Jumps to the failure branch named by the precondition under the enumerator, so it must
        /// run while Current is valid, after GetNextPreCondition returned true. The new request's
        /// preconditions are rewound the same way GetNextRequest does.
        /// </summary>
        public void GetConditionalNextRequest()
        {
            int failureReqID = currentReqPrecondEnumerator.Current.FailureRequestID;

            currentRequest = fillScript.GetRequestByID(failureReqID);
            currentReqPrecondEnumerator = currentRequest.Preconditions;
            currentReqPrecondEnumerator.Reset();
        }


        public void ReportAdvance()
        {
            if (statusDisplay != null)
            {
                statusDisplay.AdvanceOverall();
            }
        }


        /// <summary>
        /// Relays the reason stored by the most recent EngineNotReady.
        /// </summary>
        public void ReportSessionInitFailure()
        {
            statusClient.SessionInitializeFailure_A(engineInitFailure);
        }


        /// <summary>
        /// Overwrites whatever result was gathered so far with CommsLost before reporting
        /// completion.
        /// </summary>
        public void ReportSessionCommsLost()
        {
            sessionState = ProgSessionCompleteResult.CommsLost;
            statusClient.ProgSessionComplete_A(sessionState, mostRecentInfo);
        }


        /// <summary>
        /// A one-shot flag: only the next GetNextRequest call uses it, sending the script to
        /// AbortEntryPoint.
        /// </summary>
        public void SettingAbortState()
        {
            areStartingAbort = true;
        }


        /// <summary>
        /// Picks the engine by name: the default when the request has no override, or else the
        /// first engine in dictionary order whose Name equals the override. If no engine has that
        /// name, nothing is activated and currentFillEngine keeps its old value. engineIsActive
        /// changes only when the engine calls back EngineActive.
        /// </summary>
        public void ActivateEngine()
    {
            if (string.IsNullOrEmpty(currentRequest.EngineOverride))
            {
                // there is no specific override for this request,
                // so set the current fill engine to the default engine
                currentFillEngine = defaultFillEngine;
                currentFillEngine.GoActive_A();
            }
            else
            {
                // there is an engine override for the request, so find it in the engine list
                bool foundTheOverrideEngine = false;
                IEnumerator<IFillEngine> engEnumerator = allFillEngines.Keys.GetEnumerator();
                while (engEnumerator.MoveNext() && !foundTheOverrideEngine)
                {
                    if (engEnumerator.Current.Name == currentRequest.EngineOverride)
                    {
                        currentFillEngine = engEnumerator.Current;
                        currentFillEngine.GoActive_A();

                        foundTheOverrideEngine = true;
                    }
                }
            }
        }

        /// <summary>
        /// Queues GoInactive_A on the current engine. The session's active flag clears only when
        /// the engine calls back EngineInactive.
        /// </summary>
        public void DeactivateEngine()
        {
            currentFillEngine.GoInactive_A();
        }


        /// <summary>
        /// Reads the precondition under the enumerator, so it must follow a failed
        /// CheckPrecondition. A failure with an empty FailureString is not counted, so it does not
        /// turn the result into warnings.
        /// </summary>
        public void ReportPreconditionFailure()
        {
            RequestPrecondition reqPrecond = currentReqPrecondEnumerator.Current;

            // just report the fault up to our status client if there is anything to report
            if (!string.IsNullOrEmpty(reqPrecond.FailureString))
            {
                AddUserNotification(reqPrecond.FailureString);
            }
        }

        /// <summary>
        /// Numbers notes from 1 per session. For example, the third note "Bad key" shows as "3. Bad
        /// key". The count is reset by Start and StartMultiSession and read by MarkAllReqsProcessed
        /// and ReportCompletion. statusDisplay must be set here.
        /// </summary>
        public void AddUserNotification(String note)
        {
            ++(numberUserNotifications);
            
            statusDisplay.AddNotification(String.Format("{0}. {1}", numberUserNotifications, note));
        }

        #endregion IProgramSessionEngineCalls

        #region IFatalErrorReporter Members

        /// <summary>
        /// Registered as the AsyncCaller's fatality callback. Only the message goes to the status
        /// client; the stack text is not used.
        /// </summary>
        public void ReportFatality(string msg, string stack)
        {
            if (statusClient != null)
            {
                statusClient.FatalError_A(msg);
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Runs the managed cleanup once and tells the GC no finalization is needed for this
        /// object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion


        #region Protected/Private Declarations

        /// <summary>
        /// disposed is set first, so a repeat call does nothing. Cleanup runs only when disposing
        /// is true. The state machine goes first; then the shared caller is released if this was
        /// its last holder; then the engines are disposed and the references cleared.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed == false)
            {
                this.disposed = true;

                // dispose of other managed resources, pointers, etc.
                if (disposing == true)
                {
                    if (stateMachine != null)
                    {
                        stateMachine.Dispose();
                        stateMachine = null;
                    }

                    // The counter is static and every session uses the same caller name, so the
                    // caller is removed only when the count reaches zero. While any other session
                    // is alive, the named caller stays registered.
                    --_asyncCallerRefCount;
                    if (_asyncCallerRefCount <= 0)
                    {
                        // since this object is finished using it, we should give back the reference to the asyncCaller
                        if (asyncCaller != null)
                        {
                            AsyncCallerManager.RemoveAsyncCaller(asyncCaller.Name);
                            asyncCaller = null;
                        }
                    }

                    statusClient = null;
                    statusDisplay = null;
                    if (currentFillEngine != null)
                    {
                        currentFillEngine.Dispose();
                        currentFillEngine = null;
                    }

                    if (defaultFillEngine != null)
                    {
                        defaultFillEngine.Dispose();
                        defaultFillEngine = null;
                    }

                    if (allFillEngines != null)
                    {
                        foreach (IFillEngine fe in allFillEngines.Keys)
                        {
                            fe.Dispose();
                        }
                        allFillEngines.Clear();
                        allFillEngines = null;
                    }

                    if (stateMachine != null)
                    {
                        stateMachine.Dispose();
                        stateMachine = null;
                    }

                    fillScript = null;
                    currentRequest = null;
                }  // if(disposing == true)
            }   // if(disposed == false)
        }

        protected IProgSessionStatus statusClient;
        protected bool engineIsActive;
        protected IFillEngine currentFillEngine;
        protected IFillEngine defaultFillEngine;
        /// <summary>
        /// Key is the engine; value is true while that engine counts as initialized. The init and
        /// shutdown walks depend on this flag.
        /// </summary>
        protected Dictionary<IFillEngine, bool> allFillEngines;
        /// <summary>
        /// Starts empty, so a completion reported before any callback sends empty text rather than
        /// null.
        /// </summary>
        protected string mostRecentInfo = String.Empty;
        protected ProgSessionStateMachine stateMachine;
        protected IStatusDisplay statusDisplay;
        protected IFillScript fillScript;
        protected Request currentRequest;
        /// <summary>
        /// Points into the current request's preconditions. GetNextPreCondition advances it, and
        /// CheckPrecondition, GetConditionalNextRequest and ReportPreconditionFailure read its
        /// Current.
        /// </summary>
        protected IEnumerator<RequestPrecondition> currentReqPrecondEnumerator;
        protected AsyncCaller asyncCaller;
        /// <summary>
        /// Not reset by Start or StartMultiSession. It keeps its last value until RequestResult,
        /// Abort, the Mark methods or ReportSessionCommsLost change it.
        /// </summary>
        protected ProgSessionCompleteResult sessionState;
        protected EngineInitFailure engineInitFailure;
        protected bool isInitialized;
        protected bool areStartingAbort;
        protected int numberUserNotifications;
        protected ResourceManager resourceMgr;
        protected bool isMultiSession;
        protected bool mostRecentSendSuccessful;

        bool disposed = false;

        /// <summary>
        /// Shared by every ProgrammingSession instance: each constructor adds one and each Dispose
        /// subtracts one.
        /// </summary>
        static int _asyncCallerRefCount = 0;
        #endregion Protected Declarations
    }  // class ProgrammingSession
}
