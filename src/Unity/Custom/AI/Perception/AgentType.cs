/*
 * An enum of two agent kinds, numbered 0 and 1 in declaration order.
 */
namespace Unity.Custom.AI.Perception
{
	public enum AgentType
	{
		PLAYER,
		ENEMY
	}
}
