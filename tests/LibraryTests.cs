using UnityEngine;
using Unity.Custom.General;
using Xunit;

public class LibraryTests
{
	class Target : ShootableComponent
	{
		public float Damage;
		public object Source;

		public override void OnHit(float damage, object source)
		{
			Damage = damage;
			Source = source;
		}
	}

	[Fact]
	public void ChaseCameraClosesOnDestinationAndStops()
	{
		Setup.Fresh();
		ChaseCamera chase = Setup.Add<ChaseCamera>(Vector3.zero);
		chase.Destination = new GameObject();
		chase.Destination.transform.position = new Vector3(0, 0, 10);
		chase.Speed = 5;
		chase.StopDistance = 1;
		Engine.Run(1, 0.02f);
		Assert.Equal(5, chase.transform.position.z, 2);
		Engine.Run(5, 0.02f);
		Assert.InRange(chase.transform.position.z, 9, 9.1f);
	}

	[Fact]
	public void FireBulletHitsTheNearestShootableOnly()
	{
		Setup.Fresh();
		Target near = Setup.Add<Target>(new Vector3(0, 0, 5));
		near.gameObject.AddComponent<BoxCollider>();
		Target far = Setup.Add<Target>(new Vector3(0, 0, 9));
		far.gameObject.AddComponent<BoxCollider>();
		RaycastHit hit = BulletManager.FireBullet(Vector3.zero, Vector3.forward, 100, 7, "gun");
		Assert.Same(near.gameObject, hit.collider.gameObject);
		Assert.Equal(7, near.Damage);
		Assert.Equal("gun", near.Source);
		Assert.Equal(0, far.Damage);
		Assert.Null(BulletManager.FireBullet(Vector3.zero, Vector3.right, 100, 7, "gun").collider);
		Assert.Null(BulletManager.FireBullet(Vector3.zero, Vector3.forward, 4, 7, "gun").collider);
		Assert.True(BulletManager.HasClearShot(Vector3.zero, near.gameObject, 10));
		Assert.False(BulletManager.HasClearShot(Vector3.zero, far.gameObject, 20));
		Assert.False(BulletManager.HasClearShot(Vector3.zero, near.gameObject, 5));
	}
}
