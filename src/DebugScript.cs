/*
 * Shows used heap and total system memory in a persistent UILabel, refreshed every frame.
 */
using UnityEngine;

public class DebugScript : MonoBehaviour
{
	UILabel Label;
	string str;
	
	/// <summary>
	/// メモリ使用状況表示テキストオブジェクト
	/// </summary>
	public GameObject setobj;
	
	void Awake ()
	{
		DontDestroyOnLoad(this);

		Label = setobj.GetComponent<UILabel>();
	}
	
	void Update () 
	{
		MemoriCheck();
	}
	
	void MemoriCheck()
	{
		// Bytes divided by 1048576 give whole megabytes.
		str = "" + (UnityEngine.Profiler.usedHeapSize / 1048576) + " / " + SystemInfo.systemMemorySize + " MB";
		Label.text = str;
	}
}
