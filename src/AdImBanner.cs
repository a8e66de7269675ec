/*
 * Creates one persistent i-mobile inline banner and lets other code show or hide it. Awake keeps
 * the first instance, copies the Android IDs into the common fields and calls setImBannerParam.
 * That method registers and starts the spot and shows the banner, either flush to an edge or at
 * pixel offsets read from AdsManager.instance. It then keeps the returned issue id and hides the
 * banner.
 */
using UnityEngine;

public class AdImBanner : MonoBehaviour
{
	
	[ SerializeField ]
	//imobileの広告ID　Android
	private string strImPublisherIdAndroid;

	[ SerializeField ]
	//imobileの広告ID　Android
	private string strImMediaIdAndroid;

	[ SerializeField ]
	//imobileの広告ID　Android
	private string strImSpotIdAndroid;

	[ SerializeField ]
	//imobileの広告ID　iOS
	private string strImPublisherIdiOS;

	[ SerializeField ]
	//imobileの広告ID　iOS
	private string strImMediaIdiOS;
	
	[ SerializeField ]
	//imobileの広告ID　iOS
	private string strImSpotIdiOS;

	public IMobileSdkAdsUnityPlugin.AdAlignPosition IM_AdAlignPosition = IMobileSdkAdsUnityPlugin.AdAlignPosition.AD_CENTER;
	public IMobileSdkAdsUnityPlugin.AdValignPosition IM_AdValignPosition;


	/// <summary>
	/// A margin applies only when it is above zero and matches the vertical position; otherwise the
	/// banner sits flush to the edge.
	/// </summary>
	public int iMarginTop;
	public int iMarginBottom;

	string strImPublisherIdCommon;
	string strImMediaIdCommon;
	string strImSpotIdCommon;
	
	/// <summary>
	/// Zero means no banner has been issued yet.
	/// </summary>
	int iImIssueId;

	int iCalcMarginTop;
	int iCalcMarginLeft;


	private static AdImBanner myInstance = null;

	public static AdImBanner instance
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
		}



		// Androidをデフォルトにする
		// defaultでAndroidを起動させる
		strImPublisherIdCommon = strImPublisherIdAndroid;
		strImMediaIdCommon = strImMediaIdAndroid;
		strImSpotIdCommon = strImSpotIdAndroid;

		
		setImBannerParam();
	}
	
	// バナーの呼び出しパラメータ
	void setImBannerParam()
	{
		// 広告スタート処理
		IMobileSdkAdsUnityPlugin.registerInline (strImPublisherIdCommon, strImMediaIdCommon, strImSpotIdCommon);
		IMobileSdkAdsUnityPlugin.start (strImSpotIdCommon);

		if((IM_AdValignPosition == IMobileSdkAdsUnityPlugin.AdValignPosition.AD_BOTTOM && 0 < iMarginBottom)||(IM_AdValignPosition == IMobileSdkAdsUnityPlugin.AdValignPosition.AD_TOP && 0 < iMarginTop))
		{
			// マージンセットの場合
			
			switch(IM_AdValignPosition)
			{
			case IMobileSdkAdsUnityPlugin.AdValignPosition.AD_BOTTOM:
				// Measured up from the bottom: iHDensity 640 and iMarginBottom 50 give a top
				// offset of 590.
				iCalcMarginTop = AdsManager.instance.iHDensity - iMarginBottom;
				break;
			case IMobileSdkAdsUnityPlugin.AdValignPosition.AD_TOP:
				iCalcMarginTop = iMarginTop;
				break;
			case IMobileSdkAdsUnityPlugin.AdValignPosition.AD_MIDDLE:
				if(0 < iMarginBottom)
				{
					// iHDensity：製品対応の仮想解像度　Screen.height縦解像度　変換率
					iCalcMarginTop = AdsManager.instance.iHDensity - (int)(iMarginBottom*AdsManager.instance.fHDIP);
				}
				else if(0 < iMarginTop)
				{
					iCalcMarginTop = iMarginTop;
				}
				break;
			}
			
			
			
			// Centres a 320-wide slot: iWDensity 360 gives (360 - 320) / 2 = 20; at 320 or less
			// the left offset keeps its earlier value, zero on first use.
			if(320 < AdsManager.instance.iWDensity)
			{
				// LEFTマージンも調整かけないとずれてしまう
				int iWork1 = AdsManager.instance.iWDensity - 320;
				iCalcMarginLeft = iWork1/2;
			}
			
			
			
			iImIssueId = IMobileSdkAdsUnityPlugin.show(strImSpotIdCommon, IMobileSdkAdsUnityPlugin.AdType.AD_INLINE, iCalcMarginLeft, iCalcMarginTop);
		}
		else
		{
			// 通常どおりの設定（端に隙間なくピッタリ設定）
			iImIssueId = IMobileSdkAdsUnityPlugin.show(strImSpotIdCommon, IMobileSdkAdsUnityPlugin.AdType.AD_INLINE, IM_AdAlignPosition, IM_AdValignPosition);
		}
		
		setShowImBanner(false);
	}
	
	
	/// <summary>
	/// imobile広告バナーの表示指定
	/// </summary>
	public void setShowImBanner(bool bShow)
	{

		// Without an id, hiding does nothing and showing reruns the setup, recursing only if that
		// yields a nonzero id, so a failed setup cannot loop.
		if(iImIssueId!=0)
		{

			IMobileSdkAdsUnityPlugin.setVisibility(iImIssueId, bShow);
		}
		else
		{
			if(bShow)
			{

				setImBannerParam();

				if(iImIssueId!=0)
				{
					setShowImBanner(bShow);
				}
			}
		}
	}
	
}
