/*
 * Shows rewarded videos and interstitials through the Google Mobile Ads API. Start hooks three
 * events of the shared rewarded-video instance and requests both ad kinds. ShowRewardBasedVideo
 * records whether the video is for an answer; the rewarded event then sets m_OnRewarded, and only
 * a close that follows a reward messages UIController to open the answer or hint board. A video
 * that is not loaded opens the error board instead. DisposeResourceAds removes the hooks and
 * destroys the interstitial.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Rewarded video and interstitial ads (AdMob). Other scripts call its methods by name through
/// SendMessage: ShowMovieAds (hint), ShowMovieAdsForAnswer (answer), ShowMovieInterstitialAds
/// (clear screen) and DisposeResourceAds (quit). Each ad is loaded again after it has been shown.
/// </summary>
public class AdController : MonoBehaviour {

	[SerializeField]
	string m_RewardVideoAdUnitId = "ca-app-pub-0000000000000000/0000000000";		// 動画広告ID（仮）
	[SerializeField]
	string m_InterstitialAdUnitId = "ca-app-pub-0000000000000000/1111111111";		// インタースティシャル広告ID（仮）

	/// <summary>
	/// RewardBasedVideoAd.Instance is one shared object, which is why the handlers are removed
	/// again in DisposeResourceAds.
	/// </summary>
	RewardBasedVideoAd m_RewardBasedVideo;
	InterstitialAd m_Interstitial;

	bool m_OnRewarded;			// 動画を最後まで見たか
	bool m_OnAnswer;			// 解答用の動画か（falseはヒント用）

	//---------------------------------------------------------------
	// 初期化処理
	private void Start(){
		m_RewardBasedVideo = RewardBasedVideoAd.Instance;
		m_RewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		m_RewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		m_RewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		// The first video is requested only after the handlers are attached, so its failure is
		// already logged.
		RequestRewardBasedVideo();

		RequestInterstitial();
	}

	/// <summary>
	/// A second call, as when a quit message came first, finds both fields null and does nothing.
	/// </summary>
	private void OnDestroy(){
		DisposeResourceAds();
	}

	//---------------------------------------------------------------
	// ヒント用の動画広告表示
	private void ShowMovieAds(){
		ShowRewardBasedVideo(false);
	}

	//---------------------------------------------------------------
	// 解答用の動画広告表示
	private void ShowMovieAdsForAnswer(){
		ShowRewardBasedVideo(true);
	}

	//---------------------------------------------------------------
	// インタースティシャル広告表示
	private void ShowMovieInterstitialAds(){
		// When no interstitial is loaded, a new one is only requested; nothing is shown and no
		// board opens.
		if( m_Interstitial.IsLoaded() ){
			m_Interstitial.Show();
		}else{
			// 読み込めていなければ次回用に読み込み直す
			RequestInterstitial();
		}
	}

	//---------------------------------------------------------------
	// 広告リソースの解放
	private void DisposeResourceAds(){
		if( m_RewardBasedVideo != null ){
			m_RewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
			m_RewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
			m_RewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
			m_RewardBasedVideo = null;
		}
		if( m_Interstitial != null ){
			m_Interstitial.Destroy();
			m_Interstitial = null;
		}
	}

	//---------------------------------------------------------------
	// 動画広告表示（読み込めていなければエラーボード表示）
	private void ShowRewardBasedVideo( bool _onAnswer ){
		// m_OnRewarded is cleared before showing, so a reward left from an earlier video cannot
		// open a board now.
		if( m_RewardBasedVideo.IsLoaded() ){
			m_OnAnswer = _onAnswer;
			m_OnRewarded = false;
			m_RewardBasedVideo.Show();
		}else{
			GameObject.FindWithTag("UIController").SendMessage("DispErrorAdsBoard");

			// 次回用に読み込み直す
			RequestRewardBasedVideo();
		}
	}

	//---------------------------------------------------------------
	// 動画広告読み込み
	private void RequestRewardBasedVideo(){
		AdRequest request = new AdRequest.Builder().Build();
		m_RewardBasedVideo.LoadAd(request, m_RewardVideoAdUnitId);
	}

	//---------------------------------------------------------------
	// インタースティシャル広告読み込み
	private void RequestInterstitial(){
		// Each request makes a new InterstitialAd, destroying the old one first, and attaches the
		// close handler to the new one.
		if( m_Interstitial != null ){
			m_Interstitial.Destroy();
		}
		m_Interstitial = new InterstitialAd(m_InterstitialAdUnitId);
		m_Interstitial.OnAdClosed += HandleInterstitialClosed;

		AdRequest request = new AdRequest.Builder().Build();
		m_Interstitial.LoadAd(request);
	}

	//---------------------------------------------------------------
	// 動画広告の読み込み失敗
	private void HandleRewardBasedVideoFailedToLoad( object sender, AdFailedToLoadEventArgs args ){
		// A failed load is only logged; the next load is tried when a show finds no video loaded
		// or a video closes.
		Debug.Log("RewardBasedVideo failed to load: " + args.Message);
	}

	//---------------------------------------------------------------
	// 動画広告の報酬受け取り
	private void HandleRewardBasedVideoRewarded( object sender, Reward args ){
		m_OnRewarded = true;
	}

	//---------------------------------------------------------------
	// 動画広告を閉じた：報酬を受け取っていればヒント（解答）ボード表示
	private void HandleRewardBasedVideoClosed( object sender, EventArgs args ){
		// The flag is cleared before the board is chosen, and a close without a reward opens no
		// board.
		if( m_OnRewarded ){
			m_OnRewarded = false;
			if( m_OnAnswer ){
				GameObject.FindWithTag("UIController").SendMessage("DispAnswerBoard");
			}else{
				GameObject.FindWithTag("UIController").SendMessage("DispHintBoard");
			}
		}

		// 次回用に読み込み直す
		RequestRewardBasedVideo();
	}

	//---------------------------------------------------------------
	// インタースティシャル広告を閉じた：次回用に読み込み直す
	private void HandleInterstitialClosed( object sender, EventArgs args ){
		RequestInterstitial();
	}
}
