// Stand-in for the Unity engine's Object, Component and MonoBehaviour (not Unity's code):
// Instantiate, Destroy, DontDestroyOnLoad, coroutines and Invoke as the scripts use them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		//子とコンポーネントごと複製する。元の階層を指すフィールドは複製を指す
		public static Object Instantiate(Object original)
		{
			if (null == original) {
				throw new System.ArgumentException("The Object you want to instantiate is null.");
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied here, and a component gives an InvalidCastException;
			// Unity's Instantiate also takes a component and returns the copy's matching
			// component.
			GameObject copy = Copy((GameObject)original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			Engine.Wake();
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components) {
				if (!(c is Transform)) {
					Component part = (Component)System.Activator.CreateInstance(c.GetType(), true);
					copy.Attach(part);
					map[c] = part;
				}
			}
			foreach (Transform child in original.transform.children) {
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Serialized(from.GetType())) {
				f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		//シリアライズされるフィールド（public か [SerializeField]）
		internal static List<FieldInfo> Serialized(System.Type type)
		{
			List<FieldInfo> found = new List<FieldInfo>();
			for (System.Type t = type; t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsPublic || f.IsDefined(typeof(SerializeField))) { found.Add(f); }
				}
			}
			return found;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object copy;
			if (value is Object && map.TryGetValue((Object)value, out copy)) { return copy; }
			// Only direct references and arrays of Object are remapped here; Unity also remaps
			// references held in serialized lists.
			Object[] list = value as Object[];
			if (null == list) { return value; }
			list = (Object[])list.Clone();
			for (int i = 0; i < list.Length; i++) {
				list[i] = (Object)Remap(list[i], map);
			}
			return list;
		}

		public static void Destroy(Object obj)
		{
			if (null == obj || obj.destroyed) { return; }
			// Destroy acts at once here, calling OnDestroy and removing the object; Unity waits
			// until after the current Update loop.
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (null == go) {
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				Destroyed(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				Destroy(child.gameObject);
			}
			foreach (Component c in go.components) {
				c.destroyed = true;
				Destroyed(c);
			}
			go.transform.parent = null;
			Engine.objects.Remove(go);
		}

		static void Destroyed(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (null != b && b.awake) {
				Engine.Call(b, "OnDestroy");
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static Object FindObjectOfType(System.Type type)
		{
			foreach (GameObject go in Engine.Objects) {
				Component found = go.components.Find(c => type.IsInstanceOfType(c));
				if (null != found) { return found; }
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake;
		internal bool started;

		internal bool Live
		{
			get { return awake && !destroyed && gameObject.activeInHierarchy; }
		}

		public void StartCoroutine(string methodName)
		{
			Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine, null);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopRoutines(this, methodName, null);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Engine.StopRoutines(this, null, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.StartRoutine(this, Delay(methodName, time), "Invoke " + methodName);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.StopRoutines(this, "Invoke " + methodName, null);
		}

		IEnumerator Delay(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
