/*
 * Shows four eggs that break when tapped while the hammer is the selected item, and lets the
 * player collect the yellow crystal from the third egg once it is broken. Egg states live in the
 * shared ApplicationController.tamagoStatus array. Start reads that array to pick each sprite, and
 * BreakTamago updates it, saves it to PlayerPrefs and checks whether every egg is broken.
 * OnButton1, 2 and 4 ignore taps on an already broken egg, while the third egg then hands out the
 * crystal. Each handler refreshes its own sprite after BreakTamago returns.
 */
using UnityEngine;
using DG.Tweening;

public class Screen211 : MonoBehaviour
{
	public UnityEngine.UI.Image m_Image211a;
	public UnityEngine.UI.Image m_Image211b;
	public UnityEngine.UI.Image m_Image211c;
	public UnityEngine.UI.Image m_Image211d;
	/// <summary>
	/// Sprite arrays are indexed directly by the egg's status value, so every status stored for an
	/// egg must be a valid index into its array.
	/// </summary>
	public Sprite[] m_Image211aSprite = new Sprite[2];
	public Sprite[] m_Image211bSprite = new Sprite[2];
	public Sprite[] m_Image211cSprite = new Sprite[2];
	public Sprite[] m_Image211dSprite = new Sprite[2];
	/// <summary>
	/// Shown on the third egg while it is broken and the yellow crystal has not been picked up yet.
	/// </summary>
	public Sprite m_Image211eSprite;


	// Use this for initialization
	void Start ()
	{
		m_Image211a.sprite = m_Image211aSprite [ApplicationController.tamagoStatus [0]];
		m_Image211b.sprite = m_Image211bSprite [ApplicationController.tamagoStatus [1]];
		m_Image211d.sprite = m_Image211dSprite[ApplicationController.tamagoStatus[3]];
		// The third egg has three looks: whole, broken with the crystal still there (NO_ITEM), or
		// broken with the crystal already taken.
		if (ApplicationController.tamagoStatus [2] == Const.TamagoStatusBreak.OFF)
		{
			m_Image211c.sprite = m_Image211cSprite [0];
			return;
		}
		if (ApplicationController.itemInfo [Const.Item.CRYSTAL_YELLOW] == Const.ItemInfo.NO_ITEM)
		{
			m_Image211c.sprite = m_Image211eSprite;
			return;
		}
		m_Image211c.sprite = m_Image211cSprite [1];
	}


	//-----------------------------------------------------------------------------------
	public void OnButton1 ()
	{
		if (ApplicationController.tamagoStatus [0] == Const.TamagoStatusBreak.ON)
		{
			return;
		}
		if (ApplicationController.itemInfo [Const.Item.HAMMER] != Const.ItemInfo.SELECT_ITEM)
		{
			return;
		}
		BreakTamago (0);
		m_Image211a.sprite = m_Image211aSprite [ApplicationController.tamagoStatus [0]];
	}


	void BreakTamago (int _index)
	{
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayBreakEggSound");
		ApplicationController.tamagoStatus [_index] = Const.TamagoStatusBreak.ON;

		// Status values are concatenated in order with no separator; for values 0, 1, 1, 0 the
		// saved string is "0110".
		string tamago = ApplicationController.tamagoStatus [0].ToString ();
		for (int i = 1; i < ApplicationController.tamagoStatus.Length; i++)
		{
			tamago = tamago + ApplicationController.tamagoStatus [i].ToString ();
		}
		PlayerPrefs.SetString (Const.PlayerPrefsKey.TamagoStatus, tamago);
		PlayerPrefs.Save ();

		// Reached on every break, but the event and hint flags below are each switched only once,
		// so the hammer is removed only the first time all four eggs are found broken.
		if (ApplicationController.tamagoStatus [0] == Const.TamagoStatusBreak.ON &&
			ApplicationController.tamagoStatus [1] == Const.TamagoStatusBreak.ON &&
			ApplicationController.tamagoStatus [2] == Const.TamagoStatusBreak.ON &&
			ApplicationController.tamagoStatus [3] == Const.TamagoStatusBreak.ON)
		{
			if (ApplicationController.eventInfo [Const.Event.SHIKAKE19] == Const.EventInfo.OFF)
			{
				ApplicationController.eventInfo [Const.Event.SHIKAKE19] = Const.EventInfo.ON;
				GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");

				GameObject.FindWithTag ("GameController").SendMessage ("DeleteItem", Const.Item.HAMMER);
			}

			if (ApplicationController.hintInfo [Const.Hint.SHIKAKE20] == Const.HintInfo.OFF)
			{
				ApplicationController.hintInfo [Const.Hint.SHIKAKE20] = Const.HintInfo.ON;
				GameObject.FindWithTag ("GameController").SendMessage ("SaveHintInfo");
			}
		}
	}


	public void OnButton2 ()
	{
		if (ApplicationController.tamagoStatus [1] == Const.TamagoStatusBreak.ON)
		{
			return;
		}
		if (ApplicationController.itemInfo [Const.Item.HAMMER] != Const.ItemInfo.SELECT_ITEM)
		{
			return;
		}
		BreakTamago (1);
		m_Image211b.sprite = m_Image211bSprite [ApplicationController.tamagoStatus [1]];
	}


	public void OnButton3 ()
	{
		// A broken third egg becomes a pickup: the first tap after breaking gives the yellow
		// crystal and redraws with the status-indexed sprite, and later taps do nothing.
		if (ApplicationController.tamagoStatus [2] == Const.TamagoStatusBreak.ON)
		{
			if (ApplicationController.itemInfo [Const.Item.CRYSTAL_YELLOW] != Const.ItemInfo.NO_ITEM)
			{
				return;
			}
			GameObject.FindWithTag ("GameController").SendMessage ("GetItem", Const.Item.CRYSTAL_YELLOW);
			m_Image211c.sprite = m_Image211cSprite [ApplicationController.tamagoStatus [2]];
			return;
		}
		if (ApplicationController.itemInfo [Const.Item.HAMMER] != Const.ItemInfo.SELECT_ITEM)
		{
			return;
		}
		BreakTamago (2);
		// A just-broken egg still holds its crystal, matching the look Start picks for that state.
		m_Image211c.sprite = m_Image211eSprite;
	}
	

	public void OnButton4 ()
	{
		if (ApplicationController.tamagoStatus [3] == Const.TamagoStatusBreak.ON)
		{
			return;
		}
		if (ApplicationController.itemInfo [Const.Item.HAMMER] != Const.ItemInfo.SELECT_ITEM)
		{
			return;
		}
		BreakTamago (3);
		m_Image211d.sprite = m_Image211dSprite [ApplicationController.tamagoStatus [3]];
	}
}
