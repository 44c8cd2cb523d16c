/*
 * Back-navigation button that asks a panel wall, found by tag, to show a target screen. The
 * Inspector picks the wall through an enum, and an optional event flag can send the button to a
 * different screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackButton : MonoBehaviour {
	public enum PanelWallTag {
		PanelWall1,
		PanelWall2,
		PanelWall3,
		PanelWall4,
		PanelWall5,
	}

	public bool m_UseEvent;
	public PanelWallTag m_TagName = new PanelWallTag();
	public int m_ScreenNo;			//戻る先の画面番号
	public int m_EventNo;			//イベント番号
	public int m_EventScreenNo;		//イベントで戻る先の画面番号

	private string m_PanelWallTag;
	private Image m_BackButtonBGImage;
	private Image m_BackImage;

	/// <summary>
	/// Turns the enum choice into its tag string; the button also needs an Image of its own and a
	/// child named Image, or these lookups fail.
	/// </summary>
	void Start () {
		switch (m_TagName) {
		case PanelWallTag.PanelWall1:	m_PanelWallTag = "PanelWall1"; break;
		case PanelWallTag.PanelWall2:	m_PanelWallTag = "PanelWall2"; break;
		case PanelWallTag.PanelWall3:	m_PanelWallTag = "PanelWall3"; break;
		case PanelWallTag.PanelWall4:	m_PanelWallTag = "PanelWall4"; break;
		case PanelWallTag.PanelWall5:	m_PanelWallTag = "PanelWall5"; break;
		}

		m_BackButtonBGImage = gameObject.GetComponent<Image>();
		m_BackImage = gameObject.transform.FindChild ("Image").GetComponent<Image>();
	}

	/// <summary>
	/// With m_UseEvent set, an event still OFF uses the normal target and any other state uses
	/// m_EventScreenNo. A screen number of 0 means the press does nothing.
	/// </summary>
	public void OnBackButton() {
		if (m_UseEvent) {
			if (ApplicationController.eventInfo[m_EventNo] == Const.EventInfo.OFF) {
				BackScreen();
			} else {
				if (m_EventScreenNo != 0) {
					GameObject.FindWithTag (m_PanelWallTag).SendMessage ("OnScreenButton", m_EventScreenNo);
				}
			}
		} else {
			BackScreen();
		}
	}

	void BackScreen() {
		if (m_ScreenNo != 0) {
			GameObject.FindWithTag (m_PanelWallTag).SendMessage ("OnScreenButton", m_ScreenNo);
		}
	}

	void HideButton(){
		m_BackButtonBGImage.enabled = false;
		m_BackImage.enabled = false;
	}

	void UnHideButton(){
		m_BackButtonBGImage.enabled = true;
		m_BackImage.enabled = true;
	}
}
