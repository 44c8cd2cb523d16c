/*
 * Animates a ghost that slides in from x 446 to x 221, then spins and fades at intervals. The spin
 * is not a tween: Obake4Proc sets m_OnTurnObake4, and FixedUpdate turns the image while the flag
 * is set. RunawayObake must therefore clear the flag as well as kill the two sequences.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TitleObake4 : MonoBehaviour {
	Sequence sequenceObake4;
	Sequence sequenceDispObake4;
	bool m_OnTurnObake4;

	void FixedUpdate () {
		if (m_OnTurnObake4) {
			// Adds 3 degrees about Z on each physics step, so the turn speed follows the fixed
			// timestep rather than the frame rate.
			transform.Rotate(new Vector3(0, 0, 3.0f));
		}
	}

	private void DispObake() {
		gameObject.transform.localPosition = new Vector3(446, 99, 0);
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
		
		sequenceDispObake4 = DOTween.Sequence();
		// Spin and fade begin only after the 1-second slide; an earlier RunawayObake kills the slide,
		// so they never begin.
		sequenceDispObake4.Append(gameObject.transform.DOLocalMoveX(221, 1, false).OnComplete(() => {
			Obake4Proc();
			Obake4HideProc();
		}));
	}
	
	private void Obake4Proc() {
		m_OnTurnObake4 = true;
	}
	
	private void Obake4HideProc() {
		Image image = gameObject.GetComponent<Image>();
		image.color = new Color32(255, 255, 255, 255);
		
		// Despite its name, this field holds the fade loop; FixedUpdate drives the spin.
		sequenceObake4 = DOTween.Sequence();
		sequenceObake4.SetLoops(-1);

		sequenceObake4.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 0), 1).SetDelay(7));
		sequenceObake4.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 255), 1).SetDelay(2));
		
	}
	
	private void RunawayObake() {
		sequenceDispObake4.Kill();
		sequenceObake4.Kill();
		RunawayObake4Proc();
	}
	
	private void RunawayObake4Proc() {
		m_OnTurnObake4 = false;
		Image image = gameObject.GetComponent<Image>();
		image.color = new Color32(255, 255, 255, 255);
		// Euler (180,180,0) equals a 180 degree turn about Z, so the ghost runs off upside down.
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(180, 180, 0));
		
		Sequence sequence = DOTween.Sequence();
		sequence.Append(gameObject.transform.DOLocalMoveY(180, 0.2f, false).SetRelative());
		sequence.Append(gameObject.transform.DOLocalMoveY(-180, 0.2f, false).SetRelative());
		sequence.Append(gameObject.transform.DOLocalMove(new Vector3(-442, -266, 0), 0.8f, false).SetDelay(1.5f));
	}
}
