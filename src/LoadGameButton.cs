/*
 * Continues a saved game from the title screen. A tap sets the global
 * ApplicationController.onStart flag, which also blocks the start, how-to-play and language
 * buttons. After a punch animation it shows the game screen at once, or, when the title ghost is
 * on screen, hides it and waits 2.5 seconds first.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class LoadGameButton : MonoBehaviour
{
	private bool m_OnButton;

	public LoadGameButton()
	{
	}
	
	public void OnLoadGameButton()
	{
		if(m_OnButton) return;
		if(ApplicationController.onStart) return;
		
		m_OnButton = true;
		// Not cleared anywhere in this class, so the title buttons stay locked after the first
		// tap.
		ApplicationController.onStart = true;

		GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
		audioMixerControllerObj.SendMessage("PlayTapSound");

		gameObject.transform
			.DOPunchScale(new Vector3(0.2f,0.2f,0.2f), 0.2f, 1, 0)
			.OnComplete(()=>
			            {
				if(ApplicationController.onTitleObake){
					GameObject titleObakeObj = GameObject.FindWithTag(Const.MyTag.TITLE_OBAKE);
					titleObakeObj.SendMessage("UnDispTitleObake");
					
					//少し待たせる
					StartCoroutine(CoGamePlay());
				}else{
					GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
					uiControllerObj.SendMessage("DispGamePlay");
				}
				
				m_OnButton = false;
			});
	}
	
	private IEnumerator CoGamePlay()
	{
		yield return new WaitForSeconds(2.5f);
		
		//少し待たせる
		GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
		uiControllerObj.SendMessage("DispGamePlay");
	}
}
