using System.IO;
using UnityEngine;
using Xunit;

public class LaunchTests
{
	// Job 1: the saved settings and progress are read, the language applied, a ghost shows for each
	// unsolved trick, and the saved sound setting and volumes reach the mixer.
	[Fact]
	public void LaunchShowsTitleWithSavedSettings()
	{
		using Play first = new Play();
		string show = first.Show();
		Assert.Contains("title shown / game hidden / clear hidden", show);
		Assert.Contains("title ghosts: TitleObake1 TitleObake2 TitleObake3 TitleObake4 TitleObake5 TitleObake6", show);
		Assert.Contains("mixer masterVol 0 MusicVolume 0 EffectVolume 0", show);
		Assert.Empty(EngineLoop.Errors);

		first.Quit();
		using Play second = new Play(first.PrefsPath, path => {
			PlayerPrefs.SetInt("Language", Const.Language.JAPANESE);
			PlayerPrefs.SetInt("SoundOn", Const.Sound.SOUND_OFF);
			PlayerPrefs.SetFloat("MusicVolume", 0.5f);
			PlayerPrefs.SetString("EventInfo", "011000000010100000000000000000");
			PlayerPrefs.Save();
		});
		show = second.Show();
		Assert.Contains("title ghosts: TitleObake3 TitleObake5", show);
		Assert.Contains("mixer masterVol -80 MusicVolume -40 EffectVolume 0", show);
		Assert.Contains("texts: 脱出ゲーム", show);
	}
}
