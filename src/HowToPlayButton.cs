/*
 * Opens the how-to-play board after a small punch animation on the button itself. Taps are ignored
 * while an earlier tap is still animating, or once ApplicationController.onStart has been set by
 * the start or load button.
 */
using UnityEngine;
using DG.Tweening;

public class HowToPlayButton : MonoBehaviour
{
	private bool m_OnButton;

	public HowToPlayButton()
	{
	}
	
	public void OnHowToPlayButton()
	{
		if(m_OnButton) return;
		if(ApplicationController.onStart) return;
		
		m_OnButton = true;
		
		GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
		audioMixerControllerObj.SendMessage("PlayTapSound");
		
		gameObject.transform.
			DOPunchScale(new Vector3(0.2f,0.2f,0.2f), 0.2f, 1, 0)
			.OnComplete(()=>
			            {
				GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
				uiControllerObj.SendMessage("DispHowToPlayBoard");
				
				m_OnButton = false;
			});
	}
}
