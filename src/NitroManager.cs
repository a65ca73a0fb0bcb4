/*
 * Persistent countdown that grants free nitros; OnFreeNitro is also the reward path for watched
 * adverts.
 */
using UnityEngine;

public class NitroManager : MonoBehaviour {

	public static NitroManager theManager;

	public float TimeTillNextNitro;

	
	int[] Multiplyers = { 1,2,3,4};

	private float GenerateTimeTillNextNitro()
	{
		// Integer Random.Range excludes the upper bound, so this gives 6 to 9 minutes in seconds.
		return Random.Range(6,10) * 60;
	}
	
	public void OnFreeNitro()
	{
		audio.Play();
		Global.PlayerData.Nitros += Multiplyers[(int)Global.PlayerData.HighestLevel];
		Global.SavePlayerData();
		Global.LogEvent("Misc" , "NitroAdded"  , string.Empty, 0);
	}

	void Start()
	{
		DontDestroyOnLoad(this);
		theManager = this;
		TimeTillNextNitro = GenerateTimeTillNextNitro();
	}
	
	void Update()
	{
		TimeTillNextNitro -= Time.deltaTime;
		if (TimeTillNextNitro <= 60)
		{
			TimeTillNextNitro = GenerateTimeTillNextNitro();
			OnFreeNitro();

		}
	}
	
}
