// The engine's part of the game (not Unity API): builds the four scenes and the prefabs in code,
// as Unity would from its scene and prefab files, with just the objects, tags and fields that the
// scripts look up. The sounds are blank placeholder clips of a set length.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
using Align = IMobileSdkAdsUnityPlugin.AdAlignPosition;
using Valign = IMobileSdkAdsUnityPlugin.AdValignPosition;
using Target = GameButtonManager.enumTargetType;

/// <summary>
/// Builds the prefabs and scene contents in code. Setup must run before any level loads, because it
/// registers Build as the engine's scene builder and fills the prefab fields that SceneTop hands to
/// AdsManager.
/// </summary>
public static class Scenes
{
	//プレハブの置き場（非アクティブ、ロードを越えて残る）
	static GameObject prefabs;

	//AdsManager に渡す広告のプレハブ
	public static GameObject Banner;
	public static GameObject Banner2;
	public static GameObject Icon;
	public static GameObject Inters;

	public static void Start(SystemLanguage language)
	{
		// Setup comes first, since loading a level calls Engine.SceneBuilder, which Setup sets
		// only at its end.
		Setup(language);
		Application.LoadLevel("SceneTop");
	}

	//端末の設定、サウンド、プレハブ、シーンの構築を登録する
	public static void Setup(SystemLanguage language)
	{
		Engine.ScreenWidth = 640;
		Engine.ScreenHeight = 1136;
		Engine.Language = language;
		// A clip holds seconds times 44100 mono samples, so the 30 s BGM has 1323000 samples and
		// the 0.2 s button sound has 8820.
		Clip("BGM_GameMain", 30f);
		Clip("SE_Button", 0.2f);
		Clip("SE_GameStart", 1f);

		prefabs = Obj("Prefabs");
		// While the holder is inactive its children count as inactive and get no Awake or Update,
		// and being kept it survives level loads; the children themselves stay active, so
		// Instantiate copies of them start active.
		prefabs.SetActive(false);
		Object.DontDestroyOnLoad(prefabs);
		Engine.Register("Effect/Effect_Brack", Effect("Effect_Brack"));
		Engine.Register("Effect/Effect_White", Effect("Effect_White"));
		GameObject guidance = Obj("Guidance_Gyallery", prefabs);
		Add<UISprite>(guidance, "spriteName", "Guidance_Gyallery");
		Add<Guidane>(guidance, "SkipCount", 2);
		// The button's target is the guidance object that holds it, itself a prefab under the
		// inactive holder.
		Button("Close", guidance, -400, Target.ObjectSelect, "CloseGuidane", 0, false, guidance);
		Engine.Register("Guidance/Guidance_Gyallery", guidance);

		Banner = Obj("Banner", prefabs);
		// Fields are given as name and value pairs; the Nend and i-mobile banners are prefabs of
		// their own under the same holder.
		Add<AdsBannerManager>(Banner, "goBannerNend", Ad<NendAdBanner>("NendBanner"), "goBannerIm", ImBanner("ImBanner", "spot-banner", Valign.AD_BOTTOM),
			"iBannerAdfurikunRate", 2, "iBannerNendRate", 1, "iBannerImRate", 1, "fBannerRefreshRate", 5f);
		Banner2 = ImBanner("Banner2", "spot-banner2", Valign.AD_TOP);
		GameObject imIcon = Obj("ImIcon", prefabs);
		Add<AdImIcon>(imIcon, "strImPublisherIdAndroid", "pub-1", "strImMediaIdAndroid", "media-1", "strImSpotIdAndroid", "spot-icon",
			"IM_AdAlignPosition", Align.AD_RIGHT, "IM_AdValignPosition", Valign.AD_TOP, "iIconNum", 4);
		Icon = Obj("Icon", prefabs);
		Add<AdsIconManager>(Icon, "goIconNend", Ad<NendAdIcon>("NendIcon"), "goIconIm", imIcon, "iIconNendRate", 1, "iIconImRate", 1, "fIconRefreshRate", 5f);
		GameObject imInters = Obj("ImInters", prefabs);
		Add<AdImInters>(imInters, "strImPublisherIdAndroid", "pub-1", "strImMediaIdAndroid", "media-1", "strImSpotIdAndroid", "spot-inters");
		Inters = Obj("Inters", prefabs);
		Add<AdsIntersManager>(Inters, "goIntersNend", Ad<NendAdInterstitial>("NendInters"), "strNendApiKeyAndroid", "nend-key", "strNendSpotIdAndroid", "nend-inters",
			"goIntersIm", imInters, "bAidUse", true, "fWaitTime1", 2f, "fWaitTime2", 2f, "iIntersNendRate", 1, "iIntersImRate", 1, "iIntersAidRate", 1);

		// Set last, once every prefab exists, since any level load calls it.
		Engine.SceneBuilder = Build;
	}

