/*
 * Checks the character and UI parts in a started title scene. It covers each stance's accessories,
 * hand, cheek and animation, and the eye blink. It also covers fade covers and their end events,
 * GameButtonManager's message routing, the viewport computed from two markers, and the memory
 * label.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : Play
{
	//ボタンが送るメッセージを受け取る
	class Receiver : MonoBehaviour
	{
		public object got;

		void Ping()
		{
			got = "ping";
		}

		void Take(object value)
		{
			got = value;
		}
	}

	[Fact]
	public void EachStanceSetsAccessoriesHandCheekAndAnimation()
	{
		Scenes.Start(SystemLanguage.Japanese);
		GameObject chara = Find("Chara");
		CharaManager manager = chara.GetComponent<CharaManager>();
		// Each row gives the stance, which of Accessory1 to Accessory5 must exist, the right
		// hand's sprite suffix, the cheek number and the animation clip.
		var stances = new (EnumCharaTupe type, int[] accessories, string hand, int cheek, string animation)[] {
			(EnumCharaTupe.Type_A, new[] { 1, 3 }, "Kibotsu", 2, "TyepA"),
			(EnumCharaTupe.Type_B, new int[0], "", 7, "TyepB"),
			(EnumCharaTupe.Type_C, new[] { 2 }, "Homes", 5, "TyepC"),
			(EnumCharaTupe.Type_D, new[] { 4 }, "Kari", 1, "TyepD"),
			(EnumCharaTupe.Type_E, new int[0], "Love", 4, "TyepE"),
			(EnumCharaTupe.Type_F, new[] { 5 }, "", 6, "TyepF"),
			(EnumCharaTupe.Nolmal_Hand1, new int[0], "", 1, "Normal1"),
			(EnumCharaTupe.Dezikame_Hand, new int[0], "Video", 5, "Dezikame"),
			(EnumCharaTupe.TEL_Hand, new int[0], "Tell", 4, "TEL"),
		};
		foreach (var stance in stances) {
			// Drains the output so the animation check sees only this stance's line.
			Said();
			manager.ChangeCharaStand(stance.type);
			for (int i = 1; i <= 5; i++) {
				Assert.Equal(stance.accessories.Contains(i), null != Find("Accessory" + i));
			}
			// An empty suffix leaves a trailing underscore that TrimEnd removes, giving
			// Chara_HandRight.
			Assert.Equal(("Chara_HandRight_" + stance.hand).TrimEnd('_'), Find("Hand_R").GetComponent<UISprite>().spriteName);
			Assert.Equal("Chara_Cheek" + stance.cheek, Find("Cheek").GetComponent<UISprite>().spriteName);
			Assert.Equal("Play animation: Chara@" + stance.animation + "\n", Said());
			Assert.NotNull(Find("Hand_L"));
			Assert.Null(Find("Hand_Camera"));
		}
		// The camera stance swaps both hands for Hand_Camera and uses cheek 3.
		manager.ChangeCharaStand(EnumCharaTupe.Camera_Hand);
		Assert.Null(Find("Hand_L"));
		Assert.Null(Find("Hand_R"));
		Assert.NotNull(Find("Hand_Camera"));
		Assert.Equal("Chara_Cheek3", Find("Cheek").GetComponent<UISprite>().spriteName);

		UISprite eye = Find("Eye").GetComponent<UISprite>();
		Assert.Equal("Chara_Eye_Open", eye.spriteName);
		// The blink runs open, half at about 1.02 s, closed 0.08 s later, and open again after 0.1
		// s more.
		Wait(1.02f);
		Assert.Equal("Chara_Eye_Half", eye.spriteName);
		Wait(0.08f);
		Assert.Equal("Chara_Eye_Close", eye.spriteName);
		Wait(0.1f);
		Assert.Equal("Chara_Eye_Open", eye.spriteName);
		chara.GetComponent<AnimeEven>().ChangeCheek(6);
		Assert.Equal("Chara_Cheek6", Find("Cheek").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void FadesSendTheirEndEventAndDestroyOrKeepTheCover()
	{
		Scenes.Start(SystemLanguage.Japanese);
		Wait(1);
		// The cover fades from 0 to 1 and is destroyed by 0.9 s; with blDestroyFlg cleared it
		// stays.
		GameManager.Brack_OUT();
		TweenAlpha cover = Find("Effect_Brack(Clone)").GetComponent<TweenAlpha>();
		Assert.Equal(0f, cover.from);
		Assert.Equal(1f, cover.to);
		Wait(0.9f);
		Assert.Null(Find("Effect_Brack(Clone)"));
		GameManager.Brack_OUT();
		Find("Effect_Brack(Clone)").GetComponent<EndAnimeTarget>().blDestroyFlg = false;
		Wait(0.9f);
		Assert.NotNull(Find("Effect_Brack(Clone)"));

		// With _SceneMoveFlg set, the results screen opens under a white cover and stays locked
		// until the cover has faded.
		GameDataManager.Instance._SceneMoveFlg = true;
		GameDataManager.Instance._ResultsNo = 1;
		Application.LoadLevel("SceneResults");
		Assert.NotNull(Find("Effect_White(Clone)"));
		Assert.False(Unlocked);
		Wait(0.9f);
		Assert.Null(Find("Effect_White(Clone)"));
		Assert.True(Unlocked);
	}

	[Fact]
	public void GameButtonsSendToTheirTargetWithTheirArgument()
	{
		Scenes.Start(SystemLanguage.Japanese);
		Wait(3);
		Said();
		Receiver receiver = GameObject.FindWithTag("MainPanel").AddComponent<Receiver>();
		GameButtonManager button = new GameObject("Probe").AddComponent<GameButtonManager>();
		button.functionName = "callReview";
		button.gameObject.SendMessage("OnClick");
		Assert.Contains("OpenURL: https://example.com/app", Said());

		// Without ArgumentUseFlg the target method gets no argument. With it, intArgument is sent,
		// strArgument takes over once it is set, and arrFlg sends both as strings, "5" and "abc".
		button.TargetType = GameButtonManager.enumTargetType.MainPanel;
		button.functionName = "Ping";
		button.gameObject.SendMessage("OnClick");
		Assert.Equal("ping", receiver.got);
		button.functionName = "Take";
		button.ArgumentUseFlg = true;
		button.intArgument = 5;
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(5, receiver.got);
		button.strArgument = "abc";
		button.gameObject.SendMessage("OnClick");
		Assert.Equal("abc", receiver.got);
		button.arrFlg = true;
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(new[] { "5", "abc" }, receiver.got);

		Receiver other = new GameObject("Other").AddComponent<Receiver>();
		button.TargetType = GameButtonManager.enumTargetType.ObjectSelect;
		button.TargetObj = other.gameObject;
		// With GameButtonFlg false the click reaches nothing unless DoNotUseflags is set.
		BtnActController.GameButtonFlg = false;
		button.gameObject.SendMessage("OnClick");
		Assert.Null(other.got);
		button.DoNotUseflags = true;
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(new[] { "5", "abc" }, other.got);
	}

	[Fact]
	public void ViewportFollowsItsMarkers()
	{
		Engine.ScreenWidth = 1000;
		Engine.ScreenHeight = 500;
		GameObject go = Scenes.Obj("Camera", null, 0, 0, "MainCamera");
		Camera camera = go.AddComponent<Camera>();
		// World positions are screen pixels here. Markers at (100, 400) and (600, 100) on a 1000
		// by 500 screen give x 100/1000 = 0.1, y 100/500 = 0.2, width 500/1000 = 0.5 and height
		// 300/500 = 0.6. The size is fullSize 2 times 0.6 = 1.2.
		Scenes.Add<UIViewport>(go, "topLeft", Scenes.Obj("TopLeft", null, 100, 400).transform,
			"bottomRight", Scenes.Obj("BottomRight", null, 600, 100).transform, "fullSize", 2f);
		Engine.Frame();
		Assert.True(new Rect(0.1f, 0.2f, 0.5f, 0.6f) == camera.rect);
		Assert.Equal(1.2f, camera.orthographicSize, 5);
	}

	[Fact]
	public void MemoryLabelShowsHeapAndSystemMemory()
	{
		GameObject label = new GameObject("Memory");
		label.AddComponent<UILabel>();
		GameObject debug = new GameObject("Debug");
		// The object stays inactive while setobj is assigned, so the script starts with its label
		// in place.
		debug.SetActive(false);
		Scenes.Add<DebugScript>(debug, "setobj", label);
		debug.SetActive(true);
		Engine.Frame();
		// The label shows the heap size, a slash, and the system memory in megabytes.
		Assert.Matches("^[0-9]+ / [1-9][0-9]* MB$", label.GetComponent<UILabel>().text);
	}
}
