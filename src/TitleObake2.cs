/*
 * Animates one title-screen ghost image with DOTween. DispObake places it at (-446,-292) and
 * slides it to x -249 over 1 s, then starts two endless sequences: a squash-and-hop and an alpha
 * fade. RunawayObake kills those three sequences and plays a one-shot hop followed by an exit
 * move. DispObake must run first, because RunawayObake uses the sequence fields it sets.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TitleObake2 : MonoBehaviour {
	Sequence sequenceObake2;
	Sequence sequenceHideObake2;
	Sequence sequenceDispObake2;

	private void DispObake() {
		gameObject.transform.localPosition = new Vector3(-446, -292, 0);
		gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		sequenceDispObake2 = DOTween.Sequence();
		// The loops start only after the 1-second slide finishes; RunawayObake kills the slide, so a
		// run-off before then never starts them.
		sequenceDispObake2.Append(gameObject.transform.DOLocalMoveX(-249, 1, false).OnComplete(() => {
			Obake2Proc();
			Obake2HideProc();
		}));
	}
	
	private void Obake2Proc() {
		sequenceObake2 = DOTween.Sequence();
		// A loop count of -1 makes the sequence repeat forever, so it ends only through Kill in
		// RunawayObake.
		sequenceObake2.SetLoops(-1);
		
		// One hop takes 0.6 s: in 0.1 s the image drops to y -324 while its height squashes to
		// 0.6, then in 0.5 s it rises to y -231 at full height; each new loop snaps from -231 down
		// again.
		sequenceObake2.Append(gameObject.transform.DOLocalMoveY(-324, 0.1f, false));
		sequenceObake2.Join(gameObject.transform.DOScale(new Vector3(1.0f, 0.6f, 1.0f), 0.1f));
		sequenceObake2.Append(gameObject.transform.DOLocalMoveY(-231, 0.5f, false));
		sequenceObake2.Join(gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.5f));
	}
		
	private void Obake2HideProc() {
		Image image = gameObject.GetComponent<Image>();
		image.color = new Color32(255, 255, 255, 255);
		
		sequenceHideObake2 = DOTween.Sequence();
		sequenceHideObake2.SetLoops(-1);
		
		// The fade out carries a 6 s delay and the fade back in a 2 s delay, and each fade takes 1
		// s, so the ghost dims and returns at intervals.
		sequenceHideObake2.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 0), 1).SetDelay(6));
		sequenceHideObake2.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 255), 1).SetDelay(2));
		
	}
	
	private void RunawayObake() {
		sequenceDispObake2.Kill();
		sequenceObake2.Kill();
		sequenceHideObake2.Kill();
		RunawayObake2Proc();
	}
	
	private void RunawayObake2Proc() {
		// Killing the loops leaves their last values in place, so any squash or partial fade is
		// undone here first.
		gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		Image image = gameObject.GetComponent<Image>();
		image.color = new Color32(255, 255, 255, 255);
		
		Sequence sequence = DOTween.Sequence();
		// SetRelative turns 180 into an offset: the image jumps up 180 and comes back within 0.4
		// s, then waits 1.5 s and moves to (426,-292) over 0.8 s.
		sequence.Append(gameObject.transform.DOLocalMoveY(180, 0.2f, false).SetRelative());
		sequence.Append(gameObject.transform.DOLocalMoveY(-180, 0.2f, false).SetRelative());
		sequence.Append(gameObject.transform.DOLocalMove(new Vector3(426, -292, 0), 0.8f, false).SetDelay(1.5f));
	}
}
