/*
 * Switches the game between its title, play and clear views by toggling scene objects, and opens
 * modal boards by instantiating prefabs under one shared canvas. Every method is private; other
 * components reach them by name through SendMessage, as the ad and zoom boards do. The screen
 * methods also message objects found by tag (GameController, EffectController, TitleObake) and
 * write static state on ApplicationController such as nowScreenNo and onStart. Zoom boards are
 * placed 50 units above the canvas centre, or 40 on 3:4 screens, and all other boards sit at the
 * centre.
 */
using UnityEngine;

public class UIController : MonoBehaviour {

	public GameObject m_PanelWallsObj;
	public GameObject m_TitleObj;
	public GameObject m_TitleUIObj;
	public GameObject m_GameObj;
	public GameObject m_ClearObj;
	public GameObject m_AdPanelObj;			// バナー広告を埋め込むパネル
	public GameObject m_MenuButtonObj;
	public GameObject m_TitleButtonObj;
	/// <summary>
	/// Each board is parented here with worldPositionStays false, so its localPosition is set
	/// relative to this canvas rather than kept from world space.
	/// </summary>
	public RectTransform canvasParent;
	public GameObject m_MenuBoardPrefab;
	public GameObject m_HowToPlayBoardPrefab;
	public GameObject m_LanguageBoardPrefab;
	public GameObject m_SoundBoardPrefab;
	/// <summary>
	/// DispZoomItemBoard removes an earlier board by the ZoomItemBoard tag, so the replacement only
	/// works if instances of this prefab carry that tag.
	/// </summary>
	public GameObject m_ZoomItemBoardPrefab;
	public GameObject m_ZoomMemoBoardPrefab;
	public GameObject m_ZoomBookBoardPrefab;
	public GameObject m_WatchAdsBoardPrefab;
	public GameObject m_WatchAdsAnswerBoardPrefab;
	public GameObject m_NewGameKakuninBoardPrefab;
	/// <summary>
	/// DispAnswerBoard finds and destroys the open hint board by the HintBoard tag, so this
	/// prefab's instances need that tag to be replaced.
	/// </summary>
	public GameObject m_HintBoardPrefab;
	public GameObject m_AnswerBoardPrefab;
	public GameObject m_ErrorAdsBoardPrefab;
	public GameObject m_ZoomObakeBookBoardPrefab;
	
	//---------------------------------------------------------------
	// タイトル表示
	private void DispTitle(){
		// ゲーム全体を右に戻す
		m_PanelWallsObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		
		// 画面No.保持
		ApplicationController.nowScreenNo = 0;

		// タイトルオブジェクトとタイトルUIオブジェクトを表示
		m_TitleObj.SetActive(true);
		// The SendMessage calls below need objects tagged GameController, EffectController and
		// TitleObake; FindWithTag returns null when none exists and the call then throws.
		m_TitleUIObj.SetActive(true);
		m_GameObj.SetActive(false);
		m_ClearObj.SetActive(false);
		// Of the three screen methods, only DispGameClear hides the ad panel; title and play keep
		// it shown.
		m_AdPanelObj.SetActive(true);
		// The title buttons are switched on here and off in DispGamePlay; DispGameClear leaves
		// them as they are.
		m_TitleButtonObj.SetActive(true);
		
		// BGM停止
		GameObject.FindWithTag("GameController").SendMessage("StopMusic");
		
		// ロウソクエフェクト削除
		GameObject.FindWithTag("EffectController").SendMessage("DeleteCandleEffect");
		
		// 本消しアニメーション
		GameObject.FindWithTag("TitleObake").SendMessage("DispTitleObake");
	}
	
	//---------------------------------------------------------------
	// ゲーム画面表示
	private void DispGamePlay(){
		// タイトルメニュー非表示
		m_TitleButtonObj.SetActive(false);
		
		// 画面表示
		m_TitleObj.SetActive(false);
		// Inverse of the DispTitle view switch: title and title UI off, game view on, clear view
		// off, ad panel still on.
		m_TitleUIObj.SetActive(false);
		m_GameObj.SetActive(true);
		m_ClearObj.SetActive(false);
		m_AdPanelObj.SetActive(true);
		
		// ゲーム進行開始
		GameObject.FindWithTag("GameController").SendMessage("GameStart");
		
		// SendMessage runs GameStart synchronously, so the GameController handler still sees
		// onStart with the value it had before this line clears it.
		ApplicationController.onStart = false;
	}
	
	//---------------------------------------------------------------
	//ゲーム画面非表示
	private void UnDispGamePlay(){
		// Hides only the game view; the title, clear view and ad panel keep whatever state they
		// already had.
		m_GameObj.SetActive(false);
	}
	
	//---------------------------------------------------------------
	//ゲームクリア表示
	private void DispGameClear(){
		m_TitleObj.SetActive(false);
		m_TitleUIObj.SetActive(false);
		m_GameObj.SetActive(false);
		m_ClearObj.SetActive(true);
		// The clear screen is the one view that also hides the banner ad panel.
		m_AdPanelObj.SetActive(false);
	}

