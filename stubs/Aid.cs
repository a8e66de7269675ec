// Stand-in for the Aid (ad-on) interstitial SDK (not its code): prints what the player would see
// in place of its dialog.
using UnityEngine;

public static class Aid
{
	public static void showDialog()
	{
		Debug.Log("Aid dialog: shown");
	}
}
