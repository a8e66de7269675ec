/*
 * Static helpers shared by the game: half-up rounding, float GCD and truncation, creating prefabs
 * or Resources assets under a parent with a set scale and position, loading clips from the Audio
 * folder, setting sprite depth, rotation and alpha fades, wiring a button component, clearing
 * object properties by reflection, swapping @ for line breaks, and parsing CSV text into a 2D
 * string array. The CSV path runs CSVLoad into SplitCsvGrid, which calls SplitCsvLine twice per
 * line: once to size the array and once to fill it.
 */
using UnityEngine;
using System.Linq;

namespace MyLibrary
{
	//　汎用データタイプ
	public class MyDataType : MonoBehaviour
	{
		// ステージ中のアイテムの階層深さ
		public const int STAGE_OBJ_ZOOM_DEPTH = 50;
		// アイテムポケットのアイテム表示の階層深さ
		public const int ITEM_ICON_ZOOM_DEPTH = 100;

		//　ドアの鍵の保有数
		public static int _intDoorKeyNum = 0;
	}

	public class MyMethod : MonoBehaviour
	{	
		/// <summary>
		/// Rounds half away from zero at iDigits decimals: 1.25 with 1 digit gives 12.5 + 0.5 = 13,
		/// then 1.3; -1.25 takes the Ceiling branch, giving -13 and then -1.3. Zero also takes the
		/// Ceiling branch and stays zero.
		/// </summary>
		public static double ToHalfAdjust( double dValue, int iDigits )
		{
			double iCoe = System.Math.Pow( 10, iDigits );
			return dValue > 0 ? System.Math.Floor( ( dValue * iCoe ) + 0.5 ) / iCoe :
				System.Math.Ceiling( ( dValue * iCoe ) - 0.5 ) / iCoe;
		}

		/// <summary>
		/// オブジェクトのインスタンス化(親、大きさ、）
		/// </summary>
		/// <param name="">有り,大きさ,位置</param>
		public static void _ObjectInstanceStart(GameObject goInstObj,Transform ParentTransform,Vector3 v3Scale,Vector3 v3Pos)
		{
			// The void overloads keep no reference to the copy; the Retrun overloads return it for
			// callers that need it.
			GameObject Instobj = Instantiate(goInstObj)as GameObject;
			setParrent(ref Instobj,ref ParentTransform,v3Scale,v3Pos);
			Instobj = null;
		}
		/// <summary>
		/// オブジェクトのインスタンス化（親、）
		/// </summary>
		/// <param name="">有り,大きさ,位置</param>
		public static void _ObjectInstanceStart(GameObject goInstObj,Transform ParentTransform)
		{
			GameObject Instobj = Instantiate(goInstObj)as GameObject;
			setParrent(ref Instobj,ref ParentTransform,Vector3.one,Vector3.zero);
			Instobj = null;
		}
		/// <summary>
		/// オブジェクトのインスタンス化(親、大きさ、）
		/// </summary>
		/// <param name="">有り,大きさ,位置</param>
		public static GameObject _ObjectInstanceStartRetrun(GameObject goInstObj,Transform ParentTransform,Vector3 v3Scale,Vector3 v3Pos)
		{
			GameObject Instobj = Instantiate(goInstObj)as GameObject;
			setParrent(ref Instobj,ref ParentTransform,v3Scale,v3Pos);
			
			return Instobj;
		}
		/// <summary>
		/// オブジェクトのインスタンス化（親、）
		/// </summary>
		/// <param name="">有り,大きさ,位置</param>
		public static GameObject _ObjectInstanceStartRetrun(GameObject goInstObj,Transform ParentTransform)
		{
			GameObject Instobj = Instantiate(goInstObj)as GameObject;
			setParrent(ref Instobj, ref ParentTransform, Vector3.one, Vector3.zero);
			
			return Instobj;
		}
		/// <summary>
		/// オブジェクトのインスタンス化(親、大きさ、位置）
		/// </summary>
		/// <param name="">有り,大きさ,位置</param>
		public static void _ObjectInstanceStart(string ResLoadName,Transform ParentTransform,Vector3 v3Scale,Vector3 v3Pos)
		{
			// Loads the asset by its Resources path, such as Effect/Effect_White from
			// MoveAnimeManager, then copies it and casts the copy to GameObject.
			GameObject Instobj = Instantiate(Resources.Load(ResLoadName)) as GameObject;
			setParrent(ref Instobj,ref ParentTransform,v3Scale,v3Pos);
			Instobj = null;
		}
		/// <summary>
		/// オブジェクトのインスタンス化（親のみ）
		/// </summary>
		/// <param name="">有り,大きさ,位置</param>
		public static void _ObjectInstanceStart(string ResLoadName,Transform ParentTransform)
		{
			GameObject Instobj = Instantiate(Resources.Load(ResLoadName)) as GameObject;
			setParrent(ref Instobj, ref ParentTransform, Vector3.one, Vector3.zero);
			Instobj = null;
		}
		/// <summary>
		/// オブジェクトのインスタンス化（親、大きさ、位置）
		/// </summary>
		/// <param name="">有り,大きさ,位置</param>
		public static GameObject _ObjectInstanceStartRetrun(string ResLoadName,Transform ParentTransform,Vector3 v3Scale,Vector3 v3Pos)
		{
			GameObject Instobj = Instantiate(Resources.Load(ResLoadName)) as GameObject;
			setParrent(ref Instobj,ref ParentTransform,v3Scale,v3Pos);
			
			return Instobj;
		}
		/// <summary>
		/// オブジェクトのインスタンス化（親、位置）
		/// </summary>
		/// <param name="">有り,大きさ,位置</param>
		public static GameObject _ObjectInstanceStartRetrun(string ResLoadName,Transform ParentTransform)
		{
			GameObject Instobj = Instantiate(Resources.Load(ResLoadName)) as GameObject;
			setParrent(ref Instobj, ref ParentTransform, Vector3.one, Vector3.zero);
			
			return Instobj;
		}

