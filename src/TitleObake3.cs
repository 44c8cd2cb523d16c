/*
 * Drives a ghost image that swings back and forth on curved paths between x 400 and x -400 and
 * fades at intervals, using two endless DOTween sequences started by DispObake. RunawayObake kills
 * both and plays a hop and an exit move to (-442,190).
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TitleObake3 : MonoBehaviour {
	Sequence sequenceObake3;
	Sequence sequenceHideObake3;
	
	private void DispObake() {
		// (400,-88) is also the last point of movePath2, so each loop ends where the next one
		// begins.
		gameObject.transform.localPosition = new Vector3(400, -88, 0);
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
		Obake3Proc();
		Obake3HideProc();
	}
	
	private void Obake3Proc() {
		sequenceObake3 = DOTween.Sequence();
		sequenceObake3.SetLoops(-1);
		
		Vector3[] movePath1 = new Vector3[]{
			new Vector3(141, -37, 0),
			new Vector3(-95, -134, 0),
			new Vector3(-400, -88, 0)
		};
		// Each leg runs 8 s through three Catmull-Rom points with a path resolution of 10. The
		// joined 1 s rotation sets the facing for that leg: 0 on the leftward trip, and 180 about
		// Y, a mirrored image, on the way back.
		sequenceObake3.Append(gameObject.transform.DOLocalPath (movePath1, 8, PathType.CatmullRom, PathMode.Full3D, 10));
		sequenceObake3.Join(gameObject.transform.DORotate(new Vector3(0, 0, 0), 1, RotateMode.Fast));
		Vector3[] movePath2 = new Vector3[]{
			new Vector3(-146, -153, 0),
			new Vector3(90, -37, 0),
			new Vector3(400, -88, 0)
		};
		sequenceObake3.Append(gameObject.transform.DOLocalPath (movePath2, 8, PathType.CatmullRom, PathMode.Full3D, 10));
		sequenceObake3.Join(gameObject.transform.DORotate(new Vector3(0, 180, 0), 1, RotateMode.Fast));
		
	}
	private void Obake3HideProc() {
		Image image = gameObject.GetComponent<Image>();
		image.color = new Color32(255, 255, 255, 255);
		
		sequenceHideObake3 = DOTween.Sequence();
		sequenceHideObake3.SetLoops(-1);
		
		// The fades carry delays of 9 s before going out and 2 s before coming back, and each fade
		// lasts 1 s.
		sequenceHideObake3.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 0), 1).SetDelay(9));
		sequenceHideObake3.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 255), 1).SetDelay(2));
		
	}
	
	private void RunawayObake() {
		sequenceObake3.Kill();
		sequenceHideObake3.Kill();
		RunawayObake3Proc();
	}
	
	private void RunawayObake3Proc() {
		// Resets the facing and alpha that the killed loops may have left part way.
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
		Image image = gameObject.GetComponent<Image>();
		image.color = new Color32(255, 255, 255, 255);
		
		Sequence sequence = DOTween.Sequence();
		sequence.Append(gameObject.transform.DOLocalMoveY(180, 0.2f, false).SetRelative());
		sequence.Append(gameObject.transform.DOLocalMoveY(-180, 0.2f, false).SetRelative());
		sequence.Append(gameObject.transform.DOLocalMove(new Vector3(-442, 190, 0), 0.8f, false).SetDelay(1.5f));
	}
}
