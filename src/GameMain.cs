using UnityEngine;

/// <summary>
/// プレイ画面（遊戯の処理本体はこのソースにない）
/// </summary>
public class GameMain : GameManager {
	//遊戯進行フラグ
	public static bool GameMainFlg;
}
