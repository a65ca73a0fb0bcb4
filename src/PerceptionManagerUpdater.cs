using UnityEngine;
using Unity.Custom.AI.Perception;

public class PerceptionManagerUpdater : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		PerceptionSystem.TheManager.Update();
	}
}
