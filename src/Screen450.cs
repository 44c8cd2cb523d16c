/*
 * Shakes an image every five seconds or so until the shared event flag SHIKAKE2 is set. When the
 * button handler sets that flag, it saves it through the GameController and asks the
 * Screen300-tagged object to add its obake image. It then plays an animation that fades in,
 * scales, rotates and moves the obake, ending with a voice sound. The flag lives in
 * ApplicationController.eventInfo, so its state carries across screens.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen450 : MonoBehaviour {

    public GameObject m_Image450aObj;
    public GameObject m_ObakeImageObj;

    float m_Timer;

    void Start(){
	    if(ApplicationController.eventInfo[(int)Const.Event.SHIKAKE2] == (int)Const.EventInfo.OFF){
            // The first shake waits 1 second after Start, and Update repeats it after that.
            m_Image450aObj.transform.DOShakePosition(2f,5f,10,90f,false,true).SetDelay(1f);
	    }

        m_ObakeImageObj.SetActive(false);

    }

    void Update(){
	    if(ApplicationController.eventInfo[(int)Const.Event.SHIKAKE2] == (int)Const.EventInfo.OFF){
            // The timer only runs while the flag is OFF. Once more than 5 s have passed it starts
            // a 2-second shake and resets to zero.
            m_Timer += Time.deltaTime;
            if(m_Timer > 5f){
                m_Image450aObj.transform.DOShakePosition(2f,5f,10,90f,false,true);
                m_Timer = 0f;
            }
	    }
    }

    public void OnObakeButton(){

        // This guard makes the handler act only once, so later taps return at once.
        if(ApplicationController.eventInfo[(int)Const.Event.SHIKAKE2] == (int)Const.EventInfo.ON){
            return;
        }

	    ApplicationController.eventInfo[(int)Const.Event.SHIKAKE2] = (int)Const.EventInfo.ON;
        GameObject gameController = GameObject.FindWithTag("GameController");
        gameController.SendMessage("SaveEventInfo");

	    //obakeImage入れる

	    GameObject panelWall3 = GameObject.FindWithTag("Screen300");
	    // The Screen300-tagged object may not exist at this point, so the message is sent only
	    // when it is found.
	    if(panelWall3 != null){
            panelWall3.SendMessage("SetObakeImage");
	    }

        ObakeProc();
    }

    void ObakeProc(){

        m_ObakeImageObj.SetActive(true);
        m_ObakeImageObj.transform.localPosition = new Vector3(133f,213f,0f);
        m_ObakeImageObj.transform.localScale = new Vector3( 0.2f,0.2f,0.2f);

        Image img = m_ObakeImageObj.GetComponent<Image>();
        // Alpha starts at 0 so the fade-in begins fully invisible.
        img.color = new Color32(255,255,255,0);
        Sequence mySequence = DOTween.Sequence();
        // The Joins below run together with this fade over 1 s: rotate to 160 degrees, scale from
        // 0.2 to 1, and move to (-164,-71). The final Append then slides X to 500 over 0.5 s and
        // plays the voice when that slide starts.
        mySequence.Append(DOTween.To(()=> img.color, color => img.color = color, new Color32(255,255,255,255), 1.0f)); 
        mySequence.Join(m_ObakeImageObj.transform.DOLocalRotate(new Vector3(0f,0f,160f),1f,RotateMode.Fast));
        mySequence.Join(m_ObakeImageObj.transform.DOScale(new Vector3( 1f,1f,1f),1f));
        mySequence.Join(m_ObakeImageObj.transform.DOLocalMove(new Vector3(-164f,-71f,0f),1f,false));
        mySequence.Append(m_ObakeImageObj.transform.DOLocalMoveX(500f, 0.5f, false).OnStart(() => Obake()));

    }
    void Obake(){
        GameObject gameController = GameObject.FindWithTag("AudioMixerController");
        gameController.SendMessage("PlayObakeVoiceSound");
    }

}
