/*
 * Sets up screen 200's images once at Start from saved progress in ApplicationController. Event
 * and item flags decide whether two objects are shown, tamagoStatus picks each egg's sprite, and
 * hatStatus places hat sprites in four slots through SetHatSprite. When SHIKAKE21 is ON, the hats
 * get a fixed sprite per slot instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen200 : MonoBehaviour {

	public GameObject m_Image200fObj;
	public GameObject m_Image200gObj;
	public Image m_Image200a;
	public Image m_Image200b;
	public Image m_Image200c;
	public Image m_Image200d;
	public Sprite[] m_Image200aSprite = new Sprite[2];
	public Sprite[] m_Image200bSprite = new Sprite[2];
	public Sprite[] m_Image200cSprite = new Sprite[2];
	public Sprite[] m_Image200dSprite = new Sprite[2];
	public Sprite m_Image200eSprite;
	public Image m_ImageHat1;
	public Image m_ImageHat2;
	public Image m_ImageHat3;
	public Image m_ImageHat4;
	public Sprite[] m_Image200hSprite = new Sprite[4];
	public Sprite[] m_Image200iSprite = new Sprite[4];
	public Sprite[] m_Image200jSprite = new Sprite[4];
	public Sprite[] m_Image200kSprite = new Sprite[4];
	public Sprite[] m_Image200lSprite = new Sprite[4];

	// Use this for initialization
	void Start () {
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE12] == Const.EventInfo.OFF) {
			m_Image200fObj.SetActive(false);
		} else {
			m_Image200fObj.SetActive(true);
		}
		if (ApplicationController.itemInfo[Const.Item.HOUKI] == Const.ItemInfo.NO_ITEM) {
			m_Image200gObj.SetActive(true);
		} else {
			m_Image200gObj.SetActive(false);
		}
		m_Image200a.sprite = m_Image200aSprite[ApplicationController.tamagoStatus[0]];
		m_Image200b.sprite = m_Image200bSprite[ApplicationController.tamagoStatus[1]];
		m_Image200d.sprite = m_Image200dSprite[ApplicationController.tamagoStatus[3]];
		// Egg 2 has three looks: intact while its break status is OFF, otherwise m_Image200eSprite
		// until CRYSTAL_YELLOW is obtained, then the second sprite of its table.
		if (ApplicationController.tamagoStatus[2] == Const.TamagoStatusBreak.OFF) {
			m_Image200c.sprite = m_Image200cSprite[0];
		} else {
			if (ApplicationController.itemInfo[Const.Item.CRYSTAL_YELLOW] == Const.ItemInfo.NO_ITEM) {
				m_Image200c.sprite = m_Image200eSprite;
			} else {
				m_Image200c.sprite = m_Image200cSprite[1];
			}
		}
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE21] == Const.EventInfo.OFF) {
			SetHatSprite(ApplicationController.hatStatus[0], m_Image200hSprite);
			SetHatSprite(ApplicationController.hatStatus[1], m_Image200iSprite);
			SetHatSprite(ApplicationController.hatStatus[2], m_Image200jSprite);
			SetHatSprite(ApplicationController.hatStatus[3], m_Image200kSprite);
			SetHatSprite(ApplicationController.hatStatus[4], m_Image200lSprite);
			// Unless the HAT item is deleted, the slot chosen by hatStatus[0] is made fully
			// transparent. Example: hatStatus[0] 2 and hatStatus[1] 0 give slot 3 the h sprite at
			// index 2 and slot 1 the i sprite at index 0; slot 3 is then hidden.
			if (ApplicationController.itemInfo[Const.Item.HAT] != Const.ItemInfo.DELETE_ITEM) {
				switch (ApplicationController.hatStatus[0]) {
				case 0:
					m_ImageHat1.color = new Color32(255,255,255,0);
					break;
				case 1:
					m_ImageHat2.color = new Color32(255,255,255,0);
					break;
				case 2:
					m_ImageHat3.color = new Color32(255,255,255,0);
					break;
				case 3:
					m_ImageHat4.color = new Color32(255,255,255,0);
					break;
				}
			}
		} else {
			m_ImageHat1.sprite = m_Image200hSprite[0];
			m_ImageHat2.sprite = m_Image200jSprite[1];
			m_ImageHat3.sprite = m_Image200kSprite[2];
			m_ImageHat4.sprite = m_Image200lSprite[3];
		}
	}

	/// <summary>
	/// Status 0 to 3 picks hat slot 1 to 4 and the sprite at the same index; any other value
	/// changes nothing.
	/// </summary>
	void SetHatSprite(int _status, Sprite[] _spriteTbl) {
		switch (_status) {
		case 0:
			m_ImageHat1.sprite = _spriteTbl[0];
			break;
		case 1:
			m_ImageHat2.sprite = _spriteTbl[1];
			break;
		case 2:
			m_ImageHat3.sprite = _spriteTbl[2];
			break;
		case 3:
			m_ImageHat4.sprite = _spriteTbl[3];
			break;
		}
	}
}
