/*
 * Holds the game's shared state in static fields and sets it up once when the scene starts. Start
 * runs its steps in a fixed order: the aspect check, the default puzzle values, loading settings
 * and progress from PlayerPrefs, and switching the display language. Only after that does it tell
 * the UI and audio controllers, by SendMessage to tagged objects, to show the title and apply the
 * sound settings. Progress arrays are stored as strings with one digit per element and are parsed
 * back one character at a time. DeleteDataProc clears the same progress keys and restores the same
 * defaults that a missing key gives on load.
 */
using UnityEngine;
using UnityEngine.UI;
using AutoLocalization;						// AutoLocalizationの多言語対応

// ゲームの状態を制御するアプリケーションコントローラー
public class ApplicationController : MonoBehaviour {

    /// <summary>
    /// Version number set in the Inspector; DataLoadProc raises the stored version to this value
    /// when the stored one is lower.
    /// </summary>
    public int setVersionNo;                            //バージョン管理
    public GameObject m_DebugObj;                       //デバッグ用ボタン管理オブジェクト
    public Text m_DebugScreenText;                      //デバッグ用画面表示テキスト

	public static int versionNo;						//バージョン管理
	public static int soundOn;								//サウンド設定

	public static int language;								//言語設定

	public static float musicVolume;						//背景音量
	public static float effectVolume;						//効果音量

	/// <summary>
	/// Falls back to Const.SaveGame.DATA_NASHI when no key exists, and DeleteDataProc sets it back
	/// to that value.
	/// </summary>
	public static int saveGameOn;							//セーブデータがあるかフラグ
	
	public static bool onAspect34;                          //iPadのアスペクト比判定

    /// <summary>
    /// Each of these progress arrays is saved as a string with one digit per element, so every
    /// value must stay within 0 to 9, and a 30-element array needs a stored string of at least 30
    /// characters.
    /// </summary>
    public static int[] eventInfo = new int[30];            //ゲームイベント状況
    public static int[] itemInfo = new int[20];             //アイテム状況
    public static int[] hintInfo = new int[30];             //ヒント状況
	/// <summary>
	/// Six inventory slots; a slot with no stored key is left at 99 by both DataLoadProc and
	/// DeleteDataProc.
	/// </summary>
	public static int[] itemTBL = new int[6];				//持ち物の番号取得用テーブル

    /// <summary>
    /// DebugLoadButton uses the lengths of the first three as loop bounds when it copies the saved
    /// slot into the live arrays, so each must match the length of the live array it mirrors.
    /// </summary>
    public static int[] saveEventInfo = new int[30];        //セーブデータ
    public static int[] saveItemInfo = new int[20];         //セーブデータ
    public static int[] saveHintInfo = new int[30];         //セーブデータ
    public static int[] saveItemTBL = new int[6];           //セーブデータ

	public static int panelWallNo;							//パネルウォールの管理

	public static int minamiCurtainOpen;					//行燈とカーテン問題
	public static int nishiCurtainOpen;

	public static int[] tamagoStatus = new int[4];			//たまごの破壊状況

	public static int[] candleStatus = new int[3];			//蝋燭の状況
	
	public static bool onTitleObake;						//最初のおばけ表示制御
	public static bool onStart;								//ゲームスタートフラグ

	public static int nowScreenNo;							//現在の画面番号
	public static int beforeScreenNo;						//１つ前の画面番号

	public static int[] shikake24Pass = new int[5];			//仕掛け24の結果保存

	public static int[] hatStatus = new int[5];				//仕掛け27の結果保存
	public static int[] crystalStatus = new int[5];			//仕掛け30の結果保存

	/// <summary>
	/// These strings are never read from PlayerPrefs; NoSaveGameDataInit gives them their starting
	/// values on every launch and on every data deletion.
	/// </summary>
	public static string shikake3Pass;						//仕掛け３のパスワード待避用
	public static string shikake8Pass;						//仕掛け８のパスワード待避用
	public static string shikake11Pass;						//仕掛け１１のパスワード待避用
	public static string shikake14Pass;						//仕掛け１４のパスワード待避用
	public static string shikake16Pass;						//仕掛け１６のパスワード待避用
	public static string shikake20Pass;						//仕掛け２０のパスワード待避用

