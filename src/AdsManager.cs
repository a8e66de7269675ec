using UnityEngine;

/// <summary>
/// AdsManager 広告の管理（管理用）
/// </summary>
public class AdsManager : MonoBehaviour
{
	/// <summary>
	/// アプリ別ウォール　アプリID
	/// </summary>
	[SerializeField]
	private string AppliPromotionAppKeyAndroid;

	[SerializeField]
	private string AppliPromotionAppKeyiOS;

	
	// バナー
	/// <summary>
	/// バナー広告GameObject
	/// </summary>
	/// <value>The prefab banner.</value>
	[SerializeField]
	private GameObject goBanner;
	/// <summary>
	/// The gc ads banner mng.
	/// </summary>
	private AdsBannerManager gcAdsBannerMng;

	// バナー
	/// <summary>
	/// バナー広告２のGameObject
	/// </summary>
	/// <value>The go banner2.</value>
	[SerializeField]
	private GameObject goBanner2;
	/// <summary>
	/// imobile広告バナーのコンポーネント
	/// </summary>
	private AdImBanner gcAdsBannerMng2;
	

	// アイコン
	/// <summary>
	/// アイコン広告のGameoObject
	/// </summary>
	/// <value>The go icon.</value>
	[SerializeField]
	private GameObject goIcon;
	/// <summary>
	/// 広告アイコンのコンポーネント
	/// </summary>
	private AdsIconManager gcAdsIconMng;
	
	
	// インタースティシャル
	/// <summary>
	/// インタースティシャル広告のGameObject
	/// </summary>
	/// <value>The go inters.</value>
	[SerializeField]
	private GameObject goInters;
	/// <summary>
	/// インタースティシャル広告のコンポーネント
	/// </summary>
	private AdsIntersManager gcAdsInters;
	
	/// <summary>
	/// 解像度W（ピクセル）の値
	/// </summary>
	public int iWDensity;
	/// <summary>
	/// 解像度H（ピクセル）の値
	/// </summary>
	public int iHDensity;
	/// <summary>
	/// 解像度W（DIP）の値
	/// </summary>
	public float fWDIP;
	/// <summary>
	/// 解像度H（DIP）の値
	/// </summary>
	public float fHDIP;
	
	GameObject goTmp;
	
	/// <summary>
	/// スクリーンサイズ　Iconの表示可能を判定（Iconのサイズ）
	/// </summary>
	bool AdsIconDisplaySizeViewFlg;
	
	private static AdsManager AdsMngInstance = null;

	public static AdsManager instance
	{
		get
		{
			return AdsMngInstance;
		}
	}
	
	void Awake ()
	{
		if(AdsMngInstance == null)
		{
			AdsMngInstance = this;
			DontDestroyOnLoad(gameObject);
			
			AirTrackPlugin.start();
			
			// ----------広告システム
			// 画素数を初期設定
			float HRatio = MyLibrary.MyMethod.GreatestCommonDivisor(UnityEngine.Screen.height, UnityEngine.Screen.width);
			float lcdRatioH = UnityEngine.Screen.height/HRatio;
			float lcdRatioW = UnityEngine.Screen.width/HRatio;
			
			if(1.64f <= lcdRatioH/lcdRatioW)
			{
				AdsIconDisplaySizeViewFlg = true;
			}
			else
			{
				AdsIconDisplaySizeViewFlg = false;
			}
			
			Debug.Log("(float)(AspHeight/AspWidth)="+(lcdRatioH/lcdRatioW));
			Debug.Log("AdsIconDisplaySizeViewFlg="+AdsIconDisplaySizeViewFlg);
			
			
			iWDensity = IMobileSdkAdsUnityPlugin.getDensitySizePub(UnityEngine.Screen.width);
			
			iHDensity = IMobileSdkAdsUnityPlugin.getDensitySizePub(UnityEngine.Screen.height);

			// ----------
			fWDIP = IMobileSdkAdsUnityPlugin.getDIP(UnityEngine.Screen.width);
			
			fHDIP = IMobileSdkAdsUnityPlugin.getDIP(UnityEngine.Screen.height);
			// ----------

			// 広告の準備
			if(goBanner != null)
			{
				goTmp = Instantiate(goBanner) as GameObject;
				
				gcAdsBannerMng = goTmp.GetComponent<AdsBannerManager>();
			}
			
			if(goBanner2 != null)
			{
				goTmp = Instantiate(goBanner2) as GameObject;
				
				gcAdsBannerMng2 = goTmp.GetComponent<AdImBanner>();
			}
			
			
			// アイコン広告
			if(goIcon != null)
			{
				goTmp = Instantiate(goIcon) as GameObject;
				
				gcAdsIconMng = goTmp.GetComponent<AdsIconManager>();
			}
			
			// インタースティシャル広告
			if(goInters != null)
			{
				goTmp = Instantiate(goInters) as GameObject;
				
				gcAdsInters = goTmp.GetComponent<AdsIntersManager>();
			}
			
			
			goTmp = null;
			

			// アイコン広告の表示制御
			ctrlIconAdShow(AdsIconDisplaySizeViewFlg);
			
			
		}
		else
		{
			Destroy(gameObject);
		}
	}
	

	void Start()
	{
	}
	
	
	/// <summary>
	/// バナー広告表示　表示非表示設定
	/// </summary>
	/// <param name="bShow">If set to <c>true</c> b show.</param>
	public void ctrlBannerAdShow(bool bShow)
	{
			if(bShow)
			{
				gcAdsBannerMng.showBannerResumeExtension();
			}
			else
			{
				gcAdsBannerMng.hideBannerExtension();
			}

	}
	public void ctrlBanner2AdShow(bool bShow)
	{
		gcAdsBannerMng2.setShowImBanner(bShow);
	}
	

	/// <summary>
	/// 広告アイコン表示指定
	/// </summary>
	/// <param name="bShow"></param>
	public void ctrlIconAdShow(bool bShow)
	{
		if(bShow)
		{
			gcAdsIconMng.showIconResumeExtension();
		}
		else
		{
			gcAdsIconMng.hideIconExtension();
		}
		
	}
	
	
	/// <summary>
	/// インタースティシャル広告表示指定
	/// </summary>
	public void ctrlIntersAdShow()
	{
		gcAdsInters.setShowInters();
	}
	

	// アドオンアプリ・アドコロス　アプリ別ウォール

	/// <summary>
	/// アドオンアプリ・アドコロス　アプリ別ウォール　表示指定
	/// </summary>
	public void ctrlWallAdShow()
	{
		APUnityPluginSetting setting = new APUnityPluginSetting ();
		setting.setParam(APUnityPluginSetting.iOSAppkey, AppliPromotionAppKeyiOS);				//Appkey
		setting.setParam (APUnityPluginSetting.onStatusArea, true);
		setting.setParam (APUnityPluginSetting.orientation, "UIInterfaceOrientationLandscapeLeft");
		setting.setParam (APUnityPluginSetting.isClose, true);

		setting.setParam(APUnityPluginSetting.AndroidAppKey, AppliPromotionAppKeyAndroid);    //Appkey
		
		APUnityPlugin.ShowAppliPromotionWall(setting);
	}



	/// <summary>
	/// Sets the intersadcrops.
	/// </summary>
	public void setIntersAdcrops()
	{
	}
	
}