		/// <summary>
		/// AudioClip読み込み
		/// </summary>
		/// <param name="AudioName">Audio →使用したいAudioClip名</param>
		/// <returns>AudioClip</returns>
		public static AudioClip _AudioClipLoadRetrun(string AudioName)
		{
			// Names are looked up under Resources/Audio, so callers pass a bare clip name.
			AudioClip audioClip;
			audioClip = Resources.Load("Audio/" + AudioName) as AudioClip;
			
			return audioClip;
		}
		
		public static void setParrent(ref GameObject goChild,ref GameObject goParrent,Vector3 v3Scale,Vector3 v3Pos)
		{
			// Scale and position are set after parenting, so both are relative to the new parent.
			goChild.transform.parent = goParrent.transform;
			goChild.transform.localScale = v3Scale;
			goChild.transform.localPosition = v3Pos;
		}
		
		/// <summary>
		/// Same as the GameObject overload but takes the parent transform directly; every create
		/// helper above uses this overload.
		/// </summary>
		public static void setParrent(ref GameObject goChild,ref Transform TfParrent,Vector3 v3Scale,Vector3 v3Pos)
		{
			goChild.transform.parent = TfParrent;
			goChild.transform.localScale = v3Scale;
			goChild.transform.localPosition = v3Pos;
		}

		/// <summary>
		///オブジェクトの深度変更
		/// </summary>
		/// <param name="goObject">オブジェクト</param>
		/// <param name="intDepth">深度の値</param>
		public static void _setDepth(ref GameObject goObject,int intDepth)
		{
			// An object without a UISprite is left unchanged.
			if(null != goObject.GetComponent<UISprite>()){
				goObject.GetComponent<UISprite>().depth = intDepth;
			}
		}
		/// <summary>
		///クリック時のスクリプトアタッチ
		/// </summary>
		/// <param name="goTargetObj">アタッチするUIObject</param>
		/// <param name="strFuncName">espFuncName enumFunction参照</param>
		/// <param name="strArgument">UIObject_move_tweenを使用する場。オブジェクト名を入れる</param>
		/// <param name="arrFlg">UIObject_move_tween使用時必須。移動先判定用</param>
		public static void _setGbm(ref GameObject goTargetObj,string strFuncName,string strArgument = "",int intArgument = 0,bool arrFlg = false,bool DoNotUseflags = false)
		{
			
			// A null name returns before anything is touched; otherwise the target must carry a
			// GameButtonManager.
			if(strFuncName == null) return;
			
			GameButtonManager Gbm = goTargetObj.GetComponent<GameButtonManager>();
			Gbm.functionName = strFuncName;
			Gbm.strArgument = strArgument;
			Gbm.intArgument = intArgument;
			Gbm.arrFlg = arrFlg;
			Gbm.DoNotUseflags = DoNotUseflags;
			Gbm = null;
		}

