using UnityEngine;

/// <summary>
/// Menu board. It closes through ScreenOnBack; DebugLoadButton, its child, sends DestroyBoard.
/// </summary>
public class MenuBoard : MonoBehaviour {

	//---------------------------------------------------------------
	// ボードを破棄
	private void DestroyBoard(){
		Destroy(gameObject);
	}
}
