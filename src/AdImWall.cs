using UnityEngine;

/// <summary>
/// AdsImWall 広告の管理（アプリ別ウォール　imobile）
/// </summary>
public class AdImWall : MonoBehaviour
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
	/// 共通ID　Publisher
	/// </summary>
	string strImPublisherIdCommon;
	
	/// <summary>
	/// 共通ID　Media
	/// </summary>
	string strImMediaIdCommon;
	
	/// <summary>
	/// 共通ID　Spot
	/// </summary>
	string strImSpotIdCommon;
	
	
	private static AdImWall myInstance = null;

	public static AdImWall instance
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
		
		setParam();
	}
	
	// 広告の呼び出しパラメータ
	
	void setParam()
	{	
		
		// 広告スタート処理
		IMobileSdkAdsUnityPlugin.registerFullScreen (strImPublisherIdCommon, strImMediaIdCommon, strImSpotIdCommon);
		IMobileSdkAdsUnityPlugin.start (strImSpotIdCommon);
		
	}
	
	/// <summary>
	/// 広告ウォール表示指定
	/// </summary>
	public void setShowImWall()
	{
		IMobileSdkAdsUnityPlugin.show (strImSpotIdCommon);
		
	}
}
