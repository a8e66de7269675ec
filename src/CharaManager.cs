/*
 * Switches the character's standing pose. ChangeCharaStand stops the current animation, resets
 * hands and accessories to a default state, and then, for the chosen type, shows some accessories,
 * sets the right-hand sprite, sets the face through C_CharaFaceChange and plays a named clip.
 */
using UnityEngine;

public class CharaManager : MonoBehaviour 
{

	[SerializeField] EnumCharaTupe DebugCType;
	[SerializeField] bool AnimeDebugFlg;


	public Animation Am;
	public CharaFaceChange C_CharaFaceChange;

	public GameObject goHand_L;
	public GameObject goHand_R;
	public UISprite   uisHand_R;

	public GameObject goHand_Camera;
	/// <summary>
	/// Cases index up to 4, so this array needs at least five non-null entries; the reset loop
	/// calls SetActive on every one.
	/// </summary>
	public GameObject[] goAccessories;


	private void OnValidate()
	{
	}

	void Start()
	{
	}

	//共通・アニメーションストップ
	public void StopAnimation()
	{
		Am.Stop();
	}

	//--立ち絵差し替え
	public void ChangeCharaStand( EnumCharaTupe CharaType)
	{

		// Stopping first means no clip from the previous pose keeps playing while the reset below
		// runs.
		StopAnimation();

		// The reset hides all accessories, shows both hands and hides the camera hand, so each
		// case only turns on what it needs and nothing from the previous type stays visible.
		for ( int i = 0; i < goAccessories.Length; i++)
		{
			//アクセサリーを非表示
			goAccessories[i].SetActive( false);
		}
		
		goHand_L.SetActive( true);

		goHand_R.SetActive( true);
		
		goHand_Camera.SetActive( false);


		// A type with no case here keeps the reset state, plays no clip and leaves the hand sprite
		// and face as they were.
		switch ( CharaType)
		{

		//箱折り
		case EnumCharaTupe.Type_A:
			goAccessories[0].SetActive( true);
			goAccessories[2].SetActive( true);
			uisHand_R.spriteName = "Chara_HandRight_Kibotsu";
			C_CharaFaceChange.SwitchEyeAndCheek( 0, 2);
			Am.Play( "Chara@TyepA");
			break;
			

		//お助け
		case EnumCharaTupe.Type_B:
			uisHand_R.spriteName = "Chara_HandRight";
			C_CharaFaceChange.SwitchEyeAndCheek( 0, 7);

			Am.Play( "Chara@TyepB");
			break;
			
			
			
		case EnumCharaTupe.Type_C:
			goAccessories[1].SetActive( true);
			uisHand_R.spriteName = "Chara_HandRight_Homes";
			C_CharaFaceChange.SwitchEyeAndCheek( 0, 5);

			Am.Play( "Chara@TyepC");
			break;
			
		//かり
		case EnumCharaTupe.Type_D:
			goAccessories[3].SetActive( true);
			uisHand_R.spriteName = "Chara_HandRight_Kari";
			C_CharaFaceChange.SwitchEyeAndCheek( 0, 1);

			Am.Play( "Chara@TyepD");
			break;
			
		//お熱
		case EnumCharaTupe.Type_E:
			uisHand_R.spriteName = "Chara_HandRight_Love";
			C_CharaFaceChange.SwitchEyeAndCheek( 0, 4);

			Am.Play( "Chara@TyepE");
			break;
			
		//用事
		case EnumCharaTupe.Type_F:
			goAccessories[4].SetActive( true);
			uisHand_R.spriteName = "Chara_HandRight";
			C_CharaFaceChange.SwitchEyeAndCheek( 0, 6);

			Am.Play( "Chara@TyepF");
			break;
			
		//--志望動機
		case EnumCharaTupe.Nolmal_Hand1:
			uisHand_R.spriteName = "Chara_HandRight";
			C_CharaFaceChange.SwitchEyeAndCheek( 0, 1);

			Am.Play( "Chara@Normal1");
			break;

		//カメラ持ち
		case EnumCharaTupe.Camera_Hand:

			// Camera_Hand swaps both hands for the camera object. The hand sprite is left
			// unchanged because the hand is hidden.
			goHand_L.SetActive( false);
			
			goHand_R.SetActive( false);
			
			goHand_Camera.SetActive( true);

			C_CharaFaceChange.SwitchEyeAndCheek( 0, 3);

			Am.Play( "Chara@Camera");
			break;

		//テレビ側歩道向け
		case EnumCharaTupe.Dezikame_Hand:
			uisHand_R.spriteName = "Chara_HandRight_Video";

			C_CharaFaceChange.SwitchEyeAndCheek( 0, 5);

			Am.Play( "Chara@Dezikame");
			break;

		//テレビ(テロップ)向け
		case EnumCharaTupe.TEL_Hand:
			uisHand_R.spriteName = "Chara_HandRight_Tell";

			C_CharaFaceChange.SwitchEyeAndCheek( 0, 4);
			
			Am.Play( "Chara@TEL");
			break;
		
		}

	}


}
