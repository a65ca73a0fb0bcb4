/*
 * Drives a car rigidbody each physics step from Accelerator and StearingWheel, which another
 * component sets. FixedUpdate picks a grip factor from sideways sliding, toggles dust and nitro
 * effects, pushes at the rear wheels, rebuilds velocity scaled by the current surface, caps speed
 * and updates visuals and engine pitch. It reads SurfaceManager.theManager, so that object must
 * exist before the first physics step.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarController : MonoBehaviour {

	public Transform BackWheels;
	public List<GameObject> FrontWheels;
	public List<ParticleEmitter> Dust;
	public ParticleSystem NitroPS;
	public float DownwardsForce = 200;
	public float MaxSpeed = 100;
	public float MaxPower = 10;
	public float Stearing= 10;
	public float DriftNormal = 0.3f;
	public float DriftSliding =0.8f;
	public float FrictionLoseVelocity = 3;
	public float DustStartSpeed =20;
	public GameObject BodyMesh;

	private AudioSource _audio;

	private float _normalisedSpeed;
	public bool NitroOn;
	public float EnginePower;
	public float DriftTime;
	public float LongestDrift;
	
	private float _nitroWeight;
	
	private Rigidbody _rigidbody;
	private Transform _transform;
	
	/// <summary>
	/// Assigned in Start, so other scripts read whichever car started last.
	/// </summary>
	public static CarController theController;

	// Use this for initialization
	void Start () {
		_rigidbody = rigidbody;
		_transform = transform;
		theController = this;
		_audio = GetComponent<AudioSource>();
		NitroOn = false;
		LongestDrift =0;
	}
	
	private void SetDust(bool dustOn)
	{
		foreach (ParticleEmitter pe in Dust)
		{
			if (pe!=null)
			{
			pe.emit = dustOn;
			}
		}
	}
	
	private void SetNitro(bool nitroOn)
	{
		if (NitroPS!=null)
		{
			NitroPS.enableEmission = nitroOn;
		}
	}
	
	void FixedUpdate () {
		float sliding = DriftNormal;

		SetDust(false);
		if(ForwardVelocity().magnitude > DustStartSpeed)
		{
		}
		
		// Sideways speed above FrictionLoseVelocity counts as drifting; DriftTime grows each step
		// and drops to zero on regaining grip, while LongestDrift keeps the best run.
		if ( RightVelocity().magnitude > FrictionLoseVelocity)
		{
			sliding = DriftSliding;
			SetDust(true);
			DriftTime += Time.deltaTime;
		}
		else
		{
			DriftTime = 0;
		}
		
		if (DriftTime > LongestDrift)
		{
			LongestDrift = DriftTime;
		}
		
		_nitroWeight = 1f;
		SetNitro(false);
		if (NitroOn)
		{
			_nitroWeight = 1.5f;
			SetNitro(true);
		}
		
		EnginePower= MaxPower * (Accelerator * _nitroWeight);
		_rigidbody.AddForceAtPosition(_transform.forward *EnginePower,BackWheels.position);
		
		
		_rigidbody.AddForce(Vector3.up * -DownwardsForce);
		// Turn rate is multiplied by forward speed, so a stationary car does not rotate.
		_rigidbody.angularVelocity = new Vector3(0,Stearing * StearingWheel,0) * ForwardVelocity().magnitude;
		// Only the sideways part is scaled by sliding: 0.3 keeps 30% of lateral speed when
		// gripping and 0.8 keeps 80% when drifting, before the surface multipliers.
		_rigidbody.velocity = ForwardVelocity() * SurfaceManager.theManager.GetFowardsEffect() + RightVelocity() * sliding * SurfaceManager.theManager.GetSidwaysEffect();
		
		if (CurrentSpeed > MaxSpeed)
		{
			rigidbody.velocity = rigidbody.velocity.normalized * MaxSpeed;
		}
		
		BodyMesh.transform.localEulerAngles = new Vector3(0,180,0) + RightVelocity() *0.1f;
		
		foreach (GameObject frontWheel in FrontWheels)
		{
			frontWheel.transform.localEulerAngles = new Vector3(frontWheel.transform.localEulerAngles.x,Stearing*StearingWheel*65*6,frontWheel.transform.localEulerAngles.z);
		}
		
		
		_normalisedSpeed = ForwardVelocity().magnitude / 40;
		_audio.pitch = 2 + _normalisedSpeed;
		
	}
	
	private Vector3 ForwardVelocity()
	{
		// Projects velocity onto the car's facing; RightVelocity does the same for its right axis.
		return _transform.forward * Vector3.Dot(_rigidbody.velocity,_transform.forward);
	}
	
	private Vector3 RightVelocity()
	{
		return _transform.right * Vector3.Dot(_rigidbody.velocity,_transform.right);
	}
	
	public float Accelerator
	{
		get;
		set;
	}
	
	public float Brake
	{
		get;
		set;
	}
	
	public float StearingWheel
	{
		get;
		set;
	}
	public int CurrentSpeed
	{
		get
		{
			return (int)ForwardVelocity().magnitude;
		}
	}
}