	/// <summary>
	/// Called by Engine.Load after the old root objects that are not kept are destroyed; an unknown
	/// level name builds nothing. While it runs, Awake is held back, so every field set through Add
	/// is in place before any Awake runs.
	/// </summary>
	static void Build(string level)
	{
		switch (level) {
		case "SceneTop":
			SceneTop();
			break;
		case "ScenePlay":
			GameObject play = Obj("MainPanel", null, 0, 0, "MainPanel");
			Add<GameMain>(play);
			Obj("EffectPanel", null, 0, 0, "EffectPanel");
			for (int i = 1; i <= 6; i++) {
				// Result buttons pass 1 to 6 as their argument and stand at y 200 down to -300 (i
				// = 1 gives 300 - 100 = 200).
				Button("Result" + i, play, 300 - 100 * i, Target.AppManager, "AppLoadResult", i, true);
			}
			Button("Title", play, -500, Target.AppManager, "AppLoadTitle", 0, true);
			break;
		case "SceneResults":
			SceneResults();
			break;
		case "SceneIllustratedBook":
			Button("Title", null, -500, Target.AppManager, "AppLoadTitle", 0, true);
			break;
		}
	}

	static void SceneTop()
	{
		GameObject app = Obj("AppManager", null, 0, 0, "AppManager");
		Add<AppMainManager>(app);
		Add<BtnActController>(app);
		Add<AudioManager>(app);
		List<string> push = new List<string>();
		List<string> pictures = new List<string>();
		// The push texts and picture URLs are in type order A to F, index 0 to 5.
		foreach (string type in new[] { "A", "B", "C", "D", "E", "F" }) {
			push.Add("診断結果はタイプ" + type + "でした！");
			pictures.Add("https://example.com/pic/type" + type + ".png");
		}
		Add<SocialManager>(app, "Android_URL", "https://example.com/app", "Android_ShortTwitterURL", "https://example.com/twitter",
			"Android_ShortLINEURL", "https://example.com/line", "PushText", push, "TwitterPic", pictures);
		Add<AdImWall>(app, "strImPublisherIdAndroid", "pub-1", "strImMediaIdAndroid", "media-1", "strImSpotIdAndroid", "spot-wall");

		Add<AdsManager>(Obj("AdsManager"), "AppliPromotionAppKeyAndroid", "android-app-key", "AppliPromotionAppKeyiOS", "ios-app-key",
			"goBanner", Banner, "goBanner2", Banner2, "goIcon", Icon, "goInters", Inters);
		// Files are read from a CSV folder beside the executable; a missing file throws before the
		// scene is complete.
		Add<CSVReader>(Obj("CSVReader"), "CSV_Question", Csv("Question"), "CSV_Results", Csv("Results"));
		Obj("EffectPanel", null, 0, 0, "EffectPanel");
		Chara();

		GameObject main = Obj("MainPanel", null, 0, 0, "MainPanel");
		Add<TopSceneController>(main);
		Obj("_SettingObject", main);
		AppButton("Start", main, -200, "AppLoadStart", "SE_GameStart");
		AppButton("Book", main, -300, "AppLoadIllustratedBook", "SE_Button");
		Button("Line", main, -400, Target.AppManager, "callLine");
		Button("Twitter", main, -450, Target.AppManager, "callTwitter");
		Button("Review", main, -500, Target.AppManager, "callReview");
		Button("Wall", main, -550, Target.AppManager, "callWallApp");
		// Info and Gallery pass 1 and 2, both above zero, so their argument use flag is set.
		Button("Info", main, 500, Target.AppManager, "InstanceGuidance", 1);
		Button("Gallery", main, 450, Target.AppManager, "InstanceGuidance", 2);
	}

	static void SceneResults()
	{
		Obj("EffectPanel", null, 0, 0, "EffectPanel");
		Chara();
		GameObject main = Obj("MainPanel", null, 0, 0, "MainPanel");
		GameObject move = Obj("MoveObject", main);
		GameObject panel = Obj("Panel_A", move);
		// Panel_A, Panel_B and Panel_C sit 640 apart on x under MoveObject; each Add returns its
		// component, so the UI fields get the UISlider, UISprite and UILabel rather than their
		// objects.
		Add<MoveAnimeManager>(main, "MoveObject_A", panel, "MoveObject_B", Obj("Panel_B", move, 640), "MoveObject_C", Obj("Panel_C", move, 1280),
			"PointerRedObj", Obj("PointerRed", main, -28, -520), "MoveObj", move,
			"UISlider_Color", Add<UISlider>(Obj("Slider", panel, 0, 200)), "uisText_Type", Add<UISprite>(Obj("Type", panel, 0, 350)),
			"uilText_Numeric", Add<UILabel>(Obj("Numeric", panel, 200, 200)), "uilText_information", Add<UILabel>(Obj("Information", panel, 0, -100)));
		// Next and Back share one position, as do Twitter and LINE below.
		Button("Next", main, -450, Target.MainPanel, "NextButtonPUSH");
		Button("Back", main, -450, Target.MainPanel, "BackButtonPUSH");
		Button("Twitter", main, -380, Target.MainPanel, "ResTwitterButtonPUSH");
		Button("LINE", main, -380, Target.MainPanel, "ResLINEButtonPUSH");
		AppButton("Title", main, -500, "AppLoadTitle", "SE_Button");
	}

