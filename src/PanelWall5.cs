/*
 * Replaces the screen on another wall panel. OnScreenButton destroys every child of
 * m_PanelWall5CanvasParent, instantiates the prefab for the requested number and centres it, and
 * GameStartInitProc starts at 460. beforeScreenNo and nowScreenNo are updated only while
 * panelWallNo is 4.
 */
using UnityEngine;

public class PanelWall5 : MonoBehaviour {

	public RectTransform m_PanelWall5CanvasParent;
	public GameObject m_Screen460Prefab;
	public GameObject m_Screen470Prefab;
	public GameObject m_Screen471Prefab;
	public GameObject m_Screen480Prefab;
	// Use this for initialization

	void GameStartInitProc() {
		OnScreenButton(460);
	}
	
	void OnScreenButton(int _buttonNo) {
		foreach (Transform child in m_PanelWall5CanvasParent.transform) {
			Destroy(child.gameObject);
		}
		if (ApplicationController.panelWallNo == 4) {
			ApplicationController.beforeScreenNo = ApplicationController.nowScreenNo;
			ApplicationController.nowScreenNo = _buttonNo;
		}
		switch (_buttonNo) {
		case 460:
			GameObject NewObj460 = GameObject.Instantiate(m_Screen460Prefab) as GameObject;
			NewObj460.transform.SetParent(m_PanelWall5CanvasParent, false);
			NewObj460.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 470:
			GameObject NewObj470;
			// 470 becomes 471 only when SHIKAKE14 is ON and the MATCH item has not been obtained;
			// nowScreenNo is rewritten to the screen actually shown.
			if ((ApplicationController.eventInfo[Const.Event.SHIKAKE14] == Const.EventInfo.ON) &&
			    (ApplicationController.itemInfo[Const.Item.MATCH] == Const.ItemInfo.NO_ITEM)) {
				ApplicationController.nowScreenNo = 471;
				NewObj470 = GameObject.Instantiate(m_Screen471Prefab) as GameObject;
			} else {
				NewObj470 = GameObject.Instantiate(m_Screen470Prefab) as GameObject;
			}
			NewObj470.transform.SetParent(m_PanelWall5CanvasParent, false);
			NewObj470.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 471:
			GameObject NewObj471;
			// The reverse check looks only at SHIKAKE14: a 471 request with the event ON shows 471
			// even if MATCH is held.
			if (ApplicationController.eventInfo[Const.Event.SHIKAKE14] == Const.EventInfo.OFF) {
				ApplicationController.nowScreenNo = 470;
				NewObj471 = GameObject.Instantiate(m_Screen470Prefab) as GameObject;
			} else {
				NewObj471 = GameObject.Instantiate(m_Screen471Prefab) as GameObject;
			}
			NewObj471.transform.SetParent(m_PanelWall5CanvasParent, false);
			NewObj471.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 480:
			GameObject NewObj480 = GameObject.Instantiate(m_Screen480Prefab) as GameObject;
			NewObj480.transform.SetParent(m_PanelWall5CanvasParent, false);
			NewObj480.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		}
	}
}
