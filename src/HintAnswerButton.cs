/*
 * Forwards a tap to its parent object as an OnAnserButton message.
 */
using UnityEngine;

public class HintAnswerButton : MonoBehaviour
{
	public HintAnswerButton()
	{
		
	}
	
	public void OnHintAnswerButton()
	{
		GameObject parentObj = gameObject.transform.parent.gameObject;
		parentObj.SendMessage("OnAnserButton");
	}
}
