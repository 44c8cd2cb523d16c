/*
 * Lets the player light three candles while MATCH is the selected item, recording each lit candle
 * in ApplicationController.candleStatus and in PlayerPrefs, and showing its effect. Once all three
 * are lit, SHIKAKE15 is set ON and saved, and MATCH is deleted.
 */
using UnityEngine;

public class Screen445 : MonoBehaviour
{
	public Screen445 ()
	{
	}

	void Start ()
	{
		GameObject.FindWithTag ("EffectController").SendMessage ("DispCandleEffect445");
	}

	public void OnCandleButton1 ()
	{
		ButtonProc (0);
	}

	void ButtonProc (int _buttonNo)
	{
		// A lit candle ignores taps, so the effect and the save happen once per candle.
		if (ApplicationController.candleStatus [_buttonNo] == Const.CandleFire.ON) {
			return;
		}

		if (ApplicationController.itemInfo [Const.Item.MATCH] != Const.ItemInfo.SELECT_ITEM) {
			return;
		}

		SaveCandleStatus (_buttonNo);

		switch (_buttonNo) {
		case 0:
			GameObject.FindWithTag ("EffectController").SendMessage ("DispCandleEffect445Candle1");
			break;
		case 1:
			GameObject.FindWithTag ("EffectController").SendMessage ("DispCandleEffect445Candle2");
			break;
		case 2:
			GameObject.FindWithTag ("EffectController").SendMessage ("DispCandleEffect445Candle3");
			break;
		}

		// The SHIKAKE15 OFF check stops the event save and item deletion from repeating.
		if (ApplicationController.candleStatus [0] == Const.CandleFire.ON && ApplicationController.candleStatus [1] == Const.CandleFire.ON && ApplicationController.candleStatus [2] == Const.CandleFire.ON && ApplicationController.eventInfo [Const.Event.SHIKAKE15] == Const.EventInfo.OFF) {
			ApplicationController.eventInfo [Const.Event.SHIKAKE15] = Const.EventInfo.ON;
			GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");
			GameObject.FindWithTag ("GameController").SendMessage ("DeleteItem", Const.Item.MATCH);
		}
	}

	/// <summary>
	/// Stores the status as each element's ToString joined in index order, then saves PlayerPrefs
	/// right away so a lit candle survives a restart.
	/// </summary>
	void SaveCandleStatus (int _buttonNo)
	{
		ApplicationController.candleStatus [_buttonNo] = Const.CandleFire.ON;

		string str = ApplicationController.candleStatus [0].ToString ();
		for (int i = 1; i < ApplicationController.candleStatus.Length; i++) {
			str += ApplicationController.candleStatus [i].ToString ();
		}
		PlayerPrefs.SetString (Const.PlayerPrefsKey.CandleStatus, str);
		PlayerPrefs.Save ();

	}

	public void OnCandleButton2 ()
	{
		ButtonProc (1);
	}

	public void OnCandleButton3 ()
	{
		ButtonProc (2);
	}
}
