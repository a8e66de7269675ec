/*
 * Handles a UI button click that plays a sound, optionally fades out the BGM and blacks out the
 * screen, then calls a named method on a target by SendMessage. The click is ignored unless
 * BtnActController.AppButtonFlg is set, and it clears both button flags so no other button reacts
 * during the wait. Something else must set the flags again afterwards.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UISprite))]
[RequireComponent(typeof(BoxCollider))]
public class AppButtonManager : MonoBehaviour {
    public GameObject	TargetObj;
    public string	functionName;
	public string	PlaySound;
	public int		intArgument;
	public bool		OnFadeOut	= true;
	/// <summary>
	/// Set when TargetObj came from the "AppManager" tag lookup, so it is cleared after sending and
	/// looked up again on the next click.
	/// </summary>
	private bool	FindTargetFlg;	//タグで探した送り先なら送信後に外す

	private void OnClick()
	{
		if (BtnActController.AppButtonFlg) {
			// Returning here leaves both button flags untouched.
			if (string.Empty == functionName) { return; }
			BtnActController.AppButtonFlg	= false;
			BtnActController.GameButtonFlg	= false;
			if (null == TargetObj) {
				TargetObj = GameObject.FindGameObjectWithTag("AppManager");
				FindTargetFlg = true;
			}
			StartCoroutine("waitForBtnAction");
		}
	}

	private IEnumerator waitForBtnAction()
	{
		GC.C_AudioManager._Play(PlaySound);
		// The delay is 0 when the sound is not loaded. With a 0.5 s clip and OnFadeOut set, the
		// message is sent after 0.5 + 0.8 = 1.3 s.
		float SoundWaitTime = GC.C_AudioManager._ReturnSoundLength(PlaySound);
		float EffectWaitTime = 0.8f;
		if (OnFadeOut) {
			GC.C_AudioManager._Stop(enumSoundType.BGM, true);
		}
		yield return new WaitForSeconds(SoundWaitTime);
		if (OnFadeOut) {
			if(null != GameObject.FindGameObjectWithTag("EffectPanel")) {
				GameObject	goTemoPbj	= MyLibrary.MyMethod._ObjectInstanceStartRetrun( "Effect/Effect_Brack", GameObject.FindGameObjectWithTag("EffectPanel").transform);
				// Black overlay fades from alpha 0 to 1 over the same 0.8 s waited below.
				MyLibrary.MyMethod._setTweenAlpha( ref goTemoPbj, EffectWaitTime, 0f, 1f);
				goTemoPbj	= null;
			}
			yield return new WaitForSeconds(EffectWaitTime);
		}
		if (null != TargetObj) {
			// An intArgument of 0 or below means the method is called with no argument.
			if (intArgument >= 1) {
				TargetObj.SendMessage(functionName, intArgument);
			} else {
				TargetObj.SendMessage(functionName);
			}
			if (FindTargetFlg) {
				TargetObj = null ;
				FindTargetFlg = false;
			}
		}
	}
}
