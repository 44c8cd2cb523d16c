using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace AutoLocalization
{
	/// <summary>
	/// English starts at 1, so a value of 0 matches no language; Japanese is 2 and Korean is 5.
	/// </summary>
	public enum AvailableLanguage { English = 1, Japanese, ChineseSimplified, ChineseTraditional, Korean, Spanish, German, French, Russian, Italian, Portuguese };
	
	public enum LocalizedTextKey {
		BtnPlayStart, BtnLoadGame, BtnHowToPlay, Menu, Language, HelpTitle1, HelpTips1, HelpTitle2, HelpTips2, HelpTitle3, HelpTips3, HelpTitle4, HelpTips4, HelpTitle5, HelpTips5, WatchAds, Congrats, EscapeSuccess, LostData, WantToProceed, EscapeGame, Title, Answer, AdsError, TryAgain, Music, Sound, AdsInternet
	};
	
	/// <summary>
	/// Extends IEventSystemHandler so that implementers can be reached through ExecuteEvents.
	/// </summary>
	public interface LocalizerInterface : IEventSystemHandler{
		void UpdateUI();
	}
	
	/// <summary>
	/// Shows its key's text in the current language in the Text on its own object; renewed by
	/// LocalizationData.ChangeLanguage and on every OnEnable, so a text shown later is right too.
	/// </summary>
	public class Localizer : MonoBehaviour, LocalizerInterface {
		public LocalizedTextKey m_LocalizedTextKey;
		Text m_Text;
		
		void OnEnable() {
			UpdateUI();
		}
		
		public void UpdateUI() {
			if (m_Text == null) {
				m_Text = GetComponent<Text>();
			}
			m_Text.text = LocalizationData.Entity.GetText(m_LocalizedTextKey);
		}
	}
	
}
