/*
 * Opens share and store links through Application.OpenURL: LINE and Twitter posts built from a
 * result's preset text, extra text and the Android URL, or fixed short links. One instance is
 * reached through Instance, which searches the scene on first use if Awake has not set it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SocialManager : MonoBehaviour
{
	// Androidパッケージネーム
	public string Android_URL;
	// iOSアプリケーションID
	public string iOS_URL;
	// 短縮URL
	public string Android_ShortTwitterURL;
	public string Android_ShortLINEURL;
	public string iOS_ShortTwitterURL;
	public string iOS_ShortLINEURL;
	// プッシュテキスト
	public List<string> PushText = new List<string>{""};
	public List<string> TwitterPic = new List<string>{""};
	private string stTwitter_URL = "https://twitter.com/intent/tweet?text=";			//要URLエンコード
	private string stLINE_URL = "http://line.naver.jp/R/msg/text/?";
	static SocialManager myInstance;
	
	//自分自身
	public static SocialManager Instance {
		get {
			if (myInstance == null) {
				myInstance = FindObjectOfType (typeof(SocialManager)) as SocialManager;
			}
			return myInstance;
		}
	}
	
	
	void Awake ()
	{
		// The first instance to wake becomes the shared one; later ones leave it as it is.
		if (myInstance == null) {
			myInstance = this;
		}
	}

	//LINEで共有(短縮URL)
	public void call_Line_ShortURL()
	{
		Application.OpenURL (Android_ShortLINEURL);
	}

	//LINEで共有
	public void call_Line_URL(int Index,string PlusText = "")
	{
		// Index is 1-based, so 1 reads PushText[0]; the whole text is URL-escaped before it is
		// appended.
		string PostText = PushText[Index - 1] + " " + PlusText + " [Android]"+ Android_URL;
		Application.OpenURL (stLINE_URL + WWW.EscapeURL(PostText));
	}

	//Twitterで共有(短縮URL)
	public void call_Twitter_ShortURL()
	{
		Application.OpenURL (Android_ShortTwitterURL);
	}

	//Twitterで共有
	public void call_Twitter_URL(int Index,string PlusText = "")
	{
		// TwitterPic uses the same 1-based index as PushText, so both lists need an entry for each
		// result.
		string PostText = PushText[Index - 1] + " " + PlusText +  " " + TwitterPic[Index - 1] + " [Android]" + Android_URL;
		Application.OpenURL (stTwitter_URL + WWW.EscapeURL(PostText) + "/");
	}
	
	public void call_ReviewURL()
	{
		Application.OpenURL (Android_URL);
	}
}
