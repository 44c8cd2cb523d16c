/*
 * Forwards taps to the game controller as RightButtonProc.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightButton : MonoBehaviour
{
	private Image m_RightImage;

	// Use this for initialization
	void Start ()
	{
		m_RightImage = gameObject.transform.FindChild("Image").GetComponent<Image>();
	}

	public void OnRightButton()
	{
		GameObject gameControllerObj = GameObject.FindWithTag(Const.MyTag.GAME_CONTROLLER);
		gameControllerObj.SendMessage("RightButtonProc");
	}

	/// <summary>
	/// Private, but callable by name through SendMessage; it hides only the arrow image and leaves
	/// the GameObject active.
	/// </summary>
	private void HideButton()
	{
		m_RightImage.enabled = false;
	}
	
	private void UnHideButton()
	{
		m_RightImage.enabled = true;
	}
}
