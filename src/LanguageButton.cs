/*
 * Plays a tap sound and opens the language board, unless a game start is already underway through
 * ApplicationController.onStart. No repeat-tap guard is kept.
 */
using UnityEngine;

public class LanguageButton : MonoBehaviour
{
	public LanguageButton()
	{
		
	}
	
	public void OnLanguageButton()
	{
		if(ApplicationController.onStart) return;
		
		GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
		audioMixerControllerObj.SendMessage("PlayTapSound");

		GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
		uiControllerObj.SendMessage("DispLanguageBoard");
	}
}
