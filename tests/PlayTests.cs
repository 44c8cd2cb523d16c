using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 7 (walls), 8 (screens), 9 (items), 11 (keys) and 15 (zoom boards), and their rules.</summary>
public class PlayTests
{
	static readonly string NL = Environment.NewLine;

	/// <summary>A saved game continued on that wall, with those items in the bar (in order) and those events on.</summary>
	static Play Load(int wall = 1, int[] bar = null, int[] events = null, string candles = null)
	{
		bar ??= new int[0];
		Play p = new Play(before: path => {
			PlayerPrefs.SetInt("SaveGameOn", 1);
			PlayerPrefs.SetInt("PanelWallNo", wall);
			PlayerPrefs.SetString("EventInfo", Digits(30, events ?? new int[0]));
			PlayerPrefs.SetString("ItemInfo", Digits(20, bar));
			for (int i = 0; i < bar.Length; i++) {
				PlayerPrefs.SetInt("Item" + (i + 1), bar[i]);
			}
			if (candles != null) {
				PlayerPrefs.SetString("CandleStatus", candles);
			}
			PlayerPrefs.Save();
		});
		p.Run("send LoadGameButton OnLoadGameButton", "wait 3");
		return p;
	}

	static string Digits(int length, int[] on) => new string(Enumerable.Range(0, length).Select(i => on.Contains(i) ? '1' : '0').ToArray());

	static GameObject Obj(string name) => EngineLoop.SceneObjects.FirstOrDefault(g => g.name == name);

	static int Flames() => GameObject.FindGameObjectsWithTag("CandleEffect").Length;

	static GameObject Frame() => GameObject.FindWithTag("GameController").GetComponent<GameplayController>().m_ItemObj.GetComponent<ItemObj>().m_FrameImageObj;

	/// <summary>The menu button and both move buttons can be seen.</summary>
	static bool ButtonsShown() => Obj("MenuButton") != null
		&& new[] { "LeftButton", "RightButton" }.All(b => Obj(b).transform.FindChild("Image").GetComponent<Image>().enabled);

