/*
 * On each enable, shows either the Arabic or the default title. On the 3:4 aspect it also moves
 * the titles, their backgrounds and the buttons to fixed positions and hides the ad banner button.
 */
using UnityEngine;

public class TitleUIObj : MonoBehaviour {

    public GameObject m_TitleTextObj;
    public GameObject m_EscapeGameText;
    public GameObject m_TitleText;

    public GameObject m_ARTitleTextObj;
    public GameObject m_AREscapeGameText;
    public GameObject m_ARTitleText;

    public GameObject m_EscapeGameTextBGObj;
    public GameObject m_TitleTextBGObj;
    public GameObject m_TitleButtonObj;
    public GameObject m_MyAdsBannerButtonObj;
    public GameObject m_LanguageButtonObj;
    // Use this for initialization
    void OnEnable () {

        SetLocalize();

        GetAspect aspect = new GetAspect();
        if(aspect.CheckAspect34()){
            // Both language variants of each text are moved together so the active one lands in
            // place. Each background shares its text's y position, 500 or 410.
            m_EscapeGameTextBGObj.transform.localPosition = new Vector3(0f,500f,0f);
            m_EscapeGameText.transform.localPosition = new Vector3(0f,500f,0f);
            m_AREscapeGameText.transform.localPosition = new Vector3(0f,500f,0f);
            m_TitleTextBGObj.transform.localPosition = new Vector3(0f,410f,0f);
            m_TitleText.transform.localPosition = new Vector3(0f,410f,0f);
            m_ARTitleText.transform.localPosition = new Vector3(0f,410f,0f);
            m_TitleButtonObj.transform.localPosition = new Vector3(0f,-170f,0f);
            m_LanguageButtonObj.transform.localPosition = new Vector3(350f,510f,0f);
            // The banner button is hidden only on 3:4, and nothing here shows it again.
            m_MyAdsBannerButtonObj.SetActive(false);
        }
    }

    void SetLocalize(){
        if(ApplicationController.language == Const.Language.ARABIC){
            m_TitleTextObj.SetActive(false);
            m_ARTitleTextObj.SetActive(true);
        }else{
            m_TitleTextObj.SetActive(true);
            m_ARTitleTextObj.SetActive(false);
        }
    }
}
