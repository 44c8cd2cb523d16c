/*
 * Four-button gauge lock: each button cycles a count from 0 to 4 and lights that many of its four
 * marks. Counts are parsed from ApplicationController.shikake8Pass in Start and written back in
 * OnDestroy, so progress survives leaving the screen. A press shows a brief pressed look, updates
 * the count and its marks, then checks the combination. When solved, the check flags and saves
 * event SHIKAKE8.
 */
using UnityEngine;
using System.Collections;

public class Screen270 : MonoBehaviour
{
	public GameObject m_LockImageObj;
	public GameObject[] m_ButtonOffImageObj = new GameObject[4];
	/// <summary>
	/// Each array holds one button's marks; SetImageProc turns on the first count entries.
	/// </summary>
	public GameObject[] m_Memori1Obj = new GameObject[4];
	public GameObject[] m_Memori2Obj = new GameObject[4];
	public GameObject[] m_Memori3Obj = new GameObject[4];
	public GameObject[] m_Memori4Obj = new GameObject[4];
	private int[] m_ButtonCount = new int[4];

	private const int MEMORI1_BUTTON = 0;
	private const int MEMORI2_BUTTON = 1;
	private const int MEMORI3_BUTTON = 2;
	private const int MEMORI4_BUTTON = 3;


	// Use this for initialization
	void Start()
	{
		for (int i = 0; i < m_ButtonOffImageObj.Length; i++)
		{
			m_ButtonOffImageObj[i].SetActive(true);
		}

		for (int j = 0; j < m_ButtonCount.Length; j++)
		{
			// One character per button, so shikake8Pass needs at least four digit characters.
			m_ButtonCount[j] = int.Parse(ApplicationController.shikake8Pass.Substring(j, 1));
			SetImage(j);
		}
	}


	void OnDestroy()
	{
		ApplicationController.shikake8Pass = m_ButtonCount[0].ToString();
		for (int i = 1; i < m_ButtonCount.Length; i++)
		{
			ApplicationController.shikake8Pass = ApplicationController.shikake8Pass + m_ButtonCount[i].ToString();
		}
	}


//-------------------------------------------------------------------------
	public void OnButton1()
	{
		ButtonProc(0);
	}

	void ButtonProc(int _buttonNo)
	{
		// Once solved, the lock ignores presses entirely, with no pressed look or sound.
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE8] == Const.EventInfo.ON)
		{
			return;
		}

		ButtonDown(_buttonNo);
		m_ButtonCount[_buttonNo] = CountUpProc(m_ButtonCount[_buttonNo]);
		SetImage(_buttonNo);
		CheckAngo();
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

	int CountUpProc(int _count)
	{
		_count++;
		// Five states: 4 wraps to 0, which turns every mark off.
		if (_count > 4)
		{
			_count = 0;
		}

		return _count;
	}

	void SetImage(int _buttonNo)
	{
		switch (_buttonNo)
		{
			case MEMORI1_BUTTON :
				SetImageProc(m_Memori1Obj, m_ButtonCount[0]);
				break;
			case MEMORI2_BUTTON :
				SetImageProc(m_Memori2Obj, m_ButtonCount[1]);
				break;
			case MEMORI3_BUTTON :
				SetImageProc(m_Memori3Obj, m_ButtonCount[2]);
				break;
			case MEMORI4_BUTTON :
				SetImageProc(m_Memori4Obj, m_ButtonCount[3]);
				break;
		}
	}

	void SetImageProc(GameObject[] _objTBL, int _count)
	{
		for (int i = 0; i < _objTBL.Length; i++)
		{
			// E.g. a count of 3 shows marks 0, 1 and 2 and hides mark 3; a count of 0 hides them
			// all.
			if (i < _count)
			{
				_objTBL[i].SetActive(true);
			}
			else
			{
				_objTBL[i].SetActive(false);
			}
		}
	}


	void CheckAngo()
	{
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		// Counts can change before hint SHIKAKE8 is on, but solving needs it.
		if (ApplicationController.hintInfo[Const.Hint.SHIKAKE8] == Const.HintInfo.OFF)
		{
			return;
		}

		// The solution is 4, 1, 3 and 2 marks on buttons one to four.
		if (m_ButtonCount[0] == 4 &&
			m_ButtonCount[1] == 1 &&
			m_ButtonCount[2] == 3 &&
			m_ButtonCount[3] == 2)
		{
			// 解除
			m_LockImageObj.SendMessage("UnlockKey");
			ApplicationController.eventInfo[Const.Event.SHIKAKE8] = Const.EventInfo.ON;
			GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
		}
	}


	public void OnButton2()
	{
		ButtonProc(1);
	}


	public void OnButton3()
	{
		ButtonProc(2);
	}


	public void OnButton4()
	{
		ButtonProc(3);
	}
}