	// Job 7: right goes round walls 1-5 (screens 100, 200, 300, 460, 410), left goes back; the saved lit
	// candles burn on wall 5 only.
	[Fact]
	public void WallsGoRoundAndLitCandlesBurnOnWall5()
	{
		using Play p = Load(candles: "101");
		foreach ((int wall, int screen) in new[] { (2, 200), (3, 300), (4, 460), (5, 410), (1, 100) }) {
			p.Run("send RightButton OnRightButton");
			Assert.Equal((wall, screen), (ApplicationController.panelWallNo, ApplicationController.nowScreenNo));
			Assert.Equal(wall == 5 ? 2 : 0, Flames());
		}
		p.Run("send LeftButton OnLeftButton");
		Assert.Equal((5, 410, 2), (ApplicationController.panelWallNo, ApplicationController.nowScreenNo, Flames()));
		p.Run("send LeftButton OnLeftButton");
		Assert.Equal((4, 460, 0), (ApplicationController.panelWallNo, ApplicationController.nowScreenNo, Flames()));
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 8: a screen button shows its screen on the wall while its trick is unsolved, and its solved
	// twin after.
	[Theory]
	[InlineData(1, 130, 131, 3)]
	[InlineData(1, 140, 141, 7)]
	[InlineData(2, 230, 231, 10)]
	[InlineData(2, 240, 241, 11)]
	[InlineData(2, 250, 251, 16)]
	[InlineData(2, 270, 271, 8)]
	[InlineData(2, 280, 281, 21)]
	[InlineData(2, 290, 291, 17)]
	[InlineData(3, 320, 321, 18)]
	[InlineData(3, 371, 372, 0)]
	[InlineData(4, 425, 426, 22)]
	[InlineData(4, 430, 431, 20)]
	[InlineData(4, 445, 446, 15)]
	public void SolvedScreenReplacesItsTwin(int panel, int screen, int twin, int eventNo)
	{
		// PanelWall4 holds wall 5's screens and PanelWall5 wall 4's
		using Play p = Load(panel < 4 ? panel : 9 - panel);
		string show = p.Run($"send PanelWall{panel} OnScreenButton {screen}", "show");
		Assert.Equal(screen, ApplicationController.nowScreenNo);
		Assert.Contains($"PanelWall{panel}: Screen{screen} (", show);
		ApplicationController.eventInfo[eventNo] = Const.EventInfo.ON;
		show = p.Run($"send PanelWall{panel} OnScreenButton {screen}", "show");
		Assert.Equal(twin, ApplicationController.nowScreenNo);
		Assert.Contains($"PanelWall{panel}: Screen{twin} (", show);
	}

	// Rule of wall 4: 471 (the match) only while SHIKAKE14 is on and the match not taken; a request for
	// 471 falls back to 470 while SHIKAKE14 is off.
	[Theory]
	[InlineData(470, false, false, 470)]
	[InlineData(470, true, false, 471)]
	[InlineData(470, true, true, 470)]
	[InlineData(471, false, false, 470)]
	[InlineData(471, true, false, 471)]
	public void MatchScreenShowsWhileTheMatchLies(int request, bool shikake14, bool matchTaken, int shown)
	{
		using Play p = Load(4, matchTaken ? new[] { Const.Item.MATCH } : null, shikake14 ? new[] { Const.Event.SHIKAKE14 } : null);
		string show = p.Run($"send PanelWall5 OnScreenButton {request}", "show");
		Assert.Equal(shown, ApplicationController.nowScreenNo);
		Assert.Contains($"PanelWall5: Screen{shown} (", show);
	}

	// Job 9: the three ways of picking up fill the first free slots and are saved, each on the wall
	// that shows it (the broom on wall 2 while wall 3 shows its memo half); a tap selects, a second
	// tap zooms.
	[Fact]
	public void PickedUpItemsFillTheBarAndTapsSelectThenZoom()
	{
		using Play p = Load();
		string show = p.Run("send PanelWall1 OnScreenButton 110", "send ScreenGetItem OnGetItemButton",
			"send RightButton OnRightButton", "send GetItemButton OnGetItemButton",
			"send RightButton OnRightButton", "send GetItemButton OnGetItemButton",
			"send GameController GetItem 6", "show");
		Assert.Contains("item bar: 2 1 3 6 - -" + NL, show);
		Assert.Contains("ItemInfo 01110010000000000000, HintInfo -, Item1 2, Item2 1, Item3 3, Item4 6, Item5 99,", show);
		Assert.Contains("last effect GetItemSound", show);
		show = p.Run("send ItemObj OnItemButton 0", "show");
		Assert.Contains("item bar: 2* 1 3 6 - -" + NL, show);
		Assert.Contains("boards: " + NL, show);
		show = p.Run("send ItemObj OnItemButton 0", "show");
		Assert.Contains("boards: ZoomItemBoard" + NL, show);
		Assert.Contains("ItemInfo 01410010000000000000", show);
		Assert.Empty(EngineLoop.Errors);
	}

	// Rule of the pickups: the red crystal on 411 comes only with the broom selected, and uses it up.
	[Fact]
	public void RedCrystalComesOnlyWithTheBroomSelected()
	{
		using Play p = Load(5, new[] { Const.Item.KEY1, Const.Item.HOUKI });
		string show = p.Run("send PanelWall4 OnScreenButton 411", "send GetItemButton OnGetItemButton", "show");
		Assert.Contains("item bar: 8 1 - - - -" + NL, show);
		show = p.Run("send ItemObj OnItemButton 1", "send GetItemButton OnGetItemButton", "show");
		Assert.Contains("item bar: 8 12 - - - -" + NL, show);
		Assert.Contains("ItemInfo 09000000100010000000", show);
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 9: a zoomed memo half with the other half selected (either way round) combines into the memo,
	// and the board goes with the move and menu buttons back; with nothing selected nothing happens.
	[Theory]
	[InlineData(0, 1, true)]
	[InlineData(1, 0, true)]
	[InlineData(0, -1, false)]
	public void ZoomedMemoHalfCombinesWithTheOtherSelected(int zoomSlot, int selectSlot, bool combines)
	{
		using Play p = Load(bar: new[] { Const.Item.MEMO1, Const.Item.MEMO2 });
		p.Run($"send ItemObj OnItemButton {zoomSlot}", $"send ItemObj OnItemButton {zoomSlot}");
		Assert.False(ButtonsShown());
		if (selectSlot >= 0) {
			p.Run($"send ItemObj OnItemButton {selectSlot}");
		}
		string show = p.Run("send ZoomItemBoard OnCombineButton", "wait 1", "show");
		if (!combines) {
			Assert.Contains("item bar: 2 3 - - - -" + NL, show);
			Assert.Contains("boards: ZoomItemBoard" + NL, show);
			return;
		}
		Assert.Contains("item bar: 4 - - - - -" + NL, show);
		Assert.Contains("ItemInfo 00991000000000000000, HintInfo -, Item1 4, Item2 99,", show);
		Assert.Contains("boards: " + NL, show);
		Assert.False(Frame().activeSelf);
		Assert.True(ButtonsShown());
		show = p.Run("send RightButton OnRightButton", "send MenuButton OnMenuButton", "show");
		Assert.Contains("wall 2, screen 200" + NL, show);
		Assert.Contains("boards: MenuBoard" + NL, show);
	}

	// Rules of the item bar: the selection and its frame move, a deleted item's followers move up
	// (the frame with them), a new item takes the first free slot, ClearItemFrame clears the frame.
	[Fact]
	public void ItemBarKeepsSlotsSelectionAndFrame()
	{
		using Play p = Load(bar: new[] { Const.Item.HASAMI, Const.Item.KEY1, Const.Item.HOUKI });
		Assert.Contains("item bar: 6* 8 1 - - -" + NL, p.Run("send ItemObj OnItemButton 0", "show"));
		Assert.Equal(-375f, Frame().transform.localPosition.x);
		Assert.Contains("item bar: 6 8 1* - - -" + NL, p.Run("send ItemObj OnItemButton 2", "send ItemObj OnItemButton 4", "show"));
		Assert.Equal(-75f, Frame().transform.localPosition.x);
		string show = p.Run("send GameController DeleteItem 8", "show");
		Assert.Contains("item bar: 6 1* - - - -" + NL, show);
		Assert.Contains("ItemInfo 02000010900000000000, HintInfo -, Item1 6, Item2 1, Item3 99,", show);
		Assert.Equal(-225f, Frame().transform.localPosition.x);
		show = p.Run("send GameController GetItem 2", "send GameController GetItem 2", "send GameController ClearItemFrame", "show");
		Assert.Contains("item bar: 6 1 2 - - -" + NL, show);
		Assert.Contains("ItemInfo 01100010900000000000, HintInfo -, Item1 6, Item2 1, Item3 2, Item4 99,", show);
		Assert.False(Frame().activeSelf);
	}

	// Job 11: without its key selected the lock stays and the locked sound plays; with it the lock opens,
	// the unlocked screen shows and the key leaves the bar (the next item moves up).
	[Theory]
	[InlineData(2, 290, 8, 17, 291)]
	[InlineData(3, 371, 0, 0, 372)]
	public void SelectedKeyOpensItsLock(int wall, int screen, int key, int eventNo, int unlocked)
	{
		using Play p = Load(wall, new[] { key, Const.Item.HASAMI });
		string show = p.Run($"send PanelWall{wall} OnScreenButton {screen}", "send UseKeyButton OnUseKeyButton", "show");
		Assert.Contains("last effect LockKeySound", show);
		Assert.Equal(screen, ApplicationController.nowScreenNo);
		Assert.Equal(Const.EventInfo.OFF, ApplicationController.eventInfo[eventNo]);
		show = p.Run("send ItemObj OnItemButton 0", "send UseKeyButton OnUseKeyButton", "show");
		Assert.Equal(unlocked, ApplicationController.nowScreenNo);
		Assert.Contains($"PanelWall{wall}: Screen{unlocked} (", show);
		Assert.Equal('1', PlayerPrefs.GetString("EventInfo")[eventNo]);
		Assert.Contains("item bar: 6 - - - - -" + NL, show);
		Assert.Equal('9', PlayerPrefs.GetString("ItemInfo")[key]);
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 15: the memo, book and ghost book boards open, hiding the move and menu buttons, and close,
	// showing them; the ghost book's ghost solves SHIKAKE1 and shows its ghost on screen 300.
	[Fact]
	public void ZoomBoardsOpenAndCloseAndTheGhostSolvesShikake1()
	{
		using Play p = Load(3);
		foreach (string board in new[] { "ZoomMemoBoard", "ZoomBookBoard", "ZoomObakeBookBoard" }) {
			Assert.Contains("boards: " + board + NL, p.Run("send UIController Disp" + board, "show"));
			Assert.False(ButtonsShown());
			Assert.Contains("boards: " + NL, p.Run($"send {board} OnCloseButton", "wait 1", "show"));
			Assert.True(ButtonsShown());
		}
		string show = p.Run("send UIController DispZoomObakeBookBoard", "send ZoomObakeBookBoard OnObakeButton", "show");
		Assert.Contains("EventInfo 010000000000000000000000000000", show);
		Assert.Contains("PanelWall3: Screen300 (GetItemButton Image300bObj Image300dObj)", show);
		Assert.Empty(EngineLoop.Errors);
	}

	// Rule of job 15: with screen 300 not shown the ghost still solves SHIKAKE1, and screen 300 shows
	// the ghost when it comes back.
	[Fact]
	public void GhostSolvesShikake1AwayFromScreen300()
	{
		using Play p = Load(3);
		p.Run("send PanelWall3 OnScreenButton 310", "send UIController DispZoomObakeBookBoard", "send ZoomObakeBookBoard OnObakeButton");
		Assert.Equal('1', PlayerPrefs.GetString("EventInfo")[Const.Event.SHIKAKE1]);
		Assert.Empty(EngineLoop.Errors);
		Assert.Contains("Image300dObj)", p.Run("send ZoomObakeBookBoard OnCloseButton", "wait 1", "send PanelWall3 OnScreenButton 300", "show"));
	}
}
