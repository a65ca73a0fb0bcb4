/*
 * Tracks the surface the car is on and supplies its grip factors. The lists are indexed by the
 * SurfaceType value, so each one needs an entry for every surface type in use.
 */
using System.Collections.Generic;
using UnityEngine;

public class SurfaceManager : MonoBehaviour
{

	public static SurfaceManager theManager;
	public SurfaceType CurrentSurface;
	public List<float> ForwardEffect = new List<float>();
	public List<float> SideWaysEffect = new List<float>();

	
	void Start()
	{
		DontDestroyOnLoad(this);
		theManager = this;
	    CurrentSurface = SurfaceType.Normal;
	}

	public float GetFowardsEffect()
	{
		return ForwardEffect[(int)CurrentSurface];
	}

	public float GetSidwaysEffect()
	{
		return SideWaysEffect[(int)CurrentSurface];
	}

	public void OnSurfaceEnter(SurfaceType newSurface)
	{
		CurrentSurface = newSurface;
	}

	public void OnSurfaceExit()
	{
		// Resets to Normal, not to any other surface still overlapping.
		CurrentSurface = SurfaceType.Normal;
	}




}
