/*
 * Creates one persistent i-mobile icon ad block and lets other code show or hide it. Awake keeps
 * the first instance, copies the Android IDs and calls setImIconParam. That method registers and
 * starts the spot, builds the icon parameters and shows the icons, either flush to an edge or at
 * offsets derived from AdsManager.instance and the horizontal alignment. It stores the issue id
 * and hides the icons, and setShowImIcon then toggles visibility through that id.
 */
using UnityEngine;

public class AdImIcon : MonoBehaviour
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


	[ SerializeField ]
	private int iMarginTop = 0;
	
	
	[ SerializeField ]
	private int iMarginBottom = 0;
	
	/// <summary>
	/// Number of icons passed to the SDK as iconNumber; titles under the icons are always turned
	/// off.
	/// </summary>
	[ SerializeField ]
	private int iIconNum;

	/// <summary>
	/// Zero or less leaves iconSize at the value IMobileIconParams starts with.
	/// </summary>
	[ SerializeField ]
	private int iIconSize = 0;

	string strImPublisherIdCommon;
	string strImMediaIdCommon;
	string strImSpotIdCommon;

	/// <summary>
	/// Zero means no icons have been issued yet.
	/// </summary>
	int iImIssueId;

	int iCalcMarginTop;
	int iCalcMarginLeft;


	private static AdImIcon myInstance = null;

	public static AdImIcon instance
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
		
		setImIconParam();
	}
	
	// アイコンの呼び出しパラメータ
	void setImIconParam()
	{	
		// 広告スタート処理
		IMobileSdkAdsUnityPlugin.registerInline (strImPublisherIdCommon, strImMediaIdCommon, strImSpotIdCommon);
		IMobileSdkAdsUnityPlugin.start (strImSpotIdCommon);
		
		IMobileIconParams iconParams= new IMobileIconParams ();
		iconParams.iconNumber = iIconNum;
		iconParams.iconTitleEnable = false;
		if(0 < iIconSize){
			iconParams.iconSize = iIconSize;
		}
		
		if((IM_AdValignPosition == IMobileSdkAdsUnityPlugin.AdValignPosition.AD_BOTTOM && 0 < iMarginBottom)||(IM_AdValignPosition == IMobileSdkAdsUnityPlugin.AdValignPosition.AD_TOP && 0 < iMarginTop))
		{
			// マージンセットの場合
			switch(IM_AdValignPosition)
			{
			case IMobileSdkAdsUnityPlugin.AdValignPosition.AD_BOTTOM:
				// The bottom margin counts up from the bottom edge: iHDensity 640 minus
				// iMarginBottom 40 gives a top offset of 600.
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
			
			
			// The left offset assumes a 320-wide slot: with iWDensity 400, centre gives 40, right
			// gives 80 and left gives 0. For centre at 320 or narrower, the offset keeps its
			// previous value.
			if(IM_AdAlignPosition == IMobileSdkAdsUnityPlugin.AdAlignPosition.AD_CENTER)
			{
				if(320 < AdsManager.instance.iWDensity)
				{
					// LEFTマージンも調整かけないとずれてしまう
					int iWork1 = AdsManager.instance.iWDensity - 320;
					iCalcMarginLeft = iWork1/2;
				}
			}
			else if(IM_AdAlignPosition == IMobileSdkAdsUnityPlugin.AdAlignPosition.AD_RIGHT)
			{
				// 広告枠（幅320）の右端を画面の右端に合わせる
				iCalcMarginLeft = AdsManager.instance.iWDensity - 320;
			}
			else if(IM_AdAlignPosition == IMobileSdkAdsUnityPlugin.AdAlignPosition.AD_LEFT)
			{
				iCalcMarginLeft = 0;
			}
			
			
			iImIssueId = IMobileSdkAdsUnityPlugin.show (strImSpotIdCommon, IMobileSdkAdsUnityPlugin.AdType.AD_ICON, iCalcMarginLeft, iCalcMarginTop, iconParams);
		}
		else
		{
			// 通常どおりの設定（端に隙間なくピッタリ設定）
			iImIssueId = IMobileSdkAdsUnityPlugin.show (strImSpotIdCommon, IMobileSdkAdsUnityPlugin.AdType.AD_ICON, IM_AdAlignPosition, IM_AdValignPosition, iconParams);
		}

		setShowImIcon(false);
	}
	
	
	public void setShowImIcon(bool bShow)
	{
		// Without an id, hiding is a no-op and showing reruns setImIconParam, recursing once only
		// if a nonzero id came back.
		if(iImIssueId!=0)
		{
			IMobileSdkAdsUnityPlugin.setVisibility(iImIssueId, bShow);
		}
		else
		{
			if(bShow)
			{
				setImIconParam();
				
				if(iImIssueId!=0)
				{
					setShowImIcon(bShow);
				}
			}
		}
	}
}
