/*
 * Keeps a six-slot item bar in step with two static tables: ApplicationController.itemTBL, which
 * holds the item number in each slot, and ApplicationController.itemInfo, which holds one state
 * per item number. Picking up or dropping an item edits itemTBL, writes it to PlayerPrefs and then
 * redraws. Tapping a slot moves an item between the held, selected and zoomed states in itemInfo
 * and moves the frame. The bar keeps no copy of either table and redraws from them whenever it is
 * enabled. Each filled slot takes its sprite from the GameplayController found by tag.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Item bar: six slots drawn from ApplicationController.itemTBL (99 is an empty slot) and saved
/// under Item1..Item6. GameplayController reaches it by name through SendMessage (GetItem,
/// DeleteItem, SetItemField, ClearFrameImage). The frame marks the selected item.
/// </summary>
public class ItemObj : MonoBehaviour {

	/// <summary>
	/// Item numbers also index itemInfo, so this marker must be checked before any itemInfo lookup
	/// made through a slot, as OnItemButton and DispFrameImage both do.
	/// </summary>
	private const int NO_ITEM_SLOT = 99;			// 空きスロット

	/// <summary>
	/// Indexed by slot. The loops run over itemTBL.Length, and SaveItemTBL writes slots 0 to 5, so
	/// itemTBL should hold six entries and this array at least as many.
	/// </summary>
	public Image[] m_ItemImage = new Image[6];
	public GameObject m_FrameImageObj;

	//---------------------------------------------------------------
	// 表示時処理（コンティニュー・ニューゲーム時も持ち物テーブルから描き直す）
	private void OnEnable(){
		DispAllItem();
	}

	//---------------------------------------------------------------
	// アイテム取得：最初の空きスロットに入れる
	private void GetItem( int _itemNo ){
		// First pass: picking up an item that is already held leaves the table and the saved keys
		// untouched.
		for( int i = 0; i < ApplicationController.itemTBL.Length; i++ ){
			// 既に持っている場合は何もしない
			if( ApplicationController.itemTBL[i] == _itemNo ){
				return;
			}
		}
		// Second pass: the item goes into the lowest empty slot and only that slot is redrawn.
		// When all six slots are full, the item is not stored.
		for( int i = 0; i < ApplicationController.itemTBL.Length; i++ ){
			if( ApplicationController.itemTBL[i] == NO_ITEM_SLOT ){
				ApplicationController.itemTBL[i] = _itemNo;
				SaveItemTBL();
				SetItemField(i);
				return;
			}
		}
	}

	//---------------------------------------------------------------
	// アイテム削除：スロットを空けて、後ろのアイテムを前に詰める
	private void DeleteItem( int _itemNo ){
		for( int i = 0; i < ApplicationController.itemTBL.Length; i++ ){
			if( ApplicationController.itemTBL[i] == _itemNo ){
				// Every later slot moves one place left, so the filled slots stay packed at the
				// front. For example, [3,7,5,99,99,99] minus item 7 becomes [3,5,99,99,99,99].
				for( int j = i; j < ApplicationController.itemTBL.Length - 1; j++ ){
					ApplicationController.itemTBL[j] = ApplicationController.itemTBL[j + 1];
				}
				// The shift never writes the last slot, so without this line the final item would
				// show twice.
				ApplicationController.itemTBL[ApplicationController.itemTBL.Length - 1] = NO_ITEM_SLOT;
				SaveItemTBL();
				// Items after the removed one have changed slots, so every slot and the frame
				// position are redrawn.
				DispAllItem();
				return;
			}
		}
	}

	//---------------------------------------------------------------
	// １スロットのアイテム画像を表示する（空きスロットは画像なし）
	private void SetItemField( int _slotNo ){
		int itemNo = ApplicationController.itemTBL[_slotNo];
		if( itemNo == NO_ITEM_SLOT ){
			m_ItemImage[_slotNo].sprite = null;
			m_ItemImage[_slotNo].enabled = false;
		}else{
			// Needs an active object tagged GameController that carries a GameplayController
			// whenever a slot is filled.
			GameplayController scp = GameObject.FindWithTag("GameController").GetComponent<GameplayController>();
			m_ItemImage[_slotNo].sprite = scp.GetItemImage(itemNo);
			m_ItemImage[_slotNo].enabled = true;
		}
	}

	//---------------------------------------------------------------
	// アイテム枠を非表示にし、選択中のアイテムを取得状態に戻す
	private void ClearFrameImage(){
		m_FrameImageObj.SetActive(false);

		// The save is requested only if some item actually left the selected state, so clearing
		// with nothing selected writes nothing.
		bool onChange = false;
		for( int i = 0; i < ApplicationController.itemInfo.Length; i++ ){
			if( ApplicationController.itemInfo[i] == Const.ItemInfo.SELECT_ITEM ){
				ApplicationController.itemInfo[i] = Const.ItemInfo.GET_ITEM;
				onChange = true;
			}
		}
		if( onChange ){
			GameObject.FindWithTag("GameController").SendMessage("SaveItemInfo");
		}
	}

	//---------------------------------------------------------------
	// スロットタップ時処理（_slotNo：0～5）
	// 1回目で選択、選択中のアイテムをもう一度タップで拡大表示。
	// 拡大中に別のアイテムをタップすると、そのアイテムを選択する（メモの組み合わせ用）。
	public void OnItemButton( int _slotNo ){
		int itemNo = ApplicationController.itemTBL[_slotNo];

		// 空きスロットは何もしない
		if( itemNo == NO_ITEM_SLOT ){
			return;
		}
		// 拡大表示中のアイテムはボードに表示済み
		if( ApplicationController.itemInfo[itemNo] == Const.ItemInfo.ZOOM_ITEM ){
			return;
		}

		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

		// Second tap on the already selected item. For example, tapping item 7 twice first selects
		// it, then sends DispZoomItemBoard for item 7.
		if( ApplicationController.itemInfo[itemNo] == Const.ItemInfo.SELECT_ITEM ){
			// 前に拡大していたアイテムは取得状態に戻す
			for( int i = 0; i < ApplicationController.itemInfo.Length; i++ ){
				if( ApplicationController.itemInfo[i] == Const.ItemInfo.ZOOM_ITEM ){
					ApplicationController.itemInfo[i] = Const.ItemInfo.GET_ITEM;
				}
			}
			// 拡大表示（UIControllerがZOOM_ITEMにして保存する）
			GameObject.FindWithTag("UIController").SendMessage("DispZoomItemBoard", new ZoomItemInfo(itemNo, Const.ZoomItemType.ZOOM_ITEM));
		}else{
			// 前に選択していたアイテムは取得状態に戻す
			for( int i = 0; i < ApplicationController.itemInfo.Length; i++ ){
				if( ApplicationController.itemInfo[i] == Const.ItemInfo.SELECT_ITEM ){
					ApplicationController.itemInfo[i] = Const.ItemInfo.GET_ITEM;
				}
			}
			// The loop above reset every other selection, so after this line exactly one item is
			// selected.
			ApplicationController.itemInfo[itemNo] = Const.ItemInfo.SELECT_ITEM;
			GameObject.FindWithTag("GameController").SendMessage("SaveItemInfo");

			// DispFrameImage finds the slot again by scanning for the selected item.
			DispFrameImage();
		}
	}

	//---------------------------------------------------------------
	// 全スロットを描き直す
	private void DispAllItem(){
		for( int i = 0; i < ApplicationController.itemTBL.Length; i++ ){
			SetItemField(i);
		}
		// The frame is placed last, so it follows the selected item after DeleteItem has shifted
		// the slots.
		DispFrameImage();
	}

	//---------------------------------------------------------------
	// アイテム枠を選択中のアイテムのスロットに表示する（選択中がなければ非表示）
	private void DispFrameImage(){
		for( int i = 0; i < ApplicationController.itemTBL.Length; i++ ){
			int itemNo = ApplicationController.itemTBL[i];
			// The first slot whose item is selected wins. If no slot matches, the loop falls
			// through and the frame is hidden.
			if( itemNo != NO_ITEM_SLOT && ApplicationController.itemInfo[itemNo] == Const.ItemInfo.SELECT_ITEM ){
				m_FrameImageObj.SetActive(true);
				// Copies a local position, so the frame lines up with the slot only if both share
				// the same parent space.
				m_FrameImageObj.transform.localPosition = m_ItemImage[i].transform.localPosition;
				return;
			}
		}
		m_FrameImageObj.SetActive(false);
	}

	//---------------------------------------------------------------
	// 持ち物テーブルを保存する
	private void SaveItemTBL(){
		// Slot 0 maps to Item1 and so on up to slot 5 to Item6. PlayerPrefs.Save below writes all
		// six at once.
		PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item1, ApplicationController.itemTBL[0] );
		PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item2, ApplicationController.itemTBL[1] );
		PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item3, ApplicationController.itemTBL[2] );
		PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item4, ApplicationController.itemTBL[3] );
		PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item5, ApplicationController.itemTBL[4] );
		PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item6, ApplicationController.itemTBL[5] );
		PlayerPrefs.Save();
	}
}
