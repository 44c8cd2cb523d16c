/*
 * Starts a game from the title screen. A tap sets the global ApplicationController.onStart lock
 * and plays a punch animation. With no save (DATA_NASHI), it records DATA_ARI in PlayerPrefs and
 * begins play; with a save, it shows the DispNewGameKakuninBoard board. In both cases a visible
 * title ghost is hidden first, and the next screen follows 2.5 seconds later.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class StartButton : MonoBehaviour
{
	private bool m_OnButton;

	public StartButton()
	{
	}

	public void OnStartButton()
	{
		if(m_OnButton) return;
		if(ApplicationController.onStart) return;
		
		m_OnButton = true;
		ApplicationController.onStart = true;

		GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
		audioMixerControllerObj.SendMessage("PlayTapSound");

		gameObject.transform
			.DOPunchScale(new Vector3(0.2f,0.2f,0.2f), 0.2f, 1, 0)
			.OnComplete(()=>
		            {
						m_OnButton = false;
						// Only the first start ever takes this branch; saveGameOn is switched and
						// saved before play begins.
						if(ApplicationController.saveGameOn == Const.SaveGame.DATA_NASHI){
							ApplicationController.saveGameOn = Const.SaveGame.DATA_ARI;
							
							PlayerPrefs.SetInt (Const.PlayerPrefsKey.SaveGameOn, ApplicationController.saveGameOn);
							
							PlayerPrefs.Save ();
							
							if(ApplicationController.onTitleObake){
								GameObject titleObakeObj = GameObject.FindWithTag(Const.MyTag.TITLE_OBAKE);
								titleObakeObj.SendMessage("UnDispTitleObake");

								//少し待たせる
								StartCoroutine(CoGamePlay());
							}else{
								GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
								uiControllerObj.SendMessage("DispGamePlay");
							}
						}else{
							// With a save present, the player goes to DispNewGameKakuninBoard
							// instead of straight into play.
							if(ApplicationController.onTitleObake){
								GameObject titleObakeObj = GameObject.FindWithTag(Const.MyTag.TITLE_OBAKE);
								titleObakeObj.SendMessage("UnDispTitleObake");

								//少し待たせる
								StartCoroutine(CoNewGameKakuninBoard());
							}else{
								GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
								uiControllerObj.SendMessage("DispNewGameKakuninBoard");
							}
						}
		});
	}

	private IEnumerator CoGamePlay()
	{
		// Matches the 2.5-second wait in CoNewGameKakuninBoard, so both paths give the ghost the
		// same time to leave.
		yield return new WaitForSeconds(2.5f);

		//少し待たせる
		GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
		uiControllerObj.SendMessage("DispGamePlay");
	}

	private IEnumerator CoNewGameKakuninBoard()
	{
		yield return new WaitForSeconds(2.5f);

		//少し待たせる
		GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
		uiControllerObj.SendMessage("DispNewGameKakuninBoard");
	}
}
