/*
 * Runs the clear screen's two buttons and a delayed review prompt. Enabling the object clears the
 * shared m_OnButton guard and starts a four-second timer, which requests an in-app review only if
 * neither button was pressed by then. The title button leaves the guard set and, after a punch
 * animation, returns to the title. In non-debug builds it first shows an interstitial ad and
 * pauses half a second. The review button stops the timer, opens the store listing, then releases
 * the guard.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ClearButtonObj : MonoBehaviour
{
	public GameObject m_TitleImageObj;
	public GameObject m_ReviewImageObj;

	/// <summary>
	/// Shared tap guard: while it is true, taps are ignored and the pending review request is
	/// skipped.
	/// </summary>
	private bool m_OnButton;

	void OnEnable()
	{
		m_OnButton = false;
		// Started by name so that OnReviewButton can stop it with StopCoroutine(string), which
		// only stops coroutines started with that same string.
		StartCoroutine("CoDispReview");
	}

	private IEnumerator CoDispReview()
	{
		yield return new WaitForSeconds(4.0f);

		if(m_OnButton == false){
			SingletonMonoBehaviour<ReviewManager>.Instance.RequestReview();
		}
	}

	public void OnGoTitleButton()
	{
		if(m_OnButton) return;
		
		// Never cleared on this path, so once the player heads to the title neither button reacts
		// again.
		m_OnButton = true;
		
		GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
		audioMixerControllerObj.SendMessage("PlaySystemButtonTapSound");
		
		//イージング効果終了後
		m_TitleImageObj.transform
			.DOPunchScale(new Vector3(0.5f,0.5f,0.5f), 0.2f, 1, 0)
				.OnComplete(()=>
			            {
							if(Debug.isDebugBuild){
								GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
								uiControllerObj.SendMessage("DispTitle");
							}else{
								GameObject adControllerObj = GameObject.FindWithTag(Const.MyTag.AD_CONTROLLER);
								adControllerObj.SendMessage("ShowMovieInterstitialAds");
							
								//少し待たせる
								StartCoroutine("CoDispTitle");
							}
			});
	}
	
	private IEnumerator CoDispTitle()
	{
		yield return new WaitForSeconds(0.5f);
		
		GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
		uiControllerObj.SendMessage("DispTitle");
	}

	public void OnReviewButton()
	{
		if(m_OnButton) return;
		
		m_OnButton = true;
		StopCoroutine("CoDispReview");
		
		GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
		audioMixerControllerObj.SendMessage("PlaySystemButtonTapSound");
		
		//イージング効果終了後
		m_ReviewImageObj.transform
			.DOPunchScale(new Vector3(0.5f,0.5f,0.5f), 0.2f, 1, 0)
				.OnComplete(()=>
			            {
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.milavo.escapegame.trickortreat");
							
							// Cleared only after the store page is opened; CoDispReview was
							// already stopped, so no review request follows.
							m_OnButton = false;
			});
	}
}
