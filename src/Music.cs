/*
 * Persistent music player exposed through the static MusicManager. PlayMusic plays whatever
 * MusicClip holds, and Stop also clears the clip, so CurrentMusic then returns null.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	public AudioClip MusicClip;
	private AudioSource _audio;

	public static Music MusicManager;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
		_audio = GetComponent<AudioSource>();
		MusicManager = this;
	}

	public AudioClip CurrentMusic()
	{
		return _audio.clip;
	}

	public void PlayMusic()
	{
		_audio.clip = MusicClip;
		_audio.Play();
	}

	public bool IsPlaying()
	{
		return _audio.isPlaying;
	}

	public void Stop()
	{
		_audio.Stop();
		_audio.clip = null;
	}
}
