/*
 * While SHIKAKE1 is OFF, shakes m_BookObj vertically with a DOTween punch, first after a
 * one-second delay and then whenever Update's timer passes 5 seconds. OnBookButton asks the
 * UIController to show the zoomed book board, and both behaviours stop once the event is ON.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen120 : MonoBehaviour {

	public GameObject m_BookObj;
	private float m_Timer;

	// Use this for initialization
	void Start () {
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE1] == Const.EventInfo.OFF) {
			m_BookObj.transform.DOPunchPosition(new Vector3(0f, 20f), 2f, 20, 0f).SetDelay(1f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE1] == Const.EventInfo.OFF) {
			m_Timer += Time.deltaTime;
			if (m_Timer > 5f) {
				m_BookObj.transform.DOPunchPosition(new Vector3(0f, 20f), 2f, 20, 0f);
				m_Timer = 0f;
			}
		}
	}
	
	public void OnBookButton() {
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE1] == Const.EventInfo.ON) {
			return;
		}
		GameObject.FindWithTag("UIController").SendMessage("DispZoomObakeBookBoard");
	}
}
