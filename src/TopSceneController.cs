/*
 * Sets up the title scene: it marks the top scene, clears the play flag, calls Brack_IN and picks
 * Nolmal_Hand1, then shows the banners, plays the main BGM and reopens the buttons.
 */
using UnityEngine;

public class TopSceneController : GameManager {
	
	public static bool TopSceneFlg;
	
	//初回起動フラグ
	private static bool AwakeFlg = false;
	
	// Use this for initialization
	void Awake () {
		TopSceneFlg = true;
		GameManager.GamePlayFlg = false;
		GameManager.Brack_IN();

		GetCharaTag_or_AnimationChange (EnumCharaTupe.Nolmal_Hand1);


	}
	
	// Use this for initialization
	void Start () {
		//バナー表示
		AdsManager.instance.ctrlBanner2AdShow (true);
		AdsManager.instance.ctrlBannerAdShow (true);
		Debug.Log("TopSceneController_Start");
		//初回のみ実行
		if(!AwakeFlg){
			GC.C_AudioManager._SetData("BGM_GameMain", enumSoundType.BGM, true, 1f, true);

			GC.C_AudioManager._SetData("SE_Button", enumSoundType.SE, true, 1.0f, false);
			GC.C_AudioManager._SetData("SE_GameStart", enumSoundType.SE, true, 1.0f, false);
			AwakeFlg = true;
			//広告表示
			AdsManager.instance.ctrlIntersAdShow ();
		}


		GC.C_AudioManager._Play ("BGM_GameMain");

		BtnActController.AppButtonFlg = true;
		BtnActController.GameButtonFlg = true;
	}
	
	void OnDestroy()
	{
		iTween.Stop ();
		Resources.UnloadUnusedAssets ();
	}
}
