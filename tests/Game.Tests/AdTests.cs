/*
 * Drives the ad managers through simulated time and checks the lines their ads print. Banners and
 * icons rotate among networks by weight and pause while hidden. Interstitials wait, then cycle
 * through the networks on key presses. Icons end hidden on a short screen, and i-mobile ads are
 * placed from their margins and alignment. Each scenario edits fields on a prefab, clones it with
 * Spawn, and calls Restart before the next one so that it starts from fresh statics.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Align = IMobileSdkAdsUnityPlugin.AdAlignPosition;

public class AdTests : Play
{
	/// <summary>
	/// Clones the prefab and returns the clone's component; scenarios that change a weight on the
	/// prefab first expect the clone to carry the change.
	/// </summary>
	static T Spawn<T>(GameObject prefab) where T : Component
	{
		return ((GameObject)Object.Instantiate(prefab)).GetComponent<T>();
	}

	[Fact]
	public void BannersRotateByWeightEachCycleAndStopWhileHidden()
	{
		Scenes.Setup(SystemLanguage.Japanese);
		AdsBannerManager banner = Spawn<AdsBannerManager>(Scenes.Banner);
		// The expected counts fit one banner at start and one every 5 s: four in 15.1 s here, and
		// three in 10.1 s in the last scenario.
		Wait(15.1f);
		string said = Said();
		Assert.Equal(2, Count(said, "Adfurikun banner 0: shown"));
		Assert.Equal(1, Count(said, "spot-banner at .*: shown"));
		Assert.Equal(1, Count(said, "nend banner: shown"));
		banner.hideBannerExtension();
		Wait(10);
		// Said drained the output, so this covers only the 10 s after hiding, when no network may
		// show; resuming must then show one at once, before any Wait.
		Assert.DoesNotContain("shown", Said());
		banner.showBannerResumeExtension();
		Assert.Contains("shown", Said());

		Restart();
		Scenes.Setup(SystemLanguage.English);
		AdsBannerManager abroad = Spawn<AdsBannerManager>(Scenes.Banner);
		Wait(10);
		// Under English only the Adfurikun banner appears, and only once in 10 s, so the whole
		// output is that single line.
		Assert.Equal("Adfurikun banner 0: shown\n", Said());
		abroad.hideBannerExtension();
		Assert.Contains("Adfurikun banner 0: hidden", Said());

		Restart();
		Scenes.Setup(SystemLanguage.Japanese);
		AdsBannerManager adfurikunOnly = Scenes.Banner.GetComponent<AdsBannerManager>();
		// With both other weights at 0 and no i-mobile banner object, every cycle must pick
		// Adfurikun.
		adfurikunOnly.iBannerAdfurikunRate = 0;
		adfurikunOnly.iBannerNendRate = 0;
		adfurikunOnly.goBannerIm = null;
		AdsBannerManager resumed = Spawn<AdsBannerManager>(Scenes.Banner);
		Wait(10.1f);
		Assert.Equal(3, Count(Said(), "Adfurikun banner 0: shown"));
		// The previous Said emptied the output, so this count covers the resume call and the 10 s
		// after it.
		resumed.showBannerResumeExtension();
		Wait(10);
		Assert.Equal(3, Count(Said(), "Adfurikun banner 0: shown"));
	}

	[Fact]
	public void IconsRotateByWeightEachCycleAndStopWhileHidden()
	{
		Scenes.Setup(SystemLanguage.Japanese);
		AdsIconManager icon = Spawn<AdsIconManager>(Scenes.Icon);
		// Two icons show within 5.1 s, one from each network.
		Wait(5.1f);
		string said = Said();
		Assert.Equal(1, Count(said, "spot-icon at .*: shown"));
		Assert.Equal(1, Count(said, "nend icon: shown"));
		icon.hideIconExtension();
		Wait(10);
		Assert.DoesNotContain("shown", Said());
		icon.showIconResumeExtension();
		Assert.Contains("shown", Said());

		Restart();
		Scenes.Setup(SystemLanguage.Japanese);
		// With both icon weights at 0 no network can be picked, so nothing shows.
		AdsIconManager none = Scenes.Icon.GetComponent<AdsIconManager>();
		none.iIconNendRate = 0;
		none.iIconImRate = 0;
		Spawn<AdsIconManager>(Scenes.Icon);
		Wait(5.1f);
		Assert.DoesNotContain("shown", Said());
	}

	[Fact]
	public void InterstitialsWaitThenShowOnceEachAcrossNetworks()
	{
		Scenes.Setup(SystemLanguage.Japanese);
		AdsIntersManager inters = Spawn<AdsIntersManager>(Scenes.Inters);
		const string Shown = "(nend interstitial nend-inters|Aid dialog|i-mobile full screen spot-inters): shown";
		inters.setShowInters();
		// Nothing may show within 1.9 s of the request. Across the next 0.2 s and Escape, Home and
		// Menu each held for 1 s, four shows are expected, and the first three must come from
		// three different networks.
		Wait(1.9f);
		Assert.Equal(0, Count(Said(), Shown));
		Wait(0.2f);
		foreach (KeyCode key in new[] { KeyCode.Escape, KeyCode.Home, KeyCode.Menu }) {
			Engine.Keys.Add(key);
			Wait(1);
			Engine.Keys.Remove(key);
			Wait(1.1f);
		}
		List<string> shows = Regex.Matches(Said(), Shown).Select(m => m.Value).ToList();
		Assert.Equal(4, shows.Count);
		Assert.Equal(3, shows.Take(3).Distinct().Count());

		Restart();
		Scenes.Setup(SystemLanguage.Japanese);
		AdsIntersManager none = Scenes.Inters.GetComponent<AdsIntersManager>();
		none.iIntersNendRate = 0;
		none.iIntersImRate = 0;
		none.iIntersAidRate = 0;
		Spawn<AdsIntersManager>(Scenes.Inters).setShowInters();
		Wait(2.1f);
		Assert.Equal(0, Count(Said(), Shown));
	}

	[Fact]
	public void IconsStayHiddenOnAShortScreen()
	{
		const string Icon = "(nend icon|spot-icon at .*): (shown|hidden)";
		Scenes.Setup(SystemLanguage.Japanese);
		// On a screen 960 pixels high the icon's last line must be hidden; after Restart, the
		// normal start leaves it shown.
		Engine.ScreenHeight = 960;
		Application.LoadLevel("SceneTop");
		Wait(6);
		Assert.EndsWith("hidden", Regex.Matches(Said(), Icon).Last().Value);

		Restart();
		Scenes.Start(SystemLanguage.Japanese);
		Assert.EndsWith("shown", Regex.Matches(Said(), Icon).Last().Value);
	}

	[Fact]
	public void IMobileAdsArePlacedByTheirMargins()
	{
		Scenes.Setup(SystemLanguage.Japanese);
		Scenes.Banner.GetComponent<AdsBannerManager>().goBannerIm.GetComponent<AdImBanner>().iMarginBottom = 50;
		Scenes.Banner2.GetComponent<AdImBanner>().iMarginTop = 100;
		AdImIcon icon = Scenes.Icon.GetComponent<AdsIconManager>().goIconIm.GetComponent<AdImIcon>();
		// iMarginTop on the icon is not public, so Set writes it.
		Set(icon, "iMarginTop", 10);
		Application.LoadLevel("SceneTop");
		string said = Said();
		Assert.Contains("AD_INLINE spot-banner at left 160, top 1086", said);
		Assert.Contains("AD_INLINE spot-banner2 at left 160, top 100", said);
		Assert.Contains("AD_ICON spot-icon at left 320, top 10 (4 icons)", said);

		foreach (Align align in new[] { Align.AD_LEFT, Align.AD_CENTER }) {
			Restart();
			Scenes.Setup(SystemLanguage.Japanese);
			icon = Scenes.Icon.GetComponent<AdsIconManager>().goIconIm.GetComponent<AdImIcon>();
			Set(icon, "iMarginTop", 10);
			icon.IM_AdAlignPosition = align;
			Application.LoadLevel("SceneTop");
			// The default alignment gives the icon a left of 320; AD_LEFT and AD_CENTER must give
			// 0 and 160.
			Assert.Contains("AD_ICON spot-icon at left " + (Align.AD_LEFT == align ? 0 : 160) + ", top 10", Said());
		}
	}
}
