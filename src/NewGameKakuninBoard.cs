using UnityEngine;
using DG.Tweening;

/// <summary>
/// New-game confirmation, shown by StartButton when save data exists. Yes wipes the progress and
/// starts a new game; No goes back to the title.
/// </summary>
public class NewGameKakuninBoard : MonoBehaviour {

	public GameObject m_YesButtonObj;
	public GameObject m_NoButtonObj;

	bool m_OnButton = false;		// ボタンクリック後イベント制御フラグ

	//---------------------------------------------------------------
	// はいボタン押下時処理
	public void OnYesButton(){

		// ボタン押下後は処理しないように制御
		if( m_OnButton ){
			return;
		}
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		m_OnButton = true;

		// パンチしてから新しいゲームを開始する
		m_YesButtonObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f, 1, 0.0f )
		.OnComplete(	// アニメーション終了後処理する
					() =>{
							// セーブデータを削除
							GameObject.FindWithTag("ApplicationController").SendMessage("DeleteDataProc");

							// セーブデータありに設定（StartButtonの初回スタートと同じ）
							ApplicationController.saveGameOn = Const.SaveGame.DATA_ARI;
							PlayerPrefs.SetInt( Const.PlayerPrefsKey.SaveGameOn, ApplicationController.saveGameOn );
							PlayerPrefs.Save();

							// ゲーム画面表示
							GameObject.FindWithTag("UIController").SendMessage("DispGamePlay");

							// ボードを破棄
							Destroy(this.gameObject);
						}
			);
	}

	//---------------------------------------------------------------
	// いいえボタン押下時処理
	public void OnNoButton(){

		// ボタン押下後は処理しないように制御
		if( m_OnButton ){
			return;
		}
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		m_OnButton = true;

		// パンチしてボードを拡大させてから消去する
		m_NoButtonObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f, 1, 0.0f )
		.OnComplete(	// アニメーション終了後処理する
					() =>{
							// StartButtonが立てたスタートフラグを戻して、タイトルのボタンを使えるようにする
							ApplicationController.onStart = false;

							// タイトル表示（おばけも再表示）
							GameObject.FindWithTag("UIController").SendMessage("DispTitle");

							// ボードを破棄
							Destroy(this.gameObject);
						}
			);
	}
}
