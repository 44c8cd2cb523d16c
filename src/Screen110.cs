/*
 * Same blink as on screen 100: the object starts active, goes off at 3s and back on at 3.2s, and
 * so on; eight toggles leave it active when the timer resets.
 */
using UnityEngine;

public class Screen110 : MonoBehaviour {

	public GameObject m_NekoNoMeObj;
	private float m_Timer;
	private int m_NextIndex;
	private float[] m_NextTime = {3f, 3.2f, 9.5f, 9.7f, 15f, 15.2f, 15.5f, 15.7f};
	// Use this for initialization
	void Start () {
		m_NekoNoMeObj.SetActive(true);
		m_NextIndex = 0;
		m_Timer = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		m_Timer += Time.deltaTime;
		if (m_Timer > m_NextTime[m_NextIndex]) {
			m_NekoNoMeObj.SetActive(!m_NekoNoMeObj.activeSelf);
			m_NextIndex++;
			if (m_NextIndex >= m_NextTime.Length) {
				m_NextIndex = 0;
				m_Timer = 0f;
			}
		}
	}
}
