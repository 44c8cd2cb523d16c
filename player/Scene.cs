/*
 * Builds the game's object tree in code. Launch hands Build to EngineLoop.Load and runs one frame;
 * Build makes the canvas, five side-by-side walls whose screen prefabs come from ScreenPrefab, the
 * title, game and clear groups, the root controllers and, through BuildBoards, the board prefabs
 * stored on UIController. Links are set directly or by field name through reflection, and Fill,
 * called after a group's own links are set, fills only what is still null. The names and tags
 * given here are the ones Program's lookups use.
 */
using System;
using System.Linq;
using System.Reflection;
using AutoLocalization;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part: the scene and its prefabs, built in code from the game's classes as the editor
/// would hold them. Unassigned object and art fields get blank placeholders: a child object named
/// after the field, a blank sprite or clip.
/// </summary>
public static class Scene
{
	/// <summary>Builds the scene and runs its first frame, so every Start has run: the launch.</summary>
	public static void Launch()
	{
		EngineLoop.Load(Build);
		// Main calls Launch before reading any command, so commands start after this frame.
		EngineLoop.Frame(Program.FrameTime);
	}

	/// <summary>
	/// Looks the name up in the assembly that holds ApplicationController and gives null when no
	/// such type exists, which ScreenPrefab relies on for rooms without a class of their own.
	/// </summary>
	static Type GameType(string name) => typeof(ApplicationController).Assembly.GetType(name);

	/// <summary>
	/// SetParent with false keeps the new object's local position at zero under its parent; a null
	/// parent leaves it at the root. The object stays active unless active is false.
	/// </summary>
	static GameObject Obj(string name, Transform parent, string tag = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (tag != null) {
			g.tag = tag;
		}
		g.transform.SetParent(parent, false);
		g.SetActive(active);
		return g;
	}

	static T Add<T>(string name, Transform parent, string tag = null, bool active = true) where T : Component =>
		Obj(name, parent, tag, active).AddComponent<T>();

	/// <summary>
	/// Finds the field on the target's runtime type, public or not; a misspelled name makes
	/// GetField return null and SetValue throw NullReferenceException.
	/// </summary>
	static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

