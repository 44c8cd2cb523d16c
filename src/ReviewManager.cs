using UnityEngine;

/// <summary>
/// レビュー管理
/// </summary>
public class ReviewManager : SingletonMonoBehaviour<ReviewManager>
{
	//iosのID
	[SerializeField, Header("-----各OSのID-----")]
	int _iosID = 0;
	//androidのID
	[SerializeField]
	string _androidID = "com.example.app";
	//アプリ内レビューが可能かどうか
	bool _canReviewInApp;
	/// <summary>
	/// アプリ内レビューが可能かどうかのプロパティ
	/// </summary>
	/// <value>The can review in app.</value>
	public bool CanReviewInApp {
		// Nothing in this class ever sets _canReviewInApp, so this returns false.
		get {
			return _canReviewInApp;
		}
	}

	/// <summary>
	/// Kept as an override so it runs through the one-time InitIfNeeded path of the singleton base.
	/// </summary>
	override protected void Init ()
	{
		base.Init ();
	}

	/// <summary>
	/// レビューをリクエスト
	/// Opens the store page of _androidID, the same URL pattern ClearButtonObj uses.
	/// </summary>
	public void RequestReview ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + _androidID);
	}
}
