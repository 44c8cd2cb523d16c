/*
 * Loops a ghost image that fades in at (0,-300), drifts along a 10 s curved path up to (-54,282)
 * and fades out, all on one endless DOTween sequence. RunawayObake kills it, restores full alpha
 * and sends the ghost off to x -442.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TitleObake5 : MonoBehaviour {
	Sequence sequenceObake5;
	
	private void DispObake() {
		gameObject.transform.localPosition = new Vector3(0, -300, 0);
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));	
		Obake5Proc();
	}
	
	private void Obake5Proc() {
		Image image = gameObject.GetComponent<Image>();
		// The image starts invisible; the first step of the loop fades it in after a 1 s delay.
		image.color = new Color32(255, 255, 255, 0);
		
		sequenceObake5 = DOTween.Sequence();
		sequenceObake5.SetLoops(-1);

		sequenceObake5.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 255), 1).SetDelay(1).OnStart(() => {
			// When the fade-in starts, this sets the image back to the start point that DispObake
			// used.
			gameObject.transform.localPosition = new Vector3(0, -300, 0);
		}));
		Vector3[] movePath1 = new Vector3[]{
			new Vector3(-146, -163, 0),
			new Vector3(108, -23, 0),
			new Vector3(-54, 282, 0)
		};
		sequenceObake5.Append(gameObject.transform.DOLocalPath (movePath1, 10, PathType.CatmullRom, PathMode.Full3D, 10));
		sequenceObake5.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 0), 1));

	}
	
	private void RunawayObake() {
		sequenceObake5.Kill();
		RunawayObake5Proc();
	}
	
	private void RunawayObake5Proc() {
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
		Image image = gameObject.GetComponent<Image>();
		image.color = new Color32(255, 255, 255, 255);

		Sequence sequence = DOTween.Sequence();
		sequence.Append(gameObject.transform.DOLocalMoveY(180, 0.2f, false).SetRelative());
		sequence.Append(gameObject.transform.DOLocalMoveY(-180, 0.2f, false).SetRelative());
		// Only X is tweened, so the ghost leaves at whatever height the hop returns it to.
		sequence.Append(gameObject.transform.DOLocalMoveX(-442, 0.8f, false).SetDelay(1.5f));

	}
}
