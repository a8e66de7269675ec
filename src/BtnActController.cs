/*
 * Holds the two global flags that decide whether app-level and game-level buttons respond, and
 * provides scene loads and social or ad actions as methods reached by message. Both flags are
 * false until something sets them true, such as AppMainManager on startup. The link methods
 * re-enable both flags after calling out.
 */
using UnityEngine;

public class BtnActController : MonoBehaviour {

	/// <summary>
	/// Checked by GameButtonManager before a game button sends its message.
	/// </summary>
	public static bool GameButtonFlg{
		get;
		set;
	}
	/// <summary>
	/// Checked by AppButtonManager before an app button acts.
	/// </summary>
	public static bool AppButtonFlg{
		get;
		set;
	}

	void Start () {
	}
	/// <summary>
	/// The scene-load methods are private, so they are reached only by SendMessage from the button
	/// scripts.
	/// </summary>
	private void AppLoadTitle()
	{
		Application.LoadLevel("SceneTop");
	}

	private void AppLoadStart()
	{
		Application.LoadLevel("ScenePlay");
	}

	private void AppLoadIllustratedBook()
	{
		Application.LoadLevel("SceneIllustratedBook");
	}

	private void AppLoadResult(int inResultsNo)
	{
		GameDataManager.Instance._ResultsNo = inResultsNo;

		// Result numbers map to percentages: 1→100, 2→75, 3→55, 4→35, 5→20, anything else 0; for
		// example 3 stores 55.
		if (inResultsNo == 1) {
			GameDataManager.Instance._Percentage = 100;
		} else if (inResultsNo == 2) {
			GameDataManager.Instance._Percentage = 75;
		} else if (inResultsNo == 3) {
			GameDataManager.Instance._Percentage = 55;
		} else if (inResultsNo == 4) {
			GameDataManager.Instance._Percentage = 35;
		} else if (inResultsNo == 5) {
			GameDataManager.Instance._Percentage = 20;
		} else {
			GameDataManager.Instance._Percentage = 0;
		}
		Application.LoadLevel("SceneResults");
	}


	//リンク処理	 ・お知らせ　追記用
	 public void callLine ()
	{
		SocialManager.Instance.call_Line_ShortURL();
		AppButtonFlg	   = true;	//nendウォールではフックしてはいけない。
		GameButtonFlg	   = true;	//オススメゲームは脱出系フックしてはいけない。
	}
	public void callTwitter ()
	{
		SocialManager.Instance.call_Twitter_ShortURL();
		AppButtonFlg	   = true;	//nendウォールではフックしてはいけない。
		GameButtonFlg	   = true;	//オススメゲームは脱出系フックしてはいけない。
	}

	public void callReview ()
	{
		SocialManager.Instance.call_ReviewURL();
		AppButtonFlg	   = true;	//nendウォールではフックしてはいけない。
		GameButtonFlg	   = true;	//オススメゲームは脱出系フックしてはいけない。
	}

	public void callWallApp ()
	{
		AdsManager.instance.ctrlWallAdShow();
		AppButtonFlg	   = true;	//nendウォールではフックしてはいけない。
		GameButtonFlg	   = true;	//オススメゲームは脱出系フックしてはいけない。

	}

}
