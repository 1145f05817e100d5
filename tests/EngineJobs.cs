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
			Assert.True(stopped >= 3);
			Assert.Equal(stopped, interval);
		}
		Assert.Equal(1, timeout);
	}
}
