/*
 * Sends a configured message to a target when a game button is clicked. The target is found by tag
 * for AppManager or MainPanel, or left as assigned for ObjectSelect. With DoNotUseflags set the
 * click acts even when BtnActController.GameButtonFlg is false; otherwise the flag must be true.
 * Unlike AppButtonManager, clicking does not clear any flag.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
[RequireComponent(typeof(BoxCollider))]
public class GameButtonManager : MonoBehaviour {
	[HideInInspector]
    public enum enumTargetType
	{
		AppManager,
		MainPanel,
		/// <summary>
		/// No lookup is done for this type; the inspector-assigned TargetObj is used.
		/// </summary>
		ObjectSelect
	}

	[HideInInspector]
	public enumTargetType TargetType;
	[HideInInspector]
    public GameObject	TargetObj;
	[HideInInspector]
    public bool			ArgumentUseFlg;

	[HideInInspector]
    public string	functionName;
	[HideInInspector]
    public string	strArgument;
	[HideInInspector]
    public int		intArgument;
	[HideInInspector]
	public bool		arrFlg;

	[HideInInspector]
	public bool		DoNotUseflags;	//true=BtnActController.GameButtonFlgが false の時でも呼ぶ

	private void OnClick()
	{
		if (DoNotUseflags) {
			if (string.Empty == functionName) { return; }
			
			switch(TargetType) {
			case enumTargetType.AppManager:
				// The tag lookup replaces TargetObj on every click.
				TargetObj = GameObject.FindGameObjectWithTag("AppManager");
				break;
			case enumTargetType.MainPanel:
				TargetObj = GameObject.FindGameObjectWithTag("MainPanel");
				break;
			}
			if (null != TargetObj) {
				if (ArgumentUseFlg) {
					// The array form sends a string[] with intArgument as text first and
					// strArgument second, for example { "3", "abc" }.
					if(arrFlg && "" != strArgument){
						string[] strArray;
						string intStr = intArgument.ToString();
						strArray = new string[] { intStr, strArgument };
						TargetObj.SendMessage(functionName, strArray);
					}else if (strArgument != "") {
						Debug.Log("TargetObj=" + TargetObj);
						Debug.Log("functionName=" + functionName + "  strArgument=" + strArgument);
						TargetObj.SendMessage(functionName, strArgument);
					} else {
						// With ArgumentUseFlg set and no string argument, the integer is sent,
						// even when it is 0.
						TargetObj.SendMessage(functionName, intArgument);
					}
				} else {
					TargetObj.SendMessage(functionName);
				}
			}
		}else if (BtnActController.GameButtonFlg) {
			if (string.Empty == functionName) { return; }
			
			switch(TargetType) {
			case enumTargetType.AppManager:
				TargetObj = GameObject.FindGameObjectWithTag("AppManager");
				break;
			case enumTargetType.MainPanel:
				TargetObj = GameObject.FindGameObjectWithTag("MainPanel");
				break;
			}
			if (null != TargetObj) {
				if (ArgumentUseFlg) {
					if(arrFlg && "" != strArgument){
						string[] strArray;
						string intStr = intArgument.ToString();
						strArray = new string[] { intStr, strArgument };
						TargetObj.SendMessage(functionName, strArray);
					}else if (strArgument != "") {
						Debug.Log("TargetObj=" + TargetObj);
						Debug.Log("functionName=" + functionName + "  strArgument=" + strArgument);
						TargetObj.SendMessage(functionName, strArgument);
					} else {
						TargetObj.SendMessage(functionName, intArgument);
					}
				} else {
					TargetObj.SendMessage(functionName);
				}
			}
		}
	}
}
