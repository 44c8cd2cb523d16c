/*
 * Enlarged book board that, while open, hides every MoveButton-tagged object and the menu button
 * and plays a page-turn sound. Awake raises the background to 105 and sizes it 860 by 850 on 3:4
 * screens. Closing plays a punch animation, then restores the move buttons and the menu button and
 * destroys the board; a flag ignores taps after the first.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ZoomBookBoard : MonoBehaviour {

	public GameObject m_CloseImageObj;
	public GameObject m_BGObj;
	
	bool m_OnButton = false;		// ボタンクリック後イベント制御フラグ

	//---------------------------------------------------------------
	//起動時処理
	private void Awake(){
		
		if( ApplicationController.onAspect34 ){
			// ボードの位置を3：4の画面サイズに合わせて調整
			m_BGObj.transform.localPosition = new Vector3( 0.0f, 105.0f, 0.0f);
			m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2(860,850);
		}
	}

	//------------------------------------------------------
	// 初期化処理
	private void Start(){

		// 移動ボタンを非表示にする
		GameObject[] objs =  GameObject.FindGameObjectsWithTag("MoveButton");
		// FindGameObjectsWithTag returns only active objects, and these hides must be paired with
		// the UnHideButton calls in OnCloseButton.
		for( int i = 0; i < objs.Length; i++ ){
			objs[i].SendMessage("HideButton");
		}

		// メニューを非表示にする
		GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");
		
		// 本をめくる音を再生
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayBookTurnPageSound");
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
		m_CloseImageObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f, 1, 0.0f )
		.OnComplete(	// アニメーション終了後処理する
					() =>{
							// 移動ボタンを表示にする
							GameObject[] objs =  GameObject.FindGameObjectsWithTag("MoveButton");
							// The objects hidden in Start are found again by tag here; if this
							// step were dropped they would stay hidden after the board closes.
							for( int i = 0; i < objs.Length; i++ ){
								objs[i].SendMessage("UnHideButton");
							}

							// メニューを表示にする
							GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
							
							// ボードを破棄
							Destroy(this.gameObject);
						}
			);
	}
}
