// Stand-in for the Unity engine's services and built-in components (not Unity's code). What a
// phone would show the player (a URL opened, a sound or an animation played) is printed as a line.

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage
		{
			get { return Engine.Language; }
		}

		//端末のブラウザで開く
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		public static void LoadLevel(string name)
		{
			Engine.Load(name);
		}
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Engine.Keys.Contains(key);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object asset;
			return Engine.assets.TryGetValue(path, out asset) ? asset : null;
		}

		/// <summary>
		/// Does nothing in this stub; Unity frees the assets that nothing references any more.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and returns the text unchanged, unlike Unity, where it returns what the
		/// player has typed into the field.
		/// </summary>
		public static string TextField(Rect position, string text)
		{
			return text;
		}
	}

	public static class Profiler
	{
		public static uint usedHeapSize
		{
			get { return (uint)System.GC.GetTotalMemory(false); }
		}
	}

	public static class SystemInfo
	{
		public static int systemMemorySize
		{
			get { return (int)(System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / 1048576); }
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		bool playing;
		double end;

		public bool isPlaying
		{
			get { return playing && (loop || Engine.now < end); }
		}

		public void Play()
		{
			playing = true;
			end = Engine.now + clip.length;
			Debug.Log("Play sound: " + clip.name + " (volume " + volume + ")");
		}

		public void Stop()
		{
			if (isPlaying) {
				Debug.Log("Stop sound: " + clip.name);
			}
			playing = false;
		}
	}

	public class Animation : Component
	{
		public void Play(string animation)
		{
			Debug.Log("Play animation: " + animation);
		}

		/// <summary>
		/// Empty in this stub; Unity's Animation.Stop stops every animation playing on the object.
		/// </summary>
		public void Stop()
		{
		}
	}

	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;

		//タグ MainCamera のアクティブなカメラ
		public static Camera main
		{
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return null == go ? null : go.GetComponent<Camera>();
			}
		}

		//描画系は作らないので、ワールド座標がそのまま画面のピクセル
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position;
		}
	}

	public class BoxCollider : Component
	{
	}
}
