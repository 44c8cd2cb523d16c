/*
 * Blinks m_NekoNoMeObj. Update toggles it each time the running timer passes the next entry of
 * m_NextTime, and after the eighth toggle it restarts the cycle from zero.
 */
using UnityEngine;

public class Screen100 : MonoBehaviour {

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
