/*
 * Drives the main menu through the Play commands and checks the printed screen, PlayerPrefs and
 * scene objects: the music, the name field, the choice of tilt or arrows, the settings with their
 * limits and reset, the more-games link and the start of the race. Each test begins from
 * Play.NewGame or Race.Start.
 */
using UnityEngine;
using Xunit;

public class MenuJobs
{
	static AudioSource Music { get { return GameObject.Find("backgroundMusic").audio; } }

	[Fact]
	public void IntroPlaysOnceThenTheChosenTrackLoopsQuieterInTheRace()
	{
		Play.NewGame();
		Assert.Contains("playing intro on backgroundMusic volume 1.00", Play.Run("show"));
		// After 450 frames the intro has ended and the first track has taken over, looping.
		Play.Run("frames 450");
		Assert.Contains("playing track1 on backgroundMusic, looping, volume 1.00", Play.Run("show"));
		// Frames follow each click so the menu script handles it; musicInc moves the choice from
		// track 1 to track 2.
		Play.Run("load Menu", "click settings", "frames 1", "click musicInc", "frames 2");
		Assert.Equal("2", Play.Get<GUIText>("musicName").text);
		Assert.Contains("playing track2 on backgroundMusic, looping,", Play.Run("show"));
		Play.Run("click musicDec", "frames 2", "load Map1");
		Assert.Contains("playing track1 on backgroundMusic, looping, volume 0.65", Play.Run("show"));
	}

	[Fact]
	public void PlayOpensTheControlsAndTheNameIsKeptToEighteenCharacters()
	{
		Play.NewGame();
		Assert.DoesNotContain("  start:", Play.Run("load Menu", "show"));
		string controls = Play.Run("click playButton", "frames 1", "show");
		Assert.Contains("background: selectControl", controls);
		Assert.Contains("  start:", controls);
		Assert.DoesNotContain("TextField", controls);
		string menu = Play.Run("click menu", "frames 1", "show");
		Assert.Contains("background: menu", menu);
		Assert.Contains("TextField", menu);
		// A 21-character name is cut to its first 18 characters.
		Play.Run("type Abcdefghijklmnopqrstu", "frames 1");
		Assert.Equal("Abcdefghijklmnopqr", PlayerPrefs.GetString("name"));
		Play.Run("type", "frames 1");
		Assert.Equal("", PlayerPrefs.GetString("name"));
		Play.Run("load Menu");
		// The empty name saved in the step before comes back as Player when the menu loads again.
		Assert.Equal("Player", PlayerPrefs.GetString("name"));
	}

	[Fact]
	public void OneControlIsCheckedAndArrowsShowTheirButtonsInTheRace()
	{
		Race.Start(arrows: true);
		// With arrows chosen BtnAction.chd is false; after arrowCheck and then accelCheck it is
		// true, and the race then shows no left button.
		Assert.False(BtnAction.chd);
		string race = Play.Run("show");
		Assert.Contains("  left:", race);
		Assert.Contains("  right:", race);
		Play.Run("load Menu", "click playButton", "frames 1", "click arrowCheck", "frames 1", "click accelCheck", "frames 1");
		Assert.True(BtnAction.chd);
		string menu = Play.Run("show");
		Assert.Contains("accelCheck: textureCheck", menu);
		Assert.Contains("arrowCheck: textureUnchecked", menu);
		Assert.DoesNotContain("  left:", Play.Run("click start", "frames 2", "show"));
	}

	[Fact]
	public void SettingsStayInTheirRangesAreSavedAndReset()
	{
		Play.NewGame();
		Play.Run("load Menu", "click settings", "frames 1");
		string[] clicks = { "lapsInc", "lapsInc", "lapsInc", "lapsInc", "musicInc", "musicInc", "videoInc", "videoInc", "mapInc", "mapInc" };
		// If laps starts at 3, as after resetDefault, four lapsInc clicks would give 7, yet 6 is
		// expected, so 6 is its ceiling; music and map stop at 2 and video at 3.
		foreach (string c in clicks) Play.Run("click " + c, "frames 1");
		Assert.Equal(new[] { 6, 2, 3, 2 }, new[] { PlayerPrefs.GetInt("laps"), PlayerPrefs.GetInt("music"), PlayerPrefs.GetInt("video"), PlayerPrefs.GetInt("map") });
		string shown = Play.Run("show");
		Assert.Contains("laps: \"6\"", shown);
		Assert.Contains("videoQ: \"HI\"", shown);
		// Seven clicks would take laps from 6 to -1, but it stops at 1, and video comes down to
		// LOW.
		for (int i = 0; i < 7; i++) Play.Run("click lapsDec", "frames 1", "click videoDec", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("laps"));
		Assert.Contains("videoQ: \"LOW\"", Play.Run("show"));
		Play.Run("click resetDefault", "frames 1");
		Assert.Equal(new[] { 3, 1, 2, 1 }, new[] { PlayerPrefs.GetInt("laps"), PlayerPrefs.GetInt("music"), PlayerPrefs.GetInt("video"), PlayerPrefs.GetInt("map") });
		Assert.Contains("mapText: \"YES\"", Play.Run("show"));
		string back = Play.Run("click backButton", "frames 1", "show");
		Assert.DoesNotContain("settingsBackground", back);
		Assert.Contains("  playButton:", back);
	}

	[Fact]
	public void MoreGamesOpensTheAddressTheEmiObjectNames()
	{
		Play.NewGame();
		Assert.Contains("OpenURL http://www.example.com/more-games", Play.Run("load Menu", "click moreGames", "frames 1"));
	}

	[Fact]
	public void StartShowsTheLoadingImageAndLoadsTheRace()
	{
		Play.NewGame();
		Play.Run("load Menu", "click playButton", "frames 1", "click start", "frames 1");
		// One frame after start the loading image is showing, and only the next frame loads Map1.
		Assert.Equal("loading", GameObject.Find("background").guiTexture.texture.name);
		Play.Run("frames 1");
		Assert.Equal("Map1", Application.loadedLevelName);
	}
}
