/*
 * Follows a diagnosis from the play screen to its result. It checks each result button's number
 * and percentage, and the result screen filled in once the black cover has faded. It also pages
 * through three panels with Next and Back, showing one interstitial, and checks the Twitter and
 * LINE share links.
 */
using System.Net;
using UnityEngine;
using Xunit;

public class ResultTests : Play
{
	[Fact]
	public void ResultButtonsSetThePercentageAndLoadTheResultScreen()
	{
		Scenes.Start(SystemLanguage.Japanese);
		// Results 1 to 6 come from their buttons; 7 has none, so it is sent to the app manager as
		// a message.
		int[] percentages = { 100, 75, 55, 35, 20, 0, 0 };
		for (int no = 1; no <= percentages.Length; no++) {
			Application.LoadLevel("ScenePlay");
			if (no <= 6) {
				Tap("Result" + no);
			} else {
				GameObject.FindWithTag("AppManager").SendMessage("AppLoadResult", no);
			}
			Assert.Equal(no, GameDataManager.Instance._ResultsNo);
			Assert.Equal(percentages[no - 1], GameDataManager.Instance._Percentage);
			Assert.NotNull(Find("Information"));
		}
	}

	[Fact]
	public void ResultScreenShowsTheTypeAndUnlocksWhenTheCoverHasFaded()
	{
		Scenes.Start(SystemLanguage.Japanese);
		Wait(3);
		Application.LoadLevel("ScenePlay");
		Tap("Result3");
		Assert.NotNull(Find("Effect_Brack(Clone)"));
		Assert.False(Unlocked);
		Tap("Next");
		// A Next tapped while the cover still fades must not move the panels.
		Assert.Equal(0f, Find("MoveObject").transform.localPosition.x);
		Wait(1);
		Assert.Null(Find("Effect_Brack(Clone)"));
		Assert.True(Unlocked);
		Assert.Equal("Result_TypeC", Find("Type").GetComponent<UISprite>().spriteName);
		Assert.Equal("55", Find("Numeric").GetComponent<UILabel>().text);
		Assert.Equal(0.55f, Find("Slider").GetComponent<UISlider>().value);
		Assert.Equal("タイプC：情報収集家\n相手のことなら何でも知っているあなた。\n聞かれるまでは黙っておくのが吉です。", Find("Information").GetComponent<UILabel>().text);
		Assert.Equal("Chara_HandRight_Homes", Find("Hand_R").GetComponent<UISprite>().spriteName);
		Assert.Contains("Play animation: Chara@TyepC", Said());
	}

	[Fact]
	public void NextAndBackPageThroughThreePanelsWithOneInterstitial()
	{
		ToResult(1);
		Said();
		Tap("Back");
		Assert.True(Unlocked);
		Tap("Next");
		Assert.False(Unlocked);
		Wait(1);
		Assert.True(Unlocked);
		// Each page shifts MoveObject by -640 and the red pointer by 28: pages one to three sit at
		// 0, -640 and -1280, and at -28, 0 and 28. Panel_C is absent on page one and Panel_A on
		// page three.
		Assert.Equal(-640f, Find("MoveObject").transform.localPosition.x);
		Assert.Equal(0f, Find("PointerRed").transform.localPosition.x);
		Assert.NotNull(Find("Panel_A"));
		Assert.NotNull(Find("Panel_C"));
		Tap("Next");
		Wait(1);
		Tap("Next");
		Wait(3);
		Assert.Equal(-1280f, Find("MoveObject").transform.localPosition.x);
		Assert.Equal(28f, Find("PointerRed").transform.localPosition.x);
		Assert.Null(Find("Panel_A"));
		Tap("Back");
		Wait(1);
		Tap("Next");
		Wait(3);
		// Of the six taps since the last Said, four must play the button sound, and one
		// interstitial shows in all.
		string said = Said();
		Assert.Equal(4, Count(said, "Play sound: SE_Button"));
		Assert.Equal(1, Count(said, "(nend interstitial|Aid dialog|full screen spot-inters).*shown"));
		Tap("Back");
		Wait(1);
		Tap("Back");
		Wait(1);
		Assert.Equal(0f, Find("MoveObject").transform.localPosition.x);
		Assert.Equal(-28f, Find("PointerRed").transform.localPosition.x);
		Assert.Null(Find("Panel_C"));
	}

	[Fact]
	public void ShareButtonsOpenEscapedTwitterAndLineUrls()
	{
		ToResult(2);
		Said();
		Tap("Twitter");
		Tap("LINE");
		// Each OpenURL line becomes one URL, with Twitter's first.
		string[] urls = Said().Replace("OpenURL: ", "").Trim().Split('\n');
		string twitter = "https://twitter.com/intent/tweet?text=";
		string line = "http://line.naver.jp/R/msg/text/?";
		Assert.StartsWith(twitter, urls[0]);
		Assert.EndsWith("/", urls[0]);
		Assert.StartsWith(line, urls[1]);
		Assert.DoesNotContain(" ", urls[0] + urls[1]);
		// The Twitter text carries the picture link and ends with an extra slash, which is trimmed
		// before decoding; the LINE text has no picture link.
		Assert.Equal("診断結果はタイプBでした！ ストーカー予備軍度75％ https://example.com/pic/typeB.png [Android]https://example.com/app",
			WebUtility.UrlDecode(urls[0].Substring(twitter.Length).TrimEnd('/')));
		Assert.Equal("診断結果はタイプBでした！ ストーカー予備軍度75％ [Android]https://example.com/app", WebUtility.UrlDecode(urls[1].Substring(line.Length)));
		Assert.True(Unlocked);
	}
}
