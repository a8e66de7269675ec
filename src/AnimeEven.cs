/*
 * Forwards a cheek index to CharaFaceChange, always using eye set 0.
 */
using UnityEngine;

public class AnimeEven : MonoBehaviour {
	public CharaFaceChange	C_CharaFaceChange;

	public void ChangeCheek(int	Index_Cheek)
	{
		C_CharaFaceChange.SwitchEyeAndCheek(0, Index_Cheek);
	}
}
