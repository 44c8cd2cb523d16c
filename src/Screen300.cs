/*
 * Sets up a screen from saved state when it starts. One image shows while minamiCurtainOpen is
 * closed, another while MEMO2 has not been obtained, and six images each mirror one event flag.
 * Screen420 also calls SetObakeImage through SendMessage when the pumpkin event is solved, so the
 * six images can refresh while this screen is open. When all six flags are ON, it asks
 * GameController to stop the spot sound.
 */
using UnityEngine;

public class Screen300 : MonoBehaviour {
	
	public GameObject m_Image300aObj;
	public GameObject m_Image300bObj;
	public GameObject m_Image300cObj;
	public GameObject m_Image300dObj;
	public GameObject m_Image300eObj;
	public GameObject m_Image300fObj;
	public GameObject m_Image300gObj;
	public GameObject m_Image300hObj;
	
	void Start () {
		if (ApplicationController.minamiCurtainOpen == Const.Curtain.CLOSE) {
			m_Image300aObj.SetActive (true);
		} else {
			m_Image300aObj.SetActive (false);
		}
		// The MEMO2 image shows only while the item is NO_ITEM, meaning it has not been picked up.
		if (ApplicationController.itemInfo [Const.Item.MEMO2] == Const.ItemInfo.NO_ITEM) {
			m_Image300bObj.SetActive (true);
		} else {
			m_Image300bObj.SetActive (false);
		}
		// The six event images are set through the same method that Screen420 triggers.
		SetObakeImage ();
	}

	//オバケの画像を回転させて表示
	private void SetObakeImage() {
		//コウモリ
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE12] == Const.EventInfo.ON) {
			// Each image is switched on or off explicitly, so a refresh also hides images whose
			// flag is no longer ON.
			m_Image300cObj.SetActive (true);
		} else {
			m_Image300cObj.SetActive (false);
		}
		//テーブル三脚
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE1] == Const.EventInfo.ON) {
			m_Image300dObj.SetActive (true);
		} else {
			m_Image300dObj.SetActive (false);
		}
		//自転車
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE9] == Const.EventInfo.ON) {
			m_Image300eObj.SetActive (true);
		} else {
			m_Image300eObj.SetActive (false);
		}
		//砂
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE2] == Const.EventInfo.ON) {
			m_Image300fObj.SetActive (true);
		} else {
			m_Image300fObj.SetActive (false);
		}
		//カボチャ
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE13] == Const.EventInfo.ON) {
            m_Image300gObj.SetActive (true);
		} else {
            m_Image300gObj.SetActive (false);
		}
		//ぬいぐるみ
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE10] == Const.EventInfo.ON) {
            m_Image300hObj.SetActive (true);
		} else {
            m_Image300hObj.SetActive (false);
		}

        //スポット音の停止
        if ( (ApplicationController.eventInfo [Const.Event.SHIKAKE12] == Const.EventInfo.ON) && 
             (ApplicationController.eventInfo [Const.Event.SHIKAKE1] == Const.EventInfo.ON) &&
            (ApplicationController.eventInfo[Const.Event.SHIKAKE9] == Const.EventInfo.ON) && 
            (ApplicationController.eventInfo [Const.Event.SHIKAKE2] == Const.EventInfo.ON) &&
            (ApplicationController.eventInfo[Const.Event.SHIKAKE13] == Const.EventInfo.ON) && 
            (ApplicationController.eventInfo[Const.Event.SHIKAKE10] == Const.EventInfo.ON))
            GameObject.FindWithTag("GameController").SendMessage ("StopSpotSound");
    }
}
