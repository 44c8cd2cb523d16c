/*
 * Forwards a tap to the object tagged m_PanelWallTag as OnScreenButton, with the configured
 * m_ButtonNo.
 */
using UnityEngine;

public class ScreenButton : MonoBehaviour {

    public string m_PanelWallTag;
    public int m_ButtonNo;

    public void OnButton(){
	    GameObject panelWall = GameObject.FindWithTag(m_PanelWallTag);
	    panelWall.SendMessage("OnScreenButton",m_ButtonNo);
    }

}
