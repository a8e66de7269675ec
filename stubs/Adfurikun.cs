// Stand-in for the Adfurikun ad SDK (not its code): prints what the player would see in place of
// a real banner.
using UnityEngine;

public class AdfurikunUtility
{
	static AdfurikunUtility myInstance;

	public static AdfurikunUtility instance
	{
		get {
			if (null == myInstance) { myInstance = new AdfurikunUtility(); }
			return myInstance;
		}
	}

	public void showBannerAd(int adIndex)
	{
		Debug.Log("Adfurikun banner " + adIndex + ": shown");
	}

	public void hideBannerAd(int adIndex)
	{
		Debug.Log("Adfurikun banner " + adIndex + ": hidden");
	}
}
