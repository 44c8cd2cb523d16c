/*
 * Reveals m_Image421aObj once, on a button press, and plays a one-shot DOTween animation of
 * m_ObakeImageObj. Start mirrors the saved SHIKAKE9 event flag into that image's visibility and
 * always hides the Obake image, so the animation can only appear after OnKagamiButton. The handler
 * runs only while SHIKAKE9 is still OFF and HANKACHI is the selected item. It then turns the flag
 * ON, asks the GameController to save events and delete the item, tells a Screen300-tagged object
 * to update if one exists, plays a sound and starts ObakeProc. Because the flag is set ON in the
 * same call, later presses do nothing.
 */
using UnityEngine;
using DG.Tweening;

public class Screen421 : MonoBehaviour
{
	public GameObject m_Image421aObj;
	public GameObject m_ObakeImageObj;

	public Screen421 ()
	{
	}

	void Start ()
	{
		// If SHIKAKE9 is already ON, the image stays visible when the screen is opened again.
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE9] == Const.EventInfo.OFF) {
			m_Image421aObj.SetActive (false);
		} else {
			m_Image421aObj.SetActive (true);
		}

		m_ObakeImageObj.SetActive (false);
	}

	public void OnKagamiButton ()
	{
		// Both conditions must hold; setting SHIKAKE9 ON below makes every later press a no-op.
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE9] == Const.EventInfo.OFF && ApplicationController.itemInfo[Const.Item.HANKACHI] == Const.ItemInfo.SELECT_ITEM) {
			m_Image421aObj.SetActive (true);
			// The flag is set before SaveEventInfo is sent, so the synchronous save stores the ON
			// value.
			ApplicationController.eventInfo[Const.Event.SHIKAKE9] = Const.EventInfo.ON;
			GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");
			GameObject.FindWithTag ("GameController").SendMessage ("DeleteItem", Const.Item.HANKACHI);
			GameObject target = GameObject.FindWithTag ("Screen300");
			// FindWithTag returns null when no Screen300-tagged object is active, so the message
			// is skipped then.
			if (target != null) {
				target.SendMessage ("SetObakeImage");
			}
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayWipeSound");

			ObakeProc ();
		}
	}

	/// <summary>
	/// Builds one Sequence whose appended steps run one after another, and each Join runs alongside
	/// the step appended just before it. The image hops from y=64 to y=170 and back after 1 s.
	/// After another 1 s it visits four spots, rotating on the way to each. At each spot it moves
	/// 0.1 s outward with a knock sound and squashes to y-scale 0.6, then returns and restores
	/// scale 1.
	/// </summary>
	void ObakeProc ()
	{

		m_ObakeImageObj.SetActive (true);
		// Fixed start point: the first hop targets y=170 and comes back to this y of 64.
		m_ObakeImageObj.transform.localPosition = new Vector3 (5f, 64f, 0f);

		Sequence s = DOTween.Sequence ();
		s.Append (m_ObakeImageObj.transform.DOLocalMoveY (170f, 0.2f).SetDelay (1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMoveY (64f, 0.2f));

		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (-36.6f, 166.3f, 0f), 0.1f).SetDelay (1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (-38.6f, 178.8f, 0f), 0.1f).OnStart (() => {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayKnockingWallSound");
		}));
		// Joined, so the squash and the outward move share the same 0.1 s.
		s.Join (m_ObakeImageObj.transform.DOScale (new Vector3 (1f, 0.6f, 1f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (-36.6f, 166.3f, 0f), 0.1f));
		s.Join (m_ObakeImageObj.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (38.7f, -17.2f, 0f), 0.1f));
		s.Join (m_ObakeImageObj.transform.DORotate (new Vector3 (0f, 0f, 220f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (54.7f, -36.2f, 0f), 0.1f).OnStart (() => {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayKnockingWallSound");
		}));
		s.Join (m_ObakeImageObj.transform.DOScale (new Vector3 (1f, 0.6f, 1f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (38.7f, -17.2f, 0f), 0.1f));
		s.Join (m_ObakeImageObj.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (-52.2f, 17.3f, 0f), 0.1f));
		s.Join (m_ObakeImageObj.transform.DORotate (new Vector3 (0f, 0f, 70f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (-77.9f, 29.2f, 0f), 0.1f).OnStart (() => {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayKnockingWallSound");
		}));
		s.Join (m_ObakeImageObj.transform.DOScale (new Vector3 (1f, 0.6f, 1f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (-52.2f, 17.3f, 0f), 0.1f));
		s.Join (m_ObakeImageObj.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (66.6f, 68.8f, 0f), 0.1f));
		s.Join (m_ObakeImageObj.transform.DORotate (new Vector3 (0f, 0f, -60f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (92.3f, 86.6f, 0f), 0.1f).OnStart (() => {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayKnockingWallSound");
		}));
		s.Join (m_ObakeImageObj.transform.DOScale (new Vector3 (1f, 0.6f, 1f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (66.6f, 68.8f, 0f), 0.1f));
		s.Join (m_ObakeImageObj.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (-42.5f, 146.5f, 0f), 0.1f));
		s.Join (m_ObakeImageObj.transform.DORotate (new Vector3 (0f, 0f, 40f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (-58.3f, 166.3f, 0f), 0.1f).OnStart (() => {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayKnockingWallSound");
		}));
		s.Join (m_ObakeImageObj.transform.DOScale (new Vector3 (1f, 0.6f, 1f), 0.1f));
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (-42.5f, 146.5f, 0f), 0.1f));
		s.Join (m_ObakeImageObj.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.1f));

		// After a 1 s pause it returns to the start point (5, 64) and rotates back to upright over
		// the same 1 s.
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (5f, 64f, 0f), 1f).SetDelay (1f));
		s.Join (m_ObakeImageObj.transform.DORotate (new Vector3 (0f, 0f, 0f), 1f));
		// This last step waits 1.5 s, then slides the image to (500, -160) over 3 s.
		s.Append (m_ObakeImageObj.transform.DOLocalMove (new Vector3 (500f, -160f, 0f), 3f).SetDelay (1.5f).OnStart (() => {
			// OnStart fires when this final tween starts, so the image is flipped about Y and the
			// voice plays as the slide begins.
			m_ObakeImageObj.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 180f, 0f));
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayObakeVoiceSound");
		}));

	}
}
