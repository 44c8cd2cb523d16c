// Stand-in for the Android share plug-in's AndroidSocialGate: the share intent prints one line.
using System;
using UnityEngine;

public static class AndroidSocialGate
{
	public static void StartShareIntent(string title, string message, Texture2D image, string packageNamePattern)
		=> Console.WriteLine(("Share intent: " + title + " | " + message).Replace('\n', ' '));
}
