/*
 * Toggles sound on or off and applies it through the audio mixer controller. It then saves the
 * choice to PlayerPrefs and refreshes both its own icon and the menu board's music button.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour
{
	public GameObject m_OnImageObj;
	public GameObject m_OffImageObj;

	private bool m_OnButton;

	public MusicButton()
	{

	}

	void OnEnable()
	{
		SetButtonImage();
	}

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

		m_OnButton = true;

		// Any value other than SOUND_ON is treated as off, so that tap switches to SOUND_ON.
		if(ApplicationController.soundOn == Const.Sound.SOUND_ON){
			ApplicationController.soundOn = Const.Sound.SOUND_OFF;
			GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
			audioMixerControllerObj.SendMessage("MuteSoundVolume");
		}else{
			ApplicationController.soundOn = Const.Sound.SOUND_ON;
			GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
			audioMixerControllerObj.SendMessage("UnmuteSoundVolume");
		}
		SetButtonImage();

		// Saved right away so the choice survives a restart.
		PlayerPrefs.SetInt(Const.PlayerPrefsKey.SoundOn, ApplicationController.soundOn);
		PlayerPrefs.Save ();

		// メニューボード内のボタンも一緒に変えてやる
		GameObject menuMusicButtonObj = GameObject.FindWithTag(Const.MyTag.MENU_MUSIC_BUTTON);
		menuMusicButtonObj.SendMessage("SetButtonImage");

		m_OnButton = false;
	}
}