	public static int hintNo;								//ヒント番号

	/// <summary>
	/// Order matters here: LocalizeProc reads language, which DataLoadProc sets, and the audio
	/// messages use soundOn and the volumes loaded just before. FindWithTag returns null when no
	/// object has the tag, so each tagged controller must exist in the scene or this throws.
	/// </summary>
	void Start () {
        //初期化作業
        Input.multiTouchEnabled = false;            //マルチタッチを無効に設定
		SetAspect();								//Aspect比検知
        NoSaveGameDataInit();                       //セーブデータなし時初期化
		DataLoadProc();	                            //データロード作業
		LocalizeProc();	                            //多言語対応

        GameObject.FindWithTag("UIController").SendMessage ("DispTitle");	//タイトル画面表示
		if (soundOn == Const.Sound.SOUND_ON) {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("UnmuteSoundVolume");	//サウンドオン！
		} else {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("MuteSoundVolume");	//サウンドオフ！
		}

		// The volumes are sent after the mute choice but set separate mixer parameters, so a muted
		// master stays muted.
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("SetMusicVolumeValue", musicVolume);		//サウンドの音量調節
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("SetEffectVolumeValue", effectVolume);		//サウンドの音量調節
       
		m_DebugObj.SetActive(false);               //デバッグ用オブジェクトは非表示に設定
	}

	void Update () {

	}

	void SetAspect(){

		GetAspect getaspect = new GetAspect ();					//Aspectチェック
		onAspect34 = getaspect.CheckAspect34 ();				//たて３：よこ４のiPadかチェック

	}

	//No Save Data を経由した
	void NoSaveGameDataInit(){

		// Starting values, not loaded from PlayerPrefs; each string keeps the length given here,
		// for example five characters for shikake3Pass and three for shikake16Pass.
		shikake3Pass = "00000";				//仕掛け３のパスワード初期化
		shikake8Pass = "0000";				//仕掛け８のパスワード初期化
		shikake11Pass = "0000";				//仕掛け１１のパスワード初期化
		shikake14Pass = "14534";			//仕掛け１４のパスワード初期化
		shikake16Pass = "000";				//仕掛け１６のパスワード初期化
		shikake20Pass = "0000";				//仕掛け２０のパスワード初期化

		//それぞれのロック解除情報の初期化
		for (int cnt = 0;cnt < shikake24Pass.Length;cnt ++) {
			shikake24Pass [cnt] = 0;
		}

		// hatStatus and crystalStatus start as fixed orderings of 0 to 4; the loop above resets
		// only shikake24Pass.
		hatStatus[0] = 3;
		hatStatus[1] = 4;
		hatStatus[2] = 1;
		hatStatus[3] = 0;
		hatStatus[4] = 2;

		crystalStatus[0] = 0;
		crystalStatus[1] = 1;
		crystalStatus[2] = 4;
		crystalStatus[3] = 2;
		crystalStatus[4] = 3;

	}

	/// <summary>
	/// Tells the AdController to release ad resources when the application quits; an object tagged
	/// AdController must exist for FindWithTag to return it.
	/// </summary>
	void OnApplicationQuit(){
		GameObject.FindWithTag ("AdController").SendMessage ("DisposeResourceAds");
	}

    /// <summary>
    /// Every entry follows the same pattern: read the key if PlayerPrefs has it, otherwise use a
    /// default. A fresh install therefore gets sound on, both volumes at 1.0, no save, all flags
    /// off and panel wall 1.
    /// </summary>
    void DataLoadProc() {
		string tmpKeyName;

        //バージョン管理
		tmpKeyName = Const.PlayerPrefsKey.VersionNo;
        // A stored version lower than setVersionNo is raised and saved without resetting progress,
        // while an equal or higher stored version is kept as read. With no key, setVersionNo is
        // written and saved at once.
        if (PlayerPrefs.HasKey(tmpKeyName) == true) {
			versionNo = PlayerPrefs.GetInt(tmpKeyName);

            //コードで管理しているバージョン番号を上回っていたら、バージョンを上げる
            if (versionNo < setVersionNo) {

                //ステータスのリセットは行わない
                //セーブデータがあった時はそれを使用させて、スタッフがまだ確認用でプレイしている時などにバージョンを上げるとゲーム進行が止まるので

                versionNo = setVersionNo;
				PlayerPrefs.SetInt (tmpKeyName, versionNo);
				PlayerPrefs.Save();
            }
        } else {
            versionNo = setVersionNo;
			PlayerPrefs.SetInt(tmpKeyName, versionNo);
            PlayerPrefs.Save();
        }

        //サウンドON/OFF
		tmpKeyName = Const.PlayerPrefsKey.SoundOn;
        if (PlayerPrefs.HasKey(tmpKeyName)) {
			soundOn = PlayerPrefs.GetInt(tmpKeyName);
        } else {
            soundOn = Const.Sound.SOUND_ON;
        }

		//背景音量
		tmpKeyName = Const.PlayerPrefsKey.MusicVolume;
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			musicVolume = PlayerPrefs.GetFloat(tmpKeyName);
		} else {
			musicVolume = 1.0f;
		}

