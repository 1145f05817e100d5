/*
 * Wraps System.Timers.Timer to call an action repeatedly, or once, after a delay in milliseconds,
 * and returns the timer so the caller can dispose of it.
 */
using UnityEngine;
using System;

public static class EasyTimer {
	
	public static IDisposable SetInterval(Action method, int delayInMilliseconds) {
		System.Timers.Timer timer = new System.Timers.Timer(delayInMilliseconds);
		// The action runs on the timer's thread-pool thread, not Unity's main thread.
		timer.Elapsed += (source, e) => method();
		timer.Enabled = true;
		timer.Start();
		return timer;
	}
	
	public static IDisposable SetTimeout(Action method, int delayInMilliseconds) {
		System.Timers.Timer timer = new System.Timers.Timer(delayInMilliseconds);
		timer.Elapsed += (source, e) => method();
		// With AutoReset false, Elapsed fires only once.
		timer.AutoReset = false;
		timer.Enabled = true;
		timer.Start();
		return timer;
	}
}
