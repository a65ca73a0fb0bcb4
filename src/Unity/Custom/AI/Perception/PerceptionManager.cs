/*
 * Central store of short-lived stims. Each Update ages and expires them, then lets every
 * registered agent look at every other and adds a location or dead-agent stim for each one it can
 * see. A new location stim also spawns movement stims, and agents pull stims back through
 * ReturnAgentsStims, filtered by range and by the types they registered for.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Unity.Custom.General;

namespace Unity.Custom.AI.Perception
{
	public class PerceptionManager
	{
		private List<AgentRegistration> registeredAgents;
		private List<Stim> activeStims;
		
		public PerceptionManager ()
		{
			registeredAgents= new List<AgentRegistration>();
			activeStims= new List<Stim>();
			
			GenerateVisualStims= true;
			MaxRegiteredAgents= 20;
			VISUAL_LOCATION_PriorityLevel= 80;
			VISUAL_LOCATION_Lifespan= 0.50f;
			RemoveDuplicateStims= true;
		}
		
		
		public bool RemoveDuplicateStims
		{
			get;
			set;	
		}
		
		public int MaxRegiteredAgents
		{
			get;
			set;	
		}
		
		public int VISUAL_LOCATION_PriorityLevel
		{
			get;
			set;	
		}
		
		public float VISUAL_LOCATION_Lifespan
		{
			get;
			set;	
		}
				
		public bool GenerateVisualStims
		{
			get;
			set;	
		}
		
		public void RegisterAgent(AgentRegistration agent)
		{
			// A registration beyond MaxRegiteredAgents, 20 by default, is dropped without notice,
			// as is a repeat.
			if(registeredAgents.Count < MaxRegiteredAgents && !registeredAgents.Contains(agent))
			{
				registeredAgents.Add(agent);	
			}
		}
		
		public void UnregisterAgent(AgentRegistration agent)
		{
			if(registeredAgents.Contains(agent))
			{
				registeredAgents.Remove(agent);	
				
			}
		}
		
		public bool ContainsStim(Stim newStim)
		{
			bool result= false;
			
			foreach(Stim aStim in activeStims)
			{
				if(newStim.Type.Equals(aStim.Type) && newStim.Creator.Equals(aStim.Creator))
				{					
					if(newStim.Position.Equals(aStim.Position))
					{
						return true;
					}
				}
			}
			
			return result;
		}
		
		public void AddStim(Stim newStim)
		{
			if(RemoveDuplicateStims)
			{
				if(!ContainsStim(newStim))
				{										
					activeStims.Add(newStim);	
					
					// Only location stims trigger the movement check; the movement stims it adds
					// do not recurse further.
					if(newStim.Type == StimType.VISUAL_AGENT_LOCATION)
					{
						CheckMovement(newStim);
					}
				}
			}
			else
			{
				activeStims.Add(newStim);	
				
				if(newStim.Type == StimType.VISUAL_AGENT_LOCATION)
				{
					CheckMovement(newStim);
				}
			}
		}
		
		private void CheckMovement(Stim newStim)
		{
			List<Stim> movmentStims= new List<Stim>();
			Stim mstim;
			
			foreach(Stim aStim in activeStims)
			{
				
				
				// Movement stims are collected first and added after the loop, because AddStim
				// changes activeStims, which cannot be modified while foreach walks it.
				if(newStim.OnlyPositionIsDifferant(aStim))
				{
					
					
					mstim= new Stim(newStim);
					
					mstim.Type= StimType.VISUAL_AGENT_MOVEMENT;
									
					movmentStims.Add(mstim);	
				}
				
			}
			
			foreach(Stim mStim in movmentStims)
			{
				AddStim(mStim);	
			}
		}
		
		public void Update()
		{			
			// Expired stims are removed after the aging loop for the same reason; with the default
			// 0.5 lifespan, a visual stim goes once its age passes half a second.
			List<Stim> oldStims= new List<Stim>();
			
			foreach(Stim aStim in activeStims)
			{
				aStim.Age+= Time.deltaTime;
				
				if(aStim.Age > aStim.LifeSpan)
				{
					oldStims.Add(aStim);	
				}
			}
			
			foreach(Stim aStim in oldStims)
			{
				activeStims.Remove(aStim);	
			}			
			
			// Generation runs after expiry, so a still-visible target whose stim just expired is
			// seen again in the same Update.
			if(GenerateVisualStims)
			{
				foreach(AgentRegistration agent in registeredAgents)
				{
					GenerateAgentsVisualStims(agent);	
				}
			}
		}
		
		public List<Stim> ReturnAgentsStims(AgentRegistration agent)
		{						
			// A stim is returned only if it is in range, of a registered stim type and from a
			// registered agent type. Visual stims are further limited to the agent's own when
			// OnlyRecieveOwnVisualStims is set.
			List<Stim> relevantStims= new List<Stim>();
			
			foreach(Stim aStim in activeStims)
			{
				//Strictly In range
				if(aStim.IsWithinRange(agent))
				{
					//Checks if the agent is registered to Stim Type
					if(agent.IsRegisteredToStimType(aStim.Type))
					{
						//Check if Agent is regisitered to see AgentTypeOfGenerator
						if(agent.IsRegisteredToAgentType(aStim.AgentTypeOfGenerator))
						{						
							//Checks if it is a visual stim only seeing its own visual stims
							if(aStim.IsVisualStim)
							{							
								if(agent.OnlyRecieveOwnVisualStims)
								{
									if(aStim.IsGeneratorOfStim(agent.AgentReference))
									{
										relevantStims.Add(aStim);	
									}
								}
								else
								{
									relevantStims.Add(aStim);	
								}
							}					
							else
							{
								relevantStims.Add(aStim);
							}
						}
					}
				}
			}
			
			return relevantStims;
		}
		
		private void GenerateAgentsVisualStims(AgentRegistration agent)
		{
			StimType type;
			Stim s;
			foreach(AgentRegistration a in registeredAgents)
			{
				
				// Visibility uses the observer's transform, field of view and perception radius;
				// an agent never sees itself.
				if(a != agent && BulletManager.CanSeeTarget(agent.AgentReference.transform, 
						a.AgentReference,
						agent.HorizontalFOV,
						agent.VerticalFOV,
						agent.PerceptionRadius))
				{					
					if(a.IsDead)
					{
						type= StimType.VISUAL_DEAD_AGENT;	
					}
					else
					{
						type= StimType.VISUAL_AGENT_LOCATION;	
					}
					
					// The stim carries the seen agent's position and type together with the
					// observer's GameObject, and SecondaryReference keeps the seen object.
					s= new Stim(type, a.AgentReference.transform.position, agent.AgentReference, 
						VISUAL_LOCATION_Lifespan, 
						a.Type,
						true, 
						agent.PerceptionRadius, 
						VISUAL_LOCATION_PriorityLevel);
						s.SecondaryReference= a.AgentReference;
					AddStim(s);
				}
			}
		}
	}
}
