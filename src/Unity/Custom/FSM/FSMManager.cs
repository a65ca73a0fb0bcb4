/*
 * Runs a state machine one state at a time: StartMachine sets and enters the first state, and each
 * Update either fires the current state's first valid transition or calls its onUpdate.
 * StartMachine must come before Suspend, Resume or a running Update, since all of them use the
 * current state.
 */
using System;
using System.Collections.Generic;

namespace Unity.Custom.FSM
{
	public class FSMManager
	{
		private List<FSMState> states;
		private bool running;
		private FSMState currentState;

		public FSMManager ()
		{
			running=false;
			states=new List<FSMState>();
		}

		public bool isRunning
		{
			set
			{
				running=value;
			}
			get
			{
				return running;
			}
		}
		public FSMState CurrentState
		{
			get
			{
				return currentState;
			}
		}
		public void AddState(FSMState newState)
		{
			if(newState!=null)
			{
				states.Add(newState);
			}
		}
		public FSMState GetStateByID(string ID)
		{
			FSMState result=null;
			foreach(FSMState curState in states)
			{
				if(curState.ID.Equals(ID))
				{
					result=curState;
				}
			}
			return result;
		}

		public void StartMachine(FSMState startState)
		{
			currentState=startState;
			isRunning=true;
			currentState.onEnter();
		}
		public void Suspend()
		{
			isRunning=false;
			currentState.onSuspend();
		}
		public void Resume()
		{
			isRunning=true;
			currentState.onResume();
		}
		
		public void Update()
		{
			if(isRunning)
			{
				bool stateWasChanged=false;
				foreach(FSMTransition curTransition in currentState.Transitions)
				{
					// Once a transition fires, the rest of the old state's list is skipped, so
					// list order sets priority.
					if(!stateWasChanged)
					{
						if(curTransition.isValid())
						{
							stateWasChanged=true;
							currentState.onExit();
							curTransition.onTransition();
							currentState=curTransition.GetNextState();
							CurrentState.onEnter();
						}
					}
				}
				// A newly entered state gets no onUpdate until the next call.
				if(!stateWasChanged)
				{
					currentState.onUpdate();
				}
			}
		}
	}
}
