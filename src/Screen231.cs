/*
 * Plays a one-time ghost animation on this screen. Start hides the ghost if event SHIKAKE10 is
 * already on. Otherwise ObakeProc sets and saves that event before animating, so the animation
 * runs on the first visit only.
 */
using UnityEngine;
using DG.Tweening;

public class Screen231 : MonoBehaviour
{
	public GameObject m_ObakeImageObj;


	// Use this for initialization
	void Start()
	{
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE10] == Const.EventInfo.ON)
		{
			m_ObakeImageObj.SetActive(false);
		}
		else
		{
			ObakeProc();
		}
	}


//-------------------------------------------------------------------------
	void ObakeProc()
	{
		m_ObakeImageObj.SetActive(true);
		ApplicationController.eventInfo[Const.Event.SHIKAKE10] = Const.EventInfo.ON;
		GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");

		// Sent only if a Screen300-tagged object exists.
		GameObject screen300Obj = GameObject.FindWithTag("Screen300");
		if (screen300Obj != null)
		{
			screen300Obj.SendMessage("SetObakeImage");
		}

		m_ObakeImageObj.transform.localPosition = new Vector3(22.0f, -46.0f, 0.0f);
		Sequence _sequence = DOTween.Sequence();
		// After a 0.6 s pause the ghost stretches and springs back, then rises twice, flattening
		// at the top to the knocking sound. It drops back to -46 while regaining its shape, then
		// after 1.3 s flies off toward (-500, 200).
		_sequence.Append(m_ObakeImageObj.transform.DOScale(new Vector3(2.0f, 1.0f, 1.0f), 0.1f).SetDelay(0.6f));
		_sequence.Append(m_ObakeImageObj.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.1f));
		_sequence.Append(m_ObakeImageObj.transform.DOLocalMoveY(134.2f, 0.1f));
		_sequence.Append(m_ObakeImageObj.transform.DOLocalMoveY(182.2f, 0.1f).OnStart(() =>
		{
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayKnockingWallSound");
		}));
		// Join runs this scale at the same time as the move appended just before it, not after it.
		_sequence.Join(m_ObakeImageObj.transform.DOScale(new Vector3(1.0f, 0.6f, 1.0f), 0.1f));
		_sequence.Append(m_ObakeImageObj.transform.DOLocalMoveY(-46.0f, 0.2f));
		_sequence.Join(m_ObakeImageObj.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f));
		_sequence.Append(m_ObakeImageObj.transform.DOLocalMove(new Vector3(-500.0f, 200.0f, 0.0f), 0.5f).SetDelay(1.3f).OnStart(() =>
		{
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayObakeVoiceSound");
		}));
	}
}
