/*
 * One static PerceptionManager, shared by all callers through TheManager.
 */
using Unity.Custom.AI.Perception;

namespace Unity.Custom.AI.Perception 
{
	public class PerceptionSystem
	{
		public static PerceptionManager TheManager= new PerceptionManager();
		
		public PerceptionSystem ()
		{
		}
	}
}
