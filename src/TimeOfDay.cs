/*
 * Scrolls the renderer's main texture sideways. While UpdateTime is set, offset grows by deltaTime
 * / 200 each frame and wraps to 0 after passing 1, which takes about 200 seconds.
 */
using UnityEngine;

public class TimeOfDay : MonoBehaviour {
	public float offset;
	public bool UpdateTime = true;
	// Use this for initialization
	void Start () {
	    UpdateSettings();
	}
	
	public void UpdateSettings()
	{
	    renderer.material.SetTextureOffset("_MainTex",new Vector2(offset,0));
	}
	// Update is called once per frame
	void Update () {
        if (UpdateTime)
        {
            offset += Time.deltaTime / 200;
            if (offset > 1)
            {
                offset = 0;
            }
            renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
        }
	}


}
