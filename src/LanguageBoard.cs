using UnityEngine;
using DG.Tweening;

/// <summary>
/// Language choice, opened from the title's LanguageButton. A choice is saved, applied through
/// LocalizeProc, and the title UI is re-enabled so its OnEnable switches the Arabic images.
/// </summary>
public class LanguageBoard : MonoBehaviour {

	public GameObject[] m_LanguageButtonObj = new GameObject[12];		// Const.Languageの順
	public GameObject m_CloseButtonObj;

	bool m_OnButton = false;		// ボタンクリック後イベント制御フラグ

	//---------------------------------------------------------------
	// 言語ボタン押下時処理（_language：Const.Languageの値）
	public void OnLanguageSelectButton( int _language ){

		// ボタン押下後は処理しないように制御
		if( m_OnButton ){
			return;
		}
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		m_OnButton = true;

		// パンチしてから言語を切り替える
		m_LanguageButtonObj[_language].transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f, 1, 0.0f )
		.OnComplete(	// アニメーション終了後処理する
					() =>{
							// 言語を保存
							ApplicationController.language = _language;
							PlayerPrefs.SetInt( Const.PlayerPrefsKey.Language, ApplicationController.language );
							PlayerPrefs.Save();

							// 多言語対応処理
							GameObject.FindWithTag("ApplicationController").SendMessage("LocalizeProc");

							// タイトルUIを表示し直して、アラビア語の画像を切り替える（TitleButtonObjも子なので一緒に）
							UIController uiController = GameObject.FindWithTag("UIController").GetComponent<UIController>();
							uiController.m_TitleUIObj.SetActive(false);
							uiController.m_TitleUIObj.SetActive(true);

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
