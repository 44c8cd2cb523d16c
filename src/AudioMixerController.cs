/*
 * Central sound service: other scripts call its methods by name through SendMessage on the object
 * tagged AudioMixerController. The volume methods write exposed AudioMixer parameters, mapping a
 * 0-to-1 setting onto -80 to 0 decibels, and most effect methods share a single AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class AudioMixerController : MonoBehaviour {
	public AudioMixer m_MasterMixer;
	public AudioSource m_AudioSource;
	public AudioClip m_TapSound;
	public AudioClip m_TapSystemButtonSound;
	public AudioClip m_GetItemSound;
	public AudioClip m_ButtonTapSound;
	public AudioClip m_UnlockKeySound;
	public AudioClip m_LockKeySound;
	public AudioClip m_BookTurnPageSound;
	public AudioClip m_OpenMemoSound;
	public AudioClip m_OpenShikakeSound;
	public AudioClip m_OpenDoorSound;
	public AudioClip m_CutScissorsSound;
	public AudioClip m_BreakEggSound;
	public AudioClip m_KnockingWallSound;
	public AudioSource m_ObakeVoiceAudioSource;
	public AudioClip m_OpenCurtainSound;
	public AudioClip m_WipeSound;


	/// <summary>
	/// Muting sets masterVol to -80 dB and leaves MusicVolume and EffectVolume untouched, so
	/// unmuting brings back the earlier balance.
	/// </summary>
	void MuteSoundVolume() {
		//全体の音量を-80デシベルへ変更
		m_MasterMixer.SetFloat("masterVol", -80f);
	}

	/// <summary>
	/// ClearFloat drops the override, so masterVol returns to the value from the mixer's current
	/// snapshot rather than to a fixed number.
	/// </summary>
	void UnmuteSoundVolume() {
		//全体の音量を元に戻す
		m_MasterMixer.ClearFloat("masterVol");
	}

	//背景音量の調整
	void SetMusicVolume(float _volume) {
		// Mathf.Lerp clamps its factor to 0..1, so 0 gives -80 dB, 0.5 gives -40 dB and 1 gives 0
		// dB, and values outside that range are clamped.
		m_MasterMixer.SetFloat("MusicVolume", Mathf.Lerp(-80, 0, _volume));
	}

	//効果音量の調整
	void SetEffectVolume(float _volume) {
		m_MasterMixer.SetFloat("EffectVolume", Mathf.Lerp(-80, 0, _volume));
	}

	//背景音量の調整　数値設定
	void SetMusicVolumeValue(float _value) {
		// Same mapping as SetMusicVolume; Start in ApplicationController sends the loaded
		// musicVolume here.
		m_MasterMixer.SetFloat("MusicVolume", Mathf.Lerp(-80, 0, _value));
	}

	//効果音量の調整　数値設定
	void SetEffectVolumeValue(float _value) {
		m_MasterMixer.SetFloat("EffectVolume", Mathf.Lerp(-80, 0, _value));
	}

    //ここから再生用メソッド、他のスクリプトからこれらのメソッドを呼び出して鳴らす
	void PlayTapSound()
	{
		// Assigning a new clip and calling Play on the shared source stops any effect still
		// playing on it, so rapid taps cut each other off.
		m_AudioSource.clip = m_TapSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlaySystemButtonTapSound()
	{
		m_AudioSource.clip = m_TapSystemButtonSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayGetItemSound()
	{
		m_AudioSource.clip = m_GetItemSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayButtonTapSound()
	{
		m_AudioSource.clip = m_ButtonTapSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayUnlockKeySound()
	{
		m_AudioSource.clip = m_UnlockKeySound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayLockKeySound()
	{
		m_AudioSource.clip = m_LockKeySound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayBookTurnPageSound()
	{
		m_AudioSource.clip = m_BookTurnPageSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayOpenMemoSound()
	{
		m_AudioSource.clip = m_OpenMemoSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayOpenShikakeSound()
	{
		m_AudioSource.clip = m_OpenShikakeSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayOpenDoorSound()
	{
		m_AudioSource.clip = m_OpenDoorSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayCutScissorsSound()
	{
		m_AudioSource.clip = m_CutScissorsSound;//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayBreakEggSound()
	{
		m_AudioSource.clip = m_BreakEggSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayKnockingWallSound()
	{
		m_AudioSource.clip = m_KnockingWallSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayObakeVoiceSound()
	{
		// Plays on its own source with whatever clip that source already has, so the voice is not
		// cut off by effects played on m_AudioSource.
		m_ObakeVoiceAudioSource.Play();										//音再生	
	}

	void PlayOpenCurtainSound()
	{
		m_AudioSource.clip = m_OpenCurtainSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}

	void PlayWipeSound()
	{
		m_AudioSource.clip = m_WipeSound;	//音設定
		m_AudioSource.Play();												//音再生	
	}
}
