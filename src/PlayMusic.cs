/*
 * On scene start, switches the shared music player to MenuMusic unless it is already the current
 * clip; a null MenuMusic just stops the music.
 */
using UnityEngine;

public class PlayMusic : MonoBehaviour {

	public AudioClip MenuMusic;

	// Use this for initialization
	void Start () 
	{
		if (Music.MusicManager.CurrentMusic() != MenuMusic)
		{
			Music.MusicManager.Stop();
			if (MenuMusic !=null)
			{
			    Music.MusicManager.MusicClip = MenuMusic;
			    Music.MusicManager.PlayMusic();
			}
		}
	}
	
}
