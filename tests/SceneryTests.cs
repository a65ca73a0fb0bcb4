/*
 * Checks scenery components by building them on new game objects, stepping the engine frame by
 * frame and asserting what each one did. The tests cover the stereo camera split, camera following
 * with tilt and gyro head tracking, then the icon pulse, sky wrap and font sizing. Each test calls
 * Setup.Fresh first because the engine keeps its state in statics.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests
{
	[Fact]
	public void StereoCamerasSplitTheScreenAndOneCameraFillsIt()
	{
		Setup.Fresh();
		Screen.width = 1280;
		Screen.height = 720;
		Camera3D stereo = Setup.Add<Camera3D>(Vector3.zero);
		stereo.LeftCamera = Setup.Add<Camera>(Vector3.zero);
		stereo.RightCamera = Setup.Add<Camera>(Vector3.zero);
		Camera3D single = Setup.Add<Camera3D>(Vector3.zero);
		single.Enable3D = false;
		single.LeftCamera = Setup.Add<Camera>(Vector3.zero);
		single.RightCamera = Setup.Add<Camera>(Vector3.zero);
		// One 0.02-second frame lets every component update before the checks.
		Engine.Frame(0.02f);
		Assert.Equal(640, stereo.LeftCamera.pixelWidth);
		Assert.Equal(640, stereo.RightCamera.pixelRect.x);
		// Each half is 640 by 720, and the expected aspect is twice that ratio, about 1.778.
		Assert.Equal(640f / 720 * 2, stereo.RightCamera.aspect, 4);
		// The eyes sit 0.01 either side of centre.
		Assert.Equal(-0.01f, stereo.LeftCamera.transform.localPosition.x);
		Assert.Equal(0.01f, stereo.RightCamera.transform.localPosition.x);
		Assert.True(stereo.RightCamera.gameObject.activeSelf);
		// With Enable3D off, the left camera fills the 1280 by 720 screen and the right one is
		// deactivated.
		Assert.Equal(1280, single.LeftCamera.pixelWidth);
		Assert.Equal(720, single.LeftCamera.pixelHeight);
		Assert.False(single.RightCamera.gameObject.activeSelf);
	}

	[Fact]
	public void SceneryFollowsTheMainCameraTheTiltAndTheGyro()
	{
		Setup.Fresh();
		Setup.Add<Camera>(new Vector3(250, 5, -130));
		LockToPlayerPosition follower = Setup.Add<LockToPlayerPosition>(Vector3.zero);
		MoveGround ground = Setup.Add<MoveGround>(Vector3.zero);
		ground.GroundOffset = new Vector3(0, -1, 0);
		CameraTilt tilt = Setup.Add<CameraTilt>(Vector3.zero);
		HeadTrack head = Setup.Add<HeadTrack>(Vector3.zero);
		head.player = new GameObject();
		head.head = new GameObject();
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Input.gyro.rotationRateUnbiased = new Vector3(1, 2, 3);
		Engine.Frame(0.02f);
		// The follower takes the main camera's x and z but keeps y at zero.
		Assert.Equal(new Vector3(250, 0, -130), follower.transform.position);
		// The camera at 250, -130 puts the ground at 200, -100, with GroundOffset's -1 as y.
		Assert.Equal(new Vector3(200, -1, -100), ground.transform.position);
		Assert.True(Input.gyro.enabled);
		// Gyro rate (1, 2, 3) gives yaw 358, pitch 359 and roll 3 after one frame.
		Assert.Equal(358, head.player.transform.eulerAngles.y, 3);
		Assert.Equal(359, head.head.transform.eulerAngles.x, 3);
		Assert.Equal(3, head.head.transform.eulerAngles.z, 3);
		Assert.InRange(tilt.transform.eulerAngles.z, 357, 358.5f);
		// Two hundred more frames let the tilt settle at 315.
		Engine.Run(4, 0.02f);
		Assert.Equal(315, tilt.transform.eulerAngles.z, 1);
	}

	[Fact]
	public void IconPulsesBetweenItsScalesSkyWrapsAndFontsFollowTheScreen()
	{
		Setup.Fresh();
		HightlightIcon icon = Setup.Add<HightlightIcon>(Vector3.zero);
		float smallest = 2, largest = 0;
		// Eight seconds of frames catch both ends of the pulse.
		for (int i = 0; i < 400; i++)
		{
			Engine.Frame(0.02f);
			smallest = Math.Min(smallest, icon.transform.localScale.x);
			largest = Math.Max(largest, icon.transform.localScale.x);
		}
		Assert.Equal(0.85f, smallest, 4);
		Assert.Equal(1.15f, largest, 4);

		TimeOfDay sky = Setup.Add<Renderer>(Vector3.zero).gameObject.AddComponent<TimeOfDay>();
		sky.offset = 0.999f;
		Engine.Frame(0.4f);
		// Running past 1, the offset wraps to exactly 0.
		Assert.Equal(0, sky.offset);
		Engine.Frame(2);
		Assert.Equal(0.01f, sky.offset, 4);

		Screen.width = 1920;
		Screen.height = 1080;
		Text wide = Setup.Add<Text>(Vector3.zero);
		wide.gameObject.AddComponent<DynamicFontResizing>();
		Text tall = Setup.Add<Text>(Vector3.zero);
		DynamicFontResizing byHeight = tall.gameObject.AddComponent<DynamicFontResizing>();
		byHeight.UseScreenWidth = false;
		byHeight.Dynamic = true;
		Engine.Frame(0.02f);
		// The font is a fifth of the chosen screen side, so 1920 gives 384 and 1080 gives 216.
		Assert.Equal(384, wide.fontSize);
		Assert.Equal(216, tall.fontSize);
		Screen.height = 720;
		Engine.Frame(0.02f);
		// With Dynamic on, the size is recomputed, so a height of 720 gives 144.
		Assert.Equal(144, tall.fontSize);
	}
}
