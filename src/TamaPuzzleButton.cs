/*
 * Sends its own m_ButtonNo to m_SendObj as an OnPuzzleButton message.
 */
using UnityEngine;

public class TamaPuzzleButton : MonoBehaviour
{
	public int m_ButtonNo;
	public GameObject m_SendObj;

	public TamaPuzzleButton()
	{
		
	}
	
	public void OnPuzzleButton()
	{
		m_SendObj.SendMessage("OnPuzzleButton",m_ButtonNo);
	}
}
