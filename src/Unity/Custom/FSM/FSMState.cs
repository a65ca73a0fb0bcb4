/*
 * Abstract base for a state: holds its ID, an owner object and its outgoing transitions, and
 * offers empty hooks that FSMManager calls on enter, exit, update, suspend and resume.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Unity.Custom.FSM
{
	public abstract class FSMState
	{
		private List<FSMTransition> transitions;
		private object parentObject;
		private string stateID;
		
		public FSMState (string ID,object parent)
		{
			stateID=ID;
			parentObject=parent;
			transitions=new List<FSMTransition>();
		}

		public List<FSMTransition> Transitions
		{
			set
			{
				transitions=value;
			}
			get
			{
				return transitions;
			}
		}
		public object ParentObject
		{
			get
			{
				return parentObject;
			}
		}
		public string ID
		{
			set
			{
				stateID=value;
			}
			get
			{
				return stateID;
			}
		}
		/// <summary>
		/// Transitions are checked in the order added, so earlier ones win.
		/// </summary>
		public void AddTransition(FSMTransition newTransition)
		{
			transitions.Add(newTransition);
		}

		public virtual void onEnter()
		{

		}
		public virtual void onExit()
		{

		}
		public virtual void onUpdate()
		{

		}
		public virtual void onSuspend()
		{

		}
		public virtual void onResume()
		{

		}

	}
}
