/*
 * Sets up the title buttons each time the object is enabled. It shows Arabic label images or plain
 * text depending on the language. It also chooses between start and load based on whether save
 * data exists. With save data, load is shown along with a move button that switches between start
 * and load.
 */
using UnityEngine;

public class TitleButtonObj : MonoBehaviour {

    public GameObject m_StartButtonObj;
    public GameObject m_LoadButtonObj;
    public GameObject m_MoveButtonObj;

    public GameObject m_StartButtonTextObj;
    public GameObject m_StartButtonARTextImageObj;
    public GameObject m_LoadButtonTextObj;
    public GameObject m_LoadButtonARTextImageObj;
    public GameObject m_HowToPlayButtonTextObj;
    public GameObject m_HowToPlayButtonARTextImageObj;

    // Use this for initialization
    void OnEnable () {

        SetLocalize();

        // With DATA_NASHI, only start is shown and there is no move button to switch.
        if(ApplicationController.saveGameOn == Const.SaveGame.DATA_NASHI){
            m_StartButtonObj.SetActive(true);
            m_LoadButtonObj.SetActive(false);
            m_MoveButtonObj.SetActive(false);
        }else{
            m_StartButtonObj.SetActive(false);
            m_LoadButtonObj.SetActive(true);
            m_MoveButtonObj.SetActive(true);
        }
    }

    void SetLocalize(){
        if(ApplicationController.language == Const.Language.ARABIC){
            m_StartButtonTextObj.SetActive(false);
            m_LoadButtonTextObj.SetActive(false);
            m_HowToPlayButtonTextObj.SetActive(false);
            m_StartButtonARTextImageObj.SetActive(true);
            m_LoadButtonARTextImageObj.SetActive(true);
            m_HowToPlayButtonARTextImageObj.SetActive(true);
        }else{
            m_StartButtonTextObj.SetActive(true);
            m_LoadButtonTextObj.SetActive(true);
            m_HowToPlayButtonTextObj.SetActive(true);
            m_StartButtonARTextImageObj.SetActive(false);
            m_LoadButtonARTextImageObj.SetActive(false);
            m_HowToPlayButtonARTextImageObj.SetActive(false);
        }
    }

    public void OnMoveButton(){

        // Taps are ignored while ApplicationController.onStart is set.
        if(ApplicationController.onStart){
            return;
        }

        GameObject gameController = GameObject.FindWithTag("AudioMixerController");
        gameController.SendMessage("PlaySystemButtonTapSound");
        // Flips which one of start and load is active, so exactly one is shown after each tap.
        if(m_StartButtonObj.activeSelf){
            m_StartButtonObj.SetActive(false);
            m_LoadButtonObj.SetActive(true);
        }else{
            m_StartButtonObj.SetActive(true);
            m_LoadButtonObj.SetActive(false);
        }
    }
}
