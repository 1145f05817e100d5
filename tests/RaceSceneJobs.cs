/*
 * Drives a race scene frame by frame and checks the visible results. Each test starts with
 * Race.Start and feeds scripted clicks, presses and frame counts to Play.Run. It then asserts on
 * GUI objects fetched by name, scene transforms and static fields of MotorControl, MotorCamera and
 * Harta. The "show" step returns a listing that is searched for entries written as two spaces, a
 * name and a colon.
 */
using UnityEngine;
using Xunit;

public class RaceSceneJobs
{
	[Fact]
	public void BikesStandUntilTheLightTurnsGreenAndAPauseHoldsTheCountdown()
	{
		Race.Start();
		Vector3 start = Race.Player.transform.position;
		Play.Run("press acceleration", "frames 100");
		Assert.Equal("galben", Play.Get<GUITexture>("semafor").texture.name);
		// The 100 frames spent paused must not count toward the countdown. The assertions pin the
		// start to the two frames that follow the 48 run after resuming.
		Play.Run("click pauseBtn", "frames 1", "frames 100", "click playPauseBtn", "frames 1", "frames 48");
		Assert.False(MotorControl.gmStart);
		// Acceleration has been held since the first step, so an unchanged z shows the bike is
		// held on the grid until gmStart.
		Assert.Equal(start.z, Race.Player.transform.position.z);
		Play.Run("frames 2");
		Assert.True(MotorControl.gmStart);
		Assert.Equal("verde", Play.Get<GUITexture>("semafor").texture.name);
		Play.Run("frames 50");
		Assert.True(Race.Player.speed > 10);
	}

	[Fact]
	public void CameraFollowsInFourViewsAndTurnsToViewEndAtTheFinish()
	{
		Race.Start();
		MotorCamera.Switch = 0;
		Transform camera = GameObject.Find("Main Camera").transform, player = GameObject.Find("Player").transform;
		Play.Run("frames 200");
		// The expected camera spot is 40 up and 120 back in the player's local axes. The check
		// demands it within 0.01 units.
		Vector3 behind = player.TransformPoint(new Vector3(0, 40, -120)) - camera.position;
		Assert.True(behind.magnitude < 0.01f);
		// A click advances Switch by one. Holding the button for 5 frames also advances it, and a
		// release followed by a new press advances it again. From 3, one more click wraps to 0, so
		// there are four views.
		Play.Run("click cameraGUI", "frames 1");
		Assert.Equal(1, MotorCamera.Switch);
		Play.Run("press cameraGUI", "frames 5");
		Assert.Equal(2, MotorCamera.Switch);
		Play.Run("release cameraGUI", "frames 2", "press cameraGUI", "frames 2", "release cameraGUI", "frames 2");
		Assert.Equal(3, MotorCamera.Switch);
		Play.Run("click cameraGUI", "frames 1");
		Assert.Equal(0, MotorCamera.Switch);
		// Setting lap one past maxLap counts as finishing.
		Race.Player.lap = MotorControl.maxLap + 1;
		Play.Run("frames 2");
		Transform end = GameObject.Find("viewEnd").transform;
		Assert.Same(end, camera.GetComponent<MotorCamera>().target);
		// Both sides are unit vectors, so the check compares only the direction the camera faces.
		Vector3 look = (end.position - camera.position) / (end.position - camera.position).magnitude;
		Assert.True((camera.forward - look).magnitude < 0.01f);
	}

