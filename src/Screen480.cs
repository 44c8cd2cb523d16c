/*
 * Shows a room view with a curtain toggle and a pumpkin that the selected scissors item can cut.
 * The shared nishiCurtainOpen state decides which overlay and which cut-pumpkin image appear, and
 * it is written to PlayerPrefs on every toggle. Cutting sets event SHIKAKE13 and saves it, then
 * notifies the Screen300-tagged object. It removes the scissors once SHIKAKE12 is also set, then
 * plays a sound and the obake animation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen480 : MonoBehaviour {

    public GameObject m_Image480aObj;
    public GameObject m_Image481Obj;
    public GameObject m_Image481aObj;
    public GameObject m_ObakeImageObj;

    void Start(){
        if(ApplicationController.nishiCurtainOpen == (int)Const.Curtain.CLOSE){
            m_Image481Obj.SetActive(true);
        }else{
            m_Image481Obj.SetActive(false);
        }

        // Runs after the overlay is set so the pumpkin image matches the curtain state.
        SetPumpkinImage();

        m_ObakeImageObj.SetActive(false);
    }

    void SetPumpkinImage(){
	    // Both images are hidden first, then at most one is shown: the one for the current curtain
	    // state, and only once SHIKAKE13 is ON.
	    m_Image480aObj.SetActive(false);
	    m_Image481aObj.SetActive(false);

	    if(ApplicationController.eventInfo[(int)Const.Event.SHIKAKE13] == (int)Const.EventInfo.ON){
		    if(ApplicationController.nishiCurtainOpen == (int)Const.Curtain.CLOSE){
				m_Image481aObj.SetActive(true);
		    }else{
				m_Image480aObj.SetActive(true);
		    }
	    }
    }

    public void OnCurtainButton(){
	
	    GameObject audioController = GameObject.FindWithTag("AudioMixerController");
	    audioController.SendMessage("PlayOpenCurtainSound");
	
	    if(ApplicationController.nishiCurtainOpen == (int)Const.Curtain.CLOSE){
		    m_Image481Obj.SetActive(false);
		    ApplicationController.nishiCurtainOpen = (int)Const.Curtain.OPEN;

		    // The SHIKAKE8 hint turns on the first time the curtain is opened, and it is saved
		    // only on that change.
		    if(ApplicationController.hintInfo[(int)Const.Hint.SHIKAKE8] == (int)Const.HintInfo.OFF){
		        ApplicationController.hintInfo[(int)Const.Hint.SHIKAKE8] = (int)Const.HintInfo.ON;
		        GameObject gameController = GameObject.FindWithTag("GameController");
		        gameController.SendMessage("SaveHintInfo");		
		    }

	    }else{
		    m_Image481Obj.SetActive(true);
		    ApplicationController.nishiCurtainOpen = (int)Const.Curtain.CLOSE;
	    }
	    // Refreshed here because the pumpkin image depends on the curtain state that just changed.
	    SetPumpkinImage();

	    PlayerPrefs.SetInt(Const.PlayerPrefsKey.NishiCurtainOpen,ApplicationController.nishiCurtainOpen);
	    PlayerPrefs.Save();

    }

    public void OnPumpkinButton(){

	    if(ApplicationController.eventInfo[(int)Const.Event.SHIKAKE13] == (int)Const.EventInfo.ON){
		    return;
	    }
	
	    // The tap is ignored unless the HASAMI item is currently selected.
	    if(ApplicationController.itemInfo[(int)Const.Item.HASAMI] != (int)Const.ItemInfo.SELECT_ITEM){
		    return;
	    }
	
	    // The flag is not yet ON at this point, so the cut image is chosen here directly rather
	    // than through SetPumpkinImage.
	    m_Image480aObj.SetActive(false);
	    m_Image481aObj.SetActive(false);

	    if(ApplicationController.nishiCurtainOpen == (int)Const.Curtain.CLOSE){
            m_Image481aObj.SetActive(true);
	    }else{
            m_Image480aObj.SetActive(true);
	    }

	    ApplicationController.eventInfo[(int)Const.Event.SHIKAKE13] = (int)Const.EventInfo.ON;
        GameObject gameController = GameObject.FindWithTag("GameController");
        gameController.SendMessage("SaveEventInfo");

	    //obakeImage入れる

	    GameObject panelWall3 = GameObject.FindWithTag("Screen300");
	    if(panelWall3 != null){
            panelWall3.SendMessage("SetObakeImage");
	    }
	
	    // SHIKAKE13 was just set ON, so this comes down to SHIKAKE12. The scissors are deleted
	    // only once both events are done.
	    if(ApplicationController.eventInfo[(int)Const.Event.SHIKAKE12] == (int)Const.EventInfo.ON &&
		    ApplicationController.eventInfo[(int)Const.Event.SHIKAKE13] == (int)Const.EventInfo.ON){
		    gameController.SendMessage("DeleteItem",Const.Item.HASAMI);
	    }

        GameObject audioController = GameObject.FindWithTag("AudioMixerController");
        audioController.SendMessage("PlayCutScissorsSound");

        ObakeProc();
    }

    void ObakeProc(){

        m_ObakeImageObj.SetActive(true);
        m_ObakeImageObj.transform.localPosition = new Vector3(256f,-135f,0f);
        m_ObakeImageObj.transform.localScale = new Vector3( 0.2f,0.2f,0.2f);

        Image img = m_ObakeImageObj.GetComponent<Image>();
        img.color = new Color32(255,255,255,0);
        Sequence mySequence = DOTween.Sequence();
        // Fade-in, scaling from 0.2 to 1 and moving to (223,-8) run together over 1 s. The obake
        // then moves off to (-500,170) over 0.5 s, and the voice plays as that move starts.
        mySequence.Append(DOTween.To(()=> img.color, color => img.color = color, new Color32(255,255,255,255), 1.0f)); 
        mySequence.Join(m_ObakeImageObj.transform.DOScale(new Vector3( 1f,1f,1f),1f));
        mySequence.Join(m_ObakeImageObj.transform.DOLocalMove(new Vector3(223f,-8f,0f),1f,false));
        mySequence.Append(m_ObakeImageObj.transform.DOLocalMove(new Vector3(-500f,170f,0f), 0.5f, false).OnStart(() => Obake()));

    }
    void Obake(){
        GameObject gameController = GameObject.FindWithTag("AudioMixerController");
        gameController.SendMessage("PlayObakeVoiceSound");
    }

}
