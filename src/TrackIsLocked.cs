/*
 * Shows this object only while HighestLevel is below ToUnlock, checked once at Start.
 */
using UnityEngine;

public class TrackIsLocked : MonoBehaviour {

    public LevelType ToUnlock;

	// Use this for initialization
	void Start () {
        gameObject.SetActive(Global.PlayerData.HighestLevel < ToUnlock);
	}

}
