/*
 * Four-dial number lock whose digits persist in ApplicationController.shikake20Pass. Start reads
 * one character per dial and OnDestroy writes the dials back. Each button press advances its dial
 * through 0 to 9 and back to 0, then rechecks the code. A dial showing 0 also shows its
 * m_TamagoHint object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen430 : MonoBehaviour
{
	public GameObject m_LockImageObj;
	public Text[] m_ButtonText = new Text[4];
	public GameObject[] m_TamagoHint = new GameObject[4];

	int[] m_ButtonNo = new int[4];

	public Screen430 ()
	{
	}

	void Start ()
	{
		for (int i = 0; i < m_ButtonNo.Length; i++) {
			// shikake20Pass needs at least four digit characters, or Substring or int.Parse
			// throws.
			m_ButtonNo [i] = int.Parse (ApplicationController.shikake20Pass.Substring (i, 1));
			m_ButtonText [i].text = m_ButtonNo [i].ToString ();
			if (m_ButtonNo [i] == 0) {
				m_TamagoHint [i].SetActive (true);
			} else {
				m_TamagoHint [i].SetActive (false);
			}
		}

	}

	void OnDestroy ()
	{
		// Joins the dials into a string, e.g. dials 3, 5, 1, 4 give "3514".
		ApplicationController.shikake20Pass = m_ButtonNo [0].ToString ();
		for (int i = 1; i < m_ButtonNo.Length; i++) {
			ApplicationController.shikake20Pass += m_ButtonNo [i].ToString ();
		}
	}

	public void OnButton1 ()
	{
		ButtonProc (0);
	}

	void ButtonProc (int _buttonNo)
	{
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE20] == Const.EventInfo.ON) {
			return;
		}

		m_ButtonNo [_buttonNo] = CountUpButtonNo (m_ButtonNo [_buttonNo]);
		m_ButtonText [_buttonNo].text = m_ButtonNo [_buttonNo].ToString ();
		if (m_ButtonNo [_buttonNo] == 0) {
			m_TamagoHint [_buttonNo].SetActive (true);
		} else {
			m_TamagoHint [_buttonNo].SetActive (false);
		}

		CheckNo ();
	}

	int CountUpButtonNo (int _buttonNo)
	{
		_buttonNo++;
		// 9 wraps back to 0.
		if (_buttonNo > 9) {
			_buttonNo = 0;
		}

		return _buttonNo;
	}

	void CheckNo ()
	{
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayButtonTapSound");

		// The tap sound always plays, but while the SHIKAKE20 hint is OFF even the right code does
		// nothing.
		if (ApplicationController.hintInfo [Const.Hint.SHIKAKE20] == Const.HintInfo.OFF) {
			return;
		}

		// Setting SHIKAKE20 ON makes ButtonProc ignore all further presses, so the unlock runs
		// once.
		if (m_ButtonNo [0] == 3 && m_ButtonNo [1] == 5 && m_ButtonNo [2] == 1 && m_ButtonNo [3] == 4) {
			m_LockImageObj.SendMessage ("UnlockKey");
			ApplicationController.eventInfo[Const.Event.SHIKAKE20] = Const.EventInfo.ON;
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

}
