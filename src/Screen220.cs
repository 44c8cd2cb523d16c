/*
 * Manages a pumpkin that the player cuts open with the scissors item, and two ghost animations
 * driven by DOTween sequences. Start restores what the cut (event SHIKAKE12) revealed, and plays
 * the roaming ghost only while event SHIKAKE10 is still off. OnPumpkinButton records the cut once
 * and saves it. It then tells a Screen300-tagged object to refresh if one exists, and plays
 * ObakeProc.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen220 : MonoBehaviour
{
	public GameObject m_Image220aObj;
	public GameObject m_Image220dObj;
	public GameObject m_ObakeImageObj;
	public GameObject m_NakanoObakeImageObj;


	// Use this for initialization
	void Start()
	{
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE12] == Const.EventInfo.OFF)
		{
			m_Image220aObj.SetActive(false);
			m_Image220dObj.SetActive(false);
		}
		else
		{
			m_Image220aObj.SetActive(true);
			m_Image220dObj.SetActive(true);
		}

		if (ApplicationController.eventInfo[Const.Event.SHIKAKE10] == Const.EventInfo.OFF)
		{
			m_NakanoObakeImageObj.SetActive(true);
			NakanoObakeProc();
		}
		else
		{
			m_NakanoObakeImageObj.SetActive(false);
		}

		// The ghost that pops out of the pumpkin stays hidden until ObakeProc runs after a cut.
		m_ObakeImageObj.SetActive(false);
	}


//-------------------------------------------------------------------------
	public void OnPumpkinButton()
	{
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE12] == Const.EventInfo.ON)
		{
			return;
		}

		if (ApplicationController.itemInfo[Const.Item.HASAMI] != Const.ItemInfo.SELECT_ITEM)
		{
			return;
		}

		m_Image220aObj.SetActive(true);
		m_Image220dObj.SetActive(true);

		ApplicationController.eventInfo[Const.Event.SHIKAKE12] = Const.EventInfo.ON;
		GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");

		// A Screen300-tagged object may not exist, hence the null check before messaging it.
		GameObject screen300Obj = GameObject.FindWithTag("Screen300");
		if (screen300Obj != null)
		{
			screen300Obj.SendMessage("SetObakeImage");
		}

		// SHIKAKE12 has just been set, so in effect only SHIKAKE13 is tested: the scissors are
		// removed once both events have happened.
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE12] == Const.EventInfo.ON &&
			ApplicationController.eventInfo[Const.Event.SHIKAKE13] == Const.EventInfo.ON)
		{
			GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.HASAMI);
		}

		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayCutScissorsSound");
		ObakeProc();
	}

	void NakanoObakeProc()
	{
		m_NakanoObakeImageObj.transform.localPosition = new Vector3(69.0f, 174.0f, 0.0f);
		Image _image = m_NakanoObakeImageObj.GetComponent<Image>();
		// Alpha 0 so the first tween fades the image in from fully transparent.
		_image.color = new Color32(255, 255, 255, 0);

		// Delays on appended tweens add to the sequence's length, so the whole run lasts 1 + 0.5 +
		// 3 + 4 + 3 = 11.5 seconds and ends with the ghost transparent but still active.
		Sequence _sequence = DOTween.Sequence();
		_sequence.Append(DOTween.To(() => _image.color, (Color color) => _image.color = color, new Color32(255, 255, 255, 255), 1.0f)) // 1秒かけて表示
			.Append(m_NakanoObakeImageObj.transform.DOLocalMove(new Vector3(79.0f, 145.0f, 0.0f), 0.5f)) // 0.5秒で移動
			.Append(m_NakanoObakeImageObj.transform.DOLocalMove(new Vector3(11.0f, 129.0f, 0.0f), 1.0f).SetDelay(2.0f)) // 待ち時間の2秒後に1秒かけて左に移動
			.Append(m_NakanoObakeImageObj.transform.DOLocalMove(new Vector3(-23.0f, 186.0f, 0.0f), 1.0f).SetDelay(3.0f)) // 待ち時間の3秒後に1秒かけて上に移動
			.Append(DOTween.To(() => _image.color, (Color color) => _image.color = color, new Color32(255, 255, 255, 0), 1.0f).SetDelay(2.0f)); // 待ち時間の2秒後に1秒かけて非表示
	}

	void ObakeProc()
	{
		m_ObakeImageObj.SetActive(true);
		m_ObakeImageObj.transform.localPosition = new Vector3(-213.0f, -73.0f, 0.0f);
		Sequence _sequence = DOTween.Sequence();
		// Bobs up to -26 and back to -73 with one-second pauses, jumps to 70 after two seconds,
		// then leaves toward (500, 220); the total is 6.8 seconds, with the voice played as the
		// last move starts.
		_sequence.Append(m_ObakeImageObj.transform.DOLocalMoveY(-26.0f, 1.0f).SetDelay(1.0f));
		_sequence.Append(m_ObakeImageObj.transform.DOLocalMoveY(-73.0f, 1.0f).SetDelay(1.0f));
		_sequence.Append(m_ObakeImageObj.transform.DOLocalMoveY(70.0f, 0.3f).SetDelay(2.0f));
		_sequence.Append(m_ObakeImageObj.transform.DOLocalMove(new Vector3(500.0f, 220.0f, 0.0f), 0.5f).OnStart(() =>
		{
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayObakeVoiceSound");
		}));
	}
}
