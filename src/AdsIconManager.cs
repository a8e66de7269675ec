/*
 * Rotates icon ads between nend and i-mobile on a timer, each network's share set by its rate.
 * Awake keeps the first instance, instantiates and hides each prefab whose rate is positive,
 * zeroes the rate of any missing one, and starts the cycle. setIconDispersion draws the next
 * network, hideTargetIcon hides the previous one if it changed, and showIconTarget shows the new
 * one. showIconTarget also re-invokes setIconDispersion, so the loop runs until hideIconExtension
 * cancels it.
 */
using UnityEngine;

/// <summary>
/// AdsIconManager 広告アイコンの管理（広告アイコン）
/// </summary>
public class AdsIconManager : MonoBehaviour
{
    /// <summary>
    /// nend広告アイコンGameObject
    /// </summary>
    public GameObject goIconNend;

    /// <summary>
    /// imobile広告アイコンGameObject
    /// </summary>
    public GameObject goIconIm;

	/// <summary>
	/// nend広告アイコンのコンポーネント
	/// </summary>
	NendAdIcon gcNendIcon;

	/// <summary>
	/// imobile広告アイコンのコンポーネント
	/// </summary>
	AdImIcon gcImIcon;

	/// <summary>
	/// 広告アイコン表示更新タイマー（秒）
	/// </summary>
	[SerializeField]
	private float fIconRefreshRate;

	/// <summary>
	/// 広告アイコン表示割合（nend）
	/// </summary>
	public int iIconNendRate;
	/// <summary>
	/// 広告アイコン表示割合（imobile）
	/// </summary>
	public int iIconImRate;


	/// <summary>
	/// 広告アイコン表示回数（nend）
	/// </summary>
	[HideInInspector]
	private int iIconNendDispNum = 0;
	
	/// <summary>
	/// 広告アイコン表示回数（imobile）
	/// </summary>
	[HideInInspector]
	private int iIconImDispNum = 0;


	/// <summary>
	/// Set only when the matching icon was instantiated; execHideAllIcon checks them before
	/// touching a component.
	/// </summary>
	bool bIconNend;
	bool bIconIm;

	/// <summary>
	/// 表示広告（可変）
	/// </summary>
	string strFrontIcon;
	/// <summary>
	/// 表示広告（前回）
	/// </summary>
	string strPrevIcon;
	
	GameObject goTmp;
	
	private static AdsIconManager myInstance = null;

	public static AdsIconManager instance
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

		// 広告アイコンの準備（初期化）
		// nend広告アイコン
		if(goIconNend!=null && 0 < iIconNendRate)
		{
			goTmp = Instantiate(goIconNend) as GameObject;

			gcNendIcon = goTmp.GetComponent<NendAdIcon>();
			gcNendIcon.Hide();


			bIconNend = true;
		}
		else
		{
			iIconNendRate = 0;
		}


		// imobile広告アイコン
		if(goIconIm != null && 0 < iIconImRate)
		{
			goTmp = Instantiate(goIconIm) as GameObject;

			gcImIcon = goTmp.GetComponent<AdImIcon>();
			gcImIcon.setShowImIcon(false);

			bIconIm = true;
		}
		else
		{
			iIconImRate = 0;
		}
		
		goTmp = null;

