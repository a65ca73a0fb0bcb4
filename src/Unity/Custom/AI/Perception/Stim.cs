/*
 * Holds one perception stimulus: its kind, position, creator, lifespan, reach and priority, with
 * helpers to compare two stimuli and to test whether an agent's perception sphere reaches this
 * one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Unity.Custom.AI.Perception
{
	public class Stim:IComparer<Stim>
	{

		public Stim(StimType type, Vector3 position, GameObject creator, float lifeSpan, AgentType agentTypeOfGenerator, bool isVisualStim, float radius, int priority)
		{
			Type = type;
			Position = position;
			Creator = creator;
			LifeSpan = lifeSpan;
			AgentTypeOfGenerator=agentTypeOfGenerator;
			Age = 0;
			IsVisualStim=isVisualStim;
			Radius=radius;
			Priority=priority;
		}

		/// <summary>
		/// Copies every field except Age, which restarts at 0 so the copy lives its full LifeSpan.
		/// </summary>
		public Stim(Stim other)
		{
			AgentTypeOfGenerator = other.AgentTypeOfGenerator;
			Type  = other.Type;
			IsVisualStim = other.IsVisualStim;
			Radius=other.Radius;
			Position=other.Position;
			Creator=other.Creator;
			SecondaryReference=other.SecondaryReference;
			Age=0;
			LifeSpan=other.LifeSpan;
			Priority=other.Priority;
		}

		public AgentType AgentTypeOfGenerator {get; set;}
		public StimType Type {get; set;}
		public bool IsVisualStim  {get;set;}
		public float Radius{get;set;}
		public Vector3 Position {get; set;}
		public GameObject Creator {get; set;}
		public GameObject SecondaryReference {get;set;}
		public float Age { get;set; }
		public float LifeSpan { get;set; }
		public int Priority { get;set; }
		
		/// <summary>
		/// True when Type, Creator, LifeSpan, AgentTypeOfGenerator, Radius and Priority match and
		/// Position differs; Age and IsVisualStim are not compared, and SecondaryReference only
		/// when both stimuli have one. Position uses Unity's Vector3 inequality, which treats
		/// nearly equal vectors as equal.
		/// </summary>
		public bool OnlyPositionIsDifferant(Stim other)
		{
			bool result =false;
			if(SecondaryReference !=null && other.SecondaryReference !=null)
			{
				if(
				   Type == other.Type &&
				   Creator == other.Creator &&
				   LifeSpan == other.LifeSpan &&
				   AgentTypeOfGenerator == other.AgentTypeOfGenerator &&
				   Radius == other.Radius&&
				   Priority==other.Priority &&
				   SecondaryReference == other.SecondaryReference &&
				   Position != other.Position
				   )
				{
					result=true;
				}
			}
			else
			if(
			   Type == other.Type &&
			   Creator == other.Creator &&
			   LifeSpan == other.LifeSpan &&
			   AgentTypeOfGenerator == other.AgentTypeOfGenerator &&
			   Radius == other.Radius&&
			   Priority==other.Priority &&
			   Position != other.Position
			   )
			{
				result=true;
			}
			return result;
		}

		public bool IsWithinRange(AgentRegistration agent)
		{
			bool result =false;
			// Sphere overlap test: perception radius 10 plus stim radius 2 is 12, so a distance of
			// 11 counts and exactly 12 does not.
			if(agent.PerceptionRadius + Radius > Vector3.Distance(Position,agent.AgentReference.transform.position))
			{
				result=true;
			}
		return result;
		}
		public bool IsOfType(StimType type)
		{
			return Type == type;
		}
		
		public bool IsGeneratorOfStim(GameObject generator)
		{
			return generator==Creator;
		}

		public int Compare(Stim x, Stim y)
		{
			return 0;
		}
	}
}
