/*
 * At Start, moves this object to local (0, 110, 0) when GetAspect's CheckAspect34 returns true.
 */
using UnityEngine;

public class PanelWallCanvas : MonoBehaviour {

	void Start() {
		GetAspect getAspect = new GetAspect();
		if (getAspect.CheckAspect34()) {
			this.gameObject.transform.localPosition = new Vector3(0f, 110f, 0f);
		}
	}
}
