/*
 * Opens a developer store page URL when the banner button is tapped.
 */
using UnityEngine;

public class BrarodexBannerButton : MonoBehaviour
{
	public BrarodexBannerButton()
	{
		
	}
	
	public void OnBrarodexBannerButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}
}
