/*
 * Forwards a tap to its parent object as an OnLeftButton message.
 */
using UnityEngine;

public class HintLeftButton : MonoBehaviour
{
	public HintLeftButton()
	{
		
	}
	
	public void OnHintLeftButton()
	{
		GameObject parentObj = gameObject.transform.parent.gameObject;
		parentObj.SendMessage("OnLeftButton");
	}
}
