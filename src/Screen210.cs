/*
 * Shows the four egg images of screen 210 once at Start, using tamagoStatus as the sprite index
 * for eggs 0, 1 and 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen210 : MonoBehaviour {

	public Image m_Image210a;
	public Image m_Image210b;
	public Image m_Image210c;
	public Image m_Image210d;
	public Sprite[] m_Image210aSprite = new Sprite[2];
	public Sprite[] m_Image210bSprite = new Sprite[2];
	public Sprite[] m_Image210cSprite = new Sprite[2];
	public Sprite[] m_Image210dSprite = new Sprite[2];
	public Sprite m_Image210eSprite;
	// Use this for initialization
	void Start () {
		m_Image210a.sprite = m_Image210aSprite[ApplicationController.tamagoStatus[0]];
		m_Image210b.sprite = m_Image210bSprite[ApplicationController.tamagoStatus[1]];
		m_Image210d.sprite = m_Image210dSprite[ApplicationController.tamagoStatus[3]];
		// Egg 2 uses the first sprite while unbroken, then m_Image210eSprite until CRYSTAL_YELLOW
		// is obtained, then the second sprite.
		if (ApplicationController.tamagoStatus[2] == Const.TamagoStatusBreak.OFF) {
			m_Image210c.sprite = m_Image210cSprite[0];
		} else {
			if (ApplicationController.itemInfo[Const.Item.CRYSTAL_YELLOW] == Const.ItemInfo.NO_ITEM) {
				m_Image210c.sprite = m_Image210eSprite;
			} else {
				m_Image210c.sprite = m_Image210cSprite[1];
			}
		}
	}
}
