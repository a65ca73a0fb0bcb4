/*
 * Handlers for menu buttons: each one loads a scene by its Global index, quits, or hands off to
 * Global for the nitro advert or the store page.
 */
using UnityEngine;

public class MenuEvents : MonoBehaviour
{
	public MenuEvents()
	{
	}

	public void OnStartPressed()
	{
		Application.LoadLevel(Global.SCENE_CHOOSELEVEL);
	}
	
	public void OnExitPressed()
	{
		Application.Quit();	
	}

	public void OnCompletionleave()
	{
		Application.LoadLevel(Global.SCENE_CHOOSELEVEL);	
	}

	public void OnTrainingStart()
	{
		Application.LoadLevel(Global.SCENE_TRAINING);
	}
	public void OnEasyStart()
	{
		Application.LoadLevel(Global.SCENE_EASY);
	}

	public void OnMediumStart()
	{
		Application.LoadLevel(Global.SCENE_MEDIUM);
	}

	public void OnHardStart()
	{
		Application.LoadLevel(Global.SCENE_HARD);
	}

	public void OnWatchAd()
	{
		// The returned flag is ignored; the nitro arrives through the advert callback.
		Global.PlayAdvertForNitro();
	}

	public void OnMoreGames()
	{
		Global.GoToMoreGames();
	}

}
