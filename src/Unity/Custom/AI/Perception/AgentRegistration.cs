/*
 * Describes one agent to the perception manager: its GameObject, perception radius, field of view,
 * and the stim types and agent types it accepts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Custom.AI.Perception
{
	public class AgentRegistration
	{
		private List<StimType> registeredTypes;
		private List<AgentType> agentsCanSee;
		
		public AgentRegistration (GameObject agent, float radius, bool recieveAllVisualStims, AgentType type)
		{
			AgentReference= agent;
			PerceptionRadius= radius;
			// Stored inverted: passing true for receiving all visual stims sets
			// OnlyRecieveOwnVisualStims to false.
			OnlyRecieveOwnVisualStims= !recieveAllVisualStims;
			Type= type;
			
			registeredTypes= new List<StimType>();
			agentsCanSee= new List<AgentType>();			
			
			// Default field of view, used by the manager's visibility check until changed.
			HorizontalFOV= 60f;
			VerticalFOV= 20f;
			
			// IsDead makes other agents see this one as a dead-agent stim rather than a location
			// stim.
			IsDead= false;
		}
		
		public bool IsDead
		{
			get;
			set;
		}
		
		public AgentType Type
		{
			get;
			set;	
		}
		
		public GameObject AgentReference
		{
			get;
			set;	
		}
		
		public float PerceptionRadius
		{
			get;
			set;	
		}
		
		public bool OnlyRecieveOwnVisualStims
		{
			get;
			set;	
		}
		
		public float HorizontalFOV
		{
			get;
			set;	
		}
		
		public float VerticalFOV
		{
			get;
			set;	
		}
		
		/// <summary>
		/// Registering twice keeps one entry, and unregistering an absent type does nothing; the
		/// agent-type list behaves the same way.
		/// </summary>
		public void RegisterStimType(StimType type)
		{
			if(!registeredTypes.Contains(type))
			{
				registeredTypes.Add(type);	
			}
		}
		
		public void UnregisterStimType(StimType type)
		{
			if(registeredTypes.Contains(type))
			{				
				registeredTypes.Remove(type);
			}
		}
		
		public void RegisterAgentType(AgentType type)
		{
			if(!agentsCanSee.Contains(type))
			{
				agentsCanSee.Add(type);	
			}
		}
		
		public void UnregisterAgentType(AgentType type)
		{
			if(agentsCanSee.Contains(type))
			{
				agentsCanSee.Remove(type);	
			}
		}
		
		public bool IsRegisteredToStimType(StimType type)
		{
			return registeredTypes.Contains(type);
		}
		
		public bool IsRegisteredToAgentType(AgentType type)
		{
			return agentsCanSee.Contains(type);	
		}
	}
}
