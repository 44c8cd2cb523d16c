/*
 * Mirrors the sound setting on the menu board. A tap opens the sound board instead of toggling the
 * setting here.
 */
using UnityEngine;

public class MenuMusicButton : MonoBehaviour
{
	public GameObject m_OnImageObj;
	public GameObject m_OffImageObj;

	private bool m_OnButton;

	public MenuMusicButton()
	{
		
	}
	
	void OnEnable()
	{
		SetButtonImage();
	}

	/// <summary>
	/// Shows exactly one of the two images, and any soundOn value other than SOUND_ON counts as
	/// off. It is private but callable by name through SendMessage, as MusicButton does on the
	/// object tagged MENU_MUSIC_BUTTON.
	/// </summary>
	private void SetButtonImage()
	{
		if(ApplicationController.soundOn == Const.Sound.SOUND_ON){
			m_OnImageObj.SetActive(true);
			m_OffImageObj.SetActive(false);
		}else{
			m_OnImageObj.SetActive(false);
			m_OffImageObj.SetActive(true);
		}
	}
	
	public void OnMusicButton()
	{
		if(m_OnButton) return;
		
		GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
		audioMixerControllerObj.SendMessage("PlaySystemButtonTapSound");
		
		m_OnButton = true;
		
		GameObject uiControllerObj = GameObject.FindWithTag(Const.MyTag.UI_CONTROLLER);
		uiControllerObj.SendMessage("DispSoundBoard");
		
		m_OnButton = false;
	}
}
