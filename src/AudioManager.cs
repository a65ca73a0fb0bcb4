using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills Global.AudioClips from the clips set on it, numbered as Global.GetAudio reads them.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public List<AudioClip> Sounds;

	void Start()
	{
		Global.AudioClips = new List<AudioClip>(Sounds);
	}
}
