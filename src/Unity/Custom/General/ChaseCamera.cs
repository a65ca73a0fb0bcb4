/*
 * Moves this object toward Destination at Speed units per second and eases its rotation toward
 * Destination's, halting both within StopDistance.
 */
using UnityEngine;

namespace Unity.Custom.General
{
	public class ChaseCamera : MonoBehaviour
	{
		public GameObject Destination;
		public float Speed;
		public float StopDistance;
		public float RotationSpeed;

		private void Update()
		{
			if(Destination!=null)
			{
				if(Vector3.Distance(gameObject.transform.position, Destination.transform.position)>StopDistance)
				{
					Vector3 direction = Destination.transform.position-gameObject.transform.position;
					direction.Normalize();
					gameObject.transform.position=gameObject.transform.position+(direction*Speed*Time.deltaTime);
					// The factor RotationSpeed*deltaTime, e.g. 5*0.02 = 0.1, closes a tenth of the
					// gap each frame.
					gameObject.transform.rotation=Quaternion.Lerp(gameObject.transform.rotation,Destination.transform.rotation,RotationSpeed*Time.deltaTime);
				}
			}
		}
	}
}
