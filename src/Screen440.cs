/*
 * Starts the candle effect for this screen and shows one image per lit candle from
 * ApplicationController.candleStatus. Candle 1 maps to m_Image440cObj and candle 2 to
 * m_Image440bObj, so the images are not in letter order.
 */
using UnityEngine;

public class Screen440 : MonoBehaviour
{

	public GameObject m_Image440aObj;
	public GameObject m_Image440bObj;
	public GameObject m_Image440cObj;

	public Screen440 ()
	{
	}

	void Start ()
	{
		GameObject.FindWithTag ("EffectController").SendMessage ("DispCandleEffect440");

		if (ApplicationController.candleStatus [0] == Const.CandleFire.ON) {
			m_Image440aObj.SetActive (true);
		} else {
			m_Image440aObj.SetActive (false);
		}

		if (ApplicationController.candleStatus [1] == Const.CandleFire.ON) {
			m_Image440cObj.SetActive (true);
		} else {
			m_Image440cObj.SetActive (false);
		}

		if (ApplicationController.candleStatus [2] == Const.CandleFire.ON) {
			m_Image440bObj.SetActive (true);
		} else {
			m_Image440bObj.SetActive (false);
		}
	}

}
