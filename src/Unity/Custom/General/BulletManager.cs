/*
 * Static raycast helpers: fire a hit-scan shot that passes damage to a ShootableComponent on the
 * hit object, and test whether a target is in range, inside a field of view and unblocked.
 */
using UnityEngine;

namespace Unity.Custom.General
{
	public class BulletManager
	{
		public BulletManager ()
		{

		}
		public static RaycastHit FireBullet(Vector3 origin, Vector3 direction, float maxDistance, float damage,object source)
		{
			RaycastHit result;
			Ray bullet = new Ray(origin,direction);
			// When nothing is hit within maxDistance, the default RaycastHit comes back, whose
			// collider is null.
			if(Physics.Raycast(bullet,out result, maxDistance))
			{
				Hit(result.collider.gameObject,damage,source);
			}
			return result;
		}
		public static RaycastHit FireBullet(GameObject origin, Vector3 offset, float maxDistance, float damage)
		{
			// The offset is added in world space, not rotated with the origin, and the origin
			// object is passed as the source.
			RaycastHit result = FireBullet(origin.transform.position+offset,origin.transform.forward,maxDistance,damage,origin);
			return result;
		}
		public static void Hit (GameObject shootableObject, float damage,object source)
		{
			ShootableComponent shootable=shootableObject.GetComponent<ShootableComponent>();
			if(shootable!=null)
			{
				shootable.OnHit(damage,source);
			}
		}
		public static bool HasClearShot(Vector3 origin, GameObject target, float viewDistance)
		{
			bool result=false;
			if(Vector3.Distance(origin,target.transform.position)<viewDistance)
			{
				RaycastHit view;
				Ray bullet = new Ray(origin,target.transform.position-origin);
				if(Physics.Raycast(bullet,out view))
				{
					// True only when the first collider along the ray belongs to the target object
					// itself.
					if(view.collider.gameObject==target)
					{
						result=true;
					}
				}
			}
			return result;
		}

		public static bool CanSeeTarget(Transform eyes, GameObject target, float horizontalFOV, float verticalFOV,float viewDistance)
		{
			bool result = false;

			// A temporary object turned to face the target gives the yaw and pitch the eyes would
			// need; it is destroyed before returning.
			GameObject lookDummy = new GameObject();
			lookDummy.transform.position = eyes.position;        
			lookDummy.transform.rotation = eyes.rotation;
			lookDummy.transform.LookAt(target.transform,lookDummy.transform.up);

			if(Vector3.Distance(eyes.position,target.transform.position)<viewDistance)
			{
				if(Helper.IsWithinFieldOfView(eyes.eulerAngles.y,lookDummy.transform.eulerAngles.y,horizontalFOV))
				{
					if(Helper.IsWithinFieldOfView(eyes.eulerAngles.x,lookDummy.transform.eulerAngles.x,verticalFOV))
					{
						if(HasClearShot(eyes.position,target,viewDistance))
						{
							result=true;
						}
					}
				}
			}
			
			MonoBehaviour.Destroy(lookDummy);
			return result;
		}
	}
}
