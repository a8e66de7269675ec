/*
 * Chooses and shows one interstitial from nend, i-mobile or Aid after a delay, weighted by
 * per-network rates. Awake keeps the first instance and loads a nend interstitial with the Android
 * key and spot. It also instantiates the i-mobile prefab and zeroes the rate of any network
 * without a prefab, or of Aid when it is turned off. setShowInters is called directly or by Update
 * when Home, Escape or Menu is held. It starts a coroutine that waits fWaitTime1 seconds, after
 * which setIntersDispersion draws a network and showIntersTarget shows it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// AdsIntersManager 広告の管理（インタースティシャル広告）
/// </summary>
public class AdsIntersManager : MonoBehaviour
{
	// NEND INTERS ----------
	/// <summary>
	/// nend広告Gameobject
	/// </summary>
	public GameObject goIntersNend;

	NendAdInterstitial gcNendInters;
	
	[SerializeField]
	private string strNendApiKeyAndroid;
	
	[SerializeField]
	private string strNendSpotIdAndroid;

	[SerializeField]
	private string strNendApiKeyiOS;
	
	[SerializeField]
	private string strNendSpotIdiOS;

	string strNendApiKeyCommon;
	string strNendSpotIdCommon;
	


	/// <summary>
	/// imobile広告Gameobject
	/// </summary>
	public GameObject goIntersIm;
	
	AdImInters gcImInters;
	
	
	/// <summary>
	/// Aid(アドオン)の広告を使用する
	/// </summary>
	public bool bAidUse;
	
	/// <summary>
	/// 広告表示制御タイマー（秒）
	/// </summary>
	[SerializeField]
	private float fWaitTime1;
	
	/// <summary>
	/// 広告表示制御タイマー（秒）
	/// </summary>
	[SerializeField]
	private float fWaitTime2;
	
	
	/// <summary>
	/// 広告表示割合（インタースティシャル広告　nend）
	/// </summary>
	public int iIntersNendRate;
	
	/// <summary>
	/// 広告表示割合（インタースティシャル広告　imobile）
	/// </summary>
	public int iIntersImRate;
	
	/// <summary>
	/// 広告表示割合（インタースティシャル広告　Aid）
	/// </summary>
	public int iIntersAidRate;
	
	/// <summary>
	/// 広告表示回数（インタースティシャル広告　nend）
	/// </summary>
	int iIntersNendDispNum = 0;
	
	/// <summary>
	/// 広告表示回数（インタースティシャル広告　imobile）
	/// </summary>
	int iIntersImDispNum = 0;
	
	/// <summary>
	/// 広告表示回数（インタースティシャル広告　Aid）
	/// </summary>
	int iIntersAidDispNum = 0;
	
	/// <summary>
	/// 表示する広告
	/// </summary>
	private string strFrontInters;
	
	/// <summary>
	/// インタースティシャル広告表示有効フラグ
	/// </summary>
	private bool bIntersAdsView = false;
	
	GameObject goTmp;
	
	private static AdsIntersManager myInstance = null;
	
	public static AdsIntersManager instance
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
		strNendApiKeyCommon = strNendApiKeyAndroid;
		strNendSpotIdCommon = strNendSpotIdAndroid;
		
		
		// 広告スタート処理
		if(goIntersNend != null && 0 < iIntersNendRate)
		{
			goTmp = Instantiate(goIntersNend) as GameObject;

			gcNendInters = goTmp.GetComponent<NendAdInterstitial>();
			
			// Loaded once here; showIntersTarget only calls Show.
			gcNendInters.Load(strNendApiKeyCommon, strNendSpotIdCommon);
		}
		else
		{
			iIntersNendRate = 0;
		}

		
		
		
		// 広告スタート処理
		if(goIntersIm != null && 0 < iIntersImRate)
		{
			goTmp = Instantiate(goIntersIm) as GameObject;
			
			// AdImInters registers and starts its spot in its own Awake, so only show is needed
			// later.
			gcImInters = goTmp.GetComponent<AdImInters>();
		}
		else
		{
			iIntersImRate = 0;
		}

		// Aidを使わない場合は表示割合を0に
		if(!bAidUse)
		{
			iIntersAidRate = 0;
		}

		goTmp = null;
		
	}
	

	void Start()
	{
	}
	

	void Update () 
	{
		
		// 広告を表示するか判定
		if(!bIntersAdsView)
		{
			// GetKey is true on every frame a key is held; the flag stops repeat calls until the
			// wait ends.
			if( Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu) )
			{
				setShowInters();
			}
		}
		
	}
	
	// 呼び出し
	/// <summary>
	/// 広告表示指定　タイマースタート
	/// </summary>
	public void setShowInters()
	{
		bIntersAdsView = true;	// 表示有効中はインタースティシャル広告の表示をさせない
		
		StartCoroutine("scShowInters");
	}
	
	private IEnumerator scShowInters()
	{
		yield return new WaitForSeconds(fWaitTime1);
		
		// Cleared before showing, so a key still held can start the next delayed interstitial
		// right away.
		bIntersAdsView = false;	// もう一度表示条件クリアしたらスタート（インタースティシャル広告）してもよい
		
		setIntersDispersion();
	}
	
	
	/// <summary>
	/// 広告表示dispersion
	/// </summary>
	public void setIntersDispersion()
	{
		// 表示する広告を、dispersionを使い分けて乱数の数値で管理する
		int iRand1 = iIntersImRate - iIntersImDispNum + (iIntersNendRate - iIntersNendDispNum) + (iIntersAidRate - iIntersAidDispNum);
		// Same per-cycle quota as the icons, over three networks: rates 1, 2 and 1 with one
		// i-mobile already shown leave 0 + 2 + 1 = 3.
		if(iRand1 <= 0)
		{
			// リセット
			iIntersImDispNum = 0;
			iIntersNendDispNum = 0;
			iIntersAidDispNum = 0;
			
			iRand1 = iIntersImRate + iIntersNendRate + iIntersAidRate;
		}
		
		// In that case the draw is 1..3: 1 or 2 picks nend and 3 picks Aid, since the i-mobile
		// slice is empty.
		int iRand2 = UnityEngine.Random.Range(1,iRand1+1);
		
		
		// 次の分散表示で表示する広告
		if(iRand2 <= (iIntersImRate - iIntersImDispNum))
		{
			strFrontInters = "i-mobile";
		}
		else if(iRand2 <= (iIntersImRate - iIntersImDispNum + (iIntersNendRate - iIntersNendDispNum)))
		{
			strFrontInters = "nend";
		}
		else if(iRand2 <= (iIntersImRate - iIntersImDispNum + (iIntersNendRate - iIntersNendDispNum) + (iIntersAidRate - iIntersAidDispNum)))
		{
			strFrontInters = "Aid";
		}
		else
		{
			// ここには来ないはず
			strFrontInters = "Error";
		}
		
		showIntersTarget();
	}
	
	/// <summary>
	/// 指定広告表示　インタースティシャル
	/// </summary>
	public void showIntersTarget()
	{
		// 表示する広告
		switch(strFrontInters)
		{
		// Each pick is counted toward its quota before the ad is shown.
		case "Aid":
			iIntersAidDispNum++;
			Aid.showDialog();
			break;
		case "i-mobile":
			iIntersImDispNum++;
			gcImInters.setShowImInters();
			break;
		case "nend":
			iIntersNendDispNum++;
			gcNendInters.Show();
			break;
		// Reached only when the draw fits no slice, as with all rates zero; i-mobile is tried if
		// its component exists.
		default:
			// インタースティシャル広告が1つもない場合は何も表示しない
			if(null != gcImInters)
			{
				gcImInters.setShowImInters();
			}
			break;
		}
	}
	
}
