/*
 * Drives the result screen. On wake it clears the play and start flags, sets the ads, blocks the
 * buttons and fades a white or black panel out; on start it plays the main BGM and fills the
 * gauge, percentage, type image and text from the stored result. The three result panels sit on
 * one object that Next and Back slide one page at a time, with a pointer marking the page. Buttons
 * stay blocked from Awake until the fade's end event calls ViewResult, and during each slide until
 * ScrollEndAnimation. The interstitial ad appears once, when page 2 is first reached.
 */
using UnityEngine;
using MyLibrary;
using System;

public class MoveAnimeManager : GameManager
{
	/// <summary>
	/// Horizontal slides MoveObj along x by WidthSize per page, and Vertical slides it along y by
	/// HeightSize.
	/// </summary>
	public enum ScrollType{
		Horizontal = 0,
		Vertical = 1
	}
	
	/// <summary>
	/// The values are multipliers: Normal (-1) moves the content left or down as the page number
	/// grows, and Reverse (1) moves it the other way.
	/// </summary>
	public enum ScrollDirection{
		Normal = -1,
		Reverse = 1
	}

	/// <summary>
	/// Page panels: A is active on pages 0 and 1, B on all three, and C on pages 1 and 2.
	/// </summary>
	public GameObject MoveObject_A;
	public GameObject MoveObject_B;
	public GameObject MoveObject_C;
	public GameObject PointerRedObj;
	public GameObject MoveObj;

	//移動ポインタ位置
	private float PoiniterInitPostionX = -28;
	//ポインタ間隔
	private float PoiniterIntervalSize = 28;
	//ポインタ方向
	private ScrollDirection scrolldirectionPointer = ScrollDirection.Reverse;
	//移動方向
	private ScrollType scrolltype = ScrollType.Horizontal;
	//最大ページ数
	private int MaxViewScroll = 3;
	//画像一枚のサイズ(横)
	private float WidthSize = 640;
	//画像一枚のサイズ(縦)
	private float HeightSize = 1136;
	//移動方向
	private ScrollDirection scrolldirection = ScrollDirection.Normal;
	/// <summary>
	/// Set once the interstitial ad has been shown, so reaching page 2 again on this screen shows
	/// no second ad.
	/// </summary>
	private bool AdsViewFlg = false;
	//ページ番号
	private int MovePoint = 0;
	//アニメーション時間
	public float AnimationTime = 0.5f;
	/// <summary>
	/// Length of the fade run by whiteOut.
	/// </summary>
	private float EffectWaitTime = 0.8f;

	public UISlider UISlider_Color;
	public UISprite uisText_Type;
	public UILabel  uilText_Numeric;
	public UILabel  uilText_information;
	/// <summary>
	/// Fade panel that whiteOut creates and ViewResult destroys.
	/// </summary>
	private GameObject goEfectPbj;

	/// <summary>
	/// Both button flags stay false until ViewResult runs at the end of the fade.
	/// </summary>
	void Awake ()
	{
		//スタートフラグをオフ
		TopSceneController.TopSceneFlg = false;
		//ゲームプレイフラグをOFF
		GameManager.GamePlayFlg = false;
		//バナー2ボタン非表示
		AdsManager.instance.ctrlBanner2AdShow (false);
		//バナー・アイコン表示
		AdsManager.instance.ctrlBannerAdShow (true);
		AdsManager.instance.ctrlIconAdShow (true);
		//AndroidバックキーOFF
		BtnActController.AppButtonFlg = false;
		BtnActController.GameButtonFlg = false;
		whiteOut();
	}
	
	// Use this for initialization
	void Start ()
	{
		//BGM再生
		GC.C_AudioManager._Play ("BGM_GameMain");
		// ResultChange runs in Start, after Awake has already started the fade.
		ResultChange ();
	}

