/*
 * Base for the game tests: the constructor resets the settable statics of the game, engine and
 * scene assemblies and points Console at a buffer. Every Debug.Log line collects there for Said to
 * drain, and Dispose restores the console. The assembly attribute runs tests one at a time, as
 * they share these statics and the one Console.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 各テストは新しく起動したときと同じ static から始め、画面に出たもの（出力）を読む
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Restart();
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	//エンジンとゲームの static を起動時の値に戻す
	protected static void Restart()
	{
		foreach (Assembly assembly in new[] { typeof(GameManager).Assembly, typeof(Engine).Assembly, typeof(Scenes).Assembly }) {
			foreach (Type type in assembly.GetTypes()) {
				// Static fields of open generic types cannot be set without type arguments.
				if (type.ContainsGenericParameters) { continue; }
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (!f.IsLiteral && !f.IsInitOnly) {
						// Generic collections get a fresh empty instance, other structs their
						// default value, and every other field null; constants and readonly fields
						// stay as they are.
						bool collection = "System.Collections.Generic" == f.FieldType.Namespace;
						f.SetValue(null, collection || f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
					}
				}
			}
		}
	}

	//ここまでの出力を返して空にする
	protected string Said()
	{
		string said = output.ToString();
		output.GetStringBuilder().Clear();
		return said;
	}

	protected static int Count(string said, string pattern)
	{
		return Regex.Matches(said, pattern).Count;
	}

	protected static void Wait(float seconds)
	{
		Engine.Run(seconds);
	}

	protected static void Tap(string name)
	{
		Program.Command("tap " + name);
	}

	protected static GameObject Find(string name)
	{
		return Engine.Objects.Find(go => go.name == name);
	}

	/// <summary>
	/// The tests expect this to be false while a cover fades and true once the cover has gone.
	/// </summary>
	protected static bool Unlocked
	{
		get { return BtnActController.AppButtonFlg && BtnActController.GameButtonFlg; }
	}

	//タイトルから遊戯画面を経て結果画面へ（カバーのフェードが終わるまで待つ）
	protected static void ToResult(int button)
	{
		Scenes.Start(SystemLanguage.Japanese);
		Wait(3);
		Application.LoadLevel("ScenePlay");
		Tap("Result" + button);
		Wait(1);
	}

	//シーンファイルのように非公開のフィールドを書く
	protected static void Set(Component target, string field, object value)
	{
		// GetField finds neither public fields nor private ones a base class declares, so such a
		// name fails here with a NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
