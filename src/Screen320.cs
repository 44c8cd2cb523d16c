/*
 * Two direction buttons feed a six-entry rolling history in m_AngoTBL, and each press briefly
 * flashes the pressed button. The puzzle is live only if all six event images were shown at Start.
 * When the last six presses, oldest first, are right, left, left, left, right, left, the lock
 * opens, SHIKAKE18 is saved and button 321 appears.
 */
using UnityEngine;
using System.Collections;

public class Screen320 : MonoBehaviour
{
	public GameObject m_LockImageObj;
	public GameObject m_Button321Obj;
	public GameObject m_Image320cObj;
	public GameObject m_Image320dObj;
	public GameObject m_Image320eObj;
	public GameObject m_Image320fObj;
	public GameObject m_Image320gObj;
	public GameObject m_Image320hObj;

	/// <summary>
	/// Indices into m_ButtonOffImageObj.
	/// </summary>
	private const int LEFT_BUTTON = 0;
	private const int RIGHT_BUTTON = 1;

	/// <summary>
	/// Values written into the history; a 0 marks a slot not yet filled.
	/// </summary>
	private const int CONST_LEFT = 1;
	private const int CONST_RIGHT = 2;

	public GameObject[] m_ButtonOffImageObj = new GameObject[2];

	/// <summary>
	/// The oldest press is at index 0 and the newest at index 5.
	/// </summary>
	private int[] m_AngoTBL = new int[6];
	
	/// <summary>
	/// This is decided once in Start and is not re-evaluated while the screen stays open.
	/// </summary>
	private bool m_OnShikake = false;

	void Start ()
	{
		m_Button321Obj.SetActive (false);
		for (int i = 0; i < m_ButtonOffImageObj.Length; i++) {
			m_ButtonOffImageObj [i].SetActive (true);
		}
		// The history is cleared on each Start, so presses from an earlier visit do not count.
		for (int i = 0; i < m_AngoTBL.Length; i++) {
			m_AngoTBL [i] = 0;
		}

		//コウモリ
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE12] == Const.EventInfo.ON) {
			m_Image320cObj.SetActive (true);
		} else {
			m_Image320cObj.SetActive (false);
		}

		//テーブル三脚
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE1] == Const.EventInfo.ON) {
			m_Image320dObj.SetActive (true);
		} else {
			m_Image320dObj.SetActive (false);
		}
		//自転車
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE9] == Const.EventInfo.ON) {
			m_Image320eObj.SetActive (true);
		} else {
			m_Image320eObj.SetActive (false);
		}
		//砂
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE2] == Const.EventInfo.ON) {
			m_Image320fObj.SetActive (true);
		} else {
			m_Image320fObj.SetActive (false);
		}
		//カボチャ
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE13] == Const.EventInfo.ON) {
			m_Image320gObj.SetActive (true);
		} else {
			m_Image320gObj.SetActive (false);
		}
		//ぬいぐるみ
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE10] == Const.EventInfo.ON) {
			m_Image320hObj.SetActive (true);
		} else {
			m_Image320hObj.SetActive (false);
		}
		// Because the images were just set from the flags, all six being active means all six
		// events are ON.
		if (m_Image320cObj.activeSelf && m_Image320dObj.activeSelf && m_Image320eObj.activeSelf &&
			m_Image320fObj.activeSelf && m_Image320gObj.activeSelf && m_Image320hObj.activeSelf) {
			m_OnShikake = true;
			m_LockImageObj.SetActive (true);
		} else {
			m_OnShikake = false;
			m_LockImageObj.SetActive (false);
		}
	}

	//左行きのボタン
	public void OnLeftButton ()
	{
		// Presses are ignored once SHIKAKE18 is solved.
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE18] == Const.EventInfo.ON)
			return;

		ButtonDown (LEFT_BUTTON);
		SetAngo (CONST_LEFT);
	}

	//ボタンを押したときの処理
	private void ButtonDown (int _button)
	{
		StartCoroutine (CoButtonDown (_button));
	}

	//ボタンを押したとき、少し表示が変わるよう
	private IEnumerator CoButtonDown (int _button)
	{
		// The "off" image hides for 0.05 s; quick repeated presses each run their own coroutine.
		m_ButtonOffImageObj [_button].SetActive (false);
		yield return new WaitForSeconds (0.05f);
		m_ButtonOffImageObj [_button].SetActive (true);
	}

	//7セグの方向をセットしなおして、アンゴウチェック
	private void SetAngo (int _hokoNo)
	{
		// Shifts left to drop the oldest press; for example, {0,0,0,0,2,1} plus a left press
		// becomes {0,0,0,2,1,1}.
		for (int i = 0; i < m_AngoTBL.Length - 1; i++) {
			m_AngoTBL [i] = m_AngoTBL [i + 1];
		}
		m_AngoTBL [m_AngoTBL.Length - 1] = _hokoNo;
		CheckAngo ();
	}

	//シカケシュウリョウして、アンゴウが正解ならカギをあける
	private void CheckAngo ()
	{
		// The tap sound plays on every press, even while the puzzle is not live.
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayButtonTapSound");

		if (!m_OnShikake)
			return;
		
		//あ（2）い（1）う（1）え（1）お（2）か（1）
		//2
		//1
		//1
		//1
		//2
		//1
		if (m_AngoTBL [0] == 2 && m_AngoTBL [1] == 1 && m_AngoTBL [2] == 1 && m_AngoTBL [3] == 1 && m_AngoTBL [4] == 2 && m_AngoTBL [5] == 1) {
			m_LockImageObj.SendMessage ("UnlockKey");
			ApplicationController.eventInfo [Const.Event.SHIKAKE18] = Const.EventInfo.ON;
			GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");
			m_Button321Obj.SetActive (true);
		}
	}

	//右行きのボタン
	public void OnRightButton ()
	{
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE18] == Const.EventInfo.ON)
			return;

		ButtonDown (RIGHT_BUTTON);
		SetAngo (CONST_RIGHT);
	}
}