	/// <summary>
	/// Stops every running iTween tween and frees assets that are no longer referenced once this
	/// screen goes away.
	/// </summary>
	void OnDestroy()
	{
		iTween.Stop ();
		Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// Picks the white fade when the previous scene set _SceneMoveFlg, and the black one otherwise;
	/// each fades alpha from 1 to 0 over EffectWaitTime. If no object is tagged EffectPanel,
	/// nothing is created and this method sets no ViewResult event.
	/// </summary>
	private void whiteOut()
	{
		bool SceneMoveFlg = GameDataManager.Instance._SceneMoveFlg;
		if(null != GameObject.FindGameObjectWithTag("EffectPanel"))
		{
			if(SceneMoveFlg) {
				// Reuses an existing panel instead of creating a second one.
				if(null == goEfectPbj){
					goEfectPbj = MyMethod._ObjectInstanceStartRetrun("Effect/Effect_White",GameObject.FindGameObjectWithTag("EffectPanel").transform);
				}
				MyMethod._setTweenAlpha(ref goEfectPbj,EffectWaitTime,1,0);
			} else {
				if(null == goEfectPbj){
					goEfectPbj = MyMethod._ObjectInstanceStartRetrun("Effect/Effect_Brack",GameObject.FindGameObjectWithTag("EffectPanel").transform);
				}
				MyMethod._setTweenAlpha(ref goEfectPbj,EffectWaitTime,1,0);
			}
			//終了イベント設定
			goEfectPbj.GetComponent<EndAnimeTarget>().stEndEvent = "ViewResult";
			goEfectPbj.GetComponent<EndAnimeTarget>().blDestroyFlg = false;
		}
	}

	/// <summary>
	/// Result numbers 1 to 6 pick the type sprite, text row n-1 column 1 (with @ turned into line
	/// breaks) and character type A to F; any other number leaves the sprite, text and character
	/// unchanged. The gauge takes the percentage over 100, so 75 gives 0.75, while the label shows
	/// the raw value.
	/// </summary>
	private void ResultChange()
	{
		int intResultsNo		 = GameDataManager.Instance._ResultsNo;
		float PercentageDatafloat = GameDataManager.Instance._Percentage;
		//パネル表示
		MoveObject_A.SetActive (true);
		MoveObject_B.SetActive (true);
		MoveObject_C.SetActive (false);
		//緑ゲージ
		UISlider_Color.value = PercentageDatafloat / 100;
		//パーセンテージ
		uilText_Numeric.text	= PercentageDatafloat.ToString();

		switch (intResultsNo) {
		case 1:
			//タイプイメージ
			uisText_Type.spriteName = "Result_TypeA";
			//表示テキスト
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[0,1]);
			GetCharaTag_or_AnimationChange(EnumCharaTupe.Type_A);
			break;
		case 2:
			//タイプイメージ
			uisText_Type.spriteName = "Result_TypeB";
			//表示テキスト
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[1,1]);
			GetCharaTag_or_AnimationChange(EnumCharaTupe.Type_B);
			break;
		case 3:
			//タイプイメージ
			uisText_Type.spriteName = "Result_TypeC";
			//表示テキスト
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[2,1]);
			GetCharaTag_or_AnimationChange(EnumCharaTupe.Type_C);
			break;
		case 4:
			//タイプイメージ
			uisText_Type.spriteName = "Result_TypeD";
			//表示テキスト
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[3,1]);
			GetCharaTag_or_AnimationChange(EnumCharaTupe.Type_D);
			break;
		case 5:
			//タイプイメージ
			uisText_Type.spriteName = "Result_TypeE";
			//表示テキスト
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[4,1]);
			GetCharaTag_or_AnimationChange(EnumCharaTupe.Type_E);
			break;
		case 6:
			//タイプイメージ
			uisText_Type.spriteName = "Result_TypeF";
			//表示テキスト
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[5,1]);
			GetCharaTag_or_AnimationChange(EnumCharaTupe.Type_F);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Named as the fade's end event; it drops the panel, frees unused assets and reopens both
	/// button flags.
	/// </summary>
	private void ViewResult()
	{
		Destroy (goEfectPbj);
		goEfectPbj = null;
		Resources.UnloadUnusedAssets();
		BtnActController.AppButtonFlg = true;
		BtnActController.GameButtonFlg = true;
	}

	//次ページへ移動
	private void ScrollPlayAnimation()
	{
		// With Normal direction, page 1 gives x = 640 * 1 * -1 = -640 and page 2 gives -1280; y is
		// worked out the same way with 1136.
		float fScroolPosX = WidthSize * MovePoint * (int)scrolldirection;
		float fScroolPosY = HeightSize * MovePoint * (int)scrolldirection;
		// The pointer steps 28 per page from -28 in the Reverse (+1) direction: page 0 gives -28,
		// page 1 gives 0 and page 2 gives 28.
		float fScroolPos = PoiniterInitPostionX + (PoiniterIntervalSize * MovePoint) * (int)scrolldirectionPointer;
		//移動ポインタアニメーション
		iTween.MoveTo(PointerRedObj, iTween.Hash("x",fScroolPos, "time",0, "islocal",true));
		// Each page keeps itself and its neighbours active, so page 1 needs all three panels;
		// values outside 0 to 2 leave the panels as they are.
		switch (MovePoint) {
		case 0:
			MoveObject_A.SetActive (true);
			MoveObject_B.SetActive (true);
			MoveObject_C.SetActive (false);
			break;
		case 1:
			MoveObject_A.SetActive (true);
			MoveObject_B.SetActive (true);
			MoveObject_C.SetActive (true);
			break;
		case 2:
			MoveObject_A.SetActive (false);
			MoveObject_B.SetActive (true);
			MoveObject_C.SetActive (true);
			break;
		}
		//オブジェクト移動縦横判定
		if(scrolltype == ScrollType.Horizontal){
			// When the slide ends, iTween calls ScrollEndAnimation on this object by name, which
			// reopens the buttons.
			iTween.MoveTo(MoveObj, iTween.Hash("x",fScroolPosX, "time",AnimationTime, "islocal",true, "oncomplete", "ScrollEndAnimation", "oncompletetarget", this.gameObject));
		} else {
			iTween.MoveTo(MoveObj, iTween.Hash("y",fScroolPosY, "time",AnimationTime, "islocal",true, "oncomplete", "ScrollEndAnimation", "oncompletetarget", this.gameObject));
		}
	}
	
	//移動アニメーション終了
	private void ScrollEndAnimation()
	{
		// Stops every iTween in the scene, not only the slide, before the buttons reopen.
		iTween.Stop();
		BtnActController.AppButtonFlg = true;
		BtnActController.GameButtonFlg = true;
	}
	
	//次へボタン
	public void NextButtonPUSH()
	{
		Debug.Log("NextButtonPUSH");
		// Pages run from 0 to MaxViewScroll - 1, so on page 2 a press moves nothing and only the
		// ad check below runs.
		if (MovePoint < (MaxViewScroll - 1)) {
			MovePoint++;
			BtnActController.AppButtonFlg = false;
			BtnActController.GameButtonFlg = false;
			ScrollPlayAnimation ();
			GC.C_AudioManager._Play ("SE_Button");
		}
		//広告表示フラグ判定
		if (!AdsViewFlg && MovePoint == 2) {
			AdsViewFlg = true;
			AdsManager.instance.ctrlIntersAdShow ();
		}
	}
	
	//戻るボタン
	public void BackButtonPUSH()
	{
		Debug.Log("BackButtonPUSH");
		// Page 0 is the floor; a press there plays no sound and changes nothing.
		if(MovePoint > 0){
			MovePoint--;
			BtnActController.AppButtonFlg = false;
			BtnActController.GameButtonFlg = false;
			ScrollPlayAnimation();
			GC.C_AudioManager._Play ("SE_Button");
		}
	}

	/// <summary>
	/// Builds the share line from the stored percentage, so 42.5 appears as 42.5 followed by the
	/// percent sign.
	/// </summary>
	private string SocialText()
	{
		float PercentageDatafloat = GameDataManager.Instance._Percentage;
		string ShareText = "ストーカー予備軍度" + PercentageDatafloat.ToString() + "％";
		return ShareText;
	}
	//Twitter
	public void ResTwitterButtonPUSH()
	{
		// The result number goes to SocialManager as a 1-based index into its text lists, so
		// results 1 to 6 use entries 0 to 5.
		int intResultsNo		 = GameDataManager.Instance._ResultsNo;
		SocialManager.Instance.call_Twitter_URL(intResultsNo,SocialText());
		BtnActController.AppButtonFlg = true;
		BtnActController.GameButtonFlg = true;
	}
	//LINE
	public void ResLINEButtonPUSH()
	{
		// Same index rule as Twitter; both flags are set true again after the link is opened.
		int intResultsNo		 = GameDataManager.Instance._ResultsNo;
		SocialManager.Instance.call_Line_URL(intResultsNo,SocialText());
		BtnActController.AppButtonFlg = true;
		BtnActController.GameButtonFlg = true;
	}
	
}
