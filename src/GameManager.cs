/*
 * Holds static game state shared across scenes: the loaded CSV text, whether it has been loaded,
 * and whether play is in progress. Derived classes use its protected methods to change the
 * character pose through a CharaManager found by tag, and anyone can spawn a black overlay that
 * fades in or out.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Rows per question block, the same grouping CSVReader uses.
	/// </summary>
	public const int TextLineCount = 5;
	/// <summary>
	/// Static, so only the first Awake in the app run sets GamePlayFlg.
	/// </summary>
	private static bool	GameManagerInitFlg;
	/// <summary>
	/// Set by CSVReader after loading; LoadText is indexed [question, row, column].
	/// </summary>
	public static bool	CSVLoadFlg;
	public static string[,,] LoadText;
	public static string[,] LoadResultsText;
	public static bool GamePlayFlg = false;		//遊戯中フラグ

	//GetCharaTag_or_Animation > ランダム / 指定の処理インスタンスはこちら
	private CharaManager	C_CharaManager;

	//問題文、選択肢の絵インスタンス
	protected void GetCharaTag_or_AnimationChange(EnumCharaTupe EnumType)
	{
		if (null == C_CharaManager) {
			// The CharaManager is looked up once and reused.
			C_CharaManager = GameObject.FindGameObjectWithTag("Chara").GetComponent<CharaManager>();
		}
		C_CharaManager.ChangeCharaStand(EnumType);
	}

	//チャレンジ画面立ち絵のみの処理インスタンスはこちら
	protected void GetCharaTag_or_AnimationChange()
	{
		int	Max = 4;	//乱数用の最大値（※追加したらコメント欠かず直して下さい）
		// The maximum is exclusive, so Ran is 1 to 4, one per case below.
		int	Ran = Random.Range(1, Max+1);
		if (null == C_CharaManager) {
			C_CharaManager = GameObject.FindGameObjectWithTag("Chara").GetComponent<CharaManager>();
		}

		switch (Ran) {
		case 1:	C_CharaManager.ChangeCharaStand(EnumCharaTupe.Nolmal_Hand1);	break;
		case 2:	C_CharaManager.ChangeCharaStand(EnumCharaTupe.Camera_Hand);		break;
		case 3:	C_CharaManager.ChangeCharaStand(EnumCharaTupe.Dezikame_Hand);	break;
		case 4:	C_CharaManager.ChangeCharaStand(EnumCharaTupe.TEL_Hand);		break;
		}
	}

	public void Awake()
	{
		if (!GameManagerInitFlg) {
			Debug.Log("GameManager >> GameInit");
			GamePlayFlg = true;
			GameManagerInitFlg = true;
		}
	}

	public static void Brack_IN()
	{
		if(null != GameObject.FindGameObjectWithTag("EffectPanel")) {
		GameObject	goTemoPbj	= MyLibrary.MyMethod._ObjectInstanceStartRetrun( "Effect/Effect_Brack", GameObject.FindGameObjectWithTag("EffectPanel").transform);
		// Alpha goes from 1 to 0 over 0.8 s, revealing the screen.
		MyLibrary.MyMethod._setTweenAlpha( ref goTemoPbj, 0.8f, 1f, 0.0f);
		// The overlay is set to remove itself once its EndEvent runs.
		goTemoPbj.GetComponent<EndAnimeTarget>().blDestroyFlg	= true;
		goTemoPbj	= null;
		}
	}

	public static void Brack_OUT()
	{
		if(null != GameObject.FindGameObjectWithTag("EffectPanel")) {
		GameObject	goTemoPbj	= MyLibrary.MyMethod._ObjectInstanceStartRetrun( "Effect/Effect_Brack", GameObject.FindGameObjectWithTag("EffectPanel").transform);
		// Alpha goes from 0 to 1 over 0.8 s, covering the screen.
		MyLibrary.MyMethod._setTweenAlpha( ref goTemoPbj, 0.8f, 0f, 1f);
		goTemoPbj.GetComponent<EndAnimeTarget>().blDestroyFlg	= true;
		goTemoPbj	= null;
		}
	}
}
