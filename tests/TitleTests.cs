/*
 * Tests of the title screen and its boards, run against a scripted Play session. Each test builds
 * a Play, optionally seeding PlayerPrefs or the screen and culture in its before callback, then
 * drives it with Run commands ("wait", "send object method args", "slide", "show") and checks the
 * returned text snapshot, PlayerPrefs and the static fields of ApplicationController. Relaunch
 * starts a second session on the same prefs, so a test can check what was saved. PlayerPrefs and
 * the ApplicationController statics are shared state, so each test asserts against values set up
 * within its own run. Most tests end by requiring EngineLoop.Errors to be empty.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TitleTests
{
	/// <summary>
	/// Looked up by tag on every access, so it always returns the controller of whichever Play
	/// session is current, including after Relaunch.
	/// </summary>
	static UIController UI => GameObject.FindWithTag("UIController").GetComponent<UIController>();

	/// <summary>
	/// Local, not world, y of an object found through Program.Find, matching the localPosition
	/// values the layout test expects.
	/// </summary>
	static float Y(string name) => Program.Find(name).transform.localPosition.y;

	/// <summary>A saved game: progress, settings and the puzzle states, as strings of one digit a slot.</summary>
	static void SavedGame(string path)
	{
		// VersionNo starts at 0 here; the continue test expects it to read 1 once the session has
		// launched.
		PlayerPrefs.SetInt("VersionNo", 0);
		PlayerPrefs.SetInt("SaveGameOn", 1);
		PlayerPrefs.SetString("EventInfo", "010100000000000000000000000000");
		PlayerPrefs.SetString("HintInfo", "000200000000000000000000000000");
		PlayerPrefs.SetString("ItemInfo", "00000010100000000000");
		for (int i = 1; i <= 6; i++) {
			// Slots 1 and 2 hold items 6 and 8, and the rest hold 99. The item bar later shows "6
			// 8 - - - -", so 99 is expected to render as an empty slot.
			PlayerPrefs.SetInt("Item" + i, i == 1 ? 6 : i == 2 ? 8 : 99);
		}
		PlayerPrefs.SetInt("PanelWallNo", 3);
		PlayerPrefs.SetString("TamagoStatus", "0100");
		PlayerPrefs.SetString("CandleStatus", "101");
		PlayerPrefs.SetInt("MinamiCurtainOpen", 0);
		PlayerPrefs.SetInt("NishiCurtainOpen", 1);
		PlayerPrefs.SetInt("Language", Const.Language.SPANISH);
		PlayerPrefs.SetInt("SoundOn", 0);
		PlayerPrefs.SetFloat("MusicVolume", 0.5f);
		PlayerPrefs.Save();
	}

	// Job 2: with no save, Start shows wall 1, screen 100, plays the music and stores the save flag.
	[Fact]
	public void NewGameWithoutSaveStartsOnWallOne()
	{
		using Play p = new Play();
		// With no save, the button that swaps Start and Continue is expected to be inactive before
		// any command runs.
		Assert.False(UI.m_TitleButtonObj.GetComponent<TitleButtonObj>().m_MoveButtonObj.activeSelf);
		string show = p.Run("wait 1", "send StartButton OnStartButton", "wait 3", "show");
		Assert.Contains("title hidden / game shown / clear hidden", show);
		Assert.Contains("wall 1, screen 100", show);
		Assert.Contains("sound: music playing", show);
		Assert.Contains("SaveGameOn 1", show);
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 2 and DeleteDataProc: with a save, no closes the board and the title works again;
	// yes wipes the progress (settings survive) and starts wall 1.
	[Fact]
	public void NewGameWithSaveAsksThenWipesProgressOnly()
	{
		using Play p = new Play(before: SavedGame);
		string show = p.Run("wait 1", "send TitleButtonObj OnMoveButton", "send StartButton OnStartButton", "wait 3", "show");
		Assert.Contains("boards: NewGameKakuninBoard", show);
		Assert.Contains("Se perderán los datos guardados", show);

		show = p.Run("send NewGameKakuninBoard OnNoButton", "wait 1", "show");
		Assert.Contains("title shown / game hidden", show);
		// "boards: " followed directly by a newline means no board is open; the carriage returns
		// are stripped so the check also holds with Windows line endings.
		Assert.Contains("boards: \n", show.Replace("\r", ""));
		Assert.Contains("EventInfo 010100000000000000000000000000", show);
		// Answering no must leave onStart false, so the next StartButton press asks again rather
		// than starting.
		Assert.False(ApplicationController.onStart);

		show = p.Run("send StartButton OnStartButton", "wait 3", "send NewGameKakuninBoard OnYesButton", "wait 1", "show");
		Assert.Contains("title hidden / game shown / clear hidden", show);
		Assert.Contains("wall 1, screen 100", show);
		Assert.Contains("boards: \n", show.Replace("\r", ""));
		Assert.Contains("item bar: - - - - - -", show);
		// A "-" means the key is absent. Progress keys are deleted and ItemInfo is rewritten as
		// zeros, while Language 5, SoundOn 0 and MusicVolume 0.5 from SavedGame survive.
		Assert.Contains("saved: EventInfo -, ItemInfo 00000000000000000000, HintInfo -, Item1 -, Item2 -, Item3 -, Item4 -, Item5 -, Item6 -, "
			+ "Language 5, SoundOn 0, MusicVolume 0.5, EffectVolume -, SaveGameOn 1", show);
		// The wipe puts PanelWallNo back to 1 and deletes each puzzle-state key rather than
		// zeroing it.
		Assert.Equal(1, PlayerPrefs.GetInt("PanelWallNo"));
		foreach (string key in new[] { "TamagoStatus", "CandleStatus", "MinamiCurtainOpen", "NishiCurtainOpen" }) {
			Assert.False(PlayerPrefs.HasKey(key), key);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("VersionNo"));
		Assert.All(ApplicationController.eventInfo.Concat(ApplicationController.hintInfo).Concat(ApplicationController.tamagoStatus)
			.Concat(ApplicationController.candleStatus), v => Assert.Equal(0, v));
		// The curtains reset to (1, 0), not to zeros, unlike the arrays checked above.
		Assert.Equal((1, 0), (ApplicationController.minamiCurtainOpen, ApplicationController.nishiCurtainOpen));
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 3 and DataLoadProc: Continue resumes the saved wall, items and solved screens; a relaunch keeps them.
	[Fact]
	public void ContinueResumesSavedGameAndRelaunchKeepsIt()
	{
		using Play p = new Play(before: SavedGame);
		// These checks run before any command, so the saved strings must already be parsed at
		// launch. For example, "0100" becomes {0, 1, 0, 0}, and the fourth digit of HintInfo, 2,
		// becomes hintInfo[3].
		Assert.Equal(1, PlayerPrefs.GetInt("VersionNo"));
		Assert.Equal(new[] { 0, 1, 0, 0 }, ApplicationController.tamagoStatus);
		Assert.Equal(new[] { 1, 0, 1 }, ApplicationController.candleStatus);
		Assert.Equal((0, 1), (ApplicationController.minamiCurtainOpen, ApplicationController.nishiCurtainOpen));
		Assert.Equal(2, ApplicationController.hintInfo[3]);
		Assert.Contains("title ghosts: TitleObake1 TitleObake3 TitleObake4 TitleObake5 TitleObake6", p.Show());

		string show = p.Run("wait 1", "send LoadGameButton OnLoadGameButton", "wait 3", "show");
		Assert.Contains("title hidden / game shown", show);
		Assert.Contains("wall 3, screen 300", show);
		Assert.Contains("item bar: 6 8 - - - -", show);
		Assert.Contains("Image300dObj", show);
		// Nothing is saved explicitly after this. The relaunch below expects item 9 and the move
		// to wall 4 to have been stored by these two commands on their own.
		p.Run("send GameController GetItem 9", "send RightButton OnRightButton");

		using Play again = p.Relaunch();
		show = again.Run("wait 1", "send LoadGameButton OnLoadGameButton", "wait 3", "show");
		Assert.Contains("wall 4, screen 460", show);
		Assert.Contains("item bar: 6 8 9 - - -", show);
		Assert.Contains("Image300dObj", show);
		Assert.Contains("EventInfo 010100000000000000000000000000", show);
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 4: the switch button swaps Start and Load.
	[Fact]
	public void MoveButtonSwapsStartAndLoad()
	{
		using Play p = new Play(before: path => { PlayerPrefs.SetInt("SaveGameOn", 1); PlayerPrefs.Save(); });
		Assert.Contains("| Continue |", p.Show());
		string show = p.Run("send TitleButtonObj OnMoveButton", "show");
		Assert.Contains("| Start |", show);
		Assert.DoesNotContain("Continue", show);
		show = p.Run("send TitleButtonObj OnMoveButton", "show");
		Assert.Contains("| Continue |", show);
		Assert.DoesNotContain("Start", show);
	}

	// Job 5: the how-to-play board opens on page 1, its arrows page, and it closes.
	[Fact]
	public void HowToPlayBoardPagesAndCloses()
	{
		using Play p = new Play();
		string show = p.Run("send HowToPlayButton OnHowToPlayButton", "wait 1", "show");
		Assert.Contains("boards: HowToPlayBoard", show);
		Assert.Contains("| Look Around |", show);
		// From page 1 (Look Around), two right presses reach Items. One left press then lands on
		// Investigate, which places it on page 2.
		show = p.Run("send HintRightButton OnHintRightButton", "wait 1", "send HintRightButton OnHintRightButton", "wait 1", "show");
		Assert.Contains("| Items |", show);
		show = p.Run("send HintLeftButton OnHintLeftButton", "wait 1", "show");
		Assert.Contains("| Investigate |", show);
		Assert.DoesNotContain("Items", show);
		show = p.Run("send HowToPlayBoard OnBackButton", "wait 1", "show");
		Assert.Contains("boards: \n", show.Replace("\r", ""));
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 6: a language on the board changes the texts and is saved for the next launch;
	// Arabic shows the image objects in place of the texts.
	[Fact]
	public void LanguageBoardChangesSavesAndArabicShowsImages()
	{
		using Play p = new Play();
		// Language 1 gives the Japanese title texts and is written to PlayerPrefs at once, which
		// the relaunch below relies on.
		string show = p.Run("send LanguageButton OnLanguageButton", "wait 1", "send LanguageBoard OnLanguageSelectButton 1", "wait 1", "show");
		Assert.Contains("texts: 脱出ゲーム | おばけ屋敷 | スタート | あそびかた\n", show.Replace("\r", ""));
		Assert.Contains("Language 1", show);

		using Play again = p.Relaunch();
		Assert.Contains("texts: 脱出ゲーム", again.Show());
		show = again.Run("send LanguageButton OnLanguageButton", "wait 1", "send LanguageBoard OnLanguageSelectButton 11", "wait 1", "show");
		// Language 11 leaves the text line empty; the assertions below require the Arabic image
		// objects to be active and the normal title text hidden.
		Assert.Contains("texts: \n", show.Replace("\r", ""));
		Assert.Contains("Language 11", show);
		TitleButtonObj buttons = UI.m_TitleButtonObj.GetComponent<TitleButtonObj>();
		TitleUIObj titleUI = UI.m_TitleUIObj.GetComponent<TitleUIObj>();
		Assert.True(buttons.m_StartButtonARTextImageObj.activeSelf && buttons.m_HowToPlayButtonARTextImageObj.activeSelf);
		Assert.True(titleUI.m_ARTitleTextObj.activeSelf && !titleUI.m_TitleTextObj.activeSelf);

		// Entering the game and opening the menu's music button is needed to reach SoundBoard, so
		// its Arabic title image can be checked too.
		again.Run("wait 1", "send StartButton OnStartButton", "wait 3", "send MenuButton OnMenuButton", "send MenuMusicButton OnMusicButton");
		SoundBoard sound = Program.Find("SoundBoard").GetComponent<SoundBoard>();
		Assert.True(sound.m_ARMusicTitleImageObj.activeSelf && !sound.m_MusicTitleTextObj.activeSelf);
		Assert.Empty(EngineLoop.Errors);
	}

	// Rule: with no saved language the system language decides (and is not saved); a saved one wins.
	[Theory]
	[InlineData("en-US", -1, 0, "How to Play")]
	[InlineData("ja-JP", -1, 1, "あそびかた")]
	[InlineData("zh-CN", -1, 2, "玩法说明")]
	[InlineData("zh-TW", -1, 3, "玩法說明")]
	[InlineData("ko-KR", -1, 4, "게임 방법")]
	[InlineData("es-ES", -1, 5, "Cómo jugar")]
	[InlineData("de-DE", -1, 6, "Anleitung")]
	[InlineData("fr-FR", -1, 7, "Comment jouer")]
	[InlineData("ru-RU", -1, 8, "Как играть")]
	[InlineData("it-IT", -1, 9, "Come giocare")]
	[InlineData("pt-BR", -1, 10, "Como jogar")]
	[InlineData("ar-EG", -1, 11, null)]
	[InlineData("ja-JP", 5, 5, "Cómo jugar")]
	public void LanguageFollowsSystemUnlessSaved(string culture, int saved, int language, string howToPlay)
	{
		using Play p = new Play(before: path => {
			// The culture is set before launch because the language is chosen during startup. A
			// saved value of -1 means no Language key is written.
			CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(culture);
			if (saved >= 0) {
				PlayerPrefs.SetInt("Language", saved);
				PlayerPrefs.Save();
			}
		});
		// With no saved key, the culture decides. The last row shows a saved 5 overriding a ja-JP
		// system.
		Assert.Equal(language, ApplicationController.language);
		string show = p.Show();
		// A null expected label stands for Arabic, whose text line is empty.
		Assert.Contains(howToPlay == null ? "texts: \n" : "| " + howToPlay + "\n", show.Replace("\r", ""));
		// A language taken from the system must not be saved, so the key stays absent ("-").
		Assert.Contains(saved >= 0 ? "Language " + saved : "Language -", show);
	}

	// Rule: 3:4 screens (width/height from 0.7) move the title, walls and sound board and raise the zoom boards less.
	[Theory]
	[InlineData(768, 1024, true)]
	[InlineData(1080, 1920, false)]
	public void AspectThreeFourLayout(int width, int height, bool aspect34)
	{
		using Play p = new Play(before: path => { Screen.width = width; Screen.height = height; });
		// 768/1024 gives 0.75, which reaches the 0.7 threshold, so the 3:4 layout applies.
		// 1080/1920 gives 0.5625, so it keeps every offset at 0.
		Assert.Equal(aspect34, ApplicationController.onAspect34);
		Assert.Equal(aspect34 ? 123f : 0f, UI.m_TitleObj.transform.localPosition.y);
		Assert.Equal(aspect34 ? -170f : 0f, Y("TitleButtonObj"));
		Assert.Equal(aspect34 ? 500f : 0f, Y("EscapeGameText"));
		Assert.Equal(aspect34 ? 410f : 0f, Y("TitleText"));
		Assert.Equal(aspect34 ? 350f : 0f, Program.Find("LanguageButton").transform.localPosition.x);
		// The ads banner button is shown only outside the 3:4 layout.
		Assert.Equal(!aspect34, UI.m_TitleUIObj.GetComponent<TitleUIObj>().m_MyAdsBannerButtonObj.activeSelf);
		// The first child of each of the five PanelWall objects is raised by 110 on 3:4 screens.
		Assert.All(Enumerable.Range(1, 5), n => Assert.Equal(aspect34 ? 110f : 0f, GameObject.FindWithTag("PanelWall" + n).transform.GetChild(0).localPosition.y));

		// The sound board exists only inside the game, so the test starts a game and opens it from
		// the menu.
		p.Run("wait 1", "send StartButton OnStartButton", "wait 3", "send MenuButton OnMenuButton", "send MenuMusicButton OnMusicButton");
		SoundBoard sound = Program.Find("SoundBoard").GetComponent<SoundBoard>();
		Assert.Equal(aspect34 ? 80f : 0f, sound.m_BGObj.transform.localPosition.y);
		Assert.Equal(aspect34 ? 990f : 0f, ((RectTransform)sound.m_BGObj.transform).sizeDelta.y);

		// The two presses on slot 0, holding item 6, are what bring up ZoomItemBoard for the check
		// below; the other three zoom boards are opened directly through UIController.
		p.Run("send SoundBoard OnCloseButton", "send MenuBoard OnBackButton", "wait 1", "send GameController GetItem 6",
			"send ItemObj OnItemButton 0", "send ItemObj OnItemButton 0",
			"send UIController DispZoomMemoBoard", "send UIController DispZoomBookBoard", "send UIController DispZoomObakeBookBoard");
		Assert.All(new[] { "ZoomItemBoard", "ZoomMemoBoard", "ZoomBookBoard", "ZoomObakeBookBoard" },
			board => Assert.Equal(aspect34 ? 40f : 50f, Y(board)));
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 13: the menu's music button opens the sound board; the sliders set the mixer, saved on close;
	// MusicButton mutes and unmutes, saved at once, and the menu's button follows.
	[Fact]
	public void SoundBoardSetsVolumesAndMutes()
	{
		using Play p = new Play();
		string show = p.Run("wait 1", "send StartButton OnStartButton", "wait 3", "send MenuButton OnMenuButton", "show");
		Assert.Contains("boards: MenuBoard\n", show.Replace("\r", ""));
		show = p.Run("send MenuMusicButton OnMusicButton", "slide MusicVolumeSlider 0.5", "slide EffectVolumeSlider 0.25", "show");
		Assert.Contains("boards: MenuBoard SoundBoard", show);
		// The sliders act on the mixer immediately: 0.5 gives MusicVolume -40 and 0.25 gives
		// EffectVolume -60. The next line requires that neither volume is saved yet.
		Assert.Contains("mixer masterVol 0 MusicVolume -40 EffectVolume -60", show);
		Assert.Contains("MusicVolume -, EffectVolume -", show);

		show = p.Run("send MusicButton OnMusicButton", "show");
		// Muting drops masterVol to -80 and saves SoundOn 0 straight away, without closing the
		// board.
		Assert.Contains("mixer masterVol -80", show);
		Assert.Contains("SoundOn 0", show);
		Assert.True(Program.Find("MenuMusicButton").GetComponent<MenuMusicButton>().m_OffImageObj.activeSelf);
		show = p.Run("send MusicButton OnMusicButton", "show");
		Assert.Contains("mixer masterVol 0", show);
		Assert.Contains("SoundOn 1", show);

		show = p.Run("send SoundBoard OnCloseButton", "wait 1", "show");
		Assert.Contains("boards: MenuBoard\n", show.Replace("\r", ""));
		// Closing SoundBoard is what writes both slider volumes to PlayerPrefs.
		Assert.Contains("MusicVolume 0.5, EffectVolume 0.25", show);
		show = p.Run("send MenuBoard OnBackButton", "wait 1", "show");
		Assert.Contains("boards: \n", show.Replace("\r", ""));
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 17: the debug save stores a snapshot under the Save keys; the debug load puts it back,
	// shows the title and closes the menu board. With no snapshot the load clears the progress.
	[Fact]
	public void DebugSaveAndLoadRestoreSnapshot()
	{
		using Play p = new Play(before: SavedGame);
		// No SaveEventInfo snapshot exists yet, so the debug load clears eventInfo and itemInfo
		// and fills itemTBL with 99.
		p.Run("wait 1", "send LoadGameButton OnLoadGameButton", "wait 3", "send MenuButton OnMenuButton", "send DebugLoadButton OnLoadButton");
		Assert.All(ApplicationController.eventInfo.Concat(ApplicationController.itemInfo), v => Assert.Equal(0, v));
		Assert.All(ApplicationController.itemTBL, v => Assert.Equal(99, v));

		using Play again = p.Relaunch();
		// The relaunch resumes from the keys SavedGame wrote, and the snapshot checks below
		// require them to still hold those values after the earlier debug load.
		again.Run("wait 1", "send LoadGameButton OnLoadGameButton", "wait 3", "send MenuButton OnMenuButton", "send DebugSaveButton OnSaveButton");
		Assert.Equal("010100000000000000000000000000", PlayerPrefs.GetString("SaveEventInfo"));
		Assert.Equal("000200000000000000000000000000", PlayerPrefs.GetString("SaveHintInfo"));
		Assert.Equal("00000010100000000000", PlayerPrefs.GetString("SaveItemInfo"));
		Assert.Equal(new[] { 6, 8, 99, 99, 99, 99 }, Enumerable.Range(1, 6).Select(i => PlayerPrefs.GetInt("SaveItem" + i)));

		again.Run("send GameController GetItem 9");
		// The statics are changed directly so the state differs from the snapshot in more than the
		// item bar.
		ApplicationController.eventInfo[5] = 1;
		ApplicationController.hintInfo[7] = 1;
		// The load must restore all three info strings exactly, drop item 9 from the bar, return
		// to the title and close the menu board.
		string show = again.Run("send DebugLoadButton OnLoadButton", "wait 1", "show");
		Assert.Contains("title shown / game hidden", show);
		Assert.Contains("boards: \n", show.Replace("\r", ""));
		Assert.Contains("item bar: 6 8 - - - -", show);
		Assert.Equal("010100000000000000000000000000", string.Concat(ApplicationController.eventInfo));
		Assert.Equal("000200000000000000000000000000", string.Concat(ApplicationController.hintInfo));
		Assert.Equal("00000010100000000000", string.Concat(ApplicationController.itemInfo));
		Assert.Empty(EngineLoop.Errors);
	}

	// Job 18: the end of input quits: OnApplicationQuit disposes the ads and the player exits 0.
	[Fact]
	public void QuitDisposesAdsAndPlayerExitsZero()
	{
		// An explicit block disposes this session before the separate player process starts.
		using (Play p = new Play()) {
			AdController ads = GameObject.FindWithTag("AdController").GetComponent<AdController>();
			// Both ad fields are private, so they are read by reflection; the video ad must exist
			// before Quit for the null check afterwards to mean anything.
			FieldInfo video = typeof(AdController).GetField("m_RewardBasedVideo", BindingFlags.Instance | BindingFlags.NonPublic);
			FieldInfo interstitial = typeof(AdController).GetField("m_Interstitial", BindingFlags.Instance | BindingFlags.NonPublic);
			Assert.NotNull(video.GetValue(ads));
			p.Quit();
			Assert.Null(video.GetValue(ads));
			Assert.Null(interstitial.GetValue(ads));
			Assert.Empty(EngineLoop.Errors);
		}

		// A fresh temporary prefs file, passed through PLAYERPREFS_FILE, keeps the child process
		// away from the prefs used by the other tests.
		string prefs = Path.Combine(Path.GetTempPath(), "quit-prefs-" + System.Guid.NewGuid().ToString("N") + ".prefs");
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(Program).Assembly.Location + "\"") {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
		};
		start.Environment["PLAYERPREFS_FILE"] = prefs;
		try {
			using Process player = Process.Start(start);
			// Closing standard input is the end of input that is expected to make the player quit
			// on its own.
			player.StandardInput.Close();
			string output = player.StandardOutput.ReadToEnd() + player.StandardError.ReadToEnd();
			// Waits up to 60 seconds; a player that never exits fails here instead of hanging the
			// test run.
			Assert.True(player.WaitForExit(60000));
			Assert.Equal(0, player.ExitCode);
			// A clean quit must print nothing on either stream.
			Assert.Equal("", output);
		} finally {
			// The temporary prefs file is removed even when an assertion above fails.
			File.Delete(prefs);
		}
	}
}
