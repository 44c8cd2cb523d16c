/*
 * Shows five hat-part images whose sprites follow the shared ApplicationController.hatStatus
 * array, and lets the player reorder them by tapping two parts in turn. The first tap lifts the
 * slot holding that value by m_UpPos. The second tap swaps the two hatStatus entries and redraws.
 * Until the hat item is used, slot 0's image stays transparent; selecting the hat item and tapping
 * the value in slot 0 reveals it and deletes the item. After a swap or reveal, CheckAngo compares
 * the order with a fixed target and, on a match, unlocks the lock object and hides the two hidden
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen280 : MonoBehaviour
{

	/// <summary>
	/// These constants are used in two ways: as the values the tap buttons pass to ButtonProc, and
	/// as slot indices into hatStatus inside CheckAngo.
	/// </summary>
	private const int HAT_TSUBA = 0;//鍔
	private const int HAT_KOMORI = 1;//コウモリ
	private const int HAT_SILKHAT = 2;//シルクハット
	private const int HAT_MIMI = 3;//耳
	private const int HAT_MAJO = 4;//魔女

	/// <summary>
	/// Slot i's object; Start caches its Image component in m_Image280[i].
	/// </summary>
	public GameObject[] m_Image280Obj = new GameObject[5];

	/// <summary>
	/// There is one sprite array per slot, indexed by the value stored in hatStatus for that slot,
	/// so each array needs an entry for every value from 0 to 4.
	/// </summary>
	public Sprite[] m_Image280aSprite = new Sprite[5];
	public Sprite[] m_Image280bSprite = new Sprite[5];
	public Sprite[] m_Image280cSprite = new Sprite[5];
	public Sprite[] m_Image280dSprite = new Sprite[5];
	public Sprite[] m_Image280eSprite = new Sprite[5];
	private Image[] m_Image280 = new Image[5];

	public GameObject m_LockImageObj;
	public GameObject m_Button270Obj;
	public GameObject m_Button290Obj;

	/// <summary>
	/// This is the local offset that marks the slot chosen by a pending first tap.
	/// </summary>
	private Vector3 m_UpPos = new Vector3 (0.0f, 100.0f, 0.0f);
	/// <summary>
	/// This flag is true between the first and second tap of a swap, and m_FirstTapButtonNo holds
	/// the value from that first tap.
	/// </summary>
	private bool m_OnFirstTap = false;
	private int m_FirstTapButtonNo;

	void Start ()
	{
		for (int i = 0; i < m_Image280Obj.Length; i++) {
			m_Image280 [i] = m_Image280Obj [i].GetComponent<Image> ();
		}
		SetHatImage ();
		// Unless the hat item has already been deleted, slot 0 is made fully transparent; only the
		// hat placement in ButtonProc makes it opaque.
		if (ApplicationController.itemInfo [Const.Item.HAT] != Const.ItemInfo.DELETE_ITEM) {
			m_Image280 [0].color = new Color32 (255, 255, 255, 0);
		}
		// Both buttons are made active here; CheckAngo hides them once the order is solved.
		m_Button270Obj.SetActive (true);
		m_Button290Obj.SetActive (true);
	}

	//シルクハットの状態によって、表示するイメージを切り替える
	private void SetHatImage ()
	{
		// Slot 0 shows sprite hatStatus[0] of its own array; for example, hatStatus {2,0,1,3,4}
		// gives slot 0 m_Image280aSprite[2].
		m_Image280 [0].sprite = m_Image280aSprite [ApplicationController.hatStatus [0]];
		m_Image280 [1].sprite = m_Image280bSprite [ApplicationController.hatStatus [1]];
		m_Image280 [2].sprite = m_Image280cSprite [ApplicationController.hatStatus [2]];
		m_Image280 [3].sprite = m_Image280dSprite [ApplicationController.hatStatus [3]];
		m_Image280 [4].sprite = m_Image280eSprite [ApplicationController.hatStatus [4]];
	}

	//グレーの鍔をタップ
	public void OnButton1 ()
	{
		ButtonProc (HAT_TSUBA);
	}

	private void ButtonProc (int	_buttonNo)
	{
		// Once SHIKAKE21 is solved, every tap is ignored.
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE21] == Const.EventInfo.ON)
			return;

		// This branch places the hat: the hat item is selected and the tapped value sits in slot
		// 0. It reveals slot 0, deletes the item, cancels any pending first tap, lowers all images
		// and then checks the order.
		if (ApplicationController.itemInfo [Const.Item.HAT] == Const.ItemInfo.SELECT_ITEM && ApplicationController.hatStatus [0] == _buttonNo) {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayButtonTapSound");
			m_Image280 [0].color = new Color32 (255, 255, 255, 255);
			GameObject.FindWithTag ("GameController").SendMessage ("DeleteItem", Const.Item.HAT);
			m_OnFirstTap = false;
			//画像をもとの位置に戻す
			for (int i = 0; i < m_Image280Obj.Length; i++) {
				m_Image280Obj [i].transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			}
			//石灰岩のアンゴウチェック
			CheckAngo ();
			return;
		}

		// Tapping the value in slot 0 as a first tap is ignored before the hat is placed, so that
		// part cannot be lifted; as a second tap it can still be swapped.
		if (ApplicationController.hatStatus [0] == _buttonNo && ApplicationController.itemInfo [Const.Item.HAT] != Const.ItemInfo.DELETE_ITEM && !m_OnFirstTap)
			return;

		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayButtonTapSound");

		//表示項目の入れ替え
		if (!m_OnFirstTap) {
			m_OnFirstTap = true;
			m_FirstTapButtonNo = _buttonNo;
			// Lifts the slot that holds the tapped value.
			for (int i = 0; i < ApplicationController.hatStatus.Length; i++) {
				if (ApplicationController.hatStatus [i] == m_FirstTapButtonNo) {
					m_Image280Obj [i].transform.localPosition = m_UpPos;
					break;
				}
			}
		} else {
			m_OnFirstTap = false;
			int index1 = 0;
			int index2 = 0;
			// Finds the slots holding both tapped values. Tapping the same value twice gives
			// index1 == index2, so the swap changes nothing and only lowers the image.
			for (int i = 0; i < ApplicationController.hatStatus.Length; i++) {
				if (ApplicationController.hatStatus [i] == m_FirstTapButtonNo) {
					index1 = i;
				}
				if (ApplicationController.hatStatus [i] == _buttonNo) {
					index2 = i;
				}
			}
			// Swaps the two slot values; for example, {0,1,2,3,4} with taps 1 then 3 becomes
			// {0,3,2,1,4}.
			int temp = ApplicationController.hatStatus [index1];
			ApplicationController.hatStatus [index1] = ApplicationController.hatStatus [index2];
			ApplicationController.hatStatus [index2] = temp;
			SetHatImage ();
			//画像をもとの位置に戻す
			for (int i = 0; i < m_Image280Obj.Length; i++) {
				m_Image280Obj [i].transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			}
			//石灰岩のアンゴウチェック
			CheckAngo ();
		}
	}

	//石灰岩のアンゴウチェック
	private void CheckAngo ()
	{
		// The check runs only after the SHIKAKE21 hint is on (set by closing the curtain in
		// Screen310) and the hat item has been deleted.
		if (ApplicationController.hintInfo [Const.Hint.SHIKAKE21] == Const.HintInfo.OFF)
			return;
		if (ApplicationController.itemInfo [Const.Item.HAT] != Const.ItemInfo.DELETE_ITEM)
			return;
		
		// The target order is hatStatus {0,4,1,2,3}.
		if (ApplicationController.hatStatus [HAT_TSUBA] == 0 && ApplicationController.hatStatus [HAT_KOMORI] == 4 && ApplicationController.hatStatus [HAT_SILKHAT] == 1 && ApplicationController.hatStatus [HAT_MIMI] == 2 && ApplicationController.hatStatus [HAT_MAJO] == 3) {
			m_LockImageObj.SendMessage ("UnlockKey");
			ApplicationController.eventInfo [Const.Event.SHIKAKE21] = Const.EventInfo.ON;
			// Saves the event flag so the solved state lasts beyond this screen.
			GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");
            //①黒板の隠しボタンは表示されなくなる
            m_Button270Obj.SetActive(false);
            //②シルクハットの一問部分を押すと金庫の鍵がもらえる隠しボタンは表示されなくなる(箱からメモの非表示に位置設定が必要)
            m_Button290Obj.SetActive(false);
        }
    }

    //グレーのコウモリをタップ
    public void OnButton2 ()
	{
		ButtonProc (HAT_KOMORI);
	}

	//グレーのシルクハットをタップ
	public void OnButton3 ()
	{
		ButtonProc (HAT_SILKHAT);
	}

	//グレーの耳をタップ
	public void OnButton4 ()
	{
		ButtonProc (HAT_MIMI);
	}

	//グレーの魔女をタップ
	public void OnButton5 ()
	{
		ButtonProc (HAT_MAJO);
	}
}
