/*
 * Rotates banner ads among the Adfurikun, nend and i-mobile providers on a timer, keeping one
 * instance of this manager across scene loads. Under a Japanese system language, Awake creates the
 * nend and i-mobile banners that have a prefab and a positive rate. setBannerDispersion draws a
 * weighted pick, hideTargetBanner hides the previous banner if the pick changed, and
 * showBannerTarget shows the pick and schedules setBannerDispersion again. hideBannerExtension
 * stops this loop and hides every banner, and showBannerResumeExtension starts it again.
 */
using UnityEngine;

public class AdsBannerManager : MonoBehaviour {
	
	private static AdsBannerManager	 	myInstance = null;
	public static AdsBannerManager		instance
	{
		get{ return myInstance; }
	}

	public GameObject					goBannerNend;
	public GameObject					goBannerIm;

	private NendAdBanner				gcNendBanner;
	private AdImBanner					gcImBanner;

	private bool 						bAdfurikunBanner;
	private bool						bNendBanner;
	private bool						bImBanner;
	

	public int							iBannerAdfurikunRate;
	public int							iBannerNendRate;
	public int							iBannerImRate;
    [SerializeField]
	private float						fBannerRefreshRate;

	[HideInInspector]
	private int							iBannerAdfurikunDispNum;
	[HideInInspector]
	private int							iBannerNendDispNum;
	[HideInInspector]
	private int							iBannerImDispNum;
	
	private string						strFrontBanner;
	private string						strPrevBanner;

	private GameObject					goTmp;
	
	void Awake()
	{		
		// Later copies destroy themselves and return before creating any banner, so only one
		// rotation loop ever runs.
		if (myInstance == null) 
		{
			myInstance = this;
			DontDestroyOnLoad(this.gameObject);
		} 
		else 
		{
			Destroy(this.gameObject);
			return;
		}
		
		
		if (Application.systemLanguage == SystemLanguage.Japanese) 
		{	
			if (goBannerNend != null && 0 < iBannerNendRate) 
			{
				goTmp = Instantiate (goBannerNend) as GameObject;		
				gcNendBanner = goTmp.GetComponent<NendAdBanner>();
				gcNendBanner.Hide ();
				bNendBanner = true;
			} 
			else 
			{
				// A provider with no prefab gets a zero rate, so it has no share of the weighted
				// draw.
				iBannerNendRate = 0;	
			}
			
			if (goBannerIm != null &&0 < iBannerImRate) 
			{
				goTmp = Instantiate (goBannerIm) as GameObject;				
				gcImBanner = goTmp.GetComponent<AdImBanner>();
				bImBanner = true;				
			} 
			else 
			{
				iBannerImRate = 0;	
			}
			
			// If neither nend nor i-mobile has a positive rate, Adfurikun is given weight 1, so
			// the draw still has a banner to pick.
			if (0 >= iBannerNendRate + iBannerImRate) 
			{
				iBannerAdfurikunRate = 1;
				bAdfurikunBanner = true;
			} 
			else if (0 < iBannerAdfurikunRate) 
			{
				bAdfurikunBanner = true;
			}
			
			setBannerDispersion();
		} 
		else 
		{
			bAdfurikunBanner = true;
			setBannerDispersion();
		}

		goTmp = null;
	}
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void	setShowAdfurikunBanner( bool bShow )
	{
		if (bShow) 
		{
			AdfurikunUtility.instance.showBannerAd(0);			
		} 
		else 
		{
			AdfurikunUtility.instance.hideBannerAd(0);						
		}
	}

	public void setShowNendBanner( bool bShow )
	{
		if (bShow) 
		{
			gcNendBanner.Show();
		} 
		else 
		{
			gcNendBanner.Hide();
		}
	}

