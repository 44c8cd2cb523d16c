/*
 * Runs the game without a player: Main launches the scene, hands each standard-input line to Run
 * and quits at end of input. Run chooses by the first word, and send and slide reach their target
 * through Find, which keeps only objects whose summed x puts them near the screen's middle.
 * Simulated time moves only in whole frames of FrameTime, run by Wait or by the launch. Show
 * builds a text snapshot from controllers found by tag, reading some fields by reflection, and
 * from PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene, runs the frames and reads one command a line from standard input
/// (send, slide, wait, show); the end of input quits the application.
/// </summary>
public static class Program
{
	/// <summary>
	/// Every frame run by Wait, and the launch frame in Scene, advances by this step, so one
	/// simulated second is 30 frames.
	/// </summary>
	public const float FrameTime = 1f / 30f;

	public static int Main()
	{
		Scene.Launch();
		string line;
		// ReadLine returns null only when input ends, so an empty line is still handed to Run,
		// which ignores it.
		while ((line = Console.ReadLine()) != null) {
			Run(line);
		}
		EngineLoop.Quit();
		return 0;
	}

	/// <summary>Carries out one command line.</summary>
	public static void Run(string line)
	{
		// A null separator splits on any whitespace and RemoveEmptyEntries drops the gaps, so
		// "send   Door  Open" still gives three words.
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) {
			return;
		}
		switch (words[0]) {
		// With fewer than three words the guard fails and the line falls to default, printing
		// Unknown command; a fourth word becomes the message argument, and any words after it are
		// ignored.
		case "send" when words.Length >= 3:
			GameObject target = Find(words[1]);
			// When Find fails it has already printed its notice, and no frame runs.
			if (target != null) {
				if (words.Length > 3) {
					target.SendMessage(words[2], Number(words[3]));
				} else {
					target.SendMessage(words[2]);
				}
				// Wait(FrameTime) rounds to exactly one frame, so each delivered message costs
				// 1/30 of a simulated second after EndOfFrame.
				EngineLoop.EndOfFrame();
				Wait(FrameTime);
			}
			break;
		// Exactly three words are needed; an object found without a Slider is skipped silently,
		// since only a missing object prints a notice.
		case "slide" when words.Length == 3:
			Slider slider = Find(words[1])?.GetComponent<Slider>();
			if (slider != null) {
				// Invariant culture means a dot decimal, such as 0.75; an unparsable value throws
				// FormatException out of Run.
				slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
				Wait(FrameTime);
			}
			break;
		case "wait" when words.Length == 2:
			Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "show":
			Console.Write(Show());
			break;
		default:
			// A known command with the wrong number of words also lands here.
			Console.WriteLine("Unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// An int is tried first: 3 arrives as a boxed int, 0.5 as a boxed float, and a word that is
	/// neither throws FormatException from float.Parse.
	/// </summary>
	static object Number(string word) =>
		int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>Runs frames at 30 a second for that long.</summary>
	public static void Wait(float seconds)
	{
		// The count is seconds divided by FrameTime, rounded, and at least one: wait 1 runs 30
		// frames, wait 0.1 runs 3, and wait 0 or a negative time still runs 1.
		for (int n = Math.Max(1, (int)Math.Round(seconds / FrameTime)); n > 0; n--) {
			EngineLoop.Frame(FrameTime);
		}
	}

	/// <summary>
	/// Strips the seven characters of (Clone): Screen110(Clone) becomes Screen110; other names come
	/// back unchanged.
	/// </summary>
	static string Plain(string name) => name.EndsWith("(Clone)") ? name.Substring(0, name.Length - 7) : name;

	/// <summary>How far right of the screen's middle the object stands: the walls stand 1000 apart.</summary>
	static float X(Transform t) => t == null ? 0 : t.localPosition.x + X(t.parent);

	/// <summary>The active object of that name on screen; a clone answers to its name without (Clone).</summary>
	public static GameObject Find(string name)
	{
		// X adds each local x up the parent chain, and Scene places the walls from 0 upward, so a
		// button at 120 under a wall at 1000 sums to 1120 and is skipped until the walls shift. Of
		// several matches, the last in SceneObjects order wins.
		GameObject found = EngineLoop.SceneObjects.LastOrDefault(g => Plain(g.name) == name && Math.Abs(X(g.transform)) < 500);
		if (found == null) {
			Console.WriteLine("No active object named " + name + " on screen");
		}
		return found;
	}

	static UIController UI => GameObject.FindWithTag("UIController").GetComponent<UIController>();

	/// <summary>
	/// Reads the public UIController field of that name by reflection; it must hold a GameObject,
	/// and only that object's own active flag is reported.
	/// </summary>
	static string Shown(string name) => ((GameObject)typeof(UIController).GetField(name).GetValue(UI)).activeSelf ? "shown" : "hidden";

	/// <summary>
	/// Lists direct children whose own active flag is set, with (Clone) stripped, separated by
	/// spaces; with none it gives an empty string.
	/// </summary>
	static string Children(GameObject parent) =>
		string.Join(" ", parent.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => Plain(t.name)));

	/// <summary>
	/// A missing key prints -; otherwise the string is tried first, then the float with NaN as the
	/// default that marks no float, and the int last. Floats keep at most two decimals: 0.5 prints
	/// 0.5, 0.333 prints 0.33.
	/// </summary>
	static string Saved(string key) =>
		!PlayerPrefs.HasKey(key) ? "-" :
		PlayerPrefs.GetString(key, null) ?? (PlayerPrefs.GetFloat(key, float.NaN) is float f && !float.IsNaN(f)
			? f.ToString("0.##", CultureInfo.InvariantCulture) : PlayerPrefs.GetInt(key).ToString());

	/// <summary>What a player would see, and the saved state.</summary>
	public static string Show()
	{
		List<string> lines = new List<string>();
		lines.Add($"title {Shown("m_TitleObj")} / game {Shown("m_GameObj")} / clear {Shown("m_ClearObj")}");
		lines.Add($"wall {ApplicationController.panelWallNo}, screen {ApplicationController.nowScreenNo}");
		// Child 0 of each wall is the canvas object Scene creates first, so each screen under it
		// is printed with its active children in brackets.
		for (int n = 1; n <= 5; n++) {
			GameObject wall = GameObject.FindWithTag("PanelWall" + n);
			lines.Add($"PanelWall{n}: " + string.Join(" ", wall.transform.GetChild(0).Cast<Transform>()
				.Select(screen => Plain(screen.name) + " (" + Children(screen.gameObject) + ")")));
		}
		int flames = GameObject.FindGameObjectsWithTag("CandleEffect").Length;
		if (flames > 0) {
			lines.Add("candle flames: " + flames);
		}
		lines.Add("boards: " + Children(UI.canvasParent.gameObject));
		if (UI.m_TitleObj.activeSelf) {
			lines.Add("title ghosts: " + Children(GameObject.FindWithTag("TitleObake")));
		}
		lines.Add("texts: " + string.Join(" | ", EngineLoop.SceneObjects.Select(g => g.GetComponent<Text>())
			.Where(t => t != null && t.enabled && t.text != "").Select(t => t.text)));
		// A slot holding 99 prints as -, and any slot whose item's info is SELECT_ITEM gets a *
		// after its number, as in 3* 5 -.
		lines.Add("item bar: " + string.Join(" ", ApplicationController.itemTBL.Select(item =>
			item == 99 ? "-" : item + (ApplicationController.itemInfo[item] == Const.ItemInfo.SELECT_ITEM ? "*" : ""))));
		AudioMixerController mixer = GameObject.FindWithTag("AudioMixerController").GetComponent<AudioMixerController>();
		// Reads an exposed mixer parameter; when GetFloat returns false it prints -, otherwise one
		// decimal is kept, so -80 prints -80.
		string Db(string name) => mixer.m_MasterMixer.GetFloat(name, out float v) ? v.ToString("0.#", CultureInfo.InvariantCulture) : "-";
		GameplayController game = GameObject.FindWithTag("GameController").GetComponent<GameplayController>();
		// m_OnSpotSound is private, so it is read by reflection; renaming that field makes
		// GetField return null and this line throw.
		bool spot = (bool)typeof(GameplayController).GetField("m_OnSpotSound", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
		lines.Add($"sound: music {(game.m_AudioSource.isPlaying ? "playing" : "stopped")}, spot sound {(spot ? "on" : "off")}, last effect {mixer.m_AudioSource.clip?.name ?? "-"}"
			+ $", mixer masterVol {Db("masterVol")} MusicVolume {Db("MusicVolume")} EffectVolume {Db("EffectVolume")}");
		lines.Add("saved: " + string.Join(", ", new[] {
			"EventInfo", "ItemInfo", "HintInfo", "Item1", "Item2", "Item3", "Item4", "Item5", "Item6",
			"Language", "SoundOn", "MusicVolume", "EffectVolume", "SaveGameOn" }.Select(k => k + " " + Saved(k))));
		// The trailing newline ends the last line, which is why the show command uses Write.
		return string.Join(Environment.NewLine, lines) + Environment.NewLine;
	}
}
