// Stand-in for the Unity engine's GameObject and Transform (not Unity's code): tags, activity,
// components, SendMessage, and a translation-only hierarchy.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;

		public string tag { get; set; }
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		internal bool activeInHierarchy
		{
			get { return active && (null == transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake();
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		//シーンファイルと同じく、シリアライズされる文字列は null でなく空にする
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			foreach (FieldInfo f in Serialized(typeof(T))) {
				if (typeof(string) == f.FieldType && null == f.GetValue(c)) {
					f.SetValue(c, string.Empty);
				}
			}
			Attach(c);
			Engine.Wake();
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) {
				Engine.waking.Add((MonoBehaviour)c);
			}
		}

		public void SendMessage(string methodName)
		{
			// A component without the method is skipped silently; Unity by default logs an error
			// when no component receives the message.
			foreach (Component c in components.ToArray()) {
				Engine.Call(c, methodName);
			}
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray()) {
				Engine.Call(c, methodName, true, value);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.Objects.Find(go => go.tag == tag);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}
	}

	public class Transform : Component
	{
		Transform myParent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; }
		public Quaternion rotation { get; set; }

		public Transform()
		{
			localScale = Vector3.one;
		}

		//親を変えてもワールド位置は保つ
		public Transform parent
		{
			get { return myParent; }
			set {
				Vector3 world = position;
				if (null != myParent) { myParent.children.Remove(this); }
				myParent = value;
				if (null != value) { value.children.Add(this); }
				position = world;
			}
		}

		public Vector3 position
		{
			// World position only adds up local positions; Unity also applies the parents'
			// rotation and scale, which this stub stores but ignores.
			get { return null == myParent ? localPosition : myParent.position + localPosition; }
			set { localPosition = null == myParent ? value : value - myParent.position; }
		}

		public Transform FindChild(string name)
		{
			return children.Find(c => c.gameObject.name == name);
		}
	}
}