	public void setBannerDispersion()
	{
		if (Application.systemLanguage == SystemLanguage.Japanese) 
		{	
			// Each weight is a provider's rate minus the times it was shown in this cycle. For
			// example, rates of 2, 1 and 1 with counts of 1, 0 and 1 give 1 + 1 + 0 = 2.
			int		iNextRand	= 	iBannerAdfurikunRate
									-	iBannerAdfurikunDispNum
									+	(iBannerNendRate
										-	iBannerNendDispNum)
									+	(iBannerImRate
										-	iBannerImDispNum);
			
			// When every quota in the cycle is used up, the counts reset and a new cycle begins.
			if (0 >= iNextRand) 
			{
				iBannerAdfurikunDispNum 	= 0;
				iBannerImDispNum 			= 0;
				iBannerNendDispNum 			= 0;

				iNextRand	= 	iBannerAdfurikunRate
									-	iBannerAdfurikunDispNum
									+	(iBannerNendRate
										-	iBannerNendDispNum)
									+	(iBannerImRate
										-	iBannerImDispNum);
			}
			
			// The integer overload excludes its upper bound, so iRand lies in 1..iNextRand.
			int		iRand		= Random.Range (1,iNextRand+1);
			
			// The bands go Adfurikun, then i-mobile, then nend. With remaining weights of 1, 2 and
			// 1, a total of 4, a roll of 1 picks Adfurikun, 2–3 picks i-mobile and 4 picks nend.
			if (iRand <= iBannerAdfurikunRate
								-	iBannerAdfurikunDispNum	 ) 
			{
				strFrontBanner	=	"Adfurikun";
			}
			else if ( iRand <= iBannerAdfurikunRate
								-	iBannerAdfurikunDispNum
								+	(iBannerImRate
									-	iBannerImDispNum)  )
			{
				strFrontBanner	=	"i-mobile";
			}
			else if ( iRand <= iNextRand)
			{
				strFrontBanner	=	"nend";
			}
			else
			{
				strFrontBanner	=	"Error";
			}
			
			if (strPrevBanner != string.Empty && strPrevBanner != null) 
			{
				hideTargetBanner();
			}

			showBannerTarget ();
		}
		else
		{
			// Outside Japanese, only Adfurikun is shown, and no refresh is scheduled.
			strFrontBanner	=	"Kaigai";
			
			setShowAdfurikunBanner(true);
		}
	}

	public void hideTargetBanner()
	{
		// If the same provider is picked again, its banner stays up and is not hidden.
		if (strFrontBanner != strPrevBanner) 
		{
			switch(strPrevBanner)
			{
			case "Adfurikun":
				setShowAdfurikunBanner(false);
				break;
			case "i-mobile":
				gcImBanner.setShowImBanner(false);
				break;
			case "nend":
				setShowNendBanner(false);
				break;
			}
		}
	}

	public void showBannerTarget()
	{
		switch(strFrontBanner)
		{
		case "Adfurikun":
			iBannerAdfurikunDispNum++;
			setShowAdfurikunBanner(true);
			strPrevBanner	=	"Adfurikun";
			break;
		case "i-mobile":
			iBannerImDispNum++;	
			if (strFrontBanner != strPrevBanner) 
			{
				gcImBanner.setShowImBanner(true);
			}
			strPrevBanner	=	"i-mobile";
			break;
		case "nend":
			iBannerNendDispNum++;
			if (strFrontBanner != strPrevBanner) 
			{
				setShowNendBanner(true);
			}
			strPrevBanner	=	"nend";
			break;
		default:
			setShowAdfurikunBanner(true);
			// With an empty previous name, the next pass hides nothing.
			strPrevBanner	=	string.Empty;
			break;
		}

		// This repeats until CancelInvoke in hideBannerExtension stops it.
		Invoke("setBannerDispersion",fBannerRefreshRate);
	}

	public void execHideAllBanner()
	{
		// The flags guard against hiding providers that Awake never set up.
		if (bAdfurikunBanner) 
		{
			setShowAdfurikunBanner(false);	
		}
		if (bNendBanner) 
		{
			setShowNendBanner(false);	
		}
		if (bImBanner) 
		{
			gcImBanner.setShowImBanner(false);	
		}
	}

	public void hideBannerExtension()
	{
		Debug.Log("hideBannerExtension");
		CancelInvoke("setBannerDispersion");
		execHideAllBanner();
	}
	
	public void showBannerResumeExtension()
	{
		Debug.Log("showBannerResumeExtension");
		// The banner on show and its refresh are stopped first, so only one banner and one
		// refresh run.
		hideBannerExtension();
		// With both names cleared, the next pick is shown even if it matches the banner that was
		// just hidden.
		strPrevBanner = string.Empty;
		strFrontBanner = string.Empty;
		setBannerDispersion();
	}
}
