using UnityEngine;

public class LockToPlayerPosition : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(Camera.main.transform.position.x,0,Camera.main.transform.position.z);
	}
}
