/*
 * Colour-button lock that opens when the last six presses match a fixed sequence. Each press
 * briefly hides its off image for a pressed look, shifts its colour into a six-slot history, and
 * checks the history. After unlocking, presses are ignored and the back button leads to screen 231
 * instead of 220.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Screen230 : MonoBehaviour
{
	public GameObject m_LockImageObj;
	public GameObject[] m_ButtonOffImageObj = new GameObject[3];
	/// <summary>
	/// Holds the six most recent presses, oldest first, as CONST_RED, CONST_GREEN or CONST_YELLOW;
	/// 0 marks an empty slot, so fewer than six presses never match.
	/// </summary>
	private int[] m_AngoTBL = new int[6];
	/// <summary>
	/// Set only in CheckAngo and held by this instance, so it starts false each time the component
	/// is created.
	/// </summary>
	private bool m_OnUnlock;

	private const int RED_BUTTON = 0;
	private const int GREEN_BUTTON = 1;
	private const int YELLOW_BUTTON = 2;
	private const int CONST_RED = 1;
	private const int CONST_GREEN = 2;
	private const int CONST_YELLOW = 3;


	// Use this for initialization
	void Start()
	{
		for (int i = 0; i < m_ButtonOffImageObj.Length; i++)
		{
			m_ButtonOffImageObj[i].SetActive(true);
		}

		for (int j = 0; j < m_AngoTBL.Length; j++)
		{
			m_AngoTBL[j] = 0;
		}
	}


//-------------------------------------------------------------------------
	public void OnRedButton()
	{
		if (m_OnUnlock == true)
		{
			return;
		}

		ButtonDown(RED_BUTTON);
		SetAngo(CONST_RED);
	}

	void ButtonDown(int _button)
	{
		StartCoroutine(CoButtonDown(_button));
	}

	IEnumerator CoButtonDown(int _button)
	{
		m_ButtonOffImageObj[_button].SetActive(false);
		yield return new WaitForSeconds(0.05f);
		m_ButtonOffImageObj[_button].SetActive(true);
	}

	void SetAngo(int _hokoNo)
	{
		// Shifts left, dropping the oldest entry; e.g. [0,0,0,0,2,1] plus red (1) becomes
		// [0,0,0,2,1,1].
		for (int i = 0; i < m_AngoTBL.Length - 1; i++)
		{
			m_AngoTBL[i] = m_AngoTBL[i + 1];
		}
		m_AngoTBL[m_AngoTBL.Length - 1] = _hokoNo;

		CheckAngo();
	}

	void CheckAngo()
	{
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		// The tap sound plays on every press, but the combination cannot be solved until hint
		// SHIKAKE10 is on.
		if (ApplicationController.hintInfo[Const.Hint.SHIKAKE10] == Const.HintInfo.OFF)
		{
			return;
		}

		// The last six presses must be green, red, red, yellow, yellow, green.
		if (m_AngoTBL[0] == CONST_GREEN &&
			m_AngoTBL[1] == CONST_RED &&
			m_AngoTBL[2] == CONST_RED &&
			m_AngoTBL[3] == CONST_YELLOW &&
			m_AngoTBL[4] == CONST_YELLOW &&
			m_AngoTBL[5] == CONST_GREEN)
		{
			// 解除
			m_LockImageObj.SendMessage("UnlockKey");
			m_OnUnlock = true;
		}
	}

	public void OnGreenButton()
	{
		if (m_OnUnlock == true)
		{
			return;
		}

		ButtonDown(GREEN_BUTTON);
		SetAngo(CONST_GREEN);
	}

	public void OnYellowButton()
	{
		if (m_OnUnlock == true)
		{
			return;
		}

		ButtonDown(YELLOW_BUTTON);
		SetAngo(CONST_YELLOW);
	}

	public void OnBackButton()
	{
		if (m_OnUnlock == true)
		{
			GameObject.FindWithTag("PanelWall2").SendMessage("OnScreenButton", 231);
			return;
		}
		GameObject.FindWithTag("PanelWall2").SendMessage("OnScreenButton", 220);
	}
}
