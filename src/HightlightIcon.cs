/*
 * Pulses this object's X and Y scale back and forth between MinScale and MaxScale.
 */
using UnityEngine.UI;
using UnityEngine;

public class HightlightIcon : MonoBehaviour {

	public float ScaleSpeed = 0.2f;
	public float MaxScale = 1.15f;
	public float MinScale = 0.85f;
	private float scale;
	
	// Use this for initialization
	void Start () 
	{
	    scale=1f;
	}
	
	// Update is called once per frame
	void Update () 
	{

			scale += ScaleSpeed * Time.deltaTime;

			if (scale > MaxScale )
			{
				// Reverses direction and clamps at the bound; at speed 0.2 a full 0.85-to-1.15
				// sweep takes 1.5 seconds.
				ScaleSpeed = -ScaleSpeed;
				scale = MaxScale;
			}
			if (scale < MinScale)
			{
				ScaleSpeed = -ScaleSpeed;
				scale = MinScale;
			}
			
		gameObject.transform.localScale = new Vector3(scale, scale, 1);
	}
}
