/*
 * Toggles the shared minamiCurtainOpen state on each tap and shows image 311 while the curtain is
 * closed. It saves the new state to PlayerPrefs after every toggle.
 */
using UnityEngine;

public class Screen310 : MonoBehaviour {
	public GameObject m_Image311Obj;

	void Start () {
		if (ApplicationController.minamiCurtainOpen == Const.Curtain.CLOSE) {
			m_Image311Obj.SetActive (true);
		} else {
			m_Image311Obj.SetActive (false);
		}
	}

	public void OnCurtainButton ()
	{
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayOpenCurtainSound");

		if (ApplicationController.minamiCurtainOpen == Const.Curtain.CLOSE) {
			m_Image311Obj.SetActive (false);
			ApplicationController.minamiCurtainOpen = Const.Curtain.OPEN;
		} 
		else {
			m_Image311Obj.SetActive (true);
			ApplicationController.minamiCurtainOpen = Const.Curtain.CLOSE;
			// The first close turns on the SHIKAKE21 hint and saves it once; Screen280's order
			// check needs this hint.
			if(ApplicationController.hintInfo [Const.Hint.SHIKAKE21] == Const.HintInfo.OFF) {
				ApplicationController.hintInfo [Const.Hint.SHIKAKE21] = Const.HintInfo.ON;
				GameObject.FindWithTag ("GameController").SendMessage ("SaveHintInfo");
			}

		}
		// Written and saved on every tap, whichever direction it toggled.
		PlayerPrefs.SetInt( Const.PlayerPrefsKey.MinamiCurtainOpen,ApplicationController.minamiCurtainOpen );
		PlayerPrefs.Save();
	}
}
