using System;
using UnityEngine;

/// <summary>
/// Starts the game outside the engine: plays the engine's part for the first level only. It builds
/// that level's objects with their components, runs frames until the menu level is loaded, and
/// prints what the launch did. Missing art is blank.
/// </summary>
class Program
{
	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	static void Main()
	{
		Add<StartGame>("Start").Delay = 2;
		Add<AudioSource>("Music").gameObject.AddComponent<Music>();
		Add<AudioSource>("Sfx").gameObject.AddComponent<Sfx>();
		Add<AudioSource>("Nitro").gameObject.AddComponent<NitroManager>();
		SurfaceManager surfaces = Add<SurfaceManager>("Surfaces");
		foreach (SurfaceType surface in Enum.GetValues(typeof(SurfaceType)))
		{
			surfaces.ForwardEffect.Add(1);
			surfaces.SideWaysEffect.Add(1);
		}
		SignManager signs = Add<SignManager>("Signs");
		AudioManager sounds = Add<AudioManager>("Sounds");
		for (int i = 0; i < 9; i++)
		{
			signs.DirectionsSigns.Add(new Sprite());
			sounds.Sounds.Add(new AudioClip());
		}
		Add<GoogleAnalyticsV3>("Analytics").gameObject.AddComponent<StaticGA>();

		while (Application.loadedLevel != Global.SCENE_MENU)
		{
			Engine.Frame(1f / 30);
		}
		Console.WriteLine("Loaded level {0}; TimesPlayed {1}, Nitros {2}; saved to {3}", Application.loadedLevel,
			Global.PlayerData.TimesPlayed, Global.PlayerData.Nitros, Global.PlayerDataFilename);
	}
}
