/*
 * Sends its inspector-set m_ButtonNo to the parent object as an OnToriNekoButton message.
 */
using UnityEngine;

public class ToriNekoButton : MonoBehaviour
{
	public int m_ButtonNo;

	public ToriNekoButton()
	{
		
	}
	
	public void OnToriNekoButton()
	{
		GameObject parentObj = gameObject.transform.parent.gameObject;
		parentObj.SendMessage("OnToriNekoButton",m_ButtonNo);
	}
}
