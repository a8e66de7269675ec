/// <summary>
/// プレイ画面から結果画面へ渡すデータ（初回参照時に生成）
/// </summary>
public class GameDataManager {
	private static GameDataManager myInstance;
	/// <summary>
	/// Created on first access and then held in a static field, so values set during play still
	/// hold after the results scene loads.
	/// </summary>
	public static GameDataManager Instance{
		get{
			if(myInstance == null){
				myInstance = new GameDataManager();
			}
			return myInstance;
		}
	}

	//結果タイプ（1～6）
	public int	_ResultsNo;
	//パーセンテージ
	public int	_Percentage;
	//シーン移動フラグ（true=白、false=黒でフェードイン）
	public bool	_SceneMoveFlg;
}
