// Stand-in for the i-mobile ad SDK's Unity plug-in (not i-mobile's code): places ads on a device
// of density 1 and prints what the player would see in place of a real ad.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ads are only listed and printed here: the register and start calls do nothing, unlike the
/// i-mobile SDK, which registers spots and starts loading ads for them, and each placed ad simply
/// gets the next ID counting from one.
/// </summary>
public class IMobileIconParams
{
	public int iconNumber;
	public bool iconTitleEnable;
	public int iconSize;
}

public static class IMobileSdkAdsUnityPlugin
{
	public enum AdAlignPosition
	{
		AD_LEFT,
		AD_CENTER,
		AD_RIGHT
	}

	public enum AdValignPosition
	{
		AD_TOP,
		AD_MIDDLE,
		AD_BOTTOM
	}

	public enum AdType
	{
		AD_INLINE,
		AD_ICON
	}

	//端末の画面密度
	const float Density = 1f;

	//広告ID（1から）ごとの置き場所
	static List<string> ads = new List<string>();

	public static void registerInline(string publisherId, string mediaId, string spotId)
	{
	}

	public static void registerFullScreen(string publisherId, string mediaId, string spotId)
	{
	}

	public static void start(string spotId)
	{
	}

	//全画面広告
	public static void show(string spotId)
	{
		Debug.Log("i-mobile full screen " + spotId + ": shown");
	}

	public static int show(string spotId, AdType adType, AdAlignPosition align, AdValignPosition valign, IMobileIconParams iconParams = null)
	{
		return Place(spotId, adType, align + ", " + valign, iconParams);
	}

	public static int show(string spotId, AdType adType, int left, int top, IMobileIconParams iconParams = null)
	{
		return Place(spotId, adType, "left " + left + ", top " + top, iconParams);
	}

	static int Place(string spotId, AdType adType, string where, IMobileIconParams iconParams)
	{
		ads.Add(adType + " " + spotId + " at " + where + (null == iconParams ? "" : " (" + iconParams.iconNumber + " icons)"));
		return ads.Count;
	}

	public static void setVisibility(int adId, bool visible)
	{
		Debug.Log("i-mobile " + ads[adId - 1] + ": " + (visible ? "shown" : "hidden"));
	}

	public static int getDensitySizePub(int px)
	{
		return (int)(px / Density);
	}

	public static float getDIP(int px)
	{
		return px / Density;
	}
}
