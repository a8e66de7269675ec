/*
 * Sends a configured message to a target when an animation ends and then, by default, destroys its
 * own object. The target falls back to the "MainPanel" object when none is assigned.
 */
using UnityEngine;

public class EndAnimeTarget : MonoBehaviour {
	public GameObject	TargetObj;

	//終了後に呼ばれるイベント
	public string		stEndEvent;

	//Destroyするかしないか
	public bool			blDestroyFlg	= true;

	private void Awake()
	{
		if(null == TargetObj) {
			TargetObj = GameObject.FindGameObjectWithTag("MainPanel");
		}
	}


	public void EndEvent()
	{
		// An empty event name skips the message but still allows the destroy.
		if(0 != stEndEvent.Length) {
			TargetObj.SendMessage(stEndEvent);
		}

		if (blDestroyFlg) {
			Destroy(gameObject);
		}
	}

	public void EndEvent_SetString( string EndEvent)
	{
		TargetObj.SendMessage(EndEvent);

		if (blDestroyFlg) {
			Destroy(gameObject);
		}
	}
}
