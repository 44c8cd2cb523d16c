/*
 * Confirmation board offering a hint in exchange for a video ad. Awake raises and resizes the
 * background on 3:4 screens and shows image versions of the texts in Arabic. The check button
 * animates, then has AdController show the ad, or in debug builds has UIController open the hint
 * board directly; the close button only animates and destroys the board. A shared flag blocks any
 * press after the first.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WatchAdsBoard : MonoBehaviour {

	public GameObject m_CheckButtonObj;
	public GameObject m_CloseButtonObj;
	public GameObject m_TextObj;
	public GameObject m_ARTextImageObj;
	public GameObject m_NetTextObj;
	public GameObject m_ARNetTextImageObj;
	public GameObject m_BGObj;

	bool m_OnButton = false;		// ボタンクリック後イベント制御フラグ

	//---------------------------------------------------------------
	//起動時処理
	private void Awake(){
		
		// Runs during Instantiate, so the background sits at 80 with size 860 by 990 before
		// UIController parents and centres the board.
		if( ApplicationController.onAspect34 ){
			// ボードの位置を3：4の画面サイズに合わせて調整
			m_BGObj.transform.localPosition = new Vector3( 0.0f, 80.0f, 0.0f);
			m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2(860,990);
		}
		
		// Arabic swaps both Text objects for their image counterparts; other languages show the
		// Text objects, leaving one of each pair active.
		if( ApplicationController.language == Const.Language.ARABIC ){
			// アラビア語処理
			m_TextObj.SetActive(false);
			m_NetTextObj.SetActive(false);
			m_ARTextImageObj.SetActive(true);
			m_ARNetTextImageObj.SetActive(true);
		}else{
			// 他の国の言語
			m_TextObj.SetActive(true);
			m_NetTextObj.SetActive(true);
			m_ARTextImageObj.SetActive(false);
			m_ARNetTextImageObj.SetActive(false);
		}
	}

	//------------------------------------------------------
	// 見るボタン押下時処理
	public void OnCheckButton(){

		// ボタン押下後は処理しないように制御
		if( m_OnButton ){
			// The flag is never reset, so after either button is pressed, both ignore taps until
			// Destroy removes the board.
			return;
		}
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		m_OnButton = true;
		
		// パンチしてボードを拡大させてから消去する
		m_CheckButtonObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f, 1, 0.0f)
			.OnComplete(	// アニメーション終了後処理する
					() =>{
							// In debug builds the ad is skipped and the hint board opens straight
							// away; otherwise AdController is asked to show the ad.
							if( Debug.isDebugBuild == true ){
								// デバックビルドの場合は広告を見る動画を省略する
								GameObject.FindWithTag("UIController").SendMessage("DispHintBoard");
							}else{
								// 広告見るを表示する
								GameObject.FindWithTag("AdController").SendMessage("ShowMovieAds");
							}
							
							// ボードを破棄
							Destroy(this.gameObject);
						}
			);
	}

	//---------------------------------------------------------------
	// クローズボタン押下時処理
	public void OnCloseButton(){

		// ボタン押下後は処理しないように制御
		if( m_OnButton ){
			return;
		}
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		m_OnButton = true;

		// パンチしてボードを拡大させてから消去する
		m_CloseButtonObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f, 1, 0.0f )
		.OnComplete(	// アニメーション終了後処理する
					() =>{
							// ボードを破棄
							Destroy(this.gameObject);
						}
			);
	}
}
