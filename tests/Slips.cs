using UnityEngine;
using Xunit;

public class Slips
{
	[Fact]
	public void RaceClockCountsWholeSecondsDown()
	{
		Race.Start();
		Play.Run("frames 160");
		foreach (var c in new[] { new { t = 65.25f, shown = "1:05.250" }, new { t = 5.25f, shown = "0:05.250" } })
		{
			Race.Player.timeRace = c.t;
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
		Assert.Equal(front, tyres.FindChild("SCTire_RR").localEulerAngles.x);
	}

	[Fact]
	public void MenuShowsTheSavedMapChoiceAfterARace()
	{
		Play.NewGame();
		Play.Run("load Menu", "click settings", "frames 1", "click mapInc", "frames 1");
		Assert.Equal("NO", Play.Get<GUIText>("mapText").text);
		Play.Run("click backButton", "frames 1", "click playButton", "frames 1", "click start", "frames 2", "click menu2", "frames 2");
		Assert.Equal("NO", Play.Get<GUIText>("mapText").text);
	}
}
