/*
 * Four-digit number lock whose digits survive leaving the screen. Start parses the digits from
 * ApplicationController.shikake11Pass, and each button steps its digit from 0 through 9 and back
 * to 0. OnDestroy writes the digits back as one string.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen240 : MonoBehaviour
{
	public GameObject m_LockImageObj;
	public Text[] m_ButtonText = new Text[4];
	int[] m_ButtonNo = new int[4];


	// Use this for initialization
	void Start()
	{
		for (int i = 0; i < m_ButtonNo.Length; i++)
		{
			// Reads one character per digit, so shikake11Pass must hold at least four digit
			// characters.
			m_ButtonNo[i] = int.Parse(ApplicationController.shikake11Pass.Substring(i, 1));
			m_ButtonText[i].text = m_ButtonNo[i].ToString();
		}
	}


	void OnDestroy()
	{
		ApplicationController.shikake11Pass = m_ButtonNo[0].ToString();
		for (int i = 1; i < m_ButtonNo.Length; i++)
		{
			ApplicationController.shikake11Pass = ApplicationController.shikake11Pass + m_ButtonNo[i].ToString();
		}
	}


	public void OnButton1()
	{
		ButtonProc(0);
	}


	void ButtonProc(int _buttonNo)
	{
		// Once event SHIKAKE11 is on, the digits are frozen and no sound plays.
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE11] == Const.EventInfo.ON)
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
		// Wraps 9 back to 0.
		if (_buttonNo > 9)
		{
			_buttonNo = 0;
		}

		return _buttonNo;
	}


	void CheckNo()
	{
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		// Unlocks on 4-7-5-3 with no hint check; the tap sound plays before the comparison.
		if (m_ButtonNo[0] == 4 &&
			m_ButtonNo[1] == 7 &&
			m_ButtonNo[2] == 5 &&
			m_ButtonNo[3] == 3)
		{
			// 解除
			m_LockImageObj.SendMessage("UnlockKey");
			ApplicationController.eventInfo[Const.Event.SHIKAKE11] = Const.EventInfo.ON;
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
