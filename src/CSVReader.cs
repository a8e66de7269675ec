/*
 * Loads the question and results CSV assets once per app run and stores them in static fields on
 * GameManager, so later scenes reuse them. Questions are regrouped into blocks of five rows, each
 * keeping the first two columns.
 */
using UnityEngine;
public class CSVReader : MonoBehaviour
{
	/// <summary>
	/// Rows per question block.
	/// </summary>
	private const int TextLineCount = 5;
	[SerializeField]TextAsset CSV_Question;
	[SerializeField]TextAsset CSV_Results;

	public void Awake()
	{
		// The static flag on GameManager keeps a second reader from loading again.
		if (!GameManager.CSVLoadFlg) {
			CSVLoad ();
			Debug.Log (GetType().FullName + ": Load Text" );
		} else {
			Debug.Log (GetType().FullName + ": Text Already loaded");
		}
	}

	private void CSVLoad()
	{
		string[,] MyTextS = MyLibrary.MyCSVLoad.CSVLoad(CSV_Question, false);
		string[,] MyResults = MyLibrary.MyCSVLoad.CSVLoad(CSV_Results, false);

		GameManager.LoadText = QuestionTextSet(MyTextS);
		GameManager.LoadResultsText = MyResults;
		GameManager.CSVLoadFlg	= true;
	}

	//ロードしたテキスト配列を処理により変動があると考え ロード処理と分離
	private string[,,] QuestionTextSet(string[,] TextS)
	{
		// Leftover rows are dropped: 12 rows give 12 / 5 = 2 blocks, and rows 10 and 11 are not
		// copied.
		string[,,] outputText = new string[((TextS.GetLength(0))/ TextLineCount),TextLineCount ,2];
		int t =0;
		
		for (int i = 0; i < outputText.GetLength(0); i++) 
		{
			for(int y = 0; y < outputText.GetLength(1); y++)
			{
				for (int k = 0; k < 2; k++) 
				{
					// Source row t equals block * 5 + row, so block 1, row 2 reads row 7.
					outputText[i,y,k] = TextS[t,k];
					Debug.Log("outputText[" + i + "," + y + "," + k + "] =" + outputText[i,y,k]);
				}
				t++;
			}
		}
		return outputText;
	}


}
