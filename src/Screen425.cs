/*
 * Runs a five-slot crystal swap puzzle. ApplicationController.crystalStatus maps each crystal
 * index (0 purple through 4 red) to the button slot it sits in, and SetCrystalImage chooses each
 * crystal's sprite by that slot. Non-purple crystals stay transparent until their item is selected
 * and a slot is tapped, and a slot holding such a crystal counts as empty. Placed crystals are
 * swapped with two taps: the first shows a marker and the second exchanges the two slots. After
 * every placement or swap, CheckAngo tests the layout and, when it is solved, unlocks
 * m_LockImageObj and saves SHIKAKE22 ON, which freezes all input.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen425 : MonoBehaviour
{
	public GameObject m_LockImageObj;
	/// <summary>
	/// Each sprite array belongs to one crystal (a through e, purple through red) and is indexed by
	/// the slot that crystal occupies.
	/// </summary>
	public GameObject[] m_Image425Obj = new GameObject[5];
	public Sprite[] m_Image425aSprite = new Sprite[5];
	public Sprite[] m_Image425bSprite = new Sprite[5];
	public Sprite[] m_Image425cSprite = new Sprite[5];
	public Sprite[] m_Image425dSprite = new Sprite[5];
	public Sprite[] m_Image425eSprite = new Sprite[5];
	public GameObject m_MarkerObj;

	/// <summary>
	/// Filled in Start from m_Image425Obj and indexed by the crystal constants below.
	/// </summary>
	Image[] m_Image425 = new Image[5];

	/// <summary>
	/// True between the first and second tap of a swap; m_FirstTapButtonNo holds the slot of the
	/// first tap.
	/// </summary>
	bool m_OnFirstTap;
	int m_FirstTapButtonNo;

	/// <summary>
	/// Marker positions, indexed by button slot 0–4.
	/// </summary>
	Vector3[] m_MarkerPos = new Vector3[] {
		new Vector3 (-157f, 199.3f, 0f),
		new Vector3 (162.7f, 199.3f, 0f),
		new Vector3 (2.5f, 39f, 0f),
		new Vector3 (-157f, -120f, 0f),
		new Vector3 (162.7f, -120f, 0f)
	};

	const int CRYSTAL_PURPLE = 0;
	const int CRYSTAL_BLUE = 1;
	const int CRYSTAL_YELLOW = 2;
	const int CRYSTAL_WHITE = 3;
	const int CRYSTAL_RED = 4;

	public Screen425 ()
	{
	}

	void Start ()
	{
		for (int i = 0; i < m_Image425Obj.Length; i++) {
			m_Image425 [i] = m_Image425Obj [i].GetComponent<Image> ();
		}

		SetCrystalImage ();

		// A crystal whose item is not yet DELETE_ITEM is drawn fully transparent;
		// CheckSetCrystalTantai restores alpha to 255 when it is placed.
		if (ApplicationController.itemInfo [Const.Item.CRYSTAL_BLUE] != Const.ItemInfo.DELETE_ITEM) {
			m_Image425 [CRYSTAL_BLUE].color = new Color32 (255, 255, 255, 0);
		}
		if (ApplicationController.itemInfo [Const.Item.CRYSTAL_YELLOW] != Const.ItemInfo.DELETE_ITEM) {
			m_Image425 [CRYSTAL_YELLOW].color = new Color32 (255, 255, 255, 0);
		}
		if (ApplicationController.itemInfo [Const.Item.CRYSTAL_WHITE] != Const.ItemInfo.DELETE_ITEM) {
			m_Image425 [CRYSTAL_WHITE].color = new Color32 (255, 255, 255, 0);
		}
		if (ApplicationController.itemInfo [Const.Item.CRYSTAL_RED] != Const.ItemInfo.DELETE_ITEM) {
			m_Image425 [CRYSTAL_RED].color = new Color32 (255, 255, 255, 0);
		}

		m_MarkerObj.SetActive (false);

	}

	void SetCrystalImage ()
	{
		// Example: if crystalStatus[CRYSTAL_PURPLE] is 2, purple shows m_Image425aSprite[2], so
		// status values must stay in 0–4.
		m_Image425 [CRYSTAL_PURPLE].sprite = m_Image425aSprite [ApplicationController.crystalStatus [CRYSTAL_PURPLE]];
		m_Image425 [CRYSTAL_BLUE].sprite = m_Image425bSprite [ApplicationController.crystalStatus [CRYSTAL_BLUE]];
		m_Image425 [CRYSTAL_YELLOW].sprite = m_Image425cSprite [ApplicationController.crystalStatus [CRYSTAL_YELLOW]];
		m_Image425 [CRYSTAL_WHITE].sprite = m_Image425dSprite [ApplicationController.crystalStatus [CRYSTAL_WHITE]];
		m_Image425 [CRYSTAL_RED].sprite = m_Image425eSprite [ApplicationController.crystalStatus [CRYSTAL_RED]];
	}

	public void OnButton1 ()
	{
		ButtonProc (0);
	}

	void ButtonProc (int _buttonNo)
	{
		// Once solved, every tap is ignored.
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE22] == Const.EventInfo.ON) {
			return;
		}

		// Placing a selected crystal takes priority and uses up the tap.
		if (CheckSetCrystal (_buttonNo)) {
			return;
		}

		// A first tap on an empty slot is ignored; a second tap on one still goes on to the swap
		// below.
		if (CheckEmptySpace (_buttonNo) == true && m_OnFirstTap == false) {
			return;
		}

		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayButtonTapSound");

		if (m_OnFirstTap == false) {

			m_OnFirstTap = true;
			m_FirstTapButtonNo = _buttonNo;
			m_MarkerObj.SetActive (true);
			m_MarkerObj.transform.localPosition = m_MarkerPos [_buttonNo];

		} else {

			m_OnFirstTap = false;
			// Tapping the same slot twice cancels the selection.
			if (m_FirstTapButtonNo == _buttonNo) {
				m_MarkerObj.SetActive (false);
				return;
			}

			int firstIndex = 0;
			int secondIndex = 0;

			// Finds which crystals sit in the two tapped slots; if no crystal matches a slot, its
			// index stays 0 (purple).
			for (int i = 0; i < ApplicationController.crystalStatus.Length; i++) {
				if (ApplicationController.crystalStatus [i] == m_FirstTapButtonNo) {
					firstIndex = i;
				}
				if (ApplicationController.crystalStatus [i] == _buttonNo) {
					secondIndex = i;
				}
			}

			// Example: with purple in slot 0 and blue in slot 1, tapping 0 then 1 sets
			// crystalStatus[PURPLE]=1 and [BLUE]=0.
			int target = ApplicationController.crystalStatus [firstIndex];
			ApplicationController.crystalStatus [firstIndex] = ApplicationController.crystalStatus [secondIndex];
			ApplicationController.crystalStatus [secondIndex] = target;

			SetCrystalImage ();
			m_MarkerObj.SetActive (false);

			CheckAngo ();

		}

	}

	/// <summary>
	/// Tries all four non-purple crystals and does not stop at the first one that is placed.
	/// </summary>
	bool CheckSetCrystal (int _buttonNo)
	{
		bool ret = false;

		if (CheckSetCrystalTantai (Const.Item.CRYSTAL_BLUE, _buttonNo, CRYSTAL_BLUE)) {
			ret = true;
		}
		if (CheckSetCrystalTantai (Const.Item.CRYSTAL_YELLOW, _buttonNo, CRYSTAL_YELLOW)) {
			ret = true;
		}
		if (CheckSetCrystalTantai (Const.Item.CRYSTAL_WHITE, _buttonNo, CRYSTAL_WHITE)) {
			ret = true;
		}
		if (CheckSetCrystalTantai (Const.Item.CRYSTAL_RED, _buttonNo, CRYSTAL_RED)) {
			ret = true;
		}

		return ret;
	}

	/// <summary>
	/// Places crystal _crystalNo into the tapped empty slot. If a different crystal sits there, the
	/// two exchange slots so that _crystalNo takes the tapped one. The crystal is then made opaque,
	/// its item deletion is requested, and any pending first tap is cleared.
	/// </summary>
	bool CheckSetCrystalTantai (int _itemNo, int _buttonNo, int _crystalNo)
	{
		bool ret = false;

		if (ApplicationController.itemInfo [_itemNo] == Const.ItemInfo.SELECT_ITEM && CheckEmptySpace (_buttonNo)) {
			int no = GetCrystalNoFromButtonNo (_buttonNo);

			if (no != _crystalNo) {
				int target = ApplicationController.crystalStatus [no];
				ApplicationController.crystalStatus [no] = ApplicationController.crystalStatus [_crystalNo];
				ApplicationController.crystalStatus [_crystalNo] = target;
				SetCrystalImage ();
			}

			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayButtonTapSound");
			m_Image425 [_crystalNo].color = new Color32 (255, 255, 255, 255);
			GameObject.FindWithTag ("GameController").SendMessage ("DeleteItem", _itemNo);
			m_OnFirstTap = false;
			m_MarkerObj.SetActive (false);

			CheckAngo ();

			ret = true;
		}

		return ret;
	}

	/// <summary>
	/// Reverse lookup in crystalStatus: returns the first crystal found in the slot, or 0 when no
	/// crystal matches.
	/// </summary>
	int GetCrystalNoFromButtonNo (int _buttonNo)
	{
		int ret = 0;

		for (int i = 0; i < ApplicationController.crystalStatus.Length; i++) {
			if (ApplicationController.crystalStatus [i] == _buttonNo) {
				ret = i;
				break;
			}
		}

		return ret;
	}

	/// <summary>
	/// A slot is empty when its crystal is non-purple and that crystal's item is not DELETE_ITEM;
	/// purple, and the default 0 from the lookup, never count as empty.
	/// </summary>
	bool CheckEmptySpace (int _buttonNo)
	{
		bool ret = false;

		switch (GetCrystalNoFromButtonNo (_buttonNo)) {
		case CRYSTAL_BLUE:
			if (ApplicationController.itemInfo [Const.Item.CRYSTAL_BLUE] != Const.ItemInfo.DELETE_ITEM) {
				ret = true;
			}
			break;
		case CRYSTAL_YELLOW:
			if (ApplicationController.itemInfo [Const.Item.CRYSTAL_YELLOW] != Const.ItemInfo.DELETE_ITEM) {
				ret = true;
			}
			break;
		case CRYSTAL_WHITE:
			if (ApplicationController.itemInfo [Const.Item.CRYSTAL_WHITE] != Const.ItemInfo.DELETE_ITEM) {
				ret = true;
			}
			break;
		case CRYSTAL_RED:
			if (ApplicationController.itemInfo [Const.Item.CRYSTAL_RED] != Const.ItemInfo.DELETE_ITEM) {
				ret = true;
			}
			break;
		case CRYSTAL_PURPLE:
		default:
			break;
		}

		return ret;
	}

	/// <summary>
	/// The solved layout is purple in slot 2, blue in slot 0, yellow in slot 1, and white and red
	/// in their own slots 3 and 4.
	/// </summary>
	void CheckAngo ()
	{

		// The layout is checked only after all four non-purple items are DELETE_ITEM.
		if (ApplicationController.itemInfo [Const.Item.CRYSTAL_BLUE] != Const.ItemInfo.DELETE_ITEM) {
			return;
		}
		if (ApplicationController.itemInfo [Const.Item.CRYSTAL_YELLOW] != Const.ItemInfo.DELETE_ITEM) {
			return;
		}
		if (ApplicationController.itemInfo [Const.Item.CRYSTAL_WHITE] != Const.ItemInfo.DELETE_ITEM) {
			return;
		}
		if (ApplicationController.itemInfo [Const.Item.CRYSTAL_RED] != Const.ItemInfo.DELETE_ITEM) {
			return;
		}

		if (ApplicationController.crystalStatus [CRYSTAL_PURPLE] == CRYSTAL_YELLOW && ApplicationController.crystalStatus [CRYSTAL_BLUE] == CRYSTAL_PURPLE && ApplicationController.crystalStatus [CRYSTAL_YELLOW] == CRYSTAL_BLUE && ApplicationController.crystalStatus [CRYSTAL_WHITE] == CRYSTAL_WHITE && ApplicationController.crystalStatus [CRYSTAL_RED] == CRYSTAL_RED) {
			m_LockImageObj.SendMessage ("UnlockKey");
			ApplicationController.eventInfo[Const.Event.SHIKAKE22] = Const.EventInfo.ON;
			GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");
		}

	}

	public void OnButton2 ()
	{
		ButtonProc (1);
	}

	public void OnButton3 ()
	{
		ButtonProc (2);
	}

	public void OnButton4 ()
	{
		ButtonProc (3);
	}

	public void OnButton5 ()
	{
		ButtonProc (4);
	}

}