	//キャラクター（立ち絵、目、頬、手、アクセサリー）
	static void Chara()
	{
		GameObject chara = Obj("Chara", null, 0, -100, "Chara");
		GameObject[] accessories = new GameObject[5];
		for (int i = 0; i < accessories.Length; i++) {
			accessories[i] = Obj("Accessory" + (i + 1), chara);
		}
		// The face entry class is looked up with NonPublic alone, so this lookup works only while
		// that nested class is not public.
		Type faceType = typeof(CharaFaceChange).GetNestedType("ClassFaceName", BindingFlags.NonPublic);
		object face = Activator.CreateInstance(faceType);
		faceType.GetField("stSpriteName").SetValue(face, new[] { "Chara_Eye_Open", "Chara_Eye_Half", "Chara_Eye_Close" });
		// The array is created with the nested type as its element type, since that type can't be
		// written out in this class; it holds the single entry built above.
		Array eyes = Array.CreateInstance(faceType, 1);
		eyes.SetValue(face, 0);
		string[] cheeks = new string[8];
		for (int i = 0; i < cheeks.Length; i++) {
			cheeks[i] = "Chara_Cheek" + i;
		}
		CharaFaceChange faceChange = Add<CharaFaceChange>(chara, "uisEye", Add<UISprite>(Obj("Eye", chara)), "C_Eye", eyes,
			"uisCheek", Add<UISprite>(Obj("Cheek", chara)), "stCheekName", cheeks);
		GameObject handR = Obj("Hand_R", chara);
		Add<CharaManager>(chara, "Am", Add<Animation>(chara), "C_CharaFaceChange", faceChange, "goHand_L", Obj("Hand_L", chara), "goHand_R", handR,
			"uisHand_R", Add<UISprite>(handR), "goHand_Camera", Obj("Hand_Camera", chara), "goAccessories", accessories);
		Add<AnimeEven>(chara, "C_CharaFaceChange", faceChange);
	}

	/// <summary>
	/// An effect prefab whose TweenAlpha sends EndEvent to the object's components when the fade
	/// finishes.
	/// </summary>
	static GameObject Effect(string name)
	{
		GameObject effect = Obj(name, prefabs);
		Add<UISprite>(effect, "spriteName", name);
		Add<EndAnimeTarget>(effect);
		Add<TweenAlpha>(effect, "callWhenFinished", "EndEvent");
		return effect;
	}

	static GameObject Ad<T>(string name) where T : Component, new()
	{
		GameObject ad = Obj(name, prefabs);
		Add<T>(ad);
		return ad;
	}

	static GameObject ImBanner(string name, string spot, Valign valign)
	{
		GameObject banner = Obj(name, prefabs);
		Add<AdImBanner>(banner, "strImPublisherIdAndroid", "pub-1", "strImMediaIdAndroid", "media-1", "strImSpotIdAndroid", spot, "IM_AdValignPosition", valign);
		return banner;
	}

	//GameButtonManager のボタン（関数名と引数は MyMethod._setGbm で設定）
	static void Button(string name, GameObject parent, float y, Target type, string function, int intArgument = 0, bool doNotUse = false, GameObject target = null)
	{
		GameObject button = Obj(name, parent, 0, y);
		Add<UISprite>(button, "spriteName", "Btn_" + name);
		// The argument use flag is set only for an argument above zero, so 0 means no argument;
		// TargetObj stays null unless a target is given.
		Add<GameButtonManager>(button, "TargetType", type, "TargetObj", target, "ArgumentUseFlg", 0 < intArgument);
		// The function name and integer argument are set afterwards through _setGbm, which takes
		// the object by ref.
		MyLibrary.MyMethod._setGbm(ref button, function, "", intArgument, false, doNotUse);
	}

	//AppButtonManager のボタン（効果音の後、暗転してから呼ぶ）
	static void AppButton(string name, GameObject parent, float y, string function, string sound)
	{
		GameObject button = Obj(name, parent, 0, y);
		Add<UISprite>(button, "spriteName", "Btn_" + name);
		Add<AppButtonManager>(button, "functionName", function, "PlaySound", sound);
	}

	static void Clip(string name, float seconds)
	{
		Engine.Register("Audio/" + name, AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false));
	}

	static TextAsset Csv(string name)
	{
		// The asset's name is the bare file name, such as Question.
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "CSV", name + ".csv"))) { name = name };
	}

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		// The parent is set before the position because the parent setter keeps the world position
		// and would change a local position set earlier.
		go.transform.parent = null == parent ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	//シーンファイルのように、フィールドを名前で設定する（非公開の [SerializeField] も）
	public static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		// Values are read in pairs, so a trailing odd value is ignored; GetField includes
		// non-public fields, and an unknown name gives null and then a NullReferenceException.
		for (int i = 0; i + 1 < fields.Length; i += 2) {
			typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
		}
		return c;
	}
}
