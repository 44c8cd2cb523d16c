using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A launch of the player's scene in this process, with its own preferences file: commands are
/// the player's, and what they print is returned.
/// </summary>
public sealed class Play : IDisposable
{
	public readonly string PrefsPath;

	public Play(string prefsPath = null, Action<string> before = null)
	{
		PrefsPath = prefsPath ?? Path.Combine(Path.GetTempPath(), "play-" + Guid.NewGuid().ToString("N") + ".prefs");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", PrefsPath);
		Environment.SetEnvironmentVariable("ADS_OFFLINE", null);
		CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
		Debug.isDebugBuild = false;
		Screen.width = 1080;
		Screen.height = 1920;
		EngineLoop.Reset();
		ApplicationController.onStart = false;
		ApplicationController.nowScreenNo = 0;
		before?.Invoke(PrefsPath);
		Output = Capture(Scene.Launch);
	}

	/// <summary>What the launch printed.</summary>
	public readonly string Output;

	static string Capture(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try {
			action();
		} finally {
			Console.SetOut(old);
		}
		return writer.ToString();
	}

	/// <summary>Runs the player's commands and gives what they printed.</summary>
	public string Run(params string[] commands) => Capture(() => {
		foreach (string command in commands) {
			Program.Run(command);
		}
	});

	public string Show() => Run("show");

	/// <summary>The end of input: quits, as the player does.</summary>
	public string Quit() => Capture(EngineLoop.Quit);

	/// <summary>A second launch on the same saved preferences.</summary>
	public Play Relaunch()
	{
		Quit();
		return new Play(PrefsPath);
	}

	public void Dispose()
	{
		File.Delete(PrefsPath);
	}
}