	[Fact]
	public void PauseHidesTheControlsAndStopsTimeResumeBringsThemBack()
	{
		Race.Start();
		Play.Run("frames 200");
		string paused = Play.Run("click pauseBtn", "frames 1", "show");
		Assert.Equal(0, Time.timeScale);
		// Matching "  name:" matches only listed entries, while tachoMeter is searched for
		// anywhere in the text.
		Assert.Contains("  playPauseBtn:", paused);
		foreach (string hidden in new[] { "acceleration", "break", "cameraGUI", "pauseBtn", "harta", "speed", "myTime", "dotPlayer" })
			Assert.DoesNotContain("  " + hidden + ":", paused);
		Assert.DoesNotContain("tachoMeter", paused);
		float time = Race.Player.timeRace;
		Play.Run("frames 50");
		// With timeScale at 0 the race clock must not advance over the 50 paused frames.
		Assert.Equal(time, Race.Player.timeRace);
		string resumed = Play.Run("click playPauseBtn", "frames 1", "show");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("  playPauseBtn:", resumed);
		Assert.Contains("  acceleration:", resumed);
		Assert.Contains("  myTime:", resumed);
		Assert.Contains("tachoMeter", resumed);
		// The first click turns backgroundMusic off and the second click turns it back on.
		Assert.DoesNotContain("on backgroundMusic", Play.Run("click musicBtn", "frames 1", "show"));
		Assert.Equal("textureMusicOn", Play.Get<GUITexture>("musicBtn").texture.name);
		Assert.Contains("on backgroundMusic", Play.Run("click musicBtn", "frames 1", "show"));
		Play.Run("click menu2", "frames 2");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MinimapDotsFollowTheBikesAndMapNoHidesIt()
	{
		Race.Start();
		Play.Run("frames 200");
		Vector2 dot = Play.Get<GUITexture>("dotOpponet0").pixelInset.center;
		Vector3 jonel = GameObject.Find("Jonel").transform.position;
		// Worked example at a 1280-pixel-wide screen: the scale is 1280 × 0.1323589 / 1294 ≈
		// 0.1309 and the offset is 2.98. Jonel at x = 100 then maps to about 16.07, which must
		// match to two decimal places.
		Assert.Equal(jonel.x * Screen.width * 0.1323589f / 1294 + Screen.width * 2.33f * 0.001f, dot.x, 2);
		Play.Run("frames 100");
		Assert.NotEqual(dot.x, Play.Get<GUITexture>("dotOpponet0").pixelInset.center.x);
		Assert.Contains("  harta:", Play.Run("show"));
		// Turning the map off in settings has to hold when Map1 loads directly, without going back
		// through the menu.
		Play.Run("load Menu", "click settings", "frames 1", "click mapInc", "frames 1", "load Map1");
		string map = Play.Run("show");
		Assert.DoesNotContain("  harta:", map);
		Assert.DoesNotContain("  map-holder:", map);
		Assert.False(Harta.active);
	}

	[Fact]
	public void EachBikeTakesItsColourAndTheRearViewFacesAway()
	{
		Race.Start();
		Play.Run("frames 1");
		TextureStick colours = Play.Get<TextureStick>("textureStick");
		Color jonel = GameObject.Find("Jonel").transform.FindChild("Sport Coupe").FindChild("sportCoupe").renderer.materials[1].color;
		// The cast turns the bytes into fractions: 200/255 for red and 30/255 for green and blue.
		Assert.Equal((Color)new Color32(200, 30, 30, 255), jonel);
		Transform rear = GameObject.Find("rearView").transform;
		Vector3 away = rear.localPosition - GameObject.Find("rearViewTarget").transform.localPosition;
		// Rotating local +z gives the rear view's forward, which must point from rearViewTarget
		// toward the rear view, within 0.001.
		Assert.True((rear.localRotation * new Vector3(0, 0, 1) - away / away.magnitude).magnitude < 0.001f);
	}

	[Fact]
	public void HudKeepsItsPlaceAsFractionsOfTheScreen()
	{
		Race.Start();
		Play.Run("screen 640 360", "frames 1");
		Rect pause = Play.Get<GUITexture>("pauseBtn").pixelInset;
		// At 640 × 360 the expected values are 588.8, 331.2 and 38.4, each within half a pixel.
		Assert.Equal(new[] { 0.92f * 640, 0.92f * 360, 0.06f * 640 }, new[] { pause.x, pause.y, pause.width }, new Close());
		Assert.Equal(15, Play.Get<GUIText>("speed").fontSize);
		// Puts the screen back to 1280 × 720, because the tests share one session and run one
		// after another.
		Play.Run("screen 1280 720");
	}

	/// <summary>
	/// Treats floats less than 0.5 apart as equal. The hash is a constant, so values that compare
	/// equal always hash alike.
	/// </summary>
	class Close : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.5f; }
		public int GetHashCode(float f) { return 0; }
	}
}
