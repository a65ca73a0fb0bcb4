/*
 * Copies this scene's direction sprites into Global.Signs at start, replacing any earlier list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SignManager : MonoBehaviour
{
    public List<Sprite> DirectionsSigns;

	public SignManager ()
	{
	}

    void Start()
    {
        Global.Signs = new List<Sprite>();

        foreach (Sprite sign in DirectionsSigns)
        {
            Global.Signs.Add(sign);
        }
    }
}
