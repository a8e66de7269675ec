/*
 * Runs a guidance panel that hides the ad banners while open and closes only after SkipCount extra
 * close requests. Closing waits 0.75 s, destroys the panel, shows the banners again and restores
 * the button flags that match whether a game is in play.
 */
using UnityEngine;
using System.Collections;

public class Guidane : MonoBehaviour {
	public int	SkipCount;
	private int	intCount;
	private bool	IePlayFlg;

		

	private void Awake () {
		BtnActController.AppButtonFlg = true;
	}

	private void Start(){
		if (TopSceneController.TopSceneFlg) {
			AdsManager.instance.ctrlBanner2AdShow(false);
		}
		AdsManager.instance.ctrlBannerAdShow(false);
	}

	// ガイダンス終了
	public void CloseGuidane () {
		// With SkipCount 2, the first two calls only raise intCount to 2 and the third starts
		// closing; IePlayFlg blocks further calls once closing has begun.
		if (!IePlayFlg && intCount >= SkipCount) {
			// Blocks app buttons during the closing delay.
			BtnActController.AppButtonFlg	= false;
			IePlayFlg = true;
			StartCoroutine("Close");

		} else if(!IePlayFlg){
			intCount++;
		}
	}

	private IEnumerator Close() 
	{
		float WaitTime = 0.75f;
		yield return new WaitForSeconds(WaitTime);
		// Destroy takes effect at the end of the frame, so the steps below still run.
		Destroy(gameObject);
		if (TopSceneController.TopSceneFlg) {
			AdsManager.instance.ctrlBanner2AdShow(true);
		}
		AdsManager.instance.ctrlBannerAdShow(true);

		Resources.UnloadUnusedAssets();

		BtnActController.AppButtonFlg	= true;
		// During play the game's own flag is restored; otherwise game buttons are enabled again.
		if(GameManager.GamePlayFlg) {
			GameMain.GameMainFlg	= true;
		} else {
			BtnActController.GameButtonFlg	= true;
		}
	}
}
