/*
 * Three-digit number lock. Start parses the digits from ApplicationController.shikake16Pass, and
 * each button steps its digit from 0 through 9 and back to 0. OnDestroy saves the digits again as
 * a three-character string.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen250 : MonoBehaviour
{
	public GameObject m_LockImageObj;
	public Text[] m_ButtonText = new Text[3];
	int[] m_ButtonNo = new int[3];


	// Use this for initialization
	void Start()
	{
		for (int i = 0; i < m_ButtonNo.Length; i++)
		{
			// Needs at least three digit characters in shikake16Pass.
			m_ButtonNo[i] = int.Parse(ApplicationController.shikake16Pass.Substring(i, 1));
			m_ButtonText[i].text = m_ButtonNo[i].ToString();
		}
	}


	void OnDestroy()
	{
		ApplicationController.shikake16Pass = m_ButtonNo[0].ToString();
		for (int i = 1; i < m_ButtonNo.Length; i++)
		{
			ApplicationController.shikake16Pass = ApplicationController.shikake16Pass + m_ButtonNo[i].ToString();
		}
	}


	public void OnButton1()
	{
		ButtonProc(0);
	}


	void ButtonProc(int _buttonNo)
	{
		// After unlocking, further presses change nothing and play no sound.
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE16] == Const.EventInfo.ON)
		{
			return;
		}

		m_ButtonNo[_buttonNo] = CountUpButtonNo(m_ButtonNo[_buttonNo]);
		m_ButtonText[_buttonNo].text = m_ButtonNo[_buttonNo].ToString();
		CheckNo();
	}


	int CountUpButtonNo(int _buttonNo)
	{
		_buttonNo++;
		if (_buttonNo > 9)
		{
			_buttonNo = 0;
		}

		return _buttonNo;
	}


	void CheckNo()
	{
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		// Digits can still be changed before this hint is on, but 4-8-2 only unlocks once hint
		// SHIKAKE16 is on.
		if (ApplicationController.hintInfo[Const.Hint.SHIKAKE16] == Const.HintInfo.OFF)
		{
			return;
		}

		if (m_ButtonNo[0] == 4 &&
			m_ButtonNo[1] == 8 &&
			m_ButtonNo[2] == 2)
		{
			// 解除
			m_LockImageObj.SendMessage("UnlockKey");
			ApplicationController.eventInfo[Const.Event.SHIKAKE16] = Const.EventInfo.ON;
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
}
