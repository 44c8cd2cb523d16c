/*
 * Moves this object to y=123 at start when GetAspect reports the 3:4 aspect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleObj : MonoBehaviour {


	void Start(){
		GetAspect aspect = new GetAspect();
		if(aspect.CheckAspect34()){
			gameObject.transform.localPosition = new Vector3(0f,123f,0f);
		}
	}
}
