/*
 * Switches a character's cheek sprite and runs a looping blink animation on the eye sprite.
 * SwitchEyeAndCheek picks an eye frame set and a cheek sprite; if the set has more than one frame,
 * the blink coroutine plays it twice, pauses, and calls SwitchEyeAndCheek again, which restarts
 * the loop.
 */
using UnityEngine;
using System.Collections;

public class CharaFaceChange : MonoBehaviour
{
	[System.Serializable]
	private class ClassFaceName
	{
		/// <summary>
		/// Frame 0 is the open eye; frames 1 onward are played in order as a blink.
		/// </summary>
		public string[]	stSpriteName;
	}

	[SerializeField]private UISprite		uisEye;
	[SerializeField]private ClassFaceName[]	C_Eye;

	[SerializeField]private UISprite		uisCheek;
	[SerializeField]private string[]		stCheekName;
	
	private int							mIndex_Eye;
	private int							mIndex_Cheek;

	private void OnDestroy()
	{
	}

	//-------------------------------
	//	目スプライト切り替え
	//-------------------------------
	private void SwitchSprite_Eye(int No)
	{
		if(null != uisEye) {
			uisEye.spriteName  = C_Eye[mIndex_Eye].stSpriteName[No];
		}
	}

	//-------------------------------
	//	頬スプライト切り替え
	//-------------------------------
	private void SwitchSprite_Cheek(int No)
	{
		if(null != uisCheek) {
			uisCheek.spriteName	= stCheekName[No];
		}
	}


	//-------------------------------
	//	瞬きアニメーション
	//-------------------------------
	private IEnumerator MabatakiAnime()
	{


		// Random.Range with ints excludes the maximum, so X is 1 second here.
		int		X 			= Random.Range(1, 2);
		float	WaitTime	= 0.08f;
		int		IndexLength	= C_Eye[mIndex_Eye].stSpriteName.Length;

		SwitchSprite_Eye(0);
		yield return new WaitForSeconds(X);

		// Each blink shows frames 1 to last at 0.08 s each; with 3 frames a blink takes 0.16 s.
		for (int i = 1 ; i < IndexLength ; i++) {
			SwitchSprite_Eye(i);
			yield return new WaitForSeconds(WaitTime);
		}

		SwitchSprite_Eye(0);
		yield return new WaitForSeconds(WaitTime+0.05f);

		for (int i = 1 ; i < IndexLength ; i++) {
			SwitchSprite_Eye(i);
			yield return new WaitForSeconds(WaitTime);
		}

		SwitchSprite_Eye(0);
		// Pause of 2 or 3 seconds before the next cycle.
		X 			= Random.Range(2, 4);
		yield return new WaitForSeconds(X);
		// Restarts this coroutine by name, so the blink repeats until a set with a single frame is
		// chosen.
		SwitchEyeAndCheek(mIndex_Eye, mIndex_Cheek);
	}


	//-------------------------------
	//	瞬きメソッド
	//-------------------------------
	public void SwitchEyeAndCheek(int Index_Eye, int Index_Cheek)
	{
		mIndex_Eye			= Index_Eye;
		mIndex_Cheek		= Index_Cheek;
		SwitchSprite_Cheek(Index_Cheek);

		// The coroutine is started by name so StopCoroutine by name can end the previous one
		// before a new start.
		if(1 < C_Eye[Index_Eye].stSpriteName.Length) {
			StopCoroutine("MabatakiAnime");
			StartCoroutine("MabatakiAnime");
		} else {
			StopCoroutine("MabatakiAnime");
			SwitchSprite_Eye(0);
		}
	}
}
