/*
 * Runs one door screen in a chain, set up by its door number, correct side and next screen. The
 * first tap on a side opens that door with a sound, and a second tap passes through it. Passing
 * the correct side stores it in shikake24Pass[m_DoorNo], while a wrong side leaves the entry
 * unchanged. On door 4 all five entries are checked: a match sets SHIKAKE24, fades in a flash and
 * moves PanelWall3 to screen 391, otherwise it returns to screen 300.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen380 : MonoBehaviour {

    public enum SeikaiDoorTag
    {
        LeftDoor = 0,
        RightDoor = 1,
    }

    public GameObject m_LeftDoorImageObj;
	public GameObject m_RightDoorImageObj;
	/// <summary>
	/// Used as an index into shikake24Pass, so it must stay within that array; 4 marks the final
	/// door.
	/// </summary>
	public int m_DoorNo;
    public SeikaiDoorTag m_DoorTag;

    /// <summary>
    /// These are the values stored in shikake24Pass for a correct pass.
    /// </summary>
    private const int LEFT_DOOR = 1;
    private const int RIGHT_DOOR = 2;

    private int m_SeikaiDoor;

    public int m_MoveToScreenNo;
    public GameObject m_FlashImageObj;

	void Start () {
		m_LeftDoorImageObj.SetActive (false);
		m_RightDoorImageObj.SetActive (false);

        //このドアの正解パターン（左右）を算出
        switch (m_DoorTag) {
            case SeikaiDoorTag.LeftDoor:
                m_SeikaiDoor = LEFT_DOOR;
                break;
            case SeikaiDoorTag.RightDoor:
                m_SeikaiDoor = RIGHT_DOOR;
                break;
        }

        if (m_DoorNo == 4) {
            // The flash stays hidden on the final door until the puzzle is solved.
            m_FlashImageObj.SetActive (false);
        }
    }

    public void OnLeftButton ()
	{
		if (m_LeftDoorImageObj.activeSelf) {
			PassThroughDoor (LEFT_DOOR);
		} else {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayOpenDoorSound");
			m_LeftDoorImageObj.SetActive (true);
		}
	}

	//ドアを通ったとき（左か右か指定）
	private void PassThroughDoor (int _door)
	{
        // A wrong side does not clear the entry, so a correct pass from an earlier walk still
        // counts.
        if (m_SeikaiDoor == _door) {
            ApplicationController.shikake24Pass [m_DoorNo] = _door;
        }

        if (m_DoorNo == 4) {
			// The expected pattern, for doors 0 to 4, is right, left, left, right, right.
			if (ApplicationController.shikake24Pass [0] == RIGHT_DOOR &&
			   ApplicationController.shikake24Pass [1] == LEFT_DOOR &&
			   ApplicationController.shikake24Pass [2] == LEFT_DOOR &&
			   ApplicationController.shikake24Pass [3] == RIGHT_DOOR &&
			   ApplicationController.shikake24Pass [4] == RIGHT_DOOR) {
                //このシカケを解いたとき
				ApplicationController.eventInfo [Const.Event.SHIKAKE24] = Const.EventInfo.ON;
				GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");
				m_FlashImageObj.SetActive (true);
				Image image = m_FlashImageObj.GetComponent<Image> ();
				image.color = new Color32 (255, 255, 255, 0);
				// Fades alpha from 0 to 255 over 2.5 s, then changes to screen 391.
				DOTween.To (() => image.color, color => image.color = color, new Color32 (255, 255, 255, 255), 2.5f).OnComplete (() => {
					GameObject.FindWithTag ("PanelWall3").SendMessage ("OnScreenButton", 391);
				});
			} else {
				//ドアを通っただけ（クリアならず）
				GameObject.FindWithTag ("PanelWall3").SendMessage ("OnScreenButton", 300);
			}
		} else {
			//別のドアへ
			GameObject.FindWithTag ("PanelWall3").SendMessage ("OnScreenButton", m_MoveToScreenNo);
		}
	}

	public void OnRightButton ()
	{
		if (m_RightDoorImageObj.activeSelf) {
			PassThroughDoor (RIGHT_DOOR);
		} else {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayOpenDoorSound");
			m_RightDoorImageObj.SetActive (true);
		}
	}
}
