/*
 * Checks the title screen. It covers the fade-in, the music, the ads and the single interstitial
 * of the first visit. It also covers app buttons that load their scene only after the click sound
 * and the fade, the outside links, and the guidance panels opened from the title.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
	const string Interstitial = "(nend interstitial|Aid dialog|full screen spot-inters).*shown";
	const string Banner = "(Adfurikun banner 0|nend banner|spot-banner at .*): shown";

	//最後に shown と出た広告の数
	static int Showing(string said, string ads)
	{
		return Regex.Matches(said, "(" + ads + "): (shown|hidden)").GroupBy(m => m.Groups[1].Value).Count(g => "shown" == g.Last().Groups[2].Value);
	}

	[Fact]
	public void TitleFadesInShowsAdsAndPlaysMusicWithOneInterstitial()
	{
		Scenes.Start(SystemLanguage.Japanese);
		TweenAlpha cover = Find("Effect_Brack(Clone)").GetComponent<TweenAlpha>();
		Assert.Equal("EffectPanel", cover.transform.parent.gameObject.name);
		Assert.Equal(1f, cover.from);
		Assert.Equal(0f, cover.to);
		Wait(3);
		Assert.Null(Find("Effect_Brack(Clone)"));
		Assert.Equal("Chara_HandRight", Find("Hand_R").GetComponent<UISprite>().spriteName);
		Assert.Equal(1f, GC.C_AudioManager._ReturnSoundLength("SE_GameStart"));
		Assert.Equal(0.2f, GC.C_AudioManager._ReturnSoundLength("SE_Button"));
		string said = Said();
		Assert.Contains("Play animation: Chara@Normal1", said);
		Assert.Contains("Play sound: BGM_GameMain", said);
		Assert.Contains("spot-banner2 at AD_CENTER, AD_TOP: shown", said);
		Assert.Matches(Banner, said);
		Assert.Matches("(nend icon|spot-icon at .*): shown", said);
		// Banners and icons rotate, but exactly one of each must be showing at the end.
		Assert.Equal(1, Showing(said, "Adfurikun banner 0|nend banner|spot-banner at [^:]*"));
		Assert.Equal(1, Showing(said, "nend icon|spot-icon at [^:]*"));
		Assert.Equal(1, Count(said, Interstitial));
		Assert.True(Unlocked);

		// Entering the title again replays the music but shows no second interstitial.
		Application.LoadLevel("SceneTop");
		Wait(3);
		said = Said();
		Assert.Contains("Play sound: BGM_GameMain", said);
		Assert.Equal(0, Count(said, Interstitial));
	}

	[Fact]
	public void AppButtonsLoadTheirScenesAfterTheClickSoundAndTheFade()
	{
		Scenes.Start(SystemLanguage.Japanese);
		Wait(3);
		Said();
		// A double tap must start the game once. At 1.5 s the title is still there under the
		// cover, and by 2 s the play screen has loaded, with one start sound and one load.
		Tap("Start");
		Tap("Start");
		Wait(1.5f);
		Assert.NotNull(Find("Effect_Brack(Clone)"));
		Assert.NotNull(Find("Start"));
		Wait(0.5f);
		Assert.NotNull(Find("Result1"));
		string said = Said();
		Assert.Equal(1, Count(said, "Play sound: SE_GameStart"));
		Assert.Contains("Stop sound: BGM_GameMain", said);
		Assert.Equal(1, Count(said, "LoadLevel: ScenePlay"));

		Tap("Title");
		Tap("Book");
		Wait(1.2f);
		Assert.Contains("LoadLevel: SceneIllustratedBook", Said());

		GameDataManager.Instance._ResultsNo = 1;
		Application.LoadLevel("SceneResults");
		Wait(1);
		Tap("Title");
		Wait(1.2f);
		Assert.Contains("LoadLevel: SceneTop", Said());

		// A button with no function name plays no sound and leaves the screen unlocked.
		Find("Book").GetComponent<AppButtonManager>().functionName = "";
		Tap("Book");
		Wait(1.2f);
		Assert.True(Unlocked);
		Assert.DoesNotContain("Play sound", Said());

		AppButtonManager book = Find("Book").GetComponent<AppButtonManager>();
		// With TargetObj set, the call goes to that object, and OnFadeOut false skips the fade;
		// the flag is set again before each tap so both taps get through.
		book.TargetObj = Scenes.Add<SocialManager>(Scenes.Obj("Other"), "Android_ShortLINEURL", "https://example.com/other").gameObject;
		book.functionName = "call_Line_ShortURL";
		book.OnFadeOut = false;
		for (int i = 0; i < 2; i++) {
			BtnActController.AppButtonFlg = true;
			Tap("Book");
			Wait(0.3f);
		}
		Assert.Equal(2, Count(Said(), "OpenURL: https://example.com/other"));
	}

	[Fact]
	public void TitleLinksOpenTheirPagesAndTheWall()
	{
		Scenes.Start(SystemLanguage.Japanese);
		Wait(3);
		Said();
		foreach (string button in new[] { "Line", "Twitter", "Review", "Wall" }) {
			// Each link is tapped with AppButtonFlg false and must still leave the screen
			// unlocked.
			BtnActController.AppButtonFlg = false;
			Tap(button);
			Assert.True(Unlocked);
		}
		string said = Said();
		Assert.Contains("OpenURL: https://example.com/line\n", said);
		Assert.Contains("OpenURL: https://example.com/twitter\n", said);
		Assert.Contains("OpenURL: https://example.com/app\n", said);
		Assert.Contains("AppliPromotion wall android-app-key: shown", said);
	}

	[Fact]
	public void GuidanceOpensTheWallOrTheGalleryAndClosesAfterItsSkipCount()
	{
		Scenes.Start(SystemLanguage.Japanese);
		Wait(3);
		Said();
		Tap("Info");
		Assert.Contains("i-mobile full screen spot-wall: shown", Said());
		Assert.True(Unlocked);

		Tap("Gallery");
		GameObject guidance = Find("Guidance_Gyallery(Clone)");
		// The guidance is placed under _SettingObject at a local y of -55.
		Assert.Equal("_SettingObject", guidance.transform.parent.gameObject.name);
		Assert.Equal(-55f, guidance.transform.localPosition.y);
		Wait(6);
		string said = Said();
		// While the guidance is open, the top banner is hidden and no rotating banner shows for 6
		// s.
		Assert.Contains("spot-banner2 at AD_CENTER, AD_TOP: hidden", said);
		Assert.Equal(0, Count(said, Banner));

		// Two Close taps leave the guidance in place; the third removes it and shows the top
		// banner again.
		Tap("Close");
		Tap("Close");
		Wait(1);
		Assert.NotNull(Find("Guidance_Gyallery(Clone)"));
		Tap("Close");
		Wait(1);
		Assert.Null(Find("Guidance_Gyallery(Clone)"));
		Assert.Contains("spot-banner2 at AD_CENTER, AD_TOP: shown", Said());
		Assert.True(Unlocked);

		Tap("Gallery");
		// With GamePlayFlg set, three Close taps must end with GameMain.GameMainFlg set.
		GameManager.GamePlayFlg = true;
		for (int i = 0; i < 3; i++) {
			Tap("Close");
		}
		Wait(1);
		Assert.True(GameMain.GameMainFlg);
	}
}
