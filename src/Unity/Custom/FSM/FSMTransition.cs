/*
 * Abstract edge to a target state; FSMManager fires it when isValid is true, running onTransition
 * between the old state's exit and the new state's enter.
 */
using UnityEngine;

namespace Unity.Custom.FSM
{
	public abstract class FSMTransition
	{
		private object parentObject;
		private FSMState nextState;
		public abstract bool isValid();
		public FSMTransition (FSMState newState, object parentObj)
		{
			nextState=newState;
			parentObject=parentObj;
		}
		public object ParentObject
		{
			get
			{
				return parentObject;
			}
		}
		public FSMState GetNextState()
		{
			return nextState;
		}

		public virtual void onTransition()
		{
			
		}
	}
}
