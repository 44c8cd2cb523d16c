/*
 * Drives the second wall's canvas the same way: clear every child, record the screen change in
 * ApplicationController while wall 2 is active, then instantiate the prefab for the requested
 * number. GameStartInitProc enters at screen 200. Six screens (230, 240, 250, 270, 280, 290) check
 * an event flag and switch to their 1-suffixed screen when it is not OFF, writing that number into
 * nowScreenNo. The other cases, including the 1-suffixed numbers requested directly, always show
 * their own prefab.
 */
using UnityEngine;

public class PanelWall2 : MonoBehaviour
{
	/// <summary>
	/// Holds exactly the current screen. Every child, including anything added by other code, is
	/// destroyed on each request.
	/// </summary>
	public RectTransform	m_PanelWall2CanvasParent;
	
	/// <summary>
	/// Each prefab is matched to the screen number in its name. A 1-suffixed prefab can appear
	/// either by a direct request or as the redirect from its 0-suffixed screen, except 211, which
	/// has no such redirect.
	/// </summary>
	public GameObject		m_Screen200Prefab;
	public GameObject		m_Screen210Prefab;
	public GameObject		m_Screen211Prefab;
	public GameObject		m_Screen220Prefab;
	public GameObject		m_Screen230Prefab;
	public GameObject		m_Screen231Prefab;
	public GameObject		m_Screen240Prefab;
	public GameObject		m_Screen241Prefab;
	public GameObject		m_Screen250Prefab;
	public GameObject		m_Screen251Prefab;
	public GameObject		m_Screen260Prefab;
	public GameObject		m_Screen270Prefab;
	public GameObject		m_Screen271Prefab;
	public GameObject		m_Screen280Prefab;
	public GameObject		m_Screen281Prefab;
	public GameObject		m_Screen290Prefab;
	public GameObject		m_Screen291Prefab;
	
	void GameStartInitProc(
		)
	{
		OnScreenButton( 200 );
	}

