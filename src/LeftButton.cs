/*
 * Forwards taps to the game controller as LeftButtonProc.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftButton : MonoBehaviour
{
	private Image m_LeftImage;

	// Use this for initialization
	void Start ()
	{
		m_LeftImage = gameObject.transform.FindChild("Image").GetComponent<Image>();
	}
	
	public void OnLeftButton()
	{
		GameObject gameControllerObj = GameObject.FindWithTag(Const.MyTag.GAME_CONTROLLER);
		gameControllerObj.SendMessage("LeftButtonProc");
	}

	/// <summary>
	/// Private, but callable by name through SendMessage; it hides only the arrow image and leaves
	/// the GameObject active.
	/// </summary>
	private void HideButton()
	{
		m_LeftImage.enabled = false;
	}

	private void UnHideButton()
	{
		m_LeftImage.enabled = true;
	}
}
