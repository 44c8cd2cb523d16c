/*
 * While enabled, loops an arrow child sideways; taps go to the parent as OnRightButton.
 */
using UnityEngine;
using DG.Tweening;

public class HintRightButton : MonoBehaviour
{
	private Tweener tween;

	public HintRightButton()
	{
		
	}

	void OnEnable()
	{
		GameObject hintRightImageObj = gameObject.transform.FindChild("RightImageObj/Image").gameObject;
		
		// Reset to x = -10 on every enable, so the half-second move to 10, repeated forever by
		// SetLoops(-1), always starts from the same point.
		hintRightImageObj.transform.localPosition = new Vector3(-10.0f, 0.0f, 0.0f);
		
		tween = hintRightImageObj.transform.DOLocalMoveX(10.0f, 0.5f, false).SetLoops(-1);
	}
	
	void OnDisable()
	{
		// Kills the endless tween so that re-enabling does not stack a second loop on the same
		// transform.
		tween.Kill();
	}

	public void OnHintRightButton()
	{
		GameObject parentObj = gameObject.transform.parent.gameObject;
		parentObj.SendMessage("OnRightButton");
	}
}
