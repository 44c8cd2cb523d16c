/*
 * Jumps a panel wall to a fixed screen number. The inspector enum picks one of four wall tags, and
 * Start turns it into the tag string. Each tap then finds that wall and sends it OnScreenButton
 * with m_ScreenNo.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenRightButton : MonoBehaviour
{
	public PanelWallTag m_TagName;

	public int m_ScreenNo;

	private string m_PanelWallTag;

	private Image m_RightImage;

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
		
		m_RightImage = gameObject.transform.FindChild("Image").GetComponent<Image>();
	}
	
	public void OnRightButton()
	{
		// The wall is looked up on every tap, so it must exist and carry the tag at that moment.
		GameObject panelWallObj = GameObject.FindWithTag(m_PanelWallTag);
		panelWallObj.SendMessage("OnScreenButton",m_ScreenNo);
	}

	private void HideButton()
	{
		m_RightImage.enabled = false;
	}
	
	private void UnHideButton()
	{
		m_RightImage.enabled = true;
	}
}
