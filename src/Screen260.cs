/*
 * Draws five hat images from shared state. While event SHIKAKE21 is off, each image uses the
 * sprite picked by its ApplicationController.hatStatus entry. Once that event is on, a fixed
 * arrangement is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen260 : MonoBehaviour
{
	public Image m_Image260a;
	public Image m_Image260b;
	public Image m_Image260c;
	public Image m_Image260d;
	public Image m_Image260e;
	/// <summary>
	/// hatStatus values index these arrays, so each must lie between 0 and the array length minus
	/// one, which is 0 to 4 at the default size.
	/// </summary>
	public Sprite[] m_Image260aSprite = new Sprite[5];
	public Sprite[] m_Image260bSprite = new Sprite[5];
	public Sprite[] m_Image260cSprite = new Sprite[5];
	public Sprite[] m_Image260dSprite = new Sprite[5];
	public Sprite[] m_Image260eSprite = new Sprite[5];


	// Use this for initialization
	void Start()
	{
		if (ApplicationController.eventInfo[Const.Event.SHIKAKE21] == Const.EventInfo.OFF)
		{
			m_Image260a.sprite = m_Image260aSprite[ApplicationController.hatStatus[0]];
			m_Image260b.sprite = m_Image260bSprite[ApplicationController.hatStatus[1]];
			m_Image260c.sprite = m_Image260cSprite[ApplicationController.hatStatus[2]];
			m_Image260d.sprite = m_Image260dSprite[ApplicationController.hatStatus[3]];
			m_Image260e.sprite = m_Image260eSprite[ApplicationController.hatStatus[4]];

			// The first image is made fully transparent until the hat item has been deleted
			// (DELETE_ITEM).
			if (ApplicationController.itemInfo[Const.Item.HAT] != Const.ItemInfo.DELETE_ITEM)
			{
				m_Image260a.color = new Color32(255, 255, 255, 0);
			}
		}
		else
		{
			// Fixed sprites for the solved state: 0, 4, 1, 2, 3.
			m_Image260a.sprite = m_Image260aSprite[0];
			m_Image260b.sprite = m_Image260bSprite[4];
			m_Image260c.sprite = m_Image260cSprite[1];
			m_Image260d.sprite = m_Image260dSprite[2];
			m_Image260e.sprite = m_Image260eSprite[3];
		}
	}
}