		// 広告アイコンのdispersion表示
		setIconDispersion();
		
	}
	

	/// <summary>
	/// nend広告アイコン表示　表示非表示設定
	/// </summary>
	/// <param name="bShow">If set to <c>true</c> b show.</param>
	public void setShowNendIcon(bool bShow)
	{
		if(bShow)
		{
			gcNendIcon.Show();
		}
		else
		{
			gcNendIcon.Hide();
		}
	}

	/// <summary>
	/// 広告アイコン表示dispersion
	/// </summary>
	public void setIconDispersion()
	{
		// 広告アイコンの分散表示の設定
		// 次の表示で出る広告を設定
		int iRand1 = iIconImRate - iIconImDispNum + (iIconNendRate - iIconNendDispNum);
		
		// Remaining quota per cycle: rates 2 (i-mobile) and 1 (nend) allow three shows. Once all
		// are used, or counts exceed rates, the counters reset.
		if(iRand1 <= 0)
		{
			// 各表示回数が全て超えた場合表示回数を０に初期化
			iIconImDispNum = 0;	// 表示回数０に初期化
			iIconNendDispNum = 0;	// 表示回数０に初期化
			
			iRand1 = iIconImRate + iIconNendRate;		// 広告トータル回数に戻す
		}
		
		// Draws 1..iRand1 because the upper bound is exclusive; with both counts at zero, 1 or 2
		// picks i-mobile and 3 picks nend.
		int iRand2 = UnityEngine.Random.Range(1,iRand1+1);
		
		
		// 次の分散表示で表示する広告
		if(iRand2 <= (iIconImRate - iIconImDispNum))
		{
			strFrontIcon = "i-mobile";
		}
		else if(iRand2 <= (iIconImRate - iIconImDispNum + (iIconNendRate - iIconNendDispNum)))
		{
			strFrontIcon = "nend";
		}
		else
		{
			// ここには来ないはず
			strFrontIcon = "Error";
		}
		
		// On the first run no icon is shown yet, so nothing needs hiding.
		if(strPrevIcon != string.Empty && strPrevIcon != null)
		{
			// 前回表示されている広告アイコンを非表示に
			hideTargetIcon();
		}
		// 現在の広告アイコンを表示
		showIconTarget();
	}

	/// <summary>
	/// 指定広告アイコン非表示
	/// </summary>
	public void hideTargetIcon()
	{
		// 現在表示する広告アイコンと前回表示した広告アイコンが違う場合
		if(strFrontIcon != strPrevIcon)
		{
			switch(strPrevIcon)
			{
			case "i-mobile":
				gcImIcon.setShowImIcon(false);
				break;
			case "nend":
				setShowNendIcon(false);
				break;
			}
		}
	}

	/// <summary>
	/// 指定広告アイコン表示
	/// </summary>
	public void showIconTarget()
	{
		
		// 表示する広告
		switch(strFrontIcon)
		{
		// Counts every pick but only calls show when the network changed, so an icon already on
		// screen stays as it is.
		case "i-mobile":
			iIconImDispNum++;
			// 現在表示する広告アイコンと前回表示した広告アイコンが違う場合
			if(strFrontIcon != strPrevIcon)
			{
				gcImIcon.setShowImIcon(true);
			}
			strPrevIcon = "i-mobile";		
			break;
		case "nend":
			iIconNendDispNum++;
			// 現在表示する広告アイコンと前回表示した広告アイコンが違う場合
			if(strFrontIcon != strPrevIcon)
			{
				setShowNendIcon(true);
			}
			strPrevIcon = "nend";	
			break;
		// Reached when the draw fits no slice, as when both rates are zero; bIconIm is then false
		// too and nothing is shown.
		default:
			// アイコン広告が1つもない場合は何も表示しない
			if(bIconIm)
			{
				gcImIcon.setShowImIcon(true);
				strPrevIcon = "i-mobile";
			}
			break;
		}

		// Rescheduled on every pass, so the next draw happens fIconRefreshRate seconds later.
		Invoke("setIconDispersion", fIconRefreshRate);
	}

	/// <summary>
	/// 広告アイコン表示指定（アプリ用）
	/// </summary>
	public void hideIconExtension()
	{
		CancelInvoke("setIconDispersion");
		
		execHideAllIcon();
	}
	
	/// <summary>
	/// 広告アイコン全非表示
	/// </summary>
	public void execHideAllIcon()
	{
		if(bIconNend){
			setShowNendIcon(false);
		}
		if(bIconIm){
			gcImIcon.setShowImIcon(false);
		}
	}
	
	/// <summary>
	/// 広告アイコン表示指定（アプリ用）
	/// </summary>
	public void showIconResumeExtension()
	{
		// 表示中の広告アイコンと更新タイマーを止めてから選び直す
		hideIconExtension();
		// Clearing the previous pick makes the next draw show its icon again, since every icon was
		// just hidden.
		strPrevIcon = string.Empty;
		strFrontIcon = string.Empty;
		
		setIconDispersion();
	}
	
}
