/*
 * Five-digit combination lock. Start loads one digit per button from the first five characters of
 * ApplicationController.shikake3Pass, each press advances that button's digit, and OnDestroy
 * writes the digits back as a string so the positions survive leaving the screen. Every press
 * plays a tap sound and compares all five digits with the combination in CheckNo.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen130 : MonoBehaviour {

	public GameObject m_LockImageObj;
	public Text[] m_ButtonText = new Text[5];
	private int[] m_ButtonNo = new int[5];

	// Use this for initialization
	void Start () {
		for (int i=0; i<m_ButtonNo.Length; i++) {
			// int.Parse of each one-character substring requires shikake3Pass to start with five
			// digits.
			m_ButtonNo[i] = int.Parse(ApplicationController.shikake3Pass.Substring(i,1));
			m_ButtonText[i].text = m_ButtonNo[i].ToString();

		}
	}

	void OnDestroy() {
		ApplicationController.shikake3Pass = m_ButtonNo[0].ToString();
		for (int i=1; i<m_ButtonNo.Length; i++) {
			ApplicationController.shikake3Pass += m_ButtonNo[i].ToString();
		}
	}

	public void OnButton1() {
		ButtonProc(0);
	}

	private void ButtonProc(int _buttonNo) {
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE3] == Const.EventInfo.ON) {
			return;
		}
		m_ButtonNo[_buttonNo] = CountUpButtonNo(m_ButtonNo[_buttonNo]);
		m_ButtonText[_buttonNo].text = m_ButtonNo[_buttonNo].ToString();
		CheckNo();
	}

	/// <summary>
	/// Wraps 9 back to 0, e.g. 8 → 9 → 0.
	/// </summary>
	private int CountUpButtonNo(int _buttonNo) {
		_buttonNo++;
		if (_buttonNo > 9) {
			_buttonNo = 0;
		}
		return _buttonNo;
	}

	void CheckNo() {
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");
		if ((m_ButtonNo[0] == 3) &&
		    (m_ButtonNo[1] == 0) &&
		    (m_ButtonNo[2] == 6) &&
		    (m_ButtonNo[3] == 2) &&
		    (m_ButtonNo[4] == 5)) {

			m_LockImageObj.SendMessage("UnlockKey");
			// Once this is saved as ON, ButtonProc ignores further presses, freezing the digits.
			ApplicationController.eventInfo[Const.Event.SHIKAKE3] = Const.EventInfo.ON;
			GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
		}
	}
	
	public void OnButton2() {
		ButtonProc(1);
	}

	public void OnButton3() {
		ButtonProc(2);
	}

	public void OnButton4() {
		ButtonProc(3);
	}

	public void OnButton5() {
		ButtonProc(4);
	}
}
