namespace TorteMex.Utility.StateMachine
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A named state holding its transitions, keyed by input id (-1 is the automatic follow-on
    /// input the machine offers after every change of state).
    /// </summary>
    public class StateBase
    {
        public delegate void SM_StateInputDelegate(Int32 inputID, Object dataObject);

        public delegate void SM_ActionFunction();

        public delegate Boolean SM_DecisionFunction();

        private String m_name;

        private Dictionary<long, Transition> m_transitions = new Dictionary<long, Transition>();

        public StateBase(String name)
        {
            m_name = name;
        }

        public String Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// A later transition for the same input replaces the earlier one.
        /// </summary>
        public void AddTransition(Transition transition)
        {
            m_transitions[transition.InputID] = transition;
        }

        public Boolean GetTransition(long inputID, out Transition transition)
        {
            return m_transitions.TryGetValue(inputID, out transition);
        }

        public override String ToString()
        {
            return m_name;
        }
    }

    /// <summary>
    /// What an input does in a state: the decision (none counts as true) picks the action list run
    /// and the state entered; a null state keeps the current one.
    /// </summary>
    public class Transition
    {
        public Transition(long inputID, String name, StateBase.SM_DecisionFunction decision,
            StateBase.SM_ActionFunction trueAction, StateBase trueState,
            StateBase.SM_ActionFunction falseAction, StateBase falseState)
        {
            InputID = inputID;
            Name = name;
            DecisionFunction = decision;
            TrueActionFunction = trueAction;
            TrueTransitionState = trueState;
            FalseActionFunction = falseAction;
            FalseTransitionState = falseState;
        }

        public long InputID { get; private set; }

        public String Name { get; private set; }

        public StateBase.SM_DecisionFunction DecisionFunction { get; private set; }

        public StateBase.SM_ActionFunction TrueActionFunction { get; private set; }

        public StateBase TrueTransitionState { get; private set; }

        public StateBase.SM_ActionFunction FalseActionFunction { get; private set; }

        public StateBase FalseTransitionState { get; private set; }
    }

    /// <summary>
    /// One queued input of a state machine.
    /// </summary>
    public class StateInputBase
    {
        public StateInputBase(Int32 id, Object dataObject)
        {
            ID = id;
            DataObject = dataObject;
        }

        public Int32 ID { get; private set; }

        public Object DataObject { get; private set; }
    }
}