	//---------------------------------------------------------------
	//メニューボタン表示
	private void DispMenuButton(){
		// Sent by the zoom boards when they close or combine memos, bringing back the menu button
		// they hid in their Start.
		m_MenuButtonObj.SetActive(true);
	}

	//---------------------------------------------------------------
	//メニューボタン非表示
	private void UnDispMenuButton(){
		// Sent from Start of the item, memo and book zoom boards, so the menu button stays hidden
		// while one of them is open.
		m_MenuButtonObj.SetActive(false);
	}

	//---------------------------------------------------------------
	// メニューボード表示
	private void DispMenuBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_MenuBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f);
	}
	
	//---------------------------------------------------------------
	// 遊び方説明ボード表示
	private void DispHowToPlayBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_HowToPlayBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f);
	}

	//---------------------------------------------------------------
	// 言語変更ボード表示
	private void DispLanguageBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_LanguageBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f);
	}
	
	//---------------------------------------------------------------
	// 音量設定ボード表示
	private void DispSoundBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_SoundBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f);
	}
	
	//---------------------------------------------------------------
	// アイテム拡大表示ボード表示
	private void DispZoomItemBoard( ZoomItemInfo _info ){
		
		// 該当要素のアイテム情報情報を毎回変更する
		ApplicationController.itemInfo[_info.itemNo] = (int)Const.ItemInfo.ZOOM_ITEM;
		
		// １画面の変更情報を保存する
		GameObject.FindWithTag("GameController").SendMessage("SaveItemInfo");
		
		// 拡大中のボードが残っていたら削除する
        GameObject obj = GameObject.FindWithTag("ZoomItemBoard");
		// A second call while a board is open replaces it; Destroy takes effect at the end of the
		// frame, so the old board still exists for the rest of this call.
		if( obj != null ){
			Destroy( obj );
		}
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_ZoomItemBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 50.0f, 0.0f);
		// On 3:4 screens the zoom boards sit at 40 instead of 50; the board's own Awake has
		// already run inside Instantiate and moved and resized its background.
		if( ApplicationController.onAspect34 ){
			boardObj.transform.localPosition = new Vector3( 0.0f, 40.0f, 0.0f);
		}
		
		// DispItem is private on ZoomItemBoard, but SendMessage reaches it by name; it runs now,
		// before the board's Start, and uses the info's itemNo to pick the sprite.
		boardObj.SendMessage("DispItem",_info);
	}

	//---------------------------------------------------------------
	// メモ拡大表示ボード表示
	private void DispZoomMemoBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_ZoomMemoBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 50.0f, 0.0f);
		// Same 50 to 40 shift as the item board for 3:4 screens.
		if( ApplicationController.onAspect34 ){
			boardObj.transform.localPosition = new Vector3( 0.0f, 40.0f, 0.0f);
		}
	}
	
	//---------------------------------------------------------------
	// 本拡大表示ボード表示
	private void DispZoomBookBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_ZoomBookBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 50.0f, 0.0f);
		// Same 3:4 adjustment as the other zoom boards.
		if( ApplicationController.onAspect34 ){
			boardObj.transform.localPosition = new Vector3( 0.0f, 40.0f, 0.0f);
		}
	}
	
	//---------------------------------------------------------------
	// ヒント広告ボード表示
	private void DispWatchAdsBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_WatchAdsBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f);
	}


	//---------------------------------------------------------------
	// 解答広告ボード表示
	private void DispWatchAdsAnswerBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_WatchAdsAnswerBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f);
	}

	//---------------------------------------------------------------
	// NewGame確認ボード表示
	private void DispNewGameKakuninBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_NewGameKakuninBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f);
	}

	//---------------------------------------------------------------
	// ヒントボード表示
	private void DispHintBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_HintBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f);
	}
	
	//---------------------------------------------------------------
	// 答え表示ボード表示
	private void DispAnswerBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_AnswerBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f);
		
		// ヒントボードを削除する
		GameObject hintBoardObj = GameObject.FindWithTag("HintBoard");
		// Sent by WatchAdsAnswerBoard in debug builds; any open hint board is removed so the
		// answer replaces it, and if none is tagged HintBoard nothing is destroyed.
		if( hintBoardObj != null ){
			Destroy( hintBoardObj );
		}
	}
	
	//---------------------------------------------------------------
	// 広告取得失敗エラーボード表示
	private void DispErrorAdsBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_ErrorAdsBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f);
	}
	
	//---------------------------------------------------------------
	// 本拡大(オバケ本用)表示ボード表示
	private void DispZoomObakeBookBoard(){
		
		// ボード生成
		GameObject boardObj = (GameObject)Instantiate( m_ZoomObakeBookBoardPrefab );
	
		// 親オブジェクトを設定
		boardObj.transform.SetParent( canvasParent, false );

		// ボードの初期位置を設定
		boardObj.transform.localPosition = new Vector3( 0.0f, 50.0f, 0.0f);
		// The ghost book board uses the same 50 or 40 vertical offset as the other zoom boards.
		if( ApplicationController.onAspect34 ){
			boardObj.transform.localPosition = new Vector3( 0.0f, 40.0f, 0.0f);
		}
	}
}
