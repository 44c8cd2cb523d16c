/*
 * Drives the main play screen: it moves between five wall panels, keeps ApplicationController's
 * item, event and hint arrays in step with PlayerPrefs, and relays item actions to the item bar
 * object. Other objects reach its methods by name through SendMessage, and each item method first
 * sets that item's state code, then saves the whole itemInfo array, then forwards the same item
 * number to m_ItemObj. GameStart resets every panel, shows the current wall, turns selected or
 * zoomed items back to GET_ITEM and starts the music. Update runs a timer that plays a voice sound
 * periodically while m_OnSpotSound is set.
 */
using UnityEngine;

public class GameplayController : MonoBehaviour {
	private const int WALL_START = 1;
	private const int WALL_END = 5;

	public Sprite[]		m_ItemSprite = new Sprite[20];
	public GameObject 	m_PanelWallsObj;
	public GameObject	m_ItemObj;
	public AudioSource	m_AudioSource;
	
	
	private int wallNo;

	private bool					m_OnSpotSound;
	/// <summary>
	/// Seconds since the last voice sound; a higher starting value shortens the first wait.
	/// </summary>
	private float					m_Timer;
	
	void Update() {
		if( m_OnSpotSound ){
			m_Timer	+= Time.deltaTime;
			// Fires every 40 seconds. PlayMusic starts the timer at 30, so the first sound comes
			// after 10 seconds; StartSpotSound starts it at 90, so it fires on the very next
			// frame.
			if( m_Timer >= 40.0f ){
				GameObject.FindWithTag("AudioMixerController").SendMessage("PlayObakeVoiceSound");
				m_Timer	= 0.0f;
			}
		}
	}

	void GameStart() {
		GameObject.FindWithTag("PanelWall1").SendMessage("GameStartInitProc");
		GameObject.FindWithTag("PanelWall2").SendMessage("GameStartInitProc");
		GameObject.FindWithTag("PanelWall3").SendMessage("GameStartInitProc");
		GameObject.FindWithTag("PanelWall4").SendMessage("GameStartInitProc");
		GameObject.FindWithTag("PanelWall5").SendMessage("GameStartInitProc");

		DispScene();

		// Selected and zoomed states only last during interaction, so they go back to GET_ITEM
		// before saving; put and deleted states are kept.
		for	( int i=0; i<ApplicationController.itemInfo.Length; i++ ) {
			if		( ApplicationController.itemInfo[i] == Const.ItemInfo.SELECT_ITEM
			||		  ApplicationController.itemInfo[i] == Const.ItemInfo.ZOOM_ITEM	) {
					ApplicationController.itemInfo[i]	= Const.ItemInfo.GET_ITEM;
			}
		}
		SaveItemInfo();

		ClearItemFrame();
		
		PlayMusic();
	}

	void PlayMusic() {
		if	( !m_AudioSource.isPlaying ) {
			m_AudioSource.Play();

			// The voice timer starts only when the music actually starts and at least one of these
			// six events is still OFF.
			if	(  ApplicationController.eventInfo[Const.Event.SHIKAKE12] == Const.EventInfo.OFF
			||	   ApplicationController.eventInfo[Const.Event.SHIKAKE1] == Const.EventInfo.OFF
			||	   ApplicationController.eventInfo[Const.Event.SHIKAKE9] == Const.EventInfo.OFF
			||	   ApplicationController.eventInfo[Const.Event.SHIKAKE2] == Const.EventInfo.OFF
			||	   ApplicationController.eventInfo[Const.Event.SHIKAKE13] == Const.EventInfo.OFF
			||	   ApplicationController.eventInfo[Const.Event.SHIKAKE10] == Const.EventInfo.OFF
				) {
					m_Timer		= 30.0f;
					m_OnSpotSound	= true;
			}
		}
	}
	void StopMusic() {
		if	( m_AudioSource.isPlaying ) {
			m_AudioSource.Stop();
			// The voice timer stops here only when the music was playing.
			m_OnSpotSound	= false;
		}
	}
	void StartSpotSound() {
		m_Timer		= 90.0f;
		m_OnSpotSound	= true;
	}
	void StopSpotSound() {
		m_OnSpotSound	= false;
	}

	void LeftButtonProc() {
		ApplicationController.panelWallNo--;
		// Example: on wall 1, Left gives 0, which wraps to 5; on wall 5, Right gives 6, which
		// wraps to 1.
		if	( ApplicationController.panelWallNo < WALL_START ) {
			ApplicationController.panelWallNo	= WALL_END;
		}
		DispScene();
	}
	
	void RightButtonProc() {
		ApplicationController.panelWallNo++;
		if	( ApplicationController.panelWallNo > WALL_END ) {
			ApplicationController.panelWallNo	= WALL_START;
		}
		DispScene();
	}
	
