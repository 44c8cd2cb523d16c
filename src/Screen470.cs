/*
 * Runs a five-pumpkin combination lock in which each pumpkin holds a digit from 0 to 5, shown
 * through its own sprite array. Each tap advances one digit. When the digits read 4,2,4,4,2, the
 * lock unlocks and event SHIKAKE14 is set and saved. The digits are read from
 * ApplicationController.shikake14Pass at Start and written back in OnDestroy, so they survive
 * leaving the screen. The back button goes to screen 471 if the lock was opened during this visit,
 * and to 460 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen470 : MonoBehaviour {

    public GameObject m_LockImageObj;
    bool m_OnUnlock;

    /// <summary>
    /// Slot i of m_PumpkinImage pairs with sprite array i+1, and each sprite array is indexed by
    /// that pumpkin's digit, 0 to 5.
    /// </summary>
    public Image[] m_PumpkinImage = new Image[5];
    public Sprite[] m_Pumpkin1Sprite = new Sprite[6];
    public Sprite[] m_Pumpkin2Sprite = new Sprite[6];
    public Sprite[] m_Pumpkin3Sprite = new Sprite[6];
    public Sprite[] m_Pumpkin4Sprite = new Sprite[6];
    public Sprite[] m_Pumpkin5Sprite = new Sprite[6];

    int[] m_PumpkinNo = new int[5];

    void Start(){
        m_LockImageObj.SetActive(true);

	    if(ApplicationController.eventInfo[(int)Const.Event.SHIKAKE14] == (int)Const.EventInfo.OFF){
		    for(int i=0;i<m_PumpkinNo.Length;i++){
			    // Each character of shikake14Pass is one digit, for example "01234" gives
			    // 0,1,2,3,4. The string needs at least five characters, each from 0 to 5, or the
			    // parse or the sprite lookup throws.
			    m_PumpkinNo[i] = int.Parse(ApplicationController.shikake14Pass.Substring(i,1));

                m_PumpkinImage[i].sprite = GetPumpkinSprite(i,m_PumpkinNo[i]);
		    }
	    }else{
		    // In the solved state the solution sprites are set directly and the lock is hidden.
		    // m_PumpkinNo keeps its zero defaults here.
		    m_PumpkinImage[0].sprite = m_Pumpkin1Sprite[4];
		    m_PumpkinImage[1].sprite = m_Pumpkin2Sprite[2];
		    m_PumpkinImage[2].sprite = m_Pumpkin3Sprite[4];
		    m_PumpkinImage[3].sprite = m_Pumpkin4Sprite[4];
		    m_PumpkinImage[4].sprite = m_Pumpkin5Sprite[2];
		    m_LockImageObj.SetActive(false);
	    }
    }

    /// <summary>
    /// Returns null for an image number outside 0 to 4.
    /// </summary>
    Sprite GetPumpkinSprite(int _imageNo,int _pumpkinNo){
        Sprite returnSprite = null;
        switch(_imageNo){
        case 0:
            returnSprite = m_Pumpkin1Sprite[_pumpkinNo];
            break;
        case 1:
            returnSprite = m_Pumpkin2Sprite[_pumpkinNo];
            break;
        case 2:
            returnSprite = m_Pumpkin3Sprite[_pumpkinNo];
            break;
        case 3:
            returnSprite = m_Pumpkin4Sprite[_pumpkinNo];
            break;
        case 4:
            returnSprite = m_Pumpkin5Sprite[_pumpkinNo];
            break;
        default:
            break;
        }
        return returnSprite;
    }

    void OnDestroy(){
	    // Rebuilds the pass string digit by digit, for example 4,2,0,1,5 becomes "42015".
	    ApplicationController.shikake14Pass = m_PumpkinNo[0].ToString();
	    for(int i=1;i<m_PumpkinNo.Length;i++){
            ApplicationController.shikake14Pass += m_PumpkinNo[i].ToString();
	    }
    }

    public void OnButton1(){
	    ButtonProc(0);
    }
    void ButtonProc(int _buttonNo){

	    if(ApplicationController.eventInfo[(int)Const.Event.SHIKAKE14] == (int)Const.EventInfo.ON){
		    return;
	    }
	
	    m_PumpkinNo[_buttonNo] = CountUpPumpkinNo(m_PumpkinNo[_buttonNo]);
	    m_PumpkinImage[_buttonNo].sprite = GetPumpkinSprite(_buttonNo,m_PumpkinNo[_buttonNo]);

	    CheckNo();
    }

    /// <summary>
    /// Wraps the digit within 0 to 5, for example 5 becomes 6, which is over 5, so it resets to 0.
    /// </summary>
    int CountUpPumpkinNo(int _pumpkinNo){
	    _pumpkinNo++;
	    if(_pumpkinNo > 5){
		    _pumpkinNo = 0;
	    }
	    return _pumpkinNo;
    }

    void CheckNo(){
	
	    GameObject audioController = GameObject.FindWithTag("AudioMixerController");
	    // The tap sound plays on every counted tap, before the combination is checked.
	    audioController.SendMessage("PlayButtonTapSound");

	    if(m_PumpkinNo[0] == 4 &&
		    m_PumpkinNo[1] == 2 &&
		    m_PumpkinNo[2] == 4 &&
		    m_PumpkinNo[3] == 4 &&
		    m_PumpkinNo[4] == 2){

		    m_LockImageObj.SendMessage("UnlockKey");
		    ApplicationController.eventInfo[(int)Const.Event.SHIKAKE14] = (int)Const.EventInfo.ON;
		    GameObject gameController = GameObject.FindWithTag("GameController");
		    gameController.SendMessage("SaveEventInfo");
		    // This is the only place m_OnUnlock is set, so it is true only if the lock was opened
		    // while this screen existed.
		    m_OnUnlock = true;
	    }
	
    }

    public void OnButton2(){
        ButtonProc(1);
    }
    public void OnButton3(){
        ButtonProc(2);
    }
    public void OnButton4(){
        ButtonProc(3);
    }
    public void OnButton5(){
        ButtonProc(4);
    }

    public void OnBackButton(){

	    if(m_OnUnlock){
		    GameObject panelWall = GameObject.FindWithTag("PanelWall5");
		    panelWall.SendMessage("OnScreenButton",471);
	    }else{
		    GameObject panelWall = GameObject.FindWithTag("PanelWall5");
		    panelWall.SendMessage("OnScreenButton",460);
	    }
    }



}
