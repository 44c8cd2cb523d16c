/*
 * Debug button that restores progress from the separate save-slot keys in PlayerPrefs into
 * ApplicationController's live arrays, then returns to the title and asks its parent to remove the
 * board. It restores only event, hint and item progress and the six inventory slots. The stored
 * strings use the same one-digit-per-element format as the regular keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugLoadButton : MonoBehaviour {
    public DebugLoadButton() {

    }

    public void OnLoadButton() {

	    GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

		//セーブされているイベント状況取得
		string tmpSaveEventInfoName = Const.PlayerPrefsKey.SaveEventInfo;
		if (PlayerPrefs.HasKey(tmpSaveEventInfoName) == true) {
			string tmpEventInfo = PlayerPrefs.GetString (tmpSaveEventInfoName);
			// The loop is bounded by saveEventInfo but writes eventInfo, so both arrays must have
			// the same length, and the stored string needs at least that many digit characters.
			for (int i = 0; i < ApplicationController.saveEventInfo.Length; i++) {
				ApplicationController.eventInfo[i] = int.Parse(tmpEventInfo.Substring(i, 1));
			}
		} else {
			// With no saved key the flags are reset to OFF instead of being left as they were, so
			// a load replaces the whole array in both branches.
			for (int i = 0; i < ApplicationController.eventInfo.Length; i++) {
				ApplicationController.eventInfo[i] = Const.EventInfo.OFF;
			}
		}

		//セーブされているヒント状況取得
		string tmpSaveHintInfoName = Const.PlayerPrefsKey.SaveHintInfo;
		if (PlayerPrefs.HasKey(tmpSaveHintInfoName) == true) {
			string tmpHintInfo = PlayerPrefs.GetString (tmpSaveHintInfoName);
			for (int i = 0; i < ApplicationController.saveHintInfo.Length; i++) {
				ApplicationController.hintInfo[i] = int.Parse(tmpHintInfo.Substring(i, 1));
			}
		} else {
			for (int i = 0; i < ApplicationController.hintInfo.Length; i++) {
				ApplicationController.hintInfo[i] = Const.HintInfo.OFF;
			}
		}

		//セーブされているアイテム状況取得
		string tmpSaveItemInfoName = Const.PlayerPrefsKey.SaveItemInfo;
		if (PlayerPrefs.HasKey(tmpSaveItemInfoName) == true) {
			string tmpItemInfo = PlayerPrefs.GetString (tmpSaveItemInfoName);
			for (int i = 0; i < ApplicationController.saveItemInfo.Length; i++) {
				ApplicationController.itemInfo[i] = int.Parse(tmpItemInfo.Substring(i, 1));
			}
		} else {
			for (int i = 0; i < ApplicationController.itemInfo.Length; i++) {
				ApplicationController.itemInfo[i] = Const.ItemInfo.NO_ITEM;
			}
		}

		//持ち物の番号取得用テーブル(初期化)
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++) {
			ApplicationController.itemTBL[i] = 99;
        }
		//セーブ用：持ち物の番号取得用テーブル0
		string tmpItemTBLKey1 = Const.PlayerPrefsKey.SaveItem1;
		if (PlayerPrefs.HasKey(tmpItemTBLKey1) == true) {
			ApplicationController.itemTBL[0] = PlayerPrefs.GetInt(tmpItemTBLKey1);
		}
		//セーブ用：持ち物の番号取得用テーブル1
		string tmpItemTBLKey2 = Const.PlayerPrefsKey.SaveItem2;
		if (PlayerPrefs.HasKey(tmpItemTBLKey2) == true) {
			ApplicationController.itemTBL[1] = PlayerPrefs.GetInt(tmpItemTBLKey2);
		}
		//セーブ用：持ち物の番号取得用テーブル2
		string tmpItemTBLKey3 = Const.PlayerPrefsKey.SaveItem3;
		if (PlayerPrefs.HasKey(tmpItemTBLKey3) == true) {
			ApplicationController.itemTBL[2] = PlayerPrefs.GetInt(tmpItemTBLKey3);
		}
		//セーブ用：持ち物の番号取得用テーブル3
		string tmpItemTBLKey4 = Const.PlayerPrefsKey.SaveItem4;
		if (PlayerPrefs.HasKey(tmpItemTBLKey4) == true) {
			ApplicationController.itemTBL[3] = PlayerPrefs.GetInt(tmpItemTBLKey4);
		}
		//セーブ用：持ち物の番号取得用テーブル4
		string tmpItemTBLKey5 = Const.PlayerPrefsKey.SaveItem5;
		if (PlayerPrefs.HasKey(tmpItemTBLKey5) == true) {
			ApplicationController.itemTBL[4] = PlayerPrefs.GetInt(tmpItemTBLKey5);
		}
		//セーブ用：持ち物の番号取得用テーブル5
		string tmpItemTBLKey6 = Const.PlayerPrefsKey.SaveItem6;
		if (PlayerPrefs.HasKey(tmpItemTBLKey6) == true) {
			ApplicationController.itemTBL[5] = PlayerPrefs.GetInt(tmpItemTBLKey6);
		}

		// The title is shown before the board is destroyed; DestroyBoard is sent to the parent
		// transform, so this button must sit under the object that handles it.
		GameObject.FindWithTag ("UIController").SendMessage ("DispTitle");	//タイトル表示

		transform.parent.SendMessage ("DestroyBoard");	//盤面を削除
    }
}
