/*
 * Three stimulus kinds, numbered 0 to 2 in declaration order.
 */
namespace Unity.Custom.AI.Perception
{
	public enum StimType
	{
		VISUAL_AGENT_LOCATION,
		VISUAL_AGENT_MOVEMENT,
		VISUAL_DEAD_AGENT
	}
}
