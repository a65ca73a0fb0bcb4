/*
 * Three quality levels, numbered so Low is below Mid, which is below Hi.
 */
namespace Unity.Custom.General
{
	public enum QualityManagerLevels
	{
		Low,
		Mid,
		Hi
	}
}
