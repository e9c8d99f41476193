using System;
using TorteMex.Utility.StateMachine;

namespace VoiceAnnunciation
{
	/// <summary>
	/// A state machine responsible for generating all state machine events in a expected order
	/// as well as performing minor state-specific tasks.  It uses the programming engine class
	/// to actually perform the actions for the events.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class VAProgrammingEngineSM : PPC_StateMachine<VAProgrammingEngine>
	{
		/// <summary>
		/// Class constructor for VAProgrammingEngineSM
		/// </summary>
		/// <param name="host">VAProgrammingEngine which hosts the State Machine</param>
		public VAProgrammingEngineSM( VAProgrammingEngine host )
			: base( host, "PROG_ENGINE_SM" )
		{ }

        /// <summary>
        /// This is the list of inputs for the VA state machine.
        /// </summary>
        public enum VA_StateInput : int
        {
            /// <summary>
            /// Each value is cast to long and used as the key of a transition; a state ignores or
            /// rejects any input it has no transition for, so a new value needs transitions added
            /// in InitializeStates.
            /// </summary>
            VA_SEND_FILES = 0,
			VA_EXTRACT_FILES = 1,
			VA_REMOVE_FILES = 2,
			VA_GET_RADIO_INFO = 3,
			VA_EXTRACT_CONFIG_FILE = 4,
			VA_COMMUNICATION_COMPLETE = 5,
			VA_ABORT = 6,
            VA_FATAL_ERROR = 7,
        }

		/// <summary>
		/// Is this VAProgrammingEngineSM instance disposed.
		/// </summary>
		private Boolean m_isDisposed = false;

	    /// <summary>
	    /// Initializes action lists for VA state machine.
	    /// </summary>
	    protected override void InitializeActionLists()
	    {
			//Make sure this instance is not disposed.
			if( m_isDisposed )
			{
				// The action lists are built from the host's methods, so a disposed instance must
				// not rebuild them.
				throw new ObjectDisposedException( this.ToString() );
			}

			//begins transfering files to radio
			al_VA_SendFiles = m_stateMachineHost.PrepareSendScript;
			// The delegate runs its targets in the order they were added, so the script is always
			// prepared before ExecuteScript runs it.
			al_VA_SendFiles += m_stateMachineHost.ExecuteScript;

			al_VA_ExtractFiles = m_stateMachineHost.PrepareExtractionScript;
			al_VA_ExtractFiles += m_stateMachineHost.ExecuteScript;


			al_VA_RemoveFiles = m_stateMachineHost.PrepareRemoveScript;
			al_VA_RemoveFiles += m_stateMachineHost.ExecuteScript;

			al_VA_GetRadioInfo = m_stateMachineHost.PrepareGetInfoScript;
			al_VA_GetRadioInfo += m_stateMachineHost.ExecuteScript;

			al_VA_ExtractConfigFile = m_stateMachineHost.PrepareExtractionConfigScript;
			al_VA_ExtractConfigFile += m_stateMachineHost.ExecuteScript;

			// Initialize important events to action lists
			al_VA_ReportFailure = m_stateMachineHost.ReportFailure;
			// Cleanup is added after the report, so the outcome is reported before the host's
			// state is cleared.
			al_VA_ReportFailure += m_stateMachineHost.PerformCleanup;

			al_VA_ReportSuccess = m_stateMachineHost.ReportSuccess;
			al_VA_ReportSuccess += m_stateMachineHost.PerformCleanup;

			// Gathered info is reported first, then success, then cleanup; reordering would clear
			// the info before it is reported.
			al_VA_ReportSuccessAndAnyInfo = m_stateMachineHost.ReportAnyGatheredInfo;
			al_VA_ReportSuccessAndAnyInfo += m_stateMachineHost.ReportSuccess; 
			al_VA_ReportSuccessAndAnyInfo += m_stateMachineHost.PerformCleanup;

			// Abort has no cleanup here; cleanup runs later with the report when communication
			// completes or fails while aborting.
			al_VA_Abort = m_stateMachineHost.AbortCommunication;
	    }  // end InitializeActionLists

	    /// <summary>
	    /// Initializes states for VA state machine.
	    /// </summary>
	    protected override void InitializeStates()
	    {
			//Make sure this instance is not disposed.
			if( m_isDisposed )
			{
				// The states take the action-list fields as they stand now, so
				// InitializeActionLists must run first or the transitions get null actions.
				throw new ObjectDisposedException( this.ToString() );
			}

			// these are the states for DEVICE
			state_VA_IDLE = new StateBase( "PP_IDLE" );
			state_VA_COMMUNICATING_WITH_RADIO = new StateBase( "PP_COMMUNICATING_WITH_RADIO" );
			state_VA_ABORTING = new StateBase( "PP_ABORTING" );


			// state transitions for state_VA_IDLE
			state_VA_IDLE.AddTransition( new Transition
			(
				(long)VA_StateInput.VA_SEND_FILES,
				"IDLE__SEND_FILES",
				null,
				al_VA_SendFiles,
				state_VA_COMMUNICATING_WITH_RADIO,
				null,
				null
			) );

			// Every job input is accepted only in idle and moves to communicating, so a second job
			// sent while one is running finds no transition there.
			state_VA_IDLE.AddTransition( new Transition
			(
				(long)VA_StateInput.VA_EXTRACT_FILES,
				"IDLE__EXTRACT_FILES",
				null,
				al_VA_ExtractFiles,
				state_VA_COMMUNICATING_WITH_RADIO,
				null,
				null
			) );

			state_VA_IDLE.AddTransition( new Transition
			(
				(long)VA_StateInput.VA_REMOVE_FILES,
				"IDLE__REMOVE_FILES",
				null,
				al_VA_RemoveFiles,
				state_VA_COMMUNICATING_WITH_RADIO,
				null,
				null
			) );

			state_VA_IDLE.AddTransition( new Transition
			(
				(long)VA_StateInput.VA_GET_RADIO_INFO,
				"IDLE__GET_RADIO_INFO",
				null,
				al_VA_GetRadioInfo,
				state_VA_COMMUNICATING_WITH_RADIO,
				null,
				null
			) );


			state_VA_IDLE.AddTransition( new Transition
			(
				(long)VA_StateInput.VA_EXTRACT_CONFIG_FILE,
				"IDLE__EXTRACT_CONFIG_FILE",
				null,
				al_VA_ExtractConfigFile,
				state_VA_COMMUNICATING_WITH_RADIO,
				null,
				null
			) );


			//Generic transitions
			state_VA_IDLE.AddTransition(new Transition
			(
				(long)VA_StateInput.VA_FATAL_ERROR,
				"IDLE__FATAL_ERROR",
				null,
				al_VA_ReportFailure,
				state_VA_IDLE,
				null,
				null
			));


			// state transitions for state_VA_COMMUNICATING_WITH_RADIO
			state_VA_COMMUNICATING_WITH_RADIO.AddTransition( new Transition
			(
				(long)VA_StateInput.VA_COMMUNICATION_COMPLETE,
				"COMMUNICATING_WITH_RADIO__COMMUNICATION_COMPLETE",
				m_stateMachineHost.WasCommunicationSuccessful,
				al_VA_ReportSuccessAndAnyInfo,
				state_VA_IDLE,
				al_VA_ReportFailure,
				state_VA_IDLE
			) );

			// The abort action runs here, and the machine then waits in aborting for the radio to
			// finish.
			state_VA_COMMUNICATING_WITH_RADIO.AddTransition( new Transition
			(
				(long)VA_StateInput.VA_ABORT,
				"COMMUNICATING_WITH_RADIO__ABORT",
				null,
				al_VA_Abort,
				state_VA_ABORTING,
				null,
				null
			) );


			state_VA_COMMUNICATING_WITH_RADIO.AddTransition(new Transition
			(
				(long)VA_StateInput.VA_FATAL_ERROR,
				"COMMUNICATING_WITH_RADIO__FATAL_ERROR",
				null,
				al_VA_ReportFailure,
				state_VA_IDLE,
				null,
				null
			));


			// state transitions for state_VA_ABORTING
			state_VA_ABORTING.AddTransition( new Transition
			(
				(long)VA_StateInput.VA_ABORT,
				"ABORTING__ABORT",
				null,
				null,
				state_VA_IDLE,
				null,
				null
			) );

			// This transition is guarded, so success is reported only if the aborted transfer
			// actually succeeded; otherwise failure is reported.
			state_VA_ABORTING.AddTransition( new Transition
			(
				(long)VA_StateInput.VA_COMMUNICATION_COMPLETE,
				"ABORTING__COMMUNICATION_COMPLETE",
				m_stateMachineHost.WasCommunicationSuccessful,
				al_VA_ReportSuccessAndAnyInfo,
				state_VA_IDLE,
				al_VA_ReportFailure,
				state_VA_IDLE
			) );

			state_VA_ABORTING.AddTransition(new Transition
			(
				(long)VA_StateInput.VA_FATAL_ERROR,
				"ABORTING__FATAL_ERROR",
				null,
				al_VA_ReportFailure,
				state_VA_IDLE,
				null,
				null
			));
			// The machine starts in idle, the only state that accepts a new job.
			m_currentState = state_VA_IDLE;
		}

	    /// <summary>
	    /// Dispose of all resources used by this VA state machine.
	    /// </summary>
	    protected override void DisposeActionLists()
		{
			//Make sure this instance is not disposed.
			if( m_isDisposed )
			{
				// Nulling the fields does not change the transitions, which still hold the
				// delegates they were given when built.
				throw new ObjectDisposedException( this.ToString() );
			}
			// delete the old action lists to be safe
			al_VA_SendFiles = null;
			al_VA_ExtractFiles = null;
			al_VA_RemoveFiles = null;
			al_VA_GetRadioInfo = null;
			al_VA_ExtractConfigFile = null;

			// delete important event action lists
			al_VA_ReportFailure = null;
			al_VA_ReportSuccess = null;
			al_VA_ReportSuccessAndAnyInfo = null;
			al_VA_Abort = null;


		}


		#region STATE DEFINITIONS
        /// <summary>
        /// All the action lists and state instances that make up the VA state machine
        /// </summary>
        private StateBase.SM_ActionFunction al_VA_SendFiles;
		/// <summary>
		/// Each field is a multicast delegate, and a transition keeps the delegate it held when
		/// built, so reassigning a field later does not change the transition.
		/// </summary>
		private StateBase.SM_ActionFunction al_VA_ExtractFiles;
		private StateBase.SM_ActionFunction al_VA_RemoveFiles;
		private StateBase.SM_ActionFunction al_VA_GetRadioInfo;
		private StateBase.SM_ActionFunction al_VA_ExtractConfigFile;

		// leave the following actions lists defined and instanced
		private StateBase.SM_ActionFunction al_VA_ReportFailure;
		private StateBase.SM_ActionFunction al_VA_ReportSuccess;
		private StateBase.SM_ActionFunction al_VA_ReportSuccessAndAnyInfo;
		private StateBase.SM_ActionFunction al_VA_Abort;

		/// <summary>
		/// Abort while aborting returns to idle and runs no action.
		/// </summary>
		private StateBase state_VA_IDLE;
		private StateBase state_VA_COMMUNICATING_WITH_RADIO;
		private StateBase state_VA_ABORTING;
		#endregion
	}          // End class VAProgrammingEngineSM
}              // End namespace VoiceAnnunciation
