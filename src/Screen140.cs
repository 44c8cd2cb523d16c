/*
 * Directional dial lock. The left button turns the number up and the right button turns it down,
 * wrapping within 0–9, and each press redraws the dial sprite. m_AngoTBL keeps the last four turns
 * as direction-plus-digit strings. When both memo items are held and the four turns match the
 * sequence in CheckAngo, the lock opens, SHIKAKE7 is saved ON and the memo items are removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen140 : MonoBehaviour {

	public GameObject m_LockImageObj;
	public Image m_DialImage;
	public Sprite[] m_DialImageSprite = new Sprite[10];
	private int m_DialNumber;
	/// <summary>
	/// 0 until the first press, so neither direction shifts the table then; afterwards it holds
	/// CONST_LEFT or CONST_RIGHT.
	/// </summary>
	private int m_ButtonStatus;
	private const int CONST_LEFT = 1;
	private const int CONST_RIGHT = 2;
	private string[] m_AngoTBL = new string[4];
	// Use this for initialization
	void Start () {
		m_DialNumber = 0;
		m_DialImage.sprite = m_DialImageSprite[m_DialNumber];
		for (int i=0; i<m_AngoTBL.Length; i++) {
			m_AngoTBL[i] = "0";
		}
	}

	public void OnLeftButton() {
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE7] == Const.EventInfo.ON) {
			return;
		}
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");
		// The table shifts only when the direction changes, so repeated presses the same way
		// overwrite the last entry with the dial's final digit. Example: with table 0,0,0,R3 and
		// dial 3, a left press shifts the table to 0,0,R3,R3, then writes L4 into the last slot.
		if (m_ButtonStatus == CONST_RIGHT) {
			ShiftAngoTBL();
		}
		m_ButtonStatus = CONST_LEFT;
		m_DialNumber++;
		if (m_DialNumber > 9) {
			m_DialNumber = 0;
		}
		m_AngoTBL[m_AngoTBL.Length-1] = "L" + m_DialNumber;
		m_DialImage.sprite = m_DialImageSprite[m_DialNumber];
		CheckAngo();
	}
	
	void ShiftAngoTBL() {
		for (int i=0; i<m_AngoTBL.Length-1; i++) {
			m_AngoTBL[i] = m_AngoTBL[i+1];
		}
	}

	void CheckAngo() {
		if (ApplicationController.itemInfo[Const.Item.MEMO1] == Const.ItemInfo.NO_ITEM) {
			return;
		}
		if (ApplicationController.itemInfo[Const.Item.MEMO2] == Const.ItemInfo.NO_ITEM) {
			return;
		}
		if ((m_AngoTBL[0] == "R3") &&
			(m_AngoTBL[1] == "L2") &&
			(m_AngoTBL[2] == "R5") &&
			(m_AngoTBL[3] == "L1")) {
			m_LockImageObj.SendMessage("UnlockKey");
			ApplicationController.eventInfo[Const.Event.SHIKAKE7] = Const.EventInfo.ON;
			GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
			//暗号を解いたメモを削除
			GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.MEMO1);
			GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.MEMO2);
			GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.MEMO);
		}
	}

	public void OnRightButton() {
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE7] == Const.EventInfo.ON) {
			return;
		}
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");
		if (m_ButtonStatus == CONST_LEFT) {
			ShiftAngoTBL();
		}
		m_ButtonStatus = CONST_RIGHT;
		m_DialNumber--;
		if (m_DialNumber < 0) {
			m_DialNumber = 9;
		}
		m_AngoTBL[m_AngoTBL.Length-1] = "R" + m_DialNumber;
		m_DialImage.sprite = m_DialImageSprite[m_DialNumber];
		CheckAngo();
	}
}
