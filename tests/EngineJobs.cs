/*
 * Checks timing jobs: the splash gives way to the preloader between the 70th and 80th frame,
 * EasyTimer's interval repeats until disposed while its timeout fires once, and in a separate run
 * of play.dll an interstitial shows up only after the second scene loads.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class EngineJobs
{
	[Fact]
	public void SplashLoadsThePreloaderOnceAfterOneAndAHalfSeconds()
	{
		Play.NewGame();
		Play.Run("frames 70");
		Assert.Equal("Splash", Application.loadedLevelName);
		Play.Run("frames 10");
		Assert.Equal("preloader", Application.loadedLevelName);
		Play.Run("load Menu", "frames 100");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void IntervalRepeatsUntilDisposedAndTimeoutCallsOnce()
	{
		int interval = 0, timeout = 0;
		using (EasyTimer.SetTimeout(() => Interlocked.Increment(ref timeout), 10))
		using (System.IDisposable timer = EasyTimer.SetInterval(() => Interlocked.Increment(ref interval), 10))
		{
			Thread.Sleep(300);
			timer.Dispose();
			Thread.Sleep(100);
			int stopped = interval;
			Thread.Sleep(100);
			// Three calls is a low bound for 300 ms at 10 ms; the second read, 100 ms after the
			// first, shows that Dispose stopped the interval.
			Assert.True(stopped >= 3);
			Assert.Equal(stopped, interval);
		}
		Assert.Equal(1, timeout);
	}
}

public class AdJobs
{
	// A run of its own, so that no interstitial is loaded before the first scene that shows one.
	[Fact]
	public void TheSecondSceneShowsTheInterstitialTheFirstRequested()
	{
		var start = new System.Diagnostics.ProcessStartInfo("dotnet", "play.dll")
		{
			WorkingDirectory = System.AppContext.BaseDirectory,
			RedirectStandardInput = true, RedirectStandardOutput = true,
		};
		using (var game = System.Diagnostics.Process.Start(start))
		{
			game.StandardInput.WriteLine("frames 80\nshow\nload preloader\nshow");
			game.StandardInput.Close();
			// Each show prints a line starting with Scene, so two shows give three pieces, and the
			// first piece holds only what came before the first show.
			string[] screens = game.StandardOutput.ReadToEnd().Split("Scene ");
			game.WaitForExit();
			Assert.StartsWith("preloader", screens[1]);
			Assert.DoesNotContain("Interstitial", screens[0]);
			Assert.Contains("Interstitial shown for ad unit ca-app-pub-0000000000000000/0000000000", screens[1]);
			Assert.Equal(3, screens.Length);
		}
	}
}
