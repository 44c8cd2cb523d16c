/*
 * Uses a key item on a lock. If the key is the selected item, it plays an unlock sound, switches
 * the unlock event on and saves it. It then removes the key and jumps the chosen panel wall to the
 * unlocked screen; otherwise it only plays the lock sound.
 */
using UnityEngine;

public class UseKeyButton : MonoBehaviour
{
	public int m_ItemKeyNo;//アイテムの鍵のNo

	public int m_UnlockEventNo;//もっかい実行すると鍵ロックがかるので、イベントを無効にする

	public PanelWallTag m_TagName;//画面位置ThePlace

	public int m_UnlockScreenNo;//鍵をはずしたときに表示するScreenNo

	private string m_PanelWallTag;

	public enum PanelWallTag
	{
		PanelWall1,
		PanelWall2,
		PanelWall3,
		PanelWall4
	}

	// Use this for initialization
	void Start ()
	{
		// All four enum values are covered, so m_PanelWallTag is always set once Start has run.
		switch(m_TagName){
		case PanelWallTag.PanelWall1:
			m_PanelWallTag = Const.MyTag.PANEL_WALL_1;
			break;
		case PanelWallTag.PanelWall2:
			m_PanelWallTag = Const.MyTag.PANEL_WALL_2;
			break;
		case PanelWallTag.PanelWall3:
			m_PanelWallTag = Const.MyTag.PANEL_WALL_3;
			break;
		case PanelWallTag.PanelWall4:
			m_PanelWallTag = Const.MyTag.PANEL_WALL_4;
			break;
		}
	}
	
	public void OnUseKeyButton()
	{
		// Holding the key is not enough; it must be the currently selected item.
		if(ApplicationController.itemInfo[m_ItemKeyNo] == Const.ItemInfo.SELECT_ITEM){
			GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
			audioMixerControllerObj.SendMessage("PlayUnlockKeySound");

			ApplicationController.eventInfo[m_UnlockEventNo] = Const.EventInfo.ON;

			GameObject gameControllerObj = GameObject.FindWithTag(Const.MyTag.GAME_CONTROLLER);
			// The event state is saved before the key is removed and the view switches.
			gameControllerObj.SendMessage("SaveEventInfo");
			gameControllerObj.SendMessage("DeleteItem",m_ItemKeyNo);

			// Uses the tag fixed in Start and looks the wall up at tap time, so the wall must be
			// present then.
			GameObject panelWallObj = GameObject.FindWithTag(m_PanelWallTag);
			panelWallObj.SendMessage("OnScreenButton",m_UnlockScreenNo);
		}else{
			GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
			audioMixerControllerObj.SendMessage("PlayLockKeySound");
		}
	}
}
