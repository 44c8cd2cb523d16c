using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HintClearTests
{
	static readonly string[] s_ToScreen130 = { "send StartButton OnStartButton", "wait 3", "send PanelWall1 OnScreenButton 130" };

	static readonly string[] s_ToClear = { "send StartButton OnStartButton", "wait 3",
		"send RightButton OnRightButton", "wait 1", "send RightButton OnRightButton", "wait 1", "send PanelWall3 OnScreenButton 391" };

	/// <summary>The open boards, as the player's show lists them.</summary>
	static string Boards(Play p) =>
		p.Show().Split('\n').First(l => l.StartsWith("boards:")).Substring(7).Trim();

	/// <summary>The page the open hint board shows.</summary>
	static int HintPage() =>
		Array.FindIndex(GameObject.FindWithTag("HintBoard").GetComponent<HintBase>().m_PageObj, page => page.activeSelf);

	static void Offline(bool offline) => Environment.SetEnvironmentVariable("ADS_OFFLINE", offline ? "1" : null);

	// Job 14: watch-ads board, the ad opens the hint board at screen 130's page, a page turn saves its
	// hint flag, the answer button leads through another ad to the answer board; the boards close.
	[Fact]
	public void HintsComeAfterAdsAndLeadToTheAnswer()
	{
		using Play p = new Play();
		p.Run(s_ToScreen130);
		string closed = p.Run("send HintButton OnHintButton", "wait 1", "send WatchAdsBoard OnCloseButton", "wait 1");
		Assert.DoesNotContain("Ad shown", closed);
		Assert.Equal("", Boards(p));

		p.Run("send HintButton OnHintButton", "wait 1");
		Assert.Equal("WatchAdsBoard", Boards(p));
		Assert.Contains("Ad shown: rewarded video", p.Run("send WatchAdsBoard OnCheckButton", "wait 1"));
		Assert.Equal("HintBoard", Boards(p));
		Assert.Equal(1, HintPage());

		p.Run("send HintRightButton OnHintRightButton", "wait 1");
		Assert.Equal(2, HintPage());
		Assert.Equal("000000010000000000000000000000", PlayerPrefs.GetString("HintInfo"));

		p.Run("send HintAnswerButton OnHintAnswerButton", "wait 1");
		Assert.Equal("HintBoard WatchAdsAnswerBoard", Boards(p));
		Assert.DoesNotContain("Ad shown", p.Run("send WatchAdsAnswerBoard OnCloseButton", "wait 1"));
		Assert.Equal("HintBoard", Boards(p));

		p.Run("send HintAnswerButton OnHintAnswerButton", "wait 1");
		Assert.Contains("Ad shown: rewarded video", p.Run("send WatchAdsAnswerBoard OnCheckButton", "wait 1"));
		Assert.Equal("AnswerBoard", Boards(p));
		p.Run("send AnswerBoard OnBackButton", "wait 1");
		Assert.Equal("", Boards(p));
		Assert.Empty(EngineLoop.Errors);
	}

	// Rule: a debug build opens the hint and answer boards without ads; the hint board starts at
	// page 0 away from its screen, and each page turned to turns on its hint flag.
	[Fact]
	public void DebugBuildSkipsTheAds()
	{
		using Play p = new Play();
		Debug.isDebugBuild = true;
		string output = p.Run("send StartButton OnStartButton", "wait 3", "send HintButton OnHintButton", "wait 1");
		Assert.Equal("HintBoard", Boards(p));
		Assert.Equal(0, HintPage());

		output += p.Run("send HintRightButton OnHintRightButton", "wait 1", "send HintRightButton OnHintRightButton", "wait 1");
		Assert.Equal("000100010000000000000000000000", PlayerPrefs.GetString("HintInfo"));
		output += p.Run("send HintAnswerButton OnHintAnswerButton", "wait 1");
		Assert.Equal("AnswerBoard", Boards(p));
		p.Run("send AnswerBoard OnBackButton", "wait 1");

		output += p.Run("send PanelWall1 OnScreenButton 130", "send HintButton OnHintButton", "wait 1");
		Assert.Equal(1, HintPage());
		p.Run("send HintBoard OnBackButton", "wait 1");
		Assert.Equal("", Boards(p));
		Assert.DoesNotContain("Ad shown", output);
	}

	// Rule: an ad that cannot load shows the error board (hint and answer ads alike) and is loaded
	// again, so it shows at the next try once the device is back online.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AdThatCannotLoadShowsErrorBoard(bool answer)
	{
		try {
			using Play p = new Play(before: _ => Offline(!answer));
			p.Run(s_ToScreen130);
			if (answer) {
				// 広告表示後の読み込み直しが失敗する
				Offline(true);
				p.Run("send HintButton OnHintButton", "wait 1", "send WatchAdsBoard OnCheckButton", "wait 1",
					"send HintRightButton OnHintRightButton", "wait 1");
			}
			Offline(false);
			string[] watch = answer
				? new[] { "send HintAnswerButton OnHintAnswerButton", "wait 1", "send WatchAdsAnswerBoard OnCheckButton", "wait 1" }
				: new[] { "send HintButton OnHintButton", "wait 1", "send WatchAdsBoard OnCheckButton", "wait 1" };
			Assert.DoesNotContain("Ad shown", p.Run(watch));
			Assert.Equal(answer ? "HintBoard ErrorAdsBoard" : "ErrorAdsBoard", Boards(p));
			p.Run("send ErrorAdsBoard OnCloseButton", "wait 1");
			Assert.Equal(answer ? "HintBoard" : "", Boards(p));

			Assert.Contains("Ad shown: rewarded video", p.Run(watch));
			Assert.Equal(answer ? "AnswerBoard" : "HintBoard", Boards(p));
		} finally {
			Offline(false);
		}
	}

	// Job 16: the door chain leads to the clear screen and the GameClear event, the review opens the
	// store after 4 s, share in the player's language, the banners, the title button.
	[Fact]
	public void DoorChainLeadsToClear()
	{
		using Play p = new Play(before: _ => {
			PlayerPrefs.SetInt("Language", Const.Language.GERMAN);
			PlayerPrefs.Save();
		});
		p.Run("send StartButton OnStartButton", "wait 3", "send RightButton OnRightButton", "wait 1",
			"send RightButton OnRightButton", "wait 1", "send PanelWall3 OnScreenButton 380");
		string cleared = p.Run("send Screen380 OnRightButton", "send Screen380 OnRightButton",
			"send Screen381 OnLeftButton", "send Screen381 OnLeftButton", "send Screen382 OnLeftButton", "send Screen382 OnLeftButton",
			"send Screen383 OnRightButton", "send Screen383 OnRightButton", "send Screen384 OnRightButton", "send Screen384 OnRightButton",
			"wait 3");
		Assert.Contains("Analytics event: GameClear {Clear=CLEAR}", cleared);
		Assert.DoesNotContain("URL opened", cleared);
		string show = p.Show();
		Assert.Contains("title hidden / game hidden / clear shown", show);
		Assert.Contains("wall 3, screen 391", show);

		Assert.Contains("URL opened: https://play.google.com/store/apps/details?id=com.milavo.escapegame.trickortreat", p.Run("wait 4"));
		Assert.Contains("Share intent: Hello Share Intent | Flucht Spiel Süßes oder Saures iOS[", p.Run("send ShareButton OnShareButton", "wait 1"));
		Assert.Contains("URL opened: https://play.google.com/store/apps/dev?id=DEVELOPER_ID", p.Run("send BrarodexBannerButton OnBrarodexBannerButton"));

		Assert.Contains("Ad shown: interstitial", p.Run("send ClearButtonObj OnGoTitleButton", "wait 1"));
		Assert.Contains("title shown / game hidden / clear hidden", p.Show());
		Assert.Contains("URL opened: https://play.google.com/store/apps/details?id=com.milavo.escapegame.room3", p.Run("send MyAdsBannerButton OnMyAdsBannerButton"));
		Assert.Empty(EngineLoop.Errors);
	}

	// Rule: the clear screen's title button: a debug build goes straight to the title; a release
	// build shows the interstitial (when it loaded) and the title half a second later.
	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void ClearTitleButtonFollowsBuild(bool debug, bool offline)
	{
		try {
			using Play p = new Play(before: _ => Offline(offline));
			p.Run(s_ToClear);
			Debug.isDebugBuild = debug;
			string output = p.Run("send ClearButtonObj OnGoTitleButton", "wait 0.3");
			Assert.Contains(debug ? "title shown" : "clear shown", p.Show());
			output += p.Run("wait 1");
			Assert.Contains("title shown / game hidden / clear hidden", p.Show());
			Assert.Equal(!debug && !offline, output.Contains("Ad shown: interstitial"));
		} finally {
			Offline(false);
		}
	}

	// Rule: the share message is in the player's language; only Japanese adds the second hashtag.
	[Theory]
	[InlineData(0, "Escape Game : Trick or Treat iOS[https://ios.app.example/escape] Android[https://android.app.example/escape] #milavo")]
	[InlineData(1, "脱出ゲーム ジャックの部屋 iOS[https://ios.app.example/escape] Android[https://android.app.example/escape] #milavo #脱出ゲーム")]
	public void ShareMessageFollowsLanguage(int language, string message)
	{
		using Play p = new Play(before: _ => {
			PlayerPrefs.SetInt("Language", language);
			PlayerPrefs.Save();
		});
		p.Run(s_ToClear);
		Assert.Contains("Share intent: Hello Share Intent | " + message + Environment.NewLine, p.Run("send ShareButton OnShareButton", "wait 1"));
	}
}
