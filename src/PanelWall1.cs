/*
 * Keeps one screen at a time under the wall's canvas parent. Each request destroys the parent's
 * children, writes the screen change into ApplicationController when wall 1 is active, and
 * instantiates the prefab for the requested number. GameStartInitProc opens screen 100 through the
 * same path. For 130 and 140, an event flag that is not OFF redirects to 131 or 141 and overwrites
 * nowScreenNo to match.
 */
using UnityEngine;

public class PanelWall1 : MonoBehaviour
{
	public RectTransform	m_PanelWall1CanvasParent;
		
	public GameObject		m_Screen100Prefab;
	public GameObject		m_Screen110Prefab;
	public GameObject		m_Screen120Prefab;
	public GameObject		m_Screen130Prefab;
	public GameObject		m_Screen131Prefab;
	public GameObject		m_Screen140Prefab;
	public GameObject		m_Screen141Prefab;

	void GameStartInitProc(
		)
	{
		OnScreenButton( 100 );
	}

	void OnScreenButton(
		int		_buttonNo
		)
	{
		// Destroy takes effect at the end of the frame, so the old screen briefly coexists with
		// the new one. A number that matches no case leaves the parent empty.
		foreach ( Transform child in m_PanelWall1CanvasParent.transform )
		{
			Destroy( child.gameObject );
		}

		// History is written only while wall 1 is active. For example, going from 110 to 120
		// leaves beforeScreenNo 110 and nowScreenNo 120.
		if ( ApplicationController.panelWallNo == 1 )		// PannelWall1ÇÃÉ{É^Éìê›íË
		{
			ApplicationController.beforeScreenNo		= ApplicationController.nowScreenNo;
			ApplicationController.nowScreenNo			= _buttonNo;
		}

		switch ( _buttonNo )
		{
		case 100:
		{
			GameObject screen100		= Instantiate( m_Screen100Prefab ) as GameObject;
			// Passing false keeps the prefab's local layout instead of its world position, and the
			// next line puts the screen at the parent's origin.
			screen100.transform.SetParent( m_PanelWall1CanvasParent, false );
			screen100.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 110:
		{
			GameObject screen110		= Instantiate( m_Screen110Prefab ) as GameObject;
			screen110.transform.SetParent( m_PanelWall1CanvasParent, false );
			screen110.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 120:
		{
			GameObject screen120		= Instantiate( m_Screen120Prefab ) as GameObject;
			screen120.transform.SetParent( m_PanelWall1CanvasParent, false );
			screen120.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 130:
		{
			GameObject screen		= null;

			if ( ApplicationController.eventInfo[Const.Event.SHIKAKE3] == Const.EventInfo.OFF )
			{
				screen		= Instantiate( m_Screen130Prefab ) as GameObject;
			}
			else
			{
				// With the flag set, nowScreenNo goes from 130 to 131. This write is not gated on
				// panelWallNo, unlike the update above.
				ApplicationController.nowScreenNo		= 131;

				screen		= Instantiate( m_Screen131Prefab ) as GameObject;
			}

			screen.transform.SetParent( m_PanelWall1CanvasParent, false );
			screen.transform.localPosition			= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 131:
		{
			GameObject screen131		= Instantiate( m_Screen131Prefab ) as GameObject;
			screen131.transform.SetParent( m_PanelWall1CanvasParent, false );
			screen131.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 140:
		{
			GameObject screen		= null;
			
			if ( ApplicationController.eventInfo[Const.Event.SHIKAKE7] == Const.EventInfo.OFF )
			{
				screen		= Instantiate( m_Screen140Prefab ) as GameObject;
			}
			else
			{
				ApplicationController.nowScreenNo		= 141;
				
				screen		= Instantiate( m_Screen141Prefab ) as GameObject;
			}
			
			screen.transform.SetParent( m_PanelWall1CanvasParent, false );
			screen.transform.localPosition			= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 141:
		{
			GameObject screen141		= Instantiate( m_Screen141Prefab ) as GameObject;
			screen141.transform.SetParent( m_PanelWall1CanvasParent, false );
			screen141.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		}
	}
}
