/*
 * Drives the XG programming engine through a three-state machine: idle, communicating with the
 * radio, and aborting. Each request input accepted in idle runs a host action list, which is
 * usually a Prepare…Script method followed by ExecuteScript, and then moves to the communicating
 * state. A completion input checks WasCommunicationSuccessful and reports either success with any
 * gathered info or failure, then returns to idle. An abort input moves to the aborting state,
 * which waits for a second abort or a completion before returning to idle. A fatal error in any
 * state reports failure and returns to idle.
 */
using System;
using System.Reflection;

using TorteMex.Utility.StateMachine;

namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{
    using SM_FN = TorteMex.Utility.StateMachine.StateBase.SM_ActionFunction;

    [global::System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class XGProgrammingEngineSM : PPC_StateMachine<XGProgrammingEngine>
    {
        #region STATE_INPUTS

        /// <summary>
        /// These are inputs, not states, and values are implicit, counting from 0 in declaration
        /// order: PP_COMMUNICATION_COMPLETE is 8, PP_ABORT is 9 and PP_DEACTIVATE_UP_FILE is 20.
        /// Transitions key on the value cast to long, so inserting an entry mid-list renumbers
        /// every later input, and any caller that stored raw numbers would then trigger a different
        /// transition.
        /// </summary>
        public enum PP_StateInput
        {
            PP_SEND_FILES,
            PP_EXTRACT_FILES,
            PP_REMOVE_FILES,
            PP_ACTIVATE_FILE,
            PP_REVERT_TO_DEFAULT_FILL,
            PP_SEND_FIRMWARE,
            PP_GET_RADIO_INFO,
            PP_GET_USER_PROFILE_INFO,
            PP_COMMUNICATION_COMPLETE,
            PP_ABORT,
            PP_SEND_FRIENDLY_NAME,
            PP_FATAL_ERROR,
            PP_SEND_FEATURE_DATA,
            PP_EXTRACT_FEATURE_DATA,
            PP_GET_PERSONALITY_LIST,
            PP_SEND_SPLASH_SCREEN,
            PP_SENDUP_FILES,
            PP_ACTIVATE_UP_FILE,
            PP_REMOVE_UP_FILES,
            PP_EXTRACTUP_FILES,
            PP_DEACTIVATE_UP_FILE,
        }

        #endregion // STATE_INPUTS

        /// <summary>
        /// Callers pass the enum cast to int, for example (int)PP_StateInput.PP_ABORT, which is 9.
        /// This overload forwards to the base overload with null as its second argument.
        /// </summary>
        public void AsyncStateInput(int inputID)
        {
            AsyncStateInput(inputID, null);
        }

        /// <summary>
        /// Each initialize and dispose override checks this flag first and throws
        /// ObjectDisposedException when it is true.
        /// </summary>
        private bool m_isDisposed = false;

        /// <summary>
        /// "PROG_ENGINE_SM" is the name handed to the base state machine alongside the host engine,
        /// whose methods fill every action list.
        /// </summary>
        public XGProgrammingEngineSM(XGProgrammingEngine host) : base(host, "PROG_ENGINE_SM") { }

        #region STATE_MACHINE

        #region ACTIONS

        /// <summary>
        /// Each field holds a multicast delegate chain that runs its host methods in the order they
        /// were added. A field that has not been built is still null.
        /// </summary>
        private SM_FN al_PP_SendFiles = null;
        private SM_FN al_PP_ExtractFiles = null;
        private SM_FN al_PP_ExtractFeatureData = null;
        private SM_FN al_PP_GetPersonalityList = null;
        private SM_FN al_PP_RemoveFiles = null;
        private SM_FN al_PP_ActivateFile = null;
        private SM_FN al_PP_RevertToDefaultFill = null;
        private SM_FN al_PP_SendFriendlyName = null;
        private SM_FN al_PP_SendFirmware = null;
        private SM_FN al_PP_GetRadioInfo = null;
        private SM_FN al_PP_GetUserProfileInfo = null;
        private SM_FN al_PP_ReportFailure = null;
        private SM_FN al_PP_ReportSuccess = null;
        private SM_FN al_PP_ReportSuccessAndAnyInfo = null;
        private SM_FN al_PP_Abort = null;
        private SM_FN al_PP_SendFeatureData = null;
        private SM_FN al_PP_SendSplashScreen = null;
        private SM_FN al_PP_UP_ActivateFile = null;
        private SM_FN al_PP_UP_RemoveFiles = null;
        private SM_FN al_PP_SendUPFiles = null;
        private SM_FN al_PP_ExtractUPFiles = null;
        private SM_FN al_PP_UP_DeactivateFile = null;
        #endregion // ACTIONS

        /// <summary>
        /// This must run before InitializeStates. Each Transition receives the current delegate
        /// value of these fields, so a list that is still null at that point stays null inside the
        /// transition.
        /// </summary>
        protected override void InitializeActionLists()
        {
            if (m_isDisposed) throw new global::System.ObjectDisposedException(ToString());

            #region ACTIONS

            // Adding Prepare first and ExecuteScript second makes the script get built before it
            // is executed; the same two-step pattern repeats for every request below.
            al_PP_SendFiles = new SM_FN(m_stateMachineHost.PrepareSendScript);
            al_PP_SendFiles += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_ExtractFiles = new SM_FN(m_stateMachineHost.PrepareExtractionScript);
            al_PP_ExtractFiles += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_ExtractFeatureData = new SM_FN(m_stateMachineHost.PrepareFeatureDataExtractionScript);
            al_PP_ExtractFeatureData += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_SendSplashScreen = new SM_FN(m_stateMachineHost.PrepareSendSplashScreenScript);
            al_PP_SendSplashScreen += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_GetPersonalityList = new SM_FN(m_stateMachineHost.PrepareGetPersonalityListScript);
            al_PP_GetPersonalityList += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_RemoveFiles = new SM_FN(m_stateMachineHost.PrepareRemoveScript);
            al_PP_RemoveFiles += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_ActivateFile = new SM_FN(m_stateMachineHost.PrepareActivationScript);
            al_PP_ActivateFile += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_RevertToDefaultFill = new SM_FN(m_stateMachineHost.PrepareRevertToDefaultFillScript);
            al_PP_RevertToDefaultFill += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_SendFriendlyName = new SM_FN(m_stateMachineHost.PrepareSendFriendlyNameFillScript);
            al_PP_SendFriendlyName += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_SendFirmware = new SM_FN(m_stateMachineHost.PrepareFirmwareScript);
            al_PP_SendFirmware += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_SendFeatureData = new SM_FN(m_stateMachineHost.PrepareSendFeatureDataScript);
            al_PP_SendFeatureData += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_GetRadioInfo = new SM_FN(m_stateMachineHost.PrepareGetInfoScript);
            al_PP_GetRadioInfo += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_GetUserProfileInfo = new SM_FN(m_stateMachineHost.PrepareUPGetInfoScript);
            al_PP_GetUserProfileInfo += new SM_FN(m_stateMachineHost.ExecuteScript);

            // Both the failure path and the plain success path finish with PerformCleanup after
            // reporting.
            al_PP_ReportFailure = new SM_FN(m_stateMachineHost.ReportFailure);
            al_PP_ReportFailure += new SM_FN(m_stateMachineHost.PerformCleanup);

            al_PP_ReportSuccess = new SM_FN(m_stateMachineHost.ReportSuccess);
            al_PP_ReportSuccess += new SM_FN(m_stateMachineHost.PerformCleanup);

            // Gathered info is reported before ReportSuccess runs. This is the list the completion
            // transition uses on success.
            al_PP_ReportSuccessAndAnyInfo = new SM_FN(m_stateMachineHost.ReportAnyGatheredInfo);
            al_PP_ReportSuccessAndAnyInfo += new SM_FN(m_stateMachineHost.ReportSuccess);

            al_PP_ExtractUPFiles = new SM_FN(m_stateMachineHost.PrepareUPExtractionScript);
            al_PP_ExtractUPFiles += new SM_FN(m_stateMachineHost.ExecuteScript);

            // The abort list calls only AbortCommunication; no reporting happens until a later
            // input arrives in the aborting state.
            al_PP_Abort = new SM_FN(m_stateMachineHost.AbortCommunication);

            al_PP_UP_ActivateFile = new SM_FN(m_stateMachineHost.PrepareActivateUPScript);
            al_PP_UP_ActivateFile += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_UP_DeactivateFile = new SM_FN(m_stateMachineHost.PrepareDeactivateUPScript);
            al_PP_UP_DeactivateFile += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_UP_RemoveFiles = new SM_FN(m_stateMachineHost.PrepareRemoveUPScript);
            al_PP_UP_RemoveFiles += new SM_FN(m_stateMachineHost.ExecuteScript);

            al_PP_SendUPFiles = new SM_FN(m_stateMachineHost.PrepareSendUPScript);
            al_PP_SendUPFiles += new SM_FN(m_stateMachineHost.ExecuteScript);
            #endregion // ACTIONS
        }

        #region STATES

        /// <summary>
        /// These are the only three states. Every request starts from idle, and every path through
        /// communicating or aborting ends back in idle.
        /// </summary>
        private StateBase state_PP_IDLE;
        private StateBase state_PP_COMMUNICATING_WITH_RADIO;
        private StateBase state_PP_ABORTING;

        #endregion // STATES

        /// <summary>
        /// Transitions are attached to the state they leave from. The constructor arguments are, in
        /// order: input, label, guard, action list, next state, and an alternate action list and
        /// state that are used only when a guard is given.
        /// </summary>
        protected override void InitializeStates()
        {
            if (m_isDisposed) throw new global::System.ObjectDisposedException(ToString());

            state_PP_IDLE = new StateBase("PP_IDLE");
            state_PP_COMMUNICATING_WITH_RADIO = new StateBase("PP_COMMUNICATING_WITH_RADIO");
            state_PP_ABORTING = new StateBase("PP_ABORTING");

            // No request transition has a guard, so a send request in idle always runs its list
            // and enters the communicating state. A second request while communicating has no
            // transition there.
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_SEND_FILES, "IDLE__SEND_FILES", null, al_PP_SendFiles, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_SENDUP_FILES, "IDLE__SENDUP_FILES", null, al_PP_SendUPFiles, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_EXTRACT_FILES, "IDLE__EXTRACT_FILES", null, al_PP_ExtractFiles, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_EXTRACT_FEATURE_DATA, "IDLE__EXTRACT_FEATURE_DATA", null, al_PP_ExtractFeatureData, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_GET_PERSONALITY_LIST, "IDLE__GET_PERSONALITY_LIST", null, al_PP_GetPersonalityList, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_REMOVE_FILES, "IDLE__REMOVE_FILES", null, al_PP_RemoveFiles, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            // The label string is descriptive only. Several transitions share one label, for
            // example IDLE__ACTIVATE_FILE for revert, friendly name and splash screen, so logs
            // that show the label alone cannot tell these inputs apart.
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_REMOVE_UP_FILES, "IDLE__REMOVE_FILES", null, al_PP_UP_RemoveFiles, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_ACTIVATE_FILE, "IDLE__ACTIVATE_FILE", null, al_PP_ActivateFile, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_ACTIVATE_UP_FILE, "IDLE__ACTIVATE_FILE", null, al_PP_UP_ActivateFile, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_DEACTIVATE_UP_FILE, "IDLE__DEACTIVATE_FILE", null, al_PP_UP_DeactivateFile, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_REVERT_TO_DEFAULT_FILL, "IDLE__ACTIVATE_FILE", null, al_PP_RevertToDefaultFill, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_SEND_FRIENDLY_NAME, "IDLE__ACTIVATE_FILE", null, al_PP_SendFriendlyName, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_SEND_FIRMWARE, "IDLE__SEND_FIRMWARE", null, al_PP_SendFirmware, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_SEND_FEATURE_DATA, "IDLE__SEND_FEATURE_DATA", null, al_PP_SendFeatureData, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_SEND_SPLASH_SCREEN, "IDLE__ACTIVATE_FILE", null, al_PP_SendSplashScreen, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_GET_RADIO_INFO, "IDLE__GET_RADIO_INFO", null, al_PP_GetRadioInfo, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_GET_USER_PROFILE_INFO, "IDLE__PP_GET_USER_PROFILE_INFO", null, al_PP_GetUserProfileInfo, state_PP_COMMUNICATING_WITH_RADIO, null, null));
            // A fatal error in idle still reports failure and runs cleanup, but it leaves the
            // machine in idle.
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_FATAL_ERROR, "IDLE__FATAL_ERROR", null, al_PP_ReportFailure, state_PP_IDLE, null, null));

            // This is the only transition with a guard. When WasCommunicationSuccessful holds, the
            // success-and-info list runs; otherwise ReportFailure and PerformCleanup run. Both
            // outcomes end in idle.
            state_PP_COMMUNICATING_WITH_RADIO.AddTransition(new Transition((long)PP_StateInput.PP_COMMUNICATION_COMPLETE, "COMMUNICATING_WITH_RADIO__COMMUNICATION_COMPLETE", m_stateMachineHost.WasCommunicationSuccessful, al_PP_ReportSuccessAndAnyInfo, state_PP_IDLE, al_PP_ReportFailure, state_PP_IDLE));
            // Abort is accepted only while communicating. It runs AbortCommunication and waits in
            // the aborting state instead of going straight back to idle.
            state_PP_COMMUNICATING_WITH_RADIO.AddTransition(new Transition((long)PP_StateInput.PP_ABORT, "COMMUNICATING_WITH_RADIO__ABORT", null, al_PP_Abort, state_PP_ABORTING, null, null));
            state_PP_COMMUNICATING_WITH_RADIO.AddTransition(new Transition((long)PP_StateInput.PP_FATAL_ERROR, "COMMUNICATING_WITH_RADIO__FATAL_ERROR", null, al_PP_ReportFailure, state_PP_IDLE, null, null));

            // A second abort while aborting returns to idle with no action list, so no success or
            // failure is reported on that path.
            state_PP_ABORTING.AddTransition(new Transition((long)PP_StateInput.PP_ABORT, "ABORTING__ABORT", null, null, state_PP_IDLE, null, null));
            // This transition has no guard, so a completion that arrives after an abort always
            // runs the failure list.
            state_PP_ABORTING.AddTransition(new Transition((long)PP_StateInput.PP_COMMUNICATION_COMPLETE, "ABORTING__COMMUNICATION_COMPLETE", null, al_PP_ReportFailure, state_PP_IDLE, null, null));
            // A fatal error during an abort reports failure and ends in idle, the same as in the
            // other two states.
            state_PP_ABORTING.AddTransition(new Transition((long)PP_StateInput.PP_FATAL_ERROR, "ABORTING__FATAL_ERROR", null, al_PP_ReportFailure, state_PP_IDLE, null, null));

            // This transition is added after the aborting transitions but still belongs to idle.
            // Its label repeats IDLE__EXTRACT_FILES.
            state_PP_IDLE.AddTransition(new Transition((long)PP_StateInput.PP_EXTRACTUP_FILES, "IDLE__EXTRACT_FILES", null, al_PP_ExtractUPFiles, state_PP_COMMUNICATING_WITH_RADIO, null, null));

            // Put this last, as it specified to the SM base class what state to start in.
            m_currentState = state_PP_IDLE;


        }

        #endregion // STATE_MACHINE

        /// <summary>
        /// This releases only this class's delegate fields. Transitions built earlier keep their
        /// own references to the delegate chains they were given.
        /// </summary>
        protected override void DisposeActionLists()
        {
            if (m_isDisposed) throw new global::System.ObjectDisposedException(ToString());

            // Setting a field to null drops the whole chain it held, for example both the Prepare
            // and Execute handlers of the send list.
            al_PP_SendFiles = null;
            al_PP_ExtractFiles = null;
            al_PP_ExtractFeatureData = null;
            al_PP_SendSplashScreen = null;
            al_PP_GetPersonalityList = null;
            al_PP_RemoveFiles = null;
            al_PP_ActivateFile = null;
            al_PP_RevertToDefaultFill = null;
            al_PP_SendFriendlyName = null;
            al_PP_SendFirmware = null;
            al_PP_SendFeatureData = null;
            al_PP_GetRadioInfo = null;
            al_PP_GetUserProfileInfo = null;
            al_PP_ReportFailure = null;
            al_PP_ReportSuccess = null;
            al_PP_ReportSuccessAndAnyInfo = null;
            al_PP_ExtractUPFiles = null;
            al_PP_Abort = null;
            al_PP_UP_ActivateFile = null;
            al_PP_UP_RemoveFiles = null;
            al_PP_SendUPFiles = null;
            al_PP_UP_DeactivateFile = null;
        }
    }
}