		//効果音量
		tmpKeyName = Const.PlayerPrefsKey.EffectVolume;
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			effectVolume = PlayerPrefs.GetFloat(tmpKeyName);
		} else {
			effectVolume = 1.0f;
		}


		//セーブゲームがあるかどうか
		tmpKeyName = Const.PlayerPrefsKey.SaveGameOn;
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			saveGameOn = PlayerPrefs.GetInt(tmpKeyName);
		} else {
			saveGameOn = Const.SaveGame.DATA_NASHI;//初期化
		}

        //イベント進行状況
		tmpKeyName = Const.PlayerPrefsKey.EventInfo;
        if (PlayerPrefs.HasKey(tmpKeyName)) {
			// Each character becomes one element: a stored value starting "012" gives
			// eventInfo[0]=0, [1]=1, [2]=2. A non-digit character makes int.Parse throw, and a
			// string shorter than the array makes Substring throw.
			string tmpEventInfo = PlayerPrefs.GetString (tmpKeyName);
            for (int i = 0; i < eventInfo.Length; i++) {
				eventInfo[i] = int.Parse(tmpEventInfo.Substring(i, 1));
			}
        } else {
            for (int i = 0; i < eventInfo.Length; i++) {
                eventInfo[i] = Const.EventInfo.OFF;
            }
        }

        //ヒント状況
		tmpKeyName = Const.PlayerPrefsKey.HintInfo;
        if (PlayerPrefs.HasKey(tmpKeyName)) {
			string tmpHintInfo = PlayerPrefs.GetString (tmpKeyName);
            for (int i = 0; i < hintInfo.Length; i++) {
				hintInfo[i] = int.Parse(tmpHintInfo.Substring(i, 1));
            }
        } else {
            for (int i = 0; i < hintInfo.Length; i++) {
                hintInfo[i] = Const.HintInfo.OFF;
            }
        }

        //アイテム状況
		tmpKeyName = Const.PlayerPrefsKey.ItemInfo;
        if (PlayerPrefs.HasKey(tmpKeyName)) {
			string tmpItemInfo = PlayerPrefs.GetString (tmpKeyName);
            for (int i = 0; i < itemInfo.Length; i++) {
				itemInfo[i] = int.Parse(tmpItemInfo.Substring(i, 1));
            }
        } else {
            for (int i = 0; i < itemInfo.Length; i++) {
                itemInfo[i] = Const.ItemInfo.NO_ITEM;
            }
        }


        //持ち物の番号取得用テーブル
        for (int i = 0; i < itemTBL.Length; i++) {
			itemTBL [i] = 99;
        }

		//セーブ用：持ち物の番号取得用テーブル 0
		tmpKeyName = Const.PlayerPrefsKey.Item1;
        if (PlayerPrefs.HasKey(tmpKeyName)) {
			itemTBL [0] = PlayerPrefs.GetInt (tmpKeyName);
        }
		//セーブ用：持ち物の番号取得用テーブル 1
		tmpKeyName = Const.PlayerPrefsKey.Item2;
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			itemTBL [1] = PlayerPrefs.GetInt (tmpKeyName);
		}
		//セーブ用：持ち物の番号取得用テーブル 2
		tmpKeyName = Const.PlayerPrefsKey.Item3;
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			itemTBL [2] = PlayerPrefs.GetInt (tmpKeyName);
		}
		//セーブ用：持ち物の番号取得用テーブル 3
		tmpKeyName = Const.PlayerPrefsKey.Item4;
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			itemTBL [3] = PlayerPrefs.GetInt (tmpKeyName);
		}
		//セーブ用：持ち物の番号取得用テーブル 4
		tmpKeyName = Const.PlayerPrefsKey.Item5;
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			itemTBL [4] = PlayerPrefs.GetInt (tmpKeyName);
		}
		//セーブ用：持ち物の番号取得用テーブル 5
		tmpKeyName = Const.PlayerPrefsKey.Item6;
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			itemTBL [5] = PlayerPrefs.GetInt (tmpKeyName);
		}

		//パネルの画像番号
		tmpKeyName = Const.PlayerPrefsKey.PanelWallNo;
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			panelWallNo = PlayerPrefs.GetInt (tmpKeyName);
		} else {
			panelWallNo = 1;
		}

		//言語
		tmpKeyName = Const.PlayerPrefsKey.Language;
		// A stored language choice wins. Otherwise the device language is mapped, with Chinese and
		// ChineseSimplified both giving simplified Chinese and any unlisted language giving
		// English; the mapped value is not written back to PlayerPrefs here.
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			language = PlayerPrefs.GetInt (tmpKeyName);
		} else {
			//言語の自動取得～サポートしている言語はこちらを利用
			if (Application.systemLanguage == SystemLanguage.Japanese) {
				language = Const.Language.JAPANESE;
			} else if (Application.systemLanguage == SystemLanguage.ChineseSimplified
			           || Application.systemLanguage == SystemLanguage.Chinese) {
				language = Const.Language.CHINESE_SIMPLIFIED;
			} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
				language = Const.Language.CHINESE_TRADITIONAL;
			} else if (Application.systemLanguage == SystemLanguage.Korean) {
				language = Const.Language.KOREAN;
			} else if (Application.systemLanguage == SystemLanguage.Spanish) {
				language = Const.Language.SPANISH;
			} else if (Application.systemLanguage == SystemLanguage.German) {
				language = Const.Language.GERMAN;
			} else if (Application.systemLanguage == SystemLanguage.French) {
				language = Const.Language.FRENCH;
			} else if (Application.systemLanguage == SystemLanguage.Russian) {
				language = Const.Language.RUSSIAN;
			} else if (Application.systemLanguage == SystemLanguage.Italian) {
				language = Const.Language.ITALIAN;
			} else if (Application.systemLanguage == SystemLanguage.Portuguese) {
				language = Const.Language.PORTUGUESE;
			} else if (Application.systemLanguage == SystemLanguage.Arabic) {
				language = Const.Language.ARABIC;
            } else {
				language = Const.Language.ENGLISH;
			}
		}

		//たまごの破壊状況
		tmpKeyName = Const.PlayerPrefsKey.TamagoStatus;
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			string tmpTamagoInfo = PlayerPrefs.GetString (tmpKeyName);
			for (int i = 0; i < tamagoStatus.Length; i++) {
				tamagoStatus[i] = int.Parse(tmpTamagoInfo.Substring(i, 1));
			}
		} else {
			for (int i = 0; i < tamagoStatus.Length; i++) {
				tamagoStatus[i] = Const.TamagoStatusBreak.OFF;
			}
		}

		//南の襖の状況（行燈の影絵が終わっているかどうかと等価）
		//はじめは開いてる状況
		tmpKeyName = Const.PlayerPrefsKey.MinamiCurtainOpen;
		// With no key, the south curtain starts open and the west one starts closed;
		// DeleteDataProc restores the same pair.
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			minamiCurtainOpen = PlayerPrefs.GetInt (tmpKeyName);
		} else {
			minamiCurtainOpen = Const.Curtain.OPEN;
		}
		//西の襖の状況
		//はじめは閉まってる状況
		tmpKeyName = Const.PlayerPrefsKey.NishiCurtainOpen;
		if (PlayerPrefs.HasKey(tmpKeyName)) {
			nishiCurtainOpen = PlayerPrefs.GetInt (tmpKeyName);
		} else {
			nishiCurtainOpen = Const.Curtain.CLOSE;
		}

		//蝋燭の状況
		tmpKeyName = Const.PlayerPrefsKey.CandleStatus;
		if (PlayerPrefs.HasKey (tmpKeyName)) {
			string tmpCandleStatus = PlayerPrefs.GetString (tmpKeyName);
			for (int i = 0; i < candleStatus.Length; i++) {
				candleStatus[i] = int.Parse (tmpCandleStatus.Substring (i, 1));
			}
		} else {
			for (int i = 0; i < candleStatus.Length; i++) {
				candleStatus[i] = Const.CandleFire.OFF;
			}
		}
    }

    /// <summary>
    /// Clears progress both in memory and in PlayerPrefs, using the same defaults as a missing key
    /// in DataLoadProc. The version, sound, volume and language keys are left as they are, so
    /// settings survive a reset.
    /// </summary>
    void DeleteDataProc() {
        // Restores the password strings and puzzle arrays first, since DataLoadProc never reloads
        // them.
        NoSaveGameDataInit(); 

        //セーブゲームがあるかどうか
       	PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.SaveGameOn);
		saveGameOn = Const.SaveGame.DATA_NASHI;//初期化

        PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.EventInfo);  //イベント進行状況
        for (int i = 0; i < eventInfo.Length; i++) {
            eventInfo[i] = Const.EventInfo.OFF;
        }
        PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.HintInfo);   //ヒント状況
        for (int i = 0; i < hintInfo.Length; i++) {
            hintInfo[i] = Const.HintInfo.OFF;
        }
        PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.ItemInfo);   //アイテム状況
        for (int i = 0; i < itemInfo.Length; i++) {
            itemInfo[i] = Const.ItemInfo.NO_ITEM;
        }

        //持ち物の番号取得用テーブル
        for (int i = 0; i < itemTBL.Length; i++) {
            itemTBL[i] = 99;
        }
		//セーブ用：持ち物の番号取得用テーブル 0
		PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.Item1);
		//セーブ用：持ち物の番号取得用テーブル 1
		PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.Item2);
		//セーブ用：持ち物の番号取得用テーブル 2
		PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.Item3);
		//セーブ用：持ち物の番号取得用テーブル 3
		PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.Item4);
		//セーブ用：持ち物の番号取得用テーブル 4
		PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.Item5);
		//セーブ用：持ち物の番号取得用テーブル 5
		PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.Item6);

		//パネルの画像番号
		PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.PanelWallNo);
		panelWallNo = 1;

		//たまごの破壊状況
		PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.TamagoStatus);
		for (int i = 0; i < tamagoStatus.Length; i++){		//初期状況に戻す
			tamagoStatus[i] = Const.TamagoStatusBreak.OFF;
		}

		//行燈とカーテン問題
		PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.MinamiCurtainOpen);
		minamiCurtainOpen = Const.Curtain.OPEN;
		PlayerPrefs.DeleteKey(Const.PlayerPrefsKey.NishiCurtainOpen);
		nishiCurtainOpen = Const.Curtain.CLOSE;

		//蝋燭の状況
		PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.CandleStatus);
		for (int i = 0; i < candleStatus.Length; i++) {
			candleStatus [i] = Const.CandleFire.OFF;
		}
    }


    //多言語対応処理（画面に表示されている文字の言語を切り替える処理）
    void LocalizeProc() {
        //多言語対応処理

		if (language == Const.Language.JAPANESE) {
			// Maps the stored language code to the localization library's enum; any value not
			// matched in this chain, including an unknown stored code, selects English.
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Japanese);
		} else if (language == Const.Language.CHINESE_SIMPLIFIED) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.ChineseSimplified);
		} else if (language == Const.Language.CHINESE_TRADITIONAL) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.ChineseTraditional);
		} else if (language == Const.Language.KOREAN) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Korean);
		} else if (language == Const.Language.SPANISH) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Spanish);
		} else if (language == Const.Language.GERMAN) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.German);
		} else if (language == Const.Language.FRENCH) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.French);
		} else if (language == Const.Language.RUSSIAN) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Russian);
		} else if (language == Const.Language.ITALIAN) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Italian);
		} else if (language == Const.Language.PORTUGUESE) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Portuguese);
		} else {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.English);
		}
    }
}