		/// <summary>
		/// オブジェクトのプロパティを破棄します。
		/// </summary>
		/// <param name="TargetClass">ターゲットクラス
		/// MaterialAttachの場合
		/// MyMethod._InstantiateObjectSDestroy(ref MaterialAttach,new string[]{"goEffect","goObject"});
		/// または
		/// MyMethod._InstantiateObjectSDestroy(ref MaterialAttach);
		/// ここでMaterialAttachはMaterialAttach型で他はstring型
		/// </param>
		public static void _InstantiateObjectSDestroy<T>(ref T TargetClass,params string[] PropertyName)
		{
			// Only the type's public properties are read; fields are not covered.
			System.Reflection.PropertyInfo[] pis = TargetClass.GetType().GetProperties();
			//プロパティ名指定なし時
			if(PropertyName.Length == 0){
				foreach (System.Reflection.PropertyInfo pi in pis)
				{
					if(null != pi.GetValue(TargetClass,null)){
						if(typeof(GameObject) == pi.PropertyType && null != pi){
							Destroy(pi.GetValue(TargetClass,null)as GameObject);
						}
						pi.SetValue(TargetClass, null, null);
					}
				}
			} else {
				// 指定プロパティ名の数だけ繰り返す
				foreach (string PPName in PropertyName) {
					foreach (System.Reflection.PropertyInfo pi in pis)
					{
						if(pi.Name == PPName){
							if(null != pi.GetValue(TargetClass,null)){
								if(typeof(GameObject) == pi.PropertyType && null != pi){
									Destroy(pi.GetValue(TargetClass,null)as GameObject);
								}
								pi.SetValue(TargetClass, null, null);
							}
							break;
						}
					}
				}
			}
			
		}
		
		/// <summary>
		/// 最大公約数の求め方
		/// </summary>
		/// <returns>The common divisor.</returns>
		/// <param name="DataA">Data a.</param>
		/// <param name="DataB">Data b.</param>
		public static float GreatestCommonDivisor( float DataA,float DataB)
		{
			//値を入れ替える
			if (DataA < DataB){
				// Swapping puts the larger value first.
				float tmp;
				tmp = DataA;
				DataA = DataB;
				DataB = tmp;
			}
			
			float rest;
			
			while (true)
			{
				// Euclid's algorithm with a float remainder: 18 and 12 give 18 % 12 = 6, then 12 %
				// 6 = 0, so the result is 6.
				rest = DataA % DataB;
				
				if (rest == 0){
					break;
				}else{
					DataA = DataB;
					DataB = rest;
				}
			}
			
			return DataB;
		}
	
		/// <summary>
		/// tweenAlpha
		/// </summary>
		/// <param name="TalgetObj">ターゲット</param>
		/// <param name="fDtime">再生時間</param>
		/// <param name="fFrom">開始アルファ</param>
		/// <param name="fTo">終了アルファ</param>
		public static void _setTweenAlpha(ref GameObject TalgetObj,float fDtime = 1.0f,float fFrom = 1.0f,float fTo = 0)
		{
			//アタッチ取得
			TweenAlpha TA = TalgetObj.GetComponent<TweenAlpha>();
			
			// Adds a TweenAlpha when the object has none, so any GameObject can be faded.
			if(null == TA)
			{
				TalgetObj.AddComponent<TweenAlpha>();
				TA = TalgetObj.GetComponent<TweenAlpha>();
			}
			
			// Rewinds the tweener before the new range and duration are set, so each call starts
			// the fade from its beginning.
			TA.ResetToBeginning();
			
			TA.from = fFrom;
			TA.to = fTo;
			TA.style = UITweener.Style.Once;
			TA.duration = fDtime;
			
			//アニメション再生
			TA.Play();
		}
		
