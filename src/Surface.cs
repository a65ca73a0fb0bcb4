/*
 * Tells SurfaceManager when something enters or leaves this trigger, so ThisSurface applies while
 * inside it.
 */
using UnityEngine;

public class Surface : MonoBehaviour
{

	public SurfaceType ThisSurface;

	public Surface ()
	{
	}

	void OnTriggerExit()
	{
		SurfaceManager.theManager.OnSurfaceExit();
	}

	void OnTriggerEnter()
	{
		SurfaceManager.theManager.OnSurfaceEnter(ThisSurface);
	}

}
