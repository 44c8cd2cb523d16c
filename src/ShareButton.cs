/*
 * Shares a localized promo message with an image through the Android share sheet. Enabling sets
 * the button sprite to the Google variant and loads the share texture from Resources. A tap plays
 * a sound and punches the share image; once the animation ends, it builds the message and starts
 * the share intent. m_OnButton blocks repeat taps until then.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShareButton : MonoBehaviour
{
	private bool m_OnButton;

	public GameObject m_ShareImageObj;

	public Image m_ShareButtonImage;
	public Sprite m_AppleShareImage;
	public Sprite m_GoogleShareImage;

	private Texture2D m_ShareImage;

	void OnEnable()
	{
		m_ShareButtonImage.sprite = m_GoogleShareImage;
		
		// The path is relative to a Resources folder and has no extension; the as cast yields null
		// if the asset is missing or is not a texture.
		Texture2D png = Resources.Load("Share/shareImage") as Texture2D;
		m_ShareImage = png;
	}
	
	public void OnShareButton()
	{
		if(m_OnButton) return;
		
		m_OnButton = true;
		
		GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
		audioMixerControllerObj.SendMessage("PlaySystemButtonTapSound");
		
		//イージング効果終了後
		m_ShareImageObj.transform
			.DOPunchScale(new Vector3(0.5f,0.5f,0.5f), 0.2f, 1, 0)
			.OnComplete(()=>
			            {
				// Cleared before sharing, so the guard is already released by the time the share
				// intent starts.
				m_OnButton = false;
				
				PostNativeShare();
			});
	}
	
	private void PostNativeShare()
	{
		string msg = GetShareMessage();
		// Passes the fixed subject text, the message and the loaded texture; the last argument is
		// left empty.
		AndroidSocialGate.StartShareIntent("Hello Share Intent", msg,m_ShareImage, string.Empty);
	}
	
	private string GetShareMessage()
	{
		string msg = string.Empty;
		
		// Appended after every language's title.
		string appUrl = " iOS[https://ios.app.example/escape] Android[https://android.app.example/escape]";//AppStoreとGoogleStoreのURL
		
		string hashTag1 = " #milavo";
		string hashTag2 = " #脱出ゲーム";
		
		// Any language not listed here, English included, falls through to the English title.
		if(ApplicationController.language == Const.Language.JAPANESE){
			msg = "脱出ゲーム ジャックの部屋";
		}else if(ApplicationController.language == Const.Language.CHINESE_SIMPLIFIED){
			msg = "逃脱游戏 不给糖就捣蛋";
		}else if(ApplicationController.language == Const.Language.CHINESE_TRADITIONAL){
			msg = "逃脫遊戲 不給糖就搗蛋";
		}else if(ApplicationController.language == Const.Language.KOREAN){
			msg = "탈출 게임 과자 안주면 장난칠거야";
		}else if(ApplicationController.language == Const.Language.SPANISH){
			msg = "Escape Juego Truco o Trato";
		}else if(ApplicationController.language == Const.Language.GERMAN){
			msg = "Flucht Spiel Süßes oder Saures";
		}else if(ApplicationController.language == Const.Language.FRENCH){
			msg = "Escape Game Des bonbons ou un sort";
		}else if(ApplicationController.language == Const.Language.RUSSIAN){
			msg = "Побег игры Сладость или гадость";
		}else if(ApplicationController.language == Const.Language.ITALIAN){
			msg = "Escape Game Dolcetto o scherzetto";
		}else if(ApplicationController.language == Const.Language.PORTUGUESE){
			msg = "Escape Jogo Gostosuras ou travessuras";
		}else if(ApplicationController.language == Const.Language.ARABIC){
			msg = "الهروب لعبة: هالووين";
		}else{
			msg = "Escape Game : Trick or Treat";
		}

		// Only Japanese gets the second hashtag; a Korean player, for example, gets the title, the
		// URL text and the first hashtag only.
		if(ApplicationController.language == Const.Language.JAPANESE){
			return msg + appUrl + hashTag1 + hashTag2;
		}
		
		return msg + appUrl + hashTag1;
	}
}
