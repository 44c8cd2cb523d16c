/*
 * Runs a zoomed book overlay. On start it hides every MoveButton and the menu button and plays a
 * page-turn sound. Tapping the hidden figure sets SHIKAKE1, saves, notifies the Screen300 object
 * and plays a DOTween reveal, at most once while the flag stays ON. The close button reverses the
 * hiding after a punch animation and destroys the overlay.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class ZoomObakeBookBoard : MonoBehaviour
{
	public GameObject		m_CloseImageObj;
	public GameObject		m_BGObj;

	public GameObject		m_HideObakeImageObj;
	public GameObject		m_ObakeImageObj;

	/// <summary>
	/// Set on the first close tap and never cleared, so later taps do nothing while the punch tween
	/// runs before destruction.
	/// </summary>
	bool					m_OnButton;

	private void Awake(
		)
	{
		// With onAspect34 set, the background is moved and resized to 860 by 850 once, before
		// Start runs.
		if ( ApplicationController.onAspect34 )
		{
			m_BGObj.transform.localPosition		= new Vector3( 0, 105 , 0 );
			m_BGObj.GetComponent<RectTransform>().sizeDelta		= new Vector2( 860, 850 );
		}
	}

	// Use this for initialization
	void Start ()
	{
		GameObject[] moveButton		= GameObject.FindGameObjectsWithTag( "MoveButton" );

		for ( int i = 0; i < moveButton.Length; i++ )
		{
			moveButton[i].SendMessage( "HideButton" );
		}

		GameObject.FindWithTag(
			"UIController"
			).SendMessage(
			"UnDispMenuButton"
			);

		GameObject.FindWithTag(
			"AudioMixerController"
			).SendMessage(
			"PlayBookTurnPageSound"
			);

		m_HideObakeImageObj.SetActive( true );
		m_ObakeImageObj.SetActive( false );
	}
	
	public void OnObakeButton(
		)
	{
		// Once the flag is ON the tap is ignored, so the save, the notification and the animation
		// run only on the first tap.
		if ( ApplicationController.eventInfo[Const.Event.SHIKAKE1] == Const.EventInfo.ON )
		{
			return;
		}

		ApplicationController.eventInfo[Const.Event.SHIKAKE1]		= Const.EventInfo.ON;

		GameObject.FindWithTag(
			"GameController"
			).SendMessage(
			"SaveEventInfo"
			);

		// FindWithTag returns null when no object has the tag, so the notification is skipped if
		// that screen is not present.
		GameObject screen300		= GameObject.FindWithTag(
			"Screen300"
			);
		if ( screen300 != null )
		{
			screen300.SendMessage( "SetObakeImage" );
		}

		ObakeProc();
	}

	void ObakeProc(
		)
	{
		// Both images get known starting colours (hidden image opaque, figure alpha 0) and the
		// figure is given a fixed local position, so the tweens start from the same state.
		m_ObakeImageObj.SetActive( true );
		m_ObakeImageObj.transform.localPosition		= new Vector3( 134.8f , 48.3f, 0 );
		
		Image hideImage					= m_HideObakeImageObj.GetComponent<Image>();
		hideImage.color					= new Color32( 255, 255, 255, 255 ); 
		
		Image image						= m_ObakeImageObj.GetComponent<Image>();
		image.color						= new Color32( 255, 255, 255, 0 ); 
				
		Sequence sequence				= DOTween.Sequence();
		sequence.Append(
			DOTween.To(
			()=> hideImage.color , (color)=> hideImage.color = color , new  Color32( 255, 255, 255, 0 ), 0.5f
			)
			);
		// Join starts this 5 second fade-in alongside the 0.5 second fade-out, so the figure fades
		// in while the cover fades away.
		sequence.Join(
			DOTween.To(
			()=> image.color , (color)=> image.color = color , new  Color32( 255, 255, 255, 255 ), 5f
			)
			);
		sequence.Join(
			m_ObakeImageObj.transform.DOScale(
			new Vector3( 1.8f, 1.8f, 1.8f ), 4f
			).SetDelay( 1f )
			);
		
		// Append places the slide to x = -800 after the longest joined tween. The voice is
		// triggered from the slide's OnStart callback.
		sequence.Append(
			m_ObakeImageObj.transform.DOLocalMoveX(
			-800, 0.5f, false
			).SetDelay(
			1f
			).OnStart(
			()=>
			GameObject.FindWithTag(
			"AudioMixerController"
			).SendMessage(
			"PlayObakeVoiceSound"
			)
			)
			);
	}

	public void OnCloseButton(
		)
	{
		// The guard makes the tap sound, punch and teardown happen once per overlay.
		if ( m_OnButton == true )
		{
			return;
		}

		GameObject.FindWithTag(
			"AudioMixerController"
			).SendMessage(
			"PlaySystemButtonTapSound"
			);

		m_OnButton		= true;

		m_CloseImageObj.transform.DOPunchScale(
			new Vector3( 0.5f, 0.5f, 0.5f ),
			0.2f
			).OnComplete(
			() =>
			{
				// This runs after the 0.2 second punch, mirroring Start: move buttons are unhidden
				// and the menu is shown again before the overlay destroys itself.
				GameObject[] moveButton		= GameObject.FindGameObjectsWithTag( "MoveButton" );
				
				for ( int i = 0; i < moveButton.Length; i++ )
				{
					moveButton[i].SendMessage( "UnHideButton" );
				}

				GameObject.FindWithTag(
					"UIController"
					).SendMessage(
					"DispMenuButton"
					);

				Destroy( gameObject );
			}
			);
	}
}
