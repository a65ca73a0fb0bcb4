/// <summary>
/// Three surface kinds; Program adds one effect entry per value to SurfaceManager.
/// </summary>
public enum SurfaceType
{
	Normal,
	Mud,
	Ice
}
