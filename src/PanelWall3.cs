/*
 * Switches the third wall's single displayed screen like the other walls, but some cases also
 * trigger sounds, UI changes and analytics. Each request clears the canvas, records the change
 * while wall 3 is active, and instantiates the matching prefab. Flags redirect 320 to 321, 371 to
 * 372 and 380 to 391. The 380 and 391 paths send messages that hide game play and show game clear
 * through the object tagged UIController.
 */
using UnityEngine;

public class PanelWall3 : MonoBehaviour
{
	public RectTransform	m_PanelWall3CanvasParent;
	
	public GameObject		m_Screen300Prefab;
	public GameObject		m_Screen310Prefab;
	public GameObject		m_Screen320Prefab;
	public GameObject		m_Screen321Prefab;
	public GameObject		m_Screen330Prefab;
	public GameObject		m_Screen370Prefab;
	public GameObject		m_Screen371Prefab;
	public GameObject		m_Screen372Prefab;
	public GameObject		m_Screen380Prefab;
	public GameObject		m_Screen381Prefab;
	public GameObject		m_Screen382Prefab;
	public GameObject		m_Screen383Prefab;
	public GameObject		m_Screen384Prefab;
	public GameObject		m_Screen391Prefab;
	
	void GameStartInitProc(
		)
	{
		OnScreenButton( 300 );
	}

	void OnScreenButton(
		int		_buttonNo
		)
	{
		// Destruction is deferred to the end of the frame, and an unmatched number leaves the
		// canvas empty.
		foreach ( Transform child in m_PanelWall3CanvasParent.transform )
		{
			Destroy( child.gameObject );
		}

		// The same gate as the other walls: history changes only while wall 3 is the active wall.
		if ( ApplicationController.panelWallNo == 3 )
		{
			ApplicationController.beforeScreenNo		= ApplicationController.nowScreenNo;
			ApplicationController.nowScreenNo			= _buttonNo;
		}

		switch ( _buttonNo )
		{
		case 300:
		{
			GameObject screen300		= Instantiate( m_Screen300Prefab ) as GameObject;
			screen300.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen300.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 310:
		{
			GameObject screen310		= Instantiate( m_Screen310Prefab ) as GameObject;
			screen310.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen310.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 320:
		{
			GameObject screen			= null;

			if ( ApplicationController.eventInfo[Const.Event.SHIKAKE18] == Const.EventInfo.OFF )
			{
				screen		= Instantiate( m_Screen320Prefab ) as GameObject;
			}
			else
			{
				// Redirecting here builds the 321 prefab directly, so the open sound played in
				// case 321 is not played on this path.
				ApplicationController.nowScreenNo		= 321;

				screen		= Instantiate( m_Screen321Prefab ) as GameObject;
			}

			screen.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen.transform.localPosition			= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 321:
		{
			// The object tagged AudioMixerController receives the sound request by name through
			// SendMessage, before the screen is built.
			GameObject.FindWithTag(
				"AudioMixerController"
				).SendMessage(
				"PlayOpenShikakeSound"
				);

			GameObject screen321		= Instantiate( m_Screen321Prefab ) as GameObject;
			screen321.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen321.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 330:
		{
			GameObject screen330		= Instantiate( m_Screen330Prefab ) as GameObject;
			screen330.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen330.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 370:
		{
			GameObject screen370		= Instantiate( m_Screen370Prefab ) as GameObject;
			screen370.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen370.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 371:
		{
			GameObject screen			= null;

			// Unlike the other branches, this flag applies to 371 itself, so a request for 370
			// always shows 370.
			if ( ApplicationController.eventInfo[Const.Event.DOOR] == Const.EventInfo.OFF )
			{
				screen		= Instantiate( m_Screen371Prefab ) as GameObject;
			}
			else
			{
				// Both routes to 372 play the door sound: this redirect and the direct case below.
				GameObject.FindWithTag(
					"AudioMixerController"
					).SendMessage(
					"PlayOpenDoorSound"
					);

				ApplicationController.nowScreenNo		= 372;

				screen		= Instantiate( m_Screen372Prefab ) as GameObject;
			}

			screen.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen.transform.localPosition			= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 372:
		{
			GameObject.FindWithTag(
				"AudioMixerController"
				).SendMessage(
				"PlayOpenDoorSound"
				);

			GameObject screen372		= Instantiate( m_Screen372Prefab ) as GameObject;
			screen372.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen372.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 380:
		{
			GameObject screen			= null;

			if ( ApplicationController.eventInfo[Const.Event.SHIKAKE24] == Const.EventInfo.OFF )
			{
				// Each time the base 380 screen opens, every entry of shikake24Pass is set to 0,
				// whatever its length.
				for ( int i = 0; i < ApplicationController.shikake24Pass.Length; i++ )
				{
					 ApplicationController.shikake24Pass[i]		= 0;
				}

				screen		= Instantiate( m_Screen380Prefab ) as GameObject;
			}
			else
			{
				// The redirect jumps from 380 to 391, and the UI messages below run after the
				// screen is instantiated.
				ApplicationController.nowScreenNo		= 391;

				screen		= Instantiate( m_Screen391Prefab ) as GameObject;

				GameObject.FindWithTag(
					"UIController"
					).SendMessage(
					"UnDispGamePlay"
					);

				GameObject.FindWithTag(
					"UIController"
					).SendMessage(
					"DispGameClear"
					);
			}

			screen.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen.transform.localPosition			= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 381:
		{
			GameObject screen381		= Instantiate( m_Screen381Prefab ) as GameObject;
			screen381.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen381.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 382:
		{
			GameObject screen382		= Instantiate( m_Screen382Prefab ) as GameObject;
			screen382.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen382.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 383:
		{
			GameObject screen383		= Instantiate( m_Screen383Prefab ) as GameObject;
			screen383.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen383.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 384:
		{
			GameObject screen384		= Instantiate( m_Screen384Prefab ) as GameObject;
			screen384.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen384.transform.localPosition	= new Vector3( 0f, 0f, 0f );
			break;
		}
		case 391:
		{
			// Game play UI is hidden before the clear screen is built, and game clear is shown
			// after it.
			GameObject.FindWithTag(
				"UIController"
				).SendMessage(
				"UnDispGamePlay"
				);

			GameObject screen391		= Instantiate( m_Screen391Prefab ) as GameObject;
			screen391.transform.SetParent( m_PanelWall3CanvasParent, false );
			screen391.transform.localPosition	= new Vector3( 0f, 0f, 0f );

			GameObject.FindWithTag(
				"UIController"
				).SendMessage(
				"DispGameClear"
				);

			// The GameClear analytics event is sent only from this direct 391 case and not from
			// the redirect in case 380.
			var parameters 		= new System.Collections.Generic.Dictionary<string, object>();
			parameters.Add("Clear"	, "CLEAR");
			UnityEngine.Analytics.Analytics.CustomEvent("GameClear", parameters);

			break;
		}
		}
	}
}
