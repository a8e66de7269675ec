using UnityEngine;

/// <summary>
/// AdsImInters 広告の管理（インタースティシャル広告　imobile）
/// </summary>
public class AdImInters : MonoBehaviour
{
	/// <summary>
	/// imobile広告ID　Android
	/// </summary>
	[SerializeField]
	private string strImPublisherIdAndroid;

	/// <summary>
	/// imobile広告ID　Android
	/// </summary>
	[SerializeField]
	private string strImMediaIdAndroid;

	/// <summary>
	/// imobile広告ID　Android
	/// </summary>
	[SerializeField]
	private string strImSpotIdAndroid;
	
	
	
	
	/// <summary>
	/// imobile広告ID　iOS
	/// </summary>
	[SerializeField]
	private string strImPublisherIdiOS;

	/// <summary>
	/// imobile広告ID　iOS
	/// </summary>
	[SerializeField]
	private string strImMediaIdiOS;

	/// <summary>
	/// imobile広告ID　iOS
	/// </summary>
	[SerializeField]
	private string strImSpotIdiOS;

	/// <summary>
	/// 共通ID Publisher
	/// </summary>
	string strImPublisherIdCommon;
	
	/// <summary>
	/// 共通ID Media
	/// </summary>
	string strImMediaIdCommon;
	
	/// <summary>
	/// 共通ID Spot
	/// </summary>
	string strImSpotIdCommon;
	
	private static AdImInters myInstance = null;

	public static AdImInters instance
	{
		get
		{
			return myInstance;
		}
	}

	
	void Awake ()
	{

		if(myInstance == null)
		{
			myInstance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
			return;
		}
		
		// Androidをデフォルトにする
		// defaultでAndroidを起動させる
		strImPublisherIdCommon = strImPublisherIdAndroid;
		strImMediaIdCommon = strImMediaIdAndroid;
		strImSpotIdCommon = strImSpotIdAndroid;
		
		setImIntersParam();
	}
	
	// 広告の呼び出しパラメータ
	void setImIntersParam()
	{	
		
		// 広告スタート処理
		IMobileSdkAdsUnityPlugin.registerFullScreen (strImPublisherIdCommon, strImMediaIdCommon, strImSpotIdCommon);
		IMobileSdkAdsUnityPlugin.start (strImSpotIdCommon);
	
	}
	
	/// <summary>
	/// imobile広告インタースティシャル広告表示指定
	/// </summary>
	public void setShowImInters()
	{
		IMobileSdkAdsUnityPlugin.show (strImSpotIdCommon);
		
	}
}
