/*
 * Lets the player pick up one scene item once, optionally unlocking a hint and using up a selected
 * item. The child ItemImage is visible only while the item is still NO_ITEM, and that visibility
 * doubles as the already-taken check.
 */
using UnityEngine;

public class GetItemButton : MonoBehaviour
{
	public int m_ItemNo;

	public bool m_OnHint;
	public int m_HintNo;

	public bool m_OnUseItem;
	public int m_UseItemNo;

	private GameObject m_ItemImageObj;

	// Use this for initialization
	void Start ()
	{
		// Found by path at start, so the child must be named ItemImage.
		m_ItemImageObj = gameObject.transform.FindChild("ItemImage").gameObject;
		
		if(ApplicationController.itemInfo[m_ItemNo] == Const.ItemInfo.NO_ITEM){
			m_ItemImageObj.SetActive(true);
		}else{
			m_ItemImageObj.SetActive(false);
		}
	}

	public void OnGetItemButton()
	{
		if(m_ItemImageObj.activeSelf == false) return;

		if(m_OnUseItem){
			// When a tool item is required, the tap does nothing unless that item is the one
			// currently selected.
			if(ApplicationController.itemInfo[m_UseItemNo] != Const.ItemInfo.SELECT_ITEM) return;
		}

		if(ApplicationController.itemInfo[m_ItemNo] == Const.ItemInfo.NO_ITEM){
			m_ItemImageObj.SetActive(false);

			GameObject gameControllerObj = GameObject.FindWithTag(Const.MyTag.GAME_CONTROLLER);
			gameControllerObj.SendMessage("GetItem",m_ItemNo);

			if(m_OnHint){
				if(ApplicationController.hintInfo[m_HintNo] == Const.HintInfo.OFF){
					ApplicationController.hintInfo[m_HintNo] = Const.HintInfo.ON;
					// The hint is switched on and saved only the first time; a hint that is
					// already ON is left alone.
					gameControllerObj.SendMessage("SaveHintInfo");
				}
			}

			if(m_OnUseItem){
				// Sent after GetItem, so the required item is removed only once the new item has
				// been granted.
				gameControllerObj.SendMessage("DeleteItem",m_UseItemNo);
			}
		}
	}
}