	/// <summary>A text that shows its key's words in the player's language.</summary>
	static GameObject Label(string name, Transform parent, LocalizedTextKey key)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<Text>();
		Localizer localizer = g.AddComponent<Localizer>();
		// The key goes into the first field of Localizer whose type is LocalizedTextKey, found by
		// type so its name does not matter.
		Set(localizer, typeof(Localizer).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.First(f => f.FieldType == typeof(LocalizedTextKey)).Name, key);
		return g;
	}

	/// <summary>A button object with its image child, named as the game looks it up.</summary>
	static GameObject Button(string name, Transform parent, string imageName = "Image", string tag = null)
	{
		GameObject g = Obj(name, parent, tag);
		g.AddComponent<Image>();
		// The inner image object takes imageName: Image by default, ItemImage for item buttons,
		// LeftImageObj and AnswerImageObj on the hint boards.
		Obj(imageName, g.transform).AddComponent<Image>();
		return g;
	}

	/// <summary>Gives every unassigned object and art field of the game's components a placeholder.</summary>
	static void Fill(GameObject g)
	{
		// Only components on g itself are visited, not those of its children, so each group calls
		// Fill on every object that needs it.
		foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>()) {
			// Walks from the concrete class up its base classes and stops at MonoBehaviour or at
			// any class from Unity's own assembly, so only game-declared fields are filled;
			// DeclaredOnly gives each field once, at the class that declares it.
			for (Type t = mb.GetType(); t != typeof(MonoBehaviour) && t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Skips fields the editor would not serialize: those neither public nor marked
					// SerializeField.
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) {
						continue;
					}
					// m_TextObj gets a placeholder named TextObj; a name without m_ keeps all its
					// letters.
					string name = f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name;
					// An existing array is filled slot by slot with the index on the name, so a
					// null second slot of m_ItemImage becomes ItemImage1; a null array itself
					// stays null, since Placeholder gives null for array types.
					if (f.FieldType.IsArray && f.GetValue(mb) is Array a) {
						for (int i = 0; i < a.Length; i++) {
							if (a.GetValue(i) == null) {
								a.SetValue(Placeholder(f.FieldType.GetElementType(), name + i, g), i);
							}
						}
					} else if (f.GetValue(mb) == null) {
						// Only null fields change, so links set before Fill are kept; fields of
						// other types, such as strings, stay null because Placeholder gives null.
						f.SetValue(mb, Placeholder(f.FieldType, name, g));
					}
				}
			}
		}
	}

	/// <summary>
	/// Chooses by field type: a GameObject becomes a child with an Image, a Transform or
	/// RectTransform a bare child's transform, any other non-script component a child carrying that
	/// component, and an asset such as a sprite or clip a new named instance; script references and
	/// anything else get null.
	/// </summary>
	static object Placeholder(Type type, string name, GameObject parent)
	{
		if (type == typeof(GameObject)) {
			GameObject g = Obj(name, parent.transform);
			g.AddComponent<Image>();
			return g;
		}
		if (type == typeof(Transform) || type == typeof(RectTransform)) {
			return Obj(name, parent.transform).transform;
		}
		if (typeof(Component).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type)) {
			return Obj(name, parent.transform).AddComponent(type);
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type)) {
			// The asset is made with its parameterless constructor and named after the field; it
			// is attached to no object.
			UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(type);
			o.name = name;
			return o;
		}
		return null;
	}

	static GameObject Prefab(string name, Type type, string tag = null)
	{
		// The object goes through EngineLoop.MakePrefab before the component is added, and the
		// component goes on the object MakePrefab returns.
		GameObject p = EngineLoop.MakePrefab(Obj(name, null, tag));
		if (type != null) {
			p.AddComponent(type);
		}
		return p;
	}

	// ---- the scene ----

	static void Build()
	{
		Transform canvas = Obj("Canvas", null).transform;

		GameObject walls = Obj("PanelWalls", canvas);
		for (int n = 1; n <= 5; n++) {
			// Each wall is tagged with its own name, which Show's FindWithTag relies on.
			GameObject wall = Obj("PanelWall" + n, walls.transform, "PanelWall" + n);
			// side by side, as DispScene moves the walls
			wall.transform.localPosition = new Vector3((n - 1) * 1000, 0, 0);
			Component panelWall = wall.AddComponent(GameType("PanelWall" + n));
			// Made right after the wall, this canvas is the wall's child 0, which Show reads to
			// list the wall's screens.
			GameObject canvasParent = Obj("PanelWall" + n + "Canvas", wall.transform);
			canvasParent.AddComponent<PanelWallCanvas>();
			// GetFields without flags sees only public fields. RectTransform fields get this
			// wall's canvas; a field ending in Prefab gets the screen whose number is characters 8
			// to 10 of its name, so m_Screen110Prefab gives 110, and a name not shaped that way
			// throws in int.Parse.
			foreach (FieldInfo f in panelWall.GetType().GetFields()) {
				if (f.FieldType == typeof(RectTransform)) {
					f.SetValue(panelWall, canvasParent.transform);
				} else if (f.Name.EndsWith("Prefab")) {
					f.SetValue(panelWall, ScreenPrefab(int.Parse(f.Name.Substring(8, 3))));
				}
			}
		}

		// タイトル: what DispTitle shows starts hidden, so it reads the loaded data when it appears
		TitleObj title = Add<TitleObj>("TitleObj", canvas, active: false);
		TitleUIObj titleUI = Add<TitleUIObj>("TitleUIObj", canvas, active: false);
		GameObject titleText = Obj("TitleTextObj", titleUI.transform);
		titleUI.m_TitleTextObj = titleText;
		titleUI.m_EscapeGameText = Label("EscapeGameText", titleText.transform, LocalizedTextKey.EscapeGame);
		titleUI.m_TitleText = Label("TitleText", titleText.transform, LocalizedTextKey.Title);
		TitleButtonObj titleButtons = Add<TitleButtonObj>("TitleButtonObj", titleUI.transform);
		titleUI.m_TitleButtonObj = titleButtons.gameObject;
		titleButtons.m_StartButtonObj = Add<StartButton>("StartButton", titleButtons.transform).gameObject;
		titleButtons.m_StartButtonTextObj = Label("StartButtonText", titleButtons.m_StartButtonObj.transform, LocalizedTextKey.BtnPlayStart);
		titleButtons.m_LoadButtonObj = Add<LoadGameButton>("LoadGameButton", titleButtons.transform).gameObject;
		titleButtons.m_LoadButtonTextObj = Label("LoadButtonText", titleButtons.m_LoadButtonObj.transform, LocalizedTextKey.BtnLoadGame);
		titleButtons.m_MoveButtonObj = Button("MoveButton", titleButtons.transform);
		GameObject howToPlay = Add<HowToPlayButton>("HowToPlayButton", titleButtons.transform).gameObject;
		titleButtons.m_HowToPlayButtonTextObj = Label("HowToPlayButtonText", howToPlay.transform, LocalizedTextKey.BtnHowToPlay);
		titleUI.m_LanguageButtonObj = Add<LanguageButton>("LanguageButton", titleUI.transform).gameObject;
		titleUI.m_MyAdsBannerButtonObj = Add<MyAdsBannerButton>("MyAdsBannerButton", titleUI.transform).gameObject;
		// Fill runs after the explicit links above, so only title fields still unset get
		// placeholders; the buttons' own components are not visited.
		Fill(titleButtons.gameObject);
		Fill(titleUI.gameObject);

		GameObject obakes = Obj("TitleObakeObj", canvas, "TitleObake");
		TitleObakeObj titleObake = obakes.AddComponent<TitleObakeObj>();
		// Six inactive ghosts, each with an Image and the TitleObake class of its number, are
		// linked by name, so TitleObake3 goes to m_Obake3Obj.
		for (int n = 1; n <= 6; n++) {
			GameObject obake = Obj("TitleObake" + n, obakes.transform, active: false);
			obake.AddComponent<Image>();
			obake.AddComponent(GameType("TitleObake" + n));
			Set(titleObake, "m_Obake" + n + "Obj", obake);
		}

		// ゲーム画面
		GameObject game = Obj("GameObj", canvas, active: false);
		GameObject menuButton = Add<MenuButton>("MenuButton", game.transform).gameObject;
		// Both arrows carry the MoveButton tag.
		Button("LeftButton", game.transform, tag: "MoveButton").AddComponent<LeftButton>();
		Button("RightButton", game.transform, tag: "MoveButton").AddComponent<RightButton>();
		Add<HintButton>("HintButton", game.transform);
		ItemObj itemBar = Add<ItemObj>("ItemObj", game.transform);
		// The slot count is the length of the array ItemObj already holds; slots sit 150 apart
		// from -375, so slot 0 is at -375 and slot 1 at -225.
		for (int i = 0; i < itemBar.m_ItemImage.Length; i++) {
			itemBar.m_ItemImage[i] = Add<Image>("Item" + (i + 1), itemBar.transform);
			itemBar.m_ItemImage[i].transform.localPosition = new Vector3(-375 + 150 * i, 0, 0);
		}
		// Fill visits each direct child of the game group, not the group object itself.
		foreach (Transform child in game.transform) {
			Fill(child.gameObject);
		}

		// クリア画面
		ClearObj clear = Add<ClearObj>("ClearObj", canvas, active: false);
		clear.m_TextObj = Obj("TextObj", clear.transform);
		Label("CongratsText", clear.m_TextObj.transform, LocalizedTextKey.Congrats);
		Label("EscapeSuccessText", clear.m_TextObj.transform, LocalizedTextKey.EscapeSuccess);
		Fill(Add<ClearButtonObj>("ClearButtonObj", clear.transform).gameObject);
		Fill(Add<ShareButton>("ShareButton", clear.transform).gameObject);
		// This banner button and EffectController below are not passed to Fill, so their unset
		// fields stay null.
		Add<BrarodexBannerButton>("BrarodexBannerButton", clear.transform);
		Fill(clear.gameObject);

		// コントローラー
		Transform boards = Obj("Boards", canvas).transform;
		// UIController sits at the root, tagged so Program and AdController can find it with
		// FindWithTag.
		UIController ui = Add<UIController>("UIController", null, "UIController");
		ui.m_PanelWallsObj = walls;
		ui.m_TitleObj = title.gameObject;
		ui.m_TitleUIObj = titleUI.gameObject;
		ui.m_TitleButtonObj = titleButtons.gameObject;
		ui.m_GameObj = game;
		ui.m_ClearObj = clear.gameObject;
		ui.m_AdPanelObj = Obj("AdPanelObj", canvas, active: false);
		ui.m_MenuButtonObj = menuButton;
		// Boards becomes UIController's canvasParent, the object Show lists as boards.
		ui.canvasParent = (RectTransform)boards;
		// BuildBoards runs after the UI links are set and stores each board prefab on ui.
		BuildBoards(ui);

		ApplicationController app = Add<ApplicationController>("ApplicationController", null, "ApplicationController");
		app.setVersionNo = 1;
		Fill(app.gameObject);

		GameplayController gameplay = Add<GameplayController>("GameController", null, "GameController");
		gameplay.m_PanelWallsObj = walls;
		gameplay.m_ItemObj = itemBar.gameObject;
		Fill(gameplay.gameObject);
		// Coming after Fill, this line finds m_AudioSource already holding its placeholder if it
		// was unassigned, and gives it a clip named BGM; Show reports this source as music playing
		// or stopped.
		gameplay.m_AudioSource.clip = new AudioClip { name = "BGM" };

		Fill(Add<AudioMixerController>("AudioMixerController", null, "AudioMixerController").gameObject);
		Add<EffectController>("EffectController", null, "EffectController");
		Fill(Add<AdController>("AdController", null, "AdController").gameObject);
		Set(Add<ReviewManager>("ReviewManager", null), "_androidID", "com.milavo.escapegame.trickortreat");

		// The pool and both flame prefabs carry the name or tag CandleEffect; the prefabs have no
		// game component, and Show counts objects with that tag.
		SpawnPool pool = Add<SpawnPool>("CandleEffect", null);
		pool.poolName = "CandleEffect";
		pool.m_Prefabs = new[] { "Eff_Screen410Candle_Flame", "Eff_Screen445Candle_Flame" }
			.Select(flame => Prefab(flame, null, "CandleEffect").transform).ToArray();
	}

	/// <summary>The solved door of each of the five door rooms 380 to 384, as the chain expects.</summary>
	static readonly Screen380.SeikaiDoorTag[] s_Doors = {
		Screen380.SeikaiDoorTag.RightDoor, Screen380.SeikaiDoorTag.LeftDoor, Screen380.SeikaiDoorTag.LeftDoor,
		Screen380.SeikaiDoorTag.RightDoor, Screen380.SeikaiDoorTag.RightDoor,
	};

	/// <summary>Where the items lie: the screen, the item; the red crystal is had with the broom selected.</summary>
	static readonly (int screen, int item)[] s_Items = {
		(200, Const.Item.HOUKI), (300, Const.Item.MEMO2), (131, Const.Item.HASAMI), (141, Const.Item.KEY1),
		(241, Const.Item.HAMMER), (251, Const.Item.HAT), (271, Const.Item.HANKACHI), (281, Const.Item.CRYSTAL_WHITE),
		(291, Const.Item.LAST_KEY), (431, Const.Item.CRYSTAL_BLUE), (411, Const.Item.CRYSTAL_RED), (471, Const.Item.MATCH),
	};

	static GameObject ScreenPrefab(int no)
	{
		// Rooms 381 to 384 use Screen380 when no class of their own is found; any other number
		// without a class gives a prefab with no screen component.
		Type type = GameType("Screen" + no) ?? (no > 380 && no <= 384 ? typeof(Screen380) : null);
		// Only screen 300 gets a tag, Screen300.
		GameObject p = Prefab("Screen" + no, type, no == 300 ? "Screen300" : null);
		// Screen 380 itself also enters here. The door index is no - 380, so room 382 gets door 2,
		// LeftDoor from s_Doors, and leads to 383.
		if (type == typeof(Screen380)) {
			Screen380 room = p.GetComponent<Screen380>();
			room.m_DoorNo = no - 380;
			room.m_DoorTag = s_Doors[no - 380];
			room.m_MoveToScreenNo = no + 1;
		}
		// Only screen classes with a public m_LockImageObj field get a LockImageObj child; a null
		// type skips this through ?.
		if (type?.GetField("m_LockImageObj") is FieldInfo lockField) {
			GameObject lockImage = Obj("LockImageObj", p.transform);
			lockImage.AddComponent<Image>();
			lockImage.AddComponent<LockImageObj>();
			lockField.SetValue(p.GetComponent(type), lockImage);
		}
		// One GetItemButton per s_Items entry for this screen; each records HOUKI as its use item,
		// but only CRYSTAL_RED sets m_OnUseItem.
		foreach ((int screen, int item) in s_Items.Where(i => i.screen == no)) {
			GetItemButton get = Button("GetItemButton", p.transform, "ItemImage").AddComponent<GetItemButton>();
			get.m_ItemNo = item;
			get.m_OnUseItem = item == Const.Item.CRYSTAL_RED;
			get.m_UseItemNo = Const.Item.HOUKI;
		}
		if (no == 110) {
			ScreenGetItem get = Add<ScreenGetItem>("ScreenGetItem", p.transform);
			get.m_ItemNo = Const.Item.MEMO1;
			get.m_ScreenImage = Add<RawImage>("ScreenImage", get.transform);
			get.m_BeforeImage = "Screen110/memo1";
			get.m_AfterImage = "Screen110/memo1_taken";
		}
		// Screen 290 takes KEY1, unlocks SHIKAKE17 on PanelWall2 and opens 291; screen 371 takes
		// LAST_KEY, unlocks DOOR on PanelWall3 and opens 372.
		if (no == 290 || no == 371) {
			UseKeyButton key = Add<UseKeyButton>("UseKeyButton", p.transform);
			key.m_ItemKeyNo = no == 290 ? Const.Item.KEY1 : Const.Item.LAST_KEY;
			key.m_UnlockEventNo = no == 290 ? Const.Event.SHIKAKE17 : Const.Event.DOOR;
			key.m_TagName = no == 290 ? UseKeyButton.PanelWallTag.PanelWall2 : UseKeyButton.PanelWallTag.PanelWall3;
			key.m_UnlockScreenNo = no + 1;
		}
		// Fill runs last so the links set above are kept.
		Fill(p);
		return p;
	}

	// ---- the boards ----

	static void BuildBoards(UIController ui)
	{
		// The menu board gets ScreenOnBack, its text, a tagged music button that is filled, and
		// two debug buttons left unfilled.
		GameObject menu = Prefab("MenuBoard", typeof(MenuBoard));
		menu.AddComponent<ScreenOnBack>();
		Label("MenuText", menu.transform, LocalizedTextKey.Menu);
		Fill(Add<MenuMusicButton>("MenuMusicButton", menu.transform, "MenuMusicButton").gameObject);
		Add<DebugSaveButton>("DebugSaveButton", menu.transform);
		Add<DebugLoadButton>("DebugLoadButton", menu.transform);
		ui.m_MenuBoardPrefab = menu;

		HintBase howToPlay = HintBoard("HowToPlayBoard", 5);
		for (int i = 0; i < 5; i++) {
			// Keys step by two because titles and tips alternate in LocalizedTextKey: page 2 uses
			// HelpTitle1 + 4, which is HelpTitle3, and HelpTips1 + 4, which is HelpTips3.
			Label("HelpTitle" + (i + 1), howToPlay.m_PageObj[i].transform, LocalizedTextKey.HelpTitle1 + 2 * i);
			Label("HelpTips" + (i + 1), howToPlay.m_PageObj[i].transform, LocalizedTextKey.HelpTips1 + 2 * i);
		}
		ui.m_HowToPlayBoardPrefab = howToPlay.gameObject;

		// ヒント: page 0 is the first, each later page the hint of one trick, and screen 130 opens at its page
		HintBase hint = HintBoard("HintBoard", 3, "HintBoard");
		hint.m_OnHint = true;
		hint.m_OnAnswer = true;
		hint.m_HintScreenNo = 130;
		hint.m_StartPageNo = 1;
		hint.m_HintNo = new[] { Const.Hint.SHIKAKE3, Const.Hint.SHIKAKE7 };
		// Replaces the { 0 } that HintBoard sets; the two page numbers sit in the same order as
		// the two m_HintNo entries.
		hint.m_SaveHintPageNo = new[] { 1, 2 };
		ui.m_HintBoardPrefab = hint.gameObject;

		HintBase answer = HintBoard("AnswerBoard", 1);
		Label("AnswerText", answer.m_PageObj[0].transform, LocalizedTextKey.Answer);
		ui.m_AnswerBoardPrefab = answer.gameObject;

		GameObject language = Board("LanguageBoard", typeof(LanguageBoard));
		Label("LanguageText", language.transform, LocalizedTextKey.Language);
		ui.m_LanguageBoardPrefab = language;

		SoundBoard sound = Prefab("SoundBoard", typeof(SoundBoard)).GetComponent<SoundBoard>();
		sound.m_MusicTitleTextObj = Label("MusicTitleText", sound.transform, LocalizedTextKey.Music);
		sound.m_SoundTitleTextObj = Label("SoundTitleText", sound.transform, LocalizedTextKey.Sound);
		// Each slider records the sound board and the name of its handler method.
		sound.m_MusicVolumeSlider = Slider("MusicVolumeSlider", sound, "OnValueChangeMusicSlider");
		sound.m_EffectVolumeSlider = Slider("EffectVolumeSlider", sound, "OnValueChangeSoundSlider");
		Fill(Add<MusicButton>("MusicButton", sound.transform).gameObject);
		Fill(sound.gameObject);
		ui.m_SoundBoardPrefab = sound.gameObject;

		// Zoom boards have no labels; only the item one is tagged.
		ui.m_ZoomItemBoardPrefab = Board("ZoomItemBoard", typeof(ZoomItemBoard), "ZoomItemBoard");
		ui.m_ZoomMemoBoardPrefab = Board("ZoomMemoBoard", typeof(ZoomMemoBoard));
		ui.m_ZoomBookBoardPrefab = Board("ZoomBookBoard", typeof(ZoomBookBoard));
		ui.m_ZoomObakeBookBoardPrefab = Board("ZoomObakeBookBoard", typeof(ZoomObakeBookBoard));

		ui.m_WatchAdsBoardPrefab = WatchAdsBoard("WatchAdsBoard", typeof(WatchAdsBoard));
		ui.m_WatchAdsAnswerBoardPrefab = WatchAdsBoard("WatchAdsAnswerBoard", typeof(WatchAdsAnswerBoard));

		GameObject newGame = Board("NewGameKakuninBoard", typeof(NewGameKakuninBoard));
		Label("LostDataText", newGame.transform, LocalizedTextKey.LostData);
		Label("WantToProceedText", newGame.transform, LocalizedTextKey.WantToProceed);
		ui.m_NewGameKakuninBoardPrefab = newGame;

		// Filled after its two texts are linked, so only the remaining fields get placeholders.
		ErrorMovieAdBoard error = Prefab("ErrorAdsBoard", typeof(ErrorMovieAdBoard)).GetComponent<ErrorMovieAdBoard>();
		error.m_Text1Obj = Label("Text1", error.transform, LocalizedTextKey.AdsError);
		error.m_Text2Obj = Label("Text2", error.transform, LocalizedTextKey.TryAgain);
		Fill(error.gameObject);
		ui.m_ErrorAdsBoardPrefab = error.gameObject;
	}

	static GameObject Board(string name, Type type, string tag = null)
	{
		GameObject p = Prefab(name, type, tag);
		Fill(p);
		return p;
	}

	/// <summary>A watch-ads board: its question and its internet notice.</summary>
	static GameObject WatchAdsBoard(string name, Type type)
	{
		GameObject p = Prefab(name, type);
		// Set is used because the two text fields are found by name on whichever board class is
		// passed.
		Set(p.GetComponent(type), "m_TextObj", Label("Text", p.transform, LocalizedTextKey.WatchAds));
		Set(p.GetComponent(type), "m_NetTextObj", Label("NetText", p.transform, LocalizedTextKey.AdsInternet));
		Fill(p);
		return p;
	}

	/// <summary>A board of pages with its arrows and answer button, closed through ScreenOnBack.</summary>
	static HintBase HintBoard(string name, int pages, string tag = null)
	{
		HintBase board = Prefab(name, typeof(HintBase), tag).GetComponent<HintBase>();
		board.gameObject.AddComponent<ScreenOnBack>();
		board.m_PageObj = new GameObject[pages];
		for (int i = 0; i < pages; i++) {
			// Pages are named Page0 upward and get no component.
			board.m_PageObj[i] = Obj("Page" + i, board.transform);
		}
		// The default save-page list; the hint board replaces it.
		board.m_SaveHintPageNo = new[] { 0 };
		// The right arrow is built apart from the other two: a bare HintRightButton object whose
		// child RightImageObj is itself a full button with its own Image child.
		GameObject right = Obj("HintRightButton", board.transform);
		right.AddComponent<HintRightButton>();
		Button("RightImageObj", right.transform);
		Button("HintLeftButton", board.transform, "LeftImageObj").AddComponent<HintLeftButton>();
		Button("HintAnswerButton", board.transform, "AnswerImageObj").AddComponent<HintAnswerButton>();
		return board;
	}

	static Slider Slider(string name, MonoBehaviour target, string method)
	{
		Slider slider = Add<Slider>(name, target.transform);
		slider.m_OnValueChangedTarget = target;
		slider.m_OnValueChangedMethod = method;
		return slider;
	}
}
