/*
 * After a punch animation on the hint image, opens the hint board directly in debug builds, or the
 * watch-ads board otherwise. m_OnButton blocks repeat taps until the animation has finished.
 */
using UnityEngine;
using DG.Tweening;

public class HintButton : MonoBehaviour
{
	public GameObject m_HintImageObj;

	private bool m_OnButton;

	public HintButton()
	{

	}

	public void OnHintButton()
	{
		if(m_OnButton == true) return;

		GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
		audioMixerControllerObj.SendMessage("PlaySystemButtonTapSound");

		m_OnButton = true;

		//イージング効果終了後
		m_HintImageObj.transform
		.DOPunchScale(new Vector3(0.5f,0.5f,0.5f), 0.2f, 1, 0)
		.OnComplete(()=>
		            {
			GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);

			if(Debug.isDebugBuild){
				uiControllerObj.SendMessage("DispHintBoard");
			}else{
				uiControllerObj.SendMessage("DispWatchAdsBoard");
			}

			m_OnButton = false;
		});
	}
}
