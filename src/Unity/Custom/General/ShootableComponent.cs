/*
 * Base for objects that BulletManager.Hit delivers damage and source to.
 */
using UnityEngine;

namespace Unity.Custom.General
{
	public abstract class ShootableComponent : MonoBehaviour 
	{
		public abstract void OnHit(float damage,object source);
	}
}
