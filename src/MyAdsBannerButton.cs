/*
 * When the banner is tapped, opens one of two store listing pages, chosen by the inspector flag
 * m_onSparkler.
 */
using UnityEngine;

public class MyAdsBannerButton : MonoBehaviour
{
	public bool m_onSparkler;

	public MyAdsBannerButton()
	{
		
	}
	
	public void OnMyAdsBannerButton()
	{
		if(m_onSparkler){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.milavo.escapegame.room4");
		}else{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.milavo.escapegame.room3");
		}
	}
}
