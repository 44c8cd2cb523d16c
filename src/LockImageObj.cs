using UnityEngine;

/// <summary>
/// Lock picture on a puzzle screen. The screen sends UnlockKey when its trick is solved.
/// </summary>
public class LockImageObj : MonoBehaviour {

	//---------------------------------------------------------------
	// 鍵を開ける：解除音を鳴らして、鍵の画像を消す
	private void UnlockKey(){
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayUnlockKeySound");

		gameObject.SetActive(false);
	}
}
