/*
 * Plays the system tap sound, then asks the UI controller to show the menu board; SendMessage runs
 * synchronously, so the board is shown before the method returns.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour
{
	private bool m_OnButton;
	
	public MenuButton()
	{
	}
	
	public void OnMenuButton()
	{
		if(m_OnButton) return;
		
		GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
		audioMixerControllerObj.SendMessage("PlaySystemButtonTapSound");
		
		m_OnButton = true;
		
		GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
		uiControllerObj.SendMessage("DispMenuBoard");

		m_OnButton = false;
	}
}
