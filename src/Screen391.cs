/*
 * Moves its image down to y = -160 when onAspect34 is set; otherwise its position is left as it
 * is.
 */
using UnityEngine;

public class Screen391 : MonoBehaviour {

	public GameObject	m_ImageObj;

	void Start () {
		if (ApplicationController.onAspect34) {
			m_ImageObj.transform.localPosition = new Vector3 (0, -160, 0);
		}
	}
}
