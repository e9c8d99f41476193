/*
 * Defines the contract between a fill-loading engine and the client that drives it. The engine
 * takes requests and lifecycle commands, and reports back through the status callbacks of whatever
 * object is assigned to StatusClient. Every operation and callback comes in two forms, one plain
 * and one with an _A suffix.
 */
using System;

namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// Reason passed to EngineNotReady. Values are numbered implicitly from zero in the order
    /// listed.
    /// </summary>
    public enum EngineInitFailure
    {
        GeneralFailure,
        ComPortOpenFailure,
        TelnetSocketFailure,
        PPPConnectionFailure,
        SNMPTrafficSocketFailure,
        SNMPTrapSocketFailure,
        WasShutdown,
        TimedOut
    }

    public interface IEngineStatus
    {
        void RequestResult(RequestResponse response, string responseInfoText);
        void RequestResult_A(RequestResponse response, string responseInfoText);

        void EngineReady();
        void EngineReady_A();

        void EngineInactive();
        void EngineInactive_A();

        void EngineActive();
        void EngineActive_A();

        void RequestSentComplete(bool success, string info);
        void RequestSentComplete_A(bool success, string info);

        /// <summary>
        /// Pairs a failure reason with free text, so callers can branch on the enum and show the
        /// text.
        /// </summary>
        void EngineNotReady(EngineInitFailure reason, string info);
        void EngineNotReady_A(EngineInitFailure reason, string info);

        void EngineCommsLost();
        void EngineCommsLost_A();

        void FatalError(string info);
        void FatalError_A(string info);

        void AddUserNotification(string note);
    }

    /// <summary>
    /// Engines are IDisposable, so whoever creates one must dispose it.
    /// </summary>
    public interface IFillEngine : IDisposable
    {
        IEngineStatus StatusClient { get; set; }
        string Name { get; set; }

        void PerformRequest(Request reqToDo);
        void PerformRequest_A(Request reqToDo);

        void Initialize(IStatusDisplay statusSink);
        void Initialize_A(IStatusDisplay statusSink);

        void GoActive();
        void GoActive_A();

        void GoInactive();
        void GoInactive_A();

        void Shutdown();
        void Shutdown_A();
    }
}
