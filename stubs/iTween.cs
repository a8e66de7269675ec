// Stand-in for iTween (not its code): MoveTo with the keys x, y, time, islocal, oncomplete and
// oncompletetarget, moving the object evenly over time of simulated time; Hash; Stop.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	Vector3 from;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = tween.Local ? target.transform.localPosition : target.transform.position;
	}

	//動いているものを全て止める（終了メッセージは送らない）
	public static void Stop()
	{
		for (Object tween; null != (tween = FindObjectOfType(typeof(iTween)));) {
			Destroy(tween);
		}
	}

	bool Local
	{
		get { return args.ContainsKey("islocal") && (bool)args["islocal"]; }
	}

	float Value(string key, float current)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : current;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float time = Value("time", 1f);
		float factor = time > 0 ? System.Math.Min(1f, elapsed / time) : 1f;
		// Only x and y are read here; the real MoveTo also takes z, position, path, easetype and
		// other keys.
		Vector3 to = new Vector3(Value("x", from.x), Value("y", from.y), from.z);
		Vector3 now = new Vector3(from.x + (to.x - from.x) * factor, from.y + (to.y - from.y) * factor, from.z);
		if (Local) {
			transform.localPosition = now;
		} else {
			transform.position = now;
		}
		if (factor >= 1f) {
			Destroy(this);
			if (args.ContainsKey("oncomplete")) {
				GameObject target = (args["oncompletetarget"] as GameObject) ?? gameObject;
				target.SendMessage((string)args["oncomplete"]);
			}
		}
	}
}
