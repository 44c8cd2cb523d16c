/*
 * Shows image 410a at Start unless event SHIKAKE9 is OFF.
 */
using UnityEngine;

public class Screen410 : MonoBehaviour {
	
	public GameObject m_Image410aObj;

	void Start () {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE9] == Const.EventInfo.OFF) {
			m_Image410aObj.SetActive (false);
		} else {
			m_Image410aObj.SetActive (true);
		}
	}
	
}
