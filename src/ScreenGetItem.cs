/*
 * Shows a before or after texture, loaded from Resources by path, depending on whether item
 * m_ItemNo is still NO_ITEM. The button handler picks the item up through the GameController's
 * GetItem and swaps to the after texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenGetItem : MonoBehaviour {

    public int m_ItemNo;
    public RawImage m_ScreenImage;
    public string m_BeforeImage;
    public string m_AfterImage;

    void Start(){

	    if(ApplicationController.itemInfo[m_ItemNo] == (int)Const.ItemInfo.NO_ITEM){
			Texture2D texture = Resources.Load(m_BeforeImage) as Texture2D;
			m_ScreenImage.texture = texture;
	    }else{
			Texture2D texture = Resources.Load(m_AfterImage) as Texture2D;
			m_ScreenImage.texture = texture;
	    }
    }

    public void OnGetItemButton(){
	
	    // Only the NO_ITEM state gives the item, so once it is collected, taps do nothing.
	    if(ApplicationController.itemInfo[m_ItemNo] == (int)Const.ItemInfo.NO_ITEM){
		    GameObject gameController = GameObject.FindWithTag("GameController");
		    gameController.SendMessage("GetItem",m_ItemNo);

			Texture2D texture = Resources.Load(m_AfterImage) as Texture2D;
			m_ScreenImage.texture = texture;
	    }
	
    }
	
}
