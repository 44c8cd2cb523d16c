/*
 * Starts and ends the title-screen ghosts as a group. DispTitleObake checks one event flag per
 * ghost: a ghost whose flag is ON is hidden, and any other is activated and sent DispObake.
 * ApplicationController.onTitleObake ends true only if at least one ghost was shown.
 * UnDispTitleObake clears that flag and sends RunawayObake to each ghost still active, leaving
 * them active so their exit animations can play.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TitleObakeObj : MonoBehaviour {
	public GameObject m_Obake1Obj;
	public GameObject m_Obake2Obj;
	public GameObject m_Obake3Obj;
	public GameObject m_Obake4Obj;
	public GameObject m_Obake5Obj;
	public GameObject m_Obake6Obj;
	
	private void DispTitleObake() {
		ApplicationController.onTitleObake = false;
		// Each ghost is tied to its own event key, and the pairing does not follow the ghost
		// order: ghost 1 uses SHIKAKE12, ghost 2 uses SHIKAKE1, and so on.
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE12] == Const.EventInfo.ON) {
			m_Obake1Obj.SetActive(false);
		}
		else {
			ApplicationController.onTitleObake = true;
			// The object is activated before SendMessage, because Unity does not deliver messages
			// to inactive objects.
			m_Obake1Obj.SetActive(true);
			m_Obake1Obj.SendMessage("DispObake");
		}
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE1] == Const.EventInfo.ON) {
			m_Obake2Obj.SetActive(false);
		}
		else {
			ApplicationController.onTitleObake = true;
			m_Obake2Obj.SetActive(true);
			m_Obake2Obj.SendMessage("DispObake");
		}
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE9] == Const.EventInfo.ON) {
			m_Obake3Obj.SetActive(false);
		}
		else {
			ApplicationController.onTitleObake = true;
			m_Obake3Obj.SetActive(true);
			m_Obake3Obj.SendMessage("DispObake");
		}
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE2] == Const.EventInfo.ON) {
			m_Obake4Obj.SetActive(false);
		}
		else {
			ApplicationController.onTitleObake = true;
			m_Obake4Obj.SetActive(true);
			m_Obake4Obj.SendMessage("DispObake");
		}
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE13] == Const.EventInfo.ON) {
			m_Obake5Obj.SetActive(false);
		}
		else {
			ApplicationController.onTitleObake = true;
			m_Obake5Obj.SetActive(true);
			m_Obake5Obj.SendMessage("DispObake");
		}
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE10] == Const.EventInfo.ON) {
			m_Obake6Obj.SetActive(false);
		}
		else {
			ApplicationController.onTitleObake = true;
			m_Obake6Obj.SetActive(true);
			m_Obake6Obj.SendMessage("DispObake");
		}
	}
	
	private void UnDispTitleObake() {
		ApplicationController.onTitleObake = false;
		// Hidden ghosts never ran DispObake, so their sequence fields are unset; this check keeps
		// RunawayObake off those objects.
		if(m_Obake1Obj.activeSelf) {
			m_Obake1Obj.SendMessage("RunawayObake");
		}
		if(m_Obake2Obj.activeSelf) {
			m_Obake2Obj.SendMessage("RunawayObake");
		}
		if(m_Obake3Obj.activeSelf) {
			m_Obake3Obj.SendMessage("RunawayObake");
		}
		if(m_Obake4Obj.activeSelf) {
			m_Obake4Obj.SendMessage("RunawayObake");
		}
		if(m_Obake5Obj.activeSelf) {
			m_Obake5Obj.SendMessage("RunawayObake");
		}
		if(m_Obake6Obj.activeSelf) {
			m_Obake6Obj.SendMessage("RunawayObake");
		}
	}
}
