// Stand-in for the Unity engine's player loop (the host's side, not Unity API): runs frames of
// simulated time, sends the engine's messages by name, runs coroutines and loads scenes through
// the host's scene builder.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		//1フレームの時間（秒）
		internal const float FrameTime = 0.02f;

		//ホストの設定：シーン構築、画面サイズ、言語、押されているキー
		public static System.Action<string> SceneBuilder;
		public static int ScreenWidth;
		public static int ScreenHeight;
		public static SystemLanguage Language;
		public static HashSet<KeyCode> Keys = new HashSet<KeyCode>();

		internal static double now;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> waking = new List<MonoBehaviour>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(System.Type, string), MethodInfo[]> methods = new Dictionary<(System.Type, string), MethodInfo[]>();
		static int frame;
		static bool inFrame;
		static bool building;
		static string nextLevel;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public double wakeAt;
			public int frame;
			public bool done;
		}

		//Resources.Load で返すアセットを登録
		public static void Register(string path, Object asset)
		{
			assets[path] = asset;
		}

		//シーン中のアクティブなオブジェクト
		public static List<GameObject> Objects
		{
			get { return objects.FindAll(go => go.activeInHierarchy); }
		}

		public static void Run(float seconds)
		{
			for (int n = (int)System.Math.Round(seconds / FrameTime); n > 0; n--) {
				Frame();
			}
		}

		public static void Frame()
		{
			// Each frame advances simulated time by exactly 0.02 s, unlike Unity, where the step
			// follows real time.
			now += FrameTime;
			frame++;
			inFrame = true;
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour b in live) {
				if (b.Live && !b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
			Each(live, "Update");
			foreach (Routine r in routines.ToArray()) {
				if (!r.done && r.frame < frame && now + 1e-6 >= r.wakeAt && r.owner.Live) {
					Step(r);
				}
			}
			routines.RemoveAll(r => r.done || r.owner.destroyed);
			Each(live, "LateUpdate");
			// OnGUI is sent once per frame here; Unity calls it once per GUI event, usually
			// several times a frame.
			Each(live, "OnGUI");
			inFrame = false;
			if (null != nextLevel) {
				string level = nextLevel;
				nextLevel = null;
				Load(level);
			}
		}

		public static void Quit()
		{
			Each(Behaviours(), "OnApplicationQuit");
		}

		//フレーム中ならフレームの終わりに、フレームの外なら今すぐ読み込む
		internal static void Load(string level)
		{
			if (inFrame) {
				nextLevel = level;
				return;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (null == go.transform.parent && !go.kept) {
					Object.Destroy(go);
				}
			}
			building = true;
			SceneBuilder(level);
			building = false;
			Debug.Log("LoadLevel: " + level);
			Wake();
		}

		//追加された順に、アクティブなものから Awake を呼ぶ
		internal static void Wake()
		{
			if (building) { return; }
			for (int i = 0; i < waking.Count; i++) {
				MonoBehaviour b = waking[i];
				if (b.destroyed) {
					waking.RemoveAt(i--);
				} else if (b.gameObject.activeInHierarchy) {
					waking.RemoveAt(i);
					b.awake = true;
					Call(b, "Awake");
					i = -1;
				}
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			Routine r = new Routine { owner = owner, body = body, name = name };
			routines.Add(r);
			Step(r);
		}

		internal static void StopRoutines(MonoBehaviour owner, string name, IEnumerator body)
		{
			foreach (Routine r in routines) {
				if (r.owner == owner && (null == body ? r.name == name : r.body == body)) {
					r.done = true;
				}
			}
		}

		static void Step(Routine r)
		{
			r.frame = frame;
			if (!r.body.MoveNext()) {
				r.done = true;
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeAt = now + (null == wait ? 0 : wait.seconds);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in Objects) {
				foreach (Component c in go.components) {
					MonoBehaviour b = c as MonoBehaviour;
					if (null != b && b.awake) { live.Add(b); }
				}
			}
			return live;
		}

		static void Each(List<MonoBehaviour> live, string message)
		{
			foreach (MonoBehaviour b in live) {
				if (b.Live) { Call(b, message); }
			}
		}

		//名前でメソッドを呼ぶ（アクセス修飾子は問わない）。値を取るメソッドには値を渡す
		internal static object Call(object target, string name, bool hasValue = false, object value = null)
		{
			MethodInfo[] found = Find(target.GetType(), name);
			if (0 == found.Length) { return null; }
			MethodInfo m = System.Array.Find(found, x => x.GetParameters().Length == (hasValue ? 1 : 0)) ?? found[0];
			// An exception from a called method leaves Frame with its original stack trace and
			// stops the run; Unity logs exceptions thrown in its messages and goes on.
			try {
				return m.Invoke(target, 0 == m.GetParameters().Length ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		//派生クラスで同名のメソッドがあれば、基底クラスのものは隠れる
		static MethodInfo[] Find(System.Type type, string name)
		{
			MethodInfo[] found;
			if (!methods.TryGetValue((type, name), out found)) {
				found = new MethodInfo[0];
				for (System.Type t = type; null != t && 0 == found.Length; t = t.BaseType) {
					found = System.Array.FindAll(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == name);
				}
				methods[(type, name)] = found;
			}
			return found;
		}
	}
}
