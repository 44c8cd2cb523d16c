/*
 * Enlarged view of one inventory item. UIController sends DispItem right after instantiation, and
 * it sets the sprite from GameplayController before Start hides the move buttons and the menu
 * button. The combine button merges the two memo halves into one memo when one is zoomed and the
 * other selected. Closing animates, restores the buttons, resets the zoomed item to GET_ITEM,
 * saves, clears the item frame and destroys the board.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ZoomItemBoard : MonoBehaviour {

	public GameObject m_CloseImageObj;
	public Image m_ItemImage;
	public GameObject m_ItemImageObj;
	public GameObject m_BGObj;
	
	bool m_OnButton = false;		// ボタンクリック後イベント制御フラグ

	//---------------------------------------------------------------
	//起動時処理
	private void Awake(){
		
		// On 3:4 screens the background moves to 105 and shrinks to 860 by 850, matching the book
		// and memo boards.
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
		for( int i = 0; i < objs.Length; i++ ){
			objs[i].SendMessage("HideButton");
		}
		
		// メニューを非表示にする
		GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");
	}

	//------------------------------------------------------
	// アイテムを表示する
	private void DispItem( ZoomItemInfo _info ){
	
		GameplayController scp;
		
		// Needs an object tagged GameController that carries a GameplayController component to
		// supply the sprite.
		scp = GameObject.FindWithTag("GameController").gameObject.GetComponent<GameplayController>() as GameplayController;
		
		m_ItemImage.sprite = scp.GetItemImage(_info.itemNo);
	}
	
	//------------------------------------------------------
	// メモを組み合わせる
	public void OnCombineButton(){
		
		// アイテムを配列から探し出す
		if( ApplicationController.itemInfo[Const.Item.MEMO1] == (int)Const.ItemInfo.ZOOM_ITEM ){
			// Combining needs one half zoomed (ZOOM_ITEM) and the other selected (SELECT_ITEM);
			// for example, MEMO1 zoomed with MEMO2 only held as GET_ITEM does nothing.
			if( ApplicationController.itemInfo[Const.Item.MEMO2] == (int)Const.ItemInfo.SELECT_ITEM ){
				CombineProc();
			}
		}else if( ApplicationController.itemInfo[Const.Item.MEMO2] == (int)Const.ItemInfo.ZOOM_ITEM &&
			ApplicationController.itemInfo[Const.Item.MEMO1] == (int)Const.ItemInfo.SELECT_ITEM ){
			CombineProc();		
		}
	}

	//------------------------------------------------------
	// MEMO1とMEMO2を組み合わせてMEMOを生成する
	void CombineProc(){
		// Both halves are deleted and MEMO is granted through GameController, then the move
		// buttons and menu are restored directly, with no close animation.
		GameObject.FindWithTag("GameController").SendMessage("DeleteItem",Const.Item.MEMO1);
		GameObject.FindWithTag("GameController").SendMessage("DeleteItem",Const.Item.MEMO2);
		GameObject.FindWithTag("GameController").SendMessage("GetItem",Const.Item.MEMO);
		GameObject[] objs =  GameObject.FindGameObjectsWithTag("MoveButton");
		for( int i = 0; i < objs.Length; i++ ){
			objs[i].SendMessage("UnHideButton");
		}
		GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
		Destroy(this.gameObject);
	}

	//---------------------------------------------------------------
	// クローズボタン押下時処理
	public void OnCloseButton(){

		// ボタン押下後は処理しないように制御
		if( m_OnButton ){
			return;
		}
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		// Closing waits for the punch animation; the flag keeps a second tap from queuing another
		// restore and destroy.
		m_OnButton = true;

		// パンチしてボードを拡大させてから消去する
		m_CloseImageObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f, 1, 0.0f )
		.OnComplete(	// アニメーション終了後処理する
					() =>{
							// 移動ボタンを表示にする
							GameObject[] objs =  GameObject.FindGameObjectsWithTag("MoveButton");
							for( int i = 0; i < objs.Length; i++ ){
								objs[i].SendMessage("UnHideButton");
							}

							// アイテム拡大状態をクリアする
							for( int i = 0; i < ApplicationController.itemInfo.Length; ++i ){
								// Only the first ZOOM_ITEM entry is reset to GET_ITEM and saved,
								// since the loop breaks after it; if none is found, nothing is
								// saved.
								if( ApplicationController.itemInfo[i] == (int)Const.ItemInfo.ZOOM_ITEM ){
									ApplicationController.itemInfo[i] = (int)Const.ItemInfo.GET_ITEM;
									GameObject.FindWithTag("GameController").SendMessage("SaveItemInfo");
									break;
								}
							}
							
							// アイテム枠を非表示にさせる
							GameObject.FindWithTag("GameController").SendMessage("ClearItemFrame");
							
							// メニューを表示にする
							GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
							
							// ボードを破棄
							Destroy(this.gameObject);
						}
			);
	}
}
