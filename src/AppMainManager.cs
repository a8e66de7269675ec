/*
 * A single persistent app object that survives scene loads and enables both button flags when it
 * is first created. Any later copy, for example from reloading a scene that contains it, destroys
 * itself. It also receives guidance requests as message calls and opens either an ad wall or a
 * gallery panel.
 */
using UnityEngine;

public class AppMainManager : MonoBehaviour {
	private static AppMainManager myInstance;
	public static AppMainManager Instance{
		get{
            if(myInstance == null){
                myInstance = FindObjectOfType(typeof(AppMainManager)) as AppMainManager;
			}
            return myInstance;
		}
	}

	public void Awake()
	{
		// Only the first instance runs this setup, so the flags are not turned back on by a scene
		// reload.
		if(myInstance == null){
			myInstance = this;
			DontDestroyOnLoad(gameObject);
			BtnActController.AppButtonFlg	= true;
			BtnActController.GameButtonFlg	= true;
		}else{
			Destroy(gameObject);
		}
	}

	//	Unicode固定化
	void OnGUI()
	{
		// The rect has zero height, so nothing visible is drawn.
		GUI.TextField( new Rect( 0,0,1,0), string.Empty);
	}


	//お知らせ表示
	private void InstanceGuidance (int GuidanceType)
	{
		BtnActController.AppButtonFlg	= false;
		if (GuidanceType == 1) {
			//nendウォール
			AdImWall.instance.setShowImWall();
			// The wall needs no close step here, so both flags are restored at once.
			BtnActController.AppButtonFlg	= true;
			BtnActController.GameButtonFlg	= true;
		} else if (2 == GuidanceType) {
			//ニコニコギャラリー
			MyLibrary.MyMethod._ObjectInstanceStart(
				"Guidance/Guidance_Gyallery",
				GameObject.FindWithTag("MainPanel").transform.FindChild("_SettingObject").transform,
				Vector3.one,
				new Vector3(0,-55,0)
			);
			if (TopSceneController.TopSceneFlg) {
				AdsManager.instance.ctrlBanner2AdShow(false);
			}
			// Banners stay hidden until the guidance closes and shows them again.
			AdsManager.instance.ctrlBannerAdShow(false);
		}
		return;
	}
}
