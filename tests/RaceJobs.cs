/*
 * Plays whole races through Race.Start and Race.Ride and checks the bike, the dashboard,
 * checkpoints and laps, standings, the wrong-way sign and off-track reset, rivals and traffic, and
 * the results scene. Go leads each test to the end of the start countdown. Positions are often
 * forced by moving a transform and running a few frames so the trigger messages fire.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceJobs
{
	static MotorControl Bike(string name) { return Play.Get<MotorControl>(name); }

	static void Go(bool arrows = false, int laps = 3)
	{
		Race.Start(arrows, laps);
		// The countdown must end within 150 frames of the start, or every race test fails here.
		Play.Run("frames 150");
		Assert.True(MotorControl.gmStart);
	}

	[Fact]
	public void AcceleratesShiftsUpAndBrakesWithSparksAndSound()
	{
		Go();
		MotorControl player = Race.Player;
		Play.Run("press acceleration");
		Race.Ride(150);
		Assert.True(player.speed > 60);
		Assert.True(player.currentGear > 2);
		Assert.True(player.audio.pitch > 1);
		Assert.NotEqual(0, player.transform.eulerAngles.z);
		float fast = player.speed;
		Play.Run("release acceleration", "frames 1", "press break", "frames 10");
		Assert.True(player.speed < fast);
		GameObject spark = Engine.Objects.Last(o => o.name == "WheelParticle" && o.transform.parent == player.transform);
		Assert.True(spark.GetComponent<ParticleEmitter>().emit);
		Assert.True(spark.audio.isPlaying);
	}

	[Fact]
	public void SteersByTiltArrowsOrKeysAndReversesAtAStandstill()
	{
		Go();
		Play.Run("tilt 0.5", "frames 1");
		Assert.Equal(0.5f, Race.Player.steer);
		// From a standstill, holding brake is expected to shift into reverse (gear 0, shown as R)
		// and move the bike backwards.
		Play.Run("press break", "frames 20");
		Vector3 before = Race.Player.transform.position;
		Assert.Contains("\"R\"", Play.Run("frames 5", "show"));
		Assert.Equal(0, Race.Player.currentGear);
		Assert.True((Race.Player.transform.position - before).magnitude > 0.1f);
		Play.Run("release break", "frames 2");
		Go(arrows: true);
		Play.Run("press right", "frames 10");
		Assert.True(Race.Player.steer > 0);
		Play.Run("release right", "frames 2", "platform WindowsEditor", "axis Horizontal -1", "frames 1");
		Assert.Equal(-1, Race.Player.steer);
		// Play.NewGame clears the axes but does not set the platform, so Android is restored here
		// for the tests that follow.
		Play.Run("axis Horizontal 0", "platform Android");
	}

	[Fact]
	public void AfterBackingUpWithATiltTheBikeRidesOnAtItsHeightAndLevel()
	{
		Go();
		Transform t = Race.Player.transform;
		float height = t.position.y;
		Play.Run("tilt 0.5", "press break", "frames 60", "release break", "frames 1", "press acceleration");
		Race.Ride(400);
		Assert.InRange(t.position.y - height, -0.01f, 0.01f);
		// Repeat(x + 180, 360) - 180 maps angles near 360 to small negatives, so 359.95 becomes
		// -0.05 and passes.
		Assert.InRange(Mathf.Repeat(t.eulerAngles.x + 180, 360) - 180, -0.1f, 0.1f);
	}

	[Fact]
	public void DashboardShowsNeedleGearSpeedStandingsLapAndTime()
	{
		Go();
		Play.Run("press acceleration");
		Race.Ride(100);
		MotorControl player = Race.Player;
		string screen = Play.Run("show");
		// The needle turns motorRPM / 20 degrees, so 3000 rpm shows as 150.0.
		Assert.Contains(string.Format("arrow turned {0:F1}", player.motorRPM / 20), screen);
		Assert.Contains("\"" + player.currentGear + "\" RGBA(0.00, 1.00, 0.00, 1.00)", screen);
		Assert.Contains("speed: \"" + Mathf.CeilToInt(player.speed) + "\"", screen);
		Assert.Contains("      Player|", screen);
		Assert.Contains("currLap: \"1\"", screen);
		Assert.Contains("maxLap: \"3\"", screen);
		Assert.Matches("myTime: \"0:0[12]\\.\\d{3}\"", screen);
	}

	[Fact]
	public void LapsCountOnTheLastCheckpointAndThePlaceMarkerFollows()
	{
		Go();
		Play.Run("press acceleration");
		while (Race.Player.lap < 2) Race.Ride(1);
		Assert.Equal("" + Race.Player.lap, Play.Get<GUIText>("currLap").text);
		Assert.True(Race.Player.cpPassed.Count(p => p) < Race.Player.nr);
		// For place 2 the marker sits at (0.86 - 0.03029) of the screen height, 0.82971 of it,
		// within one pixel.
		Assert.Equal((0.86f - 0.03029f * (MotorControl.pozz - 1)) * Screen.height, Play.Get<GUITexture>("player-holder").pixelInset.y, 1);
	}

	[Fact]
	public void CheckpointsCountOnlyInOrderAndALapOnlyWithAllOfThem()
	{
		Go();
		MotorControl player = Race.Player;
		// Jumping straight to the last checkpoint must not count a lap, and cp3 out of order must
		// not move nr past 1; only cp1 does.
		player.transform.position = GameObject.Find("cp13").transform.position;
		Play.Run("frames 3");
		Assert.Equal(1, player.lap);
		player.transform.position = GameObject.Find("cp3").transform.position;
		Play.Run("frames 3");
		Assert.Equal(1, player.nr);
		player.transform.position = GameObject.Find("cp1").transform.position;
		Play.Run("frames 3");
		Assert.Equal(2, player.nr);
		Assert.True(player.cpPassed[0]);
	}

	[Fact]
	public void StandingsPutMoreLapsFirstThenNearerTheNextCheckpoint()
	{
		Go();
		Play.Run("frames 100");
		Bike("Maryuce").lap = 2;
		Bike("Nawmee").lap = 0;
		string[] rows = MotorControl.lista.Split('\n');
		Play.Run("frames 1");
		rows = MotorControl.lista.Split('\n');
		Assert.EndsWith("Maryuce", rows[0]);
		// Six bikes are listed: the one given an extra lap leads and the one set back to lap 0 is
		// last, with a distance starting with a minus sign.
		Assert.EndsWith("Nawmee", rows[5]);
		Assert.StartsWith("-", MotorControl.distantaCurr.Split('\n')[5]);
		string[] order = MotorControl.pozitie.OrderBy(p => p.Value).Select(p => p.Key).ToArray();
		Assert.Equal(order, MotorControl.listaCurenta.Take(6));
		Assert.True(MotorControl.pozitie["Jonel"] < MotorControl.pozitie["Player"]);
	}

	[Fact]
	public void WrongWaySignWhenRidingBackAndOffTrackPutsTheBikeBack()
	{
		Go();
		Play.Run("press acceleration");
		Race.Ride(400);
		MotorControl rival = Bike("Jonel");
		rival.transform.position = Scenes.Centre + new Vector3(0, 0.5f, -700);
		float speed = 0;
		// speed holds the player's speed from before the last frame, so the check shows the player
		// still gaining while the rival placed off the track has no throttle.
		for (int i = 0; i < 200 && rival.transform.position.z < 0; i++) { speed = Race.Player.speed; Race.Ride(1); }
		Assert.True(rival.accel == 0 && Race.Player.speed > speed);
		GUITexture wrong = Play.Get<GUITexture>("wrong");
		Assert.False(wrong.enabled);
		bool shown = false;
		// Riding toward the checkpoint two behind the next one turns the player round until the
		// wrong-way sign appears.
		for (int i = 0; i < 600 && !shown; i++) { Race.Ride(1, back: 2); shown = wrong.enabled; }
		Assert.True(shown);
		int nr = Race.Player.nr;
		Play.Run("release acceleration", "frames 1");
		Race.Player.transform.position = Scenes.Centre + new Vector3(0, 0.5f, -700);
		int off = 0;
		for (; Race.Player.transform.position.z < 0 && off < 200; off++) Play.Run("frames 1");
		// The bike left off the track is put back after 150 to 152 frames, next to the checkpoint
		// before nr (cp13 when nr is 1) and 0.16 lower.
		Assert.InRange(off, 150, 152);
		Vector3 back = GameObject.Find("cp" + (nr == 1 ? 13 : nr - 1)).transform.position - new Vector3(0, 0.16f, 0);
		Assert.True((Race.Player.transform.position - back).magnitude < 1);
	}

	[Fact]
	public void RivalsAndTrafficRideRoundTurningOffTheBarriersAndTheObstacleMoves()
	{
		Go();
		bool steeredRight = false, trafficTurned = false, obstacleMoved = false;
		Play.Run("press acceleration");
		for (int i = 0; i < 1500; i++)
		{
			Race.Ride(1);
			steeredRight |= Bike("Jonel").intersecting == 1 && Bike("Jonel").steer == 0.65f;
			trafficTurned |= Play.Get<Movement>("bus").rot == 0.3f;
			// The obstacle counts as moved once it stands at the player's second stored x and z,
			// at height 0.3, while nr is 5.
			obstacleMoved |= Race.Player.nr == 5 && (GameObject.Find("obstacol").transform.position - new Vector3(Race.Player.xs[1], 0.3f, Race.Player.zs[1])).magnitude < 0.01f;
		}
		Assert.True(steeredRight && trafficTurned && obstacleMoved);
		foreach (string rival in Scenes.Bikes.Take(5)) Assert.True(Bike(rival).lap == 2 || Bike(rival).nr > 6);
		foreach (string car in new[] { "bus", "pickup", "coupe" })
			Assert.InRange((GameObject.Find(car).transform.position - Scenes.Centre).magnitude, 60, 140);
	}

	[Fact]
	public void FinishListThenResultsWithTheScoreKeptForTheNextRun()
	{
		string prefs = Path.GetTempFileName();
		Go(laps: 1);
		// The temporary file is loaded after the start and reloaded below, to check that the score
		// written at the end is kept for the next run.
		PlayerPrefs.Load(prefs);
		Play.Run("press acceleration");
		while (Race.Player.lap < 2) Race.Ride(1);
		int finished = 0;
		while (Application.loadedLevelName == "Map1") { Play.Run("frames 1"); finished++; }
		// Results wait 150 to 250 frames after the finishing lap before the End scene loads.
		Assert.InRange(finished, 150, 250);
		Assert.Equal("End", Application.loadedLevelName);
		Assert.True(MotorControl.listaFinala.Count >= 3);
		Assert.Equal(MotorControl.listaFinala[0], Play.Get<GUIText>("locul1").text);
		Play.Run("frames 25");
		string half = Play.Run("show");
		Assert.Contains("positionT: \"" + MotorControl.pozz + "\"", half);
		Assert.DoesNotContain("top-speedT", half);
		// Result lines appear in turn: the position after 25 frames with top speed still hidden,
		// and performance by 225 frames.
		Assert.Contains("performanceT", Play.Run("frames 200", "show"));
		int score = PlayerPrefs.GetInt("score");
		PlayerPrefs.Load(prefs);
		Assert.Equal(score, PlayerPrefs.GetInt("score"));
		Assert.Equal("" + score, Play.Get<GUIText>("scoreT").text);
		Play.Run("click replayBtn", "frames 2");
		Assert.Equal("Map1", Application.loadedLevelName);
		Play.Run("load End", "click MenuBtn", "frames 2");
		Assert.Equal("Menu", Application.loadedLevelName);
		File.Delete(prefs);
	}
}
