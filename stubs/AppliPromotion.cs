// Stand-in for the AppliPromotion app-wall plug-in (not its code): keeps the wall's settings and
// prints the wall the player would see, opened with the Android app key.
using System.Collections.Generic;
using UnityEngine;

public class APUnityPluginSetting
{
	public const string iOSAppkey = "iOSAppkey";
	public const string AndroidAppKey = "AndroidAppKey";
	public const string onStatusArea = "onStatusArea";
	public const string orientation = "orientation";
	public const string isClose = "isClose";

	internal Dictionary<string, object> values = new Dictionary<string, object>();

	public void setParam(string key, string value)
	{
		values[key] = value;
	}

	public void setParam(string key, bool value)
	{
		values[key] = value;
	}
}

public static class APUnityPlugin
{
	public static void ShowAppliPromotionWall(APUnityPluginSetting setting)
	{
		Debug.Log("AppliPromotion wall " + setting.values[APUnityPluginSetting.AndroidAppKey] + ": shown");
	}
}
