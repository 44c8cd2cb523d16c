using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
	// Walls 1..5 hold 1xx, 2xx, 3xx, 46x-48x, 41x-45x; PanelWall5 is wall 4 and PanelWall4 is wall 5.
	static int Wall(int screen) => screen < 400 ? screen / 100 : screen >= 460 ? 4 : 5;

	static string Panel(int wall) => "PanelWall" + (wall == 4 ? 5 : wall == 5 ? 4 : wall);

	static string Line(string show, string prefix) =>
		show.Split('\n').Select(l => l.Trim()).First(l => l.StartsWith(prefix));

	static string Digits(IEnumerable<int> on) => new string(Enumerable.Range(0, 30).Select(i => on.Contains(i) ? '1' : '0').ToArray());

	/// <summary>Steps separated by ';' as player commands: "[Obj.]Method[*n]" (Obj defaults to the screen),
	/// "get N" picks up item N, "select N" taps item slot N.</summary>
	static string[] Cmds(int screen, string steps) => steps.Split(';', StringSplitOptions.RemoveEmptyEntries).SelectMany(s => {
		string[] r = s.Split('*');
		string c = r[0].StartsWith("get ") ? "GameController GetItem " + r[0].Substring(4)
			: r[0].StartsWith("select ") ? "ItemObj OnItemButton " + r[0].Substring(7)
			: r[0].Contains('.') ? r[0].Replace('.', ' ') : $"Screen{screen} {r[0]}";
		return Enumerable.Repeat("send " + c, r.Length > 1 ? int.Parse(r[1]) : 1);
	}).ToArray();

	/// <summary>Launches with the gate's saved events and hints ("event N", "hint N"), continues, walks to
	/// the screen's wall, opens the screen and runs the gate's other steps.</summary>
	static Play Open(int screen, string gate, params int[] events)
	{
		string[] tokens = gate.Split(';', StringSplitOptions.RemoveEmptyEntries);
		int[] Saved(string kind) => tokens.Where(t => t.StartsWith(kind + " ")).Select(t => int.Parse(t.Substring(kind.Length + 1))).ToArray();
		Play p = new Play(before: path => {
			PlayerPrefs.SetString("EventInfo", Digits(Saved("event").Concat(events)));
			PlayerPrefs.SetString("HintInfo", Digits(Saved("hint")));
			PlayerPrefs.SetInt("SaveGameOn", 1);
			PlayerPrefs.Save();
		});
		p.Run("send LoadGameButton OnLoadGameButton", "wait 3");
		p.Run(Enumerable.Repeat("send RightButton OnRightButton", Wall(screen) - 1).ToArray());
		p.Run($"send {Panel(Wall(screen))} OnScreenButton {screen}");
		p.Run(Cmds(screen, string.Join(";", tokens.Where(t => !t.StartsWith("event ") && !t.StartsWith("hint ")))));
		return p;
	}

	// Job 10: Screen130 through the player: a wrong code keeps the lock, 3-0-6-2-5 opens it, saves
	// SHIKAKE3, and the screen shows its solved twin 131, also after a relaunch.
	[Fact]
	public void Screen130CodeOpensLockAndSavesEvent()
	{
		using Play p = new Play();
		p.Run("send StartButton OnStartButton", "wait 3", "send PanelWall1 OnScreenButton 130");
		Assert.Contains("Screen130 (LockImageObj", Line(p.Show(), "PanelWall1:"));
		p.Run(Cmds(130, "OnButton1*3;OnButton3*6;OnButton4*2;OnButton5*4"));
		string show = p.Show();
		Assert.Contains("texts: 3 | 0 | 6 | 2 | 4", show);
		Assert.Contains("Screen130 (LockImageObj", Line(show, "PanelWall1:"));
		Assert.Contains("EventInfo -", show);

		p.Run("send Screen130 OnButton5");
		show = p.Show();
		Assert.Contains("PanelWall1: Screen130 (ButtonText0", show);
		Assert.Contains("last effect UnlockKeySound", show);
		Assert.Contains("EventInfo 000100000000000000000000000000", show);
		p.Run("send Screen130 OnButton1", "send PanelWall1 OnScreenButton 100", "send PanelWall1 OnScreenButton 130");
		Assert.Contains("wall 1, screen 131", p.Show());
		Assert.Equal("30625", ApplicationController.shikake3Pass);

		using Play again = p.Relaunch();
		again.Run("send LoadGameButton OnLoadGameButton", "wait 3", "send PanelWall1 OnScreenButton 130");
		Assert.Contains("PanelWall1: Screen131", again.Show());
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 10 rules: each puzzle keeps shut one step short of its entry, and with its gate's last
	// condition missing (a hint, a memo half, the hat or a crystal placed, the sixth ghost, the item
	// selected); with the whole gate the entry sets and saves its event, the lock (on the screens that
	// have one) opens with the unlock sound, and the screen that depends on it changes.
	[Theory]
	[InlineData(140, true, "get 2", "get 3", "OnRightButton*7;OnLeftButton*9;OnRightButton*7;OnLeftButton*6", 7, 141, null)]
	[InlineData(211, false, "get 9", "select 0", "OnButton1;OnButton2;OnButton3;OnButton4", 19, 211, null)]
	[InlineData(220, false, "get 6", "select 0", "OnPumpkinButton", 12, 220, null)]
	[InlineData(230, true, "", "hint 10", "OnGreenButton;OnRedButton*2;OnYellowButton*2;OnGreenButton", 10, 231, "send Screen230 OnBackButton")]
	[InlineData(240, true, null, "", "OnButton1*4;OnButton2*7;OnButton3*5;OnButton4*3", 11, 241, null)]
	[InlineData(250, true, "", "hint 16", "OnButton1*4;OnButton2*8;OnButton3*2", 16, 251, null)]
	[InlineData(270, true, "", "hint 8", "OnButton1*4;OnButton2;OnButton3*3;OnButton4*2", 8, 271, null)]
	[InlineData(280, true, "hint 21;get 10", "select 0;OnButton4", "OnButton1;OnButton4;OnButton4;OnButton3", 21, 281, null)]
	[InlineData(320, true, "event 1;event 2;event 9;event 10;event 12", "event 13", "OnRightButton;OnLeftButton*3;OnRightButton;OnLeftButton", 18, 321, null)]
	[InlineData(380, false, null, "", "OnRightButton*2;Screen381.OnLeftButton*2;Screen382.OnLeftButton*2;Screen383.OnRightButton*2;Screen384.OnRightButton*2", 24, 391, "wait 3")]
	[InlineData(420, false, "get 6", "select 0", "OnPumpkinButton", 13, 420, null)]
	[InlineData(421, false, "get 5", "select 0", "OnKagamiButton", 9, 421, null)]
	[InlineData(425, true, "get 11;get 12;get 13;get 14;select 0;OnButton4;select 0;OnButton5;select 0;OnButton2", "select 0;OnButton3", "OnButton1;OnButton3", 22, 426, null)]
	[InlineData(430, true, "", "hint 20", "OnButton1*3;OnButton2*5;OnButton3;OnButton4*4", 20, 431, null)]
	[InlineData(445, false, "get 7", "select 0", "OnCandleButton1;OnCandleButton2;OnCandleButton3", 15, 446, null)]
	[InlineData(450, false, null, "", "OnObakeButton", 2, 450, null)]
	[InlineData(470, true, null, "", "OnButton1*3;OnButton2*4;OnButton3*5;OnButton4;OnButton5*4", 14, 471, null)]
	[InlineData(480, false, "get 6", "select 0", "OnPumpkinButton", 13, 480, null)]
	public void EachPuzzleOpensOnItsEntryAndGate(int screen, bool locked, string partGate, string lastGate, string steps, int ev, int twin, string after)
	{
		string[] cmds = Cmds(screen, steps);
		string panel = Panel(Wall(screen)) + ":";
		if (partGate != null) {
			using Play bare = Open(screen, partGate);
			bare.Run(cmds);
			Assert.Equal(0, ApplicationController.eventInfo[ev]);
			if (locked) {
				Assert.DoesNotContain("UnlockKeySound", bare.Show());
			}
		}

		using Play p = Open(screen, partGate + ";" + lastGate);
		if (locked) {
			Assert.Contains("LockImageObj", Line(p.Show(), panel));
		}
		p.Run(cmds[..^1]);
		Assert.Equal(0, ApplicationController.eventInfo[ev]);
		if (locked) {
			Assert.Contains("LockImageObj", Line(p.Show(), panel));
		}

		p.Run(cmds[^1]);
		if (locked) {
			string show = p.Show();
			Assert.DoesNotContain("LockImageObj", Line(show, panel));
			Assert.Contains("last effect UnlockKeySound", show);
		}
		p.Run(after ?? $"send {Panel(Wall(screen))} OnScreenButton {screen}");
		Assert.Equal('1', PlayerPrefs.GetString("EventInfo")[ev]);
		Assert.Equal(twin, ApplicationController.nowScreenNo);
		Assert.Empty(EngineLoop.Errors);
	}

	// Jobs 9 to 12 and 16 as one: the whole game by taps from the title (tests/WholeGame.txt), every
	// item picked up where it lies before the trick that needs it, every trick, both keys, the six
	// ghosts, the doors to the clear screen, and back to a title with no ghost left.
	[Fact]
	public void WholeGamePlaysThroughByTaps()
	{
		using Play p = new Play();
		string output = p.Run(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "WholeGame.txt")));
		Assert.DoesNotContain("No active object", output);
		Assert.Contains("Analytics event: GameClear {Clear=CLEAR}", output);
		string show = p.Show();
		Assert.Contains("title shown / game hidden / clear hidden", show);
		Assert.Equal("title ghosts:", Line(show, "title ghosts:"));
		Assert.Contains("spot sound off", show);
		Assert.Contains("EventInfo 111100011111111111111110100000, ItemInfo 99999999999999900000", show);
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 12: with five ghosts gone, the sixth trick (450) through the player puts its ghost on screen
	// 300 at once, stops the spot sound, makes all six show on 320 with its lock live, and clears the title.
	[Fact]
	public void SixthGhostStopsSpotSoundAndClearsTitle()
	{
		using Play p = new Play(before: path => {
			PlayerPrefs.SetString("EventInfo", Digits(new[] { 1, 9, 10, 12, 13 }));
			PlayerPrefs.SetInt("SaveGameOn", 1);
			PlayerPrefs.Save();
		});
		Assert.Contains("title ghosts: TitleObake4" + Environment.NewLine, p.Show());
		p.Run("send LoadGameButton OnLoadGameButton", "wait 3");
		Assert.Contains("spot sound on", p.Show());
		Assert.DoesNotContain("Image300fObj", Line(p.Show(), "PanelWall3:"));

		p.Run("send LeftButton OnLeftButton", "send PanelWall4 OnScreenButton 450", "send Screen450 OnObakeButton", "wait 2");
		Assert.Contains("spot sound off", p.Show());
		Assert.Contains("Image300cObj Image300dObj Image300eObj Image300fObj Image300gObj Image300hObj", Line(p.Show(), "PanelWall3:"));

		p.Run("send LeftButton OnLeftButton", "send LeftButton OnLeftButton", "send PanelWall3 OnScreenButton 320");
		string wall3 = Line(p.Show(), "PanelWall3:");
		Assert.Contains("Screen320 (LockImageObj", wall3);
		Assert.Contains("Image320cObj Image320dObj Image320eObj Image320fObj Image320gObj Image320hObj", wall3);

		using Play again = p.Relaunch();
		Assert.Equal("title ghosts:", Line(again.Show(), "title ghosts:"));
		again.Run("send LoadGameButton OnLoadGameButton", "wait 3");
		Assert.Contains("spot sound off", again.Show());
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 12 rule: each trick's event shows its own ghost on 300 and 320 and takes its own ghost off
	// the title; one alone leaves the 320 lock hidden and the spot sound on.
	[Theory]
	[InlineData(12, 'c', 1)]
	[InlineData(1, 'd', 2)]
	[InlineData(9, 'e', 3)]
	[InlineData(2, 'f', 4)]
	[InlineData(13, 'g', 5)]
	[InlineData(10, 'h', 6)]
	public void EachTrickShowsItsOwnGhost(int ev, char image, int titleGhost)
	{
		using Play p = Open(320, "", ev);
		Assert.Contains("spot sound on", p.Show());
		string wall3 = Line(p.Show(), "PanelWall3:");
		Assert.DoesNotContain("LockImageObj", wall3);
		p.Run("send PanelWall3 OnScreenButton 300");
		string show = p.Show();
		foreach (char c in "cdefgh") {
			Assert.Equal(c == image, wall3.Contains($"Image320{c}Obj"));
			Assert.Equal(c == image, Line(show, "PanelWall3:").Contains($"Image300{c}Obj"));
		}

		using Play again = p.Relaunch();
		Assert.Equal("title ghosts: " + string.Join(" ", Enumerable.Range(1, 6).Where(n => n != titleGhost).Select(n => "TitleObake" + n)),
			Line(again.Show(), "title ghosts:"));
	}
}
