/*
 * On tap, writes the current progress arrays and six item slots to PlayerPrefs. Each array is
 * stored as one string made by joining every element's ToString with no separator; for example,
 * integer elements 0, 1 and 1 give "011".
 */
using UnityEngine;

public class DebugSaveButton : MonoBehaviour
{
	public DebugSaveButton()
	{

	}

	public void OnSaveButton()
	{
		GameObject audioMixerControllerObj = GameObject.FindWithTag(Const.MyTag.AUDIO_MIXER_CONTROLLER);
		audioMixerControllerObj.SendMessage("PlaySystemButtonTapSound");

		//eventInfo
		string work = ApplicationController.eventInfo[0].ToString();
		for(int i = 1; i<ApplicationController.eventInfo.Length; i++){
			work += ApplicationController.eventInfo[i].ToString();
		}
		PlayerPrefs.SetString (Const.PlayerPrefsKey.SaveEventInfo, work);
		//hintInfo
		work = ApplicationController.hintInfo[0].ToString();
		for(int i = 1; i<ApplicationController.hintInfo.Length; i++){
			work += ApplicationController.hintInfo[i].ToString();
		}
		PlayerPrefs.SetString (Const.PlayerPrefsKey.SaveHintInfo, work);
		//itemInfo
		work = ApplicationController.itemInfo[0].ToString();
		for(int i = 1; i<ApplicationController.itemInfo.Length; i++){
			work += ApplicationController.itemInfo[i].ToString();
		}
		PlayerPrefs.SetString (Const.PlayerPrefsKey.SaveItemInfo, work);
		//itemTBL
		PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem1, ApplicationController.itemTBL[0]);
		PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem2, ApplicationController.itemTBL[1]);
		PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem3, ApplicationController.itemTBL[2]);
		PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem4, ApplicationController.itemTBL[3]);
		PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem5, ApplicationController.itemTBL[4]);
		PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem6, ApplicationController.itemTBL[5]);

		// Writes the keys to disk now instead of waiting for the application to quit.
		PlayerPrefs.Save ();
	}
}
