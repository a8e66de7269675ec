// The device's part of the game (not Unity API): starts the engine on SceneTop, then reads one
// command a line: tap NAME, key NAME, wait SECONDS, show, quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Picks the language from the first argument, builds and loads SceneTop, then passes each
	/// trimmed input line to Command until input ends or a line reads quit. Engine.Quit then sends
	/// OnApplicationQuit.
	/// </summary>
	public static void Main(string[] args)
	{
		SystemLanguage language = SystemLanguage.Japanese;
		// TryParse overwrites language even when it fails, so it is set back to Japanese here;
		// with no argument the default simply stays.
		if (0 < args.Length && !Enum.TryParse(args[0], out language)) {
			Console.WriteLine("unknown language, Japanese taken: " + args[0]);
			language = SystemLanguage.Japanese;
		}
		Scenes.Start(language);
		string line;
		while (null != (line = Console.ReadLine()) && "quit" != line.Trim()) {
			Command(line.Trim());
		}
		Engine.Quit();
	}

	public static void Command(string line)
	{
		// Splitting into at most two parts keeps the rest of the line as one name, so "tap Close
		// Button" gives the name "Close Button".
		string[] words = line.Split(' ', 2);
		string name = 1 < words.Length ? words[1].Trim() : "";
		KeyCode key;
		float seconds;
		// Only active objects are searched and the first match wins; a tap on a name that matches
		// nothing falls through to the unknown message.
		GameObject target = Engine.Objects.Find(go => go.name == name);
		if ("tap" == words[0] && null != target) {
			//NGUI がタッチされたオブジェクトに送る
			target.SendMessage("OnClick");
			Engine.Frame();
		} else if ("key" == words[0] && Enum.TryParse(name, out key)) {
			// The key counts as held for exactly one frame, then is released.
			Engine.Keys.Add(key);
			Engine.Frame();
			Engine.Keys.Remove(key);
		} else if ("wait" == words[0] && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// Run rounds to whole frames of 0.02 s, so "wait 1" runs 50 frames.
			Engine.Run(seconds);
		} else if ("show" == line) {
			Show();
		} else if ("" != line) {
			Console.WriteLine("unknown command or name: " + line);
		}
	}

	static void Show()
	{
		foreach (GameObject go in Engine.Objects) {
			string path = go.name;
			for (Transform t = go.transform.parent; null != t; t = t.parent) {
				path = t.gameObject.name + "/" + path;
			}
			UISprite sprite = go.GetComponent<UISprite>();
			UILabel label = go.GetComponent<UILabel>();
			UISlider slider = go.GetComponent<UISlider>();
			// The first of sprite name, label text with newlines escaped, or slider value is
			// shown; an object with none of these shows nothing here.
			string shown = null != sprite ? sprite.spriteName : null != label ? label.text.Replace("\n", "\\n") : null != slider ? slider.value.ToString(CultureInfo.InvariantCulture) : "";
			TweenAlpha fade = go.GetComponent<TweenAlpha>();
			if (null != fade) {
				shown += " (alpha " + fade.value.ToString("0.00", CultureInfo.InvariantCulture) + ")";
			}
			Console.WriteLine(path + "  [" + go.tag + "]  " + go.transform.localPosition + "  " + shown);
		}
	}
}
