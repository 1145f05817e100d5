/*
 * Checks single behaviours of the race, menu and end scenes. Some tests set up with Race.Start,
 * and others with Play.NewGame followed by scripted menu clicks. Some write static fields or
 * player values directly and then run frames so the scripts react. The assertions read GUI text
 * and textures, scene transforms and the static MotorControl lists.
 */
using UnityEngine;
using Xunit;

public class Slips
{
	[Fact]
	public void RaceClockCountsWholeSecondsDown()
	{
		Race.Start();
		Play.Run("frames 160");
		// Values are shown as minutes, seconds and three decimals. 7.99999 must round up into
		// "0:08.000", so the carry reaches the whole seconds.
		foreach (var c in new[] { new { t = 65.25f, shown = "1:05.250" }, new { t = 5.25f, shown = "0:05.250" }, new { t = 7.99999f, shown = "0:08.000" } })
		{
			Race.Player.timeRace = c.t;
			// The value is written straight into timeRace, and one frame lets the clock text catch
			// up.
			Play.Run("frames 1");
			Assert.Equal(c.shown, Play.Get<GUIText>("myTime").text);
		}
	}

	[Fact]
	public void EndShowsATenthOfTheOpponentCollisionsRoundedUp()
	{
		Play.NewGame();
		MotorControl.listaFinala.Clear();
		MotorControl.listaFinala.AddRange(new[] { "Jonel", "Player", "Bryo" });
		// 25 collisions give a tenth of 2.5, which rounds up to "3".
		MotorControl.opponentColide = 25;
		Play.Run("load End");
		Assert.Equal("3", Play.Get<GUIText>("opponents-colissionT").text);
	}

	[Fact]
	public void AllFourTyresSpin()
	{
		Race.Start();
		Play.Run("frames 160");
		Play.Run("press acceleration");
		Race.Ride(50);
		Transform tyres = GameObject.Find("Player").transform.FindChild("Sport Coupe").FindChild("sportCoupe");
		float front = tyres.FindChild("SCTire_FL").localEulerAngles.x;
		Assert.NotEqual(0, front);
		// The rear-right tyre must have turned exactly as far as the front-left one.
		Assert.Equal(front, tyres.FindChild("SCTire_RR").localEulerAngles.x);
	}

	[Fact]
	public void MenuShowsTheSavedMapChoiceAfterARace()
	{
		Play.NewGame();
		Play.Run("load Menu", "click settings", "frames 1", "click mapInc", "frames 1");
		Assert.Equal("NO", Play.Get<GUIText>("mapText").text);
		// The map choice must still read "NO" after a whole race and the return through menu2.
		Play.Run("click backButton", "frames 1", "click playButton", "frames 1", "click start", "frames 2", "click menu2", "frames 2");
		Assert.Equal("NO", Play.Get<GUIText>("mapText").text);
	}

	[Fact]
	public void LeavingAPausedRaceThenStartsTheNextOne()
	{
		Race.Start();
		// The race is left while paused, which stops time. gmStart after 302 frames shows that the
		// next race's countdown still runs.
		Play.Run("frames 200", "click pauseBtn", "frames 1", "click menu2", "frames 2", "click playButton", "frames 1", "click start", "frames 302");
		Assert.True(MotorControl.gmStart);
	}

	[Fact]
	public void NoWrongWaySignOnTheGridOrRidingTheRightWay()
	{
		Race.Start();
		Play.Run("frames 150", "press acceleration");
		for (int i = 0; i < 150; i++)
		{
			// Checking after every single step catches a sign that shows for only one frame.
			Race.Ride(1);
			Assert.False(Play.Get<GUITexture>("wrong").enabled);
		}
	}

	[Fact]
	public void APlayerNamedOtherwiseFinishesOnce()
	{
		Play.NewGame();
		Play.Run("load Menu", "frames 1", "type Ana", "frames 1", "click playButton", "frames 1", "click start", "frames 152");
		// Lap reaches maxLap and then goes past it on separate frames, crossing the finish once.
		Race.Player.lap = MotorControl.maxLap;
		Play.Run("frames 1");
		Race.Player.lap++;
		Play.Run("frames 1");
		int finished = MotorControl.listaFinala.Count;
		Play.Run("frames 50");
		// The count must stay the same over 50 further frames, so the player is not added again.
		Assert.Equal(finished, MotorControl.listaFinala.Count);
		Assert.Contains("Ana", MotorControl.listaFinala);
	}

	[Fact]
	public void ResumeKeepsTheMapOffWhenItIsOff()
	{
		Play.NewGame();
		Play.Run("load Menu", "click settings", "frames 1", "click mapInc", "frames 1", "click backButton", "frames 1", "click playButton", "frames 1", "click start", "frames 2");
		string shown = Play.Run("click pauseBtn", "frames 1", "click playPauseBtn", "frames 1", "show");
		// Without the two-space prefix, any mention of either name fails the test.
		Assert.DoesNotContain("harta", shown);
		Assert.DoesNotContain("map-holder", shown);
	}

	[Fact]
	public void BackFromARaceTheMenuHasItsNameFieldAndTheControlsInForce()
	{
		Race.Start(arrows: true);
		Play.Run("frames 200", "click menu2", "frames 2");
		Assert.Contains("TextField", Play.Run("show"));
		Play.Run("click playButton", "frames 1");
		// The controls page must still show the arrows choice made for the race.
		Assert.Equal("textureCheck", Play.Get<GUITexture>("arrowCheck").texture.name);
		Assert.Equal("textureUnchecked", Play.Get<GUITexture>("accelCheck").texture.name);
	}
}