	void OnScreenButton(
		int		_buttonNo
		)
	{
		// The old screen is only marked for destruction here and disappears at the end of the
		// frame. An unmatched number leaves the canvas empty, although the history below is still
		// updated.
		foreach ( Transform child in m_PanelWall2CanvasParent.transform )
		{
			Destroy( child.gameObject );
		}

		// beforeScreenNo takes the previous nowScreenNo before it is replaced. For example, a
		// request for 220 while on 210 leaves 210 and 220.
		if ( ApplicationController.panelWallNo == 2 )		// PannelWall2のボタン設定
		{
			ApplicationController.beforeScreenNo		= ApplicationController.nowScreenNo;
			ApplicationController.nowScreenNo			= _buttonNo;
		}

		// Flags per branching case: 230 uses SHIKAKE10, 240 uses SHIKAKE11, 250 uses SHIKAKE16,
		// 270 uses SHIKAKE8, 280 uses SHIKAKE21, and 290 uses SHIKAKE17.
		switch ( _buttonNo )
		{
		case 200:
		{
			GameObject screen200		= Instantiate( m_Screen200Prefab ) as GameObject;
			// SetParent with false keeps the prefab's own local transform values, and
			// localPosition is then zeroed so the screen sits at the canvas origin.
			screen200.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen200.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 210:
		{
			GameObject screen210		= Instantiate( m_Screen210Prefab ) as GameObject;
			screen210.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen210.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 211:
		{
			GameObject screen211		= Instantiate( m_Screen211Prefab ) as GameObject;
			screen211.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen211.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 220:
		{
			GameObject screen220		= Instantiate( m_Screen220Prefab ) as GameObject;
			screen220.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen220.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 230:
		{
			GameObject screen			= null;
			
			// Only the exact value OFF shows the base screen; any other flag value takes the
			// redirect branch.
			if ( ApplicationController.eventInfo[Const.Event.SHIKAKE10] == Const.EventInfo.OFF )
			{
				screen		= Instantiate( m_Screen230Prefab ) as GameObject;
			}
			else
			{
				// This overwrite runs even when wall 2 is not the active wall. For example, a
				// request for 230 with the flag set ends with beforeScreenNo as the prior screen
				// and nowScreenNo 231.
				ApplicationController.nowScreenNo		= 231;
				
				screen		= Instantiate( m_Screen231Prefab ) as GameObject;
			}
			
			// Both branches assign screen, so this shared parenting step covers whichever prefab
			// was chosen.
			screen.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen.transform.localPosition				= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 231:
		{
			GameObject screen231		= Instantiate( m_Screen231Prefab ) as GameObject;
			screen231.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen231.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 240:
		{
			GameObject screen			= null;
			
			if ( ApplicationController.eventInfo[Const.Event.SHIKAKE11] == Const.EventInfo.OFF )
			{
				screen		= Instantiate( m_Screen240Prefab ) as GameObject;
			}
			else
			{
				ApplicationController.nowScreenNo		= 241;
				
				screen		= Instantiate( m_Screen241Prefab ) as GameObject;
			}
			
			screen.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 241:
		{
			GameObject screen241		= Instantiate( m_Screen241Prefab ) as GameObject;
			screen241.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen241.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 250:
		{
			GameObject screen			= null;
			
			if ( ApplicationController.eventInfo[Const.Event.SHIKAKE16] == Const.EventInfo.OFF )
			{
				screen		= Instantiate( m_Screen250Prefab ) as GameObject;
			}
			else
			{
				// Same pattern as 230: the history first records 250, and this then changes
				// nowScreenNo to 251.
				ApplicationController.nowScreenNo		= 251;
				
				screen		= Instantiate( m_Screen251Prefab ) as GameObject;
			}
			
			screen.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 251:
		{
			GameObject screen251		= Instantiate( m_Screen251Prefab ) as GameObject;
			screen251.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen251.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 260:
		{
			GameObject screen260		= Instantiate( m_Screen260Prefab ) as GameObject;
			screen260.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen260.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 270:
		{
			GameObject screen			= null;
			
			if ( ApplicationController.eventInfo[Const.Event.SHIKAKE8] == Const.EventInfo.OFF )
			{
				screen		= Instantiate( m_Screen270Prefab ) as GameObject;
			}
			else
			{
				ApplicationController.nowScreenNo		= 271;
				
				screen		= Instantiate( m_Screen271Prefab ) as GameObject;
			}
			
			screen.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 271:
		{
			GameObject screen271		= Instantiate( m_Screen271Prefab ) as GameObject;
			screen271.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen271.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 280:
		{
			GameObject screen			= null;
			
			if ( ApplicationController.eventInfo[Const.Event.SHIKAKE21] == Const.EventInfo.OFF )
			{
				screen		= Instantiate( m_Screen280Prefab ) as GameObject;
			}
			else
			{
				ApplicationController.nowScreenNo		= 281;
				
				screen		= Instantiate( m_Screen281Prefab ) as GameObject;
			}
			
			screen.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 281:
		{
			GameObject screen281		= Instantiate( m_Screen281Prefab ) as GameObject;
			screen281.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen281.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 290:
		{
			GameObject screen			= null;
			
			if ( ApplicationController.eventInfo[Const.Event.SHIKAKE17] == Const.EventInfo.OFF )
			{
				screen		= Instantiate( m_Screen290Prefab ) as GameObject;
			}
			else
			{
				// A later direct request for 291 skips the flag check and shows the same prefab.
				ApplicationController.nowScreenNo		= 291;
				
				screen		= Instantiate( m_Screen291Prefab ) as GameObject;
			}
			
			screen.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 291:
		{
			GameObject screen291		= Instantiate( m_Screen291Prefab ) as GameObject;
			screen291.transform.SetParent( m_PanelWall2CanvasParent, false );
			screen291.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		}
	}
}
