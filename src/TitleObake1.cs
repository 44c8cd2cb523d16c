using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Title bat (the ghost of SHIKAKE12) that flies in from the top left, then flaps and fades in a
/// loop; driven by SendMessage from TitleObakeObj.
/// </summary>
public class TitleObake1 : MonoBehaviour {
	Sequence sequenceObake1;
	Sequence sequenceHideObake1;
	Sequence sequenceDispObake1;

	private void DispObake() {
		gameObject.transform.localPosition = new Vector3(-446, 300, 0);
		gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
		
		sequenceDispObake1 = DOTween.Sequence();
		// The loops start only after the 1-second entry finishes; RunawayObake kills the entry, so a
		// run-off before then never starts them.
		sequenceDispObake1.Append(gameObject.transform.DOLocalMove(new Vector3(-170, 230, 0), 1, false).OnComplete(() => {
			Obake1Proc();
			Obake1HideProc();
		}));
	}
	
	private void Obake1Proc() {
		sequenceObake1 = DOTween.Sequence();
		sequenceObake1.SetLoops(-1);
		
		// Each flap lasts 0.5 seconds: a 0.25 s rise to y 250 with the wings folded to 70% width,
		// then a 0.25 s drop back to y 230 with the wings open.
		sequenceObake1.Append(gameObject.transform.DOLocalMoveY(250, 0.25f, false));
		sequenceObake1.Join(gameObject.transform.DOScale(new Vector3(0.7f, 1.0f, 1.0f), 0.25f));
		sequenceObake1.Append(gameObject.transform.DOLocalMoveY(230, 0.25f, false));
		sequenceObake1.Join(gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.25f));
	}
	
	private void Obake1HideProc() {
		Image image = gameObject.GetComponent<Image>();
		image.color = new Color32(255, 255, 255, 255);
		
		sequenceHideObake1 = DOTween.Sequence();
		sequenceHideObake1.SetLoops(-1);
		
		// One fade cycle is 12 seconds: wait 8, fade out over 1, wait 2, fade in over 1.
		sequenceHideObake1.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 0), 1).SetDelay(8));
		sequenceHideObake1.Append(DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 255), 1).SetDelay(2));
	}
	
	private void RunawayObake() {
		sequenceDispObake1.Kill();
		sequenceObake1.Kill();
		sequenceHideObake1.Kill();
		RunawayObake1Proc();
	}
	
	private void RunawayObake1Proc() {
		// Scale and alpha are reset because the flap or fade may have been stopped mid-tween.
		gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		Image image = gameObject.GetComponent<Image>();
		image.color = new Color32(255, 255, 255, 255);
		
		Sequence sequence = DOTween.Sequence();
		sequence.Append(gameObject.transform.DOLocalMoveY(180, 0.2f, false).SetRelative());
		sequence.Append(gameObject.transform.DOLocalMoveY(-180, 0.2f, false).SetRelative());
		// Back out the way it came, up and to the left.
		sequence.Append(gameObject.transform.DOLocalMove(new Vector3(-442, 400, 0), 0.8f, false).SetDelay(1.5f));
	}
}