	public Sprite GetItemImage( int _itemNo ) {
		// The item number indexes the sprite array directly, so sprites must be ordered by
		// Const.Item numbers.
		return	( m_ItemSprite[_itemNo] );
	}
	
	void GetItem( int _itemNo ) {
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayGetItemSound");

		ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.GET_ITEM;
		SaveItemInfo();
		m_ItemObj.SendMessage("GetItem", _itemNo);
	}

	/// <summary>
	/// Like GetItem but without the pickup sound, and forwarded as GetAgainItem.
	/// </summary>
	void GetAgainItem( int _itemNo ) {
		ApplicationController.itemInfo[_itemNo]	= Const.ItemInfo.GET_ITEM;
		SaveItemInfo();
		m_ItemObj.SendMessage("GetAgainItem", _itemNo);
	}

	void ChangeItemImage( int _TBLNo ) {
		m_ItemObj.SendMessage("SetItemField", _TBLNo);
	}

	void ClearItemFrame() {
		m_ItemObj.SendMessage("ClearFrameImage");
	}
	
	void UseItem( int _itemNo ) {
		ApplicationController.itemInfo[_itemNo]	= Const.ItemInfo.GET_ITEM;
		SaveItemInfo();
		
		m_ItemObj.SendMessage("UseItem", _itemNo);
	}

	void PutItem( int _itemNo ) {
		ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.PUT_ITEM;

		SaveItemInfo();
		m_ItemObj.SendMessage("PutItem", _itemNo);
	}

	void DeleteItem( int _itemNo ) {
		ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.DELETE_ITEM;
		SaveItemInfo();
		m_ItemObj.SendMessage("DeleteItem", _itemNo);
	}

	void SaveEventInfo() {
		// Packs the array as concatenated digits, e.g. {0,1,1} becomes "011". Index 0 is read
		// before the loop, so the array needs at least one element.
		string	saveEventInfo = ApplicationController.eventInfo[0].ToString();
		for	( int i = 1; i < ApplicationController.eventInfo.Length; i++ ) {
			saveEventInfo += ApplicationController.eventInfo[i].ToString();
		}
		
		PlayerPrefs.SetString( Const.PlayerPrefsKey.EventInfo, saveEventInfo );
		PlayerPrefs.Save ();
	}
	void SaveHintInfo() {
		string	saveHintInfo = ApplicationController.hintInfo[0].ToString();
		for	( int i = 1; i < ApplicationController.hintInfo.Length; i++ ) {
			saveHintInfo += ApplicationController.hintInfo[i].ToString();
		}
		
		PlayerPrefs.SetString( Const.PlayerPrefsKey.HintInfo, saveHintInfo );
		PlayerPrefs.Save ();
	}
	void SaveItemInfo() {
		string	saveItemInfo = ApplicationController.itemInfo[0].ToString();
		for	( int i = 1; i < ApplicationController.itemInfo.Length; i++ ) {
			saveItemInfo += ApplicationController.itemInfo[i].ToString();
		}
		
		PlayerPrefs.SetString( Const.PlayerPrefsKey.ItemInfo, saveItemInfo );
		PlayerPrefs.Save ();
	}

	void DispScene() {
		// Flames are cleared before every move; only the wall 5 case spawns them again.
		GameObject.FindWithTag("EffectController").SendMessage("DeleteCandleEffect");
		PlayerPrefs.SetInt( Const.PlayerPrefsKey.PanelWallNo, ApplicationController.panelWallNo );
		PlayerPrefs.Save ();

		// Wall 4 sits at -4000 and wall 5 at -3000, so the case order does not follow panel
		// position. nowScreenNo records the screen id that HintBase compares with m_HintScreenNo.
		// A number outside 1 to 5 matches no case and leaves the panel in place, though it has
		// already been saved.
		switch(ApplicationController.panelWallNo) {
		case 1:
			m_PanelWallsObj.transform.localPosition = new Vector3(0,0,0);
			ApplicationController.nowScreenNo = 100;
			break;
		case 2:
			m_PanelWallsObj.transform.localPosition = new Vector3(-1000,0,0);
			ApplicationController.nowScreenNo = 200;
			break;
		case 3:
			m_PanelWallsObj.transform.localPosition = new Vector3(-2000,0,0);
			ApplicationController.nowScreenNo = 300;
			break;
		case 5:
			m_PanelWallsObj.transform.localPosition = new Vector3(-3000,0,0);
			ApplicationController.nowScreenNo = 410;
			GameObject.FindWithTag("EffectController").SendMessage("DispCandleEffect410");
			break;
		case 4:
			m_PanelWallsObj.transform.localPosition = new Vector3(-4000,0,0);
			ApplicationController.nowScreenNo = 460;
			break;
		}
	}
}
