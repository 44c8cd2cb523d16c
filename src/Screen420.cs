/*
 * Sets the screen's images from nishiCurtainOpen and event flags at Start. The pumpkin button
 * works only while SHIKAKE13 is unsolved and the scissors are selected. It then shows the cut
 * pumpkin matching the curtain, saves SHIKAKE13, refreshes Screen300 if present, deletes the
 * scissors once SHIKAKE12 is also on, plays a sound and runs a ghost animation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen420 : MonoBehaviour
{
	public GameObject m_Image420aObj;
	public GameObject m_Image420bObj;
	public GameObject m_Image420cObj;
	public GameObject m_Image420dObj;
	public GameObject m_ObakeImageObj;
	
	void Start ()
	{
		if (ApplicationController.nishiCurtainOpen == Const.Curtain.CLOSE) {
			m_Image420aObj.SetActive (false);
		} else {
			m_Image420aObj.SetActive (true);
		}
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE9] == Const.EventInfo.OFF) {
			m_Image420bObj.SetActive (false);
		} else {
			m_Image420bObj.SetActive (true);
		}
		// The c and d images are the cut pumpkin with the curtain closed and open; at most one is
		// shown.
		m_Image420cObj.SetActive (false);
		m_Image420dObj.SetActive (false);
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE13] == Const.EventInfo.ON) {
			if (ApplicationController.nishiCurtainOpen == Const.Curtain.CLOSE) {
				m_Image420cObj.SetActive (true);
			} else {
				m_Image420dObj.SetActive (true);
			}
		}

		// The ghost stays hidden until ObakeProc animates it.
		m_ObakeImageObj.SetActive (false);
	}

	//かぼちゃを解体するボタン
	public void OnPumpkinButton ()
	{
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE13] == Const.EventInfo.ON)
			return;

		if (ApplicationController.itemInfo [Const.Item.HASAMI] != Const.ItemInfo.SELECT_ITEM)
			return;

		//かぼちゃを解体する画像に状態を更新する（カーテンの開閉状態による）
		m_Image420cObj.SetActive (false);
		m_Image420dObj.SetActive (false);
		if (ApplicationController.nishiCurtainOpen == Const.Curtain.CLOSE) {
			m_Image420cObj.SetActive (true);
		} else {
			m_Image420dObj.SetActive (true);
		}

		//シカケ13を解いた
		ApplicationController.eventInfo [Const.Event.SHIKAKE13] = Const.EventInfo.ON;
		GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");

		//アトリエの衝立にかぼちゃの写真が設置される隠しボタン処理
		//アトリエを表示
		GameObject screen300Obj = GameObject.FindWithTag ("Screen300");
		if (screen300Obj != null) {
			screen300Obj.SendMessage ("SetObakeImage");
		}

		//もし2つ目のシカケ要素終わったらハサミを削除
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE12] == Const.EventInfo.ON && ApplicationController.eventInfo [Const.Event.SHIKAKE13] == Const.EventInfo.ON) {
			GameObject.FindWithTag ("GameController").SendMessage ("DeleteItem", Const.Item.HASAMI);
		}

		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayCutScissorsSound");

		//おばけ表示処理
		ObakeProc ();
	}

	private void ObakeProc ()
	{
		// The ghost starts at (-202, -33), at scale 0.2 and fully transparent.
		m_ObakeImageObj.SetActive (true);
		m_ObakeImageObj.transform.localPosition = new Vector3 (-202.0f, -33.0f, 0.0f);
		m_ObakeImageObj.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
		Image image = m_ObakeImageObj.GetComponent<Image> ();
		image.color = new Color32 (255, 255, 255, 0);

		// For 1 s the ghost fades in, grows to scale 1 and rises to y 110 together. It then slides
		// to x 500 over 0.5 s, and the voice plays as that slide begins.
		Sequence sequence = DOTween.Sequence();
		sequence.Append(DOTween.To (() => image.color, color => image.color = color, new Color32 (255, 255, 255, 255), 1.0f));
		sequence.Join(m_ObakeImageObj.transform .DOScale (new Vector3 (1.0f, 1.0f, 1.0f), 1.0f));
		sequence.Join(m_ObakeImageObj.transform.DOLocalMoveY (110.0f, 1.0f));
		sequence.Append (m_ObakeImageObj.transform.DOLocalMoveX (500.0f, 0.5f).OnStart (() => {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayObakeVoiceSound");
		}));
	}
}
