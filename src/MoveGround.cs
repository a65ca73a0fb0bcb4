/*
 * Keeps a ground object under the main camera by snapping its position to a 100-unit grid, plus
 * GroundOffset.
 */
using UnityEngine;

public class MoveGround : MonoBehaviour {
	
	private Vector2 _camPosition;

	public Vector3 GroundOffset;

	private float FixValue(float X)
	{
		// Truncates toward zero, so 250 gives 200 and -250 gives -200.
		return (int)(X / 100) * 100;
	}
	
	// Update is called once per frame
	void Update () 
	{
		_camPosition= new Vector2(FixValue(Camera.main.transform.position.x),FixValue(Camera.main.transform.position.z));
		transform.position = GroundOffset + new Vector3(_camPosition.x,0,_camPosition.y);
	}
}