		/// <summary>
		/// 小数の切り捨て
		/// </summary>
		/// <returns>The round down.</returns>
		/// <param name="fValue">Base value.</param>
		/// <param name="iDigits">Digits.</param>
		public static float FloatRoundDown(float fValue, int iDigits)
		{
			// Truncates toward negative infinity: 1.239 with 2 digits gives Floor(123.9) = 123,
			// then 1.23; -1.231 gives Floor(-123.1) = -124, then -1.24.
			double coeff = System.Math.Pow(10.0f, iDigits);  // coeff: 10/100
			return (float) (System.Math.Floor(fValue * coeff) / coeff);
		}
		
		//オブジェクトの角度設定
		public static void _setLocalRotate(ref GameObject goObj,Vector3 v3Rotate)
		{
			// Sets the world rotation, not localRotation, from Euler angles in degrees.
			goObj.transform.rotation = Quaternion.Euler( v3Rotate );
		}

		/// <summary>
		/// 置換テキスト
		/// </summary>
		/// <returns>置換後テキスト</returns>
		/// <param name="stText">置換前テキスト</param>
		public static string _TextReplacement(string stText,char TargetText = '@')
		{
			string stReplace = string.Empty;
			// Empty input returns empty; otherwise each @ (or the given char) becomes a newline,
			// as ResultChange needs for its result text.
			if(string.Empty != stText){
				stReplace = stText.Replace(TargetText, '\n');
			}
			return stReplace;
		}
	}

	public class MyCSVLoad : MonoBehaviour
	{
		public static string[,] CSVLoad(TextAsset CsvText,bool DebugFlg = false)
		{

			// CSVファイルからすべての表形式テキストデータを文字列に取り込みます。
			string[,] data = SplitCsvGrid(CsvText.text);
			
			return data;
		}
		
		private static string[,] SplitCsvGrid(string csvText)
		{
			// Splits on the newline character only; a trailing carriage return is left out by
			// SplitCsvLine's patterns.
			string[] lines = csvText.Split("\n"[0]);
			
			// 先に保存数を取得しておき、後で初期化する
			int size = 0;
			// The column count is that of the widest row.
			for(int i = 0; i < lines.Length; i++) {
				string[] row = SplitCsvLine(lines[i]);
				size = Mathf.Max(size, row.Length);
			}
			
			// For "a,b\nc,d\n" the split gives 3 pieces and a 4 x 2 array, and rows 0 and 1 are
			// filled. The empty piece after a final newline has no fields, so the last row loads
			// with or without it. Cells that are not filled stay null.
			string[,] outputTxt = new string[lines.Length + 1, size];
			for (int y = 0; y < lines.Length; y++) {
				
				// 行ごとのデータを加工
				string[] row = SplitCsvLine(lines[y]);
				
				for (int x = 0; x < row.Length; x++) {
					outputTxt[y, x] = row[x];
					// Turns each doubled quote inside a field back into a single quote.
					outputTxt[y, x] = outputTxt[y, x].Replace("\"\"", "\"");
				}
			}
			
			return outputTxt;
		}

		// CSVの行を解析します
		private static string[] SplitCsvLine(string line)
		{
			// Each match is one field plus an optional trailing comma. The three alternatives
			// match an empty field before a comma or line end, a quoted field that may hold commas
			// and doubled quotes, and a plain run without commas. ExplicitCapture makes x group 1,
			// so a,"b,c",d yields a, then b,c, then d.
			return
				(from System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(line,
				                                                                                             @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)",
				                                                                                             System.Text.RegularExpressions.RegexOptions.ExplicitCapture)
					select m.Groups[1].Value).ToArray();
		}
	}
}
