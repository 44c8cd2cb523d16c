/*
 * Animates a ghost that enters from (457,309) to (-84,32) in 1 s and then runs two endless DOTween
 * loops: a vertical shake and an alpha fade. RunawayObake kills the entry and both loops, turns
 * the image to face the other way, and plays a hop and an exit to (425,171).
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TitleObake6 : MonoBehaviour {
	Sequence sequenceObake6;
	Sequence sequenceHideObake6;
	Sequence sequenceDispObake6;
	
	private void DispObake() {
		gameObject.transform.localPosition = new Vector3(457, 309, 0);
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
		
		sequenceDispObake6 = DOTween.Sequence();
		// Loops start only after the 1-second entry move; RunawayObake kills the entry, so a run-off
		// before then never starts them.
		sequenceDispObake6.Append(gameObject.transform.DOLocalMove(new Vector3(-84, 32, 0), 1, false).OnComplete(() => {
			Obake6Proc();
			Obake6HideProc();
		}));
	}
	
	private void Obake6Proc() {
		sequenceObake6 = DOTween.Sequence();
		sequenceObake6.SetLoops(-1);
		
		// Each loop waits 5 s, then shakes up to 20 units on Y for 2 s with 20 vibrations and an
		// elasticity of 0. A punch tween returns to its start point, so the ghost rests at
		// (-84,32) between shakes.
		sequenceObake6.Append(gameObject.transform.DOPunchPosition(new Vector3(0, 20), 2, 20, 0).SetDelay(5));
		
	}
	private void Obake6HideProc() {
		Image image = gameObject.GetComponent<Image>();
		image.color = new Color32(255, 255, 255, 255);
		
		sequenceHideObake6 = DOTween.Sequence();
		sequenceHideObake6.SetLoops(-1);
		
		// One cycle: a 12 s wait, a 1 s fade out, a 1 s wait, then a 1 s fade back.
		sequenceHideObake6.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 0), 1).SetDelay(12));
		sequenceHideObake6.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 255), 1).SetDelay(1));
		
	}
	
	private void RunawayObake() {
		sequenceDispObake6.Kill();
		sequenceObake6.Kill();
		sequenceHideObake6.Kill();
		RunawayObake6Proc();
	}
	
	private void RunawayObake6Proc() {
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
		Image image = gameObject.GetComponent<Image>();
		image.color = new Color32(255, 255, 255, 255);
		
		Sequence sequence = DOTween.Sequence();
		sequence.Append(gameObject.transform.DOLocalMoveY(180, 0.2f, false).SetRelative());
		sequence.Append(gameObject.transform.DOLocalMoveY(-180, 0.2f, false).SetRelative());
		sequence.Append(gameObject.transform.DOLocalMove(new Vector3(425, 171, 0), 0.8f, false).SetDelay(1.5f));
	}
}
