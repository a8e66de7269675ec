// Stand-in for the nend ad SDK's Unity components (not nend's code): prints what the player
// would see in place of a real ad.
using UnityEngine;

public class NendAdBanner : MonoBehaviour
{
	public void Show()
	{
		Debug.Log("nend banner: shown");
	}

	public void Hide()
	{
		Debug.Log("nend banner: hidden");
	}
}

public class NendAdIcon : MonoBehaviour
{
	public void Show()
	{
		Debug.Log("nend icon: shown");
	}

	public void Hide()
	{
		Debug.Log("nend icon: hidden");
	}
}

public class NendAdInterstitial : MonoBehaviour
{
	string spot;

	public void Load(string apiKey, string spotId)
	{
		spot = spotId;
	}

	public void Show()
	{
		Debug.Log("nend interstitial " + spot + ": shown");
	}
}
