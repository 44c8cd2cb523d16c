/*
 * Shows the overlay image at start only while the shared nishiCurtainOpen state is CLOSE, and
 * hides it otherwise.
 */
using UnityEngine;

public class Screen460 : MonoBehaviour {
	
    public GameObject m_Image461Obj;

    // Use this for initialization
    void Start () {
	    if(ApplicationController.nishiCurtainOpen == (int)Const.Curtain.CLOSE){
            m_Image461Obj.SetActive(true);
        }else{
            m_Image461Obj.SetActive(false);
        }
    }


}
