/*
 * Drives the car and race scripts in the test harness. Car builds the managers a level needs, then
 * a car on a Rigidbody that reads tilt from Input.acceleration and taps from the mouse button. Box
 * places trigger boxes along +z for the car to drive through. Tests advance Engine time and check
 * speed, drift, surface, nitro, signs, timers and scene loads. Player data and the music manager
 * are shared statics, checked in memory and in the saved file.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
	// The managers that a level keeps, and a car on a Rigidbody at the origin facing +z.
	public static CarController Car()
	{
		SurfaceManager surfaces = Setup.Add<SurfaceManager>(Vector3.zero);
		// There is one factor per surface type, and the 0.98 forward factor is the only one below
		// 1.
		surfaces.ForwardEffect = new List<float> { 1, 0.98f, 1 };
		surfaces.SideWaysEffect = new List<float> { 1, 1, 1 };
		Setup.Add<AudioSource>(Vector3.zero).gameObject.AddComponent<Sfx>();
		AudioManager clips = Setup.Add<AudioManager>(Vector3.zero);
		// Nine clips are added because the nitro test reads Global.AudioClips[8], the ninth.
		for (int i = 0; i < 9; i++)
		{
			clips.Sounds.Add(new AudioClip());
		}
		Setup.Add<GoogleAnalyticsV3>(Vector3.zero);
		CarController car = Setup.Add<Rigidbody>(Vector3.zero).gameObject.AddComponent<CarController>();
		car.gameObject.AddComponent<AudioSource>();
		car.gameObject.AddComponent<PlayerInput>();
		// The car's own transform and a bare object give the script wheels and a body to move
		// without any models.
		car.BackWheels = car.transform;
		car.BodyMesh = new GameObject();
		car.Dust.Add(car.gameObject.AddComponent<ParticleEmitter>());
		car.NitroPS = car.gameObject.AddComponent<ParticleSystem>();
		return car;
	}

	/// <summary>
	/// Makes a trigger box 10 wide, 100 tall and length long, centred at z, so Box(6, 2) spans z 5
	/// to 7.
	/// </summary>
	static T Box<T>(float z, float length) where T : Component, new()
	{
		T part = Setup.Add<T>(new Vector3(0, 0, z));
		BoxCollider box = part.gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(10, 100, length);
		box.isTrigger = true;
		return part;
	}

	[Fact]
	public void TiltedCarGainsSpeedTurnsThatWayDriftsAndKeepsToMaxSpeed()
	{
		Setup.Fresh();
		CarController car = Car();
		car.MaxSpeed = 20;
		car.Stearing = 0.01f;
		// A 0.3 x tilt both accelerates and steers right. After 1 s the speed is 9–10 and the
		// engine pitch is above 2.2. After 10 s the car is held at MaxSpeed 20 and has turned and
		// moved towards +x.
		Input.acceleration = new Vector3(0.3f, 0, 0);
		Engine.Run(1, 0.02f);
		Assert.InRange(car.CurrentSpeed, 9, 10);
		Assert.True(car.GetComponent<AudioSource>().pitch > 2.2f);
		Engine.Run(9, 0.02f);
		Assert.InRange(car.CurrentSpeed, 19, 20);
		Assert.True(car.transform.forward.x > 0.5f);
		Assert.True(car.transform.position.x > 5);
		Assert.False(car.Dust[0].emit);

		// A 10 unit sideways push makes the car drift, which turns on dust and counts DriftTime. A
		// second of straight driving ends the drift, resets DriftTime and keeps a LongestDrift of
		// 0.05–0.2 s.
		car.rigidbody.velocity += car.transform.right * 10;
		Engine.Frame(0.02f);
		Assert.True(car.Dust[0].emit);
		Assert.True(car.DriftTime > 0);
		Engine.Run(1, 0.02f);
		Assert.Equal(0, car.DriftTime);
		Assert.InRange(car.LongestDrift, 0.05f, 0.2f);
	}

	[Fact]
	public void MudScalesTheCarsVelocityUntilItIsLeft()
	{
		Setup.Fresh();
		CarController car = Car();
		// With no power, only the surface changes velocity. At 10 units/s the car reaches the mud
		// at z 5 after 0.5 s. It is slowed only while on the mud, so after leaving, the speed
		// stays where it ended, between 1 and 9.
		car.MaxPower = 0;
		car.rigidbody.velocity = new Vector3(0, 0, 10);
		Surface mud = Box<Surface>(6, 2);
		mud.ThisSurface = SurfaceType.Mud;
		Engine.Run(0.5f, 0.02f);
		Assert.Equal(10, car.rigidbody.velocity.z, 3);
		Engine.Run(0.06f, 0.02f);
		Assert.Equal(SurfaceType.Mud, SurfaceManager.theManager.CurrentSurface);
		Engine.Run(0.5f, 0.02f);
		Assert.Equal(SurfaceType.Normal, SurfaceManager.theManager.CurrentSurface);
		float slowed = car.rigidbody.velocity.z;
		Assert.InRange(slowed, 1, 9);
		Engine.Run(0.2f, 0.02f);
		Assert.Equal(slowed, car.rigidbody.velocity.z, 3);
	}

	[Fact]
	public void TapSpendsANitroForNitroDurationAndDoesNothingWithNone()
	{
		StringWriter log = Setup.Fresh();
		CarController car = Car();
		// One frame down then one frame up counts as a tap. It spends a nitro (5 → 4, saved), sets
		// EnginePower 15, starts the particles, switches the music to clip 8 and logs analytics.
		Input.mouseButtons[0] = true;
		Engine.Frame(0.02f);
		Input.mouseButtons[0] = false;
		Engine.Frame(0.02f);
		Assert.True(car.NitroOn);
		Assert.Equal(15, car.EnginePower);
		Assert.True(car.NitroPS.enableEmission);
		Assert.Equal(4, Global.PlayerData.Nitros);
		Assert.Contains("<Nitros>4</Nitros>", File.ReadAllText(Global.PlayerDataFilename));
		Assert.Same(Global.AudioClips[8], Sfx.MusicManager.CurrentMusic());
		Assert.True(Sfx.MusicManager.IsPlaying());
		Assert.Contains("Nitro Used", log.ToString());
		// The nitro is still on at 1.8 s and off by 2.0 s.
		Engine.Run(1.8f, 0.02f);
		Assert.True(car.NitroOn);
		Engine.Run(0.2f, 0.02f);
		Assert.False(car.NitroOn);

		// With no nitros left, holding the button starts nothing and the count stays 0.
		Global.PlayerData.Nitros = 0;
		Input.mouseButtons[0] = true;
		Engine.Run(0.1f, 0.02f);
		Assert.False(car.NitroOn);
		Assert.Equal(0, Global.PlayerData.Nitros);
	}

	[Fact]
	public void RaceThroughSectionsAndCheckpointEndsAtTheFinishLine()
	{
		Setup.Fresh();
		CarController car = Car();
		SignManager signs = Setup.Add<SignManager>(Vector3.zero);
		for (int i = 0; i < 3; i++)
		{
			signs.DirectionsSigns.Add(new Sprite());
		}
		sectionManager race = Setup.Add<sectionManager>(Vector3.zero);
		race.Level = LevelType.Easy;
		race.TimeRemaining = 30;
		race.CheckPointTime = 10;
		race.SignImage = Setup.Add<Image>(Vector3.zero);
		Text time = Setup.Add<Text>(Vector3.zero);
		time.gameObject.AddComponent<DisplayTime>();
		Text details = Setup.Add<Text>(Vector3.zero);
		details.gameObject.AddComponent<ShowTempDetails>();
		// The sections span z 5–15 (sign 1) and z 20–30 (checkpoint, sign 2), and the finish line
		// is at z 40–44.
		Box<ExitSection>(10, 10).gameObject.AddComponent<TrackSection>().Sign = 1;
		ExitSection checkPoint = Box<ExitSection>(25, 10);
		checkPoint.isCheckPoint = true;
		checkPoint.gameObject.AddComponent<TrackSection>().Sign = 2;
		ExitSection finish = Box<ExitSection>(42, 4);
		finish.isFinishLine = true;
		finish.gameObject.AddComponent<TrackSection>();

		Engine.Run(1.5f, 0.02f);
		Assert.Same(Global.Signs[1], race.SignImage.sprite);
		Assert.True(race.SignImage.enabled);
		// 30 - 1.5 = 28.5 seconds remain, shown in whole seconds as "28".
		Assert.Equal("28", time.text);
		Assert.Contains("Level:Easy", details.text);
		Engine.Run(0.3f, 0.02f);
		Assert.False(race.SignImage.enabled);
		Engine.Run(0.4f, 0.02f);
		Assert.Same(Global.Signs[2], race.SignImage.sprite);
		// By 2.2 s the checkpoint has added CheckPointTime: 30 - 2.2 + 10 = 37.8.
		Assert.Equal(37.8f, race.TimeRemaining, 1);
		Engine.Run(0.8f, 0.02f);
		Assert.Equal(Global.SCENE_COMPLETE, Application.loadedLevel);
		Assert.Equal(LevelType.Easy, Global.Details.Level);
		Assert.Equal(2.83f, Global.Details.CompletionTime, 1);
	}

	[Fact]
	public void RunningOutOfTimeGoesBackToTheLevelSelect()
	{
		Setup.Fresh();
		// With 1 s left the level holds at 0.9 s, then returns to level select once 1.1 s have
		// passed.
		Setup.Add<sectionManager>(Vector3.zero).TimeRemaining = 1;
		Engine.Run(0.9f, 0.02f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.2f, 0.02f);
		Assert.Equal(Global.SCENE_CHOOSELEVEL, Application.loadedLevel);
	}

	[Fact]
	public void DelayLoadWaitsDelayTimeThenLoadsTheNextLevel()
	{
		Setup.Fresh();
		// DelayLoad loads the level after the current one, so level 4 becomes 5 once the 5 s have
		// passed.
		Application.loadedLevel = 4;
		Setup.Add<DelayLoad>(Vector3.zero).DelayTime = 5;
		Engine.Run(3, 0.02f);
		Assert.Equal(4, Application.loadedLevel);
		Engine.Run(2.1f, 0.02f);
		Assert.Equal(5, Application.loadedLevel);
	}
}
