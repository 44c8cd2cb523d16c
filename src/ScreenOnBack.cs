/*
 * Closes this screen by destroying its own GameObject when OnBackButton is received.
 */
using UnityEngine;

public class ScreenOnBack : MonoBehaviour {

    void OnBackButton (){
	    Destroy(gameObject);
    }

}
