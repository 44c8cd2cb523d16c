/*
 * Swaps the screen shown on one wall panel. Each call to OnScreenButton empties
 * m_PanelWall4CanvasParent, then instantiates the prefab chosen by the button number and centres
 * it there; GameStartInitProc opens screen 410. The screen history in ApplicationController
 * (beforeScreenNo, nowScreenNo) and the candle effects change only while panelWallNo is 5. For
 * 425, 430 and 445 a saved event flag can substitute the follow-on screen (426, 431, 446) and
 * rewrite nowScreenNo to match. Opening 446 or 450 directly marks a hint as seen and saves it
 * through the GameController.
 */
using UnityEngine;

public class PanelWall4 : MonoBehaviour {

	/// <summary>
	/// Parent for the single active screen; every child is destroyed before a new screen is added.
	/// </summary>
	public RectTransform m_PanelWall4CanvasParent;
	public GameObject m_Screen410Prefab;
	public GameObject m_Screen411Prefab;
	public GameObject m_Screen420Prefab;
	public GameObject m_Screen421Prefab;
	public GameObject m_Screen425Prefab;
	public GameObject m_Screen426Prefab;
	public GameObject m_Screen430Prefab;
	public GameObject m_Screen431Prefab;
	public GameObject m_Screen440Prefab;
	public GameObject m_Screen445Prefab;
	public GameObject m_Screen446Prefab;
	public GameObject m_Screen450Prefab;
	// Use this for initialization

	void GameStartInitProc() {
		OnScreenButton(410);
	}
	
	void OnScreenButton(int _buttonNo) {
		// Destroy takes effect at the end of the frame, so the old screen still exists while the
		// new one is created. A number with no case below leaves the panel empty.
		foreach (Transform child in m_PanelWall4CanvasParent.transform) {
			Destroy(child.gameObject);
		}
		if (ApplicationController.panelWallNo == 5) {
			// Checked before nowScreenNo is overwritten, so the effect removed belongs to the
			// screen being left.
			if (ApplicationController.nowScreenNo == 410 ||
			    ApplicationController.nowScreenNo == 440 ||
			    ApplicationController.nowScreenNo == 445) {
				GameObject.FindWithTag("EffectController").SendMessage("DeleteCandleEffect");
			}
			// Example: at 410, pressing 420 gives beforeScreenNo 410 and nowScreenNo 420.
			ApplicationController.beforeScreenNo = ApplicationController.nowScreenNo;
			ApplicationController.nowScreenNo = _buttonNo;
		}
		switch (_buttonNo) {
		case 410:
			GameObject NewObj410 = GameObject.Instantiate(m_Screen410Prefab) as GameObject;
			// worldPositionStays false keeps the prefab's local layout relative to the canvas; the
			// next line then pins it to the parent's origin.
			NewObj410.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj410.transform.localPosition = new Vector3(0f, 0f, 0f);
			if (ApplicationController.panelWallNo == 5) {
				GameObject.FindWithTag("EffectController").SendMessage("DispCandleEffect410");
			}
			break;
		case 411:
			GameObject NewObj411 = GameObject.Instantiate(m_Screen411Prefab) as GameObject;
			NewObj411.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj411.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 420:
			GameObject NewObj420 = GameObject.Instantiate(m_Screen420Prefab) as GameObject;
			NewObj420.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj420.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 421:
			GameObject NewObj421 = GameObject.Instantiate(m_Screen421Prefab) as GameObject;
			NewObj421.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj421.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 425:
			GameObject NewObj425;
			// With the event still OFF the 425 prefab appears; otherwise 426 is shown and
			// nowScreenNo is set to 426, even when panelWallNo is not 5.
			if (ApplicationController.eventInfo[Const.Event.SHIKAKE22] == Const.EventInfo.OFF) {
				NewObj425 = GameObject.Instantiate(m_Screen425Prefab) as GameObject;
			} else {
				ApplicationController.nowScreenNo = 426;
				NewObj425 = GameObject.Instantiate(m_Screen426Prefab) as GameObject;
			}
			NewObj425.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj425.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 426:
			GameObject NewObj426 = GameObject.Instantiate(m_Screen426Prefab) as GameObject;
			NewObj426.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj426.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 430:
			GameObject NewObj430;
			// Same substitution as 425: once SHIKAKE20 is set, a 430 request shows screen 431.
			if (ApplicationController.eventInfo[Const.Event.SHIKAKE20] == Const.EventInfo.OFF) {
				NewObj430 = GameObject.Instantiate(m_Screen430Prefab) as GameObject;
			} else {
				ApplicationController.nowScreenNo = 431;
				NewObj430 = GameObject.Instantiate(m_Screen431Prefab) as GameObject;
			}
			NewObj430.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj430.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 431:
			GameObject NewObj431 = GameObject.Instantiate(m_Screen431Prefab) as GameObject;
			NewObj431.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj431.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 440:
			GameObject NewObj440 = GameObject.Instantiate(m_Screen440Prefab) as GameObject;
			NewObj440.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj440.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 445:
			GameObject NewObj445;
			if (ApplicationController.eventInfo[Const.Event.SHIKAKE15] == Const.EventInfo.OFF) {
				NewObj445 = GameObject.Instantiate(m_Screen445Prefab) as GameObject;
			} else {
				ApplicationController.nowScreenNo = 446;
				NewObj445 = GameObject.Instantiate(m_Screen446Prefab) as GameObject;
			}
			NewObj445.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj445.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 446:
			GameObject NewObj446 = GameObject.Instantiate(m_Screen446Prefab) as GameObject;
			NewObj446.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj446.transform.localPosition = new Vector3(0f, 0f, 0f);
			// The hint is switched on and saved once; later visits find it ON and skip the save.
			// Reaching 446 through case 445 does not set it.
			if (ApplicationController.hintInfo[Const.Hint.SHIKAKE16] == Const.HintInfo.OFF) {
				ApplicationController.hintInfo[Const.Hint.SHIKAKE16] = Const.HintInfo.ON;
				GameObject.FindWithTag("GameController").SendMessage("SaveHintInfo");
			}
			break;
		case 450:
			GameObject NewObj450 = GameObject.Instantiate(m_Screen450Prefab) as GameObject;
			NewObj450.transform.SetParent(m_PanelWall4CanvasParent, false);
			NewObj450.transform.localPosition = new Vector3(0f, 0f, 0f);
			// Same one-time hint save as for 446, here for SHIKAKE10.
			if (ApplicationController.hintInfo[Const.Hint.SHIKAKE10] == Const.HintInfo.OFF) {
				ApplicationController.hintInfo[Const.Hint.SHIKAKE10] = Const.HintInfo.ON;
				GameObject.FindWithTag("GameController").SendMessage("SaveHintInfo");
			}
			break;
		}
	}
}
