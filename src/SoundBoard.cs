/*
 * Drives the volume settings panel. On Awake it adjusts the layout for the 3:4 aspect and swaps
 * the title text for images in Arabic. Start fills the sliders from the volumes in
 * ApplicationController. Each slider handler sends its value to the AudioMixerController and
 * mirrors it into ApplicationController. Closing plays a punch animation, then saves both volumes
 * to PlayerPrefs and destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SoundBoard : MonoBehaviour {

    public Slider m_MusicVolumeSlider;
    public Slider m_EffectVolumeSlider;

    public GameObject m_CloseImageObj;
    public GameObject m_BGObj;

    public GameObject m_MusicTitleTextObj;
    public GameObject m_SoundTitleTextObj;

    public GameObject m_ARMusicTitleImageObj;
    public GameObject m_ARSoundTitleImageObj;

    bool m_OnButton;

    void Awake(){

        if(ApplicationController.onAspect34){
            m_BGObj.transform.localPosition = new Vector3(0f,80f,0f);
            m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2(860,990);
        }

		if(ApplicationController.language == Const.Language.ARABIC){
            m_MusicTitleTextObj.SetActive(false);
            m_SoundTitleTextObj.SetActive(false);
            m_ARMusicTitleImageObj.SetActive(true);
            m_ARSoundTitleImageObj.SetActive(true);
		}else{
            m_MusicTitleTextObj.SetActive(true);
            m_SoundTitleTextObj.SetActive(true);
            m_ARMusicTitleImageObj.SetActive(false);
            m_ARSoundTitleImageObj.SetActive(false);
		}
    }


    void Start () 
    {
        // Setting value raises the slider's onValueChanged, so if the handlers below are wired to
        // it, the same volumes are sent back to the mixer.
        m_MusicVolumeSlider.value = ApplicationController.musicVolume;
        m_EffectVolumeSlider.value = ApplicationController.effectVolume;
    }

    public void OnValueChangeMusicSlider(Slider _slider){
        GameObject gameController = GameObject.FindWithTag("AudioMixerController");
		gameController.SendMessage("SetMusicVolume",_slider.value);
        ApplicationController.musicVolume = _slider.value;
    }

    public void OnValueChangeSoundSlider(Slider _slider){
        GameObject gameController = GameObject.FindWithTag("AudioMixerController");
		gameController.SendMessage("SetEffectVolume",_slider.value);
        ApplicationController.effectVolume = _slider.value;
    }
		
    public void OnCloseButton(){

        // m_OnButton blocks repeat taps during the 0.2 s animation, so SaveVolume and Destroy run
        // only once.
        if(m_OnButton){
            return;
        }

        GameObject gameController = GameObject.FindWithTag("AudioMixerController");
        gameController.SendMessage("PlaySystemButtonTapSound");
        m_OnButton = true;

        // Saving waits for OnComplete so the panel is destroyed only after the punch animation
        // ends.
        m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f,0.5f,0.5f), 0.2f, 1, 0).OnComplete(() => SaveVolume());
    }
    void SaveVolume(){

        // Volumes are written to PlayerPrefs only here, and until then changes live only in
        // ApplicationController.
        PlayerPrefs.SetFloat(Const.PlayerPrefsKey.MusicVolume,ApplicationController.musicVolume);
        PlayerPrefs.SetFloat(Const.PlayerPrefsKey.EffectVolume,ApplicationController.effectVolume);
        PlayerPrefs.Save();

        Destroy(gameObject);
    }

}
